/// <summary>
/// 本地MessageBox类型
/// </summary>
public class LocalMessageBoxType
{
	//消息框 
	//没有足够的内存（这块需要用到android的系统api）
	//http://developer.android.com/reference/android/app/ActivityManager.MemoryInfo.html 请参考这里的API的ActivityManager.MemoryInfo
	public const int HINT_NO_ENOUGH_ROOM = 0;
	//是否下载最新的apk，有使用流量限制窗口，请在risk窗口判定网络类型，然后点击is才真正开始下载
	public const int HINT_DOWNLOAD_APK = 1;
	//是否下载最新的文件，如果是非wifi，有使用流量限制窗口，请在risk窗口判定网络类型，然后点击is才真正开始下载
	public const int HINT_DOWNLOAD_RESOURCE = 2;
	//sdk登陆失败
	public const int HINT_SDK_LOGIN_FAILED = 3;
	//激活码已被使用
	public const int HINT_ACTIVE_FAILED_USED = 4;
	//激活码激活成功
	public const int HINT_ACTIVE_SUCCESS = 5;
    //激活码失败
	public const int HINT_ACTIVE_FAILED_ERROR = 6;
	//发送聊天消息失败,是否重发? ,注意，消息结构中会包含消息类型，用来区分是什么消息，做什么动作!!
	public const int HINT_MESSAGE_SEND_FAILED_RESEND = 7;


	//这边的，可以共用一个消息框
	//错误
	public const int HINT_HTTPRequestStates_ERROR = 8;
	//中断、被抛弃
	public const int HINT_HTTPRequestStates_ABORTED = 9;
	//连接超时
	public const int HINT_HTTPRequestStates_CONNECT_TIMEOUT = 10;
	//超时
	public const int HINT_HTTPRequestStates_TIMEOUT = 11;

	//发送失败
	public const int HINT_MESSAGE_SEND_FAILED = 12;
	//无网络连接，请检查网络设置
	public const int HINT_NO_INTERNET_CONNECT = 13;
	//无法连接到服务器，强制重新进入连接页面，无法获取服务器列表
	public const int HINT_NO_GET_SERVER_LIST = 14;
	//点击确认后返回到游戏登陆界面
	public const int HINT_NETWORK_OUTTIME = 15;

	/// <summary>
	/// Code 16 is separate from code 0, which is also about memory. Show this one when the
	/// free-memory check runs.
	/// </summary>
	public const int HINT_NO_ENOUGH_RAM = 16;//检测可用内存时必须提示

	/// <summary>
	/// Shown when the version could not be fetched.
	/// </summary>
	public const int HINT_GET_VERSION_FAILED = 17;

	/// <summary>
	/// Shown when the CDN data could not be fetched.
	/// </summary>
	public const int HINT_GET_CDN_DATA_FAILED = 18;

	//热更新处用到的下载流量提示
	public const int HINT_USE_MOBILE_NET_DOWNLOAD = 19;

	/// <summary>
	/// Shown when fetching the version file timed out. Code 21 is not defined here.
	/// </summary>
	public const int HINT_GET_VERSION_FILE_OUTTIME = 20;

	//////////////////////////////////////ios更新使用提示///////////////////////////////////////
	/// <summary>
	/// 软件有更新，引导前往App Store更新
	/// </summary>
	public const int HINT_IOS_DOWNLOAD = 22;
}



/// <summary>
/// 资源路径
/// </summary>
public class ResourceConfig
{
	/// <summary>
	/// The value is declared as a byte, so it must stay in the range 0 to 255.
	/// </summary>
	public const byte key = 47;
}

/// <summary>
/// 角色
/// </summary>
public class CommonPartner
{
	/// <summary>
	/// 角色模型动作状态：出生
	/// </summary>
	public const string ANIMATOR_Born = "born";

	/// <summary>
	/// 角色模型动作状态：技能
	/// </summary>
	public const string ANIMATOR_Skill = "skill";

	/// <summary>
	/// 角色模型动作状态：待机
	/// </summary>
	public const string ANIMATOR_Idle = "idle";

	/// <summary>
	/// 角色模型动作状态：升级
	/// </summary>
	public const string ANIMATOR_Leve = "LevelUp";
}

/// <summary>
/// Player模型武器绑定点
/// </summary>
public class PlayerBindingName
{
	/// <summary>
	/// The name must match the bind point in the model exactly, including its spelling.
	/// </summary>
	public const string WeaponBingName_R = "Point_wapon01";//点到手里
	public const string WeaponBingName_L = "Point_wapon02";//点到刀把

	/// <summary>
	/// 胸
	/// </summary>
	public const string tag_chest = "tag_chest";

	/// <summary>
	/// 脚左
	/// </summary>
	public const string tag_foot_l = "tag_foot_l";

	/// <summary>
	/// 脚右
	/// </summary>
	public const string tag_foot_r = "tag_foot_r";

	/// <summary>
	/// 手左
	/// </summary>
	public const string tag_hand_l = "tag_hand_l";

	/// <summary>
	/// 手右
	/// </summary>
	public const string tag_hand_r = "tag_hand_r";

	/// <summary>
	/// 头（脑袋中心点）
	/// </summary>
	public const string tag_head = "tag_head";

	/// <summary>
	/// 肩左
	/// </summary>
	public const string tag_shoulder_l = "tag_shoulder_l";

	/// <summary>
	/// 肩右
	/// </summary>
	public const string tag_shoulder_r = "tag_shoulder_r";
}
	
/// <summary>
/// 场景模型-NPC
/// </summary>
public class CommonSceneNPC
{
	/// <summary>
	/// 角色模型动作状态：待机
	/// </summary>
	public const string ANIMATOR_IDE = "idle";

	/// <summary>
	/// NPC动作：休息
	/// </summary>
	public const string ANIMATOR_REST = "bShowRest";

	/// <summary>
	/// NPC动作：点击
	/// </summary>
	public const string ANIMATOR_ONCLICK = "action_onClick";

	/// <summary>
	/// NPC动作：特殊动作
	/// </summary>
	public const string ANIMATOR_SPECIAL = "action_special";
	/// <summary>
	/// The special and pause names are looked up by string in the controller.
	/// </summary>
	public const string ANIMATOR_SPECIAL_2 = "special02";

	public const string ANIMATOR_PAUSE = "action_pause";
	public const string ANIMATOR_PAUSE_2 = "action_pause_02";
}

/// <summary>
/// 动画名称
/// </summary>
public class AnimatorControllerName
{
	/// <summary>
	/// 夏兰德
	/// </summary>
	public const string A01_animator = "PlayerCtrlRoot_A01";

	/// <summary>
	/// 菲尔蒙（古）
	/// </summary>
	public const string A02_animator = "PlayerCtrlOverride_A02";

	/// <summary>
	/// 米雅巴斯（外星）
	/// </summary>
	public const string A03_animator = "PlayerCtrlOverride_A03";

	/// <summary>
	/// 因格兰特（幽）
	/// </summary>
	public const string A04_animator = "PlayerCtrlOverride_A04";

