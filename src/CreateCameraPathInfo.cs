/*
 * Settings bundle for building a camera path animation: animation and view modes, target and
 * look-at transforms, start flags, and lists of point positions and rotations.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateCameraPathInfo
{
    public CameraPathBezierAnimator.modes aniModes;
    public CameraPathBezier.viewmodes bezierModes;
    public Transform animationTarget;
    public Transform lookObject;
    public bool lookAtObject;
    public bool playOnStar;
    public bool isCamera;
    public List<Vector3> points = new List<Vector3>();
    public List<Vector3> pointsRotation = new List<Vector3>();
}
