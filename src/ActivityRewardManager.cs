/*
 * Tracks gold-spending reward activities. Server messages fill Dict_InfoList, keyed by activity
 * id, and tmpList holds a list copy of its values for InfoList and GetAllOpenActivityCount. The
 * init message merges entries, while the use message upserts one entry, fires a Lua event and
 * refreshes the main panel. ActivityStateUpdate drops activities that the mall manager reports
 * with state 0. Config helpers filter the gold-award table by activity id into a shared list that
 * GetDataConfMaxCount reports on.
 */
using UnityEngine;
using System.Collections.Generic;
using msg_class;

public class ActivityRewardManager : Singleton<ActivityRewardManager>, IManagerBase
{
    public bool bStartCountDownTime = false;
    /// <summary>
    /// Name of the Lua event registered in Start and fired after each use reply.
    /// </summary>
    private string LUA_OnGetuSe_gold_award_s2c = "LUA_OnGetuSe_gold_award_s2c";
    /// <summary>
    /// Shared buffer filled by GetDataConf; GetDataConfMaxCount returns its count from the most
    /// recent fill.
    /// </summary>
    private List<Protouse_gold_award> _activityAwardConf= new List<Protouse_gold_award>();
    /// <summary>
    /// Value list mirroring Dict_InfoList, appended to or rebuilt whenever the dictionary changes.
    /// </summary>
    private List<msg_class.award_info> tmpList = new List<msg_class.award_info>();
    private List<Protouse_gold_award> _testList = new List<Protouse_gold_award>();
	private List<ushort> awardid=new List<ushort>();


    public Dictionary<ulong, msg_class.award_info> Dict_InfoList = new Dictionary<ulong, msg_class.award_info>();//key = actid  元宝转盘状态列表


    public List<msg_class.award_info> InfoList {
        get {
            return tmpList;
        }

    }
    /// <summary>
    /// Appends three generated configs to _testList on every read and returns it: items
    /// 60039..60041, levels 4..6 and nums 2..4.
    /// </summary>
    public List<Protouse_gold_award> TestList {
        get {

            for (int i = 0; i < 3; i++) {
                Protouse_gold_award lcInfo = new Protouse_gold_award ();
                lcInfo.gift_item = 60039 + i;
                lcInfo.gift_level = 4+ i;
                lcInfo.gift_num = 2 + i;
                _testList.Add (lcInfo);
            }
            return _testList;
        }
    }
    /// <summary>
    /// Returns null for an unknown activity id instead of throwing.
    /// </summary>
    public msg_class.award_info GetInfoByKey(ulong key) {
        if (!Dict_InfoList.ContainsKey (key)) {
            return null;
        }
        return Dict_InfoList [key];

    }
	public List<ushort> Awardid
	{
			get
				{
					return awardid;
				}
			set
				{
					awardid=value;
				}
	}


    void Awake() {
        _instance = this;
    }



    void Start()
    {
        _init_register_msg();
    }

    void _init_register_msg()
    {
        Singleton<MessageManager>.instance.RegisterListener(msg_class.init_gold_award_s2c.MSGID, new ProtocolDelegate(handle_init_gold_award_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.use_gold_award_s2c.MSGID, new ProtocolDelegate(handle_use_gold_award_s2c));
		ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_OnGetuSe_gold_award_s2c);
    }

    void handle_init_gold_award_s2c(object data)
    {
        msg_class.init_gold_award_s2c.Data msg = (msg_class.init_gold_award_s2c.Data)data;
        // An empty list returns at once, leaving both the dictionary and tmpList unchanged.
        if (msg.infolist.Count == 0)
        {
            return;
        }

        // Entries are merged, not replaced, so activities missing from this message keep their
        // earlier data.
        foreach (msg_class.award_info info in msg.infolist)
        {
            if (!Dict_InfoList.ContainsKey (info.actid))
            {
                Dict_InfoList.Add(info.actid, info);
            }
            else {
                Dict_InfoList [info.actid] = info;
            }
        }

        // tmpList is rebuilt after the merge so that it matches the dictionary.
        tmpList.Clear ();
        foreach (var item in Dict_InfoList) {
            tmpList.Add (item.Value);
        }
    }

