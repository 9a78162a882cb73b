/*
 * Drives the player's combat behaviour through a GFSM state machine keyed by PlayerFightState
 * values. Initialize creates the machine, subscribes seven named events on the EventSystemManager,
 * and registers the state objects and their entry conditions. OnDestroy removes the same seven
 * handlers. Every transition requested from here, whether it comes from an event, from damage or
 * from the Alpha0 key, goes through ChangeState, which refuses when there is no main player or
 * when the target state's cooldown is still running. The state objects read the shared fields
 * selfController, beatBack and beatBackNpc and call back into ChangeState themselves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = System.Random;

public class PlayerAiController : MonoBehaviour
{
    public Player selfController;
    /// <summary>
    /// Created in Initialize. HurtPlayer, ChangeState, OnAttackBack and the Unity update callbacks
    /// test it for null, so they do nothing before Initialize runs.
    /// </summary>
    public GFSM<PlayerAiController> fsm;
    /// <summary>
    /// Per-state cooldowns that ChangeState consults and Update advances. Initialize leaves the
    /// table empty, so a state is only gated once an entry is added for it.
    /// </summary>
    public Dictionary<PlayerFightState, CalculateCD> cd;
    /// <summary>
    /// Only HurtPlayer reads this flag; while it is false, damage is ignored entirely.
    /// </summary>
    public bool isActive;

    /// <summary>
    /// Set by the OnCheckBeatBack event and cleared by OnCheckOverBeatBack or by the BeatBack
    /// state's Enter. The Attack condition and the Attack state read it to decide whether to
    /// counter.
    /// </summary>
    public bool beatBack;
    /// <summary>
    /// Taken from the fourth event argument. The Attack state checks it for null before choosing
    /// BeatBack, while the BeatBack state uses it directly.
    /// </summary>
    public NpcFsmController beatBackNpc;
    private float timer;

    private void Start()
    {
        // Initialises itself with the Player component on the same GameObject.
        Initialize(gameObject.GetComponent<Player>());
    }

    /// <summary>
    /// Order matters here. The machine and the cooldown table must exist before RigisterState fills
    /// the machine. Each subscribed handler can call ChangeState as soon as it is registered.
    /// </summary>
    public void Initialize(Player selfController)
    {
        this.selfController = selfController;
        fsm = new GFSM<PlayerAiController>(this);
        cd = new Dictionary<PlayerFightState, CalculateCD>();
        isActive = true;
        beatBack = false;
        Singleton<EventSystemManager>.instance.RegesterEvent("OnMonsterPounce", OnMonsterPounce);
        Singleton<EventSystemManager>.instance.RegesterEvent("OnCheckBeatBack", OnCheckBeatBack);
        Singleton<EventSystemManager>.instance.RegesterEvent("OnCheckOverBeatBack", OnCheckOverBeatBack);
        Singleton<EventSystemManager>.instance.RegesterEvent("OnForward", OnForward);
        Singleton<EventSystemManager>.instance.RegesterEvent("OnBack", OnBack);
        Singleton<EventSystemManager>.instance.RegesterEvent("OnPlayPounceAttackAnimation", OnPlayPounceAttackAnimation);
        Singleton<EventSystemManager>.instance.RegesterEvent("OnUseCountConsume", OnUseCountConsume);

        RigisterState();
    }

    /// <summary>
    /// Unsubscribes exactly the seven handlers that Initialize added, so the singleton stops
    /// calling into a destroyed component.
    /// </summary>
    private void OnDestroy()
    {
        Singleton<EventSystemManager>.instance.RemoveEvent("OnMonsterPounce", OnMonsterPounce);
        Singleton<EventSystemManager>.instance.RemoveEvent("OnCheckBeatBack", OnCheckBeatBack);
        Singleton<EventSystemManager>.instance.RemoveEvent("OnCheckOverBeatBack", OnCheckOverBeatBack);
        Singleton<EventSystemManager>.instance.RemoveEvent("OnForward", OnForward);
        Singleton<EventSystemManager>.instance.RemoveEvent("OnBack", OnBack);
        Singleton<EventSystemManager>.instance.RemoveEvent("OnPlayPounceAttackAnimation", OnPlayPounceAttackAnimation);
        Singleton<EventSystemManager>.instance.RemoveEvent("OnUseCountConsume", OnUseCountConsume);
    }

    /// <summary>
    /// A negative useCount skips everything. Otherwise, for any weapon whose id is not 3000,
    /// useCount and additionUseCount both at or below zero removes the equipment and raises
    /// OnFlick. For example, useCount 0 and additionUseCount 0 raise OnFlick, while useCount -1
    /// does nothing. The weapon sent with OnFlick is selfController's current one, not the one in
    /// the event's PlayerData.
    /// </summary>
    private void OnUseCountConsume(object[] args)
    {
        var playerData = Util.GetArgs<PlayerData>(args, 0);
        if (playerData.useCount < 0)
        {
            return;
        }
        if (playerData.CurrentWeapon.id != 3000 && playerData.useCount <= 0 && playerData.additionUseCount <= 0)
        {
            PlayerAnimController.instance.DeletEquip();
            Singleton<EventSystemManager>.instance.ExcuteEvent("OnFlick", selfController.SelfData.CurrentWeapon);
        }
    }

    /// <summary>
    /// These four handlers map events straight onto states, so each request can still be refused by
    /// ChangeState's checks.
    /// </summary>
    private void OnPlayPounceAttackAnimation(object[] args)
    {
        ChangeState(PlayerFightState.PlayerFightState_pounceHurt);
    }

    private void OnBack(object[] args)
    {
        ChangeState(PlayerFightState.PlayerFightState_Back);
    }

    private void OnForward(object[] args)
    {
        ChangeState(PlayerFightState.PlayerFightState_Forward);
    }
    private void OnMonsterPounce(object[] args)
    {
        ChangeState(PlayerFightState.PlayerFightState_Pounce, args);
    }
    /// <summary>
    /// The damage entry point. It ignores hits while inactive, before Initialize, or once the
    /// machine is in Die. A lethal hit is one where hurtValue is at or above currentHp (for example
    /// 30 against 30 HP). It sets HP to 0, plays the death animation with deathType and enters Die.
    /// A smaller hit leaves HP untouched here and passes a LostHpInfo, carrying the value and
    /// hurtType, to the Hurt state change.
    /// </summary>
    public void HurtPlayer(int hurtValue, string effect, string bindPoint, float hurtType, float deathType, params object[] args)
    {
        if (fsm == null || !isActive)
        {
            return;
        }

        if (fsm.CurrentState == (int)PlayerFightState.PlayerFightState_Die)
        {
            return;
        }

        if (hurtValue >= selfController.SelfData.currentHp)
        {
            selfController.SelfData.currentHp = 0;
            selfController.PlayAnimationByFloat("death_type", deathType);
            selfController.PlayAnimationByTrigger("death", true);
            ChangeState(PlayerFightState.PlayerFightState_Die);
            // A non-zero Vector3 as the first extra argument sets isSituReborn and situPositiotn
            // from it. Null args or Vector3.zero set isSituReborn to false.
            if (args != null && Util.GetArgs<Vector3>(args, 0) != Vector3.zero)
            {
                Singleton<SceneManager>.instance.isSituReborn = true;
                Singleton<SceneManager>.instance.situPositiotn = Util.GetArgs<Vector3>(args, 0);
            }
            else
            {
                Singleton<SceneManager>.instance.isSituReborn = false;
            }
        }
        else
        {
            var lostHpInfo = new LostHpInfo();
            lostHpInfo.lostHpValue = hurtValue;
            lostHpInfo.hurtType = hurtType;
            lostHpInfo.setForward = false;
            ChangeState(PlayerFightState.PlayerFightState_Hurt, lostHpInfo);
        }
    }
    /// <summary>
    /// Registers 21 state objects under their enum values and adds entry conditions for nine of
    /// them; Back and Forward share the Dodge condition class. It dereferences fsm, so it must run
    /// after Initialize creates the machine.
    /// </summary>
    public void RigisterState()
    {
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_Move, new PlayerFightState_Move());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_Idle, new PlayerFightState_Idle());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_Attack, new PlayerFightState_Attack());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_Hurt, new PlayerFightState_Hurt());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_Die, new PlayerFightState_Die());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_Born, new PlayerFightState_Born());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_Weak, new PlayerFightState_Weak());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_Flick, new PlayerFightState_Flick());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_PickPhone, new PlayerFightState_PickPhone());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_PickPhoneOver, new PlayerFightState_PickPhoneOver());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_UseMedicine, new PlayerFightState_UseMedicine());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_Pounce, new PlayerFightState_Pounce());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_Crouch, new PlayerFightState_Crouch());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_Crazy, new PlayerFightState_Crazy());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_Collcet, new PlayerFightState_Collcet());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_BeatBack, new PlayerFightState_BeatBack());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_Back, new PlayerFightState_Back());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_Forward, new PlayerFightState_Forward());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_lay, new PlayerFightState_lay());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_pounceHurt, new PlayerFightState_pounceHurt());
        fsm.RegisterState((int)PlayerFightState.PlayerFightState_BedLay, new PlayerFightState_BedLay());
        fsm.AddCondition((int)PlayerFightState.PlayerFightState_Attack, new PlayerFightCondition_Attack());
        fsm.AddCondition((int)PlayerFightState.PlayerFightState_Move, new PlayerFightCondition_Move());
        fsm.AddCondition((int)PlayerFightState.PlayerFightState_Hurt, new PlayerFightCondition_Hurt());
        fsm.AddCondition((int)PlayerFightState.PlayerFightState_PickPhone, new PlayerFightCondition_PickPhone());
        fsm.AddCondition((int)PlayerFightState.PlayerFightState_Crouch, new PlayerFightCondition_Crouch());
        fsm.AddCondition((int)PlayerFightState.PlayerFightState_Pounce, new PlayerFightCondition_Pounce());
        fsm.AddCondition((int)PlayerFightState.PlayerFightState_UseMedicine, new PlayerFightCondition_UseMedicine());
        fsm.AddCondition((int)PlayerFightState.PlayerFightState_Back, new PlayerFightCondition_Dodge());
        fsm.AddCondition((int)PlayerFightState.PlayerFightState_Forward, new PlayerFightCondition_Dodge());
    }

    /// <summary>
    /// Returns to Idle only when the machine is currently in Attack; any other state is left as it
    /// is.
    /// </summary>
    public void OnAttackBack(int index)
    {
        if (fsm != null && fsm.CurrentState == (int)PlayerFightState.PlayerFightState_Attack)
        {
            ChangeState(PlayerFightState.PlayerFightState_Idle);
        }
    }

    public void ChangeStateToPickPhone()
    {
        ChangeState(PlayerFightState.PlayerFightState_PickPhone);
    }

    public void ChangeStateToPickPhoneOver()
    {
        ChangeState(PlayerFightState.PlayerFightState_PickPhoneOver);
    }

    /// <summary>
    /// Expects at least four arguments. args[3] is cast with as, so a value of another type leaves
    /// beatBackNpc null while beatBack still becomes true.
    /// </summary>
    public void OnCheckBeatBack(object[] args)
    {
        beatBackNpc = args[3] as NpcFsmController;
        beatBack = true;
    }

    public void OnCheckOverBeatBack(object[] args)
    {
        beatBack = false;
    }

    /// <summary>
    /// The single gate for all transitions. It fails when the UnitManager's _mainPlayer tests false
    /// or when there is no machine. If the target state has a cooldown entry, the remaining time is
    /// rounded up: 0.2 becomes 1 and blocks, while 0 passes and restarts the cooldown with Reset
    /// before the switch. The result of fsm.ChangeState is not consulted, so true only means the
    /// request reached the machine.
    /// </summary>
    public bool ChangeState(PlayerFightState state, params object[] args)
    {
        if (!Singleton<UnitManager>.instance._mainPlayer)
        {
            return false;
        }
        if (fsm != null)
        {
            if (cd.ContainsKey(state))
            {
                if (Mathf.CeilToInt(cd[state].CurrentCD) != 0)
                {
                    return false;
                }
                cd[state].Reset();
            }
            fsm.ChangeState((int)state, args);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Advances every cooldown by Time.deltaTime, then runs the current state's update. Pressing
    /// the 0 key requests Attack.
    /// </summary>
    private void Update()
    {

        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            ChangeState(PlayerFightState.PlayerFightState_Attack);

        }

        if (!gameObject)
        {
            return;
        }
        if (fsm != null)
        {
            foreach (var cdValue in cd)
            {
                cdValue.Value.BeginCalculateCD(Time.deltaTime);
            }
            fsm.UpdateState();

        }
    }

    private void LateUpdate()
    {
        if (!gameObject)
        {
            return;
        }
        if (fsm != null)
        {
            fsm.FixedUpdateState();
        }
    }

    private void FixedUpdate()
    {
        if (!gameObject)
        {
            return;
        }
        if (fsm != null)
        {
            fsm.LateUpdateState();


        }
    }
}
