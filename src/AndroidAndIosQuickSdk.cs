/*
 * Connects the game to QuickSDK in both directions. Game code calls the public on* request
 * methods, which forward to the QuickSDK singleton with order and role data built from the game's
 * managers. QuickSDK answers through the overridden callbacks, which update login state, UI panels
 * and the pay flow. Start must run first, because it publishes Instance and registers this object
 * as the listener for every callback. A normal login and an account switch both end in
 * LoginSucess, which stores the user and moves the login UI forward.
 */
using System.Collections.Generic;
using System.Collections;
using quicksdk;

public class AndroidAndIosQuickSdk : QuickSDKListener
{
    #region fields
    /// <summary>
    /// Seconds that exitGame waits after onExitSuccess before asking QuickSDK to close the game.
    /// </summary>
    private const float _WAITING_EXIT_TIME = 3f;

    /// <summary>
    /// Assigned in Start, so Instance is null until this component has started, and a copy that
    /// starts later replaces it.
    /// </summary>
    private static AndroidAndIosQuickSdk _instance;
    /// <summary>
    /// Filled by LoginSucess and not cleared anywhere in this class, so after a logout it still
    /// holds the last logged-in user.
    /// </summary>
    private UserInfo m_userInfo;

    /// <summary>
    /// Set true by onInitSuccess and false by onInitFailed; it stays false until the SDK reports
    /// either one.
    /// </summary>
    public bool m_bIsInit = false;
    /// <summary>
    /// Set true at the end of LoginSucess; nothing in this class sets it back to false.
    /// </summary>
    public bool bLogined = false;
    #endregion

    #region propertis
    public static AndroidAndIosQuickSdk Instance
    {
        get
        {
            return _instance;
        }
    }

    public UserInfo LoginUserInfo
    {
        get
        {
            return m_userInfo;
        }
    }

    #endregion

    #region method
    /// <summary>
    /// Writes the same line to the Unity console and to the on-screen NGUIDebug log.
    /// </summary>
    private void showLog(string title, string message)
    {
        UnityEngine.Debug.Log("QuickSDK: " + title + ", message: " + message);
        NGUIDebug.Log("QuickSDK: " + title + ", message: " + message);
    }

    void Start()
    {
        UnityEngine.Debug.Log("quick  start ");

        // Callbacks can reach this object only after the listener registration below, so SDK
        // events raised before Start are not handled here.
        _instance = this;
        //可以把适配器设置为任意继承了QuickSDKListener的对象
        QuickSDK.getInstance().setListener(this);
    }

