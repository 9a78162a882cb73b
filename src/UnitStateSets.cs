// Unit, NPC and fight code sets named by the callers; where an existing set holds the meaning, values come from it.

//NpcController 状态 (= NPCState)
public enum ControllerState
{
    /// <summary>
    /// Each name takes the NPCState value shown, so for these members a cast between
    /// ControllerState and NPCState keeps the meaning.
    /// </summary>
    idle = NPCState.IDE, move = NPCState.MOVE, attack = NPCState.ATTACK, catched = NPCState.CATCH, hurt = NPCState.HURT,
    sky = NPCState.SKY, land = NPCState.SKY_DOWN, birth = NPCState.BIRTH, chaseAttack = NPCState.MOVE_ATTACK,
    defense = NPCState.ATTACK_DEFENSE, death = NPCState.DEAD,
    fightMoling = 100, Victory = 101,   // 玩家状态, 不在 UnitState 中
}

//NPC 种类细化 (= NpcTypeDetail; 也作为击杀分数类型 ScoreType 1-5)
public class NpcType_Detail : NpcTypeDetail
{
    /// <summary>
    /// Deriving from NpcTypeDetail keeps all its constants reachable as NpcType_Detail members.
    /// These four only add new names for existing details.
    /// </summary>
    public const int Melee = Small;
    public const int Ranger = Big;
    public const int Energy = Special1;
    public const int Air = Special2;
}

//玩家状态 (UnitState / ShowPlayerState / PlayerFightState)
public static class PlayerState
{
    /// <summary>
    /// Move, Run and Walking all take UnitState.MOVE, so a stored state cannot tell moving, running
    /// and walking apart.
    /// </summary>
    public const int Idle = UnitState.IDE, Move = UnitState.MOVE, Run = UnitState.MOVE, Walking = UnitState.MOVE;
    public const int Skilling = UnitState.SKILL, Dead = UnitState.DEAD;
    /// <summary>
    /// Four different actions share UnitState.ORGAN, so the state alone does not say which one
    /// applies.
    /// </summary>
    public const int Repelling = UnitState.ORGAN, Rope = UnitState.ORGAN, Scried = UnitState.ORGAN, OverFence = UnitState.ORGAN;
    /// <summary>
    /// The SHOW_ and HERO__SELECT_ names come from ShowPlayerState, a different set from the
    /// UnitState values above, so compare them only with show states.
    /// </summary>
    public const int SHOW_IDLE = ShowPlayerState.mainScene_Ide, SHOW_HEAD = ShowPlayerState.mainScene_show01;
    public const int HERO__SELECT_IDLE = ShowPlayerState.FittingRoom_Ide, HERO__SELECT_CHUANGLIANG = ShowPlayerState.FittingRoom_show;
    /// <summary>
    /// Converted to int because PlayerFightState is used as an enum, while the constants here are
    /// ints.
    /// </summary>
    public const int PLAYERSTATE_POUNCE = (int)PlayerFightState.PlayerFightState_Pounce;
}

public static class EnumPlayerState
{
    /// <summary>
    /// fight_kill maps to UnitState.SKILL, the same value as PlayerState.Skilling.
    /// </summary>
    public const int ide = UnitState.IDE, fight_normalAttack = UnitState.ATTACK, fight_kill = UnitState.SKILL;
}

//动画状态名
public static class AnimationType
{
    public const string attack_combo1 = "attack_combo1", beatback = "beatback", bron = "bron", death = "death";
    public const string dinner_struggle = "dinner_struggle", hurt = "hurt", hurt_catch = "hurt_catch";
    public const string idle_fight = "idle_fight", idle_normal = "idle_normal", layDown = "layDown", layIdle = "layIdle";
    public const string weak = "weak", zhengzha = "zhengzha";
}

