/*
 * Serializable steps, None first and then Helicopter through Cutscene.
 */
using System;

[Serializable]
public enum StreamingStep
{
    None,
    Helicopter,
    Pilot,
    Wingman,
    Coleague,
    Soldier,
    Terrain,
    Cutscene,
}