    void handle_use_gold_award_s2c(object data)
    {
        msg_class.use_gold_award_s2c.Data msg = (msg_class.use_gold_award_s2c.Data)data;
        // A new award_info is built from the message fields, so the entry for this activity no
        // longer refers to the previous object.
        msg_class.award_info info = new award_info();
        info.actid = msg.actid;
        info.awardid = msg.awardid;
        info.use_gold = msg.use_gold;

        // New activities are appended to tmpList; replacing an existing activity rebuilds
        // tmpList from the dictionary so it holds the new info object.
        bool isNewActivity = !Dict_InfoList.ContainsKey(msg.actid);
        if (isNewActivity)
        {
            Dict_InfoList.Add(msg.actid, info);
        }
        else {
            Dict_InfoList [msg.actid] = info;
        }

        if (isNewActivity) {
            tmpList.Add (info);
        }
        else {
            tmpList.Clear ();
            foreach (var item in Dict_InfoList) {
                tmpList.Add (item.Value);
            }
        }

		// The Lua event fires after both collections are updated, so listeners read the new state.
		ioo.LuaNanager.LuaEventSystem.GetEvent (LUA_OnGetuSe_gold_award_s2c).CallLuaFunc ();
        if (ioo.uiManager.getUIPanelState("panelMain"))
        {
            LuaManager._instance.CallMethodLua("GoldDotCount", "panelMain", new object[] { });
        }
    }

    /// <summary>
    /// Removes every tracked activity whose state in the mall manager's activity states is 0, then
    /// rebuilds tmpList. Activities absent from that dictionary are kept.
    /// </summary>
    public void ActivityStateUpdate() {
        
        Dictionary<int, ActivityState> ALLactivitystates = ioo.mallmanger.ALLactivitystates;

        foreach (KeyValuePair<int, ActivityState> p in ALLactivitystates)
        {
            if (Dict_InfoList.ContainsKey ((ulong)p.Value.activityid) && p.Value.state == 0) {
                Dict_InfoList.Remove ((ulong)p.Value.activityid);
            }
        }
        tmpList.Clear ();
        foreach (var item in Dict_InfoList) {
            tmpList.Add (item.Value);
        }
    }

    public int GetAllOpenActivityCount()
    {
        return tmpList.Count;
    }

    public List<Protouse_gold_award> GetDataConf(int activityId)
    {
        _activityAwardConf.Clear();
        Dictionary<int,Protouse_gold_award> tmpList = ioo.protoManager.Protouse_gold_awardMgrTabel.get();
        foreach(KeyValuePair<int,Protouse_gold_award> pair in tmpList)
        {
            if (pair.Value.activityid.Equals(activityId))
                _activityAwardConf.Add(pair.Value);
        }
        return _activityAwardConf;
    }
    /// <summary>
    /// Refills the shared config list and returns its first entry, or null if the activity has no
    /// config.
    /// </summary>
    public Protouse_gold_award GetDataRewardID(int activityID)
    {
        List<Protouse_gold_award> list = GetDataConf(activityID);
        if(list.Count > 0)
        {
            return list[0];
        }
        return null;
    }
    /// <summary>
    /// Reads the count left by the last GetDataConf call, so that call or GetDataRewardID must come
    /// first for the result to match activityId.
    /// </summary>
    public int GetDataConfMaxCount(int activityId)
    {
        return _activityAwardConf.Count;
    }

    /// <summary>
    /// True when the tracked activity with this id has awardId in its awardid list. False when
    /// nothing is tracked or the id is absent.
    /// </summary>
    public bool ContainsAward(uint activityId, ushort awardId) {

        bool containsbool = false;
        if (Dict_InfoList.Count == 0)
        {
            containsbool = false;
        }
        foreach (var item in Dict_InfoList)
        {
            if (item.Key.Equals (activityId)) {
                if (item.Value.awardid.Contains(awardId))
                    containsbool = true;
            }
          

        }
        return containsbool;
    }
    public uint GetAllUseGold(uint activityid)
    {
        // Starts at 1, so an unknown activity reports 1 rather than 0; a matching entry replaces
        // it with its use_gold.
        uint golds = 1;
        foreach (var item in Dict_InfoList)
        {
            if (item.Value.actid.Equals(activityid))
                golds = item.Value.use_gold;

        }
        return golds;
    }

    /// <summary>
    /// IManagerBase member with an empty body.
    /// </summary>
    public void reset()
    {
        
    }


}
