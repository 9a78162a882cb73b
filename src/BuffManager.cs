/*
 * Keeps every active buff in per-target lists, one dictionary for heroes and one for NPCs, and
 * re-evaluates them whenever a game event arrives. Event handlers subscribed in Start wrap each
 * event in a BuffActiveCondition or BuffDeleteCondition and pass it to BuffMonitor_Active or
 * BuffMonitor_Delete, which hand it to every stored BuffData for judgement. Changes found during a
 * scan are not applied inside the loops: deletions are gathered in DictBuffNeedDelete and removed
 * afterwards, and new buff groups collected in List_ActiveBuff_AddNewBuffData are added by a
 * coroutine one frame later. AddBuffGroup gives each added group a fresh counter value and fires
 * the "got a buff" conditions before storing the new entries. The constant classes and condition
 * types after the manager supply the ids and payloads these calls pass around.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Singleton component that owns all buff state and is ticked from Update; reset() returns it to an
/// empty state between uses.
/// </summary>
public class BuffManager : Singleton<BuffManager>, IManagerBase
{
    /// <summary>
    /// Incremented once per AddBuffGroup call and stamped on each BuffData created by that call, so
    /// the group id is the counter value after the increment, starting at 1 after reset.
    /// </summary>
    int buffGroupCounter = 0;
    public int BuffGroupCounter { get { return buffGroupCounter; } }

    /// <summary>
    /// Hero buffs keyed by player entity id; addBuff casts its long id to ulong for this key.
    /// </summary>
    public Dictionary<ulong, List<BuffData>> DictHeroBuffData = new Dictionary<ulong, List<BuffData>>();
    /// <summary>
    /// NPC buffs keyed by npc entity id; NpcController_onNoHP drops a key once its NPC has no HP
    /// left.
    /// </summary>
    public Dictionary<long, List<BuffData>> DictNPCBuffData = new Dictionary<long, List<BuffData>>();
    /// <summary>
    /// Scratch map of buffs to remove, keyed by target id for heroes and NPCs alike; cleared at the
    /// start of each BuffMonitor_Delete and emptied into the two buff dictionaries by
    /// deleteBuffData.
    /// </summary>
    public Dictionary<long, List<BuffData>> DictBuffNeedDelete = new Dictionary<long, List<BuffData>>();

    /// <summary>
    /// Scratch list of buffs whose activation calls for adding a buff group; cleared at the start
    /// of each BuffMonitor_Active and read once its scan is done.
    /// </summary>
    public List<BuffData> List_ActiveBuff_AddNewBuffData = new List<BuffData>();

    #region Unity
    void Awake()
    {
        // Sets the singleton instance in Awake, before the Start subscriptions and any other
        // object's Start can look it up.
        _instance = this;
    }

    void OnDestroy()
    {
        // Each handler added in Start is removed here, so these events stop calling into a
        // destroyed manager.
        PlayerController.OnHURT -= PlayerController_OnHURT;
        PlayerController.OnDEAD -= PlayerController_OnDEAD;
        HeroAttrMgr.OnHeroHPChange -= HeroAttrMgr_OnHeroHPChange;
        HeroAttrMgr.OnHeroMPChange -= HeroAttrMgr_OnHeroMPChange;
        panelFight.OnLevelTimeChange -= panelFight_OnLevelTimeChange; ;
        panelFight.OnChangeRole -= panelFight_OnChangeRole;
        NpcController.onNoHP -= NpcController_onNoHP;
        panelFightFunction.ComboKillNumChange -= panelFightFunction_ComboKillNumChange;
        panelFightFunction.MutiKillNumChange -= panelFightFunction_MutiKillNumChange;
        SceneItemController.OnEnterTrigger -= SceneItemController_OnEnterTrigger;
        SceneItemController.OnDead -= SceneItemController_OnDead;
        BuffData.BuffEndFunc -= BuffData_OnBuffEnd;
    }

    void Start()
    {
        // Subscriptions are paired one for one with the removals in OnDestroy; a handler added
        // here without its removal would keep firing after the manager is gone.
        PlayerController.OnHURT += PlayerController_OnHURT;
        PlayerController.OnDEAD += PlayerController_OnDEAD;
        HeroAttrMgr.OnHeroHPChange += HeroAttrMgr_OnHeroHPChange;
        HeroAttrMgr.OnHeroMPChange += HeroAttrMgr_OnHeroMPChange;
        panelFight.OnLevelTimeChange += panelFight_OnLevelTimeChange;
        panelFight.OnChangeRole += panelFight_OnChangeRole;
        NpcController.onNoHP += NpcController_onNoHP;
        panelFightFunction.ComboKillNumChange += panelFightFunction_ComboKillNumChange;
        panelFightFunction.MutiKillNumChange += panelFightFunction_MutiKillNumChange;
        SceneItemController.OnEnterTrigger += SceneItemController_OnEnterTrigger;
        SceneItemController.OnDead += SceneItemController_OnDead;
        BuffData.BuffEndFunc += BuffData_OnBuffEnd;
    }

    void Update()
    {
        // Only hero buffs are ticked each frame; see countTime_AllBuff_Update.
        countTime_AllBuff_Update();
    }
    #endregion

    /// <summary>
    /// Runs when any buff ends and passes its group and buff ids to every stored hero and NPC buff
    /// through ResetNoHurtTime, so each buff can react to that particular buff ending.
    /// </summary>
    void BuffData_OnBuffEnd(int buffgroupid,int buffid)
    {
        foreach (var tmpPair in DictHeroBuffData)
        {
            foreach (var item in tmpPair.Value)
            {
                item.ResetNoHurtTime(buffgroupid,buffid);
            }
        }

        foreach (var tmpPair in DictNPCBuffData)
        {
            foreach (var item in tmpPair.Value)
            {
                item.ResetNoHurtTime(buffgroupid,buffid);
            }
        }
    }

    /// <summary>
    /// The broken item travels in the condition's scene item slot so buffs that wait for a broken
    /// item can inspect it.
    /// </summary>
    void SceneItemController_OnDead(SceneItemController data)//道具被打碎 - 场景道具单例的时候，可能会在验证行为树的时候出问题
    {
        var activeData = new BuffActiveCondition(BuffConditionActive.CurHeroKillBrokenItem, null, null, data, null, 0);
        BuffMonitor_Active(activeData);
    }

    void SceneItemController_OnEnterTrigger(SceneItemController data)//道具触发了 - 场景道具单例的时候，可能会在验证行为树的时候出问题
    {
        var activeData = new BuffActiveCondition(BuffConditionActive.CurHeroGetTriggedItem, null, null, data, null, 0);
        BuffMonitor_Active(activeData);
    }

    /// <summary>
    /// The current combo kill count goes in Param, so a buff can compare it against its own
    /// threshold.
    /// </summary>
    void panelFightFunction_ComboKillNumChange(int num)
    {
        var activeData = new BuffActiveCondition(BuffConditionActive.ComboKillNumTimes, null, null, null, null, num);
        BuffMonitor_Active(activeData);
    }

    void panelFightFunction_MutiKillNumChange(int num)
    {
        var activeData = new BuffActiveCondition(BuffConditionActive.AOEKillNumTimes, null, null, null, null, num);
        BuffMonitor_Active(activeData);
    }

    /// <summary>
    /// Activation is judged first, so buffs stored on the dying NPC can still answer the NPCDead
    /// condition. Only after that are their timers stopped and the NPC's whole list dropped,
    /// without going through the delete conditions.
    /// </summary>
    void NpcController_onNoHP(NpcController item)
    {
        var activeData = new BuffActiveCondition(BuffConditionActive.NPCDead, null, null, null, item, 0);
        BuffMonitor_Active(activeData);
        if (DictNPCBuffData.ContainsKey(item.npcEntityId))
        {
            foreach (var buffData in DictNPCBuffData[item.npcEntityId])
            {
                buffData.StopBuffTimeCounter();
            }
            DictNPCBuffData.Remove(item.npcEntityId);
        }
    }

    /// <summary>
    /// A role switch both brings a hero in and takes one out, so buffs that end on either are
    /// judged, enter first and out second.
    /// </summary>
    void panelFight_OnChangeRole()
    {
        var deleteData = new BuffDeleteCondition(BuffConditionEnd.HeroEnter);
        var deleteData_1 = new BuffDeleteCondition(BuffConditionEnd.HeroOut);
        BuffMonitor_Delete(deleteData);
        BuffMonitor_Delete(deleteData_1);
    }

    /// <summary>
    /// Both comparison directions are raised with the same remaining time; each BuffData's own
    /// condition decides which one applies and against what threshold. The activation pass runs
    /// before the deletion pass.
    /// </summary>
    void panelFight_OnLevelTimeChange(int leftTime)
    {
        var activeData = new BuffActiveCondition(BuffConditionActive.LevelLeftTimeMoreThan, null, null, null, null, leftTime);
        var activeData_1 = new BuffActiveCondition(BuffConditionActive.LevelLeftTimeLessThan, null, null, null, null, leftTime);
        BuffMonitor_Active(activeData);
        BuffMonitor_Active(activeData_1);

        var deleteData = new BuffDeleteCondition(BuffConditionEnd.LevelLeftTimeLessThan, null, leftTime);
        var deleteData_1 = new BuffDeleteCondition(BuffConditionEnd.LevelLeftTimeMoreThan, null, leftTime);
        BuffMonitor_Delete(deleteData);
        BuffMonitor_Delete(deleteData_1);
    }

    void PlayerController_OnDEAD()
    {
        // An arena fighter dies with no main player: there are no hero buffs to end.
        if (ioo.unitManager.mainPlayer == null) return;
        // The one-argument constructor leaves Param at 0, while SomeHeroDead carries the dead
        // hero's profession in Param.
        var activeData = new BuffActiveCondition(BuffConditionActive.CurHeroDead);
        var activeData_1 = new BuffActiveCondition(BuffConditionActive.SomeHeroDead, null, null, null, null, ioo.unitManager.mainPlayer.Profession);
        BuffMonitor_Active(activeData);
        BuffMonitor_Active(activeData_1);

        // Buffs that end on hero death are removed first; whatever remains for the main player is
        // then only stopped, not removed, and stays in DictHeroBuffData.
        var deleteData = new BuffDeleteCondition(BuffConditionEnd.HeroDead);
        BuffMonitor_Delete(deleteData);

        if (DictHeroBuffData.ContainsKey(ioo.unitManager.mainPlayer.playerEntityID))
        {
            foreach (var buffDataItem in DictHeroBuffData[ioo.unitManager.mainPlayer.playerEntityID])
            {
                buffDataItem.StopBuffTimeCounter();
            }
        }
    }

    void HeroAttrMgr_OnHeroHPChange(HeroData data)
    {
        // The HP ratio is scaled to an int in hundredths of a percent; for example curHp 350 of
        // hpmax 1000 gives 0.35 and then 3500. The fraction is cut off by the cast, so 0.99995
        // gives 9999.
        float curHPValue = (float)data.curHp / (float)data.hpmax;
        int value = (int)(curHPValue * 10000);
        var activeData = new BuffActiveCondition(BuffConditionActive.CurHeroHPLessThanPercent, null, null, null, null, value);
        var activeData1 = new BuffActiveCondition(BuffConditionActive.CurHeroHPMoreThanPercent, null, null, null, null, value);
        // The constructor leaves heroData null, so it is set afterwards so that buffs can tell
        // which hero's HP changed.
        activeData.heroData = data;
        activeData1.heroData = data;
        BuffMonitor_Active(activeData);
        BuffMonitor_Active(activeData1);

        // The deletion checks get the same scaled value in ParamID, so start and end thresholds
        // share the 0 to 10000 scale.
        var deleteData = new BuffDeleteCondition(BuffConditionEnd.HeroHpMoreThanPercent, null, value);
        var deleteData1 = new BuffDeleteCondition(BuffConditionEnd.HeroHpLessThanPercent, null, value);
        deleteData.heroData = data;
        deleteData1.heroData = data;
        BuffMonitor_Delete(deleteData);
        BuffMonitor_Delete(deleteData1);
    }

    void HeroAttrMgr_OnHeroMPChange(HeroData data)
    {
        // Uses the same 0 to 10000 scale as HP, computed from curAnger over curAngerMax; for
        // example 30 of 120 gives 0.25 and then 2500.
        float curMPValue = (float)data.curAnger / (float)data.curAngerMax;
        int value = (int)(curMPValue * 10000);
        var activeData = new BuffActiveCondition(BuffConditionActive.CurHeroMPLessThanPercent, null, null, null, null, value);
        activeData.heroData = data;
        var activeData1 = new BuffActiveCondition(BuffConditionActive.CurHeroMPMoreThanPercent, null, null, null, null, value);
        activeData1.heroData = data;
        BuffMonitor_Active(activeData);
        BuffMonitor_Active(activeData1);

        var deleteData = new BuffDeleteCondition(BuffConditionEnd.HeroMpLessThanPercent, null, value);
        deleteData.heroData = data;
        var deleteData1 = new BuffDeleteCondition(BuffConditionEnd.HeroMpMoreThanPercent, null, value);
        deleteData1.heroData = data;
        BuffMonitor_Delete(deleteData);
        BuffMonitor_Delete(deleteData1);
    }

    /// <summary>
    /// Every stored buff, hero or NPC, refreshes its no-hurt timer before buffs that end on the
    /// hero being hurt are deleted, so the refresh also reaches buffs that this hit then removes.
    /// </summary>
    void PlayerController_OnHURT()
    {
        foreach (var tmpPair in DictHeroBuffData)
        {
            foreach (var item in tmpPair.Value)
            {
                item.RefreshNoHurtTime();
            }
        }

        foreach (var tmpPair in DictNPCBuffData)
        {
            foreach (var item in tmpPair.Value)
            {
                item.RefreshNoHurtTime();
            }
        }

        var deleteData = new BuffDeleteCondition(BuffConditionEnd.HeroGetHurt);
        BuffMonitor_Delete(deleteData);
    }

    /// <summary>
    /// Scans every hero and NPC buff with the same condition. Anything placed in the scratch list
    /// during the scan starts the coroutine that adds the buff groups a frame later, after these
    /// loops are done.
    /// </summary>
    public void BuffMonitor_Active(BuffActiveCondition activeData, bool bClear_List_BuffActive_AddBuffData = true)//buff生效监听
    {
        // Clearing first means only buffs reached by this call are acted on; a nested call, such
        // as the several that judgeActiveCondition_GetBuff makes in a row, clears the list again
        // for its own scan.
        List_ActiveBuff_AddNewBuffData.Clear();

        foreach (var tmpPair in DictHeroBuffData)
        {
            foreach (var item in tmpPair.Value)
            {
                item.JudgeActiveBuff(activeData);
            }
        }

        foreach (var tmpPair in DictNPCBuffData)
        {
            foreach (var item in tmpPair.Value)
            {
                item.JudgeActiveBuff(activeData);
            }
        }

        if (List_ActiveBuff_AddNewBuffData.Count != 0)
        {
            StartCoroutine(ie_activeBuff_AddBuffData());
        }
    }

    /// <summary>
    /// Adds the buff groups collected by one BuffMonitor_Active call, one frame after that call.
    /// </summary>
    IEnumerator ie_activeBuff_AddBuffData()
    {
        // The snapshot is taken before yielding because the shared list can be cleared and
        // refilled by other BuffMonitor_Active calls during the frame's wait.
        List<BuffData> listData = new List<BuffData>(List_ActiveBuff_AddNewBuffData.ToArray());
        yield return 0;
        foreach (var item in listData)
        {
            // Each collected BuffData adds its own group here, outside any loop over the buff
            // dictionaries.
            item.AddBuffGroup();
        }
    }

    /// <summary>
    /// Collects deletions while scanning every hero and NPC buff, then removes them in one step,
    /// because removing from a list or dictionary while a foreach runs over it throws
    /// InvalidOperationException.
    /// </summary>
    public void BuffMonitor_Delete(BuffDeleteCondition deleteData)//buff消失
    {
        DictBuffNeedDelete.Clear();

        foreach (var tmpPair in DictHeroBuffData)
        {
            foreach (var item in tmpPair.Value)
            {
                item.JudgeDeleteBuff(deleteData);
            }
        }

        foreach (var tmpPair in DictNPCBuffData)
        {
            foreach (var buffDataItem in tmpPair.Value)
            {
                buffDataItem.JudgeDeleteBuff(deleteData);
            }
        }

        deleteBuffData();
    }

    /// <summary>
    /// Adds every buff of the given group to one target. id 0 stands for the main player and
    /// BuffTarget.None for Hero; both defaults are resolved in addBuff.
    /// </summary>
    public void AddBuffGroup(int buffGroupID, long id = 0, BuffTarget target = BuffTarget.None, bool bAddBySkill = false)
    {
        // Incremented before any BuffData is built, so all buffs of this group share the new value
        // as their BuffGroupID.
        buffGroupCounter++;
        Protobuff_group pb_group = ioo.protoManager.ProtoBuffGroupMgrTable.get(buffGroupID);
        // The "got a buff" end and start conditions are judged before the new buffs are stored, so
        // they test the buffs already present and the new ones cannot match their own arrival, for
        // example on GetSameIDBuff.
        judgeDisappearCondition_GetBuff(pb_group);
        judgeActiveCondition_GetBuff(pb_group);

        // One BuffData is created per id in the group's list, in list order, each started and
        // given an icon as it is added.
        for (int i = 0; i < pb_group.idList.Count; i++)
        {
            addBuff(pb_group, pb_group.idList[i], id, target, bAddBySkill);
        }
    }

    /// <summary>
    /// Builds, stores, starts and shows one buff; addBuff needs a main player whenever id is 0.
    /// </summary>
    void addBuff(Protobuff_group groupData, int buffID, long id, BuffTarget target, bool bAddBySkill)
    {
        Protobuff buffData = ioo.protoManager.ProtoBuffMgrTable.get(buffID);
        if (id == 0)
        {
            // An id of 0 is replaced by the main player's entity id.
            id = (long)ioo.unitManager.mainPlayer.playerEntityID;//目前暂时认为，BUFF只在当前英雄身上起效果
        }

        if (target == BuffTarget.None)
        {
            target = BuffTarget.Hero;
        }

        // BuffGroupID is the current counter value, set once by the calling AddBuffGroup, not the
        // table's group id.
        BuffData buffDataClass = new BuffData(groupData, buffData, id,target);
        buffDataClass.BuffGroupID = buffGroupCounter;
        buffDataClass.bAddBySkill = bAddBySkill;

        // A new list is made the first time a target gets a buff; after that buffs are appended,
        // so one target can hold several copies of the same buff.
        if (target == BuffTarget.Hero)
        {
            if (DictHeroBuffData.ContainsKey((ulong)id))
            {
                DictHeroBuffData[(ulong)id].Add(buffDataClass);
            }
            else
            {
                List<BuffData> buffDataList = new List<BuffData>();
                buffDataList.Add(buffDataClass);
                DictHeroBuffData.Add((ulong)id, buffDataList);
            }
        }
        else if(target == BuffTarget.NPC)
        {
            if (DictNPCBuffData.ContainsKey(id))
            {
                DictNPCBuffData[id].Add(buffDataClass);
            }
            else
            {
                List<BuffData> buffDataList = new List<BuffData>();
                buffDataList.Add(buffDataClass);
                DictNPCBuffData.Add(id, buffDataList);
            }
        }

        // BuffStart runs only after the buff is in its dictionary, and the icon is set last. With
        // a target other than Hero or NPC the buff is still started and shown but is not stored.
        buffDataClass.BuffStart();

        panelFightFunction.instance.SetBuffIcon(buffDataClass);
    }

    /// <summary>
    /// Applies the deletions gathered in DictBuffNeedDelete. A key is looked up among heroes first,
    /// by casting it to ulong, and then among NPCs; a key found in neither is skipped.
    /// </summary>
    void deleteBuffData()
    {
        //buff统一删除处理
        foreach (var tmpPair in DictBuffNeedDelete)
        {
            if (DictHeroBuffData.ContainsKey((ulong)tmpPair.Key))//是英雄的buff
            {
                foreach (var assembly in tmpPair.Value)
                {
                    // List.Remove takes out only the first matching entry, so each collected item
                    // removes one stored buff.
                    DictHeroBuffData[(ulong)tmpPair.Key].Remove(assembly);
                }
                
                // A target with no buffs left loses its key, so both dictionaries hold only
                // targets that still have buffs.
                if (DictHeroBuffData[(ulong)tmpPair.Key].Count == 0)//如果此buffData已经为空，在将该键值删除
                {
                    DictHeroBuffData.Remove((ulong)tmpPair.Key);
                }
            }
            else if(DictNPCBuffData.ContainsKey(tmpPair.Key))//是NPC的buff
            {
                foreach (var assembly in tmpPair.Value)
                {
                    DictNPCBuffData[tmpPair.Key].Remove(assembly);
                }

                if (DictNPCBuffData[tmpPair.Key].Count == 0)//如果此buffData已经为空，在将该键值删除
                {
                    DictNPCBuffData.Remove(tmpPair.Key);
                }
            }
        }
    }

    /// <summary>
    /// For each buff about to be added, raises four end conditions that carry its table data:
    /// matching buff id, type, type detail and "same id buff". Each BuffMonitor_Delete call applies
    /// its own deletions before the next call is made.
    /// </summary>
    void judgeDisappearCondition_GetBuff(Protobuff_group groupData)
    {
        for (int i = 0; i < groupData.idList.Count; i++)
        {
            Protobuff pb = ioo.protoManager.ProtoBuffMgrTable.get(groupData.idList[i]);
            BuffDeleteCondition deleteData = new BuffDeleteCondition(BuffConditionEnd.HeroGetBuffID, pb, 0);
            BuffDeleteCondition deleteData1 = new BuffDeleteCondition(BuffConditionEnd.HeroGetBuffType, pb, 0);
            BuffDeleteCondition deleteData2 = new BuffDeleteCondition(BuffConditionEnd.HeroGetBuffTypeDetail, pb, 0);
            BuffDeleteCondition deleteData3 = new BuffDeleteCondition(BuffConditionEnd.GetSameIDBuff, pb, 0);
            BuffMonitor_Delete(deleteData);
            BuffMonitor_Delete(deleteData1);
            BuffMonitor_Delete(deleteData2);
            BuffMonitor_Delete(deleteData3);
        }
    }

    /// <summary>
    /// For each buff about to be added, raises the "got buff type", "got buff type detail" and "got
    /// buff id" start conditions with the matching table value in Param.
    /// </summary>
    void judgeActiveCondition_GetBuff(Protobuff_group groupData)
    {
        for (int i = 0; i < groupData.idList.Count; i++)
        {
            Protobuff pb = ioo.protoManager.ProtoBuffMgrTable.get(groupData.idList[i]);
            BuffActiveCondition activeData = new BuffActiveCondition(BuffConditionActive.CurHeroGetBuffType, null, null, null, null, pb.type);
            BuffActiveCondition activeData1 = new BuffActiveCondition(BuffConditionActive.CurHeroGetBuffTypeDetail, null, null, null, null, pb.typeDetail);
            BuffActiveCondition activeData2 = new BuffActiveCondition(BuffConditionActive.CurHeroGetBuffID, null, null, null, null, pb.id);
            BuffMonitor_Active(activeData);
            BuffMonitor_Active(activeData1);
            BuffMonitor_Active(activeData2);
        }
    }

    /// <summary>
    /// Answers whether a buff with the given id, type or type detail is present, stopping at the
    /// first match. The CurHero cases search only hero buffs whose TargetID is the main player; the
    /// Target cases search hero and NPC buffs for the given id. Any other condition returns false.
    /// </summary>
    public bool CheckActiveCondition_HaveBuff(int condition, int param, long id = 0)
    {
        switch (condition)
        {
            case BuffConditionActive.CurHeroHaveBuffID:
                foreach (var tmpHeroPair in DictHeroBuffData)
                {
                    foreach (var buffItem in tmpHeroPair.Value)
                    {
                        // Needs a main player; this is read on every item that is checked.
                        if (buffItem.TargetID == (long)ioo.unitManager.mainPlayer.playerEntityID && buffItem.ProtoBuffData.id == param)
                        {
                            return true;
                        }
                    }
                }
                break;
            case BuffConditionActive.CurHeroHaveBuffType:
                foreach (var tmpHeroPair in DictHeroBuffData)
                {
                    foreach (var buffItem in tmpHeroPair.Value)
                    {
                        if (buffItem.TargetID == (long)ioo.unitManager.mainPlayer.playerEntityID && buffItem.ProtoBuffData.type == param)
                        {
                            return true;
                        }
                    }
                }
                break;
            case BuffConditionActive.CurHeroHaveBuffTypeDetail:
                foreach (var tmpHeroPair in DictHeroBuffData)
                {
                    foreach (var buffItem in tmpHeroPair.Value)
                    {
                        if (buffItem.TargetID == (long)ioo.unitManager.mainPlayer.playerEntityID && buffItem.ProtoBuffData.typeDetail == param)
                        {
                            return true;
                        }
                    }
                }
                break;
            // id defaults to 0, so a caller that leaves it out only matches buffs stored under
            // target id 0.
            case BuffConditionActive.TargetHaveBuffID:
                foreach (var tmpHeroPair in DictHeroBuffData)
                {
                    foreach (var buffItem in tmpHeroPair.Value)
                    {
                        if (buffItem.TargetID ==id && buffItem.ProtoBuffData.id == param)
                        {
                            return true;
                        }
                    }
                }

                foreach (var tmpHeroPair in DictNPCBuffData)
                {
                    foreach (var buffItem in tmpHeroPair.Value)
                    {
                        if (buffItem.TargetID == id && buffItem.ProtoBuffData.id == param)
                        {
                            return true;
                        }
                    }
                }
                break;
            case BuffConditionActive.TargetHaveBuffType:
                foreach (var tmpHeroPair in DictHeroBuffData)
                {
                    foreach (var buffItem in tmpHeroPair.Value)
                    {
                        if (buffItem.TargetID == id && buffItem.ProtoBuffData.type == param)
                        {
                            return true;
                        }
                    }
                }

                foreach (var tmpHeroPair in DictNPCBuffData)
                {
                    foreach (var buffItem in tmpHeroPair.Value)
                    {
                        if (buffItem.TargetID == id && buffItem.ProtoBuffData.type == param)
                        {
                            return true;
                        }
                    }
                }
                break;
            case BuffConditionActive.TargetHaveBuffTypeDetail:
                foreach (var tmpHeroPair in DictHeroBuffData)
                {
                    foreach (var buffItem in tmpHeroPair.Value)
                    {
                        if (buffItem.TargetID == id && buffItem.ProtoBuffData.typeDetail == param)
                        {
                            return true;
                        }
                    }
                }

                foreach (var tmpHeroPair in DictNPCBuffData)
                {
                    foreach (var buffItem in tmpHeroPair.Value)
                    {
                        if (buffItem.TargetID == id && buffItem.ProtoBuffData.typeDetail == param)
                        {
                            return true;
                        }
                    }
                }
                break ;
        }

        return false;
    }

    /// <summary>
    /// Advances each hero buff's activation cooldown and no-hurt timer once per frame; NPC buffs
    /// are not advanced here.
    /// </summary>
    void countTime_AllBuff_Update()
    {
        foreach (var tmpPair in DictHeroBuffData)
        {
            foreach (var item in tmpPair.Value)
            {
                item.CountActiveCD();
                item.CountNoHurtTime();
            }
        }
    }

    /// <summary>
    /// Empties every buff store and clears the buff timers kept by TimeManager. The counter returns
    /// to 0, so the next AddBuffGroup stamps group id 1 again.
    /// </summary>
    public void reset()
    {
        buffGroupCounter = 0;
        DictHeroBuffData.Clear();
        DictNPCBuffData.Clear();
        DictBuffNeedDelete.Clear();
        ioo.TimeManager.ClearBuffTimeCounter();
    }
}

/// <summary>
/// Fine-grained buff kinds, compared with ProtoBuffData.typeDetail in CheckActiveCondition_HaveBuff
/// and passed in Param for CurHeroGetBuffTypeDetail.
/// </summary>
public class BuffTypeDetail
{
    public const int Default = 0;
    public const int Burn = 1;
    public const int Bound = 2;
    public const int Frozen = 3;
    public const int Bleed = 4;
    public const int Poison = 5;
}

/// <summary>
/// Target selection ids. The later names on one line are aliases that reuse earlier values, for
/// example BuffTargetSelf equals CurrentHero (2), while 20 to 30 add ids with no older equivalent.
/// </summary>
public class BuffTargetType
{
    public const int Default = 0;
    public const int AllHero = 1;
    public const int CurrentHero = 2;
    public const int StandByHero = 3;
    public const int AliveHero = 4;
    public const int DeadHero = 5;
    public const int Hero_1 = 6;
    public const int Hero_2 = 7;
    public const int Hero_3 = 8;
    public const int Hero_4 = 9;
    public const int AllEnemy = 10;
    public const int Boss = 11;
    public const int AllEnemyWithoutBoss = 12;
    public const int Enemy_Big = 13;
    public const int Enemy_Small = 14;
    public const int Enemy_ShieldDefence = 15;
    public const int Enemy_Sky = 16;
    public const int Enemy_HaveDefenceSkill = 17;
    public const int Enemy_Without_Boss_Shield_Defence = 18;
    public const int Enemy_Without_Shield_Defence = 19;
    public const int BuffTargetAllHeros = AllHero, BuffTargetSelf = CurrentHero, BuffOtherHeros = StandByHero;
    public const int AllAliveHeros = AliveHero, TargetDeathHero = DeadHero, BuffTargetAllNPCs = AllEnemy;
    public const int BuffTargetTuoguanNPCs = Boss, BuffTargetNOTuoguanNPCs = AllEnemyWithoutBoss, TargetNormalMonster = Enemy_Small;
    public const int BuffTargetPlayer = 20, BuffTargetDaji = 21, BuffTargetMeizhu = 22, BuffTargetTangsheng = 23, BuffTargetZhidanxia = 24;
    public const int TargetNormalNPC = 25, TargetWeakMonster = 26, TargetAttackMonster = 27, TargetBornMonster = 28;
    public const int TargetAllNOTuoguanNPCs = 29, TargetAllNOTuoguanNOShenquanNPCs = 30;
}

/// <summary>
/// RandomAll and RandomPart are aliases that share the values of All (1) and RandomSome (2).
/// </summary>
public class BuffTargetChooseType
{
    public const int All = 1;
    public const int RandomSome = 2;
    public const int RandomAll = All, RandomPart = RandomSome;
}

/// <summary>
/// Start condition ids held in BuffActiveCondition.ConditionID. No constant uses 8, 35, 39 or 43.
/// </summary>
public class BuffConditionActive
{
    public const int Default = 0;
    public const int CurHeroAttackEnemy = 1;
    public const int CurHeroAttackEnemy_Crit = 2;
    public const int CurHeroKillEnemy = 3;
    public const int CurHeroKillEnemy_Crit = 4;
    public const int CurHeroKillEnemy_OneTime = 5;
    public const int ComboKillNumTimes = 6;
    public const int AOEKillNumTimes = 7;
    public const int CurHeroUseSkill = 9;
    public const int CurHeroUseSkillKillEnemy = 10;
    public const int CurHeroHurt = 11;
    public const int CurHeroHurt_Crit = 12;
    public const int CurHeroHurt_Rigid = 13;
    public const int CurHeroHurt_WillKill = 14;
    public const int CurHeroNoHurtInSeconds = 15;
    public const int CurHeroKillBrokenItem = 16;
    public const int CurHeroGetTriggedItem = 17;
    public const int CurHeroGetDropItem = 18;
    public const int CurHeroHPLessThanPercent = 19;
    public const int CurHeroHPMoreThanPercent = 20;
    public const int CurHeroMPLessThanPercent = 21;
    public const int CurHeroMPMoreThanPercent = 22;
    public const int LevelLeftTimeMoreThan = 23;
    public const int LevelLeftTimeLessThan = 24;
    public const int CurHeroDead = 25;
    public const int SomeHeroDead = 26;
    public const int CurHeroUseOrgan = 27;
    public const int CurHeroOnFloorType = 28;
    public const int TargetOnFloorType = 29;
    public const int CurHeroState = 30;
    public const int TargetState = 31;
    public const int CurHeroHaveBuffType = 32;
    public const int CurHeroHaveBuffTypeDetail = 33;
    public const int CurHeroHaveBuffID = 34;
    public const int CurHeroGetBuffType = 36;
    public const int CurHeroGetBuffTypeDetail = 37;
    public const int CurHeroGetBuffID = 38;
    public const int TargetHaveBuffType = 40;
    public const int TargetHaveBuffTypeDetail = 41;
    public const int TargetHaveBuffID = 42;
    public const int NPCDead = 44;
    public const int CurHeroAttackEnemy_probability = 45;
    public const int CurHeroHurt_probability_CD = 46;
}

/// <summary>
/// End condition ids held in BuffDeleteCondition.ConditionID. No constant uses 18.
/// </summary>
public class BuffConditionEnd
{
    public const int Default = 0;
    public const int CountTime = 1;
    public const int GetSameIDBuff = 2;
    public const int HeroEnter = 3;
    public const int HeroOut = 4;
    public const int HeroGetHurt = 5;
    public const int HeroHpLessThanPercent = 6;
    public const int HeroHpMoreThanPercent = 7;
    public const int HeroMpLessThanPercent = 8;
    public const int HeroMpMoreThanPercent = 9;
    public const int LevelLeftTimeMoreThan = 10;
    public const int LevelLeftTimeLessThan = 11;
    public const int HeroDead = 12;
    public const int HeroOnFloorType = 13;
    public const int HeroOnState = 14;
    public const int HeroGetBuffType = 15;
    public const int HeroGetBuffTypeDetail = 16;
    public const int HeroGetBuffID = 17;
    public const int EndNow = 19;
    public const int ShieldTimesZero = 20;
}

/// <summary>
/// Payload for one activation check; which fields are filled depends on the event, and every unused
/// reference field stays null.
/// </summary>
public class BuffActiveCondition
{
    public int ConditionID;//生效条件ID
    public Protobuff GetBuffData;//获得的Buff数据
    public Protoskill SkillData;//技能数据
    public SceneItemController SceneItemCtrlData;//道具数据
    public NpcController NpcCtrlData;//NPC死亡对象
    public int Param;//参数
    public HeroData heroData;//HP/MP 改变英雄
    /// <summary>
    /// For events with no payload; Param stays 0.
    /// </summary>
    public BuffActiveCondition(int buffActiveCondition)
    {
        ConditionID = buffActiveCondition;
        GetBuffData = null;
        SkillData = null;
        SceneItemCtrlData = null;
        NpcCtrlData = null;
        Param = 0;
        heroData = null;
    }
    /// <summary>
    /// Several callers use this form with nulls and put a number in the last argument, such as a
    /// kill count, remaining time, scaled HP or profession.
    /// </summary>
    public BuffActiveCondition(int buffActiveCondition,Protobuff getBuffData, Protoskill skillData,SceneItemController sceneItemCtrl = null,NpcController npcCtrl = null, int paramID = 0)
    {
        ConditionID = buffActiveCondition;
        GetBuffData = getBuffData;
        SkillData = skillData;
        SceneItemCtrlData = sceneItemCtrl;
        NpcCtrlData = npcCtrl;
        Param = paramID;
        heroData = null;
    }
}

/// <summary>
/// Payload for one deletion check; ParamID carries the number being compared, such as the scaled HP
/// or the remaining level time.
/// </summary>
public class BuffDeleteCondition
{
    public int ConditionID;//消失条件ID
    public Protobuff GetBuffData;//获得的Buff数据
    public int ParamID;//参数
    public HeroData heroData;//HP/MP 改变英雄
    public BuffDeleteCondition(int buffDeleteCondition)
    {
        ConditionID = buffDeleteCondition;
        GetBuffData = null;
        ParamID = 0;
        heroData = null;
    }
    /// <summary>
    /// judgeDisappearCondition_GetBuff passes the incoming buff's table data here with ParamID 0.
    /// </summary>
    public BuffDeleteCondition(int buffDeleteCondition, Protobuff getBuffData, int paramID)
    {
        ConditionID = buffDeleteCondition;
        GetBuffData = getBuffData;
        ParamID = paramID;
        heroData = null;
    }
}

/// <summary>
/// Drop source kinds, numbered from 0 like the other constant tables.
/// </summary>
public class BuffConditionActive_DropType
{
    public const int Default = 0;
    public const int BOSS = 1;
    public const int TreasureBox = 2;
    public const int NormalMonster = 3;
}

/// <summary>
/// Who an added buff lands on: 0 for the buff's owner, 1 for the NPC that was hit.
/// </summary>
public class BuffEffectType_AddBuffTargetType
{
    public const int Self = 0;//自己
    public const int AttackNPC = 1;//攻击到的NPC
}

/// <summary>
/// Holds the group id, target id and target kind that AddBuffGroup takes as its arguments.
/// </summary>
public class BuffAddData
{
    public int buffGroupID;
    public long id;
    /// <summary>
    /// The None initializer is always overwritten, because the only constructor assigns targetType.
    /// </summary>
    public BuffTarget targetType = BuffTarget.None;

    public BuffAddData(int buffGroupid, long targetid, BuffTarget target)
    {
        buffGroupID = buffGroupid;
        id = targetid;
        targetType = target;
    }
}
