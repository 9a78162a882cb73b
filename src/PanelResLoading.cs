/*
 * Runs the resource-loading screen. It shows the title, progress bar and version label for the
 * current loading phase, rotates background pictures every ten seconds, and hides itself when the
 * phases are done. Init chooses the phase. Each frame, Update moves the slider from that phase's
 * progress source and sets the phase's finished flag. It then asks UIManager to hide the panel
 * once the download, asset-bundle and unzip flags are all set and Lua loading has reached 1. After
 * an APK download starts, the panel is never hidden this way. SetNetworkHint replaces the
 * downloading title with a network hint for five seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PanelResLoading : MonoBehaviour {

    #region 变量

    /// <summary>
    /// 提示显示时间
    /// </summary>
    private const float _SHOW_HINT_TIME = 5f;

    /// <summary>
    /// 游戏进度条
    /// </summary>
    public UISlider slider;

    /// <summary>
    /// 资源加载标题
    /// </summary>
    public GameObject title_LoadAssetBundle;

    /// <summary>
    /// 下载资源标题
    /// </summary>
    public GameObject title_DownLoading;

    /// <summary>
    /// 解压资源标题
    /// </summary>
    public GameObject title_UnzipResource;

    /// <summary>
    /// 检测下载提示文字
    /// </summary>
    public GameObject label_DownLoadHint;

    /// <summary>
    /// 下载APK标题
    /// </summary>
    public GameObject Title_DownLoadAPK;

    /// <summary>
    /// loading界面
    /// </summary>
    public GameObject GameObj_Load;

    /// <summary>
    /// 加载label
    /// </summary>
    public GameObject LoadLabel;

    /// <summary>
    /// 网络判断文本
    /// </summary>
    public GameObject NetworkHint;

    /// <summary>
    /// 版本显示
    /// </summary>
    public UILabel VersionLabel;

    [HideInInspector]
    /// <summary>
    /// 下载是否完成
    /// </summary>
    public bool bDownLoadIsFinish = false;

    [HideInInspector]
    /// <summary>
    /// 资源10个分包是否加载完成
    /// </summary>
    public bool bLoadingAssetBundleIsFinish = true;

    [HideInInspector]
    /// <summary>
    /// 资源bigbundle包是否解压完成
    /// </summary>
    public bool bUnzipResourceIsFinish = false;

    /// <summary>
    /// 本单例物件
    /// </summary>
    private static PanelResLoading _instance;

    /// <summary>
    /// 类型
    /// </summary>
    private LoadingType _loadingType;

    /// <summary>
    /// 是否在下载APK
    /// </summary>
    private bool _bDownLoadAPK;

    /// <summary>
    /// 计数器
    /// </summary>
    private int _count;

    /// <summary>
    /// 时间计数器
    /// </summary>
    private float _time;

    /// <summary>
    /// 当前载入图片索引
    /// </summary>
    public List<GameObject> listObj = new List<GameObject>();

    /// <summary>
    /// 加载图片退出前流逝时间
    /// </summary>
    private float _changTime = 0;

    /// <summary>
    /// 当前载入图片ID
    /// </summary>
    private int i = 1;
    #endregion

    #region 函数
    public static PanelResLoading instance
    {
        get { return _instance; }
    }

    public bool bDownLoadAPK
    {
        get { return _bDownLoadAPK; }
    }


    /// <summary>
    /// 初始化进度条类型
    /// </summary>
    /// <param name="loadingType"></param>
    public void Init(LoadingType loadingType)
    {
        // Resets the slider and counters before the phase switch.
        slider.value = 0;
        _count = 0;
        _time = 0;

        _loadingType = loadingType;
        // The load group is shown for every phase, but the LoadingAssetBundle branch turns it off
        // again.
        GameObj_Load.gameObject.SetActive(true);

        if (loadingType == LoadingType.DownLoading)
        {
            title_LoadAssetBundle.SetActive(false);
            title_UnzipResource.SetActive(false);
            Title_DownLoadAPK.SetActive(false);
            label_DownLoadHint.SetActive(false);
            title_DownLoading.SetActive(true);

            VersionLabel.text = Config.VERSION_ID;
            VersionLabel.gameObject.SetActive(true);
            
            slider.gameObject.SetActive(true);
            LoadLabel.gameObject.SetActive(false);
        }
        else if (loadingType == LoadingType.LoadingAssetBundle)
        {
            title_LoadAssetBundle.SetActive(true);
            GameObj_Load.gameObject.SetActive(false);
            title_DownLoading.SetActive(false);
            title_UnzipResource.SetActive(false);
            label_DownLoadHint.SetActive(false);
            Title_DownLoadAPK.SetActive(false);
            NetworkHint.SetActive(false);

            VersionLabel.text = Config.VERSION_ID;
            VersionLabel.gameObject.SetActive(true);
            slider.gameObject.SetActive(false);
            LoadLabel.gameObject.SetActive(true);
        }
        else if (loadingType == LoadingType.UnZipResource)
        {
            title_LoadAssetBundle.SetActive(false);
            title_DownLoading.SetActive(false);
            title_UnzipResource.SetActive(true);
            label_DownLoadHint.SetActive(false);
            Title_DownLoadAPK.SetActive(false);

            slider.gameObject.SetActive(true);
            VersionLabel.text = Config.VERSION_ID;
            VersionLabel.gameObject.SetActive(true);
            LoadLabel.gameObject.SetActive(false);
        }
        else if (loadingType == LoadingType.DownLoadAPK)
        {
            title_LoadAssetBundle.SetActive(false);
            title_DownLoading.SetActive(false);
            title_UnzipResource.SetActive(false);
            label_DownLoadHint.SetActive(false);
            Title_DownLoadAPK.SetActive(true);
            
            slider.gameObject.SetActive(true);
            VersionLabel.gameObject.SetActive(false);
            LoadLabel.gameObject.SetActive(false);
            // Marks the APK download so that Update will not hide the panel when the other flags
            // are set.
            _bDownLoadAPK = true;
        }
    }

    void Awake()
    {
        _instance = this;
        slider.value = 0;
        //已经进来就是true了
        bLoadingAssetBundleIsFinish = true;

        ChangeLoadStart();
    }
    private void ChangeLoadStart ()
    {
        // Needs at least one picture in listObj, or this throws during Awake.
        listObj[0].SetActive (true);
    }
    void Start()
    {
        // Hides the "LabelWaiting" child of the shared background, but only when both the
        // background and the child exist.
        if (ioo.uiManager.BackgroundTexture != null)
        {
            Transform obj = ioo.uiManager.BackgroundTexture.transform.Find("LabelWaiting");
            if (obj != null)
                obj.gameObject.SetActive(false);
        }        
    }

    /// <summary>
    /// This parameterless overload only fills in the localized titles and is separate from
    /// Init(LoadingType).
    /// </summary>
    void Init()
    {
        SetLang();
    }

    void SetLang()
    {
        // Each title label is found by a fixed child path under "Anchor" and gets its text from
        // the language table by id. Both check-download labels get the same entry.
        UILabel label1 = this.gameObject.transform.FindChild("Anchor/SongtiLoadAssetBundle").gameObject.GetComponent<UILabel>();
        label1.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(40389).character;

        UILabel label2 = this.gameObject.transform.FindChild("Anchor/SongtiUnzipResource").gameObject.GetComponent<UILabel>();
        label2.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(40390).character;

        UILabel label3 = this.gameObject.transform.FindChild("Anchor/SongtiCheckDownLoad1").gameObject.GetComponent<UILabel>();
        label3.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(40391).character;

        UILabel label4 = this.gameObject.transform.FindChild("Anchor/SongtiCheckDownLoad2").gameObject.GetComponent<UILabel>();
        label4.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(40391).character;

        UILabel label5 = this.gameObject.transform.FindChild("Anchor/SongtiDownLoading").gameObject.GetComponent<UILabel>();
        label5.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(40394).character;
    }

    void Update()
    {
        ChangeLoadingPicture ();
        
        // All three phase flags must be set, and Lua loading must report at least 1.0, before the
        // panel is hidden.
        if (bDownLoadIsFinish && bLoadingAssetBundleIsFinish && bUnzipResourceIsFinish && LuaManager._instance != null && LuaManager._instance.luaLoadProgress >= 1.0f)
        {

            if (!_bDownLoadAPK)
            {
                Singleton<UIManager>.instance.hideResLoadingPanel();
                // Clears the download flag after the hide request. In the DownLoading phase,
                // _UpdateSlider sets it again while progress stays at 0.999 or more.
                bDownLoadIsFinish = false;
            }
        }
        else
        {

        }
        // The slider is updated after the finish check, so a flag set in this frame is acted on in
        // the next frame.
        _UpdateSlider();
    }
    private void ChangeLoadingPicture ()
    {
        _changTime += Time.deltaTime;
        // Every 10 seconds, shows picture i alone and advances i, wrapping to 0 when i reaches the
        // count. With three pictures, the order after the first is 1, 2, 0, 1 and so on.
        if (_changTime > 10.0f)
        {
            _changTime = 0;
            if (i == listObj.Count)
            {
                i = 0;
            }

            for (int a = 0; a < listObj.Count; a++)
            {
                if (i == a)
                {
                    listObj[a].SetActive(true);
                }
                else
                {
                    listObj[a].SetActive(false);
                }
            }
            i++;
        }
    }

    void _UpdateSlider()
    {
        if (_loadingType == LoadingType.DownLoading)
        {
            // The download fills only 95% of the bar, so 0.5 shows as 0.475; the finish flag is
            // set at 0.999.
            slider.value = Singleton<VersionUpdate>.instance.DownloadPercent * 0.95f;

            if (Singleton<VersionUpdate>.instance.DownloadPercent >= 0.999f)
            {
                bDownLoadIsFinish = true;
            }
        }
        else if (_loadingType == LoadingType.LoadingAssetBundle)
        {
            // Leaves the bar where it is until the global asset bundle object exists.
            if (Singleton<GloableObj>.instance == null || Singleton<GloableObj>.instance.assetBundle == null)
            {
                return;
            }
            
            float loadingCount = Singleton<GloableObj>.instance.assetBundle.commonLoadingProgress;

            // The bar eases toward the bundle progress instead of jumping. At 60 frames per second
            // the factor is about 0.05, so a bar at 0 heading for 1 reaches 0.05 on the first
            // frame. The finish flag is tested on this smoothed value.
            slider.value = Mathf.Lerp(slider.value, loadingCount, Time.deltaTime * 3.0f);

            if (slider.value >= 0.99f)
            {
                bLoadingAssetBundleIsFinish = true;
            }            
        }
        else if (_loadingType == LoadingType.UnZipResource)
        {
            if (MainGame.instance.bigBundle == null)
            {
                return;
            }

            float loadingCount = MainGame.instance.bigBundle.GetProgress;
            // Unzip progress is applied directly, and 0.99 marks the phase finished.
            slider.value = loadingCount;

            if (slider.value >= 0.99f)
            {
                bUnzipResourceIsFinish = true;
            }
        }
        else if (_loadingType == LoadingType.DownLoadAPK)
        {
            // APK progress is divided by 100, so 45 becomes 0.45.
            float loadingCount = AndroidUpdateAPK.instance.loading_progress / 100f;
            slider.value = loadingCount;
        }
    }

    /// <summary>
    /// 显示下载暂停文字
    /// </summary>
    public void SetNetworkHint()
    {
        // While unzipping, the network hint is not shown.
        if (title_UnzipResource.activeSelf)
        {
            return;
        }

        // Stopping by name cancels an earlier timer started by name, so each call restarts the
        // full five seconds.
        StopCoroutine("hintCountTime");
        NetworkHint.SetActive(true);
        title_DownLoading.SetActive(false);
        StartCoroutine("hintCountTime");
    }

    /// <summary>
    /// 取消显示下载暂停文字
    /// </summary>
    public void CancelNetworkHint()
    {
        NetworkHint.SetActive(false);
        title_DownLoading.SetActive(true);
    }

    /// <summary>
    /// 显示5秒逻辑
    /// </summary>
    /// <returns></returns>
    IEnumerator hintCountTime()
    {
        yield return new WaitForSeconds(_SHOW_HINT_TIME);
        CancelNetworkHint();
    }
    #endregion
} // end PanelResLoading class
