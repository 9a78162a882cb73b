/*
 * Keeps the lists of game functions the server has opened and the ones the player has already
 * used, filled by three server messages whose listeners Start registers. The init message loads
 * both lists in bulk. The update message adds one opened id and refreshes the main panel tip
 * through Lua. For functions flagged for display it also records the id and its unlock level in
 * fields and in PlayerPrefs. The use message adds a used id and refreshes the team and main
 * panels, while the two query methods test membership and reset clears the lists and prompt
 * fields.
 */
using System.Collections.Generic;
using msg_class;
using UnityEngine;

/// <summary>
/// 新功能开启控制
/// </summary>
public class NewFunctionOpanel : Singleton<NewFunctionOpanel>, IManagerBase
{
    /// <summary>
    /// 开启新功能面板提示
    /// </summary>
    public int opanel_showwind = 0;

    /// <summary>
    /// 开启的新功能id
    /// </summary>
    public int Id_opanel = 0;

    /// <summary>
    /// 开启了新功能的id列表
    /// </summary>
    public List<uint> Funids = new List<uint>();

    /// <summary>
    /// 新功能使用后id
    /// </summary>
    public List<uint> Usedids = new List<uint>();

    /// <summary>
    /// 即将开启新功能的id
    /// </summary>
    public List<uint> OpenFuncIds = new List<uint>();


    void Awake()
    {
        // Sets the singleton instance in Awake, before Start registers the listeners that fill the
        // lists.
        Singleton<NewFunctionOpanel>._instance = this;
    }

    void Start()
    {
        _init_register_msg();
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    private void _init_register_msg()
    {
        // Each handler receives the decoded message as an object and casts it to the matching Data
        // type, so an id must be paired with the handler for its own message class.
        Singleton<MessageManager>.instance.RegisterListener(function_open_init_s2c.MSGID, new ProtocolDelegate(handle_init_quest_s2c));
        Singleton<MessageManager>.instance.RegisterListener(function_open_update_s2c.MSGID, new ProtocolDelegate(handle_function_open_update_s2c));
        Singleton<MessageManager>.instance.RegisterListener(function_use_s2c.MSGID, new ProtocolDelegate(handle_function_use_s2c));
    }

    /// <summary>
    /// 初始化已经开启的玩法
    /// </summary>
    /// <param name="obj"></param>
    void handle_init_quest_s2c(object obj)
    {
        function_open_init_s2c.Data Data = (function_open_init_s2c.Data)obj;
        // Ids are appended with no duplicate check, so a second init without reset in between
        // leaves repeated entries; the update and use handlers below do check.
        for (int i = 0; i < Data.funids.Count; i++)
        {
            Funids.Add(Data.funids[i].funid);
        }
        for (int i = 0; i < Data.usedids.Count; i++)
        {
            Usedids.Add(Data.usedids[i].funid);
        }
    }

    /// <summary>
    /// 开启新功能
    /// </summary>
    /// <param name="obj"></param>
    void handle_function_open_update_s2c(object obj)
    {
        function_open_update_s2c.Data Data = (function_open_update_s2c.Data)obj;
        if (!Funids.Contains(Data.funid))
        {
            Funids.Add(Data.funid);
        }
        // The Lua tip refresh runs only while the main panel is open.
        if (ioo.uiManager.getUIPanelState("panelMain"))
        {
            LuaManager._instance.CallMethodLua("ShowOpaneTipTeam", "panelMain");
        }

        // The unlock level is found in two lookups: the function's first condition id, then that
        // condition's finish_value. For example, a function whose conditions start with condition
        // C gets opanel_showwind set to C's finish_value.
        int Condition = ioo.protoManager.Opanel_Function.get((int)Data.funid).conditions[0];
        int level_cond = ioo.protoManager.Protocondition_Term.get(Condition).finish_value;
        // Only functions whose config show equals 1 change the prompt fields. The function id is
        // saved under OpenFunction, with the current role id saved beside it.
        if (ioo.protoManager.Opanel_Function.get((int)Data.funid).show == 1)
        {
            opanel_showwind = level_cond;
            Id_opanel = (int)Data.funid;
            PlayerPrefs.SetString("OpenFunctionRoleId", ioo.roleAttrManager.roleid.ToString());
            PlayerPrefs.Save();
            PlayerPrefs.SetInt("OpenFunction", Id_opanel);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// 新功能使用后
    /// </summary>
    /// <param name="obj"></param>
    void handle_function_use_s2c(object obj)
    {
        function_use_s2c.Data Data = (function_use_s2c.Data)obj;
        // Adding only when absent keeps each used id once, even if the server repeats the message.
        if (!Usedids.Contains(Data.funid))
        {
            Usedids.Add(Data.funid);
        }

        // Each panel is refreshed through Lua only while it is open.
        if (ioo.uiManager.getUIPanelState("panelTeam"))
        {
            LuaManager._instance.CallMethodLua("FunctionOpane", "panelTeam");
        }

        if (ioo.uiManager.getUIPanelState("panelMain"))
        {
            LuaManager._instance.CallMethodLua("ShowOpaneTipTeam", "panelMain");
        }
    }

    /// <summary>
    /// 判断所开启的功能里是否包含此功能
    /// </summary>
    /// <param name="id">功能ＩＤ</param>
    /// <returns>是否包含</returns>
    public bool MaivooFo_conction(int id)
    {
        // The int id is cast to uint before the lookup, so a negative id becomes a large unsigned
        // value.
        if (Funids.Contains((uint)id))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判断是否显示新功能使用后聊天框
    /// </summary>
    /// <param name="id">功能ＩＤ</param>
    /// <returns>是否包含</returns>
    public bool Affter_Founction(int id)
    {
        if (Usedids.Contains((uint)id))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clears the opened and used ids and the prompt fields. OpenFuncIds and the PlayerPrefs
    /// entries are left as they are.
    /// </summary>
    public void reset()
    {
        Funids.Clear();
        Usedids.Clear();
        opanel_showwind = 0;
        Id_opanel = 0;
    }

}
