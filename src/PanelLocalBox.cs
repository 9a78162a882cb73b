/*
 * Shows a local modal message box and runs the action for its OK or Cancel button. Init picks the
 * layout from an integer type. It shows the hint label whose list index equals that type, switches
 * to the two-button layout for some types and fills placeholders in a few labels. The type is kept
 * in _type, and ClickOKBtn and ClickCancelBtn branch on it to quit, retry a network step, resume a
 * download or destroy the panel named "panelLocalBox". A static instance is set in Awake so other
 * code can reach the live box, for example to set the APK text.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelLocalBox : MonoBehaviour {

    #region 变量
    /// <summary>
    /// 本单例物件
    /// </summary>
    private static PanelLocalBox _instance;

    /// <summary>
    /// 只有一个OK对象
    /// </summary>
    public GameObject Type_OnlyOK;

    /// <summary>
    /// OK和Cancel对象
    /// </summary>
    public GameObject Type_OKAndCancel;

    /// <summary>
    /// 显示的提示文字对象
    /// </summary>
    public List<GameObject> ListHintLabels = new List<GameObject>();

    /// <summary>
    /// 类型
    /// </summary>
    [HideInInspector]
    public int _type = -1;
    
    #endregion

    #region 函数

    public static PanelLocalBox instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        _instance = this;
    } // end Awake

    // Use this for initialization
    void Start()
    {
    } // end Start

    /// <summary>
    /// 初始化类型
    /// </summary>
    /// <param name="type"></param>
    public void Init(int type)
    {
        // Once a type is set, later Init calls change nothing. The label edits below rewrite the
        // text in place, so running them twice would apply them to already edited text.
        // doingCDNUpdate resets _type before it calls Init again.
        if (_type != -1)
        {
            return;
        }

        _type = type;

        // Starts from the single-OK layout with every hint hidden, then shows only this type's
        // hint. The switch swaps in the OK/Cancel layout for types where the user must choose.
        Type_OnlyOK.SetActive(true);
        Type_OKAndCancel.SetActive(false);

        foreach (var hintLabel in ListHintLabels)
        {
            hintLabel.SetActive(false);
        }
        ListHintLabels[_type].SetActive(true);

        switch (_type)
        {
            case (int) LocalMessageBoxType.HINT_DOWNLOAD_APK:
                Type_OnlyOK.SetActive(false);
                Type_OKAndCancel.SetActive(true);
                break;

            case (int) LocalMessageBoxType.HINT_NO_ENOUGH_ROOM:
                UILabel showSpaceTooLittleLabel = ListHintLabels[(int) LocalMessageBoxType.HINT_NO_ENOUGH_ROOM].GetComponent<UILabel>();
                string roomHint = showSpaceTooLittleLabel.text;
                // Appends a fixed note to the label's existing text, including the literal figure
                // 600 converted from a float.
                showSpaceTooLittleLabel.text = roomHint + "(您需要\"" + 600f + "\"的存储空间)";
                break;

            case (int) LocalMessageBoxType.HINT_DOWNLOAD_RESOURCE:
                Type_OnlyOK.SetActive(false);
                Type_OKAndCancel.SetActive(true);

                string downloadHint = ListHintLabels[(int) LocalMessageBoxType.HINT_DOWNLOAD_RESOURCE].GetComponent<UILabel>().text;
                int size = Singleton<VersionUpdate>.instance.NeedDownValue();

                // The size is divided by 1024 twice, so it is treated as bytes, then clamped to
                // 0.01 so a tiny download is not shown as 0.00. For example 5242880 gives
                // "5.00MB", and 1000 gives 0.00095, which is raised to "0.01MB".
                float downloadSizeMB = size/1024f/1024f;
                if (downloadSizeMB < 0.01f)
                {
                    downloadSizeMB = 0.01f;
                }

                // Only the "num" placeholder in the label text is replaced; the rest of the text
                // is kept.
                downloadHint = downloadHint.Replace("num", string.Format("{0:F2}", downloadSizeMB) + "MB");
                ListHintLabels[(int) LocalMessageBoxType.HINT_DOWNLOAD_RESOURCE].GetComponent<UILabel>().text = downloadHint;
                break;

            case (int) LocalMessageBoxType.HINT_NETWORK_OUTTIME:
                Type_OKAndCancel.SetActive(true);
                Type_OnlyOK.SetActive(false);
            break;

            case (int) LocalMessageBoxType.HINT_NO_ENOUGH_RAM:
                string ramHint = ListHintLabels[(int) LocalMessageBoxType.HINT_NO_ENOUGH_RAM].GetComponent<UILabel>().text;
                // Replaces "self" with the device memory Unity reports in megabytes, so 2048
                // becomes "2048M". The "num" placeholder below gets the fixed 700 in the same
                // form.
                ramHint = ramHint.Replace("self", SystemInfo.systemMemorySize.ToString("f0") + "M");
                int miniMemory = 0;

                miniMemory = 700;
                ramHint = ramHint.Replace("num", miniMemory.ToString() + "M");
                ListHintLabels[(int) LocalMessageBoxType.HINT_NO_ENOUGH_RAM].GetComponent<UILabel>().text = ramHint;
            break;

            case (int) LocalMessageBoxType.HINT_USE_MOBILE_NET_DOWNLOAD:
                Type_OKAndCancel.SetActive(true);
                Type_OnlyOK.SetActive(false);
            break;
            default:
                break;
        }

        // Logs the argument as passed in, including when the guard above returned early.
        NGUIDebug.Log("LOCAL BOX ID: " + type);

    } // end Init

    /// <summary>
    /// When _SystemInfo.isDowload_disk is true, the APK update starts with the current channel id.
    /// Otherwise _type is cleared first, because Init returns early unless it is -1, and the box is
    /// rebuilt as type 0, which shows whatever label sits at index 0.
    /// </summary>
    private void doingCDNUpdate()
    {
        if (_SystemInfo.isDowload_disk)
        {
            AndroidUpdateAPK.instance.startCDNUpdata(AndroidCDNUpdate.Android_Current_CID);
        }
        else
        {
            _type = -1;
            Init(0);
        }
    }

    public void SetDownloadAPKContent (string content)
    {
        // Overwrites the APK hint label; Init leaves this label's text as it is.
        ListHintLabels[(int) LocalMessageBoxType.HINT_DOWNLOAD_APK].GetComponent<UILabel> ().text = content;
    }

    /// <summary>
    /// 点击确定按钮
    /// </summary>
    public void ClickOKBtn()
    {
        // Each branch either quits, hands off to a download or update path that leaves this panel
        // open, or runs its action and then destroys "panelLocalBox". Types that are not listed
        // simply close the panel.
        switch (_type)
        {
            case (int) LocalMessageBoxType.HINT_NO_ENOUGH_ROOM:
                Application.Quit();
                break;

            case (int) LocalMessageBoxType.HINT_DOWNLOAD_APK:
                doingCDNUpdate();
                break;

            case (int) LocalMessageBoxType.HINT_DOWNLOAD_RESOURCE:

                //开始下载资源
                Singleton<VersionUpdate>.instance.StartDownLoadRes();
                break;

            case (int) LocalMessageBoxType.HINT_SDK_LOGIN_FAILED:

                //断线重登
                if (ioo.uiManager.getUIPanelState("panelLogin") == true)
                {
                    LuaManager._instance.CallMethodLua("ResetLoginPanel", "panelLogin");
                }

                ioo.uiManager.DestroyUIPanel("panelLocalBox");
                
                break;

            case (int) LocalMessageBoxType.HINT_ACTIVE_SUCCESS:

                //发送登陆协议
                LuaManager._instance.CallMethodLua("SendLoginMessage", "panelLoginSuccess");
                
                //删除界面
                ioo.uiManager.DestroyUIPanel("panelLocalBox");
                break;

            case (int) LocalMessageBoxType.HINT_MESSAGE_SEND_FAILED_RESEND:

                //重连界面重连请求再下发一遍
                HttpSocket.instance.ResendMessage();

                ioo.uiManager.DestroyUIPanel("panelLocalBox");
                break;

            case (int) LocalMessageBoxType.HINT_HTTPRequestStates_ERROR:

                //重新连接
                MainGame.instance.RepeatConnection();

                ioo.uiManager.DestroyUIPanel("panelLocalBox");
                break;

            case (int) LocalMessageBoxType.HINT_NO_GET_SERVER_LIST:

                //网络请求超时再次请求一遍
                Singleton<Login>.instance.send_game_serverlist_c2s();
                ioo.uiManager.showUIPanel("panelWaiting", 6, 11);
                // Subscribes the server-list resend to the waiting timeout, so a further timeout
                // triggers another request.
                ioo.networkManager.WaitingOutTime += Singleton<Login>.instance.ResendGetServerList;

                ioo.uiManager.DestroyUIPanel("panelLocalBox");

                break;

            case (int) LocalMessageBoxType.HINT_NETWORK_OUTTIME:
                // The stored callback runs once and is then cleared, so a later timeout box does
                // not run it again. The waiting panel is shown before it runs.
                if (ioo.networkManager.NetworkOutTime_OKFunc != null)
                {
                    ioo.uiManager.showUIPanel("panelWaiting", 6, 11);
                    ioo.networkManager.NetworkOutTime_OKFunc();
                    ioo.networkManager.NetworkOutTime_OKFunc = null;
                }

                if (ioo.uiManager.getUIPanelState("panelSceneEden"))
                {
                    LuaManager._instance.CallMethodLua("OpenDrag", "panelSceneEden");
                }

                LuaManager._instance.CallMethodLua("OpenPanelMain", "panelMessageBox");

                // Restores normal game speed if the game was paused at zero.
                if (Time.timeScale == 0)
                {
                    Time.timeScale = 1;
                }

                ioo.uiManager.DestroyUIPanel("panelLocalBox");
                break;

            case (int) LocalMessageBoxType.HINT_NO_ENOUGH_RAM:
                {
                    Application.Quit();
                    break;
                }

            case (int) LocalMessageBoxType.HINT_GET_VERSION_FAILED:
                {
                    // With no network, the HTTP error box is shown instead of a retry. Otherwise
                    // the version request is repeated only if it has not already succeeded, and
                    // this panel closes.
                    if (Application.internetReachability == NetworkReachability.NotReachable)
                    {
                        Singleton<UIManager>.instance.showLocalMessageBox(LocalMessageBoxType.HINT_HTTPRequestStates_ERROR);
                    }
                    else
                    {
                        if (MainGame.instance.bGetVersionSuccess == false)
                        {
                            MainGame.instance.getVersion();
                        }
                        ioo.uiManager.DestroyUIPanel("panelLocalBox");
                    }
                }
            break;

            case (int) LocalMessageBoxType.HINT_GET_CDN_DATA_FAILED:
            AndroidCDNUpdate.instance.channelUpdate();
            ioo.uiManager.DestroyUIPanel("panelLocalBox");
            break;

            case (int) LocalMessageBoxType.HINT_USE_MOBILE_NET_DOWNLOAD:
            // Clearing the pause flag lets the download continue over the mobile network.
            Singleton<VersionUpdate>.instance.bDownLoad_Pause = false;
            ioo.uiManager.DestroyUIPanel("panelLocalBox");     
            break;

            case (int) LocalMessageBoxType.HINT_GET_VERSION_FILE_OUTTIME:
            Application.Quit();     
            break;

            default:
                ioo.uiManager.DestroyUIPanel("panelLocalBox");
                break;
        }
        
    } // end ClickOKBtn


    /// <summary>
    /// 点击取消按钮
    /// </summary>
    public void ClickCancelBtn()
    {
        // Cancel quits for the APK, resource and mobile-data prompts. For the network timeout it
        // restores Eden dragging and the message box, then calls NetworkOutTime.
        switch (_type)
        {
            case (int) LocalMessageBoxType.HINT_DOWNLOAD_APK:

                //退出游戏
                Application.Quit();
                break;

            case (int) LocalMessageBoxType.HINT_DOWNLOAD_RESOURCE:

                //退出游戏
                Application.Quit();
                break;

            case (int) LocalMessageBoxType.HINT_NETWORK_OUTTIME:

                if (ioo.uiManager.getUIPanelState("panelSceneEden"))
                {
                    LuaManager._instance.CallMethodLua("OpenDrag", "panelSceneEden");
                }

                LuaManager._instance.CallMethodLua("OpenPanelMain", "panelMessageBox");
                ioo.networkManager.NetworkOutTime();

                break;

            case (int) LocalMessageBoxType.HINT_USE_MOBILE_NET_DOWNLOAD:
                Application.Quit();
                break;

            default:
                break;
        }

        // Runs after every branch, so Cancel destroys the panel for every type.
        ioo.uiManager.DestroyUIPanel("panelLocalBox");

    } // end ClickCancelBtn

    #endregion
    
} // end PanelLocalBox class
