/*
 * Drives the player character in a Unity scene as a state machine built on UnitController. Awake
 * attaches movement, presentation, fight and equipment components that each point back to this
 * controller, and init then picks the local or the remote mover. Gameplay code writes the state
 * property, whose setter _setState filters the request, cancels pending Invoke timers and starts
 * the matching animation or skill. LateUpdate watches the animator to fall back to idle, to start
 * or end falls and to chain airborne skills, while Update slides the body during hurt clips.
 * Damage arrives through lostPlayerHp or losePlayerHp, which update HeroData, fight-panel
 * counters, buffs, sounds and floating hint labels; show-only players on menu screens use
 * setShowPlayerState and the idle coroutines instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

#region 玩家控制器类
/// <summary>
/// 玩家控制器类
/// </summary>
public partial class PlayerController: UnitController
{
    /// <summary>
    /// Raised from the dead branch of _setState; because the event is static, one subscription
    /// hears deaths from every PlayerController instance.
    /// </summary>
    public delegate void OnPlayerDEAD();
	public static event OnPlayerDEAD OnDEAD;

	/// <summary>
	/// Raised by losePlayerHp only after the shield checks pass; lostPlayerHp never raises it.
	/// </summary>
	public delegate void OnPlayerHurt();
	public static event OnPlayerHurt OnHURT;
	
	/// <summary>
	/// Raised by setAttackState and _setSkyCombo before the combo skill is cast.
	/// </summary>
	public delegate void OnPlayerAttack();
	public static event OnPlayerAttack OnAttack;

    /// <summary>
    /// Invoked whenever the player is sent back toward idle, from checkIDE and from the
    /// animator-driven reset in LateUpdate; as a plain delegate field, an assignment with =
    /// replaces any earlier handlers.
    /// </summary>
    public static System.Action OnResetIdle;

    /// <summary>
    /// Base sand-ground speed before the genius bonus applied in _initPlayerData; the result is
    /// kept in PlayerSandGroundSpeed, separate from PlayerSpeed.
    /// </summary>
    public const float _SAND_GROUND_MOVE_SPEED = 1.5f;

    /// <summary>
    /// Must be set before init runs: true initialises PlayerCompMovement and disables
    /// OtherPlayerCompMovement, false does the reverse.
    /// </summary>
    private bool isLocalPlayer=true;
    /// <summary>
    /// 是否本地玩家
    /// </summary>
    public bool IsLocalPlayer
    {
        get { return isLocalPlayer; }
        set { isLocalPlayer = value; }
    }

    public int campID;

    private float _HeightAddValue = 0.7f;          //头顶tip伤害数字的高度偏移

    /// <summary>
    /// 英雄数据
    /// </summary>
    private HeroData _heroData;
    public HeroData heroData
    {
        get { return _heroData; }
        set { _heroData = value; }
    }
	
	/// <summary>
	/// 角色移动模块
	/// </summary>
	protected PlayerCompMovement _mover = null;
	public PlayerCompMovement mover{
		get{ return _mover;}	
	}

    protected OtherPlayerCompMovement _othermover = null;
    public OtherPlayerCompMovement othermover
    {
        get { return _othermover; }	
    }
	
	/// <summary>
	/// 角色表现模块
	/// </summary>
	protected PlayerCompPresent _presenter = null;
	public PlayerCompPresent presenter{
		get{ return _presenter;}	
	}
	
	/// <summary>
	/// 角色战斗模块
	/// </summary>
	protected PlayerCompFight _fighter = null;
	public PlayerCompFight fighter
	{
		get{ return _fighter;}	
	} 

	/// <summary>
	/// 角色装备模块
	/// </summary>
	protected PlayerCompEquipment _equipment = null;
	public PlayerCompEquipment equipment{
		get{ return _equipment;}	
	}


    /// <summary>
    /// 控制器
    /// </summary>
    protected CharacterController _characterController;
    /// <summary>
    /// Fetched lazily on first read and cached, so later reads reuse the same component.
    /// </summary>
    public CharacterController characterController
    {
        get
        {
            if (_characterController == null)
            {
                _characterController = base.gameObject.GetComponent<CharacterController>();
            }
            return _characterController;
        }
    }

	
    /// <summary>
    /// 当前状态
    /// </summary>
    protected int _state = 0;
    /// <summary>
    /// Every assignment goes through _setState, which may reject it; only setShowPlayerState,
    /// ExitCatchState and the airborne chaining in LateUpdate write _state directly to skip the
    /// filter and CancelInvoke.
    /// </summary>
    public int state
    {
        get { return _state; }
        set 
        {
            _setState(value);
        }
    }
	
	/// <summary>
	/// 实体ID
	/// </summary>
	protected ulong _playerEntityID = 0;
	public ulong playerEntityID
	{
		get{ return _playerEntityID;}
		// Setting the id immediately reloads HeroData through _initPlayerData, so it has to be
		// assigned before any code that reads heroData.
		set {
                _playerEntityID = value;
			_initPlayerData();
		}	
	}	
	
	
	/// <summary>
	/// 角色移动速度
	/// </summary>
	private float _playerSpeed = 0;
    public float PlayerSpeed
    {
        // The effective speed is the stored run speed scaled by the buff percentage, e.g. 5 × 1.2
        // = 6; the setter stores only the base value.
        get { return _playerSpeed * heroData.buff_player_moveSpeed_percent; }
		set { _playerSpeed = value; }	
	}


    private bool isSleep;
    
    /// <summary>
    /// 角色待机时间
    /// </summary>
    public float ideTime;
    public float SleepTime;

    /// <summary>
    /// 是否显示推动箱子
    /// </summary>
    public bool bPush = false;
    /// <summary>
    /// 是否播显示Show的Player
    /// </summary>
    public bool bShowPlayer = false;

    /// <summary>
    /// 是否回到待机状态
    /// </summary>
    public bool bResetToIdle = true;

    /// <summary>
    /// 下落起始位置
    /// </summary>
    private Vector3 _fallStartPos;

    /// <summary>
    /// 玩家层掉落Y距离，超过此值则进入下落状体
    /// </summary>
    public float fHeight = 1.0f;
    /// <summary>
    /// Gates the once-per-second Lua callback chain in BossLevelLostHPCorotion; it is cleared by
    /// BossLevelStopLostHP and on scene clear.
    /// </summary>
    private bool isBossLevelLostHP  = false;
    /// <summary>
    /// Name under which the Lua event is registered in OnEnable and looked up on each tick of the
    /// chain.
    /// </summary>
    public string LUA_BOSSLEVELLOSTHP = "LUA_BOSSLEVELLOSTHP";

    /// <summary>
    /// 是否无敌
    /// </summary>
    public bool bInvincible
    {
        get { return _bInvincible; }
        set { _bInvincible = value; }
    }

    /// <summary>
    /// 展示玩家类型
    /// </summary>
    public int nShowPlayerType
    {
        get { return _nShowPlayerType; }
        // Each assignment reruns checkIDEstate, which starts a new coroutine every time.
        set
        {
            _nShowPlayerType = value;
            checkIDEstate();
        }
    }

    /// <summary>
    /// _awake has to run before _initInternal attaches the components; the FirstInitPlayer handler
    /// added here is removed again in OnDestroy.
    /// </summary>
    private void Awake()
    {
        _awake();
        _initInternal();

        Singleton<UnitManager>.instance.FirstInitPlayer += setAttractGoldCoin;
    }

    private void Start() 
    {
        // Row 1105 supplies the minimum and maximum rest delay for the main-scene idle loop; if
        // the row is absent both stay 0 and showPlayerRest waits no time between rests.
        if (ioo.protoManager.Protodefaultdate.@get().ContainsKey(1105))
        {
            _MainSceneRestTimeMin = ioo.protoManager.Protodefaultdate.@get(1105).value[0];
            _MainSceneRestTimeMax = ioo.protoManager.Protodefaultdate.@get(1105).value[1];
        }
    }

    public override void init(ulong nEntityId, int protoID = 0 )
    {
        // Assigning the id first loads heroData, before base.init runs with zeros.
        playerEntityID = nEntityId;
        base.init(0, 0);

        // Only one of the two movement components is initialised, chosen by IsLocalPlayer; the
        // other one is disabled without init.
        if (isLocalPlayer)
        {
            _mover.init();
            _othermover.enabled = false;
        }
        else
        {
            _othermover.init();
            _mover.enabled = false;

        }
        _presenter.init();
		_fighter.init();
		_equipment.init();
	}

    /// <summary>
    /// 设置当前技能ID和技能动作ID
    /// </summary>
    public void SetSkillID_SkillActionID(int skillid, int skillactionid)
    {
        CurSkillID = skillid;
        CurSkillActionID = skillactionid;
    }

    /// <summary>
    /// 设置金币吸附范围
    /// </summary>
    private void setAttractGoldCoin()
    {
        // The GoldCheck child is looked up again each time the first player is initialised.
        boxColliderGoldCheck = transform.FindChild("GoldCheck").GetComponent<BoxCollider>() as BoxCollider;
        // A suit genius of type 1 turns the child on and sizes its box from param1, param2 and
        // param3, centred on the character controller; any other type, or a suit genius id of 0,
        // switches it off.
        if (ioo.roleAttrManager.SuitGeniusID != 0)
        {
            ProtosuitGenius suit = ioo.protoManager.ProtoSuitGeniusMgrTable.@get(ioo.roleAttrManager.SuitGeniusID);
            if (suit.type == 1 && boxColliderGoldCheck != null)
            {
                boxColliderGoldCheck.gameObject.SetActive(true);
                Vector3 size = new Vector3(suit.param1, suit.param2, suit.param3);
                boxColliderGoldCheck.size = size;
                boxColliderGoldCheck.center = characterController.center;
            }
            else
            {
                boxColliderGoldCheck.gameObject.SetActive(false);
            }
        }
        else
        {
            boxColliderGoldCheck.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// 所有boss关卡玩家掉血都需要调用的接口
    /// </summary>
    public void BossLevelLostHP()
    {
        // Sets the flag and starts a chain of coroutines; each call starts its own chain.
        isBossLevelLostHP = true;
        StartCoroutine(BossLevelLostHPCorotion());
    }

    /// <summary>
    /// 所有boss关卡玩家掉血都需要调用的接口
    /// </summary>
    public void BossLevelStopLostHP()
    {
        isBossLevelLostHP = false;
    }

    /// <summary>
    /// Each pass checks the flag, waits one second, fires the Lua event with the current flag value
    /// and starts a fresh copy of itself. The flag is read again when it is passed, so a stop
    /// during the wait sends false once, and the chain then ends at the next check.
    /// </summary>
    private IEnumerator BossLevelLostHPCorotion()
    {
        if (isBossLevelLostHP == true)
        {
            yield return new WaitForSeconds(1.0f);
            ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_BOSSLEVELLOSTHP).CallLuaFunc(new object[] { isBossLevelLostHP });
            StartCoroutine(BossLevelLostHPCorotion());
        }
    }

    /// <summary>
    /// 出生动作
    /// </summary>
    public void PlayBornAction()
    {
        presenter.playActionByTrigger("isBorn_play");
    }

    private void OnEnable()
    {
        // Subscribed while enabled so that a scene clear ends the boss HP-loss chain; OnDisable
        // removes the handler.
        SceneManager.onSceneClear += OnSceneClear;

        // Registers the Lua event that BossLevelLostHPCorotion calls every second.
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_BOSSLEVELLOSTHP);
    }

    private void OnDisable()
    {
        SceneManager.onSceneClear -= OnSceneClear;
    }

    private void OnSceneClear(int arg1,int arg2)
    {
        // Only the flag is cleared; the running coroutine notices it on its next pass.
        isBossLevelLostHP = false;
    }

    public override void setProfessionInfo()
    {
        // Gravity is set first, then the collider shape, run speed and idle and sleep timings are
        // all read from the same ProtoHeroCreate row for the current Profession.
        initGravityF();
        characterCtrl.center = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).collision_CenterOffset;
        characterCtrl.radius = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).characterCtrlRadius;
        characterCtrl.height = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).characterCtrlheight;
        // Goes through the PlayerSpeed setter, so the buff percentage is applied when the speed is
        // read, not here.
        PlayerSpeed = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).playerRunSpeed;
        ideTime = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).ideTime;
        SleepTime = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).sleepTime;

    }

    public void initGravityF()
    {
        gravityf = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).playerGravityf;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void _initInternal()
    {
        // Without _obj no components are attached, and the mover, presenter, fighter and equipment
        // references stay null.
        if (_obj == null) {
            return;
        }
		// Each component is given a back-reference to this controller right after it is added.
		_mover = _obj.AddComponent<PlayerCompMovement>();
        _mover.controller = this;

        _othermover = _obj.AddComponent<OtherPlayerCompMovement>(); 
        _othermover.controller = this;

        _presenter = _obj.AddComponent<PlayerCompPresent>();
        _presenter.controller = this;
		
       _fighter = _obj.AddComponent<PlayerCompFight>();
       _fighter.controller = this;
	    
		_equipment = _obj.AddComponent<PlayerCompEquipment>();
		equipment.controller = this;

        // Starts the boss-level HP-loss chain at creation, so the Lua event fires every second
        // until BossLevelStopLostHP is called or the scene is cleared.
        BossLevelLostHP();
	
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    private void _initPlayerData()
    {
        // Every reload clears invincibility and stops the weakness effect before heroData is
        // replaced.
        bInvincible = false;
        heroData = Singleton<HeroAttrMgr>.instance.getHeroData(playerEntityID);

        if (presenter != null)
        {
            presenter.stopAstheniaEffect();
        }
        // With no HeroData for the id, the sand speed, weakness effect and show-action flag are
        // left as they were.
        if (heroData == null) { return; }

        float coefficient = 0;
        //沙地上性能减少
        PlayerSandGroundSpeed = _SAND_GROUND_MOVE_SPEED;
        // 天赋系数计算
        //沙地
        if (heroData.genius != 0 && Singleton<ProtoManager>.instance.ProtogeniusMgrTable.@get(heroData.genius).type == 6)
        {
            // For a genius of type 6 the sand speed becomes 1.5 × (1 + coefficient), capped at
            // PlayerSpeed; e.g. a coefficient of 0.5 gives 2.25, but with a run speed of 2 the
            // result is 2.
            coefficient = Singleton<ProtoManager>.instance.GetGeniusCoefficient(heroData.genius, heroData.geniusLv);
            //大于了人物的跑步速度，则设为人物的跑步速度
            if ((PlayerSandGroundSpeed * (1 + coefficient)) >= PlayerSpeed)
            {
                PlayerSandGroundSpeed = PlayerSpeed;
            }
            else
            {
                PlayerSandGroundSpeed *= (1 + coefficient);
            }
        }
        if (heroData.bAsthenia)
        {
            presenter.presentAstheniaEffect();
        }
        else
        {
            presenter.stopAstheniaEffect();
        }
        // Lets show actions 3 and 4 in setShowPlayerState play again.
        _bPlayShowAction = false;

        // Attack effects left over from the previous hero are destroyed on every reload.
        cleanAttackEffect();
    }

    /// <summary>
    /// 每次切换角色需要增加的特效
    /// </summary>
    public void AddBindEffect()
    {
        
        // Each asset id in the profession's resident_effect list is played through the fighter; an
        // empty list plays nothing.
        List<int> assetIdList = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).resident_effect;
        if (assetIdList.Count != 0)
        {
            foreach (int assetId in assetIdList)
            {
                fighter.playeSkillEffect(assetId);
            }
        }
    }

    /// <summary>
    /// 清除角色身上绑定的特效
    /// </summary>
    public void ClearBindEffect()
    {
        // Searches the whole hierarchy from this object downward.
        Recursive(gameObject);
    }

    /// <summary>
    /// 递归查找并销毁特效节点
    /// </summary>
    /// <param name="parentGameObject"></param>
    private void Recursive(GameObject parentGameObject)
    {
        // Any node whose name contains GA_Effect is hidden at once and then destroyed. Its
        // children go with it, so the search does not descend further. Hiding it first matters
        // because Destroy only takes effect at the end of the frame.
        int index = parentGameObject.name.IndexOf("GA_Effect");
        if (index > -1)
        {
            parentGameObject.SetActive(false);
            Destroy(parentGameObject);
            return;
        }
        foreach (Transform child in parentGameObject.transform)
        {
            Recursive(child.gameObject);
        }
    }

    /// <summary>
    /// 设置个性动作（显示玩家界面）用
    /// </summary>
    /// <param name="nState"></param>
    public void setShowPlayerState(int nState)
    {
        // Writes _state directly, skipping the priority filter and CancelInvoke in _setState; case
        // 0 also re-arms the one-shot show actions.
        _state = nState;
        switch (nState)
        {
            case 0:
                _bPlayShowAction = false;
                presenter.playAciton("mainSceneAction_ide");
                break;
            case 1:
                presenter.playActionByTrigger("mainSceneAction_rest01");
                break;
            case 2:
                presenter.playActionByTrigger("mainSceneAction_rest02");
                break;
            case 3:
                // Show actions 3 and 4 play once; later requests are ignored until case 0 or
                // _initPlayerData clears _bPlayShowAction.
                if (_bPlayShowAction == false)
                {
                    presenter.playActionByTrigger("mainSceneAction_show01");
                    _bPlayShowAction = true;
                }
                break;
            case 4:
                if (_bPlayShowAction == false)
                {
                    presenter.playActionByTrigger("mainSceneAction_show02");
                    _bPlayShowAction = true;
                }
                break;
            case 5:
                presenter.playAciton("inHouse_ide");
                break;
            case 6:
                presenter.playActionByTrigger("inHouse_rest01");
                break;
            case 7:
                presenter.playActionByTrigger("inHouse_rest02");
                break;
            case 8:
                presenter.playActionByTrigger("inHouse_change01");
                break;
            case 9:
                presenter.playActionByTrigger("inHouse_change02");
                break;
            case 11:
                presenter.playAciton("UNIQLO_ide");
                break;
            case 12:
                presenter.playActionByTrigger("UNIQLO_show");
                break;
            // The value 10 and any value outside 0 to 12 only change _state.
            default:
                break;
        }
    }

    /// <summary>
    /// 设置状态
    /// </summary>
    /// <params name="nStatus">状态值</params>
    public void _setState(int nStatus)
    {
        // Priority rule: a request numerically lower than the current state is dropped unless it
        // is idle, so idle always gets through. An equal or higher value replaces the state and
        // reruns its setup.
        if (_state > nStatus && nStatus != _ENTITY_STATE_IDE) { return; }

        _state = nStatus;

        //先取消还没触发的定时器Callback
        CancelInvoke();

        // The CancelInvoke just before this switch stops the repeating idle-animation timer from
        // _setIdeState whenever any state is entered, including idle itself, which then arms the
        // timer again.
        switch (_state)
        {
            case _ENTITY_STATE_IDE:
                _setIdeState();
                break;
            case _ENTITG_STATE_MOVE:
                _setMoveState();
                break;
            case _ENTITG_STATE_THUMP:
                _setThumpState();
                break;
            case _ENTITY_STATE_ATTACK:
                setAttackState();
                break;
            case _ENTUTY_STATE_FALL:
                _setFallState();
                break;
            case _ENTITY_STATE_FALLDOWN:
                _setFallDownState();
                break;
            case _ENTITY_STATE_HURT:
                setHurtState();
                break;
            case _ENTUTY_STATE_DEAD:
                // The string overload is needed because setCharacterChange started this coroutine
                // by name; StopCoroutine with a string only stops coroutines that were started
                // that way.
                StopCoroutine("checkChangeOutActionEnd");
                // _deadAction carries the caller's fall direction: 0 plays death, 1 plays death02,
                // and any other value plays neither.
                if(_deadAction == 0)
                    _presenter.playAciton("death");
                else if (_deadAction == 1)
                    _presenter.playAciton("death02");


                // The int overload of Random.Range excludes the maximum, so randsound is 1 to 99;
                // a deadSoundProbability of 30 plays a sound on 30 of 99 draws, and sindex picks
                // any clip from 0 to Count - 1.
                int randsound = Random.Range(1, 100);
                if (randsound <= Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).deadSoundProbability && Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).deadSound.Count != 0)
                {
                    int sindex = Random.Range(0, Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).deadSound.Count);
                    Singleton<AudioManager>.instance.PlayShort(Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).deadSound[sindex]);
                }

                if (OnDEAD != null)
                {
                    OnDEAD();
                }
                
                break;
            // Skill-like states also raise the use-skill buff condition for CurSkillID once their
            // setup is done.
            case _ENTITY_STATE_ATTACKSPECIAL:
                _setSpecialAttackState();
                activeBuff_UseSkill();
                break;
            case _ENTITY_STATE_SKILL:
                _setSkillState();
                activeBuff_UseSkill();
                break;
            case _ENTITY_STATE_SKY_UP:
                _setSkyState();
                activeBuff_UseSkill();
                break;
            case _ENTITY_STATE_SKY_COMBO:
                _setSkyCombo();
                activeBuff_UseSkill();
                break;
            case _ENTITY_STATE_SKY_RUSH:
                _setSkyRush();
                break;
            case _ENTITY_STATE_SKY_SKILL_DOWN:
                _setSkySkillDown();            
                activeBuff_UseSkill();
                break;
            case _ENTITY_STATE_HERO_SKILL:
                _setHeroSkillState();
                break;
            case _ENTITY_STATE_CATCH:
                setCatchState();
                break;
            case _ENTITY_STATE_CATCHATTACK:
                setCatchAttackState();
                activeBuff_UseSkill();
                break;
            case _ENTITY_STATE_CATCHTHUMP:
                setCatchThumpState();
                break;
            case _ENTITY_STATE_ORGAN:
                _setOrganState();
                break;
            case _ENTITY_STATE_CHANGEROLE:
                setCharacterChange();
                break;
            default: break;
        }
    }

    /// <summary>
    /// 设置换角色动作
    /// </summary>
    private void setCharacterChange()
    {
        // Started by name so that the dead state can stop it with StopCoroutine(string).
        StartCoroutine("checkChangeOutActionEnd");
    }

    /// <summary>
    /// 播完换角色动作后进入IDE状态
    /// </summary>
    /// <returns></returns>
    IEnumerator checkChangeOutActionEnd()
    {
        bool bCheck = true;
        // Waits one frame, restarts the ChangeOut clip, then moves to the other state through the
        // setter.
        yield return 0;
        presenter.playAcitonFromBegin("ChangeOut");
        state = _ENTITY_STATE_OTHER;
        // Polls every frame until ChangeOut is the current clip and its state time reaches 1, then
        // tells the fight panel that the change-out has ended.
        while (bCheck == true)
        {
            float actionTime = presenter.getCurAnimatorStateTime();
            if (presenter.IsPlayThisAction("ChangeOut") && actionTime >= 1)
            {
                bCheck = false;
            }
            yield return 0;
        }
        Singleton<panelFight>.instance.ChangeOutActionEnd();
    }

    public void ShowChangeInSkill() 
    {
        StartCoroutine(changeInSkill());
    }

    IEnumerator changeInSkill() 
    {
        // Delays raising the use-skill buff condition by one frame.
        yield return 0;
        activeBuff_UseSkill();
    }

    /// <summary>
    /// 设置抓取触击状态
    /// </summary>
    private void setCatchThumpState()
    {
        presenter.playAcitonFromBegin("Thump_Catch");
    }

    /// <summary>
    /// 设置抓取攻击状态
    /// </summary>
    private void setCatchAttackState()
    {
        _fighter.CastComboSkill(false, true);
    }

    /// <summary>
    /// 抓取怪物之后的状态
    /// </summary>
    private void setCatchState()
    {
        // Plays the catch idle, steps back by _CATCH_MOVE_VALUE (0.4) against the facing, then
        // turns on the horizontal plane to face the caught monster.
        presenter.playAcitonFromBegin("idle_catch");
        // 怪物末端与人物贴合 X/Z轴方向
        characterCtrl.Move( -this.trans.forward.normalized * _CATCH_MOVE_VALUE);
        // dir points from the monster to the player, so its negation with y dropped faces the
        // monster.
        Vector3 dir = this.trans.position - Singleton<UnitManager>.instance.CatchedMonster.trans.position;
        this.trans.forward = new Vector3(-dir.x, 0, -dir.z) ;
    }

    private void _setSkyState()
    {
        // Gravity is switched off for the rise; checkIDE, or the combo back clips in LateUpdate,
        // switch it on again.
        bUseGravityf = false;
        GravityfFlags = CollisionFlags.None;

        _fighter.CastSkill(PlayerCompFight.PlayerSkillType.Sky_Up);
    }

    private void _setSkyCombo()
    {
        if (OnAttack != null)
        {
            OnAttack();
        }

        _fighter.CastComboSkill(true, false);
    }

    private void _setSkyRush()
    {
        
    }

    private void _setSkySkillDown()
    {
        _fighter.CastSkill(PlayerCompFight.PlayerSkillType.Sky_Down);
    }

    private void _setHeroSkillState()
    {
       presenter.playAcitonFromBegin("Special");
       
    }

    private void _setThumpState()
	{
		presenter.playAcitonFromBegin("Thump");

	}

    public PlayerCompFight.PlayerSkillType CurSkillType = PlayerCompFight.PlayerSkillType.None;
    private void _setSkillState()
    {
		// Clears the animator's ComboToThump bool and then casts CurSkillType, which callers set
		// beforehand.
		presenter.anim.SetBool("ComboToThump",false);
        _fighter.CastSkill(CurSkillType);

    }

    // organ ids (OrganTypeID): the pushed ice wall is the push box (getCurBoxClass); no organ sets a defence id
    const int _ORGAN_CLIMB = OrganManager._ORGAN_CLIMB, _ORGAN_ICEWALL = OrganTypeID.PushBox, _ORGAN_DEFENCE = -1;
    private void _setOrganState()
    {
        // Only the climb organ and a defence id of -1 produce an animation here; climb plays only
        // for Profession 3, and the ice wall, ice and fall organs leave the current clip alone.
        int nId = Singleton<OrganManager>.instance.curOrganId;
        switch (nId)
        {
            case _ORGAN_CLIMB:
                //// 爬架子上树的动作
                if (Profession == 3)
                {
                    _presenter.playAciton("Climb");
                }
                break;
            case _ORGAN_ICEWALL:
                break;
            case OrganManager._ORGAN_ICE:
                break;
            case OrganManager._ORGAN_FALL:
                break;
            case _ORGAN_DEFENCE:
                _presenter.playActionByTrigger("Special");
                break;
            default: break;
        }
    }

    /// <summary>
    /// 设置玩家自己血量
    /// </summary>
    /// <param name="lostHp">扣除血量</param>
    /// <param name="hurtEffectId">受伤特效id</param>
    /// <param name="deadActionType">死亡动作0：死时朝前面倒；1：死时朝后面倒</param>
    public void lostPlayerHp(int lostHp, int hurtEffectId = 0, int deadActionType = 0,int organTypeID = 0)
    {
        if (bInvincible)
        {
            return;
        }
        if (state == _ENTUTY_STATE_DEAD)
        {
            return;
        }
        //被伤次数统计
        Singleton<panelFight>.instance.TotalHurtTimes++;
        // A fall organ hit and a tiger organ hit each raise their own hurt counter and score entry
        // on top of the total.
        if (organTypeID == OrganManager._ORGAN_FALL)
        {
            Singleton<panelFight>.instance.FallOrganHurtTimes++;
            Singleton<panelFight>.instance.SetScore(13, 1, 0, 1);
            
        }
        else if (organTypeID == OrganManager._ORGAN_TIGER)
        {
            Singleton<panelFight>.instance.SpikeOrganHurtTimes++;
            Singleton<panelFight>.instance.SetScore(14, 1, 0, 1);
        }

        // This path has no shield or buff checks, unlike losePlayerHp. Only invincibility and
        // the dead state block it.
        heroData.curHp = heroData.curHp - lostHp;
        // curHp is not clamped: with hpmax 120, a player at 10 hp who loses 25 drops to -15, and a
        // percent of -0.125 goes to the slider.
        float percent = heroData.curHp / (float)heroData.hpmax;

        // Each hit adds beattack_anger_add to anger, whatever the size of the damage.
        heroData.curAnger += heroData.beattack_anger_add;
        if (Singleton<panelFight>.instance != null)
        {
            Singleton<panelFight>.instance.RefreshHeroHpSlider(percent);
            Singleton<panelFight>.instance.RefreshHeroAngrySlider();
        }

        // On death, _deadAction is taken from the caller before the state changes, so the dead
        // branch picks death or death02; the hurt effect, sound and hint still play afterwards.
        if (heroData.curHp <= 0)
        {
            _deadAction = deadActionType;
            state = PlayerController._ENTUTY_STATE_DEAD;
            cleanAttackEffect();
        }
        if (hurtEffectId != 0)
        {
            _fighter.playeSkillEffect(hurtEffectId);
        }

        //随机受击音效
        int randsound = Random.Range(1, 100);
        if (randsound <= Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).hitSoundProbability && Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).hitSound.Count != 0)
        {
            int sindex = Random.Range(0, Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).hitSound.Count);
            Singleton<AudioManager>.instance.PlayShort(Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).hitSound[sindex]);
        }

        SetHurtHint(lostHp);
    }

    /// <summary>
    /// 设置玩家自己血量
    /// </summary>
    /// <param name="lostHp">扣除血量</param>
    /// <param name="npcCtrl">被npc攻击的传入npc的ctrl</param>
    /// <param name="effectForward">特效施放方向</param>
    /// <param name="castSkillHeroData">技能施放者英雄Data</param>
    /// <param name="skillActionData">技能动作Data</param>
    /// <param name="indexAttackTime">当前技能动作第几刀</param>
    /// <param name="bulletEffectForward">0代表子弹，1代表指定</param>
    public void losePlayerHp(int lostHp, NpcController npcCtrl,Vector3 effectForward = default(Vector3),HeroData castSkillHeroData = null, 
                            Protoskill_action skillActionData = null, int indexAttackTime = 0, int bulletEffectForward = 0,
                            Protoskill skillData = null, bool bCrit = false)
    {
        // Per-hit data come from the skillActionData arrays, indexed by indexAttackTime; without
        // skillActionData there is no effect, no hit reaction and no knockback.
        int hurtEffect = 0;
        int hitActionpassive=0;
        float hitDisplacement = 0.0f;

        if (skillActionData != null)
        {
            hurtEffect = skillActionData.Effect[indexAttackTime];
            hitActionpassive = skillActionData.hitAction_Player[indexAttackTime];
            hitDisplacement = skillActionData.hitDisplacement[indexAttackTime];
        }

        if (state == _ENTUTY_STATE_DEAD) return;
        if (bInvincible) return;

        //hp少于等于0时触发死亡buff监听
        if (heroData.curHp - lostHp <= 0)
        {
            // The lethal-hit condition is raised before the shield check, so it fires even when a
            // shield then absorbs the hit.
            BuffActiveCondition activeData1 = new BuffActiveCondition(14);
            ioo.BuffManager.BuffMonitor_Active(activeData1);
        }

        // 如果玩家是在护盾消失动画期间，本次攻击将被无视
        if (heroData.buff_Shield_DefenceTimesAttack > 0 || heroData.buff_Shield_DefenceTimesAttack == -1)
        {
            // A positive count absorbs one hit and counts down, and reaching 0 raises the shield
            // delete condition; a count of -1 absorbs every hit without counting. In both cases
            // the hit does nothing else.
            if (heroData.buff_Shield_DefenceTimesAttack > 0)
            {
                heroData.buff_Shield_DefenceTimesAttack -= 1;
                if (heroData.buff_Shield_DefenceTimesAttack == 0)
                {
                    BuffDeleteCondition deleteCondition2 = new BuffDeleteCondition(20);
                    ioo.BuffManager.BuffMonitor_Delete(deleteCondition2);
                }
            }
            return;
        }

		if (OnHURT != null)
		{
			OnHURT();
		}
		//被伤次数统计
		Singleton<panelFight>.instance.TotalHurtTimes++;
		// Score entries follow the attacker's type_detail: 1, 2, 3 or 4, and 5 map to sub-entries
		// 1, 2, 3 and 4; other types score nothing.
		if (npcCtrl != null )
		{
			if(npcCtrl.npcInfo.type_detail == 1)                
				Singleton<panelFight>.instance.SetScore(15, 1, 0, 1);
			else if(npcCtrl.npcInfo.type_detail == 2)	//尖刺蘑菇
				Singleton<panelFight>.instance.SetScore(15, 2, 0, 1);
			else if(npcCtrl.npcInfo.type_detail == 3 || npcCtrl.npcInfo.type_detail == 4 )			//地狱火和猎影/狼龙
				Singleton<panelFight>.instance.SetScore(15, 3, 0, 1);
			else if(npcCtrl.npcInfo.type_detail == 5 )			//水精灵
				Singleton<panelFight>.instance.SetScore(15, 4, 0, 1);
		}
        // Damage is applied only after the shield checks, and the slider gets the ratio as is,
        // e.g. 60 / 120 = 0.5.
        heroData.curHp = heroData.curHp - lostHp;
        float percent = heroData.curHp / (float)heroData.hpmax;

        heroData.curAnger += heroData.beattack_anger_add;
        if (Singleton<panelFight>.instance != null)
        {
            Singleton<panelFight>.instance.RefreshHeroHpSlider(percent);
            Singleton<panelFight>.instance.RefreshHeroAngrySlider();
        }
		//受伤监听
		BuffActiveCondition activeData2 = new BuffActiveCondition(11);
		ioo.BuffManager.BuffMonitor_Active(activeData2);
		//容易受伤减益监听
		BuffActiveCondition activeData3 = new BuffActiveCondition(46);
		ioo.BuffManager.BuffMonitor_Active(activeData3);

		bCrit = true;
		if (bCrit)
		{
			BuffActiveCondition activeData = new BuffActiveCondition(12);
			ioo.BuffManager.BuffMonitor_Active(activeData);
		}

		// Death goes through DeadFunc, which always uses the forward-fall death action.
		if (heroData.curHp <= 0)
		{
			DeadFunc();
		}
		else
		{
			// A hit reaction needs a non-zero hitAction_Player, no general no-hurt-animation buff,
			// and neither CurSkillID nor CurSkillActionID in the matching no-hurt-animation lists.
			if (hitActionpassive != 0 && !heroData.buff_NoHurtAni
				&& 	(heroData.buff_SkillID_NoHurtAni_List.Count == 0 || (heroData.buff_SkillID_NoHurtAni_List.Count != 0 && !heroData.CheckData_buff_SkillID_NoHurtAni_List(CurSkillID)))
				&& (heroData.buff_SkillActionID_NoHurtAni_List.Count == 0 || (heroData.buff_SkillActionID_NoHurtAni_List.Count != 0 && !heroData.CheckData_buff_SkillActionID_NoHurtAni_List(CurSkillActionID)))
			   )
			{
				//有回撞跳跃，没有受击动作
				if (Singleton<OrganManager>.instance.curOrganId == _ORGAN_ICEWALL || Singleton<OrganManager>.instance.curOrganId == OrganManager._ORGAN_CLIMB)
				{
					// On the ice wall or climb organs the reaction type and the knockback are set
					// to zero, so Update does not slide the player.
					_AtttackTargetActionType = 0;
					_AttackPassivePos = 0;
				}
				else
				{
					// Stores the reaction type and knockback distance for setHurtState and Update
					// before the literal state 15 goes through the setter.
					_AtttackTargetActionType = hitActionpassive;
					_AttackPassivePos = hitDisplacement;
                    state = 15;
                    Debug.LogWarning("HurtPassivePos  " + hitDisplacement);

					//受击监听
					BuffActiveCondition activeData = new BuffActiveCondition(13);
					ioo.BuffManager.BuffMonitor_Active(activeData);
				}
			}
		}

        // 0 plays the bullet hurt effect and 1 plays the skill effect along effectForward; any
        // other value plays neither.
        if (bulletEffectForward == 0)
            _fighter.playbulletHurtEffect(hurtEffect);
        else if(bulletEffectForward == 1)
            _fighter.playeSkillEffect(hurtEffect,effectForward);

        if (state != 16)
        {
            // When an effect direction is given, bHurtForward takes it, or the attacker's forward
            // for type_detail 12, and the player turns to face against it.
            if (effectForward != Vector3.zero && hitActionpassive != 0)
            {
                if (Singleton<OrganManager>.instance.curOrganId != _ORGAN_ICEWALL && Singleton<OrganManager>.instance.curOrganId != OrganManager._ORGAN_CLIMB)
                {
                    if (npcCtrl != null && npcCtrl.npcInfo.type_detail == 12)
                    {
                        bHurtForward = npcCtrl.transform.forward;
                    }
                    else
                    {
                        bHurtForward = effectForward;
                    }

                    base.transform.forward = -bHurtForward;
                }
            }
            else if (hitActionpassive != 0)
            {
                if (Singleton<OrganManager>.instance.curOrganId != _ORGAN_ICEWALL && Singleton<OrganManager>.instance.curOrganId != OrganManager._ORGAN_CLIMB)
                {
                    // Without an effect direction, bHurtForward points from the attacker to the
                    // player and the player turns toward the attacker. Update later faces
                    // -bHurtForward and moves along bHurtForward, so the knockback pushes the
                    // player away from the attacker.
                    Vector3 dis = Vector3.zero;
                    if (npcCtrl != null)
                    {
                        dis = npcCtrl.transform.position - base.transform.position;
                        bHurtForward = -dis;
                        base.transform.forward = new Vector3(dis.normalized.x, 0, dis.normalized.z);
                    }
                }
            }
        }

        //随机受击音效
        int randsound = Random.Range(1, 100);
        if (randsound <= Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).hitSoundProbability && Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).hitSound.Count != 0)
        {
            int sindex = Random.Range(0, Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).hitSound.Count);
            Singleton<AudioManager>.instance.PlayShort(Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.@get(Profession).hitSound[sindex]);
        }

        // The hint shows the raw lostHp, and then any bounce-back damage is sent to the attacker.
        SetHurtHint(lostHp);
		
        //被攻击反弹效果
		buff_HurtBounceBack(lostHp, npcCtrl, castSkillHeroData);
    }
   /// <summary>
	/// 玩家受伤反弹伤害给敌人
	/// </summary>
	/// <param name="hurtValue"></param>
	/// <param name="npcCtrl"></param>
	private void buff_HurtBounceBack(int hurtValue, NpcController npcCtrl, HeroData hero)
	{
		// A non-zero bounce percentage returns part of the damage, truncated toward zero: 37 ×
		// 0.25 = 9.25 becomes 9. Calls without npcCtrl return nothing.
		if ( heroData.buff_HurtBounceBack_Value != 0 )
		{
			int totalHurt = (int)(hurtValue * heroData.buff_HurtBounceBack_Value);
			if ( npcCtrl != null )
			{
                npcCtrl.loseNpcHp(totalHurt, heroData, null, null, 0, false, 0,false);
			}
		}
	}

    /// <summary>
    /// 死亡
    /// </summary>
    public void DeadFunc()
    {
        // Always picks the forward death action, unlike lostPlayerHp, which passes on the caller's
        // choice.
        _deadAction = 0;
        state = PlayerController._ENTUTY_STATE_DEAD;
        cleanAttackEffect();
    }

    /// <summary>
    /// 被伤状态
    /// </summary>
    private void setHurtState()
    {
        // Skill parameters are cleared first. Organ-specific clips play for the tiger and fall
        // organs, and a reaction type of 1 to 4 then overrides them with Fight_Hurt_1 to
        // Fight_Hurt_4.
        _fighter.cleanSkillParam();

        //为了统一两个左右受击动作强制播放左右的设置
        if (Singleton<OrganManager>.instance.curOrganId == OrganManager._ORGAN_TIGER)
        {
            _presenter.playAciton("Nor_Hurt_01");
        }
        if (Singleton<OrganManager>.instance.curOrganId == OrganManager._ORGAN_FALL)
        {
            _presenter.playAciton("Nor_Hurt_02");
        }

        if (_AtttackTargetActionType == 1)
        {
            _presenter.playAciton("Fight_Hurt_1");
        }
        else if (_AtttackTargetActionType == 2)
        {
            _presenter.playAciton("Fight_Hurt_2");
        }
        else if (_AtttackTargetActionType == 3)
        {
            _presenter.playAciton("Fight_Hurt_3");
        }
        else if (_AtttackTargetActionType == 4)
        {
            _presenter.playAciton("Fight_Hurt_4");
        }

        //清除按压控制
        if (Singleton<panelFight>.instance != null)
        {
            Singleton<panelFight>.instance.ClearPressData();
        }
        // Getting hurt releases any caught monster and clears the reference.
        if (Singleton<UnitManager>.instance.CatchedMonster != null)
        {
            Singleton<UnitManager>.instance.CatchedMonster.ExitCatchState();
            Singleton<UnitManager>.instance.CatchedMonster = null;
        }
    }

    /// <summary>
    /// 特殊可选攻击动作
    /// </summary>
    private void _setSpecialAttackState()
    {
        _fighter.CastSpecialSkill();
    }

    /// <summary>
    /// 施放技能
    /// </summary>
    private void setAttackState()
    {
        if (OnAttack != null)
        {
            OnAttack();
        }
		presenter.anim.SetBool("ComboToThump",false);
        _fighter.CastComboSkill(false, false);
        activeBuff_UseSkill();
    }

    /// <summary>
    /// 下落状态
    /// </summary>
    private void _setFallState()
    {
        _presenter.playAciton("fall");
    }

    /// <summary>
    /// 下落结束落地状态
    /// </summary>
    private void _setFallDownState()
    {
        _presenter.playAciton("FallDown");
    }

    /// <summary>
    /// 移动
    /// </summary>
    private void _setMoveState()
    {		
		// Without an action organ the run clip plays; on sand the SandGround clip plays instead.
		bool bCheckAction = Singleton<OrganManager>.instance.IsHasActionOrganId();
		if (bCheckAction)
		{
			switch (Singleton<OrganManager>.instance.curOrganId)
			{
				case OrganManager._NO_ORGAN:
					//增加Run动作
					_presenter.playAciton("run");
					break;
				case _ORGAN_ICEWALL:
                    // While pushing, run replaces the push clip only when the facing is at least
                    // LockAngle away from the box's push direction; within that angle, the pushBox
                    // clip set in OnControllerColliderHit stays.
                    if (bPush == false)
                    {
                        _presenter.playAciton("run");
                    }
					else
					{
						PushBox box = Singleton<OrganManager>.instance.getCurBoxClass();
						if(box != null)
						{
							float angle = Vector3.Angle(box.MoveForward, base.transform.forward);
							if( angle >= box.LockAngle)
							{
								_presenter.playAciton("run");
							}
						}
						else
						{
							Debug.Log("无法找到当前所推的箱子!");
						}
					}
					break;
				case OrganManager._ORGAN_ICE:
					_presenter.playAciton("run");
					break;
				case OrganManager._ORGAN_SAND:
					_presenter.playAciton("SandGround");
					break;
				default:
					_presenter.playAciton("run");
					break;
			}
		}
		else
		{
			_presenter.playAciton("run");
		}
    }

    /// <summary>
    /// 待机
    /// </summary>
    private void _setIdeState()
    {
        //是否本身是showplayer
        if (bShowPlayer == true) {
            // Show players keep their own idle handling and never arm the idle timer.
            return;
        }

        _AtttackTargetActionType = 0;

        // Fires IdeTimerResponseFun first after ideTime seconds and then every ideTime seconds,
        // until the next _setState calls CancelInvoke.
        InvokeRepeating("IdeTimerResponseFun", ideTime, ideTime);
        _presenter.playActionByBool("ide");
    }

    //待机随机动画（总共有3个常规待机动画）
    private void IdeTimerResponseFun()
    {
        if (_state == PlayerController._ENTITY_STATE_IDE)
        {
            // The int overload of Random.Range excludes the maximum, so index is 1, 2 or 3 and
            // each idle variant is equally likely.
            int index = Random.Range(1, 4);
            switch (index)
            {
                case 1:
                    _presenter.playActionByTrigger("IdeAciton1_Trigger");
                    break;
                case 2:
                    _presenter.playActionByTrigger("IdeAction2_Trigger");
                    break;
                case 3:
                    _presenter.playActionByTrigger("IdeAction3_Trigger");
                    break;
            }
        }
    }
    
    //sleeptime除此之外的常规待机动画
    private void sleepTimerResponseFun()
    {
        if (_state == PlayerController._ENTITY_STATE_IDE)
        {
            _presenter.playActionByBool("sleepdown");
            CancelInvoke();
        }
    }
    private void Update()
    {
        if (state == _ENTITY_STATE_HURT)
        {
            if (presenter.IsPlayThisAction("Fight_Hurt_1") || presenter.IsPlayThisAction("Fight_Hurt_2") 
                || presenter.IsPlayThisAction("Fight_Hurt_3") || presenter.IsPlayThisAction("Fight_Hurt_4"))
            {
                // Spreads the stored knockback over the hurt clip: speed = _AttackPassivePos /
                // clip length, so 1.2 over 0.6 s is 2 units per second, or 0.04 in a 0.02 s frame.
                // A clip shorter than the frame moves the full distance in one step.
                float movetime = presenter.getCurAnimatorStateLength();
                float newmove = _AttackPassivePos / movetime;
                base.transform.forward = new Vector3(-bHurtForward.normalized.x, 0, -bHurtForward.normalized.z);
                if (movetime < Time.deltaTime)
                {
                    characterCtrl.Move(-base.transform.forward * newmove * movetime);
                }
                else
                {
                    characterCtrl.Move(-base.transform.forward * newmove * Time.deltaTime);
                }
                Debug.LogWarning("movedis  " + newmove);
                Debug.LogWarning("time " + movetime);
            }
        }
    }

    public void checkIDEstate()
    {
        // A show player of the main-character type runs no idle logic here.
        if(bShowPlayer && nShowPlayerType == ShowPlayerType.Show_MainCharacter) return;

        // The main character waits for its return to idle; every other type starts the random rest
        // loop.
        if (nShowPlayerType == ShowPlayerType.Show_MainCharacter)
        {
            //判断是否处于非IDE状态：被扣血等
            StartCoroutine(checkIDE());
        }
        else 
        {
            StartCoroutine(showPlayerRest());
        }
    }
    
    //接受UniqulPlayer仅关闭此状态
    private IEnumerator showPlayerRest()
    {
        // Loops once per frame for as long as the coroutine runs; it only waits and picks a rest
        // when the idle clip of the current show state is playing.
        while (true)
        {

            // 主角商业街
            if (_state == _ENTITY_STATE_SHOW_HOME && presenter.IsPlayThisAction("inHouse_ide"))
            {
                float randTime = Random.Range(3.0f, 6.0f);
                yield return new WaitForSeconds(randTime);


                // Random.Range(6, 11) yields 6 to 10, and only 6 and 7 play a rest, so two draws
                // in five trigger one.
                int randNum = Random.Range(6, 11);
                switch (randNum)
                {
                    case 6:
                        _presenter.playActionByTrigger("inHouse_rest01");
                        break;
                    case 7:
                        _presenter.playActionByTrigger("inHouse_rest02");
                        break;
                }    
            }
            // 除商业街和换装界面之外的玩家展示状态
            else if (_state == _ENTITY_STATE_SHOW_NOTHING && presenter.IsPlayThisAction("mainSceneAction_ide"))
            {
                // Waits a random time between the limits read in Start, then Random.Range(1, 3)
                // picks rest 1 or 2.
                float randTime = Random.Range((float)_MainSceneRestTimeMin, (float)_MainSceneRestTimeMax);
                yield return new WaitForSeconds(randTime);
                int randNum = Random.Range(1, 3);
                switch (randNum)
                {
                    case 1:
                        _presenter.playActionByTrigger("mainSceneAction_rest01");
                        break;
                    case 2:
                        _presenter.playActionByTrigger("mainSceneAction_rest02");
                        break;

                }    
            }
            yield return 0;
        }
    }
    
    //以上均为Show名列的脚本单元
    private IEnumerator checkIDE()
    {
        // After a special attack the wait is one second, otherwise 0.1 s, before polling for the
        // animator's idle clip, or for idle_catch during a catch attack.
        if (state == _ENTITY_STATE_ATTACKSPECIAL)
        {
            yield return new WaitForSeconds(1.0f);
        }
        else
        {
            yield return new WaitForSeconds(0.1f);
        }
        if (state == _ENTITY_STATE_CATCHATTACK)
        {
            while (!presenter.IsPlayThisAction("idle_catch"))
            {
                yield return 0;
            }
        }
        else
        {
            while (!presenter.IsPlayThisAction("ide"))
            {
                yield return 0;
            }
        }

        // Once the clip is reached, skill state is cleared and listeners are told. If bResetToIdle
        // allows it, a catch attack returns to catch, while any state other than catch returns to
        // idle and drops the caught monster.
        _fighter.cleanSkillParam();
        if (OnResetIdle != null)
        {
            OnResetIdle();
        }

        //判断是否有按键按下，处于IDE
        if (bResetToIdle && state != _ENTITY_STATE_CATCH)
        {
            if (state == _ENTITY_STATE_CATCHATTACK)
            {
                state = _ENTITY_STATE_CATCH;
            }
            else
            {
                state = _ENTITY_STATE_IDE;
                Singleton<UnitManager>.instance.CatchedMonster = null;
            }
        }
		CurSkillType = PlayerCompFight.PlayerSkillType.None;
        bUseGravityf = true;	//最后重置重力状态

        // Re-enables the character controller if it has been turned off.
        if (!characterCtrl.enabled)
        {
            characterCtrl.enabled = true;
        }
    }

    private void LateUpdate()
    {
        // The base update runs before the checks below.
        _update();
        //检测动画结束回到ide状态或者所有跳跃动作完成重置下落状态为false
        if (bShowPlayer == true) {
            // Show players bring _state back in line with whichever idle clip matches their type,
            // so the rest loops see the right state.
            bool bisIdeState = false;
            switch (nShowPlayerType)
            {
                case ShowPlayerType.Show_MainSceneNormal:
                    bisIdeState = presenter.IsPlayThisAction("mainSceneAction_ide");
                    if (bisIdeState && _state != _ENTITY_STATE_SHOW_NOTHING)
                    {
                        setShowPlayerState(_ENTITY_STATE_SHOW_NOTHING);
                    }
                    break;
                case 3: //UniqulPlayer
                    bisIdeState = presenter.IsPlayThisAction("UNIQLO_ide");
                    if (bisIdeState && _state != _ENTITY_STATE_SHOW_CHANGE)
                    {
                        setShowPlayerState(_ENTITY_STATE_SHOW_CHANGE);
                    }
                    break;
                case ShowPlayerType.Show_MainSceneHouse:
                    bisIdeState = presenter.IsPlayThisAction("inHouse_ide");
                    if (bisIdeState && _state != _ENTITY_STATE_SHOW_HOME)
                    {
                        setShowPlayerState(_ENTITY_STATE_SHOW_HOME);
                    }
                    break;
            }
        }
        else {
			// When the animator has fallen back to ide but the state says otherwise, the player is
			// reset; attack and special attack are exempt.
			bool bIsIdeState = presenter.IsPlayThisAction("ide");
			if (bIsIdeState && (_state != _ENTITY_STATE_IDE && state != _ENTITY_STATE_ATTACK && state != _ENTITY_STATE_ATTACKSPECIAL))
			{
				_fighter.cleanSkillParam();
				if (OnResetIdle != null)
				{
					OnResetIdle();
				}
				//判断是否有按键按下，处于IDE
				if (bResetToIdle)
				{
					state = _ENTITY_STATE_IDE;
				}
			}
			if (bUseGravityf)
			{
				// By C# precedence this reads as (airborne and not falling and not climbing and
				// not in sky combo) or (the Special clip is playing); either case probes below for
				// the drop height.
				if (bIsGrounded == false && _state != _ENTUTY_STATE_FALL && 
					Singleton<OrganManager>.instance.curOrganId != OrganManager._ORGAN_CLIMB &&
					_state != _ENTITY_STATE_SKY_COMBO || 
					presenter.IsPlayThisAction("Special"))
				{
					_fallStartPos = base.transform.position;
					RaycastHit hit;
					int nLayer = LayerMask.NameToLayer("Terrain");
					// The mask is the bitwise NOT of the Terrain layer bit, so the ray excludes
					// Terrain.
					bool bHit = Physics.Raycast(_fallStartPos, new Vector3(0, -1, 0), out hit, 100, ~(1 << nLayer));
					if (bHit)
					{

                        // A drop of more than fHeight starts a fall: standing 3 units above the
                        // hit point with fHeight at 1 starts the fall state, while a drop of 0.8
                        // does not.
                        float fDistY = _fallStartPos.y - hit.point.y;
                        if (fDistY > fHeight)
                        {
                            state = _ENTUTY_STATE_FALL;
                        }
						
					}
				}
				// Landing during a fall switches to the fall-down state.
				if (bIsGrounded == true && _state == _ENTUTY_STATE_FALL)
				{
					state = PlayerController._ENTITY_STATE_FALLDOWN;
				}
			}
			else   
			{
				//上面格斗是闪烁，这里是落地到起跳动作会被取代的问题
				if (_state == _ENTITY_STATE_SKY_UP && presenter.IsPlayThisAction("Sky_Skill_Up")
					&& (presenter.getCurAnimatorStatesSurplusTime() <= 0.05f))
				{
					// Near the end of Sky_Skill_Up (0.05 s or less left), a buffered swipe goes to
					// the downward skill, a buffered press goes to the air combo, and otherwise
					// Sky_Down plays. _state is written directly, skipping the filter and
					// CancelInvoke.
					if (Singleton<panelFight>.instance.bSwipeAttack_WhenStateSky)
					{
                        Singleton<panelFight>.instance.bSwipeAttack_WhenStateSky = false;
                        _state = _ENTITY_STATE_SKY_SKILL_DOWN;
						_setSkySkillDown();
						return;
					}
					if ( Singleton<panelFight>.instance.bPressAttack_WhenStateSky )
					{
						Singleton<panelFight>.instance.bPressAttack_WhenStateSky = false;
						fighter.cleanSkillParam();
                        _state = _ENTITY_STATE_SKY_COMBO;
						_setSkyCombo();
					}
					else
					{
						presenter.playAcitonFromBegin("Sky_Down");
					}
				}

				// Any of the combo back clips restores gravity and shrinks the attack button.
				if (_state == _ENTITY_STATE_SKY_COMBO)
				{
					if (presenter.IsPlayThisAction("Attack2_Combo1_back") ||
					 presenter.IsPlayThisAction("Attack2_Combo2_back") ||
					 presenter.IsPlayThisAction("Attack2_Combo3_back") ||
					 presenter.IsPlayThisAction("Attack2_Combo4_back") ||
					 presenter.IsPlayThisAction("Attack2_Combo5_back") ||
					 presenter.IsPlayThisAction("Attack2_Combo6_back"))
					 {
						 bUseGravityf = true;

                         Singleton<panelFight>.instance.SetBtnAttackSize(false);
                     }
				}
			}

			// Shrinks the attack button once Sky_Down is playing.
			if (_state == _ENTITY_STATE_SKY_UP)
			{
                if (presenter.IsPlayThisAction("Sky_Down"))
                {
                    Singleton<panelFight>.instance.SetBtnAttackSize(false);
                }
			}
		}
    }

    /// <summary>
    /// 设置玩家初始化位置
    /// </summary>
    /// <param name="pos"></param>
    public void setPlayerPostion(Vector3 pos)
    {
        mover.setPlayPos(pos);
    }

    private void OnDestroy()
    {
        _onDestroy();
        Singleton<UnitManager>.instance.FirstInitPlayer -= setAttractGoldCoin;
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        GameObject gameobj = hit.gameObject;
        // Contact with an object on the Enemy layer shoves it and may start a grab; contact with a
        // PushBox moves the box.
        if (gameobj.layer == LayerMask.NameToLayer("Enemy")) 
        {
            //检查当前怪物是否能挡着主角跑
            bool bcheck = true;
            CharacterController charactercontroller = new CharacterController();
            NpcController npcctrl = null;
            // Finds the NPC by comparing GameObjects; an NPC with becrush 0, or one in its hurt
            // state, cannot be shoved and ends the search.
            foreach (KeyValuePair<long, UnitController> kv in Singleton<UnitManager>.instance.NpcEntityList)
            {
                if (kv.Value.gameObject == hit.gameObject)
                {
                    if (kv.Value is NpcController)
                    {
                        npcctrl = (NpcController)kv.Value;
                        int bebrush = ((NpcController)kv.Value).npcInfo.becrush;
                        if (bebrush == 0 || ((NpcController)kv.Value).state == NpcController._ENTITY_STATE_HURT)
                        {
                            bcheck = false;
                            break;
                        }
                    }
                    charactercontroller = kv.Value.characterCtrl;
                }
            }
            if (charactercontroller != null && bcheck)
            {
                // The NPC is moved along the reversed contact normal, away from the player: at
                // half the player's current speed while the player runs outside the organ and
                // attack states, otherwise at one unit per second.
                Vector3 normalctor = hit.normal.normalized;
                if (mover.curPlayerSpeed > 0 && state != _ENTITY_STATE_ORGAN && state != _ENTITY_STATE_ATTACK)
                {
                    charactercontroller.Move(-normalctor.normalized * mover.curPlayerSpeed * 0.5f * Time.deltaTime);
                }
                else
                {
                    charactercontroller.Move(-normalctor.normalized * Time.deltaTime);
                }
            }


			// A grab needs the feature flag, a moving player, no monster already caught and no
			// attack-ban buff, plus a living NPC that is not already caught, not of type 6 and not
			// attacking.
			if (_bOpenCatchFunction && npcctrl != null
				&& state == _ENTITG_STATE_MOVE
				&& Singleton<UnitManager>.instance.CatchedMonster == null
				&& heroData.buff_CantAttack == false 
                && npcctrl.getCatch == false
                && !npcctrl.judgeAttactAction() && npcctrl.npcInfo.type != 6 && npcctrl.state != _ENTUTY_STATE_DEAD && npcctrl.npcLocalData.curHp != 0)
            {
                // A defending NPC without IsCatchOnDefense, and any NPC with type_detail 14,
                // cannot be caught.
                if ( npcctrl.DefenseState && !npcctrl.IsCatchOnDefense )
                {
                    return;
                }

                if (npcctrl.npcInfo.type_detail == 14)
                {
                    return;
                }

                #region 抓取条件设置
				if (npcctrl.mover.isMove) return; // 正行走的小怪 不可抓
                if (npcctrl.bDefence) return; // 受伤的小怪 不可抓
                if (npcctrl.state == NpcController._ENTITY_STATE_MOVE) return; // 正移动的怪物 不可抓
                if (npcctrl.judgeAttactAction()) return; // 正在发动攻击的怪物 不可抓
                #endregion

                // The NPC is put in its attack state facing the player and stored as the caught
                // monster, and the player enters the catch state, which steps back and turns to
                // face it.
                npcctrl.state = NpcController._ENTITG_STATE_ATTACK;
                npcctrl.trans.forward = -this.trans.forward;
                Singleton<UnitManager>.instance.CatchedMonster = npcctrl;
                state = _ENTITY_STATE_CATCH;
                Singleton<panelFight>.instance.SetCatchStateUI(true);
            }
        }
        // Only Profession 1 can push boxes.
        if (gameobj.tag == "PushBox" && Profession == 1)
        {
            PushBox box = Singleton<OrganManager>.instance.getPushBoxClassByName();
			// With no box, or with a box that is closed or faced the wrong way, running continues
			// and nothing is pushed.
			if(box == null || box.bOpenPushBox == false || box.bforwardRight == false)
			{
                if (state == _ENTITG_STATE_MOVE && mover.isMoving == true)
                    _presenter.playActionByBool("run");
                return;
			}
			if(mover.isMoving == false) return;
            Vector3 normalctor = hit.moveDirection.normalized;
            float angle = Vector3.Angle(box.MoveForward, normalctor);
            if (box.bOpenPushBox == false)
                return;
            // Pushing needs a box controller, a move direction within LockAngle of the box's push
            // direction, and a state other than attack, dead or special attack.
            if (box.boxCharaCtrl != null && angle < box.LockAngle
                && state != _ENTITY_STATE_ATTACK && state != _ENTUTY_STATE_DEAD && state != _ENTITY_STATE_ATTACKSPECIAL)
            {
                box.PlayEffect(box.DurationEffectName, true);
                // A player slower than the box pushes it at half the player's speed; otherwise the
                // box moves at its own speed.
                if (PlayerSpeed < box.MoveSpeed)
                {
                    box.boxCharaCtrl.Move(box.MoveForward * PlayerSpeed * 0.5f * Time.deltaTime);
                }
                else
                {
                    float beforedis = 0.0f;
                    float afterdis = 0.0f;
                    // If the distance left to StopPosition is shorter than this frame's step, the
                    // box snaps onto it: with 0.05 left and a step of 2 × 0.033 = 0.066, it snaps.
                    if (box.StopPosition)
                    {
                        beforedis = Vector3.Distance(box.transform.position, box.StopPosition.position);
                        Vector3 tmp = box.transform.position + box.MoveForward * box.MoveSpeed * Time.deltaTime;
                        afterdis = Vector3.Distance(box.transform.position, tmp);
                    }
                    if (beforedis < afterdis && box.StopPosition)
                    {
                        box.transform.position = box.StopPosition.position;
                    }
                    else
                    {
                        box.boxCharaCtrl.Move(box.MoveForward * box.MoveSpeed * Time.deltaTime);
                    }
                }
				bPush = true;
				// Sets bPush so that _setMoveState keeps the push clip, and plays that clip on the
				// UnitManager main player.
				Singleton<UnitManager>.instance.mainPlayer.presenter.playAciton("pushBox");
            }
            else
            {
                box.PlayEffect(box.DurationEffectName, false);
            }
        }
    }

    /// <summary>
    /// 中断抓取状态，跳出中断动作
    /// </summary>
    public void ExitCatchState(bool bShowBreakAction = true)
    {
        // With the break action, a player who is not casting a skill plays hurt_catch_broken and,
        // unless in special attack, has _state set to idle directly, without arming the idle
        // timer. Without the break action, the state setter moves to idle unless the player is in
        // special attack.
        if (bShowBreakAction == true)
        {
            if (state != PlayerController._ENTITY_STATE_SKILL)
            {
                presenter.playAcitonFromBegin("hurt_catch_broken");
                if (state != _ENTITY_STATE_ATTACKSPECIAL) 
                {
                    _state = _ENTITY_STATE_IDE;
                }
            }
        }
        else 
        {
            if (state != PlayerController._ENTITY_STATE_ATTACKSPECIAL)
            {
                state = _ENTITY_STATE_IDE;
            }
        }
    }

	private void activeBuff_UseSkill()
	{
		// With no current skill id nothing is raised; otherwise the use-skill condition is raised
		// with the skill's proto row.
		if ( CurSkillID == 0 ) return;

		Protoskill skillProto = ioo.protoManager.ProtoSkillMgrTable.@get(CurSkillID);
		BuffActiveCondition activeCondition = new BuffActiveCondition(9,(Protobuff)null,skillProto,(SceneItemController)null,(NpcController)null,0);
		ioo.BuffManager.BuffMonitor_Active(activeCondition);
	}

    /// <summary>
    /// 设置玩家HUD字
    /// </summary>
    /// <param name="contentNum">扣除血量</param>
    /// <param name="bIsAddHP">是否是回血</param>
    /// <param name="bIsCrit">是否是暴击</param>
    /// <param name="bIsAddMP">是否是加蓝</param>
    public void SetHurtHint(int contentNum, bool bIsAddHP = false, bool bIsCrit = false, bool bIsAddMP = false)
    {
        // Labels sit above the head: pivot y plus the controller height times the y scale plus
        // _HeightAddValue, e.g. 2 × 1.5 + 0.7 = 3.7 units up, and the point is then converted to
        // UI space.
        HintLabelData mLabelData = new HintLabelData(); 

        Vector3 playerPos = gameObject.transform.position;

        float heightScale = gameObject.transform.localScale.y;
        playerPos.y += characterController.height * heightScale;
        playerPos.y += _HeightAddValue;
        Vector3 uiPos = panelHintHolder.WorldToUI(playerPos);

        mLabelData.position = (uiPos);
        mLabelData.type = HintLabelData.HintType.PlayerOwn;
        mLabelData.flyingPos = HintLabelData.FlyingPos.Top;
        mLabelData.contentNum = contentNum;
        mLabelData.targetHeight = characterController.height;
        mLabelData.bIsAddHp = bIsAddHP;
        mLabelData.bIsAddMP = bIsAddMP;

        panelHintHolder.instance.SetHintLabel_Fight(mLabelData);
    }

    /// <summary>
    /// 设置加血效果 是正数加血量  0加30%
    /// </summary>
    /// <param name="hpValue">加血量</param>
    public void SetAddHpHint(int hpValue, HintLabelData.HintType mType = HintLabelData.HintType.AddHPPercent)
    {
        // Uses the same head anchor as SetHurtHint; the hint type defaults to AddHPPercent.
        HintLabelData mLabelData = new HintLabelData();

        Vector3 playerPos = gameObject.transform.position;

        float heightScale = gameObject.transform.localScale.y;
        playerPos.y += characterController.height * heightScale;
        playerPos.y += _HeightAddValue;
        Vector3 uiPos = panelHintHolder.WorldToUI(playerPos);

        mLabelData.position = (uiPos);
        mLabelData.type = mType;
        mLabelData.flyingPos = HintLabelData.FlyingPos.Top;
        mLabelData.contentNum = hpValue;
        mLabelData.targetHeight = characterController.height;

        panelHintHolder.instance.SetHintLabel_Fight(mLabelData);
    }

    /// <summary>
    /// 设置获得额外金币效果
    /// </summary>
    /// <param name="goldNum">金币量</param>
    public void SetGoldCoinHint(int goldNum)
    {
        HintLabelData mLabelData = new HintLabelData();

        Vector3 playerPos = gameObject.transform.position;

        float heightScale = gameObject.transform.localScale.y;
        playerPos.y += characterController.height * heightScale;
        playerPos.y += _HeightAddValue;
        Vector3 uiPos = panelHintHolder.WorldToUI(playerPos);

        mLabelData.position = (uiPos);
        mLabelData.type = HintLabelData.HintType.GetGoldCoin;
        mLabelData.flyingPos = HintLabelData.FlyingPos.Top;
        mLabelData.contentNum = goldNum;
        mLabelData.targetHeight = characterController.height;

        panelHintHolder.instance.SetHintLabel_Fight(mLabelData);

        // Also shows the extra-gold hint in the function panel.
        Singleton<panelFightFunction>.instance.ShowExtraGoldHint(goldNum);
    }
    /// <summary>
    /// 设置增加怒气效果
    /// </summary>
    /// <param name="angryNum">怒气量</param>
    public void SetAddAngryHint(int angryNum)
    {
        HintLabelData mLabelData = new HintLabelData();

        Vector3 playerPos = gameObject.transform.position;

        float heightScale = gameObject.transform.localScale.y;
        playerPos.y += characterController.height * heightScale;
        playerPos.y += _HeightAddValue;
        Vector3 uiPos = panelHintHolder.WorldToUI(playerPos);

        mLabelData.position = (uiPos);
        mLabelData.type = HintLabelData.HintType.AddAngry;
        mLabelData.flyingPos = HintLabelData.FlyingPos.Top;
        mLabelData.contentNum = angryNum;
        mLabelData.targetHeight = characterController.height;

        panelHintHolder.instance.SetHintLabel_Fight(mLabelData);

    }

    /// <summary>
    /// 显示BUFF Hint
    /// </summary>
    /// <param name="info"></param>
    public void ShowBuffHint(Protobuff_asset info)
    {
        HintLabelData mLabelData = new HintLabelData();

        Vector3 playerPos = gameObject.transform.position;

        float heightScale = gameObject.transform.localScale.y;
        playerPos.y += characterController.height * heightScale;
        playerPos.y += _HeightAddValue;
        Vector3 uiPos = panelHintHolder.WorldToUI(playerPos);

        mLabelData.position = (uiPos);
        mLabelData.type = HintLabelData.HintType.Buff;
        // Buff hints fly to the top left and carry the buff asset info instead of a number.
        mLabelData.flyingPos = HintLabelData.FlyingPos.TopLeft;
        mLabelData.targetHeight = characterController.height;

        panelHintHolder.instance.SetHintLabel_Buff(mLabelData, info);
    }

    #region 临时变量

    /// <summary>
    /// 角色播放动作的特效名称
    /// </summary>
    public List<GameObject> mAttackEffectList = new List<GameObject>();

    #endregion

    #region 临时功能函数

    public void cleanAttackEffect()
    {
        // Each live effect is detached before Destroy so it leaves the hierarchy at once, since
        // Destroy completes only at the end of the frame; null entries are skipped.
        foreach (GameObject effect in mAttackEffectList)
        {
            if (effect != null) {
                effect.transform.parent = null;
                Destroy(effect);
            }
        }
    }
    #endregion

    #region 临时变量
    /// <summary>
    /// Rest delay limits in seconds for showPlayerRest, read from proto row 1105 in Start.
    /// </summary>
    private int _MainSceneRestTimeMin;
    private int _MainSceneRestTimeMax;
    #endregion

    #region 临时变量
    public float iceStop = 0.5f;

    #endregion
    #region 临时变量
    public int CurSkillID = 0;
    public int CurSkillActionID = 0;
    #endregion
    public PetController curOwnerPet;
    #region 沙漠
    /// <summary>
    /// Sand-ground speed computed in _initPlayerData.
    /// </summary>
    public float PlayerSandGroundSpeed;
    private bool _bPlayShowAction = false;
    #endregion
    
    #region 临时变量
    /// <summary>
    /// Step-back distance used when entering the catch state.
    /// </summary>
    private const float _CATCH_MOVE_VALUE = 0.4f;
    [HideInInspector]
    public int ChangeToProfessionID = 0;
	#endregion

	#region 受击与死亡
	/// <summary>
	/// Hit reaction 1 to 4 for setHurtState, reset to 0 on idle; _AttackPassivePos is the knockback
	/// distance that Update spreads over the hurt clip.
	/// </summary>
	private int _AtttackTargetActionType = 0;
    private float _AttackPassivePos = 0;
	/// <summary>
	/// In the dead branch, 0 plays death and 1 plays death02.
	/// </summary>
	private int _deadAction = 0; //死亡动作保护

	protected bool _bInvincible=false;
    #endregion

    #region 金币
    /// <summary>
    /// The GoldCheck child's collider, sized by setAttractGoldCoin.
    /// </summary>
    BoxCollider boxColliderGoldCheck = null;
    
    #endregion

    #region ShowPlayer临时变量
    protected int _nShowPlayerType;
    #endregion

    #region
    /// <summary>
    /// Gate checked before any grab in OnControllerColliderHit.
    /// </summary>
    private bool _bOpenCatchFunction = false;
    #endregion
}
#endregion
