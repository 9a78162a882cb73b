/*
 * Adds nested enums and constants to partial unit, NPC, pet and table classes, so callers can name
 * codes through those classes. Where an existing set such as UnitState, NPCState, ShowPlayerState,
 * NpcType or NpcTypeDetail holds the meaning, the value is taken from it, so both spellings stay
 * equal. The remaining members are literal numbers. Several names share one value, so they cannot
 * appear as separate case labels in one switch.
 */
using System.Collections.Generic;

// Nested state and code sets the callers name on existing unit, NPC and table classes.

public partial class UnitController
{
    //NpcCompFight 的 controller.state (= NPCState)
    public enum UnitState { Idle = NPCState.IDE, Death = NPCState.DEAD }
}

public partial class PlayerController
{
    // _ENTITY_STATE_* (及拼写变体) = UnitState; 数值即 _setState 的优先级
    public const int _ENTITY_STATE_IDE = global::UnitState.IDE;
    /// <summary>
    /// global:: makes UnitState mean the top-level set rather than any nested UnitState in scope,
    /// such as UnitController's.
    /// </summary>
    public const int _ENTITG_STATE_MOVE = global::UnitState.MOVE;
    public const int _ENTITY_STATE_ATTACK = global::UnitState.ATTACK;
    public const int _ENTITG_STATE_THUMP = global::UnitState.THUMP;
    public const int _ENTITY_STATE_SKY_COMBO = global::UnitState.SKY_COMBO;
    public const int _ENTITY_STATE_SKY_RUSH = global::UnitState.SKY_RUSH;
    public const int _ENTITY_STATE_SKY_SKILL_DOWN = global::UnitState.SKY_SKILL_DOWN;
    /// <summary>
    /// SKY_UP maps to plain UnitState.SKY.
    /// </summary>
    public const int _ENTITY_STATE_SKY_UP = global::UnitState.SKY;
    /// <summary>
    /// HERO_SKILL is SPECIAL_ABILITY, while ATTACKSPECIAL below is SPECIAL_ATTACK; these are two
    /// different states.
    /// </summary>
    public const int _ENTITY_STATE_HERO_SKILL = global::UnitState.SPECIAL_ABILITY;
    public const int _ENTITY_STATE_CHANGEROLE = global::UnitState.CHARACTER_CHANGE;
    public const int _ENTITY_STATE_CATCH = global::UnitState.CATCH;
    public const int _ENTITY_STATE_CATCHATTACK = global::UnitState.CATCH_ATTACK;
    public const int _ENTITY_STATE_CATCHTHUMP = global::UnitState.CATCH_THUMP;
    public const int _ENTITY_STATE_HURT = global::UnitState.HURT;
    public const int _ENTITY_STATE_SKILL = global::UnitState.SKILL;
    public const int _ENTITY_STATE_ATTACKSPECIAL = global::UnitState.SPECIAL_ATTACK;
    public const int _ENTUTY_STATE_FALL = global::UnitState.FALL;
    public const int _ENTITY_STATE_FALLDOWN = global::UnitState.FALLDOWN;
    public const int _ENTITY_STATE_ORGAN = global::UnitState.ORGAN;
    public const int _ENTITY_STATE_OTHER = global::UnitState.CHANGE_ACTION;
    public const int _ENTUTY_STATE_DEAD = global::UnitState.DEAD;
    // setShowPlayerState 的展示状态 (= ShowPlayerState)
    public const int _ENTITY_STATE_SHOW_NOTHING = ShowPlayerState.mainScene_Ide;
    public const int _ENTITY_STATE_SHOW_HOME = ShowPlayerState.InHouse_Ide;
    public const int _ENTITY_STATE_SHOW_CHANGE = ShowPlayerState.FittingRoom_Ide;