	/// <summary>
	/// 夏兰德
	/// </summary>
	public const string A01_WeaponAnimator = "WeaponCtrlOverride_A01";
	
	/// <summary>
	/// 菲尔蒙（古）
	/// </summary>
	public const string A02_WeaponAnimator = "WeaponCtrlOverride_A02";
	
	/// <summary>
	/// 米雅巴斯（外星）
	/// </summary>
	public const string A03_WeaponAnimator = "WeaponCtrlOverride_A03";
	
	/// <summary>
	/// 因格兰特（幽）
	/// </summary>
	public const string A04_WeaponAnimator = "WeaponCtrlOverride_A04";
}

/// <summary>
/// 角色职业类型
/// </summary>
public class ProfessionType
{
	/// <summary>
	/// 无，表示错误
	/// </summary>
	public const int NONE = 0;

	/// <summary>
	/// 夏兰德（古）
	/// </summary>
	public const int A01 = 1;

	/// <summary>
	/// 菲尔蒙（古）
	/// </summary>
	public const int A02 = 2;

	/// <summary>
	/// 米雅巴斯（外星）
	/// </summary>
	public const int A03 = 3;

	/// <summary>
	/// 因格兰特（幽）
	/// </summary>
	public const int A04 = 4;

	/// <summary>
	/// 因格兰特（幽 复制体）
	/// </summary>
	public const int A04_COPY = 5;

	/// <summary>
	/// NPC
	/// </summary>
	public const int NPC = 11;
	public const int Normal = NPC;

	/// <summary>
	/// COUNT is one more than the highest id, NPC = 11, so 11 + 1 = 12. That is the size needed for
	/// an array indexed by profession id.
	/// </summary>
	public const int COUNT = 12;
}

public class ItemType
{
	/// <summary>
	/// Zero means "no item".
	/// </summary>
	public const int NULL = 0;
	public const int Equip_Body = 1;
	public const int Equip_Weapon = 2;
	public const int Item = 3;
    public const int fashion = 7;
	/// <summary>
	/// COUNT is one more than the highest type, fashion = 7, so 7 + 1 = 8. A new type above 7 also
	/// needs COUNT raised.
	/// </summary>
	public const int COUNT = 8;
}

/// <summary>
/// The activity types start at 31.
/// </summary>
public class InstanceType
{
	public const int Normal = 1;
	public const int Elite = 2;
	public const int FireBlack = 4;
	public const int Activity_Daily = 31;
	public const int Activity_TimeLimit = 32;
	public const int Activity_KillZone = 33;
	public const int Activity_MazeZone = 34;
}

/// <summary>
/// This is the side the character enters the ladder from.
/// </summary>
public class OrganLadderEnterState
{
	public const int Ladder_Up = 1;		//梯子上，人物爬上去
	public const int Ladder_Down = 2;	//梯子下，人物向梯子走过来
}

/// <summary>
/// The organ ids are grouped by hundreds.
/// </summary>
public class OrganTypeID
{
	public const int None = 0;			//无
	public const int CopyPlay = 10;		//场景(还是一次性功能)
	public const int IceGround = 100;			//陷阱起火1
	public const int SandGround = 101;			//陷阱扎刺
	public const int PushBox = 201;

	public const int FallOrgan = 300;			//陷阱起火1
	public const int SpikeOrgan = 301;			//陷阱扎刺
	public const int JetOrgan = 302;						//传送功能
	public const int SpecialLadder = 402;
	public const int DeliverDoor = 403;						//运送门
	public const int MoveTerrace = 404;						//移动平台
	public const int TurnBoard = 405;						//翻转板
	public const int RotateCube = 406;						//旋转板
	public const int TransformBoard = 407;
}

/// <summary>
/// 全局键值,必须与服务器全局键值相同，不然项目崩溃
/// </summary>
public class MSG_KEY_VALUE
{
	public const int KEY_GENDER = 1002;
	public const int KEY_VIP = 1003;
	public const int KEY_EMBLEM_ICON = 2001;
	public const int KEY_LEVEL = 2002;
	public const int KEY_PACKSIZE = 2003;
	public const int KEY_GRADE = 2004;
	public const int KEY_GENIUS_ID = 2006;
	public const int KEY_GENIUS_LEVEL = 2007;
	public const int KEY_EXP = 3003;
	public const int KEY_UP_EXP = 3004;
	public const int KEY_HERO_PROTOID = 3005;
	public const int KEY_PHYSICAL = 3006;
	public const int KEY_PHYSICAL_MAX = 3007;
	public const int KEY_HPMAX = 3101;
	public const int KEY_ATTACK_LOW = 3102;
	public const int KEY_ATTACK_HIGH = 3103;
	public const int KEY_DEFENCE = 3104;
	public const int KEY_CRITICAL_DAMAGE = 3105;
	public const int KEY_CRITICAL_RATE = 3106;
	public const int KEY_DAMAGE_ADD = 3107;
	public const int KEY_DAMAGE_REDUCE = 3108;
	public const int KEY_ATTACK_TYPE = 3109;
	public const int KEY_ATTACK = 3117;
	public const int KEY_ATTACK_ANGER_ADD = 3110;
	public const int KEY_BEATTACK_ANGER_ADD = 3111;
	public const int KEY_MOVE_SPEED = 3112;
	public const int KEY_OR_SPIKESFLOOR_REDUCE = 3113;
	public const int KEY_OR_PRESSURE_REDUCE = 3114;
	public const int KEY_OR_FLOORSAND_REDUCE = 3115;
	public const int KEY_OR_FLOORICE_REDUCE = 3116;
	public const int KEY_OR_BOX_ADD_HP_ERCENT = 3118;

	public const int KEY_OR_UPLADDER_SPEED_PERCENT = 3119;
	public const int KEY_OR_UPLADDER_SPEED_ADD_HP = 3120;
	public const int KEY_OR_TRANSFORMBOARD_ADD_HP = 3121;
	public const int KEY_OR_TRANSMIT_ADD_HP = 3122;
	
	public const int KEY_FIGHT = 3200;
	public const int KEY_VIP_CHARGEGOLD = 3201;
	public const int KEY_LIANZHAO = 3202;
	public const int KEY_EXTRA_SCORE = 3203;
    public const int KEY_WEAK_TIME = 3204;
	public const int KEY_REBORN_TIME = 3205;
	public const int KEY_SKILL_DAMAGE = 3207;
	public const int KEY_HERO_SUIT = 3210;

	public const int KEY_ITEM_EQUIPID = 4005;
	public const int KEY_GOLD = 4001;
	public const int KEY_MONEY = 4002;
	public const int KEY_CURHERO_ID = 4003;
	public const int KEY_HERO_IMPROVE_STONE = 4004;
	public const int KEY_CREATE_TIME = 4008;

	public const int KEY_NAME = 5001;
	public const int KEY_GUILDNAME = 5002;

	public const int KEY_UPGRADE_SLOTS = 9001;
	
	public const int KEY_CHANGENAME = 2005;
	
