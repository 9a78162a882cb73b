/*
 * Builds a luxury gift panel with up to six tab buttons from the luxury gift config and sets a
 * badge on each from status codes reported by the mall manager. It also fills a growth fund list
 * in a wrapped scroll view, with two entries per row holder and the entry content drawn by Lua. It
 * answers bag-full and activity queries for Lua, and after a successful Android charge it calls a
 * Lua refresh chosen by the value given to SetNum. InstanceLuxury_Game must run before GrowUp_Show
 * because it caches the BaseLua that GrowUp_Show registers buttons with. DestoryGame removes the
 * growth list so GrowUp_Show can rebuild it.
 */
using UnityEngine;
using System.Collections.Generic;

public class FristMoney_Luxury : MonoBehaviour {
	//Inspector
	public Transform TranUIGrid;
	public GameObject Inction;
	public int Maxnum;
	private BaseLua _targetLua;
	public Transform Graw_Top;
	public GameObject Grow;
	public GameObject Empty;
	private GameObject _itemGrid; //生成Grid
	private GameObject Big_Transform;
	private int Grow_Int; //成长基金最大数
	public UIScrollView UIScllView; //滑动
	public GameObject Noing;
	public  int Double;


	/// <summary>
	/// Gift ids in config iteration order, filled by InstanceLuxury_Game and read by setItem by
	/// button index; it is appended to and not cleared here.
	/// </summary>
	private List<int> Lucury_ID = new List<int>(); //豪华ID
	private Dictionary<int,Protoluxurygift> Luxgift = new Dictionary<int,Protoluxurygift>();
	private List<int> Protid = new List<int>();
	private List<int> Num_Prot = new List<int>(); //领取的数量
	private List<GameObject> _listItemGame = new List<GameObject>();//滑动面板

	public int Count_ ;
	bool Boolean ;  
	private List<GameObject> ALLGame = new List<GameObject>(); // 充值按钮全部潜入
	UISprite  _sprite ;
	private List<int> grow_money = new List<int>();//成长基金显示
	private GameObject GameUIScrollView;//实例化UIScrollView
	public Transform ParentUIScrollView;//UIScrollView父物体
	private Dictionary<int,Protogrowupfund> MyGrow = new Dictionary<int, Protogrowupfund>();//成长基金配置表
	/// <summary>
	/// Refresh runs the growth fund refresh for 1 and the month card refresh for 2; any other value
	/// makes a successful charge do nothing here.
	/// </summary>
	private int Number ; //用来判断是从那个包进来的
	public GameObject BottomSide ;//底部的大模型

	public void Start()
	{
		ioo.ChargeManager.ChargeEnd_Android += Refresh;
	}
	
	private void OnDestroy()
	{
		ioo.ChargeManager.ChargeEnd_Android -= Refresh;
	}
	
	/// <summary>
	/// Any result string other than "CODE_SUCCESS" is ignored, so failed or cancelled charges leave
	/// the panel as it is.
	/// </summary>
	private void Refresh(string s)
	{
		if (s != "CODE_SUCCESS") return;
		
		
		//刷新成长基金充值状态
		if (Number == 1)
		{
			LuaManager._instance.CallMethodLua("chargeReGrowbutton", "panelFristmoneyTop");
		}
		//刷新月卡状态
		else if (Number == 2)
		{
			LuaManager._instance.CallMethodLua("MonthChange", "panelFristmoneyTop");
		}
	}

	public void SetNum(int num)
	{
		this.Number = num;
	}


