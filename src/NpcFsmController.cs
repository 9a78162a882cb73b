/*
 * Runs a zombie-style NPC as a finite state machine driven from Unity's per-frame callbacks. Start
 * calls BeginAI, which builds the machine, its cooldowns and its weighted attack groups,
 * subscribes to global game events and timed animation events, and then enters the Born state.
 * Every requested transition goes through ChangeState, whose guards block changes while the main
 * player is missing or dead, monsters are paused, the player is pouncing, or this NPC is already
 * dying. Update ticks the cooldowns before advancing the machine, and forces the Die state
 * directly once this NPC's hp reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;
public class NpcFsmController : MonoBehaviour
{
    public NPC selfController;

    public GFSM<NpcFsmController> fsm;

    /// <summary>
    /// Cooldowns keyed by state id; ChangeState refuses a state whose entry is still running, and
    /// Update ticks every entry each frame.
    /// </summary>
    public Dictionary<int, CalculateCD> cd;

    [HideInInspector]
    public bool isActive;
    [HideInInspector]
    public bool isEnterRange;
    [HideInInspector]
    public GameObject returnObj;

    [HideInInspector]
    public GameObject effObj_Die;

    public int die_type; // 0=死亡  ; 1 技能击飞
    /// <summary>
    /// Set when the death effect is removed; from then on Update returns before ticking cooldowns
    /// or the state machine.
    /// </summary>
    private bool isDie; // 是否已经死亡  死亡后无法触发死亡动画

    public NpcFightState startState = NpcFightState.NpcFightState_Idle;
    public List<AiProbabilityInfo> aiInfo = new List<AiProbabilityInfo>();
    public List<AttackGroupInfo> attackGroup = new List<AttackGroupInfo>();

    void Start()
    {
        // Any NPC placed in the scene starts its AI by itself; a repeat call to BeginAI is ignored
        // once isActive is set.
        BeginAI();
    }

    /// <summary>
    /// fsm and cd must exist before RigisterState runs, because that method registers states on fsm
    /// and adds an Attack cooldown to cd.
    /// </summary>
    public virtual void Initialize(NPC selfController)
    {
        this.selfController = selfController;
        fsm = new GFSM<NpcFsmController>(this);
        cd = new Dictionary<int, CalculateCD>();

        isActive = false;

        Singleton<EventSystemManager>.instance.RegesterEvent("OnMonsterDie", OnMonsterDie);
        Singleton<EventSystemManager>.instance.RegesterEvent("OnQteBackSuccess", OnQteBackSuccess);
        Singleton<EventSystemManager>.instance.RegesterEvent("OnPlayerReborn", OnMonsterChangeIdle);

        RigisterState();
        RigisterAniTimeEvent();

        // 增加所有攻击组
        AddAttackGroup(selfController.SelfData.selfData.attackData, 0);
        // The second argument is the index into attackData_probability, so attackData uses entry 0
        // and attackData5 uses entry 4.
        AddAttackGroup(selfController.SelfData.selfData.attackData2, 1);
        AddAttackGroup(selfController.SelfData.selfData.attackData3, 2);
        AddAttackGroup(selfController.SelfData.selfData.attackData4, 3);
        AddAttackGroup(selfController.SelfData.selfData.attackData5, 4);
    }

    void OnDestroy()
    {
        Singleton<EventSystemManager>.instance.RemoveEvent("OnMonsterDie", OnMonsterDie);
        Singleton<EventSystemManager>.instance.RemoveEvent("OnQteBackSuccess", OnQteBackSuccess);
        Singleton<EventSystemManager>.instance.RemoveEvent("OnPlayerReborn", OnMonsterChangeIdle);
    }

    /// <summary>
    /// Empty groups are skipped. A group is added once for every started block of 10 probability
    /// points. When the probability list is empty, each group defaults to 10 and gets one copy.
    /// </summary>
    private void AddAttackGroup(List<int> group, int index)
    {
        if (group.Count > 0)
        {
            // 对概率进行批量计算
            float probability = (selfController.SelfData.selfData.attackData_probability.Count > 0) ? selfController.SelfData.selfData.attackData_probability[index] : 10;
            ;
            // For example, a probability of 25 gives CeilToInt(2.5) = 3 copies, each carrying the
            // full 25. A weighted pick over attackGroup then gives that group a combined weight of
            // 75.
            int len = Mathf.CeilToInt(probability / 10);
            for (int i = 0; i < len; i++)
            {
                attackGroup.Add(new AttackGroupInfo()
                {
                    group = new List<int>(group),
                    probability = probability
                });
            }
        }
    }

    /// <summary>
    /// Trap notices reach every NPC, so only the NPC whose protoID matches enters the trap state;
    /// the animation index is passed on as the state argument.
    /// </summary>
    public void OnMonsterTrap(float callAniIndex, GameObject npc)
    {
        if (npc.GetComponent<NPC>().protoID == selfController.protoID)
        {
            ChangeState((int)NpcFightState.NpcFightState_trap, new object[] { callAniIndex });
        }
    }

    /// <summary>
    /// Timed events carry this NPC's protoID in int_args, which lets global handlers tell NPCs
    /// apart. The AnimationTimeEvent component is added when it is missing.
    /// </summary>
    void RigisterAniTimeEvent()
    {
        List<int> idleAttackList = selfController.SelfData.selfData.attackData;

        List<int> runAttackIndexList = selfController.SelfData.selfData.pounceData;

        AnimationTimeEvent ate = GetComponent<AnimationTimeEvent>();
        if (!ate)
        {
            ate = gameObject.AddComponent<AnimationTimeEvent>();
        }

        // float_args holds the attack's position in attackData, and the event fires at that
        // attack's configured attackTime in the zombie_attack state.
        for (int i = 0; i < idleAttackList.Count; i++)
        {
            ProtomonstorAttackInfo attackInfo = Singleton<ProtoManager>.instance.protomonstorAttackInfoMgr.get(idleAttackList[i]);
            ate.Regeter(new AnimationTimeEventInfo
            {
                eventName = "OnMonsterAttack",
                float_args = i,
                int_args = selfController.protoID,
                maxTime = attackInfo.attackTime,
                minTime = attackInfo.attackTime,
                stateName = "zombie_attack",
                string_args = string.Empty
            });
        }

        // Pounce attacks reuse the same event name, but float_args here indexes pounceData, so the
        // same number can mean different attacks in the two states.
        for (int i = 0; i < runAttackIndexList.Count; i++)
        {
            ProtomonstorAttackInfo attackInfo = Singleton<ProtoManager>.instance.protomonstorAttackInfoMgr.get(runAttackIndexList[i]);
            ate.Regeter(new AnimationTimeEventInfo
            {
                eventName = "OnMonsterAttack",
                float_args = i,
                int_args = selfController.protoID,
                maxTime = attackInfo.attackTime,
                minTime = attackInfo.attackTime,
                stateName = "pounce_attack",
                string_args = string.Empty
            });
        }

        // Fixed timings: the pounce ends 0.7 into pounce_attack, and OnMonsterIdle fires 0.1 into
        // both idle and zombie_walk.
        ate.Regeter(new AnimationTimeEventInfo
        {
            eventName = "OnMonsterAttackOver",
            int_args = selfController.protoID,
            maxTime = 0.7f,
            minTime = 0.7f,
            stateName = "pounce_attack"
        });

        ate.Regeter(new AnimationTimeEventInfo
        {
            eventName = "OnMonsterIdle",
            int_args = selfController.protoID,
            maxTime = 0.1f,
            minTime = 0.1f,
            stateName = "idle"
        });

        ate.Regeter(new AnimationTimeEventInfo
        {
            eventName = "OnMonsterIdle",
            int_args = selfController.protoID,
            maxTime = 0.1f,
            minTime = 0.1f,
            stateName = "zombie_walk"
        });
    }

    /// <summary>
    /// args[0] is the dying NPC and args[1] is a hidden-player flag. The event is broadcast, so
    /// only the matching protoID reacts, and only when not already dying and the flag is false.
    /// </summary>
    void OnMonsterDie(object[] args)
    {
        NPC deathObj = GFSM<NpcFsmController>.GetArgs<NPC>(args, 0);
        bool isPlayerHiden = Util.GetArgs<bool>(args, 1);
        if (fsm.CurrentState != (int)NpcFightState.NpcFightState_Die && !isPlayerHiden)
        {
            if (deathObj && deathObj.protoID == selfController.protoID)
            {
                die_type = 0;
                ChangeState((int)NpcFightState.NpcFightState_Die);
            }
        }
    }

    /// <summary>
    /// QTE反击成功后,扑击中的怪物切换到扑击中断
    /// </summary>
    /// <param name="args"></param>
    public void OnQteBackSuccess(object[] args)
    {
        // Only an active NPC that is in range and mid-pounce is interrupted. The three extra
        // arguments go to the PounceBreak state unchanged.
        if (isActive && isEnterRange && fsm != null)
        {
            if (fsm.CurrentState == (int)NpcFightState.NpcFightState_Pounce ||
                fsm.CurrentState == (int)NpcFightState.NpcFightState_PounceAttack)
            {
                ChangeState((int)NpcFightState.NpcFightState_PounceBreak, false, true, true);
            }
        }
    }

    /// <summary>
    /// The attack counters are cleared even when ChangeState rejects the Idle request.
    /// </summary>
    public void OnMonsterChangeIdle(object[] args)
    {
        if (isActive)
        {
            ChangeState((int)NpcFightState.NpcFightState_Idle);

            selfController.count = 0;
            selfController.isPlayAttack = false;
        }
    }

    public virtual void BeginAI()
    {
        if (isActive)
        {
            return;
        }

        // Initialize sets isActive back to false, so the flag must be raised after it returns;
        // otherwise ChangeState would reject the Born transition.
        Initialize(gameObject.GetComponent<NPC>());
        Singleton<UnitManager>.instance.AddNpc(selfController.protoID, selfController);

        isActive = true;
        ChangeState((int)NpcFightState.NpcFightState_Born);
    }

    /// <summary>
    /// Leaving range removes this NPC from the in-range list and sends it to Move with argument
    /// 1.0, unless it is inactive or already dead.
    /// </summary>
    public virtual void ExitRange(GameObject returnObj)
    {
        this.returnObj = returnObj;

        if (isEnterRange)
        {
            isEnterRange = false;
            if (isActive && fsm.CurrentState != (int)NpcFightState.NpcFightState_Die)
            {
                Singleton<UnitManager>.instance.AllInRangeNpc.Remove(this);
                ChangeState((int)NpcFightState.NpcFightState_Move, 1.0f);
            }
        }
    }

    /// <summary>
    /// Only the transition into range registers the NPC and sets the fight panel's flag, so
    /// repeated calls cannot add duplicates to AllInRangeNpc.
    /// </summary>
    public virtual void EnterRange(GameObject returnObj)
    {
        this.returnObj = returnObj;

        if (!isEnterRange)
        {
            isEnterRange = true;
            Singleton<panelFight>.instance.playerIsEnterRange = true;
            Singleton<UnitManager>.instance.AllInRangeNpc.Add(this);
        }
    }

    public virtual void RigisterState()
    {
        fsm.RegisterState((int)NpcFightState.NpcFightState_Move, new NpcFightState_Move());
        fsm.RegisterState((int)NpcFightState.NpcFightState_Idle, new NpcFightState_Idle());
        fsm.RegisterState((int)NpcFightState.NpcFightState_Attack, new NpcFightState_Attack());
        fsm.RegisterState((int)NpcFightState.NpcFightState_Hurt, new NpcFightState_Hurt());
        fsm.RegisterState((int)NpcFightState.NpcFightState_Die, new NpcFightState_Die());
        fsm.RegisterState((int)NpcFightState.NpcFightState_Born, new NpcFightState_Born());
        fsm.RegisterState((int)NpcFightState.NpcFightState_Pounce, new NpcFightState_Pounce());
        fsm.RegisterState((int)NpcFightState.NpcFightState_PounceAttack, new NpcFightState_PounceAttack());
        fsm.RegisterState((int)NpcFightState.NpcFightState_PounceBreak, new NpcFightState_PounceBreak());
        fsm.RegisterState((int)NpcFightState.NpcFightState_Roar, new NpcFightState_Roar());
        fsm.RegisterState((int)NpcFightState.NpcFightState_Beatback, new NpcFightState_Beatback());
        fsm.RegisterState((int)NpcFightState.NpcFightState_trap, new NpcFightState_trap());

        fsm.AddCondition((int)NpcFightState.NpcFightState_Idle, new NpcFightCondition_Born());
        fsm.AddCondition((int)NpcFightState.NpcFightState_Attack, new NpcFightCondition_Attack());
        fsm.AddCondition((int)NpcFightState.NpcFightState_Hurt, new NpcFightCondition_Hurt());
        fsm.AddCondition((int)NpcFightState.NpcFightState_Move, new NpcFightCondition_Move());
        fsm.AddCondition((int)NpcFightState.NpcFightState_Pounce, new NpcFightCondition_Die());
        fsm.AddCondition((int)NpcFightState.NpcFightState_PounceAttack, new NpcFightCondition_Die());
        fsm.AddCondition((int)NpcFightState.NpcFightState_PounceBreak, new NpcFightCondition_Die());

        // Only Attack has a cooldown here; other states can be re-entered without waiting.
        cd.Add((int)NpcFightState.NpcFightState_Attack, new CalculateCD((int)NpcFightState.NpcFightState_Attack, 0.1f, 0.1f));
    }

    /// <summary>
    /// Returns true only when the underlying machine was asked to change. The checks run in order:
    /// player present and alive, monsters not paused, NPC active, player not pouncing (only Idle is
    /// allowed then), no Attack-to-Hurt switch, NPC not dead, and cooldown clear.
    /// </summary>
    public virtual bool ChangeState(int state, params object[] args)
    {
        //防止玩家死亡后,人物和场景消失,会报异常
        if (!Singleton<UnitManager>.instance || !Singleton<UnitManager>.instance._mainPlayer)
        {
            return false;
        }
        //玩家已经死亡
        if (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp <= 0)
        {
            return false;
        }
        //进入镜头的时候不继续调动怪的动作
        if (PlayerAnimController.instance.isStopMonstors)
        {
            return false;
        }
        if (!isActive)
        {
            return false;
        }
        //人抄游的过程中,怪物的状态只能是idle寂静状态
        if (Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>().fsm.CurrentState == (int)PlayerState.PLAYERSTATE_POUNCE && state != (int)NpcFightState.NpcFightState_Idle)
        {
            return false;
        }
        // An NPC in the middle of an attack cannot be pushed into Hurt.
        if (fsm.CurrentState == (int)NpcFightState.NpcFightState_Attack && state == (int)NpcFightState.NpcFightState_Hurt)
        {
            return false;
        }
        if (fsm != null)
        {
            if (fsm.CurrentState == (int)NpcFightState.NpcFightState_Die)
            {
                return false;
            }
            if (cd.ContainsKey(state))
            {
                // The ceiling must be exactly 0, so a remaining 0.05 rounds up to 1 and blocks the
                // change.
                if (Mathf.CeilToInt(cd[state].CurrentCD) != 0)
                {
                    return false;
                }
                else
                {
                    // The cooldown restarts only when the transition goes ahead, before the state
                    // is actually entered.
                    cd[state].Reset();
                }
            }

            fsm.ChangeState(state, args);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Each frame, death is checked first, then the death effect is cleaned up, then the same
    /// global guards as ChangeState are applied before cooldowns tick and the state updates.
    /// </summary>
    void Update()
    {
        if (selfController)
        {
            if (selfController.SelfData.currentHp <= 0 && fsm.CurrentState != (int)NpcFightState.NpcFightState_Die)
            {
                // Calls the machine directly, bypassing ChangeState's guards, so death is forced
                // even when the player is dead or monsters are paused.
                fsm.ChangeState((int)NpcFightState.NpcFightState_Die);
            }
        }

        if (isDie)
        {
            return;
        }

        //判断怪物状态，死亡和埋尸特效是否要取消
        if (effObj_Die != null)
        {
            // The effect stays while drops remain. When no entry exists for this protoID, the
            // effect is kept and isDie stays false.
            if (Singleton<panelFight>.instance.dieMonstorDropItems.ContainsKey(selfController.protoID))       //有key值
            {
                if (Singleton<panelFight>.instance.dieMonstorDropItems[selfController.protoID].Count == 0)      //掉落物已清空就干掉特效
                {
                    Destroy(effObj_Die);
                    effObj_Die = null;
                    isDie = true;
                }
            }
        }

        //防止玩家死亡后,人物和场景消失,会报异常
        if (!Singleton<UnitManager>.instance || !Singleton<UnitManager>.instance._mainPlayer)
        {
            return;
        }
        //玩家已经死亡
        if (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp <= 0)
        {
            return;
        }
        //进入镜头的时候不继续调动怪的动作
        if (PlayerAnimController.instance.isStopMonstors)
        {
            return;
        }
        //玩家在抄游状态下不允许播放怪物的动作
        if (Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>().fsm.CurrentState == (int)PlayerState.PLAYERSTATE_POUNCE)
        {
            return;
        }
        //玩家已经死亡
        if (Singleton<UnitManager>.instance._mainPlayer && Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp <= 0)
        {
            selfController.PlayAnimationByTrigger("idle");
        }

        if (fsm != null)
        {
            // Cooldowns advance by the frame time before the state update, so a state can see its
            // cooldown reach zero in the same frame.
            foreach (KeyValuePair<int, CalculateCD> c in cd)
            {
                c.Value.BeginCalculateCD(Time.deltaTime);
            }
            fsm.UpdateState();
        }
    }

    /// <summary>
    /// Uses the same guards as Update, then runs the machine's FixedUpdateState hook.
    /// </summary>
    void LateUpdate()
    {
        //防止玩家死亡后,人物和场景消失,会报异常
        if (!Singleton<UnitManager>.instance || !Singleton<UnitManager>.instance._mainPlayer)
        {
            return;
        }
        //玩家已经死亡
        if (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp <= 0)
        {
            return;
        }
        //进入镜头的时候不继续调动怪的动作
        if (PlayerAnimController.instance.isStopMonstors)
        {
            return;
        }
        //玩家在抄游状态下不允许播放怪物的动作
        if (Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>().fsm.CurrentState == (int)PlayerState.PLAYERSTATE_POUNCE)
        {
            return;
        }
        if (fsm != null)
        {
            fsm.FixedUpdateState();
        }
    }

    /// <summary>
    /// Uses the same guards as Update, then runs the machine's LateUpdateState hook.
    /// </summary>
    void FixedUpdate()
    {
        //防止玩家死亡后,人物和场景消失,会报异常
        if (!Singleton<UnitManager>.instance || !Singleton<UnitManager>.instance._mainPlayer)
        {
            return;
        }
        //玩家已经死亡
        if (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp <= 0)
        {
            return;
        }
        //进入镜头的时候不继续调动怪的动作
        if (PlayerAnimController.instance.isStopMonstors)
        {
            return;
        }
        //玩家在抄游状态下不允许播放怪物的动作
        if (Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>().fsm.CurrentState == (int)PlayerState.PLAYERSTATE_POUNCE)
        {
            return;
        }
        if (fsm != null)
        {
            fsm.LateUpdateState();
        }
    }

    /// <summary>
    /// Weighted random pick by pounce_probability. With weights 10 and 30 the total is 40; a roll
    /// of 0.5 gives 20, which is not below 10, so 10 is subtracted and the remaining 10 is below
    /// 30, picking the second entry.
    /// </summary>
    public AiProbabilityInfo RandomChoose(AiProbabilityInfo[] prob)
    {
        float total = 0;

        for (int i = 0; i < prob.Length; i++)
        {
            total += prob[i].pounce_probability;
        }

        float randomPoint = Random.value * total;

        AiProbabilityInfo state = null;

        for (int i = 0; i < prob.Length; i++)
        {
            if (randomPoint < prob[i].pounce_probability)
            {
                state = prob[i];
                break;
            }
            else
            {
                randomPoint -= prob[i].pounce_probability;
            }
        }

        // Returns null when no entry is picked, for example when the array is empty.
        return state;
    }

    /// <summary>
    /// Same weighted pick as the overload above, using each attack group's probability field.
    /// </summary>
    public AttackGroupInfo RandomChoose(AttackGroupInfo[] prob)
    {
        float total = 0;

        for (int i = 0; i < prob.Length; i++)
        {
            total += prob[i].probability;
        }

        float randomPoint = Random.value * total;

        AttackGroupInfo state = null;

        for (int i = 0; i < prob.Length; i++)
        {
            if (randomPoint < prob[i].probability)
            {
                state = prob[i];
                break;
            }
            else
            {
                randomPoint -= prob[i].probability;
            }
        }

        return state;
    }
}
