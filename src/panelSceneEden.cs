/*
 * Runs an Eden scene as a singleton MonoBehaviour: it moves the main camera between five preset
 * points, turns taps on scene colliders into NPC chat states, and stages two reward presentations
 * before handing the results to Lua. Start has to run its steps in order, because the camera
 * animation object and the lottery colliders are placed by looking up NPCs that createNPCObject
 * has just added to _dictNPCControllers. _currentCameraPos is shared state: it is the key into the
 * camera point dictionary and also the key used to pick the NPC in front of the camera. Other code
 * sets MoneyBefore, ItemList and the panel type, then calls GetMoneySuccess, LotterySuccess,
 * SkipLotteryAnimation or the camera move methods. Results go back through Lua callbacks such as
 * SetUIShow, GetMoneySuccess, Success_Once and Success_TenTimes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class panelSceneEden : MonoBehaviour 
{
    /// <summary>
    /// The mapping is inverted: a right swipe records Left, which lowers _currentCameraPos by one
    /// in cameraMove, and a left swipe records Right, which raises it.
    /// </summary>
    private enum DragDirection
    {
        None = 0,
        Left = 1,
        Right = 2
    }

    /// <summary>
    /// The values match the integers SetCurrentEdenType accepts (0 to 5), and any value other than
    /// None blocks swipe-driven camera moves.
    /// </summary>
    private enum EdenPanelType
    {
        None = 0,                       //未开启
        VIP = 1,                        //神秘魔方
        Shop = 2,                       //商店
        Lottery = 3,                    //许愿池
        GetMoney = 4,                   //招财烧香
        Board = 5,                      //告示牌
    }

    private enum EdenLottery
    {
        Gold = 1,                       // 金币
        Diamond = 2,                    // 钻石
    }

    /// <summary>
    /// This is the maximum distance for both click raycasts in handle_OnClick, so colliders farther
    /// than 20 units from the camera are not hit.
    /// </summary>
    private const float             _RAY_LENGTH = 20f;                                  //射线检测长
    /// <summary>
    /// These are keys into _dictNPCControllers, which is keyed by each NPC's proto order, so they
    /// must match order values in the NPC table.
    /// </summary>
    private const int               _GOLD_NPC_ID = 32;                                  //金币npc id
    private const int               _DIAMOND_NPC_ID = 31;                               //钻石npc id
    private const int               _MOFANG_NPC_ID = 30;                                //魔方npc id
    /// <summary>
    /// This is the minimum g.swipeLength, in the gesture library's units. Shorter swipes are
    /// ignored entirely and do not change _currentDirection.
    /// </summary>
    private const float             _DRAG_MIN_DISTANCE = 230f;                          //拖动及识别
    /// <summary>
    /// This is the per-frame multiplier in cameraMove: each frame the camera covers deltaTime × 7
    /// of its remaining offset and rotation.
    /// </summary>
    private const float             _CAMERA_MOVE_SPEED = 7.0f;                          //摄像机移速
    /// <summary>
    /// This is compared with the length of one frame's step, not with the remaining distance, so
    /// the point where the move stops depends on frame rate (see cameraMove).
    /// </summary>
    private const float             _MIN_DISTANCE = 0.05f;                              //两个位置的最小距离
    private const float             _MIN_ANGLE = 0.05f;                                 //角度差的最小值
    private const string            _EFFECT_GETMONEY_SEAT = "GA_Effect_B01_serve_seat"; //招财坐下播放特效
    private const string            _EFFECT_GETMONEY_MOUTH = "GA_Effect_B01_serve_mouth";//招财张嘴说话播放特效
    private const string            _EFFECT_GETMONEY_HAND = "GA_Effect_B01_serve_Hand"; //招财待机动画播放特效
    private const string            _AUDIO_GETMONEY = "Effect_B01_zhaocai_sd";          //招财音效
    private const string            _EFFECT_TYPE_NAME = "Effect_Sp_LeYuan";             //特效大类的名称
    private const string            _EFFECT_MOFANG_ROOT_GOLD = "Effect_SP_mofang_root"; //金币 开始抽奖循环播放的特效
    private const string            _EFFECT_MOFANG_ROOT_DIAMOND = "Effect_SP_mofang_root01";    //钻石 开始抽奖循环播放的特效
    private const string            _EFFECT_MOFANG_GOLD = "Effect_SP_mofang_serve_JB";  //金币 巫师抽奖特效
    private const string            _EFFECT_MOFANG_DIAMOND = "Effect_SP_mofang_serve_MJ";   //钻石  巫师抽奖特效
    private const string            _EFFECT_MOFANG_ROOT_GOLD_SKIP = "Effect_SP_mofang_root_Q";      //金币 跳出特效
    private const string            _EFFECT_MOFANG_ROOT_DIAMOND_SKIP = "Effect_SP_mofang_root01_Q"; //钻石 跳出特效
    /// <summary>
    /// This is the number of seconds from LotterySuccess until the losing lottery NPC is switched
    /// to its fail state.
    /// </summary>
    private const float             _ACTION_DELAY_TIME = 4.8f;          //神秘魔方 动作延时时间
    private const string            _GET_MONEY_ANIMATION = "SceneEden_Cam_zhaocai_prefab"; //招财烧香摄像机表现特效名称
    private const string            _LOTTERY_ANIMATION = "SceneEden_Cam_qiyuan_prefab";     //神秘魔方摄像机表现特效名称

    private static panelSceneEden   _instance = null;

    private EdenPanelType           _currentType = EdenPanelType.None;                  //当前开启的板块标志
    /// <summary>
    /// Keys 1 to 5 are camera positions. findObjects fills them in a rotated order: point02 becomes
    /// key 1 and point01 becomes key 5.
    /// </summary>
    private Dictionary<int, GameObject> _dictCameraPos = new Dictionary<int, GameObject>();    // 字典-粗略的点位置
    private GameObject              _mCamera;                                           // 摄像机的引用
    [HideInInspector] 
    public bool                     StopClickDragFunction = false;                      // 客户端提示弹出的同一时间只能开启一个panel
    private DragDirection           _currentDirection = DragDirection.None;             // 摄像机的移动方向

    /// <summary>
    /// This is keyed by the proto order field of each NPC, not by its id. The same dictionary is
    /// also indexed by _currentCameraPos, so camera position numbers and order values have to line
    /// up for the per-position lookups to find the intended NPC.
    /// </summary>
    private Dictionary<int, SceneNPCController> _dictNPCControllers = new Dictionary<int, SceneNPCController>() ;   // 缓存NPC供播放动作用

    [HideInInspector]
    public int                      MoneyBefore = 0;                                    // 123 请求领取奖励前 玩家拥有的金币数量
    /// <summary>
    /// GetMoneySuccess stores this value, and it is passed back unchanged to Lua when the
    /// presentation ends.
    /// </summary>
    private int                     _currentMoneyTimes = 0;                             // 当前金币领取的档次

    /// <summary>
    /// This holds the three effects attached by GetMoneySuccess. destroyGetMoneyEffect destroys
    /// whatever it holds, and GetMoneySuccess clears it before adding a new three.
    /// </summary>
    private List<GameObject>        _listGetMoneyEffect = new List<GameObject>();       // 招财烧香 场景播放的特效

    /// <summary>
    /// GetMoneySuccess sets this, and the get-money branch of SkipLotteryAnimation stops it.
    /// </summary>
    private AudioSource             _curAudioSource = null;                             // 音频源

    private EdenLottery             _lotteryType = EdenLottery.Gold;                    // 三期 ：当前点击的拉霸的类型

    GameObject                      _effectRootObj = null;                              // 神秘魔方 循环播放的特效

    /// <summary>
    /// This holds the value 1 to 4 passed to LotterySuccess. SkipLotteryAnimation reads it to pick
    /// the gold or diamond skip effect.
    /// </summary>
    private int                     _curLotteryType = 0;                                // 神秘魔方 当前抽奖的类型

    /// <summary>
    /// These are the nine per-tag effects spawned by LotterySuccess. Only DestroyLotteryEffect
    /// empties this list.
    /// </summary>
    private List<GameObject>        _listEffectChild = new List<GameObject>();          // 刷屏特效的子物体
    
    /// <summary>
    /// SkipLotteryAnimation spawns this skip effect, and DestroyLotteryEffect destroys it together
    /// with the loop effects.
    /// </summary>
    private GameObject              _effectSkip = null;


    /// <summary>
    /// The valid range is 1 to 5, kept by the boundary checks before each move. It starts at 3,
    /// which matches the camera point Start snaps to.
    /// </summary>
    private int                     _currentCameraPos = 3;                              // 摄像机当前位置

    [HideInInspector]
    public List<msg_class.items>    ItemList = new List<msg_class.items>();             // 最终领取的道具数据

    #region 动作播放接口 子类调用
    private Animation               _getMoneyAnimation = null;                          // 招财烧香摄像机动作特效
    private Transform               _getMoneyAnimationCameraPos = null;                 // 招财烧香摄像机坐标轴

    private Animation               _lotteryAnimation = null;                           // 神秘魔方摄像机动作特效
    private Transform               _lotteryAnimationCameraPos = null;                  // 神秘魔方摄像机坐标轴
    #endregion

    /// <summary>
    /// 公开的引用该脚本的入口（单例）
    /// </summary>
    public static panelSceneEden instance
    {
        get
        {
            // This is assigned in Awake and stays null until this component has awoken.
            return _instance;
        }
    }

    #region  摄像机移动

    /// <summary>
    /// 摄像机位置移动
    /// 并根据移动方向发送相关信息给Lua层
    /// </summary>
    /// <param name="g"></param>
    private void handle_SwipeEnd(Gesture g)
    {
        // Short swipes are rejected before anything else, so they leave the stored direction
        // untouched.
        if (g.swipeLength < _DRAG_MIN_DISTANCE)
        {
            return;
        }

        // The direction is stored before the blocking checks below, so a swipe rejected by
        // StopClickDragFunction, an open panel or a boundary still leaves its direction in
        // _currentDirection.
        if (g.swipe == EasyTouch.SwipeType.Right)
        {
            _currentDirection = DragDirection.Left;
        }
        else if (g.swipe == EasyTouch.SwipeType.Left)
        {
            _currentDirection = DragDirection.Right;
        }
        else
        {
            // Any swipe type other than left or right is ignored.
            return;
        }

        // 拉霸时禁止拖动
        if (StopClickDragFunction)
        {
            return;
        }

        // 神秘魔方时禁止拖动
        if (_currentType != EdenPanelType.None)
        {
            return;
        }

        // 处于边界位置时向左侧滑动禁止移动
        if (_currentDirection == DragDirection.Left && _currentCameraPos == 1)
        {
            return;
        }
        else if (_currentDirection == DragDirection.Right && _currentCameraPos == 5)
        {
            return;
        }

        // Restarting by name cancels a move already in progress. The new run steps
        // _currentCameraPos once more and eases from wherever the camera is now, so two quick
        // swipes travel two points.
        StopCoroutine("cameraMove");
        StartCoroutine("cameraMove");
    }

    #endregion

    #region  函数重载

    void OnDestroy()
    {
        // Both events are static, so this component is unsubscribed here to stop them calling into
        // it after destruction.
        EasyTouch.On_SwipeEnd -= handle_SwipeEnd;
        UICamera.onClick -= handle_OnClick;

        // 招财烧香摄像机动作特效
        if (_getMoneyAnimation != null)
        {
            // This destroys the instantiated camera animation object, which was created without a
            // parent.
            NGUITools.Destroy(_getMoneyAnimation.gameObject);
        }

        // 销毁NPC
        for (int i = 1; i <= 40; i++)
        {
            // Only NPCs whose order key lies between 1 and 40 are destroyed here; the loop probes
            // each key and skips gaps.
            SceneNPCController npc = null;

            _dictNPCControllers.TryGetValue(i, out npc);
            if (npc != null)
            {
                NGUITools.Destroy(npc.gameObject);
            }
        }
    }

    void Awake()
    {
        // The last panelSceneEden to awake becomes the instance.
        _instance = this;
    }

    /// <summary>
    /// 初始化
    /// </summary>
	void Start () 
    {
        // The handlers attached here are removed in OnDestroy.
        EasyTouch.On_SwipeEnd += handle_SwipeEnd;
        UICamera.onClick += handle_OnClick;

        // This must run first, because the camera reset below reads key 3 from _dictCameraPos and
        // uses _mCamera.
        findObjects();

        // 将主摄像机重置到起始位置
	    GameObject gameObject = _dictCameraPos[3];
        // Key 3 is the object found at point04, matching the initial _currentCameraPos of 3.
        _mCamera.transform.localPosition = gameObject.transform.localPosition;
        _mCamera.transform.localEulerAngles = gameObject.transform.localEulerAngles;

        // The NPCs must exist before the next two calls, which index _dictNPCControllers by
        // NPCID.GetMoney and by the gold and diamond ids and throw KeyNotFoundException if those
        // order keys are absent.
        createNPCObject();

        createCameraAnimationObj();

        createNPCBoxCollider();

        // 当进入活动场景时 主界面显示了则隐藏之
        if (ioo.uiManager.getUIPanelState("panelInfoTitle"))
            LuaManager._instance.CallMethodLua("MyCollide", "panelInfoTitle", new object[]{true});
	}
    #endregion

    #region  资源缓存

    /// <summary>
    /// 寻找木桩
    /// </summary>
    private void findObjects()
    {
        // 获取摄像机
        _mCamera = ioo.uiManager.mainCamera.gameObject;

        // 缓存设定的摄像机点位
        GameObject point01 = GameObject.Find("Scene_Eden(Clone)/CameraPoints_SceneEden/point01");
        GameObject point02 = GameObject.Find("Scene_Eden(Clone)/CameraPoints_SceneEden/point02");
        GameObject point03 = GameObject.Find("Scene_Eden(Clone)/CameraPoints_SceneEden/point03");
        GameObject point04 = GameObject.Find("Scene_Eden(Clone)/CameraPoints_SceneEden/point04");
        GameObject point05 = GameObject.Find("Scene_Eden(Clone)/CameraPoints_SceneEden/point05");

        // Dictionary.Add throws on a repeated key, so findObjects can run only once per instance.
        // A point missing from the scene is stored as null and fails only when the camera moves
        // there.
        _dictCameraPos.Add(5, point01);
        _dictCameraPos.Add(1, point02);
        _dictCameraPos.Add(2, point03);
        _dictCameraPos.Add(3, point04);
        _dictCameraPos.Add(4, point05);
    }

    /// <summary>
    /// 创建相机动作对象
    /// </summary>
    void createCameraAnimationObj()
    {
        // The get-money camera animation prefab is loaded synchronously. If it is missing, the
        // method logs and returns, leaving _getMoneyAnimation null, which OnDestroy checks for.
        var assetBundle = ioo.resourcesManager.AddAssetOnMainThread(_GET_MONEY_ANIMATION, AssetType.Monster, AssetExtension.prefab); 
        if (null == assetBundle)
        {
            Debug.Log("error : can't find assetbundle resource !!! Name is SceneEden_Cam_zhaocai_prefab");
            return;
        }

        GameObject msObj = assetBundle.mainAsset as GameObject;
        msObj = Instantiate(msObj) as GameObject;
        // The object is placed at the get-money NPC's world position and rotation, so the animated
        // camera bone moves relative to that NPC.
        msObj.transform.position = _dictNPCControllers[(int)NPCID.GetMoney].gameObject.transform.position; 
        msObj.transform.eulerAngles = _dictNPCControllers[(int)NPCID.GetMoney].gameObject.transform.eulerAngles;
        _getMoneyAnimation = msObj.GetComponent<Animation>();
        // GetMoneySuccess parents the camera to this bone so the camera follows the animation.
        _getMoneyAnimationCameraPos = msObj.transform.Find("Bone_nute/Point01");
    }

    /// <summary>
    /// 创建场景上制定的npc对象
    /// 并建立索引的缓存
    /// </summary>
    void createNPCObject()
    {
        // Entry 1 of the scene table supplies the list of NPC ids spawned here.
        List<int> ids = ioo.protoManager.ProtoSceneMgrTable.get(1).npc_list;

        foreach (var id in ids)
        {
            GameObject temp = ioo.unitManager.CreateSceneNPC(id);
            SceneNPCController npcController = temp.GetComponent<SceneNPCController>();
            Protoscene_npc protoData = ioo.protoManager.ProtoSceneNPCMgrTabel.get(id);
            // Add throws if two NPCs share an order value.
            _dictNPCControllers.Add(protoData.order, npcController);
        }
    }

    void createNPCBoxCollider()
    {
        // Both lookups throw if createNPCObject did not create the gold or diamond order key.
        Vector3 goldPos = _dictNPCControllers[_GOLD_NPC_ID].gameObject.transform.position;
        Vector3 diamondPos = _dictNPCControllers[_DIAMOND_NPC_ID].gameObject.transform.position;

        GameObject father = GameObject.Find("Scene_Eden(Clone)");

        // Each box sits at its NPC's world position on the SceneItem layer. Its name is what
        // handle_OnClick matches to decide which NPC reacts.
        GameObject goldBox = new GameObject();
        goldBox.transform.position = goldPos;
        goldBox.transform.eulerAngles = Vector3.zero;
        goldBox.transform.localScale = Vector3.one;
        goldBox.name = "Box_GoldLottery";
        goldBox.layer = LayerMask.NameToLayer("SceneItem");
        BoxCollider goldCollider = goldBox.AddComponent<BoxCollider>();
        // The gold and diamond boxes differ only in width (0.55 vs 0.72) and a small x offset of
        // the centre.
        goldCollider.size = new Vector3(0.55f, 1.55f, 0.38f);
        goldCollider.center = new Vector3(0.04f, 0.76f, -0.03f);

        GameObject diamondBox = new GameObject();
        diamondBox.transform.position = diamondPos;
        diamondBox.transform.eulerAngles = Vector3.zero;
        diamondBox.transform.localScale = Vector3.one;
        diamondBox.name = "Box_DiamondLottery";
        diamondBox.layer = LayerMask.NameToLayer("SceneItem");
        BoxCollider diamondCollider = diamondBox.AddComponent<BoxCollider>();
        diamondCollider.center = new Vector3(-0.02f, 0.76f, -0.03f);
        diamondCollider.size = new Vector3(0.72f, 1.55f, 0.38f);
        // Parenting after the world position is set keeps that world position, because the parent
        // setter preserves it.
        goldBox.transform.parent = father.transform;
        diamondBox.transform.parent = father.transform;
    }

    #endregion

    #region  摄像机射线碰撞界面交互表现
    /// <summary>
    /// 鼠标松开处理逻辑
    /// </summary>
    /// <param name="go"></param>
    private void handle_OnClick(GameObject go)
    {
        // 强拉霸状态下禁止点击
        if (StopClickDragFunction)
        {
            return;
        }

        // 拉霸交互接口
        if(go.name == "BtnTenTimes_Gold" || go.name == "BtnTenTimes_Crystal" || go.name == "BtnOneTime_Gold" || go.name == "BtnOneTime_Crystal" || go.name == "ButtonGetMoney")
        {
            // Clicks whose target has one of these names skip both scene raycasts.
            return;
        }

        // 点击预制件检测
        Vector3 touchPosition = new Vector3(UICamera.lastTouchPosition[0], UICamera.lastTouchPosition[1], 0);
        // ScreenPointToRay uses only the x and y of the last UI touch position.
        Ray ray = ioo.uiManager.mainCamera.ScreenPointToRay(touchPosition);

        RaycastHit hit;

        // 召唤npc字典
        SceneNPCController npc = null;

        // This first raycast hits only the UICutOff layer. Each of the four named boxes has the
        // same effect: it sets the NPC keyed by the current camera position to Chat.
        if (Physics.Raycast(ray, out hit, _RAY_LENGTH, LayerMask.GetMask("UICutOff")))
        {
            string name = hit.collider.name;
            switch (name)
            {
                case "Box_Board":  //  播放招呼客人的动作

                    _dictNPCControllers.TryGetValue(_currentCameraPos, out npc);
                    if (npc != null)
                    {
                        npc.state = (int)NPCState.Chat;
                    }
                    break;

                case "Box_VIP":    //  播放大笑的动作

                    _dictNPCControllers.TryGetValue(_currentCameraPos, out npc);
                    if (npc != null)
                    {
                        npc.state = (int)NPCState.Chat;
                    }
                    break;

                case "Box_Shop":    //   播放收钱的动作

                    _dictNPCControllers.TryGetValue(_currentCameraPos, out npc);
                    if (npc != null)
                    {
                        npc.state = (int)NPCState.Chat;
                    }
                    break;

                case "Box_GetMoney":     // 播放招呼客人的动作

                    _dictNPCControllers.TryGetValue(_currentCameraPos, out npc);
                    if (npc != null)
                    {
                        npc.state = (int)NPCState.Chat;
                    }
                    break;

                default:
                    break;
            }
        }

        // This second raycast is independent of the first, so one click can trigger both. It
        // targets the colliders made in createNPCBoxCollider and uses fixed NPC keys rather than
        // the camera position.
        if (Physics.Raycast(ray, out hit, _RAY_LENGTH, LayerMask.GetMask("SceneItem")))
        {
            if (hit.collider.gameObject.name == "Box_GoldLottery")
            {
                _dictNPCControllers.TryGetValue(_GOLD_NPC_ID, out npc);
                if (npc != null)
                    npc.state = (int)NPCState.Chat;
            }
            else if (hit.collider.gameObject.name == "Box_DiamondLottery")
            {
                _dictNPCControllers.TryGetValue(_DIAMOND_NPC_ID, out npc);
                if (npc != null)
                    npc.state = (int)NPCState.Chat;
            }
        }
    }
    #endregion

    #region  摄像机移动
    /// <summary>
    /// 摄像机移动
    /// </summary>
    /// <returns></returns>
    IEnumerator cameraMove()
    {
        // Lua is told to hide the current UI before the move begins.
        LuaManager._instance.CallMethodLua("HideCurrentUI", "panelSceneEden");

        // 更改摄像机当前位置
        if (_currentDirection == DragDirection.Left)
        {
            // The position changes at the start, before the camera moves, so later boundary checks
            // use the target point rather than where the camera visibly is.
            _currentCameraPos--;
        }
        else if (_currentDirection == DragDirection.Right)
        {
            _currentCameraPos++;
        }

        // This throws if the new position lies outside 1 to 5; the boundary checks in the callers
        // keep it inside.
        GameObject destination = _dictCameraPos[_currentCameraPos];
        Vector3 destPos = destination.transform.position;
        Quaternion destQ = destination.transform.rotation;

        // The title is updated straight away, while SetUIShow is sent only after the camera
        // settles.
        LuaManager._instance.CallMethodLua("SetUIShow_Title", "panelSceneEden", _currentCameraPos);

        bool bMoveEnd = false;  // 移动是否生效
        bool bRotationEnd = false; // 角度变化是否生效

        while (!bMoveEnd || !bRotationEnd)          // 当位置变化与角度变化都生效时跳出
        {
            // Each frame the camera moves a fraction deltaTime × 7 of the remaining offset, which
            // gives an exponential ease. At 60 fps that is about 0.117 of the gap per frame.
            Vector3 direction = destPos - _mCamera.transform.position;
            direction = direction * Time.deltaTime * _CAMERA_MOVE_SPEED;
            _mCamera.transform.position += direction;

            _mCamera.transform.rotation = Quaternion.Slerp(_mCamera.transform.rotation, destQ, Time.deltaTime * _CAMERA_MOVE_SPEED);

            // The test uses this frame's step length. At 60 fps, a step under 0.05 means less than
            // about 0.43 units remain. Both flags latch, so once both tests have passed the loop
            // exits without snapping to destPos.
            float temp = Vector3.Distance(Vector3.zero, direction);
            if (temp < _MIN_DISTANCE)
            {
                bMoveEnd = true;
            }

            // The rotation counts as done once it is within 0.05 degrees of the target.
            float angle = Quaternion.Angle(_mCamera.transform.rotation, destQ);
            if (angle < _MIN_ANGLE)
            {
                bRotationEnd = true;
            }

            // Yielding 0 waits one frame.
            yield return 0;
        }

        LuaManager._instance.CallMethodLua("SetUIShow", "panelSceneEden", _currentCameraPos);
    }
    #endregion

    #region 动作表现

    public void GetMoneySuccess(int moneyTimes)
    {
        // The get-money frame is hidden first, then sound, NPC action, effects and the camera
        // animation follow in that order.
        LuaManager._instance.CallMethodLua("HideGetMoneyFrame", "panelSceneEden");

        // This value is kept for the Lua callback in getMoneyAnimationEnd.
        _currentMoneyTimes = moneyTimes;

        // 1 播放声音表现
        _curAudioSource = ioo.audioManager.PlayShort(_AUDIO_GETMONEY, false, false);  

        // 2 1234 播放npc动作
        _dictNPCControllers[_currentCameraPos].state = (int)NPCState.Lottery_Suc;

        // 3 5 播放特效
        // 收钱后坐下添加特效跟随场景中的招财动作
        Transform mouthTransform = _dictNPCControllers[_currentCameraPos].gameObject.transform.Find("Bone28");   // 嘴部
        // The bones are found by name on the NPC at the current camera position. The indexer
        // throws if no NPC has that order key, and a bone that is not found leaves its effect
        // without a parent.
        Transform seatTransform = _dictNPCControllers[_currentCameraPos].gameObject.transform.Find("Bone_seat"); // 坐部
        Transform handTransform = _dictNPCControllers[_currentCameraPos].gameObject.transform.Find("Bip01 R Hand");   // 手部

        // 坐下添加特效
        GameObject seatEffectRes = ioo.uiManager.GetEffectUIResource(_EFFECT_GETMONEY_SEAT);
        // Each effect is a fresh instance attached to its bone with a zeroed local transform, so
        // it follows that bone's animation.
        seatEffectRes = Instantiate(seatEffectRes) as GameObject;
        seatEffectRes.transform.parent = seatTransform;
        seatEffectRes.transform.localScale = Vector3.one;
        seatEffectRes.transform.localPosition = Vector3.zero;
        seatEffectRes.transform.localEulerAngles = Vector3.zero;
        seatEffectRes.SetActive(true);

        // 嘴部添加特效
        GameObject mouthEffectRes = ioo.uiManager.GetEffectUIResource(_EFFECT_GETMONEY_MOUTH);
        mouthEffectRes = Instantiate(mouthEffectRes) as GameObject;
        mouthEffectRes.transform.parent = mouthTransform;
        mouthEffectRes.transform.localScale = Vector3.one;
        mouthEffectRes.transform.localPosition = Vector3.zero;
        mouthEffectRes.transform.localEulerAngles = Vector3.zero;
        mouthEffectRes.SetActive(true);

        // 手部添加特效
        GameObject handEffectRes = ioo.uiManager.GetEffectUIResource(_EFFECT_GETMONEY_HAND);
        handEffectRes = Instantiate(handEffectRes) as GameObject;
        handEffectRes.transform.parent = handTransform;
        handEffectRes.transform.localScale = Vector3.one;
        handEffectRes.transform.localPosition = Vector3.zero;
        handEffectRes.transform.localEulerAngles = Vector3.zero;
        handEffectRes.SetActive(true);

        // 添加至销毁列表
        _listGetMoneyEffect.Clear();
        // Only these three effects are tracked for destroyGetMoneyEffect.
        _listGetMoneyEffect.Add(seatEffectRes);
        _listGetMoneyEffect.Add(mouthEffectRes);
        _listGetMoneyEffect.Add(handEffectRes);


        // 7 设置摄像机位置 
        _mCamera.transform.parent = _getMoneyAnimationCameraPos;
        // The camera is parented to the animated bone and reset locally with a −180 degree yaw. It
        // stays parented until getMoneyAnimationEnd or ResetCameraPos clears the parent.
        _mCamera.transform.localPosition = Vector3.zero;
        _mCamera.transform.localEulerAngles = new Vector3(0,-180.0f,0);

        // 播放动画
        _getMoneyAnimation.Play();

        // 检测动画是否结束
        StartCoroutine("checkGetMoneySuccessAnimation");
    }
    /// <summary>
    /// This polls once per frame until the camera animation stops, then restores the camera and
    /// reports. It is started by name so SkipLotteryAnimation can stop it.
    /// </summary>
    private IEnumerator checkGetMoneySuccessAnimation()
    {
        // Polling begins only after 0.3 seconds.
        yield return new WaitForSeconds(0.3f);

        bool bActionEnd = false;  // 动画是否播放结束

        while (!bActionEnd)          // 动画播放结束时跳出
        {
            bool bIsPlay = _getMoneyAnimation.isPlaying;
            if (!bIsPlay)
            {
                bActionEnd = true;
            }

            yield return 0;
        }

        // On this path the three effects stay in place; within this class only
        // SkipLotteryAnimation reaches destroyGetMoneyEffect.
        getMoneyAnimationEnd();
    }

    /// <summary>
    /// 取消招财烧香的特效表现
    /// </summary>
    private void destroyGetMoneyEffect()
    {
        // Each tracked effect is destroyed, but the list itself is not cleared; GetMoneySuccess
        // clears it before its next fill.
        for (int i = 0; i < _listGetMoneyEffect.Count; ++i)
        {
            NGUITools.Destroy( _listGetMoneyEffect[i]);
        }

        // Stopping the animation makes checkGetMoneySuccessAnimation's next poll treat it as
        // finished, which is why the skip path also stops that coroutine.
        _getMoneyAnimation.Stop();
    }

    void getMoneyAnimationEnd()
    {
        // The camera is unparented first so its position and angles can be copied straight from
        // the camera point; with no parent, localEulerAngles are world angles.
        _mCamera.transform.parent = null;
        _mCamera.transform.position = _dictCameraPos[_currentCameraPos].transform.position;
        _mCamera.transform.localEulerAngles = _dictCameraPos[_currentCameraPos].transform.localEulerAngles;

        // The gain is current money truncated to int minus MoneyBefore: 2300 now with MoneyBefore
        // 2000 gives 300. It is negative if money dropped in the meantime.
        int gold = (int)ioo.roleAttrManager.money - MoneyBefore;

        LuaManager._instance.CallMethodLua("GetMoneySuccess", "panelSceneEden", gold, _currentMoneyTimes);
    }



    /// <summary>
    ///  神秘魔方请求结果成功后
    /// </summary>
    /// <param name="type">1 金币单次  2 金币十次  3 钻石单词  4 钻石十次</param>
    public void LotterySuccess(int type)
    {
        // 通知界面关闭；
        LuaManager._instance.CallMethodLua("CloseLottery", "panelSceneEden");

        // This is stored for SkipLotteryAnimation, which picks its skip effect from it.
        _curLotteryType = type;

        // 神秘魔方---巫师动作
        SceneNPCController currentController = null;
       // The mofang NPC loops its lottery action for the whole presentation.
       _dictNPCControllers.TryGetValue(_MOFANG_NPC_ID, out currentController);
       if (currentController != null)
       {
           currentController.state = (int)NPCState.Lottery_Loop;
       }
       
       // NPC当前执行的动画
       string effectName = string.Empty;
       // 根据抽奖类型选择NPC当前播放的动作
       if (type == 1 || type == 3)
       {
           // 金币---除巫师外 金币预制体的动作播完 停在最后一帧上
           SceneNPCController gold = null;
           // Types 1 and 3 take the gold branch, and types 2 and 4 take the diamond branch. The
           // chosen NPC plays its success action, and the other NPC is set to fail later in
           // checkLotterySuccessAnimation.
           _dictNPCControllers.TryGetValue(_GOLD_NPC_ID, out gold);
           if (gold != null)
           {
               gold.state = (int)NPCState.Lottery_Suc;
           }
           effectName = _EFFECT_MOFANG_ROOT_GOLD;
       }
       else if (type == 2 || type == 4)
       {
           // 钻石---除巫师外 钻石预制体的动作播完 停在最后一帧上
           SceneNPCController diamond = null;
           _dictNPCControllers.TryGetValue(_DIAMOND_NPC_ID, out diamond);
           if (diamond != null)
           {
               diamond.state = (int)NPCState.Lottery_Suc;
           }
           effectName = _EFFECT_MOFANG_ROOT_DIAMOND;
       }

       // The loop effect is parented to the mofang NPC with a zeroed local transform and stays
       // there until DestroyLotteryEffect.
       GameObject goItem = currentController.gameObject;
       _effectRootObj = ioo.uiManager.GetEffectUIResource(effectName);
       _effectRootObj = Instantiate(_effectRootObj) as GameObject;
       _effectRootObj.transform.parent = goItem.transform;
       _effectRootObj.transform.localPosition = Vector3.zero;
       _effectRootObj.transform.localEulerAngles = Vector3.zero;
       _effectRootObj.transform.localScale = Vector3.one;
       _effectRootObj.SetActive(true);

      // The flash particle child is found by its path inside the effect, and its material's shader
      // is replaced with one found by name.
      GameObject flash = _effectRootObj.transform.Find("GameObject/Particle System/flash").gameObject;
      ParticleSystem flashPs = flash.GetComponent<ParticleSystem>();

      // 替换刷光粒子特效shader
       flashPs.renderer.material.shader = Shader.Find("Shader Forge/Effect_mult_shuang01");


       if (type == 1 || type == 3)
       {
           // 金币---角色循环播放溅出金币特效
           GameObject goCurEffect = ioo.uiManager.GetEffectUIResource(_EFFECT_MOFANG_GOLD);

           // Nine copies are made, one under each child tag_01 to tag_09 of the mofang NPC. All of
           // them come from the single resource loaded above and are tracked in _listEffectChild.
           for (int i = 1; i <= 9; ++i)
           {
               string tag = "tag_0" + i.ToString();

               Transform trans = goItem.transform.Find(tag);

               GameObject tempRes = Instantiate(goCurEffect) as GameObject;
               tempRes.transform.parent = trans;
               tempRes.transform.localPosition = Vector3.zero;
               tempRes.transform.localEulerAngles = Vector3.zero;
               tempRes.transform.localScale = Vector3.one;
               tempRes.SetActive(true);

               _listEffectChild.Add(tempRes);
           }
          
       }
       else if (type == 2 || type == 4)
       {
           // 钻石---角色循环播放溅出钻石特效
           GameObject goCurEffect = ioo.uiManager.GetEffectUIResource(_EFFECT_MOFANG_DIAMOND);

           // This matches the gold loop but uses the diamond effect.
           for (int i = 1; i <= 9; ++i)
           {
               string tag = "tag_0" + i.ToString();

               Transform trans = goItem.transform.Find(tag);

               GameObject tempRes = Instantiate(goCurEffect) as GameObject;
               tempRes.transform.parent = trans;
               tempRes.transform.localPosition = Vector3.zero;
               tempRes.transform.localEulerAngles = Vector3.zero;
               tempRes.transform.localScale = Vector3.one;
               tempRes.SetActive(true);

               _listEffectChild.Add(tempRes);
           }
       }

       // 检测动画
       StartCoroutine("checkLotterySuccessAnimation", type);
    }

    /// <summary>
    /// 检测动画
    /// </summary>
    /// <param name="lotteryType"></param>
    /// <returns></returns>
    private IEnumerator checkLotterySuccessAnimation(int lotteryType)
    {
        // The losing NPC is set to fail after 4.8 s, and about 2.7 s later the award UI opens,
        // roughly 7.5 s after LotterySuccess, unless SkipLotteryAnimation stops this coroutine
        // first.
        yield return new WaitForSeconds(_ACTION_DELAY_TIME);

        // Gold types make the diamond NPC fail, and diamond types make the gold NPC fail.
        if (lotteryType == 1 || lotteryType == 3)
        {
            SceneNPCController curNPCController = null;
            _dictNPCControllers.TryGetValue(_DIAMOND_NPC_ID, out curNPCController);
            if (curNPCController != null)
            {
                curNPCController.state = (int)NPCState.Lottery_Fail;
            }
        }
        else if (lotteryType == 2 || lotteryType == 4)
        {
            SceneNPCController curNPCController = null;
            _dictNPCControllers.TryGetValue(_GOLD_NPC_ID, out curNPCController);
            if (curNPCController != null)
            {
                curNPCController.state = (int)NPCState.Lottery_Fail;
            }
        }

        float tempTime = 2.6999998f;

        yield return new WaitForSeconds(tempTime);

        // The lottery effects are not destroyed here; DestroyLotteryEffect does that.
        showLotteryAwardUI();
    }

    /// <summary>
    /// This puts the mofang NPC into the Lottery_Suc state in place of the Lottery_Loop state set
    /// by LotterySuccess.
    /// </summary>
    public void ResetMofangAction()
    {
        SceneNPCController currentController = null;
        _dictNPCControllers.TryGetValue(_MOFANG_NPC_ID, out currentController);
        if (currentController != null)
        {
            currentController.state = (int)NPCState.Lottery_Suc;
        }
    }

    /// <summary>
    /// This performs the same camera restore as getMoneyAnimationEnd but does not report to Lua.
    /// </summary>
    public void ResetCameraPos()
    {
        _mCamera.transform.parent = null;
        _mCamera.transform.position = _dictCameraPos[_currentCameraPos].transform.position;
        _mCamera.transform.localEulerAngles = _dictCameraPos[_currentCameraPos].transform.localEulerAngles;
    }

    /// <summary>
    /// 销毁神秘魔方的特效
    /// </summary>
    public void DestroyLotteryEffect()
    {
        // The loop effect, any skip effect and the per-tag copies are destroyed. The two fields
        // keep their references afterwards, and only the child list is cleared.
        NGUITools.Destroy(_effectRootObj);
        NGUITools.Destroy(_effectSkip);
        for (int i = 0; i < _listEffectChild.Count; ++i)
        {
            NGUITools.Destroy(_listEffectChild[i]);
        }
        _listEffectChild.Clear();
    }

    /// <summary>
    /// 跳过拉霸动作
    /// </summary>
    public void SkipLotteryAnimation()
    {
        // The camera position is compared with NPCID values, so where the camera stands decides
        // which presentation gets skipped.
        if (_currentCameraPos == (int)NPCID.MoFang)
        {
            // 1 停止动画表现
            StopCoroutine("checkLotterySuccessAnimation");

            // The named coroutine was stopped above, so the delayed fail state and the normal
            // award call never happen; delayShowLotteryAwardUI shows the award after 0.5 s
            // instead.
            SceneNPCController npc = null;
            _dictNPCControllers.TryGetValue(_MOFANG_NPC_ID, out npc);
            if (npc != null)
            {
                npc.state = (int)NPCState.Lottery_SkipEffect;   // 跳过
            }

            // 摧毁循环播放特效
            DestroyLotteryEffect();

            // The skip effect follows the type stored by LotterySuccess: 1 or 3 selects gold, and
            // 2 or 4 selects diamond.
            if (_curLotteryType == 1 || _curLotteryType == 3)
            {
                _effectSkip = ioo.efectManager.GetInstance(_EFFECT_MOFANG_ROOT_GOLD_SKIP);
                _effectSkip.transform.parent = npc.gameObject.transform;
                _effectSkip.transform.localPosition = Vector3.zero;
                _effectSkip.transform.localScale = Vector3.one;
                _effectSkip.transform.localEulerAngles = Vector3.zero;
            }
            else if (_curLotteryType == 2 || _curLotteryType == 4)
            {
                _effectSkip = ioo.efectManager.GetInstance(_EFFECT_MOFANG_ROOT_DIAMOND_SKIP);
                _effectSkip.transform.parent = npc.gameObject.transform;
                _effectSkip.transform.localPosition = Vector3.zero;
                _effectSkip.transform.localScale = Vector3.one;
                _effectSkip.transform.localEulerAngles = Vector3.zero;
            }
            // Lua is told to set the skip button state to false.
            ioo.LuaNanager.CallMethodLua("SetBtnSkipState", "panelSceneEden" , false);
            
            // 延时片刻再显示奖励界面
            StartCoroutine("delayShowLotteryAwardUI");
        }
        else if (_currentCameraPos == (int)NPCID.GetMoney)
        {
            // Skipping get-money stops the audio, sets the NPC to idle, destroys the effects and
            // stops the animation, then restores the camera and reports the gain once. The poll
            // coroutine is stopped afterwards in the same frame, so it cannot report a second
            // time.
            _curAudioSource.Stop();

            _dictNPCControllers[_currentCameraPos].state = (int)NPCState.Idle;

            // 释放特效
            destroyGetMoneyEffect();
            // 释放摄像机设置
            getMoneyAnimationEnd();
            // 停止检测
            StopCoroutine("checkGetMoneySuccessAnimation");
        }
    }

    private IEnumerator delayShowLotteryAwardUI()
    {
        yield return new WaitForSeconds(0.5f);

        showLotteryAwardUI();
    }
    private void showLotteryAwardUI()
    {
        // 单抽
        if (ItemList.Count == 1)
        {
            // Exactly 1 item gives Success_Once and exactly 10 gives Success_TenTimes; any other
            // count shows nothing.
            LuaManager._instance.CallMethodLua("Success_Once", "panelSceneEden", ItemList);
        }
        else if (ItemList.Count == 10)
        {
            LuaManager._instance.CallMethodLua("Success_TenTimes", "panelSceneEden", ItemList);
        }
    }
    #endregion

    #region Lua接口
    // 设置当前开启的板块： 0 无  1 神秘魔方  2 商店 3 许愿池  4 招财烧香  5 告示牌
    public void SetCurrentEdenType(int type)
    {
        // The integers 0 to 5 map to EdenPanelType, and other values leave the current type
        // unchanged. Only None lets swipes move the camera.
        switch (type)
        {
            case 0:
                _currentType = EdenPanelType.None;
                break;
            case 1:
                _currentType = EdenPanelType.VIP;
                break;
            case 2:
                _currentType = EdenPanelType.Shop;
                break;
            case 3:
                _currentType = EdenPanelType.Lottery;
                break;
            case 4:
                _currentType = EdenPanelType.GetMoney;
                break;
            case 5:
                _currentType = EdenPanelType.Board;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 摄像机向左移动
    /// </summary>
    public void CameraMoveLeft()
    {
        // Unlike swipes, this does not check StopClickDragFunction or _currentType. Only the left
        // boundary test can apply, since the direction was just set to Left.
        _currentDirection = DragDirection.Left;

        // 处于边界位置时向左侧滑动禁止移动
        if (_currentDirection == DragDirection.Left && _currentCameraPos == 1)
        {
            return;
        }
        else if (_currentDirection == DragDirection.Right && _currentCameraPos == 5)
        {
            return;
        }

        StopCoroutine("cameraMove");
        StartCoroutine("cameraMove");
    }
    public void CameraMoveRight()
    {
        // Only the right boundary at position 5 can stop this move.
        _currentDirection = DragDirection.Right;

        // 处于边界位置时向右侧滑动禁止移动
        if (_currentDirection == DragDirection.Left && _currentCameraPos == 1)
        {
            return;
        }
        else if (_currentDirection == DragDirection.Right && _currentCameraPos == 5)
        {
            return;
        }

        StopCoroutine("cameraMove");
        StartCoroutine("cameraMove");
    }

    // 将客户端的npc动作还原   当出现监听键盘消息时
    public void GetMoneyNPC_Idle()
    {
        // Key 4 is an NPC order key, the same number as camera position 4.
        if (_dictNPCControllers.ContainsKey(4))
        {
            _dictNPCControllers[4].state = (int)NPCState.Idle;
        }
    }
    #endregion
}
