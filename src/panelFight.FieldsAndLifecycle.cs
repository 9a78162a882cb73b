/*
 * Holds the battle panel's shared state and its Unity lifecycle hooks. That state covers per-hero
 * UI lists, timer, score and treasure counters in EncryptionMenoryCode wrappers, skill and partner
 * cooldown tables, and equipment lists built for the level. Awake registers this instance with the
 * singleton and the UIManager, wires buttons by role type and calls initBuff_LevelStart. Start
 * then runs setFontAndAtlas before Init. The hurt-portrait methods reuse one widget per side and
 * remove it through a coroutine started by name. OnDestroy unhooks event handlers, clears the
 * partner tables and finally calls SetLocalMpNow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


public partial class panelFight : Singleton<panelFight>
{
    #region 变量

    /// <summary>
    /// The events are static, so their subscribers belong to the class rather than to one panel
    /// instance and stay attached after this panel is destroyed.
    /// </summary>
    public delegate void ComeraAngle(string type);//镜头转动
    public static event ComeraAngle comerAngelgulid;

    public delegate void ScoreFComerGuid(bool bShoworHide);
    public static event ScoreFComerGuid ScoreComer;

    public delegate void Profound_ComerGuid(string type);//剧情引导
    public static event Profound_ComerGuid Profound_MingGuid;

    public delegate void CloseAttckComera(bool isClose);//让攻击按钮可用
    public static event CloseAttckComera AttackComer;

	#endregion

	#region 怪物被抓咬而不出血PC端功能
	/// <summary>
	/// Public, so the value of 2 is only the default and can be overridden on the component in the
	/// Inspector.
	/// </summary>
	public int qteCount = 2;
	#endregion

	/// <summary>
	/// Read-only view of bSkillPress, which is declared elsewhere in the class and written by the
	/// attack-button handling.
	/// </summary>
	public bool bPressAttackBtnState { get { return bSkillPress; } }

	/// <summary>
	/// These lists are indexed by hero slot, and initCanUseHeroList reads ListHeroButtons[id - 1],
	/// so slot 0 belongs to hero 1.
	/// </summary>
	public List<GameObject> ListHeroButtons = new List<GameObject>();
	public List<UISprite> ListHeroIcons = new List<UISprite>();
	public List<UISlider> ListHeroHpSliders = new List<UISlider>();
	public List<UISlider> ListHeroAngrySliders = new List<UISlider>();
	public List<UISlider> ListHeroAngrySliders_2 = new List<UISlider>();
	public List<UISlider> ListHeroAngrySliders_3 = new List<UISlider>();
	public List<UILabel> ListHeroDeadCountDownLabels = new List<UILabel>();
	public List<UISlider> ListHeroWeakIconColorValues = new List<UISlider>();
	public List<string> sliderList = new List<string>();
	public List<GameObject> ListTorchValueObjects = new List<GameObject>();
	public List<GameObject> ListPartnerHint = new List<GameObject>();
	public List<UILabel> ListPartnerCDLabel = new List<UILabel>();
	public List<GameObject> ListSkillsCDObj = new List<GameObject>();

    [HideInInspector]
    public bool bCanChangeRole = true;

    public bool isShowTaskBtn = true;

	private Vector2 btnAttack_NormalSize = new Vector2( 200f, 200f );
	private Vector2 btnAttack_BigSize_Pos = new Vector2( -50f, 100f );
	private Vector2 btnAttack_BigSize = new Vector2( 570f, 570f );
	private Vector2 dataPress = default( Vector2 );
	#region 变量
	//角色CD   key1:角色编号  value:想对应的ID
	private Dictionary<ulong, Protohero_create> _DictHeroProtoData = new Dictionary<ulong, Protohero_create>();
	[HideInInspector]
	public List<ulong> ListAliveHeroID = new List<ulong>();
	[HideInInspector]
	public List<ulong> ListWeakHeroID = new List<ulong>();

	/// <summary>
	/// One weak timer and one reborn timer for each of four hero slots, all starting at 0.
	/// </summary>
	private EncryptionMenoryCode.EncryInt _hero1_WeakTime = 0;
	private EncryptionMenoryCode.EncryInt _hero2_WeakTime = 0;
	private EncryptionMenoryCode.EncryInt _hero3_WeakTime = 0;
	private EncryptionMenoryCode.EncryInt _hero4_WeakTime = 0;
	private EncryptionMenoryCode.EncryInt _hero1_RebornTime = 0;
	private EncryptionMenoryCode.EncryInt _hero2_RebornTime = 0;
	private EncryptionMenoryCode.EncryInt _hero3_RebornTime = 0;
	private EncryptionMenoryCode.EncryInt _hero4_RebornTime = 0;


	private EncryptionMenoryCode.EncryInt _GoldTreasureNum = 0;
	private EncryptionMenoryCode.EncryInt _GoldTreasureTotalNum = 0;
	private EncryptionMenoryCode.EncryInt _SilverTreasureNum = 0;
	private EncryptionMenoryCode.EncryInt _SilverTreasureTotalNum = 0;
	private EncryptionMenoryCode.EncryInt _MoneyNum = 0;



	/// <summary>
	/// The remaining level time is kept as minutes plus seconds, and LeftTime and CostTime rebuild
	/// a total in seconds from those two fields.
	/// </summary>
	private EncryptionMenoryCode.EncryInt _countDownTime = 0;//-----记录关卡时间
	private EncryptionMenoryCode.EncryInt _minute = 0;
	private EncryptionMenoryCode.EncryInt _second = 0;
	bool _bCountTime = true;


	/// <summary>
	/// A press must be held for 4.5 seconds to reborn, and _pressTimeCounter holds how long the
	/// current press has lasted.
	/// </summary>
	private EncryptionMenoryCode.EncryFloat _OnPressRebornTime = 4.5f;//按钮的长按重生时间
	private EncryptionMenoryCode.EncryFloat _pressTimeCounter = 0;

	//已用时间
	public int CostTime
	{
		get
		{
			// Elapsed time is the level's over_time minus the seconds left. For example, with
			// over_time 300 and 3 min 20 s left, LeftTime is 200 and CostTime is 100. _levelData
			// must be set before this is read.
			int LeftTime = (_minute * 60 + _second);
			int CostTimeData = _levelData.over_time - LeftTime;
			return CostTimeData;
		}
	}

	//-------返回当前时间
	public int LeftTime
	{
		get
		{
			// For example, 2 minutes and 5 seconds gives 125.
			int LeftTimeData = (_minute * 60 + _second);
			return LeftTimeData;
		}
	}

	//-----当前可以出战的英雄英雄列表
	private List<EncryptionMenoryCode.EncryInt> _list_CanUseHero = new List<EncryptionMenoryCode.EncryInt>();


	//怪物死亡杀怪记录
	public System.Collections.Generic.Dictionary<int, int> GetMonsterKillType = new Dictionary<int, int>();

	/// <summary>
	/// Awake clears this list, so every panel instance starts with it empty.
	/// </summary>
	private List<int> sendMonstIdList = new List<int>();
	/// <summary>
	/// Start and OnDestroy both clear this list, so it only holds ids from the current fight.
	/// </summary>
	[HideInInspector]
	public List<int> saveIdToLocal = new List<int>();

	List<int> _ListHeroUseSpecialSkillNum = new List<int>();

	//------评分
	private EncryptionMenoryCode.EncryFloat _timeCounter = 0f;//关卡计时器
	private EncryptionMenoryCode.EncryInt _currentScore = 0;//计算获得的分数
	List<int> _listScoreType = new List<int>();


	/// <summary>
	/// Public, and also exposed as a plain int through HeroDeadTimes.
	/// </summary>
	public EncryptionMenoryCode.EncryInt _heroDeadTimes = 0;

	[HideInInspector]
	public EncryptionMenoryCode.EncryInt FallOrganHurtTimes = 0;
	[HideInInspector]
	public EncryptionMenoryCode.EncryInt SpikeOrganHurtTimes = 0;
	[HideInInspector]
	public EncryptionMenoryCode.EncryInt TotalHurtTimes = 0;

	[HideInInspector]
	public int Score
	{
		get
		{
			// Casts the wrapped value back to a plain int on every read.
			return (int)_currentScore;
		}
	}
	[HideInInspector]
	public int HeroDeadTimes
	{
		get
		{
			return (int)_heroDeadTimes;
		}
	}
	//--------------------评分

	public int xingKuangCount
	{
		get
		{
			// Reads DataManager's Gold on every access, so the value is never cached.
			// Convert.ToInt32 throws OverflowException if that value lies outside the int range.
			return Convert.ToInt32( Singleton<DataManager>.instance.Gold );
		}
	}

	List<msg_class.kv> _resultValue = new List<msg_class.kv>();

	List<int> _List_StoryGroupID = new List<int>();
	#endregion

	#region 变量
	/// <summary>
	/// Each of the three heroes has its own skill cooldown and its own cooldown value.
	/// </summary>
	private EncryptionMenoryCode.EncryInt _hero1_molingSkillCD = 0;
	private EncryptionMenoryCode.EncryInt _hero2_molingSkillCD = 0;
	private EncryptionMenoryCode.EncryInt _hero3_molingSkillCD = 0;

	private EncryptionMenoryCode.EncryInt _molingCDValue_Hero1 = 0;
	private EncryptionMenoryCode.EncryInt _molingCDValue_Hero2 = 0;
	private EncryptionMenoryCode.EncryInt _molingCDValue_Hero3 = 0;

	private bool _bStartDeathFunctions = true;
	private bool FirstScore = true;
	private bool State = true;
	#endregion




	//死亡之前逻辑
	#region
	public void ShowNpcHurtPic(int id, bool bCrit = true)
	{
		// The portrait stays on screen for this many seconds before DestroyHurtNpcSelf removes it.
		float timer = 2.0f;
		string name = string.Empty, atlas = string.Empty, descrip = string.Empty;
		// The widget is created lazily. Once the coroutine has destroyed it, Unity's overloaded ==
		// makes itemNpc compare equal to null, so the next hit builds a new one.
		if ( itemNpc == null )
		{
			itemNpc = NGUITools.AddChild( headRoot, headItem );
		}
		itemNpc.transform.localPosition = new Vector3( 730, 300, 0 );
		itemNpc.gameObject.SetActive( true );
		StopCoroutine( "DestroyHurtNpcSelf" );
		GameObject npcRoot = itemNpc.transform.Find( "Npc" ).gameObject;
		GameObject playerRoot = itemNpc.transform.Find( "Player" ).gameObject;
		npcRoot.SetActive( true );
		playerRoot.SetActive( false );
		// Looks up id in ProtoNpcMgrTable three times, so the id must exist in that table.
		atlas = ioo.protoManager.ProtoNpcMgrTable.get( id ).npcfight_atlas;
		
		name = ioo.protoManager.ProtoNpcMgrTable.get( id ).npcfight_icon;
		descrip = ioo.protoManager.ProtoNpcMgrTable.get( id ).name;
		
		TweenScale ts = npcRoot.GetComponent<TweenScale>();
		// Scales the NPC portrait from 1 to 1.12 over 0.2 s, after a 0.3 s delay.
		ts.from       = new Vector3( 1.0f, 1.0f, 1.0f );
		ts.to         = new Vector3( 1.12f, 1.12f, 1.12f );
		ts.delay      = 0.3f;
		ts.duration   = 0.2f;
		ts.PlayForward();
		ts.ResetToBeginning();
		npcRoot.transform.Find( "Icon" ).GetComponent<UISprite>().atlas = ioo.uiManager.GetAtlasResource( atlas );
		npcRoot.transform.Find( "Icon" ).GetComponent<UISprite>().spriteName = name;
		StartCoroutine( "DestroyHurtNpcSelf", timer );
	}
	IEnumerator DestroyHurtNpcSelf(float time)
	{
		yield return new WaitForSeconds( time );
		// Destroys the whole widget rather than hiding it, which is why both show methods recreate
		// it when the field reads as null.
		Destroy( itemNpc );
	}
	#endregion




	void initCanUseHeroList()
	{
		//判定场景保存信息中， 哪些角色可以使用， 哪个角色不能使用。
		if ( _levelData.heroList.Count == 3 )//---------当前出战角色为3个时都可以出战
		{
			bCanUseAllHero = true;
		}
		else
		{
			bCanUseAllHero = false;
			ListAliveHeroID.Clear();//小地图的人头初始化重加载 之前加载的时候就会重复！
			for ( int i = 0; i < ListHeroButtons.Count; i++ )
			{
				// All hero button colliders are disabled first, and the loop below only hides the
				// lock hints of the listed heroes.
				ListHeroButtons[ i ].GetComponent<BoxCollider2D>().enabled = false;
			}

			// Ids must lie between 1 and ListHeroButtons.Count, or the indexer throws. For
			// example, heroList {1, 3} hides the lock hints on buttons 0 and 2 and fills
			// ListAliveHeroID with _heroID_1 and then _heroID_3. An id above 3 unlocks its button
			// but adds no alive hero.
			foreach (int id in _levelData.heroList)
			{
				ListHeroButtons[ id - 1 ].transform.FindChild( "HeroIcon" ).FindChild( "LockHint" ).gameObject.SetActive( false );
				EncryptionMenoryCode.EncryInt canUseHero = id;
				_list_CanUseHero.Add( canUseHero );

				if ( id == 1 )
				{
					ListAliveHeroID.Add( _heroID_1 );
				}
				else if ( id == 2 )
				{
					ListAliveHeroID.Add( _heroID_2 );
				}
				else if ( id == 3 )
				{
					ListAliveHeroID.Add( _heroID_3 );
				}

			}//end foreach
		}
	}


	//角色被攻击头像显示
	#region
	public void ShowRoleHurtPic(int id, bool bCrit = true)
	{
		string name = string.Empty, atlas = string.Empty, descrip = string.Empty;
		// Uses the same lazy-create, stop-then-restart pattern as ShowNpcHurtPic, but with its own
		// widget, its own coroutine name and a 3-second lifetime.
		if ( itemPlayer == null )
		{
			itemPlayer = NGUITools.AddChild( headRoot, headItem );
		}
		itemPlayer.gameObject.SetActive( true );
		GameObject npcRoot = itemPlayer.transform.Find( "Npc" ).gameObject;
		GameObject playerRoot = itemPlayer.transform.Find( "Player" ).gameObject;
		StopCoroutine( "DestroyHurtPlayerSelf" );
		playerRoot.SetActive( true );
		npcRoot.SetActive( false );
		// role_icon must hold at least two entries: index 0 is the atlas name and index 1 is the
		// sprite name.
		atlas = ioo.protoManager.ProtoHeroCreateMgrTable.get( id ).role_icon[ 0 ];
		name = ioo.protoManager.ProtoHeroCreateMgrTable.get( id ).role_icon[ 1 ];
		descrip = ioo.protoManager.ProtoHeroCreateMgrTable.get( id ).name;
		TweenScale ts = npcRoot.GetComponent<TweenScale>();
		ts.from       = new Vector3( 1.0f, 1.0f, 1.0f );
		ts.to         = new Vector3( 1.12f, 1.12f, 1.12f );
		ts.delay      = 0.3f;
		ts.duration   = 0.2f;
		ts.PlayForward();
		ts.ResetToBeginning();
		playerRoot.transform.Find( "Icon" ).GetComponent<UISprite>().atlas = ioo.uiManager.GetAtlasResource( atlas );
		playerRoot.transform.Find( "Icon" ).GetComponent<UISprite>().spriteName = name;
		// Unlike the NPC portrait, the player portrait also shows the hero's name in the Songti
		// label.
		playerRoot.transform.Find( "Songti" ).GetComponent<UILabel>().text = descrip;
		StartCoroutine( "DestroyHurtPlayerSelf", 3.0f );
	}
	IEnumerator DestroyHurtPlayerSelf(float time)
	{
		yield return new WaitForSeconds( time );
		Destroy( itemPlayer );
	}
	#endregion





	//*******************************************************

	void OnDestroy()
	{
		// Removes the specific OnUseCountConsume handler first, then clears every event in
		// EventSystemManager.
		Singleton<EventSystemManager>.instance.RemoveEvent( "OnUseCountConsume", SetCurDelirious );

		Singleton<EventSystemManager>.instance.ClearAllEvent();
		//充值的事件
		ioo.ChargeManager.ChargeEnd_Android -= Setzuan;
		ioo.roleAttrManager.MojingChange -= ChangePrice;
		PlayerController.OnResetIdle -= onResetIdle;
		//关闭持续恢复HP和生命的功能
		setHeroOffGroundRecovery_HP_MP( false );
		dict_PartnerItemData.Clear();
		dict_PartnerData.Clear();

		qteNormal = null;
		qteSuccess = null;
		qteDefeat = null;

		saveIdToLocal.Clear();
		// Runs after all the clean-up above, as the last step of teardown.
		SetLocalMpNow();
	}

	private void Awake()
	{

		// Sets the singleton before any other work so that code running in the same frame gets
		// this object. UIManager is then handed the same reference.
		Singleton<panelFight>._instance = this;
		Singleton<UIManager>.instance._panelFight = Singleton<panelFight>._instance;

		Singleton<UnitManager>.instance.curExp = Singleton<DataManager>.instance.GetTotalInsValue();

		insValue.text = ioo.dataManager.playerAttr.insValue.ToString();

		sendMonstIdList.Clear();

		sliderObj.transform.localScale = new Vector3( ioo.uiManager.scaleScreen, ioo.uiManager.scaleScreen, ioo.uiManager.scaleScreen );
		// Role type 1, or scene 90101, hides the effect button. Role type 2 shows it and hooks
		// three click handlers. Any other role type leaves the button and its handlers as they
		// are.
		if ( Singleton<UnitManager>.instance.roleTypeId == 1 || Singleton<SceneManager>.instance.currentSceneId == 90101 )
		{
			seeEffectBtn.SetActive( false );
		}
		else if ( Singleton<UnitManager>.instance.roleTypeId == 2 )
		{
			seeEffectBtn.SetActive( true );
			UIEventListener.Get( seeEffectBtn ).onClick += OnClickSeeEffectBtn;
			UIEventListener.Get( HedOpenBtn ).onClick += OnClickHedOpenBtn;
			UIEventListener.Get( AddIns ).onClick += OnAddInsBtn;

		}

		// isCloseGUI decides whether the item entry button is shown.
		if ( !ioo.dataManager.isCloseGUI )
		{

			EnterItemButton.SetActive( true );
		}
		else
		{
			EnterItemButton.SetActive( false );
		}
		initBuff_LevelStart();
	}

	void OnEnabel()
	{
	}



	// Use this for initialization
	void Start()
	{

		// Fonts and atlases are set before Init runs.
		setFontAndAtlas();
		Init();
		saveIdToLocal.Clear();

		isShowTaskBtn = true;
	}

	#region ui标题栏里面的法宝摇杆相关
	public void FightBtn()
	{
		OnPressSkillBtn();
	}

	public void FindObj()
	{
		CSprite.atlas = ioo.uiManager.GetAtlasResource( "Atlas_Public_F" );
		PropNum.text = Singleton<RoleAtrrMgr>.instance.gold.ToString();
		// Adds a handler each time it is called, so calling FindObj twice makes ShowProp fire
		// twice per click.
		UIEventListener.Get( PropClickBtn.gameObject ).onClick += ShowProp;

	}

	public void NewHand()
	{
		// Only a newhand value of 6 hides the pause button found at this path. Any other value
		// leaves it as it is.
		if ( ioo.roleAttrManager.newhand == 6 )
		{
			GameObject gameObj = this.gameObject.transform.Find( "AnchorTopRight/ButtonPause" ).gameObject;
			gameObj.SetActive( false );
		}
	}

	/// <summary>
	/// 设置摇杆位置
	/// </summary>
	void SetJoystickPosition()
	{
		ioo.roleAttrManager.DynamicJoystick = true;

		ioo.uiManager.removeJoyStickPanel();
		// Stores the choice in PlayerPrefs under "JOYSTICK" so that it persists between sessions.
		PlayerPrefs.SetString( "JOYSTICK", "TRUE" );

	}




	#endregion

	void InitWeaponList()
	{
		// Resets the weight to zero because the loop below rebuilds it from scratch.
		PlayerAnimController.instance.bagSupportWeight = 0;
		Dictionary<int, BagItemInfo> equipDic = Singleton<DataManager>.instance.GetEquipInfoDic( string.Empty );
		foreach ( KeyValuePair<int, BagItemInfo> pair in equipDic )
		{
			// The item proto id is the first four decimal digits of the bag key, so key 80010003
			// gives 8001. A key with fewer than four digits makes Substring throw.
			int itemId = int.Parse( pair.Key.ToString().Substring( 0, 4 ) );
			ProtoitemMessage itemMsg = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get( itemId );
			//未拥有的圣物跳过
			if ( itemMsg.itemType == 6 && !ioo.dataManager.CheckIsHaveRelice( itemMsg.id ) )
			{
				continue;
			}

			// && binds tighter than ||. An entry is added when its role matches both the current
			// role and the item's roleId, or its type is 6, or its roleId is 0, or its type is 3
			// and its roleId matches the current role.
			if ( Singleton<UnitManager>.instance.roleTypeId == itemMsg.roleId && pair.Value.roleType == itemMsg.roleId
				|| ( itemMsg.itemType == 6 || itemMsg.roleId == 0 || itemMsg.itemType == 3 && itemMsg.roleId == Singleton<UnitManager>.instance.roleTypeId ) )
			{
				equipInfoList.Add( pair.Key, pair.Value );
			}
			Debug.LogWarning( "初始化-----" + pair.Key );

			// Items of type 3 go only to weaponIdList, and only for the current role. All other
			// types go through the else branch.
			if ( itemMsg.itemType == 3 )
			{
				if ( Singleton<UnitManager>.instance.roleTypeId == itemMsg.roleId )
				{
					weaponIdList.Add( pair.Key );
				}
			}
			else
			{
				// Each relic item id is added once, even if several bag keys share that id.
				if ( itemMsg.itemType == 6 && pair.Value.roleType == Singleton<UnitManager>.instance.roleTypeId && !relicesList.Contains( itemId ) )
				{
					relicesList.Add( itemId );
				}
				else if ( itemMsg.itemType == 8 && Singleton<UnitManager>.instance.roleTypeId == pair.Value.roleType && pair.Value.useTime == 0 )
				{
					Singleton<UnitManager>.instance.curClothId = pair.Key;
				}

				// weaponIdList2 takes every non-type-3 entry whose roleType matches the current
				// role 1 or 2, and also takes item 1002 for any role.
				if ( Singleton<UnitManager>.instance.roleTypeId == 1 && pair.Value.roleType == 1 || itemMsg.id == 1002 )
				{
					weaponIdList2.Add( pair.Key );
				}
				else if ( Singleton<UnitManager>.instance.roleTypeId == 2 && pair.Value.roleType == 2 || itemMsg.id == 1002 )
				{
					weaponIdList2.Add( pair.Key );
				}
			}

			//背包负重
			if ( Singleton<UnitManager>.instance.roleTypeId == 1 && pair.Value.roleType == 1 )
			{
				PlayerAnimController.instance.bagSupportWeight += itemMsg.itemweight;
			}
			else if ( Singleton<UnitManager>.instance.roleTypeId == 2 && pair.Value.roleType == 2 )
			{
				PlayerAnimController.instance.bagSupportWeight += itemMsg.itemweight;
			}

			if ( itemMsg.itemType == 8 )
			{
				if ( pair.Value.useTime == 0 && Singleton<UnitManager>.instance.roleTypeId == 1 && pair.Value.roleType == 1 )
				{
					Singleton<UnitManager>.instance.curClothId = pair.Key;
				}
				else if ( pair.Value.useTime == 0 && Singleton<UnitManager>.instance.roleTypeId == 2 && pair.Value.roleType == 2 )
				{
					Singleton<UnitManager>.instance.curClothId = pair.Key;
				}
			}
		}

		// Runs after all the lists above are filled.
		Singleton<BagManager>.instance.InitList();

		//当前服装
		if ( Singleton<UnitManager>.instance.roleTypeId == 1 )
		{
			// If no unworn type-8 item was found, this falls back to the default cloth id for the
			// role. The mesh is then chosen by the id's first four digits.
			if ( Singleton<UnitManager>.instance.curClothId == 0 )
			{
				Singleton<UnitManager>.instance.curClothId = 8001;
			}
			int clothId = int.Parse( Singleton<UnitManager>.instance.curClothId.ToString().Substring( 0, 4 ) );
			PlayerAnimController.instance.ChangePlayerMeshRander( clothId );
		}
		else
		{
			if ( Singleton<UnitManager>.instance.curClothId == 0 )
			{
				Singleton<UnitManager>.instance.curClothId = 8002;
			}
			int clothId = int.Parse( Singleton<UnitManager>.instance.curClothId.ToString().Substring( 0, 4 ) );
			PlayerAnimController.instance.ChangePlayerMeshRander( clothId );
		}

		// A qiulongId of 0 means this level has no materials to add.
		int qiulongId = Singleton<ProtoManager>.instance.Protoinstance_levelMgrTable.get( Singleton<SceneManager>.instance.currentSceneId ).curLevelQiulongId;
		if ( qiulongId != 0 )
		{
			List<int> materials = Singleton<DataManager>.instance.GetQiuLongMaterialList( qiulongId );
			if ( materials.Count > 0 )
			{
				for ( int i = 0; i < materials.Count; i++ )
				{
					// Appends without clearing the list, so running InitWeaponList a second time
					// duplicates these entries.
					curLaoLongMaterials.Add( materials[ i ] );
				}
			}
		}
	}

	void SetCurDelirious(object[] args)
	{
		// args[0] must be a PlayerData, or the cast throws InvalidCastException.
		PlayerData data = (PlayerData)args[ 0 ];
		// Only weapons already collected by InitWeaponList are updated. The refreshed BagItemInfo
		// replaces the old entry, and DataManager is written with mode 2 only when the weapon is
		// absent from curLevelEquipList.
		if ( equipInfoList.ContainsKey( data.weaponInsID ) )
		{
			BagItemInfo info = Singleton<BagManager>.instance.AddBagItemInfo( data.weaponInsID, data.useCount, data.additionUseCount );
			equipInfoList[ data.weaponInsID ] = info;
			if ( !curLevelEquipList.Contains( data.weaponInsID ) )
			{
				Singleton<DataManager>.instance.SetEquipInfoList( data.weaponInsID, info, 2 );
			}
		}
	}

	public int openBagType = 1;
	public List<int> weaponIdList = new List<int>();
	public List<int> weaponIdList2 = new List<int>();
	public List<int> curLevelEquipList = new List<int>();
	public List<int> curLevelItemList = new List<int>();
	//list
	public List<int> curLaoLongMaterials = new List<int>();
	public List<int> curLaolongId = new List<int>();
	//list
	public List<int> curMaterialDelect = new List<int>();
	public List<int> relicesList = new List<int>();
	/// <summary>
	/// Keyed by the full bag key rather than by the four-digit item id.
	/// </summary>
	public Dictionary<int, BagItemInfo> equipInfoList = new Dictionary<int, BagItemInfo>();

	/// <summary>
	/// 怪死亡掉落的物品存储 死亡时计算
	/// </summary>
	public Dictionary<int, List<int>> dieMonstorDropItems = new Dictionary<int, List<int>>();

	/// <summary>
	/// 怪死亡掉落创星矿的数量
	/// </summary>
	public Dictionary<int, int> dropXingKuang = new Dictionary<int, int>();
	public float cameraRontrastRatio = 1.0f;
	public float cutHpLimitTime = 3;
	bool CanBlood = true;

	string insShortTip = "INS值不够支付技能";
	string skillBoughtTip = "购买技能成功！";
	string skillLockedTip = "需要解锁上一级技能";

	List<PropItem> propitems = new List<PropItem>();
	List<int> addExpList = new List<int>();

	bool isShowEffectBlue = true;
	bool isShowEffectRed = true;
	bool isShowEffectGreen = true;
	bool notShowEffect = true;



	/// <summary>
	/// ui开关
	/// </summary>
	/// 
	[HideInInspector]
	public bool isShow = true;



	#region boss头顶血条组
	List<GameObject> _listBossHPGroupIcon = new List<GameObject>();
	#endregion
	#region  火把组 / 加速的速率
	Dictionary<ulong, List<GameObject>> _dictHeroTorchValue = new Dictionary<ulong, List<GameObject>>();

	float _timeSlowDownSpeed = 1.0f;
	#endregion
	#region 角色换人相关变量
	Dictionary<ulong, float> dict_ChangeHeroCD = new Dictionary<ulong, float>();
	//数组变成改变英雄ui状态list
	public List<UILabel> ListChangeHeroCD = new List<UILabel>();
	#endregion

	#region  技能CD变量
	Dictionary<ulong, float> dict_HeroSkillCD = new Dictionary<ulong, float>();
	Dictionary<ulong, float> dict_CommonSkillsCDTime = new Dictionary<ulong, float>();

	//	开始技能cd的标示符

	private float[] SkillsCDTime = new float[ 9 ];
	/// <summary>
	/// Nine slots hold three skills for each of three heroes. The pattern 0, 1, 2 repeats, so entry
	/// i holds i mod 3; for example, entry 4 holds 1.
	/// </summary>
	private int[] SkillsCDPos = new int[] { 0, 1, 2, 0, 1, 2, 0, 1, 2 };
	private bool[] _bStartSkillsCD_Hero = new bool[ 9 ];
	private ulong _hero1Skill1 = 1;
	private ulong _hero1Skill2 = 2;
	private ulong _hero1Skill3 = 3;
	private ulong _hero2Skill1 = 4;
	private ulong _hero2Skill2 = 5;
	private ulong _hero2Skill3 = 6;
	private ulong _hero3Skill1 = 7;
	private ulong _hero3Skill2 = 8;
	private ulong _hero3Skill3 = 9;
	#endregion

	#region  角色CD为0时回复血量和护盾值特效状态标示符
	private Dictionary<ulong, GameObject> dictEffectRecoveryHP = new Dictionary<ulong, GameObject>();
	#endregion

	#region 伙伴相关变量
	private List<int> partnerOpenList = new List<int>();
	private Dictionary<int, GameObject> dict_PartnerObj = new Dictionary<int, GameObject>();
	private Dictionary<int, Protopartner> dict_PartnerData = new Dictionary<int, Protopartner>();
	private Dictionary<int, msg_class.itemdata> dict_PartnerItemData = new Dictionary<int, msg_class.itemdata>();
	private Dictionary<int, GameObject> dict_PartnerUIEffect = new Dictionary<int, GameObject>();

	private Dictionary<int, float> dict_PartnerCDTime = new Dictionary<int, float>();
	/// <summary>
	/// Slot ids and item function ids are paired by their suffix, so _1 goes with _1, and so on.
	/// </summary>
	private int SlotId_1 = 8;
	private int SlotId_2 = 9;
	private int SlotId_3 = 10;

	private int ItemFuncId_1 = 122;
	private int ItemFuncId_2 = 123;
	private int ItemFuncId_3 = 124;
	#endregion

	#region 分数结算
	/// <summary>
	/// Unsigned, starting at 0u, and stored through SetLocalMpNow's teardown path.
	/// </summary>
	private EncryptionMenoryCode.EncryUInt _curMpValue = 0u;//记录当前MP

	#endregion

	private bool isOpenEnter = true;

}
