/*
 * Keeps the client's copy of the logged-in role's attributes and a set of per-session limits, all
 * filled from server messages, along with name checks: filter-word lists, a length limit and
 * random names. RoleAtrrMgr registers its message handlers in Start. The init_role_s2c and
 * role_object_up_s2c handlers pass each key/value pair through set_key_value, which stores it in a
 * typed field and fires Lua refresh events or item-manager refreshes. Updates compare the new
 * fight and level against saved baselines, queue power-up popups, and send level-up data to the
 * SDK. SeverDayAwarsdManger keeps a per-day state map for the open-server activity and a holiday
 * dictionary filtered by activity state; holidayIDKey lists the ids to show.
 */
using UnityEngine;
using System;
using msg_class;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 角色属性管理
/// </summary>
public class RoleAtrrMgr : Singleton<RoleAtrrMgr>, IManagerBase
{
    /// <summary>
    /// PlayerPrefs keys read by initJoystick and initAutoLockEnemy; their stored values are
    /// compared against the exact strings "TRUE" and "FALSE".
    /// </summary>
    private const string _JOYSTICK_KEY = "JOYSTICK";
    private const string _AUTOLOCK_KEY = "AUTOLOCK";
    /// <summary>
    /// Get_InitDirtyFont builds its file path by appending a file name directly to this directory,
    /// so the trailing slash is part of the path.
    /// </summary>
    public static readonly string LOCAL_RES_PATH =  "/sdcard/zxlf/protodata/";
    private string ConfDic = string.Empty;

    /// <summary>
    /// Filled by Get_InitDirtyFont from one '/'-separated line and searched by ReturnString; it
    /// stays null until that method has run.
    /// </summary>
    private string[] _dirtyFont;
    private string Fontd;
    public string[] dirtyFont {get{return _dirtyFont;} set{_dirtyFont = value;}}
    /// <summary>
    /// Server result code of the last name change; handle_role_change_name_s2c treats 0 as success.
    /// </summary>
    private int _result;
    private ulong _roleid;

    /// <summary>
    /// 结果
    /// </summary>
    public int result
    {
        get { return _result; }
        set { _result = value; }
    }

    private long _cur_hero_id;
    /// <summary>
    /// Keyed by class id from role_battlepos_s2c; each entry holds the hero id currently selected
    /// for that class.
    /// </summary>
    private Dictionary<int, ulong> _cur_select_hero_id = new Dictionary<int, ulong>();//职业对应选择的英雄
    private string _name = string.Empty;
    private short _emblem_icon;
    private short _level;
    private string _guildname = string.Empty;
    private int _exp;
    private int _upexp;
    //add
    private int _physical;
    private int _physicalMax;
    private long _gold;
    private long _money;
    private long _heroImproveStone;
    private ulong _logintime;
    private int _fight;
    private string _account = string.Empty;
    private int _vipChargeGold;
    private long _Fenminyin;           //黑暗碎片
    private long _Zhiyaohui;           //幻晶结
    private long _Bcoin;               //变异晶石（BC币）
    private int _NameNum;
    private int _newhand;              //新手教程
    private int _heroSuitID;              //英雄套装ID

    /// <summary>
    /// Deduplicated filter words loaded from the Protoshidele table by SetShidleList and searched
    /// in insertion order by ReturnShidleString.
    /// </summary>
    private List<string> MyShidleData = new List<string>();

    #region 获取配置表中的值
    /// <summary>
    /// 角色id
    /// </summary>
    public ulong roleid { get { return _roleid; } set { _roleid = value; } }

    /// <summary>
    /// 角色当前英雄
    /// </summary>
    public long cur_hero_id
    {
        get{ return _cur_hero_id;}
    }

    public Dictionary<int, ulong> cur_select_hero_id 
    {
        get { return _cur_select_hero_id; }
    }

    /// <summary>
    /// 角色姓名
    /// </summary>
    public string name
    {
        get { return _name; }
    }

    /// <summary>
    /// 角色头像
    /// </summary>
    public short emblem_icon
    {
        get { return _emblem_icon; }
    }

    /// <summary>
    /// 角色等级
    /// </summary>
    public short level
    {
        get { return _level; }
    }

    /// <summary>
    /// 角色公会名
    /// </summary>
    public string guildname
    {
        get { return _guildname; }
    }

    /// <summary>
    /// 角色经验
    /// </summary>
    public int exp
    {
        get { return _exp; }
    }

    /// <summary>
    /// 角色升级经验
    /// </summary>
    public int upexp
    {
        get { return _upexp; }
    }

    /// <summary>
    /// 角色体力
    /// </summary>
    public int physical
    {
        get { return _physical; }
    }

    /// <summary>
    /// 角色体力上限
    /// </summary>
    public int physicalMax
    {
        get { return _physicalMax; }
    }

    /// <summary>
    /// 角色体拥有金币
    /// </summary>
    public long gold
    {
        get { return _gold; }
    }

    /// <summary>
    /// 角色体拥有钻石
    /// </summary>
    public long money
    {
        get { return _money; }
    }

    /// <summary>
    /// 角色体拥有英雄强化石
    /// </summary>
    public long heroImproveStone
    {
        get { return _heroImproveStone; }
    }


    /// <summary>
    /// 角色上线时间
    /// </summary>
    public ulong logintime
    {
        get { return _logintime; }
        set
        {
            _logintime = value;
        }
    }

    /// <summary>
    /// 角色战斗力
    /// </summary>
    public int fight
    {
        get { return _fight; }
    }

