/*
 * Handles server notices, chat, marquee broadcasts, the block list, daily sign-in, VIP data, GM
 * mail and a stamina countdown for the client. Start registers the message handlers, the Lua
 * events and the message-box events. Each handler casts its payload, updates shared fields or
 * queues, and calls Lua functions on panels that are open. Broadcasts are built from a template by
 * Value_String and queued for the marquee or for instant-match notices. Fatal notices freeze the
 * game and open an OK box, and the confirm and cancel handlers quit the application for those ids.
 * Update drives the countdown that the timer message starts.
 */
using UnityEngine;
using msg_class;
using System;
using System.Collections.Generic;
using System.Linq;
using LuaInterface;

public class NoticeManager : Singleton<NoticeManager>, IManagerBase
{

    public int SignNum = 0;                                         //累计签到次数
    public int Lingqu = 0;                                          //是否领取 
    private int VipLever = 0;                                       //Vip等级
    private uint Chargegold = 0;                                    //充值 
    private uint start_time = 0;                                    //有效时间

    public int Broad_Type = 0;                                      //广播聊天类型
    public ushort Broad_id = 0;                                     //内容id
    public ushort Broad_num = 0;                                    //数量
    public string clore = "";                                       //颜色
    /// <summary>
    /// Holds the effect list from the VIP init message; reset clears it.
    /// </summary>
    private List<vipeffectinfo> effectlist = new List<vipeffectinfo>();
    /// <summary>
    /// Keeps the key/value pairs of the last broadcast; each is fed to Value_String to fill the
    /// template.
    /// </summary>
    private List<kv> datas = new List<kv>();
    public Queue<string> MyCont = new Queue<string>();              //跑马灯内容
    public Queue<string> instancyGame = new Queue<string>();        //即时比赛通知内容
    public Queue<string> ServeRest = new Queue<string>();           //GM内容
    /// <summary>
    /// Player chat messages (type 3) are kept here and world chat (type 2) in Warld_Rexord, each
    /// added only if the list does not already contain the message.
    /// </summary>
    public List<chat_s2c.Data> Chat_Rexord = new List<chat_s2c.Data>();        //记录玩家聊天内容
    public List<chat_s2c.Data> Warld_Rexord = new List<chat_s2c.Data>();       //记录世界聊天内容

    public List<long> ShieldId = new List<long>();                  //屏蔽玩家ID
    public List<string> Shieldnames = new List<string>();           //屏蔽玩家名字
    public List<GMinfo> GMChannel = new List<GMinfo>();             //GM频道内容
    /// <summary>
    /// Counts player chat messages received while the chat room is not on the player tab; it is
    /// reset to 0 when the room is open on that tab.
    /// </summary>
    public int Mark = 0;                                            //聊天标记
    #region 玩家体力结束倒计时相关
    /// <summary>
    /// Names of the Lua events raised on each countdown tick and when the countdown reaches zero.
    /// </summary>
    public const string LUA_EVENT_ONUPDATETIME = "LUA_EVENT_ONUPDATETIME";
    public const string LUA_EVENT_ONUPDATEPHYISCAL = "LUA_EVENT_ONUPDATEPHYISCAL";

    [HideInInspector]
    public bool StartCountTime = false;           //判定时间
    /// <summary>
    /// Collects Time.deltaTime until more than one second has passed.
    /// </summary>
    float _timeCounter = 0.0f;                    //每秒累积
    int minute;                       //红色按钮 玩家体力结束倒计时的分钟数
    int second;                       //红色按钮 玩家体力结束倒计时的秒钟数
    public int _minute
    {
        get { return minute; }
        set { minute = value; }
    }
    public int _second
    {
        get { return second; }
        set { second = value; }
    }
    const int _8HOUR_SECONDS = 8 * 60 * 60;

    [HideInInspector]
    public bool bOffLine = false;
    #endregion
    // Use this for initialization
    void Awake()
    {
        Singleton<NoticeManager>._instance = this;
    }

    void Start()
    {
        // Clears the broadcast display queue before any broadcast message can fill it again.
        Broadcast.showContent.Clear();
        _init_register_msg();
    }

    void Update()
    {
        countTime_Update();
    }

