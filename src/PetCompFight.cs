/*
 * Drives the pet's attacks. It loads a skill and its action row from the proto tables, plays the
 * matching attack or special animation, and then counts down that action's hit times every frame
 * to find and damage targets. Update waits out a cooldown while the controller is in ATTACK and a
 * nearby NPC is within reach, then loads the second equipped skill and calls CastSkill. CastSkill
 * and CastSpecialSkill fill _curSpecialSkillPointTimeList, and UpdateAttackTime consumes it,
 * resolving each hit as a sector, rectangle, spawned object or missile according to the action's
 * point type. The combo-effect, skill and missile flags, read by PetController and
 * PetCompMovement, hold the pet in place until the countdown or missile ends, after which the
 * state returns to READY.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetCompFight : CompFightRoot
{
    #region 成员属性

    /// <summary>
    /// 角色对象Component
    /// </summary>
    private PetController _controller;

    /// <summary>
    /// 魔灵技能动作
    /// </summary>
    private Protoskill_action _skillAction;

    /// <summary>
    /// 魔灵技能数据
    /// </summary>
    private Protoskill _skillInfo;

    /// <summary>
    /// 魔灵技能动作名字
    /// </summary>
    private string _ComboCurAnimationName;

    /// <summary>
    /// 是否播放了连击特效
    /// </summary>
    private bool _bPlayComboEffect = false;

    /// <summary>
    /// 当前攻击动作击打时间点的时间列表
    /// </summary>
    private List<float> _curSpecialSkillPointTimeList = null;

    /// <summary>
    /// 是否是技能
    /// </summary>
    private bool _isSkill;

    /// <summary>
    /// 发射飞弹中
    /// </summary>
    private bool _isMissile;

    /// <summary>
    /// Seconds left before the next auto attack. It starts at 0, so the first in-range frame can
    /// attack at once, and it is reset to _idleTime after each CastSkill from Update.
    /// </summary>
    private float _lastTime = 0;

    /// <summary>
    /// 攻击时两者间最小距离
    /// </summary>
    private float _attackToEnemyDistance = 2.1f;

    /// <summary>
    /// 两次攻击间的间隔时间
    /// </summary>
    private float _idleTime = 4f;

    #endregion

    #region 外部接口属性
    /// <summary>
    /// 角色对象Component
    /// </summary>
    public PetController controller
    {
        set { _controller = value; }
        get { return _controller; }
    }

    public Protoskill_action SkillAction
    {
        get { return _skillAction; }
    }

    public Protoskill SkillInfo
    {
        get { return _skillInfo; }
    }

    /// <summary>
    /// 获取技能动作字符
    /// </summary>
    public string GetSkillName
    {
        set
        {
            _ComboCurAnimationName = value;
        }
        get
        {
            return _ComboCurAnimationName;
        }
    }

    /// <summary>
    /// 是否播放了连击武器特效
    /// </summary>
    public bool bPlayComboEffect
    {
        set { _bPlayComboEffect = value; }
        get { return _bPlayComboEffect; }
    }
    /// <summary>
    /// 是否是技能
    /// </summary>
    public bool IsSkill
    {
        get { return _isSkill; }
        set { _isSkill = value; }
    }

    #endregion

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// 在MonoBehavior 中的 init
    /// </summary>
    public void init()
    {
        // Loads the first equipped skill as the default. This needs controller assigned, the proto
        // loaded and equip_skill holding at least one entry.
        UpdateTabelData(controller.GetPetProto.equip_skill[0]);
        _idleTime = controller.GetPetProto.idleTime;
        _attackToEnemyDistance = controller.GetPetProto.chaseToEnemyDistance + 0.1f;
    }

    /// <summary>
    /// Looks up a skill by id and then the action row for its first action group. An id of 0 leaves
    /// both the current skill and action unchanged. An id missing from the table sets both to null,
    /// which makes CastSkill log and return and makes Update skip the hit countdown.
    /// </summary>
    public void UpdateTabelData(int equip_skill)
    {
        if (equip_skill != 0)
        {
            _skillInfo = ioo.protoManager.ProtoSkillMgrTable.get().ContainsKey(equip_skill) ?
                ioo.protoManager.ProtoSkillMgrTable.get(equip_skill) : null;

            _skillAction = _skillInfo == null ? null : ioo.protoManager.ProtoSkill_actionMgrTable.get(_skillInfo.action_group_1[0]);
        }
    }

    /// <summary>
    /// 施放指定技能
    /// </summary>
    public void CastSkill()
    {
        // With no skill loaded, nothing plays and the hit list keeps whatever it held before.
        if (_skillInfo == null)
        {
            Debug.LogWarning("魔灵：" + name + "没有攻击技能");
            return;
        }

        // Maps attack_action_index 1 to 6 onto animator state names. Any other index keeps the
        // name set by an earlier call.
        switch (_skillInfo.attack_action_index)
        {
            case 1:
                _ComboCurAnimationName = "attack";
                break;
            case 2:
                _ComboCurAnimationName = "attack02";
                break;
            case 3:
                _ComboCurAnimationName = "attack03";
                break;
            case 4:
                _ComboCurAnimationName = "attack04";
                break;
            case 5:
                _ComboCurAnimationName = "attack05";
                break;
            case 6:
                _ComboCurAnimationName = "attack06";
                break;
            default:
                break;
        }
        // The animation restarts from its first frame so the hit times copied below line up with
        // it.
        controller.presenter.playAcitonFromBegin(_ComboCurAnimationName);
        // Copies the action's hit times so UpdateAttackTime can count them down without changing
        // the table row. This assumes _skillAction was found for the loaded skill.
        _curSpecialSkillPointTimeList = new List<float>(_skillAction.attackPointTime.ToArray());
        // Starts the controller coroutine that waits for the idle animation and then sets the
        // state back to READY.
        controller.checkIDEstate();
    }

    /// <summary>
    /// 施放指定技能
    /// </summary>
    public void CastSpecialSkill()
    {
        if (_skillInfo == null)
        {
            Debug.LogWarning("魔灵：" + name + "没有奥义技能");
            return;
        }

        // Uses the same index mapping as CastSkill, but onto the speciallySkill animation states.
        switch (_skillInfo.attack_action_index)
        {
            case 1:
                _ComboCurAnimationName = "speciallySkill01";
                break;
            case 2:
                _ComboCurAnimationName = "speciallySkill02";
                break;
            case 3:
                _ComboCurAnimationName = "speciallySkill03";
                break;
            case 4:
                _ComboCurAnimationName = "speciallySkill04";
                break;
            case 5:
                _ComboCurAnimationName = "speciallySkill05";
                break;
            case 6:
                _ComboCurAnimationName = "speciallySkill06";
                break;
            default:
                break;
        }
        controller.presenter.playAcitonFromBegin(_ComboCurAnimationName);
        _curSpecialSkillPointTimeList = new List<float>(_skillAction.attackPointTime.ToArray());
        controller.checkIDEstate();
    }

    #region 伤害单位

    /// <summary>
    /// Applies hit i of the action to each unit in the list. An NPC takes damage only while the pet
    /// is in ATTACK and the NPC's type is not 6. A scene item loses HP by Effect[i]. Both paths
    /// credit the HeroData of the pet's owner, which is looked up again for each unit.
    /// </summary>
    private void hurtTargetUnitControl(List<UnitController> controllerList, int i, Protoskill_action curSkillActionData)
    {
        foreach (var VARIABLE in controllerList)
        {
            if (VARIABLE is NpcController)
            {
                var controller = (NpcController)VARIABLE;
                if (this.controller.state == (int)PetController.State.ATTACK
                    && controller.npcInfo.type != 6)
                {
                    // Every pet hit passes skill level 1 and attack unit 3 as fixed values.
                    HeroData _mentorsHeroData = Singleton<HeroAttrMgr>.instance.getHeroData(this.controller.ownerPlayerEntityId);
                    hurtTagetNpcControll(
                        (NpcController)VARIABLE,
                        i,
                        curSkillActionData,
                        _mentorsHeroData,
                        _skillInfo,
                        skillLevel: 1,
                        curAttackUnit: 3);

                }
            }
            else if (VARIABLE is SceneItemController)
            {
                var sceneItemController = (VARIABLE as SceneItemController);
                HeroData _mentorsHeroData = Singleton<HeroAttrMgr>.instance.getHeroData(this.controller.ownerPlayerEntityId);
                sceneItemController.loseItemHp(curSkillActionData.Effect[i], _mentorsHeroData, this.controller);
            }
        }
    }

    /// <summary>
    /// Applies the same rules to a single unit; the missile callback uses it for each unit a
    /// missile reaches. A null unit, or one that is neither an NPC nor a scene item, is ignored.
    /// </summary>
    private void HurtSingleTarget(UnitController it, int i, Protoskill_action curSkillActionData)
    {
        if (it is NpcController)
        {
            var controller = (NpcController)it;
            if (this.controller.state == (int)PetController.State.ATTACK
                && controller.npcInfo.type != 6)
            {
                HeroData _mentorsHeroData = Singleton<HeroAttrMgr>.instance.getHeroData(this.controller.ownerPlayerEntityId);
                hurtTagetNpcControll(
                    (NpcController)it,
                    i,
                    curSkillActionData,
                    _mentorsHeroData,
                    _skillInfo,
                    skillLevel: 1,
                    curAttackUnit: 3);

            }
        }
        else if (it is SceneItemController)
        {
            var sceneItemController = (it as SceneItemController);
            HeroData _mentorsHeroData = Singleton<HeroAttrMgr>.instance.getHeroData(this.controller.ownerPlayerEntityId);
            sceneItemController.loseItemHp(curSkillActionData.Effect[i], _mentorsHeroData, this.controller);
        }
    }

    #endregion

    /// <summary>
    /// Each non-negative entry in attackTimeList holds the seconds left before that hit. Every
    /// frame it is reduced by the frame time, and once it is at or below zero the hit resolves
    /// according to attackPointType[i]. An entry that ends below zero is skipped from then on.
    /// Example: times [0.3, 0.6] with 0.25 s frames become [0.05, 0.35], then [-0.2, 0.1] and hit 0
    /// fires, then [-0.2, -0.15] and hit 1 fires; on the fourth frame nothing is pending and the
    /// attack ends.
    /// </summary>
    private void UpdateAttackTime(List<float> attackTimeList, Protoskill_action curSkillActionData)
    {
        // A null or empty list means no attack is in progress, so the reset at the end is not
        // reached.
        if (attackTimeList == null || attackTimeList.Count == 0)
        {
            return;
        }
        // Effects play once per cast, only when the first point is not a missile and either the
        // attack animation is already playing or a skill was flagged. Setting _bPlayComboEffect
        // blocks repeats on later frames, and castSkillNotMove stops follow movement.
        if (curSkillActionData.attackPointType.Count > 0
                            && curSkillActionData.attackPointType[0] != 4)
        {
            if ((!_bPlayComboEffect && controller.presenter.IsPlayThisAction(_ComboCurAnimationName)) ||
                                _isSkill)
            {
                _bPlayComboEffect = true;
                _isSkill = false;
                playeSkillEffect(curSkillActionData, controller);
                playSkillEffect(curSkillActionData, ioo.unitManager.mainPlayer);
                controller.mover.castSkillNotMove = true;
            }
        }

        // Records whether any hit is still pending this frame; below, it decides whether the
        // attack is over.
        bool bFind = false;
        for (int i = 0, nCount = attackTimeList.Count; i < nCount; i++)
        {
            if (attackTimeList[i] >= 0f) // 如果小于0则表示已经执行过了
            {
                bFind = true;
                attackTimeList[i] -= Time.deltaTime;
                if (attackTimeList[i] <= 0)
                {
                    // attackPointType must have at least as many entries as the hit time list,
                    // because it is indexed with the same i. A type other than 1 to 4 resolves
                    // nothing.
                    int type = curSkillActionData.attackPointType[i];
                    var npcTargetList = new List<UnitController>();
                    var itemTargetList = new List<UnitController>();
                    // For area hits, skillCenter picks the origin: 1 is the pet and 2 is the main
                    // player. Any other value leaves both target lists empty.
                    if (type == 1) // 扇形
                    {
                        if (_skillInfo.skillCenter == 1) // 以自身为中心
                        {
                            npcTargetList = checkSectorUnitController(
                                controller,
                                curSkillActionData.range,
                                curSkillActionData.offset,
                                ioo.unitManager.NpcEntityList,
                                bCheckMultiPoint: false
                                );
                            itemTargetList = checkSectorUnitController(
                                controller,
                                curSkillActionData.range,
                                curSkillActionData.offset,
                                ioo.unitManager.SceneItemList,
                                bCheckMultiPoint: false);
                        }
                        else if (_skillInfo.skillCenter == 2)
                        {
                            npcTargetList = checkSectorUnitController(
                                ioo.unitManager.mainPlayer,
                                curSkillActionData.range,
                                curSkillActionData.offset,
                                ioo.unitManager.NpcEntityList,
                                bCheckMultiPoint: false
                                );
                            itemTargetList = checkSectorUnitController(
                                ioo.unitManager.mainPlayer,
                                curSkillActionData.range,
                                curSkillActionData.offset,
                                ioo.unitManager.SceneItemList,
                                bCheckMultiPoint: false);

                        }
                    }
                    else if (type == 2) // 矩形
                    {
                        if (_skillInfo.skillCenter == 1)
                        {
                            npcTargetList = checkRectangleUnitController(
                                                controller,
                                                curSkillActionData.range,
                                                curSkillActionData.offset,
                                                    ioo.unitManager.NpcEntityList,
                                                bCheckMultiPoint: false);
                            itemTargetList = checkRectangleUnitController(
                                                    controller,
                                                    curSkillActionData.range,
                                                    curSkillActionData.offset,
                                                    ioo.unitManager.SceneItemList,
                                                    bCheckMultiPoint: false);
                        }
                        else if (_skillInfo.skillCenter == 2)
                        {
                            npcTargetList = checkRectangleUnitController(
                                                ioo.unitManager.mainPlayer,
                                                curSkillActionData.range,
                                                curSkillActionData.offset,
                                                    ioo.unitManager.NpcEntityList,
                                                bCheckMultiPoint: false);
                            itemTargetList = checkRectangleUnitController(
                                                    ioo.unitManager.mainPlayer,
                                                    curSkillActionData.range,
                                                    curSkillActionData.offset,
                                                    ioo.unitManager.SceneItemList,
                                                    bCheckMultiPoint: false);
                        }
                    }
                    else if (type == 3)
                    {
                        // Type 3 hands hit i to the unit manager's CreateSkillItemOrBullet with
                        // the pet as the caster.
                        ioo.unitManager.CreateSkillItemOrBullet(curSkillActionData, i, controller, _skillInfo, 0, PlayerCompFight.PlayerSkillType.None);

                    }
                    else if (type == 4) // 飞弹
                    {
                        // Only one missile launch runs at a time; later type-4 points in the same
                        // action are skipped while _isMissile is set.
                        if (_isMissile == false)
                        {
                            CheckMissile(curSkillActionData);

                        }
                    }
                    // The NPC and item lists go through the same helper, which branches on each
                    // unit's runtime type.
                    if (npcTargetList != null && npcTargetList.Count != 0)
                    {
                        hurtTargetUnitControl(npcTargetList, i, curSkillActionData);
                    }
                    if (itemTargetList != null && itemTargetList.Count != 0)
                    {
                        hurtTargetUnitControl(itemTargetList, i, curSkillActionData);
                    }
                }
            }
        }
        // The attack ends only when no hit time is still non-negative and no missile is in flight.
        // Clearing the list stops further countdown, and the flags release the mover before the
        // controller returns to READY.
        if (!bFind && !_isMissile)
        {
            attackTimeList.Clear();
            _bPlayComboEffect = false;
            IsSkill = false;
            controller.mover.castSkillNotMove = false;
            controller.state = (int)PetController.State.READY;
        }

    }

    /// <summary>
    /// Launches one Missile effect toward every NPC in the sector around the chosen center.
    /// _isMissile is set first, so UpdateAttackTime neither relaunches nor ends the attack
    /// meanwhile. The flag is cleared on each early exit after that point and in the lauchOver
    /// callback. Each unit the missile reaches through endLauch takes hit 0 of the action.
    /// </summary>
    private void CheckMissile(Protoskill_action curSkillActionData)
    {
        if (curSkillActionData == null)
        {
            return;
        }
        if (curSkillActionData.attackPointType.Count < 0)
        {
            return;
        }
        _isMissile = true;
        // Only the first point type and the first attack effect id are used for the launch.
        int attackType = curSkillActionData.attackPointType[0];
        Vector3 offset = curSkillActionData.offset;
        int effectID = curSkillActionData.attackEffect[0];
        var enemyList_Npc = new List<UnitController>();

        if (attackType == 4)
        {
            Transform effObj = null;
            if (_skillInfo.skillCenter == 1)
            {
                enemyList_Npc = checkSectorUnitController(controller,
                curSkillActionData.range, curSkillActionData.offset, ioo.unitManager.NpcEntityList, bCheckMultiPoint: false
                   );
                // The transform returned here must carry a Missile component, which is checked
                // below.
                effObj = PlaySingleEffect(effectID, controller);

            }
            else if (_skillInfo.skillCenter == 2)
            {
                enemyList_Npc = checkSectorUnitController(ioo.unitManager.mainPlayer,
                   curSkillActionData.range, curSkillActionData.offset, ioo.unitManager.NpcEntityList, bCheckMultiPoint: false
                   );
                effObj = PlaySingleEffect(effectID, ioo.unitManager.mainPlayer);
            }

            // When no effect was produced, which includes a skillCenter other than 1 or 2, the
            // launch is abandoned and _isMissile is cleared so the countdown can end the attack.
            if (effObj == null)
            {
                Debug.LogWarning(" 请指定飞弹的攻击范围类型 ");
                _isMissile = false;
                return;
            }

            if (enemyList_Npc != null && enemyList_Npc.Count > 0)
            {
                // Turns the pet toward the average position of the targets at its own height, so
                // it does not tilt; for example, enemies at x=2 and x=4 give a center at x=3.
                Vector3 enemyCenter = Vector3.zero;
                for (int i = 0; i < enemyList_Npc.Count; i++)
                {
                    enemyCenter += enemyList_Npc[i].transform.position;
                }
                enemyCenter /= enemyList_Npc.Count;
                transform.LookAt(new Vector3(enemyCenter.x, this.transform.position.y, enemyCenter.z));
            }

            // The offset is added in world space to the spawned effect's position.
            effObj.position += offset;
            Missile missile = effObj.GetComponent<Missile>();
            if (missile == null)
            {
                Debug.LogWarning(string.Format("特效:{0}  未绑定飞弹发射脚本！", effObj.name));
                _isMissile = false;
                return;
            }
            // Each reached unit takes hit index 0. Exceptions from the damage path are caught and
            // logged, so they do not propagate into the missile's event call.
            missile.endLauch += (enemy, arg)
                => { try{
                    if (enemyList_Npc != null)
                    {
                        HurtSingleTarget(enemy.GetComponent<UnitController>(), 0, curSkillActionData);
                    }
                } catch(System.Exception ex) { Debug.LogError(ex.Message); }
                };
            // When the missile reports it is over, this performs the same reset that
            // UpdateAttackTime does when no missile is pending.
            missile.lauchOver += (Missile) =>
            {
                _isMissile = false;
                _bPlayComboEffect = false;
                IsSkill = false;
                controller.mover.castSkillNotMove = false;
                controller.state = (int)PetController.State.READY;
            };
            // Held true during flight so PetCompMovement does not move the pet and Update does not
            // start another auto attack.
            _bPlayComboEffect = true;
            controller.mover.castSkillNotMove = true;
            // Every path point gets a new end-point list holding all target transforms, which
            // replaces any targets from an earlier launch.
            for (int i = 0; i < missile.points.Count; i++)
            {
                PointModel pointModel = missile.points[i];
                pointModel.endPoint = new List<Transform>();
                if (enemyList_Npc != null)
                {
                    for (int j = 0; j < enemyList_Npc.Count; j++)
                    {
                        pointModel.endPoint.Add(enemyList_Npc[j].transform);
                    }
                }
            }
            missile.CallSkill();
        }
    }

    void cleanSkillParam()
    {
    }

    /// <summary>
    /// Pending hits are advanced first, then the auto attack is considered. It needs ATTACK state,
    /// a nearby NPC, no special skill, no active combo effect, and horizontal distance below
    /// _attackToEnemyDistance.
    /// </summary>
    void Update()
    {
        if (ioo.unitManager.mainPlayer == null)
        {
            return;
        }
        if (_skillAction != null && _skillInfo != null)
        {
            UpdateAttackTime(_curSpecialSkillPointTimeList, _skillAction);
        }

        if (controller.nearNpc != null && IsSkill == false
            && controller.state == (int)PetController.State.ATTACK)
        {
            // The enemy point takes the pet's own height, so only horizontal distance counts; a
            // pet at (0,0,0) and an enemy at (2,5,0) measure 2, which is inside the default 2.1.
            Vector3 Enemy_v = new Vector3(controller.nearNpc.transform.position.x,
                this.transform.position.y, controller.nearNpc.transform.position.z);
            Vector3 selfV = this.transform.position;
            float fDistance = Vector3.Distance(Enemy_v, selfV);

            if (fDistance < _attackToEnemyDistance && !_bPlayComboEffect && !IsSkill)
            {
                transform.LookAt(controller.nearNpc.transform.position);
                // The cooldown only runs down while the enemy is in range, so time spent out of
                // range does not count toward the next attack.
                _lastTime -= Time.deltaTime;
                if (_lastTime <= 0 && controller.IsAttack())
                {
                    // Auto attacks load the second equipped skill, while init and CallSpacialSkill
                    // load the first; that skill stays loaded after the cast.
                    UpdateTabelData(controller.GetPetProto.equip_skill[1]);
                    CastSkill();
                    _lastTime = _idleTime;
                }
            }
        }

    }
}
