/*
 * Keeps the client's arena state and reacts to arena server messages. Start registers one handler
 * per message type with MessageManager; each handler casts its payload, stores rank, best rank,
 * used PK count or a list, then asks Lua to open or refresh panels, often only if panelArena is
 * already shown. PK and record lists are reordered by bubble passes on arrival, and the rank list
 * is paged by currentPage. One-shot flags such as bGiveUp, RefreshTip and isLoadMore are read and
 * cleared by the handler that consumes them, and Update drives a once-per-second rank-list
 * countdown.
 */
using UnityEngine;
using System.Collections.Generic;
using msg_class;

public class ArenaManager : Singleton<ArenaManager>, IManagerBase
{
	/// <summary>
	/// Accumulates Time.deltaTime between ticks of rankCountDownTime and is reset to zero on each
	/// tick.
	/// </summary>
	private float _timeCounterRank = 0;
	public bool StartRankListCountDown = false;   //是否开始刷新排行榜的倒数记时
	public bool bGiveUp;                        //认输，不弹结果面板
	public bool bReturnArean;  // 跳转到原来的场景
	private ushort _roleRank;      // 自己当前的排名
	private ushort _roleBestRank;  // 自己的历史最高排名，可用于发送邮件奖励的判断
	private short _usedPKTime; // 已经pk过的次数
	/// <summary>
	/// Decremented once per second while StartRankListCountDown is true and clamped at 0, which
	/// also stops the countdown; it is not restored here afterwards.
	/// </summary>
	public int rankCountDownTime = 90; //单位秒
	public Protoinstance_arena arenaScene;

	/// <summary>
	/// Last join reply; its rankno is copied into PKRankNo as soon as it arrives.
	/// </summary>
	public msg_class.arena_joinpk_s2c.Data _data;

	public Dictionary<long,arena_list> Dict_AllPKListData = new Dictionary<long, arena_list>();
	/// <summary>
	/// Replaced wholesale by each list reply and sorted by ascending rankno; GetPKHeroInfo searches
	/// it.
	/// </summary>
	private List<arena_list> _pkList = new List<arena_list>(); // PK列表
	private long _money;
	private bool _refreshTip = false;
	private int _resultValue;
	private string _pkName = string.Empty;
	private int _pkRankNo;
	private int _resultRewardNum = 0;
	private int _oldRank;
	private bool _arenaLoadingTip = false;
	
	public ushort roleRank{get{ return _roleRank; }}
	public ushort roleBestRank{get{ return _roleBestRank; }}
	public short usedPKTime{get{ return _usedPKTime; }}
	public List<arena_list> PKList{get{ return _pkList; }}
	public List<arena_record> RecordList{get{ return _recordList; }}
	public List<arena_list> RankList{get{ return _rankList; }}
	public arena_list current;
	public long Money
	{
		get
		{
			// Re-read from the item manager on every get, so it follows the current count of item
			// proto 23; it is 0 when no such item data exists.
			msg_class.itemdata data = ioo.itemManager.GetItemDataFromProtoID(23);
			if(data != null)
			{
				_money = data.num;
			}
			else
			{
				_money = 0;
			} 
			return _money;
		}
	}
	
	public bool RefreshTip
	{
		get{ return _refreshTip; }
		set{ _refreshTip = value; }
	}
	public int ResultValue
	{
		get{ return _resultValue; }
		set{ _resultValue = value; }
	}
	public string PKName
	{
		get{ return _pkName; }
		set{ _pkName = value; }
	}
	public int PKRankNo
	{
		get{ return _pkRankNo; }
		set{ _pkRankNo = value; }
	}
	public int ResultRewardNum
	{
		get{ return _resultRewardNum; }
		set{ _resultRewardNum = value; }
	}

	public int OldRank
	{
		get{ return _oldRank; }
		set{ _oldRank = value; }
	}
	
	public int SceneArenaID
	{
		get{ return sceneArenaID; }
		set{ sceneArenaID = value; }
	}
	public bool ArenaLoadingTip
	{
		get{ return _arenaLoadingTip; }
		set{ _arenaLoadingTip = value; }
	}


	private List<arena_record> _recordList = new List<arena_record> ();   //竞技场被打信息
	private List<arena_list> _rankList = new List<arena_list>(); // 排行榜
	/// <summary>
	/// When 1, the next rank reply clears _rankList before appending; any other page appends to
	/// what is already held.
	/// </summary>
	public int currentPage = 1;
	/// <summary>
	/// Key into ProtoInstanceArenaMgrTable for the join handler and TestGotoArenaScene;
	/// SceneArenaID reads and writes it.
	/// </summary>
	private int sceneArenaID = 31401; // 站场ID
	
