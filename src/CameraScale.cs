/*
 * Pinch-to-zoom for the CameraController. A two-finger swipe that starts inside the central third
 * of the screen snapshots the controller's settings and records the finger distance. Later swipe
 * events compare the finger distance against that start distance with a 1-pixel margin. Spreading
 * applies the close-up model; pinching restores the snapshot. isMove ensures SetProperty runs only
 * on these transitions. Update can also ease the field of view while BeginScanle is active, and
 * forces the snapshot back when the player is in state 4 outside one specific scene. Assigning
 * control builds model, so control must be set before touches arrive.
 */
using UnityEngine;
public class CameraScale : MonoBehaviour {


    bool isDrogMove;
    float drogMoveSpeed;
    float fov;
    float src;
    Vector3 drogffset = Vector3.zero;
    Vector3 srcPos = Vector3.zero;
    public Color col;
    /// <summary>
    /// src stores the controller's current field of view as the value that NARROW eases back to.
    /// fov is the value that MAGNIFY eases toward.
    /// </summary>
    public void BeginScanle(float drogMoveSpeed,float fov)
    {
        isDrogMove = true;
        this.drogMoveSpeed = drogMoveSpeed;
        srcPos = this.transform.position;
        this.fov = fov;
        src = control.camera.fieldOfView;
    }
    public void EndScanle()
    {
        isDrogMove = false;
        drogMoveSpeed = 0;
        srcPos = Vector3.zero;

    }
    CameraController _control ;
    public CameraController control
    {
        get
        {
            return _control;
        }
        set
        {
            // Assigning control rebuilds model with the defaults in Initialize, replacing any
            // earlier model.
            _control = value;
            Initialize();
        }
    }
    Material mate;
    public CameraModel model;
    public CameraModel initialModel;
    public Transform target{
        get
        {
            if (control != null)
            {
                return control.target;
            }
            return null;
        }
    }

    public bool isMove;
    //原来的距离
    float InitializeTouchDistance;
    LayerMask nGUILayers = LayerMask.GetMask("UICutOff");

    /// <summary>
    /// Raycasts from the UI camera through the touch position against the UICutOff layer, with
    /// unlimited distance. The result is true if any collider is hit.
    /// </summary>
    public bool IsTouchHoverNGui(int touchIndex)
    {
        bool sIsInput = false;
        LayerMask layers = nGUILayers;
        RaycastHit hit;
        Touch touch = Input.GetTouch(touchIndex);
        Ray mRay = ioo.uiManager.uiCamera.ScreenPointToRay(touch.position);
        sIsInput |= Physics.Raycast(mRay, out hit, float.MaxValue, layers);
        return sIsInput;
    }

    /// <summary>
    /// Static, so the gesture state is shared by all instances and read by Update.
    /// </summary>
    public static TouchSate currGestture = TouchSate.NONE;
    /// <summary>
    /// Computed once when the class is initialised, from the screen size at that time.
    /// </summary>
    static float width = (Screen.width  / 3f);
    static float height = (Screen.height  / 3f);
    Rect _range;
    /// <summary>
    /// The centred rectangle is a third of the screen in each dimension. At 1920x1080 that is
    /// 640x360 at (640, 360).
    /// </summary>
    public Rect range
    {
        get
        {
            
        _range = new Rect((Screen.width - width) * 0.5f, (Screen.height - height) * 0.5f, width, height);
        
            return _range;
        }
    }
    /// <summary>
    /// Dead zone in screen pixels around the starting finger distance, within which the gesture
    /// counts as NONE.
    /// </summary>
    float moveDistance=1f;
   
    /// <summary>
    /// Close-up model applied on spread: distance 3, height 1, rotationY 25, fov 45, smooth 3.
    /// </summary>
    void Initialize()
    {
        model = new CameraModel();
        model.Distance = 3;
        model.Height = 1;
        model.Width = 0;
        model.forward = 0;
        model.rotationY = 25;
        model.rotationZ = 0;
        model.fov = 45;
        model.smooth = 3;
        
    }
    void OnEnable()
    {
        EasyTouch.On_SwipeStart += EasyTouch_On_SwipeStart;
        EasyTouch.On_Swipe += EasyTouch_On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
    }

    void OnDisable()
    {
        EasyTouch.On_SwipeStart -= EasyTouch_On_SwipeStart;
        EasyTouch.On_Swipe -= EasyTouch_On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
    }

