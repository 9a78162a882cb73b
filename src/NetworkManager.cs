/*
 * Sends game messages over TCP or HTTP, keeps a heartbeat timer and handles the server's control
 * messages for heartbeat, resend, notices, reconnect and logout. Awake adds the HTTP component and
 * points it at the center server. Start registers the handlers with MessageManager, and Update
 * advances the heartbeat counter and lets the TCP socket dispatch each frame. Every Send looks up
 * the message's protocol, marshals the data and picks the transport from _netType, which StartTcp,
 * CloseTcp and InitHttpUrl switch. The Resend methods arm two-stage retry callbacks, and the
 * logout coroutine hands off to ClearPlayerInfo.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using LuaInterface;

public class NetworkManager : Singleton<NetworkManager>, IManagerBase
{
    /// <summary>
    /// GetNetworkState returns these values as plain ints (1 to 3).
    /// </summary>
    enum networkState
    {
        NoNetwork = 1,
        Wifi = 2,
        DataNetwork = 3
    }

    #region protected

    /// <summary>
    /// Stays null until the first StartTcp call, which creates it; OnDestroy drops it again.
    /// </summary>
    private TcpSocket _tcp;
    private HttpSocket _http;
    private string _url;   //HTTP网关服务地址

    /// <summary>
    /// Send reads this to choose the transport. StartTcp sets TCP; InitHttpUrl sets HTTP, and so
    /// does CloseTcp, but only when it closes a connected socket.
    /// </summary>
    private NET_TYPE _netType = NET_TYPE.HTTP;

    /// <summary>
    /// One shared object that every GetHttpAuth call mutates and returns, so each call overwrites
    /// the fields the previous caller received.
    /// </summary>
    private msg_class.http_auth _httpAuth = new msg_class.http_auth();

    //服务器时间
    private uint _servertime = 0;

    /// <summary>
    /// Both timestamps come from noticeManager.GetTime, and send_heart_beat_c2s compares their
    /// difference against Config.MAX_HEART_BEAT.
    /// </summary>
    private long _sendHeartTime = 0;
    public long _rcvHeartTime = 0;
    private bool _bStartHeartBeat = false;

    /// <summary>
    /// Set once, on the first frame MessageManager reports its initialisation is over, so the
    /// HttpLog instance is created a single time.
    /// </summary>
    public bool isInitNet = false;
    /// <summary>
    /// Accumulates seconds from Time.unscaledDeltaTime, so heartbeats keep their pace even when
    /// Time.timeScale is zero.
    /// </summary>
    private float _heartBeat_TimeCounter = 0;
    /// <summary>
    /// Only the three-argument Send overload writes this.
    /// </summary>
    [HideInInspector]
    public ushort ReplyMsgID = 0;

    private List<msg_class.notice_info> notices = new List<msg_class.notice_info>();
    /// <summary>
    /// Rebuilt from scratch on every server notice, in reverse of the server's order.
    /// </summary>
    public List<msg_class.notice_info> Mtannouncement = new List<msg_class.notice_info>();

    [HideInInspector]
    public bool bLogout = false;

    public static Action ClearPlayerData;
    /// <summary>
    /// First stage of a retry: when invoked by other code, the Resend lambdas use it to install
    /// NetworkOutTime_OKFunc.
    /// </summary>
    public Action WaitingOutTime;

    public Action NetworkOutTime_OKFunc;

    [HideInInspector]
    public List<msg_class.kv> LevelData = new List<msg_class.kv>();
    internal NET_TYPE NetType
    {
        get { return _netType; }
        set { _netType = value; }
    }

    /// <summary>
    /// 竞技场数据重连
    /// </summary>
    public void RebornWaitingFunc()
    {
        // Calling this sends nothing yet. It stores a callback, and once WaitingOutTime and then
        // the OK callback both run, the request is sent and the method re-arms itself for the next
        // timeout.
        WaitingOutTime = () =>
            {
                NetworkOutTime_OKFunc = () =>
                    {
                        msg_class.instance_realive_all_c2s.Data data = new msg_class.instance_realive_all_c2s.Data();
                        // Realtime seconds truncated to a whole number, e.g. 125.7 becomes 125.
                        data.seal = (ulong)Time.realtimeSinceStartup;
                        Send(data.msgid, data);
                        Debug.Log("-----------------------Send Reborn !!!");
                        RebornWaitingFunc();
                    };
            };
    }

    public void ResendGetName()
    {
        WaitingOutTime = () =>
        {
            NetworkOutTime_OKFunc = () =>
            {
                msg_class.role_change_name_c2s.Data data = new msg_class.role_change_name_c2s.Data();
                // The name is read from Lua when the retry fires, taking the first returned value
                // as a string.
                data.name = (string)ioo.LuaNanager.CallMethodLua("GetName", "panelSettings", new object[0])[0];
                Send(data.msgid, data);
                ResendGetName();
            };
        };
    }

    public void ResendEndLevelData()
    {
        WaitingOutTime = () =>
            {
                NetworkOutTime_OKFunc = () =>
                    {
                        msg_class.instance_level_result_c2s.Data data = new msg_class.instance_level_result_c2s.Data();
                        data.levelid = (uint)ioo.gameLevelMgr.CurrentGameLevelID;
                        // LevelData is read at send time, so the list's contents at that moment
                        // are what gets sent.
                        data.values = LevelData;
                        Send(data.msgid, data);
                        Debug.Log("--------------Send End LEVEL !!!!");
                        ResendEndLevelData();
                    };
            };
    }

    public void ResendReconnectMsg()
    {
        WaitingOutTime = () =>
            {
                NetworkOutTime_OKFunc = () =>
                    {
                        msg_class.reconnect_c2s.Data data = new msg_class.reconnect_c2s.Data();
                        Send(data.msgid, data);

                        ResendReconnectMsg();
                    };
            };
    }

    public void NetworkOutTime()
    {
        // Unlike the Resend methods, this sends the reconnect request at once, shows the waiting
        // panel and replaces any armed retry with a no-op.
        msg_class.reconnect_c2s.Data data = new msg_class.reconnect_c2s.Data();
        Send(data.msgid, data);

        ioo.uiManager.showUIPanel("panelWaiting", 6, 11);

        WaitingOutTime = () =>
        {

        };
    }

    /// <summary>
    /// 钻石超时
    /// </summary>
    public void ChargeOutTime()
    {
        WaitingOutTime = () =>
            {
                NGUIDebug.Log("-----------Charge Out Time");
            };
    }

    public void ClearWaitingDelegate()
    {
        // Both stages are cleared together so a pending OK callback cannot fire after the wait is
        // cancelled.
        WaitingOutTime = null;
        NetworkOutTime_OKFunc = null;
    }

    /// <summary>
    /// 网络情况检测
    /// </summary>
    /// <returns></returns>
    public int GetNetworkState()
    {
        // Any reachability value other than the two reachable cases falls through to NoNetwork.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return (int)networkState.NoNetwork;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return (int)networkState.Wifi;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            return (int)networkState.DataNetwork;
        }

        return (int)networkState.NoNetwork;
    }

    #endregion

    #region Monobehaviour

    void Start()
    {
        _init_register_msg();
    }

    void Update()
    {
        sendHeartBeat_Update();
        // Only runs once StartTcp has created a socket; in HTTP-only mode nothing is dispatched
        // here.
        if (_tcp != null) _tcp.Dispatch();
        if (MessageManager.instance.IsInitOver && !isInitNet)
        {            
            isInitNet = true;
            Global.instance.HttpLog = new ClientActLog();
        }

    }

    void Awake()
    {
        // Sets the shared instance in Awake, so other objects can reach it from their Start.
        _instance = this;
        _http = gameObject.AddComponent<HttpSocket>();
        // The manager begins in HTTP mode, aimed at the center server.
        InitHttpUrl(Config.CENTER_SERVER_IP);
    }

    #endregion

    private void _init_register_msg()
    {
        MessageManager.instance.RegisterListener(msg_class.heart_beat_s2c.MSGID, handle_heart_beat_s2c);
        MessageManager.instance.RegisterListener(msg_class.require_again_s2c.MSGID, handle_require_again_s2c);
        MessageManager.instance.RegisterListener(msg_class.server_notice_s2c.MSGID, handle_server_notice_s2c);
        MessageManager.instance.RegisterListener(msg_class.reconnect_s2c.MSGID, handle_reconnect_s2c);
        MessageManager.instance.RegisterListener(msg_class.role_logout_s2c.MSGID, handle_role_logout_s2c);
    }

    public void reset()
    {

    }

    public void OnDestroy()
    {
        _tcp = null;
        _http = null;
    }

    public void StartTcp(string ip, int port)
    {
        if (_tcp == null)
        {
            _tcp = new TcpSocket();
            _tcp.TcpConnect(ip, port);
        }
        else
        {
            // Any state other than connected reconnects. The transport becomes TCP whatever the
            // connect outcome.
            int i = _tcp.TcpState();
            // Any state other than connected triggers a fresh connect on the existing socket
            // object.
            if (i != (int)SocketStateType.CONNECTED)
            {
                _tcp.TcpConnect(ip, port);
            }
        }

        _netType = NET_TYPE.TCP;

    }

    public void CloseTcp()
    {
        if (_tcp != null)
        {
            int i = _tcp.TcpState();
            // Falls back to HTTP only when the socket was connected.
            if (i == (int)SocketStateType.CONNECTED)
            {
                _tcp.TcpClose();
                NetType = NET_TYPE.HTTP;
            }
        }
    }

    public void InitHttpUrl(string url)
    {
        _url = url;
        _netType = NET_TYPE.HTTP;
    }

    public void Send(ushort msgId, object data, ushort replyMsgID)
    {
        // Written through the singleton rather than this, which is the same object once Awake has
        // run.
        NetworkManager.instance.ReplyMsgID = replyMsgID;

        IProtocol iprotocol = null;
        // An unregistered msgId leaves iprotocol null, and the message is then dropped without any
        // error.
        MessageManager.instance.GetMsg(msgId, out iprotocol);
        if (iprotocol != null)
        {
            if (_netType == NET_TYPE.TCP)
            {
                _tcp.TcpSend(msgId, iprotocol.Marshal(data));
            }
            else
            {
                _http.HttpPost(_url, msgId, iprotocol.Marshal(data));
            }
        }
    }

    public void Send(ushort msgId, object data)
    {
        IProtocol iprotocol = null;
        MessageManager.instance.GetMsg(msgId, out iprotocol);
        if (iprotocol != null)
        {

            if (_netType == NET_TYPE.TCP)
            {
                _tcp.TcpSend(msgId, iprotocol.Marshal(data));
            }
            else
            {
                _http.HttpPost(_url, msgId, iprotocol.Marshal(data));
            }
        }
    }

    /// <summary>
    /// Always posts over HTTP to the given URL, whatever _netType is.
    /// </summary>
    public void SendUrl(string Url, ushort msgId, object data)
    {
        IProtocol iprotocol = null;
        MessageManager.instance.GetMsg(msgId, out iprotocol);
        if (iprotocol != null)
        {
            _http.HttpPost(Url, msgId, iprotocol.Marshal(data));
        }
    }
    public msg_class.http_auth GetHttpAuth(ushort MsgId)
    {
        // For the client-log and server-list messages no field is touched, so the object is
        // returned as the last other call left it.
        if (MsgId == msg_class.client_log_c2s.MSGID ||
            MsgId == msg_class.game_serverlist_c2s.MSGID)
        {

        }
        else
        {
            String code = MainGame.instance.MAC_Address; //获取设备mac地址
            _httpAuth.roleid = RoleAtrrMgr.instance.roleid;
            _httpAuth.md5 = "0";
            
            // The Lua function must return at least two values: the string to hash and a time
            // value that must parse as a uint, or uint.Parse throws.
            object[] valueObjs = LuaManager._instance.CallMethodLua("SetMD5String", "LuaFunctions", new object[] { MsgId });
            string secret1 = (string)valueObjs[0];
            string times = valueObjs[1].ToString();
            _httpAuth.times = uint.Parse(times);
            // The digest covers the Lua string's bytes in Encoding.Default, so the result depends
            // on the platform's default encoding.
            _httpAuth.md5 = UtilString.CalculateMd5Str(System.Text.Encoding.Default.GetBytes(secret1), true);

        }

        return _httpAuth;
    }

    public uint GetServerTime()
    {
        return _servertime;
    }

    //------------------------------------------------------------------------------------------
    public void StartSendHeartBeat()
    {
        // Resetting the receive time to now stops a stale value from tripping the offline check on
        // the first heartbeat.
        _rcvHeartTime = ioo.noticeManager.GetTime();  //reset
        _heartBeat_TimeCounter = 0;
        _bStartHeartBeat = true;

    }

    public void StopSendHeartBeat()
    {
        _bStartHeartBeat = false;
        _heartBeat_TimeCounter = 0;
    }
    private void sendHeartBeat_Update()
    {
        if (!_bStartHeartBeat)
        {
            return;
        }
        _heartBeat_TimeCounter += Time.unscaledDeltaTime;
        // E.g. with HEART_BEAT at 5, a frame that takes the counter to 5.03 sends one heartbeat
        // and resets to 0. The extra 0.03 s is discarded, so intervals run slightly long.
        if (_heartBeat_TimeCounter >= Config.HEART_BEAT)
        {
            _heartBeat_TimeCounter = 0;
            // Heartbeats go through the normal Send, so they follow the current TCP/HTTP choice.
            send_heart_beat_c2s();
        }
    }

    public void ClearPlayerInfo()
    {
        if (ClearPlayerData != null)
        {
            ClearPlayerData();
        }
        // The camera is detached before the login scene loads.
        Camera.main.gameObject.transform.parent = null;
        CameraController.instance.changeLeveCamera.Reset();
        ioo.uiManager.DeleteAllBillboardPanel();
        ioo.uiManager.ClearAllSubPanel();
        StopSendHeartBeat();
        SdkManagers.Instance.LoginState = false;
        ioo.LoginClass.bEnterGame = false;

        #region  重置状态信息

        //清除角色信息
        try
        {
            Global.instance.resetAll();
        }
        catch (System.Exception ex)
        {

            // The error is logged and rethrown, so the remaining reset steps below are skipped
            // when resetAll fails.
            Debug.LogError("清除玩家数据报错 : " + ex.ToString());
            throw;
        }
        _servertime = 0;
        _sendHeartTime = 0;
        // Set to the current time rather than zero, matching the reset in StartSendHeartBeat.
        _rcvHeartTime = ioo.noticeManager.GetTime();  //reset

        #endregion
        // Scene loading and UI changes happen only in play mode; the state reset above runs in
        // either case.
        if (Application.isPlaying)
        {
            if (PanelChangeScene.instance != null)
            {
                PanelChangeScene.instance.bCancelChangeScene = true;
            }

            SceneManager.instance.ResetPercent();
            ioo.sceneManager.LoadScene(90101);


            UIManager.instance.showUIPanel("panelLogin");

            UIManager.instance.bHideResLoadingPanel = true;
            GameObject obj = GameObject.Find("_GlobalInstance");
            obj.GetComponent<AudioSource>().enabled = true;
        }

    }

    //------------------------------时间相关------------------------------
    /// <summary>
    /// 处理服务器返回的心跳
    /// </summary>
    /// <param name="data"></param>
    private void handle_heart_beat_s2c(object data)
    {
        msg_class.heart_beat_s2c.Data msgdata = (msg_class.heart_beat_s2c.Data)data;
        _servertime = msgdata.servertime;
        _rcvHeartTime = ioo.noticeManager.GetTime();
    }


    //返回错误  再次发送Msg
    private void handle_require_again_s2c(object data)
    {
        msg_class.require_again_c2s.Data cdata = new msg_class.require_again_c2s.Data();
        Send(cdata.msgid, cdata);
    }

    //重连成功/断线重连失败
    private void handle_reconnect_s2c(object data)
    {
        msg_class.reconnect_s2c.Data msgdata = (msg_class.reconnect_s2c.Data)data;

        ioo.uiManager.DestroyUIPanel("panelWaiting");

        // Result 0 means success and -1 failure. Any other value only removes the waiting panel.
        if (msgdata.result == 0)//重连成功
        {
            StartSendHeartBeat();
            MainSceneManager.instance.OnNetReConnectSuccess();
            Debug.Log("Reconnect Success !!!");
        }
        else if (msgdata.result == -1)//重连失败
        {
            Debug.Log("Reconnect Failed !!!");
        }
    }

    public void send_heart_beat_c2s()
    {
        _sendHeartTime = ioo.noticeManager.GetTime();
        // Past the limit the timer is stopped, but this last heartbeat is still sent below.
        if (_sendHeartTime - _rcvHeartTime > Config.MAX_HEART_BEAT)
        {
            NGUIDebug.Log("network offline .............., please check wifi network");
            StopSendHeartBeat();
        }

        msg_class.heart_beat_c2s.Data data = new msg_class.heart_beat_c2s.Data();
        Send(data.msgid, data);
    }

    private void handle_server_notice_s2c(object obj)
    {
        Mtannouncement.Clear();
        msg_class.server_notice_s2c.Data data = (msg_class.server_notice_s2c.Data)obj;
        notices = data.notices;
        // Walks the list backwards, copying each entry into a new object, e.g. server order [A, B,
        // C] becomes [C, B, A].
        for (int i = notices.Count - 1; i >= 0; i--)
        {
            msg_class.notice_info notice = new msg_class.notice_info();
            notice.title = notices[i].title;
            notice.notice = notices[i].notice;
            notice.reward = notices[i].reward;
            notice.noticetime = notices[i].noticetime;
            Mtannouncement.Add(notice);
        }
    }

    //退出
    private void handle_role_logout_s2c(object data)
    {
        msg_class.role_logout_s2c.Data msgdata = (msg_class.role_logout_s2c.Data)data;
        // A logout reply that follows SDKLogout just clears the flag; a logout the client did not
        // request quits the application.
        if (bLogout)
        {
            bLogout = false;
            Debug.Log("Log Out !!!");
            NGUIDebug.Log("---------------  Log Out !");
        }
        else
        {
            Application.Quit();
        }
    }

    public int GetTime()
    {
        // Milliseconds since startup, rounded. Convert.ToInt32 throws once the value passes int
        // range, after about 24.8 days.
        return Convert.ToInt32(Time.realtimeSinceStartup * 1000);
    }

    public string GetMacAddress()
    {
        return Global.instance.MAC_Address;
    }

    public void SDKLogout()
    {
        bLogout = true;
        StartCoroutine(logout());
    }
    IEnumerator logout()
    {
        ioo.uiManager.DestroyUIPanel("panelInfoTitle");
        ioo.uiManager.ShowLocalUI("panelBlack");
        
        // With SDK login on, the coroutine only swaps the panels; no logout message is sent and no
        // player data is cleared.
        if (Config.USE_SDK_LOGIN)
        {
        }
        else
        {
            msg_class.role_logout_c2s.Data logoutData = new msg_class.role_logout_c2s.Data();
            this.Send(logoutData.msgid, logoutData);
            // Waits one frame so the logout message is issued before ClearPlayerInfo tears down
            // the player state and loads the login scene.
            yield return 0;
            ClearPlayerInfo();
        }
    }
}
