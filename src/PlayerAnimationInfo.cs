
/// <summary>
/// Holds the player's Animator trigger and state names, passed as strings to calls such as
/// Unit.PlayAnimationByTrigger and IsPlayAction. It also holds two ordered combo tables, one for
/// forward attacks and one for backward attacks.
/// </summary>
public class PlayerAnimationInfo
{
    
    
    #region trigger
    public const string idle_fight = "idle_fight";
    public const string idle_normal = "idle_normal";
    public const string catch_idle = "catch_idle";
    public const string walk = "walk";
    public const string attack_combo1 = "attack_combo1";
    public const string attack_combo2 = "attack_combo2";
    public const string attack_combo3 = "attack_combo3";
    public const string attack_combo1_back = "attack_combo1_back";
    public const string attack_combo2_back = "attack_combo2_back";
    public const string attack_combo3_back = "attack_combo3_back";
    public const string hurt = "hurt";
    public const string hurt_catch = "hurt_catch";
    public const string hurt_catch_break = "hurt_catch_break";
    public const string death = "death";
    public const string bron = "bron";
    public const string weak = "weak";
    public const string flick = "flick";
    public const string pickupphone = "pickupphone";
    public const string pickupphone_loop = "pickupphone_loop";
    public const string putdownphone = "putdownphone";
    public const string use_medicine = "use_medicine";
    public const string born_idle = "born_idle";
    public const string crouch = "crouch";
    public const string crouch_idle = "crouch_idle";
    public const string crouch_up = "crouch_up";
    public const string beatback = "beatback";
    public const string forward = "forward";
    public const string back = "back";
    public const string lay_down = "lay_down";
    public const string lay_idle = "lay_idle";
    public const string lay_up = "lay_up";
    public const string shin_down = "shin_down";
    public const string shin_up = "shin_up";
    public const string dream_up = "dream_up";
    public const string dream_idle = "dream_idle";
    public const string dream_down = "dream_down";
    /// <summary>
    /// layDown, layIdle and layUp are separate strings from lay_down, lay_idle and lay_up above;
    /// both spellings exist as distinct names.
    /// </summary>
    public const string layDown = "layDown";
    public const string layIdle = "layIdle";
    public const string layUp = "layUp";
    //挣扎（给玩家救醒时播的）
    public const string zhengzha = "zhengzha";
    public const string dinner_struggle = "dinner_struggle";
    #endregion


    #region combolist

    /// <summary>
    /// Indexed by combo step from 0, so the third hit of a chain is comboList[2]. The entries
    /// repeat the attack_combo1 to attack_combo3 constants as literals, so a rename must change
    /// both places.
    /// </summary>
    public static string[] comboList = new string[]
    {
        "attack_combo1",
        "attack_combo2",
        "attack_combo3",
    };

    /// <summary>
    /// Runs parallel to comboList, with the same length and order, so one index selects the
    /// matching backward attack.
    /// </summary>
    public static string[] comboBackList = new string[]
    {
        "attack_combo1_back",
        "attack_combo2_back",
        "attack_combo3_back",
    };

    #endregion
}
