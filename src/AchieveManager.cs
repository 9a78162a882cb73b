/*
 * Keeps the client copy of illustration (achievement) progress sent by the server and answers
 * counting, filtering and paging queries over it for Lua UI panels. Server messages registered in
 * Start fill All_IllustrationsDict and the schedule info: init replaces the dictionary, while
 * update and award patch single entries. The handlers then open or refresh panels through the UI
 * and Lua managers. Query methods join that dictionary with the config tables from the proto
 * manager. Entries with a nonzero state count as owned, and entries with state 1 count as red
 * dots. Several getters fill and return the same member lists, so each call overwrites the list a
 * previous call returned.
 */
using UnityEngine;
using System.Collections.Generic;
using msg_class;


public class AchieveManager : Singleton<AchieveManager>, IManagerBase
{
	/* target info 目标信息*/
	public Dictionary<int, ProtoRecordInfo>  m_RecordList = new Dictionary<int, ProtoRecordInfo>();

	/* reward info 奖励信息*/
	public Dictionary<int, ProtoCollectInfo>       m_CollectList = new Dictionary<int, ProtoCollectInfo>();
	public Dictionary<int, ProtoDesignation>   m_DesignationList = new Dictionary<int, ProtoDesignation>();
	
	/* target server info 目标服务器信息 包含是否领取 是否达成等状态 */
	public Dictionary<long, msg_class.illusdata> All_IllustrationsDict = new Dictionary<long, msg_class.illusdata>(); 
	
    /// <summary>
    /// Queued animation entries. Test adds them, and ClearAnimationList removes them by type.
    /// </summary>
    public List<AnimationData> AnimationList = new List<AnimationData>();



    #region Animation  图鉴动画
    /// <summary>
    /// Reused result buffers for GetPartRecord, GetCollectConfig and GetDesignConfig. Each call
    /// clears, refills and returns its buffer, so a caller needing an older result must copy it
    /// before calling the same getter again.
    /// </summary>
    private List<ProtoRecordInfo> records = new List<ProtoRecordInfo>();
    private List<ProtoCollectInfo> collects = new List<ProtoCollectInfo>();
    private List<ProtoDesignation> designations = new List<ProtoDesignation>();

    /// <summary>
    /// Type codes stored in AnimationData._type and passed to Lua; ClearAnimationList matches on
    /// these values.
    /// </summary>
    private int ANIMATION_TYPE_COLLECT = 1;
    private int ANIMATION_TYPE_RECORD = 2;
    private int ANIMATION_TYPE_TITLE = 3;
    #endregion

    private List<ProtoCollectInfo> haveCollectList = new List<ProtoCollectInfo>();///整理排版好列表
    /// <summary>
    /// Shared output of GetPageList, cleared at the start of each call.
    /// </summary>
    private List<ProtoCollectInfo> result = new List<ProtoCollectInfo>();
    /// <summary>
    /// Page size used by GetPageList.
    /// </summary>
    private int maxNumPage =100 ;

	/// <summary>
	/// Latest schedule data, set by the schedule init message or built by the title update handler.
	/// </summary>
	private msg_class.illustrations_schedule_init_s2c.Data _scheduleInfo;


    public msg_class.illustrations_schedule_init_s2c.Data ScheduleInfo {
		get {
			return _scheduleInfo;
		}
	}
    /// <summary>
    /// schedule_max from the last schedule init message, reused when a title update arrives because
    /// that message carries no maximum. It stays 0 until a schedule init has been handled.
    /// </summary>
    uint maxProcessTitle = 0;

    /// <summary>
    /// Points the singleton instance at this scene component.
    /// </summary>
    void Awake() {
        _instance = this;
    }
    
	void Start() {
        _init_register_msg();
    }
    
