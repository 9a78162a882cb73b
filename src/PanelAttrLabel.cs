/*
 * Keeps an attribute label over a target in the world. Init sets the target and both texts.
 * RefreshLabelPosition projects a point 0.4 units above the target through the main camera to
 * screen space, then into the NGUI camera's world space, and moves this object there. Nothing here
 * calls it, so outside code must call it each time the label should follow.
 */
using UnityEngine;
using LuaInterface;



public class PanelAttrLabel : MonoBehaviour {



    /// <summary>
    /// 高度增加值
    /// </summary>
    private const float _HEIGHT_ADD_VALUE = 0.4f;
    private static PanelAttrLabel _instance;

    /// <summary>
    /// 标签跟随的目标
    /// </summary>
    public GameObject TargetObj;
    public UILabel AttrLabel;
    public UILabel ValueLabel;

    
    /// <summary>
    /// 相机距离该物体的距离
    /// </summary>
    private float _distance = 6;


    public static PanelAttrLabel instance
    {
        get { return _instance; }
    }



    void Awake()
    {
        // Set in Awake; with several labels, instance points to the last one to wake.
        _instance = this;
    }


    public void Init(GameObject target, string attrName, string attrValue)
    {
        TargetObj = target;
        AttrLabel.text = attrName;
        ValueLabel.text = attrValue;
    }



	void Start () {
	}
	
	void Update () {
	}


    public void RefreshLabelPosition()
    {
        if (TargetObj == null)
        {
            return;
        }
        //计算 _targetTransform 与 相机 的距离，并且比例到成 _distance 值。
        float scalingFactor = _distance / Vector3.Distance(TargetObj.transform.position, Camera.main.transform.position);
        // The factor only serves this early exit. At exactly 6 units from the camera it is 1 and
        // the label is not moved; at 12 units it is 0.5 and the label moves. At distance 0 it is
        // infinity, not 1, so positioning still runs.
        if (scalingFactor == 1) return;
        Vector3 targetPosition = TargetObj.transform.position;
        targetPosition.y += _HEIGHT_ADD_VALUE;
        Vector3 _uiTargetPosition = this.WorldToUI(targetPosition);
        gameObject.transform.position = _uiTargetPosition;
    }

    Vector3 WorldToUI(Vector3 point)
    {
        Vector3 screenPos = UnityEngine.Camera.main.WorldToScreenPoint(point);
        // Needs UICamera.currentCamera to be set. Setting z to 0 keeps the label on the UI plane.
        Vector3 UIPos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
        UIPos.z = 0;
        return UIPos;
    }
}