	private int pageAllCount = 50; // 总及50

	void Awake()
	{
		// Unity runs Awake before any Start, so other components' Start methods already find this
		// instance.
		Singleton<ArenaManager>._instance = this;
	}
	
	void Start()
	{
		_init_register_msg();   //注册消息
	}
	
	// 注册消息
	void _init_register_msg()
	{
		Singleton<MessageManager>.instance.RegisterListener(msg_class.arena_init_s2c.MSGID, handle_arena_init_s2c);
		Singleton<MessageManager>.instance.RegisterListener(msg_class.arena_get_list_s2c.MSGID, handle_arena_get_list_s2c);    // 排行榜数据
		Singleton<MessageManager>.instance.RegisterListener(msg_class.arena_pkover_s2c.MSGID, handle_arena_pkover_s2c);        // pk结束
		Singleton<MessageManager>.instance.RegisterListener(msg_class.arena_get_rank_s2c.MSGID, handle_arena_get_rank_s2c);       // 排名列表
		Singleton<MessageManager>.instance.RegisterListener(msg_class.arena_joinpk_s2c.MSGID, handle_arena_joinpk_s2c);          // 进入竞技场场景
		Singleton<MessageManager>.instance.RegisterListener(msg_class.arena_buy_times_s2c.MSGID, handle_arena_buy_times_s2c);    // 购买次数
		Singleton<MessageManager>.instance.RegisterListener(msg_class.arena_get_record_s2c.MSGID, handle_arena_get_record_s2c);  //获取竞技场信息
	}
	
	// 处理竞技场初始化数据
	void handle_arena_init_s2c(object data)
	{
		msg_class.arena_init_s2c.Data d = (msg_class.arena_init_s2c.Data)data;
		// Overwrites all three counters from the server; the PK-over handler refreshes the same
		// fields.
		_roleRank = d.rankno;
		_roleBestRank = d.bestno;
		_usedPKTime = d.times;
	}

	/// <summary>
	/// Bubble sort by ascending rankno; equal ranks are not swapped, so they keep their order. E.g.
	/// [3,1,2]: pass i=0 leaves 2 after 1, then swaps 1 and 3 giving [1,3,2]; pass i=1 swaps 2 and
	/// 3 giving [1,2,3]. Lists of 0 or 1 entries skip the loop.
	/// </summary>
	void setPKListOrder(ref List<msg_class.arena_list> dataList)
	{
		for (int i = 0; i < dataList.Count - 1; i ++)
		{
			for (int j = dataList.Count - 1; j > i; j --)
			{
				msg_class.arena_list a = dataList[j] as msg_class.arena_list;
				msg_class.arena_list b = dataList[j - 1] as msg_class.arena_list;
				if (a.rankno < b.rankno)
				{
					dataList[j] = b;
					dataList[j - 1] = a;
				}
			}
		}
	}
	
	// 处理竞技场列表
	void handle_arena_get_list_s2c(object data)
	{
		msg_class.arena_get_list_s2c.Data d = (msg_class.arena_get_list_s2c.Data)data;
		// Keeps the reply's list reference, so sorting in place also reorders the message's own
		// list.
		_pkList = d.list;
		setPKListOrder(ref _pkList);
		// RefreshTip is one-shot: the next list reply shows panelGetItem with 100120 and then
		// clears it.
		if(_refreshTip)
		{
			LuaManager._instance.CallMethodLua("ShowUI", "panelGetItem", new object[]{100120});
			_refreshTip = false;
		}
		// SetItem runs only while panelArena is open; otherwise the sorted list just waits in
		// PKList.
		if(ioo.uiManager.getUIPanelState("panelArena"))
		{
			LuaManager._instance.CallMethodLua("SetItem", "panelArena"	);
		}
	}
	
	// pk结束后
	void handle_arena_pkover_s2c(object data)
	{
		msg_class.arena_pkover_s2c.Data d = (msg_class.arena_pkover_s2c.Data)data;
		//保存玩家的PK结果
		_roleRank = d.rankno;
		_roleBestRank = d.bestno;
		_usedPKTime = d.times;
		// bGiveUp suppresses exactly one result panel; clearing it here lets the next PK show its
		// result again.
		if(!bGiveUp)
		{
			LuaManager._instance.CallMethodLua("ShowUI", "panelPKResult");
		}
		else
		{
			bGiveUp = false;
		}
		if(ioo.uiManager.getUIPanelState("panelArena"))
		{
			LuaManager._instance.CallMethodLua("RefreshUI","panelArena");
		}
	}

