/*
 * Holds fixed camera settings as constants: screen ranges, distance, height, offsets, rotation
 * angles, field of view and a smoothing factor.
 */
using UnityEngine;

/// <summary>
/// Being internal, these are readable only within this assembly.
/// </summary>
static internal class CameraScaleInfo
{
    public const float widthRange = 600.0f;
    
    public const float heightRange = 300.0f;
    
    public const float Distance = 3.0f;
    
    public const float Height = 1.0f;
    
    public const float Width = 0;
    
    public const float forward = 0;
    
    public const float rotationX = 18.53f;
    
    public const float rotationY = 25;
    
    public const float rotationZ = 0;
    
    public const float fov = 45;
    
    public const float smooth = 3.0f;
}