/// <summary>
/// Numbering is implicit from 1: Normal 1, Heavy 2, and so on up to Catch 7 and CatchSkill3 10.
/// </summary>
public enum HurtType { Normal = 1, Heavy, Fly, Down, Back, Left, Catch, CatchSkill1, CatchSkill2, CatchSkill3 }
/// <summary>
/// Pose01 to Pose04 take 1 to 4 after Normal 0.
/// </summary>
public enum NpcBornAction { Normal = 0, Pose01, Pose02, Pose03, Pose04 }
/// <summary>
/// Values pair as atk then hp per element: Fire 1 and 2, Water 3 and 4, Light 5 and 6, Dark 7 and
/// 8.
/// </summary>
public enum NpcArmorType { Fire_atk = 1, Fire_hp, Water_atk, Water_hp, Light_atk, Light_hp, Dark_atk, Dark_hp }
/// <summary>
/// Fire is 1, Water 2, Light 3 and Shadow 4.
/// </summary>
public enum ItemAttackType { Fire = 1, Water, Light, Shadow }
public enum NpcDeadType { Direct = 0, Fading = 1 }

//击杀加分 (= ScoreType)
public enum ScoreAddType
{
    /// <summary>
    /// ONE_SKILL_ACTION_DEAD and KILL_NPC_BY_SKILL_KILL both take ScoreType.SpecialSkillKill, so
    /// they cannot be separate switch cases.
    /// </summary>
    KILL_ENEMY = ScoreType.KillExtraScore, CRITICAL_DEAD = ScoreType.CritKill, ONE_SKILL_ACTION_DEAD = ScoreType.SpecialSkillKill,
    KILL_NPC_PERFECT = ScoreType.OneShotKill, KILL_NPC_BY_SKILL_CATCH = ScoreType.CatchAttackKill, KILL_NPC_BY_SKILL_KILL = ScoreType.SpecialSkillKill,
}
public enum ScoreParamType { COMMON = 1 }
/// <summary>
/// UsedForChangeNextHitOnKillEnemy is the literal 40, the same number as
/// Protocolskill.SKILL_TYPE.InstallBomb.
/// </summary>
public enum SkillTypes { catchCombo = SkillType.Skill_Catch_Attack, UsedForChangeNextHitOnKillEnemy = 40 }
public enum DifficultyType { TypeNormal = 0 }            // level_of_difficulty 下标 (sceneDifficultyType.HpCoefficient)
public enum DeleteType { Npc_Shield = 1 }
public enum BloodBarState { Invisible = 0 }
public enum HudType { NPC = 2 }
public enum SetForwardTriggerType { Non = 0 }
public enum PackageType { Material = ItemProtoType_Big.Material }
public enum ItemSubType { DamageUpByAmuletEffect = 1 }
public enum PassiveSkilleEffectType { beHurt = 1 }
public enum EQuestTargetKind { Target_Object = 2 }
public enum PlayerType { NZ = 1, WN = 2 }                // roleTypeId
public enum OrganState { ladder = 402, pressure = 403 }  // curOrganId (OrganTypeID.SpecialLadder = 402)

//角色属性 key (= MSG_KEY_VALUE)
public enum nAttrType
{
    /// <summary>
    /// Each attribute name takes its MSG_KEY_VALUE key, so a plain cast converts between the two.
    /// For example, newhand is the guide key and no is the creation-time key.
    /// </summary>
    name = MSG_KEY_VALUE.KEY_NAME, emblem_icon = MSG_KEY_VALUE.KEY_EMBLEM_ICON, level = MSG_KEY_VALUE.KEY_LEVEL,
    guildname = MSG_KEY_VALUE.KEY_GUILDNAME, exp = MSG_KEY_VALUE.KEY_EXP, upexp = MSG_KEY_VALUE.KEY_UP_EXP,
    emigold = MSG_KEY_VALUE.KEY_GOLD, emiHeroid = MSG_KEY_VALUE.KEY_CURHERO_ID, emimoney = MSG_KEY_VALUE.KEY_MONEY,
    emiHeroStren = MSG_KEY_VALUE.KEY_HERO_IMPROVE_STONE, physical = MSG_KEY_VALUE.KEY_PHYSICAL, physical_max = MSG_KEY_VALUE.KEY_PHYSICAL_MAX,
    fight = MSG_KEY_VALUE.KEY_FIGHT, chargeSum = MSG_KEY_VALUE.KEY_VIP_CHARGEGOLD, NameNum = MSG_KEY_VALUE.KEY_CHANGENAME,
    newhand = MSG_KEY_VALUE.KEY_GUIDE_ID, emiitem5 = MSG_KEY_VALUE.KEY_ZHIYAOHUI, emiitem6 = MSG_KEY_VALUE.KEY_FENMINGBI,
    emiitem7 = MSG_KEY_VALUE.KEY_Bcoin, emiitem12 = MSG_KEY_VALUE.KEY_HERO_SUIT, no = MSG_KEY_VALUE.KEY_CREATE_TIME,
}

