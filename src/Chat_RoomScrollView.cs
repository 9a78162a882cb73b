/*
 * Drives the chat room's scrolling lists on NGUI: a message list for channel types 2 and 3, a
 * notice list for type 4, and a two-column grid of shielded names. Each list is rebuilt by
 * instantiating the UIScroll prefab and filling its UIGrid with a fixed pool of rows.
 * UIWrapContent then calls back (itemInitialize, GM or Shelid_Void) to bind a data entry to
 * whichever pooled row comes into view, and Lua functions in panelchatroom set the content.
 * _SetStartOPanel must run before _setEmotion or SetXiTong, which only adjust the existing panel
 * after a new entry is appended to the shared lists in ioo.noticeManager. The newest entry is
 * scrolled into view by moving the panel up by Y and offsetting its clip by the same amount.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Chat_RoomScrollView : MonoBehaviour 
{
	public GameObject GameInstance;
	public GameObject Red_Game;
	public GameObject Parent_Game;
	
	/// <summary>
	/// The 25 pooled message rows created in _SetStartOPanel; cleared and refilled on each rebuild.
	/// </summary>
	public List<GameObject> ALLGame= new List<GameObject>();
	public GameObject UIScroll;
	GameObject UIPanel;
	Vector3 StartPosition = Vector3.zero;
	public GameObject UIAcher;
	private const float _ITEM_DISTANCE = 440;
	private BaseLua _targetLua;
	/// <summary>
	/// Holds the same list object as the notice manager's record for the current channel, so
	/// entries appended there show up here without copying.
	/// </summary>
	public List<msg_class.chat_s2c.Data> INfoData =new List<msg_class.chat_s2c.Data>();
	List<string> Shieldnames =new List<string>();
	/// <summary>
	/// Once assigned, this is the same list object as ioo.noticeManager.GMChannel.
	/// </summary>
	List<GMinfo> GMGongGao = new List<GMinfo>();
	/// <summary>
	/// Vertical amount the panel is pushed up by (and its clip pulled down by) so the newest rows
	/// are visible; _setEmotion and SetXiTong add one itemHeight per new entry, so they depend on
	/// the value _SetStartOPanel left here.
	/// </summary>
	public  int Y =0;
	public GameObject GameShelid;
	GameObject Perent_Shelid;
	public GameObject UIPanel_Parent;
	GameObject Remove_Shiled;
	/// <summary>
	/// Row containers for the shielded-name grid, in row order; Set_Shelid parents each item into
	/// one of these.
	/// </summary>
	List<GameObject> _listItemGame = new List<GameObject>();
	int col = 2;//表示一共有2列
	int _createItemNumber;
	public GameObject Empty;
	
	/// <summary>
	/// Row height used to grow Y; span is the fixed Y used for short chat lists.
	/// </summary>
	int itemHeight=185;
	int span=185;
	void Start () 
	{
		_targetLua = this.gameObject.GetComponent<BaseLua>();
		// Opens on type 2, the Warld_Rexord list.
		_SetStartOPanel(2);
	}
	
	
	/// <summary>
	/// Rebuilds the list panel for one type: 3 uses Chat_Rexord, 2 Warld_Rexord, 4 GMChannel; any
	/// other type still rebuilds the 25 rows but binds no data and leaves the panel at the origin.
	/// </summary>
	public void _SetStartOPanel(int type)
	{
		Y=0;
		if(type==3)
		{
			// Trims the shared record from the front so only the last 50 entries remain; e.g. 63
			// entries removes the first 13.
			if (ioo.noticeManager.Chat_Rexord.Count>50)
			{
				ioo.noticeManager.Chat_Rexord.RemoveRange(0,ioo.noticeManager.Chat_Rexord.Count -50 );
			}
			INfoData = ioo.noticeManager.Chat_Rexord;
			
		}
		else if(type ==2)
		{
			if(ioo.noticeManager.Warld_Rexord.Count>50)
			{
				ioo.noticeManager.Warld_Rexord.RemoveRange(0,ioo.noticeManager.Warld_Rexord.Count -50 );
			}
			INfoData = ioo.noticeManager.Warld_Rexord;
		}
		else if(type ==4)
		{
			if(ioo.noticeManager.GMChannel.Count>50)
			{
				ioo.noticeManager.GMChannel.RemoveRange(0,ioo.noticeManager.GMChannel.Count -50 );
			}
			GMGongGao =ioo.noticeManager.GMChannel ;
		}
		ALLGame.Clear ();
		// Unhooks the callback from the old grid before destroying the old panel, so a destroyed
		// grid no longer calls into this component.
		if (UIPanel != null && UIPanel.gameObject != null)
		{
			Parent_Game.GetComponent<UIWrapContent>().onInitializeItem-= itemInitialize;
			NGUITools.Destroy(	UIPanel.gameObject);
		}	
		UIPanel = (GameObject)Instantiate(UIScroll);		
		UIPanel.transform.parent = UIAcher.transform;
		UIPanel.transform.localScale = Vector3.one;
		UIPanel.transform.localPosition = new Vector3(0, 0, 0);
		
		Parent_Game = UIPanel.transform.Find("UIGrid").gameObject;
		// 25 rows are pooled whatever the data count; UIWrapContent reuses them as the list
		// scrolls, and rows past the data are hidden by setItem.
		for (int i = 0; i < 25; i++) 
		{
			GameObject child = (GameObject)Instantiate(GameInstance);
			child.transform.parent = Parent_Game.transform;
			child.transform.localScale = Vector3.one;
			child.transform.localPosition = Vector3.zero;	
			var obj = child.transform.Find ("ChatPhoto").gameObject;
			_targetLua.AddClickObj(obj.gameObject);	
			ALLGame.Add(child.gameObject);
		} 
		UIPanel.transform.Find("UIGrid").gameObject.GetComponent<UIGrid>().Reposition();
		int count =0;
		if(type ==3||type ==2)
		{
			count = INfoData.Count;
			// minIndex is the lowest realIndex UIWrapContent will reach and the callbacks negate
			// realIndex, so -(Count-1) allows list positions 0 to Count-1; a single entry is
			// widened to -1 so two positions exist, the second hidden because it is past the data.
			if(INfoData.Count==1)
			{
				Parent_Game.GetComponent<UIWrapContent>().minIndex =-( INfoData.Count+1 -1);
			}
			else
			{
				Parent_Game.GetComponent<UIWrapContent>().minIndex =-( INfoData.Count -1);
			}
			Parent_Game.GetComponent<UIWrapContent>().onInitializeItem += itemInitialize;
			
			// With four or more entries the panel is pushed up so the last row shows: e.g. 10
			// entries gives Y = 321 + 185*6 = 1431. Fewer entries fit without scrolling, so Y is
			// fixed at span and dragging is turned off.
			if(INfoData.Count>=4)
			{
				Y = 321+ Y + itemHeight*(count-4);
				UIPanel.gameObject.GetComponent<UIScrollView>().enabled = true;
			}
			else
			{
				Y = span;
				UIPanel.gameObject.GetComponent<UIScrollView>().enabled = false;
			}
			// Shifting the clip offset opposite to the position keeps the visible window fixed on
			// screen while the content moves.
			UIPanel.GetComponent<UIPanel>().clipOffset = new Vector2(0,-Y);
			UIPanel.transform.localPosition = new Vector3(0,Y,0);
		}
		else if(type ==4)
		{
			count =GMGongGao.Count;
			
			// The notice list uses its own clip rectangle, a base Y of 180, and an extra 80 on the
			// clip offset.
			UIPanel.GetComponent<UIPanel>().SetRect(61,47,978,638);	
			if(GMGongGao.Count==1)
			{
				Parent_Game.GetComponent<UIWrapContent>().minIndex =-( GMGongGao.Count+1 -1);
			}
			else
			{
				Parent_Game.GetComponent<UIWrapContent>().minIndex =-( GMGongGao.Count -1);
			}
			Parent_Game.GetComponent<UIWrapContent>().onInitializeItem += GM;
			if(GMGongGao.Count>=4)
			{
				Y = 180+ Y + itemHeight*(count-4);
				UIPanel.gameObject.GetComponent<UIScrollView>().enabled = true;
			}
			else
			{
				Y = 180;
				UIPanel.gameObject.GetComponent<UIScrollView>().enabled = false;
			}
			UIPanel.GetComponent<UIPanel>().clipOffset = new Vector2(0,-Y-80);
			UIPanel.transform.localPosition = new Vector3(0,Y,0);
		}
		
		
	}
	
	void GM(GameObject obj, int wrapIndex, int realInde)
	{
		// minIndex is negative, so realIndex runs 0, -1, -2 downward and negating it gives the
		// GMGongGao position.
		int index = -realInde;
		Set_GMGame(index,obj);	
	}
	void Set_GMGame(int index,GameObject obj)
	{
		// Pooled rows beyond the last notice are hidden instead of bound.
		if(index >= GMGongGao.Count)
		{
			obj.SetActive(false);
			return ;
		}
		else
		{
			obj.SetActive(true);
			obj.name = "Item"+index;
			LuaManager._instance.CallMethodLua("Set_GMGame","panelchatroom",new object[]{obj,GMGongGao[index]});
			
		}
	}
	/// <summary>
	/// Called after a notice has been added to GMChannel: grows Y by one row once four or more
	/// exist, resets minIndex, refreshes the rows and re-applies the offsets the same way
	/// _SetStartOPanel does.
	/// </summary>
	public void SetXiTong(GMinfo gm)
	{
		GMGongGao = ioo.noticeManager.GMChannel;
		if(GMGongGao.Count>=4)
		{
			Y = Y+ itemHeight;
			UIPanel.gameObject.GetComponent<UIScrollView>().enabled = true;
		}
		else
		{
			Y = 180;
			UIPanel.gameObject.GetComponent<UIScrollView>().enabled = false;
		}
		if(GMGongGao.Count==1)
		{
			Parent_Game.GetComponent<UIWrapContent>().minIndex =-( GMGongGao.Count+1 -1);
		}
		else
		{
			Parent_Game.GetComponent<UIWrapContent>().minIndex =-( GMGongGao.Count -1);
		}
		// Above 25 entries there are more entries than pooled rows, so WrapContent recycles them;
		// otherwise SortAlphabetically re-lays the existing rows.
		if(GMGongGao.Count>25)
		{
			Parent_Game.GetComponent<UIWrapContent>().WrapContent();
		}
		else
		{
			Parent_Game.GetComponent<UIWrapContent>().SortAlphabetically();
		}
		UIPanel.GetComponent<UIPanel>().clipOffset = new Vector2(0,-Y-80);
		UIPanel.transform.localPosition = new Vector3(0,Y,0);
	}
	
	/// <summary>
	/// Same update as SetXiTong for a new chat message; data.type picks the list (3 or 2), and any
	/// other type keeps whatever INfoData already referenced.
	/// </summary>
	public void _setEmotion(msg_class.chat_s2c.Data data)
	{
		if (data.type == 3)
		{
			INfoData =ioo.noticeManager.Chat_Rexord;
		}
		else if(data.type == 2)
		{
			INfoData =ioo.noticeManager.Warld_Rexord;
		}
		if(INfoData.Count>=4)
		{
			Y = Y + itemHeight;
			UIPanel.gameObject.GetComponent<UIScrollView>().enabled = true;
		}
		else
		{
			Y = 180;
			UIPanel.gameObject.GetComponent<UIScrollView>().enabled = false;
		}
		if(INfoData.Count==1)
		{
			Parent_Game.GetComponent<UIWrapContent>().minIndex =-( INfoData.Count+1 -1);
		}
		else
		{
			Parent_Game.GetComponent<UIWrapContent>().minIndex =-( INfoData.Count -1);
		}
		if(INfoData.Count>25)
		{
			Parent_Game.GetComponent<UIWrapContent>().WrapContent();
		}
		else
		{
			Parent_Game.GetComponent<UIWrapContent>().SortAlphabetically();
		}
		UIPanel.GetComponent<UIPanel>().clipOffset = new Vector2(0,-Y);
		
		UIPanel.transform.localPosition = new Vector3(0,Y,0);
	}
	
	void itemInitialize (GameObject obj, int wrapIndex, int realIndex)
	{
		int index= -realIndex;
		setItem(index,obj);
	}
	void setItem (int index ,GameObject obj)
	{
		if(index >= INfoData.Count)
		{
			obj.SetActive(false);
			return ;
		}
		else
		{
			obj.SetActive(true);
			obj.name = "Item-"+index;
			// The player's own messages are right-aligned, bubble pivot included; everyone else's
			// are left-aligned.
			if(INfoData[index].roleid == (long)ioo.roleAttrManager.roleid)
			{
				UILabel content = obj.transform.Find("contentBg/Songti_").GetComponent<UILabel>();
				UISprite contentBg = obj.transform.Find("contentBg").GetComponent<UISprite>();
				content.alignment = NGUIText.Alignment.Right;
				content.rawPivot = UIWidget.Pivot.Right;
				contentBg.pivot = UIWidget.Pivot.Right;
			}
			else
			{
				UILabel content = obj.transform.Find("contentBg/Songti_").GetComponent<UILabel>();
				UISprite contentBg = obj.transform.Find("contentBg").GetComponent<UISprite>();
				content.alignment = NGUIText.Alignment.Left;
				content.rawPivot = UIWidget.Pivot.Left;
				contentBg.pivot = UIWidget.Pivot.Left;
			}
			
			
			// Text and the rest of the row are filled by the Lua side.
			LuaManager._instance.CallMethodLua("Chat_Game","panelchatroom",new object[]{obj,INfoData[index]});
		}
	}	

	
	
	/// <summary>
	/// Rebuilds the shielded-names view under UIPanel_Parent as a 2-column grid whose wrapped items
	/// are whole rows: 4 rows of 8 slots when there are fewer than 8 names, else 5 rows of 10.
	/// </summary>
	public void Set_Shelid()
	{
		
		if (Remove_Shiled != null && Remove_Shiled.gameObject != null)
		{
			Perent_Shelid.GetComponent<UIWrapContent>().onInitializeItem-= itemInitialize;
			NGUITools.Destroy(Remove_Shiled.gameObject);
		}	
		
		Remove_Shiled = (GameObject)Instantiate(UIScroll);		
		Remove_Shiled.transform.parent = UIPanel_Parent.transform;
		Remove_Shiled.transform.localScale = Vector3.one;
		Remove_Shiled.transform.localPosition = new Vector3(0, 0, 0);
		
		Perent_Shelid = Remove_Shiled.transform.Find("UIGrid").gameObject;	
		Perent_Shelid.transform.localPosition= new Vector3(-240,170,0);
		
		Remove_Shiled.GetComponent<UIPanel>().SetRect(0,-23,960,588);		
		
		Perent_Shelid.GetComponent<UIWrapContent>().itemSize = 160;
		Perent_Shelid.GetComponent<UIGrid>().cellHeight = 160;
		
		Shieldnames = ioo.noticeManager.Shieldnames;
		
		int 	 count = Shieldnames.Count ;
		// Capping count at 10 caps the rows the wrap allows, so only the first 10 names can be
		// reached.
		if(Shieldnames.Count>= 10)
		{
			count = 10;
		}
		else
		{
			count =Shieldnames.Count;
		}
		
		if(count>=8)
		{
			 _createItemNumber =10;
		}
		else if(count<8)
		{
			_createItemNumber =8;
		}
		
		
		// _createItemNumber is 8 or 10 here, both even, so this yields 4 or 5 rows.
		int numberLine = 0;
		numberLine = _createItemNumber % col; // 求出最后一行剩余的子控件个数
		if(numberLine == 0)
		{
			numberLine = _createItemNumber / col;
		}else
		{
			numberLine = 1 + _createItemNumber / col; //_createItemNumber / col就是求出竖排的行数，+1 是为了放最后排不满一行的
		}              //就是根据数据计算排出有几行
		
		//初始化一个队列，因为后面要一行一行的填充数据
		_listItemGame.Clear();
		for(int line = 1; line <= numberLine; line++)  // 创建逻辑列(一行为一个逻辑列，数据逻辑以列为相加单位)
		{
			GameObject everyMolumnTran = (GameObject)Instantiate(Empty);     // 每一列都是一个容器（一行就是一个容器）
			everyMolumnTran.transform.parent = Perent_Shelid.transform;
			everyMolumnTran.transform.localScale = new Vector3(1, 1, 1);
			everyMolumnTran.name = "Line_" + line;
			_listItemGame.Insert(line -1,everyMolumnTran); // 插入每行到队列中
		}
		
		for(int itemIndex = 1; itemIndex <= _createItemNumber; itemIndex ++)
		{
			GameObject child = (GameObject)Instantiate(GameShelid);
			
			// Maps the 1-based itemIndex to a 0-based row: items 1 and 2 go to row 0, 3 and 4 to
			// row 1, because an exact multiple of col is moved back one row.
			int insertColIndex = itemIndex / col;            // item所在行的索引
			int insertRowIndex = itemIndex % col;            // item在行内的位置
			if(insertRowIndex == 0)
			{
				insertColIndex --;	
				insertRowIndex = col;
			}
			
			child.transform.parent = _listItemGame[insertColIndex].transform;  // 将每一个item relationship到每一列的子item
			child.transform.localScale = Vector3.one;
			child.gameObject.SetActive(true);
			var obj = child.transform.Find ("ButtonRemove").gameObject;
			_targetLua.AddClickObj(obj.gameObject);	
		}
		
		if(count >= 8)
		{
			Remove_Shiled.gameObject.GetComponent<UIScrollView>().enabled = true;
			
		}
		else
		{
			
			Remove_Shiled.gameObject.GetComponent<UIScrollView>().enabled = false;
		}
		int index;
		// Rows actually needed, rounded up: 5 names gives 3, so minIndex becomes -2.
		if(count % col != 0)
		{
			index =count / col + 1;
		}
		else{
			index= count / col;
		}
		
		// Resets the scroll and re-sorts the row containers by their Line_ names before the row
		// callback is hooked up.
		Remove_Shiled.GetComponent<UIScrollView>().ResetPosition();
		Perent_Shelid.GetComponent<UIWrapContent>().SortAlphabetically();
		Perent_Shelid.GetComponent<UIWrapContent>().minIndex =-(  index -1);
		Perent_Shelid.GetComponent<UIWrapContent>().onInitializeItem += Shelid_Void;
		
	}
	
	/// <summary>
	/// Binds one row: the row number is -realIndex and child j gets the 1-based name index
	/// row*2+1+j; e.g. row 1, j 0 gives 3, which Set_Game turns into Shieldnames[2]. The row's own
	/// grid is repositioned afterwards.
	/// </summary>
	public void Shelid_Void(GameObject go,int wrapIndex, int realIndex)
	{
		int index = -realIndex;
		for (int j = 0; j < go.transform.childCount; j++) 
		{
			GameObject child = go.transform.GetChild(j).gameObject;
			int i = index * col + 1 + j;
			Set_Game( i, child);
		}
		go.GetComponent<UIGrid>().Reposition();
	}
	
	public void Set_Game (int index ,GameObject obj)	// 根据真实的data索引和要显示的wrapObj来填充数据
	{	
		// Converts the 1-based index from Shelid_Void to a list position.
		index--;
		if(index>= Shieldnames.Count )
		{
			obj.SetActive(false);
			return ;
		}
		else
		{
			obj.SetActive(true);
			obj.name = "Game-"+ index;
			LuaManager._instance.CallMethodLua("show_Shelid_Play","panelchatroom",new object[]{obj,Shieldnames[index]});
			
		}		
		
	}
	/// <summary>
	/// Type 0 left-aligns, 1 right-aligns; other values change nothing.
	/// </summary>
	public void Set_Label(GameObject UILabel_text ,int type)
	{
		if(type == 0)   // 左边
		{
			UILabel_text.gameObject.GetComponent<UILabel>().alignment = NGUIText.Alignment.Left;
		}
		else if(type == 1) //右边
		{
			UILabel_text.gameObject.GetComponent<UILabel>().alignment = NGUIText.Alignment.Right;
		}
		
	}
	
	/// <summary>
	/// Like Set_Label, but also moves the pivot so the label extends from that side.
	/// </summary>
	public void Set_Anchor(UILabel lb,int type)
	{
		if(type == 0)
		{
			lb.pivot = UIWidget.Pivot.Left;
			lb.alignment = NGUIText.Alignment.Left;
		}
		else if(type == 1)
		{
			lb.pivot = UIWidget.Pivot.Right;
			lb.alignment = NGUIText.Alignment.Right;
		}
		
	}
}
