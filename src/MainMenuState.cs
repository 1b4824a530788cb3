using System;

[Serializable]
public enum MainMenuState
{
    IDLE,
    OPTIONS,
    GRAPHICS,
    ABOUT,
}
