// Stand-in for Camera Path Animator 2.x (CameraPathBezierAnimator, CameraPathBezier, CameraPathBezierControlPoint):
// a timer that runs percentage between 0 and 1 over pathTime on the frame loop, moves animationTarget straight
// between the control points, and raises AnimationFinished/AnimationStopped. No bezier curves.
using System.Collections.Generic;
using UnityEngine;

public class CameraPathBezierAnimator : MonoBehaviour
{
    public enum modes { once, loop, reverse, reverseLoop, pingPong }
    public delegate void AnimationFinishedEventHandler();
    public delegate void AnimationStoppedEventHandler();
    public event AnimationFinishedEventHandler AnimationFinished;
    public event AnimationStoppedEventHandler AnimationStopped;

    public Transform animationTarget;
    public modes mode = modes.once;
    public CameraPathBezierAnimator nextAnimation;
    public float pathTime = 10f;
    public bool isCamera = true, playOnStart;
    public bool GetSetInitialize; // the project's own flag, set before a Seek; Seek always applies here
    bool playing, backwards;
    float pct;

    public float percentage { get { return pct; } }
    public bool isPlaying { get { return playing; } }

    void Start() { if (playOnStart) Play(); }

    public void Play()
    {
        backwards = mode == modes.reverse || mode == modes.reverseLoop;
        if (!backwards && pct >= 1f) pct = 0f;
        if (backwards && pct <= 0f) pct = 1f;
        playing = true;
    }

    public void Stop()
    {
        playing = false;
        if (AnimationStopped != null) AnimationStopped();
    }

    public void Seek(float value) { pct = Mathf.Clamp01(value); Apply(); }

    public void Reverse()
    {
        if (mode == modes.once) mode = modes.reverse;
        else if (mode == modes.reverse) mode = modes.once;
        else if (mode == modes.loop) mode = modes.reverseLoop;
        else if (mode == modes.reverseLoop) mode = modes.loop;
        backwards = !backwards;
    }

    void Update()
    {
        if (!playing) return;
        pct += (backwards ? -1f : 1f) * Time.deltaTime / Mathf.Max(pathTime, 0.0001f);
        bool done = false;
        if (pct > 1f || pct < 0f)
        {
            if (mode == modes.loop || mode == modes.reverseLoop) pct = Mathf.Repeat(pct, 1f);
            else if (mode == modes.pingPong) { pct = Mathf.Clamp01(pct); backwards = !backwards; }
            else { pct = Mathf.Clamp01(pct); done = true; }
        }
        Apply();
        if (!done) return;
        playing = false;
        if (AnimationFinished != null) AnimationFinished();
        if (nextAnimation != null) nextAnimation.Play();
    }

    void Apply()
    {
        CameraPathBezier bezier = GetComponent<CameraPathBezier>();
        if (animationTarget == null || bezier == null || bezier.points.Count == 0) return;
        float at = pct * (bezier.points.Count - 1);
        int i = Mathf.Min((int)at, bezier.points.Count - 1), j = Mathf.Min(i + 1, bezier.points.Count - 1);
        // Only the position moves, in straight steps: with three points and percentage 0.75, at is
        // 1.5, so the target sits halfway between points 1 and 2. Rotation is never set, so
        // CameraPathBezier's view modes and target do nothing here, unlike the real animator,
        // which turns the camera by them.
        animationTarget.position = Vector3.Lerp(bezier.points[i].transform.position, bezier.points[j].transform.position, at - i);
    }
}

public class CameraPathBezier : MonoBehaviour
{
    public enum viewmodes { usercontrolled, target, mouselook, followpath, reverseFollowpath }
    public viewmodes mode = viewmodes.usercontrolled;
    public Transform target;
    public List<CameraPathBezierControlPoint> points = new List<CameraPathBezierControlPoint>();

    public CameraPathBezierControlPoint AddNewPoint()
    {
        GameObject go = new GameObject("point" + points.Count);
        go.transform.parent = transform;
        CameraPathBezierControlPoint point = go.AddComponent<CameraPathBezierControlPoint>();
        points.Add(point);
        return point;
    }
}

public class CameraPathBezierControlPoint : MonoBehaviour { }
