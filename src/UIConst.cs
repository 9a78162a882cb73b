// Code sets used by UI, audio, mall and guide code; values follow the constants they stand for.

/// <summary>Panel layers (showUIPanel's second argument, Config.UI*Panel) by the mask they sit under.</summary>
public class UIMask
{
    public const int Nothing = Config.UIMainPanel;
    public const int Normal = Config.UISecondPanel;
    public const int HaveMask = Config.UIThirdPanel;
    public const int DarkMask = Config.UIFourthPanel;
    public const int Transparent = Config.UIFifthPanel;
}

public class PANEL_LAYER
{
    public const int _LAYER_FIGHT_RESULT = Config.UIFifthPanel;
    public const int _LAYER_SYSTEMPANEL = Config.UIGlobalPanel;
}

public class Define
{
    public enum PANEL_SHOW_TYPE { FIGHT_END = Config.UIThirdPanel, WAIT = Config.UIGlobalPanel }
    public enum MESSAGE_BOX_TYPE { SELECT_TWO = Config.UIThirdPanel }
    public enum LEVEL_END_STATE { WIN = 1, FAIL = 2 }
    /// <summary>Message box text ids.</summary>
    public enum ERROR_NUM { DIAMOND_NOT_ENOUGH = 60 }
    public class BATTLEINFORMATION
    {
        public const int HERO_DEAD_COUNT = ScoreType.DeadTimes;
    }
}

public class GameConst
{
    /// <summary>Asset type of a panel (showUIPanel's third argument).</summary>
    public class PanelType
    {
        public const int Dialog = (int)AssetType.CommonUI;
    }
}

public class GlobalParam
{
    public enum UIPanelLayer { BUFF = Config.UIGlobalPanel }
    public enum UIPanelID { panelMessageBox = (int)AssetType.CommonUI }
    /// <summary>Message box text ids.</summary>
    public enum noticeStatus { JIANSHODNEIGLI = 161 }
}

/// <summary>Guide step bits of RoleAtrrMgr.newhand (bits 2-6 are used by number).</summary>
public enum NewHand
{
    SENSASION_STAR_B = 7,
    SENSASION_STAR_C = 8,
    CHECK_POWERLIMIT = 9,
    CHECK_POWERLIMIT_B = 10,
}

/// <summary>Eden NPC ids (as panelSceneEden's own).</summary>
public enum NPCID
{
    MoFang = 30,
    GetMoney = 32,
}

public enum AudioPlayType
{
    BACK_GROUND = 1,
    SHORT = 2,
    VOIC = 3,
}

public enum SysSound
{
    SystemSound_ClickButton,
}

public class GameDefine_ex
{
    public enum ACTIVITY_STATE { ACTIVITY_STATE_OPEN = 1 }
    public enum LOTTERY_ITEM_TYPES { LOTTERY_ITEM_TYPES_GOLD = LotteryType.Gold_Once, LOTTERY_ITEM_TYPES_DIAMOND = LotteryType.Diamond_Once }
}

public enum LimitedActivityType
{
    TIME_LIMIT_MALL = ActivityType.LimitTimeBuy,
}

/// <summary>Item sub types of the pet decorations (ItemProtoType_Small).</summary>
public enum Item_Sub_Type
{
    Hero_decorate_pets_01 = ItemProtoType_Small.MolingFight,
    Hero_decorate_pets_02 = ItemProtoType_Small.molingFind,
    Hero_decorate_pets_03 = ItemProtoType_Small.MolingSupport,
}
