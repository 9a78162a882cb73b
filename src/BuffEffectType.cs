/// <summary>
/// BuffEffectType
/// </summary>
public class BuffEffectType
{
    //逐步时间内,增加自己单位最大血量的x%血量
    public const int StepTimeRecoveryHPPercent = 1;

    //逐步时间内,增加自己单位最大魔法的x%MP
    public const int StepTimeRecoveryMPPercent = 2;

    //逐步时间内,增加x点HP
    public const int StepTimeRecoveryHPPoint = 3;

    //逐步时间内,增加x点MP
    public const int StepTimeRecoveryMPPoint = 4;

    //逐步时间内,减少自己单位最大血量的x%血量
    public const int StepTimeLostHPPercent = 5;

    //逐步时间内,减少自己单位最大魔法的x%MP
    public const int StepTimeLostMPPercent = 6;

    //逐步时间内,减少x点HP
    public const int StepTimeLostHPPoint = 7;

    //逐步时间内,减少x点MP
    public const int StepTimeLostMPPoint = 8;

    //攻击力 百分比提升x
    public const int AttrAttackUpPercent = 9;

    //防御力 百分比提升x
    public const int AttrDefenceUpPercent = 10;

    //最大血量 百分比提升x
    public const int AttrMaxHPUpPercent = 11;

    //暴击率 百分比提升x
    public const int AttrCritPercentUpPercent = 12;

    //暴击伤害 百分比提升x
    public const int AttrCritTimesUpPercent = 13;

    //增伤 百分比提升x
    public const int AttrDamageAddUpPercent = 14;

    //减伤 百分比提升x
    public const int AttrHurtReduceUpPercent = 15;

    //攻击力 固定值提升x
    public const int AttrAttackUpPoint = 16;

    //防御力 固定值提升x
    public const int AttrDefenceUpPoint = 17;

    //最大血量 固定值提升x
    public const int AttrMaxHpUpPoint = 18;

    //攻击力 百分比减少x
    public const int AttrAttackDownPercent = 19;

    //防御力 百分比减少x
    public const int AttrDefenceDownPercent = 20;

    //最大血量 百分比减少x
    public const int AttrMaxHPDownPercent = 21;

    //暴击率 百分比减少x
    public const int AttrCritPercentDownPercent = 22;

    //暴击伤害 百分比减少x
    public const int AttrCritTimesDownPercent = 23;

    //增伤 百分比减少x
    public const int AttrDamageAddDownPercent = 24;

    //减伤 百分比减少x
    public const int AttrHurtReduceDownPercent = 25;

    //攻击力 固定值减少x
    public const int AttrAttackDownPoint = 26;

    //防御力 固定值减少x
    public const int AttrDefenceDownPoint = 27;

    //最大血量 固定值减少x
    public const int AttrMaxHpDownPoint = 28;

    //移动速度 百分比提升x
    public const int MoveSpeedUpPercent = 29;

    //移动速度 百分比减少x
    public const int MoveSpeedDownPercent = 30;

    //无法移动
    public const int CantMove = 31;

    //无法攻击
    public const int CantAttack = 32;

    //无法换人
    public const int CantChangeHero = 33;

    //每xx暴击
    public const int CritEveryTimes = 34;

    //每xx受到1次暴击
    public const int GetCritHurtEveryTimes = 35;

    //xx无敌，可以免疫所有伤害
    public const int Shield_Invincible = 36;

    //x次攻击不受伤害
    public const int Shield_DefenceTimesAttack = 37;

    //攻击时,增加xxMp
    public const int AttackGetMPUp = 38;

    //受击时,增加xxMp
    public const int HurtGetMPUp = 39;

    //免疫BuffType
    public const int Immune_BuffType = 40;

    //免疫Buff
    public const int Immune_BuffTypeDetail = 41;

    //攻击时,回复造成伤害的XX%的HP  0-120
    public const int AttackRecoveryHP = 42;

    //攻击时,给目标一个AOE类型的攻击
    public const int AttackAOEEffect = 43;

    //受击时,HurtBounceBack
    public const int HurtBounceBack = 44;

    //直到受伤害前，NoHurtAni_Invincible
    public const int NoHurtAni_Invincible = 45;

    //特殊技伤害提升百分比(不是必杀技)
    public const int SpecialSkillHurtUpPercent = 46;

    //连击技伤害提升百分比(挡住技能带来的伤害)
    public const int CatchAttackHurtUpPercent = 47;

    //技能普通伤害上升百分比
    public const int ComboHurtUpPercent = 49;

    //技能基础伤害提升百分比
    public const int SkillBaseDamageUpPercent = 51;

    //技能无敌，不着任何技能攻击影响
    public const int Skill_Cant_Break_Invincible = 52;

    //技能基础伤害提升百分比
    public const int SkillActionBaseDamageUpPercent = 53;

    //技能Action无敌，不着任何技能攻击影响
    public const int SkillAction_Cant_Break_Invincible = 54;

    //技能击中敌人对自己回复HP XX点固定血量
    public const int RecoveryHPPoint = 56;

    //技能击中敌人对自己回复MP XX点固定魔法
    public const int RecoveryMPPoint = 57;

    //技能击中敌人对自己回复HP XX%HP百分比血量
    public const int RecoveryHPPercent = 58;

    //技能击中敌人对自己回复MP XX%MP百分比魔法
    public const int RecoveryMPPercent = 59;

    //连击数量超过N时 回复HP N%点HP
    public const int RecoveryHPTimes_ComboMutiKill = 60;

    //连击数量超过N时 回复MP N%点MP
    public const int RecoveryMPTimes_ComboMutiKill = 61;

    //获得BUFFGROUP组(获得后，buff依然被挂上，除非buffType不等于0，那样的话替换buffType相同的buff)，只有平台类型的BUFF(HP变化，属性变化类别)可以配成0
    public const int GetBuffGroup = 63;

    //移走buff 移走buffGroup
    public const int RemoveBuff = 64;

    //英雄进场的MP点数
    public const int GetMPPoint_LevelStart = 66;

    //立刻死亡
    public const int DeadImmediately = 67;

    //杀死怪物后，获得BuffGroup
    public const int MonsterDead_HeroGetBuff = 68;

    //复活一次
    public const int DeadHeroReborn = 69;

    /// <summary>
    /// Being const, this value and every code above it are compiled into the code that uses them,
    /// so a renumbered code only takes effect once those users are rebuilt, and any stored data
    /// holding the old number will map to a different effect. Keep each code unique and append new
    /// ones with fresh numbers rather than shifting existing ones. The list is not contiguous: 48,
    /// 50, 55, 62 and 65 have no name here. Code that walks a numeric range, or sizes an array by
    /// the highest code (70), must not assume every value in between is defined.
    /// </summary>
    public const int BreakDefenceSkill = 70;
}
