/*
 * Drives startup. Awake registers the instance, sets the frame rate, restores the music volume and
 * keeps the screen awake. Start plays the intro movie, then showBackground reveals the background,
 * adjusts UI scaling and starts the channel update. CDNFinish requests the server version, either
 * at once or, in a big-bundle build, after BigBundleCheckVersion reports full uncompression.
 * getVersion sends the HTTP request, starts a timeout hint and opens the login panel.
 * OnHttpResponseVersion stores the version, retries failures and shows message boxes. The __Global
 * object is created by whichever of these steps reaches its null check first.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;

public class MainGame : MonoBehaviour {

    /// <summary>
    /// Seconds getVersionCountTime waits before it shows message box 17.
    /// </summary>
    private const float _GET_VERSION_WAIT_TIME = 10;
    
    /// <summary>
    /// PlayerPrefs key recording that the low-assets hint was shown; a missing key reads as 0,
    /// meaning not yet shown.
    /// </summary>
    private const string _FIRST_TIME_LOW_ASSETS_HINT = "LowAssets";

    [HideInInspector]
    public BigBundleCheckVersion bigBundle;
    public bool isBigBundle = false;
    public string pvPath;

    private static MainGame _instance;


    /// <summary>
    /// _repeatConnectionWaitTime is the live countdown used by RepeatConnectionCoroutine;
    /// repeatConnectionWaitTime is the value it is reset to.
    /// </summary>
    [HideInInspector]
    public float _repeatConnectionWaitTime = 0;
    [HideInInspector]
    public float repeatConnectionWaitTime = 10;

    public GameObject _mUIRoot;
    public UISprite    pvMask;
	[HideInInspector]
    public bool bGetVersionSuccess = false;

    // local IP address
    [HideInInspector]
    public string IP_Address = string.Empty;
	[HideInInspector]
    public string MAC_Address = "MAC";

	[HideInInspector] public string MobileType = string.Empty;
	[HideInInspector] public string SDKVersion = string.Empty;
	[HideInInspector] public string SystemVersion = string.Empty;

    bool initialize = false;
    GameObject _global;
    /// <summary>
    /// Counts retries made after non-success Finished responses. It only ever increases, so no more
    /// than three such retries happen over this object's life.
    /// </summary>
    private int httpSendNumbers = 0;

    public static MainGame instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
        Time.timeScale = 1;
        Application.targetFrameRate = 60;
        Init();

        Screen.sleepTimeout = (int) SleepTimeout.NeverSleep;
    }

    void Init()
    {
        // Applies a saved music volume to this object's AudioSource; with no music key, the source
        // keeps its own volume.
        AudioSource audio = gameObject.GetComponent<AudioSource>() as AudioSource;
        bool isHaveValue = PlayerPrefs.HasKey("music");
        if (isHaveValue == true)
        {
            float volume = PlayerPrefs.GetFloat("music");
            audio.volume = volume;
        }
    }

    void Start()
    {
        initialize = false;
        Play();
    }



    public void CDNFinish()
    {
        SdkManagers.Instance.onGetCid();

        // Restores the full reconnect countdown before the version flow begins.
        _repeatConnectionWaitTime = repeatConnectionWaitTime;

        Debug.Log("/ get cdn version");

        if (isBigBundle == true)
        {
            bigBundle = gameObject.AddComponent<BigBundleCheckVersion>();

            // Static event: OnUncompressOver calls getVersion only when the reported progress
            // reaches 1.
            BigBundleCheckVersion.OnUncompressOver += OnUncompressOver;
        }
        else
        {
            getVersion();
        }
        // Lowers the frame rate from the 60 set in Awake once the version flow starts.
        Application.targetFrameRate = 30;
    }

    public void Play()
    {

        StartCoroutine(PlayPV());

    }

    public IEnumerator PlayPV()
    {
        yield return new WaitForSeconds(0.3f);

        // CancelOnInput lets a touch end the movie early.
        Handheld.PlayFullScreenMovie(pvPath, Color.black, FullScreenMovieControlMode.CancelOnInput);

        // initialize keeps showBackground from running a second time if Play is called again.
        if (!initialize)
        {
            StartCoroutine(showBackground());
        }
    }

    IEnumerator showBackground()
    {
        yield return 0;
        initialize = true;

        audio.Play();

        if (ioo.uiManager.BackgroundTexture != null && ioo.uiManager.BackgroundTexture.activeSelf == false)
        {
            ioo.uiManager.BackgroundTexture.SetActive(true);

            AudioSource audio = GetComponent<AudioSource>();
        }

        if (pvMask)
            Destroy(pvMask.gameObject);

        // When _SystemInfo.CheckMemory is false, the hint appears only on the first such launch.
        // The flag is stored and saved before the hint is shown, so later launches skip it.
        if (_SystemInfo.CheckMemory == false)
        {
            int hint = PlayerPrefs.GetInt(_FIRST_TIME_LOW_ASSETS_HINT);

            if (hint == 0)
            {
                PlayerPrefs.SetInt(_FIRST_TIME_LOW_ASSETS_HINT, 1);
                PlayerPrefs.Save();
                Singleton<UIManager>.instance.ShowLowAssetsHint();
            }
              
        }

        // 根据屏幕比例放大得缩小UIRoot
        _setScreenScale();
        GetCurretUIScale();

        // Global (and with it the managers a local box needs) comes up at once; CDNFinish, and so the
        // version request, waits for the channel list. The big-bundle build has its tables only once the
        // package is copied: getVersion makes Global then.
        if (_global == null && !isBigBundle) { _global = new GameObject("__Global"); _global.AddComponent<Global>(); }
		AndroidCDNUpdate.instance.channelUpdate ();
    }

    /// <summary>
    /// Progress values below 1 are ignored.
    /// </summary>
    void OnUncompressOver(float progress)
    {
        if (progress >= 1.0f)
        {
            getVersion();
        }
    }



    public void RepeatConnection()
    {
        StartCoroutine(RepeatConnectionCoroutine());
    }

    /// <summary>
    /// Counts down by frame time while the waiting panel shows, and leaves early once the network
    /// is reachable. Either way the timer is reset and getVersion is called, so a request follows
    /// even if the network never returned. The default 10 seconds at 60 fps is about 600 frames.
    /// </summary>
    IEnumerator RepeatConnectionCoroutine()
    {
        ioo.uiManager.ShowLocalUI("panelWaiting_local");

        while (_repeatConnectionWaitTime > 0)
        {
            _repeatConnectionWaitTime -= Time.deltaTime;

            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                ioo.uiManager.DestroyLocalUI("panelWaiting_local");
                ioo.uiManager.DestroyUIPanel("panelLocalBox");
                break;
            }

            yield return 0;
        }

        _repeatConnectionWaitTime = repeatConnectionWaitTime;

        ioo.uiManager.DestroyLocalUI("panelWaiting_local");
        getVersion();

    }
    //计时器
    IEnumerator getVersionCountTime()
    {
        // Shows message box 17 unless stopped by name within the wait time.
        NGUIDebug.Log("Start Count Time !!!");
        yield return new WaitForSeconds(_GET_VERSION_WAIT_TIME);
        NGUIDebug.Log("Get Version Out Time !!!");
        Singleton<UIManager>.instance.showLocalMessageBox(17);
    }
    /// <summary>
    /// 显示获取服务器版本信息
    /// </summary>
    public void getVersion()
    {
        // Creates __Global only if no earlier step did, so repeated calls never make a second one.
        if (_global == null)
        {
            _global = new GameObject("__Global");
            _global.AddComponent<Global>();
        }
        new BestHTTP.HTTPRequest(new Uri(Config.VERSION_SMA_URL), OnHttpResponseVersion).Send();
        // Started by name so StopCoroutine("getVersionCountTime") can stop it. Each call starts
        // another timer, and the named stop ends all of them.
        StartCoroutine("getVersionCountTime");

        // Every call, retries included, schedules the login panel 1.5 seconds later.
        StartCoroutine(ShowPanel());
    }

    public IEnumerator ShowPanel()
    {
        yield return new WaitForSeconds(1.5f);
        ioo.uiManager.DestroyBackground();
        ioo.uiManager.showUIPanel("panelLogin");
    }


    /// <summary>
    /// 建立连接的回调
    /// </summary>
    public void OnHttpResponseVersion(BestHTTP.HTTPRequest request, BestHTTP.HTTPResponse response)
    {

        if (request.State == BestHTTP.HTTPRequestStates.Finished)
        {

            if (!response.IsSuccess)
            {
                // getVersion runs before the increment. Failures at counts 0, 1 and 2 retry, and
                // the fourth failed response does not, giving three retries after the first
                // request.
                if (httpSendNumbers < 3)
                {
                    getVersion();
                    httpSendNumbers++;
                    NGUIDebug.Log("reconnect to version: " + httpSendNumbers);
                }
                Debug.LogError("Get Version faild!!! ");
                NGUIDebug.Log("Get Version faild!!! ");
            }

            else
            {
                // Once one response has been accepted, later successful responses, such as from a
                // retry, are ignored.
                if (bGetVersionSuccess)
                {
                    return;//不重复连接成功的消息
                }
                //捕捉运营商乱劫持
                if (response.DataAsText.Length > 20)
                {
                    Singleton<UIManager>.instance.showLocalMessageBox(17);
                    return;
                }

                //连接成功后设置成功的标记
                bGetVersionSuccess = true;


                Config.str_version = response.DataAsText;


                Debug.Log(" Get Version sucess!!! ");
                NGUIDebug.Log("Get Version Success ! ");

                // Stops the pending timeout hint, so box 17 does not appear after a good response.
                StopCoroutine("getVersionCountTime");
                if (_global == null)
                {
                    _global = new GameObject("__Global");
                    _global.AddComponent<Global>();
                }
            }
        }

        // 请求服务器终止
        else if (request.State == BestHTTP.HTTPRequestStates.Error)
        {

            // These failure states do not retry, so httpSendNumbers rises only through non-success
            // Finished responses. An error on the first request leaves it at 0, and no box is
            // shown.
            string strError = "Request Finished with Error! " +
                ((request.Exception != null) ? (request.Exception.Message + "\n" + request.Exception.StackTrace) : "No Exception");
            Debug.LogWarning("HTTPRequestStates.Error :  " + strError);

            // Messages appear only once httpSendNumbers reaches 3, which is after the retries
            // have run out.
            if (httpSendNumbers >= 3)
                ioo.uiManager.showLocalMessageBox(8);//请检查网络连接
        }
        else if (request.State == BestHTTP.HTTPRequestStates.Aborted)
        {

            Debug.LogWarning("HTTPRequestStates.Aborted");
            if (httpSendNumbers >= 3)
                ioo.uiManager.showLocalMessageBox(9);
        }
        else if (request.State == BestHTTP.HTTPRequestStates.ConnectionTimedOut)
        {

            Debug.LogWarning("HTTPRequestStates.ConnectionTimedOut");
            if (httpSendNumbers >= 3)
                ioo.uiManager.showLocalMessageBox(10);
        }
        else if (request.State == BestHTTP.HTTPRequestStates.TimedOut)
        {

            // The request didn't finished in the given time.
            Debug.LogWarning("HTTPRequestStates.TimedOut");
            if (httpSendNumbers >= 3)
                ioo.uiManager.showLocalMessageBox(11);
        }
        request = null;
        response = null;
    }


    /// <summary>
    /// Deletes each file, recurses into subdirectories, then removes the emptied directory itself.
    /// A missing path does nothing.
    /// </summary>
    public static void DeleteFolder(string deleteDirectory)
    {
        //重新下载的时候先将之前解压缩的文件清空
        if (Directory.Exists(deleteDirectory))
        {
            foreach (string f in Directory.GetFileSystemEntries(deleteDirectory))
            {
                if (File.Exists(f))
                {
                    File.Delete(f);
                }
                else
                {
                    DeleteFolder(f);
                }
            }
            Directory.Delete(deleteDirectory);
            //这是个递归的过程，时间过长。文件较小的时候用这个方法。
        }
    }

    /// <summary>
    /// Same result through Directory.Delete with recursive set to true; a missing path does
    /// nothing.
    /// </summary>
    public static void QuickDeleteFolder(string deleteDirectory)
    {
        if (Directory.Exists(deleteDirectory))
        {
            Directory.Delete(deleteDirectory, true);
        }
    }


    void Update()
    {
    }

    void OnCopy()
    {
        Debug.Log("OK");
    }

    /// <summary>
    /// 针对ipad2屏幕进行特殊处理
    /// </summary>
    void _setScreenScale()
    {
        UIRoot root = _mUIRoot.GetComponent<UIRoot>() as UIRoot;

        // Only aspect ratios strictly between 1.2 and 1.35 switch the root to a fixed 1296 height
        // and set the 4:3 flag. For example 1024x768 gives 1.333 and switches, while 16:9 at 1.778
        // is left as it is.
        float scaleLed = (float)Screen.width / Screen.height;
        if (scaleLed > 1.2f && scaleLed < 1.35f)
        {
            root.manualHeight = 1296;
            ioo.uiManager.UIRootHeight = 1296;
            ioo.uiManager.bScreen4_3 = true;
        }
    }
    

    void GetCurretUIScale()
    {
        // 0.5625 is 9/16, and scaleScreen = aspect / 0.5625. For 1920x1080 that is 1.778 / 0.5625
        // ≈ 3.16; for 1024x768 it is 1.333 / 0.5625 ≈ 2.37.
        float scaleRine = 0.5625f;
        float scaleLed = (float) Screen.width / Screen.height;
        ioo.uiManager.scaleScreen = scaleLed / scaleRine;
    }
}
