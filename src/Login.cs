using UnityEngine;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System;

#if UNITY_ANDROID && !UNITY_EDITOR
#endif

public class Login : Singleton<Login>, IManagerBase
{
    #region 登陆逻辑相关

    private const float _SEND_GET_SERVER_LIST_STEP_TIME = 1f;     //获取服务器列表的间隔
    private const float _QUEUE_STEP_TIME = 2f;                    //同步排队的间隔
    private const float _DESTROY_DELAY_TIME = 5f;                 //消息提示框自动销毁时间

    private const float _SHOW_SDK_LOGIN_DELAY = 30f;               //显示sdk登陆按钮的间隔

    /// <summary>
    /// 当前登陆的服务器ID
    /// </summary>
    [HideInInspector]
    public int currentServerID = 0;

    /// <summary>
    /// 是否获取服务器列表
    /// </summary>
    [HideInInspector]
    public bool bGetServersList = false;

    /// <summary>
    /// IP地址状态
    /// </summary>
    [HideInInspector]
    public int IPAddressState = 0;   
    
    /// <summary>
    /// 允许进入游戏
    /// </summary>
    [HideInInspector]
    public bool bEnterGame = false;

    /// <summary>
    /// SDK登陆成功
    /// </summary>
    [HideInInspector]
    public bool bSDKLoginSuccess = false;

    /// <summary>
    /// 排队人数
    /// </summary>
    [HideInInspector]
    public int QueueCount = 0;


    private string _mac = "mac";

    [HideInInspector]
    public string Device_Info = string.Empty;
    /// <summary>
    /// 服务器列表
    /// </summary>
    [HideInInspector]
    public List<msg_class.gate_server> serverList = new List<msg_class.gate_server>();

    /// <summary>
    /// 用于登陆的临时账号名称
    /// </summary>
    [HideInInspector]
    public string accountName = string.Empty;

    /// <summary>
    /// 新的用户名，接到获取角色的信息后才赋值
    /// </summary>
    [HideInInspector]
    public string newAccountName = string.Empty;

    /// <summary>
    /// 当前服务器名称
    /// </summary>
    [HideInInspector]
    public string CurrentServerName = string.Empty;

    /// <summary>
    /// 连接的IP地址
    /// </summary>
    [HideInInspector]
    public string Game_Server_Address = string.Empty;

    /// <summary>
    /// 游戏开服状态的账号白名单，可选，可配置文件
    /// </summary>
    [HideInInspector]
    public List<string> whiteAccountList = new List<string>();

    /// <summary>
    /// 游戏的开服状态的账号黑名单，可选，可配置文件
    /// </summary>
    [HideInInspector]
    public List<string> BlackAccountList = new List<string>();

    public int mainSceneID = 90101;

    public string mac
    {
        get { return _mac; }
        set { _mac = value; }
    }

    [HideInInspector]
    public string CurrentAndroidCID
    {
        get { return AndroidCDNUpdate.Android_Current_CID; }
    }

    [HideInInspector]
    public string UID
    {
        get { return SdkManagers.Instance.UID; }
    }

    bool _bStartDestroyMsgBox = false;             //开始销毁消息提示框
    float _timeCounter_Destroy = 0f;                //开始销毁消息的时间计数

    [HideInInspector]
    public string UDID = "windows";

    public bool bShowQueueMsgBox = true;

    void Awake()
    {
        _instance = this;
        serverList.Clear();
    }

    // Use this for initialization
    void Start()
    {
        _init_register_msg();
        send_game_serverlist_c2s();
        Send_server_notice_c2s();
    }

    // Update is called once per frame
    void Update()
    {
        if (_bStartDestroyMsgBox)
        {
            _timeCounter_Destroy += Time.unscaledDeltaTime;
            if (_timeCounter_Destroy >= _DESTROY_DELAY_TIME)
            {
                _timeCounter_Destroy = 0f;
                _bStartDestroyMsgBox = false;

                ioo.uiManager.DestroyUIPanel("panelMessageBox");
            }
        }
    }

	public void reset()
	{
		bSDKLoginSuccess = false;
		_bShowSDKLogin = true;
        bFirstTimeEnterMainScene = true;
	}

    void SDKInit()
    {

    }

    public void auth_account(string Account)
    {
        RoleAtrrMgr.instance.account = Account;
        Global.instance.HttpLog.ActLog(8);
    }
    public void auth_account_result(string Account, int auth)
    {
        Global.instance.HttpLog.auth = auth;
        Global.instance.HttpLog.ActLog(9);
    }

