/*
 * Internal serializable states: moving to the next patrol point, or waiting.
 */
using System;

[Serializable]
internal enum PatrolBehaviorState
{
    MovingToNextPatrolPoint,
    WaitingForNextMove,
}
