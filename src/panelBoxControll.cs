/*
 * Runs the bag and storage-box inventory screen, where each side has two pages of item cells held
 * in typeForBag and typeForBox. The cells are filled from panelFight's weapon lists and
 * BagManager's box lists through UIWrapContent callbacks into setItem. Update and TabBagType read
 * mouse drags to flip pages, and PlayBagAni picks the page from the parity of a counter and swaps
 * tweens, depths and enabled scroll views. RefreshPanel shows the item in curChooseItemID;
 * ThrowItem, PutItemInBag and PutItemInBox move that ID between the shared lists and dictionaries,
 * adjust both weights and report each change to DataManager, then RefreshBag updates the cells and
 * clears the selection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class panelBoxControll : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake without any check, so the last instance to wake is the one that other code
    /// reaches through the instance property.
    /// </summary>
    private static panelBoxControll _instance;
    public static panelBoxControll instance {
        get{ return _instance;}
    }

    /// <summary>
    /// Each list holds at least two page containers. Index 0 holds type 3 items (bag weapons, or
    /// boxEquipList in the box) and index 1 holds the rest. setItem tells the pages apart only by
    /// comparing a cell's parent with these transforms.
    /// </summary>
    public List<GameObject> typeForBag = new List<GameObject>();
    public List<GameObject> typeForBox = new List<GameObject>();

    /// <summary>
    /// scrollView and boxScrollView scroll page 0 of their side and the views ending in 2 scroll
    /// page 1. Update enables only the view that belongs to the current page.
    /// </summary>
    public UIScrollView scrollView;
    public UIScrollView scrollView2;

    /// <summary>
    /// Cell prefabs cloned by InitBag: weaponItem for bag page 0, weaponItem2 for the other bag
    /// pages, boxEquips for box page 0 and boxItems for the other box pages.
    /// </summary>
    public GameObject weaponItem;
    public GameObject weaponItem2;
    public GameObject boxEquips;
    public GameObject boxItems;

    public UIScrollView boxScrollView;
    public UIScrollView boxScrollView2;
    public UILabel boxTypeName;
    public UILabel boxTypeNameDown;
    public UILabel bagTypeName;
    public UILabel bagTypeNameDown;

    /// <summary>
    /// Current page of each side, 1 or 2. PlayBagAni writes these, and Update reads them every
    /// frame to choose the enabled scroll view, the visible Meng objects and the page titles.
    /// </summary>
    public int curBagType = 1;
    public int curBoxType = 1;
    /// <summary>
    /// ID of the selected item, where 0 means nothing is selected. RefreshPanel and the throw and
    /// put methods read it, and RefreshBag sets it back to 0. The first four decimal digits of the
    /// ID are the key into ProtoItemMessageMgr.
    /// </summary>
    public int curChooseItemID = 0;
    /// <summary>
    /// weightLabel and boxWightLabel show the current bag and box weights; the two "most" labels
    /// show their limits. All four are rewritten whenever an item moves.
    /// </summary>
    public UILabel weightLabel;
    public UILabel boxWightLabel;
    public UILabel mostBagWeight;
    public UILabel mostBoxWeight;

    /// <summary>
    /// Each anchor carries a TweenPosition and a TweenScale, which OnEnable caches and PlayBagAni
    /// runs together when a page flips.
    /// </summary>
    public GameObject anchorLeft;
    public GameObject anchorRight;
    public GameObject boxAnchorLeft;
    public GameObject boxAnchorRight;

    public GameObject curChooseItem;
    /// <summary>
    /// Parent of the 3D preview that RefreshPanel builds for the selected item; BtnObj groups the
    /// putInBox and putInBag buttons.
    /// </summary>
    public GameObject itemPlace;
    public GameObject BtnObj;

    public GameObject emptyLabel;

    public UILabel itemName;
    public GameObject putInBox;
    public GameObject putInBag;
    public UILabel label_AT;
    public UILabel itemWeightLabel;
    /// <summary>
    /// Warnings faded in through their TweenAlpha when a put would exceed the bag or box weight
    /// limit; successful moves and throws hide them again.
    /// </summary>
    public GameObject bagIsFull;
    public GameObject boxIsFull;
    // 物品描述信息
    public UILabel itemDescribInfo;

    /// <summary>
    /// Update shows one object of each pair and hides the other, depending on the current page of
    /// that side.
    /// </summary>
    public GameObject bagEquipMeng;
    public GameObject bagItemMeng;
    public GameObject boxEquipMeng;
    public GameObject boxItemMeng;
    public UILabel WeightLabel_skill_additional;    // 技能或buff增加的承重数值

    /// <summary>
    /// curEquipIcon is a single marker that gets reparented onto the cell of the equipped weapon.
    /// curEquipTip shows the refusal text from PutItemInBox, and throwItem is the discard button.
    /// </summary>
    public GameObject curEquipIcon;
    public GameObject curEquipTip;
    public GameObject throwItem;

    /// <summary>
    /// Pointer positions at press and release; startPosition is the origin for every distance test
    /// in TabBagType.
    /// </summary>
    private Vector3 startPosition;
    private Vector3 endPosition;

    /// <summary>
    /// Set on a press that lands on an item in one of the four scroll views, and cleared on release
    /// or by PlayBagAni. While any of them is set, held-button frames run the drag logic.
    /// </summary>
    private bool isOnScrollView=false;
    private bool isOnScrollView2=false;
    private bool isBoxScrollView=false;
    private bool isBoxScrollView2=false;

    private UIPanel scrollViewPanel;

    /// <summary>
    /// Flip counters for the bag and the box. Each flip adds one: an odd value shows page 2 and an
    /// even value shows page 1, so the starting value 0 matches page 1.
    /// </summary>
    private int tweenType;
    private int boxTweenType;
    /// <summary>
    /// Tween references cached in OnEnable; PlayBagAni and Reset drive them. The left and right
    /// pairs always move together.
    /// </summary>
    private TweenPosition tweenPosition;
    private TweenPosition rightPositon;
    private TweenAlpha tweenAlpha;
    private TweenAlpha rightAlpha;
    private TweenScale tweenScale;
    private TweenScale rightScale;

    private TweenAlpha tweenBoxAlpha;
    private TweenAlpha rightBoxAlpha;
    private TweenPosition tweenBoxPosition;
    private TweenPosition rightBoxPositon;
    private TweenScale tweenBoxScale;
    private TweenScale rightBoxScale;

    /// <summary>
    /// True until the first held frame that has moved past the 5-pixel dead zone; that frame
    /// classifies the drag direction once. The flag is set back to true on release.
    /// </summary>
    private bool isfirstPos=true;
    private Vector3 lastpoint;
    /// <summary>
    /// precent and turnPrecent are tween progress values from 0 to 1 that Reset animates toward 0
    /// or 1. TabBagType zeroes both on every release.
    /// </summary>
    private float precent = 0;       //进度条系数
    private float turnPrecent; //进度条系数，翻到页面处

    /// <summary>
    /// Handle to the running Reset coroutine, kept so that a new snap-back stops the old one before
    /// it starts.
    /// </summary>
    private Coroutine reset;
    private Vector3 firstPos;
    /// <summary>
    /// Side of the current selection as passed to RefreshPanel: 1 is the bag and any other value is
    /// the box. ThrowItem uses it to pick which collections to edit.
    /// </summary>
    private int curChooseType;
    /// <summary>
    /// Key built by a put method for the item it moved. RefreshBag places this key in the
    /// destination cell and then resets it to 0.
    /// </summary>
    private int newItemID = 0;




    /// <summary>
    /// Hides the joystick sprite, the bag and survey buttons and blurs the main camera, then fills
    /// the labels and builds the cells. CloseBag later sets the blur back to 0.
    /// </summary>
    void Awake()
    {
        _instance = this;

        panelJoystick.instance.isShowSprite(false);
        panelJoystick.instance.openBagBtn.SetActive(false);
        Singleton<panelFight>.instance.surveyBtn.SetActive(false);
        Camera.main.GetComponent<CameraEffect>().blurRadius = 5;

        Init();
        // Bag cells are built first (bigType 1), then box cells (bigType 2). bigType only picks
        // the prefab; setItem picks the data list from each cell's parent.
        InitBag(1,typeForBag);
        InitBag(2,typeForBox);

        Debug.LogWarning("整备箱中的物品数量：" + BagManager.instance.boxEquipList.Count);
    }

    /// <summary>
    /// Fills the limit and weight labels from BagManager and PlayerAnimController. Only the box
    /// limit gets a "/" prefix.
    /// </summary>
    private void Init()
    {
        SetLang();
        mostBagWeight.text = BagManager.instance.mostBagWeight.ToString();
        mostBoxWeight.text = "/" + BagManager.instance.mostBoxWeight.ToString();
        weightLabel.text = PlayerAnimController.instance.bagSupportWeight.ToString();
        boxWightLabel.text = BagManager.instance.boxWeight.ToString();    

        //显示技能附加额外承重
        int tempAdditionalWeight = BagManager.instance.skill_additional_Weight;
        // The bonus label is optional, and a missing reference skips it. A bonus of 15 shows
        // "+15", and a bonus of 0 hides the label.
        if (WeightLabel_skill_additional)
        {
            if (tempAdditionalWeight != 0)
            {
                WeightLabel_skill_additional.gameObject.SetActive(true);
                WeightLabel_skill_additional.text = "+" + tempAdditionalWeight;
            }   
            else
                WeightLabel_skill_additional.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets each child text at a hierarchy path from a language table ID, so the paths must match
    /// the panel prefab. When panelFight has no instance, all of these texts stay as they are.
    /// </summary>
    private void SetLang()
    {
        if (Singleton<panelFight>.instance == null)
            return;
        panelFight panelF = Singleton<panelFight>.instance;

        panelF.SetLanguage(gameObject, "Anchor/EquipOrThrowBtn/ThrowFromBagBtn/GameEN", 40417);
        panelF.SetLanguage(gameObject, "Anchor/EquipOrThrowBtn/ThrowFromBagBtn/GameObject", 40416);
        panelF.SetLanguage(gameObject, "Anchor/EquipOrThrowBtn/PutInBox/GameObject", 40418);
        panelF.SetLanguage(gameObject, "Anchor/EquipOrThrowBtn/PutInBox/GameEN", 40441);
        panelF.SetLanguage(gameObject, "Anchor/EquipOrThrowBtn/PutInBag/GameEN", 40645);
        panelF.SetLanguage(gameObject, "Anchor/EquipOrThrowBtn/PutInBag/GameObject", 40646);
        panelF.SetLanguage(gameObject, "Anchor/Tips/GameEN", 40427);
        panelF.SetLanguage(gameObject, "Anchor/Tips/GameObject", 40155);
        panelF.SetLanguage(gameObject, "Anchor/ItemName", 40547);
        panelF.SetLanguage(gameObject, "Anchor/EmptyLabel", 40650);
        panelF.SetLanguage(gameObject, "BagIsFull", 40406);
        panelF.SetLanguage(gameObject, "BoxAnchor/BoxItemStore/GameObject/LabelDown", 40443);
        panelF.SetLanguage(gameObject, "BoxAnchor/BoxItemStore/GameObject/LabelUp", 40444);
        panelF.SetLanguage(gameObject, "BoxAnchor/BoxItemStore/GameObject/Label", 40662);
        panelF.SetLanguage(gameObject, "BoxAnchor/BoxItemStore/Label", 40665);
        panelF.SetLanguage(gameObject, "BagAnchor/BagItemStore/GameObject/LabelUp", 40444);
        panelF.SetLanguage(gameObject, "BagAnchor/BagItemStore/GameObject/LabelDown", 40443);
        panelF.SetLanguage(gameObject, "BagAnchor/BagItemStore/GameObject/Label", 40662);
        panelF.SetLanguage(gameObject, "BagAnchor/BagItemStore/Label", 40448);
        panelF.SetLanguage(gameObject, "AnchorLeft/itemWeight/Label", 40464);
        panelF.SetLanguage(gameObject, "AnchorLeft/itemAT/Label", 40466); 
        panelF.SetLanguage(gameObject, "BoxIsFull", 40687);
        panelF.SetLanguage(gameObject, "isCurEquipTip", 40688);
    }

    /// <summary>
    /// For each page i (counted from 1), clones seven cells under type[i - 1], fills them through
    /// setItem with indexes 0 to 6, then enables that page's UIWrapContent and subscribes
    /// itemInitialize so recycled cells get refilled while scrolling. Page 0's wrap content is
    /// disabled first, before any cells are added.
    /// </summary>
    public void InitBag(int bigType, List<GameObject> type)
    {
        type[0].GetComponent<UIWrapContent>().enabled = false;

        for(int i = 1; i <= type.Count; i++)
        {
            // Seven live cells per page. The wrap content reuses them as the view scrolls, so
            // seven is the number of cells on screen, not a limit on how many items a page can
            // hold.
            for (int j = 0; j < 7; j++)
            {
                GameObject pObj = null;
                if (bigType == 1)
                {
                    if (i == 1)
                    {
                        pObj = Instantiate(weaponItem) as GameObject;
                    }
                    else
                    {
                        pObj = Instantiate(weaponItem2) as GameObject;
                    }
                }
                else
                {
                    if (i == 1)
                    {
                        pObj = Instantiate(boxEquips) as GameObject;
                    }
                    else
                    {
                        pObj = Instantiate(boxItems) as GameObject;
                    }
                }
                // The parent must be set before setItem, because setItem picks its data list by
                // comparing this parent with the page transforms.
                pObj.transform.parent = type[i - 1].transform;
                // Assigning transform.parent keeps the world scale, so the local scale is set back
                // to 1 afterward.
                pObj.transform.localScale = new Vector3(1, 1, 1);
                pObj.SetActive(true);
                setItem(j, pObj);
            }
            type[i - 1].GetComponent<UIWrapContent>().enabled = true;
            type[i-1].GetComponent<UIWrapContent>().onInitializeItem += itemInitialize;
        }
        
    }

    /// <summary>
    /// Caches every tween and samples it at 0, so each side opens in the page 1 pose whatever state
    /// the tweens were left in. This matches the flip counters starting at an even value.
    /// </summary>
    void OnEnable()
    {
        tweenPosition = anchorLeft.GetComponent<TweenPosition>();
        tweenPosition.Sample(0, true);
        rightPositon = anchorRight.GetComponent<TweenPosition>();
        rightPositon.Sample(0, true);
        tweenBoxPosition = boxAnchorLeft.GetComponent<TweenPosition>();
        tweenBoxPosition.Sample(0, true);
        rightBoxPositon = boxAnchorRight.GetComponent<TweenPosition>();
        rightBoxPositon.Sample(0, true);

        tweenAlpha = typeForBag[0].GetComponent<TweenAlpha>();
        tweenAlpha.Sample(0, true);
        rightAlpha = typeForBag[1].GetComponent<TweenAlpha>();
        rightAlpha.Sample(0, true);
        tweenBoxAlpha = typeForBox[0].GetComponent<TweenAlpha>();
        tweenBoxAlpha.Sample(0, true);
        rightBoxAlpha = typeForBox[1].GetComponent<TweenAlpha>();
        rightBoxAlpha.Sample(0, true);

        tweenScale = anchorLeft.GetComponent<TweenScale>();
        tweenScale.Sample(0, true);
        rightScale = anchorRight.GetComponent<TweenScale>();
        rightScale.Sample(0, true);
        tweenBoxScale = boxAnchorLeft.GetComponent<TweenScale>();
        tweenBoxScale.Sample(0, true);
        rightBoxScale = boxAnchorRight.GetComponent<TweenScale>();
        rightBoxScale.Sample(0, true);
    }

    /// <summary>
    /// Negates the wrap content's real index to get a list position; for example, realIndex -3
    /// fills the cell from position 3.
    /// </summary>
    void itemInitialize(GameObject obj, int wrapIndex, int realIndex)
    {
        int index = -realIndex;
        setItem(index, obj);
    }

    /// <summary>
    /// Moves the one shared marker under the given cell at a fixed offset and half scale. Because
    /// the marker is moved rather than cloned, only the last cell passed in shows it.
    /// </summary>
    public void SetCurEquipIcon(GameObject obj)
    {
        curEquipIcon.transform.parent = obj.transform;
        curEquipIcon.transform.localPosition = new Vector3(133, 62, 0);
        curEquipIcon.transform.localScale = new Vector3(0.5F,0.5F,0.5F);
        curEquipIcon.SetActive(true);
    }

    /// <summary>
    /// Chooses the data source from the cell's parent page; a cell under any other parent is left
    /// unchanged. Each branch maps the index through a BagManager helper, names the cell, and then
    /// either clears it or fills it with the item ID and a side flag (1 for bag pages, 2 for box
    /// pages).
    /// </summary>
    void setItem(int index, GameObject obj)
    {
        if (obj.transform.parent == typeForBag[0].transform)
        {
            int realIndex=index;
            realIndex = BagManager.instance.GetIndex(realIndex, Singleton<panelFight>.instance.weaponIdList);
            obj.name = "item_weapon_" + realIndex;
            // The mapped position is checked against the list length. For example, if the position
            // is 4 and the list holds 4 weapons, the cell is cleared and shows as an empty slot.
            if (realIndex >= Singleton<panelFight>.instance.weaponIdList.Count)
            {
                obj.GetComponent<PanelItemInfo>().RemoveItemInfo();
            }
            else
            {
                int itemID = Singleton<panelFight>.instance.weaponIdList[realIndex];
                int smallType = int.Parse(itemID.ToString().Substring(0, 4));
                obj.GetComponent<PanelItemInfo>().SetItemInfo(itemID, 1);
                // The weapon whose ID matches panelFight's curEquipID gets the shared marker.
                if (itemID == Singleton<panelFight>.instance.curEquipID)
                {
                    SetCurEquipIcon(obj);
                }
            }
        }
        else if (obj.transform.parent == typeForBag[1].transform)
        {
            int realIndex = index; ;
            realIndex = BagManager.instance.GetWeaponTwo(realIndex, Singleton<panelFight>.instance.weaponIdList2);
            // On this page the cell name uses GetCountName of the raw index, while the bound check
            // and ID lookup below use the mapped position and ListWeaponTwoId().
            int count = BagManager.instance.GetCountName(index);
            obj.name = "item_weapon2_" + count;

            if (realIndex >= BagManager.instance.ListWeaponTwoId().Count)
            {
                obj.GetComponent<PanelItemInfo>().RemoveItemInfo();
            }
            else
            {
                // 第二类物体
                int itemID = BagManager.instance.ListWeaponTwoId()[realIndex];
                int smallType = int.Parse(itemID.ToString().Substring(0, 4));
                obj.GetComponent<PanelItemInfo>().SetItemInfo(itemID, 1);
            }
        }
        else if (obj.transform.parent == typeForBox[0].transform)
        {
            int realIndex=index; ;
            realIndex=BagManager.instance.GetIndex(realIndex,BagManager.instance.boxEquipList);
            int count = BagManager.instance.GetCountName(index);
            obj.name = "item_boxEquip_" + count;
            // Box equipment cells are named from GetCountName of the raw index, and filled with
            // side flag 2 so PanelItemInfo treats them as box items.
            if (realIndex >= BagManager.instance.boxEquipList.Count)
            {
                obj.GetComponent<PanelItemInfo>().RemoveItemInfo();
            }
            else
            {             
                int itemID = BagManager.instance.boxEquipList[realIndex];
                int smallType = int.Parse(itemID.ToString().Substring(0, 4));
                obj.GetComponent<PanelItemInfo>().SetItemInfo(itemID, 2);
            }
        }
        else if (obj.transform.parent == typeForBox[1].transform)
        {
            int realIndex = index; ;
            realIndex = BagManager.instance.GetIndex(realIndex, BagManager.instance.boxItemList);
            // Box item cells are named from the mapped position instead, and a position past the
            // end of boxItemList empties the cell.
            obj.name = "item_boxItem_" + realIndex;
            if (realIndex >= BagManager.instance.boxItemList.Count)
            {
                obj.GetComponent<PanelItemInfo>().RemoveItemInfo();
            }
            else
            {
                int itemID = BagManager.instance.boxItemList[realIndex];
                int smallType = int.Parse(itemID.ToString().Substring(0, 4));
                obj.GetComponent<PanelItemInfo>().SetItemInfo(itemID, 2);
            }
        }
    }

    void OnDestroy()
    {
        // Removes the itemInitialize handler from the wrap content on page 0 of each side.
        typeForBag[0].GetComponent<UIWrapContent>().onInitializeItem -= itemInitialize;
        typeForBox[0].GetComponent<UIWrapContent>().onInitializeItem -= itemInitialize;
    }

	/// <summary>
	/// Runs TabBagType first so a flip made this frame is reflected below. The rest of Update
	/// re-applies, every frame, the joystick hiding and the per-page scroll view, Meng and title
	/// state.
	/// </summary>
	void Update () {
        TabBagType();
        panelJoystick.instance.isShowSprite(false);
        if (curBagType == 1)
        {
            scrollView.GetComponent<UIScrollView>().enabled = true;
            scrollView2.GetComponent<UIScrollView>().enabled = false;
            bagEquipMeng.SetActive(false);
            bagItemMeng.SetActive(true);
            // The upper and lower titles swap the same two language entries when the page changes,
            // so the upper label always names the current page.
            bagTypeName.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(40444).character;
            bagTypeNameDown.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(40892).character;
        }
        else if (curBagType == 2)
        {
            scrollView2.GetComponent<UIScrollView>().enabled = true;
            scrollView.GetComponent<UIScrollView>().enabled = false;
            bagEquipMeng.SetActive(true);
            bagItemMeng.SetActive(false);
            bagTypeName.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(40892).character;
            bagTypeNameDown.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(40444).character;
        }

        if (curBoxType == 1)
        {
            boxScrollView.GetComponent<UIScrollView>().enabled = true;
            boxScrollView2.GetComponent<UIScrollView>().enabled = false;
            boxEquipMeng.SetActive(false);
            boxItemMeng.SetActive(true);
            boxTypeName.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(40444).character;
            boxTypeNameDown.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(40892).character;
        }
        else if (curBoxType == 2)
        {
            boxScrollView2.GetComponent<UIScrollView>().enabled = true;
            boxScrollView.GetComponent<UIScrollView>().enabled = false;
            boxEquipMeng.SetActive(true);
            boxItemMeng.SetActive(false);
            boxTypeName.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(40892).character;
            boxTypeNameDown.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(40444).character;

        }
    }

    /// <summary>
    /// Time of the last press, recorded together with startPosition.
    /// </summary>
    float startTime;
    /// <summary>
    /// Reads the mouse in three phases. On press it records the origin and flags the current page's
    /// scroll view on each side if the pressed cell lies in it. While held, it classifies the drag
    /// once and flips pages past 20 px. On release it may start a snap-back, clears the flags and
    /// re-enables the views.
    /// </summary>
    void TabBagType()
    {

        if (Input.GetMouseButtonDown(0))
        {
            startPosition = Input.mousePosition;
            startTime = Time.time;
            // With nothing hovered, no flag is set, so the held and release phases on later frames
            // find no flags and change nothing.
            if (UICamera.hoveredObject == null)
            {
                return;
            }

            if (curBagType == 1)
            {
                // Items sit two levels under the scroll view (scroll view, wrap content, item),
                // which is why the grandparent is compared.
                if (UICamera.hoveredObject.transform.parent != null && UICamera.hoveredObject.transform.parent.parent != null
                    && UICamera.hoveredObject.transform.parent.parent.Equals(scrollView.transform))
                {
                    isOnScrollView = true;
                }
            }
            else
            {
                if (UICamera.hoveredObject.transform.parent != null && UICamera.hoveredObject.transform.parent.parent != null
                    && UICamera.hoveredObject.transform.parent.parent.Equals(scrollView2.transform))
                {
                    isOnScrollView2 = true;
                }
                else
                {
                    // Logs the hovered object's name when a press on bag page 2 lands outside
                    // scrollView2.
                    Debug.LogWarning(UICamera.hoveredObject.name+"没有点中后的物体名称");
                }

            }

            if (curBoxType == 1)
            {
                if (UICamera.hoveredObject.transform.parent != null && UICamera.hoveredObject.transform.parent.parent != null
                    && UICamera.hoveredObject.transform.parent.parent.Equals(boxScrollView.transform))
                {
                    isBoxScrollView = true;
                }
            }
            else
            {
                if (UICamera.hoveredObject.transform.parent != null && UICamera.hoveredObject.transform.parent.parent != null
                    && UICamera.hoveredObject.transform.parent.parent.Equals(boxScrollView2.transform))
                {
                    isBoxScrollView2 = true;
                }
            }
        }

        if (Input.GetMouseButton(0))
        {
            if (isOnScrollView || isOnScrollView2||isBoxScrollView||isBoxScrollView2)
            {

                // A press that has moved less than 5 px horizontally never reaches the direction
                // test or a flip, so the item under it is not dragged sideways.
                if (Mathf.Abs(startPosition.x - Input.mousePosition.x) < 5)
                {
                    return;
                }
                if (isfirstPos)
                {

                    firstPos = Input.mousePosition;
                    isfirstPos = false;

                    Vector3 dir = (startPosition - firstPos);
                    // dotradio is the absolute cosine between the drag and the horizontal axis.
                    // Above 0.85 (roughly 32 degrees from horizontal) the drag counts as sideways
                    // and the scroll view is disabled; otherwise the flags are cleared and
                    // scrolling continues. For example, a drag of (-30, 10) gives 0.95, which is
                    // sideways, and (-10, 20) gives 0.45, which is not.
                    float dotradio = Mathf.Abs(Vector3.Dot(dir.normalized, Vector3.left));

                    if (dotradio > 0.85f)
                    {
                        if (isOnScrollView || isOnScrollView2)
                        {
                            scrollView.GetComponent<UIScrollView>().enabled = false;
                        }
                        else
                        {
                            boxScrollView.GetComponent<UIScrollView>().enabled = false;
                        }
                    }
                    else
                    {
                        if (isOnScrollView || isOnScrollView2)
                        {
                            scrollView.GetComponent<UIScrollView>().enabled = true;
                            isOnScrollView = false;
                            isOnScrollView2 = false;
                        }
                        else
                        {
                            boxScrollView.GetComponent<UIScrollView>().enabled = true;
                            isBoxScrollView = false;
                            isBoxScrollView2 = false;
                        }
                    }
                }

                // Past 20 px horizontally, a bag drag flips only if it started on the right half
                // of the screen. PlayBagAni clears the flag of the page being left, so one drag
                // flips at most once.
                if (Mathf.Abs(startPosition.x - Input.mousePosition.x) > 20)
                {
                    if (isOnScrollView || isOnScrollView2)
                    {
                        if (startPosition.x > Screen.width / 2)
                        {
                            tweenType++;
                            PlayBagAni(tweenType, 1);
                        }
                    }
                }

                // Box drags flip only if they started on the left half of the screen, with the
                // same 20 px threshold and the same one-flip-per-drag behaviour.
                if (Mathf.Abs(startPosition.x - Input.mousePosition.x) > 20)
                {
                    if (isBoxScrollView || isBoxScrollView2)
                    {
                        if (startPosition.x < Screen.width / 2)
                        {
                            boxTweenType++;
                            PlayBagAni(boxTweenType, 2);
                        }
                    }
                }

                if (Time.time - startTime < 10)
                {
                    return;
                }

            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            isfirstPos = true;
            endPosition = Input.mousePosition;
            float last = Time.time - startTime;

            // Any flag set by the press runs its snap-back and is cleared here, before the
            // progress values are zeroed.
            if (isOnScrollView2 || isOnScrollView || isBoxScrollView || isBoxScrollView2)
            {

                if (isOnScrollView)
                {
                    // A page 1 drag with progress above 0 and up to 0.6 is animated back to 0 by
                    // Reset; any running Reset is stopped first so two coroutines never sample the
                    // same tweens.
                    if (precent <= 0.6f && precent > 0)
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
                    // Page 2 tests 1 - turnPrecent. For example, turnPrecent 0.5 gives 0.5, which
                    // lies in [0.4, 1), so Reset runs; turnPrecent 0 gives 1, which is outside the
                    // range, so no snap-back starts.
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

                // Box snap-backs use the same thresholds and the same shared reset handle as the
                // bag.
                if (isBoxScrollView)
                {
                    if (precent <= 0.6f && precent > 0)
                    {
                        if (reset != null)
                        {
                            StopCoroutine(reset);

                        }
                        reset = StartCoroutine(Reset());
                    }
                    isBoxScrollView = false;
                    boxScrollView.GetComponent<UIScrollView>().enabled = true;


                }

                if (isBoxScrollView2)
                {
                    if (1 - turnPrecent >= 0.4f && 1 - turnPrecent < 1)
                    {
                        if (reset != null)
                        {
                            StopCoroutine(reset);

                        }
                        reset = StartCoroutine(Reset());
                    }
                    isBoxScrollView2 = false;
                    boxScrollView2.GetComponent<UIScrollView>().enabled = true;


                }
            }
            // StartCoroutine runs Reset up to its first yield before returning, so Reset has
            // already taken one step when these values are zeroed. On its next frame it sees the
            // zeroed value, which ends the page 1 loop at 0 and makes the page 2 loop climb from 0
            // to 1.
            turnPrecent = 0;
            precent = 0;

        }
    }
    /// <summary>
    /// Button entry point for a bag flip, doing the same thing as a swipe on the bag side.
    /// </summary>
    public void ChangeBagType()
    {
        tweenType++;
        PlayBagAni(tweenType, 1);
    }
    /// <summary>
    /// Button entry point for a box flip.
    /// </summary>
    public void ChangeBoxType()
    {
        boxTweenType++;
        PlayBagAni(boxTweenType, 2);
    }

    /// <summary>
    /// Plays the flip sound, then checks the counter's parity. An odd value runs the tweens
    /// forward, raises page 2's depths above page 1's, disables page 1's scroll view and sets the
    /// page to 2; an even value does the reverse. For example, counter 0 becomes 1 and shows page
    /// 2, and then 2 shows page 1.
    /// </summary>
    void PlayBagAni(int type, int bigType)
    {
        AudioManager.instance.PlayShort("Audio_Bag_Change");
        if (bigType == 1)
        {
            if (type % 2 == 1)
            {
                tweenPosition.PlayForward();
                rightPositon.PlayForward();
                tweenAlpha.PlayForward();
                rightAlpha.PlayForward();
                tweenScale.PlayForward();
                rightScale.PlayForward();
                // Sprite depths 38 over 33 and panel depths 35 over 30 put the current page's
                // background and contents in front.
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
        else
        {
            if (type % 2 == 1)
            {
                tweenBoxPosition.PlayForward();
                rightBoxPositon.PlayForward();
                tweenBoxAlpha.PlayForward();
                rightBoxAlpha.PlayForward();
                tweenBoxScale.PlayForward();
                rightBoxScale.PlayForward();
                typeForBox[0].GetComponent<UISprite>().depth = 33;
                typeForBox[1].GetComponent<UISprite>().depth = 38;
                boxScrollView.GetComponent<UIPanel>().depth = 30;
                boxScrollView2.GetComponent<UIPanel>().depth = 35;
                boxScrollView.GetComponent<UIScrollView>().enabled = false;
                curBoxType = 2;
                isBoxScrollView = false;
            }
            else if (type % 2 == 0)
            {
                tweenBoxPosition.PlayReverse();
                rightBoxPositon.PlayReverse();
                tweenBoxAlpha.PlayReverse();
                rightBoxAlpha.PlayReverse();
                tweenBoxScale.PlayReverse();
                rightBoxScale.PlayReverse();
                typeForBox[0].GetComponent<UISprite>().depth = 38;
                typeForBox[1].GetComponent<UISprite>().depth = 33;
                boxScrollView.GetComponent<UIPanel>().depth = 35;
                boxScrollView2.GetComponent<UIPanel>().depth = 30;
                boxScrollView2.GetComponent<UIScrollView>().enabled = false;
                curBoxType = 1;
                isBoxScrollView2 = false;
            }
        }
    }

    /// <summary>
    /// Animates the bag tweens back. On page 1 it lowers precent by twice deltaTime each frame
    /// until it reaches 0; on page 2 it raises turnPrecent toward 1. The last step can overshoot,
    /// so the value is clamped and sampled once more: precent 0.05 with deltaTime 0.033 reaches
    /// -0.016 and ends exactly at 0.
    /// </summary>
    IEnumerator Reset()
    {
        if (curBagType == 1)
        {
            while (precent > 0)
            {
                precent -= Time.deltaTime * 2;
                // Only position and alpha are sampled; the scale tweens are left as they are.
                tweenPosition.Sample(precent, true);
                rightPositon.Sample(precent, true);
                tweenAlpha.Sample(precent, true);
                rightAlpha.Sample(precent, true);
                yield return 0;
            }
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
            turnPrecent = 1;
            tweenPosition.Sample(turnPrecent, true);
            rightPositon.Sample(turnPrecent, true);
            tweenAlpha.Sample(turnPrecent, true);
            rightAlpha.Sample(turnPrecent, true);
        }
    }

    /// <summary>
    /// Same as Reset, but driven by curBoxType and the box tweens.
    /// </summary>
    IEnumerator ResetBox()
    {
        if (curBoxType == 1)
        {
            while (precent > 0)
            {
                precent -= Time.deltaTime * 2;
                tweenBoxPosition.Sample(precent, true);
                rightBoxPositon.Sample(precent, true);
                tweenBoxAlpha.Sample(precent, true);
                rightBoxAlpha.Sample(precent, true);
                yield return 0;
            }
            precent = 0;
            tweenBoxPosition.Sample(precent, true);
            rightBoxPositon.Sample(precent, true);
            tweenBoxAlpha.Sample(precent, true);
            rightBoxAlpha.Sample(precent, true);
        }
        else
        {
            while (turnPrecent < 1)
            {
                turnPrecent += Time.deltaTime * 2;
                tweenBoxPosition.Sample(turnPrecent, true);
                rightBoxPositon.Sample(turnPrecent, true);
                tweenBoxAlpha.Sample(turnPrecent, true);
                rightBoxAlpha.Sample(turnPrecent, true);
                yield return 0;
            }
            turnPrecent = 1;
            tweenBoxPosition.Sample(turnPrecent, true);
            rightBoxPositon.Sample(turnPrecent, true);
            tweenBoxAlpha.Sample(turnPrecent, true);
            rightBoxAlpha.Sample(turnPrecent, true);
        }
    }

    /// <summary>
    /// Sends the current data through DataManager first, then restores the joystick and survey
    /// button, removes the blur, raises OnCloseReorganizitionBox and destroys the panel by its
    /// name.
    /// </summary>
    public void CloseBag()
    {
        //保存数据
        DataManager.instance.ClentToServer();

        panelJoystick.instance.SetTouchSpriteState(false, true);
        Singleton<panelFight>.instance.SetSurveyBtnPos(1);
        Camera.main.GetComponent<CameraEffect>().blurRadius = 0;
        EventSystemManager.instance.ExcuteEvent("OnCloseReorganizitionBox");
        UIManager.instance.DestroyUIPanel("panelBoxKB");
    }

    /// <summary>
    /// Records the side, clears the preview, and either builds the 3D model and detail labels for
    /// curChooseItemID or, when the ID is 0, shows only the empty label.
    /// </summary>
    public void RefreshPanel(int bagOrbox)
    {
        curChooseType = bagOrbox;

        if (itemPlace.transform.childCount > 0)
        {
            // Destroy takes effect at the end of the frame, so the old children still exist while
            // the new preview is added below.
            foreach (Transform child in itemPlace.transform)
            {
                Destroy(child.gameObject);
            }
        }
        if (curChooseItemID > 0)
        {
            // The first four decimal digits form the lookup key; for example, ID 30010002 gives
            // 3001. IDs with fewer than four digits would make Substring throw.
            int smallType = int.Parse(curChooseItemID.ToString().Substring(0, 4));
            ProtoitemMessage itemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(smallType);
            GameObject prefab=null;
            if (itemMessage.itemType == 1)
            {
                // Type 1 models load through GetEffectResource and every other type through
                // GetMarterResource.
                prefab = Instantiate(UIManager.instance.GetEffectResource(itemMessage.prefebName)) as GameObject;
            }
            else
            {
                prefab = Instantiate(UIManager.instance.GetMarterResource(itemMessage.prefebName)) as GameObject;
            }
            UIManager.instance.SetLayer(prefab, "UI", true);
            prefab.gameObject.transform.parent = itemPlace.transform;
            float my_scale = itemMessage.scale_parent;
            prefab.gameObject.transform.localScale = new Vector3(my_scale, my_scale, my_scale);
            prefab.gameObject.transform.localPosition = itemMessage.positon_parent;
            // The model takes its scale, position and x/z rotation from the item record, with y
            // rotation always 0.
            prefab.gameObject.transform.localRotation = Quaternion.Euler(itemMessage.rotation_parent.x, 0, itemMessage.rotation_parent.z);
            // The holder's rotation is reset because its TweenRotation, enabled below for some
            // types, keeps turning it.
            itemPlace.transform.localRotation = Quaternion.Euler(Vector3.zero);

            // Types 1 and 6 and the record with id 4026 get no move buttons. Otherwise a bag
            // selection offers putInBox and a box selection offers putInBag.
            if (itemMessage.itemType == 1 || itemMessage.itemType == 6 || itemMessage.id == 4026)
            {
                BtnObj.SetActive(false);
            }
            else
            {
                BtnObj.SetActive(true);
                if (bagOrbox == 1)
                {
                    putInBox.SetActive(true);
                    putInBag.SetActive(false);
                }
                else
                {
                    putInBox.SetActive(false);
                    putInBag.SetActive(true);
                }
            }

            //摆放显示

            itemName.gameObject.SetActive(true);

            itemName.text = itemMessage.name;
            emptyLabel.SetActive(false);

            // An itemDescribeInfo of 0 means the item has no description text.
            if (itemMessage.itemDescribeInfo != 0)
            {
                var proto = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(itemMessage.itemDescribeInfo);
                itemDescribInfo.text = proto.character;
                itemDescribInfo.gameObject.SetActive(true);
            }
            else
            {
                itemDescribInfo.gameObject.SetActive(false);
            }

            label_AT.text = itemMessage.cutDwonHP.ToString();
            itemWeightLabel.text = itemMessage.itemweight.ToString();
            itemWeightLabel.gameObject.SetActive(true);
            // The attack label is shown only for type 3, although its text is always set.
            if (itemMessage.itemType == 3)
            {
                label_AT.gameObject.SetActive(true);
            }
            else
            {
                label_AT.gameObject.SetActive(false);
            }
            // The preview spins only for types other than 1, 2 and 6.
            if (itemMessage.itemType == 2 || itemMessage.itemType == 6 || itemMessage.itemType == 1)
            {
                itemPlace.GetComponent<TweenRotation>().enabled = false;
            }
            else
            {
                itemPlace.GetComponent<TweenRotation>().enabled = true;
            }
            // The discard button is hidden for types 8 and 10.
            if (itemMessage.itemType == 10 || itemMessage.itemType == 8)
            {
                throwItem.SetActive(false);
            }
            else
            {
                throwItem.SetActive(true);
            }
        }
        else
        {
            // With no selection, every detail element is hidden and the empty label is shown.
            label_AT.gameObject.SetActive(false);
            itemWeightLabel.gameObject.SetActive(false);
            BtnObj.SetActive(false);
            itemName.gameObject.SetActive(false);
            emptyLabel.SetActive(true);
            itemDescribInfo.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Discards the selection from the side recorded in curChooseType. It removes the ID from the
    /// matching list and record dictionary, reports code 3 for that ID to DataManager and subtracts
    /// the item's weight. It then calls RefreshBag with type 3, which empties the item's cell
    /// without placing it anywhere.
    /// </summary>
    public void ThrowItem()
    {
        int smallType = int.Parse(curChooseItemID.ToString().Substring(0, 4));
        ProtoitemMessage itemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(smallType);

        if (curChooseType == 1)
        {
            // For a type 3 item, the weapon model is also stripped from the player's hand bone and
            // the player weapon is reset with ChangeWeapon. This runs only when the discarded
            // weapon is the equipped one.
            if (itemMessage.itemType == 3)
            {
                Singleton<panelFight>.instance.weaponIdList.Remove(curChooseItemID);
                bool isCurEquip = Singleton<panelFight>.instance.curEquipID == curChooseItemID;

                if(isCurEquip && curEquipIcon)
                {
                    curEquipIcon.SetActive(false);
                }
                // Searches every child of the Player-tagged object, inactive ones included, for
                // the bone named in positionName_player.
                GameObject player = GameObject.FindGameObjectWithTag("Player");
                Transform[] weaponTransform = player.GetComponentsInChildren<Transform>(true);
                Transform weaponTransform_temp=null;
                for (int i = 0; i < weaponTransform.Length; i++)
                {
                    if (weaponTransform[i].name == itemMessage.positionName_player)
                    {
                        weaponTransform_temp = weaponTransform[i];
                        break;
                    }
                }

                if (isCurEquip && weaponTransform_temp)
                {
                    UnitManager.instance._mainPlayer.ChangeWeapon(3000, 3000, 1000, 1000);
                    foreach (Transform child in weaponTransform_temp)
                    {
                        Destroy(child.gameObject);
                    }
                }
                else if (isCurEquip)
                {
                    Debug.LogWarning("没找到 P_R_hand");
                }
            }
            else
            {
                Singleton<panelFight>.instance.weaponIdList2.Remove(curChooseItemID);
            }
            // For any bag item the record is removed from equipInfoList, whatever its type.
            Singleton<panelFight>.instance.equipInfoList.Remove(curChooseItemID);
            BagItemInfo bagItemInfo = BagManager.instance.AddBagItemInfo(curChooseItemID, 0, 0);
            // Code 3 goes to DataManager whenever an ID leaves a collection, and code 1 whenever
            // one is added, in all three move methods.
            DataManager.instance.SetEquipInfoList(curChooseItemID, bagItemInfo, 3);

            // The weight goes down by the item's itemweight, so the bag-full warning is hidden
            // without a new check.
            PlayerAnimController.instance.bagSupportWeight -= itemMessage.itemweight;
            weightLabel.text = PlayerAnimController.instance.bagSupportWeight.ToString();
            bagIsFull.SetActive(false);
            
        }
        else //整备箱
        {
            if (itemMessage.itemType == 3)
            {
                BagManager.instance.boxEquipList.Remove(curChooseItemID);
            }
            else
            {
                BagManager.instance.boxItemList.Remove(curChooseItemID);
            }
            BagItemInfo bagItemInfo = BagManager.instance.AddBagItemInfo(curChooseItemID, 0, 0);
            DataManager.instance.SetReorganizitionBox(curChooseItemID, bagItemInfo, 3);
            // The box record is removed after DataManager has been told about it.
            BagManager.instance.reorganizitionBox.Remove(curChooseItemID);

            BagManager.instance.boxWeight -= itemMessage.itemweight;
            boxWightLabel.text = BagManager.instance.boxWeight.ToString();
            boxIsFull.SetActive(false);
        }

        // RefreshBag receives the side the item left as outType.
        if (curChooseType == 1)
        {
            RefreshBag(typeForBox, typeForBag, 3);
        }
        else//整备箱
        {
            RefreshBag(typeForBag, typeForBox, 3);
        }
    }

    /// <summary>
    /// Moves the selection from the box to the bag if it fits. For example, weight 5 on a bag at 18
    /// with a limit of 20 gives 23, so the move is refused and bagIsFull fades in. On success the
    /// ID may be re-keyed, the box record's use times are copied, the lists and weights are
    /// updated, and RefreshBag places the key on the bag side.
    /// </summary>
    public void PutItemInBag()
    {
        int smallType = int.Parse(curChooseItemID.ToString().Substring(0, 4));
        ProtoitemMessage itemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(smallType);

        if ((itemMessage.itemweight + PlayerAnimController.instance.bagSupportWeight) <=
            BagManager.instance.GetAllBagWeight())
        {
            int realItemID = curChooseItemID;
            // Dictionary.Add below throws on an existing key, so an ID already in equipInfoList
            // gets a key derived from FindCountInDic: smallType when the count is 0, otherwise
            // smallType * 10000 + count (3001 with count 2 gives 30010002).
            if (Singleton<panelFight>.instance.equipInfoList.ContainsKey(curChooseItemID))
            {
                //计算有多少个这个类型的物体
                int count = BagManager.instance.FindCountInDic(curChooseItemID,
                    Singleton<panelFight>.instance.equipInfoList);
                if (count == 0)
                {
                    realItemID = smallType;
                }
                else
                {
                    realItemID = smallType * 10000 + count;
                }
            }
            // reorganizitionBox must contain curChooseItemID; its indexer throws otherwise. The
            // new bag record keeps the box record's useTime and additionUseTime.
            BagItemInfo equiptest = BagManager.instance.AddBagItemInfo(realItemID,
            BagManager.instance.reorganizitionBox[curChooseItemID].useTime,
            BagManager.instance.reorganizitionBox[curChooseItemID].additionUseTime);
            Singleton<panelFight>.instance.equipInfoList.Add(realItemID, equiptest);
            DataManager.instance.SetEquipInfoList(realItemID, equiptest, 1);
            // Type 3 joins the weapon list and leaves boxEquipList; every other type joins
            // weaponIdList2 and leaves boxItemList.
            if (itemMessage.itemType == 3)
            {
                Singleton<panelFight>.instance.weaponIdList.Add(realItemID);
                BagManager.instance.boxEquipList.Remove(curChooseItemID);
            }
            else
            {
                Singleton<panelFight>.instance.weaponIdList2.Add(realItemID);
                BagManager.instance.boxItemList.Remove(curChooseItemID);
            }
            BagManager.instance.reorganizitionBox.Remove(curChooseItemID);
            BagItemInfo bagItemInfo = BagManager.instance.AddBagItemInfo(curChooseItemID, 0, 0);
            DataManager.instance.SetReorganizitionBox(curChooseItemID, bagItemInfo, 3);

            // RefreshBag reads newItemID, so the new key is set before the call.
            newItemID = realItemID;
            RefreshBag(typeForBag, typeForBox, 1);
            PlayerAnimController.instance.bagSupportWeight += itemMessage.itemweight;
            BagManager.instance.boxWeight -= itemMessage.itemweight;
            weightLabel.text = PlayerAnimController.instance.bagSupportWeight.ToString();
            boxWightLabel.text = BagManager.instance.boxWeight.ToString();
            // The box weight only went down, so the box-full warning is hidden when the box is
            // back within its limit.
            if (BagManager.instance.boxWeight <= BagManager.instance.mostBoxWeight)
            {
                boxIsFull.SetActive(false);
            }
        }
        else
        {
            bagIsFull.SetActive(true);
            bagIsFull.GetComponent<TweenAlpha>().ResetToBeginning();
            bagIsFull.GetComponent<TweenAlpha>().Play();
            boxIsFull.SetActive(false);
        }
    }

    public void HideCurEquipTip()
    {
        curEquipTip.SetActive(false);
    }

    /// <summary>
    /// Moves the selection from the bag to the box if its weight fits under mostBoxWeight. The ID
    /// is re-keyed against reorganizitionBox in the same way PutItemInBag re-keys against
    /// equipInfoList. The method then updates the lists, records, weights and cells, ending with
    /// RefreshBag of type 2.
    /// </summary>
    public void PutItemInBox()
    {

        int smallType = int.Parse(curChooseItemID.ToString().Substring(0, 4));
        ProtoitemMessage itemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(smallType);

        if ((itemMessage.itemweight + BagManager.instance.boxWeight) <= BagManager.instance.mostBoxWeight)
        {
            int realItemID = curChooseItemID;
            if (BagManager.instance.reorganizitionBox.ContainsKey(curChooseItemID))
            {
                //计算有多少个这个类型的物体
                int count = BagManager.instance.FindCountInDic(curChooseItemID,
                    BagManager.instance.reorganizitionBox);

                if (count == 0)
                {
                    realItemID = smallType;

                }
                else
                {
                    realItemID = smallType * 10000 + count;
                }
            }

            // The equipped weapon (type 3 matching curEquipID) and the worn cloth (type 8 matching
            // curClothId) are refused with a tip and an early return, before any collection or
            // weight changes.
            if(itemMessage.itemType==3&&Singleton<panelFight>.instance.curEquipID==curChooseItemID)
            {
                curEquipTip.GetComponent<UILabel>().text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40688).character;
                curEquipTip.SetActive(true);
                curEquipTip.GetComponent<TweenAlpha>().ResetToBeginning();
                curEquipTip.GetComponent<TweenAlpha>().Play();
                return;
            }
            if (itemMessage.itemType == 8 && UnitManager.instance.curClothId == curChooseItemID)
            {
                curEquipTip.GetComponent<UILabel>().text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40918).character;
                curEquipTip.SetActive(true);
                curEquipTip.GetComponent<TweenAlpha>().ResetToBeginning();
                curEquipTip.GetComponent<TweenAlpha>().Play();
                return;
            }

            // equipInfoList must hold curChooseItemID, because its record is read here and again
            // for type 3 below.
            DataManager.instance.SetReorganizitionBox(realItemID,
                Singleton<panelFight>.instance.equipInfoList[curChooseItemID], 1);

            if (itemMessage.itemType == 3)
            {
                BagManager.instance.boxEquipList.Add(realItemID);
                // Type 3 keeps the bag record in the box under the new key.
                BagManager.instance.reorganizitionBox.Add(realItemID,
                    Singleton<panelFight>.instance.equipInfoList[curChooseItemID]);
                Singleton<panelFight>.instance.weaponIdList.Remove(curChooseItemID);
            }
            else
            {
                if (itemMessage.itemType == 1)
                {
                    // Type 1 IDs are added to starMineralList only, with no reorganizitionBox
                    // record.
                    BagManager.instance.starMineralList.Add(realItemID);
                }
                else
                {
                    BagManager.instance.boxItemList.Add(realItemID);
                    // Other types get a new record from AddBagItemInfo with 1 and 0, instead of
                    // the bag record.
                    BagItemInfo testitemEquip = BagManager.instance.AddBagItemInfo(realItemID, 1, 0);
                    BagManager.instance.reorganizitionBox.Add(realItemID, testitemEquip);
                    Singleton<panelFight>.instance.weaponIdList2.Remove(curChooseItemID);
                }
            }
            Singleton<panelFight>.instance.equipInfoList.Remove(curChooseItemID);
            BagItemInfo bagItemInfo = BagManager.instance.AddBagItemInfo(realItemID, 0, 0);
            DataManager.instance.SetEquipInfoList(curChooseItemID, bagItemInfo, 3);

            newItemID = realItemID;
            // Destination cells fill on the box side with side flag 2.
            RefreshBag(typeForBox, typeForBag, 2);
            PlayerAnimController.instance.bagSupportWeight -= itemMessage.itemweight;
            BagManager.instance.boxWeight += itemMessage.itemweight;
            weightLabel.text = PlayerAnimController.instance.bagSupportWeight.ToString();
            boxWightLabel.text = BagManager.instance.boxWeight.ToString();
            // The bag weight only went down, so the bag-full warning is hidden once the bag is
            // within GetAllBagWeight.
            if (PlayerAnimController.instance.bagSupportWeight <= BagManager.instance.GetAllBagWeight())
            {
                bagIsFull.SetActive(false);
            }
        }
        else
        {
            boxIsFull.SetActive(true);
            boxIsFull.GetComponent<TweenAlpha>().ResetToBeginning();
            boxIsFull.GetComponent<TweenAlpha>().Play();
            bagIsFull.SetActive(false);
        }
    }

    /// <summary>
    /// outType is the side the item left and inType the side it arrives on. Every outType cell
    /// holding curChooseItemID is cleared, and the page index of the last match is remembered.
    /// Unless type is 3 (discard), the first empty cell in sorted order on that same page index of
    /// inType receives the item, using the side flag type. Finally the selection is cleared and the
    /// detail panel is shown empty.
    /// </summary>
    public void RefreshBag(List<GameObject> inType, List<GameObject> outType, int type)
    {
        int outIndex = 0;
        for (int i = 0; i < outType.Count; i++)
        {
            if (outType[i])
            {
                for (int j = 0; j < outType[i].transform.childCount; j++)
                {
                    GameObject item = outType[i].transform.GetChild(j).gameObject;
                    PanelItemInfo info = item.GetComponent<PanelItemInfo>();
                    if (info.itemRealID == curChooseItemID)
                    {
                        info.RemoveItemInfo();
                        // Pages pair by index, so bag page 0 feeds box page 0. If no cell matched,
                        // outIndex stays 0.
                        outIndex = i;
                    }
                }
            }
            
            PanelItemInfo[] infos = outType[i].GetComponentsInChildren<PanelItemInfo>(true);
            List<PanelItemInfo> infoList = new List<PanelItemInfo>(infos);
            infoList.Sort();

        }

        if (type != 3)
        {
            PanelItemInfo[] infos1 = inType[outIndex].GetComponentsInChildren<PanelItemInfo>(true);
            List<PanelItemInfo> infoList1 = new List<PanelItemInfo>(infos1);
            infoList1.Sort();

            for (int i = 0; i < infoList1.Count; i++)
            {
                // A cell with itemRealID 0 counts as empty; only the first one in sorted order is
                // filled.
                if (infoList1[i].itemRealID == 0)
                {
                    // The ID placed is the key made by the Put methods, or curChooseItemID when
                    // none was set.
                    infoList1[i].SetItemInfo(newItemID != 0 ? newItemID : curChooseItemID, type);
                    break;
                }
            }
        }
        // Both IDs are reset before RefreshPanel, so it takes its empty branch; the 1 passed in
        // becomes curChooseType.
        newItemID = 0;
        curChooseItemID = 0;
        RefreshPanel(1);
    }




}