    bool _bShowSDKLogin = true;     //是否显示SDK登陆按钮

    public void SDKLogin()
    {
        if (!_bShowSDKLogin) return;

        StartCoroutine("SDKLoginCountTime");

        bool autologin = false;
        bool changAccount = false;
        autologin = true;

        if (Config.USE_SDK_LOGIN)
        {
            if (autologin || changAccount)
            {
                if (autologin)
                {
                    SdkManagers.Instance.Login();
                }
            }
        }
        else
        {
            LuaManager._instance.CallMethodLua("ShowLoginPanel", "panelLogin");
            
        }
    }

    IEnumerator SDKLoginCountTime()
    {
        _bShowSDKLogin = false;
        yield return new WaitForSeconds(_SHOW_SDK_LOGIN_DELAY);

        _bShowSDKLogin = true;
    }

    public void StopSDKCountTime()
    {
        StopCoroutine("SDKLoginCountTime");
        _bShowSDKLogin = true;
    }

    public void send_SDK_Need_Data(AndroidSdkNeed type = AndroidSdkNeed.Login)
    {
        if (!Config.USE_SDK_LOGIN) return;

        string Server_Info = ioo.LoginClass.CurrentAndroidCID.ToString() + ioo.LoginClass.currentServerID.ToString();
        string Role_Info = string.Empty;
        string partition_id = "0";
        string group_id = "0";
        string role_id = ioo.roleAttrManager.roleid.ToString();
        string role_name = ioo.roleAttrManager.name;
        string role_level = ioo.roleAttrManager.level.ToString();
        string server_id = "0";
        if (ioo.protoManager.ProtoServerNameMgrTable.get().ContainsKey(Server_Info))
        {
            int sid = ioo.protoManager.ProtoServerNameMgrTable.get(Server_Info).serverID_channel;
            server_id = sid.ToString();
        }
        string server_name = this.CurrentServerName;
        string gold = ioo.roleAttrManager.gold.ToString();

        string vip_level = ioo.mallmanger.viplevel.ToString();//需要四方协议
        string party_name = ioo.protoManager.ProtoLanguageMgrTable.get(98012).character;  //暂时设置为军团的语言表数据

        string role_ctime = ioo.roleAttrManager.CreateRoleTime.ToString();//新增

        string role_levelup_time = "0";

        if (type == AndroidSdkNeed.LevelUp) role_levelup_time = ioo.networkManager.GetServerTime().ToString();

        Role_Info = partition_id + "," + group_id + "," + role_id + ","
            + role_name + "," + role_level + "," + server_id + "," + server_name + "," + gold + "," + vip_level + "," + party_name +
            "," + role_ctime + "," + role_levelup_time;

        SdkManagers.Instance.SetUserInfo(type);
    }

    void send_SDK_Need_Data_iOS()
    {
        string roleName = ioo.roleAttrManager.name;
        string roleid = ioo.roleAttrManager.roleid.ToString();
		SdkManagers.Instance.SetUserInfo(AndroidSdkNeed.Login);
    }

    public void ResendGetServerList()
    {
        if (bGetServersList)
        {
            NGUIDebug.Log("Resend Get Server List Success ! ");
            return;
        }
        PanelLocalBox.instance.Init(14);
    }

    #endregion

    #region 注册登录协议

    /// <summary>
    /// 初始化
    /// </summary>
    private void _init_register_msg()
    {
        //注册协议
        Singleton<MessageManager>.instance.RegisterListener(msg_class.role_login_s2c.MSGID, this.handle_role_login_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.role_join_game_s2c.MSGID, this.handle_role_join_game_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.other_login_s2c.MSGID, this.handle_other_login_s2c);

        Singleton<MessageManager>.instance.RegisterListener(msg_class.game_serverlist_s2c.MSGID, this.handle_game_serverlist_s2c);

        Singleton<MessageManager>.instance.RegisterListener(msg_class.activation_number_s2c.MSGID, this.handle_activation_number_s2c);
        Singleton<MessageManager>.instance.RegisterListener(msg_class.check_role_acted_s2c.MSGID, this.handle_check_role_acted_s2c);

        Singleton<MessageManager>.instance.RegisterListener(msg_class.login_queue_s2c.MSGID, this.handle_login_queue_s2c);
    }

