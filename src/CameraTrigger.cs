/*
 * A camera zone that pushes its fields to the CameraController on each frame the main player is
 * inside its collider bounds. It also records the same values as CameraScale's initialModel, so a
 * pinch-out returns to this zone's framing. Start resolves the controller, sets its look target
 * and applies the zone at once if the player already stands inside it. The static isPause blocks
 * every zone from applying values.
 */
using UnityEngine;

public class CameraTrigger : MonoBehaviour {
    public static bool isPause = false;
    public CameraController camCno;
    public float Distance;
    public float Height;
    public float Width;
    public float forward;
    public float rotationX;
    public float rotationY;
    public float fov;
    public float triggerSmooth = 1f;
    public Vector3 setPosition = Vector3.zero;
    public float smooth = 2;
    public Vector3 offset = Vector3.zero;
    public bool isSetCamera = true;
    public Vector3 close_Axis = Vector3.zero;
    public bool isPlayCameraAni;
    public bool isLookAtNull;
    public CameraPathBezierAnimator cameraPath_cameraAni;
    public Transform cameraPath_lookAtObj;
    void Start()
    {
        // The zone's tag is cleared at start.
        gameObject.tag = "Untagged";
        if (camCno == null)
        {
            camCno = Camera.main.GetComponent<CameraController>();
        }
        camCno.target  =  cameraPath_lookAtObj;


        if(cameraPath_cameraAni != null)
        {
            // OnStop re-enables the controller when the path animator raises AnimationStopped.
            cameraPath_cameraAni.AnimationStopped +=  OnStop;
        }
        if (PlayerAnimController.instance.mainPlayer != null)
        {
            BoxCollider cod = GetComponent<BoxCollider>();
            if (isContains(PlayerAnimController.instance.mainPlayer.transform.position))
            {
                SetCameraPos();
            }
        }
    }

    /// <summary>
    /// Returns false when there is no collider, and otherwise tests collider bounds containment of
    /// the given position.
    /// </summary>
    bool isContains(Vector3 pos)
    {
       

        if (collider)
        {
            Vector3 posd = pos;

            pos.y = transform.position.y;
            return collider.bounds.Contains(posd);
            
        }
        return false;
        
    }
    /// <summary>
    /// Bounds are tested every frame instead of by trigger events, so the zone's values are
    /// reapplied on every frame the player stays inside.
    /// </summary>
    void Update()
    {
        if (Singleton<UnitManager>.instance._mainPlayer == null)
        {
            return;

        }

        if (collider.bounds.Contains(Singleton<UnitManager>.instance._mainPlayer.transform.position))
        {
            // The camera-animation branch runs once: the flag is cleared and the controller is
            // disabled until OnStop re-enables it.
            if (isPlayCameraAni)
            {
                camCno.enabled = false;
                isPlayCameraAni = false;
                PlayCamerAni();
            }
            else
            {
                SetCameraPos();
            }
        }
    }
    void OnTriggerEnter(Collider coll)
    {
    }
    void SetCameraPos()
    {
        if (isPause)
        {
            return;
        }
 
        SetPropValue(Distance, Height, Width, rotationX, rotationY, smooth, forward,fov,triggerSmooth,offset,setPosition, isSetCamera, isLookAtNull, close_Axis);
        // The full values are stored as the unzoomed snapshot even when SetPropValue skipped them,
        // so pinching out later restores this zone's framing.
        camCno.camScale.initialModel = new CameraModel()
        {
            Distance = Distance,
            Height = Height,
            Width = Width,
            forward = forward,
            rotationX = rotationX,
            rotationY = rotationY,
            fov = fov,
            smooth = smooth,
            offset = offset,
            triggerSmooth = triggerSmooth,
            setPosition = setPosition,
            isSetCamera = isSetCamera,
            isLookAtNull = isLookAtNull,
            close_Axis = close_Axis
        };
        // Copying rotationX into the zoom model makes a later spread keep this zone's horizontal
        // angle.
        camCno.camScale.model.rotationX = rotationX;
    }
    void PlayCamerAni()
    {
    }
    void OnStop()
    {
        camCno.enabled = true;
    }
    void SetPropValue(float distance, float height, float width, 
        float rotationx, float rotationy, float msmooth, float camforward, float camfov,
        float triggerSmooth, Vector3 offset,Vector3 setPosition,bool isSetCamera, bool isLookAtNull,Vector3 close_Axis)
    {
        if(camCno == null )
        {
            return;
        }
        // While zoomed in, only rotationX is updated, so the close-up framing is not overwritten.
        if (camCno.camScale.isMove)
        {
            camCno.rotationX = rotationx;
            return;
        }
        camCno.Distance = distance;
        camCno.Height = height;
        camCno.Width = width;
        camCno.rotationX = rotationx;
        camCno.rotationY = rotationy;
        camCno.smooth = msmooth;
        camCno.forward = camforward;
        camCno.fov = camfov;
        camCno.offset = offset;
        camCno.triggerSmooth = triggerSmooth;
        camCno.setPosition = setPosition;
        camCno.isSetCamera = isSetCamera;
        camCno.isLookAtNull = isLookAtNull;
        camCno.close_Axis = close_Axis;
    }
}
