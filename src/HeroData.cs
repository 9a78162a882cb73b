/*
 * Holds one hero's stats, filled from server kv pairs by SetKeyValue, plus fight-time values such
 * as current HP and anger, and a set of buff modifiers. ResetBuffAttr undoes the buff fields one
 * effect type at a time, and ResetAllBuffAttr undoes them all at once. Proto data and worn
 * equipment are not stored; each read looks them up again in ProtoManager and ItemManager. The
 * refreshUI methods raise the HeroAttrMgr events and, when this hero belongs to the fight panel's
 * main player, update that panel's sliders.
 */
using System.Collections.Generic;
using msg_class;

/// <summary>
/// One hero's attributes (from the hero kv keys), fight values and buff modifiers.
/// </summary>
public class HeroData
{
    public ulong id;
    public int protoid;
    public int level;
    public int exp;
    public int upexp;
    public int hpmax;
    public int attack;
    public int attack_high;
    public int attack_type;
    public int defence;
    public int critical_damage;
    public int critical_rate;
    public int damage_add;
    public int damage_reduce;
    public int attack_anger_add;
    public int beattack_anger_add;
    public int move_speed;
    public int genius;
    public int geniusLv;
    public int lian_zhao;
    public int extraScore;
    public int clothesID;
    /// <summary>
    /// Starts as an empty array rather than null.
    /// </summary>
    public int[] molingSkillID = new int[0];
    public int ComboMaxAttackTimes;
    public int ComboCatchMaxAttackTimes;
    public Dictionary<int, SkillData> SkillData = new Dictionary<int, SkillData>();
    public List<stone> StoneList = new List<stone>();

    /// <summary>The items this hero wears.</summary>
    public List<itemdata> ListHeroEquipment
    {
        // Scans the whole bag on each read and returns a new list each time.
        get { return Singleton<ItemManager>.instance.List_AllItemsData.FindAll(d => d.heroid == id); }
    }

    public int curHp;
    public int curAnger;
    public int curAngerMax = 100;
    /// <summary>
    /// Anger thresholds are thirds of curAngerMax using integer division; at the default of 100,
    /// angerMin is 33, angerMid 66 and angerMax 100.
    /// </summary>
    public int angerMin { get { return curAngerMax / 3; } }
    public int angerMid { get { return curAngerMax * 2 / 3; } }
    public int angerMax { get { return curAngerMax; } }
    public bool bAsthenia;
    public bool bSpikesAsthenia;

    public Protohero_create ProtoHeroCreateData
    {
        // Looked up by protoid on each access; null until a proto id is set, or when the table has
        // no entry for it.
        get { return Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.get(protoid); }
    }

    public void SetKeyValue(kv k)
    {
        // Keys not listed leave the hero unchanged. Level and genius values are read from the
        // short field and the rest from the int field, so each key's value must arrive in the
        // matching field.
        switch (k.key)
        {
            case MSG_KEY_VALUE.KEY_LEVEL: level = k._value_short; break;
            case MSG_KEY_VALUE.KEY_GENIUS_ID: genius = k._value_short; break;
            case MSG_KEY_VALUE.KEY_GENIUS_LEVEL: geniusLv = k._value_short; break;
            case MSG_KEY_VALUE.KEY_EXP: exp = k._value_int; break;
            case MSG_KEY_VALUE.KEY_UP_EXP: upexp = k._value_int; break;
            case MSG_KEY_VALUE.KEY_HERO_PROTOID: protoid = k._value_int; break;
            case MSG_KEY_VALUE.KEY_HPMAX: hpmax = k._value_int; break;
            case MSG_KEY_VALUE.KEY_ATTACK: attack = k._value_int; break;
            case MSG_KEY_VALUE.KEY_ATTACK_HIGH: attack_high = k._value_int; break;
            case MSG_KEY_VALUE.KEY_DEFENCE: defence = k._value_int; break;
            case MSG_KEY_VALUE.KEY_CRITICAL_DAMAGE: critical_damage = k._value_int; break;
            case MSG_KEY_VALUE.KEY_CRITICAL_RATE: critical_rate = k._value_int; break;
            case MSG_KEY_VALUE.KEY_DAMAGE_ADD: damage_add = k._value_int; break;
            case MSG_KEY_VALUE.KEY_DAMAGE_REDUCE: damage_reduce = k._value_int; break;
            case MSG_KEY_VALUE.KEY_ATTACK_TYPE: attack_type = k._value_int; break;
            case MSG_KEY_VALUE.KEY_ATTACK_ANGER_ADD: attack_anger_add = k._value_int; break;
            case MSG_KEY_VALUE.KEY_BEATTACK_ANGER_ADD: beattack_anger_add = k._value_int; break;
            case MSG_KEY_VALUE.KEY_MOVE_SPEED: move_speed = k._value_int; break;
            case MSG_KEY_VALUE.KEY_LIANZHAO: lian_zhao = k._value_int; break;
            case MSG_KEY_VALUE.KEY_EXTRA_SCORE: extraScore = k._value_int; break;
        }
    }

