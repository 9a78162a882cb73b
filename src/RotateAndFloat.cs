using UnityEngine;

public class RotateAndFloat : MonoBehaviour 
{
    public Vector3 rotateVec;

    void Start () {
    }

    // Update is called once per frame
    void Update () 
    {
        // rotateVec is in degrees per second, scaled by frame time.
        transform.Rotate(rotateVec * Time.deltaTime);
    }
}
