/*
 * Runs the 3D hero upgrade screen, which has two modes: a hero scene with a ten-slot rotating
 * board and a stone scene that shows one stone up close. Awake subscribes to NGUI click and drag
 * events and EasyTouch pinch events, and _bShowStone chooses which branch each handler runs. In
 * the hero scene, a drag turns the board one slot, and a click on the slot the board faces flies
 * the camera along a Bezier path, asks UIManager to load the stone scene and waits for
 * BLoadStoneSceneOver. In the stone scene, drags move the camera up and down, pinches switch
 * between a near and a far depth, and clicks on slots turn the stone to face the camera. Returning
 * waits for BLoadHeroImproveSceneOver, then finds the scene objects again and plays the path in
 * reverse. State is shared with Lua through LuaManager calls on the "panelHeroImprove" table.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Awake sets the static instance, so other code reaches this component through
/// panelImprove3D.instance. The last component to wake replaces any earlier one.
/// </summary>
public class panelImprove3D : MonoBehaviour
{
    //-------------------------------------------------------
    // 変数 / Variables
    //-------------------------------------------------------
        // Instance
        private static panelImprove3D _instance;

        // -------------------------------------------
        // 공개프로퍼티 / Public Property
        // -------------------------------------------
            public static panelImprove3D instance
            {
                get { return _instance; }
            }
        // -------------------------------------------
        // 기획에서 설정 / Planning Assets
        // -------------------------------------------

        #region Planning Assets


            // 돌 설치 지점에서 선회 할 Object
            public GameObject rotationObject;
            // 배경 Board
            [HideInInspector]
            public GameObject dizuoObj;
            // Hero
            [HideInInspector]
            public GameObject heroObj;
            // 돌의 장착 영역을 지시하는 slot 위치
            [HideInInspector]
            public GameObject StoneLockPostion;
            // 현재 장착 돌 Object
            [HideInInspector]
            public GameObject CurrentStoneObj;
            // 게절 구면 Object List
            [HideInInspector]
            public List<GameObject> ListStone = new List<GameObject>();

            // 돌 영역이 로드 된 flg
            [HideInInspector]
            public bool BLoadStoneSceneOver = false;

            // 장비 영역이 로드 된 flg
            [HideInInspector]
            public bool BLoadHeroImproveSceneOver = false;

            // Scale 기능을 정지
            [HideInInspector]
            public bool BStopScaleFunc = true;

            // Scene Click Stop 시간
            [HideInInspector]
            public bool BStopClickScene = false;
            
        #endregion

        // 설치 전 Hero 장비노드
        private GameObject _heroImproveScene_Pos;
        /// <summary>
        /// Written only by SetHero, and only when the scene name passed in is "Hero".
        /// </summary>
        private string _currentSceneName = "Hero";
        
        // UICamera
        private UICamera _mUICamera;
        // Hero 장비의 현재 클릭 한 돌의 수 
        private int _currentStoneNum = 0;
        /// <summary>
        /// Filled in the stone scene from the Lua "GetHeroID" result, parsed as ulong. It is then
        /// used as the key into HeroAttrMgr.AllProtoIdValue.
        /// </summary>
        private ulong _currentHeroID;
        // 현재 클릭가능한 돌의 수
        private int _currentCanClickStoneNum = 0;
        // TriggerBox
        private Dictionary<int, GameObject> _dictTriggerBox = new Dictionary<int, GameObject>();
        /// <summary>
        /// Set by setTriggerBox. It stays null until the first stone scene finds a box. It keeps
        /// the previous box when a later stone has no matching box.
        /// </summary>
        private TriggerBoxAttrLabel _currentTriggerBox;
        // 돌 영역이 표시되는 지 아래 체크
        private bool _bShowStone = false;
        // Lua 메시지 송신서킷
        private bool _bSendMessage = false;


        //-------------------------------------------------------
        // 애니메이션 관련 / Tween Animation
        //-------------------------------------------------------

        #region Tween Animation
            public TweenAlpha Tween_GotoStoneScene;
            /// <summary>
            /// Faded in by moveCamera_EnterStoneScene and reversed by GoBackToHeroImproveScene.
            /// </summary>
            public TweenAlpha Tween_EnterStoneScene;
        #endregion

        //Unlock 되는 돌 영역의 ProtoID
        [HideInInspector]
            public int UnlockStoneID = 0;
        // 카메라 경로 저장
        private CameraPathBezierAnimator _cameraPath_EnterScene;
        /// <summary>
        /// Path from the hero scene to the stone. It is played forward when entering a stone and
        /// reversed by PlayCameraPath_BackScene.
        /// </summary>
        private CameraPathBezierAnimator _cameraPath_ToStone;
        /// <summary>
        /// True while a camera path or the enter-scene camera glide runs. It blocks a second
        /// playCameraPath_ToStone and blocks board rotation on drag end.
        /// checkCurrentCameraPathProgress and moveCamera_EnterStoneScene clear it.
        /// </summary>
        private bool _bCameraPathIsPlaying = false;

        // LightSlot
        [HideInInspector]
        public GameObject EffectObj_LightSlot;
        /// <summary>
        /// True whenever EffectObj_LightSlot is assigned, whether that object is active or not.
        /// While true, stone-scene clicks and drags are ignored and Update hides rotationObject.
        /// </summary>
        private bool _bLightSlotEffectIsActive
        {
            get
            {
                if (EffectObj_LightSlot == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        // 돌터치 화면이 회전 또는 Focus Camera의 Animation중인지 아래player。
        private bool _bIsAutoMoving = false;
        // Camera Drate 정지서킷
        private bool _bStopDrag = false;

        #region 滑動限制範圍
            
            /// <summary>
            /// Fraction of the remaining distance moved per second in moveCamera_PercentEffect. The
            /// step is fixed from the first frame's deltaTime.
            /// </summary>
            private const float _CAMERA_MOVE_SPEED = 0.2f;

        #endregion

        // Raycast 거리
        private const float _RAY_LENGTH = 20f;

        //-------------------------------------------------------
        // CAMERA 설정 / Camera Setting
        //-------------------------------------------------------

        #region CAMERA 설정

            #region 定変数

                // Stone Camera Smooth Speed
                public float Smooth_Camera = 5f;
                // Stone Camera Smooth 허용치
                public float Dvalue_Camera = 0.1f;
            
                // 별 회전시에 사용되는 Smooth 定変数
                private const float _SMOOTH_CAMERA_MOVE_CAMERASTONE  = 2.0f;	// Camera 이동
                /// <summary>
                /// Multiplier on the rotation angle per second in cameraMoveAndStoneRotation. With
                /// 2 the turn takes about half a second at a steady frame rate.
                /// </summary>
                private const float _SMOOTH_ROTATION_MOVE_CAMERASTONE = 2.0f;   // 돌회전
                /// <summary>
                /// Delay in seconds before attribute labels are shown again after a stone move.
                /// </summary>
                private const float _DELAY_TIME_SHOW_ATTR = 0.5f;   // 돌 이동후 능력의 Board를 Show하는 시간

                /// <summary>
                /// Turns vertical drag pixels into world units in _handle_OnDrag. For example, a 50
                /// pixel drag moves the camera 0.2 units.
                /// </summary>
                public const float CameraMovement_Times = 0.004f;   // Drate하고 이동하는 거리를 계산할 때의 배수
                private const float _DragDistance = 10;                        // Camera 이동Drate 범위값

                // Hero Stone Scene 진입시 Camera의 이동시간
                private const float _CAMERA_MOVE_SPEED_ENTER_SCENE = 2.5f;
                /// <summary>
                /// The enter-stone glide stops once the camera is within this distance of
                /// below_far. The camera is not snapped to that point.
                /// </summary>
                private const float _DVALUE_CAMERA_MOVE_ENTER_SCENE = 0.5f;

                // Hero 회전시의 드래그 거리
                private const float _DRAG_DISTANCE_HEROSCENE = 40;
                // Hero 回転時の回転値
                private const float _ONCE_ROTATION_VALUE = 36f;

                /// <summary>
                /// Drag directions recorded by _dragHeroAndDizuo. A negative x drag gives _LEFT
                /// (board y plus 36) and a positive x drag gives _RIGHT (board y minus 36).
                /// </summary>
                private const int _LEFT = 1;
                private const int _RIGHT = 2;

                // 판 회전의 Smooth Time
                private const float _SMOOTH = 10f;
                // 판 회전시의 허용치
                private const float _DVALUE = 0.2f;
                
                #region Hero Stone Scene Camera Data
                    // 첫번째                 
                    // TopLimit
                    private float _TopLimit_Close;
                    // DownLimit
                    private float _DownLimit_Close;

                    // 세번째
                    // TopLimit
                    private float _TopLimit_Far;
                    // DownLimit
                    private float _DownLimit_Far;

                    /// <summary>
                    /// Set when a hero-scene drag passes 40 pixels. _handle_OnDragEnd turns the
                    /// board only if it is set, and rotationFunction clears it.
                    /// </summary>
                    private bool _bStartRotationFunction = false;
                    /// <summary>
                    /// True while rotationFunction runs. It stops a second drag end from starting
                    /// an overlapping board rotation.
                    /// </summary>
                    private bool _bRotationTrigger = false;
                    private int _rotationDirection = 0;     // 회전방향
                    /// <summary>
                    /// _mRotation is the board's euler angles when the rotation started.
                    /// _mDestination is the target that rotationFunction lerps toward.
                    /// </summary>
                    private Vector3 _mRotation = Vector3.zero;
                    private Vector3 _mDestination = Vector3.zero;
                    /// <summary>
                    /// Lock-slot highlight spawned under StoneLockPostion. It is re-created after
                    /// each board drag and destroyed by DestroyLockEffect.
                    /// </summary>
                    private GameObject _currentLockPosEffect;

                    /// <summary>
                    /// Effect name passed to uiManager.GetEffectUIResource for the slot highlight.
                    /// </summary>
                    private const string _EFFECT_NAME_LOCK_STONE = "Effect_UI_ZBJM_zhuzi_xuanzhong01";
                    // ------- Camera Pos -------------
                    private const int _PINCH_IN = 1;
                    /// <summary>
                    /// Values for _pinchDirection. _cameraPos takes the same values, so a pinch is
                    /// acted on only when it differs from the current position.
                    /// </summary>
                    private const int _PINCH_OUT = 2;

                    private GameObject _mCamera;
                    /// <summary>
                    /// Row from ProtoStoneCameraMgrTabel for the open stone. Its top/below
                    /// close/far points give the vertical limits and the two pinch depths.
                    /// </summary>
                    private Protostone_camera _cameraData;
                    // 가장 가까운 위치   1
                    // 가장 먼 위치   2
                    private int _pinchDirection = 0;
                    /// <summary>
                    /// Starts at 1 because setCameraData places the camera at below_far.
                    /// cameraScaleMove maps 1 to below_far.z and 2 to below_close.z.
                    /// </summary>
                    private int _cameraPos = 1;

                    // 카메라가 Zoom중일때 등장하지 마세요 확대 애니메이션 정지
                    private bool _bIsPlayingCameraScale = false;
                #endregion
                #region 突破成功 演出関連
                    // 突破成功時の演出
                    private const string _EFFECT_NAME_PERFECT_BIG = "Effect_UI_ZBJM_fazhen_baoshi_WMDL01";
                    /// <summary>
                    /// The big effect spawns on the stone in PlayPerfectLightEffect. The small one
                    /// spawns on StoneLockPostion after the return to the hero scene, when
                    /// _bShowPerfectEffect is set.
                    /// </summary>
                    private const string _EFFECT_NAME_PERFECT_SMALL = "Effect_UI_ZBJM_fazhen_baoshi_WMDL02";
                    // 表示するかどうかのフラグ
                    private bool _bShowPerfectEffect = false;
                #endregion

                #region Sound ID
                    
                    /// <summary>
                    /// Sound played once when the camera starts flying toward a stone.
                    /// </summary>
                    private const string _SOUND_ENTER_STONE = "UI_chengzhenhuadong_sd";
                #endregion

            #endregion

        #endregion

        #region 音

            // 各アクションでのプレイ間調整値
            private const float _IDE_ACTION_STEP_TIME = 10f;

        #endregion

        #region Definition EffectType Name
            // EffectのType名
            private const string _EFFECT_TYPE_NAME = "Effect_BaoShi";

        #endregion


    //-------------------------------------------------------
    // function
    //-------------------------------------------------------

    //-------------------------------------------------------
    private void OnDestroy()
    {
        // Each handler added in Awake is removed here. Without this the static NGUI and EasyTouch
        // events would keep calling into a destroyed component.
        UICamera.onClick -= this._handle_onClick;
        UICamera.onDragEnd -= this._handle_OnDragEnd;
        UICamera.onDrag -= this._handle_OnDrag;

        EasyTouch.On_PinchIn -= handle_OnPinchIn;
        EasyTouch.On_PinchOut -= handle_OnPinchOut;
        EasyTouch.On_PinchEnd -= handle_OnPinchEnd;
        CurrentStoneObj = null;
    }
    // ------------------------------------------------------
    // awake
    private void Awake()
    {
        _instance = this;
        // Both cameras come from UIManager. _mCamera is the main camera, which every path, glide
        // and pinch in this class moves.
        this._mUICamera = Singleton<UIManager>.instance.uiCamera.gameObject.GetComponent<UICamera>();
        this._mCamera = Singleton<UIManager>.instance.mainCamera.gameObject;

        // 클릭 이벤트 削除Flag状態
        UICamera.onClick += this._handle_onClick;
        // Drag end
        UICamera.onDragEnd += this._handle_OnDragEnd;
        // Drag
        UICamera.onDrag += this._handle_OnDrag;

        EasyTouch.On_PinchIn += handle_OnPinchIn;
        EasyTouch.On_PinchOut += handle_OnPinchOut;
        EasyTouch.On_PinchEnd += handle_OnPinchEnd;
        // The HeroImproveScene prefab clone must already exist at this point. Otherwise
        // GameObject.Find returns null and the child lookups throw.
        this.findHeroImproveSceneItems();
    }
    // ------------------------------------------------------
    // Use this for initialization
    private void Start()
    {
        // Uses the camera paths found in Awake, so Start depends on findHeroImproveSceneItems
        // having run.
        this.PlayCameraPath_EnterScene();

        Vector3 temp = this.dizuoObj.transform.eulerAngles;
        // -180 is the board angle for slot 1, the same value SetDizuoRotation(1) gives. That is
        // why the clickable slot is set to 1 just below.
        temp.y = -180;
        this.dizuoObj.transform.eulerAngles = temp;
        this._currentCanClickStoneNum = 1;
    }
    // ------------------------------------------------------
    // Update is called once per frame
    private void Update()
    {
        if (_bShowStone)
        {
            // Hides the turning helper while a light-slot effect is assigned or an automatic move
            // runs. Otherwise it is shown.
            if (_bLightSlotEffectIsActive || _bIsAutoMoving)
            {
                this.rotationObject.SetActive(false);
            }
            else
            {
                this.rotationObject.SetActive(true);
            }

            float temp = this.rotationObject.transform.eulerAngles.y;
            if(CurrentStoneObj == null)
            {
                return;
            }
            // Each frame the stone copies only the helper's y angle, so drags and automatic turns
            // of rotationObject reach the stone and x and z stay zero.
            this.CurrentStoneObj.transform.eulerAngles = new Vector3(0, temp, 0);
            
        }
    }

    // ------------------------------------------------------
    #region set Object
    // ファインド
    private void findHeroImproveSceneItems()
    {
        // ヒーロー強化Sceneのプレハブ
        GameObject parentObj = GameObject.Find("HeroImproveScene(Clone)");

        // All paths are fixed child names inside the clone. A missing child makes .gameObject
        // throw.
        this.dizuoObj = parentObj.transform.Find("Scene_X01_JSTS_ground/Scene_X02_ZBJM_fazhen02").gameObject;
        this._heroImproveScene_Pos = parentObj.transform.Find("HeroPosition").gameObject;
        this.StoneLockPostion = parentObj.transform.Find("Scene_X01_JSTS_ground/Scene_X02_ZBJM_fazhen04").gameObject;

        this.ListStone.Clear();
        // Slots 1 to 10 are stored at indices 0 to 9. SetStoneState, ResetAllStoneState and
        // PlayUnLockStoneEffect index the list as number - 1.
        for (int i = 1; i <= 10; i++)
        {
            string temp = "Scene_X02_ZBJM_fazhen03_" + i;
            GameObject tempObj = dizuoObj.transform.Find(temp).gameObject;
            this.ListStone.Insert(i - 1, tempObj);
        }

        this._cameraPath_EnterScene = parentObj.transform.Find("CameraPath_HeroImproveScene01").gameObject.GetComponent<CameraPathBezierAnimator>();
        this._cameraPath_ToStone = parentObj.transform.Find("CameraPath_HeroImproveScene02").gameObject.GetComponent<CameraPathBezierAnimator>();

        // Both paths drive the main camera's transform, so only one should play at a time.
        // playCameraPath_ToStone stops the enter path before it starts.
        this._cameraPath_EnterScene.animationTarget = this._mCamera.transform;
        this._cameraPath_ToStone.animationTarget = this._mCamera.transform;
        

        // 돌 설치 Effect
        GameObject tempEffectObj = ioo.uiManager.GetEffectUIResource(_EFFECT_NAME_LOCK_STONE);

        // The copy is parented under the lock slot with zero offset and unit scale, so it sits on
        // the slot whatever its prefab transform was.
        this._currentLockPosEffect = UnityEngine.Object.Instantiate(tempEffectObj) as GameObject;
        this._currentLockPosEffect.transform.parent = this.StoneLockPostion.transform;
        this._currentLockPosEffect.transform.localPosition = Vector3.zero;
        this._currentLockPosEffect.transform.localScale = Vector3.one;
        GameObject lockPosEffect = this._currentLockPosEffect.transform.Find("Scene_X02_ZBJM_fazhen_xuanding").gameObject;
        lockPosEffect.SetActive(true);
    }

    // ------------------------------------------------------
    // Trigger Box 찾기
    private void findTriggerBox()
    {
        // Cleared first because this runs on every stone-scene load, and Dictionary.Add would
        // throw on a key left from an earlier load.
        this._dictTriggerBox.Clear();

        GameObject parentObj = GameObject.Find("HeroStoneScene(Clone)");
        // Builds names Box_01 to Box_09 and then Box_10. Keys 1 to 10 match stone numbers, and
        // missing boxes are skipped, not treated as errors.
        for (int i = 1; i < 11; i++)
        {
            string temp = "Box_";
            if (i < 10)
            {
                temp = temp + "0" + i;
            }
            else
            {
                temp += i;
            }
            
            Transform box = parentObj.transform.Find(temp);
            if (box == null)
            {
                continue;
            }

            GameObject targetObj = parentObj.transform.Find(temp).gameObject;
            this._dictTriggerBox.Add(i, targetObj);
        }

        

    }
    // ------------------------------------------------------
    // Trigger Box Active 설정
    private void setTriggerBox(int targetStoneID)
    {
        // Every box is deactivated first, so at most one box, the one for targetStoneID, stays
        // active.
        foreach (KeyValuePair<int, GameObject> tempkvp in this._dictTriggerBox)
        {
            tempkvp.Value.SetActive(false);
        }

        GameObject TargetBoxObj;
        // If no box exists for this stone, all boxes stay inactive and _currentTriggerBox keeps
        // its old value.
        bool bResult = this._dictTriggerBox.TryGetValue(targetStoneID, out TargetBoxObj);
        if (bResult)
        {
            TargetBoxObj.SetActive(true);
            this._currentTriggerBox = TargetBoxObj.GetComponent<TriggerBoxAttrLabel>();
        }
    }

    #endregion

    // ------------------------------------------------------

    #region _handle_onClick
    /// <summary>
    /// Click 이벤트
    /// </summary>
    /// <param name="target"></param>
    private void _handle_onClick(GameObject target)
    {
        // BStopClickScene blocks clicks, drags and drag ends alike.
        if (this.BStopClickScene)
        {
            return;
        }

        // Clicks on these three named NGUI objects are UI controls and must not also raycast into
        // the 3D scene.
        if (target.name == "BtnLightSlot" || target.name == "mengban" || target.name == "BtnGetItem")
        {
            return;
        }

            Vector3 _position = new Vector3(UICamera.lastTouchPosition.x, UICamera.lastTouchPosition.y, 0);
            // The NGUI touch position is turned into a main-camera ray. Only colliders on the
            // UICutOff layer within 20 units count.
            Ray mousePosition = Singleton<UIManager>.instance.mainCamera.ScreenPointToRay(_position);
            RaycastHit hit;

            if (Physics.Raycast(mousePosition, out hit, _RAY_LENGTH, LayerMask.GetMask(new string[] { "UICutOff" })))
            {
                string selectedID = hit.collider.gameObject.name;

                // A collider named StopRay blocks clicks on whatever lies behind it.
                if (selectedID == "StopRay")
                {
                    return;
                }
                // In the stone scene, clickStoneFunction handles the hit and the early return
                // below skips slot selection. In the hero scene, clickStoneFunction returns at
                // once.
                this.clickStoneFunction(selectedID, hit.collider.gameObject);
                if (this._bShowStone)
                {
                    return;
                }
                // Maps board slot names to numbers 1 to 10. Other names leave _currentStoneNum at
                // its previous value.
                switch (selectedID)
                {
                    case "Scene_X02_ZBJM_fazhen03_1":
                        this._currentStoneNum = 1;
                        break;
                    case "Scene_X02_ZBJM_fazhen03_2":
                        this._currentStoneNum = 2;
                        break;

                    case "Scene_X02_ZBJM_fazhen03_3":
                        this._currentStoneNum = 3;
                        break;

                    case "Scene_X02_ZBJM_fazhen03_4":
                        this._currentStoneNum = 4;
                        break;

                    case "Scene_X02_ZBJM_fazhen03_5":
                        this._currentStoneNum = 5;
                        break;
                    case "Scene_X02_ZBJM_fazhen03_6":
                        this._currentStoneNum = 6;
                        break;
                    case "Scene_X02_ZBJM_fazhen03_7":
                        this._currentStoneNum = 7;
                        break;
                    case "Scene_X02_ZBJM_fazhen03_8":
                        this._currentStoneNum = 8;
                        break;

                    case "Scene_X02_ZBJM_fazhen03_9":
                        this._currentStoneNum = 9;
                        break;
                    case "Scene_X02_ZBJM_fazhen03_10":
                        this._currentStoneNum = 10;
                        break;
                    default:
                        break;
                }

                bool bResult = false;
                // Only the slot the board currently faces starts the fly-in. For example, with the
                // board turned to slot 3, clicking slot 5 only logs.
                if (this._currentStoneNum == this._currentCanClickStoneNum)
                {
                    bResult = true;
                }
                
                Debug.Log("Current stone number is " + this._currentStoneNum);
                Debug.Log("Current can click stone number is " + this._currentCanClickStoneNum);
                
                if (bResult)
                {
                    this.playCameraPath_ToStone();
                }
            }
        

    }

    #endregion

    // ------------------------------------------------------
    #region show big stone

    private void playCameraPath_ToStone()
    {
        if(_bCameraPathIsPlaying)
        {
            return;
        }
        // The enter path drives the same camera, so it is stopped first. Stop before Play restarts
        // the ToStone path from its beginning even if it was reversed earlier.
        this._cameraPath_EnterScene.Stop();
        this._bCameraPathIsPlaying = true;

        this._cameraPath_ToStone.mode = CameraPathBezierAnimator.modes.once;
        this._cameraPath_ToStone.gameObject.SetActive(true);
        this._cameraPath_ToStone.Stop();
        this._cameraPath_ToStone.Play();

        this.Tween_GotoStoneScene.gameObject.SetActive(true);
        this.Tween_GotoStoneScene.enabled = true;
        this.Tween_GotoStoneScene.PlayForward();

        ioo.audioManager.PlayShort(_SOUND_ENTER_STONE, false, false);

        // The move into the stone scene begins once this coroutine sees the path nearly finished.
        StartCoroutine(this.checkCameraPathProgress());
    }

    private IEnumerator checkCameraPathProgress()
    {
        bool bCameraPathFinish = false;
        while(!bCameraPathFinish)
        {
            float percent = this._cameraPath_ToStone.percentage;

            // Polls progress at 0.99 instead of waiting for exact completion, and checks once per
            // frame.
            if(percent >= 0.99f)
            {
                bCameraPathFinish = true;
            }

            yield return 0;
        }

        this._showBigStone(this._currentStoneNum);
    }




    /// <summary>
    /// 큰 별을 돌보세요
    /// </summary>
    /// <param name="stoneid">별 ID。</param>
    private void _showBigStone(int stoneid)
    {
        // Keeps a second completion from requesting another stone-scene load while one is open.
        if (this._bShowStone)
        {
            return;
        }
        this._bShowStone = true;

        // Reset before the load request so the coroutine waits for this load's signal, not a stale
        // true from an earlier one.
        this.BLoadStoneSceneOver = false;

        Singleton<UIManager>.instance.CameraMoveToHeroStoneScene(stoneid);
        StartCoroutine(checkLoadStoneSceneProgress(stoneid));
    }

    private IEnumerator checkLoadStoneSceneProgress(int stoneid)
    {
        while(!this.BLoadStoneSceneOver)
        {
            yield return 0;
        }

        // findTriggerBox must run before setTriggerBox because it fills the dictionary that
        // setTriggerBox reads. Both need the HeroStoneScene clone loaded.
        this.findTriggerBox();

        // 카메라 데이터 설정
        this.setCameraData(stoneid);

        // TriggerBox설정
        this.setTriggerBox(stoneid);

        // CurrentStone And Effect Active 설정
        this.activeCurrentStoneAndEffect(stoneid);

        // 현재 Hero의 ID
        LuaManager._instance.CallMethodLua("SetHeroStoneSceneState", "panelHeroImprove", true);
        // Lua returns the hero ID as the first array element. It is turned to text and parsed, so
        // anything not a valid ulong throws here.
        object[] temp = LuaManager._instance.CallMethodLua("GetHeroID", "panelHeroImprove");
        string stemp = temp[0].ToString();
        this._currentHeroID = ulong.Parse(stemp);

        // The hero's proto row lists one stone proto ID per slot. stoneid - 1 turns the 1-based
        // slot into a list index.
        List<int> mList = ioo.protoManager.ProtoHeroCreateMgrTable.get(Singleton<HeroAttrMgr>.instance.AllProtoIdValue[this._currentHeroID]).stone_ids;

        // 현재 클릭한 돌에 대한 Proto Data를 저장
        ioo.improveManager.CurrentClickStoneData = ioo.protoManager.ProtoHeroStoneMgrTable.get(mList[stoneid - 1]);

        LuaManager._instance.CallMethodLua("SetHeroStone", "panelHeroImprove", this._currentStoneNum);

        object[] mObj = LuaManager._instance.CallMethodLua("GetStone", "panelHeroImprove", stoneid);

        // The displayed stone object comes from Lua. Update and the rotation coroutines use it,
        // and both it and the helper start at zero rotation.
        CurrentStoneObj = mObj[0] as GameObject;

        this.rotationObject.transform.eulerAngles = new Vector3(0, 0, 0);
        CurrentStoneObj.transform.eulerAngles = new Vector3(0, 0, 0);
        
        // Pinch zoom is enabled only in the stone scene. checkLoadHeroImproveSceneProgress
        // disables it again.
        this.BStopScaleFunc = false;

        StartCoroutine(this.moveCamera_EnterStoneScene());
        
    }



    /// <summary>
    /// Shows the model and ground effect for the selected stone and hides the other nine. All
    /// twenty children must exist, or .gameObject throws.
    /// </summary>
    private void activeCurrentStoneAndEffect(int stoneid)
    {
        GameObject parentObj = GameObject.Find("HeroStoneScene(Clone)");
        
        for (int i = 1; i < 11; i++)
        {
            string temp = "Scene_X02_SXjinjie_";
            string tempEffect = "Scene_Effect/Effect_ground_SXjinjie_";
            if (i < 10)
            {
                temp = temp + "0" + i;
                tempEffect = tempEffect + "0" + i;
            }
            else
            {
                temp += i;
                tempEffect += i;
            }
            GameObject targetObj = parentObj.transform.Find(temp).gameObject;
            GameObject effectObj = parentObj.transform.Find(tempEffect).gameObject;

            if (i == stoneid)
            {
                targetObj.SetActive(true);
                effectObj.SetActive(true);
            }
            else
            {
                targetObj.SetActive(false);
                effectObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Loads the camera limits for this stone and places the camera at below_far with zero rotation
    /// and the row's field of view.
    /// </summary>
    private void setCameraData(int stoneID)
    {
        this._cameraData = ioo.protoManager.ProtoStoneCameraMgrTabel.get(stoneID);

        this._TopLimit_Close = this._cameraData.top_close.y;
        this._DownLimit_Close = this._cameraData.below_close.y;

        this._TopLimit_Far = this._cameraData.top_far.y;
        this._DownLimit_Far = this._cameraData.below_far.y;

        // Detaching from any parent lets the world positions from the table apply directly.
        this._mCamera.transform.parent = null;
        this._mCamera.transform.position = this._cameraData.below_far;
        this._mCamera.transform.eulerAngles = Vector3.zero;
        this._mCamera.GetComponent<Camera>().fieldOfView = this._cameraData.fov;
    }

    /// <summary>
    /// Stone-scene click on a slot collider. It opens the Lua detail popup and turns the stone so
    /// the slot faces the camera.
    /// </summary>
    private void clickStoneFunction(string stoneid, GameObject stoneSlot)
    {
        if (!this._bShowStone)
        {
            return;
        }
        // 돌연출対策
        if (_bLightSlotEffectIsActive)
        {
            return;
        }

        // 돌연출対策関数
        if (this._bIsAutoMoving)
        {
            return;
        }

        bool isTopStone = false;
        // The top slot is passed to Lua by name. The other slots must have numeric names, and
        // anything else is ignored with no popup and no move.
        if (stoneid == "TopStone")
        {
            // Pop up
            LuaManager._instance.CallMethodLua("OpenSlotDetail", "panelHeroImprove", stoneid, stoneSlot);
            isTopStone = true;
        }
        else
        {
            int temp;
            bool _result = int.TryParse(stoneid, out temp);
            if (!_result)
            {
                return;
            }
            // Pop up
            LuaManager._instance.CallMethodLua("OpenSlotDetail", "panelHeroImprove", temp, stoneSlot);
        }

        this.moveStoneSlotToCenter(stoneSlot, isTopStone);
    }

    /// <summary>
    /// Both directions are flattened to the horizontal plane. The angle between camera and slot
    /// around the stone is then the yaw needed to face the slot to the camera.
    /// </summary>
    private void moveStoneSlotToCenter(GameObject slotObj, bool bTopStone = false)
    {
        Vector3 CameraDirection = _mCamera.transform.position - this.CurrentStoneObj.transform.position; 
        Vector3 SlotDirection = slotObj.transform.position - this.CurrentStoneObj.transform.position;
        CameraDirection.y = 0;
        SlotDirection.y = 0;
        
        // Vector3.Angle gives 0 to 180 degrees with no sign. The sign comes from the slot's world
        // x relative to the camera.
        float angle = Vector3.Angle(CameraDirection, SlotDirection);

        Vector3 direction = slotObj.transform.position - _mCamera.transform.position;

        Vector3 destinationRotation = this.rotationObject.transform.eulerAngles;
        if (direction.x > 0)
        {
            destinationRotation.y += angle;
        }
        else
        {
            destinationRotation.y -= angle;
        }


        Vector3 cameraPos = this._mCamera.transform.position;
        // Only the camera height changes, by the slot's height difference from the camera. The
        // result is a move offset, not a position.
        cameraPos.y += direction.y;

        Vector3 moveValue = cameraPos - this._mCamera.transform.position;

        StartCoroutine(this.cameraMoveAndStoneRotation(destinationRotation, moveValue, bTopStone));
    }

    /// <summary>
    /// Turns rotationObject and moves the camera together in fixed per-frame steps, marking an
    /// automatic move so input and Update's helper display wait for it.
    /// </summary>
    private IEnumerator cameraMoveAndStoneRotation(Vector3 rotation, Vector3 cameraPos, bool bTopStone = false)
    {
        this._bIsAutoMoving = true;

        bool bMoveStone = true;
        bool bMoveCamera = true;
        this.hideAttrLabels();

        // 회전 방향
        bool bLeft = false;

        // 이동 회전
        if (this.rotationObject.transform.eulerAngles.y > rotation.y)
        {
            bLeft = true;
        }

        float rotationValue = 0;

        if (bTopStone)
        {
            // For the top slot, the amount is the distance back to y 0. For example, y 300 gives
            // 60 and y 40 gives 40.
            if (rotationObject.transform.eulerAngles.y > 180)
            {
                rotationValue = 360f - rotationObject.transform.eulerAngles.y;
            }
            else
            {
                rotationValue = this.rotationObject.transform.eulerAngles.y;
            }
        }
        else
        {
            rotationValue = this.rotationObject.transform.eulerAngles.y - rotation.y;
            if (rotationValue < 0)
            {
                rotationValue = -rotationValue;
            }
        }

        float counter = 0;
        // The step is fixed from the first frame's deltaTime. For example, 90 degrees at deltaTime
        // 0.02 turns 3.6 degrees per frame and ends after 25 frames. An amount of 0 ends after one
        // frame.
        float _Rvalue = (rotationValue * Time.deltaTime) * _SMOOTH_ROTATION_MOVE_CAMERASTONE;

        Vector3 axis;
        if(bLeft)
        {
            axis = new Vector3(0, -1, 0);
        }
        else
        {
            axis = new Vector3(0, 1, 0);
        }

        // 카메라 이동
        float counter_distance = 0;
        // Camera steps use the same fixed rule. Translate moves in the camera's local axes, and
        // the loop ends once the summed step length reaches the offset length.
        Vector3 moveValue = (cameraPos * Time.deltaTime) * _SMOOTH_CAMERA_MOVE_CAMERASTONE;
        float stepDistance = Vector3.Distance(Vector3.zero, moveValue);
        float totalDistance = Vector3.Distance(Vector3.zero, cameraPos);
        while (bMoveStone || bMoveCamera)
        {
            //camera
            if (bMoveCamera)
            {
                this._mCamera.transform.Translate(moveValue);

                counter_distance += stepDistance;
                if (counter_distance >= totalDistance)
                {
                    bMoveCamera = false;
                }
            }

            // rotation
            if (bMoveStone)
            {
                this.rotationObject.transform.Rotate(axis, _Rvalue);
                this.CurrentStoneObj.transform.eulerAngles = this.rotationObject.transform.eulerAngles;

                counter += _Rvalue;
                if (counter >= rotationValue)
                {
                    // Stepping can overshoot the target by up to one step, and the stone copies
                    // the helper's final angle as it is.
                    this.CurrentStoneObj.transform.eulerAngles = this.rotationObject.transform.eulerAngles;
                    bMoveStone = false;
                    
                }
            }
            yield return 0;
        }

        this._bIsAutoMoving = false;

        this.showAttrLabels();

        // _bSendMessage is set only by MoveSlotObjToCenter. It is consumed here so the Lua light
        // message goes out once, after that move ends.
        if (this._bSendMessage)
        {
            this._bSendMessage = false;
            LuaManager._instance.CallMethodLua("SendLightMessage", "panelHeroImprove");
        }
    }
    #endregion




    // -----------------------------------------------
    #region camera Scale Smooth

    private void handle_OnPinchIn(Gesture g)
    {
        // Pinch direction is recorded only while scale is allowed. The move itself waits for the
        // pinch to end.
        if (BStopScaleFunc)
        {
            return;
        }
        this._pinchDirection = _PINCH_IN;
    }

    private void handle_OnPinchOut(Gesture g)
    {
        if (BStopScaleFunc)
        {
            return;
        }
        this._pinchDirection = _PINCH_OUT;
    }
    //-------------------------------------------
    private void handle_OnPinchEnd(Gesture g)
    {
        // The direction stays recorded after the move, so a repeated pinch the same way is
        // rejected by the check in cameraScaleFunction.
        this.cameraScaleFunction();
    }

    private void cameraScaleFunction()
    {
        if(this.BStopScaleFunc)
        {
            return;
        }

        // One zoom at a time. Vertical drag is also blocked until cameraScaleMove finishes.
        if(this._bIsPlayingCameraScale)
        {
            return;
        }

        // 방향이 안바뀌면 실행 금지
        if (this._pinchDirection == this._cameraPos)
        {
            return;
        }

        this._bIsPlayingCameraScale = true;
        this._bStopDrag = true;
        this._cameraPos = this._pinchDirection;

        NGUIDebug.Log("Camera scale Pos : " + this._cameraPos);

        this.hideAttrLabels();
        StartCoroutine(this.cameraScaleMove());

    }

    private IEnumerator cameraScaleMove()
    {
        bool bMoving = true;
        Vector3 cameraPos = _mCamera.transform.position;
        Vector3 destination = new Vector3();
        // For position 1, the y is first clamped into the far limits. Both cases keep x and y and
        // change only z to the table's far or close depth.
        if (this._cameraPos == _PINCH_IN)
        {
            // 현재 카메라 포지션이 가장 먼 위치의 리밋범위를 넘어 섰을 경우
            if (cameraPos.y < this._DownLimit_Far)
            {
                cameraPos.y = this._DownLimit_Far;
            }
            if (cameraPos.y > this._TopLimit_Far)
            {
                cameraPos.y = _TopLimit_Far;
            }

            destination.x = cameraPos.x;
            destination.y = cameraPos.y;
            destination.z = this._cameraData.below_far.z;
        }
        else if (this._cameraPos == _PINCH_OUT)
        {
            destination.x = cameraPos.x;
            destination.y = cameraPos.y;
            destination.z = this._cameraData.below_close.z;
        }

        while (bMoving)
        {
            // Exponential ease toward the target. The loop ends only by the z gap, and once z is
            // within Dvalue_Camera the position snaps to the target.
            this._mCamera.transform.position = Vector3.Lerp(this._mCamera.transform.position, destination, Time.deltaTime * this.Smooth_Camera);
            float temp = _mCamera.transform.position.z - destination.z;
            if (temp > -this.Dvalue_Camera && temp < this.Dvalue_Camera)
            {
                this._mCamera.transform.position = destination;
                bMoving = false;
            }
            yield return 0;
        }

        NGUIDebug.Log("---------------Camera Scale Moving is Finish !!!!-----------------");
        this._bIsPlayingCameraScale = false;
        this._bStopDrag = false;
        this.showAttrLabels();
    }





    #endregion



    // -------------------------------------
    #region Stone Scene, Hero Scene
    private void _handle_OnDrag(GameObject go, Vector2 distance)
    {
        if(this.BStopClickScene)
        {
            return;
        }

        // In the hero scene, drags only record a board rotation request. The turn starts on drag
        // end.
        if (!this._bShowStone)
        {
            this._dragHeroAndDizuo(distance);
            return;
        }

        if (_bStopDrag)
        {
            return;
        }

        // 돌연출対策
        if (_bLightSlotEffectIsActive)
        {
            return;
        }

        // 돌연출対策関数
        if (this._bIsAutoMoving)
        {
            return;
        }


        hideAttrLabels();

        // Drags with under 10 pixels of vertical movement are ignored, so horizontal swipes do not
        // nudge the camera.
        if (distance.y < 10 && distance.y > -10f)
        {
            return;
        }
        // Dragging up lowers the camera. For example, y = 100 moves it down 0.4 units, clamped
        // between _DownLimit_Close and _TopLimit_Close whatever the zoom position.
        float dValue = -distance.y * CameraMovement_Times;
        float currentCameraPos = this._mCamera.gameObject.transform.position.y;
        float result = dValue + currentCameraPos;
        if (result > this._TopLimit_Close)
        {
            result = this._TopLimit_Close;
        }

        if (result < this._DownLimit_Close)
        {
            result = this._DownLimit_Close;
        }

        this._mCamera.gameObject.transform.position = new Vector3(this._mCamera.gameObject.transform.position.x, result,
                                                                    this._mCamera.gameObject.transform.position.z);
    }


    private void _dragHeroAndDizuo(Vector2 mValue)
    {
        // A drag counts only when a single drag event passes 40 pixels horizontally. The last such
        // event sets the direction.
        if (mValue.x > _DRAG_DISTANCE_HEROSCENE || mValue.x < -_DRAG_DISTANCE_HEROSCENE)
        {
            this._bStartRotationFunction = true;

            if (mValue.x > 0)
            {
                this._rotationDirection = _RIGHT;
            }
            else
            {
                this._rotationDirection = _LEFT;
            }

        }

    }

    private void _handle_OnDragEnd(GameObject obj)
    {
        if(this.BStopClickScene)
        {
            return;
        }
        // In the stone scene, drag end only brings back the labels that _handle_OnDrag hid.
        if (this._bShowStone)
        {
            this.showAttrLabels();
            return;
        }
        if (!this._bStartRotationFunction)
        {
            return;
        }
        if (this._bRotationTrigger)
        {
            return;
        }
        if( this._bCameraPathIsPlaying)
        {
            return;
        }

        // The highlight is hidden and destroyed, then created again only while the field still
        // refers to an object.
        if (this._currentLockPosEffect != null)
        {
            this._currentLockPosEffect.SetActive(false);
        }
        DestroyLockEffect();

        GameObject stoneLockPos = ioo.uiManager.GetEffectUIResource(_EFFECT_NAME_LOCK_STONE);
        if (this._currentLockPosEffect != null)
        {
            this._currentLockPosEffect = UnityEngine.Object.Instantiate(stoneLockPos) as GameObject;
            this._currentLockPosEffect.transform.parent = this.StoneLockPostion.transform;
            this._currentLockPosEffect.transform.localPosition = Vector3.zero;
            this._currentLockPosEffect.transform.localScale = Vector3.one;
            GameObject lockPosEffect = this._currentLockPosEffect.transform.Find("Scene_X02_ZBJM_fazhen_xuanding").gameObject;
            lockPosEffect.SetActive(true);
        }

        this._bRotationTrigger = true;
        this._mRotation = this.dizuoObj.transform.eulerAngles;
        this._mDestination = _mRotation;
        
        // Left adds 36 degrees and moves to the next slot, wrapping 10 to 1. Right does the
        // reverse, wrapping 1 to 10.
        if (this._rotationDirection == _LEFT)
        {
            this._mDestination.y += _ONCE_ROTATION_VALUE;
            this._currentCanClickStoneNum++;
            if (this._currentCanClickStoneNum > 10)
            {
                this._currentCanClickStoneNum = 1;
            }
        }
        else if (this._rotationDirection == _RIGHT)
        {
            this._mDestination.y -= _ONCE_ROTATION_VALUE;
            // Euler angles read back as 0 to 360, so a target below 0 would make the lerp spin the
            // long way. For example, from y 0 the target -36 becomes 324 and the start is set to
            // 359.
            if (_mDestination.y < 0)
            {
                this._mRotation.y = 359f;
                this.dizuoObj.transform.eulerAngles = _mRotation;
                this._mDestination.y += 360f;
            }

            this._currentCanClickStoneNum--;
            if (this._currentCanClickStoneNum < 1)
            {
                this._currentCanClickStoneNum = 10;
            }
        }

        Debug.Log("Can CLICK NUMBER IS " + this._currentCanClickStoneNum);
        LuaManager._instance.CallMethodLua("SetCurrentStoneNumber", "panelHeroImprove", this._currentCanClickStoneNum);
        StartCoroutine(this.rotationFunction());
    }

    private IEnumerator rotationFunction()
    {
        bool bRotation = true;
        
        while (bRotation)
        {
            // Lerps all three euler angles toward the target. The end test uses only y, snapping
            // once within 0.2 degrees.
            this.dizuoObj.transform.eulerAngles = Vector3.Lerp(dizuoObj.transform.eulerAngles, this._mDestination, Time.deltaTime * _SMOOTH);
            float temp = this.dizuoObj.transform.eulerAngles.y - this._mDestination.y;
            if (temp < _DVALUE && temp > -_DVALUE)
            {
                this.dizuoObj.transform.eulerAngles = _mDestination;
                bRotation = false;
            }
            yield return 0;
        }

        this._bStartRotationFunction = false;
        this._bRotationTrigger = false;

        // Lua learns the new slot only after the turn ends. A pending unlock effect for that slot
        // is then played.
        LuaManager._instance.CallMethodLua("SetStoneInfo", "panelHeroImprove", this._currentCanClickStoneNum);

        PlayUnLockStoneEffect();
    }
    
    #endregion



    #region 属性一覧 相関
    
    /// <summary>
    /// Does nothing when the labels holder does not exist.
    /// </summary>
    private void hideAttrLabels()
    {
        if (PanelAttrLabelsHolder.instance == null)
        {
            return;
        }

        PanelAttrLabelsHolder.instance.HideAllAttrLabels();
    }

    private void showAttrLabels()
    {
        // This needs a trigger box from setTriggerBox. Before the first stone view it is null,
        // so nothing is shown then.
        if (this._currentTriggerBox == null)
        {
            return;
        }
        this._currentTriggerBox.RefreshAttrLabels();
        PanelAttrLabelsHolder.instance.ShowAllAttrLabels();
    }

    
    #endregion

    // -----------------------------------

    #region Camera Move


    private IEnumerator moveCamera_PercentEffect()
    {
        Vector3 tempPos = this._cameraData.top_far;
        tempPos.y += 3;
        Vector3 distance = tempPos - this._mCamera.transform.position;
        // The step is fixed from the first frame. For example, deltaTime 0.02 times 0.2 moves 0.4%
        // of the distance per frame, about 250 frames.
        Vector3 stepDistance = distance * Time.deltaTime * _CAMERA_MOVE_SPEED;
        float step = Vector3.Distance(Vector3.zero, stepDistance);
        float totalDistance = Vector3.Distance(Vector3.zero, distance);
        float counter = 0;

        bool bArrived = false;
        while (!bArrived)
        {
            this._mCamera.transform.Translate(stepDistance);

            counter += step;
            if (counter >= totalDistance)
            {
                bArrived = true;
            }
            yield return 0;
        }

        this._bIsAutoMoving = false;
        this.GoBackToHeroImproveScene();
    }

    /// <summary>
    /// Started at the end of the stone-scene load. It glides from wherever the camera is toward
    /// below_far while the enter tween fades.
    /// </summary>
    private IEnumerator moveCamera_EnterStoneScene()
    {
        this.Tween_EnterStoneScene.gameObject.SetActive(true);
        this.Tween_EnterStoneScene.enabled = true;
        this.Tween_EnterStoneScene.PlayForward();

        this._bIsAutoMoving = true;
        bool bFinish = false;
        while (!bFinish)
        {
            this._mCamera.transform.position = Vector3.Lerp(this._mCamera.transform.position, this._cameraData.below_far, Time.deltaTime * _CAMERA_MOVE_SPEED_ENTER_SCENE);

            Vector3 temp = this._cameraData.below_far - this._mCamera.transform.position;
            float distance = Vector3.Distance(Vector3.zero, temp);
            if (distance <= _DVALUE_CAMERA_MOVE_ENTER_SCENE)
            {
                bFinish = true;
            }
            yield return 0;
        }

        this._bIsAutoMoving = false;
        // Clears the flag that playCameraPath_ToStone set, re-enabling camera paths and board
        // drags for later.
        this._bCameraPathIsPlaying = false;
        this.showAttrLabels();

    }

    private IEnumerator checkLoadHeroImproveSceneProgress()
    {
        while (!this.BLoadHeroImproveSceneOver)
        {
            yield return 0;
        }
        // The hero scene is loaded again, so the board, slots, paths and lock effect are looked up
        // again on the new clone.
        this.findHeroImproveSceneItems();

        PlayCameraPath_BackScene();
        this.Tween_EnterStoneScene.gameObject.SetActive(false);
        this.Tween_EnterStoneScene.enabled = true;

        // Turns the board straight to the slot that was open, so the view matches the slot shown
        // in the stone scene.
        this.SetDizuoRotation(this._currentCanClickStoneNum);

        LuaManager._instance.CallMethodLua("ExitHeroStoneScene", "panelHeroImprove");

        if (this._bShowPerfectEffect)
        {
            this._bShowPerfectEffect = false;

            GameObject tempEffectObj = ioo.uiManager.GetEffectUIResource(_EFFECT_NAME_PERFECT_SMALL);
            tempEffectObj = UnityEngine.Object.Instantiate(tempEffectObj) as GameObject;
            tempEffectObj.transform.parent = this.StoneLockPostion.transform;
            tempEffectObj.transform.localPosition = Vector3.zero;
            tempEffectObj.transform.localScale = Vector3.one;
            tempEffectObj.transform.localEulerAngles = Vector3.zero;

            // Waits one second after spawning the small effect before Lua shows its own effect.
            yield return new WaitForSeconds(1);

            LuaManager._instance.CallMethodLua("ShowPerfectActiveEffect", "panelHeroImprove");
        }

        this.BStopScaleFunc = true;
    }

    private IEnumerator checkCurrentCameraPathProgress(CameraPathBezierAnimator currentPath)
    {
        bool bFinish = false;
        while(!bFinish)
        {
            // Waits for the path to stop by itself or through Stop, then allows new paths and
            // board drags.
            if(currentPath.isPlaying)
            {
                yield return 0;
            }
            else
            {
                bFinish = true;
            }
        }

        this._bCameraPathIsPlaying = false;
    }


    #endregion





    #region 公開関数
    /// <summary>
    /// Sets the board angle directly, without animation. For example, slot 3 gives -180 + 2 × 36 =
    /// -108, and slot 1 gives -180 as in Start.
    /// </summary>
    public void SetDizuoRotation(int stoneNumber)
    {
        this._currentCanClickStoneNum = stoneNumber;

        Vector3 temp = this.dizuoObj.transform.localEulerAngles;
        temp.y = -180;
        temp.y += (stoneNumber - 1) * _ONCE_ROTATION_VALUE;
        this.dizuoObj.transform.localEulerAngles = temp;
    }

    public void SetHero(ulong heroID, string sceneName)
    {
        Vector3 tempPos = new Vector3();
        // Only "Hero" sets a spawn point. Any other name spawns at the origin and leaves
        // _currentSceneName unchanged.
        if (sceneName == "Hero")
        {
            tempPos = this._heroImproveScene_Pos.transform.position;
            this._currentSceneName = "Hero";
        }


        int protoID = Singleton<HeroAttrMgr>.instance.AllProtoIdValue[heroID];
        var proto = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.get(protoID);
        // The hero ID must be present in AllProtoIdValue, or the indexer throws. The spawned
        // player is read back from UnitManager.showPlayer.
        Singleton<UnitManager>.instance.ShowPlayer(tempPos, new Vector3(0, 0, -1), proto.hero_class, heroID);

        var _obj = Singleton<UnitManager>.instance.showPlayer[heroID].gameObject;

        this.heroObj = _obj;
        this.heroObj.GetComponent<PlayerController>().ideTime = _IDE_ACTION_STEP_TIME;



    }

    /// <summary>
    /// 히어로 장비설비 영역에 돌아가기
    /// </summary>
    public void GoBackToHeroImproveScene()
    {
        

        // Fades the enter tween back out before the hero scene loads. The helper is set to y 180
        // for the next stone view.
        this.Tween_EnterStoneScene.enabled = true;
        this.Tween_EnterStoneScene.PlayReverse();

        this._bShowStone = false;
        this._currentStoneNum = 0;
        this.rotationObject.transform.eulerAngles = new Vector3(0, 180, 0);

        // Reset before the load request so checkLoadHeroImproveSceneProgress waits for this
        // return's signal.
        this.BLoadHeroImproveSceneOver = false;

        ioo.uiManager.CameraMoveToHeroImproveScene();
        StartCoroutine(this.checkLoadHeroImproveSceneProgress());

    }

    public void SetTargetMaterialNull(GameObject obj, int number)
    {
        // The first object passed in fills the shared cache: material 0 as light and material 1 as
        // dark. Later calls reuse these cached values.
        if (ioo.uiManager.Material_LightLine == null)
        {
            ioo.uiManager.Material_LightLine = obj.renderer.materials[0];
        }

        if (ioo.uiManager.Material_DarkLine == null)
        {
            ioo.uiManager.Material_DarkLine = obj.renderer.materials[1];
        }

        if (ioo.uiManager.Texture_LightLine == null)
        {
            ioo.uiManager.Texture_LightLine = obj.renderer.materials[0].mainTexture;
        }

        if (ioo.uiManager.Texture_DarkLine == null)
        {
            ioo.uiManager.Texture_DarkLine = obj.renderer.materials[1].mainTexture;
        }

        // The renderer is cut to one material slot. Number 0 gives the dark line, 1 gives the
        // light line, and other values leave the new slot unset.
        obj.renderer.materials = new Material[1];

        if (number == 0)
        {
            obj.renderer.material = ioo.uiManager.Material_DarkLine;
            obj.renderer.material.mainTexture = ioo.uiManager.Texture_DarkLine;
        }
        else if (number == 1)
        {
            obj.renderer.material = ioo.uiManager.Material_LightLine;
            obj.renderer.material.mainTexture = ioo.uiManager.Texture_LightLine;
        }
    }



    public void DestroyLockEffect()
    {
        NGUITools.Destroy(this._currentLockPosEffect);
    }

    /// <summary>
    /// Turning off a slot's capsule collider removes it from the click raycast. number is 1-based.
    /// </summary>
    public void SetStoneState(int number, bool bHasImproved)
    {
        if (bHasImproved)
        {
            this.ListStone[number - 1].GetComponent<CapsuleCollider>().enabled = false;
        }
        else
        {
            this.ListStone[number - 1].GetComponent<CapsuleCollider>().enabled = true;
        }
    }

    public void ResetAllStoneState()
    {
        foreach (GameObject mStone in this.ListStone)
        {
            mStone.GetComponent<CapsuleCollider>().enabled = true;
        }
    }

    public void PlayCameraPath_BackScene()
    {
        // The path to the stone is replayed backward to fly the camera out. The check coroutine
        // clears _bCameraPathIsPlaying when it stops.
        this._cameraPath_ToStone.Reverse();
        this._cameraPath_ToStone.gameObject.SetActive(true);

        this._bCameraPathIsPlaying = true;

        this._cameraPath_ToStone.Play();

        this.Tween_GotoStoneScene.gameObject.SetActive(true);
        this.Tween_GotoStoneScene.enabled = true;
        this.Tween_GotoStoneScene.PlayReverse();

        StartCoroutine(this.checkCurrentCameraPathProgress(this._cameraPath_ToStone));
    }

    /// <summary>
    /// Called from Start and also public. Stop before Play makes the path start over from its
    /// beginning.
    /// </summary>
    public void PlayCameraPath_EnterScene()
    {
        
        this._cameraPath_EnterScene.gameObject.SetActive(true);

        this._bCameraPathIsPlaying = true;

        this._cameraPath_EnterScene.Stop();
        this._cameraPath_EnterScene.Play();

        StartCoroutine(this.checkCurrentCameraPathProgress(this._cameraPath_EnterScene));
    }

    public void PlayPerfectLightEffect()
    {
        LuaManager._instance.CallMethodLua("SetClickHint", "panelHeroImprove", false);

        // Marks an automatic move, which blocks stone-scene input, until moveCamera_PercentEffect
        // ends. The stone and helper reset to zero rotation so the big effect lines up.
        this._bIsAutoMoving = true;
        this.rotationObject.transform.localEulerAngles = Vector3.zero;
        this.CurrentStoneObj.transform.localEulerAngles = this.rotationObject.transform.localEulerAngles;

        GameObject tempEffect = ioo.uiManager.GetEffectUIResource(_EFFECT_NAME_PERFECT_BIG);
        
        tempEffect = UnityEngine.Object.Instantiate(tempEffect) as GameObject;
        tempEffect.transform.position = CurrentStoneObj.transform.position;
        tempEffect.transform.eulerAngles = Vector3.zero;
        tempEffect.transform.localScale = Vector3.one;

        Vector3 tempPos = this._cameraData.below_far;
        tempPos.y += 3;
        // The camera jumps above below_far and pitches 23 degrees before rising. The flag makes
        // the small effect appear after the return.
        _mCamera.transform.position = tempPos;
        _mCamera.transform.localEulerAngles = new Vector3(23, 0, 0);

        this._bShowPerfectEffect = true;
        StartCoroutine(this.moveCamera_PercentEffect());
    }


    /// <summary>
    /// Finds the slot holding the given stone proto and marks the next slot for unlocking. For
    /// example, index 3 (slot 4) gives UnlockStoneID 5.
    /// </summary>
    public void UnLockStoneEffect(Int16 stoneProtoID)
    {
        object[] temp = LuaManager._instance.CallMethodLua("GetHeroProtoData", "panelHeroImprove");
        Protohero_create heroProto = temp[0] as Protohero_create;
        for(int i = 0; i < 10; i++)
        {
            if(heroProto.stone_ids[i] == stoneProtoID)
            {
                // The tenth slot has no next slot, so the ID is cleared. If no slot matches,
                // UnlockStoneID is left unchanged.
                if ((i + 2) > 10)
                {
                    this.UnlockStoneID = 0;
                }
                else
                {
                    this.UnlockStoneID = i + 2;
                }
                
            }
        }



    }

    public void PlayUnLockStoneEffect()
    {
        if(this.UnlockStoneID == 0)
        {
            return;
        }

        // Plays only when the board faces the slot being unlocked. Otherwise the ID waits for a
        // later rotationFunction call.
        if (this.UnlockStoneID == this._currentCanClickStoneNum)
        {
            GameObject mTargetBody = this.ListStone[this.UnlockStoneID - 1];
            

            Transform mSuoLian = mTargetBody.transform.Find("Scene_X02_ZBJM_fazhen03/suolian/Effect_UI_ZBJM_fazhen_suolian");
            Transform mSuoLianDie = mTargetBody.transform.Find("Scene_X02_ZBJM_fazhen03/suolian/Effect_UI_ZBJM_fazhen_suolian_die");

            // Swaps the chain effect for its breaking version, if these children exist.
            if (mSuoLian != null)
            {
                mSuoLian.gameObject.SetActive(false);
            }

            if (mSuoLianDie != null)
            {
                mSuoLianDie.gameObject.SetActive(true);
            }
            
            

            this.UnlockStoneID = 0;
        }

        

    }

    /// <summary>
    /// Same turn as a slot click, but it also sends the Lua light message after the move.
    /// </summary>
    public void MoveSlotObjToCenter(GameObject target)
    {
        this._bSendMessage = true;
        moveStoneSlotToCenter(target);
    }

    public void SetDragState(bool bState)
    {
        this._bStopDrag = bState;
    }

    /// <summary>
    /// True while a camera path or an automatic camera or stone move is running.
    /// </summary>
    public bool GetAutoMovingState()
    {
        if ((this._bCameraPathIsPlaying || this._bIsAutoMoving))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void StopAllCameraPath()
    {
        if(this._cameraPath_EnterScene != null)
        {
            this._cameraPath_EnterScene.Stop();
        }

        if(_cameraPath_ToStone != null)
        {
            this._cameraPath_ToStone.Stop();
        }
    }

    public void TweenFinish()
    {
        // Hides the fade object that playCameraPath_ToStone and PlayCameraPath_BackScene activate.
        this.Tween_GotoStoneScene.gameObject.SetActive(false);
    }
    #endregion

}
