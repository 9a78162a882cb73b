/*
 * Gathers fixed values used across the game in one internal static class: scene ids, names of
 * container objects, animator state, parameter and trigger names, purchase time-limit and type
 * codes, a message id and sound names. Every member is a const, so the class holds no state and
 * needs no setup or call order. Most members are strings, and nothing here checks their spelling,
 * so a changed letter silently changes the name callers pass. Several constants share one value,
 * such as ANIMATOR_ide and STATE_NAME_ide.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using Object = System.Object;

/** 存放系统的常量值
 *
 */
internal static class Common
{
   /// <summary>
   /// Each skill scene id is one above the change id in the same row of names: 10204 and 10205,
   /// 10401 and 10402, 10407 and 10408.
   /// </summary>
   public const int SCENEID_CHANGE_HEROA2 = 10204;
   public const int SCENEID_CHANGE_HEROA3 = 10401;
   public const int SCENEID_CHANGE_HEROA4 = 10407;
    public const int SCENEID_SKILL_HEROA2 = 10205;
    public const int SCENEID_SKILL_HEROA3 = 10402;
    public const int SCENEID_SKILL_HEROA4 = 10408;
    /// <summary>
    /// These values are object names containing spaces, not copies of the constant names; the
    /// version manager constant holds "Version Container".
    /// </summary>
    public const String FIXED_VERSIONMANAGER_OBJNAME = "Version Container";  
    public const String FIXED_LUAMANAGER_OBJNAME = "LuaManager";  
    public const String FIXED_MANAGERCONTAINER_OBJNAME =  "Manager Container";
    public const String FIXED_MESSAGEMANAGER_OBJNAME = "Message Container";  
    public const String FIXED_NETWORKMANAGER_OBJNAME = "Network Container";  
    public const String FIXED_SYSTEM_DATA_OBJNAME = "System Data";
    public const String FIXED_EASYTOUCH_OBJNAME = "__EasyTouch";
    
    /// <summary>
    /// ANIMATOR_ide and STATE_NAME_ide both hold "ide", so they are interchangeable wherever that
    /// string is expected.
    /// </summary>
    public const String ANIMATOR_ide = "ide";
    public const String ANIM_TRIGGER_ideAction1 = "IdeAciton1_Trigger";
    public const String ANIM_TRIGGER_ideAction2 = "IdeAction2_Trigger";
    public const String ANIM_TRIGGER_ideAction3 = "IdeAction3_Trigger";
    public const String ANIMATOR_sleepdown = "sleepdown";
    /// <summary>
    /// The three action numbers are 1 to 3 while the count is 4, one above the highest action
    /// number.
    /// </summary>
    public const int ANIMATOR_IDE_ACTION1 = 1;
    public const int ANIMATOR_IDE_ACTION2 = 2;
    public const int ANIMATOR_IDE_ACTION3 = 3;
    public const int ANIMATOR_IDE_COUNT = 4;
    public const String STATE_NAME_ide = "ide";
    public const String ANIMATOR_UpCarrier = "UpCarrier";
    public const String ANIMATOR_DownCarrier = "DownCarrier";
    /// <summary>
    /// ANIM_TRIGGER_fall holds the same "fall" value as STATE_NAME_fall further down.
    /// </summary>
    public const String ANIM_TRIGGER_fall = "fall";
    public const String ANIM_TRIGGER_FallDown = "FallDown";
    public const String ANIMATOR_PressGround = "PressGround";

    public const String ANIMATOR_Climb = "Climb";
    public const String ANIMATOR_ClimbX = "ClimbX";
    public const String ANIMATOR_ClimbY = "ClimbY";
    public const String ANIMATOR_ClimbStart = "ClimbStart";
    /// <summary>
    /// The two _Value constants hold strings unlike their names: the start value is
    /// "ClimbDownValue" and the finish value is "ClimbUpValue".
    /// </summary>
    public const String ANIMATOR_ClimbStart_Value = "ClimbDownValue";
    public const String ANIMATOR_ClimbFinish = "ClimbFinish";
    public const String ANIMATOR_ClimbFinish_Value ="ClimbUpValue";
    public const String ANIMATOR_run = "run";
    public const String ANIMATOR_ice_stop = "ice_stop";
    public const String ANIMATOR_normal_stop = "normal_stop";
    public const String ANIMATOR_SandGround_stop = "SandGround_stop";

