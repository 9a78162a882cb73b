/*
 * Fills a handbook scroll view with either collection items in rows of four or record entries.
 * NGUI UIWrapContent recycles a fixed pool of objects, and their content is set by Lua functions
 * of panelBook. Each Create method first calls resetClear, which removes the wrap callbacks and
 * destroys both grids, so only one kind of list exists at a time. isClickSelected chooses between
 * all configured collections in config order and only the collections already owned.
 */
using UnityEngine;
using System.Collections.Generic;

public class HandBookScrollView : MonoBehaviour                   
{
	private List<GameObject> _listItemHolders = new List<GameObject>();

	/// <summary>
	/// Slot k in a row is placed at x = (k-1)*170, so the fourth slot sits at 510.
	/// </summary>
	private const float _ITEM_DISTANCE = 170;
	/// <summary>
	/// The pool holds 24 items, which is six holders of four; rows beyond these reuse them through
	/// itemInitialize.
	/// </summary>
	private const int _MAX_CREATE_ITEM_NUM = 24;

	public GameObject ItemInstance;
	public GameObject ItemHolderInstance;
	public GameObject ItemGridInstance;

	public GameObject ItemRecord;
	public GameObject ItemRecordGrid;

    public UIScrollView TargetScrollView;

    public bool isClickSelected = false;

    [HideInInspector]
    public List<GameObject> ListItemObjects = new List<GameObject>();

    private int _createItemNumber;

	private GameObject _itemGrid;

	private BaseLua	_targetLua;

	private BookType _bookType;
	private CollectType _collectType;
	private int _bookDataType;
	private int _pageNum;

    private Dictionary<int, int> ChoseItem = new Dictionary<int, int>();// 存放着东西的ID 
    private Dictionary<string, GameObject> ChoseItemObj = new Dictionary<string, GameObject>();
	private List<int> RatityItem = new List<int>();
	
	private List<msg_class.itemdata> _itemList = new List<msg_class.itemdata>();

	private List<int> m_ItemList = new List<int>();

    [HideInInspector]
    public List<GameObject> ItemObjList = new List<GameObject>();

	private int RecordItemMaxCount = 6;
	private List<ProtoRecordInfo> m_RecordList = new List<ProtoRecordInfo>();
	private List<GameObject> m_RecordObjs = new List<GameObject>();
	private GameObject m_RecordGrid; 

	private SpringPanel mSpringPanel;

	private int HolderNumber = 6;
	private int ItemCountLine = 4;

	private List<ProtoCollectInfo> currentGatherLists = new List<ProtoCollectInfo>();

	private void Awake()
	{
		_targetLua = gameObject.GetComponent<BaseLua>();
	}

	private void Start()
	{

	}

	private void OnDestroy()
	{
	}

	/// <summary>
	/// Always shows the first page of subType; mainType does not affect the result.
	/// </summary>
	public void InitItems(int mainType,int subType)
	{
		currentGatherLists.Clear();
		m_RecordList.Clear();
			CreateCollectItems(subType,1);
	}
	