    void _init_register_msg() {
		Singleton<MessageManager>.instance.RegisterListener(msg_class.illustrations_init_s2c.MSGID, new ProtocolDelegate(handle_illustrations_init_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.illustrations_update_s2c.MSGID, new ProtocolDelegate(handle_illustrations_update_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.illustrations_award_s2c.MSGID, new ProtocolDelegate(handle_illustrations_award_s2c));
		Singleton<MessageManager>.instance.RegisterListener(msg_class.illustrations_schedule_init_s2c.MSGID, new ProtocolDelegate(handle_illustrations_schedule_init_s2c));
		Singleton<MessageManager>.instance.RegisterListener(msg_class.illustrations_update_title_s2c.MSGID, new ProtocolDelegate(handle_illustrations_update_title_s2c));
	}

	void handle_illustrations_update_title_s2c(object data) {
		msg_class.illustrations_update_title_s2c.Data msg = (msg_class.illustrations_update_title_s2c.Data)data;
		// Builds a new schedule object rather than editing _scheduleInfo, copying titleid and
		// schedule from the update plus the stored maximum. Unlike the schedule init handler, no
		// panels are refreshed here.
		msg_class.illustrations_schedule_init_s2c.Data msgData = new msg_class.illustrations_schedule_init_s2c.Data ();
		msgData.titleid = msg.titleid;
		msgData.schedule = msg.schedule;
		msgData.schedule_max = maxProcessTitle; //当前最大的schedule_max 值
		_scheduleInfo = msgData;
	}
    
    void handle_illustrations_init_s2c(object data) {
        msg_class.illustrations_init_s2c.Data msg = (msg_class.illustrations_init_s2c.Data)data;
        // The full list replaces any earlier state. Dictionary.Add throws if the same illusid
        // appears twice in one list.
        All_IllustrationsDict.Clear();
        foreach(msg_class.illusdata p in msg.datalist)
        {
            All_IllustrationsDict.Add(p.illusid, p);
        }        
        // The book panel is shown only after the data is in place, and the waiting panel is
        // removed once the reply has arrived.
        ioo.uiManager.showUIPanel("panelBook", 3);
        ioo.uiManager.DestroyUIPanel("panelWaiting");
    }
    
    void handle_illustrations_update_s2c(object data) {
        msg_class.illustrations_update_s2c.Data msg = (msg_class.illustrations_update_s2c.Data)data;

        // Indexer assignment inserts unknown ids and overwrites known ones.
        All_IllustrationsDict[msg.data.illusid] = msg.data;

        int state = msg.data.state;
        switch (state)
        {
            case 1:
                break;
        }
    }
    /// <summary>
    /// Debug helper: asks Lua to animate collect id 20023, then queues a record animation (id
    /// 20022) and a title animation (id 0).
    /// </summary>
    public void Test()
    {
        Debug.Log("TestAnimation");
        LuaManager._instance.CallMethodLua("UpdateAnimation", "panelBookAnimation", new object[] { 20023, ANIMATION_TYPE_COLLECT });
        AnimationData m_AnimationData;
        m_AnimationData = new AnimationData();
        m_AnimationData._id = 20022;
        m_AnimationData._type = ANIMATION_TYPE_RECORD;
        AnimationList.Add(m_AnimationData);

        AnimationData m_AnimationData2;
        m_AnimationData2 = new AnimationData();
        m_AnimationData2._id = 0;
        m_AnimationData2._type = ANIMATION_TYPE_TITLE;
        AnimationList.Add(m_AnimationData2);
    }

    /// <summary>
    /// Removes every queued animation whose _type equals type.
    /// </summary>
    public void ClearAnimationList(int type)
    {
        if (AnimationList.Count != 0)
        {
            for (int i = 0; i < AnimationList.Count;i++)
            {
                if (type == AnimationList[i]._type)
                {
                    AnimationList.Remove(AnimationList[i]);
                    // Removal shifts the next element into index i, so i steps back to examine it
                    // again. For example, types [3,3,1] with type 3 lose both leading entries.
                    i--;
                }
            }
        }
    }

    void handle_illustrations_award_s2c(object data) {
        msg_class.illustrations_award_s2c.Data msg = (msg_class.illustrations_award_s2c.Data)data;

        // Only ids already known from the init message are updated. The book panel is told either
        // way and receives the whole message.
        if (All_IllustrationsDict.ContainsKey(msg.data.illusid))
        {
            All_IllustrationsDict[msg.data.illusid] = msg.data;
        }
        LuaManager._instance.CallMethodLua("UpdateItem", "panelBook", new object[] { msg });
    }

	void handle_illustrations_schedule_init_s2c(object data) {
		msg_class.illustrations_schedule_init_s2c.Data msg = (msg_class.illustrations_schedule_init_s2c.Data)data;

		_scheduleInfo = msg;
        // Keeps schedule_max for later title updates, then refreshes only the panels that are
        // currently open.
        maxProcessTitle = msg.schedule_max;
        if (ioo.uiManager.getUIPanelState("panelMain"))
        {
            ioo.LuaNanager.CallMethodLua("RefreshTitleUI", "panelMain", new object[] { });
        }
        if (ioo.uiManager.getUIPanelState("panelBookAdventure"))
        {
            ioo.LuaNanager.CallMethodLua("SetData", "panelBookAdventure", new object[] { });
        }
        if (ioo.uiManager.getUIPanelState("panelBook"))
        {
            ioo.LuaNanager.CallMethodLua("SetTopTitle", "panelBook", new object[] { });
        }
    }
    #region 图鉴配置表填数据

    /// <summary>
    /// Fills the shared records list with every record config whose part equals partID.
    /// </summary>
    public List<ProtoRecordInfo> GetPartRecord(int partID)
    {
       
        records.Clear();
        Dictionary<int, ProtoRecordInfo> tmpList = ioo.protoManager.ProtoRecordInfoMgrTable.get();
        foreach (KeyValuePair<int, ProtoRecordInfo> pair in tmpList)
        {
            if (pair.Value.part.Equals(partID))
                records.Add(pair.Value);
        }
        return records;
    }

    /// <summary>
    /// Filters collect configs by tabtype into the shared collects list.
    /// </summary>
    public List<ProtoCollectInfo> GetCollectConfig(int type) {
        collects.Clear();
        Dictionary<int, ProtoCollectInfo> tmpList = ioo.protoManager.ProtoCollectInfoMgrTable.get();
        foreach (KeyValuePair<int, ProtoCollectInfo> pair in tmpList)
        {
            if (pair.Value.tabtype.Equals(type))
                collects.Add(pair.Value);
        }
        return collects;
    }

    //获取称号列表数据
    public List<ProtoDesignation> GetDesignConfig()
    {
        // Copies every designation config into the shared list without filtering.
        designations.Clear();
        Dictionary<int, ProtoDesignation> tmpList = ioo.protoManager.ProtoDesignationMgrTable.get();
        foreach (KeyValuePair<int, ProtoDesignation> pair in tmpList)
        {
            designations.Add(pair.Value);
        }
        return designations;
    }

    //获取当前图鉴的完成数
    public int GetCurNum(int type)                  
    {
       int localNum = 0;
       foreach(KeyValuePair<long, msg_class.illusdata> p in All_IllustrationsDict){
			if (p.Value.type == (byte)type)          //根据type 类型判断
            {
              // Any nonzero state counts as completed.
              if(p.Value.state != 0)
                localNum ++;
            }
        }        
        return localNum;
    }

    public int GetMaxNum(int type)                  //1 收集图鉴 2 战报图鉴
    {
        // Totals come from config table sizes, not server data. Any type other than 1 or 2 yields
        // 0.
        int num = 0;
        if (type == 1)
        {
            num = ioo.protoManager.ProtoCollectInfoMgrTable.get().Count;
        }
        else if (type == 2)
        {
            num = ioo.protoManager.ProtoRecordInfoMgrTable.get().Count;
        }
        return num;
    }

    public int GetSubTagCurNum(int type, int subTag)          //返回当前类型拥有的数量 
    {
        int localNum = 0;
        foreach (KeyValuePair<long, msg_class.illusdata> p in All_IllustrationsDict)
        {
            if (p.Value.type == type && p.Value.small_type == subTag)          //根据type 类型判断
            {
                if (p.Value.state != 0)                                               //  添加 当 state 不为0的时候 
                  localNum ++;
            }
        }
        return localNum;
    }


    public int GetSubTagAllNum(int type, int subTag)          //返回当前类型图鉴的总数量 
    {
        int localNum = 0;
        
           // Counts configured collect entries whose tabtype equals subTag, regardless of server
           // state.
           Dictionary<int, ProtoCollectInfo> tmpList = ioo.protoManager.ProtoCollectInfoMgrTable.get();
           foreach (KeyValuePair<int, ProtoCollectInfo> pair in tmpList)
           {
               if (pair.Value.tabtype == subTag)
                 localNum ++;
           }
        
        return localNum;
    }

   
   

    public int GetTagHotDotNum(int type, int subTag)          //获取当前UI 红点个数 
    {
        int localNum = 0;
        foreach (KeyValuePair<long, msg_class.illusdata> p in All_IllustrationsDict)
        {
            if (p.Value.type == type && p.Value.small_type == subTag)          //根据type 类型判断
            {
                // Only state 1 counts toward a red dot, whereas GetSubTagCurNum counts any nonzero
                // state.
                if (p.Value.state ==1)                                               //  添加 当 state 为1的时候 
                    localNum ++;
            }
        }
        return localNum;
    }

    /// <summary>
    /// Red-dot count across all sub tags of one type.
    /// </summary>
    public int GetHotDotNumType(int type)
    {
        int localNum = 0;
        foreach (KeyValuePair<long, msg_class.illusdata> p in All_IllustrationsDict)
        {
            if (p.Value.type == type )          //根据type 类型判断
            {
                if (p.Value.state == 1)                                               //  添加 当 state 为1的时候 
                    localNum ++;
            }
        }
        return localNum;
    }

    public int GetRecordHotDotNum(int subtype)
    {
        int localNum = 0;
        foreach (KeyValuePair<long, msg_class.illusdata> p in All_IllustrationsDict)
        {
            if (p.Value.type == 2)          //根据type 类型判断
            {
                // Record entries are matched to their part through the record config table, keyed
                // by illusid narrowed to int.
                int id = (int)p.Value.illusid;
                ProtoRecordInfo Illustration = ioo.protoManager.ProtoRecordInfoMgrTable.get(id);
                if (Illustration.part == subtype)
                {

                    if (p.Value.state == 1)                                               //  添加 当 state 为1的时候 
                        localNum ++;
                }
            }
        }
        return localNum;

    }

    /// <summary>
    /// Total red dots across every illustration type.
    /// </summary>
    public int GetAllHotDot()
    {
        int count = 0;
        foreach (KeyValuePair<long, msg_class.illusdata> p in All_IllustrationsDict)
        {
           if (p.Value.state == 1)
              count ++;
        }
        return count;
    }

    public msg_class.illusdata GetIllustrationSeverInfo(int illuid)
    {
        msg_class.illusdata tmp;
        // The int id widens to the long key. On a miss, tmp stays null and null is returned.
        All_IllustrationsDict.TryGetValue(illuid, out tmp);
        if (tmp != null)
        {
            return tmp;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Builds the owned collect list for one tab. Server entries of type 1 in sub tab tabID with a
    /// nonzero state are mapped to their collect config and sorted with SetItemsOrder. The returned
    /// list is shared and rebuilt on each call.
    /// </summary>
    public List<ProtoCollectInfo> GetHavedCollects(int tabID)
    {
        haveCollectList.Clear();

        List<ProtoCollectInfo> allList = ioo.AchieveManager.GetCollectConfig(tabID);
        foreach (KeyValuePair<long, msg_class.illusdata> p in All_IllustrationsDict)
        {
            if (p.Value.type == 1 && p.Value.small_type == tabID)
            {
                if (p.Value.state != 0)
                {
                    ProtoCollectInfo info = ioo.protoManager.ProtoCollectInfoMgrTable.get((int)p.Value.illusid);
                    haveCollectList.Add(info);
                }
            } 
        }
        SetItemsOrder(ref haveCollectList);
        return haveCollectList;
    }


    /// <summary>
    /// Counts inventory entries whose protoid equals giftitem, one per matching entry.
    /// </summary>
    public int GetCountItemHaved(int giftitem)
    {
        int num = 0;
        List<msg_class.itemdata> itemList = ioo.itemManager.List_AllItemsData;
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].protoid == giftitem)
            {
                num++;
            }
        }
        return num;
    }

    
    /// <summary>
    /// In-place bubble sort. Each pass walks from the end toward i and swaps neighbours when
    /// bSwitchItemPos says the later item belongs first, so after pass i the smallest remaining
    /// item sits at index i. Equal items are never swapped. Numbers [3,1,2] become [1,3,2] after
    /// the first pass and [1,2,3] after the second.
    /// </summary>
    public void SetItemsOrder(ref List<ProtoCollectInfo> dataList)
    {
        for (int i = 0; i < dataList.Count - 1; i++)
        {
            for (int j = dataList.Count - 1; j > i; j--)
            {
                ProtoCollectInfo behind = dataList[j];
                ProtoCollectInfo front = dataList[j - 1];
                bool isNeedSwitch = bSwitchItemPos(behind, front);
                if (isNeedSwitch)
                {
                    dataList[j] = front;
                    dataList[j - 1] = behind;
                }

            }
        }
    }

    /// <summary>
    /// Returns true when behind should come before front. A lower number goes first, and when both
    /// are tabtype 2 with equal numbers, the item whose item config has the lower heroClass goes
    /// first.
    /// </summary>
    public bool bSwitchItemPos(ProtoCollectInfo behind, ProtoCollectInfo front)
    {
        if (behind.tabtype == 2 && front.tabtype == 2)
        {
            if (behind.number < front.number) 
            {
                return true;
            }
            else if (behind.number == front.number)
            {
                // Item config lookups happen only on this tie path.
                ProtoItemInfo behindItemInfo = ioo.protoManager.ProtoItemInfoMgrTable.get(behind.itemid);
                ProtoItemInfo  frontItemInfo = ioo.protoManager.ProtoItemInfoMgrTable.get(front.itemid);
                if (behindItemInfo.heroClass < frontItemInfo.heroClass) 
                {
                    return true;
                }
            }
        }
        else
        {
            if (behind.number < front.number) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 获取第几页的数据
    /// </summary>
    /// <param name="curPage"></param>
    /// <param name="dataList"></param>
    /// <returns></returns>
    public List<ProtoCollectInfo> GetPageList(int curPage, List<ProtoCollectInfo> dataList)
    {
        //最多显示maxNumPage个单元格
        int size = dataList.Count;
        // An empty input returns the caller's own list, not the shared result.
        if (size == 0)
        {
            return dataList;
        }
        int maxPage = 1;
        int startNum = 0;
        int endNum = 0;
        result.Clear();
        // curPage is 1-based, and each page holds maxNumPage items, with the last page holding the
        // remainder. With 250 items, xNum 2 and yNum 50 give maxPage 3, so page 2 spans indices
        // 100..199 and page 3 spans 200..249.
        int xNum = size/maxNumPage;
        int yNum = size%maxNumPage;
        if (size >= maxNumPage)
        {
            if (yNum == 0)
            {
                maxPage = xNum;
                startNum = (curPage-1)*maxNumPage;
                endNum = curPage * maxNumPage - 1;
            }
            else
            {
                maxPage = xNum+1;
                startNum = (curPage - 1) * maxNumPage;
                if (curPage < maxPage)
                {
                    endNum = curPage * maxNumPage - 1;
                }
                else if(curPage == maxPage){
                    endNum = size -1;
                }
            }
        }
        else
        {
            // Fewer items than one page: page 1 covers indices 0..size-1.
            maxPage = 1;
            startNum = (curPage-1) * maxNumPage;
            endNum = size-1;
        }
        // Copies the inclusive index range into the shared result list, which the next call
        // clears.
        for (int i = startNum; i <= endNum; i++)
        {
            result.Add(dataList[i]);   
        }
        return result;
    }

    /// <summary>
    /// IManagerBase member with an empty body.
    /// </summary>
    public void reset()
    {
        
    }

    #endregion
}
