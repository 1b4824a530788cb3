/*
 * Serializable surface materials a hit can land on, with GENERIC listed last.
 */
using System;

[Serializable]
public enum HitType
{
    CONCRETE,
    WOOD,
    METAL,
    OLD_METAL,
    GLASS,
    GENERIC,
}