    /// <summary>
    /// 用户登陆返回
    /// </summary>
    /// <param name="data"></param>
    private void handle_role_login_s2c(object data)
    {
        msg_class.role_login_s2c.Data _data = (msg_class.role_login_s2c.Data)data;

        RoleAtrrMgr.instance.roleid = _data.roleid;
        RoleAtrrMgr.instance.logintime = _data.logintime;

        if (_data.loginresult == 0)
        {
            ioo.LoginClass.newAccountName = _data.newaccount;
            LuaManager._instance.CallMethodLua("EnterMainScene", "panelLoginSuccess");

            send_role_join_game_c2s();
        }
        else
        {
            Global.instance.HttpLog.ActLog(11);
            //登陆失败
        }
        ioo.uiManager.DestroyUIPanel("panelWaiting");
        ioo.uiManager.DestroyUIPanel("panelMessageBox");

        StopCoroutine("countTime_SendLogin");
    }

    /// <summary>
    /// 角色进入游戏返回
    /// </summary>
    /// <param name="data"></param>
    private void handle_role_join_game_s2c(object data)
    {
        Global.instance.HttpLog.ActLog(13);

        NGUIDebug.Log("login game ok...............................");

        
        try
        {
            //发送心跳
            Singleton<NetworkManager>.instance.StartSendHeartBeat();

            ioo.uiManager.bHideResLoadingPanel = true;

            bEnterGame = true;

            GameObject globalInstanceObj = GameObject.Find ("_GlobalInstance");
            globalInstanceObj.GetComponent<AudioSource> ().enabled = false;

            string titleStr = PlayerPrefs.GetString("EnterServer");
            if (string.IsNullOrEmpty(titleStr))
            {
                PlayerPrefs.SetString("EnterServer", currentServerID.ToString() + ",");
                PlayerPrefs.Save();
            }
            else
            {
                //记录进入的服务器
                string[] tempChars = titleStr.Split(',');
                bool includserIDState = false;
                for (int i = 0; i < tempChars.Length; i++)
                {
                    int v = 0;
                    if (int.TryParse(tempChars[i], out v))
                    {
                        if (v == currentServerID)
                        {
                            includserIDState = true;
                            break;
                        }
                    }
                }

                if (!includserIDState)
                {
                    titleStr = titleStr + currentServerID.ToString() + ",";
                    PlayerPrefs.SetString("EnterServer", titleStr);
                    PlayerPrefs.Save();
                }
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("handle_role_join_game_s2c : " + e.ToString());
            NGUIDebug.Log("handle_role_join_game_s2c error : " + e.ToString());
        }
    }

    /// <summary>
    /// 用其他客户端登陆
    /// </summary>
    /// <param name="data"></param>
    private void handle_other_login_s2c(object data)
    {
        NGUIDebug.Log("!!!!!!!!!! other login error...............................");
    }

    /// <summary>
    /// 获取服务器列表
    /// </summary>
    /// <param name="data"></param>
    private void handle_game_serverlist_s2c(object data)
    {
        msg_class.game_serverlist_s2c.Data _data = (msg_class.game_serverlist_s2c.Data)data;

        serverList = _data.gates;
        this.repositionServerDataList();
        whiteAccountList = _data.whiteaccounts;
        BlackAccountList = _data.blackaccounts;

        bGetServersList = true;
        IPAddressState = _data.ip_state;
        ioo.uiManager.DestroyUIPanel("panelWaiting");

        if(bSDKLoginSuccess)
        {
            ioo.uiManager.DestroyUIPanel("panelLogin");
            ioo.uiManager.showUIPanel("panelLoginSuccess");
            bSDKLoginSuccess = false;
        }
    }

    private void handle_activation_number_s2c(object data)
    {
        msg_class.activation_number_s2c.Data _data = (msg_class.activation_number_s2c.Data)data;
		Debug.Log ("--------" + _data.state.ToString ());
        if (_data.state == 0)
        {
            NGUIDebug.Log("Active Failed , Used Code");
			Debug.Log ("Active Failed , Used Code");
            ioo.uiManager.showLocalMessageBox(4);
        }
        else if (_data.state == 1)
        {
            NGUIDebug.Log("Active Success");
			Debug.Log ("Active Success");
            ioo.uiManager.showLocalMessageBox(5);
        }
        else if (_data.state == 2)
        {
            NGUIDebug.Log("Active Failed , Wrong Code");
			Debug.Log ("Active Failed , Wrong Code");
            ioo.uiManager.showLocalMessageBox(6);
        }

        ioo.uiManager.DestroyUIPanel("panelActiveCode");

        ioo.uiManager.DestroyUIPanel("panelWaiting");
    }

    private void handle_check_role_acted_s2c(object data)
    {
        msg_class.check_role_acted_s2c.Data _data = (msg_class.check_role_acted_s2c.Data)data;

        if (_data.state == 0)
        {
            NGUIDebug.Log("No Active");
			Debug.Log ("No Active");
            ioo.uiManager.showUIPanel("panelActiveCode", 2);
        }
        else if (_data.state == 1)
        {
            NGUIDebug.Log("Active");
			Debug.Log ("Active");
             LuaManager._instance.CallMethodLua("SendLoginMessage", "panelLoginSuccess");
        }
        ioo.uiManager.DestroyUIPanel("panelWaiting");
    }

    [HideInInspector]
    public bool bFirstTimeEnterMainScene = true;

    /// <summary>
    /// 排队返回
    /// </summary>
    /// <param name="data"></param>
    private void handle_login_queue_s2c(object data)
    {
        ioo.uiManager.DestroyUIPanel("panelWaiting");

        msg_class.login_queue_s2c.Data _data = (msg_class.login_queue_s2c.Data)data;
        QueueCount = (int)_data.queueid;

        //被顶号URL
        if (_data.queuenum == -1)
        {
            StopCoroutine("countTime_SendLogin");

            ioo.LuaNanager.CallMethodLua("SetData", "panelMessageBox", (46));

            if (ioo.uiManager.getUIPanelState("panelMessageBox"))
            {
                LuaManager._instance.CallMethodLua("init", "panelMessageBox");
            }
            else
            {
                ioo.uiManager.showUIPanel("panelMessageBox", 5, 11);
            }

            bShowQueueMsgBox = false;
        }
        else
        {
            if (!bShowQueueMsgBox) return;

            ioo.LuaNanager.CallMethodLua("SetData", "panelMessageBox", (111), (_data.queuenum));

            if (ioo.uiManager.getUIPanelState("panelMessageBox"))
            {
                ioo.LuaNanager.CallMethodLua("init", "panelMessageBox");
            }
            else
            {
                ioo.uiManager.showUIPanel("panelMessageBox", 5, 11);
            }

            StartCoroutine("countTime_SendLogin");
        }

    }

    /// <summary>
    /// 用户登陆请求
    /// </summary>
    /// <param name="serverid"></param>
    /// <param name="account"></param>
    public void send_role_login_c2s(short serverid, string account)
    {
        mac = MainGame.instance.MAC_Address;
        string device_info = ""
            + SystemInfo.processorType
            + "#" + SystemInfo.processorCount
            + "#" + SystemInfo.systemMemorySize
            + "#" + SystemInfo.graphicsMemorySize;

        string platform_info = ""
            + MainGame.instance.MobileType
            + "#" + MainGame.instance.SDKVersion
            + "#" + MainGame.instance.SystemVersion;

        List<msg_class.kv> data_list = new List<msg_class.kv>();
        msg_class.kv kv1 = new msg_class.kv(2001, serverid);
        msg_class.kv kv2 = new msg_class.kv(5002, account);
        msg_class.kv kv3 = new msg_class.kv(5001, mac);
        msg_class.kv kv4 = new msg_class.kv(3001, QueueCount); //排队编号
        data_list.Add(kv1);
        data_list.Add(kv2);
        data_list.Add(kv3);
        data_list.Add(kv4);

        if (Config.USE_SDK_LOGIN)
        {
            msg_class.kv kvc = new msg_class.kv(5013, AndroidCDNUpdate.Android_Current_CID);
            msg_class.kv kv5 = new msg_class.kv(5011, SdkManagers.Instance.Access_Token);
            msg_class.kv kv6 = new msg_class.kv(5012, SdkManagers.Instance.UID);
            msg_class.kv kv7 = new msg_class.kv(5025, "1"); //sdk登陆  1为sdk登陆，0为正常登陆
            data_list.Add(kvc);
            data_list.Add(kv5);
            data_list.Add(kv6);
            data_list.Add(kv7);
        }

        msg_class.kv kv8 = new msg_class.kv(5003, device_info);
        msg_class.kv kv9 = new msg_class.kv(5004, platform_info);

        msg_class.role_login_c2s.Data data = new msg_class.role_login_c2s.Data(account, data_list);
        Singleton<NetworkManager>.instance.Send(msg_class.role_login_c2s.MSGID, data);

        Global.instance.HttpLog.ActLog(10);
    }

    /// <summary>
    /// 角色进入游戏
    /// </summary>
    public void send_role_join_game_c2s()
    {
        msg_class.role_join_game_c2s.Data _data = new msg_class.role_join_game_c2s.Data();
        Singleton<NetworkManager>.instance.Send(msg_class.role_join_game_c2s.MSGID, _data);

        Global.instance.HttpLog.ActLog(12);
    }



    /// <summary>
    /// 请求服务器列表
    /// </summary>
    public void send_game_serverlist_c2s()
    {
        msg_class.game_serverlist_c2s.Data _data = new msg_class.game_serverlist_c2s.Data();
        if (string.IsNullOrEmpty(MainGame.instance.IP_Address))
        {
            NetworkInterface[] networkArr = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface address in networkArr)
            {
                if (address.Supports(NetworkInterfaceComponent.IPv4))
                {
                    UnicastIPAddressInformationCollection UnicastIPInfoCol = address.GetIPProperties().UnicastAddresses;
                    if (UnicastIPInfoCol.Count > 0)
                    {
                        foreach (UnicastIPAddressInformation UnicatIPInfo in UnicastIPInfoCol)
                        {
                            if (UnicatIPInfo.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                MainGame.instance.IP_Address = UnicatIPInfo.Address.ToString();
                            }
                        }
                    }
                }
            }
        }
        _data.clientip = MainGame.instance.IP_Address;

        ioo.networkManager.SendUrl(Config.CENTER_SERVER_IP, _data.msgid, _data);

    }