    /// <summary>
    /// ANIMATOR_PushBox and ANIMATOR_pushBox differ only in the case of one letter, "PushBox"
    /// against "pushBox", so a case-sensitive comparison treats them as two names.
    /// </summary>
    public const String ANIMATOR_PushBox = "PushBox";
    public const String ANIMATOR_SandGround = "SandGround";
    public const String ANIMATOR_Special = "Special";
    public const String ANIMATOR_pushBox = "pushBox";

    public const String STATE_NAME_fall = "fall";
    public const String ANIMATOR_Nor_Hurt_01 = "Nor_Hurt_01";
    public const String ANIMATOR_Nor_Hurt_02 = "Nor_Hurt_02";
    public const String ANIMATOR_Nor_Hurt_03 = "Nor_Hurt_03";
    public const String ANIMATOR_Fight_Hurt_1 = "Fight_Hurt_1";
    public const String ANIMATOR_Fight_Hurt_2 = "Fight_Hurt_2";
    public const String ANIMATOR_Fight_Hurt_3 = "Fight_Hurt_3";
    public const String ANIMATOR_Fight_Hurt_4 = "Fight_Hurt_4";
    public const String ANIMATOR_death = "death";
    public const String ANIMATOR_death02 = "death02";

    /// <summary>
    /// Each attack set has six combos, numbered 1 to 6 in both the constant name and the value.
    /// </summary>
    public const String ANIMATOR_Attack1_Combo1 = "Attack1_Combo1";
    public const String ANIMATOR_Attack1_Combo2 = "Attack1_Combo2";
    public const String ANIMATOR_Attack1_Combo3 = "Attack1_Combo3";
    public const String ANIMATOR_Attack1_Combo4 = "Attack1_Combo4";
    public const String ANIMATOR_Attack1_Combo5 = "Attack1_Combo5";
    public const String ANIMATOR_Attack1_Combo6 = "Attack1_Combo6";
    public const String ANIMATOR_Trigger_Attack1_C6toC1 = "Attack1_C6ToC1";

    public const String ANIMATOR_Attack2_Combo1 = "Attack2_Combo1";
    public const String ANIMATOR_Attack2_Combo2 = "Attack2_Combo2";
    public const String ANIMATOR_Attack2_Combo3 = "Attack2_Combo3";
    public const String ANIMATOR_Attack2_Combo4 = "Attack2_Combo4";
    public const String ANIMATOR_Attack2_Combo5 = "Attack2_Combo5";
    public const String ANIMATOR_Attack2_Combo6 = "Attack2_Combo6";

    public const String ANIMATOR_Thump="Thump";
    public const String ANIMATOR_Thump_Skill="Thump_Skill";
    public const String ANIMATOR_Thump_Combo_Trigger = "ComboToThump";

    public const String ANIMATOR_Skill_1 = "Skill_1";
    public const String ANIMATOR_Skill_2 = "Skill_2";
    public const String ANIMATOR_Skill_3 = "Skill_3";

    public const String ANIMATOR_Sky_Skill_Up = "Sky_Skill_Up";
    public const String ANIMATOR_Sky_Skill_Down = "Sky_Skill_Down";
    public const String ANIMATOR_Sky_Skill_Rush = "Sky_Skill_Rush";
    public const String ANIMATOR_Sky_Down = "Sky_Down";
    /// <summary>
    /// The sky combo back values reuse the Attack2 prefix, adding "_back" to each Attack2_Combo
    /// value from above, e.g. "Attack2_Combo3_back".
    /// </summary>
    public const String ANIMATOR_Sky_Combo1_back = "Attack2_Combo1_back";
    public const String ANIMATOR_Sky_Combo2_back = "Attack2_Combo2_back";
    public const String ANIMATOR_Sky_Combo3_back = "Attack2_Combo3_back";
    public const String ANIMATOR_Sky_Combo4_back = "Attack2_Combo4_back";
    public const String ANIMATOR_Sky_Combo5_back = "Attack2_Combo5_back";
    public const String ANIMATOR_Sky_Combo6_back = "Attack2_Combo6_back";
    public const String ANIMATOR_Trigger_SkyRushToCombo = "Sky_RushToCombo";

