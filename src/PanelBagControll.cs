/*
 * Runs an NGUI bag panel with two swipeable pages of item cells and a material list. Each
 * container holds seven recycled cells that UIWrapContent rebinds through itemInitialize and
 * setItem, reading instance ids from lists shared on panelFight and BagManager. Awake hides the
 * fight buttons and picks a layout from panelFight.openBagType, OnEnable caches the page-switch
 * tweens at their start pose, and Start builds the cells. While the panel exists, Update pauses
 * scaled time, blurs the camera and lets TabBagType turn horizontal drags into page switches.
 * RefreshBagData, UseSurveyItem and CompoisteMaterialRefresh add, remove or combine instance ids,
 * keep carried weight in step and, in scene 90101, report changes to DataManager; CloseBag undoes
 * the pause and destroys the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Instance ids throughout are decimal numbers whose first four digits are the proto id looked up
/// in ProtoItemMessageMgr, e.g. 10030002 → 1003; an id with fewer than four digits makes Substring
/// throw.
/// </summary>
public class PanelBagControll : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the panel that woke most recently.
    /// </summary>
    private static PanelBagControll _instance;
    public static PanelBagControll instance
    {
        get { return _instance; }
    }
    /// <summary>
    /// Index 0 is the left page, whose cells show panelFight.weaponIdList, and index 1 is the right
    /// page, whose cells show BagManager.ListWeaponId(). setItem chooses the data source by
    /// comparing a cell's parent with these entries, so cells must be direct children of them.
    /// </summary>
    public List<GameObject> typeForBag = new List<GameObject>(); //0:武器 1:装备 2.材料
    public GameObject weapon;
    public UIScrollView scrollView;    //NGUI自带UIScrollView组件的Script，代码中获取 需显示地写出组件名
    public Transform anchorPosition;    //记录UIScrollView最初的位置LabelPanel
    /// <summary>
    /// Holds the material cells; InitMaterialList builds them on first use and fills them from
    /// materialsList.
    /// </summary>
    public GameObject typeForMaterial;
    /// <summary>
    /// Templates cloned seven at a time: weaponItem for the first page, weaponItem2 for every later
    /// entry of typeForBag, materialItem for the material container.
    /// </summary>
    public GameObject weaponItem;
    public GameObject weaponItem2;
    public GameObject materialItem;

    public GameObject equipOrThrowBtn;
    public GameObject anchorLeft;
    public GameObject anchorRight;
    public UIScrollView scrollView2;
    public GameObject anchor;           //道具包容器定位点
    public GameObject anchorBottom;     //界面底部其他模块定位点
    public GameObject anchorType2;      //第三个包装备模块定位点
    public GameObject anchorType3;      //二类和三类容器定位点

    public GameObject itemStore;        //底部“道具库存”商店按钮定位点
    public GameObject itemStoreBG;      //底部"道具库存"背景定位点

    public GameObject itemDescribTips;   //道具描述
    public GameObject itemPlace;        //装备模型显示框
    public GameObject curEquipIcon; //当前装备
    public GameObject ThrowBtn;         //丢弃按钮
    public GameObject useOrequipBtn;    //装备 使用按钮
    public GameObject takeOffBtn;
    public GameObject type2UseBtn;      //二类使用按钮
    public GameObject ItemParent;       //装备父类
    public UILabel weightLabel;         //背包重量
    public UILabel weightLabel1;        //背包最大重量
    public UILabel WeightLabel_skill_additional; //背包技能附加重量显示
    public UILabel bagTypeName;         //背包分类主标题
    public UILabel bagTypeNameDown;     //背包分类单击转换标题

    public GameObject equipMengban;     //背包装备分类蒙版
    public GameObject itemMengban;      //背包道具分类蒙版

    /// <summary>
    /// 1 means the left page is in front and 2 means the right page is. PlayBagAni and the drag
    /// thresholds in TabBagType set it, and Update reads it every frame to enable the matching
    /// scroll view, masks and titles.
    /// </summary>
    public int curBagType = 1;          //当前打开的背包类型

    private bool isRotate;              //左右滚动装备usless
    private Vector3 startPosition;      //触摸开始的点
    private Vector3 endPosition;        //触摸结束的点
    public float speed = 6.0f;          //滑动速度
    /// <summary>
    /// Set when a press lands on a cell of the matching page. Cleared when the drag turns out
    /// vertical, when the page switches, and at release.
    /// </summary>
    private bool isOnScrollView;        //是否移动第一格容器
    private bool isOnScrollView2;       //是否移动第二格容器
    /// <summary>
    /// Instance id of the selected item, with 0 for none. RefreshBagData(false), RefreshBag and
    /// ThrowBagItem all act on this id rather than on a parameter.
    /// </summary>
    public int curChooseItem = 0;      //当前选中的道具id
    /// <summary>
    /// Rebuilt from scratch by SetMaterialList: item-page entries of type 9 first, then eligible
    /// weapons.
    /// </summary>
    public List<int> materialsList = new List<int>();      //临时存储材料列表
    private BaseLua _targetLua;
    private UIPanel scrollViewPanel;    //第一格容器面板组件,按F11获取剪裁区域

    /// <summary>
    /// Only its parity matters. PlayBagAni plays the tweens forward to page 2 for odd values and in
    /// reverse to page 1 for even values, and each switch adds one.
    /// </summary>
    private int tweenType;
    public GameObject chooseKuang;          //选框
    public int ClickAddMaterilId;           //添加材料的材料Id
    public GameObject chooseAddMaterialobj;    //添加材料的选框
    /// <summary>
    /// ///////////////////////////////////////////
    /// 滑动容器切换
    /// </summary>
    private TweenPosition tweenPosition; //左侧容器位移
    /// <summary>
    /// Cached in OnEnable from anchorLeft, anchorRight and the two page containers. Position and
    /// scale tweens sit on the anchors, alpha tweens on the containers.
    /// </summary>
    private TweenPosition rightPositon; //右侧容器位移
    private TweenAlpha tweenAlpha;      //左侧容器透明度
    private TweenAlpha rightAlpha;      //右侧容器透明度
    private TweenScale tweenScale;
    private TweenScale rightScale;
    /// <summary>
    /// Mouse position from the previous dragging frame, used to measure movement per frame. It is
    /// updated only inside the sampling branches of TabBagType.
    /// </summary>
    private Vector3 lastpoint;
    /// <summary>
    /// Drag progress from page 1 toward page 2, in the range 0..1. turnPrecent is the same measure
    /// from page 2 toward page 1. Both are zeroed at every release.
    /// </summary>
    private float precent;
    private float turnPrecent;
    /// <summary>
    /// Handle of the running Reset coroutine, stopped before a new one starts so only one animates
    /// the tweens.
    /// </summary>
    private Coroutine reset;
    private Vector3 firstPos;
    /// <summary>
    /// True until the first frame of a press that moves more than 5 px; that frame decides once
    /// whether the drag is horizontal.
    /// </summary>
    private bool isfirstPos = true;
    private float startTime;
    /// <summary>
    /// Runs after Awake and OnEnable, so _targetLua is cached before InitBag registers cells with
    /// it.
    /// </summary>
    void Start()
    {
        InitBag(curBagType);
    }
    /// <summary>
    /// Sets the instance before anything else and hides the joystick bag button and fight buttons
    /// that CloseBag shows again. It then picks a layout: openBagType values other than 1, 2 or 3
    /// leave the layout as it is in the scene.
    /// </summary>
    void Awake()
    {
        _instance = this;
        //关闭按钮要变
        panelJoystick.instance.openBagBtn.SetActive(false);
        panelFight.instance.surveyBtn.SetActive(false);
        panelFight.instance.TaskBtn.SetActive(false);
        panelFight.instance.surveyBtnWithSkill.SetActive(false);
        if (panelFight.instance.openBagType == 1)
        {
            ShowBagTypeOne();
        }
        else if (panelFight.instance.openBagType == 2)
        {
            ShowBagTypeTwo();
        }
        else if (panelFight.instance.openBagType == 3)
        {
            ShowBagTypeThr();
        }
        // InitBag and InitMaterialList use this component to register every cell they create as
        // clickable.
        _targetLua = gameObject.GetComponent<BaseLua>();
        isRotate = false;
        //当前角色的选项
        if (panelFight.instance.curEquipID != 0)
        {
            curChooseItem = panelFight.instance.curEquipID;
        }
        if (scrollView)
        {
            scrollViewPanel = scrollView.GetComponent<UIPanel>();
        }
    }
    /// <summary>
    /// Moves scrollView2 each frame by Vector3.up times (start time minus now). That is zero on the
    /// first frame and more negative each frame after, e.g. 0.5 units down when half a second has
    /// passed. Unscaled time is used because Update keeps Time.timeScale at 0. The loop has no
    /// exit, so the coroutine runs until stopped.
    /// </summary>
    IEnumerator Scroll()
    {
        float time = Time.unscaledTime;
        while (true)
        {
            scrollView2.MoveRelative(Vector3.up * (time - Time.unscaledTime));
            yield return 0;
        }
    }
    /// <summary>
    /// Hooks OnPress on the throw, use and take-off buttons so their Choose child lights while
    /// held. It also caches the six switch tweens and samples each at 0, so both pages start in the
    /// page-1 pose whatever the scene had saved.
    /// </summary>
    void OnEnable()
    {
        UIEventListener.Get(ThrowBtn).onPress += OnPress;
        UIEventListener.Get(useOrequipBtn).onPress += OnPress;
        UIEventListener.Get(takeOffBtn).onPress += OnPress;
        tweenPosition = anchorLeft.GetComponent<TweenPosition>();
        tweenPosition.Sample(0, true);
        rightPositon = anchorRight.GetComponent<TweenPosition>();
        rightPositon.Sample(0, true);
        tweenAlpha = typeForBag[0].GetComponent<TweenAlpha>();
        tweenAlpha.Sample(0, true);
        rightAlpha = typeForBag[1].GetComponent<TweenAlpha>();
        rightAlpha.Sample(0, true);
        tweenScale = anchorLeft.GetComponent<TweenScale>();
        tweenScale.Sample(0, true);
        rightScale = anchorRight.GetComponent<TweenScale>();
        rightScale.Sample(0, true);
    }
    //初始化物品栏
    public void InitBag(int bagType)
    {

        // Only the first container is disabled here; the loop below enables each container once
        // its seven cells exist.
        typeForBag[0].GetComponent<UIWrapContent>().enabled = false;
        // 1-based loop, so i == 1 is the first container and typeForBag[i - 1] is the current one.
        for (int i = 1; i <= typeForBag.Count; i++)
        {
            for (int j = 0; j < 7; j++)
            {
                GameObject item;
                if (i == 1)
                    item = Instantiate(weaponItem) as GameObject;
                else
                    item = Instantiate(weaponItem2) as GameObject;
                // The parent is set before setItem because setItem picks the data list by looking
                // at the cell's parent.
                item.transform.parent = typeForBag[i - 1].transform;
                // Reparenting keeps world scale, so local scale is reset to 1 to undo the parent's
                // scale.
                item.transform.localScale = new Vector3(1, 1, 1);
                item.SetActive(true);
                setItem(j, item);
                _targetLua.AddClickObj(item);
            }
            typeForBag[i - 1].GetComponent<UIWrapContent>().enabled = true;
            // The handler is added on every InitBag call; OnDestroy removes it from the first
            // container only.
            typeForBag[i - 1].GetComponent<UIWrapContent>().onInitializeItem += itemInitialize;
        }
        if(Singleton<UnitManager>.instance.roleTypeId == 2){
            
        }
        // weightLabel shows the current carried weight and weightLabel1 the maximum kept by
        // BagManager.
        weightLabel.text = PlayerAnimController.instance.bagSupportWeight.ToString();
        weightLabel1.text = BagManager.instance.mostBagWeight.ToString();
        int skillAdditionalBagWeight = BagManager.instance.skill_additional_Weight;
        // Skill bonus weight is shown with a plus sign, e.g. 20 → "+20", and the label is hidden
        // when the bonus is 0.
        if (skillAdditionalBagWeight != 0)
        {
            WeightLabel_skill_additional.gameObject.SetActive(true);
            WeightLabel_skill_additional.text = "+" + skillAdditionalBagWeight.ToString();
        }
        else
        {
            WeightLabel_skill_additional.gameObject.SetActive(false);
        }
        Debug.LogWarning("All bag weight -> " + BagManager.instance.GetAllBagWeight());
        if (Singleton<UIManager>.instance.getUIPanelState("Tips"))
        {
            Singleton<UIManager>.instance.DestroyUIPanel("Tips");
        }
        // Rebuilt here so a later InitMaterialList call sees the lists as they are now.
        SetMaterialList();
    }
    //角色的负重
    public void GetBagWait()
    {
        PlayerAnimController.instance.bagSupportWeight = 0;

        Dictionary<int, BagItemInfo> curEquipInfoList = DataManager.instance.GetEquipInfoDic(string.Empty);
        foreach (KeyValuePair<int, BagItemInfo> item in curEquipInfoList)
        {
            // The dictionary key is an instance id, e.g. key 30010002 gives proto 3001.
            int protoId = int.Parse(item.Key.ToString().Substring(0, 4));
            ProtoitemMessage itemMsg = ProtoManager.instance.ProtoItemMessageMgr.get(protoId);
            if (UnitManager.instance.roleTypeId == 2 && item.Value.roleType == 2)
            {
                PlayerAnimController.instance.bagSupportWeight += itemMsg.itemweight;
            }
        }
    }
    //将全局装备列表整合为材料列表
    private void SetMaterialList()
    {
        materialsList.Clear();
        for (int i = 0; i < panelFight.instance.weaponIdList2.Count; i++)
        {
            int itemProtocolId = int.Parse(panelFight.instance.weaponIdList2[i].ToString().Substring(0, 4));
            ProtoitemMessage itemMsg = ProtoManager.instance.ProtoItemMessageMgr.get(itemProtocolId);
            if (itemMsg.itemType == 9)
            {
                materialsList.Add(panelFight.instance.weaponIdList2[i]);
            }
        }
        for (int i = 0; i < panelFight.instance.weaponIdList.Count; i++)
        {
            int weaponInsId = panelFight.instance.weaponIdList[i];
            int itemProtocolId = int.Parse(panelFight.instance.weaponIdList[i].ToString().Substring(0, 4));
            ProtoitemMessage itemMsg = ProtoManager.instance.ProtoItemMessageMgr.get(itemProtocolId);
            if (itemMsg.itemType == 3 && CheckCurrentEquieUsetimes(weaponInsId))
            {
                materialsList.Add(panelFight.instance.weaponIdList[i]);
            }

        }
    }

    /// <summary>
    /// 装备使用时间是否是在满状态.
    /// </summary>
    /// <returns>true->可以放进材料框 false->不可以</returns>
    public bool CheckCurrentEquieUsetimes(int itemid)
    {
        int itemProtocolId = int.Parse(itemid.ToString().Substring(0, 4));
        ProtoitemMessage itemMsg = ProtoManager.instance.ProtoItemMessageMgr.get(itemProtocolId);
        if (Singleton<UnitManager>.instance._mainPlayer.SelfData.weaponInsID == itemid)
        {
            return false;
        }
        if (panelFight.instance.equipInfoList.ContainsKey(itemid))
        {
            if (panelFight.instance.equipInfoList[itemid].useTime >= itemMsg.useTime)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 初始化材料栏
    /// </summary>
    public void InitMaterialList()
    {
        SetMaterialList();
        // Seven or more children means the cells were built by an earlier call, so they are
        // rebound in place. Fewer means this is the first call and the else branch builds them.
        if (typeForMaterial.transform.childCount >= 7)
        {
            for (int i = 0; i < typeForMaterial.transform.childCount; i++)
            {
                GameObject item = typeForMaterial.transform.GetChild(i).gameObject;
                PanelItemInfo itemInfo = item.GetComponent<PanelItemInfo>();
                // The index is read back from the name suffix that setItem writes, e.g.
                // "item_weaponMaterial_3" → 3. A name without a numeric suffix makes int.Parse
                // throw.
                string[] itemName = item.name.Split('_');
                int materialIndex = int.Parse(itemName[itemName.Length - 1]);
                // Cells past the end of the list are emptied, e.g. with 2 materials, cells 2 to 6
                // are cleared.
                if (materialIndex >= materialsList.Count)
                {
                    itemInfo.RemoveItemInfo();
                    continue;
                }
                int itemRealId = materialsList[materialIndex];
                int itemProtocolId = int.Parse(itemRealId.ToString().Substring(0, 4));
                itemInfo.SetItemInfo(itemRealId, 1);
                // The selected material gets the shared frame, which the Lua function
                // SetFirstChooseParent reparents onto this cell.
                if (itemRealId == curChooseItem)
                {
                    chooseKuang.SetActive(true);
                    LuaManager._instance.CallMethodLua("SetFirstChooseParent", "panelBagKB", new object[] { item, chooseKuang });
                }
            }
        }
        else
        {
            // Newly built cells get indexes 0..6 through setItem; UIWrapContent is hooked up only
            // after all seven exist.
            for (int i = 0; i < 7; i++)
            {
                GameObject item = Instantiate(materialItem) as GameObject;
                item.transform.parent = typeForMaterial.transform;
                item.transform.localScale = new Vector3(1, 1, 1);
                item.SetActive(true);
                setItem(i, item);
                _targetLua.AddClickObj(item);
            }
            typeForMaterial.GetComponent<UIWrapContent>().enabled = true;
            typeForMaterial.GetComponent<UIWrapContent>().onInitializeItem += itemInitialize;
        }
    }
    /// <summary>
    /// 清空材料栏
    /// </summary>
    public void ClearMaterialList()
    {
        chooseKuang.SetActive(false);
        PanelItemInfo[] tempPanelItemInfo;
        tempPanelItemInfo = typeForMaterial.GetComponentsInChildren<PanelItemInfo>(true);
        List<PanelItemInfo> itemInfoList = new List<PanelItemInfo>(tempPanelItemInfo);
        itemInfoList.Sort();
    }
    /// <summary>
    /// NGUI callback used whenever a cell scrolls into a new slot. Negating realIndex maps -3 to
    /// data index 3, so cells further along the list get positive indexes.
    /// </summary>
    void itemInitialize(GameObject obj, int wrapIndex, int realIndex)
    {
        int index = -realIndex;

        setItem(index, obj);

    }

    /// <summary>
    /// Picks the data source from the cell's parent: the first page uses weaponIdList, the second
    /// page BagManager.ListWeaponId() and the material container materialsList. A cell under any
    /// other parent is left untouched. The index first passes through BagManager's GetIndex or
    /// GetWeaponTwoIndex, and the result is written into the cell name for later lookups by suffix.
    /// </summary>
    void setItem(int index, GameObject obj)
    {
        if (obj.transform.parent == typeForBag[0].transform)
        {
            int newIndex = index;
            newIndex = BagManager.instance.GetIndex(newIndex, panelFight.instance.weaponIdList); 
            // InitMaterialList and RefreshReliceList parse this suffix back into the list index.
            obj.name = "item_weapon_" + newIndex;
            // Indexes at or past the list length clear the cell, so recycled cells beyond the data
            // show empty.
            if (newIndex >= panelFight.instance.weaponIdList.Count)
            {
                obj.GetComponent<PanelItemInfo>().RemoveItemInfo();
            }
            else
            {
                int itemID = panelFight.instance.weaponIdList[newIndex];
                int itemProtocolId = int.Parse(itemID.ToString().Substring(0, 4));
                obj.GetComponent<PanelItemInfo>().SetItemInfo(itemID, 1);
                // The currently equipped weapon's cell receives the shared equip icon.
                if (itemID == panelFight.instance.curEquipID)
                {
                    SetCurEquipIcon(obj);
                }
            }
        }
        else if (obj.transform.parent == typeForBag[1].transform)
        {
            int newIndex = index;
            newIndex = BagManager.instance.GetWeaponTwoIndex(newIndex, BagManager.instance.ListWeaponId());
            obj.name = "item_weapon2_" + newIndex;
            if (newIndex >= BagManager.instance.ListWeaponId().Count)
            {
                obj.GetComponent<PanelItemInfo>().RemoveItemInfo();
            }
            else
            {
                int itemID = BagManager.instance.ListWeaponId()[newIndex];
                int itemProtocolId = int.Parse(itemID.ToString().Substring(0, 4));
                // A zero id skips SetItemInfo, so the cell keeps what it showed before, and the
                // selection check below uses that older itemRealID.
                if(itemID != 0){
                    Debug.LogWarning(itemID);
                    obj.GetComponent<PanelItemInfo>().SetItemInfo(itemID, 1);
                }
                // Rebinding always sets or hides the highlight through Lua, because a recycled
                // cell may still carry the highlight from its previous slot.
                if (obj.GetComponent<PanelItemInfo>().itemRealID == curChooseItem)
                {
                    LuaManager._instance.CallMethodLua("SetParentCur", "panelBagKB", new object[] { obj });
                }
                else
                {
                    LuaManager._instance.CallMethodLua("HideChooseParent", "panelBagKB", new object[] { obj });
                }
            }
        }
        else if (obj.transform.parent == typeForMaterial.transform)
        {
            int newIndex = index;
            newIndex = BagManager.instance.GetIndex(newIndex, materialsList);
            obj.name = "item_weaponMaterial_" + newIndex;
            if (newIndex >= materialsList.Count)
            {
                obj.GetComponent<PanelItemInfo>().RemoveItemInfo();
            }
            else
            {
                int itemRealId = materialsList[newIndex];
                int itemProtocolId = int.Parse(itemRealId.ToString().Substring(0, 4));
                obj.GetComponent<PanelItemInfo>().SetItemInfo(itemRealId, 1);
                // Material cells track two highlights, chooseKuang for curChooseItem and
                // chooseAddMaterialobj for ClickAddMaterilId. Both are shown or hidden on every
                // rebind so stale frames do not follow recycled cells.
                if (obj.GetComponent<PanelItemInfo>().itemRealID == curChooseItem)
                {
                    chooseKuang.SetActive(true);
                    LuaManager._instance.CallMethodLua("SetFirstChooseParent", "panelBagKB", new object[] { obj, chooseKuang });
                }
                else
                {
                    LuaManager._instance.CallMethodLua("HideFirstChooseParent", "panelBagKB", new object[] { obj, chooseKuang });
                }
                if (obj.GetComponent<PanelItemInfo>().itemRealID == ClickAddMaterilId)
                {
                    chooseAddMaterialobj.SetActive(true);
                    LuaManager._instance.CallMethodLua("SetSecondChooseParent", "panelBagKB", new object[] { obj, chooseAddMaterialobj });
                }
                else
                {
                    LuaManager._instance.CallMethodLua("HideSecondChooseParent", "panelBagKB", new object[] { obj, chooseAddMaterialobj });
                }
            }
        }
    }

    /// <summary>
    /// There is a single icon object, so it moves to the latest cell passed in. The position (133,
    /// 62) and half scale are in that cell's local space.
    /// </summary>
    public void SetCurEquipIcon(GameObject obj)
    {
        curEquipIcon.transform.parent = obj.transform;
        curEquipIcon.transform.localPosition = new Vector3(133, 62, 0);
        curEquipIcon.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        curEquipIcon.SetActive(true);
    }
    void OnDestroy()
    {
        typeForBag[0].GetComponent<UIWrapContent>().onInitializeItem -= itemInitialize;
    }
    /// <summary>
    /// While the panel exists, every frame sets timeScale to 0 and blur radius to 5; CloseBag
    /// restores both. TabBagType runs before the page state is applied below, so a switch it makes
    /// shows in the same frame.
    /// </summary>
    void Update()
    {
        Time.timeScale = 0;
        Camera.main.GetComponent<CameraEffect>().blurRadius = 5;

        TabBagType();
        panelJoystick.instance.isShowSprite(false);
        panelFight.instance.SPTip.SetActive(false);

        // The front page gets the active scroll view and the opposite mask. The two title labels
        // swap their language-table texts between page 1 and page 2.
        if (curBagType == 1)
        {
            scrollView.GetComponent<UIScrollView>().enabled = true;
            scrollView2.GetComponent<UIScrollView>().enabled = false;
            equipMengban.gameObject.SetActive(false);
            itemMengban.gameObject.SetActive(true);
            bagTypeName.text = ProtoManager.instance.ProtoLanguageKBMgrTabel.get(40444).character;
            bagTypeNameDown.text = ProtoManager.instance.ProtoLanguageKBMgrTabel.get(40892).character;
        }
        else
        {
            scrollView2.GetComponent<UIScrollView>().enabled = true;
            scrollView.GetComponent<UIScrollView>().enabled = false;
            equipMengban.gameObject.SetActive(true);
            itemMengban.gameObject.SetActive(false);
            bagTypeName.text = ProtoManager.instance.ProtoLanguageKBMgrTabel.get(40892).character;
            bagTypeNameDown.text = ProtoManager.instance.ProtoLanguageKBMgrTabel.get(40444).character;
        }
        // The model frame's rotation tween is off for result types 1, 2 and 6 and on for all
        // others.
        if (panelFight.instance.showResultsType == 2 || panelFight.instance.showResultsType == 6 || panelFight.instance.showResultsType == 1)
        {
            itemPlace.GetComponent<TweenRotation>().enabled = false;
        }
        else
        {
            itemPlace.GetComponent<TweenRotation>().enabled = true;
        }
    }
    /// <summary>
    /// Each frame, turns the mouse button state into swipe handling. Press: remember where and
    /// when, and flag the drag if it starts on a cell of the front page. Hold: ignore the first 5
    /// px, classify the direction once, and switch pages when the drag passes 20 px horizontally.
    /// Release: possibly snap back or flick, then clear progress.
    /// </summary>
    public void TabBagType()
    {
        if (Input.GetMouseButtonDown(0))
        {
            startPosition = Input.mousePosition;
            startTime = Time.time;
            // Only the front page's scroll view is tested, so a press on the page behind never
            // starts a swipe.
            if (curBagType == 1)
            {
                // A press that lands outside every NGUI collider leaves hoveredObject null and
                // starts no swipe. Only grandchildren
                // of the active scroll view start a swipe.
                if (UICamera.hoveredObject != null && UICamera.hoveredObject.transform.parent != null && UICamera.hoveredObject.transform.parent.parent != null)
                {
                    if (UICamera.hoveredObject.transform.parent.parent.Equals(scrollView.transform))
                    {
                        isOnScrollView = true;
                    }
                }
               
            }
            else
            {

                if (UICamera.hoveredObject != null && UICamera.hoveredObject.transform.parent != null && UICamera.hoveredObject.transform.parent.parent != null)
                {
                    if (UICamera.hoveredObject.transform.parent.parent.Equals(scrollView2.transform))
                    {
                        isOnScrollView2 = true;
                    }
                }
            }
            
            
        }
        if (Input.GetMouseButton(0))
        {
            if (isOnScrollView || isOnScrollView2)
            {
                //最小不触发
                if (Mathf.Abs(startPosition.x - Input.mousePosition.x) < 5)
                    return;
                //可以滑动
                if (isfirstPos)
                {                    
                    firstPos = Input.mousePosition;
                    isfirstPos = false;
                    // The absolute cosine between the drag and the horizontal axis; above 0.85
                    // means within about 32° of horizontal. A drag of (10, 3) gives 0.96: it
                    // counts as a swipe, and scrollView is disabled so it does not scroll too. A
                    // drag of (6, 8) gives 0.6: both flags clear and the scroll view keeps
                    // scrolling.
                    Vector3 dir1 = startPosition - firstPos;
                    float dot1 = Mathf.Abs(Vector3.Dot(dir1.normalized, Vector3.left));
                    if (dot1 > 0.85f)
                    {
                        scrollView.GetComponent<UIScrollView>().enabled = false;
                    }
                    else
                    {
                        scrollView.GetComponent<UIScrollView>().enabled = true;
                        isOnScrollView = false;
                        isOnScrollView2 = false;
                    }
                }
                // Past 20 px with a flag still set, tweenType goes up by one and PlayBagAni runs.
                // PlayBagAni clears the flag of the page being left, e.g. on page 1 tweenType goes
                // 0 → 1 (odd), page 2 comes forward and isOnScrollView goes false, so later frames
                // of the same drag stop at the check above.
                if (Mathf.Abs(startPosition.x - Input.mousePosition.x) > 20)
                {
                    if (isOnScrollView || isOnScrollView2)
                    {
                        tweenType++;
                        PlayBagAni(tweenType);
                    }
                }
                // Holds shorter than 10 seconds of scaled time since the press return here. The
                // frame-by-frame sampling below runs only for longer holds.
                if (Time.time - startTime < 10f)
                    return;
                if (isOnScrollView)
                {
                    Debug.LogWarning("这里是precent的值---" + precent);
                    Debug.LogWarning(Input.mousePosition + "鼠标点击移动坐标------------------" + startPosition);
                    // Movement since the previous frame. Its sign against left or right decides
                    // whether progress rises or falls.
                    Vector3 dir = Input.mousePosition - lastpoint;
                    Vector3 normaldir = Vector3.Normalize(dir);
                    // cos夹角 左滑
				    if (Vector3.Dot(normaldir, Vector3.left)>0)
                    {
                        //容器移动
                        precent += Time.deltaTime * 2f * dir.magnitude * 0.1f;
				    }
                    else if(Vector3.Dot(normaldir,Vector3.right)>0)
                    {
                        // Progress changes by deltaTime × 2 × 0.1 × pixels moved, e.g. 30 px in a
                        // 0.02 s frame moves it by 0.12: up when moving left, down when moving
                        // right.
                        precent -= Time.deltaTime * 2f * dir.magnitude * 0.1f;
                    }
                    Debug.LogWarning("这里是precent的值---"+precent);
                    // Up to 0.6 the tweens follow the finger. Beyond 0.6 they snap to the end pose
                    // and page 2 is committed with the same depths as PlayBagAni's forward branch,
                    // but tweenType is not changed.
                    precent = Mathf.Clamp(precent, 0, 1);
                    if (precent <= 0.6f)
                    {
                        tweenPosition.Sample(precent, true);
                        rightPositon.Sample(precent, true);
                        tweenAlpha.Sample(precent, true);
                        rightAlpha.Sample(precent, true);
                    }
                    else
                    {
                        tweenPosition.Sample(1, true);
                        rightPositon.Sample(1, true);
                        tweenAlpha.Sample(1, true);
                        rightAlpha.Sample(1, true);
                        // The container in front gets the higher sprite depth (38 over 33) and its
                        // panel the higher panel depth (35 over 30), so it draws on top.
                        typeForBag[0].GetComponent<UISprite>().depth = 33;
                        typeForBag[1].GetComponent<UISprite>().depth = 38;
                        scrollView.GetComponent<UIPanel>().depth = 30;
                        scrollView2.GetComponent<UIPanel>().depth = 35;
                        scrollView.GetComponent<UIScrollView>().enabled = false;
                        isOnScrollView = false;
                        curBagType = 2;
                    }
                    lastpoint = Input.mousePosition;
                }
                // Mirror of the branch above for page 2. Leftward movement lowers turnPrecent and
                // rightward movement raises it, and the tweens are sampled at 1 - turnPrecent, so
                // 0 progress is the page-2 pose.
                if (isOnScrollView2)
                {
                        Debug.LogWarning("这里是turnPrecent的值---" + turnPrecent);
                    Debug.LogWarning(Input.mousePosition + "鼠标点击移动坐标------------------" + startPosition);
                    Vector3 dir = Input.mousePosition - lastpoint;
                    Vector3 normaldir = Vector3.Normalize(dir);
                    // cos夹角 左滑
                    if (Vector3.Dot(normaldir, Vector3.left) > 0)
                    {
                        //容器移动
                        turnPrecent -= Time.deltaTime * 2f * dir.magnitude * 0.1f;
                    }
                    else if (Vector3.Dot(normaldir, Vector3.right) > 0)
                    {
                        turnPrecent += Time.deltaTime * 2f * dir.magnitude * 0.1f;
                    }
                    Debug.LogWarning("这里是turnPrecent的值---" + turnPrecent);
                    turnPrecent = Mathf.Clamp(turnPrecent, 0, 1);
                    // E.g. turnPrecent 0.5 samples 0.5. At 0.7 the sample would be 0.3, below 0.4,
                    // so the tweens snap to 0 and page 1 is committed.
                    if (1 - turnPrecent >= 0.4f)
                    {
                        tweenPosition.Sample(1 - turnPrecent, true);
                        rightPositon.Sample(1 - turnPrecent, true);
                        tweenAlpha.Sample(1 - turnPrecent, true);
                        rightAlpha.Sample(1 - turnPrecent, true);
                    }
                    else
                    {
                        tweenPosition.Sample(0, true);
                        rightPositon.Sample(0, true);
                        tweenAlpha.Sample(0, true);
                        rightAlpha.Sample(0, true);
                        typeForBag[0].GetComponent<UISprite>().depth = 38;
                        typeForBag[1].GetComponent<UISprite>().depth = 33;
                        scrollView.GetComponent<UIPanel>().depth = 35;
                        scrollView2.GetComponent<UIPanel>().depth = 30;
                        scrollView2.GetComponent<UIScrollView>().enabled = false;
                        isOnScrollView2 = false;
                        curBagType = 1;
                    }
                    lastpoint = Input.mousePosition;
                }
            }

        }
            if (Input.GetMouseButtonUp(0))
            {
                // Re-arms the direction check for the next press.
                isfirstPos = true;
                endPosition = Input.mousePosition;
                float time = Time.time - startTime;
                // The snap-back and flick checks below run only when both flags are still set at
                // release. Otherwise only the progress reset at the end happens.
                if (isOnScrollView2 && isOnScrollView)
                {
                    if (isOnScrollView)
                    {
                        // A partial drag (0 < precent ≤ 0.6) starts Reset, stopping any earlier
                        // run, to animate back toward the start pose.
                        if (precent <= 0.6f && precent > 0.0f)
                        {
                            if (reset != null)
                            {
                                StopCoroutine(reset);
                            }
                            reset = StartCoroutine(Reset());
                        }
                        
                        isOnScrollView = false;
                        scrollView.GetComponent<UIScrollView>().enabled = true;
                    }
                    if (isOnScrollView2)
                    {
                        if (1 - turnPrecent >= 0.4f && 1 - turnPrecent < 1)
                        {
                            if (reset != null)
                            {
                                StopCoroutine(reset);
                            }
                            reset = StartCoroutine(Reset());
                        }
                        isOnScrollView2 = false;
                        scrollView2.GetComponent<UIScrollView>().enabled = true;
                    }
                    // A flick, under 8 seconds and more than 10 px, switches pages the same way
                    // the 20 px threshold does.
                    if (time < 8f&&Mathf.Abs(startPosition.x - endPosition.x) > 10)
                    {
                        tweenType++;
                        PlayBagAni(tweenType);
                    }
                }
                // StartCoroutine runs Reset up to its first yield before these lines. On page 1,
                // Reset's next frame therefore sees precent 0, leaves its loop and samples 0. On
                // page 2 its loop climbs turnPrecent from this 0 toward 1.
                turnPrecent = 0;
                precent = 0;
            }
        

    }

    /// <summary>
    /// Button entry point: each call flips to the other page by bumping the parity counter.
    /// </summary>
    public void ChangeBagType()
    {
        tweenType++;
        PlayBagAni(tweenType);
    }
    /// <summary>
    /// Plays the switch sound, then moves all six tweens together and swaps depths and scroll
    /// views. For a negative type, C# gives -1 for type % 2, so neither branch runs and only the
    /// sound plays.
    /// </summary>
    public void PlayBagAni(int type)
    {
        Singleton<AudioManager>.instance.PlayShort("Audio_Bag_Change");
        if (type % 2 == 1)
        {
            tweenPosition.PlayForward();
            rightPositon.PlayForward();
            tweenAlpha.PlayForward();
            rightAlpha.PlayForward();
            tweenScale.PlayForward();
            rightScale.PlayForward();
            // Page 2 goes in front: its container and panel get the higher depths, and the left
            // scroll view is disabled so it cannot catch drags.
            typeForBag[0].GetComponent<UISprite>().depth = 33;
            typeForBag[1].GetComponent<UISprite>().depth = 38;
            scrollView.GetComponent<UIPanel>().depth = 30;
            scrollView2.GetComponent<UIPanel>().depth = 35;
            scrollView.GetComponent<UIScrollView>().enabled = false;
            curBagType = 2;
            isOnScrollView = false;
        }
        else if (type % 2 == 0)
        {
            tweenPosition.PlayReverse();
            rightPositon.PlayReverse();
            tweenAlpha.PlayReverse();
            rightAlpha.PlayReverse();
            tweenScale.PlayReverse();
            rightScale.PlayReverse();
            typeForBag[0].GetComponent<UISprite>().depth = 38;
            typeForBag[1].GetComponent<UISprite>().depth = 33;
            scrollView.GetComponent<UIPanel>().depth = 35;
            scrollView2.GetComponent<UIPanel>().depth = 30;
            scrollView2.GetComponent<UIScrollView>().enabled = false;
            curBagType = 1;
            isOnScrollView2 = false;
        }
    }
    /// <summary>
    /// Animates progress toward its resting value at 2 units per second of deltaTime, sampling the
    /// four position and alpha tweens each frame. E.g. from 0.5 on page 1 it takes about 0.25 s.
    /// Scale tweens are not sampled here.
    /// </summary>
    IEnumerator Reset()
    {
        if (curBagType == 1)
        {
            while (precent > 0)
            {
                precent -= Time.deltaTime * 2;
                tweenPosition.Sample(precent, true);
                rightPositon.Sample(precent, true);
                tweenAlpha.Sample(precent, true);
                rightAlpha.Sample(precent, true);
                yield return 0;
            }
            // The loop can overshoot, e.g. 0.03 - 0.04 → -0.01, so the value is set to exactly 0
            // and sampled once more.
            precent = 0;
            tweenPosition.Sample(precent, true);
            rightPositon.Sample(precent, true);
            tweenAlpha.Sample(precent, true);
            rightAlpha.Sample(precent, true);
        }
        else
        {
            while (turnPrecent < 1)
            {
                turnPrecent += Time.deltaTime * 2;
                tweenPosition.Sample(turnPrecent, true);
                rightPositon.Sample(turnPrecent, true);
                tweenAlpha.Sample(turnPrecent, true);
                rightAlpha.Sample(turnPrecent, true);
                yield return 0;
            }
            // Same overshoot guard on the page-2 path, pinning turnPrecent at exactly 1.
            turnPrecent = 1;
            tweenPosition.Sample(turnPrecent, true);
            rightPositon.Sample(turnPrecent, true);
            tweenAlpha.Sample(turnPrecent, true);
            rightAlpha.Sample(turnPrecent, true);
        }

    }
    //滑动到背包一
    public void ShowBagTypeOne()
    {
        // Shows the bottom area and item-store button with its background, hides the type-2 block
        // and centres the model frame. ShowBagTypeThr applies the same layout.
        anchorBottom.SetActive(true);
        itemStore.SetActive(true);
        itemStoreBG.SetActive(true);
        anchorType2.SetActive(false);
        itemPlace.transform.localPosition = new Vector3(0, 0, 0);
    }
    //滑动到背包二
    public void ShowBagTypeTwo()
    {
        // The reverse of the type-one layout. The type-2 use button appears only when the current
        // result type is 3.
        anchorBottom.SetActive(false);
        itemStore.SetActive(false);
        itemStoreBG.SetActive(false);
        anchorType2.SetActive(true);
        itemPlace.transform.localPosition = Vector3.zero;

        if (panelFight.instance.showResultsType == 3)
        {
            type2UseBtn.SetActive(true);
        }
        else
        {
            type2UseBtn.SetActive(false);
        }
        
    }
    public void ShowBagTypeThr()
    {
        anchorBottom.SetActive(true);
        itemStore.SetActive(true);
        itemStoreBG.SetActive(true);
        anchorType2.SetActive(false);
        itemPlace.transform.localPosition = new Vector3(0, 0, 0);
    }
    //一类转二类,添加
    public void OneTurnToTwo(int addId)
    {
        // The id is stored on panelFight because RefreshBagData reads it from there. The branch
        // taken follows the current showResultsType, not addId's own type.
        panelFight.instance.curSurveyItemId = addId;
        RefreshBagData(true);
    }
    /// <summary>
    /// 更新背包列表
    /// </summary>
    /// <param name="isAdd">true-->add(Tips Uses) false-->remove(Uses)</param>
    public void RefreshBagData(bool isAdd)
    {
        // Result type 3 works on the equipment lists (weaponIdList, curLevelEquipList); any other
        // type works on the item lists (weaponIdList2, curLevelItemList). Adding creates a unique
        // instance id, a BagItemInfo record and a selection. Removing drops curChooseItem and then
        // empties its cells through RefreshBag.
        if (panelFight.instance.showResultsType == 3)
        {
            //装备逻辑
            if (isAdd)
            {
                int protoId = int.Parse(panelFight.instance.curSurveyItemId.ToString().Substring(0, 4));
                ProtoitemMessage itemMsg = ProtoManager.instance.ProtoItemMessageMgr.get(protoId);
                // Duplicates get a new instance id. E.g. if 1003 is already in the list and
                // FindCountInList returns 2, the id becomes 10030002; a count of 0 resets it to
                // the bare proto id. The first four digits stay the proto id either way.
                if (panelFight.instance.weaponIdList.Contains(panelFight.instance.curSurveyItemId))
                {
                    int findCount = BagManager.instance.FindCountInList(panelFight.instance.curSurveyItemId, panelFight.instance.weaponIdList);
                    if (findCount == 0)
                    {
                        panelFight.instance.curSurveyItemId = protoId;
                    }
                    else
                    {
                        panelFight.instance.curSurveyItemId = panelFight.instance.curSurveyItemId * 10000 + findCount;
                    }
                }
                panelFight.instance.weaponIdList.Add(panelFight.instance.curSurveyItemId);
                panelFight.instance.curLevelEquipList.Add(panelFight.instance.curSurveyItemId);
                // Records start with the proto's useTime. Equipment (type 3) gets an extra use
                // time from BagManager and everything else gets 0.
                BagItemInfo itemInfo = BagManager.instance.AddBagItemInfo(panelFight.instance.curSurveyItemId, itemMsg.useTime);
                if (itemMsg.itemType == 3)
                {
                    itemInfo.additionUseTime = BagManager.instance.AddEquipAdditionUseTime();
                }
                else
                {
                    itemInfo.additionUseTime = 0;
                }
                // Dictionary.Add throws if the id is already a key, so the id must be new here.
                // The item branch below checks ContainsKey first instead.
                panelFight.instance.equipInfoList.Add(panelFight.instance.curSurveyItemId, itemInfo);
                Debug.LogWarning("添加武器-----" + panelFight.instance.equipInfoList[panelFight.instance.curSurveyItemId].additionUseTime);

                curChooseItem = panelFight.instance.curSurveyItemId;
                // Only in scene 90101 is the new record also sent to DataManager, with mode 1.
                if (SceneManager.instance.currentSceneId == 90101)
                {
                    BagItemInfo itemTrialInfo = BagManager.instance.AddBagItemInfo(panelFight.instance.curSurveyItemId, itemMsg.useTime);
                    itemTrialInfo.additionUseTime = BagManager.instance.AddEquipAdditionUseTime();
                    DataManager.instance.SetEquipInfoList(panelFight.instance.curSurveyItemId, itemTrialInfo, 1);
                }
            }
            else
            {
                if (panelFight.instance.weaponIdList.Contains(curChooseItem))
                {
                    panelFight.instance.weaponIdList.Remove(curChooseItem);
                    // Ids picked up in this level exist only locally and are simply dropped. Older
                    // ones are reported to DataManager as a zero-useTime record with mode 3.
                    if (panelFight.instance.curLevelEquipList.Contains(curChooseItem))
                    {
                        panelFight.instance.curLevelEquipList.Remove(curChooseItem);
                    }
                    else
                    {
                        BagItemInfo itemInfo = BagManager.instance.AddBagItemInfo(curChooseItem, 0);
                        DataManager.instance.SetEquipInfoList(curChooseItem, itemInfo, 3);
                    }
                    panelFight.instance.equipInfoList.Remove(curChooseItem);
                    RefreshBag();
                }
            }
        }
        else
        {//材料逻辑
            if (isAdd)
            {
                int protoId = int.Parse(panelFight.instance.curSurveyItemId.ToString().Substring(0, 4));
                ProtoitemMessage itemMsg = ProtoManager.instance.ProtoItemMessageMgr.get(protoId);
                // Type-1 items take the separate branch below; all other types are de-duplicated
                // and appended like equipment.
                if (itemMsg.itemType != 1)
                {
                    //在添加的时候如何叠加，叠加值在PlayerAnimController.instance.bagSupportWeight中
                    if (panelFight.instance.weaponIdList2.Contains(panelFight.instance.curSurveyItemId))
                    {
                        int findCount = BagManager.instance.FindCountInList(panelFight.instance.curSurveyItemId, panelFight.instance.weaponIdList2);
                        if (findCount == 0)
                        {
                            panelFight.instance.curSurveyItemId = protoId;
                        }
                        else
                        {
                            panelFight.instance.curSurveyItemId = panelFight.instance.curSurveyItemId * 10000 + findCount;
                        }
                    }
                    //创造出新的实例Id。当前道具
                    panelFight.instance.weaponIdList2.Add(panelFight.instance.curSurveyItemId);
                    panelFight.instance.curLevelItemList.Add(panelFight.instance.curSurveyItemId);

                    // Item records start with useTime 1, and an existing record for the same id is
                    // kept rather than replaced.
                    BagItemInfo itemInfo = BagManager.instance.AddBagItemInfo(panelFight.instance.curSurveyItemId, 1);
                    if (!panelFight.instance.equipInfoList.ContainsKey(panelFight.instance.curSurveyItemId))
                    {
                        panelFight.instance.equipInfoList.Add(panelFight.instance.curSurveyItemId, itemInfo);
                    }
                    if (SceneManager.instance.currentSceneId == 90101)
                    {
                        BagItemInfo itemTrialInfo = BagManager.instance.AddBagItemInfo(panelFight.instance.curSurveyItemId, itemMsg.useTime);
                        DataManager.instance.SetEquipInfoList(panelFight.instance.curSurveyItemId, itemTrialInfo, 1);
                    }
                }
                else
                {
                    // For type 1, the first pickup adds the id and stores Gold as an int under the
                    // fixed key 1001. Later pickups store xingKuangCount under the item's own id,
                    // while the DataManager call still uses key 1001 with mode 2.
                    if (!panelFight.instance.weaponIdList2.Contains(panelFight.instance.curSurveyItemId))
                    {
                        panelFight.instance.weaponIdList2.Add(panelFight.instance.curSurveyItemId);
                        BagItemInfo itemInfo = BagManager.instance.AddBagItemInfo(1001, System.Convert.ToInt32(ioo.dataManager.Gold));
                        panelFight.instance.equipInfoList[1001] = itemInfo;
                        DataManager.instance.SetEquipInfoList(1001, itemInfo, 1);
                    }
                    else
                    {
                        BagItemInfo itemInfo = BagManager.instance.AddBagItemInfo(panelFight.instance.curSurveyItemId, panelFight.instance.xingKuangCount);
                        panelFight.instance.equipInfoList[panelFight.instance.curSurveyItemId] = itemInfo;
                        DataManager.instance.SetEquipInfoList(1001, itemInfo, 2);
                    }

                }
                curChooseItem = panelFight.instance.curSurveyItemId;
                // Picking up a type-5 item also triggers panelFight's white effect.
                if (itemMsg.itemType == 5)
                {
                    panelFight.instance.ShowWhiteEffect();
                }
            }
            else
            {
                if (panelFight.instance.weaponIdList2.Contains(curChooseItem))
                {
                    // The record is removed before the level check, so both paths below leave
                    // equipInfoList without this id.
                    panelFight.instance.weaponIdList2.Remove(curChooseItem);
                    panelFight.instance.equipInfoList.Remove(curChooseItem);
                    if (panelFight.instance.curLevelItemList.Contains(curChooseItem))
                    {
                        panelFight.instance.curLevelItemList.Remove(curChooseItem);
                    }
                    else
                    {
                        BagItemInfo itemInfo = BagManager.instance.AddBagItemInfo(curChooseItem, 0);
                        DataManager.instance.SetEquipInfoList(curChooseItem, itemInfo, 3);
                    }
                    RefreshBag();
                }
            }
        }
    }
    /// <summary>
    /// Empties every page cell whose itemRealID equals curChooseItem, skipping null entries of
    /// typeForBag. The material container and the id lists are not touched.
    /// </summary>
    public void RefreshBag()
    {
        for (int j = 0; j < typeForBag.Count; j++)
        {
            if (typeForBag[j])
            {
                for (int i = 0; i < typeForBag[j].transform.childCount; i++)
                {
                    GameObject item = typeForBag[j].transform.GetChild(i).gameObject;
                    PanelItemInfo itemInfo = item.GetComponent<PanelItemInfo>();
                    if (itemInfo.itemRealID == curChooseItem)
                    {
                        itemInfo.RemoveItemInfo();
                    }
                }
            }
        }
    }
    //关闭背包
    public void CloseBag()
    {
        // Undoes what Awake hid. Survey objects come back, and the survey buttons return according
        // to panelFight's flags.
        if (panelFight.instance.surveyObj)
        {
            panelFight.instance.surveyObj.SetActive(true);
        }
        if (panelFight.instance.survey_Effect)
        {
            panelFight.instance.survey_Effect.SetActive(true);
        }
        // When the survey button was used, the skill variant reappears if it was the one clicked;
        // otherwise the plain button is repositioned with SetSurveyBtnPos(1).
        if (panelFight.instance.isOnClickSurveyBtn)
        {
            if (panelFight.instance.isOnClickSurveyBtnWithSkill)
            {
                panelFight.instance.surveyBtnWithSkill.SetActive(true);
            }
            else
            {
                panelFight.instance.SetSurveyBtnPos(1);
            }
        }
        if (panelFight.instance.isCloseBagShowTaskBtn)
        {
            panelFight.instance.ShowTaskBtn();
        }
        panelFight.instance.isShowItem = false;
        panelFight.instance.isOnClickDieSurveyBtn = false;
        panelJoystick.instance.gameObject.SetActive(true);
        panelJoystick.instance.openBagBtn.SetActive(true);
        panelJoystick.instance.SetTouchSpriteState(false);
        // Only scene 90101 pushes accumulated DataManager changes to the server on close.
        if (SceneManager.instance.currentSceneId == 90101)
        {
            DataManager.instance.ClentToServer();
        }
        // Blur and time scale are restored before the panel is destroyed. Update would set
        // timeScale back to 0 every frame while the panel lived.
        Camera.main.GetComponent<CameraEffect>().blurRadius = 0;
        Time.timeScale = 1;
        Singleton<UIManager>.instance.DestroyUIPanel("panelBagKB");
        if (panelFight.instance.isOnClickStoryBtn)
        {
            panelFight.instance.ShowStoryBtn.SetActive(true);
        }
        else
        {
            panelFight.instance.ShowStoryBtn.SetActive(false);
        }
    }
    //使用
    public void CheakItem(int curSurveyId)
    {
        // Stores the item's type in showResultsType and closes the bag panel, then opens a
        // follow-up view. Proto 1002 opens the skill book or skill panel; any other proto opens
        // Tips, set up from itemDescribe[0] and the item id.
        int protoId = int.Parse(curSurveyId.ToString().Substring(0, 4));
        ProtoitemMessage itemMsg = ProtoManager.instance.ProtoItemMessageMgr.get(protoId);
        panelFight.instance.showResultsType = itemMsg.itemType;
        Singleton<UIManager>.instance.DestroyUIPanel("panelBagKB");
        panelFight.instance.curSurveyItemId = curSurveyId;
        if (protoId == 1002)  //技能书那样的部分
        {
            // Role type 2 gets its own skill-book panel; other roles open the fight skill panel
            // with isItemOpenSkill set.
            if (UnitManager.instance.roleTypeId == 2)
            {
                Singleton<UIManager>.instance.showUIPanel("panelSkillBookKB", 4, 11);
            }
            else
            {
                ioo.uiManager._panelFight.isItemOpenSkill = true;
                panelFight.instance.OpenSkillPanel(null);
            }
        }
        else //普通道具的情况
        {
            Singleton<UIManager>.instance.showUIPanel("Tips", 3, 9);
            // The first itemDescribe entry selects the Tips label text; an empty array would throw
            // here.
            int type = itemMsg.itemDescribe[0];
            Singleton<TipsModelController>.instance.SetLabelText(type, true, string.Empty);
            Singleton<TipsModelController>.instance.SetModelControll(curSurveyId);
        }
    } 
    public void UseSurveyItem(int curSurveyId)
    {
        int protoId = int.Parse(curSurveyId.ToString().Substring(0, 4));
        ProtoitemMessage itemMsg = ProtoManager.instance.ProtoItemMessageMgr.get(protoId);
        // showResultsType is set first because DisboardCurEquip and RefreshBagData branch on it.
        // Type 3 makes DisboardCurEquip clear the hand, and a consumable makes RefreshBagData use
        // the item lists.
        panelFight.instance.showResultsType = itemMsg.itemType;
        if (panelFight.instance.showResultsType == 3)
        {
            //装备 
            DisboardCurEquip();
            panelFight.instance.curEquipID = curSurveyId;
            PlayerAnimController.instance.SetItemInPlayerHand(protoId, curSurveyId, itemMsg);
        }
        else if (panelFight.instance.showResultsType == 2 || panelFight.instance.showResultsType == 6 || panelFight.instance.showResultsType == 1)
        {
            //tips
            CheakItem(curSurveyId);
        }
        else if (panelFight.instance.showResultsType == 8)//佣兵服装
        {
            // The new cloth's record gets useTime 0 and is sent with mode 2, after the player mesh
            // is swapped.
            PlayerAnimController.instance.ChangePlayerMeshRander(curSurveyId);
            BagItemInfo itemInfo = BagManager.instance.AddBagItemInfo(curSurveyId, 0);
            panelFight.instance.equipInfoList[curSurveyId] = itemInfo;
            DataManager.instance.SetEquipInfoList(curSurveyId, itemInfo, 2);
            // Ids 0, 8001 and 8002 mean no previous cloth to return. Any other previous cloth is written
            // back with useTime 1.
            if (UnitManager.instance.curClothId != 0 && UnitManager.instance.curClothId != 8001 && UnitManager.instance.curClothId != 8002)
            {
                BagItemInfo itemInfo2 = BagManager.instance.AddBagItemInfo(UnitManager.instance.curClothId, 1);
                panelFight.instance.equipInfoList[UnitManager.instance.curClothId] = itemInfo2;
                DataManager.instance.SetEquipInfoList(UnitManager.instance.curClothId, itemInfo2, 2);
            }
            // Updated only after the previous cloth has been written back, since that step reads
            // the old value.
            UnitManager.instance.curClothId = curSurveyId;

            UnitManager.instance._mainPlayer.GetComponent<Player>().ChangClothEffect(1);
        }
        else//道具
        {
            // Removes curChooseItem, not curSurveyId, so this path expects the selected item to be
            // the one being used. Proto 4001 is also placed in the hand and consumed through
            // UseMechice.
            RefreshBagData(false);
            if (protoId == 4001)
            {
                PlayerAnimController.instance.SetItemInPlayerHand(protoId, curSurveyId, itemMsg);
                PlayerAnimController.instance.UseMechice(protoId, curSurveyId);
            }
            curChooseItem = 0;
        }
    }
    public void DisboardCurEquip(bool changeWeapon = true)
    {
        // Nothing happens when no weapon is equipped (0) or the id is 1, which the inline comment
        // calls the bare-hand state.
        if (panelFight.instance.curEquipID == 0 || panelFight.instance.curEquipID == 1)//后一个是素手状态
            return;
        int protoId = int.Parse(panelFight.instance.curEquipID.ToString().Substring(0, 4));
        if (protoId == 1 || protoId == 0)
            return;
        ProtoitemMessage itemMsg = ProtoManager.instance.ProtoItemMessageMgr.get(protoId);

        // Only runs for result type 3. It hides the equip icon, then finds the player's mount
        // transform named by the proto's positionName_player among all descendants, including
        // inactive ones. curEquipID is left for the caller to change.
        if (panelFight.instance.showResultsType == 3)
        {
            if (curEquipIcon)
            {
                curEquipIcon.SetActive(false);
            }

            // Needs an object tagged Player; FindGameObjectWithTag returns null otherwise, and the
            // next line would then throw.
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            Transform[] child = player.GetComponentsInChildren<Transform>(true);
            Transform hand = null;
            for (int i = 0; i < child.Length; i++)
            {
                if (child[i].name == itemMsg.positionName_player)
                {
                    hand = child[i];
                    break;
                }
            }
            if (hand)
            {
                // changeWeapon false keeps the current weapon animation set and only removes the
                // model under the mount.
                if (changeWeapon)
                {
                    Singleton<UnitManager>.instance._mainPlayer.ChangeWeapon(3000, 3000, 1000, 1000);//显示素手
                }
                foreach (Transform _human in hand)
                {
                    // Unity's Destroy takes effect at the end of the frame, so destroying children
                    // while iterating the mount is fine.
                    Destroy(_human.gameObject);
                }
            }
            else
            {
                Debug.LogWarning("没找到 P_R_hand");
            }
        }
    }
    /// <summary>
    /// 丢弃道具
    /// </summary>
    public void ThrowBagItem(bool changeWeapon = true)
    {
        // Uses the selected item's proto to find the mount, so curChooseItem must be a real id; 0
        // makes Substring throw. Lists, records and weight are not changed here.
        int protoId = int.Parse(curChooseItem.ToString().Substring(0, 4));
        ProtoitemMessage itemMsg = ProtoManager.instance.ProtoItemMessageMgr.get(protoId);
        if (panelFight.instance.showResultsType == 3)
        {
            //装备 
            panelFight.instance.curEquipID = 0;
            if (curEquipIcon)
            {
                curEquipIcon.SetActive(false);
            }

            GameObject player = GameObject.FindGameObjectWithTag("Player");
            Transform[] child = player.GetComponentsInChildren<Transform>(true);
            Transform hand = null;
            for (int i = 0; i < child.Length; i++)
            {
                if (child[i].name == itemMsg.positionName_player)
                {
                    hand = child[i];
                    break;
                }
            }
            if (hand)
            {
                if (changeWeapon)
                {
                    Singleton<UnitManager>.instance._mainPlayer.ChangeWeapon(3000, 3000, 1000, 1000);//显示素手
                }
                foreach (Transform _human in hand)
                {
                    Destroy(_human.gameObject);
                }
            }
            else
            {
                Debug.LogWarning("没找到 P_R_hand");
            }
        }
    }
    private void OnPress(GameObject go, bool state)
    {
        // Each hooked button needs a child named Choose; without one this line throws.
        GameObject choose = go.transform.FindChild("Choose").gameObject;
        choose.SetActive(state);
    }
    #region 自定义方法
    /// <summary>
    /// 改变背包能承受的重量
    /// </summary>
    /// <param name="isThrow">true->添加 false->丢弃</param>
    /// <param name="itemID"></param>
    /// <returns>true->可以丢弃或添加 false->超过最大承受重量</returns>
    public bool ChangeBagWeight(bool isThrow, int itemID)
    {
        // Id 0 is refused before any lookup and weight stays as it was.
        if (itemID == 0)
        {
            return false;
        }
        bool canThrow = false;//是否可以删除了
        int itemProtoId = int.Parse(itemID.ToString().Substring(0, 4));
        ProtoitemMessage itemMsg = ProtoManager.instance.ProtoItemMessageMgr.get(itemProtoId);
        // The parameter is named isThrow, but true means adding: the item is accepted only if it
        // fits under GetAllBagWeight. E.g. weight 5 with 18 carried and a limit of 20 gives 23, so
        // false is returned and nothing changes. Removal always succeeds and subtracts.
        if (isThrow)//添加道具
        {
            if (itemMsg.itemweight + PlayerAnimController.instance.bagSupportWeight <=
                BagManager.instance.GetAllBagWeight())
            {
                canThrow = true;
                PlayerAnimController.instance.bagSupportWeight += itemMsg.itemweight;
            }
        }
        else
        {
            canThrow = true;
            PlayerAnimController.instance.bagSupportWeight -= itemMsg.itemweight;
        }
        // The weight labels are refreshed only while the bag panel exists. This method is also called
        // when the panel is closed.
        if(Singleton<UIManager>.instance.getUIPanelState("panelBagKB"))
        {
            weightLabel.text = PlayerAnimController.instance.bagSupportWeight.ToString();
            weightLabel1.text = BagManager.instance.mostBagWeight.ToString();
        }

        //技能增加的负重显示
        int skillAdditionalBagWeight = BagManager.instance.skill_additional_Weight;
        // Unity's null check skips the bonus label when it no longer exists.
        if (WeightLabel_skill_additional)
        {
            if (skillAdditionalBagWeight != 0)
            {
                WeightLabel_skill_additional.gameObject.SetActive(true);
                WeightLabel_skill_additional.text = "+" + skillAdditionalBagWeight.ToString();
            }
            else
            {
                WeightLabel_skill_additional.gameObject.SetActive(false);
            }
        }
        return canThrow;
    }
    /// <summary>
    /// 检测背包中是否已有该道具
    /// </summary>
    /// <param name="itemID">data</param>
    /// <returns>true->替换 false->直接添加</returns>
    public bool IsAddItem(int itemID)
    {
        // Just forwards to BagManager; per the doc comment, true means replace and false means add
        // directly.
        return BagManager.instance.IsHaveItem(itemID);

    }
    /// <summary>
    /// 获得五行之气
    /// </summary>
    /// <returns>string--.</returns>
    public string GetStarCount(ProtolanguageKB proto, int index = 0)
    {
         // Both parameters are ignored; the result is DataManager's Gold as text.
         return DataManager.instance.Gold.ToString();
       
    }
    /// <summary>
    /// 道具模型位置表现
    /// </summary>
    /// <param name="daoju_1"></param>
    /// <param name="itemMsg"></param>
    public void SetItemModel(GameObject daoju_1, ProtoitemMessage itemMsg)
    {
        // Applies the proto's uniform scale and local position. Rotation takes x and z from the
        // proto with y forced to 0, and the model frame is reset to no rotation; Update may start
        // its rotation tween again.
        float scale = itemMsg.scale_parent;
        daoju_1.gameObject.transform.localScale = new Vector3(scale, scale, scale);
        daoju_1.gameObject.transform.localPosition = itemMsg.positon_parent;
        daoju_1.gameObject.transform.localRotation = Quaternion.Euler(itemMsg.rotation_parent.x, 0, itemMsg.rotation_parent.z);
        itemPlace.transform.localRotation = Quaternion.Euler(Vector3.zero);
    }

    //佣兵解除服装,脱衣服 
    public void TakeOffCloth(int clothID)
    {
        // The removed cloth goes back as a fresh record with useTime 1, sent with mode 2.
        BagItemInfo itemInfo = new BagItemInfo();
        itemInfo.protoID = clothID;
        itemInfo.additionUseTime = 0;
        itemInfo.useTime = 1;
        panelFight.instance.equipInfoList[clothID] = itemInfo;
        DataManager.instance.SetEquipInfoList(clothID, itemInfo, 2);
        UnitManager.instance._mainPlayer.GetComponent<Player>().ChangClothEffect(2);
        // Role type 1 falls back to cloth 8001 and every other role to 8002. UseSurveyItem treats
        // both as having no cloth to return.
        if (UnitManager.instance.roleTypeId == 1)
        {
            PlayerAnimController.instance.ChangePlayerMeshRander(8001);
            UnitManager.instance.curClothId = 8001;
        }
        else
        {
            PlayerAnimController.instance.ChangePlayerMeshRander(8002);
            UnitManager.instance.curClothId = 8002;
        }
    }
    /// <summary>
    /// Combines two items into a third. Both inputs leave their lists by type (9 from the item
    /// list, 3 from the weapon list) and lose their records and weight. The result gets a unique id
    /// and goes into the bag when putInType is 1, or into BagManager's box lists otherwise. Labels
    /// and cells are updated last.
    /// </summary>
    public void CompoisteMaterialRefresh(int firstMaterial, int addMaterial, int compoisteMaterial, int putInType = 1)
    {
        //清除材料列表中东西
        int itemProtoIdFirst = int.Parse(firstMaterial.ToString().Substring(0, 4));
        int itemProtoIdAdd = int.Parse(addMaterial.ToString().Substring(0, 4));
        ProtoitemMessage itemMsgFirst = ProtoManager.instance.ProtoItemMessageMgr.get(itemProtoIdFirst);
        ProtoitemMessage itemMsgAdd = ProtoManager.instance.ProtoItemMessageMgr.get(itemProtoIdAdd);
        //---------------------------------------------------
        //清理本地所要合成的物体
        if (itemMsgFirst.itemType == 9)
        {
            panelFight.instance.weaponIdList2.Remove(firstMaterial);
        }
        if (itemMsgFirst.itemType == 3)
        {
            panelFight.instance.weaponIdList.Remove(firstMaterial);
        }
        if (itemMsgAdd.itemType == 9)
        {
            panelFight.instance.weaponIdList2.Remove(addMaterial);
        }
        if (itemMsgAdd.itemType == 3)
        {
            panelFight.instance.weaponIdList.Remove(addMaterial);
        }
        panelFight.instance.equipInfoList.Remove(firstMaterial);
        panelFight.instance.equipInfoList.Remove(addMaterial);
        //---------------------------------------------------
        int itemProtocolId_firstItem = int.Parse(firstMaterial.ToString().Substring(0, 4));
        ProtoitemMessage itemMsg_firstItem = ProtoManager.instance.ProtoItemMessageMgr.get(itemProtocolId_firstItem);

        int itemProtocolId_addtem = int.Parse(addMaterial.ToString().Substring(0, 4));
        ProtoitemMessage itemMsg_addItem = ProtoManager.instance.ProtoItemMessageMgr.get(itemProtocolId_addtem);

        // E.g. inputs weighing 4 and 3 subtract 7 here. A result of weight 5 is added back only on
        // the bag path, for a net change of -2; the box path leaves the carried weight 7 lower.
        int allWeight = itemMsg_firstItem.itemweight + itemMsg_addItem.itemweight;
        PlayerAnimController.instance.bagSupportWeight -= allWeight;//和成后的重量(合成后可能为减法,也可能为加法)

        //以防改变本地前台表现
        if (panelFight.instance.curLevelItemList.Contains(firstMaterial))
        {
            panelFight.instance.curLevelItemList.Remove(firstMaterial);
        }
        if (panelFight.instance.curLevelItemList.Contains(addMaterial))
        {
            panelFight.instance.curLevelItemList.Remove(addMaterial);
        }
        int protocolId = int.Parse(compoisteMaterial.ToString().Substring(0, 4));
        ProtoitemMessage itemMsg = ProtoManager.instance.ProtoItemMessageMgr.get(protocolId);
        // An id that is already taken becomes proto × 10000 + count, e.g. 5002 with a count of 1 →
        // 50020001; a count of 0 gives the bare proto id.
        if (panelFight.instance.equipInfoList.ContainsKey(compoisteMaterial))
        {
            int findCount = BagManager.instance.FindCountInDic(compoisteMaterial, panelFight.instance.equipInfoList);
            if (findCount == 0)
            {
                compoisteMaterial = protocolId;
            }
            else
            {
                compoisteMaterial = protocolId * 10000 + findCount;
            }
        }
        if (itemMsg.itemType == 3)//拖入材料栏
        {
            // Weapons are inserted at the front of weaponIdList, which RefreshReliceList relies on
            // when it shifts cells; items are appended.
            if (putInType == 1)
            {
                panelFight.instance.weaponIdList.Insert(0, compoisteMaterial);
                panelFight.instance.curLevelEquipList.Add(compoisteMaterial);
            }
            else
            {
                BagManager.instance.boxEquipList.Add(compoisteMaterial);
            }
        }
        else
        {
            if (putInType == 1)
            {
                panelFight.instance.weaponIdList2.Add(compoisteMaterial);
                panelFight.instance.curLevelItemList.Add(compoisteMaterial);
            }
            else
            {
                BagManager.instance.boxItemList.Add(compoisteMaterial);
            }
        }
        if (putInType == 1)
        {
            BagItemInfo itemInfo = BagManager.instance.AddBagItemInfo(compoisteMaterial, itemMsg.useTime);
            if (itemMsg.itemType == 3)
            {
                itemInfo.additionUseTime = BagManager.instance.AddEquipAdditionUseTime();
            }
            else
            {
                itemInfo.additionUseTime = 0;
            }
            panelFight.instance.equipInfoList.Add(compoisteMaterial, itemInfo);
            //试玩关确认创建道具
			if(SceneManager.instance.currentSceneId == 90101)
            {
                BagItemInfo itemTrialInfo = BagManager.instance.AddBagItemInfo(firstMaterial, 1);
                DataManager.instance.SetEquipInfoList(firstMaterial, itemTrialInfo, 3);
                BagItemInfo itemTrialInfoT = BagManager.instance.AddBagItemInfo(addMaterial, 1);
                DataManager.instance.SetEquipInfoList(addMaterial, itemTrialInfoT, 3);
                DataManager.instance.SetEquipInfoList(compoisteMaterial, itemInfo, 1);
            }
            PlayerAnimController.instance.bagSupportWeight += itemMsg.itemweight;
            // Selects the result and copies its type into showResultsType, so a later use or throw
            // takes the matching branch.
            curChooseItem = compoisteMaterial;
            panelFight.instance.showResultsType = itemMsg.itemType;
        }
        else //直接放入
        {
            BagItemInfo itemInfo = BagManager.instance.AddBagItemInfo(compoisteMaterial, itemMsg.useTime);
            // The box path adds the equipment use-time bonus whatever the result's type.
            itemInfo.additionUseTime = BagManager.instance.AddEquipAdditionUseTime();
            BagManager.instance.reorganizitionBox.Add(compoisteMaterial, itemInfo);
            //如果是试玩关增加请求
			if(SceneManager.instance.currentSceneId == 90101)
            {
                BagItemInfo itemTrialInfo = BagManager.instance.AddBagItemInfo(firstMaterial, 1);
                DataManager.instance.SetEquipInfoList(firstMaterial, itemTrialInfo, 3);
                BagItemInfo itemTrialInfoT = BagManager.instance.AddBagItemInfo(addMaterial, 1);
                DataManager.instance.SetEquipInfoList(addMaterial, itemTrialInfoT, 3);
                DataManager.instance.SetReorganizitionBox(compoisteMaterial, itemInfo, 1);
            }

        }
        if(Singleton<UIManager>.instance.getUIPanelState("panelBagKB"))
        {
            weightLabel.text = PlayerAnimController.instance.bagSupportWeight.ToString();
            weightLabel1.text = BagManager.instance.mostBagWeight.ToString();
        }
        // Cells are patched after the lists change, so any rebind after this point also sees the
        // new data.
        RefreshReliceList(firstMaterial, addMaterial, compoisteMaterial, itemMsg, putInType);
    }
    /// <summary>
    /// Patches visible cells without rebuilding them. In the second page and the material
    /// container, the first input's cell shows the result (non-equipment) or empties (equipment),
    /// and the added input's cell empties. For equipment put into the bag, the weapon page is
    /// shifted to match the insertion at index 0.
    /// </summary>
    private void RefreshReliceList(int firstMaterial, int addMaterial, int compoisteMaterial, ProtoitemMessage protoItem, int putInBagOrBox)//putInBagOrBox!=1表示直接放到箱子中
    {
        //清除材料栏数据
        for (int i = 0; i < typeForBag[1].transform.childCount; i++)
        {
            GameObject item = typeForBag[1].transform.GetChild(i).gameObject;
            PanelItemInfo itemInfo = item.GetComponent<PanelItemInfo>();
            if (itemInfo.itemRealID == firstMaterial)
            {
                if (protoItem.itemType != 3)
                {
                    itemInfo.SetItemInfo(compoisteMaterial, 1);
                }
                else
                {
                    itemInfo.RemoveItemInfo();
                }
            }
            //保证第一个道具的父类箱子中图标为为合成后道具
            if (itemInfo.itemRealID == addMaterial || (itemInfo.itemRealID != 0 && int.Parse(itemInfo.itemRealID.ToString().Substring(0, 4)) == 4026 && (itemInfo.itemRealID != compoisteMaterial)))//不为用斧头砍过的树
            {
                itemInfo.RemoveItemInfo();
            }
        }
        for (int i = 0; i < typeForMaterial.transform.childCount; i++)
        {
            GameObject item = typeForMaterial.transform.GetChild(i).gameObject;
            PanelItemInfo itemInfo = item.GetComponent<PanelItemInfo>();
            if (itemInfo.itemRealID == firstMaterial)
            {
                if (protoItem.itemType != 3)
                {
                    itemInfo.SetItemInfo(compoisteMaterial, 1);
                }
                else
                {
                    itemInfo.RemoveItemInfo();
                }
            }
            if (itemInfo.itemRealID == addMaterial)
            {
                itemInfo.RemoveItemInfo();
            }
        }
        if (protoItem.itemType == 3 && putInBagOrBox == 1)//直接放到箱子中的话,不必刷新背包栏
        {
            PanelItemInfo[] tempPanelItemInfo;
            tempPanelItemInfo = typeForBag[0].GetComponentsInChildren<PanelItemInfo>(true);
            List<PanelItemInfo> itemInfoList = new List<PanelItemInfo>(tempPanelItemInfo);
            // Sorted with PanelItemInfo's own comparison. Only the first entry's name suffix is
            // used below.
            itemInfoList.Sort();
            int equipRealId = 0;
            for (int i = 0; i < typeForBag[0].transform.childCount; i++)
            {
                GameObject item = typeForBag[0].transform.GetChild(i).gameObject;
                PanelItemInfo itemInfo = item.GetComponent<PanelItemInfo>();
                if (itemInfo.itemRealID == firstMaterial)
                {
                    if (protoItem.itemType != 3)
                    {
                        itemInfo.SetItemInfo(compoisteMaterial, 1);
                    }
                    else
                    {
                        itemInfo.RemoveItemInfo();
                    }
                }
                if (itemInfo.itemRealID == addMaterial)
                {
                    itemInfo.RemoveItemInfo();
                }
                string[] itemName = item.name.Split('_');
                string[] sortItemName = itemInfoList[0].name.Split('_');//第一个也是排序好的
                int itemIndex = int.Parse(itemName[itemName.Length - 1]);
                int sortItemIndex = int.Parse(sortItemName[sortItemName.Length - 1]);
                // The cell whose index matches the first sorted entry shows the result. Its
                // previous id is kept in equipRealId, and Lua moves the selection frame to the
                // cell by name.
                if (itemIndex == sortItemIndex)
                {
                    equipRealId = itemInfo.itemRealID;
                    itemInfo.SetItemInfo(compoisteMaterial, 1);
                    LuaManager._instance.CallMethodLua("SetBagChooseKuang", "panelBagKB", new object[] { item.name });
                    //显示选框是上移
                }
            }
            for (int i = 0; i < typeForBag[0].transform.childCount; i++)
            {
                GameObject item = typeForBag[0].transform.GetChild(i).gameObject;
                PanelItemInfo itemInfo = item.GetComponent<PanelItemInfo>();
                string[] itemName = item.name.Split('_');
                int itemIndex = int.Parse(itemName[itemName.Length - 1]);
                // Only for 2 to 6 weapons: the cell at index Count - 1 takes the id moved out
                // above, or is cleared if that id was 0. E.g. with 4 weapons, the cell named ..._3
                // gets it. Outside that range no cell is patched here.
                if (panelFight.instance.weaponIdList.Count < 7 && panelFight.instance.weaponIdList.Count > 1)
                {
                    if (panelFight.instance.weaponIdList.Count - 1 == itemIndex)
                    {
                        if (equipRealId > 0)
                        {
                            itemInfo.SetItemInfo(equipRealId, 1);
                        }
                        else
                        {
                            itemInfo.RemoveItemInfo();
                        }
                    }
                }
            }     
        }
    }
    //判断当前角色类型，并且返回
    public bool CheckRoleType()
    {
        // True only for role type 2.
        if (Singleton<UnitManager>.instance.roleTypeId == 2)
            return true;
        else
            return false;
    }

    #endregion
}
