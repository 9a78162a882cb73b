/*
 * Handles arena room messages. Start registers listeners for join, position, other-player, leave,
 * apply, team and confirm replies. Apply, team and confirm data are stored in public fields, and
 * the Lua panelArena is told to refresh. Join creates the local player at the server position and
 * points the main camera at it. Other-player and position messages create and move remote players
 * by role id, and leave destroys one remote player. Both send methods start the TCP link to the
 * center server before sending.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeamFightManager : Singleton<TeamFightManager>, IManagerBase
{
    /// <summary>
    /// Each of these three fields holds only the latest message of its kind. The handler stores it
    /// before calling the matching Lua refresh.
    /// </summary>
    public msg_class.jjc_apply_s2c.Data applyData;       // 报名：双方成员
    public msg_class.jjc_team_s2c.Data teamData;         // 队伍：队长和成员
    public msg_class.jjc_confirm_s2c.Data confirmData;   // 确认：各成员状态

    public TeamFightManager()
    {
    }
   
    void Awake()
    {
        // Set in Awake so the instance exists before any Start method runs, including this one's
        // listener registration.
        Singleton<TeamFightManager>._instance = (TeamFightManager)this;
    }

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        _init_register_msg();
    }
    /// <summary>
    /// 注册房间相关协议的处理函数。
    /// </summary>
    void _init_register_msg()
    {
        
        Singleton<MessageManager>.instance.RegisterListener(msg_class.jjc_join_room_s2c.MSGID, handle_jjc_join_room_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.jjc_position_s2c.MSGID, handle_jjc_position_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.jjc_other_player_s2c.MSGID, handle_jjc_other_player_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.jjc_out_room_s2c.MSGID, handle_jjc_out_room_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.jjc_apply_s2c.MSGID, handle_jjc_apply_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.jjc_team_s2c.MSGID, handle_jjc_team_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.jjc_confirm_s2c.MSGID, handle_jjc_confirm_s2c);


    }
    /// <summary>
    /// 报名结果：保存双方成员，交给Lua面板显示。
    /// </summary>
    void handle_jjc_apply_s2c(System.Object data)
    {
        applyData = (msg_class.jjc_apply_s2c.Data)data;
        LuaManager._instance.CallMethodLua("RefreshApply", "panelArena");
    }

    /// <summary>
    /// 队伍信息：保存队长和成员，交给Lua面板显示。
    /// </summary>
    void handle_jjc_team_s2c(System.Object data)
    {
        teamData = (msg_class.jjc_team_s2c.Data)data;
        LuaManager._instance.CallMethodLua("RefreshTeam", "panelArena");
    }

    /// <summary>
    /// 确认状态：保存各成员状态，交给Lua面板显示。
    /// </summary>
    void handle_jjc_confirm_s2c(System.Object data)
    {
        confirmData = (msg_class.jjc_confirm_s2c.Data)data;
        LuaManager._instance.CallMethodLua("RefreshConfirm", "panelArena");
    }

    /// <summary>
    /// 退出房间 ,不销毁主角，只销毁其他角色
    /// </summary>
    /// <param name="data"></param>
    void handle_jjc_out_room_s2c(System.Object data)
    {
        msg_class.jjc_out_room_s2c.Data item = (msg_class.jjc_out_room_s2c.Data)data;
        // The role id is cast to UInt64 for UnitManager, and only that remote player is destroyed;
        // the main player is left alone.
        Singleton<UnitManager>.instance.DestroyOtherPlayer((UInt64)item.roleid);

    }


    /// <summary>
    /// 处理当前Player，进入房间的其他玩家列表
    /// </summary>
    /// <param name="data"></param>
    void handle_jjc_other_player_s2c(System.Object data)
    {
        msg_class.jjc_other_player_s2c.Data item = (msg_class.jjc_other_player_s2c.Data)data;
        List<msg_class.jjcpos> infolist = item.initpos;
        // Every listed player is created at its server position facing Vector3.right. An empty
        // initpos list creates no one.
        foreach (msg_class.jjcpos pos in infolist)
        {
            Vector3 ppp = new Vector3(pos.x,pos.y,pos.z);
            Singleton<UnitManager>.instance.CreatePlayerByServer(ppp,Vector3.right, (ulong)pos.roleid);
        }
    }
    /// <summary>
    /// 处理其他角色的位置信息。
    /// 找不到对应角色时跳过
    /// </summary>
    /// <param name="data"></param>
    void handle_jjc_position_s2c(System.Object data)
    {
        msg_class.jjc_position_s2c.Data item = (msg_class.jjc_position_s2c.Data)data;
        List<msg_class.jjcpos> infolist = item.poslist;
        foreach (msg_class.jjcpos pos in infolist)
        {
            PlayerController playCtl = Singleton<UnitManager>.instance.getOtherPlayCtlByRoleId((UInt64)pos.roleid);
            if (playCtl == null) { continue; }
            Vector3 ppp = new Vector3(pos.x, pos.y, pos.z);
            playCtl.othermover.SyncPostionsValues(ppp);

        }

    }
    /// <summary>
    /// 进入房间处理函数
    /// 1，生成主角玩家。
    /// </summary>
    /// <param name="data"></param>
    public void handle_jjc_join_room_s2c(System.Object data)
    {
        msg_class.jjc_join_room_s2c.Data item = (msg_class.jjc_join_room_s2c.Data)data;
        msg_class.jjcpos pos = item.initpos;
        // The server's x, y and z become the spawn point, and the player faces Vector3.right.
        Vector3 ppp = new Vector3(pos.x, pos.y, pos.z);
        //生成对战玩家
        Singleton<UnitManager>.instance.firstInitPlayer(ppp, Vector3.right);
        //摄像机绑定玩家
        CameraController main_camera_ctl = Singleton<UIManager>.instance.mainCamera.GetComponent<CameraController>();
        // Reads mainPlayer only after firstInitPlayer has run, then makes the camera follow that
        // transform.
        main_camera_ctl.target = Singleton<UnitManager>.instance.mainPlayer.transform;

    }
    /// <summary>
    /// 发送进入房间协议。
    /// </summary>
    /// <param name="roleid"></param>
    public void send_jjc_join_room_c2s(UInt64 roleid)
    {
       // The second constructor argument is 0 for both the join and leave requests. The role id is
       // narrowed from UInt64 to long for the message.
       msg_class.jjc_join_room_c2s.Data newdata = new msg_class.jjc_join_room_c2s.Data((long)roleid, 0);
        // Room messages are sent over TCP, so the connection is made (once) before each send.
        Singleton<NetworkManager>.instance.StartTcp(Config.CENTER_SERVER_TcpIP, Config.CENTER_SERVER_IPPort);
        Singleton<NetworkManager>.instance.Send(newdata.msgid, newdata);

    }
    /// <summary>
    /// 发送退出房间协议。
    /// </summary>
    /// <param name="roleid"></param>
    public void send_jjc_out_room_c2s(UInt64 roleid)
    {
        msg_class.jjc_out_room_c2s.Data newdata = new msg_class.jjc_out_room_c2s.Data((long)roleid, 0);
        // Leaving uses the same order as joining: StartTcp first, then Send.
        Singleton<NetworkManager>.instance.StartTcp(Config.CENTER_SERVER_TcpIP, Config.CENTER_SERVER_IPPort);
        Singleton<NetworkManager>.instance.Send(newdata.msgid, newdata);

    }
    public void reset()
    {
    }
}
