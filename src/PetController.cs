/*
 * Coordinates a pet unit. init adds fight, presentation and movement components to the unit
 * object, then loads the pet proto, either from an item proto id when the entity id is 0 or
 * through the runtime item data. It then initialises the fight component, resident effects,
 * presenter and mover, in that order. Each frame Update looks for the nearest visible NPC within
 * checkEnemyDistance; when the pet can attack it switches the mover to chasing and the state to
 * ATTACK, otherwise back to following. The state setter drops lower values except READY, and READY
 * starts a randomly timed rest animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class PetController : UnitController
{
    /// <summary>
    /// Order matters: _setState refuses a value lower than the current one unless it is READY, so
    /// from DEATH (7) only READY is accepted.
    /// </summary>
    public enum State
    {
        /// <summary>
        /// 待机
        /// </summary>
        READY = 1,

        /// <summary>
        /// 出现
        /// </summary>
        APPEAR,

        /// <summary>
        /// 消失
        /// </summary>
        NOT_APPEAR,

        /// <summary>
        /// 强化
        /// </summary>
        STRENGTHEN,

        /// <summary>
        /// 升级
        /// </summary>
        LVUP,

        /// <summary>
        /// 攻击
        /// </summary>
        ATTACK,

        /// <summary>
        /// 死亡
        /// </summary>
        DEATH,
    }

    #region 成员属性

    protected PetCompPresent _presenter = null;

    protected PetCompFight _fighter = null;

    protected PetCompMovement _mover = null;

    public long nEntityId = 0;

    public msg_class.itemdata ItemData = null;

    /// <summary>
    /// 水晶原型ID
    /// </summary>
    public int ProtoID = 0;

    /// <summary>
    /// 拥有Pet的对象整形ID
    /// </summary>
    public ulong ownerPlayerEntityId;

    /// <summary>
    /// 魔灵所绑定的协议文件ID
    /// </summary>
    private ProtoPetProto pet;

    /// <summary>
    /// 魔灵身边最近的敌人NPC
    /// </summary>
    public UnitController nearNpc = null;

    /// <summary>
    /// 是否开始计数 待机时间
    /// </summary>
    private bool _bStartCountIdleTime = false;

    /// <summary>
    /// 魔灵状态
    /// </summary>
    protected int _state;
    /// <summary>
    /// Random rest-timer bounds in seconds, replaced in Start by default-data entry 1106 when it
    /// exists.
    /// </summary>
    [HideInInspector]
    public float ideTimeMin = 3;
    [HideInInspector]
    public float ideTimeMax = 5;

    /// <summary>
    /// 魔灵攻击
    /// </summary>
    [HideInInspector]
    public float checkEnemyDistance = 7f;

    /// <summary>
    /// 魔灵绑定的特效
    /// </summary>
    public List<GameObject> mAttackEffectList = new List<GameObject>();
    #endregion

    #region 对外接口属性
    /// <summary>
    /// 魔灵显示组件
    /// </summary>
    public PetCompPresent presenter
    {
        get { return _presenter; }
    }

    /// <summary>
    /// 魔灵技能组件
    /// </summary>
    public PetCompFight fighter
    {
        get { return _fighter; }
    }

    /// <summary>
    /// 魔灵移动组件
    /// </summary>
    public PetCompMovement mover
    {
        get { return _mover; }
    }

    /// <summary>
    /// 在编辑器中获得魔灵的具体信息
    /// </summary>
    public ProtoPetProto GetPetProto
    {
        get { return pet; }
    }
    #endregion

    /// <summary>
    /// Adds the three components to _obj and links each back to this controller; if _obj is null,
    /// nothing is added.
    /// </summary>
    private void _initInternal()
    {
        if (_obj == null) return;
        _fighter = _obj.AddComponent<PetCompFight>();
        _fighter.controller = this;
        _presenter = _obj.AddComponent<PetCompPresent>();
        _presenter.controller = this;
        _mover = _obj.AddComponent<PetCompMovement>();
        _mover.controller = this;
    }

    /// <summary>
    /// The order matters: the proto is loaded before the fight init reads it, and the presenter and
    /// mover read both the proto and the fighter.
    /// </summary>
    public override void init(ulong nEntityID, int protoID = 0)
    {
        _awake();
        _initInternal();

        ProtoID = protoID;

        if (nEntityID == 0)  //编辑器中展示单位
        {
            // Here protoID is an item proto id, and its petProtoId selects the pet proto.
            ProtoItemInfo item = ioo.protoManager.ProtoItemInfoMgrTable.get(protoID);
            pet = ioo.protoManager.ProtoPetProtoMgrTabel.get(item.petProtoId);

        }
        else //游戏运行时配置魔灵实体参数
        {

            nEntityId = (long)nEntityID;
            ItemData = Singleton<ItemManager>.instance.GetItemDataFromItemID(nEntityId);
            ProtoItemInfo item = ioo.protoManager.ProtoItemInfoMgrTable.get(ItemData.protoid);
            // ProtoID is replaced by the item's own proto id so the presenter looks up the right
            // item.
            ProtoID = ItemData.protoid;
            pet = ioo.protoManager.ProtoPetProtoMgrTabel.get(item.petProtoId);
        }

        // The enemy search radius comes from the proto's chaseDistance.
        checkEnemyDistance = pet.chaseDistance;
        _fighter.init();
        if (pet.residentEffect.Count != 0)
        {
            foreach (var effect in pet.residentEffect)
            {
                fighter.playeSkillEffect(this, effect);
            }
        }
        _presenter.init();
        _mover.init(ProtoID);
        // Outside scene 90101, the pet is moved next to the player shortly after spawning.
        if (ioo.sceneManager.currentSceneId != 90101)
        {
            StartCoroutine(RestePos());
        }

    }

    /// <summary>
    /// Waits 0.3 s, then places the pet at the main player's position plus the proto offset.
    /// </summary>
    private IEnumerator RestePos()
    {
        yield return new WaitForSeconds(.3f);
        transform.position = ioo.unitManager.mainPlayer.transform.position + GetPetProto.offset;
    }

    void Start()
    {
        if (ioo.protoManager.Protodefaultdate.get().ContainsKey(1106))
        {
            ideTimeMin = ioo.protoManager.Protodefaultdate.get(1106).value[0];
            ideTimeMax = ioo.protoManager.Protodefaultdate.get(1106).value[1];
        }
    }

    /// <summary>
    /// 魔灵的状态
    /// </summary>
    public int state
    {
        set
        {
            _setState(value);
        }
        get
        {
            return _state;
        }
    }

    /// <summary>
    ///  刷新魔灵的状态-到具体动画状态
    /// </summary>
    /// <param name="nPetState">魔灵状态 枚举值</param>
    private void _setState(int nPetState)
    {

        // Equal values are accepted; for example, from ATTACK (6) a LVUP (5) request is dropped,
        // but READY always goes through.
        if (_state > nPetState && nPetState != (int)State.READY)
        {
            return;
        }
        _state = nPetState;
        switch (_state)
        {
            case (int)State.APPEAR: // 出现状态
                presenter.playAciton("appear");
                break;
            case (int)State.NOT_APPEAR: // 消失状态
                presenter.playAciton("disappear");
                break;
            case (int)State.STRENGTHEN: // 强化状态
                presenter.playAciton("strengthen");
                // Strengthen plays once and is immediately recorded as READY, without restarting
                // the rest timer.
                _state = (int)State.READY;
                break;
            case (int)State.LVUP: // 升级状态
                presenter.playActionByTrigger("lvup");
                break;
            case (int)State.DEATH: // 死亡状态
                presenter.playAciton("death");
                break;
            case (int)State.READY:
                _setIdeState();
                break;
            case (int)State.ATTACK: // 攻击状态
                // ATTACK plays nothing here; the fight component starts the attack animation
                // itself.
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 进入攻击状态
    /// </summary>
    private void _setAttackState()
    {
        _fighter.IsSkill = true;
        _fighter.CastSpecialSkill();
    }


    /// <summary>
    /// 待机状态时一定时间后魔灵的动作
    /// </summary>
    private void _setIdeState()
    {
        // Stopping by name before starting keeps only one rest timer running; StopCoroutine with a
        // string only finds coroutines started by name.
        StopCoroutine("setRestAction");
        StartCoroutine("setRestAction");
    }

    public void cleanAttackEffect()
    {
        foreach (var obj in mAttackEffectList)
        {
            if (obj != null)
            {
                obj.transform.parent = null;
                Destroy(obj);
            }
        }
    }

    public void OnDestroy()
    {
        cleanAttackEffect();
    }

    /// <summary>
    /// 播放协程 计时mIdeTime后播放动作
    /// </summary>
    /// <returns>The rest action.</returns>
    private IEnumerator setRestAction()
    {
        // Float Random.Range includes both bounds.
        float stepTime = Random.Range(ideTimeMin, ideTimeMax);
        yield return new WaitForSeconds(stepTime);
        IdeTimerResponseFun();
        // Clearing the flag lets checkIdleState schedule the next rest while the pet stays READY.
        _bStartCountIdleTime = false;
    }

    /// <summary>
    /// idle time response function
    /// </summary>
    private void IdeTimerResponseFun()
    {
        if (_state == (int)PetController.State.READY)
        {
            // Integer Random.Range excludes the upper bound, so this picks 1 or 2.
            int chooseMode = Random.Range(1, 3);
            switch (chooseMode)
            {
                case 1:
                    _presenter.playActionByTrigger("rest1");
                    break;
                case 2:
                    _presenter.playActionByTrigger("rest2");
                    break;
            }
        }
    }

    /// <summary>
    /// Wait one state func over then switch to ide state
    /// </summary>
    public void checkIDEstate()
    {
        StartCoroutine(checkIDE());
    }

    /// <summary>
    /// In ATTACK it first waits 0.1 s so the attack animation can replace idle. It then polls each
    /// frame until idle plays, and only then clears IsSkill and returns to READY.
    /// </summary>
    IEnumerator checkIDE()
    {
        if (state == (int)State.ATTACK)
        {
            yield return new WaitForSeconds(0.1f);
        }
        while (!presenter.IsPlayThisAction("ide"))
        {
            yield return 0;
        }
        fighter.IsSkill = false;
        state = (int)PetController.State.READY;
    }

    /// <summary>
    /// Loads the first equipped skill and casts its special animation. IsSkill is set afterwards,
    /// so UpdateAttackTime plays the effects on its next frame.
    /// </summary>
    public void CallSpacialSkill()
    {
        _fighter.UpdateTabelData(GetPetProto.equip_skill[0]);
        _fighter.CastSpecialSkill();
        _fighter.IsSkill = true;
        state = (int)PetController.State.ATTACK;
    }

    public bool IsAttack()
    {
        return GetPetProto.isAttack > 0 ? true : false;
    }

    /// <summary>
    /// 寻找当前处于自定义范围内最近的敌人
    /// </summary>
    /// <returns></returns>
    private UnitController GetNearEnemy()
    {
        if (ioo.unitManager.mainPlayer == null)
        {
            return null;
        }
        float fDistanceToPlayer = Vector3.Distance(
            transform.position,
            ioo.unitManager.mainPlayer.transform.position);
        // A remembered target is kept until its state becomes 11; after that a new search runs.
        if (nearNpc != null)
        {
            var npc = (NpcController)nearNpc;
            return npc.state == 11 ? Check() : nearNpc;

        }
        return Check();
    }

    /// <summary>
    /// Scans every NPC, skipping hidden ones and those in state 11, and returns the closest within
    /// checkEnemyDistance, or null if none. Because of the less-or-equal comparison, a tie goes to
    /// the one met later in dictionary order.
    /// </summary>
    public UnitController Check()
    {
        Dictionary<long, UnitController> enemyList = ioo.unitManager.NpcEntityList;
        UnitController selfNpc = null;
        float fClosetDistance = 0f;
        foreach (var item in enemyList)
        {
            NpcController npc = item.Value as NpcController;
            if (npc.npcInfo.isHide > 0 || npc.state == 11)
            {
                continue;
            }
            Vector3 pos = transform.position;
            Vector3 enemy_pos = item.Value.transform.position;

            // The line is only drawn in the editor's Scene view.
            Debug.DrawLine(pos, enemy_pos, Color.yellow);

            float fDistance = Vector3.Distance(pos, enemy_pos);

            if (fDistance < checkEnemyDistance)
            {
                if (selfNpc == null)
                {
                    selfNpc = item.Value;
                    fClosetDistance = fDistance;
                }
                else if (fDistance <= fClosetDistance)
                {
                    selfNpc = item.Value;
                    fClosetDistance = fDistance;
                }
            }
        }
        return selfNpc;

    }

    /// <summary>
    /// MonoBehaviour 的Update
    /// </summary>
    void Update()
    {
        // 每帧Update之后判断魔灵当前状态下需要做的动作
        checkIdleState();

        if (ioo.unitManager.mainPlayer == null)
        {
            return;
        }

        bool ideAction = presenter.IsPlayThisAction("ide");
        // 如果Update之后魔灵动作为表示动作 并且  魔灵的状态不为静止
        if (ideAction && _state != (int)PetController.State.READY
            && state != (int)PetController.State.ATTACK)
        {
            state = (int)PetController.State.READY;
        }
        // nearNpc is refreshed every frame. With a target and attacking enabled, ATTACK is
        // requested, and the ranking accepts it from any lower state. Otherwise following resumes
        // only once no combo effect or skill is running.
        if ((nearNpc = GetNearEnemy()) != null && IsAttack())
        {
            mover.CurrentState = PetCompMovement.State.ChaseEnemy;
            state = (int)PetController.State.ATTACK;
        }
        else if (!_fighter.bPlayComboEffect
            && !_fighter.IsSkill)
        {
            mover.CurrentState = PetCompMovement.State.FollowPlayer;
        }
        // Main player state 22 forces DEATH, after which the ranking blocks every later state
        // except READY.
        if (ioo.unitManager.mainPlayer != null && 
            ioo.unitManager.mainPlayer.state == 22)
        {
            state = (int)State.DEATH;
        }
    }
    /// <summary>
    ///  检查计定魔灵动作的计时器
    /// </summary>
    private void checkIdleState()
    {
        // 如果不是待机状态 或者开始倒计时标志为真 就返回不计时
        if (state != (int)State.READY || _bStartCountIdleTime)
        {
            return;
        }
        // Set before scheduling so the timer is started once per READY period.
        _bStartCountIdleTime = true;

        _setIdeState();
    }
}