    public static class ESTATE
    {
        /// <summary>
        /// ESTATE mixes two sets: IDLE, CATCHING and CATCHED are UnitState values, while END_SCENE,
        /// MOVE and EXHIBIT are ShowPlayerState values. Compare each only against states of its own
        /// kind.
        /// </summary>
        public const int IDLE = global::UnitState.IDE, CATCHING = global::UnitState.CATCH, CATCHED = global::UnitState.CATCH_ATTACK;
        public const int END_SCENE = ShowPlayerState.mainScene_Ide, MOVE = ShowPlayerState.InHouse_Ide, EXHIBIT = ShowPlayerState.FittingRoom_Ide;
    }
    public static class SHOW_STATE
    {
        /// <summary>
        /// IDLE here is the fitting-room idle, the same value as ESTATE.EXHIBIT and
        /// _ENTITY_STATE_SHOW_CHANGE.
        /// </summary>
        public const int IDLE = ShowPlayerState.FittingRoom_Ide, SELECT = ShowPlayerState.FittingRoom_show;
    }
    //nShowPlayerType (= showPlayerType; 0 为战斗中的主角)
    public static class ShowPlayerType
    {
        public const int None = 0, MainScene = 1, InHouse = 2, FittingRoom = 3, Station = 4;
        /// <summary>
        /// The Show_ names are aliases of the first three codes; for example, Show_MainSceneHouse
        /// is InHouse = 2.
        /// </summary>
        public const int Show_MainCharacter = None, Show_MainSceneNormal = MainScene, Show_MainSceneHouse = InHouse;
    }
    public enum BehaviourState { bsDead = global::UnitState.DEAD }
}

public partial class NpcController
{
    /// <summary>
    /// These take NPCState values, while PlayerController's like-named constants take UnitState
    /// values, so compare each only with its own class's state.
    /// </summary>
    public const int _ENTITY_STATE_MOVE = NPCState.MOVE;
    public const int _ENTITG_STATE_ATTACK = NPCState.ATTACK;
    public const int _ENTITY_STATE_HURT = NPCState.HURT;
    public enum BehaviourState { bsDead = NPCState.DEAD }
    public static class ESTATE
    {
        /// <summary>
        /// Destroy-self is the dead state, the same value as BehaviourState.bsDead.
        /// </summary>
        public const int DESTROY_SELF = NPCState.DEAD;
    }
}

public partial class PetController
{
    public static class ESTATE
    {
        public const int MOVE = (int)State.READY;
    }
    public class PetState : global::PetState
    {
        /// <summary>
        /// Deriving from the global PetState keeps its constants reachable through this nested
        /// name; Praise only adds a name for STRENGTHEN.
        /// </summary>
        public const int Praise = STRENGTHEN;
    }
}

public partial class PlayerCompFight
{
    // 旧版玩家状态 (= UnitState)
    public static class PlayerState
    {
        /// <summary>
        /// Several old names collapse onto one value: FREE and WAIT are both IDE, and MOVE and RUN
        /// are both MOVE, so a stored state cannot tell them apart.
        /// </summary>
        public const int FREE = UnitState.IDE, WAIT = UnitState.IDE, MOVE = UnitState.MOVE, RUN = UnitState.MOVE;
        public const int JUMPUP = UnitState.SKY, JUMPATTACK = UnitState.SKY_COMBO, JUMPDOWN = UnitState.SKY_SKILL_DOWN;
        public const int CASTSKILL = UnitState.SKILL, SPECIAL_SKILL = UnitState.SPECIAL_ATTACK, FALLING = UnitState.FALL;
        public const int CHANGE_OUT = UnitState.CHARACTER_CHANGE;
    }
    //子弹所属 (= skillItemUserType)
    public static class EFreeBulletOwnType
    {
        public const int Player = skillItemUserType.player, Npc = skillItemUserType.npc, Pet = skillItemUserType.pet;
    }
}

public partial class NpcData
{
    /// <summary>
    /// boss equals Protocolnpc's boss, which is NpcTypeDetail.Boss. NPC_DETAIL_CALL is the literal
    /// 33.
    /// </summary>
    public enum NPC_TYPE_DETAIL { boss = Protocolnpc.NPC_TYPE_DETAIL.boss, NPC_DETAIL_CALL = 33 }
    /// <summary>
    /// Weak matches Protocolnpc.NPC_DefenceState.Weak, which is 1.
    /// </summary>
    public enum NPC_DefenceState { Weak = Protocolnpc.NPC_DefenceState.Weak }
}

