/*
 * Drives one NPC in a Unity scene: it loads the NPC's entity and prototype records, sets starting
 * HP from the scene's difficulty, attaches its movement, presentation, fight and AI components,
 * and plays birth poses and effects. Each frame, Update runs a fixed chain: death-animation
 * detection, guard-range detection, AI command refresh while idle, state handlers, catch timeout,
 * facing, and cooldown countdowns. Incoming damage enters through loseNpcHp, which filters
 * immunity, defense and shields, subtracts HP, adds player anger, picks a hurt reaction or
 * counterattack, fires buff triggers and then calls DeadFunc for kill scoring, drops, boss
 * tracking and the death animation. Most methods share the integer state with its one-way setter,
 * the cached AI command in _GetAi/_Getcmd, and the catch flags and timers. Buff fields are written
 * from outside and restored to neutral by ResetBuffAttr.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class NpcController : UnitController
{
    /// <summary>
    /// Seconds used both as the first delay and as the repeat period when initBornAction schedules
    /// showBornRestAction with InvokeRepeating.
    /// </summary>
    private const float _BORN_REST_ACTION_REPEAT_TIME = 5f;

    /// <summary>
    /// Static events, so one subscriber hears every NPC; onDie is raised from SetDEADtate unless
    /// bEndLevelDestroy is set.
    /// </summary>
    public static event Action<NpcController> onDie;
    /// <summary>
    /// Raised from SetATTACKState each time a skill is actually cast, not when a chase or idle
    /// command is chosen.
    /// </summary>
    public static event Action<NpcController> onAttack;
    /// <summary>
    /// Raised from DeadFunc when HP first reaches zero or below, before the kill is scored and the
    /// death animation starts.
    /// </summary>
    public static event Action<NpcController> onNoHP;

    /// <summary>
    /// Created and back-linked by _initInternal during Awake; they stay null until then, so init
    /// and every accessor below depend on Awake having run first.
    /// </summary>
    protected NpcCompMovement _mover = null;
    protected NpcCompPresent _presenter = null;
    protected NpcCompFight _fighter = null;
    protected NpcAIChecking _npcAiInfo = null;

    /// <summary>
    /// Holds the runtime HP, max HP, death countdown and copies of the HP buffs; the HP buff
    /// setters write into it directly.
    /// </summary>
    private NpcLocalData _npcLocalData = new NpcLocalData();
    public NpcLocalData npcLocalData { get { return _npcLocalData; } set { _npcLocalData = value; } }

    public NpcCompMovement mover
    {
        get
        {
            return _mover;
        }
    }

    public NpcCompPresent presenter
    {
        get
        {
            return _presenter;
        }
    }

    public NpcCompFight fighter
    {
        get
        {
            return _fighter;
        }
    }

    public NpcAIChecking npcAiInfo { get { return _npcAiInfo; } }
    /// <summary>
    /// Integer state code; this class compares it both with ControllerState values and with bare
    /// numbers, and writes it either through the filtered state property or straight into the
    /// field.
    /// </summary>
    protected int _state = 0;

    public int state
    {
        get { return _state; }
        // Accepts a new value only if it is larger than the current one, or if it is 1 or 4, which
        // are always accepted; once the stored value is 11 every later assignment is ignored.
        // Example: with state 3, assigning 2 is dropped while assigning 1 or 6 is stored.
        // Assignments that must bypass this rule (DefenseState, DeadFunc, RunCommend) write _state
        // instead.
        set
        {
            if (_state < value || value == 1 || value == 4)
            {
                if (this._state == 11)
                {
                    return;
                }
                else if (value == 11)
                {
                    // SetDEADtate runs while _state still holds the previous value, so anything it
                    // reads through state sees the old code.
                    SetDEADtate();
                }
                _state = value;
            }
        }
    }

    protected long _npcEntityId = 0;
    public long npcEntityId
    {
        get { return _npcEntityId; }
        // Each assignment reloads all NPC data through _initNpcData, so npcProtoID has to be set
        // first when the id is 0; init follows that order.
        set
        {
            _npcEntityId = value;
            _initNpcData();
        }
    }
    /// <summary>
    /// Used to look up the prototype only when npcEntityId is 0; otherwise the entity record
    /// supplies the prototype id.
    /// </summary>
    public int npcProtoID = 0;

    /// <summary>
    /// Compared against the NoHurtAni buff lists in PlayHurtAni to skip the hurt animation for
    /// specific skills or skill actions.
    /// </summary>
    public int CurSkillID;
    public int CurSkillActionID;
    public void SetSkillID_SkillActionID(int skillid, int skillactionid)
    {
        CurSkillID = skillid;
        CurSkillActionID = skillactionid;
    }

    /// <summary>
    /// Hit reaction chosen by the last damaging skill action (hitAction_NPC); PlayHurtAni switches
    /// on it to pick the animation.
    /// </summary>
    private int _AtttackTargetActionType;
    /// <summary>
    /// Knockback distance for the current hit, set in loseNpcHp; SetSKILLState spreads it over the
    /// hurt clip's length while a hurt animation is playing.
    /// </summary>
    private float _AttackPassivePos;

    /// <summary>
    /// Remaining attack cooldown in seconds; cdfight counts it down and clears isAttack once it
    /// goes below zero.
    /// </summary>
    public float _ideTime
    {
        get { return ideTime; }
        set { ideTime = value; }
    }

    /// <summary>
    /// One-shot gate for BreakCatchOnDefense; cleared when a catch is rejected and set again by
    /// DefenseBreakCatch about 0.4 s later.
    /// </summary>
    private bool isCatchOnDefense = true;
    public bool IsCatchOnDefense { get { return isCatchOnDefense; } }

    [HideInInspector]
    public SkinnedMeshRenderer render;
    [HideInInspector]
    public SkinnedMeshRenderer[] renderMeshs;

    [HideInInspector]
    public Transform target;

    private float ideTime;

    private bool birth = true;
    /// <summary>
    /// False until the player comes within guard range (Guard) or the NPC takes damage; while
    /// false, _setState does nothing and setForward keeps turning the NPC toward the player.
    /// </summary>
    public bool isGuard = false;
    private bool hurtAttack = false;
    /// <summary>
    /// Effect spawned by SetMoveEffect while state is 2 and destroyed as soon as state differs from
    /// 2.
    /// </summary>
    private GameObject moveEffect;
    [HideInInspector]
    public bool isAttack;
    private bool _bDefence = false;
    /// <summary>
    /// While true, loseNpcHp rejects every hit with an immune hint; setting it goes through
    /// setDefenceState, which swaps effects, and clearing it schedules it to turn back on after
    /// defence_recovery_time.
    /// </summary>
    public bool bDefence
    {
        get
        {
            return this._bDefence;
        }
        set
        {
            this.setDefenceState(value);
        }
    }
    private GameObject effect_Defence;
    private bool _bWeak = false;
    /// <summary>
    /// Setting this goes through setWeakState, which drives the animator and is ignored once the
    /// NPC is dead.
    /// </summary>
    public bool bWeak
    {
        get
        {
            return this._bWeak;
        }
        set
        {
            this.setWeakState(value);
        }
    }
    private bool isPlayHurtAnimator = false;
    private string HurtName;
    private bool _bCatchState = false;
    /// <summary>
    /// Direct access to the catch flag; unlike resetCatchState it leaves the catch timer and the
    /// hit counter untouched.
    /// </summary>
    public bool getCatch { get { return this._bCatchState; } set { this._bCatchState = value; } }
    /// <summary>
    /// Seconds spent in the catch; countTime_breakCatch_Update breaks the catch when it reaches
    /// npcInfo.breakCatch_Time, and a damaging hit in state 4 resets it to 0.
    /// </summary>
    private float _timeCounter_Catch = 0f;
    [HideInInspector]
    public bool isAttacting = false;
    /// <summary>
    /// Remaining cooldown per skill id; ListSkill keeps the same keys so SkillCD can loop over the
    /// list by index and write dictionary values during the loop without enumerating the dictionary
    /// itself.
    /// </summary>
    private Dictionary<int, float> DicSkillCd = new Dictionary<int, float>();
    private List<int> ListSkill = new List<int>();
    [HideInInspector]
    public bool isCdTime = true;

    [HideInInspector]
    public bool isStartTime = false;

    private bool _bDeadByCatchSkill = false;
    private bool _chaseAttact = false;
    [HideInInspector]
    public bool bEndLevelDestroy = false;

    public float GetCdTime(int SkillId)
    {
        if (DicSkillCd.ContainsKey(SkillId) == true)
        {
            return DicSkillCd[SkillId];
        }
        else
        {
            return 0;
        }
    }
    public void SetCdTime(int SkillId, float time)
    {
        if (DicSkillCd.ContainsKey(SkillId) == true)
        {
            if (DicSkillCd[SkillId] <= 0)
            {
                DicSkillCd[SkillId] = time;
            }
        }
        else
        {
            DicSkillCd.Add(SkillId, time);
            ListSkill.Add(SkillId);
        }
    }

    /// <summary>
    /// At most one entry per SkillId as long as entries are added only through SetDefenseData,
    /// which replaces a match instead of appending.
    /// </summary>
    private List<DefenseData> ListDefense = new List<DefenseData>();

    public void SetDefenseData(DefenseData data)
    {
        for (int i = 0; i < ListDefense.Count; i++)
        {
            if (data.SkillId == ListDefense[i].SkillId)
            {
                ListDefense[i] = data;
                return;
            }
        }
        ListDefense.Add(data);
    }

    public DefenseData GetDefenseData(int skillid)
    {
        for (int i = 0; i < ListDefense.Count; i++)
        {
            if (skillid == ListDefense[i].SkillId)
            {
                return ListDefense[i];
            }
        }
        return null;
    }

    public List<DefenseData> GetListDefense()
    {
        return ListDefense;
    }

    public bool GetDefenseSkillState(int skillid)
    {
        for (int i = 0; i < ListDefense.Count; i++)
        {
            if (skillid == ListDefense[i].SkillId)
            {
                if (ListDefense[i].CdTime <= 0)
                {
                    return true;
                }
                return false;
            }
        }
        return true;
    }

    private bool IsDefense = false;

    public bool DefenseState
    {
        set
        {
            IsDefense = value;
            if (IsDefense == true)
            {
                this._state = 10;
            }
            else
            {
                this._state = 1;
            }
        }

        get
        {
            return IsDefense;
        }
    }
    private bool isCounterAttack;
    public Protonpc_aiCommand_ordinary _GetAi;
    public Protonpc_aiCommand_ordinary GetAi
    {
        // Every read asks npcAiInfo for the current command and also stores it in _GetAi, so
        // reading this property has a side effect.
        get
        {
            this._GetAi = this.npcAiInfo.GetCurrentAI();
            return this._GetAi;
        }
    }
    public NpcAIChecking.Commend _Getcmd;
    public NpcAIChecking.Commend Getcmd
    {
        // Unlike GetAi, reading this does not update _Getcmd; callers copy it over themselves, as
        // SetIDEState and setCatchState do.
        get
        {
            return this.npcAiInfo.GetCurrentCommend();
        }
    }

    //npc
    public Protonpc_object npcData;
    private Protonpc _npcInfo = null;
    public Protonpc npcInfo
    {
        get
        {
            return this._npcInfo;
        }
        set
        {
            this._npcInfo = value;
        }
    }

    private float timeattack;
    /// <summary>
    /// Attack effects tied to this NPC; cleanAttackEffect destroys them when a hurt animation plays
    /// and on death.
    /// </summary>
    public List<GameObject> mAttackEffectList = new List<GameObject>();
    /// <summary>
    /// PlayHurtAni skips the hurt animation when CurSkillID is in the first list or
    /// CurSkillActionID is in the second.
    /// </summary>
    public List<int> buff_SkillID_NoHurtAni_List = new List<int>();
    public List<int> buff_SkillActionID_NoHurtAni_List = new List<int>();
    public Dictionary<int, float> dict_buff_skill_base_damage_up = new Dictionary<int, float>();
    public Dictionary<int, float> dict_buff_skillAction_base_damage_up = new Dictionary<int, float>();
    /// <summary>
    /// Fraction of damage reflected to the main player by buff_HurtBounceBack; 0 turns it off.
    /// Example: 0.2 with a 150 HP hit reflects (int)30.
    /// </summary>
    public float buff_HurtBounceBack_Value = 0f;

    public bool CheckData_buff_SkillID_NoHurtAni_List(int id)
    {
        foreach (int skillId in buff_SkillID_NoHurtAni_List)
        {
            if (skillId == id)
            {
                return true;
            }
        }
        return false;
    }

    public bool CheckData_buff_SkillActionID_NoHurtAni_List(int id)
    {
        foreach (int skillActionId in buff_SkillActionID_NoHurtAni_List)
        {
            if (skillActionId == id)
            {
                return true;
            }
        }
        return false;
    }

    public void DeleteData_buff_SkillID_NoHurtAni_List(int id)
    {
        for (int i = buff_SkillID_NoHurtAni_List.Count - 1; i >= 0; i--)
        {
            if (buff_SkillID_NoHurtAni_List[i] == id)
            {
                buff_SkillID_NoHurtAni_List.RemoveAt(i);
                break;
            }
        }
    }

    public void DeleteData_buff_SkillActionID_NoHurtAni_List(int id)
    {
        for (int i = buff_SkillActionID_NoHurtAni_List.Count - 1; i >= 0; i--)
        {
            if (buff_SkillActionID_NoHurtAni_List[i] == id)
            {
                buff_SkillActionID_NoHurtAni_List.RemoveAt(i);
                break;
            }
        }
    }

    // buff
    public bool buff_NoHurtAni;
    /// <summary>
    /// Positive values are hits still blocked, -1 blocks every hit without counting down, 0 means
    /// no shield; loseNpcHp decrements it and removes the shield buff when the count reaches 0.
    /// </summary>
    public int buff_Shield_DefenceTimesAttack;
    public bool buff_CantAttack;
    private bool _buff_CantMove;
    public bool buff_CantMove
    {
        get
        {
            return this._buff_CantMove;
        }
        set
        {
            if (value == true)
            {
                this.mover.ClearWanderMove(true);
            }
            this._buff_CantMove = value;
        }
    }
    public bool buff_CritEveryTime;
    public bool buff_GetCritEveryTime;
    public int buff_GetCritEveryTime_TargetValue;
    private float _buff_npc_attack_percent = 1;
    public float buff_npc_attack_percent
    {
        get
        {
            return this._buff_npc_attack_percent;
        }
        set
        {
            this._buff_npc_attack_percent = value;
            if (this._buff_npc_attack_percent < 0) { this._buff_npc_attack_percent = 0; }
        }
    }

    public float buff_npc_attack;
    public float buff_npc_hurt_add_percent;
    public float buff_npc_hurt_minus_percent;
    public float buff_npc_crit_percent;
    public float buff_npc_crit_damage_percent;
    /// <summary>
    /// Multiplier defaults to 1 (neutral), while the flat defence buff below defaults to 0.
    /// </summary>
    public float buff_npc_defence_percent = 1;
    public float buff_npc_defence;
    private float _buff_npc_hp_max;
    public float buff_npc_hp_max
    {
        get
        {
            return this._buff_npc_hp_max;
        }
        set
        {
            this._buff_npc_hp_max = value;
            this.npcLocalData.buff_npc_hp_max = this._buff_npc_hp_max;
            if (value > 0)
            {
                this.npcLocalData.curHp += (int)value;
            }
            else if (value < 0)
            {
                if (this.npcLocalData.curHp > this.npcLocalData.maxHP)
                {
                    this.npcLocalData.curHp = this.npcLocalData.maxHP;
                }
            }
            else if (value == 0 && this.npcLocalData.curHp > this.npcLocalData.maxHP)
            {
                this.npcLocalData.curHp = this.npcLocalData.maxHP;
            }
            this.refreshUI_UpdateHP();
        }
    }
    private float _buff_npc_hp_max_percent = 1;
    public float buff_npc_hp_max_percent
    {
        get
        {
            return this._buff_npc_hp_max_percent;
        }
        set
        {
            this._buff_npc_hp_max_percent = value;
            this.npcLocalData.buff_npc_hp_max_percent = this._buff_npc_hp_max_percent;
            if (value > 1)
            {
                this.npcLocalData.curHp = (int)(this.npcLocalData.curHp * value);
            }
            else if (value < 1 && value > 0)
            {
                if (this.npcLocalData.curHp > this.npcLocalData.maxHP)
                {
                    this.npcLocalData.curHp = this.npcLocalData.maxHP;
                }
            }
            else if (value == 1 && this.npcLocalData.curHp > this.npcLocalData.maxHP)
            {
                this.npcLocalData.curHp = this.npcLocalData.maxHP;
            }
            this.refreshUI_UpdateHP();
        }
    }
    public float buff_npc_getHurt_minus_percent;
    public float buff_npc_getHurt_add_percent;
    /// <summary>
    /// Multiplier on movement speed; 1 is neutral and is the value ResetBuffAttr restores.
    /// </summary>
    public float buff_npc_moveSpeed_percent = 1;

    /// <summary>
    /// Makes sure the dead_fade_effect plays only once during the death countdown in SetSKILLState.
    /// </summary>
    private bool bPlayedDeadFadeEffect = false;

    public void ResetBuffAttr(int buffEffectType)
    {
        switch (buffEffectType)
        {
            //npc
            case 9://npc_攻击力倍率提升
            case 19://npc_攻击力倍率降低
                this.buff_npc_attack_percent = 1;
                break;
            case 16://npc_攻击力数值提升
            case 26://npc_攻击力数值降低
                this.buff_npc_attack = 0;
                break;
            case 14://npc_伤害加成提升
                this.buff_npc_hurt_add_percent = 0;
                break;
            case 24://npc_伤害加成降低
                this.buff_npc_hurt_minus_percent = 0;
                break;
            case 12://npc_暴击率提升
            case 22://npc_暴击率降低
                this.buff_npc_crit_percent = 0;
                break;
            case 13://npc_暴击伤害加成提升
            case 23://npc_暴击伤害加成降低
                this.buff_npc_crit_damage_percent = 0;
                break;
            //npc
            case 10://npc_防御倍率提升
            case 20://npc_防御倍率降低
                this.buff_npc_defence_percent = 1;
                break;
            case 17://npc_防御数值提升
            case 27://npc_防御数值降低			
                this.buff_npc_defence = 0;
                break;
            //npc
            case 11://npc_生命上限倍率提升
            case 21://npc_生命上限倍率降低
                this.buff_npc_hp_max_percent = 1;
                break;
            case 18://npc_生命上限数值提升
            case 28://npc_生命上限数值降低
                this.buff_npc_hp_max = 0;
                break;
            case 15://npc_受伤减免
                this.buff_npc_getHurt_minus_percent = 0;
                break;
            case 25://npc_受伤加成
                this.buff_npc_getHurt_add_percent = 0;
                break;
            case 29://npc_移动速度提升
            case 30://npc_移动速度降低
                this.buff_npc_moveSpeed_percent = 1;
                break;
            case 36://npc_无敌状态
            case 37://npc_护盾状态
                this.buff_Shield_DefenceTimesAttack = 0;
                break;
            case 45://npc_不受伤害反弹
                this.buff_NoHurtAni = false;
                break;
            case 44://npc_受伤害反弹
                this.buff_HurtBounceBack_Value = 0;
                break;
            default:
                break;
        }
    }

    public void refreshUI_UpdateHP()
    {
        GameObject billInst = null;
        bool bFindNpc = ioo.uiManager.DictObjBillboard.TryGetValue(npcEntityId, out billInst);
        if (bFindNpc)
        {
            billInst.GetComponent<PanelBillboard>().RefreshHpSlider();
        }
        if (npcInfo.type_detail == 5 && panelFight.instance != null)
        {
            panelFight.instance.RefreshUI_BossHP();
        }

        //和角色一样，DeadFunc(hp小于0时判定是否结束战斗)放在hp刷新处
        this.DeadFunc(0, ioo.unitManager.mainPlayer.heroData);
    }

    private int _catch_attack_times_counter = 0;
    /// <summary>
    /// Number of catch-combo hits taken during the current catch; loseNpcHp ends the catch once it
    /// passes the hero's ComboCatchMaxAttackTimes, and resetCatchState zeroes it.
    /// </summary>
    public int Catch_attack_times_counter
    {
        get { return this._catch_attack_times_counter; }
    }

    //NPC_DATA
    private void _initNpcData()
    {

        // With entity id 0 only the prototype is loaded, by npcProtoID; otherwise the entity
        // record is loaded first and its protoid chooses the prototype.
        if (npcEntityId == 0)
        {
            _npcInfo = ProtoManager.instance.ProtoNpcMgrTable.get(npcProtoID);
        }
        else
        {
            npcData = ProtoManager.instance.ProtoNpc_ObjcetMgrTable.get(npcEntityId);
            _npcInfo = ProtoManager.instance.ProtoNpcMgrTable.get(npcData.protoid);
        }

        // Every NPC gets the Normal profession here, whatever its prototype.
        this.Profession = (int)(ProfessionType.Normal);

        // npc monster info 
        Protoinstance_level ei = ProtoManager.instance.Protoinstance_levelMgrTable.get(SceneManager.instance.currentSceneId);
        //当前最大HPlocalData.maxHP
        npcLocalData.maxHP = (int)(npcInfo.hp * ei.level_of_difficulty[(int)DifficultyType.TypeNormal]);
        // Max HP is the prototype hp times the current scene's normal-difficulty multiplier,
        // truncated to int (hp 1000 with multiplier 1.5 gives 1500), and current HP starts full.
        npcLocalData.curHp = npcLocalData.maxHP;

        // npc monster info 
        npcLocalData.deadTime = npcInfo.deadTime;

        // The list is cleared first because the npcEntityId setter can run this method again.
        ListDestroySelf_NeedKillNPCID.Clear();
        if (npcData.listKillNpc_DestroySelf.Count > 0)
        {
            for (int i = 0; i < npcData.listKillNpc_DestroySelf.Count; i++)
            {
                long killid = 0;
                // Entries are stored as strings; any that do not parse as a long are skipped
                // without error.
                if (long.TryParse(npcData.listKillNpc_DestroySelf[i], out killid))
                {
                    ListDestroySelf_NeedKillNPCID.Add(killid);
                }
            }
            // Dictionary.Add throws on a duplicate key, so an NPC with a non-empty kill list must
            // not register under the same entity id twice.
            ioo.unitManager.dict_DestroySelfNpc.Add(npcEntityId, this);
        }

    }

    /// <summary>
    /// Entity ids parsed from the entity record; filled only when that record lists any.
    /// </summary>
    public List<long> ListDestroySelf_NeedKillNPCID = new List<long>();


    // init all components
    void Awake()
    {
        // The base _awake runs before _initInternal, which returns without creating any components
        // if _obj is still null.
        _awake();
        _initInternal();
    }

    public void cleanAttackEffect()
    {
        foreach (var effect in mAttackEffectList)
        {
            if (effect != null)
            {
                effect.transform.parent = null;
                GameObject.Destroy(effect);
            }
        }
        mAttackEffectList.Clear();
    }

    public override void setProfessionInfo()
    {
        this.gravityf = npcInfo.gravityf;
        if (npcInfo.gravityf == 0 || npcInfo.gravityf < 0.00001f)
        {
            this.bUseGravityf = false;
            if (presenter.anim == null)
            {
                presenter.init();
            }
            else
            {
                presenter.anim.applyRootMotion = false;
            }
        }
    }

    void Update()
    {
        // Monster-type NPCs do nothing until IsStartGetAi is set, which init does when the NPC has
        // no scripted entry path.
        if (!IsStartGetAi && npcInfo.type == (int)NpcType.Monster)
        { return; }
        if (Singleton<UnitManager>.instance.mainPlayer == null)//场景重新加载后可能为null
        {
            return;
        }
        // While the game is paused, clearState runs every frame and drops the cached AI command
        // and movement.
        if (Time.timeScale <= 0)
        {
            clearState();
            return;
        }
        if (IsRender)
        {
            if (!presenter.anim.enabled)
            {
                presenter.anim.enabled = true;
            }
        }
        // When the animator is in its "dead" state, the NPC is forced to state 11 and stops
        // colliding, so its body no longer blocks movement.
        if (presenter.GetCurrStateInfo("dead") == true)
        {
            this.state = 11;
            if (collider)
            {
                collider.enabled = false;
            }
            if (this.characterCtrl != null)
            {
                this.characterCtrl.radius = 0;
                this.characterCtrl.detectCollisions = false;
            }
        }
        // The target falls back to the main player whenever it is missing.
        if (target == null && Singleton<UnitManager>.instance != null && Singleton<UnitManager>.instance.mainPlayer != null)
        {
            target = Singleton<UnitManager>.instance.mainPlayer.transform;
        }
        mover.stopMove = false;
        // The order below matters: death countdown and knockback first, guard detection before the
        // command refresh, then state dispatch, effects, catch timeout, facing and cooldowns.
        SetSKILLState();
        Guard();
        SetIDEState();
        _setState(_state);
        SetMoveEffect();
        checkSkyDown();
        countTime_breakCatch_Update();
        setForward();
        cdfight();
        setForwardOnDefense();
        SkillCD();
        // Starts a one-second window; once timeattack passes 1 s the attack flags and the
        // chase-attack flag are cleared together.
        if (isStartTime)
        {
            isStartTime = true;
            timeattack += Time.deltaTime;
            if (timeattack > 1)
            {
                isStartTime = false;
                isAttacting = false;
                timeattack = 0;
                _chaseAttact = false;
            }
        }

        // The hurt flag stays set until the recorded hurt clip stops playing; while set,
        // SetIDEState and RunCommend issue no new commands.
        if (isPlayHurtAnimator)
        {
            if (!presenter.IsPlayThisAction(HurtName))
            {
                isPlayHurtAnimator = false;
            }
        }
    }

    void setForwardOnDefense()
    {
        if (DefenseState == true)
        {
            Vector3 vect = ioo.unitManager.mainPlayer.transform.position - this.transform.position;
            vect = vect.normalized;
            vect.y = 0;
            this.transform.forward = vect;
        }
    }

    void setForward()
    {
        if (state == 11)
        {
            return;
        }
        if (npcInfo.setForwardTrigger == (int)SetForwardTriggerType.Non || isGuard)
        {
            return;
        }
        if (npcInfo.type == (int)NpcType.CruiseUt)
        {
            return;
        }
        Vector3 vect = ioo.unitManager.mainPlayer.transform.position - this.transform.position;
        vect = vect.normalized;
        vect.y = 0;
        this.transform.forward = vect;
    }

    void checkSkyDown()
    {
        if (state == 7 && presenter.IsPlayThisAction("ide"))
        {
            state = 1;
            presenter.easyShadowObj.SetActive(true);
            presenter.anim.SetBool("Hurt02_SkyDown", false);
        }
        if (state == 6 && presenter.IsPlayThisAction("SkyDown"))
        {
            state = 7;
            bUseGravityf = true;
        }
    }

    public void SetSkillDown()
    {
        if (presenter.IsPlayThisAction("Sky") || presenter.IsPlayThisAction("hurt_fly") || presenter.IsPlayThisAction("Sky02"))
        {
            presenter.playAcitonFromBegin("SkyDown");
            state = 7;
            bUseGravityf = true;
        }
    }

    void OnEnterCmd()
    {
        switch (_Getcmd)
        {
            case NpcAIChecking.Commend.attact:
                this._ideTime = this._GetAi.idleTime + UnityEngine.Random.Range(0, this._GetAi.ranIdleTime);
                break;
            case NpcAIChecking.Commend.chase:
                break;
            case NpcAIChecking.Commend.none:
                break;
        }
    }

    void SetMoveEffect()
    {
        if (moveEffect == null && this.state == 2)
        {

            if (npcInfo.moveEffect > 0)
            {
                string moveeffect = ioo.protoManager.ProtoeffectMgrTable.get(npcInfo.moveEffect).name;
                moveEffect = ioo.efectManager.GetInstance(moveeffect);
                if (moveEffect != null)
                {
                    moveEffect.transform.position = this.transform.position;
                }
            }
        }
        else if (moveEffect != null && this.state != 2)
        {
            DestroyImmediate(moveEffect.gameObject);
        }
    }

    public override void init(ulong nEntityId, int protoID = 0)
    {
        this.npcProtoID = (int)protoID;
        this.npcEntityId = (long)nEntityId;
        this.characterCtrl = this.GetComponent<CharacterController>();
        _presenter.init();
        _fighter.init();
        _mover.init();
        _npcAiInfo.init();
        this.render = this.GetComponentInChildren<SkinnedMeshRenderer>();
        this.renderMeshs = this.GetComponentsInChildren<SkinnedMeshRenderer>();
        if (this.render)
        {
            WillRenderGameObject r = this.render.gameObject.AddComponent<WillRenderGameObject>();
            r.controller = this;
        }
        // Moves to the birth state, then SetBIRTHState requests idle and spawns the birth effect.
        this.state = (int)ControllerState.birth;
        this.SetBIRTHState();
        // Bosses keep animating when off screen, so their animation state keeps updating there
        // too.
        if (_npcInfo.type_detail == (int)NpcType_Detail.Boss)
        {
            presenter.anim.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        }
        // Resident effects from the prototype are started once at spawn through the fight
        // component.
        if (_npcInfo.residentEffect.Count > 0)
        {
            foreach (var data in _npcInfo.residentEffect)
            {
                fighter.playeSkillEffect(this, data);
            }
        }
        // An NPC with an entry path first walks a scripted route: its collider is off and its
        // controller radius shrunk to 0.01, with the old radius kept in colliderradius, and
        // loseNpcHp ignores damage while mover.isMove is true.
        if (npcData.npc_pathID > 0)
        {
            mover.isMove = true;
            mover.MoveList = ioo.protoManager.ProtoNpcMoveMgrTable.get(npcData.npc_pathID).bornmoveto;
            colliderradius = characterCtrl.radius;
            characterCtrl.radius = 0.01f;
					collider.enabled = false;
        }
        else
        {
            // Without an entry path, the born pose plays and AI starts at once.
            initBornAction();
            this.IsStartGetAi = true;
        }
    }

    public void initBornAction()
    {
        // A borndefense value prepares that skill through the fight component even for the Normal
        // born action.
        if (this.npcInfo.borndefense > 0)
        {
            this._fighter.PrepareAttack(this.npcInfo.borndefense);
        }
        if (this.npcInfo.bornAction_ID == (int)NpcBornAction.Normal)
        {
            // The Normal born action returns before any pose is set or rest loop scheduled, so
            // showBornEndAction has nothing to cancel for it.
            return;
        }
        switch (this.npcInfo.bornAction_ID)
        {
            case (int)NpcBornAction.Pose01:
                this.presenter.anim.SetBool("born_idle_1", true);
                break;
            case (int)NpcBornAction.Pose02:
                this.presenter.anim.SetBool("born_idle_2", true);
                break;
            case (int)NpcBornAction.Pose03:
                this.presenter.anim.SetBool("born_idle_3", true);
                break;
            case (int)NpcBornAction.Pose04:
                this.presenter.anim.SetBool("born_idle_4", true);
                break;
            default:
                break;
        }
        // Plays the pose's rest clip every 5 s until showBornEndAction cancels it.
        this.InvokeRepeating("showBornRestAction", _BORN_REST_ACTION_REPEAT_TIME, _BORN_REST_ACTION_REPEAT_TIME);
    }
    private void showBornRestAction()
    {
        switch (this.npcInfo.bornAction_ID)
        {
            case (int)NpcBornAction.Pose01:
                this.presenter.playActionByTrigger("born_rest_1");
                break;
            case (int)NpcBornAction.Pose02:
                this.presenter.playActionByTrigger("born_rest_2");
                break;
            case (int)NpcBornAction.Pose03:
                this.presenter.playActionByTrigger("born_rest_3");
                break;
            case (int)NpcBornAction.Pose04:
                this.presenter.playActionByTrigger("born_rest_4");
                break;
            default:
                break;
        }
    }

    private void showBornEndAction()
    {
        if (this.npcInfo.bornAction_ID == (int)NpcBornAction.Normal)
        {
            return;
        }
        this.CancelInvoke("showBornRestAction");
        switch (this.npcInfo.bornAction_ID)
        {
            case (int)NpcBornAction.Pose01:
                this.presenter.playAcitonFromBegin("born_end_1");
                break;
            case (int)NpcBornAction.Pose02:
                this.presenter.playAcitonFromBegin("born_end_2");
                break;
            case (int)NpcBornAction.Pose03:
                this.presenter.playAcitonFromBegin("born_end_3");
                break;
            case (int)NpcBornAction.Pose04:
                this.presenter.playAcitonFromBegin("born_end_4");
                break;
            default:
                break;
        }
    }


    void _initInternal()
    {
        if (_obj == null)
        {
            return;
        }
        _mover = this._obj.AddComponent<NpcCompMovement>();
        _mover.controller = this;
        _presenter = this._obj.AddComponent<NpcCompPresent>();
        _presenter.controller = this;
        _fighter = this._obj.AddComponent<NpcCompFight>();
        _fighter.controller = this;
        _npcAiInfo = this._obj.AddComponent<NpcAIChecking>();
        _npcAiInfo.controller = this;
        collider = _obj.GetComponent<CapsuleCollider>();
    }

    void OnStart()
    {

    }

    void OnDestroy()
    {
        _onDestroy();
        this.counterAttack.Clear();
        DicSkillCd.Clear();
        ListSkill.Clear();
        isAttack = false;
    }

    public void ShowBuffHint(Protobuff_asset info)
    {
        HintLabelData hintData = new HintLabelData();

        Vector3 targetHeadPos = new Vector3(0, 0, 0);
        targetHeadPos = gameObject.transform.position;
        if (npcInfo.type_detail == (int)NpcType_Detail.Boss)
        {
            targetHeadPos.y += npcInfo.hintAddHeight;
        }
        else
        {
            targetHeadPos.y += npcInfo.billboard_height + 0.7f;
        }
        Vector3 uiPos = panelHintHolder.WorldToUI(targetHeadPos);
        hintData.position = uiPos;
        hintData.type = HintLabelData.HintType.Buff;
        hintData.flyingPos = HintLabelData.FlyingPos.TopLeft;
        hintData.targetHeight = characterCtrl.height;

        panelHintHolder.instance.SetHintLabel_Buff(hintData, info);
    }

    /// <summary>
    /// 受击免疫提示
    /// </summary>
    private void showDefenceHint()
    {
        // Shows the immune label used when bDefence blocks a hit.
        HintLabelData hintData = new HintLabelData();
        Vector3 targetHeadPos = new Vector3(0, 0, 0);
        targetHeadPos = gameObject.transform.position;
        targetHeadPos.y += npcInfo.billboard_height + 0.7f;
        Vector3 uiPos = panelHintHolder.WorldToUI(targetHeadPos);
        hintData.position = uiPos;
        hintData.type = HintLabelData.HintType.NPC;
        hintData.bIsImmune = true;
        hintData.flyingPos = HintLabelData.FlyingPos.Top;
        hintData.targetHeight = characterCtrl.height;

        panelHintHolder.instance.SetHintLabel_Fight(hintData);
    }

    private void showDefenceSkillHint()
    {
        // Shows the immune label used when the defense state or a shield blocks a hit.
        HintLabelData hintData = new HintLabelData();
        Vector3 targetHeadPos = new Vector3(0, 0, 0);
        targetHeadPos = gameObject.transform.position;
        targetHeadPos.y += npcInfo.billboard_height + 0.7f;
        Vector3 uiPos = panelHintHolder.WorldToUI(targetHeadPos);
        hintData.position = uiPos;
        hintData.type = HintLabelData.HintType.NPC;
        hintData.bIsImmune = true;
        hintData.flyingPos = HintLabelData.FlyingPos.Top;
        hintData.targetHeight = characterCtrl.height;

        panelHintHolder.instance.SetHintLabel_Fight(hintData);
    }

    //总伤害计算结束
    public void loseNpcHp(int lostHp, HeroData heroData, NpcController castSkillCtrl = null, Protoskill_action skillActionData = null, int indexAttackTime = 0, bool bCrit = false, int curSkillId = 0, bool bMolingSameTypeHurt = false)
    {
        // Damage pipeline: read the per-hit data, drop the hit if the NPC cannot be hurt, is on
        // its entry path, or is defended or shielded, then subtract HP, add anger, play hurt
        // reactions, fire buffs, check for death and finally reflect damage.
        int hitEffectID = 0;
        int hitAction_NPC = 0;
        float hitDisplacement = 0;
        if (skillActionData != null)
        {
            // indexAttackTime selects one hit from the skill action's per-hit effect, reaction and
            // knockback arrays.
            hitEffectID = skillActionData.Effect[indexAttackTime];
            hitAction_NPC = skillActionData.hitAction_NPC[indexAttackTime];
            hitDisplacement = skillActionData.hitDisplacement[indexAttackTime];
        }
        // An NPC with b_hurt Invisible ignores damage completely: no HP loss, no hint, no buff
        // triggers.
        if (npcInfo.b_hurt == (int)BloodBarState.Invisible)
        {
            return;
        }

        if (mover.isMove == true)//出生后做的剧情播放状态
        {
            return;
        }

        if (bDefence == true)
        {
            showDefenceHint();
            return;
        }
        if (DefenseState == true)
        {
            if (curSkillId == fighter.CurBreakDefenseSkillId)
            {
                fighter.DefenseOver();
            }
            else
            {
                showDefenceSkillHint();
                return;
            }
        }
        //当法术技能击中npc无伤，且玩家用组合技(有近战技能)，会触发"磨灵共通"魔灵。触发一次后，当前法术不触发伤害
        if (heroData != null && (int)System.Array.IndexOf(heroData.molingSkillID, curSkillId) >= 0)
        {
            // When the skill is one of the hero's molingSkillID entries and the equipped item has
            // subtype DamageUpByAmuletEffect, the hit does nothing at all.
            long id = ItemManager.instance.getCurPlayerEquipItemId(heroData.id);
            if (id != 0)
            {
                msg_class.itemdata curItemData = ItemManager.instance.GetItemDataFromItemID(id);
                ProtoItemInfo temp = ProtoManager.instance.ProtoItemInfoMgrTable.get(curItemData.protoid);
                if (temp.subType == (int)ItemSubType.DamageUpByAmuletEffect)
                {
                    return;
                }
            }
        }

        // A shield blocks the whole hit; the counted shield loses one charge per hit, and its buff
        // is removed when the count reaches 0.
        if (this.buff_Shield_DefenceTimesAttack > 0 || this.buff_Shield_DefenceTimesAttack == -1)
        {
            if (this.buff_Shield_DefenceTimesAttack > 0)
            {
                this.buff_Shield_DefenceTimesAttack--;
                if (this.buff_Shield_DefenceTimesAttack == 0)
                {
                    BuffDeleteCondition delCondition = new BuffDeleteCondition((int)DeleteType.Npc_Shield);
                    ioo.BuffManager.BuffMonitor_Delete(delCondition);
                }
            }
            showDefenceSkillHint();
            return;
        }

        Protoskill skillData = null;
        if (curSkillId != 0)
        {
            skillData = ioo.protoManager.ProtoSkillMgrTable.get(curSkillId);
        }

        // True only when the NPC was at full HP and this hit takes it to 0 or below, marking a
        // one-shot kill. Example: max 300, current 300, lost 320 gives true; current 299 gives
        // false.
        bool bFullHealthBeforeAttack = false;
        if (this.npcLocalData.curHp != this.npcLocalData.maxHP)
        {
            bFullHealthBeforeAttack = false;
        }
        else
        {
            if ((this.npcLocalData.curHp - lostHp) <= 0)
            {
                bFullHealthBeforeAttack = true;
            }
        }

        // HP is not clamped here and may go negative; DeadFunc treats 0 or below as dead.
        this.npcLocalData.curHp = this.npcLocalData.curHp - lostHp;

        bool bUlti = false;

        ShowHurtHint(lostHp, bCrit, bMolingSameTypeHurt);
        // Outside the player's fightMoling state, hero hits from non-moling skills add
        // attack_anger_add plus the skill's addMP; inside it no anger is added and the kill is
        // flagged as bUlti.
        if (Singleton<UnitManager>.instance.mainPlayer.state != (int)ControllerState.fightMoling)
        {

            if (heroData != null && ((int)System.Array.IndexOf(heroData.molingSkillID, curSkillId) == -1))
            {
                Singleton<UnitManager>.instance.mainPlayer.heroData.curAnger += Singleton<UnitManager>.instance.mainPlayer.heroData.attack_anger_add;
                if (skillData != null)
                {
                    Singleton<UnitManager>.instance.mainPlayer.heroData.curAnger += skillData.addMP;
                }
            }
        }
        else
        {
            bUlti = true;
        }
        if (panelFight.instance != null)
        {
            panelFight.instance.RefreshHeroAngrySlider();
        }

        // Hurt reactions, effects and sounds happen only while the NPC survives the hit.
        if (this.npcLocalData.curHp > 0)
        {
            bool bCatchComboReset = false;
            // Each catch-combo hit counts up; going past the hero's ComboCatchMaxAttackTimes ends
            // the catch, and a heavy hurt clip replaces the normal reaction.
            if (skillData != null && skillData.type == (int)SkillTypes.catchCombo)
            {
                this._catch_attack_times_counter++;
                if (this._catch_attack_times_counter > ioo.unitManager.mainPlayer.heroData.ComboCatchMaxAttackTimes)
                {
                    bCatchComboReset = true;
                    this.resetCatchState();
                    this.breakCatch(false, true);
                }
            }

            if (bCatchComboReset == true)
            {
                this.presenter.playAcitonFromBegin("hurt_heavy01");
            }
            else
            {
                this._AtttackTargetActionType = hitAction_NPC;
                this.SetHURTState();
                if (bCrit == true)
                {
                    panelFight.instance.ShowNpcHurtPic(npcInfo.protoid,bCrit);
                }
            }

            // NPCs with a non-zero miss_bemove take no knockback.
            if (this.npcInfo.miss_bemove == 0)
            {
                this._AttackPassivePos = hitDisplacement;
            }
            else
            {
                this._AttackPassivePos = 0;
            }
            this.setHurtState_Sky();

            // A zero-damage hit skips effects, sound, guard activation and highlight.
            if (lostHp != 0)
            {
                // The NPC's own hurtEffect takes priority; the skill's hit effect is used only
                // when the NPC has none.
                if (this.npcInfo.hurtEffect != 0)
                {
                    this._fighter.playeSkillEffect(this.npcInfo.hurtEffect);
                }
                else if (hitEffectID != 0)
                {
                    Protoeffect CurEffect = ProtoManager.instance.ProtoeffectMgrTable.get(hitEffectID);
                    GameObject HitEffect = ioo.efectManager.Get(CurEffect.name);
                    if (HitEffect == null)
                    {
                        HitEffect = ioo.efectManager.Get(CurEffect.name);
                    }
                    this._fighter.InstantiateEffect(HitEffect, CurEffect);
                }

                // A single shared UI effect is created on the first damaging hit when none exists
                // yet, parented to the fifth UI panel and placed at the screen position of this
                // NPC's tag_chest.
                if (ioo.unitManager.Effect_Suduxian == null)
                {
                    Protoeffect CurEffect = ProtoManager.instance.ProtoeffectMgrTable.get(ioo.unitManager.Effect_Suduxian_ID);
                    GameObject HitEffect = ioo.efectManager.Get(CurEffect.name);
                    ioo.unitManager.Effect_Suduxian = GameObject.Instantiate(HitEffect) as GameObject;
                    ioo.unitManager.Effect_Suduxian.transform.parent = ioo.uiManager._FifthPanel.transform;
                    ioo.unitManager.Effect_Suduxian.transform.localScale = Vector3.one;
                    ioo.unitManager.Effect_Suduxian.transform.localRotation = Quaternion.identity;

                    Vector3 vfEffect_Pos = this.transform.Find("tag_chest").position;
                    ioo.unitManager.Effect_Suduxian.transform.position = PanelBillboard.WorldToUI(vfEffect_Pos);
                    ioo.unitManager.Effect_Suduxian.SetActive(true);
                }
                // The first damaging hit ends the born pose and turns on guarding, the same as
                // entering guard range.
                if (!this.isGuard)
                {
                    this.showBornEndAction();
                }
                this.isGuard = true;
                // The int Random.Range upper bound is exclusive, so the roll is 1 to 99; a
                // hitSoundProbability of 30 passes 30 of 99 rolls.
                int probability = UnityEngine.Random.Range(1, 100);
                if (probability <= this._npcInfo.hitSoundProbability && this._npcInfo.hitSound.Count > 0)
                {
                    int index = UnityEngine.Random.Range(0, this._npcInfo.hitSound.Count);
                    Singleton<AudioManager>.instance.PlayShort(this._npcInfo.hitSound[index]);
                }
                // A hit in state 4 restarts the catch timer, which keeps the catch from timing out
                // while it is being hit.
                if (state == 4)
                {
                    this._timeCounter_Catch = 0;
                }
                this._presenter.presentHighlight();
            }
        }
        // Buff triggers fire only for hits carrying heroData, and they fire after the HP change.
        if (heroData != null)
        {
            activeBuff((int)ProtoDefine.ActiveConditionType.NpcUnderAttack);
            activeBuff((int)ProtoDefine.ActiveConditionType.AttackList_CurrentSkill);
            if (bCrit)
            {
                activeBuff((int)ProtoDefine.ActiveConditionType.NpcUnderCritAttack);
            }
        }
        this.DeadFunc(hitEffectID, heroData, null, bCrit, bUlti, bFullHealthBeforeAttack, curSkillId);

        //反弹:在hp计算或局部计算出结果后再调用，避免递归伤害错误顺序
        if (heroData != null)
        {
            // Reflection runs last, after the HP change and the death check have finished.
            this.buff_HurtBounceBack(lostHp);
        }
    }

    private void activeBuff(int activeType)
    {
        BuffActiveCondition attackListCondition = new BuffActiveCondition(activeType);
        attackListCondition.NpcCtrlData = this;
        ioo.BuffManager.BuffMonitor_Active(attackListCondition);
    }

    public void DeadFunc(int hurtEffectID = 0, HeroData heroData = null, NpcController castSkillCtrl = null, bool bCrit = false, bool bSpecialSkill = false, bool bOneShotKill = false, int curSkillID = 0)
    {
        // Runs its body only while HP is 0 or below and the NPC is not already dead; setting the
        // death state at the end means repeated calls (for example from refreshUI_UpdateHP) score
        // the kill once.
        if (npcLocalData.curHp <= 0 && state != (int)ControllerState.death)
        {
            // The floating billboard is destroyed and removed from the UI dictionary right away.
            GameObject billInst = null;
            bool bFindNpc = ioo.uiManager.DictObjBillboard.TryGetValue(npcEntityId, out billInst);
            if (bFindNpc == true)
            {
                NGUITools.Destroy(billInst);
                ioo.uiManager.DictObjBillboard.Remove(npcEntityId);
            }
            if (hurtEffectID != 0)
            {
                Protoeffect CurEffect = ProtoManager.instance.ProtoeffectMgrTable.get(hurtEffectID);
                GameObject HitEffect = ioo.efectManager.Get(CurEffect.name);
                if (HitEffect == null)
                {
                    HitEffect = ioo.efectManager.Get(CurEffect.name);
                }
                this._fighter.InstantiateEffect(HitEffect, CurEffect);
            }

            this.fighter.playeSkillEffect(this.npcInfo.dead_effect);

            if (onNoHP != null)
            {
                onNoHP(this);
            }

            // Maps the NPC type to a score parameter: Melee 1, Ranger 2, Energy or Air 3, Boss 4,
            // anything else 1.
            int npcType_detail = 1;
            if (npcInfo.type_detail == (int)NpcType_Detail.Melee)
            {
                npcType_detail = 1;
            }
            else if (npcInfo.type_detail == (int)NpcType_Detail.Ranger)
            {
                npcType_detail = 2;
            }
            else if (npcInfo.type_detail == (int)NpcType_Detail.Energy || npcInfo.type_detail == (int)NpcType_Detail.Air)
            {
                npcType_detail = 3;
            }
            else if (npcInfo.type_detail == (int)NpcType_Detail.Boss)
            {
                npcType_detail = 4;
            }

            // Kill counters, combo and AOE counters and scores change only for kills carrying
            // heroData.
            if (heroData != null)
            {
                PanelFightCounter.instance.KillMonsterTotalNum += 1;

                PanelFightCounter.instance.StartCountTime_ComboKill();
                PanelFightCounter.instance.RefreshComboKillCount();
                panelFight.instance.RefreshComboKillLabel();
                PanelFightCounter.instance.StartCountTime_AOEKill();
                PanelFightCounter.instance.RefreshAOEKillCount();

                panelFight.instance.ScoreHeroData = heroData;
                panelFight.instance.SetScore((int)ScoreAddType.KILL_ENEMY, (int)ScoreParamType.COMMON, 0, 1);
				
                if (bCrit == true)
                {
                    panelFight.instance.SetScore((int)ScoreAddType.CRITICAL_DEAD, npcType_detail, 0, 1);
                }
                if (bSpecialSkill == true)
                {
                    panelFight.instance.SetScore((int)ScoreAddType.ONE_SKILL_ACTION_DEAD, npcType_detail, 0, 1);
                }
                if (bOneShotKill == true)
                {
                    panelFight.instance.SetScore((int)ScoreAddType.KILL_NPC_PERFECT, npcType_detail, 0, 1);
                    PanelFightCounter.instance.KillPerfectTimes++;
                }

                switch (npcInfo.type_detail)
                {
                    case (int)NpcType_Detail.Melee:
                    case (int)NpcType_Detail.Ranger:
                    case (int)NpcType_Detail.Energy:
                    case (int)NpcType_Detail.Air:
                    case (int)NpcType_Detail.Boss:
                        panelFight.instance.SetScore(npcInfo.type_detail, (int)ScoreParamType.COMMON, 1, npcInfo.score_param);
                        break;
                    default:
                        break;
                }
            }

            // The drop check runs for every death, with or without heroData.
            ulong NpcEntityId = (ulong)_npcEntityId;
            PanelFightCounter.instance.CheckNPCDrop(this.gameObject, NpcEntityId, npcInfo.protoid, (int)PackageType.Material);//掉怪物死亡掉落

            // If this NPC is the one currently caught and the player is in a catch skill, the
            // death is marked as a catch-skill kill and the animator leaves its catch-skill pose;
            // otherwise the dead clip plays directly.
            if (ioo.unitManager.CatchedMonster != null && ioo.unitManager.CatchedMonster.npcEntityId == this.npcEntityId)
            {//当前怪物是捉取怪
                if (ioo.unitManager.mainPlayer.CurSkillType == PlayerCompFight.PlayerSkillType.Catch_Skill1
                    || ioo.unitManager.mainPlayer.CurSkillType == PlayerCompFight.PlayerSkillType.Catch_Skill2
                    || ioo.unitManager.mainPlayer.CurSkillType == PlayerCompFight.PlayerSkillType.Catch_Skill3)
                {//主角捉取技能结束时击杀怪物
                    this._bDeadByCatchSkill = true;
                    this.presenter.anim.SetBool("CatchSkillToIdle", false);
                }
                else
                {//主角未使用捉取技能时击杀怪物，播死亡动作
                    this.presenter.playAcitonFromBegin("dead");
                }
            }
            else
            {
                // Restarts "ide" before "dead" so the dead clip always plays from its start.
                this.presenter.playAcitonFromBegin("ide");//ide到dead保证动作过渡正常
                this.presenter.playAcitonFromBegin("dead");
            }
            if (npcInfo.close_bottom_effect == 1)//出现脚底效果后死掉要关闭
            {
                // Unity names instantiated objects with a "(Clone)" suffix, so that suffix is
                // added to find the foot effect under this NPC.
                string effect_bottom = npcInfo.bottom_effect + "(Clone)";
                Transform child = this.transform.Find(effect_bottom);
                if (child != null)
                {
                    child.gameObject.SetActive(false);
                }
            }

            // Each boss death lowers the shared boss count; at 0 or below the level ends and the
            // final score is calculated, otherwise the panel switches to the next boss.
            if (npcInfo.type_detail == (int)NpcType_Detail.Boss)
            {
                //更新战场上带血条的Boss的数量
                Singleton<UnitManager>.instance.bossCount--;
                if (Singleton<UnitManager>.instance.bossCount <= 0)
                {
                    // boss dead end
                    panelFight.instance.activePanelItems(false);
                    ioo.gameLevelMgr.bLevelEnd = true;
                    panelFight.instance.CalculateScoreWhenFinishLevel();
                }
                else
                {
                    // change new boss info
                    panelFight.instance.RefreshNewBoss();
                }
            }

            //被动技能或伤害技能-击杀替换当前技能
            if (heroData != null)
            {
                //npc被捉技能击杀
                if (this._bDeadByCatchSkill)
                {
                    panelFight.instance.SetScore((int)ScoreAddType.KILL_NPC_BY_SKILL_CATCH, npcType_detail, 0, 1);
                }
                activeBuff((int)ProtoDefine.ActiveConditionType.NpcKilled);
                if (bCrit)
                {
                    activeBuff((int)ProtoDefine.ActiveConditionType.NpcCritKilled);
                }
                if (bOneShotKill)
                {
                    activeBuff((int)ProtoDefine.ActiveConditionType.NpcOneHitKilled);
                }
                if (curSkillID != 0)
                {
                    // The killing skill can change the player's next hit through the
                    // KillNpcTrigerNextHitChange condition; skills of type
                    // UsedForChangeNextHitOnKillEnemy also add a score.
                    Protoskill skillData = ioo.protoManager.ProtoSkillMgrTable.get(curSkillID);
                    BuffActiveCondition conditionKill = new BuffActiveCondition((int)ProtoDefine.ActiveConditionType.KillNpcTrigerNextHitChange, null, skillData);
                    ioo.BuffManager.BuffMonitor_Active(conditionKill);
                    if (skillData.type == (int)SkillTypes.UsedForChangeNextHitOnKillEnemy)
                    {
                        panelFight.instance.SetScore((int)ScoreAddType.KILL_NPC_BY_SKILL_KILL, npcType_detail, 0, 1);
                    }
                }
            }

            // Lowers the stored state to 1 so that a death value above 1 passes the setter's
            // greater-than check even when defense had set the state to 10.
            if (this.IsDefense)
            {
                this._state = 1;
            }
            this.state = (int)ControllerState.death;
        }
    }

    private void buff_HurtBounceBack(int hurtValue)
    {
        if (this.buff_HurtBounceBack_Value != 0)
        {
            int backValue = (int)(hurtValue * (this.buff_HurtBounceBack_Value));
            ioo.unitManager.mainPlayer.losePlayerHp(backValue, this);
        }
    }

    public void playSceneItemEffect(string name)
    {
        if (string.IsNullOrEmpty(name))
            return;
        GameObject hit = ioo.efectManager.Get(name);
        if (hit == null)
        {
            hit = ioo.efectManager.Get(name);
        }
        GameObject hitInst = Instantiate(hit) as GameObject;
        hitInst.transform.position = this.transform.position;
        hitInst.transform.parent = this.transform;
        hitInst.transform.rotation = this.transform.rotation;
        hitInst.transform.localScale = Vector3.one;

        hitInst.transform.parent = null;
    }

    public bool bCurrentDamageSameType()
    {
        int attackerProtoID = Singleton<UnitManager>.instance.mainPlayer.heroData.attack_type;
        int defenderProtoID = npcInfo.armor_type;
        if (attackerProtoID == (int)ItemAttackType.Water)//角色是水相
        {
            if (defenderProtoID == (int)NpcArmorType.Fire_atk || defenderProtoID == (int)NpcArmorType.Fire_hp)
            {
                return true;
            }
            return false;
        }
        else if (attackerProtoID == (int)ItemAttackType.Light)//角色是光相
        {
            if (defenderProtoID == (int)NpcArmorType.Dark_atk || defenderProtoID == (int)NpcArmorType.Dark_hp)
            {
                return true;
            }
            return false;
        }
        else if (attackerProtoID == (int)ItemAttackType.Fire)//角色是火相
        {
            if (defenderProtoID == (int)NpcArmorType.Water_atk || defenderProtoID == (int)NpcArmorType.Water_hp)
            {
                return true;
            }
            return false;
        }
        else if (attackerProtoID == (int)ItemAttackType.Shadow)//角色是暗相
        {
            if (defenderProtoID == (int)NpcArmorType.Light_atk || defenderProtoID == (int)NpcArmorType.Light_hp)
            {
                return true;
            }
            return false;
        }
        return false;
    }

    public void isDEAD()
    {

    }

    void _setState(int nStatus)
    {
        if (state == (int)ControllerState.death)
        {
            return;
        }
        if (isGuard == false)
        {
            return;
        }
        switch (nStatus)
        {
            case (int)ControllerState.death:
                this.SetDEADtate();
                break;
            case (int)ControllerState.birth:
                this.SetBIRTHState();
                break;
            case (int)ControllerState.move:
                this.SetMOVEState();
                break;
            case (int)ControllerState.sky:
                this.setSkyState();
                break;
            case (int)ControllerState.catched:
                this.setCatchState();
                break;
            case (int)ControllerState.chaseAttack:
                this.SetMOVE_ATTACTState();
                break;
            default:
                break;
        }
    }

    private void clearState()
    {
        if (_chaseAttact == true)
        {
            _chaseAttact = false;
            this.timeattack = 0;
            this.isAttack = false;
            isAttacting = false;
        }
        this.hurtAttack = false;
        this.mover.ClearMove(true);
        this.mover.ClearWanderMove(true);
        this._GetAi = null;
        this._Getcmd = NpcAIChecking.Commend.none;
        this.isCounterAttack = false;
        this.fighter.Stop_CheckSkillPlayOver();
    }

    private IEnumerator DefenseBreakCatch()
    {
        this.resetCatchState();
        yield return new WaitForSeconds(0.2f);
        ioo.unitManager.mainPlayer.ExitCatchState();
        panelFight.instance.SetCatchStateUI(false);
        ioo.unitManager.CatchedMonster = null;
        yield return new WaitForSeconds(0.2f);
        isCatchOnDefense = true;
    }

    public void BreakCatchOnDefense()
    {
        if (DefenseState && isCatchOnDefense)
        {
            state = (int)ControllerState.defense;
            isCatchOnDefense = false;
            HintLabelData hintData = new HintLabelData();
            Vector3 targetHeadPos = new Vector3(0, 0, 0);
            targetHeadPos = gameObject.transform.position;
            targetHeadPos.y += npcInfo.billboard_height + 0.7f;
            Vector3 uiPos = panelHintHolder.WorldToUI(targetHeadPos);
            hintData.position = uiPos;
            hintData.type = HintLabelData.HintType.NPC;
            hintData.bIsImmune = true;
            hintData.flyingPos = HintLabelData.FlyingPos.Top;
            hintData.targetHeight = characterCtrl.height;

            panelHintHolder.instance.SetHintLabel_Fight(hintData);
            StartCoroutine(DefenseBreakCatch());
            return;
        }
    }

    private void setCatchState()//捉取状态
    {
        // The defense check runs before anything else so a defending NPC can throw off the catch.
        BreakCatchOnDefense();//先判定打断捉取状态
        if (this._bCatchState == true)
        {
            return;
        }

        // The flag is set before the checks so that a repeated call returns early; it is reverted
        // if the NPC is mid-attack or defending.
        this._bCatchState = true;
        if (this.judgeAttactAction() == true)
        {
            this._bCatchState = false;
            return;
        }
        if (this.DefenseState)
        {
            this._bCatchState = false;
            return;
        }

        this.clearState();
        this.state = (int)ControllerState.catched;
        // Turns to face the target horizontally before the caught clip plays.
        this.transform.LookAt(new Vector3(this.target.position.x, this.transform.position.y, this.target.position.z));//捉取状态播放被捉动作之前旋转朝向
        this.presenter.playAcitonFromBegin("idle_catch");

        //捉取状态 执行AI在等待技能时间结束时进行，但打断等待技能时间(re:主角释放了伤害技能打断等待技能时间)后恢复命令时会重置技能cd calling setCDTime
        this._GetAi = this.GetAi;
        this._Getcmd = this.Getcmd;
        if (this._GetAi != null)
        {
            if (this._GetAi.catchcondition == 1)
            {
                this.isAttack = false;
                this.isAttacting = false;
            }
            else
            {
                // skill_list is indexed from 1 by the AI state, so AI state 1 uses the first skill
                // in the list.
                int nCurSkillId = npcInfo.skill_list[this.GetAi.state - 1];
                this._ideTime = npcInfo.cdtime;
                float idleTime = this._GetAi.idleTime + UnityEngine.Random.Range(0, this._GetAi.ranIdleTime);
                this.SetCdTime(nCurSkillId, idleTime);
            }
            this._GetAi = null;
            // Started by name so UpdateHurtState can stop it with StopCoroutine("playCatchBreak")
            // when a counterattack begins.
            StartCoroutine("playCatchBreak");          //捉取动作与播放伤害脱离动作间隔0.2s
        }
    }

    private IEnumerator playCatchBreak()
    {
        yield return new WaitForSeconds(0.2f);
        this.breakCatch(true, false);
        yield return new WaitForSeconds(0.2f);
        this.RunCommend();
        this.resetCatchState();
    }

    private void setSkyState()
    {
        if (this.bUseGravityf == true)
        {
            this.clearState();
            this.bUseGravityf = false;
            // Rangers and bosses use the "Sky02" airborne clip, all others "Sky"; the shadow is
            // hidden while in the air.
            if (this.npcInfo.type_detail == (int)NpcType_Detail.Ranger || this.npcInfo.type_detail == (int)NpcType_Detail.Boss)
            {
                this.presenter.playAcitonFromBegin("Sky02");
            }
            else
            {
                this.presenter.playAcitonFromBegin("Sky");
            }
            this.presenter.easyShadowObj.SetActive(false);
            presenter.anim.SetBool("Hurt02_SkyDown", true);
        }

    }

    private void SetDEADtate()
    {
        if (presenter.IsPlayThisAction("Attack_defense"))
        {
            presenter.SetAnimatorBool("Attack_defense", false);
            this.DefenseState = false;
        }

        this.mover.ClearWanderMove(true);
        this.mover.judgeWanderAction();
        // The death sound plays when a 1 to 99 roll is at or below deadSoundProbability and the
        // prototype lists any sounds.
        int probability = UnityEngine.Random.Range(1, 100);
        if (probability <= _npcInfo.deadSoundProbability && this._npcInfo.deadSound.Count > 0)
        {
            int index = UnityEngine.Random.Range(0, this._npcInfo.deadSound.Count - 1);
            Singleton<AudioManager>.instance.PlayShort(this._npcInfo.deadSound[index]);
        }

        this.mover.ClearMove(true);
        this.cleanAttackEffect();

        //战斗结束下怪物就不第发onDie事件了
        if (!bEndLevelDestroy && onDie != null)
        {
            onDie(this);
        }

    }

    private void SetBIRTHState()
    {
        this.state = (int)ControllerState.idle;
        if (ioo.protoManager.ProtoeffectMgrTable.get().ContainsKey(this.npcInfo.birthEffect))
        {
            UnityEngine.Object obj = ioo.efectManager.Get(ioo.protoManager.ProtoeffectMgrTable.get(this.npcInfo.birthEffect).name);
            UnityEngine.GameObject go = GameObject.Instantiate(obj) as GameObject;
            go.transform.position = this.transform.position;
        }
    }

    private void SetSTATE_CHANGEState()
    {

    }

    private void SetSKILLState()
    {
        switch (state)
        {
            case (int)ControllerState.death:
                if ((!_bDeadByCatchSkill && !presenter.IsPlayThisAction("dead")))
                {
                    return;
                }
                if (this._npcLocalData.deadTime >= 0)
                {
                    this._npcLocalData.deadTime -= Time.deltaTime;
                }
                else
                {
                    //进入死亡倒计时前play dead消散特效
                    if (!bPlayedDeadFadeEffect)
                    {
                        bPlayedDeadFadeEffect = true;
                        this.fighter.playeSkillEffect(this.npcInfo.dead_fade_effect);
                    }
                    // Direct removal destroys the NPC right after the countdown; Fading first
                    // starts the fade and destroys it once either fade value passes its limit
                    // (curDeadValue below -1 or curDeadValue_New above 1).
                    if (npcInfo.dead_fading == (int)NpcDeadType.Direct)
                    {
                        Singleton<UnitManager>.instance.DestoryNpcByEntityID(this._npcEntityId);
                    }
                    else if (npcInfo.dead_fading == (int)NpcDeadType.Fading)
                    {
                        if (this._presenter.curDeadValue < -1f)
                        {
                            Singleton<UnitManager>.instance.DestoryNpcByEntityID(this._npcEntityId);
                        }
                        else if (!this._presenter.inDeathFading)
                        {
                            this._presenter.presentDeadFading();
                        }
                        else if (this._presenter.curDeadValue_New > 1f)
                        {
                            Singleton<UnitManager>.instance.DestoryNpcByEntityID(this._npcEntityId);
                        }
                    }

                }
                break;
            case (int)ControllerState.hurt:
                break;
        }
        //显示受击位移动作
        if (this._AttackPassivePos < -0.01 || this._AttackPassivePos > 0.01)
        {
            // Knockback runs only while a hurt clip is playing: speed is distance divided by the
            // clip's length, the NPC turns toward the player and moves backwards. Example: 1.5
            // units over a 0.5 s clip gives 3 units/s, about 0.05 per frame at 60 fps; a clip
            // shorter than one frame moves the full distance at once.
            if (this.judgeHurtAction() == true)
            {
                float AriseTime = this.presenter.getCurAnimatorStateLength();
                float SpeedArise = this._AttackPassivePos / AriseTime;
                Vector3 Vect = Singleton<UnitManager>.instance.mainPlayer.transform.position - this.transform.position;
                this.transform.forward = new Vector3(Vect.normalized.x, 0, Vect.normalized.z);

                if (AriseTime < Time.deltaTime)
                {
                    this.characterCtrl.Move(-this.transform.forward * SpeedArise * (AriseTime));
                }
                else
                {
                    this.characterCtrl.Move(-this.transform.forward * SpeedArise * Time.deltaTime);
                }
            }
        }
    }

    private void SetHURTState()//怪物受伤状态
    {
        // Outside the player's fightMoling state the hit is ignored when there is no cached AI
        // command, the NPC is not weak, not caught and has a positive npc_radius, and also during
        // a counterattack.
        if (Singleton<UnitManager>.instance.mainPlayer.state != (int)ControllerState.fightMoling)
        {
            if (this._GetAi == null && !bWeak && state != (int)ControllerState.catched && npcInfo.npc_radius > 0)
            {
                return;
            }
            //反击状态下不播放受击动作，跳过反击执行功能AI
            if (this.isCounterAttack == true)
            {
                return;
            }
        }

        // A hurt reaction needs the current clip to be interruptible or the player to be in
        // fightMoling; without a cached command the hurt clip plays directly.
        if (this.judgeCanCutAction() == true || Singleton<UnitManager>.instance.mainPlayer.state == (int)ControllerState.fightMoling)
        {
            if (this._GetAi == null)
            {
                this.PlayHurtAni();
            }
            else
            {
                //抢断技能播受击动作
                if (this._bWeak == true)
                {
                    this.PlayHurtAni();
                    return;
                }

                //主角在灵力状态时，按下灵力蓄气，清空再赋为关联技能动作
                if (Singleton<UnitManager>.instance.mainPlayer.state == (int)ControllerState.fightMoling)
                {
                    presenter.playAcitonFromBegin("ide");

                    this.PlayHurtAni();
                    return;
                }
                ///反击判定
                if (this.counterAttack.ContainsKey(this._GetAi.id))
                {
                    this.UpdateHurtState(this._GetAi.id);
                }
                else
                {//创建反击配置表
                    this.PlayHurtAni();
                    this.AddHurtState(this._GetAi);
                }
            }
        }
        else
        {
            // In state 3, a skill marked canCutByHurt_NpcSkill is cancelled by the hit and the
            // hurt clip plays.
            if (this.state == 3 && this.fighter.curNpcSkillData != null && this.fighter.curNpcSkillData.canCutByHurt_NpcSkill == 1)
            {
                this.fighter.ClearAttackData();
                this.PlayHurtAni();
            }
        }
    }

    private void setHurtState_Sky()
    {
        if (this.state == 6)
        {
            this.PlayHurtAni();
        }
    }

    private void UpdateHurtState(int key)
    {
        CounterAttackModel c = counterAttack[key];
        bool ifskill = npcAiInfo.CheckCounterAttack(c.count);
        if (ifskill)
        {
            // A counterattack stops any pending turn and catch-break coroutines, enters the attack
            // state and turns toward the player before casting.
            this.isCounterAttack = true;
            c.count[0]--;
            this.StopCoroutine("LookAtPlayer");
            this.state = (int)ControllerState.attack;
            this.StopCoroutine("playCatchBreak");
            StartCoroutine("LookAtPlayer", c);
        }
        else
        {
            c.count[1]--;
            if (c.count[0] <= 0 && c.count[1] <= 0)
            {
                this.RefreshHurtState(key);
            }
            this.PlayHurtAni();
        }
    }

    /// <summary>
    /// Clips treated as "being hurt" by judgeHurtAction; knockback and the return to idle after
    /// weak state depend on it.
    /// </summary>
    private string[] hurtActionNameData = {
		"hurt01",	
		"hurt02",
		"hurt03",
		"hurt04",
		"hurt_fly",	
		"hurt_heavy01",
		"hurt_heavy02",
		"hurt_heavy03",
		"hurt_catch_A",
		"hurt_catch_B",
		"hurt_catch_C",
		"hurt_catch_D",
		
		"hurt_skill_A1",
		"hurt_skill_A1_back",
		"hurt_skill_A2",
		"hurt_skill_A2_back",
		"hurt_skill_A3",
		"hurt_skill_A3_back",
		
		"hurt_skill_B1",
		"hurt_skill_B1_back",
		"hurt_skill_B2",
		"hurt_skill_B2_back",
		"hurt_skill_B3",
		"hurt_skill_B3_back",
		
		"hurt_skill_C1",
		"hurt_skill_C1_back",
		"hurt_skill_C2",
		"hurt_skill_C2_back",
		"hurt_skill_C3",
		"hurt_skill_C3_back",
		
		"hurt_skill_D1",
		"hurt_skill_D1_back",
		"hurt_skill_D2",
		"hurt_skill_D2_back",
		"hurt_skill_D3",
		"hurt_skill_D3_back"
	};
    /// <summary>
    /// Animator states that a hit may interrupt; judgeCanCutAction checks them in this order.
    /// </summary>
    private string[] hurtActionCanCutNameData = { "ide", "hurt01", "run", "weak", "hurt02", "hurt03", "hurt04",
	 											 "idle_catch" , "hurt_catch_A","hurt_catch_B","hurt_catch_C","hurt_catch_D" ,
	 											 "backrun", "fowardrun", "leftrun", "rightrun" , "Attack_defense"};
    /// <summary>
    /// Interruptible states driven by animator bools, which StopCanCutAction sets to false on
    /// interruption.
    /// </summary>
    private string[] SetFalseHurtAction = {
		"backrun", "fowardrun", "leftrun", "rightrun", "Attack_defense"
	};
    /// <summary>
    /// Attack clips; while any plays, judgeAttactAction reports an attack and RunCommend and
    /// setCatchState back off.
    /// </summary>
    private string[] AttactSkill = {
		"Attack_skill01",
		"Attack_skill02",
		"Attack_skill03",
		"Attack_skill04",
		"Attack_skill05",
		"Attack_skill06",
		"Attack_skill07",
		"Attack_skill08",
		"Attack_skill09",
		"Attack_skill10",
		"Attack_skill11",
		"Attack_skill12"
	};

    /// <summary>
    /// Gate for Update on monster NPCs; init sets it when there is no entry path.
    /// </summary>
    [HideInInspector]
    public bool IsStartGetAi = false;

    void PlayHurtAni()
    {

        // Hurt clips play only when the prototype's miss_attack is negative and no NoHurtAni buff
        // applies to the NPC or to the current skill or skill action.
        if (this.npcInfo.miss_attack < 0 && !buff_NoHurtAni)
        {
            if (this.buff_SkillID_NoHurtAni_List.Count > 0 && this.CheckData_buff_SkillID_NoHurtAni_List(this.CurSkillID))
            {
                return;
            }
            if (this.buff_SkillActionID_NoHurtAni_List.Count > 0 && this.CheckData_buff_SkillActionID_NoHurtAni_List(this.CurSkillActionID))
            {
                return;
            }

            // Interrupting the NPC also destroys its attack effects and clears the fight
            // component's attack data.
            this.cleanAttackEffect();
            this._fighter.ClearAttackData();

            switch (this._AtttackTargetActionType)
            {
                case (int)HurtType.Normal:
                    this.presenter.playAcitonFromBegin("hurt01");
                    this.HurtName = "hurt01";
                    this.isPlayHurtAnimator = true;
                    break;
                case (int)HurtType.Fly:
                    this.presenter.playAcitonFromBegin("hurt_fly");
                    this.HurtName = "hurt_fly";
                    this.isPlayHurtAnimator = true;
                    break;
                case (int)HurtType.Heavy:
                    // Heavy hits use a clip chosen by NPC type: Ranger hurt_heavy02, Boss
                    // hurt_heavy03, all others hurt_heavy01.
                    if (npcInfo.type_detail == (int)NpcType_Detail.Ranger)
                    {
                        this.presenter.playAcitonFromBegin("hurt_heavy02");
                        this.HurtName = "hurt_heavy02";
                        this.isPlayHurtAnimator = true;
                    }
                    else if (npcInfo.type_detail == (int)NpcType_Detail.Boss)
                    {
                        this.presenter.playAcitonFromBegin("hurt_heavy03");
                        this.HurtName = "hurt_heavy03";
                        this.isPlayHurtAnimator = true;
                    }
                    else
                    {
                        this.presenter.playAcitonFromBegin("hurt_heavy01");
                        this.HurtName = "hurt_heavy01";
                        this.isPlayHurtAnimator = true;
                    }
                    break;
                case (int)HurtType.Down:
                    this.presenter.playAcitonFromBegin("hurt02");
                    this.HurtName = "hurt02";
                    this.isPlayHurtAnimator = true;
                    break;
                case (int)HurtType.Back:
                    this.presenter.playAcitonFromBegin("hurt03");
                    this.HurtName = "hurt03";
                    this.isPlayHurtAnimator = true;
                    break;
                case (int)HurtType.Left:
                    this.presenter.playAcitonFromBegin("hurt04");
                    this.HurtName = "hurt04";
                    this.isPlayHurtAnimator = true;
                    break;
                case (int)HurtType.CatchSkill1:
                    // Catch-skill hits play a profession-specific clip and then end the catch,
                    // returning the NPC to idle.
                    playCatchSkillHurt((int)HurtType.CatchSkill1);
                    resetCatchState();
                    this.breakCatch(false, false);
                    break;
                case (int)HurtType.CatchSkill2:
                    playCatchSkillHurt((int)HurtType.CatchSkill2);
                    resetCatchState();
                    this.breakCatch(false, false);
                    break;
                case (int)HurtType.CatchSkill3:
                    playCatchSkillHurt((int)HurtType.CatchSkill3);
                    resetCatchState();
                    this.breakCatch(false, false);
                    break;
                case (int)HurtType.Catch:
                    // The caught clip follows the main player's Profession 1 to 4 (A to D); other
                    // values play nothing, and this case does not set the hurt flag.
                    if (ioo.unitManager.mainPlayer.Profession == 1)
                    {
                        this.presenter.playAcitonFromBegin("hurt_catch_A");
                    }
                    else if (ioo.unitManager.mainPlayer.Profession == 2)
                    {
                        this.presenter.playAcitonFromBegin("hurt_catch_B");
                    }
                    else if (ioo.unitManager.mainPlayer.Profession == 3)
                    {
                        this.presenter.playAcitonFromBegin("hurt_catch_C");
                    }
                    else if (ioo.unitManager.mainPlayer.Profession == 4)
                    {
                        this.presenter.playAcitonFromBegin("hurt_catch_D");
                    }
                    break;
            }
        }
    }

    void playCatchSkillHurt(int type)
    {
        this.mover.ClearWanderMove(true);
        if (type == (int)HurtType.CatchSkill1)
        {
            if (ioo.unitManager.mainPlayer.Profession == 1)
            {
                this.presenter.playAcitonFromBegin("hurt_skill_A1");
            }
            else if (ioo.unitManager.mainPlayer.Profession == 2)
            {
                this.presenter.playAcitonFromBegin("hurt_skill_B1");
            }
            else if (ioo.unitManager.mainPlayer.Profession == 3)
            {
                this.presenter.playAcitonFromBegin("hurt_skill_C1");
            }
            else if (ioo.unitManager.mainPlayer.Profession == 4)
            {
                this.presenter.playAcitonFromBegin("hurt_skill_D1");
            }
        }
        else if (type == (int)HurtType.CatchSkill2)
        {
            if (ioo.unitManager.mainPlayer.Profession == 1)
            {
                this.presenter.playAcitonFromBegin("hurt_skill_A2");
            }
            else if (ioo.unitManager.mainPlayer.Profession == 2)
            {
                this.presenter.playAcitonFromBegin("hurt_skill_B2");
            }
            else if (ioo.unitManager.mainPlayer.Profession == 3)
            {
                this.presenter.playAcitonFromBegin("hurt_skill_C2");
            }
            else if (ioo.unitManager.mainPlayer.Profession == 4)
            {
                this.presenter.playAcitonFromBegin("hurt_skill_D2");
            }
        }
        else if (type == (int)HurtType.CatchSkill3)
        {
            if (ioo.unitManager.mainPlayer.Profession == 1)
            {
                this.presenter.playAcitonFromBegin("hurt_skill_A3");
            }
            else if (ioo.unitManager.mainPlayer.Profession == 2)
            {
                this.presenter.playAcitonFromBegin("hurt_skill_B3");
            }
            else if (ioo.unitManager.mainPlayer.Profession == 3)
            {
                this.presenter.playAcitonFromBegin("hurt_skill_C3");
            }
            else if (ioo.unitManager.mainPlayer.Profession == 4)
            {
                this.presenter.playAcitonFromBegin("hurt_skill_D3");
            }
        }
    }

    private IEnumerator LookAtPlayer(CounterAttackModel cam)
    {
        if (mover.Rotate(target.position - this.transform.position, 0.9f, npcInfo.npc_rotationSpeed * 5) == false)
        {
            yield return 0;
            StartCoroutine("LookAtPlayer", cam);
        }
        else
        {
            this.fighter.CastSkill(cam.ai.counterattack_State);
        }
    }

    private void RefreshHurtState(int key)
    {
        CounterAttackModel cam = counterAttack[key];
        cam.count = cam.ai.counterattackIprobability.ToArray();
    }

    /// <summary>
    /// Counterattack counters keyed by AI command id, created on first hit under that command and
    /// cleared in OnDestroy.
    /// </summary>
    private Dictionary<int, CounterAttackModel> counterAttack = new Dictionary<int, CounterAttackModel>();

    private void AddHurtState(Protonpc_aiCommand_ordinary ai)
    {
        if (ai.counterattackIprobability.Count < 2)
        {
            return;
        }
        if (ai.counterattackIprobability[0] <= 0)
        {
            return;
        }
        CounterAttackModel cam = new CounterAttackModel();
        cam.id = ai.id;
        cam.count = this._GetAi.counterattackIprobability.ToArray();
        cam.ai = ai;
        // Dictionary.Add throws on a repeated id, which SetHURTState avoids by checking
        // ContainsKey first.
        counterAttack.Add(ai.id, cam);
    }

    private void SetATTACKState()//攻击状态
    {
        mover.Rotate(target.position - this.transform.position, 0.9f, npcInfo.npc_rotationSpeed * 5);
        if (isAttack == true)
        {
            if (npcInfo.type == (int)NpcType.Monster)
            {
                if (npcInfo.standlook != 2)//默认看 1
                {
                    this.transform.LookAt(new Vector3(target.position.x, this.transform.position.y, target.position.z));
                }
            }

            this.state = (int)ControllerState.attack;
            // Casts the skill for the cached command's AI state, so _GetAi must be non-null
            // whenever isAttack is true.
            fighter.CastSkill(_GetAi.state);
            //判定是一个附带攻击状态的AI状态，只有发生攻击的时候才触发激怒，其他（跑动、待机、战斗等）都不进行激怒状态判定
            if (onAttack != null)
            {
                onAttack(this);
            }
        }

    }

    private void SetMOVE_ATTACTState()
    {
        this.mover.Ai_Type = NpcAiType_Move.chaseattact;
    }

    private void SetMOVEState()//跑动状态
    {

        if (this.state == (int)ControllerState.hurt)
        {
            this.mover.ClearMove(true);
            return;
        }

        if (this._chaseAttact == true)
        {
            return;
        }
        //状态统一改为runCommend时判定
        switch (this._Getcmd)
        {
            case NpcAIChecking.Commend.chase://追踪
                //状态扰乱。功能AI在受击跑动时要停止
                if (!this.mover.isStopWander)
                {
                    return;
                }
                this.mover.Ai_Type = NpcAiType_Move.chase;

                if (this.mover._isChase == true)//距离主角距离小于配置表值停止跑动待机
                {
                    this.state = (int)ControllerState.idle;
                    this.SetIDEState();
                    this.RunCommend();
                }
                break;
            case NpcAIChecking.Commend.wander://乱跑动
                if (this._bCatchState)
                {
                    return;
                }
                //状态扰乱，跑到待机动作时转向到aim，避免怪物与主角追踪碰撞时过于别扭
                if (this.mover.Ai_Type == NpcAiType_Move.chase)
                {
                    this.mover.ClearMove(true);
                }
                this.mover.Ai_Type = NpcAiType_Move.wander;
                this.RunCommend();
                break;
        }


    }

    private void SetIDEState()
    {
        if (presenter.GetCurrStateInfo("ide") || presenter.GetCurrStateInfo("run"))
        {
            if (this._chaseAttact == true)
            {
                return;
            }
            //捕捉状态下不进行IDE状态命令下达——MOVE状态下达
            if (this._bCatchState)
            {
                return;
            }
            if (isPlayHurtAnimator == true)
            {
                return;
            }

            this.hurtAttack = false;
            this.mover.ClearMove(true);
            this._GetAi = this.GetAi;
            this._Getcmd = this.Getcmd;
            this.isCounterAttack = false;
            this.RunCommend();
        }
    }

    private void cdfight()
    {
        if (isAttack == true)
        {
            _ideTime -= Time.deltaTime;
            if (_ideTime < 0)
            {
                this.isAttack = false;
            }
        }

    }

    private void SkillCD()
    {
        if (DicSkillCd.Count > 0)
        {
            for (int i = 0; i < ListSkill.Count; i++)
            {
                if (DicSkillCd.ContainsKey(ListSkill[i]) && (DicSkillCd[ListSkill[i]] > 0))
                {
                    DicSkillCd[ListSkill[i]] -= Time.deltaTime;
                }
            }
        }
    }

    public void MoveToAttact()
    {
        if (!isAttack && _chaseAttact)
        {
            if (this._GetAi != null)
            {
                this.isAttack = true;
                isAttacting = true;
                if (!this.mover.isStopWander)
                {
                    this.mover.ClearWanderMove(true);
                }
                this.mover.ClearMove(true);
                this.state = 3;
                this._ideTime = this.npcInfo.cdtime;
            }
            this.SetATTACKState();
        }
    }

    private void RunCommend()
    {
        //判定是胜利或死亡状态不执行runCommend
        if (ioo.unitManager.mainPlayer.state == (int)ControllerState.Victory || this.state == (int)ControllerState.death)
        {
            this.mover.ClearMove(true);
            this.mover.ClearWanderMove(true);
            return;
        }
        //受击、浮空、落地状态不执行AI
        if (this.state == (int)ControllerState.hurt || this.state == (int)ControllerState.sky || this.state == (int)ControllerState.land)
        {
            return;
        }
        if (this._chaseAttact == true)
        {
            return;
        }
        if (this.isPlayHurtAnimator == true)
        {
            return;
        }
        if (this.IsDefense == true)
        {
            return;
        }
        if (this.judgeAttactAction() == true)
        {
            return;
        }
        // When wander has stopped, the mover re-evaluates its functional AI first, which can
        // change isStopWander before the switch.
        if (this.mover.isStopWander)
        {
            this.mover.judgeWanderAction();//判定功能AI(重置isStopWander判断)
        }

        switch (this._Getcmd)
        {
            // Chase-attack clears movement, copies the AI distance to the mover and enters the
            // chase-attack state unless airborne or landing.
            case NpcAIChecking.Commend.chaseattact:
                if (this._GetAi != null)
                {
                    this._chaseAttact = true;
                    this.mover.ClearMove(true);
                    if (!this.mover.isStopWander)
                    {
                        this.mover.ClearWanderMove(true);
                    }
                    this.mover._chaseAttactDistance = this._GetAi.distance;
                    if (this.state != (int)ControllerState.sky && this.state != (int)ControllerState.land)
                    {
                        this.state = (int)ControllerState.chaseAttack;
                        this._chaseAttact = true;
                    }
                }
                break;
            case NpcAIChecking.Commend.attact:
                // A new attack sets the cooldown from the prototype's cdtime; SetATTACKState runs
                // even when an attack is already pending.
                if (!this.isAttack && this._GetAi != null)//怪物开始攻击
                {
                    this.isAttacting = true;
                    if (!this.mover.isStopWander)
                    {
                        this.mover.ClearWanderMove(true);
                    }
                    this.isAttack = true;
                    this._ideTime = this.npcInfo.cdtime;
                }
                this.SetATTACKState();
                break;
            //功能AI
            case NpcAIChecking.Commend.wander://乱跑动
                if (this._bCatchState || this.state == (int)ControllerState.catched)
                {
                    return;
                }

                //判定使用该AI时的各种状态是否正常
                if (!this.mover.isStopWander)
                {
                    return;
                }

                if (this._GetAi != null && this.state != (int)ControllerState.sky && this.state != (int)ControllerState.land)
                {
                    if (this.mover.Ai_Type == NpcAiType_Move.chase)
                    {
                        this.mover.ClearMove(true);
                    }
                    // Writes _state directly so the move state is applied even if it is lower than
                    // the current value.
                    this._state = (int)ControllerState.move;
                }
                break;
            case NpcAIChecking.Commend.chase:
                if (this._GetAi != null)
                {
                    if (!this.mover.isStopWander)
                    {
                        this.mover.ClearWanderMove(true);
                    }
                    this.mover._chaseDistance = this._GetAi.distance;
                    if (this.state != (int)ControllerState.sky && this.state != (int)ControllerState.land && this.mover.isStopWander)
                    {

                        this._state = (int)ControllerState.move;
                    }
                }
                break;
            // With no command, a settled NPC goes idle and a monster with standlook 1 turns to
            // face the player.
            case NpcAIChecking.Commend.none://执行-none-没有任何AI（地图范围的墙壁、死亡部分怪物等）
                if (this._chaseAttact || this.IsDefense || !this.mover.isStopWander)
                {
                    break;
                }

                if (this.mover.isStopWander && this.state != (int)ControllerState.catched && this.state != (int)ControllerState.chaseAttack)
                {
                    this.state = (int)ControllerState.idle;
                }

                if (this.npcInfo.type == (int)NpcType.Monster && this.npcInfo.standlook == 1)
                {
                    Vector3 vect = ioo.unitManager.mainPlayer.transform.position - this.transform.position;
                    vect = vect.normalized;
                    vect.y = 0;
                    this.transform.forward = vect;
                }
                break;
        }

    }

    // guard method
    private void Guard()
    {
        // Guarding starts once, when the target is within npc_guardHight vertically and within
        // npc_guardRadius horizontally. Example: height 3 and radius 8 trigger for a target 1 unit
        // higher and 5 units away, but not for one 4 units higher.
        if (this.isGuard == true)
        {
            return;
        }
        Vector3 v = this.transform.position;
        float ehh = Mathf.Abs(target.position.y - v.y);
        if (ehh < npcInfo.npc_guardHight)
        {
            // radius
            Vector3 v2 = new Vector3(v.x, target.position.y, v.z);
            float eHeight = Vector3.Distance(v2, target.position);
            if (eHeight < npcInfo.npc_guardRadius)
            {
                this.isGuard = true;
                showBornEndAction();
            }
        }
    }

    private void setDefenceState(bool bvalue)
    {
        if (bvalue == true)
        {
            this._bDefence = true;
            this.effect_Defence = ioo.efectManager.GetInstance(npcInfo.defence_effect[0]);
            this.effect_Defence.transform.parent = this.transform.Find("tag_chest");
            this.effect_Defence.transform.localPosition = Vector3.zero;
            this.effect_Defence.transform.localRotation = Quaternion.identity;
            this.effect_Defence.transform.localScale = Vector3.one;

            Transform m_TransEffectShuang = this.effect_Defence.transform.Find("Billboard_GameObject/GameObject/SHUANG");//防御下的影子
            if (m_TransEffectShuang)
            {
                (m_TransEffectShuang.GetComponent<MeshRenderer>()).renderer.material.shader = Shader.Find("Shader Forge/Effect_mult_shuang01");
            }
        }
        else
        {
            this._bDefence = false;
            NGUITools.Destroy(this.effect_Defence);
            GameObject e2 = ioo.efectManager.GetInstance(npcInfo.defence_effect[1]);
            e2.transform.parent = this.transform;
            e2.transform.localPosition = Vector3.zero;
            e2.transform.localRotation = Quaternion.identity;
            e2.transform.localScale = Vector3.one;
            StartCoroutine(resetDefenceState(npcInfo.defence_recovery_time));
        }
    }
    private IEnumerator resetDefenceState(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        this.bDefence = true;
    }

    private void setWeakState(bool bvalue)
    {
        if (this.state == (int)ControllerState.death)
        {
            return;
        }
        if (bvalue == true)
        {
            this._bWeak = true;
            this.clearState();
            this.cleanAttackEffect();
            presenter.anim.SetTrigger("weak");
            //当怪物被聚怪技能打断受击动作在精灵播受击动作时npc进入跑动状态也会多次进入本方法内
            presenter.anim.SetBool("hurt_to_weak", true);
        }
        else
        {
            this._bWeak = false;
            presenter.anim.SetBool("hurt_to_weak", false);
            if (this.state != (int)ControllerState.death && !this.judgeHurtAction())
            {
                this.state = (int)ControllerState.idle;
                presenter.anim.SetTrigger("ide");
            }
        }
    }

    private void countTime_breakCatch_Update()
    {
        if (this._bCatchState == true && this.state != (int)ControllerState.death)
        {
            this._timeCounter_Catch += Time.deltaTime;
            if (_timeCounter_Catch >= npcInfo.breakCatch_Time)
            {
                this.resetCatchState();
                this.breakCatch(true, false);
            }
        }
    }

    private void resetCatchState()
    {
        this._bCatchState = false;
        this._timeCounter_Catch = 0;
        this._catch_attack_times_counter = 0;

    }

    private void breakCatch(bool bTimeOutExit, bool bOutAttackTimesExit)
    {
        if (bTimeOutExit)
        {
            // npc anim state
            presenter.playAcitonFromBegin("Attack_catch_break");
            // mainPlayer anim state
            ioo.unitManager.mainPlayer.ExitCatchState();
            panelFight.instance.SetCatchStateUI(false);
            ioo.unitManager.CatchedMonster = null;
            // npc state
            this.state = (int)ControllerState.idle;
        }
        else if (bOutAttackTimesExit)
        {
            // mainPlayer anim state
            ioo.unitManager.mainPlayer.ExitCatchState(false);
            panelFight.instance.SetCatchStateUI(false);
            ioo.unitManager.CatchedMonster = null;
            // npc state
            this.state = (int)ControllerState.idle;
        }
        else
        {
            this.state = (int)ControllerState.idle;
        }
    }

    public void ExitCatchState()
    {
        resetCatchState();
        if (state != (int)ControllerState.death)
        {
            this.state = (int)ControllerState.idle;
            presenter.playAcitonFromBegin("ide");
        }

        // mainPlayer anim state
        ioo.unitManager.mainPlayer.ExitCatchState(false);
        panelFight.instance.SetCatchStateUI(false);
        ioo.unitManager.CatchedMonster = null;
    }

    // this method invoked by lose NPC HP method
    private void setBossHurtHint(int hurtValue, bool bCritical, bool bSameType, bool bMolingSameTypeHurt = false)
    {
        // Boss damage numbers go through the fight hint panel at hintAddHeight; zero damage shows
        // nothing, and critical hits fly to the top right.
        if (hurtValue == 0)
        {
            return;
        }

        HintLabelData hintData = new HintLabelData();
        Vector3 targetHeadPos = new Vector3(0, 0, 0);
        targetHeadPos = gameObject.transform.position;
        targetHeadPos.y += npcInfo.hintAddHeight;
        Vector3 uiPos = panelHintHolder.WorldToUI(targetHeadPos);
        hintData.position = uiPos;
        hintData.type = HintLabelData.HintType.NPC;

        if (hurtValue == 0 && !bSameType)
        {
            hintData.bIsImmune = true;
            hintData.flyingPos = HintLabelData.FlyingPos.Top;
        }
        else
        {
            hintData.bIsCritical = bCritical;
            hintData.bIsSameType = bSameType;
            hintData.contentNum = hurtValue;
            if (hintData.bIsCritical)
            {
                hintData.flyingPos = HintLabelData.FlyingPos.TopRight;
            }
            else
            {
                hintData.flyingPos = HintLabelData.FlyingPos.Top;
            }
        }
        hintData.targetHeight = characterCtrl.height;
        panelHintHolder.instance.SetHintLabel_Fight(hintData, bMolingSameTypeHurt);

    }
    //等待技能cd时间内，受主角走动技能影响进行瞬间面向转换基于判定怪物正在播放攻击动作
    public bool judgeAttactAction()
    {
        // True if any of the attack clips is currently playing.
        bool back = false;
        for (int i = 0; i < this.AttactSkill.Length; i++)
        {
            if (presenter.IsPlayThisAction(this.AttactSkill[i]))
            {
                back = true;
                break;
            }
        }
        return back;
    }
    //判定怪物是否正在受击,主要用于受击位移硬直规避角色瞬移问题
    private bool judgeHurtAction()
    {
        // True if any clip in hurtActionNameData is currently playing.
        bool back = false;
        for (int i = 0; i < this.hurtActionNameData.Length; i++)
        {
            if (presenter.IsPlayThisAction(this.hurtActionNameData[i]))
            {
                back = true;
                break;
            }
        }
        return back;
    }
    //------------------动作是否允许切换
    private bool judgeCanCutAction()
    {
        // Stops at the first matching interruptible state and, as a side effect, clears that
        // state's animator bool if it is a movement or defense state.
        bool back = false;
        for (int i = 0; i < this.hurtActionCanCutNameData.Length; i++)
        {
            if (presenter.GetCurrStateInfo(this.hurtActionCanCutNameData[i]) == true)
            {
                this.StopCanCutAction(this.hurtActionCanCutNameData[i]);
                back = true;
                break;
            }
        }
        return back;
    }

    private void StopCanCutAction(string action)
    {
        for (int i = 0; i < this.SetFalseHurtAction.Length; i++)
        {
            if (action == this.SetFalseHurtAction[i])
            {
                this.presenter.SetAnimatorBool(action, false);
                break;
            }
        }
    }

    public void ShowHurtHint(int lostHp, bool bCrit = false, bool bMolingSameTypeHurt = false)
    {
        GameObject billInst = null;
        bool bFindNpc = ioo.uiManager.DictObjBillboard.TryGetValue(npcEntityId, out billInst);
        bool bSameType = true;
        if (bFindNpc == true && lostHp != 0)
        {
            billInst.SetActive(true);
            PanelBillboard panel = billInst.GetComponent<PanelBillboard>();
            panel.RefreshBillboardPosition();
            bSameType = bCurrentDamageSameType();
            panel.UpdateHpSlider(lostHp, (int)HudType.NPC, bCrit, bSameType, bMolingSameTypeHurt);
        }

        if (npcInfo.type_detail == (int)NpcType_Detail.Boss)
        {
            panelFight.instance.RefreshUI_BossHP(lostHp);
            this.setBossHurtHint(lostHp, bCrit, bSameType, bMolingSameTypeHurt);
        }
    }

}
