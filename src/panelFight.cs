/*
 * Holds the state of the battle main panel as a partial class that derives from Singleton with
 * itself as the type argument. The state covers effect, icon and sound asset names, timing
 * thresholds, UI references meant to be set in the Unity Inspector, and private flags, counters,
 * timers and coroutine handles. Public fields with no attribute are serialized and shown in the
 * Inspector. [HideInInspector] keeps a field public to other scripts but hides it there, and
 * [Header] and [Space] only change the Inspector layout. Static members belong to the type, so
 * every panel instance shares them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 战斗主面板的控制脚本
/// </summary>
public partial class panelFight : Singleton<panelFight>
{
    #region 常量

    //变身特效
    private const string _EFFECT_CHANGE_HERO = "GA_Effect_A_01_change_out";

    /// <summary>
    /// There is one hand effect name but two hand fields further down, _specialSkillEffect_LeftHand
    /// and _specialSkillEffect_RightHand, while each step name has one matching field.
    /// </summary>
    private const string _SPECIALSKILL_HAND = "Effect_hero_RAGE_hand_ABC";
    private const string _SPECIALSKILL_ROOT_STEP = "Effect_hero_RAGE_root_BC";

    private const string _SPECIALSKILL_CHEST_STEP2 = "Effect_hero_RAGE_chest_B";
    private const string _SPECIALSKILL_CHEST_STEP3 = "Effect_hero_RAGE_chest_C";

    private const float CANCEL_ATTACK_STATE_WAIT_TIME = 0.05f; //取消攻击状态时等待的时间

    //Hero3 特效时间
    private const float THUMP_STATE_1_NEED_TIME = 0.4f;
    /// <summary>
    /// Together with THUMP_STATE_1_NEED_TIME these are three strictly rising thresholds, 0.4, 1 and
    /// 2, one for each of the three bTrigger_ThumpState flags declared below.
    /// </summary>
    private const float THUMP_STATE_2_NEED_TIME = 1f;
    private const float THUMP_STATE_3_NEED_TIME = 2f;

    /// <summary>
    /// Shares the 0.4 value with THUMP_STATE_1_NEED_TIME but is a separate constant, so changing
    /// one leaves the other as it is.
    /// </summary>
    private const float SHOW_SKILL_BTN_TIME = 0.4f; //hero3放天空斩后 显示技能按钮的时间

    //Hero3 特效名称
    private const string EFFECT_THUMP_ROOT_NAME = "Effect_A1_01_thump";
    private const string EFFECT_THUMP_WEAPON_NAME = "Effect_A1_01_thump_wq";
    private const string EFFECT_THUMP_UP_NAME = "GA_Effect_A1_01_thump_up";
    private const string EFFECT_SKY_CHEST_NAME = "Effect_A1_01_sky_chest";
    private const string EFFECT_SKY_WEAPON_NAME = "Effect_A1_01_sky_wq";

    /// <summary>
    /// Measured against the stated width of about 720, 60 is one twelfth of the screen, roughly 8.3
    /// percent. On a wider screen the same fixed count is a smaller share of the width.
    /// </summary>
    private const float SWIPE_MIN_DISTANCE = 60.0f; //屏幕宽度在720左右 
    private const float SWIPE_MAX_ANGLE_VALUE = 230f;

    /// <summary>
    /// Stored as a fraction rather than as 70, so for a max HP of 1000 the line falls at 700.
    /// </summary>
    private const float _WEAK_HERO_HP_PERCENT = 0.7f;

    /// <summary>
    /// The normal and CD icon names differ only by a trailing 01.
    /// </summary>
    private const string _MOLING_NORMAL_ICON = "dwgh_Icon2_molin";
    private const string _MOLING_CD_ICON = "dwgh_Icon2_molin01";
    private const string _ENTER_SCENE_SOUND_BG = "UI_Start_sd";
    private const string _BOSS_AREA_SOUND = "UI_Bosswarning_sd";
    private const string _FINISH_LEVEL_SOUND = "UI_TongGuan_sd";
    private const string _SOUND_PAUSE_CONTINUE = "SystemSound_ClickButton";
    /// <summary>
    /// The camera reset delay of 3.1 is 1.1 longer than this 2, so if both are counted from the
    /// same moment, the win effect delay runs out first. _timeCount_YouWin, _bShowYouWinEffect and
    /// _bResetCameraData are the fields named after these two delays.
    /// </summary>
    private const float _YOU_WIN_EFFECT_DELAY_TIME = 2f;
    private const float _CAMERA_DATA_RESET_DELAY_TIME = 3.1f;

    private const string _EFFECT_UI_EXPENSE = "Effect_UI_expenseMJ";

    private const string _RECOVERY_FUNC_KEY = "RecoveryHero_HP_MP";
    private const string _EFFECT_RECOVERY_FULL_HP = "Effect_UI_ManXie";
    private const string _EFFECT_RECOVERY_FULL_MP = "Effect_UI_ManNu";
    private const string _EFFECT_RECOVERY_HP = "Effect_UI_Xie_QuanJu";

    [HideInInspector]
    public const string LUA_CLOSE_SHOPPANEL = "LUA_CLOSE_SHOPPANEL";
    [HideInInspector]
    public const string LUA_SHOW_SHOPPANEL = "LUA_SHOW_SHOPPANEL";
    /// <summary>
    /// Three single-character strings: an opening brace, a comma and a closing brace, kept as named
    /// constants instead of inline literals.
    /// </summary>
    private const string HERO_KEY_1 = "{";
    private const string HERO_KEY_2 = ",";
    private const string HERO_KEY_3 = "}";

    #endregion

    #region Hero1控制属性定义

    public GameObject BtnAttack;
    public BoxCollider2D BtnAttackCollider;

    public GameObject BtnSpecialSkill;
    public UISprite SpecialButtonBG;

    #endregion

    #region 自动技能按钮属性定义

    /// <summary>
    /// Numbered one to three, like the bTempCatchSkillUIState_Btn, CDParter and isParter fields
    /// further down.
    /// </summary>
    public GameObject Btn_Skill1; //自动技能 按钮 1
    public GameObject Btn_Skill2; //自动技能 按钮 2
    public GameObject Btn_Skill3; //自动技能 按钮 3

    #endregion 自动技能按钮属性定义

    #region 闪避按钮属性定义

    public GameObject BtnRush;

    #endregion 闪避按钮属性定义

    #region 头像

    public GameObject headIconRoot;

    public GameObject HeroIcons;
    public GameObject ArrowDown;
    public GameObject ArrowUp;
    #endregion

    #region 角色血条UI信息

    public GameObject BtnAttackBG;
    public GameObject CatchSkillBtns;

    #endregion


    #region 转生

    public GameObject CostInsTip;
    public GameObject BtnYes;
    public GameObject BtnNo;
    public GameObject FanelTips2;
    public GameObject FinalTips2Lable;
    public bool isShowItem;

    public GameObject parenObj;
    public GameObject itemObj;
    public GameObject activeObj;

    /// <summary>
    /// The header shows this overhead tip as the red one in the Inspector. topTip1 below is
    /// labelled green.
    /// </summary>
    [Header("头顶Tip红色")]
    public UILabel topTip;
    public GameObject AddIns;
    [Header("头顶Tip绿色")]
    public UILabel topTip1;
    /// <summary>
    /// A Coroutine handle lets StopCoroutine end this particular run. The field is null until
    /// assigned.
    /// </summary>
    private Coroutine onPounceQte;
    public GameObject big_Glass;
    public GameObject catchObj;
    #endregion


    #region BOSS UI

    public GameObject BossHp;
    public UISprite BossHp_Background_Top;
    public UISprite BossHp_Background_Bottom;

    /// <summary>
    /// The HP group and the padding group are separate objects, so each can be shown or hidden on
    /// its own.
    /// </summary>
    public GameObject BossHp_GroupHp;
    public GameObject BossHp_GroupPadding;

    public UILabel BossNameLabel;
    public UISprite BossSpr;
    public UISlider BossCurHpSlider;
    public UISlider bossHpBGSlider;
    public UISprite sliderBg;
    public UISprite curBossHP;
    #endregion

    #region 当前角色UI信息

    public UILabel CurrentHpLabel;
    public UILabel CurrentMaxHpLabel;
    public UILabel CurrentAngryLabel;
    public UILabel CurrentMaxAngryLabel;
    public UILabel CostInsTips;
    public UISprite CurrentHeroIcon;
    public UISlider CurrentHeroHpSlider;
    public UISlider CurrentHeroAngrySlider;
    public UISlider CurrentHeroAngrySlider2;
    public UISlider CurrentHeroAngrySlider3;
    public TweenAlpha CurrentHeroAngrySlider_Effect; //英雄 怒气条 特效
    public UISlider CurrentWeakIconColorValue;

    public UISprite CurrentAttackIcon; //当前攻击类型
    public UILabel CurrentHeroName; //当前英雄名字
    #endregion

    #region 魔灵按钮UI

    public GameObject BtnMoling; //魔灵按钮
    public UISprite MolingIcon; //魔灵按钮的图标
    public UILabel MolingCountDownLabel; //魔灵CD计时label

    #endregion

    #region 所有UI元素

    public UILabel ScoreLabel;

    public UILabel MoneyLabel;
    public TweenScale MoneyIcon;

    public UILabel TimeMinuteLabel; //关卡时间 分 对象
    public UILabel TimeSecondLabel; //关卡时间 秒 对象
    public TweenScale TimeTweenScale;

    public GameObject PauseButton;

    #endregion

    #region 复活时间

    public UISlider RebornSlider; //复活倒计时显示滑动条

    #endregion

    public GameObject PartnerParent;

    public GameObject SkipPathBtn;

    /// <summary>
    /// 英雄等级
    /// </summary>
    public UILabel HeroLevel;

    //复活时调用
    private bool _bStartCountRebornTime = false;

    /// <summary>
    /// The hero ids here and in _heroID_1 to _heroID_4 are 64-bit unsigned. This one starts at an
    /// explicit 0, and the four others default to 0.
    /// </summary>
    private ulong _pressHeroID = 0;
    private GameObject _pressEffect;
    private GameObject _changeHeroEfffect;

    private bool opan_hand = false;

    #region 操作区域

    public GameObject CurrentHero;

    public GameObject AnchorBottomRight;
    public GameObject AnchorTopLeft;
    public GameObject AnchorTop;
    public GameObject AnchorTopRight;
    public GameObject AnchorCenter;

    #endregion

    #region 技能特效

    public GameObject SpecialSkill_Level1;
    public GameObject SpecialSkill_Level2;
    public GameObject SpecialSkill_Level3;

    /// <summary>
    /// Private and unserialized, so Unity never fills these from the Inspector and each starts null
    /// on every run.
    /// </summary>
    private GameObject _specialSkillEffect_LeftHand;
    private GameObject _specialSkillEffect_RightHand;
    private GameObject _specialSkillEffect_Root_Step;
    private GameObject _specialSkillEffect_Chest_Step2;
    private GameObject _specialSkillEffect_Chest_Step3;

    #endregion

    /// <summary>
    /// A public float, so the Inspector value is used as its starting point.
    /// </summary>
    public float timer;
    //闲置时间到检测生病
    private bool isfallIns;

    #region 通关失败特效

    public GameObject EffectYouWin;

    public GameObject Effect_Death_All;
    public GameObject Effect_Death_A01;
    public GameObject Effect_Death_A02;
    public GameObject Effect_Death_A03;
    public GameObject Effect_Death_A04;
    #endregion

    #region 场景内特效

    public GameObject EffectDropSpecialItem; //天降道具
    public GameObject EffectKillFireDarkMolingSuccess; //火黑冷杀光，出现魔灵
    public GameObject EffectFirstHint_A02;
    public GameObject EffectFirstHint_A03;
    public GameObject EffectFirstHint_A04;

    #endregion

    #region 时间不足效果

    public GameObject TimeHintEffect; //时间还剩 MinuteFlash SecondFlash 同时播放的提示
    public GameObject TimeCountDownEffect; //倒计时特效
    public UILabel TimeCountDownLabel; //倒计时数值

    #endregion

    public bool isHaveGetXg;



    #region 抓咬QTE信息

    /// <summary>
    /// The header gives the order up, down, left, right, so index 0 is up and index 3 is right. The
    /// normal, success and defeat arrays share this order, so one index picks the same direction in
    /// each. Each array needs four entries for every direction to have an object.
    /// </summary>
    [Header("抓咬QTE(正常) 顺序 上下左右")]
    public GameObject[] qteNormal;

    [Header("抓咬QTE(成功) 顺序 上下左右")]
    public GameObject[] qteSuccess;

    [Header("抓咬QTE(失败) 顺序 上下左右")]
    public GameObject[] qteDefeat;

    [Header("抓咬QTE 计时")]
    public UISprite qteTime;

    [Header("抓咬QTE 新手引导界面")]
    public GameObject qteBenginner;

    [Header("抓咬QTE 新手引导关闭按钮")]
    public GameObject qteBenginner_close_button;

    #endregion

    #region 扑倒QTE信息

    /// <summary>
    /// Two dodge buttons, forward and back, under the pounce QTE region, next to the single BtnRush
    /// declared above.
    /// </summary>
    [Header("闪避 按钮 （前）")]
    public GameObject dodgeButton_forward;

    [Header("闪避 按钮 （后）")]
    public GameObject dodgeButton_back;

    #endregion

    /// <summary>
    /// Space(50) only adds a 50-pixel gap above ComboKillLabel in the Inspector and has no effect
    /// at runtime.
    /// </summary>
    [Space(50)] public UILabel ComboKillLabel;
    public UISprite ComboKillIcon;
    public UILabel PositionLabel;
    public UILabel AOEKillLabel; //连杀数值
    public UILabel FailConditionLabel; //失败原因 的地方

    public GameObject PanelReborn;
    public UILabel HaveDiamondLabel; //当前所有钻石
    public UILabel NeedDiamondLabel; //复活需要的钻石
    public UILabel LeftTimesLabel; //当前次数
    public UILabel TotalTimesLabel; //总次数
    public UILabel laolongNameLabel;
    public UILabel laolongHP;

    public GameObject NormalState; //通关时正常数值 的容器
    public GameObject VIPHintLabel;

    #region 开门特效

    public GameObject PanelOpenGate;

    public UILabel HaveDiamondLabel_OpenGate;
    public UILabel NeedDiamondLabel_OpenGate;

    #endregion

    /// <summary>
    /// Starts at 0 until a cost is stored.
    /// </summary>
    private int _openGateCost;

    private TheFirstTimeManagerMoJing _openGateInstance;

    #region 角色替换

    /// <summary>
    /// Static, so subscribers stay referenced by the type after a panel is destroyed until they are
    /// removed or the field is cleared.
    /// </summary>
    public static System.Action OnChangeRole;

    /// <summary>
    /// A private bool that is false by default, meaning no countdown is in progress at start.
    /// </summary>
    bool bSkillPress; //是否进入技能按钮点击后的倒计时过程
    public bool isCloseBagShowTaskBtn;  //打开背包，隐藏任务按钮
    public bool isOpenTaskPanel; //是否打开任务界面
    int clickCommonSkill = 0; //点击普通技能计数（引导效果，触发一次过后不再触发）
    #endregion
    private bool castFinish;
    public bool AttckFinish;
    private bool ProfoundBool;
    private GameObject New_hand_;
    private bool Attack_new = false;
    public bool isPlayParterSkill = false;
    private bool aiyi_New = false;
    private GameObject castSkillGuideObj;
    public bool changeHeroA2;
    public bool changeHeroA3;
    public bool changeHeroA4;
    public bool heroA2SkilFinish = false;
    public bool heroA3SkilFinish = false;
    public bool heroA4SkilFinish = false;
    /// <summary>
    /// One click counter per hero, A2, A3 and A4, alongside the changeHeroA and heroA SkilFinish
    /// flags of the same hero names above. All three start at 0.
    /// </summary>
    private int heroA2ClickSkillCount = 0;
    private int heroA3ClickSkillCount = 0;
    private int heroA4ClickSkillCount = 0;
    private bool begin_chenge;

    #region 一键上药
    [HideInInspector]
    public bool bPressAttack_WhenStateSky = false; //是否按下过
    [HideInInspector]
    public bool bSwipeAttack_WhenStateSky = false; //是否在当前这次操作中 对面板进行过左右滑屏

    bool bTriggerPressAttack = false; //这次操作中 是否触发过按下攻击按钮

    bool bStartCountTime_Press = false; //开始计时 如果超过一定时间（只启动一次）
    /// <summary>
    /// Pairs with bStartCountTime_Press. The counter starts at 0 and only has meaning while that
    /// flag is set.
    /// </summary>
    float timeCounter_Press = 0; //计时器

    bool bTrigger_ThumpState1 = false;
    bool bTrigger_ThumpState2 = false;
    bool bTrigger_ThumpState3 = false;

    /// <summary>
    /// Starts at 0, below all three thump thresholds.
    /// </summary>
    int thumpState = 0;
    #endregion

    bool bTrigger_ShowSkill = false; //是否需要显示技能按钮

    public bool isItemOpenSkill;     //是否道具开技能

    private ulong _heroID_1;
    private ulong _heroID_2;
    private ulong _heroID_3;
    private ulong _heroID_4;

    public UILabel PropNum;
    public UIButton PropClickBtn;

    public GameObject AnchorTopLeft2, ArrowsTop, ArrowsBottom;

    /// <summary>
    /// Initialized to an empty list rather than left null, so it can be read or added to from the
    /// start.
    /// </summary>
    private List<int> shortcutids = new List<int>();
    public TweenPosition PanelTween;
    public GameObject Uigrid, Item;
    public UISprite CSprite;
    public UIButton Drawbtn;
    private Protoinstance_level _levelData;
    private bool _bCountTimeEndEffect;
    private bool _bCountTimeEndUIEffect;
    [HideInInspector]
    public GameObject objItem;
    public GameObject Bertycry;

    private GameObject effectobj;
    private GameObject expen;
    bool isKaiqi;

    #region qte
    /// <summary>
    /// The header groups the QteController reference in the Inspector, apart from the grab and
    /// pounce QTE objects above.
    /// </summary>
    [Header("Qte")]
    public QteController qte;
    #endregion
    #region
    public int openPanelState;
    #region take_a_rest
    [Header("take_a_rest")]
    public GameObject take_a_rest;
    public bool IsHideDieBtn = false;

    #endregion
    int pictureInsVlue;
    [HideInInspector]
    public bool isSuspend = false;    //是否是寄生状态

    [HideInInspector]
    public int UseSpecialSkillNum;

    #region BOSS属性
    /// <summary>
    /// Per the existing comment this links to the monster controller. It is public, so it can be
    /// set in the Inspector or assigned at runtime.
    /// </summary>
    public NpcController BossController;   //关联到怪物控制对象
    public int CheckCount;   
    public int currentCount;
    public bool CanOver;
    /// <summary>
    /// The three segment fields are all ints, so the segment count, the HP per segment and the
    /// current segment are whole numbers.
    /// </summary>
    private int bossHpGroupNum = 0;    //Boss一般血量总段数
    private int bossHpEachGroupValue;   //Boss一般血量 每段血量值
    private int bossHpGroupCurrentValue;  //Boss当前血量的段数
    #endregion

    #region 选择技能BOSS不能开启技能设定
    /// <summary>
    /// Starts false, so the temporary block on the special skill is off until set.
    /// </summary>
    private bool bTempSpecialSkill = false;
    #endregion

    #region 特定关卡结束曲线效果

    private bool isCloseTap;
    public TweenPosition EndLevelCurve;

    /// <summary>
    /// A start flag plus a counter starting at 0 for the end-of-level slowdown. The counter is only
    /// meaningful once the flag is true.
    /// </summary>
    private bool _bStartEndLevel_TimeSlowDown = false;
    private float _endLevel_TimeCounter = 0;

    #endregion

    #region 怪物死亡渐隐曲线
    /// <summary>
    /// 怪物死亡渐隐曲线
    /// </summary>
    [Header("怪物死亡渐隐曲线")]
    public TweenAlpha MonsterDeadAlphaAnimation;
    #endregion

    #region 记分 连击 位置 AOE信息

    [Header("成员名称")]
    public GameObject TeamMember;

    #region 评分相关的变量

    [HideInInspector]
    public HeroData ScoreHeroData;   //用于保存切换角色时 当前角色的数据 如果 当前关卡只有一个角色切换为其他角色 则记录

    /// <summary>
    /// Private bools, all false by default, so a level starts as neither all-score nor no-score and
    /// as having no story until they are set.
    /// </summary>
    private bool _bAllScoreType;     //是否是 全得分类型
    private bool _bNoScoreType;      //记分类型是无分数
    private bool _bHasStory;         //关卡剧情字段不为空
    #endregion

    private bool _camePathIsFinish;  //是否 摄影机行动曲线已经运行完

    private bool _bBossAreaHasTriggered; //Boss已经出场的音乐是否触发过

    #region 魔灵移动CD相关

    /// <summary>
    /// Three per-hero start flags but a single counter, _molingCDCounter. If more than one flag is
    /// true at the same time, they all read the same counter value.
    /// </summary>
    private bool _bStartCountMolingCD_Hero1;
    private bool _bStartCountMolingCD_Hero2;
    private bool _bStartCountMolingCD_Hero3;

    private float _molingCDCounter; //魔灵CD计时器

    #endregion

    private bool _bShowYouWinEffect = false;

    private bool _bResetCameraData = false;

    private float _timeCount_YouWin = 0;

    /// <summary>
    /// Starts false and, per its comment, marks that the level has finished.
    /// </summary>
    private bool _bGameLevelIsEnd = false;    //游戏是否已经结束

    private bool _bFireBlackLevel = false;

    /// <summary>
    /// An instance event, unlike the static OnChangeRole, On_setCurrentHeroInfo and
    /// OnLevelTimeChange, so it belongs to this panel only.
    /// </summary>
    public System.Action OnBossDie;

    #endregion

    #region 更新当前切换的角色信息

    public static System.Action On_setCurrentHeroInfo;

    #endregion

    #region 技能CD

    public UILabel HeroSkillCDLabel;

    #endregion

    /// <summary>
    /// Static, so it is shared by all panel instances and keeps its subscribers between levels
    /// until cleared.
    /// </summary>
    public static LevelTimeChange OnLevelTimeChange;

    public GameObject headItem;
    public GameObject headRoot;
    GameObject itemNpc;
    GameObject itemPlayer;

    private Vector3 startTouchPos;

    private Vector3 lastTouchPos;

    private bool onClick = false;
    /// <summary>
    /// 技能CD记时
    /// </summary>
    float CDTime;
    /// <summary>
    /// 技能CD记时
    /// </summary>
    float CDSkillTime;

    /// <summary>
    /// A private float that defaults to 0, next to the rush button BtnRush declared above.
    /// </summary>
    private float CDRushSkillTime;

    /// <summary>
    /// Three parter cooldown timers, each with a matching isParter CD flag below. All start at 0
    /// and false.
    /// </summary>
    private float CDParter1Time;
    private float CDParter2Time;
    private float CDParter3Time;

    private bool isParter1CD;
    private bool isParter2CD;
    private bool isParter3CD;

    public GameObject ItemObj;

    float TotalTime;
    #region 调查按钮
    public GameObject surveyBtn;
    public GameObject ShowStoryBtn;
    public GameObject dieSurveyBtn;
    public GameObject surveyBtnWithSkill;

    public bool isOnClickSurveyBtn;
    public bool isOnClickStoryBtn;
    public bool isOnClickDieSurveyBtn;
    public bool isOnClickSurveyBtnWithSkill;

    public bool isShowResults;
    public GameObject surveyIcon;
    public GameObject surveyBg;
    public GameObject survey_Effect;
    /// <summary>
    /// An int defaulting to 0, which matches none of the three listed codes 1, 2 or 3.
    /// </summary>
    public int showResultsType;         //1图鉴/2剧情/3显示商店
    public int curEquipID;

    public GameObject surveyObj;
    public int curSurveyItemId;
    public int curSurveyDieId;

    /// <summary>
    /// A public float timer and a start flag, both set up from the Inspector unless assigned at
    /// runtime.
    /// </summary>
    public float attrackTime;
    public bool isStartTime;
    public GameObject tipObj;
    public UILabel tipLabel;
    #endregion

    #region 经验值

    /// <summary>
    /// A slider and a follow slider, the same pairing as hpSlider/hpFollowSlider and
    /// laolongSlider/laolongFollowSlider below.
    /// </summary>
    public UISlider expSlider;

    public UISlider expFollowSlider;

    #endregion

    #region 血条

    [Header("血条")]
    public UISlider hpSlider;

    public UISlider hpFollowSlider;

    public UILabel curHPLabel;

    public UILabel curExpLevel;

    public float useTime;

    public UILabel curEquipUseTime;

    [Header("sliderObj : ")]
    public GameObject sliderObj;

    public GameObject screenFlash;

    /// <summary>
    /// Private and unserialized, so it is null until assigned at runtime.
    /// </summary>
    private CameraPathController camPath;

    #endregion

    public UILabel insValue;
    public UILabel addINS;
    public int curLevelIns;
    public GameObject callRing;
    public UISprite upHPbtn;

    [Header("回血剩余时间")]
    public UILabel addHpTime;

    [Header("技能回血描述")]
    public UILabel skillLabel1;

    [Header("技能回神志描述")]
    public UILabel skillLabel2;

    [Header("商店按钮")]
    public GameObject shopButton;

    [Header("回血时间/商店按钮 的父物体")]
    public GameObject addHpObj;

    [Header("技能面板按钮")]
    public GameObject skillBtn;

    public UISprite headIcon;

    public TweenScale heartJump;

    public UILabel curDeliriousCount;

    public UILabel maxDeliriousCount;

    [Header("蓝条")]
    public UISlider deliriousSlider;

    /// <summary>
    /// An AnimationCurve editable in the Inspector. AnimationCurve.Evaluate(t) returns the curve's
    /// value at position t.
    /// </summary>
    public AnimationCurve thumbScale;

    public GameObject thumbObj;

    /// <summary>
    /// Three coloured effect objects, blue, red and green, declared next to the single
    /// deliriousSlider.
    /// </summary>
    public GameObject deliriousEffectBlue;
    public GameObject deliriousEffectRed;
    public GameObject deliriousEffectGreen;

    public GameObject reliceName;

    public GameObject laolong;

    public UISlider laolongSlider;

    public UISlider laolongFollowSlider;

    public TweenAlpha fadeOutIn;
    bool isShowLabel = true;

    public bool isReborn = false;   //是否复活

    public bool isBuyHpReborn;  //是否可复活购买

    [Header("目标提示")]
    public UILabel nextWay;

    public UISprite deliriousImg;

    public UISprite deliriousDirImg;

    public float cameraGreyRadius;

    public GameObject SPTip;

    public GameObject SPTip2;

    bool isShowSPTip;

    public bool isShowSlider;

    public bool isEnterLaolongBox;

    public bool playerIsEnterRange;   //玩家是否进入电话亭

    public GameObject seeEffectBtn;
    public GameObject seeBtnIconEff;

    public bool isOnClickSeeEffectBtn;    //是否在存活状态下按下看见的按钮

    /// <summary>
    /// These three time fields default to 0 when the panel is created.
    /// </summary>
    float onClickSeeEffectTime = 0;       //按下按钮后的时间

    float onClickCloseSeeTime = 0;        //关闭看见按钮后的时间

    float beginCutHPTime = 0;             //拿起使用第六感后开始减血的时间

    public int curPlayerUseItemId;        //当前正在使用的id

    public GameObject UseEye;         //当前正在使用的Icon引导眼睛

    public bool IsEyeGuideOpen = false;   //是否开启了信件引导

    public GameObject PhoneIcon;       //当前正在使用的Icon引导电话

    bool IsHedOpenEye = false;        //是否打开了背后的眼睛

    public GameObject HedOpenBtn;     //背后眼睛的按钮

    [Header("引导按钮")]
    public GameObject pictureGuide;

    [Header("角色头像")]
    public GameObject head_Icon;

    [Header("RoleID Label")]
    public GameObject role_id_label;

    [Header("RoleID Tween")]
    public GameObject role_id_tween;

    /// <summary>
    /// isShowTips flags whether a tip is showing, and isShowTipId holds which one, starting at 0.
    /// </summary>
    bool isShowTips = false;        //是否弹出标签

    int isShowTipId;       //是第几个标签弹出

    public bool isStopLoseDie;

    public GameObject TaskBtn;
    public GameObject PutSuccessGameObject;

    public bool isLaySafe = false;
    public GameObject EnterItemId;
    private GameObject eyeEffect;
    private GameObject headEffect;
    public UIInput inputObj;

    bool isOpenEnterItemId = false;
    public GameObject EnterItemButton;
    public UILabel itemTipLabel;

    private bool isAdd;

    private bool isCDtime;

    private float updatecdtime;


    //暂时禁用 技能1
    private bool bTempCatchSkillUIState_Btn1 = false;

    //暂时禁用 技能2
    private bool bTempCatchSkillUIState_Btn2 = false;

    //暂时禁用 技能3
    private bool bTempCatchSkillUIState_Btn3 = false;

    /// <summary>
    /// Private and false by default.
    /// </summary>
    private bool isShowStory = false;

    private int num;

    /// <summary>
    /// False by default, so hero use is restricted to the player's own team unless this is set.
    /// </summary>
    private bool bCanUseAllHero = false;  //花重金换主角 是否可用 其他勾引角色也可以使用 而不用判断是否是自己队伍

    private bool isAddIns = false;
    /// <summary>
    /// A public handle, so other scripts can read it or pass it to StopCoroutine. It is null until
    /// assigned.
    /// </summary>
    public Coroutine addInsCoroutine;

    private float deliriousTime = 0;

    private float cutInsTime = 0;

    private float addDeliriousTime = 0;

    private bool stopSetSan = false;

    private bool recoverDeliriousEffect = false;

    /// <summary>
    /// Separate handles for the slider and HP label coroutines, so either one can be stopped
    /// without the other.
    /// </summary>
    private Coroutine setSlider;

    private Coroutine setHpLabel;

    bool isChange = false;

    private float waitTime = 0;

    bool isOnce = false;

    /// <summary>
    /// These three phone flags are public and start false: not ringing, not in the phone box, not
    /// answered.
    /// </summary>
    public bool isRandomRing = false;     //是否正在随机电话

    public bool isInPhoneBox = false;    //是否在电话亭

    public bool isHavePickUp = false;    //是否完成接听电话

    private float phoneTime = 0;

    public Vector3 targetPos;

    public int monstorID;

    /// <summary>
    /// Public and starts at index 0.
    /// </summary>
    public int dropItemIndex = 0;

    /// <summary>
    /// These two bools start false, so neither the pickup nor the next bag prompt counts as done at
    /// first.
    /// </summary>
    bool isFinishCourch = false;      //是否已经完成了捡起操作

    bool isShowNextBag = false;       //是否下一轮背包提示已经显示

    bool isPlayIdle = false;          //是否已经播放过了画面闲置的播放动作

    /// <summary>
    /// Four float timers for the prompt and idle sequence, each starting at 0.
    /// </summary>
    float showTime;

    float showPanelBag;

    float showNextBag;

    float playIdleStatu;

    #endregion


    /// <summary>
    /// Static, so one comparison delegate is shared by all panel instances. It is null until
    /// assigned.
    /// </summary>
    private static System.Comparison<ProtokbProductInfo> aeo;

}
