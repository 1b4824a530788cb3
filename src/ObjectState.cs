/*
 * Serializable on and off states, plus ENABLING and DISABLING in between.
 */
using System;

[Serializable]
public enum ObjectState
{
    ENABLED,
    DISABLED,
    ENABLING,
    DISABLING,
}