    /// <summary>
    /// 账号
    /// </summary>
    public string account
    {
        get { return _account; }
        set{ _account = value;}
    }

    /// <summary>
    /// 账号累计充值
    /// </summary>
    public int vipChargeGold
    {
        get { return _vipChargeGold; }
    }
    /// <summary>
    /// 角色体拥有分明印
    /// </summary>
    public long Fenminyin
    {
        get { return _Fenminyin; }
    }
    /// <summary>
    /// 角色体拥有知妖晶
    /// </summary>
    public long Zhiyaohui
    {
        get { return _Zhiyaohui; }
    }
    /// <summary>
    /// 角色体拥有Bcoin
    /// </summary>
    public long Bcoin
    {
        get { return _Bcoin; }
    }
    /// <summary>
    /// 角色名称是否修改过
    /// </summary>
    public int NameNum
    {
        get { return _NameNum; }
    }
    /// <summary>
    /// 角色新手教程线数
    /// </summary>
    public int newhand
    {
        // Also written by LeftOperationMove, which sets tutorial bits on top of the value received
        // as the newhand attribute.
        get { return _newhand; }
        set { _newhand = value; }
    }
    /// <summary>
    /// 英雄套装
    /// </summary>
    public int HeroSuitID
    {
        get { return _heroSuitID; }
    }

   
    /// <summary>
    /// Binds this component as the singleton instance during Awake, ahead of its own Start.
    /// </summary>
    void Awake()
    {
        Singleton<RoleAtrrMgr>._instance = this;
    }

    
  
    #endregion

    /// <summary>
    /// set_key_value later fetches the Lua events registered here by name with GetEvent, so they
    /// must be registered before attribute messages are applied.
    /// </summary>
    void Start()
    {
        _init_register_msg();
        SetShidleList();
       
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_REFRESHPHYSICAL);
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_REFRESH_MONEY);
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_REFRESH_DIAMOND);
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_REFRESH_FENMINGYIN);
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_REFRESH_CHIYAOHUI);
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_REFRESH_BCOIN);
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_REFRESH_FIGHT);
        
        initJoystick();
        initAutoLockEnemy();
    }

    /// <summary>
    /// Event names shared with the Lua side; each is registered in Start and fired by set_key_value
    /// when the matching attribute arrives.
    /// </summary>
    const string LUA_REFRESHPHYSICAL    = "LUA_REFRESHPHYSICAL";
    const string LUA_REFRESH_MONEY      = "LUA_REFRESH_MONEY";
    const string LUA_REFRESH_DIAMOND    = "LUA_REFRESH_DIAMOND";
    const string LUA_REFRESH_FENMINGYIN = "LUA_REFRESH_FENMINGYIN";
    const string LUA_REFRESH_CHIYAOHUI  = "LUA_REFRESH_CHIYAOHUI";
    const string LUA_REFRESH_BCOIN      = "LUA_REFRESH_BCOIN";
    const string LUA_REFRESH_FIGHT      = "LUA_REFRESH_FIGHT";

   
#region 初始化和修改摇杆设置

    /// <summary>
    /// Empty or missing means dynamic (true), and "TRUE" and "FALSE" map directly. Any other string
    /// leaves the field at its initializer value of true, e.g. "yes" keeps dynamic mode.
    /// </summary>
    void initJoystick()
    {
        //默认是浮动摇杆
        string value = PlayerPrefs.GetString(_JOYSTICK_KEY);
        if (string.IsNullOrEmpty(value)){
            DynamicJoystick = true;
        }else if (value == "TRUE"){
            DynamicJoystick = true;
        }else if (value == "FALSE"){
            DynamicJoystick = false;
        }
    }

    /// <summary>
    /// Follows the same rule as initJoystick for the auto-lock setting: empty or "TRUE" gives true,
    /// "FALSE" gives false, and other strings leave the initializer's true.
    /// </summary>
    void initAutoLockEnemy()
    {
        //默认是自动锁定
        string value = PlayerPrefs.GetString(_AUTOLOCK_KEY);

        if (string.IsNullOrEmpty(value))
        {
            AutoLockEnemy = true;
        }
        else if (value == "TRUE")
        {
            AutoLockEnemy = true;
        }
        else if (value == "FALSE")
        {
            AutoLockEnemy = false;
        }
    }
