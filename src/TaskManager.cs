/*
 * Keeps the client's quest state in step with server messages. Start registers handlers for the
 * initial quest list, single-quest updates, added quests and reward replies, and each handler
 * updates All_TaskDict, keyed by quest id. The initial list also picks out daily quests (tag 1,
 * taskmark 0) from the Protoquest table: the special summary quest supplies a target count and
 * state, and the rest are kept sorted by id in dailyTasks. Handlers call Lua panels only while
 * those panels are open. The finish list holds completed ids, both from the server list and from
 * state-3 updates, and AwardLingquCount leaves those ids out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TaskManager : Singleton<TaskManager>, IManagerBase
{
	/// <summary>
	/// State of the daily summary quest (special == 1), written by the init and update handlers.
	/// </summary>
	public int totalDailyTaskState;
    public List<PersonComparer> dailyTaskList = new List<PersonComparer>();
    public Dictionary<long, msg_class.qdata> All_TaskDict = new Dictionary<long, msg_class.qdata>();
    private List<msg_class.qdata> quests = new List<msg_class.qdata>();
    public List<int> finish = new List<int>();
	public List<msg_class.qdata> AddTask = new List<msg_class.qdata>();
    public List<msg_class.qdata> dailyTasks = new List<msg_class.qdata>();

    /// <summary>
    /// Target count of the daily summary quest, taken from the finish_value of its condition
    /// record.
    /// </summary>
    public int AllDailyCount;

    void Awake()
    {
        // Publishes this component as the singleton instance. Unity runs Awake before Start, so
        // the instance exists before the message handlers are registered.
        Singleton<TaskManager>._instance = (TaskManager)this;
    }

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        _init_register_msg();
    }

    void _init_register_msg()
    {
        Singleton<MessageManager>.instance.RegisterListener(msg_class.init_quest_s2c.MSGID, handle_init_quest_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.update_quest_s2c.MSGID, hanle_update_quest_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.add_quest_s2c.MSGID, handle_Add_mail_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.get_quest_reward_s2c.MSGID, handle_get_quest_reward_s2c);
    }

    /// <summary>
    /// Replaces all quest state with the server's snapshot. Both collections are cleared first so
    /// that a repeated init message neither leaves stale quests nor hits duplicate keys.
    /// </summary>
    void handle_init_quest_s2c(object obj)
    {
        msg_class.init_quest_s2c.Data data = (msg_class.init_quest_s2c.Data)obj;

        All_TaskDict.Clear();

        dailyTasks.Clear();

        // finish now refers to the message's own list object, so later additions to finish go into
        // that list.
        this.finish = data.finish_ids;

        foreach (msg_class.qdata current in data.accept_quest)
        {
            // Dictionary.Add throws on a repeated key, so quest ids within accept_quest must be
            // unique. The same qdata object is stored here and, for daily quests, in dailyTasks.
            this.All_TaskDict.Add((long)current.questid, current);
            Protoquest protoquest = ioo.protoManager.Protoquest_Task.get(current.questid);
            // Only daily quests go further. The special one sets the summary count and state, and
            // every other daily quest goes into dailyTasks.
            if (protoquest.tag == 1 && protoquest.taskmark == 0)
            {
                if(protoquest.special == 1)
                {
                    Protocondition_data data_ = ioo.protoManager.Protocondition_Term.get(protoquest.condition);
                    AllDailyCount = data_.finish_value;
                    totalDailyTaskState = current.state;
                }
                else
                    dailyTasks.Add(current);
            }
         }
        tasksSort(ref dailyTasks);
    }

    void hanle_update_quest_s2c(object obj)
    {
        msg_class.update_quest_s2c.Data data = (msg_class.update_quest_s2c.Data)obj;
        Protoquest protoquest = ioo.protoManager.Protoquest_Task.get(data.quest.questid);

        // The summary quest's state is copied into totalDailyTaskState before the general update
        // below.
        if (protoquest.tag == 1 && protoquest.taskmark == 0 && protoquest.special == 1)
        {
            totalDailyTaskState = data.quest.state;
        }
        // Entries that came from the init message are the same objects held in All_TaskDict, so
        // this state change is also seen through the dictionary.
        for (int i = 0; i < dailyTasks.Count; i++)
        {
            if (dailyTasks[i].questid.Equals(data.quest.questid))
            {
                dailyTasks[i].state = data.quest.state;
            }
        }
        // 遍历哈希表，若存在，更新任务状态；否则，添加任务
        if (this.All_TaskDict.ContainsKey((long)data.quest.questid))
        {
            // Scans for the matching key. Only fields of the stored value change, not the
            // dictionary itself, so changing them during enumeration is allowed.
            foreach (KeyValuePair<long, msg_class.qdata> current in this.All_TaskDict)
            {
                if (current.Key == data.quest.questid)
                {//更新任务
                    current.Value.state = data.quest.state;
                    current.Value.parms = data.quest.parms;//刷新领取奖励按钮的数字
                    // States 4 and 3 refresh the matching item in the Lua task panel when it is
                    // open. State 3 also adds the id to finish once, which stops AwardLingquCount
                    // from counting it.
                    if (data.quest.state == 4)
                    {
                        bool state = Singleton<UIManager>.instance.getUIPanelState("PanelTask");
                        if (state)
                        {
                            LuaManager._instance.CallMethodLua("RefreshItem", "PanelTask", new object[]
                                                            {
                                                                data.quest.questid,
                                                                data.quest.state
                                                            });
                        }
                    }
                    else if (data.quest.state == 3)
                    {
                        if(!finish.Contains(data.quest.questid))
                        {
                            finish.Add(data.quest.questid);
                        }
                        bool state = Singleton<UIManager>.instance.getUIPanelState("PanelTask");
                        if (state)
                        {
                            LuaManager._instance.CallMethodLua("RefreshItem", "PanelTask", new object[]
                                                            {
                                                                data.quest.questid,
                                                                data.quest.state
                                                            });
                        }
                    }
                    else if (data.quest.state == 1)
                    {
                        current.Value.state = data.quest.state;
                        current.Value.parms = data.quest.parms;//刷新领取奖励按钮的数字
                    }                    
					
                }
            }

        }
        else
        {
            //添加任务
            All_TaskDict.Add((long)data.quest.questid, data.quest);

        }
        // Whether the quest was updated or added, the main panel's Lua MynewFont runs when
        // panelMain is open.
        if (Singleton<UIManager>.instance.getUIPanelState("panelMain"))
        {
            LuaManager._instance.CallMethodLua("MynewFont", "panelMain");
        }
    }

    void handle_get_quest_reward_s2c(object obj)
    {
        // Reward reply: removes the waiting panel, then re-runs the task panel's Lua MynowingTag
        // if that panel is open.
        ioo.uiManager.DestroyUIPanel("panelWaiting");
        if (Singleton<UIManager>.instance.getUIPanelState("PanelTask"))
        {
            LuaManager._instance.CallMethodLua("MynowingTag", "PanelTask");
        }
    }

    void handle_Add_mail_s2c(object obj)
    {
        msg_class.add_quest_s2c.Data data = (msg_class.add_quest_s2c.Data)obj;
        // AddTask keeps the message's list object itself. data.quests[0] is passed to the newbie
        // guide, so the list must hold at least one quest.
        AddTask = data.quests;
        LuaManager._instance.CallMethodLua("SetLogGuideType", "panelNewbieGuide", data.quests[0]);
		for (int i = 0; i < data.quests.Count; i++)
	    {

			// 任务不存在，添加任务
			if (!this.All_TaskDict.ContainsKey((long)data.quests[i].questid))
	        {
				// New ids are inserted as-is. Known ids keep their existing object and only take
				// the new state and parms, so other holders of that object, such as dailyTasks,
				// see the change.
				this.All_TaskDict.Add((long)data.quests[i].questid, data.quests[i]);
                
	        }
			else if (this.All_TaskDict.ContainsKey((long)data.quests[i].questid))
			{
				// 更新任务状态
                All_TaskDict[data.quests[i].questid].state = data.quests[i].state;
                All_TaskDict[data.quests[i].questid].parms = data.quests[i].parms;

            }
		}
        if (Singleton<UIManager>.instance.getUIPanelState("PanelTask"))
        {
            LuaManager._instance.CallMethodLua("MynowingTag", "PanelTask");
        }
    }

    public List<msg_class.qdata> _quests()
    {
        return this.quests;
    }

    /// <summary>
    /// Returns every quest id key from the Protoquest table. The dictionary created on this line is
    /// replaced at once by the table's own dictionary.
    /// </summary>
    public List<int> AllTask()
    {
        Dictionary<int,Protoquest> Daily_TaskDict = new Dictionary<int, Protoquest>();
        Daily_TaskDict=ioo.protoManager.Protoquest_Task.get();//任务

        List<int> da = new List<int>();
        foreach (var current in Daily_TaskDict)
        {
                if (!da.Contains(current.Key))
                {
                    da.Add(current.Key);
                }
            
        }
        return da;

    }

    /// <summary>
    /// Clears dailyTaskList and returns that same list instance, so the caller receives it empty.
    /// </summary>
    public List<PersonComparer> GetDailyTask()
    {
        dailyTaskList.Clear();
        return dailyTaskList;
    }

    /// <summary>
    /// Counts claimable quests: state 2 and not in finish. Example: states 2, 2 and 3, with one of
    /// the state-2 ids already in finish, gives 1.
    /// </summary>
    public int AwardLingquCount()
    {
        int lingqu = 0;
        foreach(KeyValuePair<long, msg_class.qdata> current in All_TaskDict)
        {
            if (!finish.Contains((int)current.Value.questid) && current.Value.state == 2)
            {
				lingqu ++;
            }
        }
        return lingqu;        
    }
    /// <summary>
    /// Bubble sort by questid, ascending and in place. Example: ids 30,10,20 become 10,30,20 and
    /// then 10,20,30 during the first pass, and the second pass swaps nothing.
    /// </summary>
    public void tasksSort(ref List<msg_class.qdata> dataList)
    {
        for (int i = 0; i < dataList.Count - 1; i++)
        {
            for (int j = 0; j < dataList.Count - 1 - i; j++)
            {
                if (dataList[j].questid > dataList[j + 1].questid)
                {
                    msg_class.qdata l = dataList[j];
                    dataList[j] = dataList[j + 1];
                    dataList[j + 1] = l;
                }
            }
        }
    }
    public void reset()
    {
    }
}
