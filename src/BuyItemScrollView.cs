/*
 * Fills a store scroll view with item cells and keeps it in step with the player's gold, the
 * activity buttons and a hero preview. Instance picks a list of item ids (ALLInfo), either from
 * the daily refresh table or from an activity entry. It builds a fixed set of rows and cells under
 * a fresh grid and hands the rows to an NGUI UIWrapContent, whose onInitializeItem callback
 * (itemInitialize, then setItem) maps each cell to an id and lets the Lua panel fill it. Cells and
 * activity buttons are registered on the BaseLua component, which Awake must fetch before Instance
 * or ActivetyInfo run. showHero_ and DestroyGame create and remove a model scene that renders into
 * Rend_Texture.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI ;

public class BuyItemScrollView : MonoBehaviour
{
	public GameObject Parent_Game ;
	public GameObject ItemGridInstance ;
	public GameObject Game ;
	public GameObject TargetScrollView ;

	public GameObject Empty ;
	
	//存放刷新要显示的的物品
	private List<GameObject> _listItemGame = new List<GameObject>();
	//存放要显示的所有物品
	public List<int> ALLInfo = new List<int> ();
	//存放设置按钮的父物体
	public GameObject Button;
	public GameObject Buttonparent;
	public RenderTexture Rend_Texture;
	//+++++++++++++++++++++++++++活动所有数据
	private  Dictionary<int,Protomall_activity> DictActivity = new Dictionary<int,Protomall_activity>() ;      //活动商店有几个活动
	private  List<GameObject> ActiveyList = new List<GameObject>() ;      //装载活动按钮的list
	/// <summary>
	/// Each activity button made by ActivetyInfo is added here as well as to ActiveyList;
	/// Dest_Button destroys the buttons listed here.
	/// </summary>
	private  List<GameObject> _Button = new List<GameObject>() ;

	public GameObject GameEquip ;  //背包好友显示人物文件

	public GameObject Rid_Game ;
	private int Day ; //表示今天是星期几
	private GameObject _Taget_Game ;
	
	private GameObject _itemGrid ;   	
	
	private GameObject Button_Grid ;
	/// <summary>
	/// Cells per row, used for the row count, the cell-to-row mapping in Instance and the index
	/// math in itemInitialize.
	/// </summary>
	private int col = 4 ;
	/// <summary>
	/// Number of cell objects built, 10 when there are 8 or more ids and 8 otherwise; the wrap
	/// content reuses these rows for all the data.
	/// </summary>
	private int Maxl ;    	//布置物品的上线
	private BaseLua _targetLua ;
	private UILabel SinglePriceLabel ;
	void Awake()
	{
		// _targetLua must be set here before Instance or ActivetyInfo, which register click
		// objects on it.
		_targetLua = gameObject.GetComponent<BaseLua>() ;
		DictActivity = ioo.protoManager.Protmall_activity.get () ;

	}
	// Use this for initialization
	public void Start () 
	{
		SinglePriceLabel = transform.Find("AnchorCenter/GameObject/FrameSell/SongtiSinglePriceLabel").GetComponent<UILabel>();
		// Refresh runs on ChargeEnd_Android; OnDestroy removes the same handler so the event stops
		// calling into this object once it is gone.
		ioo.ChargeManager.ChargeEnd_Android += Refresh;
	}
	
	public void OnDestroy()
	{
		ioo.ChargeManager.ChargeEnd_Android -= Refresh;
	}

	/// <summary>
	/// Shows the current gold from RoleAtrrMgr on the sell frame label; the string argument is not
	/// read.
	/// </summary>
	void Refresh(string s)
	{
        //Optimize装备贩售界面的金币显示
		SinglePriceLabel.text = RoleAtrrMgr.instance.gold.ToString();
	}


	//-------------------------初始化要显示的每日商店物品----------
	public  void Instance(int Day , int type ,int Keys,int BigType)
	{
		
	 	// Destroys the previous grid and clears the row list, so the rows built below start again
	 	// at index 0.
	 	reselState();//处理物体清理
		//通过ＢｉｇＴｙｐｅ判断是否是活动按钮---------
		//BigType等于1表示的是每日界面的的点击按钮

		//---------------------
		if (type == 1 && BigType == 1) {
			// The Day parameter, not the Day field set by Week, selects the refresh row; types 1
			// to 3 under BigType 1 and type 4 or more under BigType 2 all read this same list, and
			// any other combination reads the activity entry selected by Keys.
			List<int> itemInfo = ioo.protoManager.Protomall_Refresh.get (Day).mall_list ;
			ALLInfo = itemInfo ;
		} else if (type == 2 && BigType == 1) {
			List<int> itemInfo = ioo.protoManager.Protomall_Refresh.get (Day).mall_list ;
			ALLInfo = itemInfo ;
		} else if (type == 3 && BigType == 1) {
			List<int> itemInfo = ioo.protoManager.Protomall_Refresh.get (Day).mall_list ;
			ALLInfo = itemInfo ;
		} else if (BigType == 2 && type >=  4) {  //大于4 活动商品
			List<int> itemInfo = ioo.protoManager.Protomall_Refresh.get (Day).mall_list ;
			ALLInfo = itemInfo ;
		} else {    //活动按钮
			ALLInfo = ioo.protoManager.Protmall_activity.get(Keys).mall_list  ;
		}
		
		//---------------------
		if (ALLInfo.Count == 0) 
		{      //时间表里面没有数据老的活动
			// With no ids nothing is built, and the old grid has already been destroyed.
			return ;
		}
		
		if (ALLInfo.Count >= 8)
		{
			Maxl = 10 ;
		} else if (ALLInfo.Count < 8)
		{
			Maxl = 8 ;
		}//----------------------
		
		// con becomes the row count for Maxl cells, rounded up: Maxl 10 gives 10 % 4 = 2, so 1 +
		// 10 / 4 = 3 rows; Maxl 8 gives 2 rows.
		int con = Maxl % col ;
		if (con == 0) 
		{
			con = Maxl / col ;
		} else {
			con = 1 + Maxl / col ;
		}
		

		_Taget_Game = TargetScrollView ;
		// A fresh copy of the template grid, placed at the template's local position under the
		// target scroll view.
		_itemGrid = Instantiate(ItemGridInstance) as GameObject;			
		_itemGrid.transform.parent = _Taget_Game.gameObject.transform;		
		_itemGrid.transform.localScale = Vector3.one;		
		_itemGrid.transform.localPosition = ItemGridInstance.transform.localPosition;	
		_itemGrid.gameObject.SetActive(true);
		

		
		
		for(int i = 1;i<= con;i++)
		{
			GameObject _item = Instantiate(Empty) as GameObject;		
			_item.transform.parent = _itemGrid.transform;			
			_item.transform.localScale = new Vector3 (1,1,1);			
			_item.name = "Mk_"+ i;					
			// Rows are inserted in order, so _listItemGame[k] is row k, named Mk_ followed by k +
			// 1.
			_listItemGame.Insert(i - 1,_item);

		}
	
		
		//--------------------

		for(int j = 1; j <= Maxl ; j++)
		{
			GameObject obj = Instantiate(Game ) as GameObject;	
			// Maps 1-based cell j to row hang: j = 4 gives hang 1 and lie 0, so hang drops to 0;
			// cells 1 to 4 go to row 0, 5 to 8 to row 1, and 9 and 10 to row 2.
			int hang = j / col ;
			int lie = j % col ;
			if (lie == 0) 
			{
				hang -- ;
				lie = col ;
			}
			obj.transform.parent = _listItemGame[hang].transform;
                        
			_listItemGame[hang].gameObject.GetComponent<UIGrid> ().Reposition();	
			obj.transform.localScale= new Vector3 (1,1,1);
			
			//------------购买按钮		
			obj.gameObject.SetActive(true);
			// Both the whole cell and its GameObject/BuyBtn child become click targets on the
			// BaseLua component.
			_targetLua.AddClickObj(obj.gameObject);	
				//item按钮
			_targetLua.AddClickObj(obj.transform.Find("GameObject/BuyBtn").gameObject);	

			//--------------------------
			
			obj.GetComponent<UIDragScrollView>().scrollView = _Taget_Game.GetComponent<UIScrollView>() ;
			
		}
		
		
		
		if (ALLInfo.Count <= 8) 
		{
			_Taget_Game.gameObject.GetComponent<UIScrollView>().enabled = true ;
		} else {
			_Taget_Game.gameObject.GetComponent<UIScrollView>().enabled = true ;
		}
		
		
		//------------------------------------------
		int hangCount = 0 ;
		// hangCount is the number of data rows, ceil(ALLInfo.Count / col); for example, 13 ids
		// give 4.
		if (ALLInfo.Count % col != 0) {
			hangCount = ALLInfo.Count / col + 1 ;
		} else {
			hangCount = ALLInfo.Count / col ;
		}
		
		// UIWrapContent counts rows going down as negative real indices, so minIndex -(hangCount -
		// 1) limits scrolling to the data rows: 13 ids allow real indices 0 down to -3.
		_itemGrid.GetComponent<UIWrapContent>().minIndex = - ( hangCount - 1) ;
		_itemGrid.GetComponent<UIWrapContent>().onInitializeItem += itemInitialize ;
		_itemGrid.GetComponent<UIGrid>().Reposition();
		
		_Taget_Game.GetComponent<UIScrollView>().ResetPosition();
	}
	//--------------------------------------------------
	
	private void itemInitialize(GameObject obj , int wrapIndex , int realIndex )
	{
		// Turns the negative wrap index into a row number: real index -2 becomes row 2, whose
		// children i = 0..3 get the 1-based indices 9..12, which read ALLInfo[8..11].
		realIndex = - realIndex ;
		for (int i = 0 ; i < obj.transform.childCount ; i++)
		{
			GameObject _obj = obj.transform.GetChild(i).gameObject ;
			int _index = ( realIndex * col + 1 )+ i ;
			setItem(_index , _obj);
		}
	}
	
	/// <summary>
	/// index arrives 1-based. Cells past the end of ALLInfo stay active but hide their inner
	/// GameObject, so the last row for 13 ids shows one filled cell and three empty ones. Otherwise
	/// the Lua SetItem function of panelBuyItem receives the Protomall record and the cell.
	/// </summary>
	private void setItem(int index , GameObject obj)
	{
		
		obj.SetActive(true);
		obj.name = "Item_" + index ;
		index -= 1 ;
		GameObject _main = obj.transform.Find("GameObject").gameObject ;
		_main.SetActive(true);
		if (index >= ALLInfo.Count) 
		{
			_main.SetActive(false);
			return ;
		}
		
		//-------------物体设置数据----------------------
		Protomall proto = ioo.protoManager.Proyomall.get(ALLInfo[index])  ;
		
		//-----------------------------------------------
		LuaManager._instance.CallMethodLua("SetItem", "panelBuyItem", proto,obj);

	} 


	
	//----------------------重置一些参数-----------------
	private void reselState()
	{
		if (_itemGrid != null) 
		{
			NGUITools.Destroy(_itemGrid.gameObject);
		}
		
		_listItemGame.Clear();
	}

	private IEnumerator SetViction()
	{
		yield return new WaitForSeconds(0.5f);
		TargetScrollView.gameObject.GetComponent<UIPanel>().clipOffset = Vector2.zero;
		TargetScrollView.gameObject.transform.localPosition = new Vector3(-74,-11,0) ;
	}
	
	
	
	//----------------计算今天星期几-------------------
	public int Week(string weekday)
	{
		// Maps an English weekday name to 1 (Monday) through 7 (Sunday), stores it in Day and
		// returns it; any other string leaves Day unchanged, which is 0 before the first match.
		switch(weekday) 
		{

		case "Monday":  //周一
			Day = 1 ;
			break ;
		case "Tuesday":
			Day = 2 ;
			break ;
		case "Wednesday":
			Day = 3 ;
			break ; 
		case "Thursday":
			Day = 4 ;
			break ;
		case "Friday":
			Day = 5 ;
			break ;
		case "Saturday":
			Day = 6 ;
			break ;
		case "Sunday":
			Day = 7 ;
			break ;			
		}
		return Day;
	}
	//------------------------计算活动状态-------------
	public void  ActivetyInfo()
	{
		// Removes buttons made by an earlier call before new ones are created.
		Dest_Button() ;
		foreach(KeyValuePair<int, ActivityState> tkv in ioo.mallmanger.ALLactivitystates)
		{
			int _type = ioo.protoManager.Proto_Activty.get((int)tkv.Value.activityid).type;
			// Only activities whose Proto_Activty type is 4 and whose state in mallmanger is 1 get
			// a button, named Activey- followed by the activity id.
			if(_type == 4 && tkv.Value.state == 1 )
			{
				//--------创建活动按钮---------------
				GameObject _obj = Instantiate(Button) as GameObject;
				_obj.transform.parent = Buttonparent.gameObject.transform;
				_obj.transform.localScale = Vector3.one ;
				_obj.transform.localPosition = ItemGridInstance.transform.localPosition;
				_obj.gameObject.SetActive(true);
				_obj.name = "Activey-"+tkv.Value.activityid ;
				ActiveyList.Add(_obj) ;
				UISprite _Icon = _obj.transform.Find("Ativey_Icon").GetComponent<UISprite>();
				//------------设置图片和名字-------------
				string  _character = ioo.protoManager.ProtoLanguageMgrTable.get( ioo.protoManager.Proto_Activty.get((int)tkv.Value.activityid).name).character ;
				// The icon uses the activity's default_icon sprite, resized to its pixel size.
				_Icon.spriteName  = ioo.protoManager.Proto_Activty.get((int)tkv.Value.activityid).default_icon ;
				 _Icon.MakePixelPerfect(); 
				_targetLua.AddClickObj(_obj.gameObject);
				_Button.Add(_obj);
			}
		}
		
		//-----------------------
		Buttonparent.gameObject.GetComponent<UIGrid>().Reposition() ;
	}
	
	
	public void Dest_Button()
	{
		for (int i = 0 ; i < _Button.Count ; i++ )
		{
			if (_Button[i].gameObject != null) 
			{
				NGUITools.Destroy(_Button[i].gameObject);
			}
		}
	}

	//-------------------判断物品是否能够添加到背包里--------
	private List<int> Bagid = new List<int>() ;
	private List<int> Bagnum = new List<int>() ;
	/// <summary>
	/// Wraps one id and count into the two reused lists, clearing them first, and returns what
	/// ItemManager.IsBagFull answers for them.
	/// </summary>
	public bool GoinBag(int id ,int num )
	{
		Bagid.Clear();
		Bagnum.Clear();
		Bagid.Add(id) ;
		Bagnum.Add(num);
		return 	ioo.itemManager.IsBagFull(Bagid,Bagnum) ;  
	}	
	
	//----------------------显示背包好友的人物----------
	public void showHero_(int heroTimeEquip,int Itemid)
	{
		GameObject _Scene = ioo.uiManager.GetMarterResource("Hero_Texture") ;
		_Scene = Instantiate(_Scene) as GameObject ;
		// GameEquip keeps the instance so DestroyGame can remove it.
		GameEquip = _Scene ;
		// The scene sits at x = 1000, away from the other content; its camera renders into
		// Rend_Texture with a solid clear colour and a 30 degree field of view.
		_Scene.transform.position = new Vector3(1000f , 0.95f , -0.38f ) ;
		_Scene.transform.localScale = new Vector3(1f , 1f , 1f) ;
		//----------改变参数做自己的东西-------
		Camera cam = _Scene.transform.FindChild("Camera").gameObject.GetComponent<Camera>();
		cam.clearFlags = CameraClearFlags.SolidColor ;
		cam.targetTexture = Rend_Texture ;
		cam.fieldOfView = 30f ;
		
		// The model is placed at the same x and faces along the negated camera forward, toward the
		// camera, and Rid_Game's SpinWithMouse then turns it.
		GameObject _startBtnParent = ioo.unitManager.showStationPlayer(new Vector3(1000f,-0.05f ,0f),-cam.transform.forward,heroTimeEquip,Itemid);
		Rid_Game.gameObject.GetComponent<SpinWithMouse>().target = _startBtnParent.gameObject.transform ;
		//-------------设置成模型-----------------------
		//-------------------（移动方向）-- （facing方向） ------
		Rid_Game.gameObject.SetActive(true);
		
	}
	

	public void DestroyGame()
	{
		if (GameEquip != null) 
		{
			Destroy(GameEquip.gameObject);
		}
	}
}