	//初始化豪华礼包的游戏物体 
	public void InstanceLuxury_Game()
	{
		_targetLua = this.gameObject.GetComponent<BaseLua>();
		this.Luxgift =ioo.protoManager.ProtoLuxury_giftid.@get();
		foreach (KeyValuePair<int,Protoluxurygift> kpa in Luxgift)
		{
			int platformType = ioo.uiManager.GetPlatformType();
			// The first value returned by the Lua IsOpen is cast to bool, so it must return a
			// boolean. Both calls are made again for every config entry.
			object isOpen = LuaManager._instance.CallMethodLua("IsOpen", "panelFristmoneyTop")[0];
			if(platformType == 2 && !(bool)isOpen){ //如果是Ios平台
				if(BottomSide){
					BottomSide.transform.localPosition=new Vector3(BottomSide.transform.localPosition.x,-204,BottomSide.transform.localPosition.z);
				}else{
					// When BottomSide is not assigned, it is found by path under this object and
					// then moved to y -204 like the assigned case.
					BottomSide = this.gameObject.transform.Find("UIAnchor/Game_title/startTexture/BottomSprite").gameObject;
					BottomSide.transform.localPosition=new Vector3(BottomSide.transform.localPosition.x,-204,BottomSide.transform.localPosition.z);
				}
				if(kpa.Value.id != 4){ //隐藏vip
					Lucury_ID.Add(kpa.Value.id);
				}
			}else{
					Lucury_ID.Add(kpa.Value.id);
			}
		}
		// Buttons are capped at six, so 8 ids make 6 buttons and 4 ids make 4; ids past the sixth
		// get no button.
		if (Lucury_ID.Count >= 6) 
		{ // 如果配置表等于或大于按钮数，那么设置按钮数量为配置数量
			Maxnum = 6;
		} else 
		{
			Maxnum = Lucury_ID.Count; //否则设置按钮数量为配置的数量
		}

		for (int i = 0; i < Maxnum; i ++) {
			GameObject _Inction = (GameObject)GameObject.Instantiate (Inction);
			// Only the button at index 2 is kept in Noing. When Firstchargereward is 0 its badge
			// is hidden and the welfare updates are triggered.
			if (i == 2) { //第二个图标第一次点击开始游戏，进入游戏后有赠送物品。
				Noing = _Inction.gameObject;
				if (ioo.mallmanger.Firstchargereward == 0) { //如果是第一注册，如果进入剧情 ---暂时改成有赠就隐藏
					ioo.mallmanger.Set_String_Vlave (1);
					GameObject _Plainttop = _Inction.transform.Find ("plaint").gameObject;
					_Plainttop.gameObject.SetActive (false); 
					ioo.mallmanger.ALL_walfera (); 
					LuaManager._instance.CallMethodLua ("WalfareGet","panelMain");
				}
			} 
			// Only the first tab starts toggled on, so exactly one tab is selected after creation.
			if(i == 0){
				_Inction.GetComponent<UIToggle>().value = true;
			}else{
				_Inction.GetComponent<UIToggle>().value = false;
			}
			_Inction.transform.parent = TranUIGrid;
			// Position is set in world space after parenting, which puts the button at the world
			// origin until the grid lays it out.
			_Inction.transform.position = new Vector3(0, 0, 0); 
			_Inction.transform.localScale = new Vector3(1,1,1);
			setItem(i, _Inction);
			_Inction.SetActive(true); 
			_targetLua.GetComponent<BaseLua>().AddClickObj(_Inction.gameObject);
		}
	}
	
	
	/// <summary>
	/// The wrap's realIndex is negated to get the button index, so realIndex -3 sets up button 3.
	/// </summary>
	public void itemInitialize(GameObject obj, int wrapIndex, int realIndex)
	{
		int _realIndex = -realIndex - 0;
		setItem(_realIndex, obj);
	}
	
	
	private void setItem(int temp,GameObject obj )
	{
		obj.SetActive(true);

		 
		// An index past the id list leaves the object active but without labels or badge.
		if (temp >= Lucury_ID.Count)
			return;
		
		Protoluxurygift proto = ioo.protoManager.ProtoLuxury_giftid.@get(Lucury_ID[temp]);
		obj.name = "Item-" + proto.id.ToString();
		UILabel TopUIlabel  = obj.transform.Find("SongtiNameNormal").gameObject.GetComponent<UILabel>();
		TopUIlabel.text = proto.name;
		UILabel TuibeTopUIlabel = obj.transform.Find("SongtiNameSelected").gameObject.GetComponent<UILabel>();
		TuibeTopUIlabel.text = proto.name;
		SetFuhao(proto.id,obj);
	}
	
