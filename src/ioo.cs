/// <summary>
/// Short access to the live managers; each reads the manager's own singleton, so one not created yet reads as null.
/// </summary>
public static class ioo
{
    /// <summary>
    /// Each property reads its instance anew on every get and keeps nothing, so a manager that is
    /// created or replaced later is seen on the next read.
    /// </summary>
    public static UIManager uiManager { get { return Singleton<UIManager>.instance; } }
    /// <summary>
    /// panelFight._initHeroInfo looks up ProtoHeroCreateMgrTable through this for every hero id, so
    /// the proto manager has to exist before that set-up runs.
    /// </summary>
    public static ProtoManager protoManager { get { return Singleton<ProtoManager>.instance; } }
    public static UnitManager unitManager { get { return Singleton<UnitManager>.instance; } }
    public static DataManager dataManager { get { return Singleton<DataManager>.instance; } }
    public static RoleAtrrMgr roleAttrManager { get { return Singleton<RoleAtrrMgr>.instance; } }
    public static GameLevelManager gameLevelMgr { get { return Singleton<GameLevelManager>.instance; } }
    /// <summary>
    /// efectManager and effectManager both return Singleton&lt;EffectManager&gt;.instance, so
    /// either name reaches one object.
    /// </summary>
    public static EffectManager efectManager { get { return Singleton<EffectManager>.instance; } }
    public static EffectManager effectManager { get { return Singleton<EffectManager>.instance; } }
    /// <summary>
    /// This is one of the two entries that do not go through Singleton&lt;T&gt;: it reads
    /// LuaManager._instance directly, so it follows whatever that field holds.
    /// </summary>
    public static LuaManager LuaNanager { get { return LuaManager._instance; } }
    public static ItemManager itemManager { get { return Singleton<ItemManager>.instance; } }
    public static SceneManager sceneManager { get { return Singleton<SceneManager>.instance; } }
    /// <summary>
    /// _initHeroInfo walks this manager's AllProtoIdValue pairs, using each value as the key into
    /// ProtoHeroCreateMgrTable and the pair's key as the key of the stored row.
    /// </summary>
    public static HeroAttrMgr heroAttrManager { get { return Singleton<HeroAttrMgr>.instance; } }
    public static ResourceManager resourcesManager { get { return Singleton<ResourceManager>.instance; } }
    public static AudioManager audioManager { get { return Singleton<AudioManager>.instance; } }
    public static RankManager rankmanager { get { return Singleton<RankManager>.instance; } }
    public static NetworkManager networkManager { get { return Singleton<NetworkManager>.instance; } }
    public static MallManager mallmanger { get { return Singleton<MallManager>.instance; } }
    public static Login LoginClass { get { return Singleton<Login>.instance; } }
    public static NoticeManager noticeManager { get { return Singleton<NoticeManager>.instance; } }
    public static BuffManager BuffManager { get { return Singleton<BuffManager>.instance; } }
    /// <summary>
    /// This is the other entry outside Singleton&lt;T&gt;: it reads CameraController's own static
    /// instance field.
    /// </summary>
    public static CameraController cameraController { get { return CameraController.instance; } }
    public static ImproveManager improveManager { get { return Singleton<ImproveManager>.instance; } }
    public static TaskManager taskManager { get { return Singleton<TaskManager>.instance; } }
    public static ChargeManager ChargeManager { get { return Singleton<ChargeManager>.instance; } }
    /// <summary>
    /// The property has its type's name, so ioo.panelFight is this property while panelFight on its
    /// own elsewhere names the class.
    /// </summary>
    public static panelFight panelFight { get { return Singleton<panelFight>.instance; } }
    public static AchieveManager AchieveManager { get { return Singleton<AchieveManager>.instance; } }
    public static BagManager bagManager { get { return Singleton<BagManager>.instance; } }
    public static ArenaManager ArenaManager { get { return Singleton<ArenaManager>.instance; } }
    public static EventSystemManager eventSystemManager { get { return Singleton<EventSystemManager>.instance; } }
    public static MailManager mailManager { get { return Singleton<MailManager>.instance; } }
    public static TimeManager TimeManager { get { return Singleton<TimeManager>.instance; } }
    public static ActivityRewardManager ActivityRewardManager { get { return Singleton<ActivityRewardManager>.instance; } }
    public static MainSceneManager mainSceneManager { get { return Singleton<MainSceneManager>.instance; } }
    public static SeverDayAwarsdManger SeverManger { get { return Singleton<SeverDayAwarsdManger>.instance; } }
    public static NewFunctionOpanel NewFunction { get { return Singleton<NewFunctionOpanel>.instance; } }
}
