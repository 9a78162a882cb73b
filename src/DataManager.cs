/*
 * Keeps the player's attributes in memory and stores most game progress in PlayerPrefs, either as
 * plain ints or as comma-joined strings such as "id:useTime:extra[:role]" and "id_a:b". Awake
 * creates playerAttr and loads skills and levels from PlayerPrefs. Start registers the network
 * handlers and swaps the localized text in the proto tables. When the init message arrives,
 * handle_kb_send_init_s2c restores the last saved snapshot, rebuilds the HP, MP and bag limits,
 * opens the role panel and sends a fresh save through ClentToServer. Many keys end in the current
 * roleTypeId, so changing that id switches which stored values every later call reads and writes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using UnityEngine;


public class DataManager : Singleton<DataManager>, IManagerBase
{
    public class EquipState { public const int UPDATE = 1; }
    /// <summary>
    /// Values stored under the "language" PlayerPrefs key and compared in ChangeLanguage. CHINESE
    /// is the default and leaves the table text as loaded; the other three select the matching
    /// per-language columns.
    /// </summary>
    private enum Language
    {
        CHINESE = 1,
        ENGLISH = 2,
        JAPANESE = 3,
        COMPLEX = 4
    }

    /// <summary>
    /// Shared in-memory state that every handler below reads and writes. It is created in Awake, so
    /// any call that reaches it before Awake finds it null.
    /// </summary>
    public PlayerAttrData playerAttr;

    public bool isInitMp;

    /// <summary>
    /// Payload of the last init message, cached by handle_kb_send_init_s2c so that
    /// InitRoleInfoByType can later pick the current hero's entry. It stays null until that message
    /// arrives.
    /// </summary>
    private msg_class.kb_send_init_s2c.Data initTmp;

    /// <summary>
    /// Scene ids parsed from the "KB_level" string. InitLocalLevel and RefreshLocalLevel first
    /// clear the current list object and then assign a new one, so a caller still holding the old
    /// reference sees it emptied.
    /// </summary>
    public List<uint> KB_OpenScenIdList = new List<uint>();

    /// <summary>
    /// Reads straight from PlayerPrefs on every access; there is no cached copy to keep in sync.
    /// </summary>
    public int Gold
    {
        get { return GetLocalGold(); }
    }

    /// <summary>
    /// Names of the Lua events this class fires after updating data. InitLua registers them, and
    /// GetEvent returns null for an unregistered name, so CallLuaFunc on these events needs InitLua
    /// to have run first.
    /// </summary>
    private const string lua_handle_kb_study_skill_s2c = "lua_handle_kb_study_skill_s2c";        //玩家技能学习成功
    private const string lua_handle_kb_buy_shop_s2c = "lua_handle_kb_buy_shop_s2c";
    private const string lua_handle_kb_buy_role_s2c = "lua_handle_kb_buy_role_s2c";

    /// <summary>
    /// While false, OnGUI draws the debug buttons; the Close button sets it back to true.
    /// </summary>
    public bool isCloseGUI = true;

    /// <summary>
    /// Starts as CHINESE and is replaced in ChangeLanguage whenever the "language" key exists.
    /// </summary>
    public int languageid = (int)Language.CHINESE;

    /// <summary>
    /// Assigning _instance here lets Singleton&lt;DataManager&gt; lookups resolve to this
    /// component. playerAttr must exist before InitLocalData, because InitLocalSkill clears and
    /// fills its skill list.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        playerAttr = new PlayerAttrData();
        InitLocalData();
    }

    /// <summary>
    /// The value itself is not read anywhere here. InitLocalPlayerDataInfo only checks whether the
    /// "SendKey" key exists, to decide whether the first-run save has been sent.
    /// </summary>
    public void SetSendKey(int id)
    {
        string key = "SendKey";
        PlayerPrefs.SetInt(key, id);
    }

    /// <summary>
    /// Runs after Awake. ChangeLanguage rewrites the proto rows in place, so any text copied out of
    /// those rows before this point keeps the default wording.
    /// </summary>
    void Start()
    {
        Initialize();
        ChangeLanguage();
    }

    private void InitLocalData()
    {
        InitLocalSkill();
        InitLocalLevel();
    }

    /// <summary>
    /// The order matters: GetAllOpenedSceneId reads KB_OpenScenIdList, so the list has to be
    /// reloaded from "KB_level" first.
    /// </summary>
    private void InitLocalLevel()
    {
        KB_OpenScenIdList.Clear();

        KB_OpenScenIdList = GetLocalLevelList();
        GetAllOpenedSceneId();
    }

    /// <summary>
    /// Clearing first stops ids from an earlier load from staying in the list when AddSkill adds
    /// the stored ids.
    /// </summary>
    private void InitLocalSkill()
    {
        playerAttr.skillOpenIdList.Clear();

        playerAttr.AddSkill(SkillArry());
    }

    /// <summary>
    /// SetSkillLocal appends the id to "KB_skill", skipping ids that are already open in
    /// playerAttr. RefreshLocalSkill then rebuilds the in-memory list from that string, so the
    /// write has to come first.
    /// </summary>
    public void StudySkillLocal(uint skillID)
    {
        int id = (int)skillID;
        SetSkillLocal(id);
        // 刷新
        RefreshLocalSkill();
    }

    #region Initialize

    /// <summary>
    /// Binds each message id to one handler on this instance. These handlers share playerAttr and
    /// the PlayerPrefs keys defined further down.
    /// </summary>
    private void Initialize()
    {
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_use_item_s2c.MSGID, handle_kb_use_item_s2c);    //物品使用反馈
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_updateplot_s2c.MSGID, handle_kb_updateplot_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_updatemp_s2c.MSGID, handle_kb_updatemp_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_updateins_s2c.MSGID, handle_kb_updateins_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_updatehp_s2c.MSGID, handle_kb_updatehp_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_study_skill_s2c.MSGID, handle_kb_study_skill_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_send_init_s2c.MSGID, handle_kb_send_init_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_obtain_item_s2c.MSGID, handle_kb_obtain_item_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_move_item_s2c.MSGID, handle_kb_move_item_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.charge_ok_s2c.MSGID, handle_charge_ok_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_scene_s2c.MSGID, handle_kb_scene_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_buy_s2c.MSGID, handle_kb_buy_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_cage_damage_s2c.MSGID, handle_kb_cage_damage_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_cage_open_s2c.MSGID, handle_kb_cage_open_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_kill_npc_s2c.MSGID, handle_kb_kill_npc_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_recover_s2c.MSGID, handle_kb_recover_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_delete_item_c2s.MSGID, handle_kb_delete_item_c2s);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_send_save_game_s2c.MSGID, handle_kb_send_save_game_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.kb_save_game_s2c.MSGID, handle_kb_save_game_s2c);
    }

    /// <summary>
    /// Acknowledges a save. It removes the blocking mask that ClentToServer raised with SetMask(0f,
    /// true).
    /// </summary>
    private void handle_kb_save_game_s2c(object data)
    {
        Debug.LogWarning("Save Data Success !!");
        ioo.uiManager.SetMask(0, false);
    }

    /// <summary>
    /// Only logs the four saved strings the server echoes back; nothing is stored.
    /// </summary>
    private void handle_kb_send_save_game_s2c(object data)
    {
        msg_class.kb_send_save_game_s2c.Data handleData = ((msg_class.kb_send_save_game_s2c.Data)data);

        Debug.LogWarning("data 1 : " + handleData.data1);
        Debug.LogWarning("data 2 : " + handleData.data2);
        Debug.LogWarning("data 3 : " + handleData.data3);
        Debug.LogWarning("data 4 : " + handleData.data4);
    }

    private void handle_kb_delete_item_c2s(object data)
    {

    }

    #region Send

    public void send_kb_recover_s2c(int type, bool isOpen)
    {
    }

    /// <summary>
    /// Packs the key/value pair into value1 and value2 and sends it as-is.
    /// </summary>
    public void Send_kb_record_log_c2s(string key, string value)
    {
        msg_class.kb_record_log_c2s.Data sendData = new msg_class.kb_record_log_c2s.Data();

        sendData.value1 = key;
        sendData.value2 = value;

        Singleton<NetworkManager>.instance.Send(msg_class.kb_record_log_c2s.MSGID, sendData);
    }

    //更新HP
    public void Send_kb_updatehp_c2s(int curHP)
    {
        // heroid and hp are narrowed to ushort, so values outside 0..65535 wrap; for example, a
        // curHP of -1 is sent as 65535.
        msg_class.kb_updatehp_c2s.Data sendData = new msg_class.kb_updatehp_c2s.Data();
        sendData.heroid = (ushort)Singleton<UnitManager>.instance.roleTypeId;
        sendData.hp = (ushort)curHP;
        Singleton<NetworkManager>.instance.Send(msg_class.kb_updatehp_c2s.MSGID, sendData);
    }
    //习得技能
    public void Send_kb_study_skill_c2s(uint skillID)
    {
        // The request carries the role id, the current hero type and the skill id. The reply is
        // handled by handle_kb_study_skill_s2c.
        msg_class.kb_study_skill_c2s.Data sendData = new msg_class.kb_study_skill_c2s.Data();
        sendData.roleid = (long)Singleton<RoleAtrrMgr>.instance.roleid;
        sendData.heroid = (ushort)Singleton<UnitManager>.instance.roleTypeId;
        sendData.skillid = skillID;

        Singleton<NetworkManager>.instance.Send(msg_class.kb_study_skill_c2s.MSGID, sendData);
        // The mask stays up until handle_kb_study_skill_s2c clears it.
        ioo.uiManager.SetMask(0.5f, true);
    }

    //更新 INS
    public void Send_kb_updateins_c2s(uint InsValue)
    {
        // No message is sent. The value is stored under the per-role total INS key and then copied
        // back into playerAttr.insValue through RefreshLocalIns.
        ioo.dataManager.SetTotalInsValue((int)InsValue);
        ioo.dataManager.RefreshLocalIns();
    }

    private void handle_kb_recover_s2c(object data)
    {
        // Type 1 and type 2 each log whether recovery was switched off (state 0) or on (any other
        // state); any other type only clears the mask.
        msg_class.kb_recover_s2c.Data handleData = ((msg_class.kb_recover_s2c.Data)data);

        switch (handleData.type)
        {
            case 1:
                Debug.LogWarning(handleData.state == 0 ? "关闭回血" : "开启回血");
                break;
            case 2:
                Debug.LogWarning(handleData.state == 0 ? "关闭回蓝" : "开启回蓝");
                break;
        }
        ioo.uiManager.SetMask(0, false);
    }

    public void send_kb_buy_c2s(int buy_type)
    {
        // Applies a purchase locally with no network call. The player row is looked up by the
        // current roleTypeId, and the product row uses the same number as buy_type.
        ProtoPlayerInfo curProtoData = ioo.protoManager.ProtoPlayerInfoMgr.get(ioo.unitManager.roleTypeId);
        ProtokbProductInfo curProduct = ioo.protoManager.protokbProductInfoMgr.get(buy_type);

        switch (buy_type)
        {
            // Type 1 refills HP to the current bought maximum without raising the purchase count.
            // Type 5 raises the count first: with roleHp 100, a count going from 2 to 3 and num
            // 20, both hpMax and hpValue become 160.
            case 1:
                playerAttr.hpMax = curProtoData.roleHp + playerAttr.BuyHpMaxCount * curProduct.num;
                playerAttr.hpValue = curProtoData.roleHp + playerAttr.BuyHpMaxCount * curProduct.num;
                SetLocalHp(playerAttr.hpValue);
                break;

            case 2:
                // The MP maximum is maxDelirious × (roleMp + count), and the count is not
                // multiplied by the product's num. For example, maxDelirious 50, roleMp 3 and
                // count 1 give 200, which becomes both the new maximum and the current MP.
                playerAttr.RefreshMpMax(curProtoData.maxDelirious * (curProtoData.roleMp + playerAttr.BuyMpMaxCount));
                playerAttr.mpValue = curProtoData.maxDelirious * (curProtoData.roleMp + playerAttr.BuyMpMaxCount);
                SetLocalMp(playerAttr.mpValue);
                break;

            case 5:
                AddBuyCount(5);
                playerAttr.hpMax = curProtoData.roleHp + playerAttr.BuyHpMaxCount * curProduct.num;
                playerAttr.hpValue = curProtoData.roleHp + playerAttr.BuyHpMaxCount * curProduct.num;
                SetLocalHp(playerAttr.hpValue);
                break;

            case 4:
                AddBuyCount(4);
                playerAttr.RefreshMpMax(curProtoData.maxDelirious * (curProtoData.roleMp + playerAttr.BuyMpMaxCount));
                playerAttr.mpValue = curProtoData.maxDelirious * (curProtoData.roleMp + playerAttr.BuyMpMaxCount);
                SetLocalMp(playerAttr.mpValue);
                break;

            // The bag capacity is bag_bearing + count × num after the count is raised. For
            // example, bearing 30, count 1 and num 10 give 40.
            case 3:
                AddBuyCount(3);
                playerAttr.b_weight = curProtoData.bag_bearing + playerAttr.BuyBagMaxCount * curProduct.num;
                break;
            // Type 14 switches the game to role type 2 through SendOpenNewLevel. curProtoData was
            // looked up for the earlier role and is not used on this path.
            case 14://玩家开启新剧本
                SendOpenNewLevel();
                break;

        }
    }

    public void send_kb_resurgence_buy_c2s(int hp, int buy_type)
    {
    }

    #endregion

    #region Handle
    private void handle_kb_kill_npc_s2c(object data)
    {
        // Reset before the state check, so a failed kill leaves a drop of 0 instead of the
        // previous kill's amount.
        playerAttr.dropGoldNum = 0;

        msg_class.kb_kill_npc_s2c.Data handleData = ((msg_class.kb_kill_npc_s2c.Data)data);
        if (handleData.state == (int)msg_class.ErrorID.SUCESSFUL)
        {
            playerAttr.dropGoldNum = (int)handleData.dropnum;
        }
    }

    private void handle_kb_buy_s2c(object data)
    {
    }

    private void SendOpenNewLevel()
    {
        // Every per-role key read after this line refers to role 2. Scene 100 is then appended to
        // "KB_level" without a duplicate check, so repeating this appends it again.
        Singleton<UnitManager>.instance.roleTypeId = 2;
        int id = 100;
        msg_class.kb_scene_c2s.Data sendData = new msg_class.kb_scene_c2s.Data();
        sendData.sceneid = (uint)id;

        ioo.dataManager.SetLocalLevelStr(id);

        // The Lua buy-role event fires after the role switch and the level write, so Lua listeners
        // see the new role and the new scene.
        LuaManager._instance.LuaEventSystem.GetEvent(lua_handle_kb_buy_role_s2c).CallLuaFunc();
    }

    /// <summary>
    /// Gives the current role its starting items from the player row. Each item goes into the bag,
    /// into dicTmp and into "EquipInfoList", and a single ClentToServer at the end saves them all.
    /// </summary>
    public void InitRoleItem()
    {
        ProtoPlayerInfo handleData = Singleton<ProtoManager>.instance.ProtoPlayerInfoMgr.get(Singleton<UnitManager>.instance.roleTypeId);
        if (handleData.haveEquipAndItem.Count > 0)
        {
            Dictionary<int, BagItemInfo> dicTmp = new Dictionary<int, BagItemInfo>();
            for (int i = 0; i < handleData.haveEquipAndItem.Count; i++)
            {
                int protoID = handleData.haveEquipAndItem[i];

                ProtoitemMessage curItemMsg = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(protoID);

                // A repeated proto id gets a new key of protoID × 10000 plus the count from
                // FindCountInDic. For example, a second 2001 with a count of 1 becomes 20010001,
                // which GetEquipInfoDic maps back to 2001 through its first four digits.
                if (dicTmp.ContainsKey(protoID))
                {
                    //查找是否已有XX相同的物品
                    int count = Singleton<BagManager>.instance.FindCountInDic(protoID, dicTmp);
                    if (count == 0)
                    {
                        protoID = protoID;
                    }
                    else
                    {
                        protoID = protoID * 10000 + count;
                    }
                }
                BagItemInfo itemInfo = Singleton<BagManager>.instance.AddBagItemInfo(protoID, (int)curItemMsg.useTime);
                dicTmp.Add(protoID, itemInfo);
                Debug.LogWarning("初始化阿芙拉物品--------------------------------------");
                // Type 1 appends the entry. SetEquipInfoList ignores id 1001, so that item goes
                // into the bag but is not added to the saved equipment string.
                Singleton<DataManager>.instance.SetEquipInfoList(protoID, itemInfo, 1);
            }
            ClentToServer();
        }
    }

    private void handle_charge_ok_s2c(object data)
    {
        msg_class.charge_ok_s2c.Data handleData = ((msg_class.charge_ok_s2c.Data)data);
        // Clears the mask first so the message box is not blocked. Title and content come from two
        // fixed language rows whose character field ChangeLanguage may already have swapped.
        ioo.uiManager.SetMask(0, false);

        ProtolanguageKB titleRow = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(90001);
        ProtolanguageKB contentRow = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(90002);

        panelMessageBoxKb.ShowMessageBox(new panelMessageBoxKb.MessageInfo()
        {
            messageID = "charge_ok_s2c",
            buttonType = (int)panelMessageBoxKb.MessageType.BUTTON1,
            title = titleRow.character,
            content = contentRow.character
        });
    }

    /// <summary>
    /// Registers each Lua event only when GetEvent finds none, so it can run any number of times
    /// without creating duplicate registrations.
    /// </summary>
    private void InitLua()
    {
        if (LuaManager._instance.LuaEventSystem.GetEvent(lua_handle_kb_study_skill_s2c) == null)
        {
            LuaManager._instance.LuaEventSystem.RegisterLuaEvent(lua_handle_kb_study_skill_s2c);
        }
        if (LuaManager._instance.LuaEventSystem.GetEvent(lua_handle_kb_buy_shop_s2c) == null)
        {
            LuaManager._instance.LuaEventSystem.RegisterLuaEvent(lua_handle_kb_buy_shop_s2c);
        }
        if (LuaManager._instance.LuaEventSystem.GetEvent(lua_handle_kb_buy_role_s2c) == null)
        {
            LuaManager._instance.LuaEventSystem.RegisterLuaEvent(lua_handle_kb_buy_role_s2c);
        }
    }

    private void handle_kb_move_item_s2c(object data)
    {
        msg_class.kb_move_item_s2c.Data handleData = ((msg_class.kb_move_item_s2c.Data)data);
    }

    private void handle_kb_obtain_item_s2c(object data)
    {
        msg_class.kb_obtain_item_s2c.Data handleData = ((msg_class.kb_obtain_item_s2c.Data)data);

        // The Lua shop event fires before the new items are added, so Lua listeners run while the
        // bag still lacks them. Each item proto id is looked up in the item table and added with
        // the flag set to true.
        ioo.uiManager.SetMask(0f, false);

        LuaManager._instance.LuaEventSystem.GetEvent(lua_handle_kb_buy_shop_s2c).CallLuaFunc();

        for (int i = 0; i < handleData.newlist.Count; i++)
        {
            ProtoitemMessage curItemMsg = ioo.protoManager.ProtoItemMessageMgr.get((int)handleData.newlist[i].itemproto);
            Singleton<BagManager>.instance.AddItemInBag(curItemMsg.id, true);
        }
    }

    /// <summary>
    /// The order here matters. InitLua runs first; InitLocalPlayerDataInfo then restores the saved
    /// snapshot and the limits; the lists are cleared; the payload is cached; and the skills are
    /// rebuilt from the local "KB_skill" string, not from the payload.
    /// </summary>
    private void handle_kb_send_init_s2c(object data)
    {
        try
        {
            InitLua();
            InitLocalPlayerDataInfo();
            playerAttr.skillOpenIdList.Clear();
            playerAttr.skillIdValue.Clear();
            playerAttr.cageInfoList.Clear();

            //  初始化技能数据
            initTmp = ((msg_class.kb_send_init_s2c.Data)data);
            // skillIdValue and skillOpenIdList are both filled from the same local skill string.
            playerAttr.AddSkillBValue(SkillArry());
            playerAttr.AddSkill(SkillArry());
            playerAttr.current_plot_id = initTmp.plot;
            // The current plot and the opened cages are the only values taken from the payload
            // here; the hero stats wait for InitRoleInfoByType.
            playerAttr.GetAllOpenCageId(initTmp.cagelist);
            // 初始化精神值
            SetCurDelirious(playerAttr.mpValue);
            SetCurDeliriouCount(playerAttr.mpVlaueCount);
            SetPlayerHp(playerAttr.hpValue);

            LoadScenServer();

            // The HP recovery is called with initial true, so its timestamp is kept for the next
            // check. The MP recovery always sends and resets its timestamp.
            RefreshRecoverHp(true);
            RefreshRecoverMp();
            // Any exception aborts the remaining steps, and only its message is logged.
            ClentToServer();
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }
    }

    public void InitRoleInfoByType(){
        // Scans the cached init hero list for the current roleTypeId and copies that entry's stats
        // into playerAttr. If no entry matches, nothing changes. It needs the init message to have
        // arrived, because initTmp is null until then.
        for (int i = 0; i < initTmp.herolist.Count; i++)
        {
            if (initTmp.herolist[i].heroid == (ushort)Singleton<UnitManager>.instance.roleTypeId)
            {
                playerAttr.insValue = (int)initTmp.herolist[i].ins;
                playerAttr.hpValue = initTmp.herolist[i].hp;
                playerAttr.RefreshMp(initTmp.herolist[i].mp);
                playerAttr.RefreshMpMax(initTmp.herolist[i].mpmax);
                playerAttr.hpMax = initTmp.herolist[i].hpmax;
                playerAttr.b_weight = initTmp.herolist[i].packagenum;
            }
        }
    }

    /// <summary>
    /// 把本地的数据同步到服务器上
    /// </summary>
    public void ClentToServer()
    {
        // Builds the four strings to save: the equipment string after ClearErrorStr has filtered
        // it, the raw box string, the relic string with repeats removed, and one combined door
        // string.
        string equipStr = ClearErrorStr();
        string ReorganizitionBoxStr = GetReorganizitionBoxStr();
        string reliceStr = DeletHaveGetRelice();

        List<ProtoOpenDoor> listOpenDoor = new List<ProtoOpenDoor>(Singleton<ProtoManager>.instance.ProtoOpenDoorTable.get().Values);

        string safeDoorStr = string.Empty;
        if (listOpenDoor.Count > 0)
        {
            // Door entries are "doorId_state" pairs in the order of the table's values. Container
            // and task material entries are then appended to the same string, and SetDoorList
            // later tells them apart by id. For example, "7_1,8_0,300_4:5".
            safeDoorStr = listOpenDoor[0].doorID + "_" + GetSafeHouseDoorState(listOpenDoor[0].doorID);

            for (int i = 1; i < listOpenDoor.Count; i++)
            {
                safeDoorStr = safeDoorStr + "," + listOpenDoor[i].doorID + "_" + GetSafeHouseDoorState(listOpenDoor[i].doorID);
            }
            Debug.LogWarning("Door : " + safeDoorStr);
        }

        List<int> qiulongIdKey = new List<int>();

        foreach (int key in Singleton<ProtoManager>.instance.ProtolaoLongInfoMgrTabel.get().Keys)
        {
            qiulongIdKey.Add(key);
        }

        for (int j = 0; j < qiulongIdKey.Count; j++)
        {
            if (!string.IsNullOrEmpty(GetQiuLongMaterial(qiulongIdKey[j])))
            {
                // Container materials pass through DeleteQiuLongMaterial, so only materials that
                // the container still accepts are saved.
                safeDoorStr = safeDoorStr + "," + DeleteQiuLongMaterial(GetQiuLongMaterial(qiulongIdKey[j]));
            }
        }

        // 任务材料
        List<int> taskIdKey = new List<int>();

        foreach (int key in ioo.protoManager.protoTaskKBMgrTabel.get().Keys)
        {
            taskIdKey.Add(key);
        }

        for (int j = 0; j < taskIdKey.Count; j++)
        {
            if (!string.IsNullOrEmpty(GetTaskMaterial(taskIdKey[j])))
            {
                safeDoorStr = safeDoorStr + "," + GetTaskMaterial(taskIdKey[j]);
            }
        }

        // The same strings are kept under the Server* keys, which are what ServerToClent reads
        // back on the next init. The send and the mask follow, and handle_kb_save_game_s2c clears
        // the mask.
        SetServerEquipStr(equipStr);
        SetServerBoxStr(ReorganizitionBoxStr);
        SetServerReleicStr(reliceStr);
        SetServerDoorStr(safeDoorStr);
        Singleton<NetworkManager>.instance.Send(msg_class.kb_save_game_c2s.MSGID, new msg_class.kb_save_game_c2s.Data(equipStr, ReorganizitionBoxStr, reliceStr, safeDoorStr));

        ioo.uiManager.SetMask(0f, true);
    }

    public void ServerToClent()
    {
        // The equipment and box snapshots are stored per role, while the relic and door snapshots
        // are shared by all roles. The restored equipment overwrites "EquipInfoList", which has no
        // role suffix.
        string equipStr = PlayerPrefs.GetString("ServerEquip" + ioo.unitManager.roleTypeId.ToString());
        string ReorganizitionBoxStr = PlayerPrefs.GetString("ServerBoxStr" + ioo.unitManager.roleTypeId.ToString());
        string reliceStr = PlayerPrefs.GetString("ServerReliceStr");
        string safeDoorStr = PlayerPrefs.GetString("ServerDoorStr");

        Debug.LogWarning(" 装备: " + equipStr);
        Debug.LogWarning(" 整备箱: " + ReorganizitionBoxStr);
        Debug.LogWarning(" 遗物: " + reliceStr);
        Debug.LogWarning(" 门: " + safeDoorStr);

        SetEquipInfoList(equipStr);
        SetBoxList(ReorganizitionBoxStr);
        SetRelicList(reliceStr);

        // The door string is only applied when it is not empty, because SetDoorList parses every
        // comma-separated entry as "id_rest".
        if (!string.IsNullOrEmpty(safeDoorStr))
        {
            SetDoorList(safeDoorStr);
        }
    }

    /// <summary>
    /// 购买增加数量
    /// </summary>
    private void AddBuyCount(int key)
    {
        // Raises the stored purchase count by one and copies the new total into playerAttr. Keys
        // 3, 5 and 4 match the buy types for bag, HP and MP; any other key does nothing.
        switch (key)
        {
            case 3:
                SetBuyBagWight(1);
                playerAttr.BuyBagMaxCount = GetBuyBagWight();
                break;

            case 5:
                SetBuyHpMaxCount(1);
                playerAttr.BuyHpMaxCount = GetBuyHpMaxCount();
                break;

            case 4:
                SetBuyMpMaxCount(1);
                playerAttr.BuyMpMaxCount = GetBuyMpMaxCount();
                break;
        }
    }

    private void handle_kb_study_skill_s2c(object data)
    {
        msg_class.kb_study_skill_s2c.Data handleData = ((msg_class.kb_study_skill_s2c.Data)data);
        // Clears the mask, stores each learned skill id (each store also rebuilds the open-skill
        // list), and fires the Lua event once after all of them.
        ioo.uiManager.SetMask(0f, false);
        for (int i = 0; i < handleData.skilllist.Count; i++)
        {
            StudySkillLocal(handleData.skilllist[i]);
        }
        LuaManager._instance.LuaEventSystem.GetEvent(lua_handle_kb_study_skill_s2c).CallLuaFunc();
    }

    //玩家地牢Hp变化
    private void handle_kb_cage_damage_s2c(object data)
    {
        //地牢HP变化
        msg_class.kb_cage_damage_s2c.Data handleData = ((msg_class.kb_cage_damage_s2c.Data)data);

        // Saves the cage HP under the key cageid followed by roleTypeId, so cage 12 for role 1
        // uses key "121". The cage is then updated in cageInfoList if its id is already there, or
        // added if it is not.
        msg_class.kb_cage cageData = new msg_class.kb_cage();
        cageData.cageid = handleData.cageid;
        cageData.hp = handleData.hp;
        SetQiulongInfo((int)handleData.cageid,handleData.hp);
        if (playerAttr.cageInfoList.Count == 0)
        {
            playerAttr.cageInfoList.Add(cageData);
        }
        else
        {
            bool isFound = false;
            for (int i = 0; i < playerAttr.cageInfoList.Count; i++)
            {
                if (playerAttr.cageInfoList[i].cageid == handleData.cageid)
                {
                    playerAttr.cageInfoList[i].hp = handleData.hp;
                    isFound = true;
                    break;
                }
            }
            if (!isFound)
            {
                playerAttr.cageInfoList.Add(cageData);
            }
        }
    }

    //玩家地牢Hp变化
    private void handle_kb_cage_open_s2c(object data)
    {
        //地牢HP变化
        msg_class.kb_cage_open_s2c.Data handleData = ((msg_class.kb_cage_open_s2c.Data)data);
        // Does the same update as the damage handler: it stores the HP under the cage and role
        // key, then updates or adds the cage entry by cageid.
        msg_class.kb_cage cageData = new msg_class.kb_cage();
        cageData.cageid = handleData.cageid;
        cageData.hp = handleData.hp;

        SetQiulongInfo((int)handleData.cageid, handleData.hp); 

        if (playerAttr.cageInfoList.Count == 0)
        {
            playerAttr.cageInfoList.Add(cageData);
        }
        else
        {
            bool isFound = false;
            for (int i = 0; i < playerAttr.cageInfoList.Count; i++)
            {
                if (playerAttr.cageInfoList[i].cageid == handleData.cageid)
                {
                    playerAttr.cageInfoList[i].hp = handleData.hp;
                    isFound = true;
                    break;
                }
            }
            if (!isFound)
            {
                playerAttr.cageInfoList.Add(cageData);
            }
        }
    }

    //Kb_updatehp_s2c  更新HP
    private void handle_kb_updatehp_s2c(object data)
    {
        //地牢更新HP
        msg_class.kb_updatehp_s2c.Data handleData = ((msg_class.kb_updatehp_s2c.Data)data);
        //地牢更新HP
        if (handleData.heroid == Singleton<UnitManager>.instance.roleTypeId)
        {
            // The server's HP is only applied when it is for the current hero. The local
            // "playerHP" write below always runs, even when the message was for another hero.
            playerAttr.hpValue = handleData.hp;
        }
        ioo.uiManager.SetMask(0, false);
        SetPlayerHp(playerAttr.hpValue);
        LuaManager._instance.LuaEventSystem.GetEvent(lua_handle_kb_buy_shop_s2c).CallLuaFunc();
    }

    //更新INS
    private void handle_kb_updateins_s2c(object data)
    {
        //地牢更新INS
        msg_class.kb_updateins_s2c.Data handleData = ((msg_class.kb_updateins_s2c.Data)data);

        // Stores the server's INS only for the current hero. When panelFight is open, that panel
        // gets the new value and the per-role "InsValue" key is reset to 0, while "InsValueTotal"
        // is left unchanged.
        if (handleData.heroid == Singleton<UnitManager>.instance.roleTypeId)
        {
            playerAttr.insValue = (int)handleData.ins;
        }

        if (ioo.uiManager.getUIPanelState("panelFight"))
        {
            Singleton<panelFight>.instance.RefreshIns(playerAttr.insValue);
            SetInsValue(0);
        }
    }

    /// <summary>
    /// Writes the per-role total key and the in-memory value together so the two stay equal.
    /// </summary>
    public void RefereshLocalIns(int insValue)
    {
        SetTotalInsValue(insValue);
        playerAttr.insValue = insValue;
    }

    //更新MP
    private void handle_kb_updatemp_s2c(object data)
    {
        msg_class.kb_updatemp_s2c.Data handleData = ((msg_class.kb_updatemp_s2c.Data)data);

        // The stored MP and MP count are read back after RefreshMp, so they hold whatever
        // RefreshMp derives from the server's value.
        playerAttr.RefreshMp(handleData.mp);
        Debug.LogWarning("服务器返回来的MP ： " + handleData.mp);
        ioo.uiManager.SetMask(0, false);
        LuaManager._instance.LuaEventSystem.GetEvent(lua_handle_kb_buy_shop_s2c).CallLuaFunc();
        SetCurDelirious(playerAttr.mpValue);
        SetCurDeliriouCount(playerAttr.mpVlaueCount);
    }

    //更新当前剧情
    private void handle_kb_updateplot_s2c(object data)
    {
        msg_class.kb_updateplot_s2c.Data handleData = ((msg_class.kb_updateplot_s2c.Data)data);

        // Replaces the current plot id with the one from the server.
        playerAttr.current_plot_id = (int)handleData.plotid;
    }

    //道具使用反馈
    private void handle_kb_use_item_s2c(object data)
    {
        msg_class.kb_use_item_s2c.Data handleData = ((msg_class.kb_use_item_s2c.Data)data);
    }

    private void handle_kb_scene_s2c(object data)
    {
    }
    #endregion
    #endregion


    private void LoadScenServer()
    {
        // Opens the role-select panel with the preload scene status.
        Singleton<UIManager>.instance.showUIPanel("panelSelectRoleKB", 1, UIPanel.SceneStatus.SceneStatus_PreLoad);
    }

    /// <summary>
    /// Unlocks map markers from the opened scenes by adding scene id + 1, and also scene id + 10
    /// unless the role type is 2, to UnitManager.openID, skipping ids that are already there. For
    /// [100, 200] on role 1 this adds 101, 110, 201 and 210. On role 2 it returns after 101.
    /// </summary>
    private void GetAllOpenedSceneId()
    {
        //刷新地图指示器图片
        for (int i = 0; i < KB_OpenScenIdList.Count; i++)
        {
            if (KB_OpenScenIdList[i] != 90101)
            {
                int id = (int)KB_OpenScenIdList[i] + 1;
                if (!Singleton<UnitManager>.instance.openID.Contains(id))
                {
                    Singleton<UnitManager>.instance.openID.Add(id);
                }

                //新手剧本地图上不开起来使用画圈面板方式
                if (ioo.unitManager.roleTypeId == 2)
                {
                    return;
                }

                id = (int)KB_OpenScenIdList[i] + 10;
                if (!Singleton<UnitManager>.instance.openID.Contains(id))
                {
                    Singleton<UnitManager>.instance.openID.Add(id);
                }
            }
        }
    }

    #region storyId

    /// <summary>
    /// Returns 105 when no story id has been stored, so the first SetStoryInfo stores 106.
    /// </summary>
    public int GetStoryInfo()
    {
        string key = "storyId";
        return PlayerPrefs.GetInt(key, 105);
    }

    public void SetBuyItemIndex(int protoID)
    {
    }

    /// <summary>
    /// Maps product ids 5, 4 and 3 to the stored HP, MP and bag purchase counts; any other id
    /// returns 0.
    /// </summary>
    public int GetBuyItemIndex(int protoID)
    {
        int value = 0;
        switch (protoID)
        {
            case 5:
                value = playerAttr.BuyHpMaxCount;
                break;
            case 4:
                value = playerAttr.BuyMpMaxCount;
                break;
            case 3:
                value = playerAttr.BuyBagMaxCount;
                break;
        }
        return value;
    }

    public void SetStoryInfo()
    {
        string key = "storyId";
        PlayerPrefs.SetInt(key, GetStoryInfo() + 1);
    }

    #endregion

    /// <summary>
    /// Reads memory, while SetPlayerHp writes the shared "playerHP" key, which is not the per-role
    /// "KB_HP_" key that GetLocalHp reads.
    /// </summary>
    public int GetPlayerHp()
    {
        return playerAttr.hpValue;
    }

    public void SetPlayerHp(int curHp)
    {
        string key = "playerHP";
        PlayerPrefs.SetInt(key, curHp);
    }

    public void SetQiulongInfo(int qiulongId, int hpValue)
    {
        // The key is the cage id followed by the role id, the same scheme the cage handlers use.
        string key = qiulongId.ToString() + ioo.unitManager.roleTypeId.ToString();

        PlayerPrefs.SetInt(key, hpValue);
    }

    public int GetQiuLongInfo(int qiulongID)
    {
        string key = qiulongID.ToString() + ioo.unitManager.roleTypeId.ToString();

        ProtomonstorInfo curData = Singleton<ProtoManager>.instance.ProtoMonstorInfoMgrTabel.get(qiulongID);

        // When nothing is stored for this cage and role, the monster table's full HP is returned.
        return PlayerPrefs.GetInt(key, curData.m_allHP);
    }

    /// <summary>
    /// Keeps the "qiulong{role}" string of "id:hp" pairs and clamps negative HP to 0. With
    /// "3:50,4:20" stored, calling (4, -5) gives "3:50,4:0" and calling (6, 10) gives
    /// "3:50,4:20,6:10".
    /// </summary>
    public void SetQiulongInfoAllStr(int qiulongId, int hpValue)
    {
        string key = "qiulong" + ioo.unitManager.roleTypeId.ToString();

        string value = string.Empty;

        if (hpValue <= 0)
        {
            hpValue = 0;
        }

        if (string.IsNullOrEmpty(GetQiuLongInfoStr()))
        {
            value = qiulongId + ":" + hpValue;
        }
        else
        {
            bool isHave = false;
            value = GetQiuLongInfoStr();

            string _hpValue = string.Empty;
            string finalValue = string.Empty;

            string[] valueArr = value.Split(',');
            List<int> quilongArr = new List<int>();
            for (int i = 0; i < valueArr.Length; i++)
            {
                string[] vArr = valueArr[i].Split(':');
                quilongArr.Add(int.Parse(vArr[0]));
            }

            // The first pass only finds out whether the id is present. The second pass rebuilds
            // the string and replaces only the matching pair, keeping the order of the others.
            for (int m = 0; m < quilongArr.Count; m++)
            {
                if (quilongArr[m] == qiulongId)
                {
                    isHave = true;
                }
            }

            if (isHave)
            {
                for (int i = 0; i < valueArr.Length; i++)
                {
                    string[] vArr = valueArr[i].Split(':');
                    if (int.Parse(vArr[0]) == qiulongId)
                    {
                        valueArr[i] = vArr[0] + ":" + hpValue;
                    }
                    else
                    {
                        valueArr[i] = valueArr[i];
                    }

                    if (string.IsNullOrEmpty(finalValue))
                    {
                        finalValue = valueArr[i];
                    }
                    else
                    {
                        finalValue = finalValue + "," + valueArr[i];
                    }
                }

                value = finalValue;
            }
            else
            {
                _hpValue = qiulongId + ":" + hpValue;

                value = value + "," + _hpValue;
            }
        }

        PlayerPrefs.SetString(key, value);
    }

    /// <summary>
    /// Role type 2 always gets 0. An empty string, or an id missing from the pairs, gets the
    /// monster's full HP; otherwise the stored HP is returned. With "3:50,4:0", id 4 returns 0 and
    /// id 9 returns m_allHP.
    /// </summary>
    public int GetQiuLongInfoAllStr(int qiulongID)
    {
        int value = 0;

        if (Singleton<UnitManager>.instance.roleTypeId == 2)
        {
            return value;
        }

        ProtomonstorInfo curData = Singleton<ProtoManager>.instance.ProtoMonstorInfoMgrTabel.get(qiulongID);

        if (string.IsNullOrEmpty(GetQiuLongInfoStr()))
        {
            value = curData.m_allHP;
        }
        else
        {
            string[] valueArr = GetQiuLongInfoStr().Split(',');
            for (int i = 0; i < valueArr.Length; i++)
            {
                string[] vArr = valueArr[i].Split(':');
                // When the scan reaches the last pair without a match, it returns the full HP. If
                // the last pair does match, the else branch returns its stored value.
                if (i == valueArr.Length - 1 && int.Parse(vArr[0]) != qiulongID)
                {
                    value = curData.m_allHP;
                    break;
                }
                else
                {
                    if (int.Parse(vArr[0]) == qiulongID)
                    {
                        value = int.Parse(vArr[1]);
                        break;
                    }
                }
            }
        }

        return value;
    }

    public string GetQiuLongInfoStr()
    {
        string key = "qiulong" + ioo.unitManager.roleTypeId.ToString();

        return PlayerPrefs.GetString(key);
    }

    public void SetQiulongInfoStr(string content)
    {
        string key = "qiulong" + ioo.unitManager.roleTypeId.ToString();

        PlayerPrefs.SetString(key, content);
    }

    /// <summary>
    /// 把技能设置为 攻3
    /// </summary>
    public void AddSkillId(int id)
    {
        string listId = id.ToString();
        string key = "skillId_";
        PlayerPrefs.SetInt(key + listId[0] + "_" + listId[1], 1);
    }

    /// <summary>
    /// 商店信息重置
    /// </summary>
    public void ClearShop()
    {
        string bagWeightKey = "BagWight_Count" + ioo.unitManager.roleTypeId.ToString();
        string mpMaxKey = "MpMax_Count" + ioo.unitManager.roleTypeId.ToString();
        string hpMaxKey = "HpMax_Count" + ioo.unitManager.roleTypeId.ToString();

        if (PlayerPrefs.HasKey(bagWeightKey))
        {
            PlayerPrefs.DeleteKey(bagWeightKey);
        }
        if (PlayerPrefs.HasKey(mpMaxKey))
        {
            PlayerPrefs.DeleteKey(mpMaxKey);
        }
        if (PlayerPrefs.HasKey(hpMaxKey))
        {
            PlayerPrefs.DeleteKey(hpMaxKey);
        }
    }

    /// <summary>
    /// Removes the stored skill string. playerAttr.skillOpenIdList keeps its ids until
    /// RefreshLocalSkill or InitLocalSkill runs.
    /// </summary>
    public void ClearLocalSkill()
    {
        string key = "KB_skill";
        if (PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.DeleteKey(key);
        }
    }

    /// <summary>
    /// Wipes every PlayerPrefs key of the app, including gold, language, progress and the "SendKey"
    /// first-run marker.
    /// </summary>
    public void ClearAll()
    {
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// 案件日志  技能全关
    /// </summary>
    public void CloseSkill()
    {

        // Turns off the flag for every skill in the table, using the same two-digit key scheme as
        // AddSkillId.
        foreach (var item in Singleton<ProtoManager>.instance.protoSkillInfoMgr.get())
        {
            string listId = item.Key.ToString();
            string key = "skillId_";
            PlayerPrefs.SetInt(key + listId[0] + "_" + listId[1], 0);
        }
    }

    /// <summary>
    /// 获取当前技能的开启状态
    /// </summary>
    /// <param name="id">ProtoSkill id</param>
    /// <returns>openState</returns>
    public bool GetSkillId(int id)
    {
        // Reads the two-digit flag key; only a stored value above 0 counts as open, and a missing
        // key counts as closed.
        string skillID = id.ToString();
        string key = "skillId_";
        return PlayerPrefs.GetInt(key + skillID[0] + "_" + skillID[1], 0) > 0;
    }

    /// <summary>
    /// Draws the debug buttons while isCloseGUI is false; Unity calls OnGUI for each GUI event. The
    /// INS button writes the total key and then reloads it into playerAttr.
    /// </summary>
    public void OnGUI()
    {
        if (!isCloseGUI)
        {
            if (GUILayout.Button("Clear AllSkill", GUILayout.Width(200), GUILayout.Height(50)))
            {
                CloseSkill();
            }
            if (GUILayout.Button("+100 星矿", GUILayout.Width(200), GUILayout.Height(50)))
            {
                SetLocalGold(1, 100);
            }
            if (GUILayout.Button("Set 100000 INS", GUILayout.Width(200), GUILayout.Height(50)))
            {
                SetTotalInsValue(100000);
                playerAttr.insValue = GetTotalInsValue();
            }
            if (GUILayout.Button("Clear shop", GUILayout.Width(200), GUILayout.Height(50)))
            {
                ClearShop();
            }
            if (GUILayout.Button("Clear localSkill", GUILayout.Width(200), GUILayout.Height(50)))
            {
                ClearLocalSkill();
            }
            if (GUILayout.Button("Clear ALL", GUILayout.Width(200), GUILayout.Height(50)))
            {
                ClearAll();
            }
            if (GUILayout.Button("Close", GUILayout.Width(200), GUILayout.Height(50)))
            {
                isCloseGUI = true;
            }
        }
    }

    /// <summary>
    /// 获取装备数据
    /// </summary>
    public string GetEquipInfoList()
    {
        // The shared equipment string with no role suffix, or an empty string when nothing is
        // stored.
        string key = "EquipInfoList";
        return PlayerPrefs.GetString(key, string.Empty);
    }

    /// <summary>
    /// 设置默认装备
    /// </summary>
    public void SetEquipInfoList(string content)
    {
        // Overwrites the whole equipment string. ServerToClent uses this to restore the saved
        // snapshot.
        string key = "EquipInfoList";
        PlayerPrefs.SetString(key, content);
    }

    /// <summary>
    /// 服务器存储角色箱子数据
    /// </summary>
    public void SetBoxList(string content)
    {
        string key = "ReorganizitionBox";
        PlayerPrefs.SetString(key, content);
    }

    /// <summary>
    /// 服务器存储角色遗物数据
    /// </summary>
    public void SetRelicList(string content)
    {
        string key = "Relic";
        PlayerPrefs.SetString(key, content);
    }

    /// <summary>
    /// 服务器存储角色门/材料数据
    /// </summary>
    public void SetDoorList(string content)
    {
        // Splits the combined door string built by ClentToServer. Ids in the container table
        // become material strings, ids in the task table become task material strings, and all
        // other ids become door states. For example, "7_1,300_4:5" sets door 7 to 1 and stores
        // "300_4:5".
        string[] content_arr = content.Split(',');

        int id = 0;
        int state = 0;

        string[] values = null;

        for (int i = 0; i < content_arr.Length; i++)
        {
            values = content_arr[i].Split('_');
            id = int.Parse(values[0]);

            if (Singleton<ProtoManager>.instance.ProtolaoLongInfoMgrTabel.get().Keys.Contains(id)) // 玩家是否有遗留材料
            {
                // setType 0 stores "id_" plus the material list as it is, replacing anything
                // stored before.
                SetQiuLongMaterial(id, values[1], 0); // 设置底瓮对应哥在开始游戏时保存的材料
            }
            else if (ioo.protoManager.protoTaskKBMgrTabel.get().Keys.Contains(id))  //用于处理如何给玩家显示限制材料
            {
                SetTaskMaterial(id, values[1], 0);
            }
            else
            {
                state = int.Parse(values[1]);
                SetSafeHouseDoorState(id, state);
            }
        }
    }
    /// <summary>
    ///  获取当前的任务
    /// </summary>
    public List<int> GetCurrentTask()
    {
        // Returns [taskId, next material id, position] for the first unfinished task in the
        // table's key order, or an empty list once the last task has all its materials. For
        // example, task 1 needs [10, 11, 12] and has "1_10" stored, which gives [1, 11, 1].
        List<int> reMaterial = new List<int>();

        List<int> taskId = ioo.protoManager.protoTaskKBMgrTabel.get().Keys.ToList();

        // Checks the last task first. When it has as many stored materials as it needs, the empty
        // list is returned straight away.
        if (!string.IsNullOrEmpty(GetTaskMaterial(taskId[taskId.Count - 1])))
        {
            string[] taskIdValue = GetTaskMaterial(taskId[taskId.Count - 1]).Split('_');
            List<string> valueIds = taskIdValue[1].Split(':').ToList();
            if (valueIds.Count == ioo.protoManager.protoTaskKBMgrTabel.get(taskId[taskId.Count - 1]).needMaterials.Count)
            {
                return reMaterial;   // 当最后一个任务完成的时候不再显示任务，游戏胜利界面弹出
            }
        }

        for (int i = 0; i < taskId.Count; i++)
        {
            // For a task with nothing stored, the third value is the task's index in the key list,
            // not a material count.
            if (string.IsNullOrEmpty(GetTaskMaterial(taskId[i])))
            {
                reMaterial.Add(taskId[i]);
                reMaterial.Add(ioo.protoManager.protoTaskKBMgrTabel.get(taskId[i]).needMaterials[0]);
                reMaterial.Add(i);
                return reMaterial;
            }
            else
            {
                string[] value = GetTaskMaterial(taskId[i]).Split('_');
                List<string> valueIds = value[1].Split(':').ToList();
                int materialId = ioo.protoManager.protoTaskKBMgrTabel.get(taskId[i]).needMaterials[valueIds.Count];

                List<int> tmpArr = ioo.protoManager.protoTaskKBMgrTabel.get(taskId[i]).needMaterials;
                int gotCount = valueIds.Count;
                int neededCount = tmpArr.Count;

                bool isFinish = (gotCount == neededCount) ? true : false;

                if (!isFinish)
                {
                    reMaterial.Add(taskId[i]);
                    reMaterial.Add(materialId);
                    reMaterial.Add(valueIds.Count);

                    return reMaterial;
                }
            }
        }
        return reMaterial;
    }

    /// <summary>
    /// 获取装备数据信息
    /// id：道具编号
    /// useTime：道具使用次数
    /// additionUseTime：道具额外的次数
    /// </summary>
    public Dictionary<int, BagItemInfo> GetEquipInfoDic(string save_data = "")
    {
        // Parses "id:useTime[:extra[:role]]" entries from the given string, or from the filtered
        // stored string when none is given. extra defaults to 0 and role to 1.
        string equipInfoListStr = string.IsNullOrEmpty(save_data)? ClearErrorStr() : save_data;

        Debug.LogWarning("equipInfoListStr  : " + equipInfoListStr);

        Dictionary<int, BagItemInfo> equipInfoDic = new Dictionary<int, BagItemInfo>();

        if (equipInfoListStr != string.Empty)
        {
            string[] entries = equipInfoListStr.Split(',');
            foreach (string entry in entries)
            {
                string[] fields = entry.Split(':');
                int id = int.Parse(fields[0]);
                int useTime = int.Parse(fields[1]);
                int _addtime = 0;
                int roleType = 1;

                if (fields.Length > 2)
                {
                    _addtime = int.Parse(fields[2]);
                }

                if (fields.Length > 3)
                {
                    roleType = int.Parse(fields[3]);
                }
                
                BagItemInfo bagItemInfo = new BagItemInfo();
                // protoID is the first four digits of the key, so suffixed keys such as 20010001
                // map back to item 2001. A key with fewer than four digits throws.
                bagItemInfo.protoID = int.Parse(id.ToString().Substring(0, 4));
                bagItemInfo.useTime = useTime;
                bagItemInfo.additionUseTime = _addtime;
                bagItemInfo.roleType = roleType;

                // A repeated key keeps the last entry's values.
                if (equipInfoDic.ContainsKey(id))
                {
                    equipInfoDic[id] = bagItemInfo;
                }
                else
                {
                    equipInfoDic.Add(id, bagItemInfo);
                }
            }
        }
        return equipInfoDic;
    }

    /// <summary>
    /// 设置装备信息,type=1为装备，type=2为修改装备信息，type=3为删除装备
    /// </summary>
    public void SetEquipInfoList(int id, BagItemInfo info, int type = 1)
    {

        // Item 1001 is never written. Every branch starts from ClearErrorStr, so each write also
        // drops the malformed entries. Role 1 writes three fields; any other role adds the SPROTE
        // role type as a fourth field.
        if (id != 1001)
        {
            string key = "EquipInfoList";
            string value = string.Empty;
            

            // Type 1 appends, type 2 rewrites each entry with a matching id, and any other type
            // removes them. With "2001:3:0" stored on role 1, type 2 with useTime 2 gives
            // "2001:2:0", and type 3 gives an empty string.
            if (type == 1)
            {
                if (ClearErrorStr() == string.Empty)
                {
                    if (Singleton<UnitManager>.instance.roleTypeId == 1)
                    {
                        value = id.ToString() + ":" + info.useTime.ToString() + ":" + info.additionUseTime.ToString();
                    }
                    else
                    {
                        value = id.ToString() + ":" + info.useTime.ToString() + ":" + info.additionUseTime.ToString() + ":" + (int)msg_class.RoleType.SPROTE;
                    }
                }
                else
                {
                    if (Singleton<UnitManager>.instance.roleTypeId == 1)
                    {
                        value = ClearErrorStr() + "," + id.ToString() + ":" + info.useTime.ToString() + ":" + info.additionUseTime.ToString();
                    }
                    else
                    {
                        value = ClearErrorStr() + "," + id.ToString() + ":" + info.useTime.ToString() + ":" + info.additionUseTime.ToString() + ":" + (int)msg_class.RoleType.SPROTE;
                    }
                }
            }
            else if (type == 2)
            {
                string[] values = ClearErrorStr().Split(',');
                for (int i = 0; i < values.Length; i++)
                {
                    string[] vv = values[i].Split(':');
                    string temp;
                    if (int.Parse(vv[0]) != id)
                    {
                        temp = values[i];
                    }
                    else
                    {
                        if (Singleton<UnitManager>.instance.roleTypeId == 1)
                        {
                            temp = vv[0] + ":" + info.useTime.ToString() + ":" + info.additionUseTime.ToString();
                        }
                        else
                        {
                            temp = vv[0] + ":" + info.useTime.ToString() + ":" + info.additionUseTime.ToString() + ":" + (int)msg_class.RoleType.SPROTE;
                        }
                    }
                    if (value == string.Empty)
                    {
                        value = temp;
                    }
                    else
                    {
                        value += "," + temp;
                    }
                }
            }
            else
            {
                string[] values = ClearErrorStr().Split(',');
                for (int j = 0; j < values.Length; j++)
                {
                    string[] vv = values[j].Split(':');
                    if (int.Parse(vv[0]) != id)
                    {
                        if (value == string.Empty)
                        {
                            value = values[j];
                        }
                        else
                        {
                            value += "," + values[j];
                        }
                    }
                }
            }
            PlayerPrefs.SetString(key, value);
        }
    }
    


    /// <summary>
    /// Returns the stored equipment string without entries that are empty, have id 1001, have fewer
    /// than three fields, or have an empty fourth field. The order of the rest is kept. For
    /// example, "1001:1:0,2001:3,2002:1:0:2" becomes "2002:1:0:2".
    /// </summary>
    public string ClearErrorStr()
    {
        string value = string.Empty;

        //剔除错误的物品
        List<string> eqInfoList = new List<string>();
        string[] collection = GetEquipInfoList().Split(',');     //原有物品信息数组

        if (string.IsNullOrEmpty(GetEquipInfoList()))
        {
            return value;
        }

        foreach (string item in collection)
        {
            if (string.IsNullOrEmpty(item))
            {
                eqInfoList.Add(item);
                continue;
            }
            string[] vv = item.Split(':');
            if (int.Parse(vv[0]) == 1001 || (vv.Length < 3) || (vv.Length > 3 && string.IsNullOrEmpty(vv[3])))
            {
                eqInfoList.Add(item);
            }
        }
        List<string> sourceEqInfoList = collection.ToList();                //原有物品拷贝
        // Each rejected entry was collected once per occurrence, so removing them one at a time
        // removes every copy.
        for (int i = 0; i < eqInfoList.Count; i++)
        {
            if (sourceEqInfoList.Contains(eqInfoList[i]))
            {
                sourceEqInfoList.Remove(eqInfoList[i]);
            }
        }

        for (int i = 0; i < sourceEqInfoList.Count; i++)
        {
            if (i == sourceEqInfoList.Count - 1)
            {
                value += sourceEqInfoList[i];
            }
            else
            {
                value += sourceEqInfoList[i] + ",";
            }
        }

        return value;
    }

    /// <summary>
    /// 将重复遗物剔除
    /// </summary>
    public string DeletHaveGetRelice()
    {
        // Removes repeated relic ids and keeps the first occurrence of each. "5,7,5" becomes
        // "5,7", and an empty store gives an empty string.
        string returnValue = string.Empty;

        string[] reliceArray = GetRelicStr().Split(',');

        List<string> tmpReliceList = new List<string>();

        foreach (string relice in reliceArray)
        {
            if (!tmpReliceList.Contains(relice))
            {
                tmpReliceList.Add(relice);
            }
        }

        for (int i = 0; i < tmpReliceList.Count; i++)
        {
            if (string.IsNullOrEmpty(returnValue))
            {
                returnValue = tmpReliceList[i];
            }
            else
            {
                returnValue = returnValue + "," + tmpReliceList[i];
            }
        }
        return returnValue;
    }

    /// <summary>
    /// Returns false when the id is already in the relic string and true when it is not yet there.
    /// </summary>
    public bool CheckIsHaveRelice(int id)
    {
        string[] reliceArray = GetRelicStr().Split(',');

        List<string> tmpReliceList = reliceArray.ToList();

        if (tmpReliceList.Contains(id.ToString()))
        {
            return false;
        }
        return true;

    }


    public void AddItem(object obj)
    {

    }


    /// <summary>
    /// 获取遗物
    /// </summary>
    public List<int> GetRelic()
    {
        // Parses the relic ids after removing repeats, so each id appears once.
        string reliceStr = DeletHaveGetRelice();
        List<int> relicList = new List<int>();
        if (reliceStr != string.Empty)
        {
            string[] idsArr = reliceStr.Split(',');
            for (int i = 0; i < idsArr.Length; i++)
            {
                relicList.Add(int.Parse(idsArr[i]));
            }
        }
        return relicList;
    }

    /// <summary>
    /// 获取遗物字符串
    /// </summary>
    public string GetRelicStr()
    {
        string key = "Relic";
        return PlayerPrefs.GetString(key, string.Empty);
    }

    /// <summary>
    /// 设置遗物
    /// </summary>
    public void SetRelic(int id)
    {
        // Appends to the string with repeats already removed, so each write also compacts the
        // stored relic list.
        string key = "Relic";
        string value = string.Empty;
        if (DeletHaveGetRelice() == string.Empty)
        {
            value = id.ToString();
        }
        else
        {
            value = DeletHaveGetRelice() + "," + id.ToString();
        }
        PlayerPrefs.SetString(key, value);
    }

    /// <summary>
    /// 获取整备箱信息
    /// id: 道具编号
    /// useTime:道具的使用次数
    /// additionUseTime：道具额外增加的使用次数
    /// </summary>
    public Dictionary<int, BagItemInfo> GetReorganizitionBox()
    {
        // Entries with more than three fields are given the SPROTE role and the rest the FIFTH
        // role. Every entry needs at least three fields. When a key repeats, the first entry is
        // kept, unlike GetEquipInfoDic, which keeps the last.
        string str = GetReorganizitionBoxStr();
        Dictionary<int, BagItemInfo> dic = new Dictionary<int, BagItemInfo>();
        if (str != string.Empty)
        {
            string[] reorganizitionBoxListStr = str.Split(',');
            for (int i = 0; i < reorganizitionBoxListStr.Length; i++)
            {
                string[] infoStr = reorganizitionBoxListStr[i].Split(':');

                BagItemInfo info = new BagItemInfo();

                if (infoStr.Length > 3)
                {
                    info = Singleton<BagManager>.instance.AddBagItemInfo(int.Parse(infoStr[0]), int.Parse(infoStr[1]), int.Parse(infoStr[2]));
                    info.roleType = (int)msg_class.RoleType.SPROTE;
                }
                else
                {
                    info = Singleton<BagManager>.instance.AddBagItemInfo(int.Parse(infoStr[0]), int.Parse(infoStr[1]), int.Parse(infoStr[2]));
                    info.roleType = (int)msg_class.RoleType.FIFTH;
                }
                int key = int.Parse(infoStr[0]);

                if (!dic.Keys.Contains(key))
                {
                    dic.Add(key, info);
                }
            }
        }

        return dic;
    }

    /// <summary>
    /// 获取整备箱信息
    /// </summary>
    public string GetReorganizitionBoxStr()
    {
        string key = "ReorganizitionBox";
        return PlayerPrefs.GetString(key, string.Empty);
    }

    /// <summary>
    /// 设置整备箱物品信息,type=1为添加 type=2为修改装备对应的信息 type=3，为删除用的
    /// </summary>
    public void SetReorganizitionBox(int id, BagItemInfo info, int type = 1)
    {
        // Same add, update and delete scheme as the equipment writer, but it works on the raw box
        // string, with no 1001 exclusion and no filtering. In the update branch, the matching
        // entry is rebuilt from the id argument.
        string key = "ReorganizitionBox";
        string value = string.Empty;

        if (type == 1)
        {
            if (GetReorganizitionBoxStr() == string.Empty)
            {
                if (Singleton<UnitManager>.instance.roleTypeId == 1)
                {
                    value = id.ToString() + ":" + info.useTime.ToString() + ":" + info.additionUseTime.ToString();
                }
                else
                {
                    value = id.ToString() + ":" + info.useTime.ToString() + ":" + info.additionUseTime.ToString() + ":" + (int)msg_class.RoleType.SPROTE;
                }
            }
            else
            {
                if (Singleton<UnitManager>.instance.roleTypeId == 1)
                {
                    value = GetReorganizitionBoxStr() + "," + id.ToString() + ":" + info.useTime.ToString() + ":" + info.additionUseTime.ToString();
                }
                else
                {
                    value = GetReorganizitionBoxStr() + "," + id.ToString() + ":" + info.useTime.ToString() + ":" + info.additionUseTime.ToString() + ":" + (int)msg_class.RoleType.SPROTE;
                }
            }
        }
        else if (type == 2)
        {
            string[] values = GetReorganizitionBoxStr().Split(',');
            for (int i = 0; i < values.Length; i++)
            {
                string[] vv = values[i].Split(':');
                if (int.Parse(vv[0]) != id)
                {
                    if (value == string.Empty)
                    {
                        value = values[i];
                    }
                    else
                    {
                        value += "," + values[i];
                    }
                }
                else
                {
                    if (value == string.Empty)
                    {
                        if (Singleton<UnitManager>.instance.roleTypeId == 1)
                        {
                            value = id.ToString() + ":" + info.useTime.ToString() + ":" + info.additionUseTime.ToString();
                        }
                        else
                        {
                            value = id.ToString() + ":" + info.useTime.ToString() + ":" + info.additionUseTime.ToString() + ":" + (int)msg_class.RoleType.SPROTE;
                        }
                    }
                    else
                    {
                        if (Singleton<UnitManager>.instance.roleTypeId == 1)
                        {
                            value += "," + id.ToString() + ":" + info.useTime.ToString() + ":" + info.additionUseTime.ToString();
                        }
                        else
                        {
                            value += "," + id.ToString() + ":" + info.useTime.ToString() + ":" + info.additionUseTime.ToString() + ":" + (int)msg_class.RoleType.SPROTE;
                        }
                    }
                }
            }
        }
        else
        {
            string[] values = GetReorganizitionBoxStr().Split(',');
            for (int j = 0; j < values.Length; j++)
            {
                string[] vv = values[j].Split(':');
                if (int.Parse(vv[0]) != id)
                {
                    if (value == string.Empty)
                    {
                        value = values[j];
                    }
                    else
                    {
                        value += "," + values[j];
                    }
                }
            }
        }
        PlayerPrefs.SetString(key, value);
    }

    #region 当前的精神状态

    /// <summary>
    /// 获取当前精神值
    /// </summary>
    public int GetCurDelirious()
    {
        // Reads the in-memory MP, while the setter below writes the "Delirious" PlayerPrefs key,
        // so the two do not read and write the same place.
        return playerAttr.mpValue;
    }

    /// <summary>
    /// 设置当前精神值
    /// </summary>
    public void SetCurDelirious(int curDelirious)
    {
        string key = "Delirious";
        PlayerPrefs.SetInt(key, curDelirious);
    }

    /// <summary>
    /// 获取当前精神次数
    /// </summary>
    public int GetCurDeliriouCount()
    {
        return playerAttr.mpVlaueCount;
    }

    /// <summary>
    /// 设置当前精神次数
    /// </summary>
    public void SetCurDeliriouCount(int count)
    {
        string key = "DeliriouCount";
        PlayerPrefs.SetInt(key, count);
    }
    #endregion

    /// <summary>
    /// 获取增加力量限制
    /// </summary>
    public int GetSkillAdditionalWeightForBag()
    {
        // Uses the highest open weight skill for the role and ignores the lower ones: 24, then 23,
        // then 22 for role 1, and 48, then 47 otherwise. With 23 and 24 both open, only 24's first
        // effect value counts.
        int addValue = 0;

        if (Singleton<UnitManager>.instance.roleTypeId == 1)
        {
            if (CurrentSkillIsOpen(24))
            {
                addValue = GetSkillEffectValueToInt(24, 0);
            }
            else if (CurrentSkillIsOpen(23))
            {
                addValue = GetSkillEffectValueToInt(23, 0);
            }
            else if (CurrentSkillIsOpen(22))
            {
                addValue = GetSkillEffectValueToInt(22, 0);
            }
        }
        else
        {
            if (CurrentSkillIsOpen(48))
            {
                addValue = GetSkillEffectValueToInt(48, 0);
            }
            else if (CurrentSkillIsOpen(47))
            {
                addValue = GetSkillEffectValueToInt(47, 0);
            }
        }

        return addValue;
    }

    /// <summary>
    /// 该ID还是否开启
    /// </summary>
    public bool CurrentSkillIsOpen(int skillId)
    {
        // Linear scan of the open-skill list. The uint and int comparison is done as long, so a
        // negative skillId never matches.
        for (int i = 0; i < playerAttr.skillOpenIdList.Count; i++)
        {
            if ((uint)playerAttr.skillOpenIdList[i] == skillId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same scan, but over the skillIdValue list that the init handler fills.
    /// </summary>
    public bool CurrentSkillValueIsOpen(int skillId)
    {
        for (int i = 0; i < playerAttr.skillIdValue.Count; i++)
        {
            if ((uint)playerAttr.skillIdValue[i] == skillId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取卡牌效果的Int值
    /// </summary>
    public int GetSkillEffectValueToInt(int skillId, int index)
    {
        // A missing, empty or non-numeric effect value gives 0.
        string value = GetSkillEffectValue(skillId, index);
        int num;
        if (int.TryParse(value, out num))
        {
            return num;
        }
        return 0;
    }

    /// <summary>
    /// 获取卡牌效果的float值
    /// </summary>
    public float GetSkillEffectValueToFloat(int skillId, int index)
    {
        string value = GetSkillEffectValue(skillId, index);
        float num;
        if (float.TryParse(value, out num))
        {
            return num;
        }
        return 0f;
    }

    /// <summary>
    /// 获取卡牌效果
    /// </summary>
    public string GetSkillEffectValue(int skillId, int index)
    {
        // Returns an empty string for a negative index, an unknown skill or an index past the end
        // of the effect list.
        string value = string.Empty;

        if (index < 0)
        {
            return value;
        }
        ProtoSkillInfo skill = Singleton<ProtoManager>.instance.protoSkillInfoMgr.get(skillId);
        if (skill != null && skill.skillEffectValue.Count > index)
        {
            value = skill.skillEffectValue[index];
        }
        return value;
    }

    /// <summary>
    /// 获取技能加成
    /// </summary>
    public int GetSkillValue(int skill_id)
    {
        // An unopened skill contributes 0, and an opened one contributes its first effect value as
        // an int.
        int value = 0;
        if (Singleton<DataManager>.instance.CurrentSkillIsOpen(skill_id))
        {
            value = GetSkillEffectValueToInt(skill_id, 0);
        }
        return value;
    }

    public float GetFloatSkillValue(int skill_id)
    {
        float value = 0f;
        if (Singleton<DataManager>.instance.CurrentSkillIsOpen(skill_id))
        {
            value = GetSkillEffectValueToFloat(skill_id, 0);
        }
        return value;
    }

    #region 回复实现


    //打开回复
    public void OpenRecover(int type, bool isOpen)
    {
        // The switch is stored per type and per role; RefreshRecoverHp checks type 1 and
        // RefreshRecoverMp checks type 2.
        string key = string.Empty;
        key = "recover_Open_" + type + "_" + ioo.unitManager.roleTypeId.ToString();

        PlayerPrefs.SetInt(key, isOpen ? 1 : 0);
    }

    //是否开启
    public bool GetOpenRecoverState(int type)
    {
        string key = string.Empty;
        key = "recover_Open_" + type + "_" + ioo.unitManager.roleTypeId.ToString();

        return PlayerPrefs.GetInt(key, 0) == 1 ? true : false;
    }

    public void SetRecoverTime(int type)
    {
        string key = string.Empty;
        key = "recover_time_" + type + "_" + ioo.unitManager.roleTypeId.ToString();

        // Stores the server time as a string, and GetRecoverTime parses it back with uint.Parse.
        PlayerPrefs.SetString(key, Singleton<NetworkManager>.instance.GetServerTime().ToString());
    }

    public uint GetRecoverTime(int type)
    {
        string key = string.Empty;
        key = "recover_time_" + type + "_" + ioo.unitManager.roleTypeId.ToString();

        // When no time is stored, the current server time is used, so the elapsed time is 0. The
        // result is rounded down to a multiple of HEART_BEAT; for example, 47 with a heartbeat of
        // 10 gives 40.
        string value = PlayerPrefs.GetString(key, Singleton<NetworkManager>.instance.GetServerTime().ToString());   
        uint intervalTime = Singleton<NetworkManager>.instance.GetServerTime() - uint.Parse(value);

        intervalTime -= (intervalTime % (uint)Config.HEART_BEAT);
        return intervalTime;
    }


    public void RefreshRecoverHp(bool initial = false, ushort e_hp = 0)
    {
        // Only runs when HP recovery is switched on and a main player exists.
        if (!GetOpenRecoverState(1))
        {
            return ;
        }
        if (!Singleton<UnitManager>.instance._mainPlayer)
        {
            return ;
        }
        Debug.LogWarning("begin Hp");

        uint pourTime = GetRecoverTime(1);               //超出间隔 剩余时间
        int addHp = 0;

        // The skill bonus uses the higher skill when it gives a nonzero value: 26, else 3, for
        // role 1; 30, else 29, otherwise.
        if (Singleton<UnitManager>.instance.roleTypeId == 1)
        {
            addHp = GetSkillValue(26);
            addHp = (addHp == 0) ? GetSkillValue(3) : addHp;
        }
        else
        {
            addHp = GetSkillValue(30);
            addHp = (addHp == 0) ? GetSkillValue(29) : addHp;
        }

        int recoverHpPlus = Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.recover_hp + addHp;

        // Amount is floor(elapsed ÷ time_hp × (recover_hp + bonus)). For example, 60 s with
        // time_hp 20 and a rate of 3 + 2 gives 15.
        int recoverHP = Mathf.FloorToInt((float)pourTime / Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.time_hp * recoverHpPlus);

        // The initial call keeps the stored time, and later calls reset it.
        if (!initial)
        {
            SetRecoverTime(1);
        }
        Debug.LogWarning("hf -------------- ：" + recoverHP);
        Debug.LogWarning("time ----------------- ：" + pourTime);
    }

    public void RefreshRecoverMp(ushort e_mp = 0)
    {
        if (!GetOpenRecoverState(2))
        {
            Debug.LogWarning("未开启MP恢复");
            return;
        }
        if (!(Singleton<UnitManager>.instance._mainPlayer))
        {
            return;
        }
        Debug.LogWarning("开启MP恢复");
        int addMp = 0;


        // The bonus skill ids are chosen the same way as in the HP refresh above.
        if (Singleton<UnitManager>.instance.roleTypeId == 1)
        {
            addMp = Singleton<DataManager>.instance.GetSkillValue(26);
            addMp = (addMp == 0) ? Singleton<DataManager>.instance.GetSkillValue(3) : addMp;
        }
        else
        {
            addMp = Singleton<DataManager>.instance.GetSkillValue(30);
            addMp = (addMp == 0) ? Singleton<DataManager>.instance.GetSkillValue(29) : addMp;
        }

        uint pourTime = GetRecoverTime(2);

        // Gain is floor(elapsed ÷ time_delirious × (recover_delirious + bonus)). For example, 30 s
        // with time_delirious 10 and a rate of 2 gives 6.
        int newTime = Mathf.FloorToInt((float)pourTime / Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.time_delirious * (Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.recover_delirious + addMp));

        int maxMp = Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxDelirious;
        // Total MP is the full-bar count × maxDelirious + the current partial bar. For example, 1
        // × 50 + 20 = 70.
        int allMp = playerAttr.getCurrentAllMpValue * maxMp + Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious;

        msg_class.kb_updatemp_c2s.Data sendData = new msg_class.kb_updatemp_c2s.Data();
        sendData.heroid = (ushort)Singleton<UnitManager>.instance.roleTypeId;
        // A nonzero e_mp is sent as given. Otherwise the total plus the gain is capped at mpMax ×
        // maxDelirious: 70 + 6 against 3 × 50 sends 76.
        sendData.mp = e_mp == 0 ? (ushort)(Mathf.Min(playerAttr.mpMax * maxMp, allMp + newTime)) : e_mp;

        Debug.LogWarning("Send MP ：" + sendData.mp);
        Singleton<NetworkManager>.instance.Send(msg_class.kb_updatemp_c2s.MSGID, sendData);
        // The timestamp is reset after every send, so the next refresh only counts the time after
        // this one.
        SetRecoverTime(2);

        Debug.LogWarning("恢复MP ：" + newTime);
        Debug.LogWarning("时间 ：" + pourTime);
    }

    #endregion

    #region 新手教程
    //新手引导类型
    public void SetBeginnerGuidance(int b_g_type, int state = 1)
    {
        // Stored per guide type and not per role; a guide type never set reads as 0.
        string key = "SetBeginnerGuidance_" + b_g_type;
        PlayerPrefs.SetInt(key, state);
    }
    //获取新手引导类型
    public int GetBeginnerGuidance(int b_g_type)
    {
        string key = "SetBeginnerGuidance_" + b_g_type;
        return PlayerPrefs.GetInt(key, 0);
    }
    #endregion

    #region 底瓮

    //每个角色的小桌子（安全屋）门的状态
    public void SetSafeHouseDoorState(int door_type, int state = 1)
    {
        // Stored per door and not per role. State 1 is what CheckIsSaveClothToLocal and
        // CheckIsPassWST test for.
        string key = "SetSafeHouseDoorState_" + door_type;
        PlayerPrefs.SetInt(key, state);
    }

    public int GetSafeHouseDoorState(int door_type)
    {
        string key = "SetSafeHouseDoorState_" + door_type;
        return PlayerPrefs.GetInt(key, 0);
    }

    /// <summary>
    /// 底瓮已经投入的材料
    /// </summary>
    public List<int> GetQiuLongMaterialList(int qiulongId)
    {
        List<int> tmpArray = new List<int>();

        // Parses the filtered "id_a:b" string into material ids, so "300_4:5" gives [4, 5]. A
        // string without material ids gives an empty list.
        string tmpStr = DeleteQiuLongMaterial(GetQiuLongMaterial(qiulongId));

        if (tmpStr != string.Empty)
        {
            string[] s = tmpStr.Split('_');
            if (s.Length >= 2)
            {
                if (s[1] != string.Empty)
                {
                    string[] idArray = s[1].Split(':');
                    for (int i = 0; i < idArray.Length; i++)
                    {
                        tmpArray.Add(int.Parse(idArray[i]));
                    }
                }
            }
        }

        return tmpArray;
    }


    /// <summary>
    /// 获取某任务上次存储材料数据 副本ID：道具1：道具2.........
    /// </summary>
    public string GetTaskMaterial(int taskId)
    {
        string key = "SetTaskMaterial_" + taskId;

        return PlayerPrefs.GetString(key, string.Empty);
    }

    /// <summary>
    /// 存储任务材料  id:道具id:道具id...... 投入1个是id:道具：id：道具……
    /// </summary>
    public void SetTaskMaterial(int taskId, string materials, int setType = 0)
    {
        // setType 0 overwrites with "taskId_materials". Any other type appends with ":" to the
        // stored list, or starts a new one when nothing is stored. For example, "1_10" plus "11"
        // gives "1_10:11". Empty materials leave the stored value as it is.
        string key = "SetTaskMaterial_" + taskId;

        string value;
        if (setType == 0)
        {
            value = taskId + "_" + materials;
        }
        else
        {
            if (materials != string.Empty)
            {
                string newMaterial = GetTaskMaterial(taskId);
                string[] s = newMaterial.Split('_');
                if (s.Length >= 2)
                {
                    if (s[1] != string.Empty)
                    {
                        value = s[0] + "_" + s[1] + ":" + materials;
                    }
                    else
                    {
                        value = taskId + "_" + materials;
                    }
                }
                else
                {
                    value = taskId + "_" + materials;
                }
            }
            else
            {
                value = GetTaskMaterial(taskId);
            }
        }

        PlayerPrefs.SetString(key, value);
    }

    /// <summary>
    /// 获取底瓮上次存储材料数据 副本ID：道具1：道具2.........
    /// </summary>
    public string GetQiuLongMaterial(int qiulongId)
    {
        string key = "SetQiuLongMaterial_" + qiulongId;

        return PlayerPrefs.GetString(key, string.Empty);
    }

    /// <summary>
    /// 存储道具信息
    /// </summary>
    public void SetQiuLongMaterial(int qiulongID, string materials, int setType = 0)
    {
        // Works like SetTaskMaterial, except that the stored string is first passed through
        // DeleteQiuLongMaterial, so only materials the container accepts carry over.
        string key = "SetQiuLongMaterial_" + qiulongID;

        string value;
        if (setType == 0)
        {
            value = qiulongID + "_" + materials;
        }
        else
        {
            if (materials != string.Empty)
            {
                string newMaterial = DeleteQiuLongMaterial(GetQiuLongMaterial(qiulongID));
                string[] s = newMaterial.Split('_');
                if (s.Length >= 2)
                {
                    if (s[1] != string.Empty)
                    {
                        value = s[0] + "_" + s[1] + ":" + materials;
                    }
                    else
                    {
                        value = qiulongID + "_" + materials;
                    }
                }
                else
                {
                    value = qiulongID + "_" + materials;
                }
            }
            else
            {
                value = DeleteQiuLongMaterial(GetQiuLongMaterial(qiulongID));
            }
        }

        PlayerPrefs.SetString(key, value);
    }

    #endregion

    void OnDestory()
    {
        playerAttr.skillOpenIdList.Clear();
    }

    /// <summary>
    /// 清理底瓮数据
    /// </summary>
    public string DeleteQiuLongMaterial(string str)
    {
        // For containers that need eight or more materials, keeps only the stored ids that match a
        // still-unused needed id, in stored order. Needing [4,4,5,6,7,8,9,10] with "300_4:4:4:11"
        // stored gives "300_4:4". Containers that need fewer are returned unchanged.
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }

        string returnValue = str;

        string[] values = returnValue.Split('_');

        int length = int.Parse(values[0]);

        ProtolaoLongInfo _infoData = ioo.protoManager.ProtolaoLongInfoMgrTabel.get(length);

        //关联底瓮数量
        string[] valueIds = values[1].Split(':');
        List<string> tmpStr = valueIds.ToList();

        List<int> listInt = new List<int>();
        List<string> _tmpStr = new List<string>();

        for (int i = 0; i < tmpStr.Count; i++)
        {
            listInt.Add(int.Parse(tmpStr[i]));
        }

        //限制放入材料

        List<int> needArr = new List<int>();

        for (int i = 0; i < _infoData.needMaterials.Count; i++)
        {
            needArr.Add(_infoData.needMaterials[i]);
        }

        if (needArr.Count < 8)
        {
            return str;
        }

        for (int i = 0; i < listInt.Count; i++)
        {
            for (int j = 0; j < needArr.Count; j++)
            {
                if (listInt[i] == needArr[j])
                {
                    _tmpStr.Add(needArr[j].ToString());
                    // Removing the matched entry stops one needed material from accepting more
                    // than one stored id.
                    needArr.Remove(needArr[j]);
                    break;
                }
            }
        }

        string retrunStr = values[0] + "_";

        for (int i = 0; i < _tmpStr.Count; i++)
        {
            if (i == _tmpStr.Count - 1)
            {
                retrunStr += _tmpStr[i];
            }
            else
            {
                retrunStr = retrunStr + _tmpStr[i] + ":";
            }
        }

        return retrunStr;
    }

    public bool CheckIsSaveClothToLocal(int id)
    {
        // Returns true only when the door state stored for this id is exactly 1.
        if (Singleton<DataManager>.instance.GetSafeHouseDoorState(id) != 1)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public void SaveClothToServer(int id)
    {
        // Marks the door as saved and then sends the whole snapshot, so the state is saved in the
        // combined door string.
        Singleton<DataManager>.instance.SetSafeHouseDoorState(id, 1);
        Singleton<DataManager>.instance.ClentToServer();
    }

    public void SetPlyer()
    {
        // Refills HP to the current maximum and MP to maxDelirious × (roleMp + bought MP count).
        ProtoPlayerInfo curPlayerProto = ioo.protoManager.ProtoPlayerInfoMgr.get(ioo.unitManager.roleTypeId);
        playerAttr.hpValue = playerAttr.hpMax;
        playerAttr.RefreshMp(curPlayerProto.maxDelirious * (curPlayerProto.roleMp + playerAttr.BuyMpMaxCount));
    }

    public int GetNeedAddHp()
    {
        int needAddHP = 0;
        // Offline HP regeneration only applies when the isOnLay flag for this role is 1.
        // Convert.ToInt32 rounds halves to the even number, so 90 s × 0.25 = 22.5 gives 22.
        // Negative results become 0.
        if (GetExitGameIsLay() == 1)
        {
            float timeValue = ReturnSeconds(0);
            float speedHp = ReturnRecoverSpeed(0);
            needAddHP = System.Convert.ToInt32(timeValue * speedHp);
        }
        
        if (needAddHP < 0)
        {
            needAddHP = 0;
        }
        return needAddHP;
    }

    public int GetNeedAddMp()
    {
        int needAddMp = 0;
        // Offline MP regeneration only applies when the isOnMainScene flag for this role is 1; it
        // uses the MP rate and the stored MP time.
        if(GetExitGameIsMainScene()==1){
            float timeValue = ReturnSeconds(1);
            float speedMp = ReturnRecoverSpeed(1);
            needAddMp = System.Convert.ToInt32(timeValue * speedMp);
        }
        if (needAddMp < 0)
        {
            needAddMp = 0;
        }
        return needAddMp;
    }

    /// <summary>
    /// 获取两次时间相隔的秒数
    /// type=0为HP 
    /// type=1为MP
    /// </summary>
    public int ReturnSeconds(int type)
    {
        // Returns the whole seconds between the stored local time string and now, or 0 when
        // nothing is stored. It can be negative if the clock moved back, and the callers then
        // treat it as 0.
        int timeValue = 0;

        System.DateTime startTime;
        startTime = new System.DateTime();
        if (type == 0)
        {
            if (string.IsNullOrEmpty(GetIsCaculteHPTime()))
            {
                return timeValue;
            }
            startTime = System.Convert.ToDateTime(GetIsCaculteHPTime());
        }
        else
        {
            if (string.IsNullOrEmpty(GetIsCaculteMpTime()))
            {
                return timeValue;
            }
            startTime = System.Convert.ToDateTime(GetIsCaculteMpTime());
        }
        
        // Now goes through ToString and back so it has the same string precision as the stored
        // time it is compared with.
        System.DateTime endTime =System.Convert.ToDateTime(System.DateTime.Now.ToLocalTime().ToString());
        System.TimeSpan dateDiff=endTime - startTime;
        timeValue = (int)dateDiff.TotalSeconds;
        return timeValue;
    }
    /// <summary>
    ///  获取相应属性每秒的回复速度1\3
    /// </summary>
    public float ReturnRecoverSpeed(int type)
    {
        // Type 0 gives (recover_hp + bonus) ÷ time_hp, with the bonus from skill 26, else 3, for
        // role 1, or 30, else 29, otherwise. Type 1 gives (recover_delirious + bonus) ÷
        // time_delirious, with skills 28/27 or 50/49. Any other type gives 0.
        float recoverSpeed = 0f;
        ProtoPlayerInfo curPlayerProto = ioo.protoManager.ProtoPlayerInfoMgr.get(ioo.unitManager.roleTypeId);
        int addValue = 0;
        if (type == 0)
        {
            if (Singleton<UnitManager>.instance.roleTypeId == 1)
            {
                addValue = GetSkillValue(26);
                addValue = (addValue == 0) ? GetSkillValue(3) : addValue;
            }
            else
            {
                addValue = GetSkillValue(30);
                addValue = (addValue == 0) ? GetSkillValue(29) : addValue;
            }
            recoverSpeed = curPlayerProto.recover_hp + addValue;
            // recoverSpeed is a float, so the division keeps fractions: a rate of 3 over time_hp
            // 12 gives 0.25 per second.
            recoverSpeed = recoverSpeed / curPlayerProto.time_hp;
        }
        if (type == 1)
        {
            if (Singleton<UnitManager>.instance.roleTypeId == 1)
            {
                addValue = GetSkillValue(28);
                addValue = (addValue == 0) ? GetSkillValue(27) : addValue;
            }
            else
            {
                addValue = GetSkillValue(50);
                addValue = (addValue == 0) ? GetSkillValue(49) : addValue;
            }
            recoverSpeed = curPlayerProto.recover_delirious + addValue;
            recoverSpeed = recoverSpeed / curPlayerProto.time_delirious;
        }
        return recoverSpeed;
    }
    /// <summary>
    /// 得到剩余的星矿
    /// </summary>
    public int GetLocalGold()
    {
        string keyLocal = "KB_Gold";
        // A missing key reads as 0 gold.
        return PlayerPrefs.GetInt(keyLocal);
    }
    /// <summary>
    /// 修改星矿量
    /// type==1为获得
    /// type==2为减少
    /// </summary>
    public void SetLocalGold(int type, int count)
    {
        int LefoOverValue = 0;
        string keyLocal = "KB_Gold";
        // Type 1 adds and type 2 subtracts, with no floor at zero; any other type stores 0.
        switch (type)
        {
            case 1:
                LefoOverValue = GetLocalGold() + count;
                break;
            case 2:
                LefoOverValue = GetLocalGold() - count;
                break;
        }
        PlayerPrefs.SetInt(keyLocal, LefoOverValue);
    }
    /// <summary>
    /// 获取技能
    /// </summary>
    public string GetSkillLocalStr()
    {
        string keySkill = "KB_skill";    
        return PlayerPrefs.GetString(keySkill,string.Empty);
    }

    /// <summary>
    /// 存储已经开启的技能ID
    /// </summary>
    public void SetSkillLocal(int id)
    {
        uint skillId = (uint)id;
        // The duplicate check uses the in-memory open list, not the stored string, so an id is
        // only appended while playerAttr does not show it as open.
        if (playerAttr.GetSkillOpenState(skillId))
        {
            return;

        }
        string keySkill = "KB_skill";
        string valueSkill = string.Empty;
        if (string.IsNullOrEmpty(GetSkillLocalStr()))
        {
            valueSkill = id.ToString();
        }
        else
        {
            valueSkill = GetSkillLocalStr() + "," + id.ToString();
        }
        PlayerPrefs.SetString(keySkill, valueSkill);
    }
    public void RefreshLocalSkill()
    {
        // Rebuilds the open-skill list from "KB_skill", replacing its previous contents.
        playerAttr.skillOpenIdList.Clear();
        playerAttr.AddSkill(SkillArry());
    }

    /// <summary>
    /// Parses the comma-separated skill ids; an empty store gives an empty array and a non-numeric
    /// entry throws FormatException.
    /// </summary>
    public uint[] SkillArry()
    {
        List<uint> curSkillIdLi = new List<uint>();
        if (!string.IsNullOrEmpty(GetSkillLocalStr()))
        {
            string[] SkillArry = GetSkillLocalStr().Split(',');
            List<string> curSkillIdStrLi = SkillArry.ToList();
            for (int i = 0; i < curSkillIdStrLi.Count; i++)
            {
                curSkillIdLi.Add(uint.Parse(curSkillIdStrLi[i]));
            }       
        }
        return curSkillIdLi.ToArray();
    }
    /// <summary>
    /// 获取关卡的本地数据
    /// </summary>
    public string GetLocalLevelStr()
    {
        string keyLevel = "KB_level";
        return PlayerPrefs.GetString(keyLevel, string.Empty);
    }
    /// <summary>
    /// 设置关卡的本地数据
    /// </summary>
    public void SetLocalLevelStr(int id)
    {
        // Appends the scene id with no duplicate check.
        string keyLevel = "KB_level";
        string valueLevel = string.Empty;
        if (string.IsNullOrEmpty(GetLocalLevelStr()))
        {
            valueLevel = id.ToString();
        }
        else
        {
            valueLevel = GetLocalLevelStr() + "," + id.ToString();
        }
        PlayerPrefs.SetString(keyLevel, valueLevel);
    }
    /// <summary>
    /// Parses the comma-separated scene ids; an empty store gives an empty list.
    /// </summary>
    public List<uint> GetLocalLevelList()
    {
        List<uint> curSceneIdList = new List<uint>();
        if (!string.IsNullOrEmpty(GetLocalLevelStr()))
        {
            string[] SkillArry = GetLocalLevelStr().Split(',');
            List<string> curSkillIdStrLi = SkillArry.ToList();
            for (int i = 0; i < curSkillIdStrLi.Count; i++)
            {
                curSceneIdList.Add(uint.Parse(curSkillIdStrLi[i]));
            }
        }
        return curSceneIdList;
    }

    /// <summary>
    /// Reloads only the list. Unlike InitLocalLevel, it does not add new map markers to openID.
    /// </summary>
    public void RefreshLocalLevel()
    {
        KB_OpenScenIdList.Clear();
        KB_OpenScenIdList = GetLocalLevelList();
    }

    /// <summary>
    /// 获取本地生命值
    /// </summary>
    public int GetLocalHp()
    {
        // Per-role HP; a missing key reads as 0.
        string keyLocal = "KB_HP_" + ioo.unitManager.roleTypeId.ToString();
        return PlayerPrefs.GetInt(keyLocal);
    }
    /// <summary>
    /// 设置本地生命值
    /// </summary>
    public void SetLocalHp(int hp)
    {
        string keyLocal = "KB_HP_" + ioo.unitManager.roleTypeId.ToString();
        PlayerPrefs.SetInt(keyLocal, hp);
    }
    /// <summary>
    /// 获取本地精神值
    /// </summary>
    public int GetLocalMp()
    {
        // Per-role MP; a missing key reads as 0.
        string keyLocal = "KB_MP_" + ioo.unitManager.roleTypeId.ToString();
        return PlayerPrefs.GetInt(keyLocal);
    }
    /// <summary>
    /// 设置本地精神值
    /// </summary>
    public void SetLocalMp(int Mp)
    {
        string keyLocal = "KB_MP_" + ioo.unitManager.roleTypeId.ToString();
        PlayerPrefs.SetInt(keyLocal, Mp);
    }

    /// <summary>
    /// 存储INS数值
    /// </summary>
    public int GetInsValue()
    {
        // "InsValue" and "InsValueTotal" are two separate per-role keys. The INS handler resets
        // the first, while RefreshLocalIns reads the second.
        string InsValue = "InsValue" + ioo.unitManager.roleTypeId.ToString();
        return PlayerPrefs.GetInt(InsValue);
    }
    public void SetInsValue(int value)
    {
        string InsValue = "InsValue" + ioo.unitManager.roleTypeId.ToString();
        PlayerPrefs.SetInt(InsValue, value);
    }

    public int GetTotalInsValue()
    {
        string InsValue = "InsValueTotal" + ioo.unitManager.roleTypeId.ToString();
        return PlayerPrefs.GetInt(InsValue);
    }
    public void SetTotalInsValue(int value)
    {
        string InsValue = "InsValueTotal" + ioo.unitManager.roleTypeId.ToString();
        PlayerPrefs.SetInt(InsValue, value);
    }

    public void RefreshLocalIns()
    {
        playerAttr.insValue = GetTotalInsValue();
    }


    /// <summary>
    /// 存储购买INS增加重量
    /// </summary>
    public int GetBuyBagWight()
    {
        string InsValue = "BagWight_Count" + ioo.unitManager.roleTypeId.ToString();
        return PlayerPrefs.GetInt(InsValue);
    }
    public void SetBuyBagWight(int value)
    {
        string InsValue = "BagWight_Count" + ioo.unitManager.roleTypeId.ToString();
        // Adds to the stored count instead of replacing it: a stored 2 with SetBuyBagWight(1)
        // becomes 3.
        value = GetBuyBagWight() + value;
        PlayerPrefs.SetInt(InsValue, value);
    }

    /// <summary>
    /// 存储购买INShp加重量
    /// </summary>
    public int GetBuyHpMaxCount()
    {
        string InsValue = "HpMax_Count" + ioo.unitManager.roleTypeId.ToString();
        return PlayerPrefs.GetInt(InsValue);
    }
    public void SetBuyHpMaxCount(int value)
    {
        string InsValue = "HpMax_Count" + ioo.unitManager.roleTypeId.ToString();
        // Same accumulating write for the HP-max purchase count.
        value = GetBuyHpMaxCount() + value;
        PlayerPrefs.SetInt(InsValue, value);
    }

    /// <summary>
    /// 存储精神值Mp加重量
    /// </summary>
    public int GetBuyMpMaxCount()
    {
        string InsValue = "MpMax_Count" + ioo.unitManager.roleTypeId.ToString();
        return PlayerPrefs.GetInt(InsValue);
    }
    public void SetBuyMpMaxCount(int value)
    {
        string InsValue = "MpMax_Count" + ioo.unitManager.roleTypeId.ToString();
        // Same accumulating write for the MP-max purchase count.
        value = GetBuyMpMaxCount() + value;
        PlayerPrefs.SetInt(InsValue, value);
    }
    /// <summary>
    /// 获取mp保存时间
    /// </summary>
    public string GetIsCaculteMpTime()
    {
        string key = "Mp_time" + ioo.unitManager.roleTypeId.ToString();
        return PlayerPrefs.GetString(key, string.Empty);
    }
    public void SetIsCaculteMpTime()
    {
        string key = "Mp_time" + ioo.unitManager.roleTypeId.ToString();
        // Stores the local time as a string; ReturnSeconds parses it back with Convert.ToDateTime.
        PlayerPrefs.SetString(key, System.DateTime.Now.ToLocalTime().ToString());
    }
    /// <summary>
    /// 获取Hp保存时间
    /// </summary>
    public string GetIsCaculteHPTime()
    {
        string key = "Hp_time" + ioo.unitManager.roleTypeId.ToString();
        return PlayerPrefs.GetString(key, string.Empty);
    }
    public void SetIsCaculteHPTime()
    {
        string key = "Hp_time" + ioo.unitManager.roleTypeId.ToString();
        // Stores the local time as a string; ReturnSeconds parses it back with Convert.ToDateTime.
        PlayerPrefs.SetString(key, System.DateTime.Now.ToLocalTime().ToString());
    }
    /// <summary>
    /// 判断玩家上次退出游戏是否卧床睡觉了
    /// </summary>
    public int GetExitGameIsLay()
    {
        string key = "isOnLay" + ioo.unitManager.roleTypeId.ToString();
        // A value of 1 lets GetNeedAddHp add offline regeneration, and a missing key reads as 0.
        return PlayerPrefs.GetInt(key);
    }
    public void SetExitGameIsLay(int value)
    {
        string key = "isOnLay" + ioo.unitManager.roleTypeId.ToString();
        PlayerPrefs.SetInt(key,value);
    }
    /// <summary>
    /// 判断玩家上次退出游戏时是否在主场景内
    /// </summary>
    public int GetExitGameIsMainScene()
    {
        string key = "isOnMainScene" + ioo.unitManager.roleTypeId.ToString();
        // A value of 1 lets GetNeedAddMp add offline regeneration, and a missing key reads as 0.
        return PlayerPrefs.GetInt(key);
    }
    public void SetExitGameIsMainScene(int value)
    {
        string key = "isOnMainScene" + ioo.unitManager.roleTypeId.ToString();
        PlayerPrefs.SetInt(key,value);
    }
    //保存
    /// <summary>
    /// 保存装备
    /// </summary>
    public void SetServerEquipStr(string str)
    {
        // The Server* keys hold the last snapshot that ClentToServer saved, and ServerToClent
        // reads them back.
        string key = "ServerEquip" + ioo.unitManager.roleTypeId.ToString();
        PlayerPrefs.SetString(key, str);
    }

    /// <summary>
    /// 保存整备箱
    /// </summary>
    public void SetServerBoxStr(string str)
    {
        string key = "ServerBoxStr" + ioo.unitManager.roleTypeId.ToString();
        PlayerPrefs.SetString(key, str);
    }

    /// <summary>
    /// 保存遗物
    /// </summary>
    public void SetServerReleicStr(string str)
    {
        string key = "ServerReliceStr";
        PlayerPrefs.SetString(key, str);
    }
    /// <summary>
    /// 保存门窗
    /// </summary>
    public void SetServerDoorStr(string str)
    {
        string key = "ServerDoorStr";
        PlayerPrefs.SetString(key, str);
    }
    
    /// <summary>
    /// 同步初始化玩家数据
    /// </summary>
    public void InitLocalPlayerDataInfo()
    {
        // The first run, with no "SendKey" key, saves and sends the current local data before
        // anything is read back. ServerToClent then restores the saved snapshot over the working
        // keys.
        if (!PlayerPrefs.HasKey("SendKey"))
        {
            SetSendKey(1);
            ClentToServer();
        }

        ServerToClent();

        InitLua();

        string localHpKey = "KB_HP_" + ioo.unitManager.roleTypeId;
        string localMpKey = "KB_MP_" + ioo.unitManager.roleTypeId;
        string localInsKey = "InsValue" + ioo.unitManager.roleTypeId;
        string localOffsetKeyForBag = "BagWight_Count" + ioo.unitManager.roleTypeId.ToString();
        string localOffsetKeyForMpMax = "MpMax_Count" + ioo.unitManager.roleTypeId.ToString();
        string localOffsetKeyForHpMax = "HpMax_Count" + ioo.unitManager.roleTypeId.ToString();

        ProtoPlayerInfo curPlayerProto = ioo.protoManager.ProtoPlayerInfoMgr.get(ioo.unitManager.roleTypeId);

        // The bag capacity is bag_bearing plus the bought count × product 3's num, and the count
        // is 0 when no key exists.
        if (PlayerPrefs.HasKey(localOffsetKeyForBag))
        {
            playerAttr.BuyBagMaxCount = GetBuyBagWight();
            playerAttr.b_weight = curPlayerProto.bag_bearing + playerAttr.BuyBagMaxCount * ioo.protoManager.protokbProductInfoMgr.get(3).num;
        }
        else
        {
            playerAttr.BuyBagMaxCount = 0;
            playerAttr.b_weight = curPlayerProto.bag_bearing + playerAttr.BuyBagMaxCount * ioo.protoManager.protokbProductInfoMgr.get(3).num;
        }

        // Without the HP count key, hpMax is not set here; the HP block below sets it.
        if (PlayerPrefs.HasKey(localOffsetKeyForHpMax))
        {
            playerAttr.BuyHpMaxCount = GetBuyHpMaxCount();
            playerAttr.hpMax = curPlayerProto.roleHp + playerAttr.BuyHpMaxCount * ioo.protoManager.protokbProductInfoMgr.get(5).num;
        }
        else
        {
            playerAttr.BuyHpMaxCount = 0;
        }

        if (PlayerPrefs.HasKey(localOffsetKeyForMpMax))
        {
            playerAttr.BuyMpMaxCount = GetBuyMpMaxCount();
            playerAttr.RefreshMpMax(curPlayerProto.maxDelirious * (curPlayerProto.roleMp + playerAttr.BuyMpMaxCount));
        }
        else
        {
            playerAttr.BuyMpMaxCount = 0;
            playerAttr.RefreshMpMax(curPlayerProto.maxDelirious * (curPlayerProto.roleMp + playerAttr.BuyMpMaxCount));
        }


        // The stored HP plus offline regeneration is capped at hpMax, which is roleHp + count ×
        // product 5's num. For example, 100 + 1 × 20 = 120, and a stored 90 plus 50 gives 120.
        if (PlayerPrefs.HasKey(localHpKey))
        {
            playerAttr.hpMax = curPlayerProto.roleHp + playerAttr.BuyHpMaxCount * ioo.protoManager.protokbProductInfoMgr.get(5).num;
            playerAttr.hpValue = GetLocalHp();
            int curHp;
            curHp = playerAttr.hpValue + GetNeedAddHp();
            if (curHp > playerAttr.hpMax)
            {
                curHp = playerAttr.hpMax;
            }
            SetLocalHp(curHp);
            playerAttr.hpValue = GetLocalHp();
        }
        else
        {
            playerAttr.hpMax = curPlayerProto.roleHp;
            playerAttr.hpValue = curPlayerProto.roleHp;
        }

        if (PlayerPrefs.HasKey(localMpKey))
        {
            playerAttr.RefreshMp(GetLocalMp());
            int curMp;
            curMp= (GetLocalMp()+GetNeedAddMp());
            Debug.LogWarning("getLocalMp() "+GetLocalMp());
            Debug.LogWarning("GetNeedAddMp() "+ GetNeedAddMp());
            // MP plus offline regeneration is capped at maxDelirious × playerAttr.mpMax, and the
            // result is written to both the "Delirious" and the per-role MP keys.
            if (curMp > curPlayerProto.maxDelirious * (playerAttr.mpMax))
            {
                curMp = curPlayerProto.maxDelirious * (playerAttr.mpMax);
            }
            SetCurDelirious(curMp);
            SetLocalMp(curMp);
            playerAttr.RefreshMp(GetLocalMp());
        }
        else
        {
            // Without stored MP, the player starts full at maxDelirious × maxDeliriousCount.
            int curMp = curPlayerProto.maxDelirious * (curPlayerProto.maxDeliriousCount);
            SetLocalMp(curMp);
            playerAttr.RefreshMp(curPlayerProto.maxDelirious * (curPlayerProto.maxDeliriousCount));
        }

        // Whether the per-role "InsValue" key exists decides the branch, but the value loaded
        // comes from the total key.
        if (PlayerPrefs.HasKey(localInsKey))
        {
            playerAttr.insValue = GetTotalInsValue();
        }
        else
        {
            playerAttr.insValue = 0;
        }
    }

    public void ChangeLanguage()
    {
        // Once the language is not Chinese, the display fields of each table row are overwritten
        // in place with the chosen language's column. The default column is lost, so these rows no
        // longer hold the Chinese text.
        if (PlayerPrefs.HasKey("language"))
        {
            languageid = PlayerPrefs.GetInt("language");
        }

        if (languageid == (int)Language.CHINESE)
        {
            return;
        }

        //文字提示内容
        Dictionary<int, ProtolanguageKB> _protoLangueTable = ioo.protoManager.ProtoLanguageKBMgrTabel.get();
        foreach (var item in _protoLangueTable)
        {
            if (languageid == (int)Language.JAPANESE)
            {
                item.Value.character = item.Value.characterJapanese;
            }
            if (languageid == (int)Language.COMPLEX)
            {
                item.Value.character = item.Value.characterComplex;
            }
            if (languageid == (int)Language.ENGLISH)
            {
                item.Value.character = item.Value.characterEnglish;
            }
        }

        //道具文字提示

        Dictionary<int, ProtoitemMessage> _protoItemTable = ioo.protoManager.ProtoItemMessageMgr.get();
        foreach (var item in _protoItemTable)
        {
            if (languageid == (int)Language.JAPANESE)
            {
                item.Value.name = item.Value.nameJapanese;
                item.Value.titleContent = item.Value.titleContentJapanese;
                item.Value.itemName = item.Value.itemNameJapanese;
            }
            if (languageid == (int)Language.COMPLEX)
            {
                item.Value.name = item.Value.nameComplex;
                item.Value.titleContent = item.Value.titleContentComplex;
                item.Value.itemName = item.Value.itemNameComplex;
            }
            if (languageid == (int)Language.ENGLISH)
            {
                item.Value.name = item.Value.nameEnglish;
                item.Value.titleContent = item.Value.titleContentEnglish;
                item.Value.itemName = item.Value.itemNameEnglish;
            }
        }


        Dictionary<int, ProtomonstorInfo> _protoMonstorInfo = ioo.protoManager.ProtoMonstorInfoMgrTabel.get();

        foreach (var item in _protoMonstorInfo)
        {
            if (languageid == (int)Language.JAPANESE)
            {
                item.Value.monsterName = item.Value.monsterNameJanpanese;
            }
            if (languageid == (int)Language.COMPLEX)
            {
                item.Value.monsterName = item.Value.monsterNameComplex;
            }
            if (languageid == (int)Language.ENGLISH)
            {
                item.Value.monsterName = item.Value.monsterNameEnglish;
            }
        }

        Dictionary<int, ProtolaoLongInfo> _protolaoLongInfo = ioo.protoManager.ProtolaoLongInfoMgrTabel.get();

        foreach (var item in _protolaoLongInfo)
        {
            if (languageid == (int)Language.JAPANESE)
            {
                item.Value.saveBtnName = item.Value.saveBtnNameJap;
            }
            if (languageid == (int)Language.COMPLEX)
            {
                item.Value.saveBtnName = item.Value.saveBtnNameComplex;
            }
            if (languageid == (int)Language.ENGLISH)
            {
                item.Value.saveBtnName = item.Value.saveBtnNameEnglish;
            }
        }


        //技能

        Dictionary<int, ProtoSkillInfo> _protoSkill = ioo.protoManager.protoSkillInfoMgr.get();

        foreach (var item in _protoSkill)
        {
            if (languageid == (int)Language.JAPANESE)
            {
                item.Value.name = item.Value.nameJanpanese;
                item.Value.describe = item.Value.describeJanpanese;
                item.Value.skillTips = item.Value.skillTipsJanpanese;
                item.Value.unactive_tip = item.Value.unactive_tipJanpanese;
            }
            if (languageid == (int)Language.COMPLEX)
            {
                item.Value.name = item.Value.nameComplex;
                item.Value.describe = item.Value.describeComplex;
                item.Value.skillTips = item.Value.skillTipsComplex;
                item.Value.unactive_tip = item.Value.unactive_tipComplex;
            }
            if (languageid == (int)Language.ENGLISH)
            {
                item.Value.name = item.Value.nameEnglish;
                item.Value.describe = item.Value.describeEnglish;
                item.Value.skillTips = item.Value.skillTipsEnglish;
                item.Value.unactive_tip = item.Value.unactive_tipEnglish;
            }
        }


        //游戏副本
        Dictionary<int, Protokbstory_content> _protoLevel = ioo.protoManager.ProtoKBstoty_contentMgrTabel.get();

        foreach (var item in _protoLevel)
        {
            if (languageid == (int)Language.JAPANESE)
            {
                item.Value.content_id = item.Value.content_idJanpanese;
                item.Value.rolename_id = item.Value.rolename_idJanpanese;
            }
            if (languageid == (int)Language.COMPLEX)
            {
                item.Value.content_id = item.Value.content_idComplex;
                item.Value.rolename_id = item.Value.rolename_idComplex;
            }
            if (languageid == (int)Language.ENGLISH)
            {
                item.Value.content_id = item.Value.content_idEnglish;
                item.Value.rolename_id = item.Value.rolename_idEnglish;
            }
        }


        //购买界面
        Dictionary<int, ProtokbProductInfo> _protoProduct = ioo.protoManager.protokbProductInfoMgr.get();

        foreach (var item in _protoProduct)
        {
            if (languageid == (int)Language.JAPANESE)
            {
                item.Value.p_name = item.Value.p_nameJanpanese;
                item.Value.p_describe = item.Value.p_describeJanpanese;
                item.Value.item_args = item.Value.item_argsJanpanese;
            }
            if (languageid == (int)Language.COMPLEX)
            {
                item.Value.p_name = item.Value.p_nameComplex;
                item.Value.p_describe = item.Value.p_describeComplex;
                item.Value.item_args = item.Value.item_argsComplex;
            }
            if (languageid == (int)Language.ENGLISH)
            {
                item.Value.p_name = item.Value.p_nameEnglish;
                item.Value.p_describe = item.Value.p_describeEnglish;
                item.Value.item_args = item.Value.item_argsEnglish;
            }
        }


        //玩家界面

        Dictionary<int, ProtoPlayerInfo> _protoPlayer = ioo.protoManager.ProtoPlayerInfoMgr.get();

        foreach (var item in _protoPlayer)
        {
            if (languageid == (int)Language.JAPANESE)
            {
                item.Value.name = item.Value.nameJanpanese;
            }
            if (languageid == (int)Language.COMPLEX)
            {
                item.Value.name = item.Value.nameComplex;
            }
            if (languageid == (int)Language.ENGLISH)
            {
                item.Value.name = item.Value.nameEnglish;
            }
        }


        //speakTemp

        Dictionary<int, Protocharge> _protoCharge = ioo.protoManager.Protocharg.get();

        foreach (var item in _protoCharge)
        {
            if (languageid == (int)Language.JAPANESE)
            {
                item.Value.name = item.Value.nameJanpanese;
                item.Value.character = item.Value.characterJanpanese;
            }
            if (languageid == (int)Language.COMPLEX)
            {
                item.Value.name = item.Value.nameComplex;
                item.Value.character = item.Value.characterComplex;
            }
            if (languageid == (int)Language.ENGLISH)
            {
                item.Value.name = item.Value.nameEglish;
                item.Value.character = item.Value.characterEnglish;
            }
        }


        //world Notice

        Dictionary<int, Protonotice> _protoNotice = ioo.protoManager.ProtoNoticeMgrTable.get();

        // The notice table only has Japanese and COMPLEX branches; with English selected, the
        // notice content keeps its default text.
        foreach (var item in _protoNotice)
        {
            if (languageid == (int)Language.JAPANESE)
            {
                item.Value.content = item.Value.contentJanpanese;
            }
            if (languageid == (int)Language.COMPLEX)
            {
                item.Value.content = item.Value.contentComplex;
            }
        }
    }

    public bool CheckIsPassWST()
    {
        // Looks up door row 21 in the table and reports whether that door's stored state is 1.
        ProtoOpenDoor _protoID = ioo.protoManager.ProtoOpenDoorTable.get(21);
        if (GetSafeHouseDoorState(_protoID.doorID) == 1)
        {
            return true;
        }

        return false;
    }

    public void SetAllItemToBag()
    {
        // Adds every item in the table except 1001 to the bag; story items are added with the flag
        // set to true.
        Dictionary<int, ProtoitemMessage> _protoItem = ioo.protoManager.ProtoItemMessageMgr.get();

        foreach (var item in _protoItem)
        {
            if (item.Value.id != 1001)
            {
                if (item.Value.itemType == (int)msg_class.ItemType.STORY_ITEM)
                {
                    ioo.bagManager.AddItemInBag(item.Value.id, true);
                }
                else
                {
                    ioo.bagManager.AddItemInBag(item.Value.id);
                }
            }
        }
    }
    public void reset()
    {
    }
}
