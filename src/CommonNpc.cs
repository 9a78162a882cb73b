/*
 * Collects NPC constants in an internal static class: animator state and transition names, then
 * integer hurt ids. All members are const strings or ints, so there is no state or call order.
 * Some values match names in Common, such as "ide" and "idle_catch", while others differ, such as
 * "dead" here against "death" there.
 */
using System;

/** NPC专用的常量类
 */
internal static class CommonNpc
{
    public const String ANIMATOR_BIRTH = "birth";
    public const String ANIMATOR_IDE = "ide";
    public const String ANIMATOR_DEAD = "dead";
    public const String ANIMATOR_WEAK = "weak";
    /// <summary>
    /// Attack skill values carry a two-digit suffix, so skill 7 is "Attack_skill07"; 10 to 12 need
    /// no padding.
    /// </summary>
    public const String ANIMATOR_ATTACK01 = "Attack_skill01";
    public const String ANIMATOR_ATTACK02 = "Attack_skill02";
    public const String ANIMATOR_ATTACK03 = "Attack_skill03";
    public const String ANIMATOR_ATTACK04 = "Attack_skill04";
    public const String ANIMATOR_ATTACK05 = "Attack_skill05";
    public const String ANIMATOR_ATTACK06 = "Attack_skill06";
    public const String ANIMATOR_ATTACK07 = "Attack_skill07";
    public const String ANIMATOR_ATTACK08 = "Attack_skill08";
    public const String ANIMATOR_ATTACK09 = "Attack_skill09";
    public const String ANIMATOR_ATTACK10 = "Attack_skill10";
    public const String ANIMATOR_ATTACK11 = "Attack_skill11";
    public const String ANIMATOR_ATTACK12 = "Attack_skill12";
    /// <summary>
    /// The defense value shares the "Attack_" prefix with the attack skills but has no number.
    /// </summary>
    public const String ANIMATOR_DEFENSE = "Attack_defense";
    /// <summary>
    /// Plain hurt names run hurt01 to hurt04, with fly and heavy variants placed between them.
    /// </summary>
    public const String ANIMATOR_HURT01 = "hurt01";
    public const String ANIMATOR_HURT_FLY = "hurt_fly";
    public const String ANIMATOR_HURT_HEAVY01 = "hurt_heavy01";
    public const String ANIMATOR_HURT_HEAVY02 = "hurt_heavy02";
    public const String ANIMATOR_HURT_HEAVY03 = "hurt_heavy03";
    public const String ANIMATOR_HURT02 = "hurt02";
    public const String ANIMATOR_HURT03 = "hurt03";
    public const String ANIMATOR_HURT04 = "hurt04";
    public const String ANIMATOR_HURT_CATCH_A = "hurt_catch_A";
    public const String ANIMATOR_HURT_CATCH_B = "hurt_catch_B";
    public const String ANIMATOR_HURT_CATCH_C = "hurt_catch_C";
    public const String ANIMATOR_HURT_CATCH_D = "hurt_catch_D";
    /// <summary>
    /// Each of the four groups A to D has steps 1 to 3, and each step has a back variant equal to
    /// its value plus "_back", e.g. "hurt_skill_B2_back"; that makes 24 names.
    /// </summary>
    public const String ANIMATOR_HURT_SKILL_A_1 = "hurt_skill_A1";
    public const String ANIMATOR_HURT_SKILL_A_1_Back = "hurt_skill_A1_back";
    public const String ANIMATOR_HURT_SKILL_A_2 = "hurt_skill_A2";
    public const String ANIMATOR_HURT_SKILL_A_2_Back = "hurt_skill_A2_back";
    public const String ANIMATOR_HURT_SKILL_A_3 = "hurt_skill_A3";
    public const String ANIMATOR_HURT_SKILL_A_3_Back = "hurt_skill_A3_back";

    public const String ANIMATOR_HURT_SKILL_B_1 = "hurt_skill_B1";
    public const String ANIMATOR_HURT_SKILL_B_1_Back = "hurt_skill_B1_back";
    public const String ANIMATOR_HURT_SKILL_B_2 = "hurt_skill_B2";
    public const String ANIMATOR_HURT_SKILL_B_2_Back = "hurt_skill_B2_back";
    public const String ANIMATOR_HURT_SKILL_B_3 = "hurt_skill_B3";
    public const String ANIMATOR_HURT_SKILL_B_3_Back = "hurt_skill_B3_back";