    void EasyTouch_On_SwipeStart(Gesture gesture)
    {
        if (Input.touchCount > 1)
        {
            // Both fingers must start inside range. Otherwise isRange stays false and the zoom
            // switching in the swipe handler is skipped.
            if (range.Contains(Input.GetTouch(0).position) &&
          range.Contains(Input.GetTouch(1).position))
            {

            }
            else
            {
                return;
            }

            isRange = true;
            // The snapshot is taken only when not already zoomed in, so initialModel keeps the
            // unzoomed settings. Copying rotationX makes the close-up keep the current horizontal
            // angle.
            if (!isMove)
            {
                initialModel = control.GetProperty();
                model.rotationX = control.rotationX;
            }
            InitializeTouchDistance = Vector3.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
        }
    }
    public enum  TouchSate
    {
        MAGNIFY,
        NARROW,
        NONE,
    }

    bool isRange;
    void EasyTouch_On_Swipe(Gesture gesture)
    {
        // Classification runs on every two-finger move, even outside range. Example: start
        // distance 200 gives MAGNIFY above 201, NARROW below 199, and NONE in between.
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved ||Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                if (Vector3.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position) > InitializeTouchDistance + moveDistance)
                {
                    currGestture = TouchSate.MAGNIFY;
                }
                else if (Vector3.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position) < InitializeTouchDistance - moveDistance)
                {
                    currGestture = TouchSate.NARROW;
                }
                else
                {
                    currGestture = TouchSate.NONE;
                }
            }
        }
        if (isRange )
        {

            if(ioo.unitManager == null || ioo.unitManager.mainPlayer == null)
            {
                return;
            }
            // While the main player is in state 4, zoom switching is skipped; Update also restores
            // the snapshot in that state.
            if(ioo.unitManager.mainPlayer.state == 4)
            {
                return;
            }
            if ((int)currGestture == (int)TouchSate.MAGNIFY)
            {
                // Spread applies the close-up only while the gesture is inside range. Pinch
                // restores initialModel wherever the gesture is.
                if (!isMove && gesture.IsInRect(range))
                {
                    control.SetProperty(model);
                    isMove = true;
                }
            }
            else if (currGestture == TouchSate.NARROW)
            {
                if (isMove)
                {
                    control.SetProperty(initialModel);
                    isMove = false;
                }
            }


            // The same switch is also made directly from the finger distance, unless either touch
            // is over a UICutOff collider.
            if (Input.touchCount > 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                {
                    if (IsTouchHoverNGui(0) || IsTouchHoverNGui(1))
                    {

                    }
                    else
                    {
                        if (Vector3.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position) > InitializeTouchDistance + moveDistance)
                        {
                            if (!isMove)
                            {
                                control.SetProperty(model);
                                isMove = true;
                            }
                        }
                        else if (Vector3.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position) < InitializeTouchDistance - moveDistance)
                        {
                            if (isMove)
                            {
                                control.SetProperty(initialModel);
                                isMove = false;
                            }
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Ending the swipe clears isRange and the gesture, which also stops Update's field-of-view
    /// easing.
    /// </summary>
    void On_SwipeEnd(Gesture gesture)
    {
        isRange = false;
        currGestture = TouchSate.NONE;
    }

    void Update () 
    {
        if (isDrogMove)
        {
            if ((int)currGestture == (int)TouchSate.MAGNIFY)
            {
                // Exponential easing with factor unscaledDeltaTime * drogMoveSpeed. Example: field
                // of view 60 toward 45 with factor 0.1 gives 58.5.
                control.camera.fieldOfView = Mathf.Lerp(control.camera.fieldOfView, fov, Time.unscaledDeltaTime * drogMoveSpeed);

            }
            else if (currGestture == TouchSate.NARROW)
            {
                control.camera.fieldOfView = Mathf.Lerp(control.camera.fieldOfView, src, Time.unscaledDeltaTime * drogMoveSpeed);
            }
        }
        if (ioo.unitManager != null && ioo.unitManager.mainPlayer != null)
        {

            // Outside one specific scene id, player state 4 forces the unzoomed settings back.
            if (ioo.unitManager.mainPlayer.state == 4 && ioo.sceneManager.currentSceneId != 90101)
            {
                if (isMove)
                {
                    control.SetProperty(initialModel);
                    isMove = false;
                }
            }
        }
    }
}
