/*
 * Holds plain per-NPC data used by the battle AI. DefenseData is a property bag for a dodge skill:
 * its id, cooldown and defense durations, an effect object and two timing flags. NpcLocalData
 * keeps an NPC's current HP clamped between zero and a buff-adjusted maximum. CounterAttackModel
 * pairs an id and a count array with an AI command.
 */
using UnityEngine;

/// <summary>
/// 闪避技能的基础数据
/// </summary>
public class DefenseData
{


    /// <summary>
    /// SkillId
    /// </summary>
    int skillid;

    public int SkillId
    {
        get { return skillid; }
        set { skillid = value; }
    }

    /// <summary>
    /// IsTime
    /// </summary>
    bool isTime;

    public bool IsTime
    {
        get { return isTime; }
        set { isTime = value; }
    }

    /// <summary>
    /// CdTime
    /// </summary>
    float cdTime;

    public float CdTime
    {
        get { return cdTime; }
        set { cdTime = value; }
    }

    /// <summary>
    /// DefenseTime
    /// </summary>
    float defenseTime;

    public float DefenseTime
    {
        get { return defenseTime; }
        set { defenseTime = value; }
    }

    /// <summary>
    /// EffectObj
    /// </summary>
    GameObject effectObj;

    public GameObject EffectObj
    {
        get { return effectObj; }
        set { effectObj = value; }
    }

    /// <summary>
    /// IsStartCdTime
    /// </summary>
    bool isStartCdTime;

    public bool IsStartCdTime
    {
        get { return isStartCdTime; }
        set { isStartCdTime = value; }
    }

}

/// <summary>
/// Npc数据类
/// </summary>
public class NpcLocalData
{
    /// <summary>
    /// 当前血量
    /// </summary>
    protected int _curHp;

    /// <summary>
    /// 怪物死亡缓存时间
    /// </summary>
    public float deadTime;

    /// <summary>
    /// 当前血量
    /// </summary>
    public int curHp
    {
        get
        {
            return _curHp;
        }
        set
        {
            // Clamps in two steps, first to zero and then to the current maxHP. With maxHP 150,
            // setting 200 stores 150 and setting -5 stores 0. Changing the buffs later does not
            // re-clamp a stored value; only the next assignment does.
            _curHp = value;

            if (_curHp < 0)
            {
                _curHp = 0;
            }

            if (_curHp > maxHP)
            {
                _curHp = maxHP;
            }

        }
    }

    /// <summary>
    /// 初始最大血量
    /// </summary>
    protected int _maxHP;

    public float buff_npc_hp_max;

    public float buff_npc_hp_max_percent = 1f;

    /// <summary>
    /// get , set
    /// </summary>
    public int maxHP
    {
        get
        {
            // The flat buff is truncated to int before it is added, then the sum is scaled and
            // truncated again. Base 100, flat 20.7 and percent 1.5 give (100 + 20) * 1.5 = 180,
            // and a negative result is floored at 0.
            int mhp = (int)((_maxHP + (int)buff_npc_hp_max) * buff_npc_hp_max_percent);
            if (mhp < 0)
            {
                mhp = 0;
            }
            return mhp;
        }
        set
        {
            _maxHP = value;
            if (_maxHP < 0)
            {
                _maxHP = 0;
            }
        }
    }
}

public class CounterAttackModel
{
    public int id;

    public int[] count;

    public Protonpc_aiCommand_ordinary ai;
}