    void Update()
    {
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape))
        {
        }
    }

    #region 游戏内调用的接口
    //登陆
    public void onLogin()
    {
        QuickSDK.getInstance().login();
    }
    
    //注销，调用完logout接口会触发onLogout回调。
    public void onLogout()
    {
        QuickSDK.getInstance().logout();
    }
    
    /// <summary>
    /// Builds an OrderInfo from the arguments plus a snapshot of the current role and hands both to
    /// QuickSDK. The outcome arrives later through onPaySuccess, onPayCancel or onPayFailed. Both
    /// amount and price get the same price value regardless of count, and payDes travels as
    /// extrasParams, which the pay callbacks log back as extraParam.
    /// </summary>
    public void onPay(string productId, string productName, string goodsDesc, float price, int count, string cpOrderID, string payDes)
    {
        OrderInfo orderInfo = new OrderInfo();
        GameRoleInfo roleInfo = getRoleInfo();
        orderInfo.goodsID = productId;
        orderInfo.goodsName = productName;
        orderInfo.goodsDesc = goodsDesc;
        orderInfo.quantifier = "个";
        orderInfo.extrasParams = payDes;
        orderInfo.count = count;
        orderInfo.amount = price;
        orderInfo.price = price;
        //回调地址CP要保证外网可访问，部分渠道会进行支付回调通知服务端，所以需要cp自己提供回调url
        orderInfo.callbackUrl = Config.SDK_PAY_CALLBACK_URL;
        //给cp服务器一个自定义的订单号留个以后订单验证
        orderInfo.cpOrderID = cpOrderID;
        QuickSDK.getInstance().pay(orderInfo, roleInfo);
    }

    /// <summary>
    /// Builds a new GameRoleInfo from live manager state on every call, so createRole, enterGame,
    /// updateRole and pay each report the role as it is at that moment. Numeric fields are sent as
    /// their ToString text.
    /// </summary>
    GameRoleInfo getRoleInfo()
    {
        return new GameRoleInfo
        {
            //角色余额
            gameRoleBalance = ioo.roleAttrManager.gold.ToString(),
            //角色ID，必传（值为int类型，取值范围int支持范围）
            gameRoleID = ioo.roleAttrManager.roleid.ToString(),
            //游戏角色等级，必传（值为int类型，取值范围int支持范围）
            gameRoleLevel = ioo.roleAttrManager.level.ToString(),
            //角色名称，必传（不能为空，不能传入null）
            gameRoleName = ioo.roleAttrManager.name,
            //角色所在帮派，如果没有帮派系统可以传入serverID（不能为空，不能传入null）
            partyName = ioo.protoManager.ProtoLanguageMgrTable.get(98012).character,
            serverID = ioo.LoginClass.currentServerID.ToString(),
            //服务器名称，必传（不能为空，不能传入null）
            serverName = ioo.LoginClass.CurrentServerName,
            //角色VIP等级，必传（值为int类型，取值范围int支持范围）
            vipLevel = ioo.mallmanger.viplevel.ToString(),
            //角色创建时间
            roleCreateTime = ioo.roleAttrManager.CreateRoleTime.ToString()
        };
    }

    //创建完角色后调用
    public void onCreatRole()
    {
        GameRoleInfo roleInfo = getRoleInfo();
        QuickSDK.getInstance().createRole(roleInfo);
    }

    //进入游戏后调用
    public void onEnterGame()
    {
        GameRoleInfo roleInfo = getRoleInfo();
        QuickSDK.getInstance().enterGame(roleInfo);
    }


    public void onUpdateRoleInfo()
    {
        GameRoleInfo roleInfo = getRoleInfo();
        QuickSDK.getInstance().updateRole(roleInfo);
    }

    /// <summary>
    /// Calls QuickSDK.exit only on channels that provide their own exit dialog; on other channels
    /// this method does nothing.
    /// </summary>
    public void onExit()
    {
        if (QuickSDK.getInstance().isChannelHasExitDialog())
        {
            QuickSDK.getInstance().exit();
        }
    }
    public void onShowToolbar()
    {
        QuickSDK.getInstance().showToolBar(ToolbarPlace.QUICK_SDK_TOOLBAR_BOT_LEFT);
    }

    public void onHideToolbar()
    {
        QuickSDK.getInstance().hideToolBar();
    }
    //在QuickSDK开放的功能列表中，进入个人中心为必实现的功能，其他功能可以合理取舍。
    public void onEnterUserCenter()
    {
        QuickSDK.getInstance().callFunction(FuncType.QUICK_SDK_FUNC_TYPE_ENTER_USER_CENTER);
    }
    public void onEnterBBS()
    {
        QuickSDK.getInstance().callFunction(FuncType.QUICK_SDK_FUNC_TYPE_ENTER_BBS);
    }
    public void onEnterCustomer()
    {
        QuickSDK.getInstance().callFunction(FuncType.QUICK_SDK_FUNC_TYPE_ENTER_CUSTOMER_CENTER);
    }

    public void onUserId()
    {
        string userId = QuickSDK.getInstance().userId();
        showLog("userId", userId);
    }
    //获取渠道名称
    public string onGetCid()
    {
        // The channel is reported as a number and returned as its decimal text, so a channel type
        // of 12 becomes "12".
        int channelType = QuickSDK.getInstance().channelType();
        showLog("channelType", "" + channelType);
        return channelType.ToString();
    }

    public void onFuctionSupport(int type)
    {
        // The int is cast straight to FuncType, so the caller must pass the enum's numeric value.
        bool supported = QuickSDK.getInstance().isFunctionSupported((FuncType)type);
        showLog("fuctionSupport", supported ? "yes" : "no");
    }

    public void onGetConfigValue(string key)
    {
        string value = QuickSDK.getInstance().getConfigValue(key);
        showLog("onGetConfigValue", key + ": " + value);
    }

    public void onPauseGame()
    {
        // A time scale of 0 halts time-scaled updates. onResumeGame sets it back to 1 but makes no
        // SDK call.
        UnityEngine.Time.timeScale = 0;
        QuickSDK.getInstance().callFunction(FuncType.QUICK_SDK_FUNC_TYPE_PAUSED_GAME);
    }
    
    public void onResumeGame()
    {
        UnityEngine.Time.timeScale = 1;
    }

    #endregion

    #region 回调
    /**SDK初始化成功的回调*/
    public override void onInitSuccess()
    {
        showLog("onInitSuccess", "");
        m_bIsInit = true;
    }

    /**SDK初始化失败的回调*/
    public override void onInitFailed(ErrorMsg errMsg)
    {
        m_bIsInit = false;
        showLog("onInitFailed", "msg: " + errMsg.errMsg);
    }

    /**SDK登陆成功的回调*/
    public override void onLoginSuccess(UserInfo userInfo)
    {
        showLog("onLoginSuccess", "uid: " + userInfo.uid + " ,username: " + userInfo.userName + ", msg: " + userInfo.errMsg);
        if (userInfo != null)
        {
            LoginSucess(userInfo);
        }
    }


    /// <summary>
    /// Shared by onLoginSuccess and the account-switch coroutine. It hides the toolbar, stores the
    /// user and passes the uid and token to SdkManagers and LoginClass. If the server list is
    /// loaded and the player is not in game, panelLogin is replaced by panelLoginSuccess. If the
    /// list is not loaded yet, local message box 14 appears instead. If the player is already in
    /// game, no panel changes.
    /// </summary>
    void LoginSucess(UserInfo userInfo)
    {
        onHideToolbar();
        NGUIDebug.Log("------State : CODE_SUCCESS ");
        m_userInfo = userInfo;

        SdkManagers.Instance.onGetCid();
        SdkManagers.Instance.Access_Token = userInfo.token;
        ioo.LoginClass.bSDKLoginSuccess = true;

        //设置登陆过的账号
        SdkManagers.Instance.UID = userInfo.uid;
        ioo.LoginClass.accountName = userInfo.uid;

        if (ioo.LoginClass.bGetServersList)
        {
            UnityEngine.Debug.Log( "Show PanleLoginSuccess");
            if (!ioo.LoginClass.bEnterGame)
            {
                ioo.uiManager.DestroyUIPanel("panelLogin");
                ioo.uiManager.showUIPanel("panelLoginSuccess");
            }
        }
        else
        {
            UnityEngine.Debug.Log( "Show MessageBox");
            ioo.uiManager.showLocalMessageBox(14);
        }

        bLogined = true;
        // Passes the fixed string "9" with the SUCCESS code, where onLoginFailed passes the SDK
        // error text with FAIL.
        Singleton<Login>.instance.auth_account_result("9", (int)ErrorCode.SUCCESS);
        UnityEngine.Debug.Log( "Finish !!!~!");
    }



    /**SDK切换账号成功的回调
     * 您需要在这里重新设置用户为未登录状态，执行manager里的loginout方法
     * 然后将游戏状态设置到登陆前状态，重新设置游戏状态到登陆后可见内容
     * 
     * */
    public override void onSwitchAccountSuccess(UserInfo userInfo)
    {
        showLog("onLoginSuccess", "uid: " + userInfo.uid + " ,username: " + userInfo.userName + ", msg: " + userInfo.errMsg);
        UnityEngine.Debug.Log("android_call_u3d_tbl_switch_account_response");
        
        
        // The switch runs as a coroutine so the in-game teardown can be spread over frames before
        // the new user is logged in.
        StartCoroutine(gotoSelectServer(userInfo));
        
        
    }

    /// <summary>
    /// If the player is in game, it removes the in-game panels, covers the screen with panelBlack,
    /// waits for the end of the frame and then clears player info. In every case it waits for one
    /// more frame end before rerunning LoginSucess with the new user, so the login UI step happens
    /// on a later frame than the teardown.
    /// </summary>
    IEnumerator gotoSelectServer(UserInfo data)
    {
        //先退出游戏中
        if (ioo.LoginClass.bEnterGame)
        {
            //先退出游戏中
            ioo.uiManager.DestroyUIPanel("panelInfoTitle");
            ioo.uiManager.DestroyUIPanel("PanelNewChat");
            ioo.uiManager.ShowLocalUI("panelBlack");

            yield return new UnityEngine.WaitForEndOfFrame();
            ioo.networkManager.ClearPlayerInfo();
        }

        yield return new UnityEngine.WaitForEndOfFrame();

        //重登录一下
        LoginSucess(data);

    }

    /**SDK登录失败的回调。*/
    public override void onLoginFailed(ErrorMsg errMsg)
    {
        showLog("onLoginFailed", "msg: " + errMsg.errMsg);
        NGUIDebug.Log("------State : CODE_FAIL ");

        // Reports the failure to Login with the SDK's error text and then stops Login's SDK
        // countdown.
        Singleton<Login>.instance.auth_account_result(errMsg.errMsg, (int)ErrorCode.FAIL);
        Singleton<Login>.instance.StopSDKCountTime();

    }

    /**SDK注销成功的回调。游戏需要调到登陆界面。*/
    public override void onLogoutSuccess()
    {
        showLog("onLogoutSuccess", ("")); 
        // The game-side logout runs first, and the login prompt is reopened 0.2 s later.
        ioo.LoginClass.SDKLogOut();

        // Invoke finds onLogin by name at run time, so renaming it is not caught by the compiler.
        Invoke("onLogin", 0.2f);
    }

    /**SDK支付成功的回调*/
    public override void onPaySuccess(PayResult payResult)
    {
        showLog("onPaySuccess", "orderId: " + payResult.orderId + ", cpOrderId: " + payResult.cpOrderId + " ,extraParam" + payResult.extraParam);

        // Closes the waiting panel, sets bPanelWaitingShowMsgBox and stops the mall's pay
        // countdown, then sends a result string to ChargeEnd_Android if a handler is attached.
        // onPayCancel repeats these steps with "CODE_PAY_ERROR".
        ioo.uiManager.DestroyUIPanel("panelWaiting");

        ioo.uiManager.bPanelWaitingShowMsgBox = true;
        ioo.mallmanger.StopPaySDKCountTime();


        if (ioo.ChargeManager.ChargeEnd_Android != null)
            ioo.ChargeManager.ChargeEnd_Android("CODE_SUCCESS");
    }
    /**SDK支付被用户主动取消的回调。一些渠道支持SDK的支付界面。如果在该界面取消支付回调该接口*/
    public override void onPayCancel(PayResult payResult)
    {

        // Before that cleanup, a cancel clears mask 0 and shows a message box with buttonType 1,
        // whose title and text come from language table entries 90001 and 90003.
        ioo.uiManager.SetMask(0, false);
        ProtolanguageKB title = ioo.protoManager.ProtoLanguageKBMgrTabel.get(90001);
        ProtolanguageKB content = ioo.protoManager.ProtoLanguageKBMgrTabel.get(90003);
        panelMessageBoxKb.ShowMessageBox(new panelMessageBoxKb.MessageInfo()
        {
            title = title.character,
            content = content.character,
            buttonType = 1
        });
        showLog("onPayCancel", "orderId: " + payResult.orderId + ", cpOrderId: " + payResult.cpOrderId + " ,extraParam" + payResult.extraParam);

        ioo.uiManager.DestroyUIPanel("panelWaiting");

        ioo.uiManager.bPanelWaitingShowMsgBox = true;
        ioo.mallmanger.StopPaySDKCountTime();


        if (ioo.ChargeManager.ChargeEnd_Android != null)
            ioo.ChargeManager.ChargeEnd_Android("CODE_PAY_ERROR");
    }
    /**用户支付产生数据返回失败的回调。*/

    public override void onPayFailed(PayResult payResult)
    {
        
        // Shows the same message box as onPayCancel, clears mask 0 through both ioo.uiManager and
        // the UIManager singleton, and reports "CODE_FAIL".
        ioo.uiManager.SetMask(0, false);
        ProtolanguageKB title = ioo.protoManager.ProtoLanguageKBMgrTabel.get(90001);
        ProtolanguageKB content = ioo.protoManager.ProtoLanguageKBMgrTabel.get(90003);
        panelMessageBoxKb.ShowMessageBox(new panelMessageBoxKb.MessageInfo()
        {
            title = title.character,
            content = content.character,
            buttonType = 1
        });

        showLog("onPayFailed", "orderId: " + payResult.orderId + ", cpOrderId: " + payResult.cpOrderId + " ,extraParam" + payResult.extraParam);

        Singleton<UIManager>.instance.SetMask(0, false);
        

        if (ioo.ChargeManager.ChargeEnd_Android != null)
            ioo.ChargeManager.ChargeEnd_Android("CODE_FAIL");
    }

    /**用户点击退出游戏界面的返回按钮的回调。在这个接口处理游戏的退出逻辑，用户点击确定退出调用exitGame通知quickSDK*/
    public override void onExitSuccess()
    {
        // The role logout is sent only when the network, role and Lua managers exist and a role is
        // loaded (roleid not 0). The black panel depends on the same manager check, while the
        // delayed exit starts in every case.
        ioo.uiManager.SetMask(0, false);
        showLog("onExitSuccess", "");

        if (Singleton<NetworkManager>.instance != null && Singleton<RoleAtrrMgr>.instance != null && LuaManager._instance != null)
        {
            if (ioo.roleAttrManager.roleid != 0)
            {
                msg_class.role_logout_c2s.Data data = new msg_class.role_logout_c2s.Data();
                Singleton<NetworkManager>.instance.Send(data.msgid, data);
            }

            ioo.uiManager.ShowLocalUI("panelBlack");
        }

        StartCoroutine(exitGame());
        

    }

    /// <summary>
    /// Waits _WAITING_EXIT_TIME (3 s) after the logout message and the black panel before calling
    /// QuickSDK.exitGame.
    /// </summary>
    IEnumerator exitGame()
    {
        yield return new UnityEngine.WaitForSeconds(_WAITING_EXIT_TIME);
        QuickSDK.getInstance().exitGame();
    }
    #endregion
    #endregion
}