	public const int KEY_ZHIYAOHUI = 4007;
	public const int KEY_FENMINGBI = 4006;
	public const int KEY_Bcoin = 4009;
	
	public const int KEY_GUIDE_ID = 2008;

}

public class PLAT_KEY_VALUE
{
	/// <summary>
	/// These platform keys reuse numbers that MSG_KEY_VALUE also uses, such as 2001, 5001 and 5002.
	/// The two tables are separate namespaces, and a key from one must never be read as a key from
	/// the other.
	/// </summary>
	public const int KEY_CLIENT_SERVER_ID = 2001;
	public const int KEY_CLIENT_LOGIN_QUEUEID = 3001;	
	public const int KEY_CLIENT_MAC = 5001;	
	public const int KEY_CLIENT_LOGIN_ACCOUNT = 5002;
	public const int KEY_PHONE_TYPE = 5003;
	public const int KEY_ANDROID_VERSION = 5004;
	public const int KEY_TBL_ACCESS_TOKEN = 5011;
	public const int KEY_TBL_UID = 5012;
	public const int KEY_TBL_CID = 5013;
	/// <summary>
	/// 渠道号
	/// </summary>
	public const int KEY_QUICK_CHANNEL = 5024;
	/// <summary>
	/// SDK类型(1:91平台,2:UC,3:多酷)
	/// </summary>
	public const int KEY_QUICK_TYPE = 5025;
}




/// <summary>
/// 服务端的属性ID
/// </summary>
public class AttrID_Server
{
	/// <summary>
	/// 血量
	/// </summary>
	public const int HP = 1;
	
	/// <summary>
	/// 攻击
	/// </summary>
	public const int ATTACK = 2;
	
	/// <summary>
	/// Combo数
	/// </summary>
	public const int COMBO = 3;
	
	/// <summary>
	/// 防御
	/// </summary>
	public const int DEFENCE = 4;
	
	/// <summary>
	/// 暴击伤害
	/// </summary>
	public const int CRIT_DAMAGE = 5;
	
	/// <summary>
	/// 暴击概率
	/// </summary>
	public const int CRIT_PERCENT = 6;
	
	/// <summary>
	/// 伤害增加
	/// </summary>
	public const int DAMAGE_ADD = 7;
	
	/// <summary>
	/// 伤害减免
	/// </summary>
	public const int DAMAGE_REDUCE = 8;
}

/// <summary>
/// 3 is for a player shown outside a fight.
/// </summary>
public class BillboardType
{
	public const int PLAYER = 1;
	public const int NPC = 2;
    public const int PLAYER_NO_FIGHT = 3;
}

/// <summary>
/// These ids pick which data table to load.
/// </summary>
public class DataTableType
{
	public const int instance_level = 1;
	public const int instance_star = 2;
	public const int instance_star_con = 3;
	public const int organ = 4;
	public const int organ_object = 5;
	public const int npc = 6;
	public const int npc_object = 7;
}

/// <summary>
/// This is the main NPC kind.
/// </summary>
public class NpcType
{
	public const int Enemy = 1;
	public const int BrokenItem = 2;
	public const int Gold = 3;
	public const int TimeCoin = 4;
	public const int BloodSphere = 5;
	public const int Door = 6;
	public const int CustomsFlag = 7;
	public const int GoldenBox = 8;
	public const int SilverBox = 9;
	public const int ScoreCoin = 10;
	public const int AngrySphere = 11;

	public const int BrokenItem_CantBreak = 20;
	public const int Monster = Enemy;
	public const int SceneItem_Destructible = BrokenItem, SceneItem_TimeLimit = TimeCoin, SceneItem_Hp = BloodSphere;
	public const int SceneItem_Buff = AngrySphere, SceneItem_Construction = BrokenItem_CantBreak;
	public const int OutlookNPC = 30, CruiseUt = 31, SceneItem_CatchableMonster = 32, SceneItem_Magic = 33;
	public const int SceneItem_LightMagic = 34, SceneItem_ReliveMagic = 35, SceneItem_StarSpirit = 36;

	/// <summary>
	/// Book, PaperNotic and Weapon have the same values as Enemy, BrokenItem and Gold. These three
	/// can only be told apart in a context where those NpcType values are not also possible.
	/// </summary>
	public const int Book = 1;					//特殊npc（杂物）
	public const int PaperNotic = 2;			//特殊npc（杂物）
	public const int Weapon = 3;				//特殊npc（武器）
}

/// <summary>
/// Sphere sizes start at 20 and are kept apart from the monster detail codes.
/// </summary>
public class NpcTypeDetail
{
	public const int Small = 1;
	public const int Big = 2;
	public const int Special1 = 3;
	public const int Special2 = 4;
	public const int Boss = 5;
	public const int HP_BrokenItem = 6;
	public const int Gold_BrokenItem = 7;
	public const int Angry_BrokenItem = 8;
	public const int FireBlackMoling = 9;
	public const int TreasureMound = 10;
	public const int Special3 = 11;
	public const int SkyMonster = 12;						//飞天怪
	public const int DefenceMonster = 13;					//防御怪
	public const int Cant_Catched_Monster = 14;				//被强制赋予不可被抓的怪
	
	public const int BloodSphere_Big = 20;
	public const int BloodSphere_Middle = 21;
	public const int BloodSphere_Small = 22;
}

/// <summary>
/// The skill slots and catch variants run in order up to 15. Partner skills start at 30.
/// </summary>
public class SkillType
{
	public const int normalSkill = 1;
	public const int supperSkill = 2;
	public const int normalSkill_Sky = 3;
	public const int Skill_Up = 4;
	public const int Skill_Down = 5;
	public const int Skill1 = 6;
	public const int Skill2 = 7;
	public const int Skill3 = 8;
	public const int Skill_Thump = 9;
	public const int Skill_Catch_Attack = 10;
	public const int Skill_Catch_Skill1 = 11;
	public const int Skill_Catch_Skill2 = 12;
	public const int Skill_Catch_Skill3 = 13;

	public const int Skill_Change_In = 14;					//上场技能
	public const int Skill_Hero = 15;						//主角技能
	public const int Partner_PositiveSkill = 30;			//宠物加成技能
	public const int Partner_HurtSkill = 31;				//宠物伤害技能
	public const int MONST_SKILL = 0, WARRIOR_AUTOMRESUME1 = 0, WARRIOR_AUTOMRESUME2 = 0;	//本游戏无此技能 (0 不会开启)
	public const int ALENA_MP_RECOVERY1 = 0, ALENA_MP_RECOVERY2 = 0;
}

/// <summary>
/// 判定伤害的技能形状
/// </summary>
public class CheckAttackSkillShape
{
	/// <summary>
	/// The code is checked when an attack decides whether a target is hit. Sector and Rectangle are
	/// area shapes. Codes 3 and 4 are for items and projectiles.
	/// </summary>
	public const int Sector = 1;			//扇形
	public const int Rectangle = 2;			//矩形 box
	public const int skillItemOrBullet = 3;	//道具&子弹类型 direct
	public const int missile = 4;			//飞行道具 ball
}