    public void Send_server_notice_c2s()
    {
        msg_class.server_notice_c2s.Data _data = new msg_class.server_notice_c2s.Data();
        ioo.networkManager.SendUrl(Config.CENTER_SERVER_IP, _data.msgid, _data);
    }

    /// <summary>
    /// 请求服务器列表(发送协议到中心服)
    /// </summary>
    private void sendGetServerListMessage()
    {
        //避免多次重复发送服务器列表请求
        if (bGetServersList) return;
        msg_class.game_serverlist_c2s.Data _data = new msg_class.game_serverlist_c2s.Data();
        ioo.networkManager.Send(_data.msgid, _data);
    }

    public void Send_Login_OutQueue_c2s()
    {
        bShowQueueMsgBox = false;

        msg_class.login_outqueque_c2s.Data _data = new msg_class.login_outqueque_c2s.Data();
        _data.queueid = (uint)QueueCount;
        QueueCount = 0;
        ioo.networkManager.Send(_data.msgid, _data);

        send_game_serverlist_c2s();

        _bStartDestroyMsgBox = true;
        StopCoroutine("countTime_SendLogin");
    }

    IEnumerator countTime_SendLogin()
    {
        yield return new WaitForSeconds(_QUEUE_STEP_TIME);
        send_role_login_c2s((short)currentServerID, accountName);
    }