//关卡星级/道具/星级加成 (StarConditionType, ItemProtoType_Big)
public static class Proto
{
    public enum INSTANCE_LEVEL_STAR_TYPE
    {
        NONE = 0, KILLNPC_NUM = StarConditionType.KillMonster, END_LEVEL_TIME = StarConditionType.TimeLimit,
        COLLECT_GOLD_NUM = StarConditionType.GetGold, COLLECT_GOLD_MOUND_NUM = StarConditionType.GetGoldTreasure,
        COLLECT_SILVER_MOUND_NUM = StarConditionType.GetSilverTreasure, GETITEM = StarConditionType.GetItem,
        KILL_NPC_TYPE = StarConditionType.OnlyKillMonster, COIN_LESS_THAN = StarConditionType.NoGetGold,
        DIE_LESS_THAN = StarConditionType.NoHeroDead, MUTILPLE_KILL_BTN_N = StarConditionType.ReachKillStreakNum,
        COLLECT_SCORE_NUM = StarConditionType.ReachScore, KILL_PERFECT_TIME = StarConditionType.ReachPerfectNum,
        MUILT_KILL = StarConditionType.ReachMultiKillNum, NO_IJURED = StarConditionType.NoHurt,
        INJURE_LESS_THAN_NUM = StarConditionType.HurtTimesLimit, KILL_ALL_TREASURES = StarConditionType.OpenAllTreasures,
        EQUIPMENT_ON_BODY = StarConditionType.AllHaveEquipment, NOT_KILL_THE_MONSTER = StarConditionType.NoKillMonster,
        NOT_USE_SOULSKILL = StarConditionType.NoUseSpecialSkill, ALONG_KILL_MONSTER = StarConditionType.KillMonsterNum,
        KILL_NPC_KINDS_NUM = StarConditionType.MolingKillNum, COMBINATION = StarConditionType.KillMonster_List,
        COLLECT_TIMECOIN = StarConditionType.GetTimeCoin, KILL_ALL_MONSTERS = StarConditionType.KillAllSceneItems,
        /// <summary>
        /// KILL_DEMON_NUM is the literal 150. The four members after it take 151 to 154 through
        /// implicit increment.
        /// </summary>
        KILL_DEMON_NUM = 150, KILL_SPECIAL_MONSTER, INJURE_LESS_THAN, USE_POT_LESS_THAN, PROPS_PICK_RATE,
    }
    public enum ITEM_TYPE
    {
        TYPE_CONSUMABLE = ItemProtoType_Big.SpecialItem, TYPE_EQUIPMENT = ItemProtoType_Big.Equipment,
        /// <summary>
        /// TYPE_GEM is the literal 10. TYPE_INSTANCE_DROP, TYPE_SOUL and TYPE_TANK follow as 11, 12
        /// and 13.
        /// </summary>
        TYPE_MATERIAL = ItemProtoType_Big.Material, TYPE_GEM = 10, TYPE_INSTANCE_DROP, TYPE_SOUL, TYPE_TANK,
    }
    /// <summary>
    /// GOLD is 1, SOLDIER_EXP 2 and TEAM_EXP 3.
    /// </summary>
    public enum STAR_ADD_TYPE { GOLD = 1, SOLDIER_EXP, TEAM_EXP }
    public enum ModelUsingClimate { MODEL_USING_CLIMATE_KILLNPC = BuffConditionActive.NPCDead }
}