public class DatabaleSet
{
	public const int LEVEL_ID_COUNT_START = 0;
	public const int LEVEL_ID_COUNT = 5;
	/// <summary>
	/// This is the count plus its start, so 5 + 0 = 5. The random NPC settings begin right after
	/// the level-ID slots.
	/// </summary>
	public const int NPC_RANDOM_SET_START = LEVEL_ID_COUNT + LEVEL_ID_COUNT_START;
	public const int NPC_RANDOM_SET = 1;

	/// <summary>
	/// This holds only the gold and silver box NpcType values. Random picks come from these two.
	/// </summary>
	public static int[] RANDOM_TYPE = new int[] { NpcType.GoldenBox, NpcType.SilverBox };
}


/// <summary>
/// This is the only scene id defined here.
/// </summary>
public class SceneIDClass
{
	public const int Eden = 1;
}

/// <summary>
/// The attack type follows the four professions.
/// </summary>
public class HeroAttackType
{
	public const int ancient = 1;						//古代
	public const int robbers = 2;						//盗贼团
	public const int alien = 3;							//外星
	public const int ghost = 4;							//幽灵	
}

/// <summary>
/// 摄像机配置
/// </summary>
public class CameraConfig
{
	/// <summary>
	/// This flag is static and not const, so it can be switched at run time, unlike the fog
	/// distances below it.
	/// </summary>
	public static bool MAINSCENE_DYNCMIC_FOG = true;			//事实战雾
	/// <summary>
	/// Both far planes are in world units. The main scene draws out to 2000 and every other scene
	/// to 500.
	/// </summary>
	public const float MAINSCENE_FAR = 2000;
	/// <summary>
	/// The near fog runs from 3.3 to 14 units. The other pair runs from 100 to 300 units. Each near
	/// value must stay below its matching far value.
	/// </summary>
	public const float MAINSCENE_DYNCMIC_FOG_NEAR = 3.3f;
	public const float MAINSCENE_DYNCMIC_FOG_FAR = 14;
	public const float MAINSCENE_DYNCMIC_FOG_F_NEAR = 100;
	public const float MAINSCENE_DYNCMIC_FOG_F_FAR = 300;
	
	public const float ELSESCENE_FAR = 500;
}   

/// <summary>
/// The elite variants come right after their normal types.
/// </summary>
public class NpcAttackType
{
	public const int normal = 0;						//小怪
	public const int ancient = 1;						//古代
	public const int ancientElite =2;					//精英古代
	public const int robbers = 3;						//远古东族
	public const int robbersElite = 4;					//远古东族精英
	public const int otherStar = 5;						//外星派
	public const int otherStarElite = 6;				//外星派精英
	public const int ghost = 7;							//幽灵			
	public const int ghostElite = 8;					//幽灵精英
}

/// <summary>
/// 紫刃特训类型
/// </summary>
public class LotteryType
{
	/// <summary>
	/// The ten-times types are 3 and 4, matching the single types 1 and 2.
	/// </summary>
	public const int Gold_Once = 1;
	public const int Diamond_Once = 2;
	public const int Gold_TenTimes = 3;
	public const int Diamond_TenTimes = 4;
}

/// <summary>
/// 评级ICON类型
/// </summary>
public class ChargeShowType
{
	/// <summary>
	/// The states run in order from sending to the result.
	/// </summary>
	public const int Send = 1;
	public const int Sending = 2;
	public const int Success = 3;
	public const int Failed = 4;
	public const int Error = 5;
}

/// <summary>
/// 道具类型ID
/// </summary>
public class ItemProtoID
{
	/// <summary>
	/// 经验
	/// </summary>
	public const int Exp = 1;	
	
	/// <summary>
	/// 支付币
	/// </summary>
	public const int Gold = 2;
	
	/// <summary>
	/// 体力
	/// </summary>
	public const int Physical = 3;

	/// <summary>
	/// 钻石
	/// </summary>
	public const int Diamond = 4;
	
	/// <summary>
	/// 道具-强化石
	/// </summary>
	public const int StrengthItem = 5;
	
	/// <summary>
	/// 道具-经验石
	/// </summary>
	public const int InstanceLevelStone = 6;
	
	/// <summary>
	/// 道具-小经验碎片
	/// </summary>
	public const int InstanceLevelPiece_1 = 7; 
	
	/// <summary>
	/// 道具-中经验碎片
	/// </summary>
	public const int InstanceLevelPiece_2 = 8;
	
	/// <summary>
	/// 道具-大经验碎片
	/// </summary>
	public const int InstanceLevelPiece_3 = 9;
	
	/// <summary>
	/// 分名币
	/// </summary>
	public const int DarkCoin = 11;
	
	/// <summary>
	/// 制约徽
	/// </summary>
	public const int LightCoin = 12;
	/// <summary>
	/// B币
	/// </summary>
	public const int BCoin = 14;
	
}

/// <summary>
/// 道具类型ID
/// </summary>
public class ItemProtoType_Big
{	
	/// <summary>
	/// 特殊道具
	/// </summary>
	public const int SpecialItem = 0;
	
	/// <summary>
	/// 装备
	/// </summary>
	public const int Equipment = 3;
	
	/// <summary>
	/// 礼包
	/// </summary>
	public const int Gift = 4;
	
	/// <summary>
	/// 材料
	/// </summary>
	public const int Material = 5;
	
	/// <summary>
	/// 碎片
	/// </summary>
	public const int Pieces = 6;

	/// <summary>
	/// 服装
	/// </summary>
	public const int Clothes = 7;
	
	/// <summary>
	/// 材料
	/// </summary>
	public const int InstanceSpecial = 8;
}

/// <summary>
/// 道具类型小类ID
/// </summary>
public class ItemProtoType_Small
{	

	/// <summary>
	///体力药剂,所有可以增加体力的道具
	/// </summary>
	public const int Physical = 0;
	
	/// <summary>
	///金币药剂,所有可以增加金币的道具
	/// </summary>
	public const int Gold = 1;

	/// <summary>
	/// 钻石药剂,所有可以增加钻石的道具
	/// </summary>
	public const int Diamond = 2;
	
	/// <summary>
	///强化石,所有可以增强的道具
	/// </summary>
	public const int StrengthenItem = 3;
	
	/// <summary>
	///角色经验药剂,所有可以增加角色经验的道具
	/// </summary>
	public const int RoleExp = 4;
	
	/// <summary>
	/// 装备-夏兰德
	/// </summary>
	public const int Equip_1_A01 = 20; 
	
	/// <summary>
	/// 装备-夏兰德
	/// </summary>
	public const int Equip_2_A01 = 21;
	
	/// <summary>
	/// 装备-夏兰德
	/// </summary>
	public const int Equip_3_A01 = 22;
	
	/// <summary>
	/// 菲尔蒙
	/// </summary>
	public const int Equip_1_A02 = 23;
	
	/// <summary>
	/// 菲尔蒙
	/// </summary>
	public const int Equip_2_A02 = 24;
	
