/*
 * Builds the game's persistent root. On Awake it keeps its own object across scene loads, creates
 * child container objects, attaches manager components to them and records each in a map keyed by
 * type, so resetAll can call reset on each one. The order is messaging, network, version download,
 * the main managers, then localization. _initLuaManager and _initMsgDataManager are public, so
 * callers run them later, and they add to the same map. The class also switches the screen between
 * the starting resolution and two thirds of it, blanking all cameras until the switch settles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class Global : Singleton<Global>
{
	protected GameObject _global;
	/// <summary>
	/// Dictionary.Add throws on a key that is already present. Running _initLuaManager or
	/// _initMsgDataManager a second time would fail partway through its list.
	/// </summary>
	Dictionary<Type, IManagerBase> _allManagers = new Dictionary<Type, IManagerBase>();

	private GameObject _uiRoot2D;
    private GameObject _debugUI;

    bool _bInitManager;

    [HideInInspector]
    public string IP_Address
    {
        get { return MainGame.instance.IP_Address; }
    }

    [HideInInspector]
    public string MAC_Address
    {
        get { return MainGame.instance.MAC_Address; }
    }

    public ClientActLog HttpLog;

    public TextAsset language;

	/// <summary>
	/// _instance is set before any manager is created, so components added below can already reach
	/// Global.instance from their own Awake.
	/// </summary>
	void Awake()
	{
        _global = gameObject;
		_instance = this;
		DontDestroyOnLoad (_global);

        _initMessageManager();  //首先要初始化信息层
        _initNetworkManager();  //然后初始化网络管理器

        _initVersionDown();      //版本下载器

        _initManagers();

        _initLocalization();

        // The resolution is captured here, before Start can change it, so SetFrameBufferDefault
        // can later return to it.
        defaultFrameBufferWidth = Screen.currentResolution.width;
        defaultFrameBufferHeight = Screen.currentResolution.height;

        // Integer division comes before the multiply. For example, 1920 gives 640 * 2 = 1280 and
        // 1080 gives 720, but 1366 gives 455 * 2 = 910 rather than 910.67.
        scaledFrameBufferWidth = defaultFrameBufferWidth / 3 * 2;
        scaledFrameBufferHeight = defaultFrameBufferHeight / 3 * 2;
	}

    // Use this for initialization
    void Start()
    {
        // This runs after Awake has stored both resolution pairs, which the coroutine needs.
        setFrameBuffer();
    }

    void _initVersionDown()
    {
        GameObject containerObj = new GameObject("Version Container");
        DontDestroyOnLoad(containerObj);
        containerObj.transform.parent = _global.transform;
        _allManagers.Add(typeof(VersionUpdate), containerObj.AddComponent<VersionUpdate>());
    }

    void _initMessageManager()
    {
        GameObject containerObj = new GameObject("Message Container");
        DontDestroyOnLoad(containerObj);
        containerObj.transform.parent = _global.transform;
        _allManagers.Add(typeof(MessageManager), containerObj.AddComponent<MessageManager>());
    }

    void _initNetworkManager()
    {
        GameObject containerObj = new GameObject("Network Container");
        DontDestroyOnLoad(containerObj);
        containerObj.transform.parent = _global.transform;
        _allManagers.Add(typeof(NetworkManager), containerObj.AddComponent<NetworkManager>());
    }

    public void _initLuaManager()
    {
        GameObject obj = new GameObject("LuaManager");
        DontDestroyOnLoad(obj);
        obj.transform.parent = _global.transform;
        _allManagers.Add(typeof(LuaManager), obj.AddComponent<LuaManager>());
    }

        /// <summary>
        /// Every component here shares one container object, so they all sit on a single
        /// GameObject.
        /// </summary>
        void _initManagers()
    {
		GameObject managerObj = new GameObject ("Manager Container");
		DontDestroyOnLoad (managerObj);
		managerObj.transform.parent = _global.transform;

		_allManagers.Add (typeof(GloableObj), managerObj.AddComponent<GloableObj>());
        _allManagers.Add(typeof(SceneManager), managerObj.AddComponent<SceneManager>());
		_allManagers.Add (typeof(ResourceManager), managerObj.AddComponent<ResourceManager>());
		_allManagers.Add (typeof(ProtoManager), managerObj.AddComponent<ProtoManager>());
		_allManagers.Add (typeof(MainSceneManager), managerObj.AddComponent<MainSceneManager>());
		// This is not a new component. The value is whatever UIManager.instance holds when Awake
		// runs.
		_allManagers.Add (typeof(UIManager), UIManager.instance);
		_allManagers.Add (typeof(TimerManager), managerObj.AddComponent<TimerManager>());
		_allManagers.Add (typeof(EffectManager), managerObj.AddComponent<EffectManager>());
		_allManagers.Add (typeof(OrganManager), managerObj.AddComponent<OrganManager>());
        _allManagers.Add(typeof(UnitManager), managerObj.AddComponent<UnitManager>());
        _allManagers.Add(typeof(EquipmentManager), managerObj.AddComponent<EquipmentManager>());
        _allManagers.Add(typeof(PathFindingManager), managerObj.AddComponent<PathFindingManager>());
		_allManagers.Add (typeof(AudioManager), managerObj.AddComponent<AudioManager>());

        _allManagers.Add(typeof(TeamFightManager), managerObj.AddComponent<TeamFightManager>());

        _allManagers.Add(typeof(EventSystemManager), managerObj.AddComponent<EventSystemManager>());

        _allManagers.Add(typeof(DataManager), managerObj.AddComponent<DataManager>());
		
		_allManagers.Add(typeof(BagManager),managerObj.AddComponent<BagManager>());
		
	}

    /// <summary>
    /// Every call adds a new "System Data" object. Level content is initialised only after all the
    /// data managers are attached.
    /// </summary>
    public void _initMsgDataManager()
    {
        GameObject mgrOBJ = new GameObject("System Data");
        DontDestroyOnLoad(mgrOBJ);
        mgrOBJ.transform.parent = _global.transform;
        _allManagers.Add(typeof(Login), mgrOBJ.AddComponent<Login>());
        _allManagers.Add(typeof(RoleAtrrMgr), mgrOBJ.AddComponent<RoleAtrrMgr>());
        _allManagers.Add(typeof(HeroAttrMgr), mgrOBJ.AddComponent<HeroAttrMgr>());
        _allManagers.Add(typeof(GameLevelManager), mgrOBJ.AddComponent<GameLevelManager>());
        _allManagers.Add(typeof(NoticeManager), mgrOBJ.AddComponent<NoticeManager>());
        _allManagers.Add(typeof(ItemManager), mgrOBJ.AddComponent<ItemManager>());
        _allManagers.Add(typeof(ImproveManager), mgrOBJ.AddComponent<ImproveManager>());
        _allManagers.Add(typeof(MailManager),mgrOBJ.AddComponent<MailManager>());
        _allManagers.Add(typeof(TaskManager), mgrOBJ.AddComponent<TaskManager>());
        _allManagers.Add(typeof(RankManager), mgrOBJ.AddComponent<RankManager>());
        _allManagers.Add(typeof(MallManager), mgrOBJ.AddComponent<MallManager>());
        _allManagers.Add(typeof(NewFunctionOpanel), mgrOBJ.AddComponent<NewFunctionOpanel>());
        _allManagers.Add(typeof(ActivateCodeManger), mgrOBJ.AddComponent<ActivateCodeManger>());
        _allManagers.Add(typeof(SeverDayAwarsdManger), mgrOBJ.AddComponent<SeverDayAwarsdManger>());
        _allManagers.Add(typeof(ChargeManager), mgrOBJ.AddComponent<ChargeManager>());
        _allManagers.Add(typeof(TimeManager), mgrOBJ.AddComponent<TimeManager>());
        _allManagers.Add(typeof(ActivityRewardManager), mgrOBJ.AddComponent<ActivityRewardManager>());
        _allManagers.Add(typeof(AchieveManager), mgrOBJ.AddComponent<AchieveManager>());
        _allManagers.Add(typeof(BuffManager), mgrOBJ.AddComponent<BuffManager>());
        _allManagers.Add(typeof(ArenaManager), mgrOBJ.AddComponent<ArenaManager>());

        GameLevelManager.instance.initAllGameLevelContent();
    }

    void _initLocalization()
    {
        // Without an assigned TextAsset, Localization.Load is skipped.
        if (language != null)
        {
            Localization.Load(language);
        }
    }


	/// <summary>
	/// A null value in the map, such as an unset UIManager.instance, would throw here.
	/// </summary>
	public void resetAll()
	{
		foreach (var manager in _allManagers.Values) {
			manager.reset ();
		}
	}

    void Update()
    {
        frameBufferCountTime_Update();
    }

    #region FrameBuffer
    int defaultFrameBufferWidth;
    int defaultFrameBufferHeight;
    int scaledFrameBufferWidth;
    int scaledFrameBufferHeight;

    bool frameBufferIsScaled = false;
    bool isScaling = false;
    bool bStartCountTime_FrameBuffer = false;
    float timeCounter_FrameBuffer = 0f;

    /// <summary>
    /// Masks are saved and restored by index into Camera.allCameras, so the camera list must keep
    /// the same order and count between the two steps.
    /// </summary>
    int[] cullingMaskArray;

    /// <summary>
    /// The timer starts only after the coroutine calls Screen.SetResolution. It counts unscaled
    /// time, so a paused Time.timeScale does not stall it. After more than 0.5 s the cameras get
    /// their masks back, and isScaling clears so a new switch is allowed.
    /// </summary>
    void frameBufferCountTime_Update()
    {
        if (bStartCountTime_FrameBuffer)
        {
            timeCounter_FrameBuffer += Time.unscaledDeltaTime;

            if (timeCounter_FrameBuffer > 0.5f)
            {
                timeCounter_FrameBuffer = 0f;
                bStartCountTime_FrameBuffer = false;

                for (int i = 0; i < cullingMaskArray.Length; i++)
                {
                    Camera.allCameras[i].cullingMask = cullingMaskArray[i];
                }

                isScaling = false;
            }
        }
    }

    void setFrameBuffer()
    {
        // GetInt returns 0 when the key is missing, so the scaled resolution is used only when the
        // stored value is exactly 1.
        int isOpenFrameBuffer = PlayerPrefs.GetInt("FrameBuffer");

        if (isOpenFrameBuffer == 1)
            SetFrameBufferScaled();
    }

    IEnumerator setFrameBufferCoroutine(int width, int height)
    {
        isScaling = true;

        // A culling mask of 0 makes a camera draw no layers, which hides the screen while the
        // resolution changes.
        cullingMaskArray = new int[Camera.allCameras.Length];

        for (int i = 0; i < Camera.allCameras.Length; i++)
        {
            cullingMaskArray[i] = Camera.allCameras[i].cullingMask;
            Camera.allCameras[i].cullingMask = 0;
        }

        // Waiting one frame lets the blanked cameras render once before Screen.SetResolution is
        // called.
        yield return null;

        // The third argument, true, always requests fullscreen, whichever size is passed in.
        Screen.SetResolution(width, height, true);

        bStartCountTime_FrameBuffer = true;
    }

    public void SetFrameBufferDefault()
    {
        // While a switch is in progress, a call here is dropped without being queued, so a request
        // made too early has no effect.
        if (!isScaling)
            StartCoroutine(setFrameBufferCoroutine(defaultFrameBufferWidth, defaultFrameBufferHeight));
    }

    public void SetFrameBufferScaled()
    {
        // This passes the two-thirds size that Awake computed.
        if (!isScaling)
            StartCoroutine(setFrameBufferCoroutine(scaledFrameBufferWidth, scaledFrameBufferHeight));
    }

    #endregion
}
