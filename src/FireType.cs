/*
 * Serializable choice between raycast hits and physics-driven projectiles when firing.
 */
using System;

[Serializable]
public enum FireType
{
    RAYCAST,
    PHYSIC_PROJECTILE,
}
