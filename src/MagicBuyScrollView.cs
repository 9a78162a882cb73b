/*
 * Builds a grid of purchasable charge entries on an NGUI scroll view and fills its cells through a
 * Lua call as UIWrapContent recycles rows. Instcne first tears down the previous grid, then
 * filters the mall manager's charge list by platform and show flags and orders it by sort
 * ascending. It then clones a grid, row containers from Empty and up to twelve cells from objGame.
 * While scrolling, UIWrapContent calls itemInitialize for each visible row, which maps the row's
 * index to data positions and passes each cell to setItem. Two further methods send purchase
 * requests to the server.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

public class MagicBuyScrollView : MonoBehaviour
{
	/// <summary>
	///组件数量
	/// </summary>
    private int MaxGame;

	/// <summary>
	/// itme对象
	/// </summary>
	public GameObject objGame;
	/// <summary>
	/// 新创在ScrollView上的对象
	/// </summary>
	public GameObject ItemGridInstance;

	/// <summary>
	/// 实例数据对象
	/// </summary>
	private GameObject _itemGrid;
	/// <summary>
	/// 数据
	/// </summary>
	private List<ChargeProto> GameInfo = new List<ChargeProto> ();
	/// <summary>
	/// 筛选后的数据
	/// </summary>
	private List<ChargeProto> M_Game = new List<ChargeProto> ();


	/// <summary>
	/// Gifts
	/// </summary>
	private List<ChargeProto> GameInfoGift = new List<ChargeProto> ();

	/// <summary>
	/// item放到里面的副本对象
	/// </summary>
	private List<GameObject> MyGame = new List<GameObject> ();

	/// <summary>
	/// Cells per row; the row count in Instcne and the index math in itemInitialize both depend on
	/// it.
	/// </summary>
	private int col = 4;
	/// <summary>
	/// Row containers in row order; resetMailState empties it before each rebuild.
	/// </summary>
	public List<GameObject> _listItemGame = new List<GameObject> ();

	private BaseLua _targetLua;
    /// <summary>
    /// 连接的ScrollView
    /// </summary>
    public UIScrollView TargetScrollView;
	/// <summary>
	/// 空的item
	/// </summary>
	public GameObject Empty;
	void Awake ()
	{
		// Instcne registers every BuyButton with this component, so a BaseLua must sit on the same
		// GameObject before Instcne runs.
		_targetLua = gameObject.GetComponent<BaseLua> ();
	}
    public void InstanceGift()
    {
    }
    
    
	public void Instcne ()
	{
        // Position and clipOffset are both zeroed so the rebuilt list starts at its first row.
        TargetScrollView.gameObject.transform.localPosition = Vector2.zero;
        TargetScrollView.gameObject.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        // This runs before _itemGrid is replaced, so the handler comes off the old grid and old
        // row references are not mixed with new ones.
        resetMailState();
		GameInfo = ioo.mallmanger.GetListChargeProto;


        
		M_Game.Clear ();
		// Entries of type 3 are dropped on every platform. Platform values 2 and 3 test the
		// iosShow flag and all others test show. Platforms 0 and 1 keep every shown entry, and any
		// other value adds nothing.
		for (int i = 0; i < GameInfo.Count; i ++) {
			int platform = ioo.uiManager.GetPlatformType ();
            if (platform == 2 || platform == 3)
            {
                int eiosShow = GameInfo[i].protocharge.iosShow;
                if (eiosShow == 1 && GameInfo[i].protocharge.type != 3)
                {
                    M_Game.Add(GameInfo[i]);
                }
            }
            else
            {
                string CID = AndroidCDNUpdate.Android_Current_CID;
                int show = GameInfo[i].protocharge.show;
                if (show == 1 && GameInfo[i].protocharge.type != 3)
                {
                    if (platform == 0)
                    {
                        M_Game.Add(GameInfo[i]);
                    }
                    else if (platform == 1)
                    {
                        if (!GameInfo[i].protocharge.channel_id.Equals(null) && CID.Equals(GameInfo[i].protocharge.channel_id) && Config.USE_SDK_LOGIN)
                        {
                            M_Game.Add(GameInfo[i]);
                        }
                        else
                        {
                            M_Game.Add(GameInfo[i]);
                        }
            
                    }
                
                }
            }
		}

		// Bubble sort on protocharge.sort, ascending. Equal values are never swapped, so they keep
		// their filter order; for example sorts 3,1,2 become 1,2,3 after the first pass.
		for (int j = 0; j < M_Game.Count; j++) {
			for (int z = 0; z < M_Game.Count-1-j; z++) {
				int itemsort = M_Game[z].protocharge.sort;
				int itemNextSort = M_Game[z + 1].protocharge.sort;
				if (itemsort > itemNextSort) {
					ChargeProto a = M_Game[z];
					M_Game[z] = M_Game[z + 1];
					M_Game[z + 1] = a;
				}
			}
		}


		// A new grid is cloned from the template on every call and placed under the scroll view at
		// the template's local position.
		_itemGrid = Instantiate (ItemGridInstance) as GameObject;
		_itemGrid.transform.parent = TargetScrollView.gameObject.transform;
		_itemGrid.transform.localScale = Vector3.one;
		_itemGrid.transform.localPosition = ItemGridInstance.transform.localPosition;
		_itemGrid.gameObject.SetActive (true);


       
		// At most twelve cells are created; the wrap content reuses them for the rest of M_Game.
		if (M_Game.Count >= 12) {
			MaxGame = 12;
		} else {
			MaxGame = M_Game.Count;
		}


		// ij is the row count, ceil(MaxGame / col), raised to 2 when it is 1; 5 entries give 2
		// rows and 12 give 3. Scrolling is enabled only above two rows, and zero entries give zero
		// rows.
		int ij = MaxGame % col;
		if (ij == 0) {
			ij = MaxGame / col;
		}     
		else {
			ij = 1 + MaxGame / col;
        }

        if (ij == 1)
        {
            ij++;
        }
        if (ij > 2)
		{
			TargetScrollView.GetComponent<UIScrollView> ().enabled = true;
		}
        else
        {
			TargetScrollView.GetComponent<UIScrollView> ().enabled = false;
        }

		// Rows are named Mk_1 upward, and SortAlphabetically later orders them by name; with at
		// most three rows, alphabetic order matches numeric order.
		for (int h = 1; h <= ij; h++) {
			GameObject go = (GameObject)Instantiate (Empty) as GameObject;
			go.transform.parent = _itemGrid.transform;
			go.transform.localScale = new Vector3 (1,1,1);
			go.name = "Mk_" + h;
			_listItemGame.Insert (h - 1, go);
			go.gameObject.SetActive (true);
            go.transform.localPosition = new Vector3(0, 0, 0);
		}
		// 1-based cell i goes into row (i-1)/col, so i=4 gives a=1, y=0 and is moved to row 0,
		// while i=5 lands in row 1.
		for (int i = 1; i <=MaxGame; i++) {
			GameObject go = (GameObject)Instantiate (objGame) as GameObject;
			int a = i / col;
			int y = i % col;
			if (y == 0) {
				a = a - 1;
				y = col;
			}
			go.name = "item_" + i;
            go.transform.parent = _listItemGame[a].transform;
			_listItemGame[a].gameObject.GetComponent<UIGrid>().Reposition();
			go.transform.localScale =new Vector3 (1,1,1);
			go.gameObject.SetActive (true);
			Transform trans = go.transform.Find ("BuyButton");
			// objGame must contain a child named BuyButton, otherwise trans is null here.
			_targetLua.AddClickObj(trans.gameObject);
	     }
        // When there is one row or none, the BoxCollider2D on each row is turned off.
        if (_listItemGame.Count <= 1)
        {
            for (int i = 0; i < _listItemGame.Count; i++)
            {
                _listItemGame[i].gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
        }

        // len counts rows over every filtered entry, not only the twelve cells. With minIndex at
        // -(len-1), realIndex can run from 0 down; for example 18 entries give len 5 and minIndex
        // -4.
        int len = 0;
        if (M_Game.Count%col != 0)
        {
            len = M_Game.Count/col + 1;
        }
        else
        {
            len = M_Game.Count / col;
        }
        _itemGrid.GetComponent<UIWrapContent>().SortAlphabetically();
        _itemGrid.GetComponent<UIWrapContent>().minIndex = -(len-1);
        _itemGrid.GetComponent<UIWrapContent>().onInitializeItem += this.itemInitialize;//添加更新位置

	
	}
	



    
	/// <summary>
	/// 设置循环滚动每组初始化位置显示数据
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="wrapIndex"></param>
	/// <param name="realIndex"></param>
	void itemInitialize (GameObject obj, int wrapIndex, int realIndex)
	{
        // realIndex counts downward from 0, so negating it gives the row number. Cell i of row r
        // reads 1-based entry r*col+1+i; for example row 2, cell 1 reads entry 10.
        int idx = -realIndex;
		for (int i = 0; i < obj.transform.childCount; i++)
		{
			GameObject child = obj.transform.GetChild(i).gameObject;
            int k = idx * col + 1 + i;
            setItem(k, child);
		}
	}
	/// <summary>
	/// 设置一个物品数据
	/// 为了更新数据需要在循环滚动初始化更新调用，也可用于默认设置
	/// </summary>
	/// <param name="index"></param>
	/// <param name="obj"></param>
	void setItem (int index, GameObject obj)
	{
	    obj.SetActive(true);
        // Turns the 1-based index into a list position. Cells past the end of M_Game are hidden,
        // so a partial last row shows only filled cells.
        index--;
        if (index >= M_Game.Count)
        {
            obj.gameObject.SetActive(false);
            return;
        }
        int protoid = M_Game[index].protoid;
        obj.name = "Item_" + protoid.ToString();
        LuaManager._instance.CallMethodLua("SetMagicIcon", "panelMagicBuy", M_Game[index], obj);
	}


	/// <summary>
	/// 重置列表的状态
	/// </summary>
	void resetMailState ()
	{
		if (_itemGrid != null) {
			// Removing the handler before the grid is destroyed keeps UIWrapContent from calling
			// into a grid that no longer exists.
			_itemGrid.GetComponent<UIWrapContent>().onInitializeItem -= this.itemInitialize;
		}

		NGUITools.Destroy (_itemGrid);
		MyGame.Clear ();
        _listItemGame.Clear();
	}

	//敬请购买调用   
	public void Buy_Aftter (int id)
	{
		// Passes the charge id straight to the mall manager's charge request.
		ioo.mallmanger.SendChargeMessage (id);
	}

	void resetScrollView ()
	{
		
	}

	//测试购买
	public void TestBuy_After (int id)
	
	{
		// Shows the waiting panel, then sends the id and the sell_rmb price. Both are cast to
		// ushort, so values above 65535 wrap.
		ioo.uiManager.showUIPanel ("panelWaiting", 6, 11);
		Protocharge test_charge = ioo.protoManager.Protocharg.get (id);
		msg_class.test_charge_c2s.Data test_charge_data = new msg_class.test_charge_c2s.Data ();
		test_charge_data.chargeid = (ushort)id;
		test_charge_data.chargemoney= (ushort)test_charge.sell_rmb;
		ioo.networkManager.Send (test_charge_data.msgid, test_charge_data);

	}


}
