/*
 * Drives one arena fighter's AI. Initialize builds a state machine over this fighter, registers
 * its states and creates per-state cooldowns; BeginAI picks the nearest enemy and enters the begin
 * state; Unity's frame callbacks then tick the cooldowns and the machine. Every guarded state
 * switch goes through ChangeState, which refuses while the fighter's state is 22 or while the
 * target state's cooldown has not run out. aiData and selfController must be set before
 * Initialize, because registration reads both.
 */
using UnityEngine;
using System.Collections.Generic;


public class ArenaFightController  : MonoBehaviour{
    public PlayerController selfController;
    public ArenaFightController targetController;
    public GFSM<ArenaFightController> fsm;
    public ArenaFightManager manager;
    public Dictionary<ArenaFightState, ArenaCalculateCD> cd;
    public ProtoArenaAI aiData;
    public bool pause = false;
    public PanelBillboard billBoard;
    public bool openAutoSkill = false;
    public bool canReleaseSkill;
    public bool canReleasePetSkill;
    public bool releasePetSkill = true; 
    /// <summary>
    /// Joins the profession text and the camp ID with no separator.
    /// </summary>
    public string ID
    {
        get { return selfController.Profession.ToString() + selfController.campID.ToString(); }
    }
    
    public void Initialize(ArenaFightManager manager)
    {
        this.manager = manager;
        fsm = new GFSM<ArenaFightController>(this);
        cd = new Dictionary<ArenaFightState, ArenaCalculateCD>();
        RigisterState();
        canReleaseSkill = false;
    }

    public void BeginAI()
    {
        targetController = manager.GetNearEnemy(this);
        fsm.ChangeState((int)ArenaFightState.ArenaBegine);
    }

    #region 状态机接口方法
    public void RigisterState()
    {
        fsm.RegisterState((int)ArenaFightState.ArenaBegine, new AreanBeginState());
        fsm.RegisterState((int)ArenaFightState.ArenaMove, new ArenaMoveState());
        fsm.RegisterState((int)ArenaFightState.ArenaAttackState, new ArenaAttackState());
        fsm.RegisterState((int)ArenaFightState.ArenaCheckEnemy, new ArenaCheckEnemyState());
        fsm.RegisterState((int)ArenaFightState.ArenaDie, new ArenaDieState());
        fsm.RegisterState((int)ArenaFightState.ArenaCheckTargetDie, new ArenaCheckTargetDie());
        fsm.RegisterState((int)ArenaFightState.ArenaSkill, new ArenaSkill());
        fsm.RegisterState((int)ArenaFightState.ArenaGameOver, new ArenaGameOver());
        fsm.RegisterState((int)ArenaFightState.ArenaPetSkill, new ArenaPetSkill());
        // Attack and skill cooldowns both draw from aiData.attackCD, with element 0 passed as
        // maxCd and element 1 as minCd. Only the skill cooldown is reset here, so attack starts at
        // 0 and can be used at once, while the skill first waits a random time.
        cd.Add(ArenaFightState.ArenaAttackState, new ArenaCalculateCD(ArenaFightState.ArenaAttackState, aiData.attackCD[0], aiData.attackCD[1]));     
        cd.Add(ArenaFightState.ArenaSkill, new ArenaCalculateCD(ArenaFightState.ArenaSkill, aiData.attackCD[0], aiData.attackCD[1]));   
        cd[ArenaFightState.ArenaSkill].Reset();
        // The pet-skill cooldown exists only when a pet is present. Its min and max are the same
        // product, so Reset always gives it; for example, skillCD 10 and petAttackRate 0.5 give 5
        // seconds.
        if (selfController.curOwnerPet != null)
        {
            cd.Add(ArenaFightState.ArenaPetSkill, new ArenaCalculateCD(ArenaFightState.ArenaCheckTargetDie, selfController.curOwnerPet.fighter.SkillInfo.skillCD * aiData.petAttackRate, selfController.curOwnerPet.fighter.SkillInfo.skillCD * aiData.petAttackRate));
            cd[ArenaFightState.ArenaPetSkill].Reset();
        } 
    }
    

    /// <summary>
    /// Returns false and leaves the state unchanged when there is no machine, when the fighter's
    /// state is 22, or when the target state's cooldown is still running.
    /// </summary>
    public bool ChangeState(ArenaFightState state)
    {
        if (fsm != null)
        {
            if (selfController.state == 22)
            {
                return false;
            }
            if (cd.ContainsKey(state))
            {
                // CeilToInt treats any positive remainder as not ready, so 0.01 rounds to 1 and is
                // refused. Only values of 0 or less pass, and passing restarts that cooldown
                // before the state is entered.
                if (Mathf.CeilToInt(cd[state].CurrentCD) == 0)
                {
                    cd[state].Reset();
                }
                else return false;
            }
            
            fsm.ChangeState((int)state);
            return true;
        }
        return false;
    }
    

   
    protected void Update()
    {
        if (fsm != null && !pause)
        {
            // Cooldowns run only while a target exists; without one they stay frozen, but the
            // machine still updates.
            if (targetController)
            {
                foreach (KeyValuePair<ArenaFightState, ArenaCalculateCD> kp in cd)
                {
                    kp.Value.CalculateCD(Time.deltaTime);
                }
            }
            fsm.UpdateState();
            
        }
	}

	protected void LateUpdate()
	{
		if (fsm != null && !pause) { fsm.FixedUpdateState(); }
	}

	protected void FixedUpdate ()
	{
		if (fsm != null){
		fsm.LateUpdateState();
	}
	}

    /// <summary>
    /// Applies the animation state only when not paused, when a target exists, and when neither
    /// this fighter nor the target is in state 22.
    /// </summary>
    public bool ChangePlayerAnima(int state)
    {
        if (pause)
            return false;
        if ( targetController == null ||( targetController != null && targetController.selfController.state == 22 || selfController.state == 22) )
        {
            return false;
        }
        selfController._setState(state);
        return true;
    }

    public void ReleaseSkill()
    {
        ChangeState(ArenaFightState.ArenaSkill);
    }
    /// <summary>
    /// Only sets the flag; it neither checks nor resets the pet-skill cooldown.
    /// </summary>
    public void ReleasePetSkill()
    {
        releasePetSkill = true;
    }
    #endregion
}
