
/// <summary>
/// Names the player's Animator parameters and the numeric values that some of them take. The first
/// region holds the parameter keys, each constant equal to its own name, for Unit's
/// PlayAnimationByBool, ByInt and ByFloat calls and its GetAnimator getters. The second region
/// holds float codes grouped by prefix: death_type, hurt_type, pounce_type and lay_type.
/// </summary>
public class PlayerAnimationArgsInfo
{
    #region animation args key
    public const string Idle = "Idle";
    public const string walk = "walk";
    public const string attack_comb = "attack_comb";
    public const string attack_comb_count = "attack_comb_count";
    public const string isFightState = "isFightState";

    public const string hurt = "hurt";
    public const string hurt_hype = "hurt_hype";
    public const string death = "death";
    public const string catch_idle = "catch_idle";
    public const string hurt_catch = "hurt_catch";
    public const string catch_break = "catch_break";
    /// <summary>
    /// Each string must match the Animator parameter exactly, so spellings such as collcet and bron
    /// have to be changed in both places together.
    /// </summary>
    public const string collcet = "collcet";
    public const string hp = "hp";
    public const string bron = "bron";
    public const string weak = "weak";
    public const string flick = "flick";
    public const string pickupphone = "pickupphone";
    public const string putdownphone = "putdownphone";
    public const string use_medicine = "use_medicine";
    public const string born_idle = "born_idle";
    public const string crouch = "crouch";
    public const string crouch_break = "crouch_break";
    public const string beatback = "beatback";
    
    public const string forward = "forward";
    public const string back = "back";
    public const string lay_down = "lay_down";
    public const string lay_up = "lay_up";
    public const string lay_idle = "lay_idle";
    public const string pounce_type = "pounce_type";
    public const string shin_down = "shin_down";
    public const string shin_up = "shin_up";
    public const string dream_up = "dream_up";
    public const string dream_down = "dream_down";
    public const string death_type = "death_type";
    
    
    public const string bed_lay_down = "bed_lay_down";
    public const string bed_lay_up = "bed_lay_up";
    public const string lay_type = "lay_type";
    public const string reborn = "reborn";
    //挣扎（玩家给人救醒时播的）
    public const string zhengzha = "zhengzha";
    public const string death_2 = "death_2";
    public const string dinner_struggle = "dinner_struggle";
    #endregion

    #region animation args value
    /// <summary>
    /// The codes are floats so they can be passed to PlayAnimationByFloat; death_type has no code
    /// 6, since onChair is 5 and onDinner_Chair is 7.
    /// </summary>
    public const float death_type_normal = 0f;
    public const float death_type_crazy = 1f;
    public const float death_type_pounce = 2f;
    public const float death_type_gear = 3f;
    public const float death_type_onBedByPounce = 4f;
    public const float death_type_onChair = 5f;
    public const float death_type_onDinner_Chair = 7f;

    /// <summary>
    /// Each group starts again from 0, so a code only has meaning together with its parameter key.
    /// </summary>
    public const float hurt_type_spine = 0f;
    public const float hurt_type_poison = 1f;
    public const float hurt_type_strike = 2f;

    public const float pounce_type_normal = 0f;
    public const float pounce_type_02 = 1f;
    public const float pounce_type_lamia = 2f;

    /// <summary>
    /// lay_type selects between bed, soft and desk; bed_lay_down and bed_lay_up are separate keys.
    /// </summary>
    public const float lay_type_bed = 0f;
    public const float lay_type_soft = 1f;
    public const float lay_type_desk = 2f;
    #endregion
}
