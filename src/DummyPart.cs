/*
 * Serializable list of body regions, from HEAD through the arms to HEART, plus OTHER.
 */
using System;

[Serializable]
public enum DummyPart
{
    HEAD,
    NECK,
    FACE,
    CHEST,
    STOMACH,
    LOWER_STOMACH,
    LEFT_HAND,
    LEFT_FOREARM,
    LEFT_ARM,
    RIGHT_HAND,
    RIGHT_FOREARM,
    RIGHT_ARM,
    OTHER,
    HEART,
}
