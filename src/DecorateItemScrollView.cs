/*
 * Builds a two-level decoration shop panel: a category menu in a recycled NGUI grid and, for the
 * chosen category, a recycled list of item cards whose labels and buttons show a locked, buy,
 * in-use, replace or pending state. Awake hooks improveManager and ChargeManager events, and Start
 * runs Init, which loads the decoration and type tables once, builds the menu and opens the saved
 * or default category. ContentShow rebuilds the card list through Show, CreateContent, Paixu and
 * CreateItem, and SetItem fills each card from currentList, level and the owned and used lists.
 * Event handlers update cards in place and forward results to the Lua panel "panelHouseDecorate".
 * Cards are named "Item_" or "Item+" followed by the decoration id, and both prefixes are five
 * characters long, so Substring(5) recovers the id either way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using msg_class;
public class DecorateItemScrollView : MonoBehaviour {
		/// <summary>
		/// Lua bridge on this same object; every menu cell and every card's buy and replace buttons
		/// are registered with it through AddClickObj.
		/// </summary>
		private BaseLua _targetLua;
		public UILabel DecorateLevel;
		public GameObject ParentGrid;
		public GameObject ParentObj;
		public GameObject ItemObj;
		public GameObject Inction;
		public Transform TranUIGrid;
		[HideInInspector]
		public bool isHide=false;
		//顶部等级限制
		private int level;
		/// <summary>
		/// Number of menu cells actually instantiated, capped at 5; UIWrapContent recycles them
		/// across all categories.
		/// </summary>
		private int Maxnum;
		/// <summary>
		/// Number of card objects instantiated for the current category, capped at count.
		/// </summary>
		private int MaxContentNum;
		//当前类型的GameObject
		private Dictionary<int, List<Protodecorate>> dic=new Dictionary<int, List<Protodecorate>>();
		/// <summary>
		/// Container for the current category's cards; Refresh destroys it before each rebuild.
		/// </summary>
		private GameObject pobj;
		//当前添加的东西样式的id
		private int currenttype;
		/// <summary>
		/// Card capacity, set to 6 in CreateContent; Refresh and CreateItem both compare list sizes
		/// against it to decide whether the wrap callback is in use.
		/// </summary>
		private int count;
		private List<house> owndecorate=new List<house>();
		private List<house> usedecorate=new List<house>();
		private Dictionary<int,Protodecorate> decorates=new Dictionary<int,Protodecorate>();
		private List<Protodecorate> currentList=new List<Protodecorate>();
		private Dictionary<int,Protodecoratetype> Lucury_ID = new Dictionary<int, Protodecoratetype>();
		/// <summary>
		/// Cards shown as locked because their grade exceeds the player level; ChangeBtn unlocks
		/// them.
		/// </summary>
		private List<GameObject> objlist =new List<GameObject>();
		private List<Protodecoratetype> lucury=new List<Protodecoratetype>();
		/// <summary>
		/// Collects unlocked cards so they can be removed from objlist after ChangeBtn finishes
		/// enumerating it.
		/// </summary>
		private List<GameObject> redecorate =new List<GameObject>();
		/// <summary>
		/// Cards of the current category that the player owns, used when swapping the in-use and
		/// replace states.
		/// </summary>
		private List<GameObject> currentObj=new List<GameObject>();
		/// <summary>
		/// Decoration id chosen by ShopFind and sent to Lua by Shop; -1 when nothing was found.
		/// </summary>
		private int change=-1;
		[HideInInspector]
		public bool isShow=true;
		[HideInInspector]
		public int ShowNum=-1;
		// Use this for initialization
		void Awake () {
			this.gameObject.transform.localPosition=new Vector3(0,75,0);
			// These three subscriptions are removed again in OnDestroy.
			ioo.improveManager.HouseShop+=Shop;
			ioo.improveManager.HouseChange+=Change;
            ioo.ChargeManager.ChargeEnd_Android += ChangeAllGold;
			// Fetched in Awake so that Init, which runs from Start, can already register click
			// objects.
			_targetLua=this.gameObject.GetComponent<BaseLua>();
		}

		void Start () {
				Init();
		}
		void OnDestroy()
		{
				ioo.improveManager.HouseChange-=Change;
				ioo.improveManager.HouseShop-=Shop;
                ioo.ChargeManager.ChargeEnd_Android -= ChangeAllGold;
				// Detaches both wrap callbacks that CreateLucuryItem and CreateItem attach.
				TranUIGrid.GetComponent<UIWrapContent>().onInitializeItem-=itemInitialize;	
				pobj.transform.GetComponent<UIWrapContent>().onInitializeItem-=ContentItemInitialize;
		}
        private void ChangeAllGold(string s)
        {
            // Only a charge result of "CODE_SUCCESS" triggers the Lua gold refresh; any other
            // string is ignored.
            if (s != "CODE_SUCCESS")
                return;
            LuaManager._instance.CallMethodLua("SetAllGold", "panelHouseDecorate");
        }
		#region Init
		//Init
		private void Init()
		{
				// If no label is assigned in the inspector, it is looked up by its path in the
				// hierarchy.
				if(DecorateLevel==null)
					DecorateLevel=this.gameObject.transform.Find("Anchor/Game_title/startTexture/Num_Songti_").GetComponent<UILabel>();
				level=ioo.improveManager.level;
				DecorateLevel.text=level.ToString();
				// The tables are fetched only when empty, so a second Init does not reload them;
				// the type dictionary is copied into lucury so menu positions can index it.
				if(decorates==null||decorates.Count==0)
					decorates= ioo.protoManager.ProtoDecorateMgrTable.get();
				if(Lucury_ID==null||Lucury_ID.Count==0)
				   {
					Lucury_ID=ioo.protoManager.ProtoDecorateTypeMgrTable.get();
					lucury=ChangeList(Lucury_ID);
				   }
				CreateLucury();
				TypeList();
		}
		//类型区分
		//种类列表
		void TypeList()
		{
				// Groups every decoration by its type into dic before a category is shown.
				foreach(var tem in decorates.Values)
				{
						IsHave(tem.type,tem);
				}
				// The last chosen type is kept under the key "DecoratyType"; a missing key or a
				// stored -1 falls back to the type of record 1, and only a stored value also sets
				// ShowNum.
				if(PlayerPrefs.HasKey("DecoratyType"))
				{
						int t=PlayerPrefs.GetInt("DecoratyType");
					    if(t!=-1)
						{
							ShowNum=t;
							ContentShow(t);
						}
						else
						{
							int ty=ioo.protoManager.ProtoDecorateTypeMgrTable.get(1).type;
							ContentShow(ty);
						}
				}
				else
				{
					int ty=ioo.protoManager.ProtoDecorateTypeMgrTable.get(1).type;
				    ContentShow(ty);
				}
		}
		
		//区分类型
		void IsHave(int type,  Protodecorate decorate)
		{
				// Appends to the existing list in place, so dic keeps the same list instance for
				// each type.
				if(dic.ContainsKey(type))
				   {
						List<Protodecorate> tem2 =null;
						dic.TryGetValue(type,out tem2);
						tem2.Add(decorate);
				   }
				else
				{
						List<Protodecorate> tem = new List<Protodecorate>();
						tem.Add(decorate);
						dic.Add(type, tem);
				}
		}
		//转换下
		List<Protodecoratetype> ChangeList(Dictionary<int,Protodecoratetype> dic)
		{
				List<Protodecoratetype> decoratetypes = new List<Protodecoratetype>();
				foreach(var temp in dic.Values)
				{
						decoratetypes.Add(temp);
				}
				return decoratetypes;
		}
		
		//生物创建曲目
		void CreateLucury()
		{
				// Example: 8 types give Maxnum 5, and 3 types give Maxnum 3.
				if(lucury.Count>5)
				{
						Maxnum=5;
				}
				else
					Maxnum=lucury.Count;
				CreateLucuryItem();
		}
		
		/// <summary>
		/// 创建클릭菜单샘플
		/// </summary>
		void CreateLucuryItem()
		{
				// Only Maxnum cells are created; UIWrapContent reuses them while scrolling through
				// all entries of lucury.
				for(int i=0;i<Maxnum;i++)
				{
						GameObject tem=Instantiate(Inction) as GameObject;
						tem.transform.parent=TranUIGrid;
						tem.transform.localPosition=new Vector3(0,75,0);
						tem.transform.localScale=new Vector3(1f,1f,1f);
						_targetLua.AddClickObj(tem.gameObject);
				}
				TranUIGrid.GetComponent<UIWrapContent>().SortAlphabetically();
				// The wrap index runs downward from 0, so minIndex is -(Count-1). For example, 8
				// types give minIndex -7, and realIndex -3 maps to lucury[3] in itemInitialize.
				TranUIGrid.GetComponent<UIWrapContent>().minIndex=-(lucury.Count-1);
				TranUIGrid.GetComponent<UIWrapContent>().onInitializeItem+=itemInitialize;
		}
		//<param name="obj">Object.</param>
		//<param name="wrapIndex">Wrap index.</param>
		//<param name="realIndex">Real index.</param>
		public void itemInitialize(GameObject obj,int wrapIndex, int realIndex)
		{
				// Negates the wrap index, which counts downward, to get a list position.
				int temp=-realIndex;
				SetItemObj(temp,obj);
		}
		//设置클릭菜单
		//<param name="temp">Temp.</param>
		//<param name="obj">Object.</param>
		private void SetItemObj(int temp,GameObject obj)
		{
				obj.SetActive(true);
				// Recycled cells past the end of the list stay active but keep their old content.
				if(temp>=lucury.Count)
				{
						return;
				}
				 Protodecoratetype tem=lucury[temp];
				 obj.name="Item-"+tem.type;
				UILabel lable=obj.transform.Find("Songti_").gameObject.GetComponent<UILabel>();
				lable.text=ioo.uiManager.SetNewLine(tem.name);
				// The last entry hides its GouJia child and every other entry shows it.
				if(temp==lucury.Count-1)
				{
						GameObject GouJia=obj.transform.Find("GouJia").gameObject;
						GouJia.gameObject.SetActive(false);
				}
				else
				{
						GameObject GouJia=obj.transform.Find("GouJia").gameObject;
						GouJia.gameObject.SetActive(true);
				}
				if(ShowNum==-1)
					ShowNum=ioo.protoManager.ProtoDecorateTypeMgrTable.get(1).type;
			// Entries other than ShowNum get the normal ribbon sprite, and the selected entry is
			// passed to Lua SetData for highlighting.
			if(tem.type!=ShowNum)
			{
				obj.transform.Find("Sign_Icon").GetComponent<UISprite>().spriteName="FL_icon_ribbon_normal";
			}
			else
			{
				LuaManager._instance.CallMethodLua("SetData", "panelHouseDecorate", new object[]{obj});
			}
		}

		#endregion
		#region 种类
		//刷新界面
		void Refresh()
		{
				
				// The wrap handler is removed only when the old list exceeded count, which matches
				// when CreateItem added it; currentList still holds the previous category here
				// because Show calls Refresh before reassigning it.
				if(pobj!=null){
						if(currentList.Count>count)
						{
								pobj.transform.GetComponent<UIWrapContent>().onInitializeItem-=ContentItemInitialize;
						}
						NGUITools.Destroy(pobj.gameObject);
						currentObj.Clear();
				}
		}
		
		//点击菜单响应
		public void ContentShow(int type)
		{
				// Reselecting the current type does nothing. Because currenttype starts at 0, a
				// first request for type 0 is also ignored.
				if(currenttype==type)
					return;
				currenttype=type;
				Show (type);
		}
		
		//找到当前种类
		/// <summary>
		/// 种类响应方法
		/// </summary>
		void Show(int type)
		{
				Refresh();
				owndecorate=ioo.improveManager.owndecorate;
				usedecorate=ioo.improveManager.usedecorate;
				// A type with no decorations leaves the panel empty, since Refresh has already
				// destroyed the old cards.
				if(dic.ContainsKey(type))
				{
						// currentList becomes the list stored in dic, so the in-place sort in
						// Paixu persists for later visits.
						dic.TryGetValue(type,out currentList);
						if(currentList.Count>0)
						{
				         CreateContent(currentList);
				}
		}
		}
		/// <summary>
		/// 确定种类个数
		/// </summary>
		/// <param name="list">List.</param>
		public void CreateContent(List<Protodecorate> list)
		{
				 // Example: 10 decorations create 6 cards filled by the wrap callback, while 4
				 // decorations create 4 cards filled directly.
				 count=6;
				if(list.Count>count)
				{
						MaxContentNum=count;
				}
				else
					MaxContentNum=list.Count;
				Paixu(list);
		}
		//排序
		public void Paixu(List<Protodecorate> list)
		{
				// Bubble sort by ascending id over list.Count-1 passes, done in place; a list of
				// one or zero items passes straight through.
				for(int i=1;i<list.Count;i++)
				{
						for(int j=0;j<list.Count-1;j++)
						{
								if(list[j].id>list[j+1].id)
								{
										Protodecorate temp=list[j];
										list[j]=list[j+1];
										list[j+1]=temp;
								}
						}
				}
				CreateItem(list);
		}

		/// <summary>
		/// 创建种类
		/// </summary>
		void CreateItem(List<Protodecorate> list)
		{
				pobj=Instantiate(ParentObj) as GameObject;
				pobj.SetActive(true);
				pobj.transform.parent=ParentGrid.transform;
				pobj.transform.localPosition=new Vector3(-13,194,0);
				pobj.transform.localScale=Vector3.one;
				// Each card's buy and replace buttons are registered with Lua before the card is
				// filled.
				for(int i=0;i<MaxContentNum;i++)
				{
						GameObject tem=Instantiate(ItemObj) as GameObject;
						tem.gameObject.SetActive(true);
						tem.transform.parent=pobj.transform;
						tem.transform.localPosition=Vector3.zero;
						tem.transform.localScale=Vector3.one;
						GameObject buy=tem.transform.Find("BuyButton").gameObject;
						GameObject replace=tem.transform.Find("ReplaceButton").gameObject;
						_targetLua.AddClickObj(buy);
						_targetLua.AddClickObj(replace);
						// Short lists are filled here at once; longer lists are filled by
						// ContentItemInitialize as UIWrapContent positions the cards.
						if(list.Count<=count)
						{
				SetItem(i,tem);
						}
				}
				pobj.transform.GetComponent<UIWrapContent>().SortAlphabetically();
				// Same downward indexing as the menu; a single item sets minIndex to 1 instead of
				// 0.
				if(list.Count!=1)
				{
						pobj.transform.GetComponent<UIWrapContent>().minIndex=-(list.Count-1);
				}	
				else
					pobj.transform.GetComponent<UIWrapContent>().minIndex=1;
				if(list.Count>count)
				   {
						pobj.transform.GetComponent<UIWrapContent>().onInitializeItem+=ContentItemInitialize;
				   }
				// Re-enables the scroll view and resets it so the new list starts from its top.
				ParentGrid.transform.GetComponent<UIScrollView>().enabled=true;
				ParentGrid.transform.GetComponent<UIScrollView>().ResetPosition();
		}
		
		/// <summary>
		/// 种类调整回调方法
		/// </summary>
		/// <param name="obj">Object.</param>
		/// <param name="wrapIndex">Wrap index.</param>
		/// <param name="realIndex">Real index.</param>
		public void ContentItemInitialize(GameObject obj,int wrapIndex, int realIndex)
		{
				// Turns the downward wrap index into a currentList position.
				int temp=-realIndex;
				SetItem(temp,obj);
		}
		
		/// <summary>
		/// 设置种类中的background
		/// </summary>
		/// <param name="temp">Temp.</param>
		/// <param name="obj">Object.</param>
		private void SetItem(int temp,GameObject obj)
		{
				// Recycled cards beyond the list length keep their previous content.
				if(temp>=currentList.Count)
				{
						return;
				}
				 Protodecorate tem=currentList[temp];
				 obj.name="Item_"+tem.id;
				obj.transform.Find("name_Songti_").GetComponent<UILabel>().text=tem.name;
			    obj.transform.Find("Contion_Label").GetComponent<UILabel>().text="[b]"+tem.describe;
                // A missing typename, or the literal text "null", moves the description label to a
                // fixed world position and leaves the type label unchanged.
                if (tem.typename == null || tem.typename.Equals("null"))
                {
                    obj.transform.Find("Contion_Label").transform.position = new Vector3(-322f, 40f, 0f);
                }
                else
                {
                    obj.transform.Find("Nametype_Songti_").GetComponent<UILabel>().text = "[b]" + tem.typename;
                }
				obj.transform.Find("Icon").GetComponent<UISprite>().atlas=ioo.uiManager.GetAtlasResource("Atlas_suwuicon");
				obj.transform.Find("Icon").GetComponent<UISprite>().spriteName=tem.icon;
				obj.transform.Find("Icon").GetComponent<UISprite>().height=132;
                 obj.transform.Find("Icon").GetComponent<UISprite>().width=132;
				obj.transform.Find("start/Bottom").GetComponent<UISprite>().atlas=ioo.uiManager.GetAtlasResource("Atlas_Public_F");
				obj.transform.Find("start/Background").GetComponent<UISprite>().atlas=ioo.uiManager.GetAtlasResource("Atlas_Public_F");
				obj.transform.Find("start/Sprite").GetComponent<UISprite>().atlas=ioo.uiManager.GetAtlasResource("Atlas_Public_F");
				obj.transform.Find("start/Sprite_Ditu").GetComponent<UISprite>().atlas=ioo.uiManager.GetAtlasResource("Atlas_Public_F");
				GameObject BuyLable=obj.transform.Find("Buy_Label").gameObject;
				GameObject BuyButton=obj.transform.Find("BuyButton").gameObject;
				GameObject UseLable=obj.transform.Find("use_Label").gameObject;
				GameObject Replace=obj.transform.Find("ReplaceButton").gameObject;
				GameObject waitlabel=obj.transform.Find("wait_Label").gameObject;
				GameObject waiticon=obj.transform.Find("WaitIcon").gameObject;
				GameObject icon=obj.transform.Find("Icon").gameObject;
				waiticon.SetActive(false);
				icon.SetActive(true);
				// show value 3 is a pending state that shows WaitIcon and wait_Label in place of
				// the icon and every button.
				if(tem.show==3)
				{
					waiticon.SetActive(true);
					icon.SetActive(false);
					BuyLable.SetActive(false);
					BuyButton.SetActive(false);
					UseLable.SetActive(false);
					Replace.SetActive(false);
					waitlabel.SetActive(true);
				}
				else{
				// Locked by level: language entry 400 has "&&" replaced by the grade, so grade 12
				// inserts "12". The card is queued in objlist for ChangeBtn.
				if(tem.grade>level)//idx:400= &&级开放
				{
						
						BuyLable.SetActive(true);
						BuyButton.SetActive(false);
						UseLable.SetActive(false);
						Replace.SetActive(false);
						waitlabel.SetActive(false);
					string desc=ioo.protoManager.ProtoLanguageMgrTable.get(400).character;
						desc=desc.Replace("&&",tem.grade.ToString());
						obj.transform.Find("Buy_Label").GetComponent<UILabel>().text=ioo.uiManager.SetNewLine(desc);
						objlist.Add(obj);
				}
				else
				   {
					// FindOwn mode 1 tests ownership, and a decoration with show 1 always counts
					// as owned.
					int i=FindOwn(owndecorate,tem,1);
					if(i==1)
					{
							//取出当前Obj
							currentObj.Add(obj);
							//找出是否已使用
						int j=FindOwn(usedecorate,tem,2);
						// Mode 2 tests whether the owned item is the one in use; if it is not, the
						// card offers replace.
						if(j==1)
						{
							
							BuyLable.SetActive(false);
							BuyButton.SetActive(false);
							UseLable.SetActive(true);
							Replace.SetActive(false);
							waitlabel.SetActive(false);
						}
						else
						{
							
							BuyLable.SetActive(false);
							BuyButton.SetActive(false);
							UseLable.SetActive(false);
							Replace.SetActive(true);
							waitlabel.SetActive(false);	
						}
							
					}
					else
					{
						
						BuyLable.SetActive(false);
						BuyButton.SetActive(true);
						UseLable.SetActive(false);
						Replace.SetActive(false);
						waitlabel.SetActive(false);
						// Unowned items show the buy button with tem.number as the price.
						obj.transform.Find("BuyButton/money_Label").gameObject.GetComponent<UILabel>().text=tem.number.ToString();
						
					}
				   }
				}
		}
		/// <summary>
		/// 拥有的服饰
		/// show==1可以购买的
		/// </summary>
		/// <param name="owndecorate">Owndecorate.</param>
		/// <param name="decorate">Decorate.</param>
		/// <param name="num">Number.</param>
		private int FindOwn(List<house> owndecorate,Protodecorate decorate,int num)
		{//1表示已拥有,2表示已使用
		// In mode 1 a decoration counts as owned when its id appears in the zsidlist of an entry
		// whose typeid matches; mode 2 applies the same test to the used list. A show 1 decoration
		// in mode 2 counts as used only when no entry for its type exists, which leaves t at -1.
		// Example: type 3 with no used entry gives 1, and a type 3 entry holding a different id
		// gives 0.
		int temp=0;
		int t=-1;
				if(num==1&&decorate.show==1) 
				{
						return 1;
				
				}
				if(owndecorate==null||owndecorate.Count==0)
				{
						if(num==2&&decorate.show==1)
								return 1;
						return 0;
				}
				//如果是使用服饰，判断当前的类型是否已使用的服饰
				foreach(var tem in owndecorate)
				{
						if(tem.typeid==decorate.type)
						{
							t=decorate.type;
							foreach(var tem2 in tem.zsidlist)//判断已拥有的服饰是否与目前的服饰相同
							{
								int te=(int)tem2;
								    if(te==decorate.id)
								    {
										return 1;
								    }
							}
							if(temp>=tem.zsidlist.Count&&num==2&&decorate.show==1&&t!=decorate.type)
							return 1;
						}
						//不是拥有的服饰就寻找
						
				}
				if(num==2&&decorate.show==1&&t!=decorate.type)
						return 1;
			else
						return 0;
		}
		#endregion
		#region 商店
		public void ShopFind(int type)
		{
				// Picks the in-use id of this type from the first slot of its used entry;
				// otherwise it picks the id of the last show 1 decoration of the type, and
				// otherwise keeps -1.
				change=-1;
				usedecorate=ioo.improveManager.usedecorate;
				if(usedecorate.Count>0)
				{
						foreach(var tem in usedecorate)
						{
								if(tem.typeid==type)
								{
										change=(int)tem.zsidlist[0];
										
										return;
								}
						}
				}
				List<Protodecorate> tem2=null;
				dic.TryGetValue(type,out tem2);
				foreach(var tem in tem2)
				{
						if(tem.show==1)
						{
						 change=tem.id;
						}
				}
		}
		//商店回调
		private void Shop()
		{
				// Refreshes the level label, then gives Lua the id that ShopFind stored in change.
				level=ioo.improveManager.level;
				DecorateLevel.text=level.ToString();
				LuaManager._instance.CallMethodLua("GetDecorate","panelHouseDecorate",new object[]{change});
		}
		#endregion
		
		//改变状态
		/// <summary>
		/// 改变服饰状态
		/// </summary>
		/// <param name="obj">Object.</param>
		public void ChangeState(GameObject obj)
		{
			    // Marks the card as in use and records it as owned, without touching the other
			    // cards.
			    AddCurrentObj(obj);
				GameObject BuyLable=obj.transform.Find("Buy_Label").gameObject;
				GameObject BuyButton=obj.transform.Find("BuyButton").gameObject;
				GameObject UseLable=obj.transform.Find("use_Label").gameObject;
				GameObject Replace=obj.transform.Find("ReplaceButton").gameObject;
				GameObject waitlabel=obj.transform.Find("wait_Label").gameObject;
				BuyLable.SetActive(false);
				BuyButton.SetActive(false);
				UseLable.SetActive(true);
				Replace.SetActive(false);
				waitlabel.SetActive(false);
		}
		
		//改变替换
		/// <summary>
		/// 将服饰都改为替代状态
		/// </summary>
		/// <param name="obj">Object.</param>
		private void ChangeReplace(GameObject obj)
		{
				// With one owned card or none there is nothing else to switch. Every other owned
				// card goes to the replace state and is renamed with the "Item+" prefix.
				if(currentObj.Count<=1)
						return;
				int idx=int.Parse(obj.name.Substring(5));
				foreach(var temp in currentObj)
				{
						int i=int.Parse(temp.name.Substring(5));
						if(i==idx)
								continue;
				GameObject BuyLable=temp.transform.Find("Buy_Label").gameObject;
				GameObject BuyButton=temp.transform.Find("BuyButton").gameObject;
				GameObject UseLable=temp.transform.Find("use_Label").gameObject;
				GameObject Replace=temp.transform.Find("ReplaceButton").gameObject;
				GameObject waitlabel=temp.transform.Find("wait_Label").gameObject;
				BuyLable.SetActive(false);
				BuyButton.SetActive(false);
				UseLable.SetActive(false);
				Replace.SetActive(true);
				waitlabel.SetActive(false);
					temp.name="Item+"+i;
				}
		}
		//添加
		/// <summary>
		/// 添加已拥有的服饰类型
		/// </summary>
		/// <param name="obj">Object.</param>
		private void AddCurrentObj(GameObject obj)
		{
				// Avoids duplicate entries by comparing names, so a renamed "Item+" card does not
				// equal its "Item_" form.
				foreach(var tem in currentObj)
				{
						if(obj.name.Equals(tem.name))
								return;
				}
				currentObj.Add(obj);
		}
		//替换按钮刷新
		/// <summary>
		/// 刷新可以替换的按钮
		/// </summary>
		private void ChangeBtn()
		{
				// Cards whose grade is now within level switch from locked to buy, and RemoveItem
				// then drops them from objlist outside the enumeration, because removing during
				// foreach would throw.
				if(objlist.Count==0)
						return;
				foreach(var tem in objlist)
				{
						int idx=int.Parse(tem.name.Substring(5));
						// The decoration id is parsed from the card name after its five-character
						// prefix.
						Protodecorate decorate=ioo.protoManager.ProtoDecorateMgrTable.get(idx);
						if(decorate.grade<=level)
						{
								GameObject BuyLable=tem.transform.Find("Buy_Label").gameObject;
								GameObject BuyButton=tem.transform.Find("BuyButton").gameObject;
								GameObject UseLable=tem.transform.Find("use_Label").gameObject;
								GameObject Replace=tem.transform.Find("ReplaceButton").gameObject;
								GameObject waitlabel=tem.transform.Find("wait_Label").gameObject;
								BuyLable.SetActive(false);
								BuyButton.SetActive(true);
								UseLable.SetActive(false);
								Replace.SetActive(false);
								waitlabel.SetActive(false);
								redecorate.Add(tem);											
								BuyButton.transform.Find("money_Label").gameObject.GetComponent<UILabel>().text=decorate.number.ToString();
						}
				}	
				RemoveItem();
		}
		//移除已替换item
		/// <summary>
		/// 移除已使用的服饰
		/// </summary>
		private void RemoveItem()
		{
				foreach(var temp in redecorate)
				{
					objlist.Remove(temp);
				}
				redecorate.Clear();
		}
		//替换回调
		/// <summary>
		/// 根据替换的服饰id  替换为未使用状态
		/// </summary>
		/// <param name="id">Identifier.</param>
		private void Change(int id)
		{
			// Example: type 2 is using id 201 and Change(205) arrives. Card 205 shows the use
			// label, card 201 switches to replace and is renamed, the used record becomes 205, and
			// Lua ChangeModel receives 205 and 201.
			Protodecorate decorate=ioo.protoManager.ProtoDecorateMgrTable.get(id);
			int i=FindUse(decorate.type);
			// When nothing of this type is in use, i is -1 and only the Lua call runs, receiving
			// -1.
			if(i>0)
			{
				foreach(var tem in currentObj)
				{
						int idx=int.Parse(tem.name.Substring(5));
						GameObject BuyLable=tem.transform.Find("Buy_Label").gameObject;
						GameObject BuyButton=tem.transform.Find("BuyButton").gameObject;
						GameObject UseLable=tem.transform.Find("use_Label").gameObject;
						GameObject Replace=tem.transform.Find("ReplaceButton").gameObject;
						GameObject waitlabel=tem.transform.Find("wait_Label").gameObject;
						if(idx==id)
						{
							BuyLable.SetActive(false);
							BuyButton.SetActive(false);
							UseLable.SetActive(true);
							Replace.SetActive(false);
							waitlabel.SetActive(false);
						}
						if(idx==i)
						{
							BuyLable.SetActive(false);
							BuyButton.SetActive(false);
							UseLable.SetActive(false);
							Replace.SetActive(true);
							waitlabel.SetActive(false);
							tem.name="Item+"+idx;
						}
				}
				ChangeUse(id,decorate.type);
			}
			LuaManager._instance.CallMethodLua("ChangeModel","panelHouseDecorate",new object[]{id,i});
		}
		//更改已使用服饰
		private void ChangeUse(int id,int type)
		{
			usedecorate=ioo.improveManager.usedecorate;
			foreach(var tem in usedecorate)
			{
				if(tem.typeid==type)
				{
					// Overwrites the first slot of the matching used entry; only the first entry
					// of the type is changed.
					tem.zsidlist[0]=(uint)id;
					break;
				}
			}
			ioo.improveManager.usedecorate=usedecorate;
		}
		/// <summary>
		/// 找出当前种类已使用的服饰
		/// </summary>
		/// <returns>The use.</returns>
		/// <param name="type">Type.</param>
		int FindUse(int type)
		{
			// Returns the first zsidlist id of the first used entry with this type, or -1.
			usedecorate=ioo.improveManager.usedecorate;
			foreach(var tem in usedecorate)
			{
				if(tem.typeid==type)
				{
					return (int)tem.zsidlist[0];
				}
			}
			return -1;
		}
}
