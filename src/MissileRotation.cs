using UnityEngine;

[AddComponentMenu("Bezier/MissileRotation")]
public class MissileRotation : MonoBehaviour
{

    public Missile missile;

    public Transform rotationPoint;
    public Vector3 maxAngle;
    public Vector3 minAngle;
    public float speed;
    public bool reset = true;
    Vector3 angle;

    // Use this for initialization
    void Start()
    {
        // Random axis per instance; the order of max and min in Random.Range does not matter.
        angle = new Vector3(Random.Range(maxAngle.x, minAngle.x), Random.Range(maxAngle.y, minAngle.y), Random.Range(maxAngle.z, minAngle.z));

        // Also subscribed in OnEnable, so remove first to keep EndLauch registered
        // only once.
        if (reset && missile != null) { missile.endLauch -= EndLauch; missile.endLauch += EndLauch; }
    }

    void OnEnable()
    {
        if (reset && missile != null) missile.endLauch += EndLauch;
    }
    void OnDestroy()
    {
        if (reset && missile != null) missile.endLauch -= EndLauch;
    }

    private void EndLauch(GameObject obj, PointModel model)
    {
        // Returns this part to its parent's origin when the missile reaches the target.
        transform.localPosition = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        // speed is in degrees per frame, so the spin rate depends on frame rate.
        transform.RotateAround(rotationPoint.position, angle, speed);
    }
}
