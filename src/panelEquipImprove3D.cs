/*
 * Runs the 3D scene behind the equipment improve panel. It finds the base and four stone pedestals
 * in the loaded scene and turns screen clicks into raycasts that open the item bag or the material
 * bag through Lua. It places pet models on the pedestals for the chosen item and its materials.
 * Material choice moves through three ID lists: bag clicks fill ListClickMaterialID,
 * SetMaterialList moves them into ListSelectedMaterialID and keeps the old set in
 * ListBeforeMaterialID, and ShowPet_Material compares the two sets against the pedestal
 * dictionary. After the level or grade request is sent, StartPlayImproveSuccessEffect plays
 * effects, moves the materials in, then restores the UI. Clicks stay blocked until the entry
 * camera path finishes and bEffectIsFinish is true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using msg_class;

public class panelEquipImprove3D : MonoBehaviour {
    /// <summary>
    /// Set in Awake to the most recently awakened component; Lua-facing callers reach the scene
    /// through it.
    /// </summary>
    private static panelEquipImprove3D _instance;
    public static panelEquipImprove3D instance {
        get {
            return _instance;
        }
    }
    #region 射线检测
    /// <summary>
    /// Maximum ray length, in world units, for pedestal clicks; only colliders on the UICutOff
    /// layer are tested.
    /// </summary>
    private const float _RAY_DISTANCE = 5.0f;
    #endregion

    #region 各种延迟
    /// <summary>
    /// Seconds delayDelayShowUIEffect waits before showing the level-up, success or star UI effect
    /// and its sound.
    /// </summary>
    private const float _DELAY_TIME_UIEFFECT = 1.8f;
    #endregion

    #region 各种模型位置参数
    private const float _ADD_HEIGHT = -0.846f;                //此处高度加上控制在手的参数，使进化石和升级石对齐，动画使用
    private const float _ADD_HEIGHT_MATERIAL = -0.422f;                        //此处高度加上控制在手的参数，使进化石和升级石对齐，特效使用

    //材料基座引导ID
	private const int DizuoPosID = 1100;
    /// <summary>
    /// Keys into Protodefaultdate, where vector3_value[0] is a spawn position and [1] its euler
    /// angles. Stone 3 maps to 1104 and Stone 4 to 1103, and DizuoPosID plays the same role for the
    /// centre model.
    /// </summary>
    private const int Stone_1_PosID = 1101;
    private const int Stone_2_PosID = 1102;
    private const int Stone_3_PosID = 1104;
    private const int Stone_4_PosID = 1103;
    #endregion

    #region 各种特效名称
    private const string _EFFECT_TYPE_NAME = "Effect_ShiTai";                        //文件夹名称

    /// <summary>
    /// Born effects are parented to the base; the star variant is also swapped in by
    /// startMoveItems_Update when the item reaches its grade's max level.
    /// </summary>
    private const string _EFFECT_IMPROVE_ITEM_BORN = "Effect_UI_JSTS_shitai_chushengA";
    private const string _EFFECT_UPSTAR_ITEM_BORN = "Effect_UI_JSTS_shitai_chushengAstar01";
    private const string _EFFECT_MATERIAL_ITEM_BORN = "Effect_UI_JSTS_shitai_chushengB";

    /// <summary>
    /// Played on a pedestal whenever its material model is removed, by ShowPet_Material or by
    /// ClearCurrentMaterial(true).
    /// </summary>
    private const string _EFFECT_MATERIAL_ITEM_DESTROY = "Effect_UI_JSTS_shitai_xiaoshiB";

    //进化成功各种效果信息
    private const string _EFFECT_ACTIVE_DIZUO = "Effect_UI_JSTS_shitai_qianhua";
    /// <summary>
    /// StartPlayImproveSuccessEffect picks this set or the UpStar set below for the base, the
    /// centre item and each material.
    /// </summary>
    private const string _EFFECT_ACTIVE_IMPROVE_ITEM = "Effect_UI_JSTS_shitai_qianhuaA";
    private const string _EFFECT_ACTIVE_MATERIAL_ITEM = "Effect_UI_JSTS_shitai_qianhuaB";

    //升星成功各种效果信息
    private const string _EFFECT_UPSTAR_DIZUO = "Effect_UI_JSTS_shitai_UpStar";
    private const string _EFFECT_UPSTAR_IMPROVE_ITEM = "Effect_UI_JSTS_shitai_UpStar01";
    private const string _EFFECT_UPSTAR_MATERIAL_ITEM = "Effect_UI_JSTS_shitai_UpStar02";

    /// <summary>
    /// Delay passed to Invoke before startMoveItems on the non-star success path; the star path
    /// starts at once.
    /// </summary>
    private const float _START_MOVE_DELAY = 0.3f;                    //成功后的移动等待

    /// <summary>
    /// Once the movement timer passes this many seconds, startMoveItems_Update ends the sequence
    /// and cleans up.
    /// </summary>
    private const float _TIME_DESTROY_MATERIAL_ITEMS = 2.5f;        //特效持续时间

    /// <summary>
    /// In startMoveItems_Update this acts as the fraction of the remaining distance covered per
    /// second, not as a fixed speed. It is also reused as the pathTime of the return camera path.
    /// </summary>
    private const float _MOVE_SPEED = 0.8f;                            //移动速度为0.8m/s
    private const float _IMPROVE_ITEM_MOVE_HEIGHT = 0.4f;            //中间装备上升高度0.4m
    #endregion

    #region 经验条动画所用参数
    /// <summary>
    /// The whole slider run takes this long however many levels it crosses, so speed scales with
    /// total distance.
    /// </summary>
    private const float _EXP_SLIDER_MOVE_TOTAL_TIME = 2.5f;            //动画经验条增长总时长
    #endregion

    /// <summary>
    /// Seconds upStarEffect_CountTime waits before clearing materials and rebuilding the centre
    /// model.
    /// </summary>
    private const float _UPSTAR_EFFECT_TIME = 5.5f;

    #region 装备升级装备以及珠子的世界坐标备份
    //装备位置
    private const float _XVALUE_1 = -0.69f;
    /// <summary>
    /// End offsets for upStarEffect: one X value per stone (stone 1 uses _XVALUE_1 through stone 4
    /// _XVALUE_4) and a shared Y. They are used as value scales on the copied animation curves.
    /// </summary>
    private const float _XVALUE_2 = -0.95f;
    private const float _XVALUE_3 = 0.84f;
    private const float _XVALUE_4 = 1.18f;
    private const float _YVALUE = -1.8f;
    #endregion

    #region 装备升级声音参数
    private const string _SOUND_SUCCESS = "UI_MoLingA_QH_sd";        //进化成功
    private const string _SOUND_LEVELUP = "UI_MoLingB_SJ_sd";        //升级成功
    private const string _SOUND_UPSTAR = "UI_MoLingC_JJ_sd";        //升星成功
    private const string _SOUND_PUT_MOLING = "SystemSound_ClickButton";        //放入魔灵
    #endregion

    #region 对于模型物体的公共变量
    /// <summary>
    /// Zero means no item has been chosen, which Newhand checks; it is cast to long for every item
    /// lookup.
    /// </summary>
    [HideInInspector]                            //当前点击进化的装备ID
    public ulong CurrentImproveItemID;

    /// <summary>
    /// Gates clickStone: the material bag only opens once this is true. It is set from outside this
    /// component.
    /// </summary>
    [HideInInspector]                            //是否存在进化装备的模型
    public bool HaveImproveItem;

    /// <summary>
    /// Passed to delayShowUIEffect after a normal success to choose the level-up effect over the
    /// plain success effect.
    /// </summary>
    [HideInInspector]                            //装备是否升级
    public bool BIsLevelUp;

    /// <summary>
    /// Only the animation curve and duration of this object's TweenPosition are used, copied onto
    /// the centre model's rise tween.
    /// </summary>
    public GameObject CenterObjTweenPos;                        //进化装备缩小的目标点

    public GameObject FrameCoin;                                //金币、钻石占点框体
    public GameObject TweenLevelUp;                            //升级UI特效
    public GameObject TweenSuccess;                            //升级、升星成功UI特效
    public GameObject EffectUpStar;                            //升星UI达到上限特效
    public UISlider ExpSlider;                                //经验条
    public GameObject FrameItemInfo;                            //顶层信息框体
    public GameObject BtnClose;                                //关闭按钮
    public GameObject BtnHelp;                                //帮助按钮

    /// <summary>
    /// Template only: its from, to, curve, duration and delay are copied onto a new TweenScale on
    /// the centre model during a star upgrade.
    /// </summary>
    public TweenScale TweenUpStarObj;                            //升星动效
    /// <summary>
    /// Template only: curve entries 0 and 1 are copied into a per-material NcCurveAnimation in
    /// upStarEffect.
    /// </summary>
    public NcCurveAnimation AnimationMaterial_UpStar;            //动画移动材料属性
    #endregion

    #region 私有模型物体信息
    /// <summary>
    /// Updated on every press and release, so a long tap acts on the last object the UI camera
    /// reported.
    /// </summary>
    GameObject _pressedObj;                                        //按住状态物体
    #endregion

    #region 界面物体
    [HideInInspector]
    public GameObject Stone_1;                                    //四块进化石根节点
    [HideInInspector]
    public GameObject Stone_2;
    [HideInInspector]
    public GameObject Stone_3;
    [HideInInspector]
    public GameObject Stone_4;

    [HideInInspector]
    public GameObject Stone_Dizuo;                                //底座根节点

    [HideInInspector]
    public GameObject Stone_1_Effect;                            //四块材料物体下面的表示特效
    [HideInInspector]
    public GameObject Stone_2_Effect;
    [HideInInspector]
    public GameObject Stone_3_Effect;
    [HideInInspector]
    public GameObject Stone_4_Effect;
    [HideInInspector]
    public GameObject Stone_Dizuo_Effect;                        //底座下面的表示特效
    [HideInInspector]
    public GameObject RotationObject;                            //旋转物体

	/// <summary>
	/// Played once in Start; its progress reaching 0.999 sets _bCameraPathIsFinish, which unlocks
	/// clicks.
	/// </summary>
	private CameraPathBezierAnimator _cameraPath_EnterScene;    //进入场景的相机动画
    private CameraPathBezierAnimator _cameraPath_ImproveEffect; //装备进化、升级时相机后移动画

    /// <summary>
    /// Centre pet model. ShowPet_Improve replaces it, DestroyPet_Improve and OnDestroy destroy it,
    /// and the success effects parent to it.
    /// </summary>
    private GameObject _ImproveItemObj;                            //装备进化石模型
    private GameObject _effect_ImproveItem_Born;                //装备诞生特效

    /// <summary>
    /// Together with _timeCounter, this drives the per-frame material movement until
    /// _TIME_DESTROY_MATERIAL_ITEMS elapses.
    /// </summary>
    private bool _bStartMove;                                    //是否开始移动物体
    private float _timeCounter;                                    //计数器

    /// <summary>
    /// Slider state set by PlayExpSliderAnimation and consumed by startExpSliderMove_Update.
    /// </summary>
    private int _expSliderTimesTotal;                          //动画处理经验条通过几级
    private int _expSliderTimesCounter;                           //动画经验条计数器
    private float _expSliderFinalValue;                         //经验条终点数值
    private bool _bStartExpSliderMove;                          //开始经验条动画
    private float _expSliderMoveSpeed;                             //动画经验条移动速度

    /// <summary>
    /// Set once and never cleared, so clicks only wait for the first entry camera run.
    /// </summary>
    private bool _bCameraPathIsFinish;                            //相机的路径是否移动完毕

    [HideInInspector]
    public bool bEffectIsFinish = true;                     //特效是否播放结束

	/// <summary>
	/// Only the most recent base success effect is tracked, so OnDestroy can remove it.
	/// </summary>
	private GameObject _effectImprove;                       //临时记录进化或升级特效的GameObject;

    [HideInInspector]
    public msg_class.itemdata NewEquipData;                 //装备进化至的装备数据

    /// <summary>
    /// Captured by StartPlayImproveSuccessEffect so startMoveItems, which Invoke calls without
    /// arguments, can pick the star branch.
    /// </summary>
    private bool _bIsUpStar;                                //是否是升星

    /// <summary>
    /// Taken from the same GameObject in Start; InitMolingBag and GetItemObjList depend on it.
    /// </summary>
    private BagScrollView _bagScrollView;                    //魔灵背包脚本

    /// <summary>
    /// Bundles what one material occupies: its pet model, the pedestal it sits on and the born
    /// effect under that pedestal.
    /// </summary>
    private struct PetStoneObj {
        public GameObject petObject;
        public GameObject stoneObject;
        public GameObject effectObject;
    }
    #endregion

    #region 装备升级时的点击材料和关闭背包时的材料数据映射记录
    /// <summary>
    /// Items shown in the bag. GetEquipList either rebuilds it in place or replaces it with a new
    /// list.
    /// </summary>
    [HideInInspector]
    public List<msg_class.itemdata> ListCurrentEquip = new List<msg_class.itemdata>();        //材料背包集合

    /// <summary>
    /// Materials currently placed on pedestals; the send methods turn these IDs into slots.
    /// </summary>
    [HideInInspector]
    public List<ulong> ListSelectedMaterialID = new List<ulong>();                            //已经选择的材料

    /// <summary>
    /// Working selection while the bag is open. RefreshClickList seeds it from the placed set and
    /// SetMaterialList commits it.
    /// </summary>
    [HideInInspector]
    public List<ulong> ListClickMaterialID = new List<ulong>();                                //点击的材料，关闭之后没有用，点击确定之后会赋值到上面的List里

    /// <summary>
    /// Previous placed set, saved by SetMaterialList so ShowPet_Material can find which pedestals
    /// to clear.
    /// </summary>
    [HideInInspector]
    public List<ulong> ListBeforeMaterialID = new List<ulong>();                            //上一次的材料
    #endregion

    #region 数据存储
    /// <summary>
    /// Keyed by material item ID. Each pedestal in use appears in exactly one entry, and otherwise
    /// sits in _listEmptyStone.
    /// </summary>
    private Dictionary<ulong, PetStoneObj> _dictItemObjectData = new Dictionary<ulong, PetStoneObj>();    //素材数据
    /// <summary>
    /// Free pedestals; getEmptyStone always takes the first, so the fill order follows the order
    /// stones were returned.
    /// </summary>
    private List<GameObject> _listEmptyStone = new List<GameObject>();                                    //空的材料位
    #endregion

    /// <summary>
    /// Multiplied by deltaTime, this turns RotationObject -360 degrees per second about Z; over the
    /// 2.5 s move that is 2.5 turns.
    /// </summary>
    private Vector3 _rotationValue = new Vector3(0, 0, -360.0f);        //旋转向量

    #region 升级摧毁素材
    /// <summary>
    /// Tracks destroy effects spawned by ClearCurrentMaterial(true) so OnDestroy can remove any
    /// still alive.
    /// </summary>
    private List<GameObject> _listDestroyMaterialEffects = new List<GameObject>();        //摧毁效果
    #endregion

    #region 升星记录
    /// <summary>
    /// Cleared in upStarEffect, and each entry is destroyed in reverse order after the star effect
    /// ends.
    /// </summary>
    private List<GameObject> _listMolingParentObj = new List<GameObject>();
    #endregion

    /// <summary>
    /// Unsubscribes the handlers Awake added, then removes scene objects this component spawned, so
    /// none outlive the panel.
    /// </summary>
    void OnDestroy() {
        UICamera.onClick -= handle_OnClick;
        UICamera.onPress -= handle_OnPress;
        EasyTouch.On_LongTapStart -= handle_LongTapStart;
        // Restores the NGUI mode that Awake turned off while the panel was open.
        EasyTouch.instance.enabledNGuiMode = true;

        if (_cameraPath_ImproveEffect != null) {
            _cameraPath_ImproveEffect.Stop();
            _cameraPath_ImproveEffect.gameObject.SetActive(false);
        }
        if (_effect_ImproveItem_Born != null) {
            NGUITools.Destroy(_effect_ImproveItem_Born);
        }
        if (_ImproveItemObj != null) {
            NGUITools.Destroy(_ImproveItemObj);
        }
		if (_effectImprove != null) {
			NGUITools.Destroy(_effectImprove);
		}
        // Entries may already have been destroyed; the null check skips them.
        for(int i = 0; i < _listDestroyMaterialEffects.Count; ++i){
            if(_listDestroyMaterialEffects[i] != null){
                NGUITools.Destroy(_listDestroyMaterialEffects[i]);
            }
        }
    }

    /// <summary>
    /// Subscriptions must match the ones removed in OnDestroy. findSceneItems runs here so Start
    /// can rely on the stone and camera references.
    /// </summary>
    void Awake() {
        _instance = this;
        UICamera.onClick += handle_OnClick;
        UICamera.onPress += handle_OnPress;
        EasyTouch.On_LongTapStart += handle_LongTapStart;
        // Turned off while this panel is open; OnDestroy turns it back on.
        EasyTouch.instance.enabledNGuiMode = false;

        // findSceneItems requires a scene object named EquipImproveScene(Clone) to exist already,
        // or the first Find result is null.
        findSceneItems();
    }

	void Start () {
        ListSelectedMaterialID.Clear();
        ListClickMaterialID.Clear();

        _listEmptyStone.Clear();
        // Starting order 1 to 4 means the first material always lands on Stone_1.
        _listEmptyStone.Add(Stone_1);
        _listEmptyStone.Add(Stone_2);
        _listEmptyStone.Add(Stone_3);
        _listEmptyStone.Add(Stone_4);

        // Stop before Play restarts the entry path from its beginning on the main camera.
        _cameraPath_EnterScene.animationTarget = ioo.uiManager.mainCamera.gameObject.transform;
	    _cameraPath_EnterScene.Stop();
        _cameraPath_EnterScene.Play();

        // With no item chosen, only the base marker shows; ShowPet_Improve swaps these states.
        Stone_1_Effect.SetActive(false);
        Stone_2_Effect.SetActive(false);
        Stone_3_Effect.SetActive(false);
        Stone_4_Effect.SetActive(false);
        Stone_Dizuo_Effect.SetActive(true);

        _bagScrollView = gameObject.GetComponent<BagScrollView>();
	}

    /// <summary>
    /// Each step returns at once unless its own flag is set.
    /// </summary>
    void Update() {
        #region 升级相机路径
        checkCameraPathProgress_Update();
        #endregion

        #region 动画移动开始
        startMoveItems_Update();
        #endregion

        #region 动画动画经验条
        startExpSliderMove_Update();
        #endregion
    }

    /// <summary>
    /// Every lookup uses a fixed child path; a missing child makes .gameObject throw, so the scene
    /// hierarchy must match these names.
    /// </summary>
    private void findSceneItems() {
        GameObject targetObj = GameObject.Find("EquipImproveScene(Clone)");

        Stone_1 = targetObj.transform.Find("Scene_Item/Scene_X01_JSTS_shitai_1").gameObject;
        Stone_2 = targetObj.transform.Find("Scene_Item/Scene_X01_JSTS_shitai_2").gameObject;
        Stone_3 = targetObj.transform.Find("Scene_Item/Scene_X01_JSTS_shitai_3").gameObject;
        Stone_4 = targetObj.transform.Find("Scene_Item/Scene_X01_JSTS_shitai_4").gameObject;
        Stone_Dizuo = targetObj.transform.Find("Scene_Item/Scene_X01_JSTS_fazhen02").gameObject;

        RotationObject = targetObj.transform.Find("Scene_Item/Scene_X01_JSTS_fazhen02/RotationObj").gameObject;

        //进入场景的相机pat
        _cameraPath_EnterScene = targetObj.transform.Find("CameraPath_EquipImproveScene01").gameObject.GetComponent<CameraPathBezierAnimator>();
        _cameraPath_ImproveEffect = targetObj.transform.Find("CameraPath_EquipImproveScene02").gameObject.GetComponent<CameraPathBezierAnimator>();

        Stone_1_Effect = Stone_1.transform.Find("Scene_X01_JSTS_shitai_1_a").gameObject;
        Stone_2_Effect = Stone_2.transform.Find("Scene_X01_JSTS_shitai_2_a").gameObject;
        Stone_3_Effect = Stone_3.transform.Find("Scene_X01_JSTS_shitai_3_a").gameObject;
        Stone_4_Effect = Stone_4.transform.Find("Scene_X01_JSTS_shitai_4_a").gameObject;
        Stone_Dizuo_Effect = Stone_Dizuo.transform.Find("Scene_X01_JSTS_fazhen02_a").gameObject;
    }


    #region 处理长按事件
    //长按
    void handle_LongTapStart(Gesture g) {
        // Object names are expected to hold the item ID after the first underscore. For example,
        // Item_12345 gives 12345; with no underscore, IndexOf returns -1 and the whole name is
        // parsed.
        if (_pressedObj == null) {                //无物体按下
            return;
        }
        string objName = _pressedObj.name;
        int pos = objName.IndexOf("_");
        objName = objName.Substring(pos + 1);
        long itemID = 0;
        bool bFlag = long.TryParse(objName, out itemID);

        if (bFlag) {
            // Only a numeric suffix that resolves to known item data opens the Lua tip.
            msg_class.itemdata itemData = ioo.itemManager.GetItemDataFromItemID(itemID);
            if (itemData != null) {
                LuaManager._instance.CallMethodLua("LongTapOpenTip", "panelEquipImprove", itemData);
            }
        }
    }

    //按下
    void handle_OnPress(GameObject obj, bool bState) {
        // Called for both press and release, so this holds the last object touched, not only one
        // still held.
        _pressedObj = obj;
    }
    #endregion

    #region 处理点击事件

    //点击
    void handle_OnClick(GameObject obj) {
        // Clicks on these 2D UI controls, or on any name containing Item_, are left to the UI so
        // they do not also hit the 3D pedestals behind.
        if (obj.name == "ButtonCancel" || obj.name == "BtnOK" || obj.name == "ButtonOK1" || obj.name == "ButtonOK2" || obj.name == "BG" ||
            obj.name == "mengban" || obj.name == "mengban1" || obj.name == "BtnClose" || obj.name == "BtnCloseMiniBag" || obj.name == "HelpBtn" ||
            obj.name == "Item1" || obj.name == "Item2" || obj.name == "Item3" || obj.name == "Item4" || obj.name == "BtnPutUpStarMaterial" ||
            obj.name.IndexOf("Item_") != -1) {
            return;
        }

        // Uses the last touch position, because the click object from NGUI is a UI element and not
        // the 3D scene.
        Vector3 pos = new Vector3(UICamera.lastTouchPosition.x, UICamera.lastTouchPosition.y, 0);
        Ray ray = ioo.uiManager.mainCamera.ScreenPointToRay(pos);
        RaycastHit hit;
        // Only the UICutOff layer within _RAY_DISTANCE is tested; collider names map to the base
        // or to a stone number.
        if (Physics.Raycast(ray, out hit, _RAY_DISTANCE, LayerMask.GetMask("UICutOff"))) {
            string objName = hit.collider.gameObject.name;
            if (objName == "Scene_X01_JSTS_fazhen02") {
                clickFazhen();
            } else if (objName == "Scene_X01_JSTS_shitai_1") {
                clickStone(1);
            } else if (objName == "Scene_X01_JSTS_shitai_2") {
                clickStone(2);
            } else if (objName == "Scene_X01_JSTS_shitai_3") {
                clickStone(3);
            } else if (objName == "Scene_X01_JSTS_shitai_4") {
                clickStone(4);
            }
        }
    }

    //点击底座
    void clickFazhen() {
        // Ignored until the entry camera path ends and no success effect is running.
        if (!_bCameraPathIsFinish || !bEffectIsFinish) {
            return;
        }

        // Asks Lua to open the bag in improve-item mode; 0 stands for no item ID.
        LuaManager._instance.CallMethodLua("InitEquipBag", "panelEquipImprove", 0, (int)bagType.improveItem);
    }

    //点击底座--新手
    void Newhand() {
        // Zero means no improve item yet: if the new-hand panel is open, step 2 of that guide
        // runs, otherwise the current guide hand and text are cleared.
        if (CurrentImproveItemID == 0) {
            if (ioo.uiManager.getUIPanelState("panelNewHand")) {
                LuaManager._instance.CallMethodLua("GatherSpirt", "panelNewHand", 2);
            }
        }
        else {
            LuaManager._instance.CallMethodLua("DestoryPlaySenecdHand", "panelNewHand");
            LuaManager._instance.CallMethodLua("DestWordge", "panelNewHand");
        }

        // Lua must return at least one value, or indexing [0] throws; the result is converted to
        // int.
        object[] objresult1 = LuaManager._instance.CallMethodLua("ReturnTipBtnType", "panelEquipImprove");
        Debug.Log("shijain" + objresult1[0]);
        int param1 = System.Convert.ToInt32(objresult1[0]);
    }
    //点击材料
    void clickStone(int stoneNum) {
        // Same gate as clickFazhen, plus a centre item must already exist.
        if (!_bCameraPathIsFinish || !bEffectIsFinish) {
            return;
        }
        if (!HaveImproveItem) {
            return;
        }

        // Lua returns the current item ID; ulong.Parse throws if its text is not numeric.
        object[] result = LuaManager._instance.CallMethodLua("GetImproveItemID", "panelEquipImprove");
        string resultString = result[0].ToString();
        ulong itemID = ulong.Parse(resultString);

        // Opens the bag in materials mode for that item, then advances the new-hand guide.
        LuaManager._instance.CallMethodLua("InitEquipBag", "panelEquipImprove", itemID, (int)bagType.materials);
        Newhand2D();
    }

    //点击材料--操作新手
    void Newhand2D() {
        // Only runs while the new-hand panel is open: step 5 if no material is placed yet,
        // otherwise the guide is cleared.
        if (ioo.uiManager.getUIPanelState("panelNewHand")) {
            if (ListSelectedMaterialID.Count == 0) {
                LuaManager._instance.CallMethodLua("GatherSpirt", "panelNewHand", 5);
            }
            else {
                LuaManager._instance.CallMethodLua("DestoryPlaySenecdHand", "panelNewHand");
                LuaManager._instance.CallMethodLua("DestWordge", "panelNewHand");
            }
        }
    }
    #endregion

    #region 操作模型部分

    //得到空的材料位
    GameObject getEmptyStone() {
        // Returns the first free pedestal, or null when all four are taken; the loop body returns
        // on its first pass.
        GameObject emptyStone = null;
        for (int i = 0; i < _listEmptyStone.Count; ++i) {
            emptyStone = _listEmptyStone[i];
            return emptyStone;
        }
        return null;
    }

    /// <summary>
    /// Star upgrade path: each material pet gets an NcCurveAnimation built from the template's two
    /// curves. The centre model gets a scale tween copied from TweenUpStarObj, then a timed
    /// coroutine finishes the sequence.
    /// </summary>
    private void upStarEffect() {
        _listMolingParentObj.Clear();

        // The template must hold at least two curve entries.
        AnimationCurve curveX = AnimationMaterial_UpStar.m_CurveInfoList[0].m_AniCurve;
        AnimationCurve curveY = AnimationMaterial_UpStar.m_CurveInfoList[1].m_AniCurve;

        foreach (KeyValuePair<ulong, PetStoneObj> pair in _dictItemObjectData) {
            float petEndPosX = 0.0f;
            float petEndPosY = _YVALUE;

            // The pedestal's name chooses the X target; a pedestal matching none keeps X at 0.
            if (pair.Value.stoneObject.name == "Scene_X01_JSTS_shitai_1") {
                petEndPosX = _XVALUE_1;
            }
            else if (pair.Value.stoneObject.name == "Scene_X01_JSTS_shitai_2") {
                petEndPosX = _XVALUE_2;
            }
            else if (pair.Value.stoneObject.name == "Scene_X01_JSTS_shitai_3") {
                petEndPosX = _XVALUE_3;
            }
            else if (pair.Value.stoneObject.name == "Scene_X01_JSTS_shitai_4") {
                petEndPosX = _XVALUE_4;
            }

            // Kept disabled while the curve list is rebuilt, then enabled so it starts from the
            // new settings.
            NcCurveAnimation tempAnimation = NGUITools.AddMissingComponent<NcCurveAnimation>(pair.Value.petObject);
            tempAnimation.enabled = false;

            // The template's first curve drives only the Y position (option mask index 1), scaled
            // by the shared _YVALUE.
            NcCurveAnimation.NcInfoCurve infoCurveY = new NcCurveAnimation.NcInfoCurve();
            infoCurveY.m_AniCurve = curveX;
            infoCurveY.m_ApplyType = NcCurveAnimation.NcInfoCurve.APPLY_TYPE.POSITION;
            infoCurveY.m_bApplyOption = new bool[] { false, true, false, false };
            infoCurveY.m_fValueScale = petEndPosY;
            infoCurveY.m_bEnabled = true;

            // The template's second curve drives only the X position (option mask index 0), scaled
            // by this pedestal's X target.
            NcCurveAnimation.NcInfoCurve infoCurveX = new NcCurveAnimation.NcInfoCurve();
            infoCurveX.m_AniCurve = curveY;
            infoCurveX.m_ApplyType = NcCurveAnimation.NcInfoCurve.APPLY_TYPE.POSITION;
            infoCurveX.m_bApplyOption = new bool[] { true, false, false, false };
            infoCurveX.m_fValueScale = petEndPosX;
            infoCurveX.m_bEnabled = true;

            tempAnimation.m_CurveInfoList = new List<NcCurveAnimation.NcInfoCurve>();
            tempAnimation.m_CurveInfoList.Add(infoCurveY);
            tempAnimation.m_CurveInfoList.Add(infoCurveX);
            // A one-second run that is not auto-destroyed, so the component stays on the pet until
            // the pet is destroyed.
            tempAnimation.m_fDurationTime = 1.0f;
            tempAnimation.enabled = true;
            tempAnimation.m_bAutoDestruct = false;
        }

        // AddComponent always adds a fresh TweenScale, which starts on its own once its delay has
        // passed.
        TweenScale tempTween = _ImproveItemObj.AddComponent<TweenScale>();
        tempTween.from = TweenUpStarObj.from;
        tempTween.to = TweenUpStarObj.to;
        tempTween.animationCurve = TweenUpStarObj.animationCurve;
        tempTween.duration = TweenUpStarObj.duration;
        tempTween.delay = TweenUpStarObj.delay;

        // The rest of the star sequence happens after _UPSTAR_EFFECT_TIME in the coroutine below.
        StartCoroutine(upStarEffect_CountTime());
    }

    /// <summary>
    /// Runs 5.5 s after upStarEffect. It clears materials without destroy effects, turns all four
    /// pedestal markers back on, notifies Lua, rebuilds the centre model and queues the star UI
    /// effect.
    /// </summary>
    private IEnumerator upStarEffect_CountTime() {
        yield return new WaitForSeconds(_UPSTAR_EFFECT_TIME);

        ClearCurrentMaterial(false);

        ListSelectedMaterialID.Clear();

        Stone_1_Effect.SetActive(true);
        Stone_2_Effect.SetActive(true);
        Stone_3_Effect.SetActive(true);
        Stone_4_Effect.SetActive(true);
        LuaManager._instance.CallMethodLua("UpStarSuccess", "panelEquipImprove", NewEquipData);

        // NGUITools.Destroy defers removal, and ShowPet_Improve then assigns a new
        // _ImproveItemObj, so the PetController set next belongs to the new model.
        NGUITools.Destroy(_ImproveItemObj);
        ShowPet_Improve(false);
        _ImproveItemObj.GetComponent<PetController>().state = (int)PetController.PetState.Praise;

        // Passing true for bIsUpStar makes delayShowUIEffect play the star sound and effect
        // whatever BIsLevelUp holds.
        StartCoroutine(delayShowUIEffect(false, true));

        // Iterates backwards over the recorded parent objects and destroys each.
        for (int i = _listMolingParentObj.Count - 1; i >= 0; --i) {
            NGUITools.Destroy(_listMolingParentObj[i]);
        }

        // Restores the hidden UI and moves the camera to the side point.
        showUI();
    }

    #region 物体移动
    /// <summary>
    /// Entry point after the success effects, called directly or through Invoke. The star case
    /// branches away; otherwise the pets are parented under the rotating object and the centre
    /// model gets an upward tween.
    /// </summary>
    private void startMoveItems() {
        if (_bIsUpStar) {
            upStarEffect();
            return;
        }

        // Reparenting makes RotationObject's spin carry the pets while startMoveItems_Update pulls
        // their local positions to its origin.
        foreach (KeyValuePair<ulong, PetStoneObj> pair in _dictItemObjectData) {
            pair.Value.petObject.transform.parent = RotationObject.transform;
        }
        _bStartMove = true;

        // CenterObjTweenPos must carry a TweenPosition, whose curve and duration are borrowed.
        TweenPosition ImproveItemObjTween = CenterObjTweenPos.GetComponent<TweenPosition>();
        TweenPosition ImproveItemTween = NGUITools.AddMissingComponent<TweenPosition>(_ImproveItemObj);
        ImproveItemTween.from = _ImproveItemObj.transform.position;
        // Rises from the current world position by _IMPROVE_ITEM_MOVE_HEIGHT, e.g. y 1.0 becomes
        // 1.4.
        Vector3 endPosition = _ImproveItemObj.transform.position;
        endPosition.y += _IMPROVE_ITEM_MOVE_HEIGHT;
        ImproveItemTween.to = endPosition;
        ImproveItemTween.animationCurve = ImproveItemObjTween.animationCurve;

        ImproveItemTween.duration = ImproveItemObjTween.duration;
        // ResetToBeginning and enable restart a tween reused by AddMissingComponent on later runs.
        ImproveItemTween.ResetToBeginning();
        ImproveItemTween.enabled = true;
    }
    /// <summary>
    /// Each frame: spin the parent, pull each pet toward the parent's origin, and after 2.5 s tear
    /// down the materials and restore the UI.
    /// </summary>
    void startMoveItems_Update() {
        if (!_bStartMove) {
            return;
        }

        RotationObject.transform.Rotate(_rotationValue * Time.deltaTime);

        foreach (KeyValuePair<ulong, PetStoneObj> pair in _dictItemObjectData) {
            // Each frame moves _MOVE_SPEED * deltaTime of the remaining offset, so movement eases
            // out. At 60 fps that is about 1.3% per frame, and after 2.5 s roughly 13.5% of the
            // start offset remains.
            Vector3 moveDirection = Vector3.zero - pair.Value.petObject.transform.localPosition;
            pair.Value.petObject.transform.localPosition += moveDirection * Time.deltaTime * _MOVE_SPEED;
        }

        // The counter resets when the sequence ends, so the next run starts from zero.
        _timeCounter += Time.deltaTime;
        if (_timeCounter > _TIME_DESTROY_MATERIAL_ITEMS) {
            _bStartMove = false;
            _timeCounter = 0.0f;

            // Removes the material pets without destroy effects and returns their pedestals to the
            // free list.
            ClearCurrentMaterial(false);

            ListSelectedMaterialID.Clear();
            Debug.Log("Effect is Finish !!!");

            // All four markers show again because every pedestal is now empty.
            Stone_1_Effect.SetActive(true);
            Stone_2_Effect.SetActive(true);
            Stone_3_Effect.SetActive(true);
            Stone_4_Effect.SetActive(true);
            LuaManager._instance.CallMethodLua("ImproveSuccess", "panelEquipImprove");

            _ImproveItemObj.GetComponent<PetController>().state = (int)PetController.PetState.Praise;

            // The item and its proto and grade rows must exist, or the chained lookups throw on
            // null.
            msg_class.itemdata itemData = ioo.itemManager.GetItemDataFromItemID((long)CurrentImproveItemID);
            var equipItem = ioo.protoManager.ProtoItemInfoMgrTable.get(itemData.protoid);
            var protoequip_grade = ioo.protoManager.ProtoEquipGradeMgrTabel.get(equipItem.grade);
            // At exactly the grade's max level, the normal born effect is swapped for the star
            // born effect and Lua is told to show the max state.
            if (itemData.level == protoequip_grade.max_level) {
                NGUITools.Destroy(_effect_ImproveItem_Born);
                GameObject effPrefab = ioo.uiManager.GetEffectUIResource(_EFFECT_UPSTAR_ITEM_BORN);
                _effect_ImproveItem_Born = Instantiate(effPrefab) as GameObject;
                _effect_ImproveItem_Born.transform.parent = Stone_Dizuo.transform;
                _effect_ImproveItem_Born.transform.localPosition = Vector3.zero;
                _effect_ImproveItem_Born.transform.localEulerAngles = Vector3.zero;
                _effect_ImproveItem_Born.transform.localScale = Vector3.one;
                
                LuaManager._instance.CallMethodLua("SetMaxStarMaxLevelEffect", "panelEquipImprove");
            }

            // Passes the BIsLevelUp field, so a level-up shows TweenLevelUp and anything else
            // shows TweenSuccess.
            StartCoroutine(delayShowUIEffect(BIsLevelUp));

            showUI();
        }
    }
    #region 延迟显示UI效果
    /// <summary>
    /// The parameter has the same name as the field and hides it in this body. Priority is star
    /// upgrade, then level-up, then plain success.
    /// </summary>
    private IEnumerator delayShowUIEffect(bool BIsLevelUp, bool bIsUpStar = false) {
        yield return new WaitForSeconds(_DELAY_TIME_UIEFFECT);

        if (bIsUpStar) {
            ioo.audioManager.PlayShort(_SOUND_UPSTAR, false, false);
            EffectUpStar.SetActive(true);
        }
        else if (BIsLevelUp) {
            TweenLevelUp.SetActive(true);
            ioo.audioManager.PlayShort(_SOUND_LEVELUP, false, false);
        }
        else {
            TweenSuccess.SetActive(true);
            ioo.audioManager.PlayShort(_SOUND_SUCCESS, false, false);
        }

        // Always ends by asking the fight power panel to show its gain, whichever branch ran.
        ioo.LuaNanager.CallMethodLua("ShowPowerUp", "panelFightPowerUp");
    }
    #endregion

    #region 物体移动--经验条

    /// <summary>
    /// 动画经验条数值变更
    /// </summary>
    /// <param name="upLevelNum">经验通过几级</param>
    /// <param name="startValue">经验条起始数</param>
    /// <param name="endValue">经验条终止数</param>
    public void PlayExpSliderAnimation(int upLevelNum, float startValue, float endValue) {
        // With no level crossed, the distance is just end minus start; e.g. 0.2 to 0.7 moves 0.5
        // at 0.2 per second.
        if (upLevelNum == 0) {
            float addValue = endValue - startValue;
            _expSliderMoveSpeed = addValue / _EXP_SLIDER_MOVE_TOTAL_TIME;
        }
        else {
            // Crossing levels adds one full bar per middle level, plus the rest of the first bar
            // and the final partial bar. For 2 levels from 0.6 to 0.3: 1 + 0.4 + 0.3 = 1.7, so
            // 0.68 per second over 2.5 s.
            float valueTotal = 1.0f * (upLevelNum - 1);
            valueTotal += 1.0f - startValue;
            valueTotal += endValue;
            _expSliderMoveSpeed = valueTotal / _EXP_SLIDER_MOVE_TOTAL_TIME;
        }

        _bStartExpSliderMove = true;
        _expSliderTimesCounter = 0;
        _expSliderTimesTotal = upLevelNum;
        _expSliderFinalValue = endValue;
        // The start value is set directly, so the bar jumps there before the animation begins.
        ExpSlider.value = startValue;
    }

    void startExpSliderMove_Update() {
        if (!_bStartExpSliderMove) {
            return;
        }

        // Each wrap at 1.0 counts one level and resets to 0, dropping any overshoot past 1.
        ExpSlider.value += _expSliderMoveSpeed * Time.deltaTime;
        if (ExpSlider.value >= 1.0f) {
            _expSliderTimesCounter++;
            ExpSlider.value = 0.0f;
        }
        // Normal stop: the expected number of wraps has happened and the bar has reached the final
        // fraction.
        if (_expSliderTimesCounter == _expSliderTimesTotal && ExpSlider.value >= _expSliderFinalValue) {
            _bStartExpSliderMove = false;
        }
        // Fallback stop: the bar wrapped once more than expected, so it snaps to the final value.
        if (_expSliderTimesCounter == _expSliderTimesTotal + 1) {
            _bStartExpSliderMove = false;
            ExpSlider.value = _expSliderFinalValue;
        }
    }
    #endregion
    #endregion

    #region 相机
    //检测相机进度
    void checkCameraPathProgress_Update() {
        // Polled every frame until the entry path first passes 99.9%, then never checked again.
        if (_bCameraPathIsFinish) {
            return;
        }
        if (_cameraPath_EnterScene.percentage > 0.999f) {
            _bCameraPathIsFinish = true;
        }
    }

    //设置物体下的特效
    void setMaterialSceneEffect(bool bState, GameObject parentObj) {
        // Matches by reference against the four pedestal roots; any other object changes nothing.
        if (parentObj == Stone_1) {
            Stone_1_Effect.SetActive(bState);
        }
        else if (parentObj == Stone_2) {
            Stone_2_Effect.SetActive(bState);
        }
        else if (parentObj == Stone_3) {
            Stone_3_Effect.SetActive(bState);
        }
        else if (parentObj == Stone_4) {
            Stone_4_Effect.SetActive(bState);
        }
    }

    //播放装备诞生特效时相机效果
    private void playImproveEffectCameraPath() {
        // Drives the main camera along the second path once in 3 s, then a coroutine plays it back
        // in reverse.
        _cameraPath_ImproveEffect.animationTarget = ioo.uiManager.mainCamera.gameObject.transform;
        _cameraPath_ImproveEffect.gameObject.SetActive(true);
        _cameraPath_ImproveEffect.pathTime = 3.0f;
        _cameraPath_ImproveEffect.mode = CameraPathBezierAnimator.modes.once;

        _cameraPath_ImproveEffect.Stop();
        _cameraPath_ImproveEffect.Play();
        // The coroutine waits for this run to reach 99% before reversing.
        StartCoroutine(checkImproveEffectCameraPathProgress());
    }

    //检查特效播放路径结束
    private IEnumerator checkImproveEffectCameraPathProgress() {
        // Checks progress once per frame through yield return 0.
        bool bFinish = false;
        while (!bFinish) {
            float progress = _cameraPath_ImproveEffect.percentage;
            if (progress >= 0.99f) {
                bFinish = true;
            }
            yield return 0;
        }

        // The return run uses pathTime 0.8, shorter than the 3 s outward run.
        _cameraPath_ImproveEffect.pathTime = _MOVE_SPEED;
        _cameraPath_ImproveEffect.Reverse();
        _cameraPath_ImproveEffect.Play();
    }
    #endregion

    #endregion

    #region 公用方法
    //显示进化石
    public void ShowPet_Improve(bool bUpStar) {
        // Any earlier born effect is destroyed first, so only one exists under the base at a time.
        if (_effect_ImproveItem_Born != null) {
            NGUITools.Destroy(_effect_ImproveItem_Born);
        }

        long ImproveParamID = (long)CurrentImproveItemID;
        // Position and rotation come from the Protodefaultdate row for the base;
        // CreatePetAtPosition builds the model from CurrentImproveItemID.
        Vector3 pointPos = ioo.protoManager.Protodefaultdate.get(DizuoPosID).vector3_value[0];
        _ImproveItemObj = ioo.unitManager.CreatePetAtPosition(ImproveParamID, pointPos);
        _ImproveItemObj.transform.eulerAngles = ioo.protoManager.Protodefaultdate.get(DizuoPosID).vector3_value[1];

        // The star born effect is used when called after a star upgrade; otherwise the normal born
        // effect.
        string effectName = string.Empty;
        if (bUpStar) {
            effectName = _EFFECT_UPSTAR_ITEM_BORN;
        }
        else {
            effectName = _EFFECT_IMPROVE_ITEM_BORN;
        }
        GameObject effectPrefab = ioo.uiManager.GetEffectUIResource(effectName);
        _effect_ImproveItem_Born = Instantiate(effectPrefab) as GameObject;
        _effect_ImproveItem_Born.transform.parent = Stone_Dizuo.transform;
        _effect_ImproveItem_Born.transform.localPosition = Vector3.zero;
        _effect_ImproveItem_Born.transform.localEulerAngles = Vector3.zero;
        _effect_ImproveItem_Born.transform.localScale = Vector3.one;

        // An item is now placed: the base marker goes off and all four pedestal markers come on,
        // the reverse of DestroyPet_Improve.
        Stone_Dizuo_Effect.SetActive(false);
        Stone_1_Effect.SetActive(true);
        Stone_2_Effect.SetActive(true);
        Stone_3_Effect.SetActive(true);
        Stone_4_Effect.SetActive(true);

        ioo.audioManager.PlayShort(_SOUND_PUT_MOLING, false, false);
        LuaManager._instance.CallMethodLua("SetMaxStarMaxLevelEffect", "panelEquipImprove");
    }

    //销毁进化石
    public void DestroyPet_Improve() {
        // Removes the centre model and its born effect, then restores the empty-scene markers set
        // in Start.
        NGUITools.Destroy(_ImproveItemObj);

        if (_effect_ImproveItem_Born != null) {
            NGUITools.Destroy(_effect_ImproveItem_Born);
        }

        Stone_Dizuo_Effect.SetActive(true);
        Stone_1_Effect.SetActive(false);
        Stone_2_Effect.SetActive(false);
        Stone_3_Effect.SetActive(false);
        Stone_4_Effect.SetActive(false);
    }

    //显示材料
    public void ShowPet_Material() {
        // Pass 1 removes materials present in ListBeforeMaterialID but no longer selected. Each
        // such ID must still be in _dictItemObjectData, or the indexer throws
        // KeyNotFoundException.
        foreach (ulong listBeforMaterialItemID in ListBeforeMaterialID) {
            bool bFind = false;
            foreach (ulong listMaterialItemID in ListSelectedMaterialID) {
                if (listMaterialItemID == listBeforMaterialItemID) {
                    bFind = true;
                }
            }

            if (bFind) {
                continue;
            }

            // The destroy effect is parented to the pedestal, so it outlives the pet model
            // destroyed next.
            GameObject effectPrefab = ioo.uiManager.GetEffectUIResource(_EFFECT_MATERIAL_ITEM_DESTROY);
            effectPrefab = Instantiate(effectPrefab) as GameObject;
            effectPrefab.transform.parent = _dictItemObjectData[listBeforMaterialItemID].stoneObject.transform;
            effectPrefab.transform.localPosition = Vector3.zero;
            effectPrefab.transform.localEulerAngles = Vector3.zero;
            effectPrefab.transform.localScale = Vector3.one;

            NGUITools.Destroy(_dictItemObjectData[listBeforMaterialItemID].petObject);
            NGUITools.Destroy(_dictItemObjectData[listBeforMaterialItemID].effectObject);

            // The freed pedestal goes to the end of the free list and its marker is shown again
            // before the entry is removed.
            _listEmptyStone.Add(_dictItemObjectData[listBeforMaterialItemID].stoneObject);

            setMaterialSceneEffect(true, _dictItemObjectData[listBeforMaterialItemID].stoneObject);
            _dictItemObjectData.Remove(listBeforMaterialItemID);
        }

        // Pass 2 places each selected ID that has no pedestal yet; IDs already shown are left
        // where they are.
        foreach (ulong listMaterialItemID in ListSelectedMaterialID) {
            if (_dictItemObjectData.ContainsKey(listMaterialItemID)) {
                continue;
            }

            long petItemID = (long)listMaterialItemID;
            // With all four pedestals taken, extra IDs are logged and skipped, so more than four
            // selections show only four models.
            GameObject moveEmptyStone = getEmptyStone();
            if (moveEmptyStone == null) {
                Debug.Log("Stone is Empty !");
                continue;
            }
            // The pedestal's name picks its position key; names are compared, not references.
            int posID = 0;
            if (moveEmptyStone.name == Stone_1.name) {
                posID = Stone_1_PosID;
            }
            else if (moveEmptyStone.name == Stone_2.name) {
                posID = Stone_2_PosID;
            }
            else if (moveEmptyStone.name == Stone_3.name) {
                posID = Stone_3_PosID;
            }
            else if (moveEmptyStone.name == Stone_4.name) {
                posID = Stone_4_PosID;
            }
            // If model creation returns null, the pedestal stays free and nothing is recorded.
            Vector3 pointPos = ioo.protoManager.Protodefaultdate.get(posID).vector3_value[0];
            GameObject material = ioo.unitManager.CreatePetAtPosition(petItemID, pointPos);
            if (material == null) {
                Debug.Log("Pet is Empty !!! ItemID is " + petItemID);
                continue;
            }

            material.transform.eulerAngles = ioo.protoManager.Protodefaultdate.get(posID).vector3_value[1];

            GameObject effectPrefab = ioo.uiManager.GetEffectUIResource(_EFFECT_MATERIAL_ITEM_BORN);
            effectPrefab = Instantiate(effectPrefab) as GameObject;
            effectPrefab.transform.parent = moveEmptyStone.transform;
            effectPrefab.transform.localPosition = Vector3.zero;
            effectPrefab.transform.localScale = Vector3.one;
            effectPrefab.transform.localEulerAngles = Vector3.zero;

            PetStoneObj petStone;
            petStone.petObject = material;
            petStone.stoneObject = moveEmptyStone;
            petStone.effectObject = effectPrefab;
            // Dictionary.Add throws on a duplicate key, but the ContainsKey check above prevents
            // that for IDs already shown.
            _dictItemObjectData.Add(listMaterialItemID, petStone);

            // Taking the pedestal off the free list and hiding its marker keeps the pool and the
            // dictionary consistent.
            _listEmptyStone.Remove(moveEmptyStone);

            setMaterialSceneEffect(false, moveEmptyStone);
        }
    }

    //清空已经显示的材料
    public void ClearCurrentMaterial(bool bShowEffect) {
        // Keys are copied first because removing from a Dictionary while enumerating it throws
        // InvalidOperationException.
        List<ulong> tempListItemID = new List<ulong>();
        foreach (KeyValuePair<ulong, PetStoneObj> pair in _dictItemObjectData) {
            tempListItemID.Add(pair.Key);
        }

        // The tracking list is only reset when new destroy effects will be added; a silent clear
        // leaves earlier entries for OnDestroy.
        if(bShowEffect){
            _listDestroyMaterialEffects.Clear();
        }

        // Pedestals go back to the free list in dictionary order, which sets the next fill order.
        // Their markers are not changed here; callers turn them on.
        foreach (ulong materialItemID in tempListItemID) {
            if (bShowEffect) {
                GameObject effectPrefab = ioo.uiManager.GetEffectUIResource(_EFFECT_MATERIAL_ITEM_DESTROY);
                effectPrefab = Instantiate(effectPrefab) as GameObject;
                effectPrefab.transform.parent = _dictItemObjectData[materialItemID].stoneObject.transform;
                effectPrefab.transform.localEulerAngles = Vector3.zero;
                effectPrefab.transform.localScale = Vector3.one;
                effectPrefab.transform.localPosition = Vector3.zero;
                _listDestroyMaterialEffects.Add(effectPrefab);
            }

            NGUITools.Destroy(_dictItemObjectData[materialItemID].petObject);
            NGUITools.Destroy(_dictItemObjectData[materialItemID].effectObject);
            _listEmptyStone.Add(_dictItemObjectData[materialItemID].stoneObject);
            _dictItemObjectData.Remove(materialItemID);
        }
    }

    //列表中寻找材料ID，匹配返回真，否则返回假
    public bool FindItemIDInMaterialList(ulong itemid) {
        // Linear scan with no early exit; returns true if the ID appears at least once, false for
        // an empty list.
        if (ListSelectedMaterialID.Count == 0) {
            return false;
        }
        bool bFind = false;
        foreach (ulong materialid in ListSelectedMaterialID) {
            if (materialid == itemid) {
                bFind = true;
            }
        }
        return bFind;
    }

    //列表中寻找材料ID，匹配返回真，否则返回假
    public bool FindItemIDInClickList(ulong itemid) {
        // Same scan as FindItemIDInMaterialList, over the working click selection.
        if (ListClickMaterialID.Count == 0) {
            return false;
        }
        bool bFind = false;
        foreach (ulong materialid in ListClickMaterialID) {
            if (materialid == itemid) {
                bFind = true;
            }
        }
        return bFind;
    }

    //刷新点击列表
    public void RefreshClickList() {
        // Seeds the working selection from the placed set so edits in the bag start from what is
        // shown.
        ListClickMaterialID.Clear();
        foreach (ulong itemid in ListSelectedMaterialID) {
            ListClickMaterialID.Add(itemid);
        }
    }

    //设置已经选择的材料
    public void SetMaterialList() {
        // Commits the selection: the old placed set goes to ListBeforeMaterialID, then the click
        // set replaces it. ShowPet_Material must run after this to update the pedestals.
        ListBeforeMaterialID.Clear();
        foreach (ulong itemid in ListSelectedMaterialID) {
            ListBeforeMaterialID.Add(itemid);
        }

        ListSelectedMaterialID.Clear();
        foreach (ulong itemid in ListClickMaterialID) {
            ListSelectedMaterialID.Add(itemid);
        }
    }

	//升星种设置材料
	public void SetUpStarMaterialList(){
        // Replaces the placed set with the IDs GetEquipList picks for a star upgrade; that call
        // also overwrites ListCurrentEquip.
        ListSelectedMaterialID.Clear();
        List<msg_class.itemdata> tempData = GetEquipList(true, (int)bagType.materials);
		foreach(msg_class.itemdata item in tempData){
			ListSelectedMaterialID.Add((ulong)item.itemid);
		}
	}

    //发送进化协议
    public void SendImproveMessage() {
        // Cleared before anything is sent, which blocks clickFazhen and clickStone until
        // UITweenFinish sets it back.
        bEffectIsFinish = false;

        up_weapon_level_c2s.Data sendData = new up_weapon_level_c2s.Data();
        long improveItemID = (long)CurrentImproveItemID;
        msg_class.itemdata improveItemData = ioo.itemManager.GetItemDataFromItemID(improveItemID);
        if (improveItemData == null) {
            return;
        }
        // The server request identifies items by inventory slot, not by ID.
        uint slotImprove = (uint)improveItemData.slot;
        sendData.slot = slotImprove;

        List<uint> materialList = new List<uint>();
        // Materials whose item data cannot be found are skipped, so the slot list can be shorter
        // than the selection.
        foreach (ulong materialItemID in ListSelectedMaterialID) {
            long materialLongItemID = (long)materialItemID;
            msg_class.itemdata materialItemData = ioo.itemManager.GetItemDataFromItemID(materialLongItemID);
            if (materialItemData == null) {
                continue;
            }
            uint materialSlot = (uint)materialItemData.slot;
            materialList.Add(materialSlot);
        }
        sendData.consum_slots = materialList;

        // Only sends the level request; the success effects start when
        // StartPlayImproveSuccessEffect is called.
        ioo.networkManager.Send(sendData.msgid, sendData);
    }

    //发送进化协议  升星
    public void SendUpStarMessage() {
        // Builds the grade request the same way as SendImproveMessage, clearing bEffectIsFinish
        // first and skipping materials with no item data.
        bEffectIsFinish = false;
        up_weapon_grade_c2s.Data sendData = new up_weapon_grade_c2s.Data();
        long improveItemID = (long)CurrentImproveItemID;
        msg_class.itemdata improveItemData = ioo.itemManager.GetItemDataFromItemID(improveItemID); 
        if (improveItemData == null) {
            return;
        }
        uint slotImprove = (uint)improveItemData.slot;
        sendData.slot = slotImprove;

        List<uint> materialList = new List<uint>();
        foreach (ulong materialItemID in ListSelectedMaterialID) {
            long materialLongItemID = (long)materialItemID;
            msg_class.itemdata materialItemData = ioo.itemManager.GetItemDataFromItemID(materialLongItemID);
            if (materialItemData == null) {
                continue;
            }
            uint materialSlot = (uint)materialItemData.slot;
            materialList.Add(materialSlot);
        }
        sendData.consum_slots = materialList;

        // Logs the target slot and each material slot before sending.
        Debug.Log("Improve Slot ID : " + sendData.slot);
        foreach (uint contentSlotID in sendData.consum_slots) {
            Debug.Log("Material Slot ID : " + contentSlotID);
        }

        ioo.networkManager.Send(sendData.msgid, sendData);
    }

    //开始播放进化成功特效
    public void StartPlayImproveSuccessEffect(bool bIsUpStar = false) {
        // Hides the UI and moves the camera to the start point while the effects play; showUI
        // later undoes this.
        hideUI();

        _bIsUpStar = bIsUpStar;

        string effDizuoPath = string.Empty;
        string effItemPath = string.Empty;
        string effMaterPath = string.Empty;
        // The flag chooses the star or normal set for all three effect roles.
        if (bIsUpStar) {
            effDizuoPath = _EFFECT_UPSTAR_DIZUO;
            effItemPath = _EFFECT_UPSTAR_IMPROVE_ITEM;
            effMaterPath = _EFFECT_UPSTAR_MATERIAL_ITEM;
        }
        else {
            effDizuoPath = _EFFECT_ACTIVE_DIZUO;
            effItemPath = _EFFECT_ACTIVE_IMPROVE_ITEM;
            effMaterPath = _EFFECT_ACTIVE_MATERIAL_ITEM;
        }

        // The base effect is tracked in _effectImprove so OnDestroy can remove it.
        GameObject effPrefabDizuo = ioo.uiManager.GetEffectUIResource(effDizuoPath);
        effPrefabDizuo = Instantiate(effPrefabDizuo) as GameObject;
        effPrefabDizuo.transform.parent = Stone_Dizuo.transform;
        effPrefabDizuo.transform.localPosition = Vector3.zero;
        effPrefabDizuo.transform.localEulerAngles = Vector3.zero;
        effPrefabDizuo.transform.localScale = Vector3.one;
		_effectImprove = effPrefabDizuo;

        GameObject effPrefabItem = ioo.uiManager.GetEffectUIResource(effItemPath);
        effPrefabItem = Instantiate(effPrefabItem) as GameObject;
        // Star effects attach to a tag_head child of each model, which must exist; normal effects
        // attach to the model root.
        if (bIsUpStar) {
            Transform tempTransform = _ImproveItemObj.transform.Find("tag_head");
            effPrefabItem.transform.parent = tempTransform;
        }
        else {
            effPrefabItem.transform.parent = _ImproveItemObj.transform;
        }
        effPrefabItem.transform.localPosition = Vector3.zero;
        effPrefabItem.transform.localEulerAngles = Vector3.zero;
        effPrefabItem.transform.localScale = Vector3.one;

        GameObject effPrefab = ioo.uiManager.GetEffectUIResource(effMaterPath);
        // One prefab load, then one instance per placed material.
        foreach (KeyValuePair<ulong, PetStoneObj> pair in _dictItemObjectData) {
            GameObject effPrefabMater = Instantiate(effPrefab) as GameObject;
            if (bIsUpStar) {
                Transform tempTransform = pair.Value.petObject.transform.Find("tag_head");
                effPrefabMater.transform.parent = tempTransform;
            }
            else {
                effPrefabMater.transform.parent = pair.Value.petObject.transform;
            }
            effPrefabMater.transform.localPosition = Vector3.zero;
            effPrefabMater.transform.localEulerAngles = Vector3.zero;
            effPrefabMater.transform.localScale = Vector3.one;
        }

        // The born effect under the base is removed before the models start moving.
        NGUITools.Destroy(_effect_ImproveItem_Born);

        // Invoke calls startMoveItems by its string name, so renaming that method breaks the
        // delayed non-star path.
        if(_bIsUpStar){
            startMoveItems();
        }
        else{
            Invoke("startMoveItems", _START_MOVE_DELAY);
        }
    }

    //升星特效播放结束，重置
    public void UITweenFinish(GameObject tweenObj) {
        // Hides the finished UI effect, rewinds the tweens below it for next time, and unlocks
        // clicks.
        tweenObj.SetActive(false);
        resetEffect(tweenObj);
        bEffectIsFinish = true;
    }


    //递归复位
    void resetEffect(GameObject objEffect) {
        // Depth-first over every descendant; the object passed in is not reset itself, only its
        // children and below.
        int childCount = objEffect.transform.childCount;
        for (int i = 0; i < childCount; ++i) {
            GameObject childObj = objEffect.transform.GetChild(i).gameObject;
            if (childObj != null) {
                resetTween(childObj);
                resetEffect(childObj);
            }
        }
    }

    //复位
    void resetTween(GameObject obj) {
        // Rewinds and re-enables each of the four tween types if present, so each plays again from
        // the start when shown next.
        TweenPosition tweenPosition = obj.GetComponent<TweenPosition>();
        TweenScale tweenScale = obj.GetComponent<TweenScale>();
        TweenRotation tweenRotation = obj.GetComponent<TweenRotation>();
        TweenAlpha tweenAlpha = obj.GetComponent<TweenAlpha>();
        if (tweenPosition != null) {
            tweenPosition.ResetToBeginning();
            tweenPosition.enabled = true;
        }
        if (tweenScale != null) {
            tweenScale.ResetToBeginning();
            tweenScale.enabled = true;
        }
        if (tweenRotation != null) {
            tweenRotation.ResetToBeginning();
            tweenRotation.enabled = true;
        }
        if (tweenAlpha != null) {
            tweenAlpha.ResetToBeginning();
            tweenAlpha.enabled = true;
        }
    }

    //相机跟随点击镜头0
    public void MoveCameraToStartPoint() {
        // Reads the camera pose from Lua config; each result must hold a boxed Vector3 at index 0,
        // or the cast throws.
        object[] camerPosObj = LuaManager._instance.CallMethodLua("GetData", "LuaConfig", "EQUIP_IMPROVE_SCENE_CAMERA_POS");
        object[] camerEulerAnglesObj = LuaManager._instance.CallMethodLua("GetData", "LuaConfig", "EQUIP_IMPROVE_SCENE_CAMERA_EULERANGLES");
        Vector3 cameraDesPos = (Vector3)camerPosObj[0];
        Vector3 cameraDesEulerAngles = (Vector3)camerEulerAnglesObj[0];
        ioo.uiManager.mainCamera.gameObject.transform.position = cameraDesPos;
        ioo.uiManager.mainCamera.gameObject.transform.eulerAngles = cameraDesEulerAngles;
    }

    //相机跟随点击镜头1
    public void MoveCameraToSidePoint() {
        // Same as MoveCameraToStartPoint with the second pair of config keys.
        object[] camerPosObj = LuaManager._instance.CallMethodLua("GetData", "LuaConfig", "EQUIP_IMPROVE_SCENE_CAMERA_POS_2");
        object[] camerEulerAnglesObj = LuaManager._instance.CallMethodLua("GetData", "LuaConfig", "EQUIP_IMPROVE_SCENE_CAMERA_EULERANGLES_2");
        Vector3 cameraDesPos = (Vector3)camerPosObj[0];
        Vector3 cameraDesEulerAngles = (Vector3)camerEulerAnglesObj[0];
        ioo.uiManager.mainCamera.gameObject.transform.position = cameraDesPos;
        ioo.uiManager.mainCamera.gameObject.transform.eulerAngles = cameraDesEulerAngles;
    }

    //还原UI
    private void showUI() {
        // Shows the controls hidden by hideUI, moves the camera to the side point and asks Lua to
        // refresh the cost frame.
        FrameCoin.SetActive(true);
        BtnClose.SetActive(true);
        BtnHelp.SetActive(true);
        FrameItemInfo.SetActive(true);

        MoveCameraToSidePoint();

        LuaManager._instance.CallMethodLua("SetFrameCostState", "panelEquipImprove");
    }

    //隐藏UI
    private void hideUI() {
        // Counterpart of showUI, used when the success effects begin.
        FrameCoin.SetActive(false);
        BtnClose.SetActive(false);
        BtnHelp.SetActive(false);
        FrameItemInfo.SetActive(false);

        MoveCameraToStartPoint();
    }

    //清空已经选择的材料
    public void ClearSelectedMaterialList() {
        // Clears only the placed set; pedestals keep their models until ShowPet_Material or
        // ClearCurrentMaterial runs.
        ListSelectedMaterialID.Clear();
    }

    //获得装备列表 1装备 2材料
    public List<msg_class.itemdata> GetEquipList(bool bUpStar, int bagtype) {
        // In star mode, picks at most one item for each material requirement. Otherwise it refills
        // from one of two item manager lists chosen by bagtype, and any other bagtype returns the
        // list unchanged.
        if (bUpStar) {
            List<msg_class.itemdata> upStarListData = new List<msg_class.itemdata>();

            // The current item's ID comes from Lua as text and is parsed; its item data and
            // grade-item row must exist for the lookups below.
            object[] theImproveItemIDObj = LuaManager._instance.CallMethodLua("GetImproveItemID", "panelEquipImprove");
            string theImproveItemIDStr = theImproveItemIDObj[0].ToString();
            ulong theImproveItemIDULong = ulong.Parse(theImproveItemIDStr);
            msg_class.itemdata targetItem = ioo.itemManager.GetItemDataFromItemID((long)theImproveItemIDULong);
            ProtoItemInfo targetProtoInfo = ioo.protoManager.ProtoItemInfoMgrTable.get(targetItem.protoid);

            // Requirement lists are read by index, so material_level and material_num need at
            // least as many entries as material_id.
            Protoequip_grade_item targetEquipGradeItem = ioo.protoManager.ProtoEquipGradeItemMgrTabel.get(targetItem.protoid);
            for (int i = 0; i < targetEquipGradeItem.material_id.Count; ++i) {
                List<msg_class.itemdata> tempData = ioo.itemManager.GetItemDataFromProtoID_Level((uint)targetEquipGradeItem.material_id[i], (uint)targetEquipGradeItem.material_level[i], (uint)targetEquipGradeItem.material_num[i], (long)theImproveItemIDULong);
                for (int j = 0; j < tempData.Count; ++j) {
                    bool bFindItem = false;
                    // Checks whether this candidate was already picked for an earlier requirement.
                    for (int k = 0; k < upStarListData.Count; ++k) {
                        if (upStarListData[k].itemid == tempData[j].itemid) {
                            bFindItem = true;
                        }
                    }
                    if (!bFindItem) {
                        upStarListData.Add(tempData[j]);
                        // Stops at the first candidate not picked yet, so each requirement adds at
                        // most one item.
                        break;
                    }
                }
            }

            // ListCurrentEquip becomes the new list object instead of being cleared in place.
            ListCurrentEquip = upStarListData;
        }
        else {
            // Improve mode uses the list without experience items; materials mode uses the full
            // equipment list.
            if (bagtype == (int)bagType.improveItem) {
                ListCurrentEquip.Clear();
                // Each entry is the same reference as in the item manager list, so changes to an
                // entry affect both lists.
                foreach (msg_class.itemdata _item in ioo.itemManager.List_AllEquipDataWithoutExp) {
                    msg_class.itemdata item = new msg_class.itemdata();

                    item = _item;

                    ListCurrentEquip.Add(item);
                }
            }
            else if(bagtype == (int)bagType.materials){
                ListCurrentEquip.Clear();
                foreach (msg_class.itemdata _item in ioo.itemManager.List_AllEquipData) {
                    msg_class.itemdata item = new msg_class.itemdata();

                    item = _item;

                    ListCurrentEquip.Add(item);
                }
            }
        }
        return ListCurrentEquip;
    }

    //清除列表内的一个元素
    public void RemoveItemInEquipList(msg_class.itemdata _item) {
        // Removes the first matching entry, and does nothing if the item is absent.
        ListCurrentEquip.Remove(_item);
    }

    //添加ID进ListClickMaterialID
    public void AddItemInListClickMaterialID(ulong _item) {
        // Duplicates are not checked; adding an ID twice keeps two entries.
        ListClickMaterialID.Add(_item);
    }

    //移除ID从ListClickMaterialID
    public void RemoveItemInListClickMaterialID(ulong _item) {
        // Removes one occurrence of the ID, and does nothing if it is absent.
        ListClickMaterialID.Remove(_item);
    }

    //显示魔灵背包
    public void InitMolingBag(ulong removeID, bool bUpStar, int bagtype) {
        // Builds the list for the requested mode, optionally drops one item, then hands the list
        // to the bag view.
        ListCurrentEquip = GetEquipList(bUpStar, bagtype);
        // A nonzero removeID drops that item from the list before display; zero keeps every item.
        if (removeID != 0) {
            msg_class.itemdata RemoveData = ioo.itemManager.GetItemDataFromItemID((long)removeID);
            RemoveItemInEquipList(RemoveData);
        }

        // _bagScrollView is assigned in Start, so this must not be called before Start has run.
        _bagScrollView.InitMolingBag(ListCurrentEquip);
    }
    #region 获取材料背包物体集合

    /// <summary>
    /// 获取材料背包物体集合
    /// </summary>
    /// <returns>材料背包物体集合</returns>
    public List<GameObject> GetItemObjList() {
        // Returns the bag view's own list, not a copy.
        return _bagScrollView.ItemObjList;
    }
    #endregion
    #endregion

    /// <summary>
    /// The numeric values are what clickFazhen and clickStone pass to Lua's InitEquipBag, and what
    /// GetEquipList compares bagtype against.
    /// </summary>
    private enum bagType {
        improveItem = 1,
        materials = 2
    }
}