    public const String ANIMATOR_HURT_SKILL_C_1 = "hurt_skill_C1";
    public const String ANIMATOR_HURT_SKILL_C_1_Back = "hurt_skill_C1_back";
    public const String ANIMATOR_HURT_SKILL_C_2 = "hurt_skill_C2";
    public const String ANIMATOR_HURT_SKILL_C_2_Back = "hurt_skill_C2_back";
    public const String ANIMATOR_HURT_SKILL_C_3 = "hurt_skill_C3";
    public const String ANIMATOR_HURT_SKILL_C_3_Back = "hurt_skill_C3_back";

    public const String ANIMATOR_HURT_SKILL_D_1 = "hurt_skill_D1";
    public const String ANIMATOR_HURT_SKILL_D_1_Back = "hurt_skill_D1_back";
    public const String ANIMATOR_HURT_SKILL_D_2 = "hurt_skill_D2";
    public const String ANIMATOR_HURT_SKILL_D_2_Back = "hurt_skill_D2_back";
    public const String ANIMATOR_HURT_SKILL_D_3 = "hurt_skill_D3";
    public const String ANIMATOR_HURT_SKILL_D_3_Back = "hurt_skill_D3_back";

    /// <summary>
    /// The catch and transition names below mix case styles, so each value must be copied exactly.
    /// </summary>
    public const String ANIMATOR_IDLE_CATCH = "idle_catch";
    public const String ANIMATOR_ATTACK_BREAK_CATCH = "Attack_catch_break";
    public const String ANIMATOR_CATCH_SKILL_TO_IDLE = "CatchSkillToIdle";
    public const String ANIMATOR_HURT01_TO_IDLE = "hurt01_idle";
    public const String ANIMATOR_HURT02_TO_IDLE = "hurt02_idle";
    /// <summary>
    /// This value starts with a capital H, "Hurt02_SkyDown", unlike the lowercase "hurt02_idle"
    /// above it.
    /// </summary>
    public const String ANIMATOR_HURT02_TO_SKYDOWN = "Hurt02_SkyDown";
    public const String ANIMATOR_HURT_TO_WEAK = "hurt_to_weak";
    public const String ANIMATOR_RUN = "run";
    public const String ANIMATOR_FOWARDRUN = "fowardrun";
    public const String ANIMATOR_BACKRUN = "backrun";
    public const String ANIMATOR_LEFTRUN = "leftrun";
    public const String ANIMATOR_RIGHTRUN = "rightrun";
    public const String ANIMATOR_Sky = "Sky";
    public const String ANIMATOR_Sky02 = "Sky02";
    public const String ANIMATOR_SkyDown = "SkyDown";
    /// <summary>
    /// Born idle, rest and end each have variants 1 to 4 with an unpadded number, unlike the
    /// two-digit attack suffixes.
    /// </summary>
    public const String ANIMATOR_BORN_IDLE_1 = "born_idle_1";
    public const String ANIMATOR_BORN_IDLE_2 = "born_idle_2";
    public const String ANIMATOR_BORN_IDLE_3 = "born_idle_3";
    public const String ANIMATOR_BORN_IDLE_4 = "born_idle_4";
    public const String ANIMATOR_BORN_REST_1 = "born_rest_1";
    public const String ANIMATOR_BORN_REST_2 = "born_rest_2";
    public const String ANIMATOR_BORN_REST_3 = "born_rest_3";
    public const String ANIMATOR_BORN_REST_4 = "born_rest_4";
    public const String ANIMATOR_BORN_END_1 = "born_end_1";
    public const String ANIMATOR_BORN_END_2 = "born_end_2";
    public const String ANIMATOR_BORN_END_3 = "born_end_3";
    public const String ANIMATOR_BORN_END_4 = "born_end_4";

    /// <summary>
    /// Hurt ids run 1 to 10 with no gaps or repeats, but the ground variants are not contiguous:
    /// ground 1 is 1 while grounds 2 to 4 are 4 to 6, so a range check from 4 to 6 misses ground 1.
    /// </summary>
    public const int HURT_ID_GROUND_1 = 1;
    public const int HURT_ID_FLY = 2;
    public const int HURT_ID_BACK = 3;
    public const int HURT_ID_GROUND_2 = 4;
    public const int HURT_ID_GROUND_3 = 5;
    public const int HURT_ID_GROUND_4 = 6;
    /// <summary>
    /// The three catch skill ids 7 to 9 are followed by the catch attack id 10.
    /// </summary>
    public const int HURT_ID_CATCH_SKILL_1 = 7;
    public const int HURT_ID_CATCH_SKILL_2 = 8;
    public const int HURT_ID_CATCH_SKILL_3 = 9;
    public const int HURT_ID_CATCH_ATTACK = 10;
}