#endregion

    /// <summary>
    /// Written at Start from PlayerPrefs by initJoystick; the field initializer supplies the
    /// fallback value.
    /// </summary>
    [HideInInspector]
    public bool DynamicJoystick = true;      //摇杆模式，true 动态摇杆，false 固定摇杆
    [HideInInspector]
    public bool AutoLockEnemy = true;        //是否自动锁定敌人
    [HideInInspector]
    public bool ShowDebug = true;            //显示Debug

    void Update()
    {
    }


   

    /// <summary>
    /// 重置角色信
    /// </summary>
    public void reset()
    {
        // Clears identity, progress and change baselines for a new login. Money, physical, fight,
        // the other currencies, newhand and the Inspector limits keep their values until attribute
        // messages overwrite them.
        _roleid             = 0;
        _cur_hero_id        = 0;
        _cur_select_hero_id.Clear();
        _name               = string.Empty;
        _emblem_icon        = 0;
        _level              = 0;
        _guildname          = string.Empty;
        _exp                = 0;
        _upexp              = 0;
        _gold               = 0;
        _logintime          = 0;
        _vipChargeGold      = 0;
        _NameNum            = 0;
        _heroSuitID         = 0;
        SuitGeniusID        = 0;
        // With the baselines at 0, any comparison before handle_init_role_s2c sets them again is
        // made against 0.
        _levelBefore        = 0;
        FightBefore         = 0;
        CreateRoleTime      = 0;
    }

    /// <summary>
    /// 登录消息处理初始化
    /// </summary>
    private void _init_register_msg()
    {
        // Each server message id is bound to one handler; every handler receives an object
        // argument and casts it to its own message's Data type.
        Singleton<MessageManager>.instance.RegisterListener(msg_class.init_role_s2c.MSGID, handle_init_role_s2c);                   //初始化角色属性
        Singleton<MessageManager>.instance.RegisterListener(msg_class.role_change_icon_s2c.MSGID, handle_role_change_icon_s2c);      //修改玩家图标
        Singleton<MessageManager>.instance.RegisterListener(msg_class.role_object_up_s2c.MSGID, handle_role_object_up_s2c);         //更新角色属性
        Singleton<MessageManager>.instance.RegisterListener(msg_class.role_battlepos_s2c.MSGID, handle_role_battlepos_s2c);          //初始化角色上阵英雄
        Singleton<MessageManager>.instance.RegisterListener(msg_class.role_change_name_s2c.MSGID, handle_role_change_name_s2c);      //修改角色姓名
    }

    #region   屏蔽字

    void Get_InitDirtyFont()
    {
        // Opening with FileMode.Open throws if the file does not exist. Only the last line read
        // survives in Fontd, and that line is split on '/', e.g. "ab/cd/ef" gives three entries.
        // An empty file leaves Fontd null, so Split throws.
        ConfDic = LOCAL_RES_PATH + "TestRead.txt";
        FileStream file = new FileStream(ConfDic, FileMode.Open);

        StreamReader TableReader = new StreamReader(file);
        List<byte> content = new List<byte>();
        string Lines = null;
        while ((Lines = TableReader.ReadLine())!=null)
        {
            Fontd = Lines;
        }
        _dirtyFont = Fontd.Split('/'); 

    }
    /// <summary>
    /// 返回一个脏字
    /// </summary>
    /// <param name="myname"></param>
    /// <returns></returns>
   public string ReturnString(string myname)
    {
        // Returns the first entry, untrimmed, whose trimmed form appears in the name, or null when
        // none does. The loop stops one short of the final array entry. An entry that is empty
        // after trimming matches every name, because Contains("") is true.
        for (int i = 0; i < _dirtyFont.Length-1; i++)
        {
            bool flags = myname.Contains(_dirtyFont[i].Trim());//角色判断名是否包含脏字
            if (flags)
            {
                return _dirtyFont[i];
            }
        }
        return null;
    }
   /// <summary>
   /// True for names of at most 8 UTF-16 characters, e.g. a 9-character name returns false; a null
   /// name throws.
   /// </summary>
   public bool StringLenght(string myname)
   {
       if (myname.Length > 8)
       {
           return false;
       }
       return true;
   }
    #endregion
   /// <summary>
   /// 撒娇脏字
   /// </summary>
   private void SetShidleList()
   {
       // The empty dictionary is replaced by the table's own. Each distinct character value is
       // kept once, in the table's enumeration order, so ReturnShidleString reports the
       // earliest-listed match.
       Dictionary<int, Protoshidle> ShidleProto = new Dictionary<int, Protoshidle>();
       ShidleProto = ioo.protoManager.Protoshidele.get();
       foreach (KeyValuePair<int, Protoshidle> dicShidle in ShidleProto)
       {
           if (!MyShidleData.Contains(dicShidle.Value.character))
           {
               MyShidleData.Add(dicShidle.Value.character);
           }
       }
   }
   public string ReturnShidleString(string myname)
   {
       // Linear scan returning the first stored word contained in the name, or null; it needs
       // SetShidleList to have run in Start.
       for (int i = 0; i < MyShidleData.Count; i++)
       {
           bool flags = myname.Contains(MyShidleData[i]);//角色判断名是否包含脏字
           if (flags)
           {
               return MyShidleData[i];
           }
       }
       return null;
   }

   /// <summary>
   /// 随机产生名字
   /// </summary>
   /// <returns></returns>
   public string RandomName()
   {
       int firstNum =  ioo.protoManager.Proto_firstnameX.get().Count;
       int secNum   = ioo.protoManager.Proto_SecondnameM.get().Count;
       int thirdNum = ioo.protoManager.Proto_thirdnameM.get().Count;

       // Random.Range with ints excludes the upper bound, so ids run from 1 to count-1; with a
       // table of 5 rows, id 5 is never drawn. The ids used as keys assume rows numbered from 1.
       int first_id = UnityEngine.Random.Range(1, firstNum);
       int sec_id   = UnityEngine.Random.Range(1, secNum);
       int third_id = UnityEngine.Random.Range(1, thirdNum);
       
       Protofirst_name  firstName =  ioo.protoManager.Proto_firstnameX.get(first_id);
       Protosecond_name secName   =  ioo.protoManager.Proto_SecondnameM.get(sec_id);
       Protothird_name  thirdName =  ioo.protoManager.Proto_thirdnameM.get(third_id);

       // The three parts are joined with no separator between them.
       string name = firstName.name + secName.name + thirdName.name;

       return name;
       


   }
    /// <summary>
    /// 修改角色姓名返回
    /// </summary>
    /// <param name="data"></param>
    private void handle_role_change_name_s2c(object obj)
    {
      
        // Failures in the cast, the SDK call or the Lua call are logged with their stack trace and
        // then rethrown to the message dispatcher.
        try
        {
            role_change_name_s2c.Data msg = (role_change_name_s2c.Data)obj;
            _result = msg.result;
            if (_result == 0)
            {
                _name = msg.name;
                // The CreateRole data is sent to the SDK only while NameNum is 0 or 1; larger
                // values skip it.
                if (NameNum == 1 || NameNum == 0) 
                {
                    ioo.LoginClass.send_SDK_Need_Data(AndroidSdkNeed.CreateRole);
                }
               
            }

            // The settings panel receives the result code on every reply, whether the change
            // succeeded or not.
            LuaManager._instance.CallMethodLua("SendReturninfo", "panelSettings", new object[]{ _result }); 
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            throw;
        }
    }

    /// <summary>
    /// Baselines for change detection: _levelBefore holds the last level reported as a level-up,
    /// and FightBefore holds the fight value from before the most recent attribute update.
    /// </summary>
    int _levelBefore = 0;
    [HideInInspector]
    public int FightBefore = 0;

    /// <summary>
    /// 修改角色头像返回
    /// </summary>
    /// <param name="data"></param>
    private void handle_role_change_icon_s2c(object data)
    {
        // Only CurrentMainSceneHeroProtoID is changed here, through ioo.roleAttrManager;
        // _emblem_icon changes only when an emblem_icon attribute arrives through set_key_value.
        role_change_icon_s2c.Data change_data = (role_change_icon_s2c.Data)data;
        ioo.roleAttrManager.CurrentMainSceneHeroProtoID = change_data.id;

        bool isMainOpen = ioo.uiManager.getUIPanelState("panelMain");
        if (isMainOpen)
        {
            LuaManager._instance.CallMethodLua("ChangeRoleSuccend", "panelMain");
        }
    }

    /// <summary>
    /// 角色初始化
    /// </summary>
    /// <param name="data"></param>
    private void handle_init_role_s2c(object data)
    {
        // Applies every attribute pair in message order, so a key listed twice ends with the later
        // value.
        init_role_s2c.Data init_data = (init_role_s2c.Data)data;
        _roleid = init_data.roleid;
        foreach (kv kv_ in init_data.attrs)
        {
            set_key_value(kv_);
        }
        // Baselines are taken after the initial values are applied, so the login values themselves
        // never count as a level-up or a power gain.
        _levelBefore = _level;
        FightBefore = _fight;
        ioo.LoginClass.send_SDK_Need_Data(AndroidSdkNeed.Login);
    }

    /// <summary>
    /// 处理更新角色属性
    /// </summary>
    /// <param name="data"></param>
    private void handle_role_object_up_s2c(object data)
    {
        // Captured before the pairs are applied, so the check below compares old against new; e.g.
        // 1200 before and 1350 after queues a popup carrying both values.
        FightBefore = _fight;
        try
        {
            role_object_up_s2c.Data change_data = (role_object_up_s2c.Data)data;
            foreach (kv kv_ in change_data.attrs)
            { 
                set_key_value(kv_);
            }
            // Open panels are refreshed only after all pairs are applied, so they read the full
            // updated set.
            bool isMainOpen = Singleton<UIManager>.instance.getUIPanelState("panelMain");
            if (isMainOpen)
            {

                LuaManager._instance.CallMethodLua("UpdateRoleInfo", "panelMain");
                LuaManager._instance.CallMethodLua("WalfareGet", "panelMain");
                
            }
            //角色详细信息
            bool isInfoTitleOpen = ioo.uiManager.getUIPanelState("panelInfoTitle");
            if (isInfoTitleOpen)
            {
                LuaManager._instance.CallMethodLua("SetRoleInfo", "panelInfoTitle");
            }
            //是否伊甸园图标红点更新
            bool isMinEden = ioo.uiManager.getUIPanelState("panelSceneEden");
            if (isMinEden)
            {
                LuaManager._instance.CallMethodLua("InitLottery", "panelSceneEden");
                LuaManager._instance.CallMethodLua("InitGetMoney", "panelSceneEden");
            }

            // Power gains are queued only once bEnterGame is true. The first queued gain is shown
            // at once if isShowFight allows it; later gains wait in listFight.
            if (FightBefore < _fight && ioo.LoginClass.bEnterGame)
            {
                FightTemp FApower = new FightTemp(_fight, FightBefore);

                listFight.Add(FApower);
                if (isShowFight && listFight.Count > 0)
                {
                    // The flag is cleared before ShowFight, so later gains only queue. Within this
                    // class nothing sets it back to true, so each further entry needs another
                    // ShowFight call.
                    isShowFight = false;
                    ShowFight();
                }
            }
            // A level-up is reported once per increase, and the baseline follows the new level.
            // After a level drop the baseline stays higher, so nothing is reported until the level
            // passes it again.
            if (_levelBefore < _level)
            {

                _levelBefore = _level;
                ioo.LoginClass.send_SDK_Need_Data(AndroidSdkNeed.LevelUp);
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            throw;
        }
    }
    
    /// <summary>
    /// 战斗力飘动
    /// </summary>
    [HideInInspector]
    public bool isShowFight = true;
    public List<FightTemp> listFight = new List<FightTemp>();
    /// <summary>
    /// One queued popup entry holding the new fight value and the value before it.
    /// </summary>
    public class FightTemp
    {
        public int fight;
        public int fightbefor;
        public FightTemp( int _fight,int _fightbefor)
        {
            fight = _fight;
            fightbefor = _fightbefor;
        }
    }
    /// <summary>
    /// 战斗力刷新数据
    /// </summary>
    public void ShowFight()
    {
        // Shows and removes the oldest queued entry; with an empty queue it does nothing.
        if (listFight.Count >0)
        {
            LuaManager._instance.CallMethodLua("ShowUI", "panelSumFightPowerUp", new object[]{ listFight[0].fight, listFight[0].fightbefor });
            listFight.RemoveAt(0);
        }
    }

    /// <summary>
    /// 根据key设置数据
    /// </summary>
    /// <param name="kvdata"></param>
    private void set_key_value(kv kvdata)
    {
        // Each case reads the one typed value field that matches its attribute, so the server must
        // fill that field for the key; e.g. level is read as a short, gold as a long.
        switch (kvdata.key)
        {
            case (int)nAttrType.name:
                {
                    _name = kvdata._value_string;
                    break;
                }
            case (int)nAttrType.emblem_icon:              //玩家图标
                {
                    _emblem_icon = kvdata._value_short;
                    // The emblem icon also sets the hero shown on the main scene.
                    CurrentMainSceneHeroProtoID = kvdata._value_short;
                    break;
                }
            case (int)nAttrType.level:                    //等级
                {
                    _level = kvdata._value_short;
                    break;
                }
            case (int)nAttrType.guildname:                //公会名字
                {
                    _guildname = kvdata._value_string;
                    break;
                }
            case (int)nAttrType.exp:                      //当前经验
                {
                    _exp = kvdata._value_int;
                    break;
                }
            case (int)nAttrType.upexp:                    //当前升级所需经验
                {
                    _upexp = kvdata._value_int;
                    break;
                }
                #region add
            case (int)nAttrType.emigold: //角色体拥有金币
                {
                    _gold = kvdata._value_long;
                    // MojingChange is a plain delegate, checked for null because it may have no
                    // listener attached.
                    if (MojingChange != null) MojingChange();
                    break;
                }
            case (int)nAttrType.emiHeroid: //角色当前英雄
                {
                    _cur_hero_id = kvdata._value_long;

                    break;
                }
            case (int)nAttrType.emimoney: //角色体拥有钻石
                {
                    _money = kvdata._value_long;
                    ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_REFRESH_MONEY).CallLuaFunc();
                    break;
                }
            case (int)nAttrType.emiHeroStren: //角色体拥有英雄强化石
                {
                    _heroImproveStone = kvdata._value_long;
                    // Strengthening stones refresh the item manager only; no Lua event fires for
                    // them.
                    ioo.itemManager.RefreshStrengthItem();
                    break;
                }
            case (int)nAttrType.physical:                 //角色体力
                {
                    _physical = kvdata._value_int;
                    ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_REFRESHPHYSICAL).CallLuaFunc();
                    break;
                }
            case (int)nAttrType.physical_max:             //角色体力上限
                {
                    _physicalMax = kvdata._value_int;
                    break;
                }
            case (int)nAttrType.fight:                    //战斗力
                {
                    _fight = kvdata._value_int;
                    ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_REFRESH_FIGHT).CallLuaFunc();
                    break;
                }
            case (int)nAttrType.chargeSum:                    //累计充值
                {
                    _vipChargeGold = kvdata._value_int;
                    break;
                }
            case (int)nAttrType.NameNum:                      //修改过名称
                {
                    _NameNum = kvdata._value_short;
                    break;
                }
            case (int)nAttrType.newhand:                    //新手教程线
                {
                    _newhand = kvdata._value_short;

                    break;
                }
            case (int)nAttrType.emiitem5:
                {
                    _Zhiyaohui = kvdata._value_long;
                    ioo.itemManager.RefreshLightCoin();
                    ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_REFRESH_CHIYAOHUI).CallLuaFunc();
                    break;
                }
            case (int)nAttrType.emiitem7:
                {
                    _Bcoin = kvdata._value_long;
                    ioo.itemManager.RefreshBcoin();
                    ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_REFRESH_BCOIN).CallLuaFunc();
                    break;
                }
            case (int)nAttrType.emiitem6:
                {
                    _Fenminyin = kvdata._value_long;
                    ioo.itemManager.RefreshDarkCoin();
                    ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_REFRESH_FENMINGYIN).CallLuaFunc();
                    break;

                }
            case (int)nAttrType.emiitem12:
                {
                    _heroSuitID = kvdata._value_int;
                    // SuitGeniusID is recomputed whenever the suit id arrives.
                    setSuitGeniusID();
                    break;
                }
            case (int)nAttrType.no:
                {
                    CreateRoleTime = kvdata._value_long;
                    Debug.Log("create time : " + CreateRoleTime);
                    break;
                }
            
           
            default:
                {
                    // Unknown keys are logged and ignored, leaving every field unchanged.
                    NGUIDebug.Log(" !!! no update value, roleattr set_key_value  key:", kvdata.key);
                    break;
                }
                #endregion
        }
    }

    /// <summary>
    /// 初始化上阵英雄
    /// </summary>
    /// <param name="data"></param>
    private void handle_role_battlepos_s2c(object data)
    {
        // Overwrites the selection for each class present in the message; classes not listed keep
        // their earlier hero until reset clears the dictionary.
        role_battlepos_s2c.Data change_data = (role_battlepos_s2c.Data)data;
        foreach (battlepos pos in change_data.pos)
        {
            _cur_select_hero_id[(int)pos.classid] = pos.heroid;
        }
    }
    #region 新手引导
    /// <summary>
    /// Adds bit B to the tutorial progress. Addition matches setting the bit only when it is clear:
    /// newhand 5 (binary 101) with B 1 gives 7, but with B 0 it carries and gives 6.
    /// </summary>
    public int LeftOperationMove(int B)  // 左位移运算  
    {
        newhand = (1 << B) + newhand;
        return newhand;
    }
    public int RightOperationMove(int B) // 右位移运算  
    {
        int temp = 0;
        // Shift binds tighter than &, so this is (newhand >> B) & 1: with newhand 5, B 2 gives 1
        // and B 1 gives 0.
        temp = newhand >> B & 1;
        return temp;
    }

    #endregion

    #region 套装加成

    /// <summary>
    /// 设置套装
    /// </summary>
    void setSuitGeniusID()
    {
        // Suit id 0 means no suit and skips the table lookup; any other id is looked up in
        // ProtoSuitInfoMgrTable.
        if (HeroSuitID == 0)
        {
            SuitGeniusID = 0;
        }
        else 
        {
            SuitGeniusID = ioo.protoManager.ProtoSuitInfoMgrTable.get(HeroSuitID).geniusID;
        }
    }

    /// <summary>
    /// 装备套装加成
    /// </summary>
    public int SuitGeniusID;
    #endregion

    #region 背包扩展容量
    /// <summary>
    /// 装备背包 技能背包 物品背包 碎片 扩容
    /// </summary>
    [HideInInspector]
    public int BagTypeMaxNum;
    /// <summary>
    /// 背包容量 type 1装备背包 2技能背包 3晶石 4碎片  5物品 6方尖碑碎片
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int BagTypeNum(int type)
    {
        // The bag type is first mapped to a mall page id. TryGetValue leaves AddNum at 0 when that
        // page has no purchased expansion; e.g. BagTypeMaxNum 100 with 20 bought slots gives 120.
        int AddNum = 0;
        ioo.mallmanger.BagAddnums.TryGetValue(ioo.mallmanger.TypeChangePageid(type), out AddNum);
        return AddNum + BagTypeMaxNum;
    }
    #endregion

    #region 英雄复活次数

    /// <summary>
    /// 最多复活次数
    /// </summary>
    [HideInInspector]
    public int TeamRebornTimes;
    /// <summary>
    /// 单一英雄复活次数
    /// </summary>
    [HideInInspector]
    public int SingleHeroRebornTimes;

    #endregion

    #region 活动次数最大值
    /// <summary>
    /// 铁匠铺增加经验%
    /// </summary>
    [HideInInspector]
    public int EquipImproveAddExpPercent;
    /// <summary>
    /// 遗迹 一个DLC 的最大次数
    /// </summary>
    [HideInInspector]
    public int DLC_ActivityMaxTimes;
    /// <summary>
    /// 遗迹 购买一次 增加的挑战次数
    /// </summary>
    [HideInInspector]
    public int Buy_ActivityMaxTimes;
    /// <summary>
    /// 商店刷新钻石消耗
    /// </summary>
    [HideInInspector]
    public int Store_Refresh;
    /// <summary>
    /// 竞技战舞商店刷新钻石消耗
    /// </summary>
    [HideInInspector]
    public int Store_WarfareDanceRefresh;
    /// <summary>
    /// 冒险王商店刷新钻石消耗
    /// </summary>
    [HideInInspector]
    public int Store_AdventurerKingRefresh;
    /// <summary>
    /// BC商店刷新钻石消耗
    /// </summary>
    [HideInInspector]
    public int Store_BCoinRefresh;
    /// <summary>
    /// 商店最大刷新购买次数
    /// </summary>
    [HideInInspector]
    public int Buy_StoreTimes;
    /// <summary>
    /// Boss活动，出现boss的玩家等级
    /// </summary>
    [HideInInspector]
    public int BossLevel_Activity;
    /// <summary>
    /// 遗迹 大boss的数量
    /// </summary>
    [HideInInspector]
    public int Big_BossNum_Activity;
    /// <summary>
    /// 遗迹 增加额外挑战次数最大次数 - 碎裂虚空
    /// </summary>
    [HideInInspector]
    public int Activity_BuyTimes_IpZone;
    /// <summary>
    /// 遗迹 增加额外挑战次数最大次数 - 巨人决战
    /// </summary>
    [HideInInspector]
    public int Activity_BuyTimes_BigRZone;
    /// <summary>
    /// 遗迹 增加额外挑战次数最大次数 - 灭口计划
    /// </summary>
    [HideInInspector]
    public int Activity_BuyTimes_KillZone;
    /// <summary>
    /// 遗迹 增加额外挑战次数最大次数 - 秘境寻幻
    /// </summary>
    [HideInInspector]
    public int Activity_BuyTimes_MazeZone;
    /// <summary>
    /// 遗迹 增加额外挑战次数最大次数 - 机械重生
    /// </summary>
    [HideInInspector]
    public int Activity_BuyTimes_BCoin;
    /// <summary>
    /// 宝物经验增加数 
    /// </summary>
    public int TreasureImproveAddExpPercent;
    /// <summary>
    /// 竞技场
    /// </summary>
    [HideInInspector]
    public int Arena_BuyPKTimes;
    #endregion

    #region 当前主界面显示的英雄原型ID

    /// <summary>
    /// 当前主界面显示的英雄原型ID
    /// </summary>
    [HideInInspector]
    public int CurrentMainSceneHeroProtoID;

    #endregion

    [HideInInspector]
    public long CreateRoleTime;
    /// <summary>
    /// Invoked by set_key_value each time the gold attribute arrives.
    /// </summary>
    public Action MojingChange;

}

