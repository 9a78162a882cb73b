/*
 * Serializable settings that Missile reads for one launch: curve shape, delay, speed, candidate
 * targets, and the effects or effect names to spawn in flight and on hit.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PointModel
{
    public float radian;
    public float angle;
    public Object effect;
    public Object hurtEffect;
    public float delay;
    public List<Transform> endPoint = new List<Transform>();
    public string bundleName = string.Empty;
    public string effectName = string.Empty;
    public string hurtEffectBundleName = string.Empty;
    public string hurtEffectName = string.Empty;
    /// <summary>
    /// Progress per second, so 1 means a flight of about one second.
    /// </summary>
    public float speed = 1f;
}