    #region buff
    /// <summary>
    /// Skill and skill-action ids tested and removed by the CheckData and DeleteData methods below;
    /// ResetAllBuffAttr clears both lists.
    /// </summary>
    public List<int> buff_SkillID_NoHurtAni_List = new List<int>();
    public List<int> buff_SkillActionID_NoHurtAni_List = new List<int>();
    public Dictionary<int, float> dict_buff_skill_base_damage_up = new Dictionary<int, float>();
    public Dictionary<int, float> dict_buff_skillAction_base_damage_up = new Dictionary<int, float>();
    public float buff_HurtBounceBack_Value;
    public bool buff_NoHurtAni;
    public int buff_Shield_DefenceTimesAttack;
    public bool buff_CantAttack;
    public bool buff_CantMove;
    public bool buff_CritEveryTime;
    public bool buff_GetCritEveryTime;
    public int buff_GetCritEveryTime_TargetValue;
    public float buff_damage_up_percent_specialSkill;
    public float buff_damage_up_percent_catchSkill;
    public float buff_damage_up_percent_combo;
    /// <summary>
    /// Multiplying modifiers start at 1, the neutral value, while additive ones start at 0;
    /// ResetBuffAttr restores these same starting values.
    /// </summary>
    public float buff_player_attack_percent = 1;
    public float buff_player_attack;
    public float buff_player_hurt_add_percent;
    public float buff_player_hurt_minus_percent;
    public float buff_player_crit_percent;
    public float buff_player_crit_damage_percent;
    public float buff_player_defence_percent = 1;
    public float buff_player_defence;
    public float buff_player_hp_max_percent = 1;
    public float buff_player_hp_max;
    public float buff_player_getHurt_minus_percent;
    public float buff_player_getHurt_add_percent;
    public float buff_player_moveSpeed_percent = 1;

    public bool CheckData_buff_SkillID_NoHurtAni_List(int id) { return buff_SkillID_NoHurtAni_List.Contains(id); }
    public bool CheckData_buff_SkillActionID_NoHurtAni_List(int id) { return buff_SkillActionID_NoHurtAni_List.Contains(id); }
    public void DeleteData_buff_SkillID_NoHurtAni_List(int id) { buff_SkillID_NoHurtAni_List.Remove(id); }
    public void DeleteData_buff_SkillActionID_NoHurtAni_List(int id) { buff_SkillActionID_NoHurtAni_List.Remove(id); }

    /// <summary>Undoes the buff effect of the given type (ids as in BuffData).</summary>
    public void ResetBuffAttr(int buffEffectType)
    {
        switch (buffEffectType)
        {
            // Paired effect ids share one field: both 9 and 19 set the attack multiplier back to
            // 1, so undoing either clears whatever the other set. Ids with no case, such as 31 to
            // 35, 38 to 43 and 48, change nothing.
            case 9: case 19: buff_player_attack_percent = 1; break;
            case 16: case 26: buff_player_attack = 0; break;
            case 14: buff_player_hurt_add_percent = 0; break;
            case 24: buff_player_hurt_minus_percent = 0; break;
            case 12: case 22: buff_player_crit_percent = 0; break;
            case 13: case 23: buff_player_crit_damage_percent = 0; break;
            case 10: case 20: buff_player_defence_percent = 1; break;
            case 17: case 27: buff_player_defence = 0; break;
            case 11: case 21: buff_player_hp_max_percent = 1; break;
            case 18: case 28: buff_player_hp_max = 0; break;
            case 15: buff_player_getHurt_minus_percent = 0; break;
            case 25: buff_player_getHurt_add_percent = 0; break;
            case 29: case 30: buff_player_moveSpeed_percent = 1; break;
            case 36: case 37: buff_Shield_DefenceTimesAttack = 0; break;
            case 44: buff_HurtBounceBack_Value = 0; break;
            case 45: buff_NoHurtAni = false; break;
            case 46: buff_damage_up_percent_specialSkill = 0; break;
            case 47: buff_damage_up_percent_catchSkill = 0; break;
            case 49: buff_damage_up_percent_combo = 0; break;
        }
    }

    public void ResetAllBuffAttr()
    {
        // Visits every id from 9 to 49, so each case above runs once. The flags and collections
        // below have no case there, so they are reset separately.
        for (int i = 9; i <= 49; i++) ResetBuffAttr(i);
        buff_CantAttack = buff_CantMove = buff_CritEveryTime = buff_GetCritEveryTime = false;
        buff_GetCritEveryTime_TargetValue = 0;
        buff_SkillID_NoHurtAni_List.Clear();
        buff_SkillActionID_NoHurtAni_List.Clear();
        dict_buff_skill_base_damage_up.Clear();
        dict_buff_skillAction_base_damage_up.Clear();
    }
    #endregion

    bool isMainHero
    {
        // True only while panelFight exists and the unit manager's main player holds this very
        // instance, compared by reference.
        get { return Singleton<panelFight>.instance != null && ioo.unitManager != null && ioo.unitManager.mainPlayer != null && ioo.unitManager.mainPlayer.heroData == this; }
    }

    public void refreshUI_UpdateHP()
    {
        if (HeroAttrMgr.OnHeroHPChange != null) HeroAttrMgr.OnHeroHPChange(this);
        // The slider gets the HP fraction; for example, 300 of 1200 gives 0.25.
        if (isMainHero) Singleton<panelFight>.instance.RefreshHeroHpSlider(curHp / (float)hpmax);
    }

    public void refreshUI_UpdateMP()
    {
        if (HeroAttrMgr.OnHeroMPChange != null) HeroAttrMgr.OnHeroMPChange(this);
        // Event listeners are told first, then the main hero's anger slider is redrawn.
        if (isMainHero) Singleton<panelFight>.instance.RefreshHeroAngrySlider();
    }
}