    /// <summary>
    /// 直接检测满人服务器的状态列表（目前服务器判断逻辑， 不是判断客户端是否运行）
    /// </summary>
    /// <returns></returns>
    public bool CheckFullServerCanEnterState()
    {
        string titleStr = PlayerPrefs.GetString("EnterServer");
        if (string.IsNullOrEmpty(titleStr))
        {
            return false;
        }
        else
        {
            //记录进入的服务器
            string[] tempChars = titleStr.Split(',');
            for (int i = 0; i < tempChars.Length; i++)
            {
                int v = 0;
                if (int.TryParse(tempChars[i], out v))
                {
                    if (v == currentServerID)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 重排序服务器列表(按照推荐进行排序)
    /// </summary>
    private void repositionServerDataList()
    {
        for (int i = 0; i < serverList.Count - 1; i++)
        {
            for (int j = 0; j < serverList.Count - 1 - i; j++)
            {
                msg_class.gate_server temp1 = serverList[j];
                msg_class.gate_server temp2 = serverList[j + 1];
                if (getServerViewID(temp1) < getServerViewID(temp2))
                {
                    serverList[j] = temp2;
                    serverList[j + 1] = temp1;
                }
            }
        }
    }

    private int getServerViewID(msg_class.gate_server data)
    {
        int currentValue = 0;
        for (int j = 0; j < data.attrs.Count; j++)
        {
            if (data.attrs[j].key == 3001)
            {
                currentValue = (int)data.attrs[j]._value_int;
                break;
            }
        }
        return currentValue;
    }


    #endregion

    public void SDKLogOut()
    {
        ioo.uiManager.DestroyUIPanel("panelInfoTitle");
        ioo.uiManager.ShowLocalUI("panelBlack");

		ioo.networkManager.ClearPlayerInfo();
    }
}
