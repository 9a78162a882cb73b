//这是所有排行榜的管理类(每个排行榜自己存储自己的对象类型)
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the client-side copies of the leaderboards the server sends. Each handler registered in
/// _init_register_msg unpacks one message type into the dictionaries below, and the public getters
/// read them back for panels and Lua. Update pushes from the server mostly mark cached rank numbers
/// as stale by setting them to 0 or -1, without fetching new rows.
/// </summary>
public class RankManager : Singleton<RankManager>, IManagerBase
{
    /// <summary>
    /// Caches one chapter's instance ranks in dicInfo under a "{chapterid,chaptertype}" key.
    /// bSandMsg becomes true once a get_whole_instance_s2c reply has filled the list.
    /// </summary>
    private class Rankinfo
    {
        public bool bSandMsg = false;
        public List<Rank> list = new List<Rank>();
    }
    //章节排行榜数据和副本排行榜数据
    public class ALLRankInfo
    {
        /// <summary>
        /// Taken from the server reply. Update handlers overwrite it with 0 (Chapt_Rank,
        /// Passand_chapt) or -1 (Special_Rank, Ip_Rank), and the matching getters return the same
        /// values for a key that was never stored.
        /// </summary>
        public int ranknum = 0;            //自己的排名
        public int inistanceid = 0;
        public int Typen = 0;
        public uint charptype = 5;
        public List<msg_class.rank> rank = new List<msg_class.rank>();
    }
    //服务器保存的前100名数据
    public Dictionary<int, ALLRankInfo> Rank_Info = new Dictionary<int, ALLRankInfo>();                   //在线章节 --> 资质特权
    /// <summary>
    /// Filled by rank type 2 replies and keyed by instanceid.
    /// </summary>
    public Dictionary<int, ALLRankInfo> Passand_chapt = new Dictionary<int, ALLRankInfo>();               //通关章节 --> 普通特权
    /// <summary>
    /// Filled by rank type 1 replies and keyed by the rank type itself, so it holds at most one
    /// entry, under key 1.
    /// </summary>
    public Dictionary<int, ALLRankInfo> Battle_chapt = new Dictionary<int, ALLRankInfo>();                //战斗力 --> 尊贵特权
    /// <summary>
    /// Filled by rank type 3 replies and keyed by instanceid.
    /// </summary>
    public Dictionary<int, ALLRankInfo> Chapt_Rank = new Dictionary<int, ALLRankInfo>();                  //在线副本
    /// <summary>
    /// Filled by rank type 5 replies and keyed by instanceid.
    /// </summary>
    public Dictionary<int, ALLRankInfo> Special_Rank = new Dictionary<int, ALLRankInfo>();                   //特权包
    /// <summary>
    /// Filled by rank type 6 replies and keyed by instanceid, which
    /// Handle_update_actchapt_ranknum_s2c matches against an activity id.
    /// </summary>
    public Dictionary<int, ALLRankInfo> Ip_Rank = new Dictionary<int, ALLRankInfo>();                   //限时专属
    /// <summary>
    /// Filled by rank type 7 replies and keyed by instanceid.
    /// </summary>
    public Dictionary<int, ALLRankInfo> BigR_Rank = new Dictionary<int, ALLRankInfo>();
    //玩家的排名信息
    public bool rankNumber = true;
    /// <summary>
    /// Maps chapter type to rank number. It is written by Rank_Seniority and also by type 4 push
    /// updates, so it follows the latest push.
    /// </summary>
    private Dictionary<int, int> Score_num = new Dictionary<int,int>();                                   //设置特权得到排名
    /// <summary>
    /// Written only by Rank_Seniority, so it keeps the rank from the last full type 4 reply even
    /// after pushes change Score_num.
    /// </summary>
    private Dictionary<int, int> Rank_Score_num = new Dictionary<int, int>();                             //设置特权的排名，不改变