	/// <summary>
	/// 菲尔蒙
	/// </summary>
	public const int Equip_3_A02 = 25;
	
	/// <summary>
	/// 米雅巴斯
	/// </summary>
	public const int Equip_1_A03 = 26;
	
	/// <summary>
	/// 米雅巴斯
	/// </summary>
	public const int Equip_2_A03 = 27;
	
	/// <summary>
	/// 米雅巴斯
	/// </summary>
	public const int Equip_3_A03 = 28;
	
	/// <summary>
	/// 因格临特
	/// </summary>
	public const int Equip_1_A04 = 29;
	
	/// <summary>
	/// 因格临特
	/// </summary>
	public const int Equip_2_A04 = 30;
	
	/// <summary>
	/// 因格临特
	/// </summary>
	public const int Equip_3_A04 = 31;
	
	/// <summary>
	/// 角色升级材料
	/// </summary>
	public const int Role_UpgradeMaterial = 5;

	/// <summary>
	/// 技能升级材料
	/// </summary>
	public const int Skill_UpgradeMaterial = 6;

	/// <summary>
	/// 装备升级经验
	/// </summary>
	public const int EquipExpMaterial = 8;

	/// <summary>
	/// 装备升级材料
	/// </summary>
	public const int Equip_Material = 7;

	/// <summary>
	/// 装备升级经验2级
	/// </summary>
	public const int EquipExpMaterial2 = 9;

	/// <summary>
	/// 装饰升阶
	/// </summary>
	public const int Equip_Material_Advance = 10;

	/// <summary>
	/// 装饰升阶
	/// </summary>
	public const int Treas_Weapon = 41;

	/// <summary>
	/// 装饰升阶
	/// </summary>
	public const int Treas_Protect = 42;

	/// <summary>
	/// 装饰升阶
	/// </summary>
	public const int Treas_Ornament = 43;

	/// <summary>
	/// 装饰升阶
	/// </summary>
	public const int Treas_Valuables = 44;

	/// <summary>
	/// 战斗魔灵
	/// </summary>
	public const int MolingFight = 45;

	/// <summary>
	/// 寻宝魔灵
	/// </summary>
	public const int molingFind = 46;
	
	/// <summary>
	/// 辅助魔灵
	/// </summary>
	public const int MolingSupport = 47;

	/// <summary>
	/// 服装碎片
	/// </summary>
	public const int Piece_Clothes = 35;
	
	/// <summary>
	/// 魔灵升星碎片
	/// </summary>
	public const int Piece_Moling_Upstar = 36;	
	
	/// <summary>
	/// 魔灵碎片
	/// </summary>
	public const int Piece_Moling = 37;		
	
	/// <summary>
	/// 宝物碎片
	/// </summary>
	public const int Piece_Treasure = 38;	
	
	/// <summary>
	/// 服装
	/// </summary>
	public const int Clothes = 50;
	
	/// <summary>
	/// 礼包
	/// </summary>
	public const int GiftBag = 51;


}

/// <summary>
/// UIMessageBox类型
/// </summary>
public class MessageBoxType
{
	/// <summary>
	/// The number of buttons is taken from this value.
	/// </summary>
	public const int OnlyOK = 1;
	public const int OKandCancel = 2;
}

/// <summary>
/// VIP开启的功能
/// </summary>
public class VIPFunctionOpen
{
	/// <summary>
	/// These ids have gaps between them. Use only the defined ids when checking whether a VIP
	/// feature is open.
	/// </summary>
	public const int BuyPhysical = 1;		//购买体力
	public const int RefreshShop = 15;		//重置神秘商店
	public const int TeamReborn = 17;		//组队复活
	public const int SingleReborn = 18;		//单人复活
}

/// <summary>
/// 剧情触发类型
/// </summary>
public class StoryTriggerType
{
	/// <summary>
	/// Each trigger names the older type it replaces in its comment. Story data written with the
	/// old types uses the same numbers.
	/// </summary>
	public const int OnEnterLevel = 1;		//进入一个关卡，旧类型：战斗前
	public const int OnExitLevel = 2;		//离开一个关卡，旧类型：弱点开启
	public const int OnTargetArea = 3;		//站在目标块上，旧类型：目标
	public const int OnKillMonster = 4;		//杀了指定id的怪物，旧类型：倒数第二个怪死了；
	public const int OnBossArea = 5;		//Boss出场，旧类型：boss出现
	public const int OnBeforeCameraPath = 6;//范围触发，旧类型：开场镜头
}

public class AttrID
{
	/// <summary>
	/// These match AttrID_Server one for one, from 1 to 8. Keep the two in step.
	/// </summary>
	public const int HP = 1;					//血量
	public const int Attack = 2;				//攻击
	public const int Combo = 3;					//连击
	public const int Defence = 4;				//防御
	public const int CritDamage = 5;			//爆击伤害
	public const int CritPercent = 6;			//爆击概率
	public const int DamageAdd = 7;				//伤害加成
	public const int DamageMinus = 8;			//伤害减免
}

/// <summary>
/// 评级条件类型
/// </summary>
public class StarConditionType
{
	/// <summary>
	/// Condition codes start at 101 and run in order up to 129.
	/// </summary>
	public const int KillMonster = 101;			//击杀个数
	public const int TimeLimit = 102;			//限时击杀
	public const int GetGold = 103;				//达成金币
	public const int GetGoldTreasure = 104;		//金色宝箱
	public const int GetSilverTreasure = 105;	//银色宝箱
	public const int GetItem = 106;				//道具收集
	public const int OnlyKillMonster = 107;		//只杀魔物
	public const int NoGetGold = 108;			//无金币
	public const int NoHeroDead = 109;			//主角不死亡
	public const int NoKillBrokenItem = 110;
	public const int ReachKillStreakNum = 111;	//达到{{num}}连杀
	public const int NoOrganHurt = 112;			//无陷阱伤害
	public const int ReachScore = 113;			//达到{{num}}积分
	public const int ReachPerfectNum = 114;		//达到{{num}}连完美攻击
	public const int ReachMultiKillNum = 115;	//达到{{num}}击杀数(AOE)
	public const int NoHurt = 116;				//全程无伤
	public const int HurtTimesLimit = 117;		//h伤害次数小于等于{{num}}
	public const int OpenAllTreasures = 118;	//开启所有宝箱
	public const int OnlyOneSurvive = 119;		//有且仅有{{num}}个魔灵存活
	public const int AllHaveEquipment = 120;	//所有队员带有装备
	public const int NoKillMonster = 121;		//无魔物击杀
	public const int NoUseSpecialSkill = 122;	//无特殊技使用
	public const int KillMonsterNum = 123;		//同时击杀{{数量}}个魔物
	public const int MolingKillNum = 124;		//有{{数量}}个魔灵参与击杀
	public const int MolingKillTarget = 125;	//魔灵{{名称}}参与击杀

	public const int KillMonster_List = 126;	//按顺序杀死魔物