    void _init_register_msg()
    {
        // Each handler receives the decoded message as an object and casts it to the Data type of
        // the message class it is paired with.
        Singleton<MessageManager>.instance.RegisterListener(msg_class.notice_s2c.MSGID, handle_notice_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.notice_value_s2c.MSGID, handle_notice_value_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.set_black_name_s2c.MSGID, handle_set_black_name_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.init_chat_s2c.MSGID, handle_init_chat_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.chat_s2c.MSGID, handle_chat_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.get_name_s2c.MSGID, handle_get_name_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.init_daysign_s2c.MSGID, handle_init_daysign_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.sign_daysign_s2c.MSGID, handle_sign_daysign_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.broadcast_chat_s2c.MSGID, handle_broadcast_chat_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.init_vip_s2c.MSGID, handle_init_vip_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.role_physical_timer_s2c.MSGID, handle_role_physical_timer_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.gm_mail_s2c.MSGID, handle_gm_mail_s2c);

        // The two Lua events must be registered here before countTime_Update fetches them with
        // GetEvent.
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_EVENT_ONUPDATETIME);
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_EVENT_ONUPDATEPHYISCAL);

        // Message-box button events carry the MessageInfo that was shown, which
        // OnMessageBoxConfirm and OnMessageBoxCancel read to decide whether to quit.
        Singleton<EventSystemManager>.instance.RegesterEvent("OnMessageBoxConfirm", OnMessageBoxConfirm);
        Singleton<EventSystemManager>.instance.RegesterEvent("OnMessageBoxCancel", OnMessageBoxCancel);
    }

    /// <summary>
    /// 接收初始化签到
    /// </summary>
    /// <param name="data">注册返回的数据</param>
    private void handle_init_daysign_s2c(object data)
    {
        init_daysign_s2c.Data Data = (init_daysign_s2c.Data)data;
        // A null payload leaves the sign-in count and flag unchanged.
        if (Data == null)
        {
            return;
        }
        SignNum = Data.signtimes;
        Lingqu = Data.issign;
    }

    /// <summary>
    /// 签到接收
    /// </summary>
    /// <param name="data">签到返回的数据</param>
    private void handle_sign_daysign_s2c(object data)
    {
        sign_daysign_s2c.Data Data = (sign_daysign_s2c.Data)data;
        if (Data == null)
        {
            return;
        }
        SignNum = Data.signtimes;
        Lingqu = Data.issign;
        // The sign-in dot count on the main panel is refreshed only while that panel is open.
        if (ioo.uiManager.getUIPanelState("panelMain"))
        {
            LuaManager._instance.CallMethodLua("SignDotCount", "panelMain");
        }
    }

    /// <summary>
    /// 初始化VIP
    /// </summary>
    /// <param name="data">Vip信息</param>
    private void handle_init_vip_s2c(object data)
    {
        init_vip_s2c.Data Data = (init_vip_s2c.Data)data;
        // The VIP level is kept privately and read through VIPLever.
        VipLever = Data.viplevel;
        Chargegold = Data.chargegold;
        start_time = Data.start_time;
        effectlist = Data.effectlist;
    }

    /// <summary>
    /// 接受广播聊天类型
    /// </summary>
    /// <param name="data">广播信息</param>
    private void handle_broadcast_chat_s2c(object data)
    {
        broadcast_chat_s2c.Data Data = (broadcast_chat_s2c.Data)data;
        Broad_Type = Data.type;
        Broad_num = Data.num;
        Broad_id = Data.chatid;
        // The fields keep the last broadcast's values until the next broadcast or reset.
        datas = Data.datas;


        // Type 0 goes to the GM channel and the marquee; type 1 goes to the instant-match queue
        // and opens the system panel.
        if (Broad_Type == 0)
        {
            string Show_Text = null;
            // With chat id 0 there is no config template and the text comes only from the pairs.
            // With a non-zero id, the ProtoBroad charstr is the template and each pair replaces
            // one placeholder.
            if (Broad_id == 0)
            {
                for (int i = 0; i < datas.Count; i++)
                {
                    Show_Text = Value_String(Show_Text, datas[i].key, datas[i]);
                }
            }
            else
            {
                Show_Text = ioo.protoManager.ProtoBroad.get(Broad_id).charstr;
                for (int i = 0; i < datas.Count; i++)
                {
                    // The chat id is passed on so that Value_String can handle item text
                    // differently when it is 5.
                    Show_Text = Value_String(Show_Text, datas[i].key, datas[i], Broad_id);
                }
            }
            #region 频道广播赋值
            // A null text means the last Value_String call returned null, so nothing is added to
            // the channel or the marquee.
            if (Show_Text != null)
            {
                GMinfo Temp = new GMinfo();                                         //GM频道信息
                // The entry is stamped with the server time, not the device clock.
                Temp.Time_ = ioo.networkManager.GetServerTime();                    //时间
                Temp.Contion = Show_Text;                                           //内容
                if (!GMChannel.Contains(Temp))
                {
                    GMChannel.Add(Temp);
                }
                if (ioo.uiManager.getUIPanelState("panelchatroom"))
                {
                    LuaManager._instance.CallMethodLua("Refresh", "panelchatroom", Temp);
                }
                #endregion

                // Broad_num sets how many times the same text is queued. For example, num 3 makes
                // the marquee show it three times.
                for (int i = 0; i < Broad_num; i++)
                {
                    MyCont.Enqueue(Show_Text);
                }
                // Hands MyCont, which now holds the new entries, to the Broadcast display.
                Broadcast.showContent = MyCont;
            }
        }
        else if (Broad_Type == 1)
        {
            // Type 1 text is built from the pairs alone, with no config template.
            string Str = null;
            for (int i = 0; i < datas.Count; i++)
            {
                Str = Value_String(Str, datas[i].key, datas[i]);
            }
            for (int i = 0; i < Broad_num; i++)
            {
                instancyGame.Enqueue(Str);
            }
            // Opens the system panel so that it can show the queued instant-match text.
            Singleton<UIManager>.instance.showUIPanel("panelSystem", 6);
        }
    }

    /// <summary>
    /// 接收具体的广播信息(未合并)
    /// </summary>
    /// <param name="Conter">类型内容</param>
    /// <param name="chartype">变量类型</param>
    /// <param name="Data">数据</param>
    /// <param name="protoID">信息类型ID</param>
    public string Value_String(string Conter, int chartype, kv Data, int protoID = 0)
    {
        // Maps a pair key to a placeholder. 5001 replaces #nickname with the string value, 5002
        // replaces #heroname, and 1001 replaces #mx with the sbyte value. 3001 handles an item and
        // 5003 takes the string value as the whole text. Any other key returns null, which
        // replaces the caller's running text.
        string NewConter = null;
        switch (chartype)
        {
            // Replace changes every occurrence. For example, "#nickname won" with the value "Ann"
            // gives "Ann won".
            case 5001:
                NewConter = Conter.Replace("#nickname", Data._value_string);
                break;
            case 5002:
                NewConter = Conter.Replace("#heroname", Data._value_string);
                break;
            case 1001:
                NewConter = Conter.Replace("#mx", Data._value_sbyte.ToString());
                break;
            case 3001:
                // With chat id 5, #item becomes the item name and #mx its suit name. Otherwise #mx
                // becomes the item grade. Either way an item whose rare_level is not 2 gives null,
                // which drops the broadcast if no later pair follows.
                if (protoID == 5)
                {
                    var item = ioo.protoManager.ProtoItemInfoMgrTable.get(Data._value_int);
                    if (item.rare_level == 2)
                    {
                        NewConter = Conter.Replace("#item", item.name);
                        Protosuitinfo pis = ioo.protoManager.ProtoSuitInfoMgrTable.get(item.suitid);
                        NewConter = NewConter.Replace("#mx", pis.name);
                    }
                    else
                    {
                        NewConter = null;
                    }
                }
                else
                {
                    // The item row is fetched three times by the same id; all three calls read one
                    // config entry.
                    if (ioo.protoManager.ProtoItemInfoMgrTable.get(Data._value_int).rare_level == 2)
                    {
                        string item = ioo.protoManager.ProtoItemInfoMgrTable.get(Data._value_int).name;
                        string mx = ioo.protoManager.ProtoItemInfoMgrTable.get(Data._value_int).grade.ToString();
                        NewConter = Conter.Replace("#item", item);
                        NewConter = NewConter.Replace("#mx", mx);
                    }
                    else
                    {
                        NewConter = null;
                    }
                }
                break;
            case 5003:
                // Key 5003 ignores the incoming text and returns the pair's string as the full
                // content.
                NewConter = Data._value_string;
                break;
        }
        return NewConter;
    }

    /// <summary>
    /// VIP等级查询
    /// </summary>
    /// <returns>目前的VIP等级</returns>
    public int VIPLever()
    {
        return VipLever;
    }

    #region 接收提示警示框内容
    /// <summary>
    /// Cancel and confirm quit the application for the same notice ids. Notice 7 and ids that are
    /// not listed leave the game running.
    /// </summary>
    private void OnMessageBoxCancel(object[] args)
    {
        panelMessageBoxKb.MessageInfo returnInfo = Util.GetArgs<panelMessageBoxKb.MessageInfo>(args, 0);

        int messageID = 0;
        // messageID is a string in MessageInfo; a value that does not parse as an int makes the
        // button do nothing here.
        if (int.TryParse(returnInfo.messageID, out messageID))
        {
            // 游戏结束系统
            switch (messageID)
            {
                case 1: //1 				requestScene2 角色不在场景中
                case 2: //2 				sceneListen	场景不存在
                case 3: //3	requestCreateRole	角色创建 参数错误
                case 4:
                case 5:
                case 6:
                case 8:
                case 10: //重登录次初错误;重新登录,请重启游戏
                case 11://无法获取用户信息;请检查网络
                case 12: //服务器维护
                    // Application.Quit has no effect in the Unity editor, so these ids only end a
                    // built player.
                    Application.Quit();
                    break;

            }
        }

    }
    private void OnMessageBoxConfirm(object[] args)
    {
        panelMessageBoxKb.MessageInfo returnInfo = Util.GetArgs<panelMessageBoxKb.MessageInfo>(args, 0);

        int messageID = 0;
        if (int.TryParse(returnInfo.messageID, out messageID))
        {
            switch (messageID)
            {
                case 1: //1 				requestScene2 角色不在场景中
                case 2: //2 				sceneListen	场景不存在
                case 3: //3	requestCreateRole	角色创建 参数错误
                case 4:
                case 5:
                case 6:
                case 8:
                case 10: //重登录次初错误;重新登录,请重启游戏
                case 11://无法获取用户信息;请检查网络
                case 12: //服务器维护
                    Application.Quit();
                    break;

            }
        }
    }


    void handle_notice_s2c(object data)
    {
        notice_s2c.Data Data = (notice_s2c.Data)data;
        // The notice id selects both the config content and the fatal handling below.
        int notice = (int)Data.notice;

        // The title is looked up by a fixed language-table key, and the literal is used when that
        // key is missing.
        string Title = Singleton<ProtoManager>.instance.ProtoLanguageMgrTable.get().ContainsKey(90001) ? Singleton<ProtoManager>.instance.ProtoLanguageMgrTable.get(90001).character : "提示";
        string Content = string.Empty;
        // The content stays empty when the notice has no config row or its row is null.
        if (Singleton<ProtoManager>.instance.ProtoNoticeMgrTable.get().ContainsKey(notice))
        {
            Protonotice config = Singleton<ProtoManager>.instance.ProtoNoticeMgrTable.get(notice);
            if (config != null)
            {
                NGUIDebug.Log(config.content);
                Content = config.content;
            }
        }

        // Listed ids, and 7, freeze the game with Time.timeScale 0, open an OK box and stop the
        // heartbeat. Other notice ids only log nothing and return.
        switch (notice)
        {
            case 1:
            case 2: //2 				sceneListen	场景不存在
            case 3: //3	requestCreateRole	角色创建 参数错误
            case 4:
            case 5:
            case 6:
            case 8:
            case 10:
            case 11:
            case 12:
                Time.timeScale = 0;
                panelMessageBoxKb.ShowMessageBox(new panelMessageBoxKb.MessageInfo
                {
                    messageID = notice.ToString(),
                    title = Title,
                    content = Content,
                    buttonType = panelMessageBoxKb.BUTTONTYPE.OK,
                });
                // The heartbeat is stopped after the box is shown; this code never starts it
                // again.
                Singleton<NetworkManager>.instance.StopSendHeartBeat();
                break;
            // Case 7 runs the same steps, but its id is not in the quit lists, so confirming its
            // box leaves the application running.
            case 7:
                Time.timeScale = 0;
                panelMessageBoxKb.ShowMessageBox(new panelMessageBoxKb.MessageInfo
                {
                    messageID = notice.ToString(),
                    title = Title,
                    content = Content,
                    buttonType = panelMessageBoxKb.BUTTONTYPE.OK,
                });
                Singleton<NetworkManager>.instance.StopSendHeartBeat();
                break;
            default:
                break;
        }
    }

    void handle_notice_value_s2c(object data)
    {
        notice_value_s2c.Data Data = (notice_value_s2c.Data)data;
        int notice = (int)Data.notice;
        // Value notices are only logged. The waiting panel is then closed whether or not a config
        // row exists.
        if (Singleton<ProtoManager>.instance.ProtoNoticeMgrTable.get().ContainsKey(notice))
        {
            Protonotice config = Singleton<ProtoManager>.instance.ProtoNoticeMgrTable.get(notice);
            if (config != null)
            {
                NGUIDebug.Log(config.content);
                Debug.Log(config.content);
            }
        }
        Singleton<UIManager>.instance.DestroyUIPanel("panelWaiting");
    }
    #endregion

    /// <summary>
    /// 聊天接收
    /// </summary>
    /// <param name="data">聊天数据</param>
    void handle_chat_s2c(object data)
    {
        chat_s2c.Data Data = (chat_s2c.Data)data;
        // Any chat reply closes the waiting panel before the type is checked.
        ioo.uiManager.DestroyUIPanel("panelWaiting");
        if (Data.type == 3)
        {
            #region 玩家聊天
            // Type 3 is player chat, which is recorded, counted in Mark and reported to the chat
            // room through Lua.
            if (!Chat_Rexord.Contains(Data))
            {
                Chat_Rexord.Add(Data);
                Mark += 1;

                // The sender's name and id are passed to the chat room's Lua even when that panel
                // is closed.
                LuaManager._instance.CallMethodLua("Data_NAme", "panelchatroom", Data.rolename, Data.roleid);

                if (ioo.uiManager.getUIPanelState("panelchatroom"))
                {
                    // The chat room's Lua reports its current tab as its first return value, which
                    // is parsed as an int.
                    object[] Re_Type = LuaManager._instance.CallMethodLua("Type_Num", "panelchatroom");

                    string tem = Re_Type[0].ToString();
                    int type_Num = int.Parse(tem);

                    // When the open tab is not the player tab, the room's main counter is
                    // refreshed; on the player tab the unread mark is cleared.
                    if (type_Num != 3)
                    {
                        LuaManager._instance.CallMethodLua("Refresh_MAincount", "panelchatroom");
                    }
                    else
                    {
                        Mark = 0;
                    }
                }

                if (ioo.uiManager.getUIPanelState("panelMain"))
                {
                    LuaManager._instance.CallMethodLua("Message_Marked", "panelMain");
                }
            }
            #endregion
        }
        else if (Data.type == 2)
        {
            #region 世界聊天
            // Type 2 is world chat, which is recorded only and not counted in Mark.
            if (!Warld_Rexord.Contains(Data))
            {
                Warld_Rexord.Add(Data);
            }
            #endregion
        }
        // Messages of every type are passed to an open chat room, including types other than 2 and
        // 3.
        if (ioo.uiManager.getUIPanelState("panelchatroom"))
        {
            LuaManager._instance.CallMethodLua("SetData", "panelchatroom", Data);
        }
    }

    /// <summary>
    /// 聊天玩家名字
    /// </summary>
    /// <param name="data">聊天玩家名字数据</param>
    void handle_get_name_s2c(object data)
    {
        get_name_s2c.Data Data = (get_name_s2c.Data)data;
        if (Data != null)
        {
            // The name reply is forwarded to the chat room's Lua without checking whether the
            // panel is open.
            LuaManager._instance.CallMethodLua("Get_PlayName", "panelchatroom", Data);
        }
    }

    /// <summary>
    /// 屏蔽及解除屏蔽消息接收
    /// </summary>
    /// <param name="Data">屏蔽及解除屏蔽消息</param>
    private void handle_set_black_name_s2c(object Data)
    {
        set_black_name_s2c.Data dat = (set_black_name_s2c.Data)Data;
        ioo.uiManager.DestroyUIPanel("panelWaiting");
        // Type 1 adds a player to the block list and type 2 removes one; both close the waiting
        // panel first.
        if (dat.type == 1)
        {
            // Ids and names are added together, and only when the id is new, to keep the two lists
            // the same length.
            if (!ShieldId.Contains(dat.roleid))
            {
                ShieldId.Add(dat.roleid);
                Shieldnames.Add(dat.rolename);
            }
            LuaManager._instance.CallMethodLua("Shelid_name", "panelchatroom");
        }
        else if (dat.type == 2)
        {
            // Remove deletes the first matching entry and does nothing if there is none; the name
            // is removed by value, not by position.
            ShieldId.Remove(dat.roleid);
            Shieldnames.Remove(dat.rolename);
            LuaManager._instance.CallMethodLua("Remove_Shelid", "panelchatroom");
        }
    }

    /// <summary>
    /// 屏蔽判定
    /// </summary>
    /// <param name="Id">玩家ID</param>
    /// <returns>是否在屏蔽列表里</returns>
    public bool SendServe(long Id)
    {
        // Returns true when the id is in the block list.
        if (!ShieldId.Contains(Id))
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 初始化屏蔽玩家列表
    /// </summary>
    /// <param name="data">屏蔽玩家列表数据</param>
    private void handle_init_chat_s2c(object data)
    {
        init_chat_s2c.Data Data = (init_chat_s2c.Data)data;
        // Ids and names are appended in two separate loops with no duplicate check, so the lists
        // pair up only if the server sends them in the same order.
        for (int i = 0; i < Data.roleids.Count; i++)
        {
            ShieldId.Add(Data.roleids[i]);
        }
        for (int i = 0; i < Data.rolenames.Count; i++)
        {
            Shieldnames.Add(Data.rolenames[i]);
        }
    }

    /// <summary>
    /// 体力结束倒计时
    /// </summary>
    void countTime_Update()
    {
        // Runs every frame from Update, but only while a countdown is active.
        if (StartCountTime == false)
            return;
        // At 0:00 the countdown stops, the server is told the timer has ended, and the title panel
        // and the Lua event are updated.
        if (_minute == 0 && _second == 0)
        {
            StartCountTime = false;
            role_physical_timer_end_c2s.Data Data = new role_physical_timer_end_c2s.Data();
            ioo.networkManager.Send(Data.msgid, Data);
            if (ioo.uiManager.getUIPanelState("panelInfoTitle"))
            {
                LuaManager._instance.CallMethodLua("SetTimeCount", "panelInfoTitle", false);
            }

            ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_EVENT_ONUPDATEPHYISCAL).CallLuaFunc(_minute, _second);
        }
        //1秒执行一次
        _timeCounter += Time.deltaTime;
        if (_timeCounter > 1)
        {
            _timeCounter = 0.0f;
            _second--;
            // Borrowing a minute: 2:00 becomes 1:59 on the next tick. Minutes are clamped at 0 so
            // they never go negative.
            if (_second < 0)
            {
                _second = 59;
                _minute--;
            }
            if (_minute < 0)
            {
                _minute = 0;
            }
            if (ioo.uiManager.getUIPanelState("panelInfoTitle"))
            {
                LuaManager._instance.CallMethodLua("SetTimeLabel", "panelInfoTitle", _minute, _second);
            }

            // Lua listeners get the new minute and second after each one-second tick.
            ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_EVENT_ONUPDATETIME).CallLuaFunc(minute, second);
        }
    }

    void handle_role_physical_timer_s2c(object data)
    {
        role_physical_timer_s2c.Data Data = (role_physical_timer_s2c.Data)data;
        // The server's length in seconds is split into minutes and seconds. For example, 125 gives
        // 2 minutes and 5 seconds.
        int temp = (int)Data.time_len;
        _minute = temp / 60;
        _second = temp % 60;
        StartCountTime = true;
        if (ioo.uiManager.getUIPanelState("panelInfoTitle"))
        {
            LuaManager._instance.CallMethodLua("SetTimeCount", "panelInfoTitle", true);
        }
    }

    /// <summary>
    /// Pushes the running countdown into the title panel, for example when it is opened after the
    /// timer started; it does nothing when no countdown runs.
    /// </summary>
    public void InitTimeCountDown()
    {
        if (StartCountTime == false)
            return;
        LuaManager._instance.CallMethodLua("SetTimeLabel", "panelInfoTitle", _minute, _second);
        LuaManager._instance.CallMethodLua("SetTimeCount", "panelInfoTitle", true);
    }

    /// <summary>
    /// GM邮件
    /// </summary>
    /// <param name="Data">返回的GM邮件</param>
    void handle_gm_mail_s2c(object Data)
    {
        gm_mail_s2c.Data Result = (gm_mail_s2c.Data)Data;
        // A null reply returns before the waiting panel is closed.
        if (Result == null) return;

        ioo.uiManager.DestroyUIPanel("panelWaiting");
        // A positive nexttime and a zero or negative one pass different fixed content ids to the
        // message box, which is then shown the same way.
        if (Result.nexttime > 0)
        {
            LuaManager._instance.CallMethodLua("SetData", "panelMessageBox", 38);
            Singleton<UIManager>.instance.showUIPanel("panelMessageBox", 6, 11);
        }
        else if (Result.nexttime <= 0)
        {
            LuaManager._instance.CallMethodLua("SetData", "panelMessageBox", 36);
            Singleton<UIManager>.instance.showUIPanel("panelMessageBox", 6, 11);
        }
    }

    //服务器端和客户端之间的时间
    public long GetTime()
    {
        // Seconds since the Unix epoch, taken from the device UTC clock.
        long ts = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds;
        return ts;
    }

    //获取时
    public int GetHour(double seconds)
    {
        // The component helpers add a fixed eight hours to epoch seconds before reading the part,
        // so they report UTC+8 values. For example, 0 gives hour 8 on 1 January 1970.
        return new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds((seconds + 8 * 3600)).Hour;
    }

    //获取分
    public int GetMinute(double seconds)
    {
        return new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds((seconds + 8 * 3600)).Minute;
    }

    //获取秒
    public int GetSeconds(double seconds)
    {
        return new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds((seconds + 8 * 3600)).Second;
    }

    //获取年
    public int GetYear(double seconds)
    {
        return new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds((seconds + 8 * 3600)).Year;
    }

    //获取月
    public int GetMonth(double seconds)
    {
        return new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds((seconds + 8 * 3600)).Month;
    }

    //获取日
    public int GetDay(double seconds)
    {
        return new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds((seconds + 8 * 3600)).Day;
    }

    //获取周
    public string GetWeek(double seconds)
    {
        // Returns the English DayOfWeek name, for example "Thursday" for 0.
        return new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds((seconds + 8 * 3600)).DayOfWeek.ToString();
    }

    /// <summary>
    /// Clears the broadcast, chat, block and GM data, and sets the broadcast type and mark to 0.
    /// Sign-in, VIP level, broadcast id and count, and the countdown fields keep their values.
    /// </summary>
    public void reset()
    {
        effectlist.Clear();                 //VIP等级
        Broad_Type = 0;                     //广播聊天类型
        datas.Clear();                      //数据ID和变正类型
        MyCont.Clear();                     //跑马灯数据
        instancyGame.Clear();               //即时比赛数据
        ServeRest.Clear();                  //在线时长
        Chat_Rexord.Clear();                //记录玩家聊天信息
        Warld_Rexord.Clear();               //记录世界聊天信息
        ShieldId.Clear();                   //屏蔽玩家ID
        Shieldnames.Clear();                //屏蔽玩家名字
        GMChannel.Clear();                  //GM频道
        Mark = 0;                           //聊天标记
    }

}

public class GMinfo
{
    public string Contion;
    public uint Time_;
}