/// <summary>
/// Tracks open-server seven-day and holiday activity states from server messages and lists which
/// activity ids to show.
/// </summary>
public class SeverDayAwarsdManger :Singleton<SeverDayAwarsdManger>, IManagerBase
{
    /// <summary>
    /// Open-server activity state from openserver_init_s2c; the value 1 puts OPENSEVERID at the
    /// front of holidayIDKey.
    /// </summary>
    public int actstate;
    const string _LUA_HOLIDAY_REFRESH = "Lua_HolidayRefresh";
    /// <summary>
    /// 是否开启活动
    /// </summary>
    public Dictionary<int, int> statelist = new Dictionary<int, int>();

    Dictionary<int, Protoopenserver> OpenServerget = new Dictionary<int, Protoopenserver>();
    private uint OPENSEVERID;                                        //开服活动id:SevenLoginAwards-1

    /// <summary>
    /// m_HolidayList holds only holidays whose activity state is 1. m_InitDic keeps every holiday
    /// from the last init, so ActivityStateUpdate can restore ones that become active later.
    /// </summary>
    private Dictionary<uint, holiday_info> m_HolidayList = new Dictionary<uint, holiday_info>();
    private Dictionary<uint, holiday_info> m_InitDic = new Dictionary<uint, holiday_info>();
    public Dictionary<uint, holiday_info> HolidayList {get { return m_HolidayList; }}