	public void CreateCollectItems(int tabID,int curPage)
    {
    	resetClear();

        if (!isClickSelected)
        {
            currentGatherLists = ioo.AchieveManager.GetCollectConfig(tabID);
            ioo.AchieveManager.SetItemsOrder(ref currentGatherLists);
			currentGatherLists = ioo.AchieveManager.GetPageList(curPage, currentGatherLists);
        }
        else
        {
            currentGatherLists = ioo.AchieveManager.GetHavedCollects(tabID);
			currentGatherLists = ioo.AchieveManager.GetPageList(curPage, currentGatherLists);
        }

		_createItemNumber = _MAX_CREATE_ITEM_NUM;

		TargetScrollView.enabled = true;
		
		int TotalSize = currentGatherLists.Count;
		// SetTip receives the tab id when the page is empty and -1 otherwise.
		if (TotalSize == 0) {
			LuaManager._instance.CallMethodLua ("SetTip", "panelBook", tabID);
		} else {
			LuaManager._instance.CallMethodLua ("SetTip", "panelBook", -1);
		}

		// With 24 items and 4 per row the remainder is 0, giving 6 holders; a remainder would add
		// one partial row.
		int HolderNumber = (_createItemNumber % ItemCountLine);
		if(HolderNumber == 0)
		{
			HolderNumber = (_createItemNumber / ItemCountLine) ;
		}
		else 
		{
			HolderNumber = 1 + _createItemNumber / ItemCountLine ;
		}

		_itemGrid = Object.Instantiate( ItemGridInstance) as GameObject ;
		_itemGrid.transform.parent = TargetScrollView.gameObject.transform;
		_itemGrid.transform.localScale = Vector3.one;
		_itemGrid.transform.localPosition = ItemGridInstance.transform.localPosition;
		_itemGrid.gameObject.SetActive(true);

		for (int i = 1; i <= HolderNumber; ++i)
		{
			GameObject holder = Object.Instantiate(ItemHolderInstance) as GameObject;
			holder.transform.parent = _itemGrid.transform;
			holder.transform.localPosition = Vector3.zero;
			holder.transform.localScale = Vector3.one;
			holder.name = "ItemHolder_" + i.ToString();
			_listItemHolders.Insert(i - 1, holder);
		}

		for (int i = 1; i <= _createItemNumber; ++i)
		{
			GameObject item = Object.Instantiate(ItemInstance) as GameObject;
			// Item i goes to holder (i-1)/4 at slot ((i-1)%4)+1, so i=4 lands in holder 0 slot 4
			// and i=5 in holder 1 slot 1.
			int HolderIndex = i / ItemCountLine;
			int index = i % ItemCountLine;
			if(index == 0)
			{
				HolderIndex -- ; 
				index = ItemCountLine;
			}

			item.transform.parent = _listItemHolders[HolderIndex].transform;
			item.transform.localPosition = new Vector3((index - 1) * _ITEM_DISTANCE, 0, 0);
			item.transform.localScale = Vector3.one;

			_targetLua.AddClickObj(item);
			// Both the item and its first child are registered, so clicks on either reach Lua.
			_targetLua.AddClickObj(item.transform.GetChild(0).gameObject);
			
			ListItemObjects.Add(item);
			ItemObjList.Add(item);
			setItem(i, item);
		}

		int rowCount = 0;
		// Rows come from the page size, so 30 entries give 8 rows and minIndex -7.
		if(TotalSize % ItemCountLine != 0)
		{
			rowCount = TotalSize / ItemCountLine  + 1;
		}
		else 
		{
			rowCount = TotalSize / ItemCountLine ;
		}
		_itemGrid.GetComponent<UIWrapContent>().minIndex = -(rowCount - 1);
		_itemGrid.GetComponent<UIWrapContent>().onInitializeItem += itemInitialize;
		_itemGrid.GetComponent<UIGrid>().Reposition();

		// Scrolling is turned off for 16 or fewer entries, which is four full rows.
		bool isHideScrollBar = TotalSize <= 16;
//		1、数据小于隐藏
//		2、解决0页数据时，图鉴上按钮时不移动列表默认置为空
		TargetScrollView.enabled = !isHideScrollBar;
		TargetScrollView.ResetPosition();
		TargetScrollView.gameObject.GetComponent<UIPanel>().clipOffset = Vector2.zero;
		TargetScrollView.gameObject.transform.localPosition = new Vector3(280,-31,0);
    }

	/// <summary>
	/// Takes a 1-based index. Past the end of the list, Lua clears the slot; otherwise the name
	/// carries the zero-based index and the config id.
	/// </summary>
	private void setItem(int index, GameObject obj)
	{
		obj.SetActive(true);
		index -= 1;
		if (index >= currentGatherLists.Count)
		{
			LuaManager._instance.CallMethodLua("ClearCollectItem","panelBook",obj);
			return;
		}
		
		ProtoCollectInfo protoInfo = currentGatherLists[index];
		obj.name = "Item_" + index.ToString() + "@" + protoInfo.id.ToString();
		LuaManager._instance.CallMethodLua("SetCollectItem", "panelBook", protoInfo, obj);
	}