	/// <summary>
	/// Maps each gift's status code to its badge. For gifts 1 and 3, -1 shows "!" and 1 shows "1".
	/// For gift 2, 2 shows the Grow_Award count. Code 0 hides the badge, as do code 2 for gift 1
	/// and code 1 for gift 2. Other codes and ids leave the badge as it was.
	/// </summary>
	private void SetFuhao(int id,GameObject obj)
	{
		GameObject Plaint = obj.transform.Find("plaint").gameObject;
		UILabel ExpressSongti = obj.transform.Find("plaint/ExpressSongti").gameObject.GetComponent<UILabel>();
		switch (id) 
		{
		case 1:
			int Lucury = ioo.mallmanger.Luxury_TopUp() ;
			if(  Lucury == -1)
			{
				ExpressSongti.text =  "!";
				Plaint.gameObject.SetActive(true);
			}
			else if(Lucury == 0)
			{
				Plaint.gameObject.SetActive(false);
			}
			else if(Lucury == 1)
			{
				ExpressSongti.text = "1";
				Plaint.gameObject.SetActive(true);
			}
			else if(Lucury == 2)
			{
				Plaint.gameObject.SetActive(false);
			}
			
			break;
		case 2:
			int Grow_Star =  ioo.mallmanger.Grow_Top() ;
			if(Grow_Star == -1)
			{
				ExpressSongti.text = "!";
				Plaint.gameObject.SetActive(true);
			}
			else if(Grow_Star == 0)
			{
				Plaint.gameObject.SetActive(false);
			}
			else if(Grow_Star == 1 )
			{
				Plaint.gameObject.SetActive(false);
			}
			else if(Grow_Star == 2 )
			{
				ExpressSongti.text = ioo.mallmanger.Grow_Award().ToString();
				Plaint.gameObject.SetActive(true);
			}
			break;
		case 3:
			int Month_Grow =  ioo.mallmanger.Month_Award() ;
			if(Month_Grow == -1)
			{
				ExpressSongti.text = "!";
				Plaint.gameObject.SetActive(true);
			}
			else if(Month_Grow == 0)
			{
				Plaint.gameObject.SetActive(false);
			}
			else if(Month_Grow == 1 )
			{
				ExpressSongti.text =  "1";
				Plaint.gameObject.SetActive(true);
			}
			break;
		}
	}

	public void GrowUp_Show() //成长基金的显示
	{
		//根据配置表的数量显示
		MyGrow = ioo.protoManager.Protogrowupfund.@get();
		foreach (KeyValuePair<int,Protogrowupfund>  kpf in MyGrow) 
		{
			grow_money.Add(kpf.Value.id); //将数据全部装上
		}
		//生成空的UIScrollView 放在右面
		Object UIScrollView = Object.Instantiate (this.Graw_Top.gameObject) ;
		GameUIScrollView = (GameObject)UIScrollView;
		GameUIScrollView.transform.parent =  ParentUIScrollView;
		GameUIScrollView.transform.localScale= new Vector3(1,1,1);
		GameUIScrollView.transform.localPosition = new Vector3(0,15,0);
		//获取UIScollView的Grid
		_itemGrid  = GameUIScrollView.transform.Find("UIGrud").gameObject;
		
		//进行游戏物体的生成
		if (grow_money.Count >= 10)
		{
			// At most ten growth entries get objects; rows after that reuse them through the wrap
			// callback.
			Grow_Int = 10;
		}
		else 
		{
			Grow_Int = grow_money.Count;
		}
		// 生成空的Holder
		int ItemCount = (Grow_Int % 2) ;
		if(ItemCount == 0)
		{
			ItemCount = (Grow_Int / 2) ;
		}
		else 
		{
			ItemCount = 1 + Grow_Int / 2 ;
		}
		
		for (int i = 1; i <= ItemCount; ++i)
		{
			GameObject Mk = Object.Instantiate(this.Empty) as GameObject;
			Mk.transform.parent =  _itemGrid.transform;
			Mk.transform.localScale = new Vector3(1,1,1);
			Mk.name = "Mk_" + i;
			_listItemGame.Insert(i - 1 ,  Mk);
		}
		
		// 生成物体放在Mk 下得Grid中
		for (int i = 1; i <= Grow_Int; ++i)
		{
			
			GameObject Grow_ = Object.Instantiate(this.Grow) as GameObject;
			GameObject Button_ = Grow_.transform.Find("Lingqu_Button").gameObject;
			_targetLua.AddClickObj(Button_.gameObject);
			ALLGame.Add(Grow_.gameObject);
			// Entry i goes into holder (i-1)/2: i=1 and i=2 go into holder 0 and i=3 goes into
			// holder 1, because an even i is moved back one holder.
			int Int_Hodle = i / 2;
			int Int_Hodle_Alue = i % 2 ;
			if(Int_Hodle_Alue == 0)
			{
				Int_Hodle -- ; 
				Int_Hodle_Alue = 2;
			}
			
			Grow_.transform.parent = _listItemGame[Int_Hodle].transform;
			_listItemGame[Int_Hodle].gameObject.GetComponent<UIGrid>().Reposition();
			Grow_.transform.localScale = new Vector3(1,1,1);
			Grow_.gameObject.SetActive(true);
			Grow_setItem(i, Grow_.gameObject);
		}
		// Rows are counted from all config entries, not the ten built. With 13 entries there are 7
		// rows, so minIndex is -6 and the 5 holders are reused for rows 5 and 6.
		int rowCount = 0;
		if(grow_money.Count % 2 != 0)
		{
			rowCount = grow_money.Count / 2  + 1;
		}
		else 
		{
			rowCount = grow_money.Count / 2 ;
		}
		// Holders named Mk_1 to Mk_5 sort in creation order because there are never more than
		// five.
		_itemGrid.GetComponent<UIWrapContent>().SortAlphabetically();
		_itemGrid.GetComponent<UIWrapContent>().minIndex = -(rowCount - 1);
		_itemGrid.GetComponent<UIWrapContent>().onInitializeItem += Grow_itemInitialize;
	}
	public  void Grow_itemInitialize(GameObject obj, int wrapIndex, int realIndex )
	{
		// Row r = -realIndex holds 1-based entries 2r+1 and 2r+2, so realIndex -3 fills entries 7
		// and 8.
		int _realIndex = -realIndex - 0;
		for (int i = 0; i < obj.transform.childCount; ++i )
		{
			GameObject child = obj.transform.GetChild(i).gameObject;
			int index = _realIndex * 2 + 1 + i;
			Grow_setItem(index, child);
		}
	}
	private void Grow_setItem(int index, GameObject obj)
	{
		
		obj.gameObject.SetActive(true);
		// Index is 1-based against grow_money, so an odd count leaves the last row's second slot
		// active but unchanged.
		if (index > grow_money.Count)
			return;
		Protogrowupfund Proto_Grow = ioo.protoManager.Protogrowupfund.@get(grow_money[index - 1]);
		obj.name = "item_" + Proto_Grow.id;
		//成长基金各图标
		LuaManager._instance.CallMethodLua("GrowUp_Level","panelFristmoneyTop",Proto_Grow,obj);

		
	}

