/*
 * Builds and refreshes a pooled NGUI bag grid. Each Init method clears the previous grid with
 * resetBagState, fills _itemList with a manager list or a filtered copy, then calls setBag. setBag
 * creates a fixed set of cells in rows of four under a UIWrapContent. While scrolling, the wrap
 * content calls itemInitialize, which turns a row's realIndex into item numbers and refills cells
 * through setItem; Lua panelBag functions draw each cell. Separately, AddChose toggles items into
 * a sell selection that SellChoseItem sends and ClearItem empties; ClearItem also runs when the
 * object is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BagScrollView : MonoBehaviour {

    /// <summary>
    /// Spacing between the four cells of a row: column c (1 to 4) sits at x = (c - 1) * 170 inside
    /// its holder, so column 4 is at 510.
    /// </summary>
    private const float _ITEM_DISTANCE = 170f;
    
    //最大創建數量
    private const int _MAX_CREATE_ITEM_NUM = 24;

    public GameObject ItemInstance;
    public GameObject ItemHolderInstance;
    public GameObject ItemGridInstance;
    public UIScrollView TargetScrollView;

    /// <summary>
    /// Set by setBag to 16, 20 or 24 cells.
    /// </summary>
    private int _createItemNumber;
    
    private GameObject _itemGrid;

    private BaseLua _targetLua;

    /// <summary>
    /// Only MolingImprove changes cell drawing, through the extra Lua call in setItem.
    /// </summary>
    private bagType _bagType;
    private enum bagType{
        Normal = 1,
        MolingImprove = 2,        
        ChangeClothes = 3
    }

    enum bagDetailType{
        bag_material = 1,   //材料欄
        bag_equipment = 2, //裝備欄
        bag_pieces = 3, //碎片欄
        bag_clothes = 4, //衣服欄
        bag_gift = 5, //禮包欄
    }
    /// <summary>
    /// The detail type given to InitBag; it is stored here but not read again in this class.
    /// </summary>
    private int _bagDataType;
    
	/// <summary>
	/// One holder per row of four cells; index k holds cells 4k+1 to 4k+4.
	/// </summary>
	private List<GameObject> _listItemHolders = new List<GameObject>();
    [HideInInspector]
	public List<GameObject> ListItemObjects = new List<GameObject>();

    // <itemslot, num>
    Dictionary<int, int> ChoseItem = new Dictionary<int, int>();
    // <objName, obj>
    Dictionary<string, GameObject> ChoseItemObj = new Dictionary<string, GameObject>();

    // <itemslot>
    List<int> RatityItem = new List<int>();

    /// <summary>
    /// InitBag points this at a list owned by ioo.itemManager without copying it. The other Init
    /// methods build a new filtered list, or take the list they are given.
    /// </summary>
    List<msg_class.itemdata> _itemList = new List<msg_class.itemdata>();
    [HideInInspector]
    public List<GameObject> ItemObjList = new List<GameObject>();

	private void Awake () {
        // setBag registers every cell with this component for clicks, so Awake must run before any
        // Init method.
        _targetLua = gameObject.GetComponent<BaseLua>();
	}

	private void Start () {
	}

    void OnDestroy()
    {
        // Drops the sell selection together with the view.
        ClearItem();
    }

    /// <summary>
    /// 創建主背包資料
    /// </summary>
	public void InitBag (int bagType, bool bWithoutExpEquip = false) {
        _bagType = BagScrollView.bagType.Normal;
        _bagDataType = bagType;

        // The old grid must be gone and its wrap callback removed before setBag builds a new one.
        resetBagState();

        // Unknown detail types fall through to the equipment-without-material list.
        if (bagType == (int)bagDetailType.bag_material)
            _itemList = ioo.itemManager.List_AllHeroMaterialData;
        else if (bagType == (int)bagDetailType.bag_equipment){
            if(bWithoutExpEquip)
                _itemList = ioo.itemManager.List_AllEquipDataWithoutExp;
            else
                _itemList = ioo.itemManager.List_AllEquipData;
        }
        else if (bagType == (int)bagDetailType.bag_pieces)
            _itemList = ioo.itemManager.List_AllPiecesData;
        else if (bagType == (int)bagDetailType.bag_clothes)
            _itemList = ioo.itemManager.List_ClothesData;
        else if(bagType == (int)bagDetailType.bag_gift)
            _itemList = ioo.itemManager.List_GiftData;//gift list
        else
            _itemList = ioo.itemManager.List_AllEquipDataWithoutMaterial;
                
        // The trailing true marks this as the main bag; the filtered bags below pass false.
        LuaManager._instance.CallMethodLua("SetItemTotalNumLabel", "panelBag", new object[]{_itemList.Count, bagType, true});

        setBag();
	}

	void setBag () {
       _createItemNumber = _MAX_CREATE_ITEM_NUM;

        TargetScrollView.enabled = true;
        
	    // Cell count by list size: 10 items -> 16 cells, 18 -> 20, 30 -> 24. Lists above 24 rely
	    // on wrapping.
	    if(_itemList.Count <= 16){
	        _createItemNumber = 16;
	    }
	    if(_itemList.Count > 16 && _itemList.Count <= 20){
	        _createItemNumber = 20;
	    }
        if (_itemList.Count > 20)
        {
            // Lists over 20 items show a loading panel, which HideAwardLoad removes at the end of
            // this method.
            ioo.uiManager.showUIPanel("AnimtorLoad", 5, 11);
        }
        
	    // Rows needed, rounded up: 24 cells -> 6 rows, 20 -> 5, 16 -> 4.
	    int _itemGridNum = _createItemNumber%4;
	    if(_itemGridNum == 0){
	        _itemGridNum = _createItemNumber/4;
	    }
	    else{
	        _itemGridNum = 1+ _createItemNumber/4;
	    }
	    
        _itemGrid = Instantiate(ItemGridInstance) as GameObject;

        _itemGrid.transform.parent = TargetScrollView.gameObject.transform;
        _itemGrid.transform.localScale = Vector3.one;

        // The clone takes the template's local position, because its new parent is the scroll
        // view.
        _itemGrid.transform.localPosition = ItemGridInstance.transform.localPosition;
        
	    _itemGrid.gameObject.SetActive(true);

		for (int i=1; i<=_itemGridNum; i++) {
			GameObject item = Instantiate(ItemHolderInstance) as GameObject;
            item.transform.parent = _itemGrid.transform;
			item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
			item.name = "ItemHolder_" + i.ToString();
			
			// Holders are created in order, so inserting at i-1 appends.
			_listItemHolders.Insert(i-1, item);
		}
		
		for (int i=1; i<=_createItemNumber; i++) {
			GameObject item = Instantiate(ItemInstance) as GameObject;

			// Maps cell i to a row and column: i=5 -> row 1, column 1, x=0; i=8 -> 8/4=2 with
			// remainder 0, which becomes row 1, column 4, x=510.
			int number = i/4;
			int itemGridColume = i%4;
			
			if(itemGridColume == 0){
				number--;
				itemGridColume = 4;
			}
			
			item.transform.parent = _listItemHolders[number].transform;
            item.transform.localPosition = new Vector3((itemGridColume - 1) * _ITEM_DISTANCE, 0f, 0f);
			item.transform.localScale = Vector3.one;

            _targetLua.AddClickObj(item);

			ListItemObjects.Add(item);

            ItemObjList.Add(item);

			// Cell i shows _itemList[i-1], or is blanked when the list is shorter.
			setItem(i, item);
		}
        
        // Holder names run from ItemHolder_1 to ItemHolder_6 at most, so alphabetical order
        // matches creation order.
        _itemGrid.GetComponent<UIWrapContent>().SortAlphabetically();
        // Rows the whole list needs, rounded up. For 18 items that is 5, so minIndex becomes -4:
        // realIndex runs 0, -1, ... downward, and row 5 has realIndex -4.
        int minIndex = 0;
        if(_itemList.Count % 4 != 0 ){
            minIndex = _itemList.Count/4 + 1;
        }
        else{
            minIndex = _itemList.Count/4;
        }
	    _itemGrid.GetComponent<UIWrapContent>().minIndex = (minIndex -1)*-1;
        // Unsubscribed again in resetBagState before the grid is destroyed.
        _itemGrid.GetComponent<UIWrapContent>().onInitializeItem += itemInitialize;
        
        TargetScrollView.ResetPosition();
        // With 16 items or fewer every item fits in the fixed cells, so scrolling is turned off.
        if(_itemList.Count <= 16){
            TargetScrollView.enabled = false;
        }
        if (_itemList.Count > 20)
        {
            HideAwardLoad();
        }
	}

    void HideAwardLoad()
    {
        ioo.uiManager.DestroyUIPanel("AnimtorLoad");
    }

	void setItem (int index, GameObject obj) {
		obj.name = "Item_" + index.ToString();
		obj.SetActive(true);

		// Converts the 1-based cell number to a list index.
		index--;
		if (index >= _itemList.Count) {
            // Cells past the end of the list are blanked by Lua instead of hidden.
            LuaManager._instance.CallMethodLua("ClearItem", "panelBag", new object[] { obj });
		} else {
			msg_class.itemdata msgData = _itemList[index];
            LuaManager._instance.CallMethodLua("SetItem", "panelBag", new object[] {msgData, obj });

            // The modify bag also calls the equipment panel after drawing each real item.
            if (_bagType == BagScrollView.bagType.MolingImprove)
            {
                LuaManager._instance.CallMethodLua("SetHideSprite", "panelEquipImprove", new object[] { });
            }
		}
		
		// Disabling and re-enabling makes Unity run the cell's OnDisable and OnEnable handlers
		// after its contents change.
		obj.SetActive(false);
		obj.SetActive(true);
	}

	void itemInitialize (GameObject obj, int wrapIndex, int realIndex) {
        // realIndex counts rows downward as 0, -1, -2... For realIndex -3 the row's four children
        // get item numbers 13 to 16, which are _itemList[12..15].
        int number = (realIndex * -1);
		
		for (int i=0; i<obj.transform.childCount; i++) {
			GameObject subItem = obj.transform.GetChild(i).gameObject;
			
			int finalNumber = number*4 + 1 + i;
			setItem(finalNumber, subItem);
		}
	}
	
    private void resetBagState(){
        if (_itemGrid != null) {
            // Must happen while _itemGrid still refers to the old grid; otherwise the destroyed
            // grid keeps this handler.
            _itemGrid.GetComponent<UIWrapContent>().onInitializeItem -= itemInitialize;
        }

        ItemObjList.Clear();

        NGUITools.Destroy(_itemGrid);
        _listItemHolders.Clear();

        resetScrollView();

        ListItemObjects.Clear();
    }
    
    private void resetScrollView() {
        // Moves the view and its clip offset back to the top, so a new grid starts at its first
        // row.
        TargetScrollView.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        TargetScrollView.gameObject.GetComponent<UIPanel>().clipOffset = Vector2.zero;
    }

    #region 拆解/改造
    /// <summary>
    /// 初始化改造背包資料
    /// </summary>
    public void InitMolingBag(List<msg_class.itemdata> currentList) {
        
        _bagType = BagScrollView.bagType.MolingImprove;
        resetBagState();

        // The caller's list is used as-is; later changes to it show up on the next wrap refill.
        _itemList = currentList;
        setBag();
	}
    
    #endregion

    /// <summary>
    /// 更換時裝用背包(衣櫃)
    /// </summary>
    public void InitClothesBagData_ChangeClothes(int heroProtoID) {
        
        _bagType = BagScrollView.bagType.ChangeClothes;
        resetBagState();

        _itemList = new List<msg_class.itemdata>();
        for (int i = 0; i < ioo.itemManager.List_ClothesData.Count; i++)
        {
            msg_class.itemdata itemData = ioo.itemManager.List_ClothesData[i];
            // Item rules come from the prototype table by protoid; heroTimeEquip decides which
            // hero may wear the item.
            ProtoItemInfo itemInfo = ioo.protoManager.ProtoItemInfoMgrTable.get(itemData.protoid);
            
            //允許更換的英雄
            if (itemInfo.heroTimeEquip == heroProtoID)
                _itemList.Add(itemData);
        }

        // Shares the filtered list with the item manager, so both refer to the same list.
        ioo.itemManager.List_CurHeroClothesData = _itemList;

        setBag();

        // The label gets the count of all clothes, not of the filtered ones.
        LuaManager._instance.CallMethodLua("SetItemTotalNumLabel", "panelBag", new object[] { ioo.itemManager.List_ClothesData.Count, (int)bagDetailType.bag_clothes, false });
    }

        /// <summary>
    /// 更換時裝用背包(衣櫃)
    /// </summary>
    public void InitPiecesBagData_ChangeClothes(int heroProtoID) {
        
        _bagType = BagScrollView.bagType.ChangeClothes;
        resetBagState();

        _itemList = new List<msg_class.itemdata>();
        for (int i = 0; i < ioo.itemManager.List_AllPiecesData.Count; i++)
        {
            msg_class.itemdata itemData = ioo.itemManager.List_AllPiecesData[i];
            ProtoItemInfo itemInfo = ioo.protoManager.ProtoItemInfoMgrTable.get(itemData.protoid);
            
            //允許更換的英雄
            if (itemInfo.heroTimeEquip == heroProtoID)
                _itemList.Add(itemData);
        }

        ioo.itemManager.List_CurHeroPiecesData = _itemList;

        setBag();

        LuaManager._instance.CallMethodLua("SetItemTotalNumLabel", "panelBag", new object[] { ioo.itemManager.List_AllPiecesData.Count, (int)bagDetailType.bag_pieces, false });
    }

    public void InitPiecesBagData_ChangePet()
    {
        // _bagType is not set here, so it keeps whatever the previous Init call set.
        resetBagState();

        _itemList = new List<msg_class.itemdata>();
        for (int i = 0; i < ioo.itemManager.List_AllPiecesData.Count; i++)
        {
            msg_class.itemdata itemData = ioo.itemManager.List_AllPiecesData[i];
            ProtoItemInfo itemInfo = ioo.protoManager.ProtoItemInfoMgrTable.get(itemData.protoid);

            // Keeps only pieces whose subType is one of the three pet decoration sub-types.
            if (itemInfo.subType == (int)Item_Sub_Type.Hero_decorate_pets_01 ||
                itemInfo.subType == (int)Item_Sub_Type.Hero_decorate_pets_02 ||
                itemInfo.subType == (int)Item_Sub_Type.Hero_decorate_pets_03)
                _itemList.Add(itemData);
        }

        ioo.itemManager.List_CurHeroPiecesData = _itemList;

        setBag();
    }

    //背包選擇裝備
    public void InitPiecesBagData_Equipment(int equipType)
    {
        resetBagState();

        _itemList = new List<msg_class.itemdata>();
        for (int i = 0; i < ioo.itemManager.List_AllPiecesData.Count; i++)
        {
            msg_class.itemdata itemData = ioo.itemManager.List_AllPiecesData[i];
            ProtoItemInfo itemInfo = ioo.protoManager.ProtoItemInfoMgrTable.get(itemData.protoid);
            
            // Keeps pieces whose subType equals the requested equipType.
            if (itemInfo.subType == equipType)
                _itemList.Add(itemData);
        }

        ioo.itemManager.List_CurHeroPiecesData = _itemList;

        setBag();
    }

    /// <summary>
    /// 設定穿戴裝備用背包
    /// </summary>
    /// <param name="equipType"></param>
    public void InitEquipmentBag(int equipType, bool bImprove = false, bool bIsImproveItem = false)
    {
        resetBagState();

        _itemList = new List<msg_class.itemdata>();
        for (int i = 0; i < ioo.itemManager.List_AllHeroMaterialData.Count; i++)
        {
            msg_class.itemdata itemData = ioo.itemManager.List_AllHeroMaterialData[i];
            ProtoItemInfo itemInfo = ioo.protoManager.ProtoItemInfoMgrTable.get(itemData.protoid);
            
            // Upgrade mode keeps items with type 5 and subType other than 10; when bIsImproveItem
            // is set it also drops subType 7. Otherwise subType must equal equipType.
            if (bImprove)
            {
                //材料類型的道具資料表的subType為7,10代表升星石
                if (bIsImproveItem && itemInfo.subType == 7)
                    continue;
                if (itemInfo.type == 5 && itemInfo.subType != 10)
                    _itemList.Add(itemData);
            }
            else
            {
                if (itemInfo.subType == equipType)
                    _itemList.Add(itemData);
            }
        }

        if (bImprove && bIsImproveItem)
        {
            // remove equipment itself
            object[] args = LuaManager._instance.CallMethodLua("GetCurEquipID", "panelBag", new object[] { });
            // Lua may return the ID as a float string: "4521.0" becomes "4521", and long.Parse
            // then gets 4521. Parse throws if the text is not an integer.
            string strEquipID = args[0].ToString();
            strEquipID = strEquipID.Replace(".0", string.Empty);
            long uiEquipID = long.Parse(strEquipID);
 
            // Removes the equipment being upgraded from its own material list.
            for (int i = 0; i < _itemList.Count; ++i)
            {
                if (_itemList[i].itemid == uiEquipID)
                    _itemList.RemoveAt(i);
            }

        }


        // Sorts before sharing and drawing, so the manager list and the grid use the same order.
        repositionItemList();


        ioo.itemManager.List_CurHeroEquipTypeData = _itemList;

        setBag();

        // The count shown is the size of the whole material list, not of the filtered one.
        LuaManager._instance.CallMethodLua("SetItemTotalNumLabel", "panelBag", new object[] { ioo.itemManager.List_AllHeroMaterialData.Count, equipType, false });
    }

    private void repositionItemList()
    {
        // Bubble sort: each pass moves the wanted item from the end toward position i. Example:
        // [A(sub 3), B(sub 7)] at j=1 swaps to [B, A], because subType 7 always moves ahead of
        // other sub-types.
        for (int i = 0; i < _itemList.Count - 1; ++i)
        {
            for (int j = _itemList.Count - 1 ; j > i; --j )
            {
               msg_class.itemdata tempBigItem = _itemList[j];
               msg_class.itemdata tempSmallItem = _itemList[j-1];
               ProtoItemInfo tempBigItemInfo = ioo.protoManager.ProtoItemInfoMgrTable.get(tempBigItem.protoid);
               ProtoItemInfo tempSmallItemInfo = ioo.protoManager.ProtoItemInfoMgrTable.get(tempSmallItem.protoid);               
               if (tempBigItemInfo.subType == 7 && tempSmallItemInfo.subType != 7)   
               {
                   //switch
                   _itemList[j] = tempSmallItem;
                   _itemList[j-1] = tempBigItem;
               }
               else
               {
                   // Between items that are not both ordered by the subType 7 rule,
                   // ioo.itemManager.bSwitchItemPos decides whether the later item moves ahead.
                   bool bSwitchPos = ioo.itemManager.bSwitchItemPos( tempBigItem, tempSmallItem);
                   if (bSwitchPos)// bigger smaller => smaller bigger
                   {
                       _itemList[j] = tempSmallItem;
                       _itemList[j - 1] = tempBigItem;
                   }
               }
            }
        }
    }
    #region 出售

    /// <summary>
    /// 加入選擇的道具
    /// </summary>

    public bool AddChose(int id, int num, int protoid,GameObject obj)
    {
        // Each call toggles one item: the first call selects it and the second deselects it, in
        // all three collections.
        ProtoItemInfo itemInfo = ioo.protoManager.ProtoItemInfoMgrTable.get(protoid);

        //色階控制
        if (itemInfo.rare_level == 2)
        {
            // Items with rare_level 2 are also tracked, so GetRatityItem counts how many are
            // selected.
            if (RatityItem.Contains(id))
                RatityItem.Remove(id);
            else
                RatityItem.Add(id);
        }

        //special Obj
        if (ChoseItemObj.ContainsKey(obj.name))
            ChoseItemObj.Remove(obj.name);
        else
            ChoseItemObj.Add(obj.name, obj);


        // Returns true when the item was added and false when it was removed. The count stored is
        // the one passed on the call that selected it.
        if (ChoseItem.ContainsKey(id))
        {
            ChoseItem.Remove(id);
            ChangeBtn();
            return false;
        }
        else
        {
            ChoseItem.Add(id, num);
            ChangeBtn();
            return true;
        }
        

    }

    public bool isHave(GameObject obj)
    {
        // Cells are named Item_<number> by setItem, so this asks whether the item number a cell
        // currently shows is selected.
        if (ChoseItemObj.ContainsKey(obj.name))
            return true;
        else
            return false;
    }
    /// <summary>
    /// 改變出售按鈕狀態
    /// </summary>
    private void ChangeBtn()
    {
        // Selling is possible only when at least one item is selected.
        if (ChoseItem.Count > 0)
        {
            LuaManager._instance.CallMethodLua("SetBtnStye", "panelBag", new object[] { true });
        }
        else {
            LuaManager._instance.CallMethodLua("SetBtnStye", "panelBag", new object[] { false });
        }

    }

    public int GetChoseItem()
    {
        return ChoseItem.Count;
    }

    public int GetRatityItem()
    {
        return RatityItem.Count;
    }

    public void ClearItem()
    {
        RatityItem.Clear();
        ChoseItem.Clear();
        ChoseItemObj.Clear();

        
    }
    public void CancelItemObj()
    {
        //special Obj
        foreach(GameObject obj in ChoseItemObj.Values)
        {
            // Hides each selected cell's CurrentHint marker before the selection is emptied.
            obj.gameObject.transform.Find("CurrentHint").gameObject.SetActive(false);
        }
        ClearItem();
    }
    /// <summary>
    /// 發送出售道具協議
    /// </summary>
    public void SellChoseItem()
    {
        // Shows a waiting panel before sending. The selection is not cleared here.
        ioo.uiManager.showUIPanel("panelWaiting", 6, 11);

        List<msg_class.item_list> tempList = new List<msg_class.item_list>();

        // One entry per selected slot, carrying the count recorded when it was selected.
        foreach (KeyValuePair<int, int> temp in ChoseItem)
        {
            msg_class.item_list tempData = new msg_class.item_list();
            tempData.slot = temp.Key;
            tempData.num = temp.Value;
            tempList.Add(tempData);
        }

        msg_class.sell_item_list_c2s.Data A_data = new msg_class.sell_item_list_c2s.Data();
        A_data.slots = tempList;
        ioo.networkManager.Send(A_data.msgid, A_data);
    }

    #endregion
    
}