public static class Protocolnpc
{
    /// <summary>
    /// monster and boss come from NpcTypeDetail. npc is 30, then attackNPC is 31 and
    /// move_weak_point 32 through implicit increment.
    /// </summary>
    public enum NPC_TYPE_DETAIL { monster = NpcTypeDetail.Small, boss = NpcTypeDetail.Boss, npc = 30, attackNPC, move_weak_point }
    public enum NPC_DefenceState { Weak = 1 }
}
public static class Protocolskill
{
    /// <summary>
    /// InstallBomb is 40, then StealingSkill 41, ShenLongRing 42 and ShenLongSword 43.
    /// </summary>
    public enum SKILL_TYPE { AttackSkill = SkillType.normalSkill, SpecialSkill = SkillType.supperSkill, InstallBomb = 40, StealingSkill, ShenLongRing, ShenLongSword }
}
public static class Protocolhero
{
    /// <summary>
    /// All four are 0, so they equal one another and cannot be separate switch cases.
    /// </summary>
    public enum HERO_ID { DAJI_NORMAL = 0, MEIZHU_NORMAL = 0, GINGKO_BOSS_NORMAL = 0, PYRROSIA_BOSS_NORMAL = 0 }   // 本游戏无此英雄
}

//buff 激活条件 (= BuffConditionActive)
public static class ProtoDefine
{
    public enum ActiveConditionType
    {
        NpcUnderAttack = BuffConditionActive.CurHeroAttackEnemy, NpcUnderCritAttack = BuffConditionActive.CurHeroAttackEnemy_Crit,
        NpcKilled = BuffConditionActive.CurHeroKillEnemy, NpcCritKilled = BuffConditionActive.CurHeroKillEnemy_Crit,
        /// <summary>
        /// KillNpcTrigerNextHitChange maps to the kill-by-skill condition, and
        /// AttackList_CurrentSkill maps to the probability form of the attack condition.
        /// </summary>
        NpcOneHitKilled = BuffConditionActive.CurHeroKillEnemy_OneTime, KillNpcTrigerNextHitChange = BuffConditionActive.CurHeroUseSkillKillEnemy,
        AttackList_CurrentSkill = BuffConditionActive.CurHeroAttackEnemy_probability,
    }
}

//NpcController.state (= NPCState)
public static class ProtoObject
{
    public static class NpcState
    {
        /// <summary>
        /// HURT and INJURE share NPCState.HURT, and DIE and DEAD share NPCState.DEAD.
        /// </summary>
        public const int IDLE = NPCState.IDE, HURT = NPCState.HURT, INJURE = NPCState.HURT, DIE = NPCState.DEAD, DEAD = NPCState.DEAD;
    }
}

//NpcFsmController 状态 (= NpcFightState)
public enum NpcFsmState { BeatBack = NpcFightState.NpcFightState_Beatback }
public enum MonsterState
{
    /// <summary>
    /// Stun maps to the NPC hurt fight state and Crazy to the roar state.
    /// </summary>
    MonsterState_Attack = NpcFightState.NpcFightState_Attack, MonsterState_Stun = NpcFightState.NpcFightState_Hurt,
    MonsterState_Crazy = NpcFightState.NpcFightState_Roar,
}
public static class NpcState
{
    /// <summary>
    /// Controll is the pounce fight state and Guard the idle one; each is cast to int to fit these
    /// int constants.
    /// </summary>
    public const int NpcFsmState_Move = (int)NpcFightState.NpcFightState_Move, NpcFsmState_Controll = (int)NpcFightState.NpcFightState_Pounce;
    public const int NpcFsmState_Guard = (int)NpcFightState.NpcFightState_Idle;
}

//竞技场单位状态 (UnitState)
public class StateMachine
{
    /// <summary>
    /// ProtoExUse_Anger is UnitState.SPECIAL_ABILITY, the same value PlayerController uses for
    /// _ENTITY_STATE_HERO_SKILL.
    /// </summary>
    public enum State { Idle = UnitState.IDE, Attack = UnitState.ATTACK, ProtoExUse_Anger = UnitState.SPECIAL_ABILITY, Die = UnitState.DEAD }
}