	// 判断背包是否已满并点击领取已充值道具
	public bool GoinBag()
	{

		// Both lists are rebuilt on every call so repeated checks do not add items twice.
		Protid.Clear();
		Num_Prot.Clear(); //没进来调用初始化数据
		foreach (KeyValuePair<int,Protoluxuryaward>  kpg in ioo.protoManager.Protoluxuryaward.@get()) 
		{
			Protid.Add(kpg.Value.itemid); //豪华物品的ID
			Num_Prot.Add(kpg.Value.num); //豪华礼包物品数量
		}
		return ioo.itemManager.IsBagFull (Protid,Num_Prot);

	}
	//得到今天首充后已经过了多少天
	public int ALLactivityM()
	{

		// Returns the day count for the first type 2 activity with state 1 in dictionary order, or
		// 0 when none matches.
		foreach(KeyValuePair<int,ActivityState> actKey in ioo.mallmanger.ALLactivitystates){
			int type = ioo.protoManager.Proto_Activty.@get ((int)actKey.Value.activityid).type;
			if(type == 2 && actKey.Value.state == 1){
				int i = ioo.noticeManager.GetDay(actKey.Value.lasttime);
				return i;
			}
		}
		return 0;
	}
	// 得到月卡号
	public int Start_Activty()
	{
		// Unlike ALLactivityM this ignores state and returns the first type 2 activity id, or 0.
		foreach(KeyValuePair<int,ActivityState> actKey in ioo.mallmanger.ALLactivitystates){
			int type = ioo.protoManager.Proto_Activty.@get ((int)actKey.Value.activityid).type;
			if(type == 2){
				return (int)actKey.Value.activityid;
			}
		}
		return 0;
	}
	public void DestoryGame()
	{
		// Runs only after GrowUp_Show has built the grid. The callback is removed before the
		// scroll view is destroyed, and the lists are cleared so the next GrowUp_Show starts from
		// index 0.
		if(_itemGrid != null && _itemGrid.gameObject !=null)
		{
			_itemGrid.GetComponent<UIWrapContent>().onInitializeItem -= Grow_itemInitialize;
			NGUITools.Destroy(GameUIScrollView.gameObject); //找到UIScrollView就行，里面的自动删除
			ALLGame.Clear();
			_listItemGame.Clear();
			grow_money.Clear();
		}
	}
}