    private List<Protoholidaygift> _activityAwardConf = new List<Protoholidaygift>();

    /// <summary>
    /// Display order: OPENSEVERID first when actstate is 1, then the ids of active holidays.
    /// </summary>
    private List<uint> holidayIDKey = new List<uint>();
    public List<uint> HolidayIDKey { get { return holidayIDKey; } }

    private string LUA_OnGet_holiday_get_gift_s2c = "LUA_OnGet_holiday_get_gift_s2c";

    /// <summary>
    /// True until the first open-server init has been handled; while true, that message does not
    /// refresh the main panel.
    /// </summary>
    bool isFristInit = true;

    /// <summary>
    /// Counts the ids in holidayIDKey, including the open-server id when it is present.
    /// </summary>
    public int Count()
    {
        return HolidayIDKey.Count;
    }
    void Awake()
    {
        Singleton<SeverDayAwarsdManger>._instance = this;
    }

    void  Start()
    {
        _init_register_msg();


    }

    void _init_register_msg()
    {
        Singleton<MessageManager>.instance.RegisterListener(msg_class.openserver_init_s2c.MSGID, handle_openserver_init_s2c);              //开服活动
        Singleton<MessageManager>.instance.RegisterListener(msg_class.openserver_get_gift_s2c.MSGID, handle_openserver_get_gift_s2c);              //开服活动
        Singleton<MessageManager>.instance.RegisterListener(msg_class.holiday_init_s2c.MSGID, handle_holiday_init_s2c);                        //限时活动
        Singleton<MessageManager>.instance.RegisterListener(msg_class.holiday_get_gift_s2c.MSGID, handle_holiday_get_gift_s2c);                        //限时活动
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_OnGet_holiday_get_gift_s2c);
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(_LUA_HOLIDAY_REFRESH);
    }
    #region 活动
    void handle_holiday_init_s2c(object data)
    {
        // Each init replaces all holiday state, re-adding the open-server id first when that
        // activity is on. An empty info list leaves only that id.
        m_HolidayList.Clear();
        holidayIDKey.Clear();
        m_InitDic.Clear();
        if (actstate == 1)
        {
            holidayIDKey.Add(OPENSEVERID);
        }
        
        holiday_init_s2c.Data msg = (holiday_init_s2c.Data)data;

        if (msg.infolist.Count == 0)
        {
            return;
        }
        foreach (holiday_info  info in msg.infolist)
        {
            // Every holiday not already active goes into m_InitDic; only those the mall reports
            // with state 1 are also listed and stored as active.
            if (!m_HolidayList.ContainsKey(info.actid))
            {
                m_InitDic.Add(info.actid, info);
                if (ioo.mallmanger[(int)info.actid ].state == 1)
                {
                    holidayIDKey.Add(info.actid);
                    m_HolidayList.Add(info.actid, info);
                }
            }
        }
    }
    void handle_holiday_get_gift_s2c(object data)
    {
        holiday_get_gift_s2c.Data msg = (holiday_get_gift_s2c.Data)data;

        uint aid = msg.actid;
        byte day = msg.day;
        byte state = msg.state;
        // Updates the matching day's state in place on the stored holiday_info, so GetState sees
        // it afterwards. The Lua event fires even when nothing matched.
        foreach (var item in m_HolidayList)
        {

            if (item.Value.actid == aid)
            {
                for (int i = 0; i < item.Value.statelist.Count; i++)
                {
                    if (item.Value.statelist[i].day == day)
                    {
                        item.Value.statelist[i].state = state;
                    }
                }
            }
        }
        ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_OnGet_holiday_get_gift_s2c).CallLuaFunc();

    }
    void Update()
    {
        
    }
   
    #endregion


    #region 七日活动
    /// <summary>
    /// 七日活动显示
    /// </summary>
    public int Stat_Day;

    void handle_openserver_init_s2c(object obj)
    {
        // Failures are logged with their stack trace and rethrown.
        try
        {
            openserver_init_s2c.Data data = (openserver_init_s2c.Data)obj;
            this.actstate = data.actstate;
            for (int i = 0; i < data.statelist.Count; i++)
            {
                // Any day with state 1 sets Stat_Day to 1. If actstate is also 1, the id list is
                // cut down to the open-server id, and the main panel's count is refreshed except
                // during the first init.
                if (data.statelist[i].state == 1)
                {
                    Stat_Day = 1;
                    if (actstate == 1)
                    {
                        holidayIDKey.Clear();
                        holidayIDKey.Add(OPENSEVERID);
                        if (!isFristInit && ioo.uiManager.getUIPanelState("panelMain"))
                        {
                            ioo.LuaNanager.CallMethodLua("SevenDayCount", "panelMain");
                        }
                    }
                }
                // Cleared after the first element, so later days in that same first message can
                // already trigger the main-panel refresh.
                isFristInit = false;
                // Upserts each day's state, so repeated inits overwrite entries rather than fail
                // on an existing key.
                if (!statelist.ContainsKey((int)data.statelist[i].day))
                {
                    statelist.Add((int)data.statelist[i].day, (int)data.statelist[i].state);
                    
                }
                else
                {
                    statelist[(int)data.statelist[i].day] = (int)data.statelist[i].state;
                  
                }

               
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            throw;
        }
    }

    void handle_openserver_get_gift_s2c(object obj)
    {
        openserver_get_gift_s2c.Data data = (openserver_get_gift_s2c.Data)obj;
        // Only a reply with opstate 1 and state 2 changes anything. Stat_Day drops to 0, and only
        // a day already present in statelist has its state updated.
        if (data.opstate == 1 && data.state == 2)
        {
            Stat_Day = 0;
            if (statelist.ContainsKey((int)data.day))
            {
                statelist[(int)data.day] = (int)data.state;
            }
            LuaManager._instance.CallMethodLua("SetAward", "panelSevenAward", new object[] { data.day });
            if (ioo.uiManager.getUIPanelState("panelMain"))
            {
                LuaManager._instance.CallMethodLua("SevenDayCount", "panelMain");
            }
        }
    }
    public List<Protoholidaygift> GetDataConf(int activityId)
    {
        // The same list instance is cleared and refilled on every call, so a list returned earlier
        // changes when this runs again.
        _activityAwardConf.Clear();
        Dictionary<int, Protoholidaygift> _activityAward = ioo.protoManager.ProtoholidaygiftMgrTable.get();
        foreach (KeyValuePair<int, Protoholidaygift> kv in _activityAward)
        {
            if (kv.Value.activityid.Equals(activityId))
            {
                _activityAwardConf.Add(kv.Value);
            }
        }
        return _activityAwardConf;
    }

    /// <summary>
    /// TEST
    /// </summary>
    /// <returns></returns>
    public List<int> Sever_ID()
    {
        // Lists every id in the open-server table in the table's enumeration order and keeps the
        // table in OpenServerget.
        List<int> list = new List<int>();
        OpenServerget = ioo.protoManager.ProtoOpenServer.get();
        foreach (KeyValuePair<int, Protoopenserver> kv in OpenServerget)
        {
            list.Add(kv.Value.id);
        }
        return list;
    }
    /// <summary>
    /// 开服活动
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int State_Gift(int id)
    {
        // Days with no recorded state return 0.
        if (statelist.ContainsKey(id))
        {
            return statelist[id];
        }
        return 0;
    }


    public int GetState(int activityId, int day)
    {
        // Returns the state of the last matching day in the matching active holiday, or 0 when no
        // holiday or day matches.
        int state = 0;

        if (m_HolidayList.Count == 0)
        {
            state = 0;
        }

        foreach (var item in m_HolidayList)
        {
            if ((int)item.Value.actid == activityId)
            {
                for (int i = 0; i < item.Value.statelist.Count; i++)
                {

                    if (item.Value.statelist[i].day == day)
                    {

                        state = item.Value.statelist[i].state;
                    }
                }
            }
        }
        return state;
    }

    public void ActivityStateUpdate()
    {
       // Syncs m_HolidayList with the mall's activity states: state 0 removes an active holiday,
       // and state 1 restores one from m_InitDic. Holidays absent from the last init cannot be
       // restored.
       Dictionary<int, ActivityState> states = ioo.mallmanger.ALLactivitystates;
        foreach (KeyValuePair<int, ActivityState> item in states)
        {
            if (m_HolidayList.ContainsKey(item.Value.activityid)) // need to remove
            {
                if (item.Value.state == 0)
                {
                    m_HolidayList.Remove(item.Value.activityid);
                }
            }
            else // need to add
            {
                if (item.Value.state == 1)
                {
                    foreach(KeyValuePair<uint ,holiday_info> h in m_InitDic)
                    {
                        if(h.Value.actid == item.Value.activityid)
                        {
                            holidayIDKey.Add(item.Value.activityid);                           
                            m_HolidayList.Add(item.Value.activityid, h.Value);
                        }
                    }

                }
            }
        }

        // The id list is rebuilt from scratch after the sync, replacing any ids added inside the
        // loop above: OPENSEVERID first, then m_HolidayList in enumeration order.
        holidayIDKey.Clear();
        if (actstate == 1)
        {
            holidayIDKey.Add(OPENSEVERID);
        }

        foreach (var item in m_HolidayList)
        {
            holidayIDKey.Add(item.Value.actid);
        }
        // Lua is told to refresh only once the id list is final.
        ioo.LuaNanager.LuaEventSystem.GetEvent(_LUA_HOLIDAY_REFRESH).CallLuaFunc();
    }
   
    public void reset()
    {
        // Clears the open-server state only; the holiday dictionaries and holidayIDKey are kept
        // until the next holiday_init_s2c.
        actstate = 0;
        Stat_Day = 0;
        statelist.Clear();
        isFristInit = true;
    }
    #endregion
}