	/// <summary>
	/// Read and cleared by the rank handler: true sends the reply to PanelSeniority's showMore
	/// instead of panelArena.
	/// </summary>
	public bool isLoadMore;

	// 处理排名列表
	void handle_arena_get_rank_s2c(object data)
	{
		msg_class.arena_get_rank_s2c.Data d = (msg_class.arena_get_rank_s2c.Data)data;
		// A null payload skips the list update but still closes panelWaiting and resets isLoadMore
		// below.
		if(d != null)
		{
			int number = d.list.Count;
			// Page 1 starts a fresh list and later pages append; e.g. page 1 with 50 rows then
			// page 2 with 50 rows leaves 100 entries.
			if(currentPage == 1)
            {
                _rankList.Clear();
            }
			for(int i = 0; i < number; i ++)
			{
				_rankList.Add(d.list[i]);
			}
		}

		ioo.uiManager.DestroyUIPanel("panelWaiting");
		if(isLoadMore)
		{
			LuaManager._instance.CallMethodLua("showMore", "PanelSeniority");
		}
		else if(ioo.uiManager.getUIPanelState("panelArena") && !ioo.uiManager.getUIPanelState("PanelSeniority"))
		{
			LuaManager._instance.CallMethodLua("ShowBang", "panelArena");   //开启更新排行榜
		}

		// Reset on every reply, so the next reply takes the panelArena path unless the flag is set
		// again.
		isLoadMore = false;
	}

	void OnDestroy()
	{
	}

	// 测试排行列表
	void TestRankList()
	{
		// 测试数据
		for(int i = 0; i < 10; i++)
		{
			msg_class.arena_list d = new msg_class.arena_list();
			d.fight = (uint)(i*1000);
			d.roleid = i + 2000;
			d.rankno = (ushort)(i + 1);
			d.name = "name" + i;
			d.vip = (byte)i;
			d.level = (ushort)(i*4);
			_rankList.Add(d);
		}
	}
	
	// 处理开始竞技场场景
	void handle_arena_joinpk_s2c(object data)
	{
		// The opponent's rank stored here is what GetPKHeroInfo later matches against PKList.
		_data = (msg_class.arena_joinpk_s2c.Data)data;
		PKRankNo = _data.rankno;
		
		ioo.uiManager.bGotoSelectLevel = false;
		ioo.uiManager.changeSceneToMainPanel = false;
		Singleton<UIManager>.instance.bHideResLoadingPanel = true;
		ioo.uiManager.showUIPanel ("panelChangeScene_1", 5, 11);
		ioo.uiManager.PauseMoveMainCamera ();
		// With no row for sceneArenaID, arenaScene becomes null and Enter is skipped, while the
		// change-scene panel and paused camera stay as set above.
		arenaScene = ioo.protoManager.ProtoInstanceArenaMgrTable.get(sceneArenaID);
		if (arenaScene != null) {
			
			ioo.mainSceneManager.Enter("arean", new object[]{arenaScene.instanceid});
			
		}
	} 


	/// <summary>
	/// Same steps as the join handler without a server reply: _data and PKRankNo stay unchanged and
	/// the row goes into a local, not arenaScene.
	/// </summary>
	public void TestGotoArenaScene()
	{
		ioo.uiManager.bGotoSelectLevel = false;
		ioo.uiManager.changeSceneToMainPanel = false;
		Singleton<UIManager>.instance.bHideResLoadingPanel = true;
		ioo.uiManager.showUIPanel ("panelChangeScene_1", 5, 11);
		ioo.uiManager.PauseMoveMainCamera ();
		Protoinstance_arena _Arena = ioo.protoManager.ProtoInstanceArenaMgrTable.get(sceneArenaID);

		if (_Arena != null)
		{
			ioo.mainSceneManager.Enter("arean",new object[]{_Arena.instanceid});
		}
	}

	// 购买次数
	void handle_arena_buy_times_s2c(object data)
	{
		msg_class.arena_buy_times_s2c.Data d = (msg_class.arena_buy_times_s2c.Data)data;
		// The server sends the new count, which replaces the used count directly.
		_usedPKTime = d.new_times;
		ioo.uiManager.DestroyUIPanel("panelWaiting");
		LuaManager._instance.CallMethodLua("ShowUI", "panelGetItem", new object[]{100310});
		if(ioo.uiManager.getUIPanelState("panelArena"))
		{
			LuaManager._instance.CallMethodLua("RefreshUI","panelArena");
		}
	}

