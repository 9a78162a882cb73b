/*
 * Tracks per-level combat statistics during a fight and turns them into end-of-level star results
 * and rewards. Start loads the level tables and hooks NPC and scene-item events. Those handlers,
 * plus public calls such as CheckNPCDrop, RefreshComboKillCount and RefreshAOEKillCount, update
 * counters, score and drop lists, while FixedUpdate closes the combo and multi-kill windows.
 * GetStarConListWhenEndLevel checks each star condition of the level against those counters, and
 * CalculateEndLevelData scales gold and experience by the star count. Drops also drive visuals:
 * flying effects follow a quadratic Bezier curve to the main player, and after a flight lands the
 * dead NPC's item icons are revealed one after another.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PanelFightCounter : Singleton<PanelFightCounter>
{
	/// <summary>
	/// Seconds without a fresh StartCountTime_ComboKill call before the combo closes and is scored
	/// in comboKillTimeCounter.
	/// </summary>
	private const float	_COMBO_LIMITED_TIME						= 6.0f;//連擊斷開計時器的單位
	/// <summary>
	/// Seconds after which the combo icon switches to its warning effect; it must stay below
	/// _COMBO_LIMITED_TIME, or the window closes in the same step and the warning is cleared at
	/// once.
	/// </summary>
	private const float _COMBO_TIME_UP							= 4.0f;
	/// <summary>
	/// Window opened by the first kill of a burst; kills counted within these 0.1 seconds form one
	/// multi-kill.
	/// </summary>
	private const float _AOE_KILL_LIMIT_TIME					= 0.1f;//AOE Kill 斷開計時器的單位

	/// <summary>
	/// Seconds the item icons of one NPC stay on screen after the last one is revealed, before
	/// WaitDestroy removes them.
	/// </summary>
	private const float _DELAY_DESTROY_TIME						= 2.0f;
	/// <summary>
	/// Horizontal gap between neighbouring item icons laid out in startItemTween.
	/// </summary>
	private const float _ITEM_DISTANCE							= 160.0f;

	private const float _SPEED_UP_PERCENT						= 0.2f;//Speed up 兩個物體間的距離
	private const float _SPEED_UP_TIMES							= 12.0f;//Speed up 每幀加速的倍數

	/// <summary>
	/// Reward multiplier read from GameLevelManager in init; it scales end-level rewards and the
	/// number of item icons shown per drop.
	/// </summary>
	private int _addTimes										= 1;

	//Start Point Offset
	private const float _START_POINT_OFFSET_X_MIN				= 3.0f;
	private const float _START_POINT_OFFSET_X_MAX				= 6.0f;
	private const float _START_POINT_OFFSET_Y_MIN				= 2.0f;
	private const float _START_POINT_OFFSET_Y_MAX				= 4.5f;

	//End Point Offset
	private const float _END_POINT_OFFSET_X_MIN					= -1.0f;
	private const float _END_POINT_OFFSET_X_MAX					= 1.0f;
	private const float _END_POINT_OFFSET_Y_MIN					= -1.0f;
	private const float _END_POINT_OFFSET_Y_MAX					= 1.0f;

	/// <summary>
	/// Level table row for the current scene; read for star conditions, story groups, treasure
	/// totals and base experience.
	/// </summary>
	private Protoinstance_level _levelData;
	/// <summary>
	/// Server-side progress of this level, used to skip stone and map-piece drops already held.
	/// </summary>
	private msg_class.instance_level _levelDataServer;
	private int _GoldTreasure									= 0;
	private int _SilverTreasure									= 0;

	//Star
	private const int _DROP_GOLD_MIN_NUM						= 3;
	private const int _DROP_GOLD_MAX_NUM						= 5;

	private const int _DROP_EFFECT_MIN_NUM						= 3;
	private const int _DROP_EFFECT_MAX_NUM						= 5;

	/// <summary>
	/// Highest stats passed to SetMaxValue during the fight.
	/// </summary>
	[HideInInspector]
	public EncryptionMenoryCode.EncryInt MaxHP					= 0;
	[HideInInspector]
	public EncryptionMenoryCode.EncryInt MaxAttack				= 0;
	[HideInInspector]
	public EncryptionMenoryCode.EncryInt MaxDefence				= 0;

	[HideInInspector]
	public int KillSceneItemCounter								= 0;

	/// <summary>
	/// Every NPC entity id reported to CheckNPCDrop, duplicates included.
	/// </summary>
	[HideInInspector]
	public List<ulong>	ListKilledNPC							= new List<ulong>();
	/// <summary>
	/// Only ids reported with bAddInKillList true; the KILL_SPECIAL_MONSTER and
	/// NOT_KILL_THE_MONSTER stars read this list.
	/// </summary>
	[HideInInspector]
	public List<ulong>	ListKillNPC_SetStar						= new List<ulong>();
	/// <summary>
	/// Drops announced for each NPC entity id, taken from GameLevelManager; CheckNPCDrop reads the
	/// entry of the NPC that died.
	/// </summary>
	private Dictionary<ulong,List<msg_class.items>>	_dict_DropData	= new Dictionary<ulong,List<msg_class.items>>();

	/// <summary>
	/// Star conditions of the level, filled by setCountData in the order of the level's star_id
	/// list.
	/// </summary>
	private List<Protoinstance_star_con> _listStarConData		= new List<Protoinstance_star_con>();
	private EncryptionMenoryCode.EncryInt _Money				= 0;
	private EncryptionMenoryCode.EncryInt _TimeCoinNum			= 0;
	private EncryptionMenoryCode.EncryInt _ScoreCoinNum			= 0;
	/// <summary>
	/// Raised when a TREASURE_BOW scene item breaks.
	/// </summary>
	private EncryptionMenoryCode.EncryInt _TreasureMoundNum		= 0;//寶藏模的數量

	/// <summary>
	/// Set by setCountData when a star condition needs kill or item counting; CheckNPCDrop skips
	/// the per-id counting otherwise.
	/// </summary>
	private bool _bCountMonster,_bCountItem;
	/// <summary>
	/// Kills per NPC prototype id, counted only for ids named by a kill star condition.
	/// </summary>
	private Dictionary<int,int> _dictCurrentMonster				= new Dictionary<int, int>();
	/// <summary>
	/// Kills per NPC prototype id reported through MolingKill_StarCondition, checked by
	/// KILL_NPC_KINDS_NUM.
	/// </summary>
	private Dictionary<int,int> _dictMolingKillMonster			= new Dictionary<int, int>();
	/// <summary>
	/// Copy of the running money total kept for the gold star conditions.
	/// </summary>
	private EncryptionMenoryCode.EncryInt _currentGoldNum		= 0;
	[HideInInspector]
	public EncryptionMenoryCode.EncryInt PotNumber					= 0;
	/// <summary>
	/// Compared with parm[0] by the KILL_PERFECT_TIME star.
	/// </summary>
	[HideInInspector]
	public int KillPerfectTimes										= 0;
	/// <summary>
	/// KillMonsterTotalNum and MolingKillNum are compared with parm[0] by KILL_ALL_MONSTERS and
	/// KILL_DEMON_NUM.
	/// </summary>
	[HideInInspector]
	public int KillMonsterTotalNum									= 0;
	[HideInInspector]
	public int MolingKillNum										= 0;
	/// <summary>
	/// InstanceLevelStoneNum and ListInstanceLevelPiece collect special drops in CheckNPCDrop that
	/// the server record does not already hold.
	/// </summary>
	[HideInInspector]
	public int InstanceLevelStoneNum								= 0;
	[HideInInspector]
	public int KillFireBlackMoling									= 0;
	[HideInInspector]
	public List<int> ListInstanceLevelPiece							= new List<int>();

	/// <summary>
	/// Drops per item prototype id, counted only for ids named by a GETITEM star condition.
	/// </summary>
	private Dictionary<int,int> _dictCurrentItem				= new Dictionary<int, int>();

	/// <summary>
	/// For each multi-kill size from 3 up, how many bursts reached it; a burst of 4 adds one to
	/// size 3 and one to size 4.
	/// </summary>
	private Dictionary<int,int> _dictMulitKillTimes				= new Dictionary<int, int>();
	/// <summary>
	/// For each combo length from 2 up, how many combos reached it; a combo of 5 adds one to each
	/// of 2, 3, 4 and 5.
	/// </summary>
	private Dictionary<int,int> _dictKillStreakTimes			= new Dictionary<int, int>();

	//Timer
	private float _TimeCounter_ComboKill, _TimeCounter_AOEKill;
	/// <summary>
	/// Flags set while a combo or multi-kill window is open; FixedUpdate advances a timer only
	/// while its flag is true.
	/// </summary>
	private bool _bStartCountTime_ComboKill,_bStartCountTime_AOEKill;
	/// <summary>
	/// Keeps the warning effect from being switched on again on every step after the four-second
	/// mark.
	/// </summary>
	private bool _bComboKillTimeIsUp							= false;

	/// <summary>
	/// ComboKillCount grows with RefreshComboKillCount and is cleared when the combo window closes;
	/// AOEKillCount does the same for the multi-kill window.
	/// </summary>
	[HideInInspector]
	public int ComboKillCount = 0;
	[HideInInspector]
	public int AOEKillCount = 0;

	/// <summary>
	/// Multipliers chosen from the star table by CalculateEndLevelData; 1 means no bonus.
	/// </summary>
	float _starAddPercent_RoleExp								= 0f;
	float _starAddPercent_HeroExp								= 0f;
	float _starAddPercent_Gold									= 0f;

	/// <summary>
	/// Base rewards before any multiplier: gold from UpdateMoneyNum, experience from the level
	/// table.
	/// </summary>
	int _normal_RoleExp											= 0;
	int _normal_HeroExp											= 0;
	int _normal_Gold											= 0;

	/// <summary>
	/// Base rewards times the star multipliers; HeroExp and RoleExp expose these values, not the
	/// totals.
	/// </summary>
	int _starAdd_RoleExp										= 0;
	int _starAdd_HeroExp										= 0;
	int _starAdd_Gold											= 0;

	/// <summary>
	/// Star-scaled rewards times _addTimes.
	/// </summary>
	int _total_RoleExp											= 0;
	int _total_HeroExp											= 0;
	int _total_Gold												= 0;

	[HideInInspector]
	public int Normal_RoleExp									= 0;
	[HideInInspector]
	public int Normal_HeroExp									= 0;
	[HideInInspector]
	public int Normal_Gold										= 0;

	[HideInInspector]
	public int StarAdd_RoleExp									= 0;
	[HideInInspector]
	public int StarAdd_HeroExp									= 0;
	[HideInInspector]
	public int StarAdd_Gold										= 0;


	//Story
	private bool _bHasKillMonsterStory							= false;
	/// <summary>
	/// Story groups started by kills, keyed by group id.
	/// </summary>
	private Dictionary<int,Protostory_group> _dictKillNPCStoryData	= new Dictionary<int, Protostory_group>();
	/// <summary>
	/// Per story group, the NPC prototype ids still to be killed; the group's story starts when its
	/// list empties.
	/// </summary>
	private Dictionary<int,List<int>> _dictStoryTrigger			= new Dictionary<int, List<int>>();
	/// <summary>
	/// Per NPC prototype id, how many kill-triggered groups list it; the id leaves every list only
	/// after that many kills.
	/// </summary>
	private Dictionary<int,int> _dictStoryKillCount				= new Dictionary<int, int>();

	//Item
	public GameObject ItemInstance,ItemsParent;
	/// <summary>
	/// Treasure totals come from the level table and read 0 before init has loaded it.
	/// </summary>
	public int GoldTreasureTotalNum
	{
		get
		{
			if(_levelData!= null)
			{
				return _levelData.gold_number;
			}
			
			return 0;
		}
	}

	public int SilverTreasureTotalNum
	{
		get
		{
			if(_levelData!= null)
			{
				return _levelData.silver_number;
			}
			
			return 0;
		}
	}

	public int GoldTreasureNum
	{
		get
		{
			return _GoldTreasure;
		}
	}

	public int SilverTreasureNum
	{
		get
		{
			return _SilverTreasure;
		}
	}

	/// <summary>
	/// Item icon objects per NPC entity id; startItemTween fills a list, ItemTweenFinish reveals
	/// its icons one by one and WaitDestroy removes the entry.
	/// </summary>
	private Dictionary<ulong, List<GameObject>> _dictTweenObjData = new Dictionary<ulong, List<GameObject>>();

	/// <summary>
	/// Gold amounts in drop order; the first landing coin of each gold drop dequeues one to show as
	/// the pickup hint.
	/// </summary>
	private Queue<int> _queueGoldNum							= new Queue<int>();
	/// <summary>
	/// Set by every finished flying effect and consumed by startItemTween, which waits for it
	/// before revealing its first icon; it is one flag for all NPCs, so any landing flight can
	/// release a waiting icon list.
	/// </summary>
	private bool _bEffectAnimaitonEnd							= false;

	//Score
	public int ScoreCoinNum
	{
		get
		{
			return (int)_ScoreCoinNum;
		}
	}

	public int TreasureMoundNum
	{
		get
		{
			return (int)_TreasureMoundNum;
		}
	}

	/// <summary>
	/// Returns the star-scaled base value, before _addTimes.
	/// </summary>
	public int HeroExp	//英雄經驗數據
	{
		get
		{
			return _starAdd_HeroExp;
		}
	}
	public int RoleExp	//角色經驗數據
	{
		get
		{
			return _starAdd_RoleExp;
		}
	}
	public int Money	//金幣數據
	{
		get
		{
			return (int)_Money;
		}
	}

	/// <summary>
	/// Values from the default-data table loaded in init: time added per time coin, the share of HP
	/// restored, stored as a fraction so a table value of 30 becomes 0.3, and anger added per anger
	/// pickup.
	/// </summary>
	private int _timeCoinValue									= 0;
	private float _hpRecoverValue								= 0;
	private int _angryAddValue									= 0;

	public GameObject TargetAnimator;
	
	/// <summary>
	/// Star condition ids met at the end of the level, filled by CalculateEndLevelData.
	/// </summary>
	private List<int> _listStarID								= new List<int>();
	/// <summary>
	/// Drop ids whose first flight has already landed; later flights of the same id skip the hint
	/// and reward step.
	/// </summary>
	private List<long>	_listShowEffectID						= new List<long>();

	public List<int> ListStarID
	{
		get{return _listStarID;}
	}

	/// <summary>
	/// Stores this component in _instance during Awake, ahead of every Start in the scene.
	/// </summary>
	void Awake()
	{
		_instance = this;
	}
	
	void Start ()
	{
		// init runs before the handlers are added because the handlers read the values and tables
		// it loads.
		init();
		
		NpcController.onNoHP += npcHPZero;
		SceneItemController.OnDead += breakSceneItem;
		SceneItemController.OnEnterTrigger += enterSceneItemTrigger;

	}

	/// <summary>
	/// Removes the three handlers added in Start so a destroyed counter no longer receives NPC or
	/// scene-item events.
	/// </summary>
	void OnDestroy()
	{
		NpcController.onNoHP -= npcHPZero;
		SceneItemController.OnDead -= breakSceneItem;
		SceneItemController.OnEnterTrigger -= enterSceneItemTrigger;
	}

	/// <summary>
	/// Both timers advance here, so Time.deltaTime is the fixed time step and the windows are
	/// measured in physics steps.
	/// </summary>
	void FixedUpdate()
	{
		comboKillTimeCounter();
		aoeKillTimeCounter();
	}
	
	/// <summary>
	/// Resets per-level state and loads the current scene's tables; setCountData and setStoryData
	/// read _levelData, so the table lookups must come first.
	/// </summary>
	private void init()
	{
		_dictKillNPCStoryData.Clear();
		_dictStoryTrigger.Clear();
		_dictStoryKillCount.Clear();

		// The drop lists belong to the level manager and are emptied so a new fight starts with no
		// collected items.
		ioo.gameLevelMgr.List_GoldTreasure_DropData.Clear();
		ioo.gameLevelMgr.List_SilverTreasure_DropData.Clear();
		ioo.gameLevelMgr.List_Other_DropData.Clear();

		KillSceneItemCounter							= 0;

		// _levelData comes from the local table and _levelDataServer from the level manager's
		// stored level info, both keyed by the current scene id.
		_levelData = Singleton<ProtoManager>.instance.Protoinstance_levelMgrTable.get(Singleton<SceneManager>.instance.currentSceneId);
		_levelDataServer = ioo.gameLevelMgr.GetLevelInfo(Singleton<SceneManager>.instance.currentSceneId);

		_dict_DropData = Singleton<GameLevelManager>.instance.Dict_DropData;
		_addTimes = Singleton<GameLevelManager>.instance.CurrentAddTimes;

		setCountData();
		setStoryData();

		// Each default-data row is read at its first value; HP recovery is divided by 100 to
		// become a fraction.
		_timeCoinValue													= ioo.protoManager.Protodefaultdate.get(1004).value[0];
		_hpRecoverValue													= ioo.protoManager.Protodefaultdate.get(1003).value[0] / 100f;
		_angryAddValue													= ioo.protoManager.Protodefaultdate.get(1002).value[0];
	}

	
	/// <summary>
	/// Adds gold to the running total; with the extra-gold talent active the amount is scaled by
	/// the talent's param1 and truncated, so 10 gold at 1.5 adds 15 and 3 gold at 1.5 adds 4.
	/// </summary>
	public void UpdateMoneyNum(int moneyNum)
	{
		if(Singleton<panelFightFunction>.instance.bGenius_ExtraGold)
		{
			float temp = moneyNum * Singleton<panelFightFunction>.instance.GeniusProtoData.param1;
			moneyNum = (int)temp;
		}
		_Money +=moneyNum;

		// Both copies follow the running total: _currentGoldNum for the gold stars, _normal_Gold
		// as the base reward in CalculateEndLevelData.
		_currentGoldNum		= _Money;
		_normal_Gold		= (int)_Money;
		Singleton<panelFight>.instance.RefreshMoneyLabel((int)_Money);
	}

	/// <summary>
	/// Counts one gold treasure per call; the total feeds the COLLECT_GOLD_MOUND_NUM star.
	/// </summary>
	public void UpdateGoldTreasureNum(long treasureID)
	{
		_GoldTreasure++;

		Singleton<panelFight>.instance.RefreshGoldTreasure(_GoldTreasure);
	}

	/// <summary>
	/// Counts one silver treasure per call; the total feeds the COLLECT_SILVER_MOUND_NUM star.
	/// </summary>
	public void UpdateSilverTreasureNum(long treasureID)
	{
		_SilverTreasure++;

		Singleton<panelFight>.instance.RefreshSilverTreasure(_SilverTreasure);
	}

	/// <summary>
	/// Handler for an NPC whose HP reaches zero: only a demon with the fire-black detail sets the
	/// flag and shows its panel effect.
	/// </summary>
	private void npcHPZero(NpcController controller)
	{
		if((int)controller.npcInfo.type == (int)Protonpc.TYPE.DEMON &&
		   (int)controller.npcInfo.type_detail == (int)Protonpc.TYPE_DEMON.FIRE_BLACK)
		{
			KillFireBlackMoling = 1;
			Singleton<panelFight>.instance.ShowKillFireDarkMolingEffect();
		}
	}

	/// <summary>
	/// Handler for a broken scene item: each type adds its own score through panelFight.SetScore,
	/// passing the item's score_param.
	/// </summary>
	private void breakSceneItem(SceneItemController controller)
	{
		if(controller.SceneItemInfo.type == (int)Protoscene.TYPE.MOUND)
		{
			Singleton<panelFight>.instance.SetScore(9,1,1,controller.SceneItemInfo.score_param);

			// While panelNewHand is open on level 80102, breaking a mound or goat also calls two
			// Lua methods on that panel.
			if(ioo.uiManager.getUIPanelState("panelNewHand") && ioo.gameLevelMgr.CurrentGameLevelID == 80102)
			{
				LuaManager._instance.CallMethodLua("Destory3D","panelNewHand");
				LuaManager._instance.CallMethodLua("DestWordge","panelNewHand");
			}
		}
		else if(controller.SceneItemInfo.type == (int)Protoscene.TYPE.GOAT)
		{
			Singleton<panelFight>.instance.SetScore(8,1,1,controller.SceneItemInfo.score_param);

			if(ioo.uiManager.getUIPanelState("panelNewHand") && ioo.gameLevelMgr.CurrentGameLevelID == 80102)
			{
				LuaManager._instance.CallMethodLua("Destory3D","panelNewHand");
				LuaManager._instance.CallMethodLua("DestWordge","panelNewHand");
			}
		}
		else if(controller.SceneItemInfo.type == (int)Protoscene.TYPE.ITEM)
		{
			// Counts every broken ITEM-type scene item; the PROPS_PICK_RATE star compares this
			// with the unit manager's scene item total.
			KillSceneItemCounter++;
			Singleton<panelFight>.instance.SetScore(7,1,1,controller.SceneItemInfo.score_param);
			// A lantern restores HP to every hero by the fraction loaded from default data.
			if(controller.SceneItemInfo.type_detail == (int)Protoscene.TYPE_ITEM.LANTERN)
			{
				Singleton<panelFight>.instance.RecoverAllHP(_hpRecoverValue);

				// Integer Random.Range excludes its upper bound, so this yields 3 or 4; only the
				// first entry is flagged for start and hit effects.
				int addNum	= Random.Range(_DROP_EFFECT_MIN_NUM,_DROP_EFFECT_MAX_NUM);
				List<int> addType = new List<int>();
				List<bool> bNeedStatr = new List<bool>();
				for(int i = 1;i <= addNum;i++)
				{
					addType.Add((int)GameLevelManager._DROP_TYPE.HP);
					if(i == 1)
					{
						bNeedStatr.Add(true);
					}
					else
					{
						bNeedStatr.Add(false);
					}
				}
			}
			else if(controller.SceneItemInfo.type_detail == (int)Protoscene.TYPE_ITEM.SCROLL)
			{
				int addNum = Random.Range(_DROP_EFFECT_MIN_NUM,_DROP_EFFECT_MAX_NUM);
				List<int> addType = new List<int>();
				List<bool> bNeedStatr = new List<bool>();
				for(int i = 1;i <= addNum;i++)
				{
					addType.Add((int)GameLevelManager._DROP_TYPE.ANGER);
					if(i == 1)
					{
						bNeedStatr.Add(true);
					}
					else
					{
						bNeedStatr.Add(false);
					}
				}
			}
			else if(controller.SceneItemInfo.type_detail == (int)Protoscene.TYPE_ITEM.TREASURE_BOW)
			{
				_TreasureMoundNum ++;
			}

			// Lanterns, pots and scrolls each add one to PotNumber, which the USE_POT_LESS_THAN
			// star needs to be zero.
			if(controller.SceneItemInfo.type_detail == (int)Protoscene.TYPE_ITEM.LANTERN ||
			   controller.SceneItemInfo.type_detail == (int)Protoscene.TYPE_ITEM.POT ||
			   controller.SceneItemInfo.type_detail == (int)Protoscene.TYPE_ITEM.SCROLL)
			{
				PotNumber++;
			}
		}
	}

	/// <summary>
	/// Handler for walking into a trigger item: time coins add time, score and anger coins add
	/// score, and HP coins restore HP.
	/// </summary>
	private void enterSceneItemTrigger(SceneItemController controller)
	{
		switch(controller.SceneItemInfo.type)
		{
		// Adds the time value from default data and counts the coin for the COLLECT_TIMECOIN and
		// NONE stars.
		case (int)Protoscene.TYPE.TRIGGER_BUFF:
			Singleton<panelFight>.instance.SetTimeData(_timeCoinValue);
			_TimeCoinNum++;
			break;
		case (int)Protoscene.TYPE.SCORE_COIN:
			Singleton<panelFight>.instance.SetScore(26,1,0,1);
			_ScoreCoinNum++;
			break;
		// Anger is added to the main player's hero data directly, then the slider and icon effects
		// are refreshed.
		case (int)Protoscene.TYPE.ANGER_COIN:
			Singleton<panelFight>.instance.SetScore(6,1,0,1);
			ioo.unitManager.mainPlayer.SetAddAngryHint(_angryAddValue);
			ioo.unitManager.mainPlayer.heroData.curAnger += _angryAddValue;
			Singleton<panelFight>.instance.RefreshHeroAngrySlider();
			ShowAngryUIEffect();
			break;
		case (int)Protoscene.TYPE.HP_COIN:
			Singleton<panelFight>.instance.SetScore(6,1,0,1);
			int addValue = 0;
			// The HP coin detail picks one of three values from the same default-data row; an
			// unknown detail leaves 0 and so restores nothing.
			if(controller.SceneItemInfo.type_detail == (int)Protoscene.TYPE_TRIGGER_BUFF.HPCOIN_DEEP)
			{
				addValue = ioo.protoManager.Protodefaultdate.get(1005).value[2];
			}
			else if(controller.SceneItemInfo.type_detail == (int)Protoscene.TYPE_TRIGGER_BUFF.HPCOIN_SMALL)
			{
				addValue = ioo.protoManager.Protodefaultdate.get(1005).value[1];
			}
			else if(controller.SceneItemInfo.type_detail == (int)Protoscene.TYPE_TRIGGER_BUFF.HPCOIN_SURFACE)
			{
				addValue = ioo.protoManager.Protodefaultdate.get(1005).value[0];
			}
			// The table value is a percent: 20 becomes 0.2 for RecoverCurHp and is turned back
			// into 20 for the hint.
			float percent = addValue / 100f;
			Singleton<panelFight>.instance.RecoverCurHp(percent);
			ShowHpUIEffect(ioo.unitManager.mainPlayer.playerEntityID,false);
			ioo.unitManager.mainPlayer.SetAddHpHint((int)(percent * 100f),HintLabelData.HintType.AddHPPercent_Single);
			break;
		}
	}
	
	/// <summary>
	/// Records one NPC death: story and star counters, the kill lists, then every announced drop.
	/// Money drops fly as coins and are added after the loop; other drops merge into the level
	/// manager's drop lists and fly as effects, and some NPC types also lay out item icons and fire
	/// kill buffs. bAddInKillList false keeps the NPC out of the list the star conditions read.
	/// </summary>
	public void CheckNPCDrop(GameObject npcObj,ulong NPCID,int protoID,int npcType = 0,bool bAddInKillList = true)
	{
		//計算剧情劇情
		if(_bHasKillMonsterStory)
		{
			// Runs only when the level has kill-triggered story groups.
			countStoryKillNPC(protoID);
		}
		
		//計算關卡性數據
		if(_bCountMonster)
		{
			// Only prototype ids named by a kill star condition are counted.
			if(checkNPCIDInStarConList(protoID))
			{
				if(_dictCurrentMonster.ContainsKey(protoID))
				{
					int curStrength = _dictCurrentMonster[protoID];
					curStrength ++;
					_dictCurrentMonster[protoID] = curStrength;
				}
				else
				{
					_dictCurrentMonster.Add(protoID,1);
				}
			}
		}

		ListKilledNPC.Add(NPCID);

		if(bAddInKillList)
		{
			ListKillNPC_SetStar.Add(NPCID);
		}

		// The money entry is kept so UpdateMoneyNum runs once after the loop; with several money
		// entries the last one's count is used.
		bool bHasMoney					= false;
		msg_class.items tempMoney		= null;

		// NPCs with no announced drops skip the drop, icon and buff steps and reach the money
		// check with nothing found.
		if(_dict_DropData.ContainsKey(NPCID))
		{
			// Each drop entry counts once toward GETITEM stars, whatever its item_num.
			if(_bCountItem)
			{
				foreach(msg_class.items item in _dict_DropData[NPCID])
				{
					int itemID = (int)item.item_protoid;
					if(checkItemIDInStarConList(itemID))
					{
						if(_dictCurrentItem.ContainsKey(itemID))
						{
							int curStrength = _dictCurrentItem[itemID];
							curStrength ++;
							_dictCurrentItem[itemID] = curStrength;
						}
						else
						{
							_dictCurrentItem.Add(itemID,1);
						}
					}
				}
			}

			// Each entry is copied so the merges below can change item_num without touching the
			// announced drop data.
			foreach(msg_class.items item in _dict_DropData[NPCID])
			{
				msg_class.items itemData		= new msg_class.items();
				itemData.item_protoid			= item.item_protoid;
				itemData.item_num 				= item.item_num;
				itemData.item_level				= item.item_level;

				ProtoItemInfo itemInfo			= ioo.protoManager.ProtoItemInfoMgrTable.get((int)itemData.item_protoid);
				// Item prototype 2 is handled as money: 3 or 4 gold coins fly from the NPC, and
				// its count waits in _queueGoldNum for the pickup hint.
				if(itemData.item_protoid == 2)
				{
					bHasMoney								= true;
					tempMoney								= itemData;
					
					int addNum								= Random.Range(_DROP_GOLD_MIN_NUM,_DROP_GOLD_MAX_NUM);
					List<int> addType						= new List<int>();
					List<bool> bNeedStart					= new List<bool>();
					for(int i = 1;i <= addNum ;i++)
					{
						addType.Add((int)GameLevelManager._DROP_TYPE.GOLD);
						if(i == 1)
						{
							bNeedStart.Add(true);
						}
						else
						{
							bNeedStart.Add(false);
						}
					}
					StartEffectBezierAnimation(npcObj,addType,bNeedStart,(long)NPCID);
					_queueGoldNum.Enqueue((int)tempMoney.item_num);
				}
				else if(itemInfo.type == (int)Proto.ITEM_TYPE.TYPE_INSTANCE_DROP)
				{
					if(itemInfo.id == 6)//各层凑齐四个石碑，开启下层阴阳神殿关卡（目前两层，可扩充）
					{
						// Stones count only while the server's stone_num is not 4.
						if(_levelDataServer.stone_num != 4)
						{
							InstanceLevelStoneNum += 1;
							Singleton<panelFight>.instance.ShowDropSpecialItemEffect(6);
						}
					}
					else if(itemInfo.id ==7 || itemInfo.id ==8 || itemInfo.id ==9)
					{
						// Map pieces 7, 8 and 9 count unless the server list has exactly three
						// entries or already contains this id.
						if(_levelDataServer.map_fragment.Count != 3)
						{
							bool hasID		= false;
							foreach(uint mID in _levelDataServer.map_fragment)
							{
								if((int)mID == itemInfo.id)
								{
									hasID	= true;	
								}
							}

							if(!hasID)
							{
								ListInstanceLevelPiece.Add(itemInfo.id);
								Singleton<panelFight>.instance.ShowDropSpecialItemEffect(itemInfo.id);
							}
						}
					}
				}
				else
				{
					// npcType 8 collects into the gold treasure list, 9 into the silver one, and
					// any other type into the general list; materials are appended as separate
					// entries.
					if(npcType == 8)
					{
						if(itemInfo.type == (int)Proto.ITEM_TYPE.TYPE_MATERIAL)//材料
						{
							ioo.gameLevelMgr.List_GoldTreasure_DropData.Add(itemData);
						}
						else
						{
							// Stackable items merge by prototype id: the old entry is removed, its
							// count is added to the new copy, and the copy is appended at the end.
							// With 2 of an item listed and 3 dropped, one entry of 5 remains.
							uint tempNum			= 0;
							bool bHas				= false;
							for(int i = 0; i < ioo.gameLevelMgr.List_GoldTreasure_DropData.Count;i++)
							{
								msg_class.items t	= ioo.gameLevelMgr.List_GoldTreasure_DropData[i];
								if(t.item_protoid == itemData.item_protoid)
								{
									bHas		 = true;
									tempNum		 = t.item_num;
									ioo.gameLevelMgr.List_GoldTreasure_DropData.Remove(t);
									break;
								}
							}
							
							if(bHas)
							{
								itemData.item_num		 += tempNum;
								ioo.gameLevelMgr.List_GoldTreasure_DropData.Add(itemData);
							}
							else
							{
								ioo.gameLevelMgr.List_GoldTreasure_DropData.Add(itemData);
							}
						}
					}
					else if(npcType == 9)
					{
						if(itemInfo.type == (int)Proto.ITEM_TYPE.TYPE_MATERIAL)//材料
						{
							ioo.gameLevelMgr.List_SilverTreasure_DropData.Add(itemData);
						}
						else
						{
							uint tempNum			= 0;
							bool bHas				= false;
							for(int i = 0; i < ioo.gameLevelMgr.List_SilverTreasure_DropData.Count;i++)
							{
								msg_class.items t	= ioo.gameLevelMgr.List_SilverTreasure_DropData[i];
								if(t.item_protoid == itemData.item_protoid)
								{
									bHas		 = true;
									tempNum		 = t.item_num;
									ioo.gameLevelMgr.List_SilverTreasure_DropData.Remove(t);
									break;
								}
							}
							
							if(bHas)
							{
								itemData.item_num		 += tempNum;
								ioo.gameLevelMgr.List_SilverTreasure_DropData.Add(itemData);
							}
							else
							{
								ioo.gameLevelMgr.List_SilverTreasure_DropData.Add(itemData);
							}
						}
					}
					else if(itemInfo.type == (int)Proto.ITEM_TYPE.TYPE_MATERIAL ||
					        (itemInfo.type == (int)Proto.ITEM_TYPE.TYPE_GEM && itemInfo.stackNum == 1))
					{
						// Materials and gems with stack size 1 stay separate entries; everything
						// else merges as above.
						ioo.gameLevelMgr.List_Other_DropData.Add(itemData);
					}
					else
					{
						uint tempNum			= 0;
						bool bHas				= false;
						for(int i = 0; i < ioo.gameLevelMgr.List_Other_DropData.Count;i++)
						{
							msg_class.items t	= ioo.gameLevelMgr.List_Other_DropData[i];
							if(t.item_protoid == itemData.item_protoid)
							{
								bHas		 = true;
								tempNum		 = t.item_num;
								ioo.gameLevelMgr.List_Other_DropData.Remove(t);
								break;
							}
						}

						if(bHas)
						{
							itemData.item_num		 += tempNum;
							ioo.gameLevelMgr.List_Other_DropData.Add(itemData);
						}
						else
						{
							ioo.gameLevelMgr.List_Other_DropData.Add(itemData);
						}
					}

					// The flying effect kind follows the item type; an item type outside these
					// lists gets an empty effect list and nothing flies.
					List<int> addType			= new List<int>();
					List<bool> bNeedStart		= new List<bool>();
					if(itemInfo.type == (int)Proto.ITEM_TYPE.TYPE_MATERIAL)
					{
						addType.Add((int)GameLevelManager._DROP_TYPE.MATERIAL);
						bNeedStart.Add(true);
					}
					else if(itemInfo.type == (int)Proto.ITEM_TYPE.TYPE_EQUIPMENT ||
					        itemInfo.type == (int)Proto.ITEM_TYPE.TYPE_TANK ||
					        itemInfo.type == (int)Proto.ITEM_TYPE.TYPE_CONSUMABLE)
					{
						addType.Add((int)GameLevelManager._DROP_TYPE.EQUIPMENT);
						bNeedStart.Add(true);
					}
					else if(itemInfo.type == (int)Proto.ITEM_TYPE.TYPE_GEM ||
					        itemInfo.type == (int)Proto.ITEM_TYPE.TYPE_SOUL)
					{
						addType.Add((int)GameLevelManager._DROP_TYPE.TALISMAN);
						bNeedStart.Add(true);
					}
					StartEffectBezierAnimation(npcObj,addType,bNeedStart,(long)NPCID);
				}
			}

			// These NPC kinds also lay out one icon per dropped unit; the NPC id must not already
			// have an icon entry, since Dictionary.Add throws on a duplicate key.
			if(npcType == (int)Protonpc.TYPE_CIVILIAN.TREASURE_CLOSED || 
			   npcType == (int)Protonpc.TYPE_CIVILIAN.TREASURE_SILVER ||
			   npcType == (int)Protonpc.TYPE.DEMON ||
			   npcType == (int)Protonpc.TYPE.THIEF ||
			   npcType == (int)Protonpc.TYPE.AMBUSH)
			{
				_bEffectAnimaitonEnd			= false;
				List<GameObject> listTweenObj	= new List<GameObject>();
				_dictTweenObjData.Add(NPCID,listTweenObj);

				StartCoroutine(startItemTween(NPCID,_dict_DropData[NPCID],_dictTweenObjData[NPCID]));
			}

			// A kill buff check runs with last argument 0 for every NPC with drops, then demons
			// and treasure NPCs add a second check with their own value.
			BuffActiveCondition tempData	= new BuffActiveCondition((int)Proto.ModelUsingClimate.MODEL_USING_CLIMATE_KILLNPC,null,null,null,null,0);
			ioo.BuffManager.BuffMonitor_Active(tempData,true);
			if(npcType == (int)Protonpc.TYPE.DEMON)
			{
				// Demons are split by detail: white skeletons use 1 and all others 3, while
				// treasure NPCs use 2.
				Protonpc controllerInfo			= ioo.protoManager.ProtoNpcMgrTable.get(protoID);
				if(controllerInfo.type_detail == (int)Protonpc.TYPE_DEMON.WHITE_SKELETON)
				{
					BuffActiveCondition temp1		= new BuffActiveCondition((int)Proto.ModelUsingClimate.MODEL_USING_CLIMATE_KILLNPC,null,null,null,null,1);
					ioo.BuffManager.BuffMonitor_Active(temp1,true);
				}
				else
				{
					BuffActiveCondition temp1		= new BuffActiveCondition((int)Proto.ModelUsingClimate.MODEL_USING_CLIMATE_KILLNPC,null,null,null,null,3);
					ioo.BuffManager.BuffMonitor_Active(temp1,true);
				}
			}
			else if(npcType == (int)Protonpc.TYPE_CIVILIAN.TREASURE_CLOSED || 
			   npcType == (int)Protonpc.TYPE_CIVILIAN.TREASURE_SILVER)
			{
				BuffActiveCondition temp1		= new BuffActiveCondition((int)Proto.ModelUsingClimate.MODEL_USING_CLIMATE_KILLNPC,null,null,null,null,2);
				ioo.BuffManager.BuffMonitor_Active(temp1,true);
			}
		}

		if(!bHasMoney)
		{
			return;
		}

		UpdateMoneyNum((int)tempMoney.item_num);
	}
	
	/// <summary>
	/// Opens or restarts the combo window: the timer goes back to 0 and the warning effect is
	/// cleared, so each call gives another six seconds.
	/// </summary>
	public void StartCountTime_ComboKill()
	{
		_bStartCountTime_ComboKill 		= true;
		_TimeCounter_ComboKill			= 0;
		_bComboKillTimeIsUp				= false;

		Singleton<panelFight>.instance.SetComboKillIconEffect(false);
	}

	/// <summary>
	/// Runs each fixed step while the combo window is open; past four seconds it shows the warning
	/// effect once, and past six it scores the combo, resets ComboKillCount and hides the icon and
	/// label.
	/// </summary>
	private void comboKillTimeCounter() 
	{
		if(!_bStartCountTime_ComboKill)
		{
			return;
		}
		
		_TimeCounter_ComboKill += Time.deltaTime;
		
		// Icon and label are switched on every step while the window is open.
		Singleton<panelFight>.instance.ComboKillIcon.gameObject.SetActive(true);
		Singleton<panelFight>.instance.ComboKillLabel.gameObject.SetActive(true);

		if(_TimeCounter_ComboKill > _COMBO_TIME_UP && !_bComboKillTimeIsUp)
		{
			_bComboKillTimeIsUp				= true;
			Singleton<panelFight>.instance.SetComboKillIconEffect(true);
		}

		if (_TimeCounter_ComboKill > _COMBO_LIMITED_TIME)
		{
			_TimeCounter_ComboKill 			= 0;
			_bStartCountTime_ComboKill 		= false;
			_bComboKillTimeIsUp				= false;
			Singleton<panelFight>.instance.SetComboKillIconEffect(false);

			//結算積分
			calculateComboKillScore();

			// The count is cleared only after scoring, since calculateComboKillScore reads it.
			ComboKillCount					= 0;

			Singleton<panelFight>.instance.RefreshComboKillLabel();

			Singleton<panelFight>.instance.ComboKillIcon.gameObject.SetActive(false);
			Singleton<panelFight>.instance.ComboKillLabel.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Scores a finished combo by tier: 2 to 4 kills is tier 1, 5 to 11 tier 2, 12 to 19 tier 3, 20
	/// to 29 tier 4, 30 to 39 tier 5, 40 and up tier 6; a combo of 7 scores tier 2, and fewer than
	/// 2 kills score nothing.
	/// </summary>
	private void calculateComboKillScore()
	{
		if(ComboKillCount < 2)
		{
			return;
		}

		if(2 <= ComboKillCount && ComboKillCount < 5)
		{
			Singleton<panelFight>.instance.SetScore(24,1,ComboKillCount,1);
		}
		else if(5 <= ComboKillCount && ComboKillCount < 12)
		{
			Singleton<panelFight>.instance.SetScore(24,2,ComboKillCount,1);
		}
		else if(12 <= ComboKillCount && ComboKillCount < 20)
		{
			Singleton<panelFight>.instance.SetScore(24,3,ComboKillCount,1);
		}
		else if(20 <= ComboKillCount && ComboKillCount < 30)
		{
			Singleton<panelFight>.instance.SetScore(24,4,ComboKillCount,1);
		}
		else if(30 <= ComboKillCount && ComboKillCount < 40)
		{
			Singleton<panelFight>.instance.SetScore(24,5,ComboKillCount,1);
		}
		else if(ComboKillCount >= 40)
		{
			Singleton<panelFight>.instance.SetScore(24,6,ComboKillCount,1);
		}
	}

	/// <summary>
	/// Adds a kill to the combo; from the second kill on it notifies panelFightFunction and records
	/// that this length was reached.
	/// </summary>
	public void RefreshComboKillCount()
	{
		ComboKillCount ++;
	
		if(ComboKillCount < 2)
		{
			return;
		}
		
		panelFightFunction.ComboKillNumChange(ComboKillCount);
		
		if(_dictKillStreakTimes.ContainsKey(ComboKillCount))
		{
			int curStrength								= _dictKillStreakTimes[ComboKillCount];
			curStrength 								++;
			_dictKillStreakTimes[ComboKillCount] 		= curStrength;
		}
		else
		{
			_dictKillStreakTimes.Add(ComboKillCount,1);
		}
	}
	
	/// <summary>
	/// Opens the multi-kill window unless it is already open, so later kills in a burst do not
	/// extend it past 0.1 seconds from the first.
	/// </summary>
	public void StartCountTime_AOEKill()
	{
		if(_bStartCountTime_AOEKill)
		{
			return;
		}

		_bStartCountTime_AOEKill 		= true;
	}
	
	/// <summary>
	/// Closes the window after 0.1 seconds: scores the burst, refreshes the panel and clears
	/// AOEKillCount, in that order because the earlier steps read the count.
	/// </summary>
	private void aoeKillTimeCounter() 
	{
		if(!_bStartCountTime_AOEKill)
		{
			return;
		}
		
		_TimeCounter_AOEKill += Time.deltaTime;
		
		if (_TimeCounter_AOEKill > _AOE_KILL_LIMIT_TIME)
		{
			_TimeCounter_AOEKill 			= 0;
			_bStartCountTime_AOEKill 		= false;
			//結算積分
			calculateAOEKillScore();
			Debug.Log("AOE Kill Number is " + Singleton<PanelFightCounter>.instance.AOEKillCount.ToString());
			
			Singleton<panelFight>.instance.RefreshAOEKillCount();

			AOEKillCount					= 0;
		}
	}
	
	/// <summary>
	/// Multi-kill tiers: 2 to 3 kills tier 1, 4 to 5 tier 2, 6 to 7 tier 3, 8 to 9 tier 4, 10 to 14
	/// tier 5, 15 and up tier 6; a burst of 5 scores tier 2.
	/// </summary>
	private void calculateAOEKillScore()
	{
		if(AOEKillCount < 2)
		{
			return;
		}

		if(2 <= AOEKillCount && AOEKillCount < 4)
		{
			Singleton<panelFight>.instance.SetScore(23,1,AOEKillCount,1);
		}
		else if(4 <= AOEKillCount && AOEKillCount < 6)
		{
			Singleton<panelFight>.instance.SetScore(23,2,AOEKillCount,1);
		}
		else if(6 <= AOEKillCount && AOEKillCount < 8)
		{
			Singleton<panelFight>.instance.SetScore(23,3,AOEKillCount,1);
		}
		else if(8 <= AOEKillCount && AOEKillCount < 10)
		{
			Singleton<panelFight>.instance.SetScore(23,4,AOEKillCount,1);
		}
		else if(10 <= AOEKillCount && AOEKillCount < 15)
		{
			Singleton<panelFight>.instance.SetScore(23,5,AOEKillCount,1);
		}
		else if(15 <= AOEKillCount)
		{
			Singleton<panelFight>.instance.SetScore(23,6,AOEKillCount,1);
		}
	}

	/// <summary>
	/// Adds a kill to the current burst; sizes from 3 up are recorded for MUILT_KILL stars and sent
	/// to panelFightFunction.
	/// </summary>
	public void RefreshAOEKillCount()
	{
		AOEKillCount ++;
		
		if(AOEKillCount < 3)
		{
			return;
		}

		if(_dictMulitKillTimes.ContainsKey(AOEKillCount))
		{
			int curStrength							= _dictMulitKillTimes[AOEKillCount];
			curStrength 							+= 1;
			_dictMulitKillTimes[AOEKillCount] 		= curStrength;
		}
		else
		{
			_dictMulitKillTimes.Add(AOEKillCount,1);
		}

		panelFightFunction.MutiKillNumChange(AOEKillCount);
	}
	
	//Story
	private void setStoryData()
	{
		// Collects the kill-triggered story groups of the level; groups missing from the table are
		// logged and skipped.
		foreach(int npcProtoID in _levelData.storyGroup)
		{
			Protostory_group storyData		= Singleton<ProtoManager>.instance.ProtoStory_GroupMgrTabel.get(npcProtoID);
			if(storyData == null)
			{
				Debug.LogWarning("This Group " + npcProtoID + " can not find its story data");
				continue;
			}

			if(storyData.trigger_type == (int)Protoinstance_level.TRIGGER.KILLMONSTER)
			{//擊殺NPC觸發剧情
				_bHasKillMonsterStory		= true;
				_dictKillNPCStoryData.Add(storyData.id,storyData);
				// A copy: kills remove ids from it, and the table's list serves the next play.
				_dictStoryTrigger.Add(storyData.id,new List<int>(storyData.param_npcid));
			}
		}

		// Counts how many groups list each NPC id. With group A needing ids 5 and 7 and group B
		// needing 5, id 5 counts 2 and id 7 counts 1.
		foreach(KeyValuePair<int,List<int>> _kv in _dictStoryTrigger)
		{
			foreach(int id in _kv.Value)
			{
				if(_dictStoryKillCount.ContainsKey(id))
				{
					_dictStoryKillCount[id]++;
				}
				else
				{
					_dictStoryKillCount.Add(id,1);
				}
			}
		}
	}

	/// <summary>
	/// Spends one kill of an NPC id; only when its count reaches zero is the id removed from every
	/// group list, and each list that empties starts its story. In the example above, the first
	/// kill of 5 leaves 1, the second removes 5 from both lists, B empties and its story starts,
	/// and A still waits for 7.
	/// </summary>
	private void countStoryKillNPC(int npcID)
	{
		if(_dictStoryKillCount.ContainsKey(npcID))
		{
			int count						= _dictStoryKillCount[npcID];
			count							--;
			if(count == 0)
			{
				_dictStoryKillCount.Remove(npcID);
				foreach(KeyValuePair<int,List<int>> kv in _dictStoryTrigger)
				{
					for(int i = 0; i < kv.Value.Count;i++)
					{
						if(kv.Value[i] == npcID)
						{
							kv.Value.Remove(npcID);
							if(kv.Value.Count == 0)
							{
								StartCoroutine(delayShowStory(_dictKillNPCStoryData[kv.Key]));
							}
						}
					}
				}
			}
			else
			{
				_dictStoryKillCount[npcID]	= count;
			}
		}
	}

	/// <summary>
	/// Waits the group's delay, hands the group data to the Lua story panel, then opens that panel.
	/// </summary>
	private IEnumerator delayShowStory(Protostory_group protoData)
	{
		yield return new WaitForSeconds(protoData.killMonster_delayTime);

		LuaManager._instance.CallMethodLua("SetGroupData","panelStory",protoData);
		Singleton<UIManager>.instance.showUIPanel("panelStory",2,11);
	}
	
	#region Star
	/// <summary>
	/// Loads the level's star conditions, skipping ids missing from the table, and turns on kill or
	/// item counting for the types that need it.
	/// </summary>
	private void setCountData()
	{
		_dictCurrentMonster.Clear();
		_dictCurrentItem.Clear();

		_listStarConData.Clear();
		for(int i = 0; i < _levelData.star_id.Count;i++)
		{
			Protoinstance_star_con starConData	= Singleton<ProtoManager>.instance.ProtoInstance_StarConMgrTable.get(_levelData.star_id[i]);
			if(starConData == null)
				continue;
			_listStarConData.Add(starConData);
			// KILLNPC_NUM and KILL_NPC_TYPE need kill counting and GETITEM needs item counting;
			// this method only sets the flags to true.
			if(starConData.type == (int)Proto.INSTANCE_LEVEL_STAR_TYPE.KILLNPC_NUM)
			{
				_bCountMonster						= true;
			}
			else if(starConData.type == (int)Proto.INSTANCE_LEVEL_STAR_TYPE.GETITEM)
			{
				_bCountItem						= true;
			}
			else if(starConData.type == (int)Proto.INSTANCE_LEVEL_STAR_TYPE.KILL_NPC_TYPE)
			{
				_bCountMonster						= true;
			}
		}
	}
	
	/// <summary>
	/// True when a KILLNPC_NUM condition targets this id in parm[1], or a KILL_NPC_TYPE condition
	/// lists it in parm2.
	/// </summary>
	private bool checkNPCIDInStarConList(int npcProtoID)
	{
		//遍历starConditionID的起始位置
		foreach(Protoinstance_star_con _star in _listStarConData)
		{//这种类型是和关卡联系的,参数说明：[击杀怪物数量|所需击杀的怪物公会id(可多个)]
			if(_star.type == (int)Proto.INSTANCE_LEVEL_STAR_TYPE.KILLNPC_NUM)
			{
				if(_star.parm[1] == npcProtoID)
				{
					return true;
				}
			}
			else if(_star.type == (int)Proto.INSTANCE_LEVEL_STAR_TYPE.KILL_NPC_TYPE)
			{
				for(int i = 0; i < _star.parm2.Count;i++)
				{
					if(npcProtoID == _star.parm2[i])
					{
						return true;
					}
				}
			}
		}
		
		return false;
	}

	/// <summary>
	/// True when a GETITEM condition targets this item id in parm[1].
	/// </summary>
	private bool checkItemIDInStarConList(int itemID)
	{
		//遍历starConditionID的起始位置
		foreach(Protoinstance_star_con _star in _listStarConData)
		{//这种类型是和关卡联系的
			if(_star.type == (int)Proto.INSTANCE_LEVEL_STAR_TYPE.GETITEM)
			{
				if(_star.parm[1] == itemID)
				{
					return true;
				}
			}
		}
		return false;
	}
    /// <summary>
    /// Bezier control point shared by every running startBezier coroutine; each one writes it
    /// before reading it in the same step.
    /// </summary>
    private Vector3 mRotation;
    /// <summary>
    /// Checks every star condition of the level against the counters and the fight panel, returning
    /// the ids that pass in table order; most types compare a counter with parm[0], and some take a
    /// target id in parm[1].
    /// </summary>
    public List<int> GetStarConListWhenEndLevel()
	{
		List<int> result							= new List<int>();
		foreach(Protoinstance_star_con _star in _listStarConData)
		{//这种类型是和关卡联系的
			switch(_star.type)
			{
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.KILLNPC_NUM:
					// parm[0] is the needed kill count and parm[1] the NPC prototype id; 3 kills
					// of an id needing 3 pass.
					int strength				= _star.parm[0];
					if (_dictCurrentMonster.ContainsKey(_star.parm[1]) && _dictCurrentMonster[_star.parm[1]] >= strength)
					{
						result.Add(_star.id);
					}
					break;
				// Passes when the fight took no more seconds than parm[0].
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.END_LEVEL_TIME:
					int needSecond			= _star.parm[0];
					int costTime			= Singleton<panelFight>.instance.CostTime;
					if(costTime <= needSecond)
					{
						result.Add(_star.id);
					}
					break;
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.COLLECT_GOLD_NUM:
					int collectGold			= _star.parm[0];
					if(_currentGoldNum >= collectGold)
					{
						result.Add(_star.id);
					}
					break;
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.COLLECT_GOLD_MOUND_NUM:
					int goldTreasure		= _star.parm[0];
					if(_GoldTreasure >= goldTreasure)
					{
						result.Add(_star.id);
					}
					break;
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.COLLECT_SILVER_MOUND_NUM:
					int silverTreasure		= _star.parm[0];
					if(_SilverTreasure >= silverTreasure)
					{
						result.Add(_star.id);
					}
					break;
				// parm[1] is the item id and parm[0] the needed number of drops.
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.GETITEM:
					int getNum				= _star.parm[1];
					int needNum				= _star.parm[0];
					if(_dictCurrentItem.ContainsKey(getNum) && _dictCurrentItem[getNum] >= needNum)
					{
						result.Add(_star.id);
					}
					break;
				// Passes only if every NPC in ListKillNPC_SetStar has prototype parm[1] and their
				// number equals parm[0] exactly; one other kill fails it, and an empty list passes
				// only when parm[0] is 0.
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.KILL_SPECIAL_MONSTER:
					int getStrength			= _star.parm[0];
					int getProtoID			= _star.parm[1];
					int kill				= 0;
					bool bFind				= true;
					foreach(ulong item in ListKillNPC_SetStar)
					{
						long ID				= (long)item;
						int protoID			= ioo.protoManager.ProtoNpc_ObjcetMgrTable.get(ID).protoid;
						if(protoID != getProtoID)
						{
							bFind			= false;
							break;
						}
						else
						{
							kill ++;
						}
					}
					
					if(bFind)
					{
						if(kill != getStrength)
						{
							bFind			= false;
						}
					}
					
					if(bFind)
					{
						result.Add(_star.id);
					}
					break;
				// This and the next two types pass only at zero: no gold, no hero deaths, no pots.
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.COIN_LESS_THAN:
					if(_currentGoldNum == 0)
					{
						result.Add(_star.id);
					}
					break;
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.DIE_LESS_THAN:
					if(Singleton<panelFight>.instance.HeroDeadTimes == 0)
					{
						result.Add(_star.id);
					}
					break;
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.USE_POT_LESS_THAN:
					if(PotNumber == 0)
					{
						result.Add(_star.id);
					}
					break;
				// Passes when combos of length parm[1] were reached at least parm[0] times.
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.MUTILPLE_KILL_BTN_N:
					int needStrength		= _star.parm[0];
					int getultualNum		= _star.parm[1];
					if(_dictKillStreakTimes.ContainsKey(getultualNum) && _dictKillStreakTimes[getultualNum] >= needStrength)
					{
						result.Add(_star.id);
					}
					break;
				// Counts hits from the two organ kinds only.
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.INJURE_LESS_THAN:
					int orginalHurt			= Singleton<panelFight>.instance.FallOrganHurtTimes + Singleton<panelFight>.instance.SpikeOrganHurtTimes;
					if(orginalHurt == 0)
					{
						result.Add(_star.id);
					}
					break;
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.COLLECT_SCORE_NUM:
					if(Singleton<panelFight>.instance.Score >= _star.parm[0])
					{
						result.Add(_star.id);
					}
					break;
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.KILL_PERFECT_TIME:
					if(KillPerfectTimes >= _star.parm[0])
					result.Add(_star.id);
					break;
				// Passes when bursts of size parm[1] happened at least parm[0] times.
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.MUILT_KILL:
					int needMutiKillNum					= _star.parm[0];
					int KillNum							= _star.parm[1];
					if(_dictMulitKillTimes.ContainsKey(KillNum) && _dictMulitKillTimes[KillNum] >= needMutiKillNum)
					{
						result.Add(_star.id);
					}
					break;
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.NO_IJURED:
					if(Singleton<panelFight>.instance.TotalHurtTimes == 0)
					{
						result.Add(_star.id);
					}
					break;
				// Strict less-than: a parm[0] of 3 allows 0 to 2 hits.
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.INJURE_LESS_THAN_NUM:
					if(Singleton<panelFight>.instance.TotalHurtTimes < _star.parm[0])
					{
						result.Add(_star.id);
					}
					break;
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.KILL_ALL_TREASURES:
					if(Singleton<panelFight>.instance.GetAllTreasures())
					{
						result.Add(_star.id);
					}
					break;
				// Passes when exactly one hero is left alive.
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.ALONG_KILL_MONSTER:
					if(Singleton<panelFight>.instance.ListAliveHeroID.Count == 1)
					{
						result.Add(_star.id);
					}
					break;
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.EQUIPMENT_ON_BODY:
					if(Singleton<panelFight>.instance.AllHeroesHaveEquipment())
					{
						result.Add(_star.id);
					}
					break;
				// Passes unless some NPC in the star kill list has prototype parm[0].
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.NOT_KILL_THE_MONSTER:
					
					int killID				= _star.parm[0];
					bool bResult			= true;
					foreach(ulong item in ListKillNPC_SetStar)
					{
						long ID				= (long)item;
						int protoID			= ioo.protoManager.ProtoNpc_ObjcetMgrTable.get(ID).protoid;
						if(protoID == killID)
						{
							bResult			= false;
							break;
						}
					}
					
					if(bResult)
					{
						result.Add(_star.id);
					}
					break;
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.NOT_USE_SOULSKILL:
					if(Singleton<panelFight>.instance.UseSpecialSkillNum == 0)
					{
						result.Add(_star.id);
					}
					break;
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.KILL_ALL_MONSTERS:
					if(KillMonsterTotalNum >= _star.parm[0])
					{
						result.Add(_star.id);
					}
					break;
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.KILL_DEMON_NUM:
					if(MolingKillNum >= _star.parm[0])
					{
						result.Add(_star.id);
					}
					break;
				// parm[1] is an NPC id counted by MolingKill_StarCondition and parm[0] the needed
				// count.
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.KILL_NPC_KINDS_NUM:
					int needStr		= _star.parm[0];
					if(_dictMolingKillMonster.ContainsKey(_star.parm[1]) && _dictMolingKillMonster[_star.parm[1]] >= needStr)
					{
						result.Add(_star.id);
					}
					break;
				// parm2[i] is an NPC id and parm[i] its needed kill count; every pair must be met,
				// so an empty parm2 passes. With ids {10, 11} and counts {2, 1}, at least 2 kills
				// of 10 and 1 of 11 are needed.
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.KILL_NPC_TYPE:
					bool findAll1				    = true;
					for(int i = 0; i < _star.parm2.Count;i++)
					{
						int strength1				= _star.parm[i];
						if (_dictCurrentMonster.ContainsKey(_star.parm2[i]))
				    	{
							if (_dictCurrentMonster[_star.parm2[i]] < strength1)
				        	{
				            	findAll1	        = false;
				            	break;
				        	}
				        	else
				        	{
				            	findAll1	        = true;
				        	}
				    	}
				        else
				        {
				            findAll1 			= false;
							break;
				        }
				 	}
				 	if(findAll1)
					{
						result.Add(_star.id);
					}
					break;
				// Needs both a time of no more than parm[0] and gold of at least parm[1].
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.COMBINATION:
					int combTime			= _star.parm[0];
					int combCostTime		= Singleton<panelFight>.instance.CostTime;
					if(combCostTime <= combTime && _currentGoldNum >= _star.parm[1])
					{
						result.Add(_star.id);
					}
					break;
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.COLLECT_TIMECOIN:
					if(_TimeCoinNum >= _star.parm[0])
					{
						result.Add(_star.id);
					}
					break;
				// The NONE type passes only when no time coin was collected.
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.NONE:
					if(_TimeCoinNum == 0)
					{
						result.Add(_star.id);
					}
					break;
				// Passes when the number of broken items equals the scene's item total.
				case (int)Proto.INSTANCE_LEVEL_STAR_TYPE.PROPS_PICK_RATE:
					if(ioo.unitManager.AllSceneItemNum == KillSceneItemCounter)
					{
						result.Add(_star.id);
					}
					break;
			}
		}
		return result;
	}
	
	/// <summary>
	/// The star count chooses a percent from the star table; 4 or more stars leave the percents
	/// from the last call. Example: 200 gold at 150 gives 1.5, so _starAdd_Gold is 300. With
	/// _addTimes 2, the total is 600 and Normal_Gold 400, so StarAdd_Gold, the bonus alone, is 200.
	/// No star keeps the plain reward (1): the total is Normal_Gold and StarAdd_Gold is 0.
	/// </summary>
	public void CalculateEndLevelData()
	{
		_listStarID								= GetStarConListWhenEndLevel();
		int starNum								= _listStarID.Count;
		int addRate								= 0;
		// Each star count reads its own column of the table for the three reward kinds; percents
		// are table values divided by 100.
		switch(starNum)
		{
		case 0:
			_starAddPercent_Gold				= 1;
			_starAddPercent_HeroExp				= 1;
			_starAddPercent_RoleExp				= 1;
			break;
		case 1:
			addRate								= Singleton<ProtoManager>.instance.ProtoStarAddTimesMgrTable.get((int)Proto.STAR_ADD_TYPE.TEAM_EXP).one_star;
			_starAddPercent_RoleExp				= (float)addRate / 100;
			addRate								= Singleton<ProtoManager>.instance.ProtoStarAddTimesMgrTable.get((int)Proto.STAR_ADD_TYPE.GOLD).one_star;
			_starAddPercent_Gold				= (float)addRate / 100;
			addRate								= Singleton<ProtoManager>.instance.ProtoStarAddTimesMgrTable.get((int)Proto.STAR_ADD_TYPE.SOLDIER_EXP).one_star;
			_starAddPercent_HeroExp				= (float)addRate / 100;
			break;
		case 2:
			addRate								= Singleton<ProtoManager>.instance.ProtoStarAddTimesMgrTable.get((int)Proto.STAR_ADD_TYPE.TEAM_EXP).two_star;
			_starAddPercent_RoleExp				= (float)addRate / 100;
			addRate								= Singleton<ProtoManager>.instance.ProtoStarAddTimesMgrTable.get((int)Proto.STAR_ADD_TYPE.GOLD).two_star;
			_starAddPercent_Gold				= (float)addRate / 100;
			addRate								= Singleton<ProtoManager>.instance.ProtoStarAddTimesMgrTable.get((int)Proto.STAR_ADD_TYPE.SOLDIER_EXP).two_star;
			_starAddPercent_HeroExp				= (float)addRate / 100;
			break;
		case 3:
			addRate								= Singleton<ProtoManager>.instance.ProtoStarAddTimesMgrTable.get((int)Proto.STAR_ADD_TYPE.TEAM_EXP).three_star;
			_starAddPercent_RoleExp				= (float)addRate / 100;
			addRate								= Singleton<ProtoManager>.instance.ProtoStarAddTimesMgrTable.get((int)Proto.STAR_ADD_TYPE.GOLD).three_star;
			_starAddPercent_Gold				= (float)addRate / 100;
			addRate								= Singleton<ProtoManager>.instance.ProtoStarAddTimesMgrTable.get((int)Proto.STAR_ADD_TYPE.SOLDIER_EXP).three_star;
			_starAddPercent_HeroExp				= (float)addRate / 100;
			break;
		}
		// Experience comes from the level table and gold from what was picked up; the casts
		// truncate, so 99 gold at 1.5 gives 148.
		_normal_RoleExp							= _levelData.team_exp;
		_normal_HeroExp							= _levelData.hero_exp;
		_starAdd_Gold							= (int)(_normal_Gold * _starAddPercent_Gold);
		_starAdd_HeroExp						= (int)(_normal_HeroExp *_starAddPercent_HeroExp);
		_starAdd_RoleExp						= (int)(_normal_RoleExp *_starAddPercent_RoleExp);

		_total_Gold								= _starAdd_Gold * _addTimes;
		_total_HeroExp							= _starAdd_HeroExp * _addTimes;
		_total_RoleExp							= _starAdd_RoleExp * _addTimes;

		Normal_Gold								= _normal_Gold * _addTimes;
		Normal_HeroExp							= _normal_HeroExp * _addTimes;
		Normal_RoleExp							= _normal_RoleExp * _addTimes;

		StarAdd_Gold							= _total_Gold - Normal_Gold;
		StarAdd_HeroExp							= _total_HeroExp - Normal_HeroExp;
		StarAdd_RoleExp							= _total_RoleExp - Normal_RoleExp;
	}

	/// <summary>
	/// Counts one kill of an NPC prototype id for the KILL_NPC_KINDS_NUM star; each call adds one.
	/// </summary>
	public void MolingKill_StarCondition(int npcProtoID)
	{
		bool isKind								= _dictMolingKillMonster.ContainsKey(npcProtoID);
		if(isKind)
		{
			int count							= _dictMolingKillMonster[npcProtoID];
			count++;
			_dictMolingKillMonster[npcProtoID]	= count;
		}
		else
		{
			_dictMolingKillMonster.Add(npcProtoID,1);
		}
	}

	#endregion


	/// <summary>
	/// Keeps the largest HP, attack and defence seen across calls; smaller values leave the maxima
	/// unchanged.
	/// </summary>
	public void SetMaxValue(int hpValue,int attackValue,int defenceValue)
	{
		if(hpValue > MaxHP)
		{
			MaxHP = hpValue;
		}

		if(attackValue > MaxAttack)
		{
			MaxAttack = attackValue;
		}

		if(defenceValue > MaxDefence)
		{
			MaxDefence = defenceValue;
		}
	}

	/// <summary>
	/// Plays the HP pickup effect on the hero icon and on each alive hero button; with bFromGenius
	/// the icon effect is skipped while the main player is in the weak hero list, and with no alive
	/// hero button nothing plays.
	/// </summary>
	public void ShowHpUIEffect(ulong heroID = 0,bool bFromGenius = false)
	{
		List<GameObject> list = Singleton<panelFight>.instance.GetAliveHeroBtn(heroID);
		if(list.Count == 0)
		{
			return;
		}
		if(bFromGenius)
		{
			bool bHas = false;
			for(int i = 0; i < Singleton<panelFight>.instance.ListWeakHeroID.Count;i++)
			{
				if(Singleton<panelFight>.instance.ListWeakHeroID[i] == ioo.unitManager.mainPlayer.playerEntityID)
				{
					bHas = true;
					break;
				}
			}
			if(!bHas)
			{
				showHeroIconUIHPEffect();
			}
		}
		else
		{
			showHeroIconUIHPEffect();
		}

		// Each effect instance is parented to its button and reset to the button's origin, with no
		// rotation and unit scale.
		foreach(GameObject btn in list)
		{
			GameObject mUIEffect = ioo.efectManager.GetInstance("Effect_SP_diaoluo_XueQiou_UI");
			mUIEffect.transform.parent = btn.transform;
			mUIEffect.transform.localPosition = Vector3.zero;
			mUIEffect.transform.localEulerAngles = Vector3.zero;
			mUIEffect.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Loads the icon effect asynchronously; the callback parents it to the current hero icon when
	/// the resource arrives.
	/// </summary>
	void showHeroIconUIHPEffect()
	{
		ioo.uiManager.GetEffectUIResourceAsynchronous("Effect_SP_diaoluo_XueQiou_UI",(_mUIEffect) => {
			GameObject mUIEffect = _mUIEffect;
			mUIEffect.transform.parent = Singleton<panelFight>.instance.CurrentHeroIcon.gameObject.transform;
			mUIEffect.transform.localScale = Vector3.one;
			mUIEffect.transform.localPosition = Vector3.zero;
			mUIEffect.transform.localEulerAngles = Vector3.zero;
		});
	}

	/// <summary>
	/// heroID 0 stands for the main player: the icon effect plays and the main player's anger
	/// button gets one if it exists. For any other id only the button effect plays; for the main
	/// player's own id the icon effect is skipped while it is in the weak hero list.
	/// </summary>
	public void ShowAngryUIEffect(ulong heroID = 0)
	{
		if(heroID == 0)
		{
			showHeroIconUIAngryEffect();

			GameObject btnObj = Singleton<panelFight>.instance.GetAngryHeroBtn(ioo.unitManager.mainPlayer.playerEntityID);
			if(btnObj != null)
			{
				showHeroIconUIAngryEffect(btnObj);
			}

		}
		else
		{
			if(heroID == ioo.unitManager.mainPlayer.playerEntityID)
			{
				bool bHas = false;
				for(int i = 0; i < Singleton<panelFight>.instance.ListWeakHeroID.Count;i++)
				{
					if(Singleton<panelFight>.instance.ListWeakHeroID[i] == heroID)
					{
						bHas = true;
						break;
					}
				}
				if(!bHas)
				{
					showHeroIconUIAngryEffect();
				}
			}

			GameObject btnObj = Singleton<panelFight>.instance.GetAngryHeroBtn(heroID);
			if(btnObj != null)
			{
				showHeroIconUIAngryEffect(btnObj);
			}
		}
	}

	void showHeroIconUIAngryEffect()
	{
		ioo.uiManager.GetEffectUIResourceAsynchronous("Effect_SP_diaoluo_NuQi_UI",(_mUIEffect) => {
			GameObject mUIEffect = _mUIEffect;
			mUIEffect.transform.parent = Singleton<panelFight>.instance.CurrentHeroIcon.gameObject.transform;
			mUIEffect.transform.localScale = Vector3.one;
			mUIEffect.transform.localPosition = Vector3.zero;
			mUIEffect.transform.localEulerAngles = Vector3.zero;
		});
	}

	/// <summary>
	/// Same effect as the overload above, attached to the given button instead of the hero icon.
	/// </summary>
	void showHeroIconUIAngryEffect(GameObject btnObj)
	{
		ioo.uiManager.GetEffectUIResourceAsynchronous("Effect_SP_diaoluo_NuQi_UI",(_mUIEffect) => {
			GameObject mUIEffect = _mUIEffect;
			mUIEffect.transform.parent = btnObj.transform;
			mUIEffect.transform.localScale = Vector3.one;
			mUIEffect.transform.localPosition = Vector3.zero;
			mUIEffect.transform.localEulerAngles = Vector3.zero;
		});
	}


	/// <summary>
	/// Builds one hidden icon per dropped unit, scaled by _addTimes, and skips money and instance
	/// drops. Copies of each item are inserted from index 0 upward, ahead of earlier items' icons.
	/// After one frame they are laid out in a centred row, and the first is shown once a flying
	/// effect reports that it has landed.
	/// </summary>
	private IEnumerator startItemTween(ulong npcID,List<msg_class.items> dataList,List<GameObject> listTweenObj)
	{
		int totalCount				= 0;
		foreach(msg_class.items _item in dataList)
		{
			ProtoItemInfo protoData				= ioo.protoManager.ProtoItemInfoMgrTable.get((int)_item.item_protoid);
			if(_item.item_protoid == 2)
			{
				continue;
			}
			if(protoData.type == (int)Proto.ITEM_TYPE.TYPE_INSTANCE_DROP)
				continue;
			int number							= (int)_item.item_num;
			number								*= _addTimes;
			totalCount							+= number;
			for(int i = 0; i < number;i++)
			{
				GameObject temp		= Instantiate(ItemInstance) as GameObject;
				temp.transform.parent			= ItemsParent.transform;
				temp.transform.localPosition	= Vector3.zero;
				temp.transform.localScale		= Vector3.one;
				setShowItem(temp,(int)_item.item_protoid,1,_item.item_level);
				// The NPC id in the name lets ItemTweenFinish find this icon's list again.
				temp.name						= npcID.ToString();
				listTweenObj.Insert(i,temp);
			}
		}

		// Waits a frame after creating the icons before placing them.
		yield return 0;

		if(listTweenObj.Count != 0)
		{
			Vector3 startPos		= new Vector3();
			// Centres the row on x = 0 with 160 between icons: four icons start at -80 - 1 * 160 =
			// -240, giving -240, -80, 80, 240, and three start at 1 * -160 = -160, giving -160, 0,
			// 160.
			if(totalCount % 2 == 0)
			{
				float temp				= -80 - (totalCount / 2 - 1) * _ITEM_DISTANCE;
				startPos.x				= temp;
			}
			else
			{
				float temp				= totalCount / 2 * -160;
				startPos.x				= temp;
			}
			for(int i = 0; i < listTweenObj.Count;i++)
			{
				Vector3 pos				= startPos;
				pos.x					+= i * _ITEM_DISTANCE;
				listTweenObj[i].transform.localPosition	= pos;
			}
			
			// Waits a frame at a time for a landing flight, then clears the flag for the next
			// waiter.
			while(!_bEffectAnimaitonEnd)
			{
				yield return 0;
			}
			_bEffectAnimaitonEnd		= false;
			listTweenObj[0].SetActive(true);
		}
	}

	/// <summary>
	/// Called with an icon whose tween has ended; it shows the next hidden icon of the same NPC, or
	/// schedules removal of all of them once every icon is visible.
	/// </summary>
	public void ItemTweenFinish(GameObject obj)
	{		
		// The NPC id is read back from the object name set in startItemTween; a name that is not a
		// number makes ulong.Parse throw.
		ulong npcID 	= ulong.Parse(obj.name);
		int index 		= -1;
		for (int i = 0; i < _dictTweenObjData[npcID].Count; i++)
		{
			if (_dictTweenObjData[npcID][i].activeSelf)
			{
				continue;
			}
			index 		= i;
			break;
		}
		if(index == -1)
		{
			StartCoroutine(WaitDestroy(npcID));
		}
		else
		{
			_dictTweenObjData[npcID][index].SetActive(true);
		}
	}
	
	/// <summary>
	/// After two seconds it destroys every icon of the NPC and drops its entry; a second call for
	/// the same id finds no entry and does nothing.
	/// </summary>
	IEnumerator WaitDestroy(ulong npcid)
	{
		yield return new WaitForSeconds(_DELAY_DESTROY_TIME);
		if (_dictTweenObjData.ContainsKey(npcid))
		{
			for (int i = 0; i < _dictTweenObjData[npcid].Count; i++)
			{
				NGUITools.Destroy(_dictTweenObjData[npcid][i]);
			}
			_dictTweenObjData.Remove(npcid);
		}
	}
	
	/// <summary>
	/// Lua fills the icon from the item row; the icon starts hidden so the reveal order is kept.
	/// </summary>
	private void setShowItem(GameObject obj,int protoid,int itemNum = 1,int itemLevel = 1)
	{
		ProtoItemInfo itemData	= ioo.protoManager.ProtoItemInfoMgrTable.get(protoid);
		LuaManager._instance.CallMethodLua("SetItemInfoProtoID","LuaFunctions",itemData,obj,itemNum,itemLevel);
		obj.SetActive(false);
	}

	/// <summary>
	/// Builds the start, flight and hit effects for each entry of effectTypeList, then starts one
	/// Bezier flight per entry from startObj toward the main player. bShowStartEndEffectList must
	/// hold a flag for every index used by gold, HP and anger entries, which read it.
	/// </summary>
	public void StartEffectBezierAnimation(GameObject startObj,List<int> effectTypeList,List<bool> bShowStartEndEffectList,long ID)
	{
		GameObject startEffect			= null;//发射出去的动画
		GameObject flyingEffect			= null;//飞行的动画
		GameObject hitEffect			= null;//结束的动画
		List<flyingEffectObj> FlyingEffectList		= new List<flyingEffectObj>();

		for(int i = 0; i < effectTypeList.Count;i++)
		{
			switch(effectTypeList[i])
			{
				// Gold gets a hidden hit effect on flagged entries; its start slot copies the
				// local startEffect, which is null unless an earlier entry in this call assigned
				// it.
				case (int)GameLevelManager._DROP_TYPE.GOLD:
					flyingEffectObj effect1;
					effect1					= new flyingEffectObj();
					effect1.startEffect			= null;
					effect1.endEffect			= null;
					if(bShowStartEndEffectList[i])
					{
						hitEffect						= ioo.efectManager.GetInstance("Effect_SP_diaoluo_jingbi_hit");
						effect1.startEffect				= startEffect;
						hitEffect.SetActive(false);
						effect1.endEffect				= hitEffect;
					}
					flyingEffect					= ioo.efectManager.GetInstance("Effect_SP_diaoluo_JingBi");
					effect1.flyingEffect			= flyingEffect;
					effect1.effectType				= effectTypeList[i];
					FlyingEffectList.Add(effect1);
					break;
				// Talismans get born, flight and hit effects whatever their flag.
				case (int)GameLevelManager._DROP_TYPE.TALISMAN:
					startEffect						= ioo.efectManager.GetInstance("Effect_SP_diaoluo_Cailiao_born");
					flyingEffect					= ioo.efectManager.GetInstance("Effect_SP_diaoluo_Cailiao");
					hitEffect						= ioo.efectManager.GetInstance("Effect_SP_diaoluo_Cailiao_hit");

					flyingEffectObj effect2;
					effect2							= new flyingEffectObj();
					effect2.startEffect				= startEffect;
					effect2.endEffect				= hitEffect;
					effect2.flyingEffect			= flyingEffect;
					effect2.effectType				= effectTypeList[i];
					FlyingEffectList.Add(effect2);
					break;
				case (int)GameLevelManager._DROP_TYPE.HP:
					flyingEffectObj effect3;
					effect3							= new flyingEffectObj();
					effect3.startEffect				= null;
					effect3.endEffect				= null;
					if(bShowStartEndEffectList[i])
					{
						startEffect						= ioo.efectManager.GetInstance("Effect_SP_diaoluo_Fanhe_born");
						hitEffect						= ioo.efectManager.GetInstance("Effect_SP_diaoluo_Fanhe_hit");
						effect3.startEffect				= startEffect;
						effect3.endEffect				= hitEffect;
					}
					flyingEffect					= ioo.efectManager.GetInstance("Effect_SP_diaoluo_Fanhe");
					effect3.flyingEffect			= flyingEffect;
					effect3.effectType				= effectTypeList[i];
					FlyingEffectList.Add(effect3);
					break;
				// Equipment and materials get a flight and a hit effect but no start effect.
				case (int)GameLevelManager._DROP_TYPE.EQUIPMENT:
					flyingEffectObj effect4;
					effect4							= new flyingEffectObj();
					effect4.startEffect				= null;
					flyingEffect					= ioo.efectManager.GetInstance("Effect_SP_diaoluo_Daoju");
					hitEffect						= ioo.efectManager.GetInstance("Effect_SP_diaoluo_Daoju_hit");
					effect4.flyingEffect			= flyingEffect;
					effect4.endEffect				= hitEffect;
					effect4.effectType				= effectTypeList[i];
					FlyingEffectList.Add(effect4);
					break;
				case (int)GameLevelManager._DROP_TYPE.MATERIAL:
					flyingEffectObj effect5;
					effect5							= new flyingEffectObj();
					effect5.startEffect				= null;
					flyingEffect					= ioo.efectManager.GetInstance("Effect_SP_diaoluo_moling");
					hitEffect						= ioo.efectManager.GetInstance("Effect_SP_diaoluo_moling_hit");
					effect5.flyingEffect			= flyingEffect;
					effect5.endEffect				= hitEffect;
					effect5.effectType				= effectTypeList[i];
					FlyingEffectList.Add(effect5);
					break;
				case (int)GameLevelManager._DROP_TYPE.ANGER:
					flyingEffectObj effect6;
					effect6							= new flyingEffectObj();
					effect6.startEffect				= null;
					effect6.endEffect				= null;
					if(bShowStartEndEffectList[i])
					{
						startEffect						= ioo.efectManager.GetInstance("Effect_SP_diaoluo_NuQi_born");
						hitEffect						= ioo.efectManager.GetInstance("Effect_SP_diaoluo_NuQi_hit");
						effect6.startEffect				= startEffect;
						effect6.endEffect				= hitEffect;
					}
					flyingEffect					= ioo.efectManager.GetInstance("Effect_SP_diaoluo_NuQi");
					effect6.flyingEffect			= flyingEffect;
					effect6.effectType				= effectTypeList[i];
					FlyingEffectList.Add(effect6);
					break;
			}
		}

		// Start effects are placed on the dying object; with no startObj no flight starts either.
		if(startObj != null)
		{
			foreach(flyingEffectObj item in FlyingEffectList)
			{
				if(item.startEffect != null)
				{
					item.startEffect.transform.parent				= startObj.transform;
					item.startEffect.transform.localEulerAngles		= Vector3.zero;
					item.startEffect.transform.localPosition		= Vector3.zero;
					item.startEffect.transform.localScale			= Vector3.one;
					item.startEffect.SetActive(true);
				}
			}
		}
		
		if(startObj != null)
		{
			Vector3 targetPoint			= startObj.transform.position;
			setEffectBezierAnimation(targetPoint,FlyingEffectList,ID);
		}
	}
	
	/// <summary>
	/// The effect objects of one flight: optional start and hit effects and the flying one.
	/// </summary>
	public struct flyingEffectObj
	{
		public GameObject startEffect;
		public GameObject flyingEffect;
		public GameObject endEffect;
		public int effectType;
	}
	
	public class bezierObj
	{
		public flyingEffectObj effect;
		public CameraPathBezierAnimator mAnimator;
		public GameObject endPoint;
		public bool bIsSpeedUp;
	}
	
	private void setEffectBezierAnimation(Vector3 startPoint,List<flyingEffectObj> ListEffect,long ID)
	{
		foreach(flyingEffectObj _item in ListEffect)
		{
			StartCoroutine(startBezier(_item,startPoint,ID));
		}
	}

	/// <summary>
	/// Flies one effect along a quadratic Bezier from startPoint to the main player; nothing moves
	/// for the first second, then progress grows by 1.5 per second, so the flight takes about 0.66
	/// seconds and ends when progress reaches 0.99.
	/// </summary>
	IEnumerator startBezier(flyingEffectObj mObj,Vector3 startPoint,long ID)
	{
		float timeCounter		= 0;
		float time = 0;
		// Integer Random.Range gives an angle from -90 to 89 degrees and a height from 3 to 6
		// units, fixed for this flight.
		float angle				= Random.Range(-90,90);
		float height			= Random.Range(3,7);
		GameObject targetObj				= mObj.flyingEffect;
		while(timeCounter < 0.99f)
		{
			time += Time.deltaTime;
			bool bRes = false;
			if(time < 1){
				bRes = false;
			}else{
				bRes = true;
				timeCounter = timeCounter + Time.deltaTime * 1.5f;
			}
			// TimeStart is set true on every step, so each step recomputes the control point from
			// the player's current position and turns the effect toward its new position.
			bool TimeStart = true;
			if(bRes){
				if(TimeStart){
					Vector3 centerPoint			= (startPoint + ioo.unitManager.mainPlayer.gameObject.transform.position) * 0.5f;
					// Control point: the midpoint between start and player plus an up vector of
					// the chosen height, tilted about the x axis by progress times angle. At
					// progress 0.5 with angle 60 and height 4, the tilt is 30 degrees and the
					// offset is about (0, 3.46, 2) from the midpoint.
					mRotation					= Quaternion.Euler(timeCounter * angle, 0, 0) * Vector3.up * height + centerPoint;
					Vector3 tempPoint			= bezier(timeCounter,mRotation,startPoint);
					targetObj.transform.LookAt(tempPoint);
					targetObj.transform.position	= tempPoint;
					TimeStart = false;
					targetObj.SetActive(true);
				}else{
					targetObj.transform.position	= bezier(timeCounter,mRotation,startPoint);
				}
			}
			yield return 0;
		}
		
		// The hit effect is parented to the main player and shown there once the flight ends.
		if(mObj.endEffect != null)
		{
			mObj.endEffect.transform.parent				= ioo.unitManager.mainPlayer.gameObject.transform;
			mObj.endEffect.transform.localPosition		= Vector3.zero;
			mObj.endEffect.transform.localEulerAngles	= Vector3.zero;
			mObj.endEffect.transform.localScale			= Vector3.one;
			mObj.endEffect.SetActive(true);
		}

		// Only the first flight of a drop id to land applies its result, an HP hint, the next
		// queued gold amount or the anger gain; later flights of the same id only clean up.
		bool bres = getEffectIDResult(ID);
		if(!bres){
			_listShowEffectID.Add(ID);
			if(mObj.effectType == (int)GameLevelManager._DROP_TYPE.HP)
			{
				ShowHpUIEffect(0,false);
				ioo.unitManager.mainPlayer.SetAddHpHint((int)(_hpRecoverValue * 100f),HintLabelData.HintType.AddHPPercent);
			}
			else if(mObj.effectType == (int)GameLevelManager._DROP_TYPE.GOLD)
			{
				// With the queue empty the hint shows 0.
				int goldNum						= 0;
				if(_queueGoldNum.Count != 0)
				{
					goldNum						= _queueGoldNum.Dequeue();
				}
				ioo.unitManager.mainPlayer.SetGoldCoinHint(goldNum);
			}
			else if(mObj.effectType == (int)GameLevelManager._DROP_TYPE.ANGER)
			{
				ioo.unitManager.mainPlayer.SetAddAngryHint(_angryAddValue);
				ioo.unitManager.mainPlayer.heroData.curAnger 	+= _angryAddValue;
				Singleton<panelFight>.instance.RefreshHeroAngrySlider();
				ShowAngryUIEffect();
			}
		}

		// Trail meshes are destroyed separately before the flying effect itself.
		Xft.XWeaponTrail[] mXWeaponTrailList = mObj.flyingEffect.GetComponentsInChildren<Xft.XWeaponTrail>();
		foreach(Xft.XWeaponTrail it in mXWeaponTrailList){
			if(it != null){
				NGUITools.Destroy(it.mMeshObj);
			}
		}
		NGUITools.Destroy(mObj.flyingEffect);
		// Tells startItemTween that a flight has landed.
		_bEffectAnimaitonEnd			= true;
	}


	/// <summary>
	/// Quadratic Bezier: (1 - t)^2 times start, plus 2t(1 - t) times the control point, plus t^2
	/// times the player position; at t = 0.5 the point is a quarter of the start, half of the
	/// control point and a quarter of the player position.
	/// </summary>
	Vector3 bezier(float process,Vector3 point,Vector3 startPos)
	{
		Vector3 Ba = Mathf.Pow((1 -process), 2) * startPos +
			2 * process * (1 - process) * point + Mathf.Pow(process, 2) *
				ioo.unitManager.mainPlayer.transform.position;
		
		return Ba;

	}

	/// <summary>
	/// Linear search of the ids whose first flight has landed.
	/// </summary>
	private bool getEffectIDResult(long id)
	{
		foreach(long showID in _listShowEffectID)
		{
			if(showID == id)
			{
				return true;
			}
		}
		return false;
	}
}
