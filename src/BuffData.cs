/*
 * Runs one buff on one hero or NPC through its life: it starts, activates on matching trigger
 * events, applies or reverts a stat, state, heal or damage effect on the chosen targets, and
 * finally queues itself for deletion. The buff manager calls BuffStart once after construction. It
 * then feeds activation and deletion events into JudgeActiveBuff and JudgeDeleteBuff. It also
 * calls CountActiveCD and CountNoHurtTime with frame time. JudgeActiveBuff calls BuffActive and
 * buffEffectFunc(true); BuffEnd calls buffEffectFunc(false). Periodic HP/MP effects and timed
 * expiry run on TimeManager counters keyed by strings built from the group and buff ids.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The two event delegates and the three Action hooks are static, so every BuffData shares one
/// subscriber list. BuffGroupID and bAddBySkill are not set by the constructor; the creator assigns
/// them before BuffStart, because they feed the timer keys and target selection.
/// </summary>
public class BuffData
{
    /// <summary>
    /// Buff对象ID
    /// </summary>
    public long TargetID;
    /// <summary>
    /// Buff对象
    /// </summary>
    public BuffTarget Target;
    /// <summary>
    /// 是否被Buff技能添加
    /// </summary>
    public bool bAddBySkill;
    /// <summary>
    /// Buff组出现的序号 唯一
    /// </summary>
    public int BuffGroupID;
    /// <summary>
    /// 协议中对应的Buff数据
    /// </summary>
    public Protobuff ProtoBuffData;
    /// <summary>
    /// 协议中对应的Buff资源数据
    /// </summary>
    public Protobuff_asset ProtoBuffAssetData;
    /// <summary>
    /// 协议中对应的Buff组数据
    /// </summary>
    public Protobuff_group ProtoBuffGroupData;

    /// <summary>
    /// Holds the last condition passed to JudgeActiveBuff. Effect 63 with effectParam2 == 1 reads
    /// its NpcCtrlData to find which NPC gets the new buff group.
    /// </summary>
    private BuffActiveCondition curBuffActiveData;
    /// <summary>
    /// 添加Buff的数据
    /// </summary>
    private BuffAddData curAddBuffData;
    /// <summary>
    /// 添加Buff返回的Buff组ID
    /// </summary>
    private int curAddBuffGroupID;
    /// <summary>
    /// Buff开始
    /// </summary>
    public static Action OnBuffStart;
    /// <summary>
    /// Buff激活
    /// </summary>
    public static Action OnBuffActive;
    /// <summary>
    /// Buff结束
    /// </summary>
    public delegate void OnBuffEnd(int buffGroupID, int buffID);
    /// <summary>
    /// Raised once per buff from BuffEnd with (BuffGroupID, buff id), after the buff has been put
    /// in the manager's deferred-delete list.
    /// </summary>
    public static OnBuffEnd BuffEndFunc;
    /// <summary>
    /// Signature of the per-second countdown sent while a timed buff runs out; leftTime is the
    /// remaining whole seconds, truncated.
    /// </summary>
    public delegate void OnBuffEnd_TimeCountDown(int buffGroupID, int buffID, int leftTime);
    /// <summary>
    /// Raised by buffEnd_StepTimeFunc on each one-second step of the expiry timer, but only while
    /// bNeedDelete is still false.
    /// </summary>
    public static OnBuffEnd_TimeCountDown BuffEnd_TimeCountDown;
    /// <summary>
    /// Buff每Step时间激活
    /// </summary>
    public static Action OnBuffStepTimeActive;

    /// <summary>
    /// Buff是否处于激活状态
    /// </summary>
    public bool bActive;
    //(group + buff id)  buff end 对应的计时器 key
    private string end_key { get { string _key = BuffGroupID.ToString() + _SEPARATOR_END + ProtoBuffGroupData.id.ToString() + _SEPARATOR_END + ProtoBuffData.id.ToString(); return _key; } }
    //(group + buff id) buff effect 对应的计时器 key
    private string effect_key { get { string _key = BuffGroupID.ToString() + _SEPARATOR_EFFECT + ProtoBuffGroupData.id.ToString() + _SEPARATOR_EFFECT + ProtoBuffData.id.ToString(); return _key; } }
    /// <summary>
    /// buff效果前显示的特效
    /// </summary>
    public List<UnityEngine.GameObject> list_durationEffect = new List<UnityEngine.GameObject>();

    /// <summary>
    /// Candidate heroes found by setBuffTarget for the group's targetType, before the targetChoose
    /// filter. Effect 68 uses this full list rather than the chosen subset.
    /// </summary>
    private List<HeroData> listTarget_Hero = new List<HeroData>();
    /// <summary>
    /// Heroes the effect really applies to. setBuffTarget replaces this list with a new instance
    /// instead of sharing the candidate list, so later changes to listTarget_Hero do not reach it.
    /// </summary>
    private List<HeroData> listTarget_Hero_Choose = new List<HeroData>();
    /// <summary>
    /// Candidate NPCs for targetType 0 and 10–19, filled in the same pass as the hero list.
    /// </summary>
    private List<NpcController> listTarget_NPC = new List<NpcController>();
    /// <summary>
    /// NPCs the effect applies to. The periodic effect tick reuses this list as it stood when the
    /// effect was switched on; it does not select targets again on each tick.
    /// </summary>
    private List<NpcController> listTarget_NPC_Choose = new List<NpcController>();

    /// <summary>
    /// The asset record is looked up by data.assetsID when the buff is built, so every later
    /// effect, hint and action lookup reads ProtoBuffAssetData rather than the table.
    /// </summary>
    public BuffData(Protobuff_group groupData, Protobuff data, long id, BuffTarget target)
    {
        this.ProtoBuffGroupData = groupData;
        this.ProtoBuffData = data;
        // The indexer throws if assetsID is not a key in the asset table, so a buff can only be
        // built from data whose asset entry exists.
        this.ProtoBuffAssetData = ioo.protoManager.ProtoBuffAssetMgrTable[data.assetsID];
        this.TargetID = id;
        this.Target = target;
    }
    /// <summary>
    /// Separators that keep the end-timer key and the effect-timer key apart for the same buff.
    /// With BuffGroupID 3, group id 100 and buff id 7, end_key is "3--BUFF_END--100--BUFF_END--7".
    /// </summary>
    public static string _SEPARATOR_END = "--BUFF_END--";
    public static string _SEPARATOR_EFFECT = "_BUFF_EFFECT_";

    /// <summary>
    /// Per-frame counter for trigger 15. It adds deltaTime in seconds and compares it with
    /// triggerParam directly, with no /1000 scaling, unlike the active CD in BuffStart. When the
    /// threshold is reached, counting stops and condition 15 is broadcast through the manager.
    /// </summary>
    public void CountNoHurtTime()
    {
        if (!bStartCount_NoHurtTime)
            return;

        timeCounter_NoHurt += UnityEngine.Time.deltaTime;
        if (timeCounter_NoHurt >= ProtoBuffData.triggerParam)
        {
            bStartCount_NoHurtTime = false;
            // Counting is turned off before the broadcast. A single silent stretch therefore fires
            // condition 15 only once, until ResetNoHurtTime arms it again.
            BuffActiveCondition data = new BuffActiveCondition(15);
            ioo.BuffManager.BuffMonitor_Active(data, true);
        }
    }

    /// <summary>
    /// Restarts the no-hurt stretch from zero. It has effect only while counting is armed, so calls
    /// before BuffStart or after the threshold was reached do nothing.
    /// </summary>
    public void RefreshNoHurtTime()
    {
        if (!bStartCount_NoHurtTime)
            return;

        timeCounter_NoHurt = 0f;
    }

    private bool bStartCount_NoHurtTime = false;
    private float timeCounter_NoHurt;
    /// <summary>
    /// Arms the no-hurt counter again after the buff group that this buff added has ended. It acts
    /// only for trigger 15 buffs that have already added a group through AddBuffGroup.
    /// </summary>
    public void ResetNoHurtTime(int endBuffGroupID, int endBuffID)
    {
        if (curAddBuffData == null || curAddBuffGroupID == 0)
            return;

        if (ProtoBuffData.triggerID != 15)
            return;

        // curAddBuffGroupID is the manager's group counter value taken right after this buff's
        // group was added. The ended buff must belong to that exact group and appear in that
        // group's idList.
        if (curAddBuffGroupID == endBuffGroupID)
        {
            Protobuff_group pb = ioo.protoManager.ProtoBuffGroupMgrTable[curAddBuffData.buffGroupID];
            // With idList {501, 502} and endBuffID 502, the loop finds a match, arms counting and
            // resets the timer. An id not in the list leaves counting off.
            foreach (int id in pb.idList)
            {
                if (id == endBuffID)
                {
                    bStartCount_NoHurtTime = true;
                    timeCounter_NoHurt = 0f;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Per-frame cooldown for periodic triggers 1–5 and 46. Once activeCD_value seconds have
    /// passed, bActive is cleared, so the next matching condition can pass the bActive guard in
    /// BuffActive again.
    /// </summary>
    public void CountActiveCD()
    {
        if (!bStartCD_Active)
            return;

        timeCounter_active_cd += UnityEngine.Time.deltaTime;
        // With triggerParam 3000, activeCD_value is 3.0. After about 3 seconds of summed deltaTime
        // the buff can re-activate.
        if (timeCounter_active_cd >= activeCD_value)
        {
            timeCounter_active_cd = 0.0f;
            bStartCD_Active = false;
            bActive = false;
        }
    }

    /// <summary>
    /// Plays an effect only on a target that is on screen here. A hero target must be the main
    /// player; an NPC target must still be in NpcEntityList. Otherwise nothing is played or
    /// recorded.
    /// </summary>
    private void showEffect(int effectID, bool bDurationEffect = false)
    {
        if (Target == BuffTarget.Hero)
        {
            if (TargetID == (long)ioo.unitManager.mainPlayer.playerEntityID)
            {
                ioo.unitManager.mainPlayer.fighter.playeSkillEffect(effectID);
                if (bDurationEffect)
                {
                    // CurEffect is read right after playeSkillEffect, so it stands for the effect
                    // just spawned. BuffEnd destroys these stored objects.
                    list_durationEffect.Add(ioo.unitManager.mainPlayer.fighter.CurEffect);
                }
            }
        }
        else if (Target == BuffTarget.NPC)
        {
            if (ioo.unitManager.NpcEntityList.ContainsKey(TargetID))
            {
                NpcController it = ioo.unitManager.NpcEntityList[TargetID] as NpcController;
                it.fighter.playeSkillEffect(effectID);
                if (bDurationEffect)
                {
                    list_durationEffect.Add(it.fighter.CurEffect);
                }
            }
        }
    }

    #region 生命周期方法

    /// <summary>
    /// Buff开始时
    /// </summary>
    public void BuffStart()
    {
        // The following order matters. Visual effects come first. Then condition 0 lets
        // start-triggered buffs activate. Then CD and no-hurt setup for the later triggers. Then
        // immediate checks for buffs that depend on an existing buff. Finally, delete condition 1
        // arms the timed expiry.
        UnityEngine.Debug.LogWarning("Buff Start ID : " + ProtoBuffData.id.ToString() + "  Num : " + BuffGroupID.ToString());

        if (OnBuffStart != null)
        {
            OnBuffStart();
        }
        if (ProtoBuffAssetData.effectGet != 0)
        {
            showEffect(ProtoBuffAssetData.effectGet);
        }

        for (int i = 0; i < ProtoBuffAssetData.effectDuration.Count; i++)
        {
            showEffect(ProtoBuffAssetData.effectDuration[i], true);
        }

        // Condition 0 only activates buffs whose triggerID is 0. For other triggers
        // JudgeActiveBuff returns without changing anything, because the id does not match.
        BuffActiveCondition condition_start = new BuffActiveCondition(0);
        JudgeActiveBuff(condition_start);

        // Trigger values are in thousandths. triggerParam 2500 becomes a 2.5-second cooldown that
        // CountActiveCD counts down after each activation.
        if (ProtoBuffData.triggerID == 1 || ProtoBuffData.triggerID == 2 || ProtoBuffData.triggerID == 3 || ProtoBuffData.triggerID == 4 || ProtoBuffData.triggerID == 5)
        {
            activeCD_value = (float)ProtoBuffData.triggerParam / 1000f;
        }
        if (ProtoBuffData.triggerID == 46)
        {
            // Trigger 46 uses triggerParam2 for the cooldown because triggerParam already holds
            // its activation chance in ten-thousandths.
            activeCD_value = (float)ProtoBuffData.triggerParam2 / 1000f;
        }

        if (ProtoBuffData.triggerID == 15)
        {
            // Arms the no-hurt counter straight away. CountNoHurtTime then measures the first
            // silent stretch from buff start.
            bStartCount_NoHurtTime = true;
        }

        // Triggers 32, 33 and 34 ask the manager with id 0; triggers 40, 41 and 42 pass TargetID.
        // If the watched buff is already present when this buff starts, it activates at once
        // instead of waiting for a later event.
        if (ProtoBuffData.triggerID == 34)
        {
            bool bHaveBuff = ioo.BuffManager.CheckActiveCondition_HaveBuff(34, ProtoBuffData.triggerParam, 0);
            if (bHaveBuff)
            {
                BuffActiveCondition newData = new BuffActiveCondition(34);
                JudgeActiveBuff(newData);
            }
        }
        else if (ProtoBuffData.triggerID == 32)
        {
            bool bHaveBuff = ioo.BuffManager.CheckActiveCondition_HaveBuff(32, ProtoBuffData.triggerParam, 0);
            if (bHaveBuff)
            {
                BuffActiveCondition newData = new BuffActiveCondition(32);
                JudgeActiveBuff(newData);
            }
        }
        else if (ProtoBuffData.triggerID == 33)
        {
            bool bHaveBuff = ioo.BuffManager.CheckActiveCondition_HaveBuff(33, ProtoBuffData.triggerParam, 0);
            if (bHaveBuff)
            {
                BuffActiveCondition newData = new BuffActiveCondition(33);
                JudgeActiveBuff(newData);
            }
        }
        else if (ProtoBuffData.triggerID == 42)
        {
            bool bHaveBuff = ioo.BuffManager.CheckActiveCondition_HaveBuff(42, ProtoBuffData.triggerParam, TargetID);
            if (bHaveBuff)
            {
                BuffActiveCondition newData = new BuffActiveCondition(42);
                JudgeActiveBuff(newData);
            }
        }
        else if (ProtoBuffData.triggerID == 40)
        {
            bool bHaveBuff = ioo.BuffManager.CheckActiveCondition_HaveBuff(40, ProtoBuffData.triggerParam, TargetID);
            if (bHaveBuff)
            {
                BuffActiveCondition newData = new BuffActiveCondition(40);
                JudgeActiveBuff(newData);
            }
        }
        else if (ProtoBuffData.triggerID == 41)
        {
            bool bHaveBuff = ioo.BuffManager.CheckActiveCondition_HaveBuff(41, ProtoBuffData.triggerParam, TargetID);
            if (bHaveBuff)
            {
                BuffActiveCondition newData = new BuffActiveCondition(41);
                JudgeActiveBuff(newData);
            }
        }

        // Condition 1 is the timed-expiry rule. JudgeDeleteBuff starts the expiry timer only if
        // disappearID lists 1; otherwise this call changes nothing.
        BuffDeleteCondition condition_delete = new BuffDeleteCondition(1);
        JudgeDeleteBuff(condition_delete);
    }

    /// <summary>
    /// 激活Buff
    /// </summary>
    public void BuffActive()
    {
        // This guard makes activation happen once per active period. Repeated matching events are
        // ignored until CountActiveCD, the reset in JudgeActiveBuff or the failure branch clears
        // bActive.
        if (bActive)
            return;

        UnityEngine.Debug.LogWarning("Buff Active ID : " + ProtoBuffData.id.ToString() + "  Num : " + BuffGroupID.ToString());
        // The flag is set before the hooks and effects run, so any activation reached again from
        // within them is rejected by the guard.
        bActive = true;
        if (OnBuffActive != null)
        {
            OnBuffActive();
        }
        if (ProtoBuffAssetData.effectTrigger != 0)
        {
            showEffect(ProtoBuffAssetData.effectTrigger);
        }

        // A hint is shown only for the main player or an NPC that still exists. Other heroes get
        // no hint.
        if (ProtoBuffAssetData.hintID != 0)
        {
            if (Target == BuffTarget.Hero)
            {
                if ((long)ioo.unitManager.mainPlayer.playerEntityID == TargetID)
                {
                    ioo.unitManager.mainPlayer.ShowBuffHint(ProtoBuffAssetData);
                }
            }
            else if (Target == BuffTarget.NPC)
            {
                if (ioo.unitManager.NpcEntityList.ContainsKey(TargetID))
                {
                    NpcController it = ioo.unitManager.NpcEntityList[TargetID] as NpcController;
                    it.ShowBuffHint(ProtoBuffAssetData);
                }
            }
        }

        // Action 1 marks an NPC as weak while active, and BuffEnd clears it with the same target
        // check. For the player, buffActionFunc changes nothing.
        if (ProtoBuffAssetData.actionID != 0)
        {
            if (Target == BuffTarget.Hero)
            {
                if ((long)ioo.unitManager.mainPlayer.playerEntityID == TargetID)
                {
                    buffActionFunc(true, null, true);
                }
            }
            else if (Target == BuffTarget.NPC)
            {
                if (ioo.unitManager.NpcEntityList.ContainsKey(TargetID))
                {
                    NpcController it = ioo.unitManager.NpcEntityList[TargetID] as NpcController;
                    buffActionFunc(false, it, true);
                }
            }
        }

        // Runs last, so the effect is applied after visuals, hint and action. It also evaluates
        // delete condition 19.
        buffActiveFunc();
    }

    /// <summary>
    /// Buff结束时
    /// </summary>
    public void BuffEnd()
    {
        // bNeedDelete makes BuffEnd run only once. StopBuffTimeCounter sets the same flag, so a
        // buff stopped that way skips the callbacks, effect clean-up and revert below.
        if (bNeedDelete)
            return;

        UnityEngine.Debug.LogWarning("Buff End ID : " + ProtoBuffData.id.ToString() + "  Num : " + BuffGroupID.ToString());
        bNeedDelete = true;
        // The buff is only queued by TargetID here; the manager removes it later. The list is
        // created when this is the target's first entry.
        if (ioo.BuffManager.DictBuffNeedDelete.ContainsKey(TargetID))
        {
            ioo.BuffManager.DictBuffNeedDelete[TargetID].Add(this);
        }
        else
        {
            List<BuffData> _list = new List<BuffData>();
            _list.Add(this);
            ioo.BuffManager.DictBuffNeedDelete.Add(TargetID, _list);
        }

        // monitor delete
        if (BuffEndFunc != null)
        {
            // Listeners get the group and buff id after queuing. ResetNoHurtTime is the kind of
            // code that uses these to re-arm a counter.
            BuffEndFunc(BuffGroupID, ProtoBuffData.id);
        }

        if (ProtoBuffAssetData.effectDisappear != 0)
        {
            showEffect(ProtoBuffAssetData.effectDisappear);
        }

        // Destroys every persistent effect added by BuffStart, then clears the list so the objects
        // are not referenced again.
        foreach (UnityEngine.GameObject it in list_durationEffect)
        {
            NGUITools.Destroy(it);
        }
        list_durationEffect.Clear();

        // Undoes the action under the same main-player or NPC-present check as BuffActive. An NPC
        // that has already left the list keeps bWeak as it was.
        if (ProtoBuffAssetData.actionID != 0)
        {
            if (Target == BuffTarget.Hero)
            {
                if ((long)ioo.unitManager.mainPlayer.playerEntityID == TargetID)
                {
                    buffActionFunc(true, null, false);
                }
            }
            else if (Target == BuffTarget.NPC)
            {
                if (ioo.unitManager.NpcEntityList.ContainsKey(TargetID))
                {
                    NpcController it = ioo.unitManager.NpcEntityList[TargetID] as NpcController;
                    buffActionFunc(false, it, false);
                }
            }
        }

        //End
        buffEndActiveFunc();
    }

    /// <summary>
    /// bState true sets the action and false removes it. Only actionID 1 on an NPC does anything,
    /// toggling bWeak; the player branch is empty.
    /// </summary>
    private void buffActionFunc(bool bPlayer, NpcController it, bool bState)
    {
        if (bPlayer)
        {

        }
        else if (it != null)
        {
            if (ProtoBuffAssetData.actionID == 1)
            {
                if (bState)
                {
                    it.bWeak = true;
                }
                else
                {
                    it.bWeak = false;
                }
            }
        }
    }

    /// <summary>
    /// 每Step时间时
    /// </summary>
    public void BuffStepTimeActive()
    {
        // Only logs and raises the shared step hook; the actual per-step HP/MP changes run in
        // buffEffect_StepTimeFunc.
        UnityEngine.Debug.LogWarning("Buff StepTimeActive ID : " + ProtoBuffData.id.ToString());
        if (OnBuffStepTimeActive != null)
        {
            OnBuffStepTimeActive();
        }
    }
    #endregion

    #region 判断逻辑
    /// <summary>
    /// 判断Buff激活条件
    /// </summary>
    public void JudgeActiveBuff(BuffActiveCondition data)
    {
        // Stored before the trigger check, so curBuffActiveData always holds the latest condition
        // sent to this buff, even one that does not match its trigger.
        curBuffActiveData = data;
        // Only a condition whose id equals this buff's triggerID is evaluated. Any other condition
        // leaves bActive and the effect as they are.
        if (ProtoBuffData.triggerID == data.ConditionID)
        {
            bool bCanActive = false;
            switch (data.ConditionID)
            {
                case 0:     //战斗开始时
                    bCanActive = true;
                    break;
                case 1:     //周期时间持续(CD)
                case 2:
                case 3:
                case 4:
                case 5:
                    bCanActive = true;
                    break;
                case 46:
                    {
                        // Chance in ten-thousandths: triggerParam 2500 gives 0.25. Random.value
                        // falls in [0,1], so about a quarter of the checks pass.
                        float a = (float)ProtoBuffData.triggerParam / 10000f;
                        if (UnityEngine.Random.value <= a)
                        {
                            bCanActive = true;
                        }
                    }
                    break;
                case 45:
                    {
                        float a = (float)ProtoBuffData.triggerParam / 10000f;
                        if (UnityEngine.Random.value <= a)
                        {
                            bCanActive = true;
                        }
                    }
                    break;
                case 6:     //获得连击时
                case 7:     //获得满杀/AoE技能杀敌时
                    // The event count must be a positive multiple of triggerParam. With
                    // triggerParam 10, a Param of 30 activates and sets the recovery multiplier to
                    // 3; a Param of 25 does not activate.
                    if ((data.Param % ProtoBuffData.triggerParam == 0) && (data.Param / ProtoBuffData.triggerParam >= 1))
                    {
                        bCanActive = true;
                        combo_muti_kill_recovery_times = data.Param / ProtoBuffData.triggerParam;
                    }
                    break;
                case 9:     //释放本系出击/CD技能时
                case 10:
                    // Matches only when the released skill's id equals triggerParam. A condition
                    // with no SkillData never activates.
                    if (data.SkillData != null)
                    {
                        if (data.SkillData.id == ProtoBuffData.triggerParam)
                        {
                            bCanActive = true;
                        }
                    }
                    break;
                case 11:    //受到主动HP回复/被动HP回复/主动代偿HP回复/被动代偿HP回复时
                case 12:
                case 13:
                case 14:
                    bCanActive = true;
                    break;
                case 15:    //在一定时间内没有遭遇攻击/AoE伤害时
                    bCanActive = true;
                    break;
                case 16:    //触碰到指定物体时（指定物体单一）
                    if (data.SceneItemCtrlData != null)
                    {
                        // A triggerParam of 0 accepts any touched scene item. Otherwise the item's
                        // protoid (case 16) or type (case 17) must match it.
                        if (ProtoBuffData.triggerParam == 0)
                        {
                            bCanActive = true;
                        }
                        else if (ProtoBuffData.triggerParam == data.SceneItemCtrlData.SceneItemInfo.protoid)
                        {
                            bCanActive = true;
                        }
                    }
                    break;
                case 17:    //触碰到指定类型物体时（指定物体类型）
                    if (data.SceneItemCtrlData != null)
                    {
                        if (ProtoBuffData.triggerParam == 0)
                        {
                            bCanActive = true;
                        }
                        else if (ProtoBuffData.triggerParam == data.SceneItemCtrlData.SceneItemInfo.type)
                        {
                            bCanActive = true;
                        }
                    }
                    break;
                case 18:    //队伍进入队形
                    // Param == FormationID
                    if (ProtoBuffData.triggerParam == data.Param)
                    {
                        bCanActive = true;
                    }
                    break;
                case 19:    //角色血量达到一定值时
                case 20:
                    // Cases 19–22 concern the hero named in the condition. For another hero the
                    // method returns at once, skipping the failure branch, so an active buff stays
                    // active. 19/21 activate when Param is at or below triggerParam; 20/22 when at
                    // or above.
                    if ((long)data.heroData.id == TargetID)
                    {
                        if (data.ConditionID == 19)
                        {
                            if (data.Param <= ProtoBuffData.triggerParam)
                            {
                                bCanActive = true;
                            }
                        }
                        else if (data.ConditionID == 20)
                        {
                            if (data.Param >= ProtoBuffData.triggerParam)
                            {
                                bCanActive = true;
                            }
                        }
                    }
                    else
                        return;
                    break;
                case 21:    //角色愤怒值达到一定值时
                case 22:
                    if ((long)data.heroData.id == TargetID)
                    {
                        if (data.ConditionID == 21)
                        {
                            if (data.Param <= ProtoBuffData.triggerParam)
                            {
                                bCanActive = true;
                            }
                        }
                        else if (data.ConditionID == 22)
                        {
                            if (data.Param >= ProtoBuffData.triggerParam)
                            {
                                bCanActive = true;
                            }
                        }
                    }
                    else
                        return;
                    break;
                case 23:    //HP达到一定值/HP低于一定值的比率
                case 24:
                    // Unlike 19–22 there is no check on which hero is meant. 24 activates when
                    // Param ≤ triggerParam and 23 when Param ≥ triggerParam.
                    if (data.ConditionID == 24)
                    {
                        if (data.Param <= ProtoBuffData.triggerParam)
                        {
                            bCanActive = true;
                        }
                    }
                    else if (data.ConditionID == 23)
                    {
                        if (data.Param >= ProtoBuffData.triggerParam)
                        {
                            bCanActive = true;
                        }
                    }
                    break;
                case 25:    //HP大于等于一定值的比率
                    bCanActive = true;
                    break;
                case 26:    //敌方玩家数量少于一定数目
                    if (ProtoBuffData.triggerParam == data.Param)
                    {
                        bCanActive = true;
                    }
                    break;
                // These conditions never set bCanActive. A matching event always goes to the
                // failure branch and reverts a buff that is active.
                case 27:
                case 28:
                case 30:
                    break;
                case 29:    //敌方玩家数量多于一定数目
                case 31:
                    break;
                case 32:    //触发伤害key buffID
                case 33:    //触发治疗key buffID
                case 34:    //战斗开始时 获得指定key buffID
                case 36:    //受到master or boss伤害key (非当buff添加者)
                case 37:    //受到master or boss治疗key (非当buff添加者)
                case 38:    //触发BOSS技能key skillID
                    bCanActive = true;
                    break;
                case 40:    //目标获得buffID by master or boss
                case 41:    //目标获得buffID by hero
                case 42:    //目标获得buffID 
                    bCanActive = true;
                    break;
                case 44:
                    // Activates only when the condition's NPC is this buff's own target NPC.
                    if (data.NpcCtrlData.npcEntityId == TargetID)
                    {
                        bCanActive = true;
                    }
                    break;
                default:
                    break;
            }

            if (bCanActive)
            {
                //激活buff
                BuffActive();
                //特效重新计时
                switch (ProtoBuffData.triggerID)
                {
                    // For these event triggers bActive is cleared right after activating, so the
                    // next event re-activates. Effects that add to fields, such as the attribute
                    // bonuses, are added again each time, with no revert in between.
                    case 6:
                    case 7:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 45:
                        bActive = false;
                        break;
                    // Periodic triggers keep bActive set and start the cooldown. CountActiveCD
                    // clears bActive when it runs out, which allows the next activation.
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 46:
                        bStartCD_Active = true;
                        break;
                }
            }
            else
            {
                // A matching condition that fails reverts an active buff's effect at once, for
                // example an HP threshold no longer met. Trigger 46 keeps its active flag after a
                // failed roll.
                if (bActive)
                    buffEndActiveFunc();
                if (ProtoBuffData.triggerID != 46)  //伤害增加 效果概率出现 这个BUFF效果只有一次判断机会
                    bActive = false;
            }
        }
    }

    /// <summary>
    /// Multiplier set by trigger 6/7, equal to the event count divided by triggerParam. Effects 60
    /// and 61 scale their recovery by it. It stays 1 until such an activation sets it.
    /// </summary>
    private int combo_muti_kill_recovery_times = 1;

    /// <summary>
    /// 判断删除条件
    /// </summary>
    public void JudgeDeleteBuff(BuffDeleteCondition data)
    {
        // Each disappearID entry is paired by index with disappearParam. The loop stops at the
        // first entry that decides deletion; an entry for id 1 only starts the timer and does not
        // stop it.
        bool bCanDelete = false;
        for (int i = 0; i < ProtoBuffData.disappearID.Count; i++)
        {
            if (ProtoBuffData.disappearID[i] == data.ConditionID)
            {
                switch (data.ConditionID)
                {
                    // Natural expiry does not delete at once. startCountTime_BuffEnd starts a
                    // timer that calls BuffEnd when the time is up, and it starts only once per
                    // buff.
                    case 1:     //一定时间后自然消失 DisappearParam
                        startCountTime_BuffEnd();    //开始计时
                        break;
                    case 2:     //与指定的BUFF ID相同时直接消失
                        // Compares the incoming buff's id with this buff's own id, so a second
                        // copy of the same buff removes this one.
                        if (data.GetBuffData != null)
                        {
                            if (data.GetBuffData.id == ProtoBuffData.id)
                            {
                                bCanDelete = true;
                            }
                        }
                        break;
                    case 3:     //当指定对象是自己（玩家）时直接消失
                        if ((long)ioo.unitManager.mainPlayer.playerEntityID == TargetID)
                        {
                            bCanDelete = true;
                        }
                        break;
                    case 4:     //当指定对象不是自己（玩家）时直接消失
                        if ((long)ioo.unitManager.mainPlayer.playerEntityID != TargetID)
                        {
                            bCanDelete = true;
                        }
                        break;
                    case 5:     //回避/完美回避攻击时 
                    case 12:    //HP回复时 
                    case 19:    //(自动) 角色死亡时
                        // These conditions delete as soon as this buff lists them. BuffActive
                        // sends 19 after every activation, so a buff listing 19 ends right after
                        // its first effect is applied.
                        bCanDelete = true;
                        break;
                    case 6:     //角色血量/愤怒值低于或等于 DisappearParam at TargetID 时
                    case 7:     //角色血量/愤怒值高于或等于 DisappearParam at TargetID 时
                        // For another hero the method returns at once, skipping any later
                        // disappearID entries. Both sides are divided by the same 10000, so the
                        // comparison matches comparing the raw values: 3000 against ParamID 2500
                        // deletes under 6 and does not under 7.
                        if ((long)data.heroData.id == TargetID)
                        {
                            float thisValue = (float)ProtoBuffData.disappearParam[i] / 10000f;
                            float curValue = (float)data.ParamID / 10000f;
                            if (data.ConditionID == 6)
                            {
                                if (curValue <= thisValue)
                                    bCanDelete = true;
                            }
                            else if (data.ConditionID == 7)
                            {
                                if (curValue >= thisValue)
                                    bCanDelete = true;
                            }
                        }
                        else
                            return;
                        break;
                    case 8:     //角色HP值高于或低于 DisappearParam at TargetID 比率时
                    case 9:
                        if ((long)data.heroData.id == TargetID)
                        {
                            float thisValue = (float)ProtoBuffData.disappearParam[i] / 10000f;
                            float curValue = (float)data.ParamID / 10000f;
                            if (data.ConditionID == 8)
                            {
                                if (curValue <= thisValue)
                                    bCanDelete = true;
                            }
                            else if (data.ConditionID == 9)
                            {
                                if (curValue >= thisValue)
                                    bCanDelete = true;
                            }
                        }
                        else
                            return;
                        break;
                    case 10:     //敌方数量大于或等于 DisappearParam 时
                    case 11:     //敌方数量小于或等于 DisappearParam 时
                        // Compares raw counts with no scaling. With disappearParam 3, ParamID 2
                        // deletes under 11 and ParamID 5 deletes under 10.
                        int num = data.ParamID;
                        int thisValue_2 = ProtoBuffData.disappearParam[i];
                        if (data.ConditionID == 11)
                        {
                            if (num <= thisValue_2)
                                bCanDelete = true;
                        }
                        else if (data.ConditionID == 10)
                        {
                            if (num >= thisValue_2)
                                bCanDelete = true;
                        }
                        break;
                    case 13:     //BUFF类型DisappearParam不再存在时直接消失
                    case 14:     //BUFF类型DisappearParam存在时直接消失
                        // 13 and 14 behave the same here: deletion happens when ParamID equals the
                        // listed value.
                        if (ProtoBuffData.disappearParam[i] == data.ParamID)
                        {
                            bCanDelete = true;
                        }
                        break;
                    case 17:     //与指定的BUFF ID相同(DisappearParam)时直接消失  
                        if (data.GetBuffData != null)
                        {
                            if (data.GetBuffData.id == ProtoBuffData.disappearParam[i])
                            {
                                bCanDelete = true;
                            }
                        }
                        break;
                    case 15:     //与DisappearParam为相同大类的BUFF时直接消失
                        if (data.GetBuffData != null)
                        {
                            // 15 compares the incoming buff's type and 16 its typeDetail with the
                            // paired disappearParam. No incoming buff means no deletion.
                            if (data.GetBuffData.type == ProtoBuffData.disappearParam[i])
                            {
                                bCanDelete = true;
                            }
                        }
                        break;
                    case 16:    //与DisappearParam为相同小类的BUFF时直接消失
                        if (data.GetBuffData != null)
                        {
                            if (data.GetBuffData.typeDetail == ProtoBuffData.disappearParam[i])
                            {
                                bCanDelete = true;
                            }
                        }
                        break;
                    case 20:    //战斗结束
                        bCanDelete = true;
                        break;
                    default:
                        break;
                }
            }

            if (bCanDelete)
                break;
        }

        // Condition 0 does not use disappearID. Any buff whose id equals ParamID is deleted, which
        // is how effect 64 removes other buffs through BuffMonitor_Delete.
        if (data.ConditionID == 0)
        {
            if (data.ParamID == ProtoBuffData.id)
            {
                bCanDelete = true;
            }
        }

        if (bCanDelete)
        {
            // BuffEnd queues the buff and reverts its effect; its own guard stops a second
            // deletion from running the clean-up again.
            BuffEnd();
        }
    }
    #endregion

    #region buff效果触发方法

    /// <summary>
    /// Applies the effect, then sends delete condition 19 on every activation. This lets a one-shot
    /// buff remove itself after firing.
    /// </summary>
    private void buffActiveFunc()
    {
        buffEffectFunc(true);
        //each time
        BuffDeleteCondition data = new BuffDeleteCondition(19);
        JudgeDeleteBuff(data);
    }

    /// <summary>
    /// Reverse path for BuffEnd and for a failed activation check. It does not look at bActive, so
    /// callers decide whether reverting is needed.
    /// </summary>
    private void buffEndActiveFunc()
    {
        buffEffectFunc(false);
    }

    /// <summary>
    /// 对应功能方法
    /// </summary>
    private void buffEffectFunc(bool bActive)
    {
        // The bActive parameter hides the field: true applies the effect, false reverts it. Cases
        // 56–70 act only on activation; 38–43 do nothing.
        switch (ProtoBuffData.effectID)
        {
            case 1:     //每Step HP回复比率
            case 2:     //每Step MP回复比率
            case 3:     //每Step HP回复
            case 4:     //每Step MP回复
            case 5:     //每Step HP减少比率
            case 6:     //每Step MP减少比率
            case 7:     //每Step HP减少
            case 8:     //每Step MP减少
                buffEffectFunc_StepTime_RecoveryLost_HPMP(bActive);
                break;
            case 9:     //攻击增加Key%
            case 10:    //防御增加Key%
            case 11:    //HP增加Key%
            case 12:    //暴击率增加Key%
            case 13:    //暴击倍率增加Key%
            case 14:    //伤害增加Key%
            case 15:    //受到伤害减少Key%
            case 29:    //移动速度增加Key%
            case 19:    //攻击减少Key%
            case 20:    //防御减少Key%
            case 21:    //HP减少Key%
            case 22:    //暴击率减少Key%
            case 23:    //暴击倍率减少Key%
            case 24:    //伤害减少Key%
            case 25:    //受到伤害增加Key%
            case 30:    //移动速度减少Key%
            case 16:    //攻击增加Key
            case 17:    //防御增加Key
            case 18:    //HP增加Key
            case 26:    //攻击减少Key
            case 27:    //防御减少Key
            case 28:    //HP减少Key
                buffEffectFunc_Attr(bActive);
                break;
            case 31:    //不能移动
            case 32:    //不能攻击
                buffEffectFunc_CantMoveAttack(bActive);
                break;
            case 33:    //不能切换角色
                if (Singleton<panelFight>.instance != null)
                {
                    if (bActive)
                        Singleton<panelFight>.instance.bCanChangeRole = false;
                    else
                        Singleton<panelFight>.instance.bCanChangeRole = true;
                }
                break;
            case 34:    //伤害必定暴击
            case 35:    //受到的伤害必定暴击
                buffEffectFunc_Crit(bActive);
                break;
            case 36:    //伤害无效
            case 37:    //伤害抵消key次数(攻击次数 没有次数限制)
                buffEffectFunc_Invincible(bActive);
                break;
            case 38:    //20xxxx: 攻击特殊技或范围技必定暴击
                break;
            case 39:    //20xxxx: 受到清场攻击必定不死
                break;
            case 40:    //20xxxx: 受到自由技能伤害key%
                break;
            case 41:    //20xxxx: 受到鬼影时必定暴击
                break;
            case 42:    //20xxxx: 攻击潜行状态怪物造成的伤害提升key%
                break;
            case 43:    //20xxxx: 攻击和治疗技能必定暴击
                break;
            case 44:    //受到伤害触发 对对方造成伤害的 key百分比
                // Each target's bounce-back ratio is effectParam1/10000, so 2000 reflects 0.2.
                // Reverting calls ResetBuffAttr, which clears the value by effect id instead of
                // subtracting it.
                setBuffTarget();
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        if (bActive)
                        {
                            it.buff_HurtBounceBack_Value = (float)ProtoBuffData.effectParam1 / 10000f;
                        }
                        else
                        {
                            it.ResetBuffAttr(ProtoBuffData.effectID);
                        }
                    }
                }
                else
                {
                    foreach (NpcController it in listTarget_NPC_Choose)
                    {
                        if (bActive)
                        {
                            it.buff_HurtBounceBack_Value = (float)ProtoBuffData.effectParam1 / 10000f;
                        }
                        else
                        {
                            it.ResetBuffAttr(ProtoBuffData.effectID);
                        }
                    }
                }
                break;
            case 45:
                setBuffTarget();
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        if (bActive)
                        {
                            it.buff_NoHurtAni = true;
                        }
                        else
                        {
                            it.ResetBuffAttr(ProtoBuffData.effectID);
                        }
                    }
                }
                else
                {
                    foreach (NpcController it in listTarget_NPC_Choose)
                    {
                        if (bActive)
                        {
                            it.buff_NoHurtAni = true;
                        }
                        else
                        {
                            it.ResetBuffAttr(ProtoBuffData.effectID);
                        }
                    }
                }
                break;
            case 46:    //越境伤害增加　发动概率
            case 47:    //捕捉伤害增加　key%
            case 49:    //连击伤害增加Key%
                buffEffectFunc_DamageUpPercent(bActive);
                break;
            case 51:    //攻击时技能伤害增加 skillID
            case 53:    //攻击时技能动作伤害增加 skillActionID
                buffEffectFunc_SkillBaseDamageUpPercent(bActive);
                break;
            case 52:    //其他角色的技能伤害增加 skillID
                setBuffTarget();
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        if (bActive)
                        {
                            // Adds effectParam2 to the target's list on every activation. The
                            // revert goes through DeleteData_buff_SkillID_NoHurtAni_List with the
                            // same id.
                            it.buff_SkillID_NoHurtAni_List.Add(ProtoBuffData.effectParam2);
                        }
                        else
                        {
                            it.DeleteData_buff_SkillID_NoHurtAni_List(ProtoBuffData.effectParam2);
                        }
                    }
                }
                else
                {
                    foreach (NpcController it in listTarget_NPC_Choose)
                    {
                        if (bActive)
                        {
                            it.buff_SkillID_NoHurtAni_List.Add(ProtoBuffData.effectParam2);
                        }
                        else
                        {
                            it.DeleteData_buff_SkillID_NoHurtAni_List(ProtoBuffData.effectParam2);
                        }
                    }
                }
                break;
            case 54:    //其他角色的技能动作伤害增加 skillActionID
                setBuffTarget();
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        if (bActive)
                        {
                            it.buff_SkillActionID_NoHurtAni_List.Add(ProtoBuffData.effectParam2);
                        }
                        else
                        {
                            it.DeleteData_buff_SkillActionID_NoHurtAni_List(ProtoBuffData.effectParam2);
                        }
                    }
                }
                else
                {
                    foreach (NpcController it in listTarget_NPC_Choose)
                    {
                        if (bActive)
                        {
                            it.buff_SkillActionID_NoHurtAni_List.Add(ProtoBuffData.effectParam2);
                        }
                        else
                        {
                            it.DeleteData_buff_SkillActionID_NoHurtAni_List(ProtoBuffData.effectParam2);
                        }
                    }
                }
                break;
            case 56:    //立刻恢复HP固定值
            case 57:    //立刻恢复MP固定值
            case 58:    //立刻恢复HP比率
            case 59:    //立刻恢复MP比率
            case 60:    //击杀数每倍数恢复HP比率
            case 61:    //击杀数每倍数恢复MP固定值
                buffEffectFunc_RecoveryNow(bActive);
                break;
            // effectParam1 is the group to add. effectParam2 0 adds it to this buff's own target;
            // 1 adds it to the NPC from the condition that activated this buff.
            case 63:    //添加对应的BUFF组 effectParam2 为添加BUFF对象  0：自己 1：目标 
                if (!bActive)
                    return;
                if (ProtoBuffData.effectParam2 == 0)
                {
                    addBuffGroup(ProtoBuffData.effectParam1, TargetID, Target);
                }
                else if (ProtoBuffData.effectParam2 == 1)
                {
                    addBuffGroup(ProtoBuffData.effectParam1, curBuffActiveData.NpcCtrlData.npcEntityId, BuffTarget.NPC);
                }
                break;
            case 64:    //删除指定ID的BUFF组
                if (!bActive)
                    return;
                // Sends delete condition 0 with effectParam1 to the manager; each buff whose id
                // equals it ends in JudgeDeleteBuff.
                BuffDeleteCondition data = new BuffDeleteCondition(0, null, ProtoBuffData.effectParam1);
                ioo.BuffManager.BuffMonitor_Delete(data);
                break;
            case 66:    //恢复怒气值
                if (!bActive)
                    return;
                setBuffTarget();
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        // Anger is added directly and the UI refreshed. NPC targets are not
                        // changed and only log an error.
                        it.curAnger += ProtoBuffData.effectParam1;
                        it.refreshUI_UpdateMP();
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("NPC 没有怒气值！！！  BUFF ID ： " + ProtoBuffData.id.ToString());
                }
                break;
            case 67:    //立刻死亡
                if (!bActive)
                    return;
                setBuffTarget();
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        // Sets current HP to zero and refreshes UI; nothing here runs death
                        // handling beyond that.
                        it.curHp = 0;
                        it.refreshUI_UpdateHP();
                    }
                }
                else
                {
                    foreach (NpcController it in listTarget_NPC_Choose)
                    {
                        it.npcLocalData.curHp = 0;
                        it.refreshUI_UpdateHP();
                    }
                }
                break;
            case 68:    //添加对应的BUFF组(给全体角色添加)
                if (!bActive)
                    return;
                setBuffTarget();
                if (bTargetIsHero())
                {
                    // Unlike the other effects, this one walks the full candidate list, not the
                    // chosen subset, and asks for one group add per hero.
                    foreach (HeroData it in listTarget_Hero)
                    {
                        int buffGroupId = ProtoBuffData.effectParam1;
                        addBuffGroup(buffGroupId, (long)(it.id), BuffTarget.Hero);
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("当前BUFF效果 只适用于 角色 ！！！ BUFF ID : " + ProtoBuffData.id.ToString());
                }
                break;
            case 69:    //让对象复活
                if (!bActive)
                    return;
                setBuffTarget();
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        if (Singleton<panelFight>.instance != null)
                        {
                            // Revival happens only while the fight panel exists; otherwise the
                            // chosen heroes are skipped.
                            Singleton<panelFight>.instance.RebornHero(it.id);
                        }
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("当前BUFF 只适用于 英雄角色 ！！！ BUFF ID : " + ProtoBuffData.id.ToString());
                }
                break;
            case 70:    //让怪物的技能防御技能的时间True
                if (!bActive)
                    return;
                setBuffTarget();
                if (bTargetIsHero())
                {
                    UnityEngine.Debug.LogError("当前BUFF 只适用于 有防御技能的怪物 ！！！ BUFF ID : " + ProtoBuffData.id.ToString());
                }
                else
                {
                    foreach (NpcController it in listTarget_NPC_Choose)
                    {
                        // Ends the defence state of each chosen NPC; a hero target only logs an
                        // error.
                        it.fighter.DefenseOver(0);
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Does not add the group right away. It stores one pending request and queues this buff so the
    /// manager can call AddBuffGroup later in its own loop.
    /// </summary>
    private void addBuffGroup(int buffGroupID, long id, BuffTarget target)
    {
        curAddBuffData = new BuffAddData(buffGroupID, id, target);
        //need scene loop
        ioo.BuffManager.List_ActiveBuff_AddNewBuffData.Add(this);
    }

    /// <summary>
    /// Called by the manager for each queued entry, using the request in curAddBuffData. Right
    /// after adding, the manager's group counter is read as the id of the new group;
    /// ResetNoHurtTime later compares against it.
    /// </summary>
    public void AddBuffGroup()
    {
        ioo.BuffManager.AddBuffGroup(curAddBuffData.buffGroupID, curAddBuffData.id, curAddBuffData.targetType, false);
        curAddBuffGroupID = ioo.BuffManager.BuffGroupCounter;
    }

    /// <summary>
    /// 37 sets the target's shield counter to effectParam1; 36 stores -1. Reverting resets the
    /// field through ResetBuffAttr.
    /// </summary>
    private void buffEffectFunc_Invincible(bool bActive)
    {
        setBuffTarget();
        if (bTargetIsHero())
        {
            foreach (HeroData it in listTarget_Hero_Choose)
            {
                if (bActive)
                {
                    switch (ProtoBuffData.effectID)
                    {
                        case 37:    //伤害抵消key次数(攻击次数 没有次数限制)
                            it.buff_Shield_DefenceTimesAttack = ProtoBuffData.effectParam1;
                            break;
                        case 36:    //伤害无效
                            it.buff_Shield_DefenceTimesAttack = -1;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    it.ResetBuffAttr(ProtoBuffData.effectID);
                }
            }
        }
        else
        {
            foreach (NpcController it in listTarget_NPC_Choose)
            {
                if (bActive)
                {
                    switch (ProtoBuffData.effectID)
                    {
                        case 37:    //伤害抵消key次数(攻击次数 没有次数限制)
                            it.buff_Shield_DefenceTimesAttack = ProtoBuffData.effectParam1;
                            break;
                        case 36:    //伤害无效
                            it.buff_Shield_DefenceTimesAttack = -1;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    it.ResetBuffAttr(ProtoBuffData.effectID);
                }
            }
        }
    }

    /// <summary>
    /// 每STEP时间 恢复/损失 HP MP
    /// </summary>
    private void buffEffectFunc_StepTime_RecoveryLost_HPMP(bool bActive)
    {
        // Targets are chosen once here. The timer tick then reuses the chosen lists, so targets
        // that qualify later are not picked up until the effect is switched on again.
        setBuffTarget();
        if (bActive)
        {
            // Starting is idempotent: a second activation while the timer runs does not add
            // another counter.
            startCountTime_BuffEffect();
        }
        else
        {
            buffEffect_endFunc();
        }
    }
    /// <summary>
    /// 技能伤害增加
    /// </summary>
    private void buffEffectFunc_SkillBaseDamageUpPercent(bool bActive)
    {
        // 51 keys the bonus by skill id in effectParam2 and 53 by skill action id. The value is
        // effectParam1/10000, so 1500 gives 0.15.
        setBuffTarget();
        if (bTargetIsHero())
        {
            foreach (HeroData it in listTarget_Hero_Choose)
            {
                if (bActive)
                {
                    if (ProtoBuffData.effectID == 51)
                    {
                        int key = ProtoBuffData.effectParam2;
                        float value = (float)ProtoBuffData.effectParam1 / 10000f;
                        // An existing entry is overwritten, not summed, so two buffs on the same
                        // key leave only the last value.
                        if (it.dict_buff_skill_base_damage_up.ContainsKey(key))
                        {
                            it.dict_buff_skill_base_damage_up[key] = value;
                        }
                        else
                        {
                            it.dict_buff_skill_base_damage_up.Add(key, value);
                        }
                    }
                    else if (ProtoBuffData.effectID == 53)
                    {
                        int key = ProtoBuffData.effectParam2;
                        float value = (float)ProtoBuffData.effectParam1 / 10000f;
                        if (it.dict_buff_skillAction_base_damage_up.ContainsKey(key))
                        {
                            it.dict_buff_skillAction_base_damage_up[key] = value;
                        }
                        else
                        {
                            it.dict_buff_skillAction_base_damage_up.Add(key, value);
                        }
                    }
                }
                else
                {
                    if (ProtoBuffData.effectID == 51)
                    {
                        int key = ProtoBuffData.effectParam2;
                        // Reverting removes the key whatever value is stored, so it also removes a
                        // bonus set by another buff with the same key.
                        if (it.dict_buff_skill_base_damage_up.ContainsKey(key))
                        {
                            it.dict_buff_skill_base_damage_up.Remove(key);
                        }
                    }
                    else if (ProtoBuffData.effectID == 53)
                    {
                        int key = ProtoBuffData.effectParam2;
                        if (it.dict_buff_skillAction_base_damage_up.ContainsKey(key))
                        {
                            it.dict_buff_skillAction_base_damage_up.Remove(key);
                        }
                    }
                }
            }
        }
        else
        {
            foreach (NpcController it in listTarget_NPC_Choose)
            {
                if (bActive)
                {
                    if (ProtoBuffData.effectID == 51)
                    {
                        int key = ProtoBuffData.effectParam2;
                        float value = (float)ProtoBuffData.effectParam1 / 10000f;
                        if (it.dict_buff_skill_base_damage_up.ContainsKey(key))
                        {
                            it.dict_buff_skill_base_damage_up[key] = value;
                        }
                        else
                        {
                            it.dict_buff_skill_base_damage_up.Add(key, value);
                        }
                    }
                    else if (ProtoBuffData.effectID == 53)
                    {
                        int key = ProtoBuffData.effectParam2;
                        float value = (float)ProtoBuffData.effectParam1 / 10000f;
                        if (it.dict_buff_skillAction_base_damage_up.ContainsKey(key))
                        {
                            it.dict_buff_skillAction_base_damage_up[key] = value;
                        }
                        else
                        {
                            it.dict_buff_skillAction_base_damage_up.Add(key, value);
                        }
                    }
                }
                else
                {
                    if (ProtoBuffData.effectID == 51)
                    {
                        int key = ProtoBuffData.effectParam2;
                        if (it.dict_buff_skill_base_damage_up.ContainsKey(key))
                        {
                            it.dict_buff_skill_base_damage_up.Remove(key);
                        }
                    }
                    else if (ProtoBuffData.effectID == 53)
                    {
                        int key = ProtoBuffData.effectParam2;
                        if (it.dict_buff_skillAction_base_damage_up.ContainsKey(key))
                        {
                            it.dict_buff_skillAction_base_damage_up.Remove(key);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 伤害增加 percent
    /// </summary>
    private void buffEffectFunc_DamageUpPercent(bool bActive)
    {
        // Each effect id sets its own damage field to effectParam1/10000, overwriting any earlier
        // value. Only hero targets are supported.
        setBuffTarget();
        if (bTargetIsHero())
        {
            foreach (HeroData it in listTarget_Hero_Choose)
            {
                if (bActive)
                {
                    switch (ProtoBuffData.effectID)
                    {
                        case 46:    //越境伤害增加　发动概率
                            it.buff_damage_up_percent_specialSkill = (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 47:    //捕捉伤害增加　key%
                            it.buff_damage_up_percent_catchSkill = (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 49:    //连击伤害增加Key%
                            it.buff_damage_up_percent_combo = (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    it.ResetBuffAttr(ProtoBuffData.effectID);
                }
            }
        }
        else
        {
            // NPC targets are not changed; this effect only logs an error for them.
            UnityEngine.Debug.LogError("当前BUFF 无法对NPC生效 ！！！ BUFF ID : " + ProtoBuffData.id.ToString());
        }
    }

    /// <summary>
    /// 禁止移动
    /// </summary>
    private void buffEffectFunc_CantMoveAttack(bool bActive)
    {
        // Both flags are set to true on apply and set straight to false on revert. Two buffs of
        // the same kind on one target share the same flag.
        setBuffTarget();
        switch (ProtoBuffData.effectID)
        {
            case 32:    //不能攻击
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        if (bActive)
                        {
                            it.buff_CantAttack = true;
                        }
                        else
                        {
                            it.buff_CantAttack = false;
                        }
                    }
                }
                else
                {
                    foreach (NpcController it in listTarget_NPC_Choose)
                    {
                        if (bActive)
                        {
                            it.buff_CantAttack = true;
                        }
                        else
                        {
                            it.buff_CantAttack = false;
                        }
                    }
                }
                break;
            case 31:    //不能移动
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        if (bActive)
                        {
                            it.buff_CantMove = true;
                        }
                        else
                        {
                            it.buff_CantMove = false;
                        }
                    }
                }
                else
                {
                    foreach (NpcController it in listTarget_NPC_Choose)
                    {
                        if (bActive)
                        {
                            it.buff_CantMove = true;
                        }
                        else
                        {
                            it.buff_CantMove = false;
                        }
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 暴击
    /// </summary>
    private void buffEffectFunc_Crit(bool bActive)
    {
        setBuffTarget();
        switch (ProtoBuffData.effectID)
        {
            case 34:    //伤害必定暴击
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        if (bActive)
                        {
                            it.buff_CritEveryTime = true;
                        }
                        else
                        {
                            it.buff_CritEveryTime = false;
                        }
                    }
                }
                else
                {
                    foreach (NpcController it in listTarget_NPC_Choose)
                    {
                        if (bActive)
                        {
                            it.buff_CritEveryTime = true;
                        }
                        else
                        {
                            it.buff_CritEveryTime = false;
                        }
                    }
                }
                break;
            case 35:    //受到的伤害必定暴击
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        if (bActive)
                        {
                            // Stores effectParam1 next to the flag; reverting clears both.
                            it.buff_GetCritEveryTime = true;
                            it.buff_GetCritEveryTime_TargetValue = ProtoBuffData.effectParam1;
                        }
                        else
                        {
                            it.buff_GetCritEveryTime = false;
                            it.buff_GetCritEveryTime_TargetValue = 0;
                        }
                    }
                }
                else
                {
                    foreach (NpcController it in listTarget_NPC_Choose)
                    {
                        if (bActive)
                        {
                            it.buff_GetCritEveryTime = true;
                            it.buff_GetCritEveryTime_TargetValue = ProtoBuffData.effectParam1;
                        }
                        else
                        {
                            it.buff_GetCritEveryTime = false;
                            it.buff_GetCritEveryTime_TargetValue = 0;
                        }
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 对应属性增加减少 percent/value
    /// </summary>
    private void buffEffectFunc_Attr(bool bActive)
    {
        // Percent effects add or subtract effectParam1/10000 (1500 gives ±0.15); flat effects add
        // or subtract effectParam1 itself. Reverting calls ResetBuffAttr with the effect id
        // instead of undoing the amount.
        setBuffTarget();
        if (bTargetIsHero())
        {
            foreach (HeroData it in listTarget_Hero_Choose)
            {
                if (bActive)
                {
                    switch (ProtoBuffData.effectID)
                    {
                        case 9:     //攻击增加Key%
                            it.buff_player_attack_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 10:    //防御增加Key%
                            it.buff_player_defence_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 11:    //HP增加Key%
                            it.buff_player_hp_max_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 12:    //暴击率增加Key%
                            it.buff_player_crit_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 13:    //暴击倍率增加Key%
                            it.buff_player_crit_damage_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 14:    //伤害增加Key%
                            it.buff_player_hurt_add_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 15:    //受到伤害减少Key%
                            it.buff_player_getHurt_minus_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 29:    //移动速度增加Key%
                            it.buff_player_moveSpeed_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 19:    //攻击减少Key%
                            it.buff_player_attack_percent -= (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 20:    //防御减少Key%
                            it.buff_player_defence_percent -= (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 21:    //HP减少Key%
                            it.buff_player_hp_max_percent -= (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 22:    //暴击率减少Key%
                            it.buff_player_crit_percent -= (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 23:    //暴击倍率减少Key%
                            it.buff_player_crit_damage_percent -= (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 24:    //伤害减少Key%
                            // Both 24 and 25 add here, each to its own field, so the decrease is
                            // kept in a separate field rather than as a negative bonus.
                            it.buff_player_hurt_minus_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 25:    //受到伤害增加Key%
                            it.buff_player_getHurt_add_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 30:    //移动速度减少Key%
                            it.buff_player_moveSpeed_percent -= (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 16:    //攻击增加Key
                            it.buff_player_attack += ProtoBuffData.effectParam1;
                            break;
                        case 17:    //防御增加Key
                            it.buff_player_defence += ProtoBuffData.effectParam1;
                            break;
                        case 18:    //HP增加Key
                            it.buff_player_hp_max += ProtoBuffData.effectParam1;
                            break;
                        case 26:    //攻击减少Key
                            it.buff_player_attack -= ProtoBuffData.effectParam1;
                            break;
                        case 27:    //防御减少Key
                            it.buff_player_defence -= ProtoBuffData.effectParam1;
                            break;
                        case 28:    //HP减少Key
                            it.buff_player_hp_max -= ProtoBuffData.effectParam1;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    it.ResetBuffAttr(ProtoBuffData.effectID);
                }
            }
        }
        else
        {
            foreach (NpcController it in listTarget_NPC_Choose)
            {
                if (bActive)
                {
                    switch (ProtoBuffData.effectID)
                    {
                        case 9:     //攻击增加Key%
                            it.buff_npc_attack_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 10:    //防御增加Key%
                            it.buff_npc_defence_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 11:    //HP增加Key%
                            it.buff_npc_hp_max_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 12:    //暴击率增加Key%
                            it.buff_npc_crit_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 13:    //暴击倍率增加Key%
                            it.buff_npc_crit_damage_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 14:    //伤害增加Key%
                            it.buff_npc_hurt_add_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 15:    //受到伤害减少Key%
                            it.buff_npc_getHurt_minus_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 29:    //移动速度增加Key%
                            it.buff_npc_moveSpeed_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 19:    //攻击减少Key%
                            it.buff_npc_attack_percent -= (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 20:    //防御减少Key%
                            it.buff_npc_defence_percent -= (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 21:    //HP减少Key%
                            it.buff_npc_hp_max_percent -= (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 22:    //暴击率减少Key%
                            it.buff_npc_crit_percent -= (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 23:    //暴击倍率减少Key%
                            it.buff_npc_crit_damage_percent -= (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 24:    //伤害减少Key%
                            it.buff_npc_hurt_minus_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 25:    //受到伤害增加Key%
                            it.buff_npc_getHurt_add_percent += (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 30:    //移动速度减少Key%
                            it.buff_npc_moveSpeed_percent -= (float)ProtoBuffData.effectParam1 / 10000f;
                            break;
                        case 16:    //攻击增加Key
                            it.buff_npc_attack += ProtoBuffData.effectParam1;
                            break;
                        case 17:    //防御增加Key
                            it.buff_npc_defence += ProtoBuffData.effectParam1;
                            break;
                        case 18:    //HP增加Key
                            it.buff_npc_hp_max += ProtoBuffData.effectParam1;
                            break;
                        case 26:    //攻击减少Key
                            it.buff_npc_attack -= ProtoBuffData.effectParam1;
                            break;
                        case 27:    //防御减少Key
                            it.buff_npc_defence -= ProtoBuffData.effectParam1;
                            break;
                        case 28:    //HP减少Key
                            it.buff_npc_hp_max -= ProtoBuffData.effectParam1;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    it.ResetBuffAttr(ProtoBuffData.effectID);
                }
            }
        }
    }

    /// <summary>
    /// 立刻恢复/损失 HP MP
    /// </summary>
    private void buffEffectFunc_RecoveryNow(bool bActive)
    {
        // Instant recovery acts only on activation; BuffEnd's revert call returns here and leaves
        // HP and anger as they are.
        if (!bActive)
            return;

        setBuffTarget();
        switch (ProtoBuffData.effectID)
        {
            case 56:    //立刻恢复HP固定值
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        it.curHp += ProtoBuffData.effectParam1;
                        it.refreshUI_UpdateHP();
                    }
                }
                else
                {
                    foreach (NpcController it in listTarget_NPC_Choose)
                    {
                        it.npcLocalData.curHp += ProtoBuffData.effectParam1;
                        it.refreshUI_UpdateHP();
                    }
                }
                break;
            case 57:    //立刻恢复MP固定值
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        it.curAnger += ProtoBuffData.effectParam1;
                        it.refreshUI_UpdateMP();
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("NPC 没有怒气值！！！  BUFF ID ： " + ProtoBuffData.id.ToString());
                }
                break;
            case 58:    //立刻恢复HP比率
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        // Percent heal uses truncation: hpmax 1234 with effectParam1 500 gives
                        // (int)61.7 = 61 HP.
                        int value = (int)((float)it.hpmax * ((float)ProtoBuffData.effectParam1 / 10000f));
                        it.curHp += value;
                        it.refreshUI_UpdateHP();
                    }
                }
                else
                {
                    foreach (NpcController it in listTarget_NPC_Choose)
                    {
                        int value = (int)((float)it.npcLocalData.maxHP * ((float)ProtoBuffData.effectParam1 / 10000f));
                        it.npcLocalData.curHp += value;
                        it.refreshUI_UpdateHP();
                    }
                }
                break;
            case 59:    //立刻恢复MP比率
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        int value = (int)((float)it.curAngerMax * ((float)ProtoBuffData.effectParam1 / 10000f));
                        it.curAnger += value;
                        it.refreshUI_UpdateMP();
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("NPC 没有怒气值！！！  BUFF ID ： " + ProtoBuffData.id.ToString());
                }
                break;
            case 60:    //击杀数每倍数恢复HP比率
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        int value = (int)((float)it.hpmax * ((float)ProtoBuffData.effectParam1 / 10000f));
                        // The kill multiple from trigger 6/7 scales the heal. With hpmax 2000,
                        // effectParam1 1000 and a multiplier of 3: 200 × 3 = 600 HP.
                        value = value * combo_muti_kill_recovery_times;
                        it.curHp += value;
                        it.refreshUI_UpdateHP();

                        UnityEngine.Debug.LogWarning("HP : " + value.ToString() + "%");
                    }
                }
                else
                {
                    foreach (NpcController it in listTarget_NPC_Choose)
                    {
                        int value = (int)((float)it.npcLocalData.maxHP * ((float)ProtoBuffData.effectParam1 / 10000f));
                        value = value * combo_muti_kill_recovery_times;
                        it.npcLocalData.curHp += value;
                        it.refreshUI_UpdateHP();
                    }
                }
                break;
            case 61:    //击杀数每倍数恢复MP固定值
                if (bTargetIsHero())
                {
                    foreach (HeroData it in listTarget_Hero_Choose)
                    {
                        int value = ProtoBuffData.effectParam1;
                        value = value * combo_muti_kill_recovery_times;
                        it.curAnger += value;
                        it.refreshUI_UpdateMP();

                        UnityEngine.Debug.LogWarning("MP : " + value.ToString());
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("NPC 没有怒气值！！！  BUFF ID ： " + ProtoBuffData.id.ToString());
                }
                break;
            default:
                break;
        }
    }
    #endregion

    #region 辅助方法

    /// <summary>
    /// 目标是否英雄
    /// </summary>
    private bool bTargetIsHero()
    {
        // The default of true covers unknown target types. For type 0 the answer depends on
        // whether setBuffTarget put a hero into the chosen list, so it must run after
        // setBuffTarget.
        bool bHero = true;
        switch (ProtoBuffGroupData.targetType)
        {
            case 0:
                if (listTarget_Hero_Choose.Count != 0)
                {
                    bHero = true;
                }
                else
                {
                    bHero = false;
                }
                break;
            case 1:     // 全体角色
            case 2:     // 战斗角色
            case 3:     // 支援角色
            case 4:     // 存活角色
            case 5:     // 濒死角色
            case 6:     // 1号位置角色
            case 7:     // 2号位置角色
            case 8:     // 3号位置角色
            case 9:     // 4号位置角色
                bHero = true;
                break;
            case 10:     // 敌人
            case 11:     // BOSS敌人
            case 12:     // 刀兵
            case 13:    // 弓兵
            case 14:    // 战士
            case 15:    // 护甲
            case 16:    // 死物
            case 17:    // 刺及地刺
            case 18:    // 不带防御的随机对象
            case 19:    // 随机对象
                bHero = false;
                break;
            default:
                break;
        }
        return bHero;
    }

    /// <summary>
    /// 设置Group BUFF的目标
    /// </summary>
    private void setBuffTarget()
    {
        // Buffs added by a skill skip group targeting and act only on their own target, when that
        // target still exists. Only the list of the matching kind is refreshed.
        if (bAddBySkill)
        {
            if (Target == BuffTarget.Hero)
            {
                listTarget_Hero_Choose.Clear();
                if (ioo.heroAttrManager.AllHeroData.ContainsKey((ulong)TargetID))
                {
                    listTarget_Hero_Choose.Add(ioo.heroAttrManager.AllHeroData[(ulong)TargetID]);
                }
            }
            else if (Target == BuffTarget.NPC)
            {
                listTarget_NPC_Choose.Clear();
                if (ioo.unitManager.NpcEntityList.ContainsKey(TargetID))
                {
                    listTarget_NPC_Choose.Add(ioo.unitManager.NpcEntityList[TargetID] as NpcController);
                }
            }
            return;
        }

        // First pass: collect candidates for the group's targetType from all heroes or all NPCs.
        // The second switch below narrows them down using targetChoose.
        switch (ProtoBuffGroupData.targetType)
        {
            case 0:     // 指定对象
                listTarget_Hero.Clear();
                listTarget_NPC.Clear();
                if (Target == BuffTarget.Hero)
                {
                    // Type 0 uses the buff's own target as the only candidate. Both lists are
                    // cleared first, so the unused one stays empty.
                    HeroData hd = ioo.heroAttrManager.AllHeroData[(ulong)TargetID];
                    listTarget_Hero.Add(hd);
                }
                else if (Target == BuffTarget.NPC)
                {
                    NpcController nc = ioo.unitManager.NpcEntityList[TargetID] as NpcController;
                    listTarget_NPC.Add(nc);
                }
                break;
            case 1:     // 全体角色
                listTarget_Hero.Clear();
                foreach (KeyValuePair<ulong, HeroData> it in ioo.heroAttrManager.AllHeroData)
                {
                    listTarget_Hero.Add(it.Value);
                }
                break;
            case 2:     // 战斗角色
                listTarget_Hero.Clear();
                // Type 2 is the main player's own hero data only.
                listTarget_Hero.Add(ioo.unitManager.mainPlayer.heroData);
                break;
            case 3:     // 支援角色
                listTarget_Hero.Clear();
                foreach (KeyValuePair<ulong, HeroData> it in ioo.heroAttrManager.AllHeroData)
                {
                    // Type 3 takes every hero except the one controlled by the main player.
                    if (it.Value.id != ioo.unitManager.mainPlayer.playerEntityID)
                    {
                        listTarget_Hero.Add(it.Value);
                    }
                }
                break;
            case 4:     // 存活角色
                listTarget_Hero.Clear();
                foreach (KeyValuePair<ulong, HeroData> it in ioo.heroAttrManager.AllHeroData)
                {
                    // Types 4 and 5 split heroes on current HP: above zero, or exactly zero.
                    if (it.Value.curHp > 0)
                    {
                        listTarget_Hero.Add(it.Value);
                    }
                }
                break;
            case 5:     // 濒死角色
                listTarget_Hero.Clear();
                foreach (KeyValuePair<ulong, HeroData> it in ioo.heroAttrManager.AllHeroData)
                {
                    if (it.Value.curHp == 0)
                    {
                        listTarget_Hero.Add(it.Value);
                    }
                }
                break;
            case 6:     // 1号位
                listTarget_Hero.Clear();
                foreach (KeyValuePair<ulong, HeroData> it in ioo.heroAttrManager.AllHeroData)
                {
                    // Types 6–9 pick heroes whose protoid equals 1, 2, 3 or 4.
                    if (it.Value.protoid == 1)
                    {
                        listTarget_Hero.Add(it.Value);
                    }
                }
                break;
            case 7:     // 2号位置角色
                listTarget_Hero.Clear();
                foreach (KeyValuePair<ulong, HeroData> it in ioo.heroAttrManager.AllHeroData)
                {
                    if (it.Value.protoid == 2)
                    {
                        listTarget_Hero.Add(it.Value);
                    }
                }
                break;
            case 8:     // 3号位置角色
                listTarget_Hero.Clear();
                foreach (KeyValuePair<ulong, HeroData> it in ioo.heroAttrManager.AllHeroData)
                {
                    if (it.Value.protoid == 3)
                    {
                        listTarget_Hero.Add(it.Value);
                    }
                }
                break;
            case 9:     // 4号位置角色
                listTarget_Hero.Clear();
                foreach (KeyValuePair<ulong, HeroData> it in ioo.heroAttrManager.AllHeroData)
                {
                    if (it.Value.protoid == 4)
                    {
                        listTarget_Hero.Add(it.Value);
                    }
                }
                break;
            case 10:     // 敌人
                listTarget_NPC.Clear();
                foreach (KeyValuePair<long, UnitController> it in ioo.unitManager.NpcEntityList)
                {
                    NpcController nc = it.Value as NpcController;
                    listTarget_NPC.Add(nc);
                }
                break;
            case 11:     // BOSS敌人
                listTarget_NPC.Clear();
                foreach (KeyValuePair<long, UnitController> it in ioo.unitManager.NpcEntityList)
                {
                    NpcController nc = it.Value as NpcController;
                    // NPC types are filtered by npcInfo fields. Type 11 keeps type_detail 5 and
                    // type 12 keeps every NPC whose type_detail isn't 5.
                    if (nc.npcInfo.type_detail == 5)
                    {
                        listTarget_NPC.Add(nc);
                    }
                }
                break;
            case 12:     // 刀兵
                listTarget_NPC.Clear();
                foreach (KeyValuePair<long, UnitController> it in ioo.unitManager.NpcEntityList)
                {
                    NpcController nc = it.Value as NpcController;
                    if (nc.npcInfo.type_detail != 5)
                    {
                        listTarget_NPC.Add(nc);
                    }
                }
                break;
            case 13:    // 弓兵
                listTarget_NPC.Clear();
                foreach (KeyValuePair<long, UnitController> it in ioo.unitManager.NpcEntityList)
                {
                    NpcController nc = it.Value as NpcController;
                    if (nc.npcInfo.type_detail == 2)
                    {
                        listTarget_NPC.Add(nc);
                    }
                }
                break;
            case 14:    // 战士
                listTarget_NPC.Clear();
                foreach (KeyValuePair<long, UnitController> it in ioo.unitManager.NpcEntityList)
                {
                    NpcController nc = it.Value as NpcController;
                    if (nc.npcInfo.type_detail == 1)
                    {
                        listTarget_NPC.Add(nc);
                    }
                }
                break;
            case 15:    // 护甲
                listTarget_NPC.Clear();
                foreach (KeyValuePair<long, UnitController> it in ioo.unitManager.NpcEntityList)
                {
                    NpcController nc = it.Value as NpcController;
                    // Type 15 filters on defence_state 1 instead of type_detail.
                    if (nc.npcInfo.defence_state == 1)
                    {
                        listTarget_NPC.Add(nc);
                    }
                }
                break;
            case 16:    // 死物
                listTarget_NPC.Clear();
                foreach (KeyValuePair<long, UnitController> it in ioo.unitManager.NpcEntityList)
                {
                    NpcController nc = it.Value as NpcController;
                    if (nc.npcInfo.type_detail == 12)
                    {
                        listTarget_NPC.Add(nc);
                    }
                }
                break;
            case 17:    // 刺及地刺
                listTarget_NPC.Clear();
                foreach (KeyValuePair<long, UnitController> it in ioo.unitManager.NpcEntityList)
                {
                    NpcController nc = it.Value as NpcController;
                    if (nc.npcInfo.type_detail == 13)
                    {
                        listTarget_NPC.Add(nc);
                    }
                }
                break;
            case 18:    // 不带防御的随机对象
                listTarget_NPC.Clear();
                foreach (KeyValuePair<long, UnitController> it in ioo.unitManager.NpcEntityList)
                {
                    NpcController nc = it.Value as NpcController;
                    // Type 18 leaves out type_detail 13 and 5, defence_state 1 and NPCs currently
                    // in DefenseState. Type 19 applies the same filter but keeps type_detail 5.
                    if (nc.npcInfo.type_detail != 13
                        && nc.npcInfo.type_detail != 5
                        && nc.npcInfo.defence_state != 1
                        && !nc.DefenseState)
                    {
                        listTarget_NPC.Add(nc);
                    }
                }
                break;
            case 19:    // 随机对象
                listTarget_NPC.Clear();
                foreach (KeyValuePair<long, UnitController> it in ioo.unitManager.NpcEntityList)
                {
                    NpcController nc = it.Value as NpcController;
                    if (nc.npcInfo.type_detail != 13
                        && nc.npcInfo.defence_state != 1
                        && !nc.DefenseState)
                    {
                        listTarget_NPC.Add(nc);
                    }
                }
                break;
            default:
                break;
        }

        // Second pass: targetChoose[0] == 1 keeps all candidates; 2 keeps targetChoose[1] of them
        // picked at random. Any other value leaves the chosen list empty.
        switch (ProtoBuffGroupData.targetType)
        {
            case 0:
                listTarget_Hero_Choose.Clear();
                listTarget_NPC_Choose.Clear();
                // Type 0 always copies both candidate lists whole, so exactly one list holds the
                // single target.
                listTarget_Hero_Choose = new List<HeroData>(listTarget_Hero.ToArray());
                listTarget_NPC_Choose = new List<NpcController>(listTarget_NPC.ToArray());
                break;
            case 1:     // 全体角色
            case 2:     // 战斗角色
            case 3:     // 支援角色
            case 4:     // 存活角色
            case 5:     // 濒死角色
            case 6:     // 1号位置角色
            case 7:     // 2号位置角色
            case 8:     // 3号位置角色
            case 9:     // 4号位置角色
                listTarget_Hero_Choose.Clear();
                if (ProtoBuffGroupData.targetChoose[0] == 1)
                {
                    listTarget_Hero_Choose = new List<HeroData>(listTarget_Hero.ToArray());
                }
                else if (ProtoBuffGroupData.targetChoose[0] == 2)
                {
                    int x = ProtoBuffGroupData.targetChoose[1];
                    // When there are no more candidates than requested, all are taken. This also
                    // ensures getRandomDataNum is only called when maxValue exceeds randomTimes,
                    // which it needs to finish.
                    if (listTarget_Hero.Count <= x)
                    {
                        listTarget_Hero_Choose = new List<HeroData>(listTarget_Hero.ToArray());
                    }
                    else
                    {
                        // With 5 candidates and targetChoose[1] 2, two distinct indices such as 3
                        // and 0 are drawn, and those heroes are appended.
                        List<int> result = getRandomDataNum(x, listTarget_Hero.Count);
                        for (int i = 0; i < result.Count; i++)
                        {
                            listTarget_Hero_Choose.Add(listTarget_Hero[result[i]]);
                        }
                    }
                }
                //debug
                if (listTarget_Hero_Choose.Count == 0)
                {
                    UnityEngine.Debug.LogError("筛选出来的目标数量为0 ！！！ BUFF组 ID 为 ： " + ProtoBuffGroupData.id.ToString());
                }
                break;
            case 10:     // 敌人
            case 11:     // BOSS敌人
            case 12:     // 刀兵
            case 13:    // 弓兵
            case 14:    // 战士
            case 15:    // 护甲
            case 16:    // 死物
            case 17:    // 刺及地刺
            case 18:    // 不带防御的随机对象
            case 19:    // 随机对象
                listTarget_NPC_Choose.Clear();
                if (ProtoBuffGroupData.targetChoose[0] == 1)
                {
                    listTarget_NPC_Choose = new List<NpcController>(listTarget_NPC.ToArray());
                }
                else if (ProtoBuffGroupData.targetChoose[0] == 2)
                {
                    int x = ProtoBuffGroupData.targetChoose[1];
                    if (listTarget_NPC.Count <= x)
                    {
                        listTarget_NPC_Choose = new List<NpcController>(listTarget_NPC.ToArray());
                    }
                    else
                    {
                        List<int> result = getRandomDataNum(x, listTarget_NPC.Count);
                        for (int i = 0; i < result.Count; i++)
                        {
                            listTarget_NPC_Choose.Add(listTarget_NPC[result[i]]);
                        }
                    }
                }
                //debug
                if (listTarget_NPC_Choose.Count == 0)
                {
                    UnityEngine.Debug.LogError("筛选出来的目标数量为0 ！！！ BUFF组 ID 为 ： " + ProtoBuffGroupData.id.ToString());
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Loop counter kept as a field; getRandomDataNum resets it at the start of each call.
    /// </summary>
    private int randomTimesCounter;
    /// <summary>
    /// 随机得到数值列表 maxValue不包括
    /// </summary>
    private List<int> getRandomDataNum(int randomTimes, int maxValue)
    {
        // Draws indices by rejection: a repeated draw is thrown away and drawn again. The result
        // has randomTimes distinct values in [0, maxValue), so randomTimes must not exceed
        // maxValue.
        List<int> result = new List<int>();
        randomTimesCounter = 0;
        while (randomTimesCounter != randomTimes)
        {
            // Random.Range with int arguments excludes the upper bound, so maxValue itself is
            // never returned.
            int value = UnityEngine.Random.Range(0, maxValue);
            bool bHave = false;
            foreach (int it in result)
            {
                if (it == value)
                {
                    bHave = true;
                    break;
                }
            }
            if (!bHave)
            {
                result.Add(value);
                randomTimesCounter += 1;
            }
        }
        return result;
    }

    /// <summary>
    /// Stops a second expiry timer from starting when delete condition 1 arrives again.
    /// </summary>
    private bool bEndCondition_StartCountTime = false;
    /// <summary>
    /// Remaining lifetime in seconds. It is set from disappearParam when the timer starts, and each
    /// one-second step lowers it.
    /// </summary>
    public float endCondition_totalTimeValue;
    /// <summary>
    /// Interval of the countdown callback, in seconds.
    /// </summary>
    private float endCondition_stepTimeValue = 1f;
    /// <summary>
    /// buffEvent_BuffEnd 持续时间计时
    /// </summary>
    private void startCountTime_BuffEnd()
    {
        if (bEndCondition_StartCountTime)
            return;

        bEndCondition_StartCountTime = true;

        // Uses the first disappearID equal to 1 and its paired disappearParam. 5000 becomes 5.0
        // seconds.
        for (int i = 0; i < ProtoBuffData.disappearID.Count; i++)
        {
            if (ProtoBuffData.disappearID[i] == 1)
            {
                endCondition_totalTimeValue = (float)ProtoBuffData.disappearParam[i] / 1000f;
                break;
            }
        }
        // Registers the countdown under end_key: buffEnd_StepTimeFunc runs every second and
        // buffEnd_countTime_EndFunc runs when the total has passed.
        ioo.TimeManager.AddTimeCounter_TotalTime(end_key, endCondition_totalTimeValue, true, buffEnd_countTime_EndFunc
            , endCondition_stepTimeValue, buffEnd_StepTimeFunc, false);
    }

    /// <summary>
    /// After BuffEnd or StopBuffTimeCounter the step does nothing. Otherwise it lowers the
    /// remaining time and broadcasts it truncated: 5.0 gives 4 after the first step.
    /// </summary>
    private void buffEnd_StepTimeFunc()
    {
        if (bNeedDelete)
            return;
        endCondition_totalTimeValue -= endCondition_stepTimeValue;
        if (BuffEnd_TimeCountDown != null)
        {
            BuffEnd_TimeCountDown(BuffGroupID, ProtoBuffData.id, (int)endCondition_totalTimeValue);
        }
    }

    /// <summary>
    /// When the timer completes, the buff ends like any other deletion and goes through BuffEnd's
    /// guard and clean-up.
    /// </summary>
    private void buffEnd_countTime_EndFunc()
    {
        BuffEnd();
    }

    /// <summary>
    /// Set while the periodic HP/MP timer runs, so activation does not register a duplicate;
    /// buffEffect_endFunc clears it.
    /// </summary>
    private bool bEffect_StartCountTime = false;
    /// <summary>
    /// buffEvent_Effect 每Step时间 恢复/损失 HP MP
    /// </summary>
    private void startCountTime_BuffEffect()
    {
        if (bEffect_StartCountTime)
            return;
        bEffect_StartCountTime = true;
        // effectParam2 is the step interval in thousandths of a second: 2000 means one tick every
        // 2 seconds.
        float value = (float)ProtoBuffData.effectParam2 / 1000f;
        // Registered under effect_key, which buffEffect_endFunc uses to remove this same counter.
        ioo.TimeManager.AddTimeCounter(effect_key, value, true, buffEffect_StepTimeFunc, false);
    }


    private void buffEffect_StepTimeFunc()
    {
        // Ticks after deletion is flagged change nothing, even if the timer has not yet been
        // removed.
        if(bNeedDelete)
            return;
        if (bTargetIsHero())
        {
            foreach (HeroData it in listTarget_Hero_Choose)
            {
                switch (ProtoBuffData.effectID)
                {
                    case 1:     //每Step HP回复比率
                        // Percent amounts scale by hpmax or curAngerMax and are truncated. hpmax
                        // 1000 with effectParam1 250 gives 25 per tick; flat cases use
                        // effectParam1 as it is.
                        int value1 = (int)((float)it.hpmax * ((float)ProtoBuffData.effectParam1 / 10000f));
                        it.curHp += value1;
                        it.refreshUI_UpdateHP();
                        break;
                    case 2:     //每Step MP回复比率
                        int value2 = (int)((float)it.curAngerMax * ((float)ProtoBuffData.effectParam1 / 10000f));
                        it.curAnger += value2;
                        it.refreshUI_UpdateMP();
                        break;
                    case 3:     //每Step HP回复
                        it.curHp += ProtoBuffData.effectParam1;
                        it.refreshUI_UpdateHP();
                        break;
                    case 4:     //每Step MP回复
                        it.curAnger += ProtoBuffData.effectParam1;
                        it.refreshUI_UpdateMP();
                        break;
                    case 5:     //每Step HP减少比率
                        int value5 = (int)((float)it.hpmax * ((float)ProtoBuffData.effectParam1 / 10000f));
                        it.curHp -= value5;
                        it.refreshUI_UpdateHP();
                        break;
                    case 6:     //每Step MP减少比率
                        int value6 = (int)((float)it.curAngerMax * ((float)ProtoBuffData.effectParam1 / 10000f));
                        it.curAnger -= value6;
                        it.refreshUI_UpdateMP();
                        break;
                    case 7:     //每Step HP减少
                        it.curHp -= ProtoBuffData.effectParam1;
                        it.refreshUI_UpdateHP();
                        break;
                    case 8:     //每Step MP减少
                        it.curAnger -= ProtoBuffData.effectParam1;
                        it.refreshUI_UpdateMP();
                        break;
                    default:
                        break;
                }
                // Only the main player's hero shows a floating number. The amount is worked out
                // again with the same formula as above; MP losses are passed as negative values.
                if (it.id == ioo.unitManager.mainPlayer.playerEntityID)
                {
                    switch (ProtoBuffData.effectID)
                    {
                        case 1:     //每Step HP回复比率
                            int value1 = (int)((float)it.hpmax * ((float)ProtoBuffData.effectParam1 / 10000f));
                            ioo.unitManager.mainPlayer.SetHurtHint(value1, true, false, false);
                            break;
                        case 2:     //每Step MP回复比率
                            int value2 = (int)((float)it.curAngerMax * ((float)ProtoBuffData.effectParam1 / 10000f));
                            ioo.unitManager.mainPlayer.SetHurtHint(value2, false, false, true);
                            break;
                        case 3:     //每Step HP回复
                            int value3 = ProtoBuffData.effectParam1;
                            ioo.unitManager.mainPlayer.SetHurtHint(value3, true, false, false);
                            break;
                        case 4:     //每Step MP回复
                            int value4 = ProtoBuffData.effectParam1;
                            ioo.unitManager.mainPlayer.SetHurtHint(value4, false, false, true);
                            break;
                        case 5:     //每Step HP减少比率
                            int value5 = (int)((float)it.hpmax * ((float)ProtoBuffData.effectParam1 / 10000f));
                            ioo.unitManager.mainPlayer.SetHurtHint(value5, false, false, false);
                            break;
                        case 6:     //每Step MP减少比率
                            int value6 = (int)((float)it.curAngerMax * ((float)ProtoBuffData.effectParam1 / 10000f));
                            ioo.unitManager.mainPlayer.SetHurtHint(-value6, false, false, true);
                            break;
                        case 7:     //每Step HP减少
                            int value7 = ProtoBuffData.effectParam1;
                            ioo.unitManager.mainPlayer.SetHurtHint(value7, false, false, false);
                            break;
                        case 8:     //每Step MP减少
                            int value8 = ProtoBuffData.effectParam1;
                            ioo.unitManager.mainPlayer.SetHurtHint(-value8, false, false, true);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        else
        {
            // NPCs only take HP effects. Loss ticks also show a hurt number, and MP cases log an
            // error because NPCs have no anger.
            foreach (NpcController it in listTarget_NPC_Choose)
            {
                switch (ProtoBuffData.effectID)
                {
                    case 1:     //每Step HP回复比率
                        int value1 = (int)((float)it.npcLocalData.maxHP * ((float)ProtoBuffData.effectParam1 / 10000f));
                        it.npcLocalData.curHp += value1;
                        it.refreshUI_UpdateHP();
                        break;
                    case 2:     //每Step MP回复比率
                        UnityEngine.Debug.LogError("NPC 没有怒气值！！！  BUFF ID ： " + ProtoBuffData.id.ToString());
                        break;
                    case 3:     //每Step HP回复
                        it.npcLocalData.curHp += ProtoBuffData.effectParam1;
                        it.refreshUI_UpdateHP();
                        break;
                    case 4:     //每Step MP回复
                        UnityEngine.Debug.LogError("NPC 没有怒气值！！！  BUFF ID ： " + ProtoBuffData.id.ToString());
                        break;
                    case 5:     //每Step HP减少比率
                        // hpmax 800 with effectParam1 500 removes (int)40.0 = 40 HP per tick, and
                        // the same 40 is shown as the hurt number.
                        int value = (int)((float)it.npcLocalData.maxHP * ((float)ProtoBuffData.effectParam1 / 10000f));
                        it.npcLocalData.curHp -= value;
                        it.refreshUI_UpdateHP();
                        it.ShowHurtHint(value, false, false);
                        break;
                    case 6:     //每Step MP减少比率
                        UnityEngine.Debug.LogError("NPC 没有怒气值！！！  BUFF ID ： " + ProtoBuffData.id.ToString());
                        break;
                    case 7:     //每Step HP减少
                        it.npcLocalData.curHp -= ProtoBuffData.effectParam1;
                        it.refreshUI_UpdateHP();
                        it.ShowHurtHint(ProtoBuffData.effectParam1, false, false);
                        break;
                    case 8:     //每Step MP减少
                        UnityEngine.Debug.LogError("NPC 没有怒气值！！！  BUFF ID ： " + ProtoBuffData.id.ToString());
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 效果结束
    /// </summary>
    private void buffEffect_endFunc()
    {
        // The flag is cleared before the counter is removed, so a later activation can register a
        // fresh effect timer.
        bEffect_StartCountTime = false;
        // The removal request goes to the TimeManager by key.
        ioo.TimeManager.AddTimeCounter_NeedDelete(effect_key);
    }
    #endregion

    /// <summary>
    /// 激活CD
    /// </summary>
    private bool bStartCD_Active;
    /// <summary>
    /// Cooldown length in seconds, computed in BuffStart from triggerParam or triggerParam2 divided
    /// by 1000.
    /// </summary>
    private float activeCD_value;
    /// <summary>
    /// Seconds counted since the cooldown began; set back to zero when it finishes.
    /// </summary>
    private float timeCounter_active_cd;

    /// <summary>
    /// 该Buff是否需要被删除 (计时删除制)
    /// </summary>
    public bool bNeedDelete = false;
    /// <summary>
    /// Marks the buff deleted without running BuffEnd. Timer callbacks stop acting, and any later
    /// BuffEnd returns at once, so effects are not reverted and the buff is not queued in
    /// DictBuffNeedDelete.
    /// </summary>
    public void StopBuffTimeCounter()
    {
        bNeedDelete = true;
    }
}
