using UnityEngine;

/// <summary>
/// Sits on the main camera (UIManager adds it): holds the follow settings (those of CameraModel)
/// and brings in the camera path, pinch zoom and level-select helpers.
/// </summary>
public class CameraController : Singleton<CameraController>
{
    public Transform target;
    public float Distance;
    public float Height;
    public float Width;
    public float forward;
    public float rotationX;
    public float rotationY;
    public float rotationZ;
    public float smooth = 2f;
    public float triggerSmooth = 1f;
    public float fov;
    public Vector3 setPosition;
    public Vector3 offset;
    public bool isSetCamera;
    public bool isLookAtNull;
    public Vector3 close_Axis;
    public bool bDisableHeightSetting;
    public bool bStopShake;

    public CameraPathController camPath;
    public CameraScale camScale;
    public ChangeLeveCamera changeLeveCamera;
    CameraModel modelBefore;

    void Awake()
    {
        Singleton<CameraController>._instance = this;
        camPath = GetComponent<CameraPathController>() ?? gameObject.AddComponent<CameraPathController>();
        camScale = GetComponent<CameraScale>() ?? gameObject.AddComponent<CameraScale>();
        camScale.control = this;
        changeLeveCamera = GetComponent<ChangeLeveCamera>() ?? gameObject.AddComponent<ChangeLeveCamera>();
    }

    public CameraModel GetProperty()
    {
        return new CameraModel()
        {
            Distance = Distance, Height = Height, Width = Width, forward = forward,
            rotationX = rotationX, rotationY = rotationY, rotationZ = rotationZ,
            smooth = smooth, triggerSmooth = triggerSmooth, fov = fov,
            setPosition = setPosition, offset = offset, isSetCamera = isSetCamera,
            isLookAtNull = isLookAtNull, close_Axis = close_Axis
        };
    }

    public void SetProperty(CameraModel m)
    {
        if (m == null) return;
        Distance = m.Distance; Height = m.Height; Width = m.Width; forward = m.forward;
        rotationX = m.rotationX; rotationY = m.rotationY; rotationZ = m.rotationZ;
        smooth = m.smooth; triggerSmooth = m.triggerSmooth; fov = m.fov;
        setPosition = m.setPosition; offset = m.offset; isSetCamera = m.isSetCamera;
        isLookAtNull = m.isLookAtNull; close_Axis = m.close_Axis;
    }

    /// <summary>Keeps the settings in force before a temporary framing.</summary>
    public void SetModelDataBefore()
    {
        modelBefore = GetProperty();
    }

    /// <summary>Shake from the camera_Shake table; only the visuals, so nothing to do here.</summary>
    public void BeginShake(int id, float delay)
    {
    }

    /// <summary>Puts the main camera back where the main scene wants it.</summary>
    public static void ResetMainCameraPosition()
    {
        if (instance == null) return;
        instance.transform.position = Config.MAIN_SCENE_CAMERA_POS;
        instance.transform.rotation = Quaternion.Euler(Config.MAIN_SCENE_CAMERA_ROTATION);
        Camera cam = instance.camera;
        if (cam != null) cam.fieldOfView = Config.MAIN_SCENE_CAMERA_FOV;
    }
}
