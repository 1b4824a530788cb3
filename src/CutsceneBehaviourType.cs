using System;

/// <summary>
/// Serializable kinds of cutscene step: play an animation or set a position.
/// </summary>
[Serializable]
public enum CutsceneBehaviourType
{
    PLAY_ANIM,
    SET_POSITION,
}
