/*
 * Builds an NGUI wrap-around list of mail entries inside a scroll view. Instcne clears the
 * previous grid, takes the mail key list from the mail manager, creates a fresh grid with a small
 * pool of item objects and registers each item for clicks with the BaseLua component fetched in
 * Awake. It then hooks itemInitialize to UIWrapContent. As items are recycled, their negative real
 * indices are flipped into list positions, the mail is looked up by key, and the item and mail
 * data are passed to the Lua "SetItem" function of "panelMail".
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class mailScrollView : MonoBehaviour {

	/// 单个物品
	public GameObject objGame;
	/// 内部用gride
	private GameObject _itemGrid;
	/// gride 实例
	public GameObject ItemGridInstance;
	/// 外层scrollview
	public GameObject TargetScrollView;
	private BaseLua _targetLua;
	
	/// 物品对象缓存
	private List<msg_class.maildata> _itemList = new List<msg_class.maildata> ();

	/// <summary>
	/// Number of pooled item objects; Instcne overwrites it before creating any.
	/// </summary>
	private int MaxGame = 6;
	private Dictionary<int ,msg_class.maildata> Myinfo = new Dictionary<int ,msg_class.maildata>();
	private List<GameObject> ALLgame = new List<GameObject> ();
	private List<ulong> GameInfo = new List<ulong>();
	private List<int> BagId = new List<int>();
	private List<int> Bagnum = new List<int>();

	private void Awake()
	{
		_targetLua = this.gameObject.GetComponent <BaseLua>();
	}

	/// <summary>
	/// 显示所有物品
	/// </summary>
	public void Instcne()
	{
		// Returns the panel to its starting offset so a rebuilt list begins at its first entry.
		TargetScrollView.gameObject.transform.localPosition = new Vector3 (0, -220, 0);
		TargetScrollView.gameObject.GetComponent<UIPanel> ().clipOffset = Vector2.zero;
		resetMailState ();

		GameInfo = ioo.mailManager.DictKey;
		// More than 5 mails get a fixed pool of 8 recycled items; otherwise there is one item per
		// mail, for example 3 mails give 3 items, and 0 mails give none.
		if(GameInfo.Count > 5)
		{
			MaxGame = 8;
 		}
		else
		{
			MaxGame = GameInfo.Count;
		}

		_itemGrid = Instantiate (ItemGridInstance) as GameObject;
		_itemGrid.transform.parent = TargetScrollView.gameObject.transform;
		_itemGrid.transform.localScale = Vector3.one;
		_itemGrid.transform.localPosition = ItemGridInstance.transform.localPosition;
		_itemGrid.gameObject.SetActive (true);

		for (int i = 1; i <= MaxGame; i++)
		{
			GameObject item = Instantiate (objGame) as GameObject;
			item.transform.parent = _itemGrid.transform;
			item.transform.localScale = new Vector3 (1, 1, 1);
			_targetLua.AddClickObj (item.gameObject);
		}

		// Dragging is only allowed when there are more than 4 mails.
		TargetScrollView.gameObject.GetComponent<UIScrollView> ().enabled = GameInfo.Count > 4;

		UIWrapContent wrap = _itemGrid.GetComponent<UIWrapContent> ();
		wrap.SortAlphabetically ();
		// Real indices run from 0 downward, so 10 mails allow realIndex 0 to -9.
		wrap.minIndex = -(GameInfo.Count - 1);
		wrap.onInitializeItem += itemInitialize;
	}

	private void itemInitialize (GameObject obj, int wrapIndex, int realIndex)
	{
		// For example, realIndex -3 becomes list position 3.
		int index = -realIndex;
		setItem (index, obj);
	}

	private void setItem (int index, GameObject obj)
	{
		// Recycled items may have been hidden before, so each one is reactivated first; positions
		// past the end of the list are then hidden again.
		obj.gameObject.SetActive (true);
		if (index >= GameInfo.Count)
		{
			obj.SetActive (false);
		}
		else
		{
			msg_class.maildata data = ReturnMyInfo (index);
			obj.gameObject.name = "Item-" + index.ToString ();
			LuaManager._instance.CallMethodLua ("SetItem", "panelMail", new object[] { obj, data });
		}
	}

	public msg_class.maildata ReturnMyInfo (int id)
	{		
		// The id is a position in the key list, not a mail key; the result is null when the
		// manager holds no data for that key.
		if(ioo.mailManager.MAilInfo(GameInfo[id]) == null)
			return null;
		
		return ioo.mailManager.MAilInfo(GameInfo[id]);
	}

	/// <summary>
	/// 重置状态
	/// </summary>
	private void resetMailState()
	{
        if(_itemGrid != null)
		{
			// The handler is removed before the grid is destroyed, so only the newest grid's wrap
			// content calls itemInitialize.
			_itemGrid.GetComponent<UIWrapContent> ().onInitializeItem -= itemInitialize;
		}
		NGUITools.Destroy (_itemGrid);
		GameInfo.Clear ();
	}
	
	public void SendMailInfo (int id, int flagStart)
	{
		// Only flag values 1 and 2 are written; any other value, or a key with no mail data,
		// changes nothing.
		if (ioo.mailManager.MAilInfo (GameInfo[id]) == null)
			return;
		if (flagStart == 2)
		{
			ioo.mailManager.MAilInfo (GameInfo[id]).flag = 2;
		}
		else if (flagStart == 1)
		{
			ioo.mailManager.MAilInfo (GameInfo[id]).flag = 1;
		}
	}
	
	public bool GOInBag(msg_class.maildata Data)
	{
		// BagId and Bagnum are reused parallel lists, cleared on each call, holding one proto id
		// and one count per attached item.
		BagId.Clear ();
		Bagnum.Clear ();
		for(int i = 0;i<Data.itemlist.Count;i++)
		{
			BagId.Add((int)Data.itemlist[i].item_protoid);
			Bagnum.Add((int)Data.itemlist[i].item_num);
		}
		return ioo.itemManager.IsBagFull (BagId, Bagnum);
	}

	private void Update()
	{
	}
}