	//获取竞技场被打消息
	void handle_arena_get_record_s2c(object data)
	{
		msg_class.arena_get_record_s2c.Data d = (msg_class.arena_get_record_s2c.Data)data;
		_recordList = d.list;
		setReportOrder(ref _recordList);
		// ShowUI runs only when panelReport is closed; an open panel is not told about the new
		// list here.
		if(!ioo.uiManager.getUIPanelState("panelReport"))
		{
			LuaManager._instance.CallMethodLua("ShowUI", "panelReport");
		}
	}

	/// <summary>
	/// Bubble sort by descending timestamp, newest first; equal timestamps are also swapped because
	/// of &gt;=. E.g. [10,30,20]: pass i=0 swaps 30 and 10 giving [30,10,20]; pass i=1 swaps 20 and
	/// 10 giving [30,20,10].
	/// </summary>
	void setReportOrder(ref List<msg_class.arena_record> dataList)
	{
		for (int i = 0; i < dataList.Count - 1; i ++)
		{
			for (int j = dataList.Count - 1; j > i; j --)
			{
				msg_class.arena_record a = dataList[j] as msg_class.arena_record;
				msg_class.arena_record b = dataList[j - 1] as msg_class.arena_record;
				if (a.timestamp >= b.timestamp)
				{
                    dataList[j] = b;
                    dataList[j - 1] = a;
				}
			}
		}
	}

	/// <summary>
	/// uid 1 gives the number of rows in the arena reward table; every other uid, 2 included, gives
	/// 0.
	/// </summary>
	public int GetAllItemCount(int uid)
	{
		if (uid == 1)
		{
			return ioo.protoManager.ProtoArenaRewardMgrTable.get().Count;
		}
		else if(uid == 2)
		{
			
			
		}
		return 0;
	}
	
	/// <summary>
	/// A fresh T is built first and replaced by the reward row only when T is Protoarean_reward;
	/// 'as T' yields null if no row comes back. Any other T gets the fresh default instance.
	/// </summary>
	public T GetDictData<T>(int index) where T : class, new()
	{
		T t = new T();
		
		if (t is Protoarean_reward)
		{
			t = ioo.protoManager.ProtoArenaRewardMgrTable.get(index) as T;
		}
		return t;
	}

	/// <summary>
	/// Returns the first row, in dictionary enumeration order, whose rank_no range holds rank;
	/// rank_no[1] == 0 means no upper bound. E.g. rows [1,1], [2,10], [11,0]: rank 5 hits [2,10]
	/// and rank 500 hits [11,0]. Returns null when nothing matches, such as rank 0 with those rows.
	/// </summary>
	public List<string> GetRewardList(int rank)
	{
		Dictionary<int,Protoarean_reward> _arenaReward = ioo.protoManager.ProtoArenaRewardMgrTable.get();
		foreach(var item in _arenaReward)
		{
            if (item.Value.rank_no[1] == 0 && rank >= item.Value.rank_no[0])
            {
                return item.Value.reward_item;
            }
            else if (rank >= item.Value.rank_no[0] && rank <= item.Value.rank_no[1])
            {
                return item.Value.reward_item;
            }
		}
		return null;
	}
	
	public void reset()
	{
		
	}
		
	void Update()
	{
		RankListCountDown_Update ();
	}
	
	private void RankListCountDown_Update()
	{
		if(StartRankListCountDown == false)
			return ;
		
		_timeCounterRank += Time.deltaTime;
		
		// Counts whole seconds: at 1 s or more the accumulator resets to 0, dropping the
		// remainder. E.g. frames of 0.4 s tick on the third frame at 1.2 s, and 0.2 s is
		// discarded.
		if(_timeCounterRank >= 1.0f)
		{
			_timeCounterRank = 0.0f;
			rankCountDownTime --;

			// Once stopped, restarting needs both public fields, StartRankListCountDown and
			// rankCountDownTime, set again.
			if(rankCountDownTime <= 0)
			{
				rankCountDownTime = 0;
				StartRankListCountDown = false;
			}
		}
	}

	/// <summary>
	/// Linear scan of PKList for rankno equal to PKRankNo; it keeps scanning after a hit, so with
	/// duplicates the last match wins, and it returns null when none matches.
	/// </summary>
	public msg_class.arena_list GetPKHeroInfo()
	{
		msg_class.arena_list heroInfo = null;
		for(int i = 0; i < _pkList.Count; i++)
		{
			if (_pkList[i].rankno == PKRankNo)
			{
				heroInfo = _pkList[i];
			}
		}
		return heroInfo;
	}
	
}