    public int GAIBianBattleRank;
    /// <summary>
    /// Set both by full type 1 replies and by update_role_ranknum_s2c, whereas GAIBianBattleRank
    /// changes only on full replies.
    /// </summary>
    public int BattleRank = 0;
    /// <summary>
    /// Compared with the rank type in update_role_ranknum_s2c; the value 1 matches the battle
    /// branch of handle_get_rank_s2c.
    /// </summary>
    private readonly int battle = 1;
    private readonly int riskAllscloe = 2;
    private readonly int AlmarRanknum = 6;
    /// <summary>
    /// Filled from init_role_rankno_s2c as key to integer value and read through Player_RankNumber.
    /// </summary>
    private Dictionary<int, int> MyRankNum = new Dictionary<int, int>();
    public int newranknum;
    public int ranktype;
    public uint instanceid;
    public List<msg_class.kv> rankno = new List<msg_class.kv>();

    public Dictionary<int, int> rankperiods = new Dictionary<int, int>();
    public Dictionary<int, int> chaptperiods = new Dictionary<int, int>();

    /// <summary>
    /// Keyed by the string built in hand_get_whole_instance_s2c; SendRankInfo and MyLoacelInfo must
    /// be given the same format.
    /// </summary>
    private Dictionary<string, Rankinfo> dicInfo = new Dictionary<string, Rankinfo>();

    /// <summary>
    /// Each get_whole_chapter_s2c reply of the matching chapter type replaces the whole list
    /// object. A reference a caller got from the property earlier keeps pointing at the old list.
    /// </summary>
    List<msg_class.chapterrank> allChapterMaxScore_Ordinary = new List<msg_class.chapterrank>();
    List<msg_class.chapterrank> allChapterMaxScore_Hero = new List<msg_class.chapterrank>();
    public const string LUA_ON_RETURN_MESSAGE_LEVEL = "LUA_ON_RETURN_MESSAGE_LEVEL";
    public const string LUA_ON_RETURN_MESSAGE_CHAPTER = "LUA_ON_RETURN_MESSAGE_CHAPTER";
    bool isFrist = true;
    const string _LUA_CLEAR_ACTIVITY_RANK = "Lua_ClearActivityRank";

    /// <summary>
    /// Compared with chaptertype in chapter replies to choose between the ordinary and hero lists.
    /// </summary>
    [HideInInspector]
    public byte ordinaryChapterType = 1;
    [HideInInspector]
    public byte heroChapterType = 2;


    /// <summary>
    /// Returns true only after a reply for this key has been stored. Use it as the guard before
    /// MyLoacelInfo.
    /// </summary>
    public bool SendRankInfo(string key)
    {
        if (dicInfo.ContainsKey(key))
        {
            return dicInfo[key].bSandMsg;
        }
        return false;
    }
    /// <summary>
    /// Does no key check, so a key that no reply has filled throws KeyNotFoundException. The list
    /// is already sorted by instance id when it is stored.
    /// </summary>
    public List<Rank> MyLoacelInfo(string key)
    {
        return dicInfo[key].list;
    }


    public List<msg_class.chapterrank> AllChapterMaxScore_Ordinary
    {
        get
        {
            return allChapterMaxScore_Ordinary;
        }
    }

    public List<msg_class.chapterrank> AllChapterMaxScore_Hero
    {
        get
        {
            return allChapterMaxScore_Hero;
        }
    }