	private void itemInitialize(GameObject obj, int wrapIndex, int realIndex)
	{
		// The wrap row is |realIndex| and its children get items row*4+1 to row*4+4, so realIndex
		// -7 asks for items 29 to 32. With 30 entries, 31 and 32 are cleared.
		int _realIndex =  Mathf.Abs(realIndex) + 1 ;
   		int _wrapIndex = Mathf.Abs (wrapIndex) + 1;
		obj.name = _wrapIndex.ToString () + "Holder"+_realIndex.ToString();

		int holderIndex = _realIndex - 1;
		for (int i = 0; i < obj.transform.childCount; ++i )
		{
			GameObject child = obj.transform.GetChild(i).gameObject;
			int index = holderIndex * ItemCountLine + 1 + i;
			setItem(index, child);
		}
	}

	public void CreateRecordItems(int part)
	{
		resetClear();
		m_RecordList = ioo.AchieveManager.GetPartRecord(part);
		int RecordListSize = m_RecordList.Count;
		if(RecordListSize <0)
			return;

		TargetScrollView.enabled = true;

		m_RecordGrid = Object.Instantiate (ItemRecordGrid) as GameObject;
		m_RecordGrid.transform.parent = TargetScrollView.gameObject.transform;
		m_RecordGrid.transform.localScale = Vector3.one;
		m_RecordGrid.transform.localPosition = ItemRecordGrid.transform.localPosition;
		m_RecordGrid.gameObject.SetActive(true);

		// Six record slots are built, and only those with a matching record are active at first.
		for(int i=1;i<=RecordItemMaxCount;++i)
		{
			GameObject recordItem = Object.Instantiate(ItemRecord) as GameObject;
			recordItem.transform.parent = m_RecordGrid.transform;
			recordItem.transform.localPosition = Vector3.zero;
			recordItem.transform.localScale = Vector3.one;
			recordItem.name = "ItemRecord_" + i.ToString();
			// A record slot is shown only when the list is at least as long as its 1-based number,
			// so with 3 records slots 1 to 3 are active.
			recordItem.SetActive((RecordListSize >= i));
			m_RecordObjs.Insert(i-1, recordItem);
			_targetLua.AddClickObj(recordItem.transform.GetChild(0).gameObject);
		}

		// With 10 records minIndex is -9, and the six slots are reused for the later rows.
		m_RecordGrid.GetComponent<UIWrapContent>().minIndex = -(RecordListSize - 1);
		m_RecordGrid.GetComponent<UIWrapContent>().onInitializeItem += itemRecordInitialize;
		TargetScrollView.ResetPosition();
	}

	private void itemRecordInitialize(GameObject obj,int wrapIndex,int realIndex)
	{
		// Each record row holds one entry, so the 1-based record index is |realIndex| + 1.
		int _realIndex = Mathf.Abs(realIndex) + 1;
		int _wrapIndex = Mathf.Abs(wrapIndex) + 1;
		
		setRecordItem(_realIndex,obj);
	}

	private void setRecordItem(int index,GameObject obj)
	{
		obj.SetActive(true);
		index -= 1;
		if(index >= m_RecordList.Count)
		{
			LuaManager._instance.CallMethodLua("ClearRecordItem","panelBook",obj);
			return;
		}

		ProtoRecordInfo protoRecordInfo = m_RecordList[index];
		obj.name = "ItemRecord_" + index.ToString() + "@" + protoRecordInfo.id.ToString();
		LuaManager._instance.CallMethodLua("SetRecordItem","panelBook",protoRecordInfo,obj);
	}

	/// <summary>
	/// Callbacks are removed before each grid is destroyed so the old wrap no longer calls back
	/// into this object. Both grids and all lists are reset whichever list was shown.
	/// </summary>
	private void resetClear()
	{
		if(_itemGrid != null)
		{
			_itemGrid.GetComponent<UIWrapContent>().onInitializeItem -= itemInitialize;
		}

        ItemObjList.Clear();
		NGUITools.Destroy(_itemGrid);
		_listItemHolders.Clear();
		resetScrollView();
		ListItemObjects.Clear();

		if(m_RecordGrid != null)
		{
			m_RecordGrid.GetComponent<UIWrapContent>().onInitializeItem -= itemRecordInitialize;
		}
		
		m_RecordObjs.Clear();
		NGUITools.Destroy(m_RecordGrid);
	}

	private void resetScrollView()
	{
		TargetScrollView.gameObject.GetComponent<UIPanel>().clipOffset = Vector2.zero;
		TargetScrollView.gameObject.transform.localPosition = new Vector3(280,-31,0);
	}
}
