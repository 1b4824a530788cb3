/*
 * Serializable firing modes: semi-automatic, fully automatic or burst.
 */
using System;

[Serializable]
public enum FireMode
{
    SEMI_AUTO,
    FULL_AUTO,
    BURST,
}