    /// <summary>
    /// Points the Singleton base's _instance at this component as soon as Unity wakes it.
    /// </summary>
    private void Awake()
    {
        _instance = this;
    }
    /// <summary>
    /// Registers the listeners first. The two Lua events are registered only when the Lua manager
    /// exists, and the chapter and level handlers later fetch these events by name.
    /// </summary>
    private void Start()
    {
        _init_register_msg();
        if (ioo.LuaNanager != null)
        {
            ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_ON_RETURN_MESSAGE_LEVEL);
            ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_ON_RETURN_MESSAGE_CHAPTER);
        }

    }

    private void OnDestroy()
    {
    }
    /// <summary>
    /// Binds each server-to-client message id to one handler of this class.
    /// </summary>
    private void _init_register_msg()
    {
        Singleton<MessageManager>.instance.RegisterListener(msg_class.init_role_rankno_s2c.MSGID, handle_init_role_rankno_s2c);
        //添加键值对 add dic     
        Singleton<MessageManager>.instance.RegisterListener(msg_class.get_rank_s2c.MSGID, handle_get_rank_s2c);
        //获取各项的信息
        Singleton<MessageManager>.instance.RegisterListener(msg_class.get_whole_instance_s2c.MSGID, hand_get_whole_instance_s2c);
        //获取所有章节的排行信息
        Singleton<MessageManager>.instance.RegisterListener(msg_class.get_whole_chapter_s2c.MSGID, hand_get_whole_chapter_s2c);

        Singleton<MessageManager>.instance.RegisterListener(msg_class.update_role_ranknum_s2c.MSGID, ALLRankNum_role_ranknum_s2c);

        Singleton<MessageManager>.instance.RegisterListener(msg_class.update_instance_ranknum_s2c.MSGID, Handle_update_instance_ranknum_s2c);

        Singleton<MessageManager>.instance.RegisterListener(msg_class.update_chapter_ranknum_s2c.MSGID, Handle_update_chapter_ranknum_s2c);

        Singleton<MessageManager>.instance.RegisterListener(msg_class.update_one_instance_ranknum_s2c.MSGID, Handle_update_one_instance_ranknum_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.update_actchapt_ranknum_s2c.MSGID, Handle_update_actchapt_ranknum_s2c);
    }


    #region 响应 请求
    /// <summary>
    /// Only rank type 6 is acted on. Each Ip_Rank entry whose stored id equals actid gets ranknum
    /// -1, the same value Ip_Nomber returns for an unknown key. Entries stored by
    /// handle_get_rank_s2c use instanceid as both key and inistanceid, so this marks that one
    /// activity's board.
    /// </summary>
    private void Handle_update_actchapt_ranknum_s2c(object data)
    {
        msg_class.update_actchapt_ranknum_s2c.Data castData = data as msg_class.update_actchapt_ranknum_s2c.Data;
        if (castData != null && castData.ranktype == 6)
        {
            foreach (KeyValuePair<int, ALLRankInfo> kvp in Ip_Rank)
            {
                if (kvp.Value.inistanceid == castData.actid)
                {
                    kvp.Value.ranknum = -1;
                }
            }
        }
    }

    /// <summary>
    /// rankNumber works as a one-shot gate. When true, one request goes out; the reply sets it
    /// false; only update_chapter_ranknum_s2c sets it true again. Returns false when nothing was
    /// sent. Only the ordinary chapter type is requested here.
    /// </summary>
    public bool Get_whole_chapterByServer()
    {
        if (!rankNumber)
            return false;
        //发送请求
        msg_class.get_whole_chapter_c2s.Data data = new msg_class.get_whole_chapter_c2s.Data();
        data.chaptertype = ordinaryChapterType;
        ioo.networkManager.Send(data.msgid, data);
        isFrist = false;
        return true;
    }

    private void hand_get_whole_chapter_s2c(object data)
    {
        msg_class.get_whole_chapter_s2c.Data castedData = data as msg_class.get_whole_chapter_s2c.Data;

        // The reply's chaptertype chooses the list to replace. A type matching neither leaves both
        // lists unchanged but still closes the gate and fires the Lua event.
        if (castedData.chaptertype == ordinaryChapterType)
        {
            allChapterMaxScore_Ordinary = castedData.chaptlist;
        }
        else if (castedData.chaptertype == heroChapterType)
        {
            allChapterMaxScore_Hero = castedData.chaptlist;
        }
        // Blocks further requests from Get_whole_chapterByServer until the server reports a
        // chapter rank change.
        rankNumber = false;
        ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_ON_RETURN_MESSAGE_CHAPTER).CallLuaFunc();

        // The reply invalidates the cached chapter and pass-chapter rank numbers by setting them
        // to 0, which Chapting_Nomber and Passing_Nomber also return for unknown keys.
        foreach (KeyValuePair<int, ALLRankInfo> rank in Chapt_Rank)
        {
            rank.Value.ranknum = 0;
        }
        foreach (KeyValuePair<int, ALLRankInfo> rank in Passand_chapt)
        {
            rank.Value.ranknum = 0;
        }
    }

    private void Handle_update_chapter_ranknum_s2c(object data)
    {
        msg_class.update_chapter_ranknum_s2c.Data castedData = data as msg_class.update_chapter_ranknum_s2c.Data;

        // The message content is never read; its arrival alone reopens the request gate and zeroes
        // the cached chapter ranks.
        rankNumber = true; //重新更新章节排行榜
        foreach (KeyValuePair<int, ALLRankInfo> rank in Chapt_Rank)
        {
            rank.Value.ranknum = 0;
        }
    }

    /// <summary>
    /// Beyond the null check, the message content is not used. Pass-chapter ranks drop to 0 and
    /// exclusive (type 5) ranks drop to -1.
    /// </summary>
    private void Handle_update_instance_ranknum_s2c(object obj)
    {
        msg_class.update_instance_ranknum_s2c.Data data = obj as msg_class.update_instance_ranknum_s2c.Data;
        if (data == null)
            return;
        foreach (KeyValuePair<int, ALLRankInfo> rank in Passand_chapt)
        {
            rank.Value.ranknum = 0;
        }
        foreach (KeyValuePair<int, ALLRankInfo> rank in Special_Rank)
        {
            rank.Value.ranknum = -1;
        }
    }
        
    /// <summary>
    /// Only rank type 1 is applied. GAIBianBattleRank keeps the value from the last full type 1
    /// reply.
    /// </summary>
    private void ALLRankNum_role_ranknum_s2c(object obj)
    {
        msg_class.update_role_ranknum_s2c.Data data = obj as msg_class.update_role_ranknum_s2c.Data;

        //设置战斗力的排名
        if (data.ranktype == battle)
        {
            BattleRank = data.ranknum;
        }
    }

    /// <summary>
    /// Applies only rank type 4, only into Score_num, keyed by charpttype. Rank_Score_num stays
    /// unchanged, so RankNomber keeps the earlier rank while Player_RankNum returns the pushed one.
    /// </summary>
    private void Handle_update_one_instance_ranknum_s2c(object obj)
    {
        msg_class.update_one_instance_ranknum_s2c.Data data = obj as msg_class.update_one_instance_ranknum_s2c.Data;
        if (data.ranktype == 4)
        {
            if (Score_num.ContainsKey((int)data.charpttype))
            {
                Score_num[(int)data.charpttype] = (int)data.ranknum;
            }
            else
            {
                Score_num.Add((int)data.charpttype, (int)data.ranknum);
            }
        }
    }
    //这一部分是我自己的信息
    void handle_init_role_rankno_s2c(object obj)
    {
        msg_class.init_role_rankno_s2c.Data m_Data = obj as msg_class.init_role_rankno_s2c.Data;
        if (m_Data == null)
            return;

        // Adds or overwrites one key at a time. A key repeated within one message keeps its last
        // value, and keys absent from the message keep their old values.
        for (int i = 0; i < m_Data.rankno.Count; i++)
        {
            msg_class.kv m_rank = m_Data.rankno[i];
            if (!MyRankNum.ContainsKey((int)m_Data.rankno[i].key))
            {
                MyRankNum.Add((int)m_Data.rankno[i].key, m_Data.rankno[i]._value_int);
            }
            else
            {
                MyRankNum[(int)m_Data.rankno[i].key] = m_Data.rankno[i]._value_int;
            }
        }

    }

    /// <summary>
    /// Returns 0 for a key the init message never sent.
    /// </summary>
    public int Player_RankNumber(int key)
    {
        if (MyRankNum.ContainsKey(key))
        {
            return MyRankNum[key];
        }
        return 0;
    }
    //这一部分是我的信息
    public int RankNomber(int key)
    {
        if (Rank_Score_num.ContainsKey(key))
        {
            return Rank_Score_num[key];
        }
        return 0;
    }
    /// <summary>
    /// Unlike RankNomber, which returns 0 for an unknown chapter type, this getter treats a missing
    /// entry as rank 1.
    /// </summary>
    public int Player_RankNum(int key)
    {
        if (Score_num.ContainsKey(key))
        {
            return Score_num[key];
        }
        else
        {
            //默认我的排名为1
            return 1;
        }

    }
    /// <summary>
    /// 我的章节里面总共的情况
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public int Chapting_Nomber(int key)
    {
        if (Chapt_Rank.ContainsKey(key))
        {
            return Chapt_Rank[key].ranknum;
        }
        else
        {
            return 0;
        }
    }
    public int Passing_Nomber(int key)
    {
        if (Passand_chapt.ContainsKey(key))
        {
            return Passand_chapt[key].ranknum;
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// Returns -1 when nothing is cached, the same value update handlers use to mark an entry
    /// stale.
    /// </summary>
    public int Special_Nomber(int key)
    {
        if (Special_Rank.ContainsKey(key))
        {
            return Special_Rank[key].ranknum;
        }
        else
        {
            return -1;
        }
    }
    public int Ip_Nomber(int key)
    {
        if (Ip_Rank.ContainsKey(key))
        {
            return Ip_Rank[key].ranknum;
        }
        else
        {
            return -1;
        }
    }
    public int BigR_Nomber(int key)
    {
        if (BigR_Rank.ContainsKey(key))
        {
            return BigR_Rank[key].ranknum;
        }
        else
        {
            return -1;
        }
    }
    /// <summary>
    /// Handles every full leaderboard reply; ranktype picks the dictionary. With rows present, the
    /// entry is replaced and any open rankings panel is refreshed. With no rows, the code instead
    /// handles the waiting panel, the "no rank" message box and placeholder entries.
    /// </summary>
    void handle_get_rank_s2c(object obj)
    {
        msg_class.get_rank_s2c.Data m_Data = obj as msg_class.get_rank_s2c.Data;

        if (m_Data == null)
            return;
        if (m_Data.ranks.Count > 0)
        {
            // Built once and shared by whichever branch below stores it. The rows are the reply's
            // own list object.
            ALLRankInfo info = new ALLRankInfo();
            info.inistanceid = (int)m_Data.instanceid;
            info.ranknum = (int)m_Data.ranknum;
            info.Typen = m_Data.ranktype;
            info.rank = m_Data.ranks;
            info.charptype = m_Data.charptype;
            // Example: a type 2 reply with instanceid 305 replaces Passand_chapt[305] whether or
            // not it existed before.
            if (m_Data.ranktype == 2)
            {
                if (!Passand_chapt.ContainsKey((int)m_Data.instanceid))
                {
                    Passand_chapt.Add((int)m_Data.instanceid, info);
                }
                else
                {
                    Passand_chapt[(int)m_Data.instanceid] = info;
                }
            }
            else if (m_Data.ranktype == 3)
            {
                if (!Chapt_Rank.ContainsKey((int)m_Data.instanceid))
                {
                    Chapt_Rank.Add((int)m_Data.instanceid, info);
                }
                else
                {
                    Chapt_Rank[(int)m_Data.instanceid] = info;
                }
            }
            else if (m_Data.ranktype == 4)
            {
                // Type 4 is keyed by charptype. Rank_Seniority also copies ranknum into Score_num
                // and Rank_Score_num.
                if (!Rank_Info.ContainsKey((int)m_Data.charptype))
                {
                    Rank_Info.Add((int)m_Data.charptype, info);
                    Rank_Seniority((int)m_Data.charptype, (int)m_Data.ranknum);
                }
                else
                {
                    Rank_Info[(int)m_Data.charptype] = info;
                    Rank_Seniority((int)m_Data.charptype, (int)m_Data.ranknum);
                }
            }
            else if (m_Data.ranktype == 1)
            {
                // The key is ranktype, which is always 1 in this branch, so Battle_chapt[1] is
                // replaced by each battle reply.
                if (!Battle_chapt.ContainsKey((int)m_Data.ranktype))
                {
                    Battle_chapt.Add((int)m_Data.ranktype, info);
                    if (m_Data.ranktype == 1)    //战斗力排名
                    {
                        GAIBianBattleRank = (int)m_Data.ranknum;
                        BattleRank = (int)m_Data.ranknum;
                    }
                }
                else
                {
                    Battle_chapt[(int)m_Data.ranktype] = info;
                    if (m_Data.ranktype == 1)    //战斗力排名
                    {
                        GAIBianBattleRank = (int)m_Data.ranknum;
                        BattleRank = (int)m_Data.ranknum;
                    }
                }
            }
            else if (m_Data.ranktype == 5)  //专属玩法排行
            {
                if (!Special_Rank.ContainsKey((int)m_Data.instanceid))
                {
                    Special_Rank.Add((int)m_Data.instanceid, info);
                }
                else
                {
                    Special_Rank[(int)m_Data.instanceid] = info;
                }
                // Types 5, 6 and 7 also close the waiting panel if it is open and fire the Lua
                // clear-activity event after storing.
                if (ioo.uiManager.getUIPanelState("panelWaiting"))
		        {
		            ioo.uiManager.DestroyUIPanel("panelWaiting");
		        }

                ioo.LuaNanager.LuaEventSystem.GetEvent(_LUA_CLEAR_ACTIVITY_RANK).CallLuaFunc();
            }
            else if (m_Data.ranktype == 6)  //IP限时专属排行
            {
                if (!Ip_Rank.ContainsKey((int)m_Data.instanceid))
                {
                    Ip_Rank.Add((int)m_Data.instanceid, info);
                }
                else
                {
                    Ip_Rank[(int)m_Data.instanceid] = info;
                }
                if (ioo.uiManager.getUIPanelState("panelWaiting"))
                {
                    ioo.uiManager.DestroyUIPanel("panelWaiting");
                }
                ioo.LuaNanager.LuaEventSystem.GetEvent(_LUA_CLEAR_ACTIVITY_RANK).CallLuaFunc();
            }
            else if (m_Data.ranktype == 7)  //大R排行
            {
                if (!BigR_Rank.ContainsKey((int)m_Data.instanceid))
                {
                    BigR_Rank.Add((int)m_Data.instanceid, info);
                }
                else
                {
                    BigR_Rank[(int)m_Data.instanceid] = info;
                }
                if (ioo.uiManager.getUIPanelState("panelWaiting"))
                {
                    ioo.uiManager.DestroyUIPanel("panelWaiting");
                }
                ioo.LuaNanager.LuaEventSystem.GetEvent(_LUA_CLEAR_ACTIVITY_RANK).CallLuaFunc();
            }

            //更新排行榜中的信息
            if (ioo.uiManager.getUIPanelState("PanelSeniority"))
            {
                // Passes rank type, chapter type and instance id to the open panel; these are the
                // values it needs to find the entry just stored.
                LuaManager._instance.CallMethodLua("ReturnRankInfo", "PanelSeniority", new object[]{
                        m_Data.ranktype,
                        m_Data.charptype,
                        m_Data.instanceid});
            }
        }
        else
        {
            // An empty reply closes the waiting panel without the open-state check used on the
            // non-empty path.
            ioo.uiManager.DestroyUIPanel("panelWaiting");
            if (m_Data.ranktype == 2 || m_Data.ranktype == 3 || m_Data.ranktype == 4)
            {
                // Type 4 still records the rank number even when no rows came back.
                if (m_Data.ranktype == 4)
                {
                    Rank_Seniority((int)m_Data.charptype, (int)m_Data.ranknum);
                }
                // The panel closes and a message box opens only when the player has rank 0 and the
                // list is empty. Chapter types pass 81 here and the battle type passes 82.
                if (m_Data.ranknum == 0 && m_Data.ranks.Count <= 0)
                {
                    ioo.uiManager.DestroyUIPanel("PanelSeniority");
                    LuaManager._instance.CallMethodLua("SetData", "panelMessageBox", new object[]{
                        81
                    });
                    ioo.uiManager.showUIPanel("panelMessageBox", 5, 11);
                }
            }
            else if (m_Data.ranktype == 1)
            {
                if (m_Data.ranknum == 0 && m_Data.ranks.Count <= 0)
                {
                    ioo.uiManager.DestroyUIPanel("PanelSeniority");
                    LuaManager._instance.CallMethodLua("SetData", "panelMessageBox", new object[]{
                        82
                    });
                    ioo.uiManager.showUIPanel("panelMessageBox", 5, 11);
                }
            }
            else if (m_Data.ranktype == 5)
            {
                // For types 5, 6 and 7, an entry is created only if none exists, so an earlier
                // non-empty board for the same id is not replaced by an empty one. This path sends
                // no panel refresh and no Lua event.
                ALLRankInfo info = new ALLRankInfo();
                info.inistanceid = (int)m_Data.instanceid;
                info.ranknum = (int)m_Data.ranknum;
                info.Typen = m_Data.ranktype;
                info.rank = m_Data.ranks;
                info.charptype = m_Data.charptype;
                if (!Special_Rank.ContainsKey((int)m_Data.instanceid))
                {
                    Special_Rank.Add((int)m_Data.instanceid, info);
                }
            }
            else if (m_Data.ranktype == 6)  //IP限时专属排行
            {
                ALLRankInfo info = new ALLRankInfo();
                info.inistanceid = (int)m_Data.instanceid;
                info.ranknum = (int)m_Data.ranknum;
                info.Typen = m_Data.ranktype;
                info.rank = m_Data.ranks;
                info.charptype = m_Data.charptype;
                if (!Ip_Rank.ContainsKey((int)m_Data.instanceid))
                {
                    Ip_Rank.Add((int)m_Data.instanceid, info);
                }
            }
            else if (m_Data.ranktype == 7)  //大R排行
            {
                ALLRankInfo info = new ALLRankInfo();
                info.inistanceid = (int)m_Data.instanceid;
                info.ranknum = (int)m_Data.ranknum;
                info.Typen = m_Data.ranktype;
                info.rank = m_Data.ranks;
                info.charptype = m_Data.charptype;
                if (!BigR_Rank.ContainsKey((int)m_Data.instanceid))
                {
                    BigR_Rank.Add((int)m_Data.instanceid, info);
                }
            }
        }

    }


    /// <summary>
    /// Although the parameter is named ranktype, both callers pass the chapter type. It writes the
    /// same value into both maps, so they are equal right after a full type 4 reply.
    /// </summary>
    void Rank_Seniority(int ranktype, int ranknum)
    {
        if (Score_num.ContainsKey(ranktype))
        {
            Score_num[ranktype] = ranknum;
        }
        else
        {
            Score_num.Add(ranktype, ranknum);
        }

        if (Rank_Score_num.ContainsKey(ranktype))
        {
            Rank_Score_num[ranktype] = ranknum;
        }
        else
        {
            Rank_Score_num.Add(ranktype, ranknum);
        }

    }
    /// <summary>
    /// Rebuilds one chapter's instance ranks from scratch, stores them, sorts them, then notifies
    /// the panel and Lua.
    /// </summary>
    void hand_get_whole_instance_s2c(object obj)
    {
        msg_class.get_whole_instance_s2c.Data m_Data = obj as msg_class.get_whole_instance_s2c.Data;
        if (m_Data == null)
            return;

        // Example: chapterid 12 and chaptertype 2 give the key "{12,2}".
        string str = "{" + m_Data.chapterid + "," + m_Data.chaptertype + "}";
        Rankinfo cur = new Rankinfo();
        // Marked as received before storing, so SendRankInfo returns true for this key from now
        // on.
        cur.bSandMsg = true;
        for (int i = 0; i < m_Data.instlist.Count; i++)
        {
            Rank rank = new Rank();
            rank.a = m_Data.instlist[i];
            cur.list.Add(rank);
        }
        // A repeated reply replaces the whole Rankinfo, so no rows from an earlier reply remain.
        if (!dicInfo.ContainsKey(str))
        {
            dicInfo.Add(str, cur);
        }
        else
        {
            dicInfo[str] = cur;
        }
        // Sorting after storing still affects the stored list, because cur is the same object.
        // Rows end up in ascending instance id order through Rank.CompareTo.
        cur.list.Sort();
        // The panel is refreshed only if it is open. The Lua level event fires every time.
        if (ioo.uiManager.getUIPanelState("PanelSeniority"))
        {
            LuaManager._instance.CallMethodLua("ChapteRankInfo", "PanelSeniority");
        }

        ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_ON_RETURN_MESSAGE_LEVEL).CallLuaFunc();
    }

    /// <summary>
    /// Scans the cached rows from the end for the current role's roleid and returns that row's
    /// rankno. Returns 0 when the id has no cached board or the role is not among its rows.
    /// </summary>
    public int Special_num(int passid)
    {
        if (Special_Rank.ContainsKey(passid))  //专属副本排名
        {
            for (int i = Special_Rank[passid].rank.Count - 1; i >= 0; i--)
            {
                if (ioo.rankmanager.Special_Rank[passid].rank[i].roleid == ioo.roleAttrManager.roleid)
                {
                    return ioo.rankmanager.Special_Rank[passid].rank[i].rankno;
                }
            }
        }
        return 0;
    }


    /// <summary>
    /// Same scan as Special_num over the limited-time board for this activity id, with 0 for no
    /// match.
    /// </summary>
    public int IP_num(int activityid)
    {
        if (Ip_Rank.ContainsKey(activityid))  //限时专属副本排名
        {
            for (int i = Ip_Rank[activityid].rank.Count - 1; i >= 0; i--)
            {
                if (ioo.rankmanager.Ip_Rank[activityid].rank[i].roleid == ioo.roleAttrManager.roleid)
                {
                    return ioo.rankmanager.Ip_Rank[activityid].rank[i].rankno;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Same scan as Special_num over the type 7 board, with 0 when the id or role is absent.
    /// </summary>
    public int BigR_num(int activityid)
    {
        if (BigR_Rank.ContainsKey(activityid))  //大R副本排名
        {
            for (int i = BigR_Rank[activityid].rank.Count - 1; i >= 0; i--)
            {
                if (ioo.rankmanager.BigR_Rank[activityid].rank[i].roleid == ioo.roleAttrManager.roleid)
                {
                    return ioo.rankmanager.BigR_Rank[activityid].rank[i].rankno;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Reads the level's stored score and casts it from uint to int. Returns 0 when the level
    /// manager has no info for passid.
    /// </summary>
    public int GetLever_Score(int passid)
    {
        if (ioo.gameLevelMgr.GetLevelInfo(passid) != null)
        {
            uint score = ioo.gameLevelMgr.GetLevelInfo(passid).score;
            return (int)score;
        }
        return 0;
    }
    #endregion


    /// <summary>
    /// Empty, so every cached board and rank map is kept.
    /// </summary>
    public void reset()
    {

    }
}
//这是实例的信息
public class Rank : IComparable<Rank>
{
    /// <summary>
    /// CompareTo reads a.instanceid, so a must be set before any sort; hand_get_whole_instance_s2c
    /// sets it for each row it creates.
    /// </summary>
    public msg_class.instancerank a = null;

    /// <summary>
    /// Orders rows by instanceid ascending. Equal ids compare as 0, and List.Sort is not stable, so
    /// such rows may end up in any order.
    /// </summary>
    public int CompareTo(Rank other)
    {
        if (this.a.instanceid > other.a.instanceid)
        {
            return 1;
        }
        else if (this.a.instanceid == other.a.instanceid)
        {
            return 0;
        }
        else
        {
            return -1;
        }
    }
}
