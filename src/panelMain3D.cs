/*
 * Runs the main-menu 3D scene: each frame it nudges a pressed scene prop and mirrors the y
 * rotation of a drag-rotated object (targetRotation) onto a second object (_target, when set).
 * After that rotation has been still for a few seconds, it eases it back to zero; a pinch slides
 * the camera between a far and a near pose, and camera paths found in the scene play in random
 * order. Input handlers only set flags and fields such as prassObj, _movePos and
 * _bStartAutoRotation, which Update reads on later frames. Props built from the outline table get
 * a plain or highlight material, and their original materials are kept in MaterialDic so
 * ChapterMaterial can swap them later. Start must run after the UI manager's main camera exists,
 * and random paths play only once GetCamerPath has filled cameraPaths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class panelMain3D : MonoBehaviour
{
    public List<GameObject> MapList = new List<GameObject>();
    private SelectObject selectobj;
    private bool IsMainToSelect;
    /// <summary>
    /// Set through IsStopCamera; while true, PlayCameraPath stops the path at index num and starts
    /// no new one.
    /// </summary>
    private bool IsStop = false;

	/// <summary>
	/// 目标旋转obj
	/// </summary>
	public GameObject targetRotation;
	/// <summary>
	/// Degrees; while targetRotation's y is strictly between the two limits, _setCameraRotation
	/// leaves _target alone. With the defaults, y = 30 is skipped, while y = 20 or y = 40 is still
	/// mirrored.
	/// </summary>
	public float ScreenSlideLimit_1 = 20;
	public float ScreenSlideLimit_2 = 40;
    /// <summary>
    /// When true, rotation mirroring, the idle timer, auto-rotation, the pinch camera move and all
    /// pinch handlers return early; _checkCameraPathProgress clears it when the current path ends.
    /// </summary>
    [HideInInspector]
    public bool bStopCameraFunction = false;
    /// <summary>
    /// When false, Update still runs Scale and moveCamera_Update but skips rotation, the idle
    /// timer, auto-rotation and the random camera paths.
    /// </summary>
    [HideInInspector]
    public bool bUseRotationFunction = true;
    [HideInInspector]
    public bool bUseClickFunction = true;

    private float _times = 0;
	/// <summary>
	/// Seconds that targetRotation's y must stay unchanged before countTime arms auto-rotation.
	/// </summary>
	private float _resetTime = 4;
	/// <summary>
	/// Lerp rate per second in autoRotation; each frame covers _smooth * deltaTime of the remaining
	/// angle, about 3.3 percent at 60 fps.
	/// </summary>
	private float _smooth = 2;
	private GameObject _target;
	private GameObject _mainCamera;
    private CameraPathController _cameraPathController;
    /// <summary>
    /// Far pose, used in Start and as a pinch-in target; only the far pose comes with a rotation
    /// (_Camera_Pos_Far_Rot), applied in Start.
    /// </summary>
    private Vector3 _Camera_Pos_Far = new Vector3(0, 2, -4);
    private Vector3 _Camera_Pos_Far_Rot = new Vector3(30f, -11, 0);
    private Vector3 _Camera_Pos_Near = new Vector3(-0.29f, 0.52f, -2.04f); 
    [HideInInspector]
    public Dictionary<string,List<Material>> MaterialDic = new Dictionary<string,List<Material>>();
	private GameObject _mainEffect;
    [HideInInspector]
    public Dictionary<int, GameObject> ChapterObjDic = new Dictionary<int,GameObject>();
	/// <summary>
	/// Idle-timer state: _formerValue is last frame's y, and _bStartCount is true while y is
	/// unchanged.
	/// </summary>
	private float _timeCounter = 0;
	private float _formerValue = 0;
	private bool _bStartCount = false;
	private bool _bStartAutoRotation = false;
	/// <summary>
	/// cameraPaths is everything found in the scene; CameraPaths is a working copy from which each
	/// finished path is removed.
	/// </summary>
	private CameraPathBezierAnimator[] cameraPaths;
    private List<CameraPathBezierAnimator> CameraPaths = new List<CameraPathBezierAnimator>();
    private CameraPathBezierAnimator _cameraPath_EnterScene;
    private GameObject temp;
    enum cameraPos
    {
        far = 1,
        near = 2,
    }
	/// <summary>
	/// _currentPos is the pose the camera is at or moving to; _movePos is the pose picked by the
	/// last pinch direction and applied on pinch end.
	/// </summary>
	cameraPos _currentPos;
	cameraPos _movePos;
	/// <summary>
	/// _moveStep is the per-frame offset, and _totalDistance the full length of the move.
	/// _counterDistance adds up _stepDistance each frame until it reaches _totalDistance.
	/// </summary>
	Vector3 _moveStep = new Vector3();
	bool _bStartMove = false;
	float _totalDistance;
	float _stepDistance;
    float _counterDistance = 0;

	/// <summary>
	/// Because the step is delta * deltaTime * 2, a move takes about 1 / (2 * deltaTime) frames, so
	/// 30 frames at 60 fps.
	/// </summary>
	const float _MOVE_SPEED = 2;
	const float _RAY_LENGTH = 20f;
	/// <summary>
	/// Suffixes added to a main UI prefab name in ShowMainEnter: _A for an open entry and _B for a
	/// closed one.
	/// </summary>
	const string MainUIOpen = "_A";
	const string MainUI = "_B";
	private static panelMain3D _instance;

    private List<GameObject> Gobj3D = new List<GameObject>();
    private List<GameObject> otherObj3D = new List<GameObject>();
    private string CLICK_EFFECT = "Effect_UI_ObjectClick";
    /// <summary>
    /// Maps an entry's name to its isOpen value from the main UI table; FindInDicGameobj returns
    /// true only for the value 1.
    /// </summary>
    private Dictionary<string, int> DicGameObj3D = new Dictionary<string, int>();
    private List<GameObject> mapWordList = new List<GameObject>();
	private int _hero1_protoid;
	private int _hero2_protoid;
	private int _hero3_protoid;
	private int _hero4_protoid;
	private Vector3 _hero1_pos;
	private Vector3 _hero2_pos;
	private Vector3 _hero3_pos;
	private Vector3 _hero4_pos;
	private PlayerController _hero1_controller;
	private PlayerController _hero2_controller;
	private PlayerController _hero3_controller;
	private PlayerController _hero4_controller;

    /// <summary>
    /// The outline table, cached on the first GetOutLineObj call that finds it empty.
    /// </summary>
    private Dictionary<int, ProtooutLine> OutLineDic = new Dictionary<int, ProtooutLine>();
    /// <summary>
    /// Rows for the last selectlevel passed to CreatOutLineObj; DestroyOutLine frees assets by
    /// their names.
    /// </summary>
    private List<ProtooutLine> outLineList;
 
    /// <summary>
    /// Start hides it when set; OpenChapter calls SetActive without a check, so it must be assigned
    /// before that call.
    /// </summary>
    private GameObject chapterCollider;
    private bool isFirst;
    public List<Vector3> m_MapWordPos;

	/// <summary>
	/// Set in Awake, so the most recently awakened instance is the one returned.
	/// </summary>
	public static panelMain3D instance
	{
		get
		{
			return _instance;
		}
	}
    [HideInInspector]
    public bool bCameraPathIsPlaying
    {
        get
        {
            bool cameraPathState = _cameraPathController._currCameraPath.isPlaying;
            return cameraPathState;
        }
    }
	void Awake()
	{
		_instance= this;
	}
    /// <summary>
    /// Finds the scene root by its clone name and collects every CameraPathBezierAnimator under its
    /// child CameraPath_zjm_zy, then refills CameraPaths from that array.
    /// </summary>
    void GetCamerPath()
    {
        _mainCamera = ioo.uiManager.mainCamera.gameObject;
        GameObject temp = GameObject.Find("MainScene(Clone)");
        cameraPaths = temp.gameObject.transform.Find("CameraPath_zjm_zy").GetComponentsInChildren<CameraPathBezierAnimator>();
        AddToList();
    }
    /// <summary>
    /// An empty array leaves CameraPaths as it was, so an empty find does not wipe the list.
    /// </summary>
    void AddToList()
    {
        if (cameraPaths.Length>0)
        {
            CameraPaths.Clear();
            for (int i = 0; i < cameraPaths.Length;i++ )
            {
                CameraPaths.Add(cameraPaths[i]);
            }
        }
    }
    void OnDestroy()
    {
    }
    public void IsStopCamera(bool isStopMain)
    {
        IsStop = isStopMain;
    }
	/// <summary>
	/// Places the camera at the far pose, which matches _currentPos = far, so the first pinch-in
	/// does nothing.
	/// </summary>
	void Start()
	{
		_currentPos = cameraPos.far;
        _mainCamera = ioo.uiManager.mainCamera.gameObject;
        _cameraPathController = _mainCamera.GetComponent<CameraPathController>();

        _mainCamera.transform.localPosition = _Camera_Pos_Far;
        _mainCamera.transform.localRotation = Quaternion.Euler(_Camera_Pos_Far_Rot);
        
        if (chapterCollider != null)
		{
			chapterCollider.SetActive(false);
		}
	}
    void show()
    {
        CreatOutLineObj(true, 1);
    }
	/// <summary>
	/// Scale runs even without targetRotation. The camera move runs before the rotation steps,
	/// which return early on _bStartMove while it lasts.
	/// </summary>
	void Update()
	{
        Scale();
		if (targetRotation == null)
		{
			return;
		}
		moveCamera_Update();
        if (!bUseRotationFunction)
        {
            return;
        }
		_setCameraRotation();
		countTime();
		autoRotation();
        PlayCameraPath();
	}



	/// <summary>
	/// Any change in y since last frame restarts the idle count; an unchanged y lets countTime
	/// accumulate. Outside the slide window, _target gets the negated y, so y = 10 sets _target to
	/// -10, which Unity stores as 350.
	/// </summary>
	void _setCameraRotation()
	{
        if (bStopCameraFunction)
		{
			return;
		}
		if (_bStartMove)
		{
			return;
		}
		float yValue = targetRotation.transform.eulerAngles.y;
		if (_formerValue != yValue)
		{
			_formerValue = yValue;
			_bStartCount = false;
		}
		else
		{
			_bStartCount = true;
		}
        if (yValue>ScreenSlideLimit_1 && yValue<ScreenSlideLimit_2)
        {
            return;
        }
        if (_target)
        {
            Vector3 angleValue = _target.transform.eulerAngles;
            angleValue.y = -yValue;
            _target.transform.eulerAngles = angleValue;
        }
    }
    /// <summary>
    /// 将地图的世界坐标转化剿以ui世界坐标上;
    /// </summary>
    /// <param name="point"></param>
    /// <returns></returns>
    Vector3 MapWordToUIPosition(Vector3  point)
    {
        Vector3 ScreenPoint = Camera.main.WorldToScreenPoint(point);
        Vector3 temp = UICamera.currentCamera.ScreenToWorldPoint(ScreenPoint);
        return temp;

    }
    /// <summary>
    /// Once y has held still for more than _resetTime seconds, auto-rotation is armed unless y is
    /// already at zero, and the count starts over. For example, holding y at 90 for over 4 s arms
    /// it.
    /// </summary>
    void countTime()
    {
        if (bStopCameraFunction)
        {
            return;
        }
		if (_bStartMove)
		{
			return;
		}
		if (bAtOriginPoint())
		{
			return;
		}
		
		if(_bStartCount)
		{
			_timeCounter += Time.deltaTime;
			if (_timeCounter > _resetTime)
			{
				if (bAtOriginPoint())
				{
					_bStartAutoRotation = false;
				}
				else
				{
					_bStartAutoRotation = true;
				}
                _timeCounter = 0;
				_bStartCount = false;
			}
		}
		else
		{
			_timeCounter = 0;
		}
	}

	/// <summary>
	/// Eases y toward whichever of 0 or 360 suits the current angle: above 300 it rises toward 360,
	/// and otherwise it falls toward 0. So y = 200 turns back down through 100, not up. On reaching
	/// the origin the flag is cleared, but the lerp still runs once more that frame.
	/// </summary>
	void autoRotation()
	{
        if (bStopCameraFunction)
        {
            return;
        }
		if (_bStartMove)
		{
			return;
		}

		if (!_bStartAutoRotation)
		{
			return;
		}

		if (bAtOriginPoint())
		{
			_bStartAutoRotation = false;
		}
		float angle = 0;
		if (targetRotation.transform.eulerAngles.y > 300)
		{
			angle = Mathf.Lerp(targetRotation.transform.eulerAngles.y , 360, _smooth*Time.deltaTime);
		}
		else
		{
			angle = Mathf.Lerp(targetRotation.transform.eulerAngles.y , 0, _smooth*Time.deltaTime);
		}

		Vector3 angleValue = targetRotation.transform.eulerAngles;
		angleValue.y = angle;
		targetRotation.transform.eulerAngles = angleValue;
	}

	/// <summary>
	/// Unity reports eulerAngles.y in the range 0 to 360, so only y below 0.1 counts as the origin;
	/// 359.95 does not.
	/// </summary>
	bool bAtOriginPoint()
	{
		if (targetRotation.transform.eulerAngles.y < 0.1f )
		{
			if(targetRotation.transform.eulerAngles.y > -0.1f)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Zeroes both objects and sets bUseRotationFunction; if targetRotation is missing, nothing
	/// happens and the flag keeps its value.
	/// </summary>
	public void ResetTargetRotation(bool bState)
	{
		if (targetRotation)
		{
			targetRotation.transform.eulerAngles = Vector3.zero;
            bUseRotationFunction = bState;
            if (_target != null)
            {
                _target.transform.eulerAngles = Vector3.zero;
            }
		}
		
	}
    /// <summary>
    /// Same as ResetTargetRotation but leaves bUseRotationFunction unchanged.
    /// </summary>
    public void ResetRotation()
    {
        if (targetRotation)
        {
            targetRotation.transform.eulerAngles = Vector3.zero;
            if (_target != null)
            {
                _target.transform.eulerAngles = Vector3.zero;
            }
        }
        
    }
	/// <summary>
	/// Adds the same step every frame until the summed length reaches the total. It then shows
	/// targetRotation again, which the pinch-end handler hid.
	/// </summary>
	void moveCamera_Update()
	{
        if (bStopCameraFunction)
        {
            return;
        }
		if (!_bStartMove )
		{
			return;			
		}
        _counterDistance += _stepDistance;
        _mainCamera.transform.localPosition += _moveStep;
		if(_counterDistance >= _totalDistance)
        {
			_counterDistance = 0;
			_bStartMove = false;
			targetRotation.SetActive(true);
		}
	}

	/// <summary>
	/// Keeps targetRotation hidden while the controller's current path plays and shown otherwise.
	/// </summary>
	void checkCameraPathState_Update()
	{
		bool pathState = _cameraPathController._currCameraPath.isPlaying;
		if (pathState)
		{
			targetRotation.SetActive(false);
		}
		else
		{
			targetRotation.SetActive(true);
		}
	}

	bool FindInDicGameobj(string name)
	{
		if (DicGameObj3D.ContainsKey(name))
		{
			if (DicGameObj3D[name] == 1)
			{
				return true;
			}
		}
		return false;
	}
    private void GoTo()
    {
        // For a name such as A01_03, IndexOf finds _0 at 3 and Substring(4) gives 03, which parses
        // to 3; a match at index 0 is ignored.
        int id = prassObj.name.IndexOf("_0");
        if (id > 0)
        {
            int heroId = int.Parse(prassObj.name.Substring(id + 1));

        }
    }

    /// <summary>
    /// Any click stops auto-rotation. If a prop is still pressed, its press is consumed and GoTo
    /// runs after 0.01 s through Invoke by method name.
    /// </summary>
    void OnClickEvent(GameObject obj)
    {
        _bStartAutoRotation = false;
        if (!bUseClickFunction)
        {
            return;
        }
        if (prassObj != null && isPrass)
        {
            isPrass = false;
            this.Invoke("GoTo", 0.01f);
        }
	}
    /// <summary>
    /// A pressed prop shifts -0.05 on local x and returns to zero when released. prassObj is kept
    /// afterwards, so the last pressed prop is set to zero every frame.
    /// </summary>
    void Scale()
    {
        if (prassObj != null && isPrass)
        {
            prassObj.transform.localPosition = new Vector3(-0.05f, 0, 0);
        }
        if (prassObj != null && !isPrass)
        {
            prassObj.transform.localPosition = Vector3.zero;
        }
    }
    GameObject prassObj;
    bool isPrass;
    /// <summary>
    /// Only press-down is handled. Presses over UI are ignored unless the object is named
    /// CameraRotation. A ray from the main camera through the last touch is tested against the
    /// SceneItem layer, and a hit whose name contains A01_ gets a click effect child and becomes
    /// the pressed prop.
    /// </summary>
    void OnPressEvent(GameObject obj,bool state)
    {
        if (state)
        {
            if (UICamera.isOverUI && obj.name != "CameraRotation")
            {
                return;
            }
            Vector3 touchPos = new Vector3(UICamera.lastTouchPosition.x, UICamera.lastTouchPosition.y, 0);
            Ray m_Ray = ioo.uiManager.mainCamera.ScreenPointToRay(touchPos);
            RaycastHit raycastHit;
            if (Physics.Raycast(m_Ray, out raycastHit, _RAY_LENGTH, LayerMask.GetMask("SceneItem")))
            {
                GameObject hitO = raycastHit.collider.gameObject;
                if (hitO.name.Contains("A01_"))
                {
                    GameObject effect_object_click = ioo.efectManager.GetInstance(CLICK_EFFECT);
                    if (effect_object_click != null)
                    {
                        GameObject go_effect_instance = NGUITools.AddChild(hitO, effect_object_click);
                        go_effect_instance.name = "EffectObjectClick";
                        
                    }
                    prassObj = hitO;

                    isPrass = true;
                }
            }
        }
    }

    /// <summary>
    /// Dragging cancels both the pending press (so no GoTo follows) and any auto-rotation.
    /// </summary>
    private void OnDragEvent(GameObject obj)
    {
        isPrass = false;
        _bStartAutoRotation = false;
    }

    /// <summary>
    /// Only records the far target and hides targetRotation; the move itself starts in
    /// On_PinchEnd_Handler.
    /// </summary>
    void On_PinchIn_Handler(Gesture g)
	{
		if( bStopCameraFunction )
		{
			return;
		}
        if (bCameraPathIsPlaying)
        {
            return;
        }
		_movePos = cameraPos.far;
		targetRotation.SetActive(false);
	}

	/// <summary>
	/// Records the near target; like pinch-in, it does nothing while a camera path plays.
	/// </summary>
	void On_PinchOut_Handler(Gesture g)
	{
		if( bStopCameraFunction )
		{
			return;
		}
        if (bCameraPathIsPlaying)
        {
            return;
        }
        _movePos = cameraPos.near;
		targetRotation.SetActive(false);
	}

	/// <summary>
	/// Shows targetRotation first, so it reappears even when no move follows. A move starts only if
	/// none is running, auto-rotation is off and the chosen pose differs from the current one. Far
	/// to near gives a delta of (-0.29, -1.48, 1.96), about 2.47 long; at deltaTime 1/60 each step
	/// is about 0.082, so the move lasts about 30 frames. Because the step uses this frame's
	/// deltaTime, the duration depends on the frame rate at pinch end.
	/// </summary>
	void On_PinchEnd_Handler(Gesture g)
	{
		if( bStopCameraFunction )
		{
			return;
		}
        if (bCameraPathIsPlaying)
        {
            return;
        }
		targetRotation.SetActive(true);
		if (_bStartMove)
		{
			return;
		}
		
		if (_bStartAutoRotation)
		{
			return;
		}
		if (_movePos == _currentPos)
		{
			return;
		}
		_currentPos = _movePos;
		if (_currentPos == cameraPos.far)
		{
			_moveStep = _Camera_Pos_Far - _mainCamera.transform.localPosition;
		}
		if (_currentPos == cameraPos.near)
		{
			_moveStep = _Camera_Pos_Near - _mainCamera.transform.localPosition;
		}
		_totalDistance = Vector3.Distance(Vector3.zero , _moveStep);
		_moveStep = _moveStep * Time.deltaTime * _MOVE_SPEED ;
		_stepDistance = Vector3.Distance(Vector3.zero , _moveStep);
		_bStartMove = true;

		targetRotation.SetActive(false);
	}
   
	//创建玩家的一个角色
	private void createHeroes()
	{
		//根据对应的位置创建英雄

		//获得当前的4个人物
        ulong teamOneGUID = ioo.roleAttrManager.cur_select_hero_id[(byte)1];
        ulong teamTwoGUID = ioo.roleAttrManager.cur_select_hero_id[(byte)2];
        ulong teamThreeGUID = ioo.roleAttrManager.cur_select_hero_id[(byte)3];
        ulong teamFourGUID = ioo.roleAttrManager.cur_select_hero_id[(byte)4];

		//获得对应的id值
		_hero1_protoid = ioo.heroAttrManager.AllProtoIdValue[teamOneGUID];
		_hero2_protoid = ioo.heroAttrManager.AllProtoIdValue[teamTwoGUID];
		_hero3_protoid = ioo.heroAttrManager.AllProtoIdValue[teamThreeGUID];
		_hero4_protoid = ioo.heroAttrManager.AllProtoIdValue[teamFourGUID];

		//获得对应的位置角度的值
		_hero1_pos = ioo.protoManager.ProtoHeroCreateMgrTable.get(_hero1_protoid).mainScenePos;
		_hero2_pos = ioo.protoManager.ProtoHeroCreateMgrTable.get(_hero2_protoid).mainScenePos;
		_hero3_pos = ioo.protoManager.ProtoHeroCreateMgrTable.get(_hero3_protoid).mainScenePos;
		_hero4_pos = ioo.protoManager.ProtoHeroCreateMgrTable.get(_hero4_protoid).mainScenePos;

		//创建对应的角色
		_hero1_controller = ioo.unitManager.showMainScenePlayer(_hero1_pos, Vector3.back,1, teamOneGUID);
		_hero2_controller = ioo.unitManager.showMainScenePlayer(_hero2_pos, Vector3.back, 2,teamTwoGUID);
		_hero3_controller = ioo.unitManager.showMainScenePlayer(_hero3_pos, Vector3.back,3, teamThreeGUID);
		_hero4_controller = ioo.unitManager.showMainScenePlayer(_hero4_pos, Vector3.back, 4 , teamFourGUID);

		//设置rotate角度
		_hero1_controller.gameObject.transform.localEulerAngles = ioo.protoManager.ProtoHeroCreateMgrTable.get(_hero1_protoid).mainScene_eulerAngles;
		_hero2_controller.gameObject.transform.localEulerAngles = ioo.protoManager.ProtoHeroCreateMgrTable.get(_hero2_protoid).mainScene_eulerAngles;
		_hero3_controller.gameObject.transform.localEulerAngles = ioo.protoManager.ProtoHeroCreateMgrTable.get(_hero3_protoid).mainScene_eulerAngles;
		_hero4_controller.gameObject.transform.localEulerAngles = ioo.protoManager.ProtoHeroCreateMgrTable.get(_hero4_protoid).mainScene_eulerAngles;
	}
    /// <summary>
    //任务镜头方法
    /// </summary>
    public void PlayCameraPath_Quest(bool bReverse)
    {
        targetRotation.transform.eulerAngles = Vector3.zero;
        if (_target != null)
        {
            _target.transform.localEulerAngles = Vector3.zero;
        }
        if (bReverse)
        {
            if (ioo.uiManager.bScreen4_3)
            {
                CameraController.instance.camPath.Play("CameraPath_MainScene_43", CameraPathBezierAnimator.modes.reverse);
            }
            else
            {
                CameraController.instance.camPath.Play("CameraPath_MainScene_Quest", CameraPathBezierAnimator.modes.reverse);
            }

        }
        else
        {
            if(ioo.uiManager.bScreen4_3)
            {
                CameraController.instance.camPath.Play("CameraPath_MainScene_34", CameraPathBezierAnimator.modes.once);
            }else
            {
                CameraController.instance.camPath.Play("CameraPath_MainScene_Quest", CameraPathBezierAnimator.modes.once);
            }
        }
        ioo.uiManager.IsMainToScene = bReverse;

    }
    /// <summary>
    /// Starts the newbie guide through Lua only when the last quest path was played in reverse.
    /// </summary>
    void EnterSelectedSence()
    {
        if(ioo.uiManager.IsMainToScene)
        {
            LuaManager._instance.CallMethodLua("ActiveGuide", "panelNewbieGuide");
        }
    }
    /// <summary>
    /// 组队镜头
    /// </summary>
    /// <param name="bReverse"></param>
    public void PlayCameraPath_Team(bool bReverse)
    {
        targetRotation.transform.eulerAngles = Vector3.zero;
        if (_target != null)
        {
            _target.transform.localEulerAngles = Vector3.zero;
        }
        if (bReverse)
        {
            CameraController.instance.camPath.Play("CameraPath_MainScene_Team", CameraPathBezierAnimator.modes.reverse);
        }
        else
        {
            CameraController.instance.camPath.Play("CameraPath_MainScene_Team", CameraPathBezierAnimator.modes.once);
        }
    }
    /// <summary>
    /// 排名镜头
    /// </summary>
    public void PlayCameraPath_Ranking(bool bReverse)
    {
        PlayCameraPath_Team(bReverse);
    }
	/// <summary>
	/// The coroutine checks the controller's current path once per frame and clears
	/// bStopCameraFunction on the first frame that finds it stopped.
	/// </summary>
	public void StartCheckCameraPathProgress()
	{
		StartCoroutine( _checkCameraPathProgress () );
	}

	IEnumerator _checkCameraPathProgress()
	{
		bool bLoop = true;
		while( bLoop )
		{
			if( _cameraPathController._currCameraPath.isPlaying )
			{
				yield return 0;
				continue;
			}
			bLoop = false;
			
			bStopCameraFunction = false;
		}
	}
    /// <summary>
    ///设置粒子绘制的层级顺序 
    /// </summary>
    /// <param name="obj"></param>
    public void SetReand(GameObject obj)
    {
        UIPanel panel = obj.gameObject.AddComponent<UIPanel>();
        if (panel != null)
        {
            panel.depth = 41;
            panel.renderQueue = UIPanel.RenderQueue.StartAt;
            panel.startingRenderQueue = 5000;
        }
    }
    /// <summary>
    /// Returns a new list each call, filtered by selectlevel; it is empty when no row matches.
    /// </summary>
    List<ProtooutLine> GetOutLineObj(int selectlevel)
    {
        if (OutLineDic.Count == 0)
        {
            OutLineDic = ioo.protoManager.ProtoOutLineMgrTable.get();
        }
        List<ProtooutLine> tempList = new List<ProtooutLine>();
        foreach (ProtooutLine obj in OutLineDic.Values)
         {
             if (obj.selectlevel == selectlevel)
             {
                 tempList.Add(obj);
             }
         }
        return tempList;
    }
    /// <summary>
    /// Asks the unit manager to free each row's asset by name, then forgets the rows.
    /// </summary>
    void DestroyOutLine()
    {
        if (outLineList.Count > 0)
        {
            for (int i = 0; i < outLineList.Count;i++ )
            {
                ioo.unitManager.ClearFurnitureAssets(outLineList[i].name);
            }
            outLineList.Clear();
        }
    }
    private int num;
    private bool isPlay;
    /// <summary>
    /// Picks a random path from those left, points it at the camera and plays it; once it stops, it
    /// is removed from the list. With three paths, each plays once in random order, and when the
    /// list is empty the next frame refills it through AddToList.
    /// </summary>
    void PlayCameraPath()
    {
        if (IsStop)
        {
            // This uses whatever index num last held, when that index is still in the list.
            if (num < CameraPaths.Count)
            {
                CameraPaths[num].Stop();
            }
            return;
        }
       if (!isPlay && cameraPaths != null && cameraPaths.Length > 0)
       {
           if (CameraPaths.Count <= 0)
           {
               AddToList();
           }
           num = UnityEngine.Random.Range(0, CameraPaths.Count);
           CameraPaths[num].animationTarget = _mainCamera.transform;
           CameraPaths[num].Stop();
           CameraPaths[num].Play();
           isPlay = true;
       }
       if (isPlay && !CameraPaths[num].isPlaying)
       {
           CameraPaths.RemoveAt(num);
           isPlay = false;
       }
    }
    /// <summary>
    /// Any earlier build is torn down first: stored materials, highlighted props, plain props and
    /// their assets. Then each row for selectlevel is loaded and placed under
    /// MainScene(Clone)/GameObject. Rows with mainscene 1 go on the SceneItem layer so the press
    /// raycast can hit them. Finally, colliders on the highlighted props follow isShowOutLine.
    /// </summary>
    public void CreatOutLineObj(bool isShowOutLine, int selectlevel)
    {
         if (Gobj3D.Count > 0 || otherObj3D.Count > 0)  
            {
                MaterialDic.Clear();
                Destroy3d();
                for (int i = 0; i < otherObj3D.Count; ++i) DestroyImmediate(otherObj3D[i]);
                otherObj3D.Clear();
                DestroyOutLine(); 
            }
         outLineList = GetOutLineObj(selectlevel);
         GameObject parent = null;
         if (outLineList.Count > 0)
         {
             parent = GameObject.Find("MainScene(Clone)/GameObject");
         }
       
         // Logs the first row's path when the parent object cannot be found.
         if (parent == null && outLineList.Count > 0)
         {
             Debug.Log("path error" + outLineList[0].path.ToString());
         }
         for (int i = 0; i < outLineList.Count; i++)
         {
             UnityEngine.Object obj = null;
             obj = ioo.resourcesManager.AddAssetOnMainThread(outLineList[i].name, AssetType.Monster, AssetExtension.prefab).mainAsset;
             if (obj != null)
             {
                 GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
                 go.transform.parent = parent.transform;
                 go.transform.localScale = Vector3.one;

                 if (outLineList[i].mainscene == 1)
                 {
                     go.layer = LayerMask.NameToLayer("SceneItem");
                 }
                 // Only highlighted props go into Gobj3D. These are the only ones later tapped or
                 // toggled; the others go into otherObj3D, to be destroyed with them on the next call.
                 if (outLineList[i].isHight == 1 && isShowOutLine)
                 {
                     ChangeMaterial(true, go);
                     Gobj3D.Add(go);
                 }
                 else
                 {
                     ChangeMaterial(false, go);               
                     otherObj3D.Add(go);
                 }
             }
         }
         IsOpenMainCollider(isShowOutLine);
    }
    public void Create3dGameObject(bool isShowOutLine,int selectlevel)
	{
	}

    void ShowShader()
    {
    }
    public void RemoveShader()
    {
    }
    public void ChangeShader()
    {
    }

    /// <summary>
    /// Builds the instance name Unity gives a cloned prefab, so id 3 matches A01_03(Clone); only
    /// props in Gobj3D are searched.
    /// </summary>
    public void FindObjChangeMaterial(bool ishight, int id)
    {
        string temp = "A01_0" + id.ToString() + "(Clone)";
        for (int i = 0; i < Gobj3D.Count; i++)
        {
            if (Gobj3D[i].name.Equals(temp))
            {
                    ChangeMaterial(ishight, Gobj3D[i].gameObject);
            }
        }
    }

	/// <summary>
	/// For each renderer, including those on inactive children, the full material list is stored in
	/// MaterialDic, then the renderer is cut down to one material: index 0 for plain or index 1 for
	/// highlight. If a renderer has too few materials for that index, the exception is caught and
	/// logged, and its MaterialDic entry is not written.
	/// </summary>
	public void ChangeMaterial(bool isHightLight,GameObject obj)
	{
        int id = 0;
		if( isHightLight)
		{
            id = 1;
		}
        MeshRenderer[] list = obj.GetComponentsInChildren<MeshRenderer>(true);
        if (list.Length != 0)
        {
            List<Material> material = new List<Material>();
            for (int i = 0; i < list.Length; i++)
            {
                for (int j = 0; j < list[i].materials.Length; j++)
                {
                    material.Add(list[i].materials[j]);
                }
                try
                {
                    list[i].materials = new Material[1];
                    list[i].material = material[id];
                    if (MaterialDic.ContainsKey(list[i].gameObject.name))
                    {
                        MaterialDic[list[i].gameObject.name] = material;
                    }
                    else
                    {
                        MaterialDic.Add(list[i].gameObject.name, material);
                    }
                    material = new List<Material>();
                }
                catch (Exception)
                {
                    Debug.LogError("主场景换材质出错!!!");
                }
            }
        }
    }

    /// <summary>
    /// Destroys the highlighted props at once and drops SelectObject's first target group, when one
    /// is set, so it no longer holds them.
    /// </summary>
    public void Destroy3d()
    {
        for (int i = 0; i < Gobj3D.Count; ++i)
        {
            DestroyImmediate(Gobj3D[i].gameObject);
        }
        if (selectobj != null)
        {
            selectobj.targetsGroup1 = null;
        }
        Gobj3D.Clear();
    }

	void FindChapterModel(int selectlevel)
	{

		
	}

	void GetMaterialInit(GameObject obj)
	{
	}
	
	public void ChapterMaterialAll(bool isHight)
	{
	}
	
	public void FindObjChageMater(int id)
	{
		 
	}

	/// <summary>
	/// Shows or hides every object in Gobj3D, along with the main effect when it exists.
	/// </summary>
	public void ChageA01Material(bool ishight)
	{
		if (ishight)
		{
			IsOpenMainEnter(true);
			if (_mainEffect != null)
			{
				_mainEffect.gameObject.SetActive(true);
			}
		}
		else
		{
			IsOpenMainEnter(false);
			if (_mainEffect != null)
			{
				_mainEffect.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Switches renderers back using the lists ChangeMaterial stored, with 0 for plain and 1 for
	/// highlight; a renderer with no stored list is only logged and keeps its material.
	/// </summary>
	public void ChapterMaterial(GameObject obj,bool isHight)
	{
        int id = 0;
        if (isHight)
        {
            id = 1;
        }
        MeshRenderer[] list = obj.GetComponentsInChildren<MeshRenderer>(true);
        if (list.Length != 0)
        {
            for (int i = 0; i < list.Length; i++)
            {
                try
                {
                    if (MaterialDic.ContainsKey(list[i].gameObject.name))
                    {
                        list[i].materials = new Material[1];
                        list[i].material = MaterialDic[list[i].gameObject.name][id];
                    }
                    else
                    {
                        Debug.Log("没有保存此物体材质");
                    }
                }
                catch (Exception)
                {
                    Debug.LogError("章节换材质出错!!!");
                }
            }
        }
    } 

    /// <summary>
    /// Each object in Gobj3D is expected to carry a BoxCollider on its root.
    /// </summary>
    public void IsOpenMainCollider( bool isOpen)
    {
        if (Gobj3D.Count > 0)
        {
            for (int i = 0; i < Gobj3D.Count; i++)
            {
                Gobj3D[i].gameObject.GetComponent<BoxCollider>().enabled = isOpen;
            }
        }
    }

	public void OpenChapter(bool isOpen)
	{
		chapterCollider.SetActive(isOpen);
	}
		 
	/// <summary>
	/// Gobj3D is shared with CreatOutLineObj, so if it already holds anything, those objects are
	/// only shown. Otherwise each main UI row loads prefabName plus _A when open or _B when closed,
	/// is renamed to btnName, and is recorded with its isOpen value.
	/// </summary>
	void ShowMainEnter()
	{
        if (Gobj3D.Count > 0)
        {
            IsOpenMainEnter(true);
            return;
        }
        DicGameObj3D.Clear();
		Gobj3D.Clear();
		Transform parent = GameObject.Find("MainScene(Clone)/Effect_SP_GNJZ").transform;
		Dictionary<int, ProtomainUI>  dic = ioo.protoManager.ProtoMainUIMgrTable.get();
		foreach (ProtomainUI item in dic.Values)
		{
			string resPath = item.prefabName;
			if (item.isOpen == 1)
			{
				resPath +=  MainUIOpen;
			}else
			{
				resPath += MainUI;
			}
			if ( !string.IsNullOrEmpty(resPath))
			{
                GameObject obj = ioo.efectManager.GetInstance(resPath);
				if (parent != null)
				{
					obj.transform.parent = parent;
				}
                obj.layer = LayerMask.NameToLayer("SceneItem");
                obj.gameObject.name = item.btnName;
				Gobj3D.Add(obj.gameObject);
				DicGameObj3D.Add(obj.name,item.isOpen);
				}
			}
	}

    /// <summary>
    /// Toggles active state for everything in Gobj3D, whether it came from the outline table or the
    /// main UI table.
    /// </summary>
    void IsOpenMainEnter(bool isOpen)
    {
        if (Gobj3D.Count > 0)
        {
            for (int i = 0; i < Gobj3D.Count; i++)
            {
                Gobj3D[i].gameObject.SetActive(isOpen);
            }
        }
    }

	// 设置摄像机的父节点
	public void SetCameraParent()
	{
		PlayerAnimController.instance.SetMainCamera();
	}
}