	public const int GetGold_LimitTime = 127;	//限时获得{{数量}}金币
	public const int GetTimeCoin = 128;			//通关时获得{{数量}}时限币
	public const int NoGetTimeCoin = 129;		//通关时获无时间币
	
	/// <summary>
	/// Codes 130 to 135 are not defined here. This value jumps straight to 136.
	/// </summary>
	public const int KillAllSceneItems = 136;
}

public class StoneLightType
{
	public const int UnLight = 0;
	/// <summary>
	/// UnLight is an int while the other two are short. Comparing them with each other promotes the
	/// short values to int.
	/// </summary>
	public const short LightActive = 1;
	public const short LightPerfect = 2;
}

/// <summary>
/// 道具掉落类型
/// </summary>
public class DropItemEffect
{
	/// <summary>
	/// Each effect is matched to a drop kind.
	/// </summary>
	public const int Gold = 1;
	public const int Stone = 2;
	public const int HP = 3;
	public const int Gift = 4;
	public const int Equip_Monster = 5;
	public const int Angry = 6;
	public const int Clothes = 7;
	public const int Pieces = 8;
}

/// <summary>
/// 积分类型
/// </summary>
public class ScoreType
{
	/// <summary>
	/// 击杀小怪个数
	/// </summary>
	public const int KillSmallNPC = 1;

	/// <summary>
	/// 击杀大怪个数
	/// </summary>
	public const int KillBigNPC = 2;

	/// <summary>
	/// 击杀特殊怪1 个数
	/// </summary>
	public const int KillSpecialNPC1 = 3;

	/// <summary>
	/// 击杀特殊怪2 个数
	/// </summary>
	public const int KillSpecialNPC2 = 4;

	/// <summary>
	/// 击杀boss个数
	/// </summary>
	public const int KillBoss = 5;

	/// <summary>
	/// 获取时空币数量
	/// </summary>
	public const int GetCoin = 6;

	/// <summary>
	/// Breakable items count toward the score the same way kills do.
	/// </summary>
	public const int KillBrokenItem = 7;

	/// <summary>
	/// 获取白银
	/// </summary>
	public const int KillSilverTreasure = 8;

	/// <summary>
	/// 获取黄金
	/// </summary>
	public const int KillGoldTreasure = 9;

	/// <summary>
	/// 剩余生命值
	/// </summary>
	public const int LeftHP = 10;

	/// <summary>
	/// 剩余时间
	/// </summary>
	public const int LeftTime = 11;

	/// <summary>
	/// 死亡次数
	/// </summary>
	public const int DeadTimes = 12;

	/// <summary>
	/// 被AOE秒杀次数
	/// </summary>
	public const int HurtTimesFallOrgan = 13;

	/// <summary>
	/// 被AOE秒杀次数
	/// </summary>
	public const int HurtTimesSpikeOrgan = 14;

	/// <summary>
	/// 受伤次数
	/// </summary>
	public const int GetHurtTimes = 15;

	/// <summary>
	/// NoHurt
	/// </summary>
	public const int NoHurt = 16;

	/// <summary>
	/// 无AOE秒杀
	/// </summary>
	public const int NoFallOrganHurt = 17;

	/// <summary>
	/// NoFallOrganHurt
	/// </summary>
	public const int NoSpikeOrganHurt = 18;

	/// <summary>
	/// 多余的分数
	/// </summary>
	public const int KillExtraScore = 19;

	/// <summary>
	/// 暴击击杀敌人
	/// </summary>
	public const int CritKill = 20;

	/// <summary>
	/// 使用特殊技击杀
	/// </summary>
	public const int SpecialSkillKill = 21;	

	/// <summary>
	/// 一击必杀
	/// </summary>
	public const int OneShotKill = 22;

	/// <summary>
	/// AOE击杀
	/// </summary>
	public const int AOEKill = 23;

	/// <summary>
	/// 连击击杀
	/// </summary>
	public const int ComboKill = 24;

	/// <summary>
	/// 魔灵击杀
	/// </summary>
	public const int MolingKill = 25;

    /// <summary>
    /// Score coins and same-type Moling kills continue the list right after 25.
    /// </summary>
    public const int ScoreCoin = 26;
    public const int MolingSameTypeKill = 27;

	/// <summary>
	/// Codes 28 to 32 are not defined here.
	/// </summary>
	public const int CatchAttackKill = 33;
	public const int TeamSkill = 34;
}

/// <summary>
/// 装备套套属性ID
/// </summary>
public class SuitGenius
{
	/// <summary>
	/// Suits that need numbers take num1 and num2 from data. For example, num2 = 20 means 20
	/// percent.
	/// </summary>
	public const int AttractGoldCoin = 1;				//无视距离吸附金币
	public const int AddGoldCoin = 2;				//金币20%额外金币(20%该玩家可获得的金币)
	public const int SandFloor_ActNormal = 3;				//强制沙地使怪物移动速度变慢
	public const int SandFloor_AttackChange = 4;				//强制沙地走的怪物攻击速度降低
	public const int IceFloor_ActNormal = 5;				//强制冰地使怪物移动变慢
	public const int IceFloor_AttackChange = 6;				//强制冰地走的怪物攻击速度降低
	public const int HammerOrgan_NoHurt = 7;				//槌子不可伤害
	public const int SpikeOrgan_NoHurt = 8;				//木桩不可伤害
	public const int AddHPPot = 9;				//血瓶携带上限增加（未实现）
	public const int AddAngerPot = 10;				//怒气瓶携带上限增加（未实现）
	public const int ComboKill_RecoverAnger = 11;				//达到{{num1}}击杀数(AOE)恢复{{num2}}%怒气
	public const int ComboKill_RecoverHP = 12;				//达到{{num1}}击杀数(AOE)恢复{{num2}}%血量	
	public const int MutiKill_RecoverAnger = 13;				//达到{{num1}}击杀数(AOE)恢复{{num2}}%怒气
	public const int MutiKill_RecoverHP = 14;				//达到{{num1}}击杀数(AOE)恢复{{num2}}%血量	
	public const int MutiKill_ResetMolingSkillCD = 15;				//达到{{num1}}击杀数(AOE)重置魔灵技能cd
	public const int PerfectKill_RecoverAnger = 16;				//达到{{num1}}连完美攻击恢复{{num2}}%怒气
	public const int AddMolingHurt = 17;				//魔灵伤害加成{{num2}}%
	public const int AddMolingSkillHurt = 18;				//魔灵技能伤害加成{{num2}}%
	public const int AngerToHP = 19;				//咒术获得减少血量恢复怒气为获得怒气（未实现）
	public const int AddSpecialSkillHurt = 20;           //特殊技伤害加成{{num2}}%
	public const int DamageAverage = 21;                 //角色均摊伤害，伤害减免{{num2}}%
}

/// <summary>
/// 怪物AI表
/// </summary>
//新增AI表类型标志
public class AICommendTableInfo
{
    /// <summary>
    /// This is the only AI table type so far. A new table type needs its own flag value.
    /// </summary>
    public const int  npc_aiCommand_ordinary = 1;
}