public partial class Protoinstance_level
{
    /// <summary>
    /// The list is created with each instance, so a level with no story groups has an empty list
    /// instead of null.
    /// </summary>
    public List<int> storyGroup = new List<int>();
    public enum TRIGGER { KILLMONSTER = 1 }     // Protostory_group.trigger_type (2 离开关卡, 3 触发盒)
}

// npc 表 type / type_detail (= NpcType, NpcTypeDetail)
public partial class Protonpc
{
    /// <summary>
    /// THIEF and AMBUSH are the literals 30 and 31. WHITE_SKELETON below is also 30, but it sits in
    /// another enum, so one number means different things per field.
    /// </summary>
    public enum TYPE { DEMON = NpcType.Enemy, THIEF = 30, AMBUSH = 31 }
    public enum TYPE_CIVILIAN { TREASURE_CLOSED = NpcType.GoldenBox, TREASURE_SILVER = NpcType.SilverBox }
    public enum TYPE_DEMON { FIRE_BLACK = NpcTypeDetail.FireBlackMoling, WHITE_SKELETON = 30 }
}

// 场景物件 (Protonpc.type / type_detail, = NpcType, NpcTypeDetail)
public partial class Protoscene
{
    public enum TYPE
    {
        /// <summary>
        /// MOUND shares NpcType.GoldenBox with Protonpc.TYPE_CIVILIAN.TREASURE_CLOSED. GOAT and
        /// TRIGGER_BUFF are the literals 30 and 31.
        /// </summary>
        ITEM = NpcType.BrokenItem, MOUND = NpcType.GoldenBox, HP_COIN = NpcType.BloodSphere, ANGER_COIN = NpcType.AngrySphere,
        SCORE_COIN = NpcType.ScoreCoin, GOAT = 30, TRIGGER_BUFF = 31,
    }
    public enum TYPE_ITEM
    {
        LANTERN = NpcTypeDetail.HP_BrokenItem, POT = NpcTypeDetail.Gold_BrokenItem, SCROLL = NpcTypeDetail.Angry_BrokenItem,
        TREASURE_BOW = NpcTypeDetail.TreasureMound,
    }
    public enum TYPE_TRIGGER_BUFF
    {
        /// <summary>
        /// DEEP, SURFACE and SMALL map to the big, middle and small blood sphere details, in that
        /// order.
        /// </summary>
        HPCOIN_DEEP = NpcTypeDetail.BloodSphere_Big, HPCOIN_SURFACE = NpcTypeDetail.BloodSphere_Middle, HPCOIN_SMALL = NpcTypeDetail.BloodSphere_Small,
    }
}

public partial class Protoeffect
{
    public enum FollowActionType { eType_Follow = 1, eType_Transform = 2 }
}

public partial class Global
{
    //场景物件 (= NpcType)
    public enum SceneItemType
    {
        destructible_NoAction = NpcType.BrokenItem, gold = NpcType.Gold, addTime = NpcType.TimeCoin, addblood = NpcType.BloodSphere,
        packageBox = NpcType.GoldenBox, addScore = NpcType.ScoreCoin, addAngry = NpcType.AngrySphere,
        /// <summary>
        /// destructible_NoReborn is the literal 21. The three members after it take 22, 23 and 24
        /// through the enum's implicit increment.
        /// </summary>
        destructible_Fixed = NpcType.BrokenItem_CantBreak, destructible_NoReborn = 21, destructible_Action, destructible_Action_2, destructible_LaterReborn,
    }
    //SceneNPC 状态 (= SceneNPCState)
    public enum SceneNPCState
    {
        /// <summary>
        /// global:: is needed because, inside this declaration, a bare SceneNPCState would find
        /// this nested enum instead of the top-level set.
        /// </summary>
        action_idle = global::SceneNPCState.IDLE, action_rest = global::SceneNPCState.REST, action_onClick = global::SceneNPCState.ONCLICK,
        action_special = global::SceneNPCState.SPECIAL, action_pause = global::SceneNPCState.PAUSE,
        action_special02 = global::SceneNPCState.SPECIAL_2, action_pause_02 = global::SceneNPCState.PAUSE_2,
    }
    public enum en_pet_type { en_pet_special = 1 }
}
