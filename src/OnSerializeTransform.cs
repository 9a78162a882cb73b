/*
 * Chooses which transform parts are serialized: one part, position with rotation, or all.
 */
using UnityEngine;

public enum OnSerializeTransform
{
    OnlyPosition = 0,
    OnlyRotation = 1,
    OnlyScale = 2,
    PositionAndRotation = 3,
    All = 4
}