public class HurtActionHurt
{
	/// <summary>
	/// 0 means no action, 1 is buff and 2 is debuff.
	/// </summary>
	public const int action_None = 0;					//无
	public const int action_Hurt01 = 1;					//buff
	public const int action_Hurt02 = 2;					//debuff
}

public class MailDataEnum
{
	/// <summary>
	/// These flags are sbyte, so the mail state has to fit in the range -128 to 127.
	/// </summary>
	public const sbyte MAIL_FLAG_CLOSE = 0;				//邮件查看标识,0:关闭
	public const sbyte MAIL_FLAG_OPEN_NO_GETITEM = 1;	//邮件查看标识,1:展开邮件但未领取道具	
	public const sbyte MAIL_FLAG_DELETE = 2;			//邮件查看标识,1:删除邮件
	
	/// <summary>
	/// The mail type uses 0 and 1, the same numbers as the first two view flags. Keep the type
	/// field and the flag field apart.
	/// </summary>
	public const sbyte MAIL_TYPE_ONE = 0;				//邮件类型1个人邮件
	public const sbyte MAIL_TYPE_SYSTEM = 1;			//邮件类型1系统邮件
}

/// <summary>
/// 绘图技能参数类型
/// </summary>
public class skillItemParam
{
    /// <summary>
    /// These values are indexes into the skill item parameters, starting at 0.
    /// </summary>
    public const int distance = 0;
    public const int Time = 1;
    public const int Angle = 2;
    public const int Count = 3;
    public const int pierce = 4;
}

/// <summary>
/// 谁使用的技能
/// </summary>
public class skillItemUserType
{
    public const int player = 1;
    public const int npc = 2;
    public const int pet = 3;
    
}

//================================================================================
/// <summary>
/// 死亡的行为类型
/// </summary>
public class playerDeadActionType
{
    /// <summary>
    /// This is the death behaviour. 0 is a normal death.
    /// </summary>
    public const int normal = 0;
    public const int PushingDead = 1;
}

/// <summary>
/// 场景难度参数类型
/// </summary>
public class sceneDifficultyType
{
    /// <summary>
    /// These values are indexes into the scene difficulty parameters, starting at 0.
    /// </summary>
    public const int HpCoefficient = 0;
    public const int AttackCoefficient = 1;
    public const int defenseCoefficient = 2;
    public const int skill_defenseCpefficient = 3;
}






/// <summary>
/// 天赋条件类型
/// </summary>
public class PlayerGenius
{
    /// <summary>
    /// Each genius type adds to one stat or reduces one kind of hazard.
    /// </summary>
    public const int Critical = 1;				//加爆击数值
    public const int Attack = 2;			    //加攻击数值
    public const int Defense = 3;				//加防御数值
    public const int CriticalProbability = 4;		//加爆击率  
    public const int PressureDR = 5;				//沙坑伤害减免
    public const int SandfloorSpeed = 6;			//沙地减速减免
    public const int SpikesFloorDR = 7;				//毒液伤害减免
    public const int AttractGoldDis = 8;			//吸取时空币范围
}

/// <summary>
/// 人物显示类型
/// </summary>
public class showPlayerType
{
    /// <summary>
    /// This sets where the character is being shown.
    /// </summary>
    public const int mainScenePlayer = 1;		//主城主角显示
    public const int InHousePlayer = 2;		//家园角色显示
    public const int FittingRoomPlayer = 3;		//时装间角色显示
	public const int stationPlayer = 4;	   		//星站角色显示
}

/// <summary>
/// 宠物攻击动画类型
/// </summary>
public class petAttackActionTpye
{
    /// <summary>
    /// The animation types are numbered 1 to 6.
    /// </summary>
    public const int attackAction01 = 1;
    public const int attackAction02 = 2;
    public const int attackAction03 = 3;
    public const int attackAction04 = 4;
    public const int attackAction05 = 5;
    public const int attackAction06 = 6;
}

/// <summary>
/// 宠物特殊技能类型
/// </summary>
public class petSpeciallySkillType
{
    /// <summary>
    /// The special skill types are numbered 1 to 6.
    /// </summary>
    public const int specialSkillType01 = 1;
    public const int specialSkillType02 = 2;
    public const int specialSkillType03 = 3;
    public const int specialSkillType04 = 4;
    public const int specialSkillType05 = 5;
    public const int specialSkillType06 = 6;
}

/// <summary>
/// 宠物技能攻击范围
/// </summary>
public class petSkillAttackCenter
{
    /// <summary>
    /// This sets where the pet skill's range is centred: on the pet itself or on the main player.
    /// </summary>
    public const int oneself = 1;
    public const int mainPlayerCenter = 2;
}

/// <summary>
/// 攻击单位类型
/// </summary>
public class AttackUnit
{
    /// <summary>
    /// The unit type tells which kind of unit made the attack.
    /// </summary>
    public const int Player = 1;
    public const int skillItem = 2;
    public const int Pet = 3;
    public const int Partner = 4;
    public const int NPC = 5;
}

/// <summary>
/// 技能作用类型
/// </summary>
public class SkillTargetType
{
    public const int NPC = 1;
    public const int Player = 2;
    /// <summary>
    /// This type is for skills that hit both NPCs and players.
    /// </summary>
    public const int NPC_And_Player = 3;		//玩家与NPC 玩家对玩家怪搞 怪对自己人搞;原来的npc_to_player类型
}

/// <summary>
/// Values declared const in this class are copied into every caller when it compiles, so changing
/// one means rebuilding everything that uses it. The static readonly fields are read at run time
/// instead. Static field initializers run in the order they are written, so a field built from
/// another field has to stay below it.
/// </summary>
public static class Config
{
    /// <summary>
    /// Panel levels 1 to 5 are listed in order and 6 is global. Zero means the UI has no parent.
    /// </summary>
    public const int UIParentIsNull = 0;
    public const int UIMainPanel = 1;//主UI面板
    public const int UISecondPanel = 2;//二级UI面板
    public const int UIThirdPanel = 3;//三级UI面板
    public const int UIFourthPanel = 4;//四级UI面板
    public const int UIFifthPanel = 5;//五级UI面板
    public const int UIGlobalPanel = 6;//全局UI面板

    //沉备组
    public const bool bCloseFPS = true;
    public const bool bCloseNGUIDebug = true;

	/// <summary>
	/// The environment setting GAME_HOST (ip:port), when set, takes the place of the host and port of each server address.
	/// </summary>
	public static string At(string url) { string host = System.Environment.GetEnvironmentVariable("GAME_HOST"); return string.IsNullOrEmpty(host) ? url : System.Text.RegularExpressions.Regex.Replace(url, "^http://[^/]*", "http://" + host); }

