/*
 * Serializable choice among the X, Y and Z axes, kept apart from ConstraintAxis.
 */
using System;

[Serializable]
public enum DesiredAxis
{
    X,
    Y,
    Z,
}
