/*
 * Nine variable kinds numbered zero to eight, from Bool through Color.
 */
using System;
using UnityEngine;

public enum PlayMakerPhotonVarTypes
{
    Bool = 0,
    Int = 1,
    Float = 2,
    String = 3,
    Vector2 = 4,
    Vector3 = 5,
    Quaternion = 6,
    Rect = 7,
    Color = 8,
}