	/// <summary>
	/// Both version values are static readonly. They are read at run time, so changing them does
	/// not require callers to recompile.
	/// </summary>
	public static readonly string VERSION_ID = "1.1.001";
	public static readonly int 	  BIG_VERSTION = 1;
	public static readonly string PLAT_FORM = "360_platform";			//当前运行的平台 包括各个渠道 测试阶段为1233
	public static readonly bool   NEED_UPDATE = false;				//强制更新
	public static readonly bool   USE_SDK_LOGIN = false;			//使用SDK登入
	public static readonly string CENTER_SERVER_TcpIP = new System.Uri(At("http://192.168.2.48")).Host;          // 中央管理服务器IP/域名
    public static int CENTER_SERVER_IPPort = 9481;//中央管理服务器IP端口

    /// <summary>
    /// This is the local resource root. PROTO_DATA_PATH, LOCAL_RES_URL and LOCAL_RES_PATH are all
    /// built from it, so it must be declared above them. It already ends in "/", which matters for
    /// anything appended to it.
    /// </summary>
    public static readonly string RES_WEB_DIR = MyDataPath.GetDataPath() + "/sdcard/kb/";
	public static readonly string HTTP_VERSION_SERVER_IP = At("http://203.0.113.10/"); //版本服务器
	/// <summary>
	/// HTTP_PHP_VERSION and HTTP_CND_DOWN_IP both take the value of HTTP_VERSION_SERVER_IP. For
	/// that reason they must be declared after it. A field read before its initializer has run
	/// would still be null.
	/// </summary>
	public static readonly string HTTP_PHP_VERSION = HTTP_VERSION_SERVER_IP; //版本服务器
	public static readonly string HTTP_CND_DOWN_IP = HTTP_VERSION_SERVER_IP;
	public static readonly string CENTER_SERVER_IP = At("http://203.0.113.10:9590/zxlf_post"); //CDN版本差异列表、获取角色信息
	public static readonly string LOG_URL = At("http://clientlog.example:9030/zxlf_post"); 
	public static readonly string SDK_PAY_CALLBACK_URL = At("http://charge.example:9007/quick1");	//sdk支付回调地址
	public static readonly string VERSION_NAME = "android_PCG";

	//影响其它目录的中间常量，用到HTTP_CND_DOWN_IP 和 PLAT_FORM 请注意
	public static readonly string PROTO_DATA_PATH = RES_WEB_DIR + "/protodata/";
	/// <summary>
	/// VERSION_NAME is wrapped in slashes here, so "android_PCG" becomes "/android_PCG/". That is
	/// why SERVER_RES_URL needs no separator of its own after PLAT_FORM.
	/// </summary>
	public static readonly string VERSION_DIR = "/" + VERSION_NAME + "/";
	/// <summary>
	/// The version script name comes from VERSION_NAME. With "android_PCG" the URL is the
	/// version-server root followed by "android_PCG.php".
	/// </summary>
	public static readonly string VERSION_SMA_URL = HTTP_PHP_VERSION + VERSION_NAME + ".php";
	/// <summary>
	/// The download root is made of three parts: the version-server root, then PLAT_FORM, then
	/// VERSION_DIR. For example, with PLAT_FORM "360_platform" the path after the root is
	/// "360_platform/android_PCG/". Changing PLAT_FORM or VERSION_NAME moves every resource
	/// download to a different folder.
	/// </summary>
	public static readonly string SERVER_RES_URL = HTTP_CND_DOWN_IP + PLAT_FORM + VERSION_DIR;
	public static readonly string VERSION_FILE = "version.txt";
	/// <summary>
	/// This starts empty and is assigned at run time, which is why it is a plain static field and
	/// not readonly.
	/// </summary>
	public static string str_version = string.Empty;
	/// <summary>
	/// This is static and not readonly, so it can be replaced at run time.
	/// </summary>
	public static string VERSION_KEY = "ZXLF_ZWHX";
	public static readonly string LOCAL_RES_URL = "file://" + RES_WEB_DIR;
	public static readonly string LOCAL_RES_PATH = RES_WEB_DIR;				// 本地资源的目录
	/// <summary>
	/// Lines in the version file are split on CR+LF. A file saved with bare LF line endings would
	/// not split on this value.
	/// </summary>
	public static readonly string VERSION_LINE_END = "\r\n";
	
	/// <summary>
	/// This is the number of parallel download workers used during a version update. Raising it
	/// increases the number of connections open at the same time.
	/// </summary>
	public static readonly int DOWN_THREAD_NUM = 30;                    //并行下载版本用的线程数

	public static readonly float HEART_BEAT = 10.0f;                //心跳间隔时间，单位秒
	/// <summary>
	/// This counts heartbeats, not seconds. At the 10-second HEART_BEAT interval, 300 beats span
	/// 3000 seconds.
	/// </summary>
	public static readonly int MAX_HEART_BEAT = 300;                //断线时间，超过多少次心约连不上则断开

	// Message相关变量
	public static readonly int MAX_MESSAGE_FRAME = 20;	//消息队列相关的变量，现在是在20帧大概1/3秒以上则丢弃此消息再往后的全部消息,全起动作完成后

	/// <summary>
	/// The Lua mode is chosen here at run time.
	/// </summary>
	public static LuaType LuaMode = LuaType.uLua;		//lua方式
	/// <summary>
	/// This interval is in seconds. The value 0.5 means two Lua update calls per second.
	/// </summary>
	public static float UpdateTimeStep = 0.5f;			// 规定lua的调用间隔
	public static int TimerInterval = 1;				// 规定定时器间隔，单位秒

	/// <summary>
	/// The value is static and not readonly, so code can change it at run time. It must stay in the
	/// byte range 0 to 255.
	/// </summary>
	public static byte EMK = 241;						//加密解密key

	public static bool bUIAssetbundleDebug = true;				//是否是UIassetbundle调试模式
	public static bool bSceneAssetbundleDebug = false;          //是否是场景assetbundle调试模式
	public static bool bModelAssetbundleDebug = true;			//是否是模型assetbundle调试模式

	/// <summary>
	/// This switches whether the database encryption is used.
	/// </summary>
	public static bool isEncryption = true;                      //是否使用数据库加密

	public static bool useHightAsset = true;                    //是否使用高品质的素材

	//数据库路径
	/// <summary>
	/// 数据库原始地址
	/// </summary>
	public static string DatabasePath_Src = UnityEngine.Application.streamingAssetsPath + @"/DataBase/KBDataBase.db";

	/// <summary>
	/// 数据库要放的地址
	/// </summary>
	public static string DatabasePath = UnityEngine.Application.temporaryCachePath + @"/DataBase/KBDataBase.db";

	//主摄像机相关
	/// <summary>
	/// 主界面base坐标位置
	/// </summary>
	public static UnityEngine.Vector3 MAIN_SCENE_CAMERA_POS = new UnityEngine.Vector3(0.87f, 0.08f, 1.94f);
    
	/// <summary>
	/// 主界面base坐标旋转角度
	/// </summary>
	public static UnityEngine.Vector3 MAIN_SCENE_CAMERA_ROTATION = new UnityEngine.Vector3(-14.88684f, -172.4227f, -6.153442f);
	
	/// <summary>
	/// 主界面FOV
	/// </summary>
	public static float MAIN_SCENE_CAMERA_FOV = 50f;
}
