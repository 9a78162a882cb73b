/*
 * Tracks the player's dungeon levels on the client. It keeps the server's per-level records,
 * builds chapter lookups from the level prototype table, and drives entering, finishing and
 * leaving a level from server messages. Awake sets the singleton. Start registers one handler per
 * message id with MessageManager, plus the Lua events those handlers later fire, so both must run
 * before any of these messages arrive. A private state field moves from NotInLevel to LevelStart
 * on a join reply, to LevelEnd on a result reply and back to NotInLevel on a leave reply; each of
 * these three handlers ignores a message that arrives in the wrong state. Star, score and
 * chapter-open queries combine the server list _listGameLevel with the prototype tables held by
 * ProtoManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using msg_class;
using static ioo;


/// <summary>
/// 场景中Manager  
/// </summary>
public class GameLevelManager : Singleton<GameLevelManager>, IManagerBase
{
    public delegate void Comarguilde();
    public delegate void Comeraloseguide();

    /// <summary>
    /// Lua event fired with the level id just before a level scene is loaded, both by the join
    /// handler and by NewLoadSecen.
    /// </summary>
    public const string LUA_LOADSUCCESS = "LUA_LOADSUCCESS";
    /// <summary>
    /// Lua event fired when a sweep result arrives, before the sweep panel is shown.
    /// </summary>
    private const string _LUA_SWEEP_END = "_LUA_SWEEP_END";

    //掉落表现类型 (= DropItemEffect)
    public enum _DROP_TYPE { GOLD = DropItemEffect.Gold, MATERIAL = DropItemEffect.Stone, HP = DropItemEffect.HP, TALISMAN = DropItemEffect.Gift, EQUIPMENT = DropItemEffect.Equip_Monster, ANGER = DropItemEffect.Angry }

    /// <summary>
    /// Phases of a single level run. The join, result and leave handlers each accept only one phase
    /// and move it to the next, so duplicate or out-of-order replies are dropped.
    /// </summary>
    private enum Level_State
    {
        NotInLevel = 0,
        LevelStart,
        LevelEnd,
    }

    /// <summary>
    /// These values match the difficultyType argument of GetChapterLevelList: 1 selects
    /// Dict_NormalLevel and 2 selects Dict_HardLevel.
    /// </summary>
    private enum LEVEL_DIFFICULTY
    {
        NORMAL = 1,
        HARD,
    }

    private Level_State _currentLevelState = Level_State.NotInLevel;
    /// <summary>
    /// Current level id, set on join and by NewLoadSecen; the public property converts to and from
    /// int through this backing type.
    /// </summary>
    private EncryptionMenoryCode.EncryInt _currentGameLevelID = 0;
    [HideInInspector]
    public int CurrentGameLevelID { get { return (int)_currentGameLevelID; } set { _currentGameLevelID = value; } }
    [HideInInspector]
    public int CurrentChapterNumber = 1;
    [HideInInspector]
    public int CurrentChapterDifficulty = 1;
    /// <summary>
    /// CurrentRandSelect, EnterLevelTime and CurrentAddTimes are copied from the join reply; this
    /// class only stores them.
    /// </summary>
    [HideInInspector]
    public byte CurrentRandSelect;
    [HideInInspector]
    public uint EnterLevelTime;

    /// <summary>
    /// Drops announced in the join reply, grouped by the id of the npc that drops them; cleared and
    /// rebuilt on every accepted join.
    /// </summary>
    [HideInInspector]
    public Dictionary<ulong, List<items>> Dict_DropData = new Dictionary<ulong, List<items>>();
    [HideInInspector]
    public int HeroExp;
    [HideInInspector]
    public int RoleExp;
    [HideInInspector]
    public int Money;
    [HideInInspector]
    public int Score;
    /// <summary>
    /// Holds the join reply's reward_double value; it starts at 1 before any level is entered.
    /// </summary>
    [HideInInspector]
    public ushort CurrentAddTimes = 1;
    [HideInInspector]
    public int roleLevelBefore;
    [HideInInspector]
    public int roleExpBefore;
    [HideInInspector]
    public int roleUpExpBefore;
    [HideInInspector]
    public instance_level levelDataBefore;
    [HideInInspector]
    public int MoneyBefore;

    [HideInInspector]
    public List<ulong> CurrentAllNpcIDList = new List<ulong>();
    [HideInInspector]
    public List<items> List_GoldTreasure_DropData = new List<items>();
    [HideInInspector]
    public List<items> List_SilverTreasure_DropData = new List<items>();
    [HideInInspector]
    public List<items> List_Other_DropData = new List<items>();

    /// <summary>
    /// The result handler replaces these lists by reference from the keys 9001 to 9003; if a key is
    /// missing from a result, the list from the previous result stays.
    /// </summary>
    [HideInInspector]
    public List<int> listStarID = new List<int>();
    [HideInInspector]
    public List<int> listGetItems = new List<int>();
    [HideInInspector]
    public List<int> listGetItemsNum = new List<int>();
    [HideInInspector]
    /// <summary>
    /// 分数奖励道具列表
    /// </summary>
    public List<int> ListScoreItems = new List<int>();
    /// <summary>
    /// 分数奖励道具数量列表
    /// </summary>
    [HideInInspector]
    public List<int> ListScoreItemsNum = new List<int>();
    /// <summary>
    /// Each reward and chest property below reads through to the PanelFightCounter singleton on
    /// every access, so this manager stores none of these values and they change whenever that
    /// counter does.
    /// </summary>
    [HideInInspector]
    /// <summary>
    /// 普通奖励主角经验
    /// </summary>
    public int Normal_RoleExp
    {
        get { return Singleton<PanelFightCounter>.instance.Normal_RoleExp; }
    }
    /// <summary>
    /// 普通奖励英雄经验
    /// </summary>
    [HideInInspector]
    public int Normal_HeroExp
    {
        get { return Singleton<PanelFightCounter>.instance.Normal_HeroExp; }
    }
    /// <summary>
    /// 普通奖励金币
    /// </summary>
    [HideInInspector]
    public int Normal_Gold
    {
        get { return Singleton<PanelFightCounter>.instance.Normal_Gold; }
    }
    /// <summary>
    /// 额外奖励主角经验
    /// </summary>
    [HideInInspector]
    public int StarAdd_RoleExp
    {
        get { return Singleton<PanelFightCounter>.instance.StarAdd_RoleExp; }
    }
    /// <summary>
    /// 额外奖励英雄经验
    /// </summary>
    [HideInInspector]
    public int StarAdd_HeroExp
    {
        get { return Singleton<PanelFightCounter>.instance.StarAdd_HeroExp; }
    }
    /// <summary>
    /// 额外奖励金币
    /// </summary>
    [HideInInspector]
    public int StarAdd_Gold
    {
        get { return Singleton<PanelFightCounter>.instance.StarAdd_Gold; }
    }
    /// <summary>
    /// 金宝箱数量
    /// </summary>
    [HideInInspector]
    public int GoldTreasureNum
    {
        get { return Singleton<PanelFightCounter>.instance.GoldTreasureNum; }
    }
    /// <summary>
    /// 金宝箱总数量
    /// </summary>
    [HideInInspector]
    public int GoldTreasureTotalNum
    {
        get { return Singleton<PanelFightCounter>.instance.GoldTreasureTotalNum; }
    }
    /// <summary>
    /// 银宝箱数量
    /// </summary>
    [HideInInspector]
    public int SilverTreasureNum
    {
        get { return Singleton<PanelFightCounter>.instance.SilverTreasureNum; }
    }
    /// <summary>
    /// 银宝箱总数量
    /// </summary>
    [HideInInspector]
    public int SilverTreasureTotalNum
    {
        get { return Singleton<PanelFightCounter>.instance.SilverTreasureTotalNum; }
    }

    [HideInInspector]
    public Dictionary<ulong, int> heroLevelBefore = new Dictionary<ulong, int>();
    [HideInInspector]
    public Dictionary<ulong, int> heroExpBefore = new Dictionary<ulong, int>();
    [HideInInspector]
    public Dictionary<ulong, int> heroUpExpBefore = new Dictionary<ulong, int>();

    ushort use_gold;

    public ushort Use_Gold
    {
        get { return use_gold; }
    }

    public static event Comarguilde FinishSend;
    public static event Comeraloseguide loseguide;

    /// <summary>
    /// Server-side records of the player's levels, one instance_level per level id; filled by the
    /// init reply, appended by add replies and patched by update, join and result-times replies.
    /// </summary>
    private List<instance_level> _listGameLevel = new List<instance_level>();
    /// <summary>
    /// Chapter reward ids recorded locally through AddAward; CheckHasAward checks them alongside
    /// _listChapterReward.
    /// </summary>
    private List<int> _ChapterReward = new List<int>();
    private List<charpter_reward> _listChapterReward = new List<charpter_reward>();
    /// <summary>
    /// Every level prototype from ProtoManager, copied once by initAllGameLevelContent and split by
    /// chapter into the two dictionaries below.
    /// </summary>
    private List<Protoinstance_level> _listAllProtoGameLevel = new List<Protoinstance_level>();
    /// <summary>
    /// Keyed by the chapter number taken from the level id in _setDictContent; each list keeps the
    /// order in which the prototype table was enumerated.
    /// </summary>
    public Dictionary<int, List<Protoinstance_level>> Dict_NormalLevel = new Dictionary<int, List<Protoinstance_level>>();
    public Dictionary<int, List<Protoinstance_level>> Dict_HardLevel = new Dictionary<int, List<Protoinstance_level>>();

    private List<ushort> awardid = new List<ushort>();
    public List<ushort> Awardid { get { return awardid; } set { awardid = value; } }
    public List<instance_level> listGameLevel { get { return _listGameLevel; } }
    /// <summary>
    /// 章节完成奖励表
    /// </summary>
    public List<int> ChapterReward { get { return _ChapterReward; } }
    public List<charpter_reward> listChapterReward { get { return _listChapterReward; } }
    public List<Protoinstance_level> listAllProtoGameLevel { get { return _listAllProtoGameLevel; } }

    /// <summary>
    /// Makes initAllGameLevelContent fill the prototype lists only once; reset clears it and
    /// rebuilds straight away.
    /// </summary>
    private bool bHasInitAllGameLevelData = false;
    private int getLevelID = 0;
    /// <summary>
    /// kb界面开放的关卡id列表
    /// </summary>
    public List<uint> KB_OpenScenIdList = new List<uint>();
    [HideInInspector]
    public bool PlayAgain = false;
    [HideInInspector]
    public bool bLevelEnd = false;
    /// <summary>
    /// Lua event names; each is registered in _init_register_msg and fired by the matching reply
    /// handler.
    /// </summary>
    public string LUA_ONRETURN_CHAPTER_REWARD_MESSAGE = "LUA_ONRETURN_CHAPTER_REWARD_MESSAGE";
    [HideInInspector]
    public string LUA_OnGetuSe_gold_award_s2c = "LUA_OnGetuSe_gold_award_s2c";

    private void Awake()
    {
        // The shared instance is set in Awake, so other components can reach it through Singleton
        // before Start runs.
        Singleton<GameLevelManager>._instance = this;
        
    }

    // Use this for initialization
    void Start()
    {
        // Registration happens in Start, which Unity runs after the Awake calls of the scene's
        // objects, so MessageManager and the Lua event system are set up by then.
        _init_register_msg();
    }

    public bool ContainsAward(object value)
    {
        // Convert.ToUInt16 accepts boxed numeric types, including doubles such as Lua numbers,
        // which it rounds. A value outside 0 to 65535 throws OverflowException instead of
        // returning false.
        return awardid.Contains(Convert.ToUInt16(value));
    }

    private void _init_register_msg()
    {
        // Each registration pairs a server message id with one handler. The handler casts the
        // received object to that message's Data type, so the id and the handler must stay
        // matched.
        MessageManager.instance.RegisterListener(init_instance_level_s2c.MSGID, handle_init_instance_level_s2c);
        MessageManager.instance.RegisterListener(join_instance_level_s2c.MSGID, handle_join_instance_level_s2c);
        MessageManager.instance.RegisterListener(instance_level_result_s2c.MSGID, handle_instance_level_result_s2c);
        MessageManager.instance.RegisterListener(instance_add_level_s2c.MSGID, handle_instance_add_level_s2c);
        MessageManager.instance.RegisterListener(instance_update_level_s2c.MSGID, handle_instance_update_level_s2c);
        MessageManager.instance.RegisterListener(instance_day_update_s2c.MSGID, handle_instance_day_update_s2c);
        MessageManager.instance.RegisterListener(instance_charpter_reward_s2c.MSGID, handle_instance_charpter_reward_s2c);
        MessageManager.instance.RegisterListener(instance_leave_s2c.MSGID, handle_instance_leave_s2c);
        MessageManager.instance.RegisterListener(instance_realive_all_s2c.MSGID, handle_instance_realive_all_s2c);
        MessageManager.instance.RegisterListener(instance_hero_recover_one_s2c.MSGID, handle_instance_hero_recover_one_s2c);
        MessageManager.instance.RegisterListener(fenming_wall_s2c.MSGID, handle_fenming_wall_s2c);
        MessageManager.instance.RegisterListener(use_gold_award_s2c.MSGID, handle_use_gold_award_s2c);
        MessageManager.instance.RegisterListener(buy_fight_shortcut_s2c.MSGID, handle_buy_fight_shortcut_s2c);
        MessageManager.instance.RegisterListener(instance_result_times_s2c.MSGID, handle_instance_result_times_s2c);
        MessageManager.instance.RegisterListener(quick_challenge_s2c.MSGID, handle_quick_challenge_s2c);
        MessageManager.instance.RegisterListener(kb_scene_s2c.MSGID, handle_KB_scene_s2c);
        // These Lua events are registered here so that the handlers can later fetch them with
        // GetEvent.
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_ONRETURN_CHAPTER_REWARD_MESSAGE);
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_LOADSUCCESS);
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_OnGetuSe_gold_award_s2c);
    }
    /// <summary>
    /// 接收开放的kb界面scene id
    /// </summary>
    /// <param name="data"></param>
    void handle_KB_scene_s2c(object data)
    {
        kb_scene_s2c.Data value = (kb_scene_s2c.Data)data;
        // A scene id of 0 falls back to the fixed level id 101011, the same id NewLoadSecen treats
        // specially; any other value is stored as given.
        if (value.sceneid == 0)
        {
            getLevelID = 101011;
        }
        else
        {
            getLevelID = (int)value.sceneid;
        }
    }
    /// <summary>
    /// 收到扫荡结算的返回信息
    /// </summary>
    /// <param name="data"></param>
    void handle_quick_challenge_s2c(object data)
    {
        quick_challenge_s2c.Data value = (quick_challenge_s2c.Data)data;
        // Removes the waiting panel first. It then logs the reward figures, fires the sweep-end
        // Lua event and passes money, hero exp, role exp and the item list to the Lua
        // ShowSweepPanel function for panelSweep.
        ioo.uiManager.DestroyUIPanel("panelWaiting");
        Debug.Log("Money : " + value.money.ToString());
        Debug.Log("Hero Exp : " + value.hero.ToString());
        Debug.Log("Role Exp : " + value.exp.ToString());
        foreach (var item in value.items)
        {
            Debug.Log("Item ProtoID : " + item.item_protoid.ToString() + "    Item Level : " + item.item_level.ToString() + "    Item Num : " + item.item_num.ToString());
        }

        ioo.LuaNanager.LuaEventSystem.GetEvent(_LUA_SWEEP_END).CallLuaFunc();
        ioo.LuaNanager.CallMethodLua("ShowSweepPanel", "panelSweep", value.money, value.hero, value.exp, value.items);
    }
    /// <summary>
    /// 收到是否使用元宝奖励界面判断信息
    /// </summary>
    /// <param name="data"></param>
    void handle_use_gold_award_s2c(object data)
    {
        use_gold_award_s2c.Data value = (use_gold_award_s2c.Data)data;
        // Both values are stored before the Lua event fires, so Lua callbacks that read Use_Gold
        // or call ContainsAward see the new data.
        use_gold = value.use_gold;
        // Replaces the list by reference; a list obtained earlier through Awardid keeps the old
        // ids.
        awardid = value.awardid;
        ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_OnGetuSe_gold_award_s2c).CallLuaFunc();
    }
    void handle_init_instance_level_s2c(object data)
    {
        init_instance_level_s2c.Data value = (init_instance_level_s2c.Data)data;
        // Both lists are replaced by the message's own lists. Any reference taken earlier from
        // listGameLevel or listChapterReward still points at the old data.
        _listGameLevel = value.levelinfo;
        _listChapterReward = value.rewards;       
    }

    void handle_join_instance_level_s2c(object data)
    {
        // A join is accepted only outside a level; a second join while a level is running or
        // ending is ignored.
        if (_currentLevelState != Level_State.NotInLevel)
            return;

        // Detaches the main camera from its parent, clears open sub-panels and re-enables the
        // CameraController before the level scene loads.
        Singleton<UIManager>.instance.mainCamera.gameObject.transform.parent = null;
        uiManager.ClearAllSubPanel();
        uiManager.mainCamera.gameObject.GetComponent<CameraController>().enabled = true;
        Singleton<UIManager>.instance.changeSceneToMainPanel = false;

        join_instance_level_s2c.Data value = (join_instance_level_s2c.Data)data;
        uint levelID = value.levelid;
        // The reply fields are stored before the Lua event and the scene load below, so anything
        // those trigger can already read CurrentGameLevelID, EnterLevelTime, CurrentRandSelect and
        // CurrentAddTimes.
        _currentGameLevelID = (int)value.levelid;
        byte timesUsed = value.used_times;
        EnterLevelTime = value.cur_time;
        CurrentRandSelect = value.rand_select;
        CurrentAddTimes = value.reward_double;

        // The Lua load event receives the level id and fires before sceneManager is asked to load
        // that level.
        ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_LOADSUCCESS).CallLuaFunc((int)levelID);
        uiManager.bGoToChapter = true;
        uiManager.bGotoSelectLevel = false;
        uiManager.CurLevelId = (int)value.levelid;
        sceneManager.LoadScene((int)levelID);

        // dropitems and npcids are read as parallel lists: item i belongs to npc i. For npcids [7,
        // 7, 9] and dropitems [a, b, c], the dictionary becomes {7: [a, b], 9: [c]}.
        Dict_DropData.Clear();
        for (int i = 0; i < value.dropitems.Count; i++)
        {
            ulong npcID = value.npcids[i];
            if (Dict_DropData.ContainsKey(npcID))
            {
                Dict_DropData[npcID].Add(value.dropitems[i]);
            }
            else
            {
                List<items> itemList = new List<items>();
                itemList.Add(value.dropitems[i]);
                Dict_DropData.Add(npcID, itemList);
            }
        }
        
        // Writes the server's used-times count into every stored record with this level id; a
        // level not yet in the list gets no record here.
        foreach(instance_level info in _listGameLevel)
        {
            if(info.levelid == levelID)
            {
                info.used_times = timesUsed;
            }    
        }

        // The state moves to LevelStart only after all the data above is in place, and bLevelEnd
        // is cleared for the new run.
        Singleton<UIManager>.instance.bHideResLoadingPanel = true;
        _currentLevelState = Level_State.LevelStart;
        bLevelEnd = false;
    }

    /// <summary>
    /// Loads a level directly on the client. It tidies up the fight UI, the scene and the main
    /// player, then sets the level id, fires the Lua load event and loads the scene. It leaves
    /// _currentLevelState, Dict_DropData and the per-level records unchanged, so the join handler's
    /// state check still applies.
    /// </summary>
    public void NewLoadSecen(int levelID)
    {
        //进战斗前初始化英雄hp着装
        if(levelID == 101011)
        {
            // For level 101011 only, HP is set to 100 and every entry from GetEquipInfoDic is
            // passed back to SetEquipInfoList with 3 as the last argument.
            Singleton<DataManager>.instance.SetPlayerHp(100);
            if(Singleton<DataManager>.instance.GetEquipInfoDic("").Count > 0)
            {
                foreach (var item in Singleton<DataManager>.instance.GetEquipInfoDic(""))
                {
                    Singleton<DataManager>.instance.SetEquipInfoList(item.Key, item.Value, 3);
                }
            }
        }
        // The joystick and fight panels are destroyed only when UIManager reports them open.
        if(Singleton<UIManager>.instance.getUIPanelState("panelJoyStick"))
        {
            Singleton<UIManager>.instance.DestroyUIPanel("panelJoyStick");
        }
        if (Singleton<UIManager>.instance.getUIPanelState("panelFight"))
        {
            Singleton<UIManager>.instance.DestroyUIPanel("panelFight");
        }
        
        // Needs an object named _GlobalInstance with an AudioSource in the scene, because
        // GameObject.Find returns null when no object has that name.
        GameObject go = GameObject.Find("_GlobalInstance");
        go.GetComponent<AudioSource>().enabled = false;
       
        Singleton<SceneManager>.instance.ClearSene();
        uiManager.ClearAllSubPanel();
     
        uiManager.mainCamera.gameObject.GetComponent<CameraController>().enabled = true;
        Singleton<UIManager>.instance.changeSceneToMainPanel = false;
     
        // A destroyed Unity object tests false here, so only a main player that still exists is
        // destroyed.
        if(Singleton<UnitManager>.instance._mainPlayer)
        {
            UnityEngine.Object.Destroy(Singleton<UnitManager>.instance._mainPlayer.gameObject);
        }
       
        _currentGameLevelID = (int)levelID;
        ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_LOADSUCCESS).CallLuaFunc(levelID);
        uiManager.CurLevelId = levelID;
        sceneManager.LoadScene(levelID);
    }

    void handle_instance_level_result_s2c(object data)
    {
        // Results are handled only during LevelStart. The state becomes LevelEnd at once, before
        // the values are parsed, so a repeated result message is ignored.
        if (_currentLevelState != Level_State.LevelStart)
            return;

        _currentLevelState = Level_State.LevelEnd;
        
        instance_level_result_s2c.Data value = (instance_level_result_s2c.Data)data;
        List<kv> valuesData = new List<kv>();
        valuesData = value.values;        
        // result starts true and only key 1001 changes it: values 2 to 5 make it false and 1 makes
        // it true. Any other value, or a missing 1001 key, keeps the success path.
        bool result = true;
        // Each kv entry carries typed values, and the key decides which one is read. Integer keys
        // overwrite HeroExp, RoleExp, Money and Score, list keys replace the list fields by
        // reference, and unlisted keys are skipped. A field whose key is absent keeps the value
        // from the previous result.
        foreach (kv item in valuesData)
        {
            int key = item.key;
            switch (key)
            {
                case 1001:
                    if (item._value_sbyte == 2 || item._value_sbyte == 3 || item._value_sbyte == 4 || item._value_sbyte == 5)
                    {
                        result = false;
                    }
                    else if (item._value_sbyte == 1)
                    {
                        result = true;
                    }                        
                    break;
                case 3004:                 
                    HeroExp = item._value_int;
                    break;
                case 3005:
                    RoleExp = item._value_int;
                    break;
                case 3002:                    
                    Money = item._value_int;
                    break;
                case 3008:
                    Score = item._value_int;
                    break;
                case 9001:
                    listStarID = item._value_list_int;
                    //有关星
                    break;
                case 9002:
                    listGetItems = item._value_list_int;
                    //有关物品
                    break;
                case 9003:
                    listGetItemsNum = item._value_list_int;
                    //有关物品数量
                    break;
                case 9004:
                    ListScoreItems = item._value_list_int;
                    break;
                case 9005:
                    ListScoreItemsNum = item._value_list_int;
                    break;
                default:
                    break;
            }
        }

        // The waiting panel is removed on both branches before any result UI opens.
        uiManager.DestroyUIPanel("panelWaiting");
        if (result)//主角没死
        {
            Singleton<UIManager>.instance.activateJoyStick(false, true);
            
            // Guide progress is checked before the level type is examined, so it runs for every
            // won level, type 4 included.
            LevelSucceedDestHand();
            // A level whose prototype type is 4 skips the reward screens. The client sends
            // instance_leave_c2s, tears down the fight and reward UI, loads the main scene and
            // resets the camera. The state stays LevelEnd until the leave reply arrives.
            bool mole = JudgeBlackMolingLevel();
            if (mole)
            {
                Debug.Log("Kill Fire Black Moling !!!");
               
                instance_leave_c2s.Data go = new instance_leave_c2s.Data();
                networkManager.Send(go.msgid, go);
                uiManager.DestroyFightUI();
                uiManager.DestroyUIPanel("panelGetReward");
                sceneManager.LoadScene(LoginClass.mainSceneID);
                uiManager.changeSceneToMainPanel = true;
                uiManager.activateJoyStick(false, false);
                CameraController.ResetMainCameraPosition();
            }
            else
            {                
                // Prototype types 31 to 34 show panelGetReward; every other won level shows
                // panelLevelEndNormal.
                bool ismoney = JudgeActivityLevel();
                if (ismoney)
                {
                    uiManager.showUIPanel("panelGetReward", 2, 9);
                }
                else
                {
                    Singleton<UIManager>.instance.showUIPanel("panelLevelEndNormal", 3, 9);
                }
            }
        }
        else//主角死
        {
            Singleton<UIManager>.instance.showUIPanel("panelLevelFailed", 3, 9);
            
            // On failure, LevelFailComera also removes panelNewHand in scenes 80101 to 80104.
            LevelFailComera();
        }
        // Hero buffs and the buff manager are reset on both outcomes, after the result UI has been
        // opened.
        heroAttrManager.ResetHeroBuffData();
        ioo.BuffManager.reset();
    }
    /// <summary>
    /// 是否收到保存在奖励记录里
    /// </summary>
    /// <param name="awardID"></param>
    /// <returns></returns>
    public bool CheckHasAward(int awardID)
    {
        // Looks first in the server-sent reward list, matching its charpter field, and then in the
        // ids added locally by AddAward; an id found in either counts as received.
        for (int i = 0; i < listChapterReward.Count; i++)
        {
            if (listChapterReward[i].charpter == awardID)
            {
                return true;
            }
        }
        for (int i = 0; i < _ChapterReward.Count; i++)
        {
            if (_ChapterReward[i] == awardID)
            {
                return true;
            }
        }
        return false;
    }
    public void AddAward(int AddAwardID)
    {
        // Duplicates are skipped, so a reward id is stored once even if its message arrives twice.
        if (!_ChapterReward.Contains(AddAwardID))
        {
            _ChapterReward.Add(AddAwardID);
        }
    }
    void handle_instance_add_level_s2c(object data)
    {
        instance_add_level_s2c.Data value = (instance_add_level_s2c.Data)data;
        // Appends without checking for an existing record of the same level id, then sets
        // isNewOpenObj on the camera's changeLeveCamera.
        _listGameLevel.Add(value.levelinfo);
        Singleton<CameraController>.instance.changeLeveCamera.isNewOpenObj = true;
    }

    void handle_instance_update_level_s2c(object data)
    {
        instance_update_level_s2c.Data value = (instance_update_level_s2c.Data)data;
        // Replaces only the first record with a matching level id; an update for a level that is
        // not in the list is dropped, not added.
        for(int i = 0; i < _listGameLevel.Count; i++)
        {
            if (_listGameLevel[i].levelid == value.levelinfo.levelid)
            {
                _listGameLevel[i] = value.levelinfo;
                break;
            }
        }
    }

    void handle_instance_day_update_s2c(object data)
    {
        instance_day_update_s2c.Data value = (instance_day_update_s2c.Data)data;
    }

    void handle_instance_charpter_reward_s2c(object data)
    {
        instance_charpter_reward_s2c.Data value = (instance_charpter_reward_s2c.Data)data;
        // The reward id is recorded before the Lua event fires, so Lua can see it through
        // CheckHasAward right away.
        AddAward(value.rewardid);
        // 完成活动章节奖励
        ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_ONRETURN_CHAPTER_REWARD_MESSAGE).CallLuaFunc();
    }

    void handle_instance_leave_s2c(object data)
    {
        // A leave reply counts only after a result has been handled; the state then returns to
        // NotInLevel so the next join is accepted.
        if (_currentLevelState != Level_State.LevelEnd)
            return;

        _currentLevelState = Level_State.NotInLevel;

        instance_leave_s2c.Data value = (instance_leave_s2c.Data)data;
        Singleton<UIManager>.instance.bHideResLoadingPanel = true;
    }

    void handle_instance_realive_all_s2c(object data)
    {
        uiManager.DestroyUIPanel("panelWaiting");
        instance_realive_all_s2c.Data value = (instance_realive_all_s2c.Data)data;
        NGUIDebug.Log("复活所有英雄！！！");
        // Revives on the client in this order: reload player data, reset hero state in panelFight,
        // play the "ide" action, set the unit state to normal and switch to profession 1.
        Singleton<UnitManager>.instance.InitPlayerData();
        Singleton<panelFight>.instance.ResetHeroesState();
        Singleton<UnitManager>.instance.mainPlayer.presenter.playAciton("ide");
        Singleton<UnitManager>.instance.mainPlayer.state = (byte)UnitState.unit_normal;
        Singleton<UnitManager>.instance.changePlayerProfession(1, true);
    }

    void handle_instance_hero_recover_one_s2c(object data)
    {
        uiManager.DestroyUIPanel("panelWaiting");
        instance_hero_recover_one_s2c.Data value = (instance_hero_recover_one_s2c.Data)data;
        // Results 2 and 3 both open panelMessageBox after passing a different index to its Lua
        // SetData; any other value shows nothing.
        if (value.result == 1)//成功
        {
            Singleton<panelFight>.instance.RebornSingleHero(true);
        }
        else if (value.result == 2)//元宝不足
        {
            LuaManager._instance.CallMethodLua("SetData", "panelMessageBox", 60);
            uiManager.showUIPanel("panelMessageBox", 3, 11);
        }
        else if (value.result == 3)//倒计时结束
        {
            LuaManager._instance.CallMethodLua("SetData", "panelMessageBox", 16);
            uiManager.showUIPanel("panelMessageBox", 3, 11);
        }
        // The time scale is set back to 1 after every reply, whatever the result.
        Time.timeScale = 1.0f;
    }
    /// <summary>
    /// 处理开启新一组九宫格通知信息
    /// </summary>
    /// <param name="data"></param>
    void handle_fenming_wall_s2c(object data)
    {
        fenming_wall_s2c.Data value = (fenming_wall_s2c.Data)data;        
        // signid values -1 and -2 do not open the gate, and panelFight must exist; the waiting
        // panel is closed in every case.
        if (value.signid != -1 && value.signid != -2 && Singleton<panelFight>.instance != null)
        {            
            Singleton<panelFight>.instance.OpenGateSuccess();
        }        
        uiManager.DestroyUIPanel("panelWaiting");
    }
    /// <summary>
    /// 收回快捷使用hp/sp信息
    /// </summary>
    /// <param name="data"></param>
    void handle_buy_fight_shortcut_s2c(object data)
    {
        buy_fight_shortcut_s2c.Data value = (buy_fight_shortcut_s2c.Data)data;        
        // The three highest ulong values (MaxValue, MaxValue - 1 and MaxValue - 2) skip the
        // refill; every other flag calls AddHpSp.
        if (value.flag != ulong.MaxValue && value.flag != 18446744073709551614 && value.flag != 18446744073709551613)
        {
            //快捷栏回复Hp,Sp信息            
            Singleton<panelFight>.instance.AddHpSp();
        }
    }

    void handle_instance_result_times_s2c(object data)
    {
        instance_result_times_s2c.Data value = (instance_result_times_s2c.Data)data;
        // Updates used_times in place on every matching record; nothing is added if the level is
        // missing.
        foreach(instance_level info in _listGameLevel)
        {
            if(info.levelid == value.levelid)
            {
                info.used_times = value.used_times;
            }
        }    
    }
    /// <summary>
    /// 获取当前场景副本信息
    /// </summary>
    /// <param name="levelID"></param>
    public instance_level GetLevelInfo(int levelID)
    {
        // Linear search over the server records that returns the first match, or null when the
        // player has no record for that level.
        for (int i = 0; i < _listGameLevel.Count; i++)
        {
            if ((long)_listGameLevel[i].levelid == levelID)
                return _listGameLevel[i];
        }
        return null;
    }
    public List<Protoinstance_level> GetChapterLevelList(int difficultyType,int chapterID)
    {
        // TryGetValue overwrites the freshly created list, so an unknown chapter returns null
        // rather than an empty list, and any difficulty other than 1 or 2 also returns null. A
        // found list is the dictionary's own list, so changes to it change the stored data.
        if ((LEVEL_DIFFICULTY)difficultyType == LEVEL_DIFFICULTY.NORMAL)
        {
            List<Protoinstance_level> listLevelMsg = new List<Protoinstance_level>();
            bool result = Dict_NormalLevel.TryGetValue(chapterID, out listLevelMsg);
            return result ? listLevelMsg : null;
        }
        else if ((LEVEL_DIFFICULTY)difficultyType == LEVEL_DIFFICULTY.HARD)
        {
            List<Protoinstance_level> listLevelMsg = new List<Protoinstance_level>();
            bool result = Dict_HardLevel.TryGetValue(chapterID, out listLevelMsg);
            return result ? listLevelMsg : null;
        }
        return null;
    }
    /// <summary>
    /// 判断是否杀死异界兽活动关卡
    /// </summary>
    /// <returns></returns>
    public bool JudgeBlackMolingLevel()
    {
        // Looks up the prototype of the scene SceneManager reports as current, not
        // CurrentGameLevelID, so that scene id must have a prototype entry.
        Protoinstance_level go = Singleton<ProtoManager>.instance.Protoinstance_levelMgrTable.get(Singleton<SceneManager>.instance.currentSceneId);
        if (go.type == 4)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 判断是否是从活动模块进入活动战斗
    /// </summary>
    /// <returns></returns>
    public bool JudgeActivityLevel()
    {
        Protoinstance_level go = Singleton<ProtoManager>.instance.Protoinstance_levelMgrTable.get(Singleton<SceneManager>.instance.currentSceneId);
        // Returns true only for prototype types 31 to 34.
        if (go.type == 31 || go.type == 33 || go.type == 32 || go.type == 34)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 初始化字典,方便需要的地方调用数据
    /// </summary>
    void _setDictContent()
    {
        // Both dictionaries are cleared first, so a rebuild after reset does not duplicate
        // entries.
        Dict_NormalLevel.Clear();
        Dict_HardLevel.Clear();
        foreach (Protoinstance_level item in _listAllProtoGameLevel)
        {
            int id = item.id;
            // The id is split by decimal digits: id / 10000 gives the type and (id / 100) % 100
            // the chapter. For id 10203, type is 1 and chapterId is 102, so the level goes to
            // Dict_NormalLevel[2]; id 20105 goes to Dict_HardLevel[1]. Ids of any other type are
            // left out of both dictionaries.
            int type = (int)(id / 10000);
            if (type == 1)
            {
                int chapterId = (int)(id / 100);
                int result = (int)(chapterId % 100);
                // The first level of a chapter creates its list, and later levels append to it.
                if (!Dict_NormalLevel.ContainsKey(result))
                {
                    List<Protoinstance_level> listInstanceLevel = new List<Protoinstance_level>();
                    Dict_NormalLevel.Add(result, listInstanceLevel);
                    Dict_NormalLevel[result].Add(item);
                }
                else
                {
                    Dict_NormalLevel[result].Add(item);
                }
            }
            else if (type == 2)
            {
                int chapterId = (int)(id / 100);
                int result = (int)(chapterId % 100);
                if (!Dict_HardLevel.ContainsKey(result))
                {
                    List<Protoinstance_level> listInstanceLevel = new List<Protoinstance_level>();
                    Dict_HardLevel.Add(result, listInstanceLevel);
                    Dict_HardLevel[result].Add(item);
                }
                else
                {
                    Dict_HardLevel[result].Add(item);
                }
            }
        }
    }
    public void initAllGameLevelContent()
    {
        // Once the flag is set, further calls return at once without rereading the prototype
        // table.
        if (bHasInitAllGameLevelData)
        {
            return;
        }
        // Copies each prototype from the ProtoManager table into _listAllProtoGameLevel, then
        // builds the chapter dictionaries from that list.
        Dictionary<int, Protoinstance_level> startable = Singleton<ProtoManager>.instance.Protoinstance_levelMgrTable.get();
        foreach (KeyValuePair<int, Protoinstance_level> item in startable)
        {
            _listAllProtoGameLevel.Add(item.Value);
        }
        _setDictContent();
        bHasInitAllGameLevelData = true;
    }
    public void reset()
    {
        // Clears the server records, reward list and prototype data, returns the state to
        // NotInLevel and rebuilds the prototype dictionaries at once. _ChapterReward, awardid and
        // the drop data are not touched.
        _listGameLevel.Clear();
        _listChapterReward.Clear();
        _listAllProtoGameLevel.Clear();
        Dict_NormalLevel.Clear();
        Dict_HardLevel.Clear();
        bHasInitAllGameLevelData = false;
        _currentLevelState = Level_State.NotInLevel;
        initAllGameLevelContent();
        bLevelEnd = false;
    }
    
    private void LevelSucceedDestHand()
    {
        // Scenes 80101 to 80104 pair with the arguments 3 to 6; for scene 80102, both calls use 4.
        // When RightOperationMove returns 0 for that argument, the LeftOperationMove value is
        // stored in newhand and sent as role_guide_c2s. Other scenes send nothing.
        if(ioo.sceneManager.currentSceneId == 80101 && Singleton<RoleAtrrMgr>.instance.RightOperationMove(3) == 0)
        {
            role_guide_c2s.Data role = new role_guide_c2s.Data();
            role.guide = (ushort)Singleton<RoleAtrrMgr>.instance.LeftOperationMove(3);
            Singleton<RoleAtrrMgr>.instance.newhand = role.guide;
            Singleton<NetworkManager>.instance.Send(role.msgid, role);
        }
        else if (ioo.sceneManager.currentSceneId == 80102 && Singleton<RoleAtrrMgr>.instance.RightOperationMove(4) == 0)
        {
            role_guide_c2s.Data role = new role_guide_c2s.Data();
            role.guide = (ushort)Singleton<RoleAtrrMgr>.instance.LeftOperationMove(4);
            Singleton<RoleAtrrMgr>.instance.newhand = role.guide;
            Singleton<NetworkManager>.instance.Send(role.msgid, role);
        }
        else if (ioo.sceneManager.currentSceneId == 80103 && Singleton<RoleAtrrMgr>.instance.RightOperationMove(5) == 0)
        {
            role_guide_c2s.Data role = new role_guide_c2s.Data();
            role.guide = (ushort)Singleton<RoleAtrrMgr>.instance.LeftOperationMove(5);
            Singleton<RoleAtrrMgr>.instance.newhand = role.guide;
            Singleton<NetworkManager>.instance.Send(role.msgid, role);
        }
        else if (ioo.sceneManager.currentSceneId == 80104 && Singleton<RoleAtrrMgr>.instance.RightOperationMove(6) == 0)
        {
            role_guide_c2s.Data role = new role_guide_c2s.Data();
            role.guide = (ushort)Singleton<RoleAtrrMgr>.instance.LeftOperationMove(6);
            Singleton<RoleAtrrMgr>.instance.newhand = role.guide;
            Singleton<NetworkManager>.instance.Send(role.msgid, role);
        }
    }
    private void LevelFailComera()
    {
        // All four branches do the same thing, so panelNewHand is destroyed only in scenes 80101
        // to 80104.
        if (ioo.sceneManager.currentSceneId == 80101)
        {
            uiManager.DestroyUIPanel("panelNewHand");
        }else if(ioo.sceneManager.currentSceneId == 80102)
        {
            uiManager.DestroyUIPanel("panelNewHand");
        }else if(ioo.sceneManager.currentSceneId == 80103)
        {
            uiManager.DestroyUIPanel("panelNewHand");
        }else if(ioo.sceneManager.currentSceneId == 80104)
        {
            uiManager.DestroyUIPanel("panelNewHand");
        }
    }
    public void ClearGameLevel()
    {
        // Clears only the server records; the prototype data, the rewards and the level state
        // stay.
        _listGameLevel.Clear();
    }
    /// <summary>
    /// 根据章节获取当前章节获取总星 
    /// </summary>
    /// <param name="chapterID"></param>
    /// <returns></returns>
    public int GetChapterScore(int chapterID)
    {
        // Finds the first ChapteType entry with this chapter_id, then adds up the score of each
        // listed level the player has a record for. Levels scored 3 and 5, with a third level
        // missing, give 8.
        int CurrentChapterScore = 0;
        Protochapteandpass protoPass = null;
        foreach (var value in Singleton<ProtoManager>.instance.ChapteType.get())
        {
            if (value.Value.chapter_id == chapterID)
            {
                protoPass = value.Value;
                break;
            }
        }
        foreach (int data in protoPass.pass_type)
        {
            instance_level Info = GetLevelInfo(data);
            if (Info == null)
                continue;
            if (Info.score != 0)
            {
                CurrentChapterScore = (int)(CurrentChapterScore + Info.score);
            }
        }
        return CurrentChapterScore;
    }
    /// <summary>
    /// 根据章节ID获取当前章节获取的星数
    /// </summary>
    /// <param name="chapterID"></param>
    /// <returns></returns>
    public int GetChapterCurrentStarNum(int instanceID)
    {
        #region 返回值
        // Returns 0 unless the player has a record for instanceID itself; the chapter is then
        // taken from that level's prototype.
        int currentChapterStarNum = 0;
        #endregion
        if (GetLevelInfo(instanceID) == null)
        {
            return currentChapterStarNum;
        }
        #region 根据instanceid获取章节id        
        int chapterID = Singleton<ProtoManager>.instance.Protoinstance_levelMgrTable.get(instanceID).chapter_id;
        #endregion
        #region 根据章节获取所有关卡id
        Protochapteandpass protoPass = null;
        foreach (var value in Singleton<ProtoManager>.instance.ChapteType.get())
        {
            if (value.Value.chapter_id == chapterID)
            {
                protoPass = value.Value;
                break;
            }
        }
        #endregion
        #region 根据关卡id获取总星数
        // A level adds the number of entries in its stars list, and only if its score is nonzero;
        // a record with score 0 adds nothing.
        foreach (int data in protoPass.pass_type)
        {
            instance_level Info = GetLevelInfo(data);
            if (Info == null)
                continue;
            if (Info.score != 0)
            {
                currentChapterStarNum = currentChapterStarNum + Info.stars.Count;
            }
        }
        #endregion
        return currentChapterStarNum;
    }
    /// <summary>
    /// Gives the same count as GetChapterCurrentStarNum but takes the chapter id directly; chapter
    /// id 0 logs a warning and returns 0.
    /// </summary>
    public int GetChapterCurrentStarByChapterId(int chapterid)
    {
        #region 返回值
        int currentChapterStarNum = 0;
        #endregion
        #region 根据章节获取所有关卡id
        Protochapteandpass protoPass = null;
        foreach (var value in Singleton<ProtoManager>.instance.ChapteType.get())
        {
            if (value.Value.chapter_id == chapterid)
            {
                protoPass = value.Value;
                break;
            }
        }
        #endregion
        #region 根据关卡id获取总星数
        if (chapterid == 0)
        {
            Debug.LogWarning("error chapter id 0");
            return 0;
        }
        foreach (int data in protoPass.pass_type)
        {          
            instance_level Info = GetLevelInfo(data);
            if (Info == null)
                continue;
            if (Info.score != 0)
            {
                currentChapterStarNum = currentChapterStarNum + Info.stars.Count;
            }
        }
        #endregion
        return currentChapterStarNum;
    }
    /// <summary>
    /// 根据章节ID获取章节enginestageMap表中stage数量
    /// </summary>
    /// <param name="instanceID"></param>
    /// <returns></returns>
    public int GetChapterTotalStarNum(int instanceID)
    {
        int totalStarNum = 0;

        int chapterID = Singleton<ProtoManager>.instance.Protoinstance_levelMgrTable.get(instanceID).chapter_id;
        Protochapteandpass protoPass = null;
        foreach (var value in Singleton<ProtoManager>.instance.ChapteType.get())
        {
            if (value.Value.chapter_id == chapterID)
            {
                protoPass = value.Value;
                break;
            }
        }
        
        // The maximum is five per listed level, so a chapter that lists 8 levels gives 40.
        totalStarNum = protoPass.pass_type.Count * 5;
        return totalStarNum;
    }
    public bool isOpenChapter(int chapterid)
    {        
        // True when the chapter's last level, in the order GetDictionaryAllLevel returns, has a
        // positive score and the next chapter's first level has a record with score 0 or less.
        // That first level's star_condition must also be no greater than the stars earned in
        // chapters 1 through chapterid. If the next chapter's first level has no record yet, the
        // result is false.
        List<Protoinstance_level> instancelevel = CameraController.instance.changeLeveCamera.GetDictionaryAllLevel(ioo.protoManager.Protoinstance_levelMgrTable.get(), chapterid);        
        if (GetLevelInfo(instancelevel[instancelevel.Count - 1].id) != null && GetLevelInfo(instancelevel[instancelevel.Count - 1].id).score > 0)
        {
            List<Protoinstance_level> instancelevel2 = CameraController.instance.changeLeveCamera.GetDictionaryAllLevel(ioo.protoManager.Protoinstance_levelMgrTable.get(), chapterid + 1);
            if (GetLevelInfo(instancelevel2[0].id) != null && GetLevelInfo(instancelevel2[0].id).score <= 0 &&
                instancelevel2[0].star_condition <= GameLevelManager.instance.IsHaveStar(chapterid))//开启下一章节
            {
                return true;
            }
        }
        return false;
    }
    public int IsHaveStar(int chapterid)
    {
        int starnum = 0;
        // Sums the stars earned in chapters 1 to chapterid inclusive; for chapterid 3 it adds
        // chapters 1, 2 and 3. For chapterid 0 or less the loop never runs and the result is 0.
        for (int i = 1; i <= chapterid; i++)
        {
            int curstarnum = GetChapterCurrentStarByChapterId(i);
            starnum += curstarnum;
        }
        return starnum;
    }

    public bool IsOpenStage(int stageid)
    {
        // A stage counts as open only when the player has a record for it with a positive score; a
        // record with score 0 returns false.
        for (int i = 0; i < _listGameLevel.Count; i++)
        {
            if (_listGameLevel[i].score > 0 && (long)_listGameLevel[i].levelid == stageid)
            {
                return true;
            }
        }
        return false;
    }
}