    public const String ANIMATOR_SKILL_CATCH_1 = "skill_catch_1";
    public const String ANIMATOR_SKILL_CATCH_2 = "skill_catch_2";
    public const String ANIMATOR_SKILL_CATCH_3 = "skill_catch_3";
    public const String ANIMATOR_HURT_CATCH_BROKEN = "hurt_catch_broken";
    public const String ANIMATOR_ATTACK_CATCH = "attack_catch";
    /// <summary>
    /// This holds "idle_catch", the same string as CommonNpc.ANIMATOR_IDLE_CATCH.
    /// </summary>
    public const String ANIMATOR_CATCH_IDLE = "idle_catch";
    public const String ANIMATOR_CATCH_THUMP = "Thump_Catch";
    public const String ANIMATOR_CHANGE_IN = "Skill_ChangeIn";
    public const String ANIMATOR_CHANGE_OUT = "ChangeOut";
    public const String ANIMATOR_SPECIAL_ATTACK = "SpecialSkill";
    public const String ANIMATOR_SPECIAL_ATTACK2 = "SpecialSkill_2";
    public const String ANIMATOR_SPECIAL_ATTACK3 = "SpecialSkill_3";
    
    /// <summary>
    /// Every value in this group begins with its set's prefix, "inHouse_" or "mainSceneAction_",
    /// which the constant names shorten.
    /// </summary>
    public const String ANIMATOR_InHouse_Ide = "inHouse_ide";
    public const String ANIMATOR_InHouse_rest01 = "inHouse_rest01";
    public const String ANIMATOR_InHouse_rest02 = "inHouse_rest02";
    public const String ANIMATOR_InHouse_change01 = "inHouse_change01";
    public const String ANIMATOR_InHouse_change02 = "inHouse_change02";
    public const String ANIMATOR_InHouse_change_ide = "inHouse_ide_change";
    public const String ANIMATOR_FittingRoom_Ide = "UNIQLO_ide";
    public const String ANIMATOR_FittingRoom_show = "UNIQLO_show";
    public const String ANIMATOR_MainScene_Ide = "mainSceneAction_ide";
    public const String ANIMATOR_MainScene_rest01 = "mainSceneAction_rest01";
    public const String ANIMATOR_MainScene_rest02 = "mainSceneAction_rest02";
    public const String ANIMATOR_MainScene_show01 = "mainSceneAction_show01";
    public const String ANIMATOR_MainScene_show02 = "mainSceneAction_show02";

    /// <summary>
    /// The first exhibit value has no number while the rest run from "exhibit02" to "exhibit08",
    /// giving eight in all.
    /// </summary>
    public const String ANIMATOR_EXHIBIT = "exhibit";
    public const String ANIMATOR_EXHIBIT2 = "exhibit02";
    public const String ANIMATOR_EXHIBIT3 = "exhibit03";
    public const String ANIMATOR_EXHIBIT4 = "exhibit04";
    public const String ANIMATOR_EXHIBIT5 = "exhibit05";
    public const String ANIMATOR_EXHIBIT6 = "exhibit06";
    public const String ANIMATOR_EXHIBIT7 = "exhibit07";
    public const String ANIMATOR_EXHIBIT8 = "exhibit08";

    /// <summary>
    /// Time-limit codes step by 1000 from 1000 to 4000 and type codes run 1 to 4, so no value
    /// appears in both sets.
    /// </summary>
    public const int CHARGE_LIMITTIME_DAY = 1000;
    public const int CHARGE_LIMITTIME_WEEK = 2000;
    public const int CHARGE_LIMITIME_MON = 3000;
    public const int CHARGE_LIMITIME_FOREVER = 4000;
    public const int CHARGE_TYPE1 = 1;
    public const int CHARGE_TYPE2 = 2;
    public const int CHARGE_TYPE3 = 3;
    public const int CHARGE_TYPE4 = 4;

    public const int BUY_SUCCEED_MSGID = 100310;

    public const String SOUND_CLICK = "SystemSound_ClickButton";
    public const String SOUND_VICTORY = "UI_jiesuan_Exp_shengji_sd";
    public const String SOUND_FAILURE = "UI_suwu_NoFeeling";
    public const String SOUND_START = "UI_Start_sd";
}
