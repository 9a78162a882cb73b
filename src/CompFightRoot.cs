/*
 * Combat helper on a unit's GameObject that finds targets, spawns skill effects, computes damage
 * and hands out buffs. The rectangle and sector scans walk a dictionary of units and skip dead or
 * spent targets. They retry bosses at extra heights and scene items at child points, and narrow
 * catch-type skills down to the caught monster. Effect methods look an ID up in the effect table,
 * fetch the prefab from the effect manager, instantiate it and bind it to this transform or to a
 * unit. Both damage formulas rely on values OnEnable loads, and each leaves a crit flag in a field
 * that its hurt method then forwards.
 */
using UnityEngine;
using Xft;
using System.Collections.Generic;

public class CompFightRoot : MonoBehaviour
{
    /// <summary>
    /// Name of the child transform whose own children act as extra hit points on a scene item. The
    /// scans look for it directly under the item and, failing that, under the item's first child.
    /// </summary>
    const string _SCENE_ITEM_POINT_LIST_NAME = "PointList";
    public int attackType;

    /// <summary>
    /// Stays 1 until OnEnable overwrites it from default entry 3001. In both damage formulas, when
    /// the raw hit times this factor reaches the target's defence, defence is subtracted linearly;
    /// otherwise the hit falls off quadratically. With a factor of exactly 1, the (1 - factor) term
    /// makes every hit below defence deal 0.
    /// </summary>
    private float _break_defence_param = 1; // 破防系数

    /// <summary>
    /// Cap on crit chance, read from default entry 3002 in OnEnable. Both formulas clamp the
    /// computed crit rate down to it, so with a cap of 0.5 stats adding up to 0.8 still roll at
    /// 50%.
    /// </summary>
    private float _max_crit_percent;

    /// <summary>
    /// Crit flag of the last HurtNPCValue_New call, which resets it first. hurtTagetNpcControll
    /// reads it right afterwards to pass to loseNpcHp, so it only describes the most recent
    /// computation.
    /// </summary>
    private bool _bCrit;
    /// <summary>
    /// Same role for HurtPlayerValue_New; both hurtTargetPlayerControl overloads read it when
    /// calling losePlayerHp.
    /// </summary>
    private bool _bCrit_Player;
    private Vector3 pos_Debug;
    private Vector3 right_Debug;
    private Vector3 left_Debug;
    private Vector3 forward_Debug;
    private Vector3 Up_Debug;
    /// <summary>
    /// Last instance created by InstantiateEffect; the other instantiate methods leave it
    /// unchanged.
    /// </summary>
    [HideInInspector]
    public GameObject CurEffect;

    // 加载默认数据表
    void OnEnable ()
    {
        // 获取默认数据表，破防系数
        string paramStr = ioo.protoManager.Protodefaultdate.get(3001).valueString[0];
        // Both table values are re-read every time the component is enabled. float.TryParse writes
        // 0 to its out argument on failure, so an unparsable entry leaves the factor at 0 rather
        // than the initial 1 once the error is logged.
        float value1 = 1f;
        if (! float.TryParse(paramStr, out value1))
        {
            Debug.LogError("默认数据表，破防系数填写错误！！！");
        }
        _break_defence_param = value1;

        // 获取默认数据表，暴击最大概率
        float valuePercent = 0;
        string percentStr = ioo.protoManager.Protodefaultdate.get(3002).valueString[0];
        // As above, a failed parse logs and leaves the cap at 0. Only forced crits can then
        // happen, because the random roll requires a rate above 0.
        if (! float.TryParse(percentStr, out valuePercent))
        {
            Debug.LogError("默认数据表，暴击最大概率填写错误！！！");
        }
        _max_crit_percent = valuePercent;
    }

    /// <summary>
    /// Box hit test over every unit in unitContainer; param holds three values read in order as w,
    /// l, h, and RectangRange applies offsetPos in the caster's local frame. Each unit is added at
    /// most once: by its own position, or by the first boss height or scene-item point that lands
    /// inside. Returns null when nothing is hit and the full list for ordinary skills. For catch
    /// skill types it returns a list holding only the caught monster, which may be empty.
    /// </summary>
    public List<UnitController> checkRectangleUnitController(UnitController oneselfControler,List<float> param,Vector3 offsetPos,Dictionary<long,UnitController> unitContainer,PlayerCompFight.PlayerSkillType type = PlayerCompFight.PlayerSkillType.None,bool bCheckMultiPoint=false)
    {
        List<UnitController> List_UnitController = new List<UnitController>();

        float w = param[0];
        float l = param[1];
        float h = param[2];
        foreach (KeyValuePair<long, UnitController> kvp in unitContainer)
        {
            if (kvp.Value is NpcController)
            {
                NpcController tempNpcController = ((NpcController)kvp.Value);
                // Because of this continue, dead NPCs and NPCs whose info type is 6 are never
                // hittable, not even through the boss hit-height retry below.
                if (tempNpcController.state == (int)NpcController.BehaviourState.bsDead || tempNpcController.npcInfo.type == 6)
                    continue;
            }
            else if (kvp.Value is SceneItemController)
            {
                SceneItemController tempSceneItemController = ((SceneItemController)kvp.Value);
                // A scene item with no attack times left is skipped before any geometry is tested.
                if (tempSceneItemController.LocalData.AttackTimes == 0)
                    continue;
            }
            // A hit on the unit's own position finishes this unit; the fallbacks below run only
            // after a miss.
            if (RectangRange(oneselfControler.transform, kvp.Value.transform, l, w, h, offsetPos))
            {
                List_UnitController.Add(kvp.Value);
                continue;
            }
            else if (kvp.Value is NpcController)
            {
                NpcController tempNpcController = ((NpcController)kvp.Value);
                // Bosses with a hitPoint_height list get a second chance: each entry is added to
                // the boss's y and the box test is repeated, stopping at the first height that
                // fits. For example, heights {1.5, 3} on a boss at y 0 test points at y 1.5 and
                // then at y 3.
                if (tempNpcController.npcInfo.type_detail == (int)Protocolnpc.NPC_TYPE_DETAIL.boss && tempNpcController.npcInfo.hitPoint_height.Count != 0)
                {
                    for (int i = 0; i < tempNpcController.npcInfo.hitPoint_height.Count; i++)
                    {
                        bool bInRange = RectangRange(oneselfControler.transform, kvp.Value.transform, l, w, h, offsetPos, tempNpcController.npcInfo.hitPoint_height[i]);
                        if (bInRange)
                        {
                            List_UnitController.Add(kvp.Value);
                            break;
                        }
                    }
                }
            }
            else if(bCheckMultiPoint && kvp.Value is SceneItemController)
            {
                // Each child of the point list is tested as a separate target position; the first
                // one inside adds the item and ends the loop.
                Transform transPointList = kvp.Value.trans.Find(_SCENE_ITEM_POINT_LIST_NAME);
                if (null != transPointList)
                {
                    for (int i = 0; i < transPointList.childCount; ++i)
                    {
                        Transform transPoint = transPointList.GetChild(i);
                        bool bInRange = RectangRange(oneselfControler.transform, transPoint, l, w, h, offsetPos);
                        if (bInRange)
                        {
                            List_UnitController.Add(kvp.Value);
                            break;
                        }
                    }
                }
                else
                {
                    // Without a point list directly under the item, the lookup repeats one level
                    // down on its first child. If that also finds nothing, the item stays out of
                    // the list.
                    Transform transCache = kvp.Value.trans.GetChild(0);
                    transPointList = transCache.Find(_SCENE_ITEM_POINT_LIST_NAME);
                    if (null != transPointList)
                    {
                        for (int i = 0; i < transPointList.childCount; ++i)
                        {
                            Transform transPoint = transPointList.GetChild(i);
                            bool bInRange = RectangRange(oneselfControler.transform, transPoint, l, w, h, offsetPos);
                            if (bInRange)
                            {
                                List_UnitController.Add(kvp.Value);
                                break;
                            }
                        }
                    }
                }
            }
        }
        if (List_UnitController.Count != 0)
        {
            // Catch skill types keep only NPCs whose npcEntityId matches the unit manager's caught
            // monster. When no monster is caught or none matches, an empty list comes back instead
            // of null, so callers must handle both.
            if (type == PlayerCompFight.PlayerSkillType.Catch_Attack ||
                type == PlayerCompFight.PlayerSkillType.Catch_Attack2 ||
                type == PlayerCompFight.PlayerSkillType.Catch_Attack3 ||
                type == PlayerCompFight.PlayerSkillType.Catch_Attack4 ||
                type == PlayerCompFight.PlayerSkillType.Catch_Attack5 ||
                type == PlayerCompFight.PlayerSkillType.Catch_Skill1 ||
                type == PlayerCompFight.PlayerSkillType.Catch_Skill2 ||
                type == PlayerCompFight.PlayerSkillType.Catch_Skill3)
            {
                List<UnitController> needCatchUnitControllers = new List<UnitController>();
                for (int i = 0; i < List_UnitController.Count; i++)
                {
                    if (List_UnitController[i] is NpcController && ioo.unitManager.CatchedMonster != null && ioo.unitManager.CatchedMonster.npcEntityId == ((NpcController)List_UnitController[i]).npcEntityId)
                    {
                        needCatchUnitControllers.Add(List_UnitController[i]);
                    }
                }
                return needCatchUnitControllers;
            }
            return List_UnitController;
        }
        return null;
    }
    // self 为主角，enemy 为目标
    public bool RectangRange(Transform self, Transform enemy, float width, float length, float hight, Vector3 offset, float addHeight = 0)
    {
        // Box test in self's local frame. addHeight lifts the target point and is used for boss
        // hit heights; 0 means the raw position.
        Vector3 targetPosition = enemy.position;
        if (addHeight != 0)
        {
            targetPosition.y += addHeight;
        }

        // offset is turned by self's rotation, so (0,0,2) always means two units ahead of the
        // caster, whichever way it faces.
        Vector3 attackSelfPos = self.position + self.rotation * offset;

        // Four reference points around the origin, all turned by self's rotation: half the width
        // to the right and to the left, the full length forward and the full height up.
        Vector3 attackArea1 = self.rotation * Vector3.right * (width / 2) + attackSelfPos;
        Vector3 attackArea2 = self.rotation * Vector3.left * (width / 2) + attackSelfPos;
        Vector3 attackArea3 = self.rotation * Vector3.forward * length + attackSelfPos;
        Vector3 attackArea4 = self.rotation * Vector3.up * hight + attackSelfPos;

        // The three horizontal points are pulled back to the origin's height so a pitched caster
        // does not tilt the floor of the box; the up point keeps its height.
        attackArea1.y = attackSelfPos.y;
        attackArea3.y = attackSelfPos.y;
        attackArea2.y = attackSelfPos.y;

        Vector3 vecA = attackArea2 - attackSelfPos;
        Vector3 vecB = attackArea1 - attackSelfPos;
        Vector3 vecC = attackArea3 - attackSelfPos;
        Vector3 vecD = attackArea4 - attackSelfPos;

        Vector3 vecA1 = attackArea2 - targetPosition;
        Vector3 vecB1 = attackArea1 - targetPosition;
        Vector3 vecC1 = attackArea3 - targetPosition;
        Vector3 vecD1 = attackArea4 - targetPosition;


        Vector3 vecForwardRight = attackArea3 - attackSelfPos;
        Vector3 vecForwardUp = attackArea4 - attackSelfPos;


        // The target must first lie strictly in front of and strictly above the origin, since both
        // dot products must exceed 0. A target at exactly the origin's height gives 0 against the
        // up vector and is rejected.
        Vector3 vec = targetPosition - attackSelfPos;
        if ((Vector3.Dot(vecForwardRight, vec) > 0) && (Vector3.Dot(vecForwardUp, vec)) > 0)
        {
            // For each reference point P, an angle of at most 90 degrees between P - origin and P
            // - target means the target does not pass P along that axis. Example with no rotation,
            // width 4, length 10, height 2: the points are (2,0,0), (-2,0,0), (0,0,10) and
            // (0,2,0). Target (1,1,5) passes all four, while (0,1,12) fails the forward one
            // because (0,0,10) - (0,1,12) points backwards.
            float angle1 = Vector3.Angle(vecA, vecA1);
            float angle2 = Vector3.Angle(vecC, vecC1);
            float angle3 = Vector3.Angle(vecB, vecB1);
            float angle4 = Vector3.Angle(vecD, vecD1);
            if (angle1 > 90 || angle2 > 90 || angle3 > 90 || angle4 > 90)
            {
                return false;
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Sector hit test. param is read as radius, full opening angle in degrees and height, and the
    /// sector is centred at the caster's position plus offsetPos turned by its rotation.
    /// judgeItemsInSectorRange does the adding, and its return value only says whether the target
    /// fell inside the circle and height band. A target inside the circle but outside the angle
    /// therefore counts as handled and gets no boss or point retry. The null result, full list and
    /// catch filtering work as in checkRectangleUnitController.
    /// </summary>
    public List<UnitController> checkSectorUnitController(UnitController oneselfControler,List<float> param,Vector3 offsetPos,Dictionary<long,UnitController> unitContainer, PlayerCompFight.PlayerSkillType type = PlayerCompFight.PlayerSkillType.None, bool bCheckMultiPoint = false)
    {
        List<UnitController> List_UnitController = new List<UnitController>();
         
        float radius = param[0];
        float angle = param[1];
        float height = param[2];
        Vector3 position = oneselfControler.transform.position + oneselfControler.transform.rotation * offsetPos;
        foreach (KeyValuePair<long,UnitController> controller in unitContainer)
        {
            bool bInSector = judgeItemsInSectorRange(position,oneselfControler,controller.Value,radius,angle,height,ref List_UnitController);
            if (!bInSector)
            {
                if (controller.Value is NpcController)
                {
                    NpcController ncro = (NpcController)controller.Value;
                    // Living bosses with hit heights retry once per height. The loop stops at the
                    // first height inside the circle and band, so the boss is added at most once.
                    if (ncro.npcInfo.type_detail == (int)Protocolnpc.NPC_TYPE_DETAIL.boss && ncro.npcInfo.hitPoint_height.Count != 0 && ncro.state != (int)NpcController.BehaviourState.bsDead)
                    {
                        for (int i = 0; i < ncro.npcInfo.hitPoint_height.Count; i++)
                        {
                            bool bInHitPoint = judgeItemsInSectorRange(position,oneselfControler,controller.Value,radius,angle,height,ref List_UnitController,ncro.npcInfo.hitPoint_height[i]);
                            if (bInHitPoint)
                            {
                                break;
                            }
                        }
                    }
                }
                else if(bCheckMultiPoint && controller.Value is SceneItemController)
                {
                    SceneItemController sceneItem = (SceneItemController)controller.Value;
                    // Scene items are retried only while they have attack times left. Each point
                    // transform replaces the item's own position in the test, with no height
                    // offset.
                    if(sceneItem.LocalData.AttackTimes != 0)
                    {
                        Transform transPointList = controller.Value.trans.Find(_SCENE_ITEM_POINT_LIST_NAME);
                        if (null != transPointList)
                        {
                            for (int i = 0; i < transPointList.childCount; ++i)
                            {
                                Transform transPoint = transPointList.GetChild(i);
                                bool bInHitPoint = judgeItemsInSectorRange(position,oneselfControler,controller.Value,radius,angle,height,ref List_UnitController, 0, transPoint);
                                if (bInHitPoint)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Same one-level-down fallback as in the box test when the point list
                            // is not a direct child.
                            Transform transCache = controller.Value.trans.GetChild(0);
                            transPointList = transCache.Find(_SCENE_ITEM_POINT_LIST_NAME);
                            if (null != transPointList)
                            {
                                for (int i = 0; i < transPointList.childCount; ++i)
                                {
                                    Transform transPoint = transPointList.GetChild(i);
                                    bool bInHitPoint = judgeItemsInSectorRange(position,oneselfControler,controller.Value,radius,angle,height,ref List_UnitController, 0, transPoint);
                                    if (bInHitPoint)
                                    {
                                        break;
                                    }
                                }
                            }
                        }                      
                    }
                }
            }
        }
        // Catch filtering is identical to the box test: only the caught monster survives, possibly
        // leaving an empty list.
        if (List_UnitController.Count != 0)
        {
            if (type == PlayerCompFight.PlayerSkillType.Catch_Attack ||
                type == PlayerCompFight.PlayerSkillType.Catch_Attack2 ||
                type == PlayerCompFight.PlayerSkillType.Catch_Attack3 ||
                type == PlayerCompFight.PlayerSkillType.Catch_Attack4 ||
                type == PlayerCompFight.PlayerSkillType.Catch_Attack5 ||
                type == PlayerCompFight.PlayerSkillType.Catch_Skill1 ||
                type == PlayerCompFight.PlayerSkillType.Catch_Skill2 ||
                type == PlayerCompFight.PlayerSkillType.Catch_Skill3)
            {
                List<UnitController> needCatchUnitControllers = new List<UnitController>();
                for (int i = 0; i < List_UnitController.Count; i++)
                {
                    if (List_UnitController[i] is NpcController && ioo.unitManager.CatchedMonster != null && ioo.unitManager.CatchedMonster.npcEntityId == ((NpcController)List_UnitController[i]).npcEntityId)
                    {
                        needCatchUnitControllers.Add(List_UnitController[i]);
                    }
                }
                return needCatchUnitControllers;
            }
            return List_UnitController;
        }
        return null;
    }
    /// <summary>
    /// Tests one target against a circle of the given radius around centerPos. Returns false for
    /// dead NPCs, NPCs of info type 6, spent scene items, and targets outside the radius or the
    /// height band. Returns true for anything inside both. Only targets that are also within half
    /// the opening angle are appended to controllerList, and every target returning true gets
    /// bHurtForward set. point replaces the target position and addHeight raises it.
    /// </summary>
    private bool judgeItemsInSectorRange(Vector3 centerPos,UnitController self,UnitController target,float radius,float angle, float height,ref List<UnitController> controllerList,float addHeight = 0 ,Transform point = null)
    {
        bool bHeight = false;
        if (target is NpcController)
        {
            NpcController ncro = (NpcController)target;
            if (ncro.state == (int)NpcController.BehaviourState.bsDead || ncro.npcInfo.type == 6)
            {
                return false;
            }
            // For move_weak_point NPCs the distance ignores height, because the target is first
            // moved to the centre's y. Every other target uses full 3D distance, so a large height
            // gap alone can push it past the radius.
            if (ncro.npcInfo.type_detail == (int)Protocolnpc.NPC_TYPE_DETAIL.move_weak_point)
            {
                bHeight = true;
            }
        }
        else if (target is SceneItemController)
        {
            SceneItemController sictr = (SceneItemController)target;
            if (0 == sictr.LocalData.AttackTimes)
            {
                return false;
            }
        }
        Vector3 targetPosition = new Vector3();
        if (null != point)
        {
            targetPosition = point.transform.position;
        }
        else
        {
            targetPosition = target.transform.position;
        }

        if (addHeight != 0)
        {
            targetPosition.y += addHeight;
        }
        float distance = 0;
        if (bHeight)
        {
            Vector3 targetHeightPos = new Vector3(targetPosition.x, centerPos.y, targetPosition.z);
            distance = Mathf.Abs(Vector3.Distance(targetHeightPos, centerPos));
        }
        else
        {
            distance = Mathf.Abs(Vector3.Distance(targetPosition, centerPos));
        }


        //首先排除掉不在圆中的目标
        if (distance < radius)
        {
            // The height band is doubled: half the vertical gap must be under height. With height
            // 1.5, a gap of 2.5 passes (1.25) and a gap of 3.2 fails (1.6).
            float distanceHeight = Mathf.Abs(centerPos.y - targetPosition.y);
            if (distanceHeight / 2 < height)
            {
 
                // The angle is measured on the flat XZ plane. Players aim with
                // fighter.curCastSkillForward, while NPCs and pets use their transform forward.
                // Any other caster type leaves the angle at 0, so the angle check always passes.
                Vector3 centerPosDir = new Vector3(centerPos.x,0,centerPos.z);
                Vector3 targetPosDir = new Vector3(targetPosition.x,0,targetPosition.z);
                Vector3 dirForTargetInSelf = targetPosDir - centerPosDir;
                float angleControllerTarget = 0;
                if (self is PlayerController)
                {
                    angleControllerTarget = Vector3.Angle(((PlayerController)self).fighter.curCastSkillForward, dirForTargetInSelf);
                }
                else if (self is NpcController)
                {
                    angleControllerTarget = Vector3.Angle(self.transform.forward, dirForTargetInSelf);
                }
                else if (self is PetController)
                {
                    angleControllerTarget = Vector3.Angle(((PetController)self).transform.forward, dirForTargetInSelf);
                }

                // angle is the full opening, so 90 accepts targets up to 45 degrees either side.
                // bHurtForward is written even when this check fails, as long as the target is
                // inside the circle and band.
                if (angleControllerTarget <= angle / 2)
                {
                    controllerList.Add(target);
                }
                target.bHurtForward = dirForTargetInSelf;
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }
    /// <summary>
    /// Spawns one effect for this unit, facing opposite to forward; an ID of 0 does nothing.
    /// Root-bound effects use this transform, while others look up a bind child by name and stay at
    /// their instantiated pose if none is found. Transform mode places the effect at the bind point
    /// with no parent and never calls SetActive here. Follow mode parents it with zero local offset
    /// and activates it.
    /// </summary>
    public void playeSkillEffect(int effectID,Vector3 forward)
    {
        if (effectID == 0)
        {
            return;
        }
        GameObject effectObj = null;
        Protoeffect effectData = Singleton<ProtoManager>.instance.ProtoeffectMgrTable.get(effectID);
        effectObj = ioo.efectManager.Get(effectData.name);
        if (effectObj == null)
        {
            effectObj = ioo.efectManager.Get(effectData.name);
        }
        if (effectObj == null)
        {
            Debug.LogWarning("effect not find : " + effectData.name);
        }
        GameObject effect = Instantiate(effectObj) as GameObject;
        effect.transform.rotation = Quaternion.identity;
        effect.transform.localScale = Vector3.one;
        if (effectData.bindname == "root")
        {
            if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Transform)
            {
                effect.transform.position = base.transform.position;
                effect.transform.forward =  - forward;
                effect.transform.parent = null;
            }
            else if(effectData.followAction == (int)Protoeffect.FollowActionType.eType_Follow)
            {
                effect.transform.parent = base.transform;
                effect.transform.localPosition = Vector3.zero;
                effect.transform.localScale = Vector3.one;
                effect.transform.forward = - forward;
                effect.SetActive(true);
            }
        }
        else
        {
            Transform target = base.transform.FindChild(effectData.bindname);
            if (target != null)
            {
                if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Transform)
                {
                    effect.transform.position = target.transform.position;
                    effect.transform.forward = - forward;
                    effect.transform.parent = null;
                }
                else if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Follow)
                {
                    effect.transform.parent = target.transform;
                    effect.transform.localPosition = Vector3.zero;
                    effect.transform.forward = - forward;
                    effect.transform.localScale = Vector3.one;
                    effect.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Spawns an effect bound to this transform through InstantiateEffect and returns its weapon
    /// trails, or null for ID 0.
    /// </summary>
    public XWeaponTrail[] playeSkillEffect(int effectID,HeroData data)
    {
        if (effectID == 0)
        {
            return null;
        }
        Protoeffect effectData = Singleton<ProtoManager>.instance.ProtoeffectMgrTable.get(effectID);
        GameObject effectObj =ioo.efectManager.Get(effectData.name);
        if (effectObj == null)
        {
            effectObj = ioo.efectManager.Get(effectData.name);
        }

        XWeaponTrail[] trails = InstantiateEffect(effectObj,effectData);
        return trails;
    }
    /// <summary>
    /// Creates an effect GameObject bound to controller and returns it, or null for ID 0. An
    /// exception during the retry or the instantiation is caught, logged with the effect name and
    /// turned into a null return.
    /// </summary>
    public GameObject GetGameObjEffect(UnitController controller, int effectID)
    {
        if (effectID == 0)
        {
            return null;
        }
        string packageName = string.Empty;
        GameObject effectObj = null;
        Protoeffect effectData = Singleton<ProtoManager>.instance.ProtoeffectMgrTable.get(effectID);
        effectObj = ioo.efectManager.Get(effectData.name);
        try
        {
            if (effectObj == null)
            {
                effectObj = ioo.efectManager.Get(effectData.name);
            }
            GameObject game = InstantiateGameObjEffect(effectObj, effectData, controller);
            return game;
        }
        catch (System.Exception)
        {
            Debug.LogError("特效包：" + packageName + "      特效：" + effectData.name);
            return null;
        }
    }
    /// <summary>
    /// Instantiates effectObj, binds it to unit (or to this transform when unit is null) and
    /// registers it with that unit. Root binding copies position and rotation in Transform mode or
    /// parents the effect in Follow mode. Named binding searches the unit's transform first, then
    /// its first child. Unlike InstantiateEffect, it returns the GameObject and neither collects
    /// trails nor sets CurEffect.
    /// </summary>
    public GameObject InstantiateGameObjEffect(GameObject effectObj, Protoeffect effectData, UnitController unit = null)
    {
        if (effectObj == null)
        {
            Debug.LogError("获取不到特效:" + effectData.name);
        }
        GameObject effect = Instantiate(effectObj) as GameObject;
        effect.transform.rotation = Quaternion.identity;
        effect.transform.localScale = Vector3.one;
        Transform trans;
        if (unit == null)
        {
            trans = base.transform;
        }
        else
        {
            trans = unit.transform;
        }
        if (effectData.bindname == "root")
        {
            if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Transform)
            {
                effect.transform.position = trans.position;
                effect.transform.rotation = trans.rotation;
                effect.transform.parent = null;
            }
            else if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Follow)
            {
                effect.transform.parent = trans;
                effect.transform.localPosition = Vector3.zero;
                effect.transform.localScale = Vector3.one;
                effect.transform.localRotation = new Quaternion(0, 0, 0, 0);
            }
            effect.SetActive(true);
        }
        else
        {
            // Unity's overloaded == treats a destroyed component as null. A destroyed
            // CompFightRoot stops here with the new instance already created, but left unplaced
            // and unregistered.
            if (this == null)
            {
                return null;
            }
            Transform target = trans.Find(effectData.bindname);
            if (target != null)
            {
                if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Transform)
                {
                    effect.transform.position = target.transform.position;
                    effect.transform.parent = null;
                }
                else if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Follow)
                {
                    effect.transform.parent = target.transform;
                    effect.transform.localPosition = Vector3.zero;
                    effect.transform.localScale = Vector3.one;
                    effect.transform.localRotation = new Quaternion(0, 0, 0, 0);
                }
                effect.SetActive(true);
            }
            else
            {
                // When the bind name is not found from the unit's transform, the search repeats
                // under its first child. If it fails there too, the instance stays at its
                // instantiated pose and is not explicitly activated.
                Transform modelTransform = trans.GetChild(0);
                if (modelTransform != null)
                {
                    target = modelTransform.Find(effectData.bindname);
                    if (target != null)
                    {
                        if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Transform)
                        {
                            effect.transform.position = target.transform.position;
                            effect.transform.parent = null;
                        }
                        else if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Follow)
                        {
                            effect.transform.parent = target.transform;
                            effect.transform.localPosition = Vector3.zero;
                            effect.transform.localScale = Vector3.one;
                            effect.transform.localRotation = new Quaternion(0, 0, 0, 0);

                        }
                        effect.SetActive(true);
                    }
                }
            }
        }
        // Players, NPCs and pets collect the instance in mAttackEffectList, while scene items
        // store it in Dict_residentEffect keyed by effect ID. Dictionary.Add throws on a second
        // effect with the same ID; GetGameObjEffect catches that and returns null after the
        // instance already exists. With a null unit, nothing is registered.
        if (unit is PlayerController)
        {
            ((PlayerController)unit).mAttackEffectList.Add(effect);
        }
        else if (unit is NpcController)
        {
            ((NpcController)unit).mAttackEffectList.Add(effect);
        }
        else if (unit is PetController)
        {
            ((PetController)unit).mAttackEffectList.Add(effect);
        }
        else if (unit is SceneItemController)
        {
            ((SceneItemController)unit).Dict_residentEffect.Add(effectData.id, effect);
        }


        return effect;
    }
    /// <summary>
    /// Like playeSkillEffect(int), but bound to controller and wrapped in a try. Any exception is
    /// logged with the effect name and yields null instead of propagating.
    /// </summary>
    public XWeaponTrail[] playeSkillEffect(UnitController controller,int effectID)
    {
        if (effectID == 0)
        {
            return null;
        }
        string packageName = string.Empty;
        GameObject effectObj = null;
        Protoeffect effectData = Singleton<ProtoManager>.instance.ProtoeffectMgrTable.get(effectID);
        
            effectObj = ioo.efectManager.Get( effectData.name);

        try
        {
            if (effectObj == null)
            {
                effectObj = ioo.efectManager.Get(effectData.name);
            }
            XWeaponTrail[] trails = InstantiateEffect(effectObj, effectData,controller);
            return trails;
        }
        catch (System.Exception)
        {
            Debug.LogError("特效包：" + packageName + "      特效：" + effectData.name);
            return null;
        }
        
    }
    /// <summary>
    /// Spawns an effect bound to this transform with no try, so exceptions reach the caller.
    /// </summary>
    public XWeaponTrail[] playeSkillEffect(int effectID)
    {
        if (effectID == 0)
        {
            return null;
        }
        Protoeffect effectData = Singleton<ProtoManager>.instance.ProtoeffectMgrTable.get(effectID);
        GameObject effectObj = ioo.efectManager.Get(effectData.name);        

        XWeaponTrail[] trails = InstantiateEffect(effectObj, effectData);
        return trails;
    }

    /// <summary>
    /// Core spawner for the trail-returning overloads. Trails are collected right after
    /// instantiation with includeInactive set to true, so disabled trail components are included in
    /// hierarchy order. Placement and unit registration match InstantiateGameObjEffect. The
    /// returned array is empty rather than null when the effect has no trails, apart from the early
    /// null return for a destroyed component.
    /// </summary>
    public XWeaponTrail[] InstantiateEffect(GameObject effectObj, Protoeffect effectData, UnitController unit = null)
    {
        if (effectObj == null)
        {
            Debug.LogError("获取不到特效:" + effectData.name);
        }
        GameObject effect = Instantiate(effectObj) as GameObject;
        XWeaponTrail[] trails = effect.gameObject.GetComponentsInChildren<XWeaponTrail>(true);
        effect.transform.rotation = Quaternion.identity;
        effect.transform.localScale = Vector3.one;
        Transform trans;
        if (unit == null)
        {
            trans = base.transform;
        }
        else
        {
          trans = unit.transform;
        }
        if (effectData.bindname == "root")
        {
            if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Transform)
            {
                effect.transform.position = trans.position;
                effect.transform.rotation = trans.rotation;
                effect.transform.parent = null;
            }
            else if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Follow)
            {
                effect.transform.parent = trans;
                effect.transform.localPosition = Vector3.zero;
                effect.transform.localScale = Vector3.one;
                effect.transform.localRotation = new Quaternion(0,0,0,0);
            }
            effect.SetActive(true);
        }
        else
        {
            if (this == null)
            {
                return null;
            }
            Transform target = trans.Find(effectData.bindname);
            if (target != null)
            {
                if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Transform)
                {
                    effect.transform.position = target.transform.position;
                    effect.transform.parent = null;
                }
                else if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Follow)
                {
                    effect.transform.parent = target.transform;
                    effect.transform.localPosition = Vector3.zero;
                    effect.transform.localScale = Vector3.one;
                    effect.transform.localRotation = new Quaternion(0, 0, 0, 0);
                }
                effect.SetActive(true);
            }
            else
            {
                Transform modelTransform = trans.GetChild(0);
                if (modelTransform != null)
                {
                    target = modelTransform.Find(effectData.bindname);
                    if (target != null)
                    {
                        if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Transform)
                        {
                            effect.transform.position = target.transform.position;
                            effect.transform.parent = null;
                        }
                        else if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Follow)
                        {
                            effect.transform.parent = target.transform;
                            effect.transform.localPosition = Vector3.zero;
                            effect.transform.localScale = Vector3.one;
                            effect.transform.localRotation = new Quaternion(0, 0, 0, 0);

                        }
                        effect.SetActive(true);
                    }
                }
            }
        }
        if (unit is PlayerController)
        {
            ((PlayerController)unit).mAttackEffectList.Add(effect);
        }
        else if (unit is NpcController)
        {
            ((NpcController)unit).mAttackEffectList.Add(effect);
        }
        else if (unit is PetController)
        {
            ((PetController)unit).mAttackEffectList.Add(effect);
        }
        else if (unit is SceneItemController)
        {
            ((SceneItemController)unit).Dict_residentEffect.Add(effectData.id, effect);
        }
        // CurEffect is set only after registration, so a throw from Dictionary.Add leaves it
        // pointing at the previous effect.
        CurEffect = effect;
        return trails;
    }
    /// <summary>
    /// Plays each ID in order, bound to this transform; the callee skips IDs of 0.
    /// </summary>
    public void playeSkillEffect(List<int> effectList)
    {
        for (int i = 0; i < effectList.Count; i++)
        {
            int effectID = effectList[i];
            playeSkillEffect(effectID);
        }
        
    }
    /// <summary>
    /// Bound variant that spawns each ID on unit. The callee logs a failure on one ID without
    /// stopping the rest.
    /// </summary>
    public void playeSkillEffect(List<int> effectList,UnitController unit)
    {
        for (int i = 0; i < effectList.Count; i++)
        {
            int effectID = effectList[i];
            playeSkillEffect(unit,effectID);
        }
        
    }

    /// <summary>
    /// Same as GetGameObjEffect(controller, effectID), with the arguments swapped.
    /// </summary>
    public GameObject GetGameObjEffect(int effectID, UnitController unit)
    {
        return GetGameObjEffect(unit, effectID);
    }
    /// <summary>
    /// 播放子弹特效
    /// </summary>
    /// <param name="effectID"></param>
    /// <param name="unit"></param>
    /// <returns></returns>
    public Transform PlaySingleEffect(int effectID, UnitController unit)
    {
        // Returns the parent of the first trail's transform as the handle for the bullet. Returns
        // null when the ID is 0, the spawn failed, or the effect carries no XWeaponTrail.
        XWeaponTrail[] trails = playeSkillEffect(unit, effectID);
        if (trails == null || trails.Length <= 0)
        {
            return null;
        }
        Transform transform = trails[0].transform.GetParent();
        return transform;
    }

    /// <summary>
    /// Plays the action's attackEffect list on unit. playSkillEffect below plays playerEffect
    /// instead, so the one-letter difference in the method names selects a different list.
    /// </summary>
    public void playeSkillEffect(Protoskill_action curSkillActionData,UnitController unit)
    {
        playeSkillEffect(curSkillActionData.attackEffect,unit);
    }

    public void playSkillEffect(Protoskill_action curSkillActionData, UnitController unit)
    {
        playeSkillEffect(curSkillActionData.playerEffect, unit);
    }
    #region 弹道子弹
    /// <summary>
    /// Bullet hit effect bound to this transform. Exceptions are logged with their stack through
    /// Debug.LogException and give a null return.
    /// </summary>
    public XWeaponTrail[] playbulletHurtEffect(int effectID)
    {
        if (effectID == 0)
        {
            return null;
        }
        GameObject effectObj = null;
        Protoeffect effectData = Singleton<ProtoManager>.instance.ProtoeffectMgrTable.get(effectID);
        effectObj = ioo.efectManager.Get(effectData.name);

        try
        {
            if (effectObj == null)
            {
                effectObj = ioo.efectManager.Get(effectData.name);
            }
            XWeaponTrail[] trails = InstantiatebulletEffect(effectObj, effectData);
            return trails;
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
            return null;
        }
    }
    /// <summary>
    /// Simpler placement than InstantiateEffect: it always binds to this transform, has no
    /// first-child fallback, registers the instance nowhere and leaves CurEffect unchanged. Only
    /// Follow mode activates the instance.
    /// </summary>
    public XWeaponTrail[] InstantiatebulletEffect(GameObject effectObj, Protoeffect effectData)
    {
        if (effectObj == null)
        {
            Debug.LogError("获取不到特效:" + effectData.name);
        }
        GameObject effect = Instantiate(effectObj) as GameObject;
        XWeaponTrail[] trails = effect.gameObject.GetComponentsInChildren<XWeaponTrail>(true);
        effect.transform.rotation = Quaternion.identity;
        effect.transform.localScale = Vector3.one;
        Transform trans = base.transform;

        if (effectData.bindname == "root")
        {
            if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Transform)
            {
                effect.transform.position = trans.position;
                effect.transform.rotation = trans.rotation;
                effect.transform.parent = null;
            }
            else if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Follow)
            {
                effect.transform.parent = trans;
                effect.transform.localPosition = Vector3.zero;
                effect.transform.localScale = Vector3.one;
                effect.transform.localRotation = new Quaternion(0, 0, 0, 0);
                effect.SetActive(true);
            }
        }
        else
        {
            if (this == null)
            {
                return null;
            }
            Transform target = trans.FindChild(effectData.bindname);
            if (target != null)
            {
                if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Transform)
                {
                    effect.transform.position = target.transform.position;
                    effect.transform.parent = null;
                }
                else if (effectData.followAction == (int)Protoeffect.FollowActionType.eType_Follow)
                {
                    effect.transform.parent = target.transform;
                    effect.transform.localPosition = Vector3.zero;
                    effect.transform.localScale = Vector3.one;
                    effect.transform.localRotation = new Quaternion(0, 0, 0, 0);
                    effect.SetActive(true);
                }
            }
        }
        return trails;
    }
    #endregion

    /// <summary>
    /// Computes a hit on hurtHero but applies it only when hurtHero is the same object as the main
    /// player's heroData; for any other hero the value is computed and discarded. The int cast
    /// truncates toward zero, so 12.9 becomes 12. _bCrit_Player must be read after
    /// HurtPlayerValue_New, because that call sets it.
    /// </summary>
    public void hurtTargetPlayerControl(int i,Protoskill_action curSkillActionData,NpcController controller,Protoskill skillInfo,Vector3 effectForward,HeroData hurtHero,HeroData castSkillHero = null)
    {
        // 替代旧系统伤害计算
        float hurtValue = HurtPlayerValue_New(i, curSkillActionData, controller, skillInfo, hurtHero, castSkillHero);
        
        if (ioo.unitManager.mainPlayer.heroData == hurtHero)
        {
            Singleton<UnitManager>.instance.mainPlayer.losePlayerHp((int)hurtValue, controller, effectForward, castSkillHero, curSkillActionData, i, curSkillActionData.bulletEffectHurtForward, skillInfo, _bCrit_Player);
        }
    }

    /// <summary>
    /// Variant without a hit direction: it passes Vector3.zero as the forward and 0 where the other
    /// overload passes bulletEffectHurtForward.
    /// </summary>
    public void hurtTargetPlayerControl(int i, Protoskill_action curSkillActionData, NpcController controller, Protoskill skillInfo, 
        HeroData hurtHero, HeroData castSkillHero)
    {
        float hurtValue = HurtPlayerValue_New(i, curSkillActionData, controller, skillInfo, hurtHero, castSkillHero);

        if (ioo.unitManager.mainPlayer.heroData == hurtHero)
        {
            Singleton<UnitManager>.instance.mainPlayer.losePlayerHp((int)hurtValue, controller, Vector3.zero, castSkillHero, curSkillActionData, i, 0, skillInfo, _bCrit_Player);
        }
    }

    /// <summary>
    /// 替代旧系统玩家伤害计算。
    /// </summary>
    /// <param name="index"></param>
    /// <param name="curSkillActionData"></param>
    /// <param name="controller"></param>
    /// <param name="skillInfo"></param>
    /// <param name="hurtHero"></param>
    /// <param name="castSkillHero"></param>
    /// <returns></returns>
    public float HurtPlayerValue_New(int index, Protoskill_action curSkillActionData, NpcController controller, Protoskill skillInfo, HeroData hurtHero, HeroData castSkillHero)
    {
        // Damage a skill action deals to a hero. The attacker is controller when present,
        // otherwise castSkillHero; with neither, attack, crit and bonus terms keep their defaults.
        // Steps in order: randomised attack, buffed fixed skill damage, this attack point's weight
        // share, defence, damage add and reduce, crit, fight-power tier, then a share of the
        // hero's max HP. _bCrit_Player is reset here and set on a crit.
        _bCrit_Player = false;
        Protoskill_data skillData = ioo.protoManager.ProtoSkillDataMgrTable.get(curSkillActionData.id);
        float hurtValue = 0;

        float attackValue = 0;
        if (controller != null)
        {
            attackValue = (controller.npcInfo.attack_high + controller.buff_npc_attack) * controller.buff_npc_attack_percent;
        }
        else if(castSkillHero != null)
        {
            attackValue = (castSkillHero.attack_high + castSkillHero.buff_player_attack) * castSkillHero.buff_player_attack_percent;
        }
        // Attack is rolled between 6/7 and 8/7 of its value. An attack of 700 gives 600 plus a
        // roll of up to 200, so 600 to 800.
        float temp = Random.Range(0, attackValue * 8 / 7 - attackValue * 6 / 7);
        float randomAttackValue = attackValue * 6 / 7 + temp;

        // 优化后的战斗系统，技能固定攻击力从技能配置表获取
        float skillFixAttValue = skillInfo.fixHurt_HurtPlayer;
        if (controller != null)
        {
            if (controller.dict_buff_skillAction_base_damage_up.ContainsKey(curSkillActionData.id))
            {
                // Per-action and per-skill base damage buffs multiply in turn: a fixed 100 with
                // +0.2 and +0.5 becomes 100 * 1.2 * 1.5 = 180.
                skillFixAttValue *= 1 + controller.dict_buff_skillAction_base_damage_up[curSkillActionData.id];
            }
            if (controller.dict_buff_skill_base_damage_up.ContainsKey(skillInfo.id))
            {
                skillFixAttValue *= 1 + controller.dict_buff_skill_base_damage_up[skillInfo.id];
            }
        }
        else if (castSkillHero != null)
        {
            if (castSkillHero.dict_buff_skillAction_base_damage_up.ContainsKey(curSkillActionData.id))
            {
                skillFixAttValue *= 1 + castSkillHero.dict_buff_skillAction_base_damage_up[curSkillActionData.id];
            }
            if (castSkillHero.dict_buff_skill_base_damage_up.ContainsKey(skillInfo.id))
            {
                skillFixAttValue *= 1 + castSkillHero.dict_buff_skill_base_damage_up[skillInfo.id];
            }
        }

        float sumWeight = 0;
        for (int i = 0; i < skillData.weight.Count; i++)
        {
            sumWeight += skillData.weight[i];
        }
        // This attack point's share is its weight over the sum of all weights; weights {2, 3, 5}
        // with index 1 give 0.3.
        float currentActionWeight = skillData.weight[index] / sumWeight;

        // Attack scaling is in ten-thousandths. Example: fixed 100, rolled attack 700 and
        // attackHurt 15000 give (100 + 1050) * 0.3 = 345. With defence 200 and factor 0.8, 345 *
        // 0.8 = 276 reaches 200, so damage is 145. With defence 300 it does not, so damage is 345²
        // * 0.2 * 0.8 / 300 = 63.48.
        float tempValue = (skillFixAttValue + randomAttackValue * skillData.attackHurt_HurtPlayer / 10000f) * currentActionWeight;
        float nowDefence = (hurtHero.defence + hurtHero.buff_player_defence) * hurtHero.buff_player_defence_percent;
        if (tempValue * _break_defence_param >= nowDefence)
        {
            hurtValue = tempValue - nowDefence;
        }
        else
        {
            hurtValue = Mathf.Pow(tempValue, 2) * (1 - _break_defence_param) * _break_defence_param / nowDefence;
        }

        float damageAddValue = 0;
        float damageReduceValue = 0;

        // Table values are ten-thousandths and buff values are fractions. A positive reduce or a
        // negative add each lower damage in the final product.
        damageReduceValue = hurtHero.damage_reduce / 10000f + hurtHero.buff_player_getHurt_minus_percent - hurtHero.buff_player_getHurt_add_percent;
        float tmpCriticalRate = 0; // 暴击概率
        if (controller != null)
        {
            damageAddValue = controller.npcInfo.damage_add / 10000f + controller.buff_npc_hurt_add_percent - controller.buff_npc_hurt_minus_percent;
            tmpCriticalRate = (controller.npcInfo.critical_rate / 10000f + controller.buff_npc_crit_percent);
        }
        else if(castSkillHero != null )
        {
            damageAddValue = castSkillHero.damage_add / 10000f + castSkillHero.buff_player_hurt_add_percent - castSkillHero.buff_player_hurt_minus_percent;
            tmpCriticalRate = (castSkillHero.critical_rate / 10000f + castSkillHero.buff_player_crit_percent);
        }
        // The rolled crit rate is capped here. Forced crits below skip the roll entirely.
        if (tmpCriticalRate > _max_crit_percent)
        {
            tmpCriticalRate = _max_crit_percent;
        }
        bool bCrit = false;
        float criticalValue = 1f;

        if (controller != null && controller.buff_CritEveryTime)
        {
            bCrit = true;
        }
        else if (castSkillHero != null && castSkillHero.buff_CritEveryTime)
        {
            bCrit = true;
        }
        // On this side, only a target value of 0 forces the crit; the NPC formula also accepts a
        // matching hero proto ID.
        if (hurtHero.buff_GetCritEveryTime && hurtHero.buff_GetCritEveryTime_TargetValue == 0)
        {
            bCrit = true;
        }
        // A crit takes its multiplier from the attacker's critical_damage (in ten-thousandths)
        // plus its buff, with no lower bound here. HurtNPCValue_New raises it to at least 1
        // instead. With no attacker, the flag is set but the multiplier stays 1.
        if (bCrit || (tmpCriticalRate > 0 && Random.value <= tmpCriticalRate))
        {
            if (controller != null)
            {
                criticalValue = (controller.npcInfo.critical_damage/ 10000f + controller.buff_npc_crit_damage_percent);

            }
            else if (castSkillHero != null)
            {
                criticalValue = (castSkillHero.critical_damage / 10000f + castSkillHero.buff_player_crit_damage_percent);
            }
            _bCrit_Player = true;
        }

        float hpmaxNoNeedPercent = 1;
        // A multiplier is picked from default entry 1108 by comparing the role's fight power with
        // the current level's low_fight_power and all_fight_power. Below the first, it uses
        // value[1]; between the two, value[3]; at or above the second, value[5]; each is in
        // ten-thousandths.
        Protoinstance_level insetanceLevel = ioo.protoManager.Protoinstance_levelMgrTable.get(ioo.gameLevelMgr.CurrentGameLevelID);
        
        Protodefaultdata data = ioo.protoManager.Protodefaultdate.get(1108);
        if (ioo.roleAttrManager.fight < insetanceLevel.low_fight_power)
        {
            hpmaxNoNeedPercent = (float)(data.value[1]) / 10000;
        }
        else if( ioo.roleAttrManager.fight >= insetanceLevel.low_fight_power && ioo.roleAttrManager.fight < insetanceLevel.all_fight_power)
        {
            hpmaxNoNeedPercent = (float)(data.value[3]) / 10000;
        }
        else if (ioo.roleAttrManager.fight >= insetanceLevel.all_fight_power)
        {
            hpmaxNoNeedPercent = (float)(data.value[5]) / 10000;
        }


        // 含伤害提升的公式  伤害提升得用伤害减免系数打折扣
        hurtValue = hurtValue * (1 + damageAddValue) * (1 - damageReduceValue) * criticalValue * hpmaxNoNeedPercent + (skillData.hurtPercent_hurtPlayer / 10000f) * (hurtHero.hpmax + hurtHero.buff_player_hp_max) * hurtHero.buff_player_hp_max_percent * currentActionWeight;
        // 最低伤害值为1
        if (hurtValue > 0 && hurtValue < 1)
        {
            // Continuing the example of 145 with add 0.1, reduce 0.2, crit 1 and tier 1: 145 * 1.1
            // * 0.8 = 127.6. Adding hurtPercent 100 (1%) of a 5000 effective max HP times weight
            // 0.3 adds 15, giving 142.6. Results strictly between 0 and 1 are lifted to 1, while 0
            // and negatives pass through.
            hurtValue = 1;
        }
        return hurtValue;
    }
    /// <summary>
    /// 玩家攻击，NPC受击伤害。
    /// </summary>
    /// <param name="controll"></param>
    /// <param name="index"></param>
    /// <param name="curSkillActionData"></param>
    /// <param name="heroData"></param>
    /// <param name="skillInfo"></param>
    /// <param name="skillLevel"></param>
    /// <param name="curAttackUnit"></param>
    /// <param name="castSkillCtrl"></param>
    public void hurtTagetNpcControll(NpcController controll, int index, Protoskill_action curSkillActionData, HeroData heroData, Protoskill skillInfo, int skillLevel, int curAttackUnit, NpcController castSkillCtrl = null)
    {
        // Applies a player or NPC-cast hit to controll. A zero weight for this attack point skips
        // HurtNPCValue_New, so damage is 0 and _bCrit keeps whatever the last computation left.
        // Otherwise the skill-type bonuses below multiply the result. loseNpcHp then receives it
        // truncated to int, and the fight counter panel is refreshed with the hero's current HP,
        // attack and defence.
        Protoskill_data skillData = ioo.protoManager.ProtoSkillDataMgrTable.get(curSkillActionData.id);
        bool bSuper = false;
        float hurtValue = 0;
        if (skillData.weight[index] == 0)
        {
            hurtValue = 0;
        }
        else
        {
            // 替代旧系统伤害计算
            hurtValue = HurtNPCValue_New(controll, index, curSkillActionData, heroData, skillInfo, skillLevel, curAttackUnit, castSkillCtrl);
            if (heroData != null)
            {
                // Each bonus applies only when it is non-zero and the skill type matches: special
                // skills, the four catch-style types, or plain attack skills. Since a skill has a
                // single type, at most one of them applies.
                if (heroData.buff_damage_up_percent_specialSkill != 0 && skillInfo.type == (int)Protocolskill.SKILL_TYPE.SpecialSkill)
                {
                    hurtValue *= 1 + heroData.buff_damage_up_percent_specialSkill;
                }
                if (heroData.buff_damage_up_percent_catchSkill != 0)
                {
                    if (skillInfo.type == (int)Protocolskill.SKILL_TYPE.ShenLongRing || skillInfo.type == (int)Protocolskill.SKILL_TYPE.ShenLongSword || skillInfo.type == (int)Protocolskill.SKILL_TYPE.StealingSkill || skillInfo.type == (int)Protocolskill.SKILL_TYPE.InstallBomb)
                    {
                        hurtValue *= 1 + heroData.buff_damage_up_percent_catchSkill;
                    }
                }
                if (heroData.buff_damage_up_percent_combo != 0 && skillInfo.type == (int)Protocolskill.SKILL_TYPE.AttackSkill)
                {
                    hurtValue *= 1 + heroData.buff_damage_up_percent_combo;
                }
            }
        }

        controll.loseNpcHp((int)hurtValue, heroData, null, curSkillActionData, index, _bCrit, skillInfo.id, bSuper);

        if (Singleton<PanelFightCounter>.instance != null && heroData != null)
        {
            Singleton<PanelFightCounter>.instance.SetMaxValue(heroData.curHp, heroData.attack, heroData.defence);
        }
    }

    // ProtoAttackType  1:力量     2：智力
    private float GetProfessionHurtAdd(NpcController npcCtrl, HeroData heroData)
    {
        // Looks up the attacker's attack_type row and returns the column for the NPC's armor_type
        // as a fraction. Armor 1 to 8 use columns 1 to 8, armor 0 uses column 9, and any other
        // value gives 0.
        Protoattack_type proAttackType = Singleton<ProtoManager>.instance.Protoattack_typeMgrTable.get(heroData.attack_type);
        switch (npcCtrl.npcInfo.armor_type)
        {
            case 1:
                return ((float)(proAttackType.armor_type_1)) / 10000;
                
            case 2:
                return ((float)(proAttackType.armor_type_2)) / 10000;
                
            case 3:
                return ((float)(proAttackType.armor_type_3)) / 10000;
                
            case 4:
                return ((float)(proAttackType.armor_type_4)) / 10000;
                
            case 5:
                return ((float)(proAttackType.armor_type_5)) / 10000;
                
            case 6:
                return ((float)(proAttackType.armor_type_6)) / 10000;
               
            case 7:
                return ((float)(proAttackType.armor_type_7)) / 10000;
                
            case 8:
                return ((float)(proAttackType.armor_type_8)) / 10000;
                
            case 0:
                return ((float)(proAttackType.armor_type_9)) / 10000;
            default:
                break;
        }
        return 0;
    }

    /// <summary>
    /// 玩家释放技能攻击怪物时的伤害计算。
    /// </summary>
    /// <param name="index"></param>
    /// <param name="curSkillActionData"></param>
    /// <param name="controll"></param>
    /// <param name="heroData"></param>
    /// <param name="skillInfo"></param>
    /// <param name="skillLevel"></param>
    /// <param name="curAttackUnit"></param>
    /// <returns></returns>
    public float HurtNPCValue_New(NpcController controll, int index, Protoskill_action curSkillActionData, HeroData heroData, Protoskill skillInfo, int skillLevel, int curAttackUnit, NpcController castSkillCtrl)
    {
        // Damage to an NPC, mirroring HurtPlayerValue_New with heroData as the attacker when
        // present, otherwise castSkillCtrl. The differences: fixed damage gains a skill-level
        // bonus, a crit can be forced for one hero, the crit multiplier is at least 1, the tier
        // uses even entries, max HP comes from npcLocalData, and there is no minimum of 1. _bCrit
        // is reset first.
        _bCrit = false;
        Protoskill_data skillData = ioo.protoManager.ProtoSkillDataMgrTable.get(curSkillActionData.id);
        float hurtValue = 0;

        float attackValue = 0;
        if (heroData != null)
        {
            attackValue = (heroData.attack + heroData.buff_player_attack) * heroData.buff_player_attack_percent;
        }
        else if(castSkillCtrl != null)
        {
            attackValue = (castSkillCtrl.npcInfo.attack_high + castSkillCtrl.buff_npc_attack) * castSkillCtrl.buff_npc_attack_percent;
        }
        float temp = Random.Range(0, attackValue * 8 / 7 - attackValue * 6 / 7);
        float randomAttackValue = attackValue * 6 / 7 + temp;

        // 优化后的战斗系统，技能固定伤害值从技能配置表中读取
        float skillFixAtt = skillInfo.fixHurt_HurtNPC;
        // 计算等级加成额外的固定伤害
        int currentLevel = 0;
        // The level bonus sums add_damage of skill level rows 1 through skillLevel and scales it
        // by skill_up_param[0]. Rows giving 5, 5 and 10 at level 3 with a param of 2 add 40; level
        // 0 adds nothing.
        for (int i = 1; i <= skillLevel; i++)
        {
            currentLevel += ioo.protoManager.Protoskill_levelMgrTable.get(i).add_damage;
        }
        skillFixAtt += currentLevel * skillInfo.skill_up_param[0];

        if (heroData != null)
        {
            if (heroData.dict_buff_skillAction_base_damage_up.ContainsKey(curSkillActionData.id))
            {
                skillFixAtt *= 1 + heroData.dict_buff_skillAction_base_damage_up[curSkillActionData.id];
            }
            if (heroData.dict_buff_skill_base_damage_up.ContainsKey(skillInfo.id))
            {
                skillFixAtt *= 1 + heroData.dict_buff_skill_base_damage_up[skillInfo.id];
            }
        }
        else if (castSkillCtrl != null)
        {
            if (castSkillCtrl.dict_buff_skillAction_base_damage_up.ContainsKey(curSkillActionData.id))
            {
                skillFixAtt *= 1 + castSkillCtrl.dict_buff_skillAction_base_damage_up[curSkillActionData.id];
            }
            if (castSkillCtrl.dict_buff_skill_base_damage_up.ContainsKey(skillInfo.id))
            {
                skillFixAtt *= 1 + castSkillCtrl.dict_buff_skill_base_damage_up[skillInfo.id];
            }
        }

        float sumWeight = 0;
        for (int i = 0; i < skillData.weight.Count; i++)
        {
            sumWeight += skillData.weight[i];
        }
        float currentActionWeight = skillData.weight[index] / sumWeight;

        // Attack scaling and the defence split work as in the player formula, using
        // attackHurt_HurtNPC and the NPC's buffed defence.
        float tempValue = (skillFixAtt + randomAttackValue * skillData.attackHurt_HurtNPC / 10000f) * currentActionWeight;
        // 防御增益修改
        float nowDefence = (controll.npcInfo.defence + controll.buff_npc_defence) * controll.buff_npc_defence_percent;

        if (tempValue * _break_defence_param >= nowDefence)
        {
            hurtValue = tempValue - nowDefence;
        }
        else
        {
            hurtValue = Mathf.Pow(tempValue, 2) * (1 - _break_defence_param) * _break_defence_param / nowDefence;
        }

        float damageAddValue = 0;

        float damageReduceValue = 0;
        float tmpCriticalRate = 0;

        // Reduction comes from the NPC being hit, while the damage add and crit rate come from the
        // attacker.
        damageReduceValue = controll.npcInfo.damage_reduce / 10000f + controll.buff_npc_getHurt_minus_percent - controll.buff_npc_getHurt_add_percent;

        if (heroData != null)
        {
            damageAddValue = heroData.damage_add / 10000f + heroData.buff_player_hurt_add_percent - heroData.buff_player_hurt_minus_percent;
            tmpCriticalRate = (heroData.critical_rate / 10000f + heroData.buff_player_crit_percent);
        }
        else if(castSkillCtrl != null)
        {
            damageAddValue = castSkillCtrl.npcInfo.damage_add / 10000f + castSkillCtrl.buff_npc_hurt_add_percent - castSkillCtrl.buff_npc_hurt_minus_percent;
            tmpCriticalRate = (castSkillCtrl.npcInfo.critical_rate / 10000f + castSkillCtrl.buff_npc_crit_percent);
        }

        if (tmpCriticalRate > _max_crit_percent)
        {
            tmpCriticalRate = _max_crit_percent;
        }

        bool bCrit = false;
        if (heroData != null && heroData.buff_CritEveryTime)
        {
            bCrit = true;
        }
        else if (castSkillCtrl != null && castSkillCtrl.buff_CritEveryTime)
        {
            bCrit = true;
        }
        // A target carrying buff_GetCritEveryTime is crit by every attacker when its target value
        // is 0, or only by the hero whose proto_id equals that value.
        if (controll.buff_GetCritEveryTime)
        {
            if (controll.buff_GetCritEveryTime_TargetValue == 0)
            {
                bCrit = true;
            }
            else if (heroData != null && heroData.ProtoHeroCreateData.proto_id == controll.buff_GetCritEveryTime_TargetValue)
            {
                bCrit = true;
            }
        }
        float criticalValue = 1f;

        //1.玩家必暴击 2. 暴击几率
        if (bCrit || (tmpCriticalRate > 0 && Random.value <= tmpCriticalRate))
        {
            if (heroData != null)
            {
                criticalValue = (heroData.critical_damage / 10000f + heroData.buff_player_crit_damage_percent);
            }
            else if (castSkillCtrl != null)
            {
                criticalValue = (castSkillCtrl.npcInfo.critical_damage / 10000f + castSkillCtrl.buff_npc_crit_damage_percent);
            }

            // A configured multiplier below 1 is raised to 1, so a crit never lowers damage.
            if (criticalValue < 1)
            {
                criticalValue = 1;
            }
            _bCrit = true;
        }

        // Same fight-power tiering as the player formula, but reading value[0], value[2] and
        // value[4].
        float hpmaxNoNeedPercent = 1;
        Protoinstance_level insetanceLevel = ioo.protoManager.Protoinstance_levelMgrTable.get(ioo.gameLevelMgr.CurrentGameLevelID);

        Protodefaultdata data = ioo.protoManager.Protodefaultdate.get(1108);
        if (ioo.roleAttrManager.fight < insetanceLevel.low_fight_power)
        {
            hpmaxNoNeedPercent = (float)(data.value[0]) / 10000;
        }
        else if (ioo.roleAttrManager.fight >= insetanceLevel.low_fight_power && ioo.roleAttrManager.fight < insetanceLevel.all_fight_power)
        {
            hpmaxNoNeedPercent = (float)(data.value[2]) / 10000;
        }
        else if (ioo.roleAttrManager.fight >= insetanceLevel.all_fight_power)
        {
            hpmaxNoNeedPercent = (float)(data.value[4]) / 10000;
        }


        // 攻击百分比的公式100%为1 500%：5
        hurtValue = hurtValue * (1 + damageAddValue) * (1 - damageReduceValue) * criticalValue * hpmaxNoNeedPercent + (skillData.hurtPercent_hurtNPC / 10000f) * (controll.npcLocalData.maxHP + controll.buff_npc_hp_max) * controll.buff_npc_hp_max_percent * currentActionWeight;
        return hurtValue;
    }
    
    /// <summary>
    /// 伙伴的主动技能 给主角增加BUFF的接口
    /// </summary>
    /// <param name="index"></param>
    /// <param name="curSkillActionData"></param>
    public void Partner_PositiveSkill_AddBuff(int index, Protoskill_action curSkillActionData)
    {
        // Partner active skills reuse the hero buff path unchanged.
        hurtTargetPlayerControl_AddBuff(index, curSkillActionData);
    }
    /// <summary>
    /// 给玩家增加buff
    /// </summary>
    /// <param name="index"></param>
    /// <param name="curSkillActionData"></param>
    public void hurtTargetPlayerControl_AddBuff(int index, Protoskill_action curSkillActionData)
    {
        // Rolls and applies one attack point's buff group to heroes. Nothing happens while the
        // main player is dead, when index is beyond either list, or when the group ID is 0. The
        // roll passes when buffProb / 10000 is at least Random.value, so 2500 is about a 25%
        // chance and 10000 always passes.
        if (ioo.unitManager.mainPlayer.state == (int)PlayerController.BehaviourState.bsDead )
        {
            return;
        }

        if (index <= curSkillActionData.buffGroup_attackPointTime.Count - 1 && index <= curSkillActionData.buffGroupProb_attackPointTime.Count - 1)
        {
            int buffGoupID = curSkillActionData.buffGroup_attackPointTime[index];
            int buffProb = curSkillActionData.buffGroupProb_attackPointTime[index];
            if (buffGoupID == 0)
            {
                return;
            }
            float prob = buffProb / 10000f;
            if (prob >= Random.value)
            {
                Protobuff_group buffGroup = ioo.protoManager.ProtoBuffGroupMgrTable.get(buffGoupID);
                List<HeroData> targetDataList = new List<HeroData>();
                // Collects candidate heroes by the group's targetType. Self and player both mean
                // the main player's hero data, and each named hero type takes only the first hero
                // with that proto_id. Dead heroes are those with curHp of exactly 0. NPC target
                // types are data errors here and leave the list empty.
                switch (buffGroup.targetType)
                {
                    case (int)BuffTargetType.BuffTargetSelf:
                    case (int)BuffTargetType.BuffTargetPlayer:
                        targetDataList.Add(ioo.unitManager.mainPlayer.heroData);
                        break;
                    case (int)BuffTargetType.BuffTargetAllHeros:
                        foreach (KeyValuePair<ulong, HeroData> kvp in ioo.heroAttrManager.AllHeroData)
                        {
                            targetDataList.Add(kvp.Value);
                        }
                        break;
                    case (int)BuffTargetType.AllAliveHeros:
                        // Alive heroes come from panelFight's ID list. Each is read from
                        // AllHeroData by indexer, which throws KeyNotFoundException for an ID not
                        // in the dictionary.
                        foreach (ulong num in Singleton<panelFight>.instance.ListAliveHeroID)
                        {
                            targetDataList.Add(ioo.heroAttrManager.AllHeroData[num]);
                        }
                        break;
                    case (int)BuffTargetType.BuffOtherHeros:
                        foreach (KeyValuePair<ulong, HeroData> kvp in ioo.heroAttrManager.AllHeroData)
                        {
                            // The hero id is compared with the main player's entity ID to leave
                            // the main player out.
                            if (kvp.Value.id != ioo.unitManager.mainPlayer.playerEntityID)
                            {
                                targetDataList.Add(kvp.Value);
                            }                           
                        }
                        break;
                    case (int)BuffTargetType.TargetDeathHero:
                        foreach (KeyValuePair<ulong, HeroData> kvp in ioo.heroAttrManager.AllHeroData)
                        {
                            if (kvp.Value.curHp == 0)
                            {
                                targetDataList.Add(kvp.Value);
                            }
                        }
                        break;
                    case (int)BuffTargetType.BuffTargetDaji:
                        foreach (KeyValuePair<ulong, HeroData> kvp in ioo.heroAttrManager.AllHeroData)
                        {
                            if (kvp.Value.ProtoHeroCreateData.proto_id == (int)Protocolhero.HERO_ID.DAJI_NORMAL)
                            {
                                targetDataList.Add(kvp.Value);
                                break;
                            }
                        }
                        break;
                    case (int)BuffTargetType.BuffTargetMeizhu:
                        foreach (KeyValuePair<ulong, HeroData> kvp in ioo.heroAttrManager.AllHeroData)
                        {
                            if (kvp.Value.ProtoHeroCreateData.proto_id == (int)Protocolhero.HERO_ID.MEIZHU_NORMAL)
                            {
                                targetDataList.Add(kvp.Value);
                                break;
                            }
                        }
                        break;
                    case (int)BuffTargetType.BuffTargetTangsheng:
                        foreach (KeyValuePair<ulong, HeroData> kvp in ioo.heroAttrManager.AllHeroData)
                        {
                            if (kvp.Value.ProtoHeroCreateData.proto_id == (int)Protocolhero.HERO_ID.PYRROSIA_BOSS_NORMAL)
                            {
                                targetDataList.Add(kvp.Value);
                                break;
                            }
                        }
                        break;
                    case (int)BuffTargetType.BuffTargetZhidanxia:
                        foreach (KeyValuePair<ulong, HeroData> kvp in ioo.heroAttrManager.AllHeroData)
                        {
                            if (kvp.Value.ProtoHeroCreateData.proto_id == (int)Protocolhero.HERO_ID.GINGKO_BOSS_NORMAL)
                            {
                                targetDataList.Add(kvp.Value);
                                break;
                            }
                        }
                        break;
                    case (int)BuffTargetType.BuffTargetAllNPCs:
                    case (int)BuffTargetType.BuffTargetTuoguanNPCs:
                    case (int)BuffTargetType.BuffTargetNOTuoguanNPCs:
                    case (int)BuffTargetType.TargetNormalMonster:
                    case (int)BuffTargetType.TargetNormalNPC:
                    case (int)BuffTargetType.TargetWeakMonster:
                    case (int)BuffTargetType.TargetAttackMonster:
                    case (int)BuffTargetType.TargetBornMonster:
                    case (int)BuffTargetType.TargetAllNOTuoguanNPCs:
                    case (int)BuffTargetType.TargetAllNOTuoguanNOShenquanNPCs:
                        Debug.LogError("BUFF 目标类型 数据错误！ 当前BUFF目标只能为角色！！！ BUFF组ID ： " + buffGroup.id);
                        break;
                    default:
                        break;
                }
                // targetChoose[0] selects the spread. RandomAll buffs every candidate. RandomPart
                // buffs targetChoose[1] distinct random candidates, or all of them when there are
                // no more than that. Any other value buffs nobody.
                if (buffGroup.targetChoose[0] == (int)BuffTargetChooseType.RandomAll)
                {
                    foreach (var target in targetDataList)
                    {
                        ioo.BuffManager.AddBuffGroup(buffGoupID, (long)target.id, BuffTarget.Hero, true);
                    }
                }
                else if (buffGroup.targetChoose[0] == (int)BuffTargetChooseType.RandomPart)
                {
                    List<HeroData> randomDatas = new List<HeroData>();
                    if (targetDataList.Count <= buffGroup.targetChoose[1])
                    {
                        randomDatas = new List<HeroData>(targetDataList.ToArray());
                    }
                    else
                    {
                        List<int> nums = getRandomDataNum(buffGroup.targetChoose[1], targetDataList.Count);
                        for (int i = 0; i < nums.Count; i++)
                        {
                            randomDatas.Add(targetDataList[nums[i]]);
                        }
                    }
                    foreach (var target in randomDatas)
                    {
                        ioo.BuffManager.AddBuffGroup(buffGoupID, (long)target.id, BuffTarget.Hero, true);
                    }
                }
            }
        }
    }
    /// <summary>
    /// buff 添加到怪物身上
    /// index 表示当前攻击点ID
    /// </summary>
    /// <param name="controllerList"></param>
    /// <param name="index"></param>
    /// <param name="curSkillActionData"></param>
    public void hurtTargetUnitControl_AddBuff(List<UnitController> controllerList, int index, Protoskill_action curSkillActionData)
    {
        // NPC side of the same attack-point buff roll, but here the roll needs prob strictly
        // greater than Random.value. Every entry of controllerList is cast to NpcController
        // without a check, so the list must hold only NPCs or the cast throws
        // InvalidCastException.
        if (index <= curSkillActionData.buffGroupProb_attackPointTime.Count - 1 && index <= curSkillActionData.buffGroup_attackPointTime.Count - 1)
        {
            int buffGoupID = curSkillActionData.buffGroup_attackPointTime[index];
            int buffProb = curSkillActionData.buffGroupProb_attackPointTime[index];
            if (buffGoupID == 0)
            {
                return;
            }
            float prob = buffProb / 10000f;
            if (prob > Random.value)
            {
                Protobuff_group buffGroup = ioo.protoManager.ProtoBuffGroupMgrTable.get(buffGoupID);
                List<NpcController> targetIDs = new List<NpcController>();

                foreach (UnitController controller in controllerList)
                {
                    NpcController tempController = (NpcController)controller;
                    bool isAddBuff = false;
                    switch (buffGroup.targetType)
                    {
                        // Self, like all NPCs, accepts every NPC in the hit list. Hero target
                        // types log a data error for each NPC and add nothing.
                        case (int)BuffTargetType.BuffTargetSelf:
                            isAddBuff = true;
                            break;
                        case (int)BuffTargetType.BuffTargetAllHeros:
                        case (int)BuffTargetType.BuffTargetPlayer:
                        case (int)BuffTargetType.AllAliveHeros:
                        case (int)BuffTargetType.BuffOtherHeros:
                        case (int)BuffTargetType.TargetDeathHero:
                        case (int)BuffTargetType.BuffTargetDaji:
                        case (int)BuffTargetType.BuffTargetMeizhu:
                        case (int)BuffTargetType.BuffTargetTangsheng:
                        case (int)BuffTargetType.BuffTargetZhidanxia:
                            Debug.LogError("BUFF 目标类型 数据错误！ 当前BUFF目标只能为NPC！！！ BUFF组ID ： " + buffGroup.id);
                            break;
                        case (int)BuffTargetType.BuffTargetAllNPCs:// NPC 全部
                            isAddBuff = true;
                            break;
                        case (int)BuffTargetType.BuffTargetTuoguanNPCs:   //被捕捉到的妖
                            if (tempController.npcInfo.type_detail == (int)Protocolnpc.NPC_TYPE_DETAIL.boss)
                            {
                                isAddBuff = true;
                            }
                            break;
                        case (int)BuffTargetType.BuffTargetNOTuoguanNPCs: // NOT被捕捉到的妖
                            if (tempController.npcInfo.type_detail != (int)Protocolnpc.NPC_TYPE_DETAIL.boss)
                            {
                                isAddBuff = true;
                            }
                            break;
                        case (int)BuffTargetType.TargetNormalMonster:    // 普通怪
                            if (tempController.npcInfo.type_detail == (int)Protocolnpc.NPC_TYPE_DETAIL.monster)
                            {
                                isAddBuff = true;
                            }
                            break;
                        case (int)BuffTargetType.TargetNormalNPC:    // 普通NPC
                            if (tempController.npcInfo.type_detail == (int)Protocolnpc.NPC_TYPE_DETAIL.npc)
                            {
                                isAddBuff = true;
                            }
                            break;
                        case (int)BuffTargetType.TargetWeakMonster:    // 弱点怪
                            if (tempController.npcInfo.defence_state == (int)Protocolnpc.NPC_DefenceState.Weak)
                            {
                                isAddBuff = true;
                            }
                            break;
                        case (int)BuffTargetType.TargetAttackMonster:   // 远程攻击怪
                            if (tempController.npcInfo.type_detail == (int)Protocolnpc.NPC_TYPE_DETAIL.attackNPC)
                            {
                                isAddBuff = true;
                            }
                            break;
                        case (int)BuffTargetType.TargetBornMonster:   // 妖的生成物
                            if (tempController.npcInfo.type_detail == (int)NpcData.NPC_TYPE_DETAIL.NPC_DETAIL_CALL)
                            {
                                isAddBuff = true;
                            }
                            break;
                        // Both "all" filters exclude NPC_DETAIL_CALL units, the Weak defence state
                        // and NPCs whose DefenseState is set; only this first one also excludes
                        // bosses.
                        case (int)BuffTargetType.TargetAllNOTuoguanNPCs:   //目标是非妖的全部NPC
                            if (tempController.npcInfo.type_detail != (int)NpcData.NPC_TYPE_DETAIL.boss && tempController.npcInfo.type_detail != (int)NpcData.NPC_TYPE_DETAIL.NPC_DETAIL_CALL &&
                                tempController.npcInfo.defence_state != (int)NpcData.NPC_DefenceState.Weak && !tempController.DefenseState)
                            {
                                isAddBuff = true;
                            }
                            break;
                        case (int)BuffTargetType.TargetAllNOTuoguanNOShenquanNPCs:  // 目标是非妖的，非招式类怪全部NPC
                            if (tempController.npcInfo.type_detail != (int)NpcData.NPC_TYPE_DETAIL.NPC_DETAIL_CALL &&
                                tempController.npcInfo.defence_state != (int)NpcData.NPC_DefenceState.Weak &&
                                !tempController.DefenseState)
                            {
                                isAddBuff = true;
                            }
                            break;
                        default:
                            break;
                    }
                    if (isAddBuff)
                    {
                        targetIDs.Add(tempController);
                    }
                }
                // The spread works as in the hero version: every match, or targetChoose[1]
                // distinct random matches when there are more than that.
                if (buffGroup.targetChoose[0] == (int)BuffTargetChooseType.RandomAll)
                {
                    foreach (var target in targetIDs)
                    {
                        ioo.BuffManager.AddBuffGroup(buffGoupID, target.npcEntityId, BuffTarget.NPC, true);
                    }
                }
                else if (buffGroup.targetChoose[0] == (int)BuffTargetChooseType.RandomPart)
                {
                    List<NpcController> randomNPC = new List<NpcController>();
                    if (targetIDs.Count <= buffGroup.targetChoose[1])
                    {
                        randomNPC = new List<NpcController>(targetIDs.ToArray());
                    }
                    else
                    {
                        List<int> nums = getRandomDataNum(buffGroup.targetChoose[1], targetIDs.Count);
                        for (int i = 0; i < nums.Count; i++)
                        {
                            randomNPC.Add(targetIDs[nums[i]]);
                        }
                    }
                    foreach (var target in randomNPC)
                    {
                        ioo.BuffManager.AddBuffGroup(buffGoupID, target.npcEntityId, BuffTarget.NPC, true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns randomTimes distinct indices in [0, maxValue) by drawing and rejecting repeats; for
    /// example, 2 from 5 might give {3, 0}, and 0 gives an empty list. It loops until enough unique
    /// values are found, so randomTimes must not exceed maxValue. Both callers reach it only when
    /// the candidate count is larger. Rejections grow more frequent as randomTimes nears maxValue.
    /// </summary>
    private List<int> getRandomDataNum(int randomTimes, int maxValue)
    {
        List<int> randomResult = new List<int>();
        int count = 0;

        while (count != randomTimes)
        {
            int num = Random.Range(0, maxValue);
            bool repeat = false;
            foreach (var value in randomResult)
            {
                if (value == num)
                {
                    repeat = true;
                    break;
                }
            }
            if (!repeat)
            {
                randomResult.Add(num);
                count++;
            }
        }
        return randomResult;
    }
}
