/*
 * Implements a monster's combat behaviour as a set of states that a generic state machine runs on
 * an NpcFsmController, each state handling its own Enter, Update and Exit. Idle draws a random AI
 * choice from the monster's list and then, by horizontal distance, facing and the attack cooldown,
 * hands off to Move, the chosen attack, Pounce or Roar. Pounce runs a timed QTE. Success leads to
 * PounceBreak; failure or timeout leads to PounceAttack, which deals damage and then also moves to
 * PounceBreak, and PounceBreak returns to Idle once an idle animation plays. Die and trap remove
 * the monster and handle drops, experience and the loot prompt, and CalculateCD holds the
 * per-state cooldowns the states read and reset.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 死亡
/// </summary>
public class NpcFightState_Die : IGFSMState<NpcFsmController>
{
    /// <summary>
    /// Remembers whether the player stood inside the corpse trigger on an earlier frame, so leaving
    /// it hides the loot button and clears monstorID only once.
    /// </summary>
    bool isEnter = false;
    Coroutine showEffect;
    /// <summary>
    /// While this is positive and die_type is 1, Update leaves Time.timeScale alone. Enter
    /// overwrites the initial 2 with beatbackDieTimeScale for monsters that drop items.
    /// </summary>
    float timer3 = 2;
    public void Enter(NpcFsmController entity, params object[] args)
    {
        // Idle.Update sets this flag to true every frame the monster is engaged, so death clears
        // it here.
        Singleton<panelFight>.instance.playerIsEnterRange = false;
        PlayerAiController pc = Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>();
        // If the player is caught in a pounce when this monster dies, fire the break event so the
        // player is released.
        if (pc.fsm.CurrentState == (int)PlayerFightState.PlayerFightState_Pounce)
        {
            Singleton<EventSystemManager>.instance.ExcuteEvent("OnMonsterPounceBreak", true, false);
        }

        entity.selfController.ClearAttack();
        entity.selfController.PlayAnimationByBool("death", true);
        Singleton<UnitManager>.instance.RemoveNpc(entity.selfController.protoID);
        // The Weak switch and combo reset only happen while the player is still alive and
        // mid-attack.
        if (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp > 0)
        {
            PlayerAiController pca=Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>();
            if(pca.fsm.CurrentState==(int)PlayerFightState.PlayerFightState_Attack)
            {
                Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>().ChangeState(PlayerFightState.PlayerFightState_Weak);
            Singleton<UnitManager>.instance._mainPlayer.SelfData.comboCount = 0;                
            }

        }

        // haveAddExp is keyed by protoID, so experience for this monster is granted once even if
        // Enter runs again.
        if (!PlayerAnimController.instance.haveAddExp.Contains(entity.selfController.protoID))
        {
            PlayerAnimController.instance.haveAddExp.Add(entity.selfController.protoID);
            Singleton<panelFight>.instance.SetExpSlider(entity.selfController.protoID, 2);
        }

        // An is_drop value above zero selects the full drop path (audio, drops, beatback effect);
        // otherwise DieMonstorNoDropItem handles the death.
        if (entity.selfController.SelfData.selfData.is_drop > 0)
        {
            entity.selfController.PlayAudio(entity.selfController.SelfData.selfData.dieAudio, true);
            entity.selfController.StopAudio();
            Protoinstance_level pil = Singleton<ProtoManager>.instance.Protoinstance_levelMgrTable.get(Singleton<SceneManager>.instance.currentSceneId);
            // Levels of type 1 use the first-drop tables; every other level type uses the regular
            // drop tables.
            if (pil.type == 1)
            {
                entity.selfController.RandomDropItem(entity.selfController.SelfData.selfData.dropItems_first, entity.selfController.SelfData.selfData.dropItemsType_first);
            }
            else
            {
                entity.selfController.RandomDropItem(entity.selfController.SelfData.selfData.dropItems, entity.selfController.SelfData.selfData.dropItemsType);
            }
            // die_type 1 marks a beatback kill, which also plays the beatback death effect.
            if (entity.die_type == 1)
            {
                entity.selfController.PlayEffect(entity.selfController.SelfData.selfData.beatbackDieName.ToArray());
            }
            timer3 = entity.selfController.SelfData.selfData.beatbackDieTimeScale;
        }
        else
        {
            entity.selfController.DieMonstorNoDropItem();
        }

    }
    /// <summary>
    /// Started from Update once the corpse trigger exists. It waits half a second, parents a pooled
    /// effect to the monster at its local origin, stores it in effObj_Die, and records the kill
    /// type as die_type + 1 under the monster's protoID.
    /// </summary>
    System.Collections.IEnumerator ShowEffect(NpcFsmController entity)
    {
        yield return new WaitForSeconds(0.5f);
        GameObject effectObj = Singleton<EffectManager>.instance.GetInstance("Effect_sp_seek");
        effectObj.transform.parent=entity.transform;
        effectObj.transform.localPosition=Vector3.zero;
        effectObj.transform.rotation=Quaternion.identity;
        entity.effObj_Die=effectObj;
        Singleton<panelFight>.instance.GetMonsterKillType.Add(entity.selfController.protoID, entity.die_type + 1);
    }

    public void Exit(NpcFsmController entity, params object[] args)
    {
        // Stops a pending effect coroutine so the effect is not attached after the state is left.
        // It also nulls the handle so a later death can start it again.
        if (showEffect != null)
        {
            entity.StopCoroutine(showEffect);
        }
        showEffect = null;
        entity.selfController.PlayAnimationByBool("death", false);
    }

    public void FixedUpdate(NpcFsmController entity, params object[] args)
    {
        
    }

    public void LateUpdate(NpcFsmController entity, params object[] args)
    {

    }

    public void Remove(NpcFsmController entity, params object[] args)
    {

    }

    public void Update(NpcFsmController entity, params object[] args)
    {
    

        // When the beatback condition does not hold, the time scale is written on every frame: 0
        // while PanelStoryKB is open, 1 otherwise.
        if (timer3 > 0 && entity.die_type == 1)
        {
            
        }
        else
        {
            if (Singleton<UIManager>.instance.getUIPanelState("PanelStoryKB"))
            {
                Time.timeScale = 0;
            }
            else
            {
                Time.timeScale = 1;
            }
        }


        // Turns off the character controller and body collider so the corpse no longer blocks
        // movement or takes hits. The enabled checks make this a one-time write.
        if (entity.selfController && entity.selfController.GetChara && entity.selfController.GetChara.enabled)
        {
            entity.selfController.GetChara.enabled = false;
        }
        if (entity.selfController && entity.selfController.GetCollider && entity.selfController.GetCollider.enabled)
        {
            entity.selfController.GetCollider.enabled = false;
        }       

        // The loot interaction below exists only for monsters that drop items.
        if (entity.selfController.SelfData.selfData.is_drop > 0)
        {
            // GetDieCollider is created further down once the death animation is nearly done.
            // Until then this trigger check is skipped.
            if (entity.selfController && entity.selfController.GetDieCollider && entity.selfController.GetDieCollider.enabled)
            {
                if (entity.selfController.EnterDieTrigger())
                {
                    isEnter = true;
                    // Reads the remaining drops for this monster. The loot button shows only if
                    // the bag panel is closed, at least one drop remains, and the button is not
                    // hidden.
                    int dieCount = Singleton<panelFight>.instance.dieMonstorDropItems[entity.selfController.protoID].Count;
                    //拾取界面
                    if (!Singleton<UIManager>.instance.getUIPanelState("panelBagKB") && dieCount > 0 && !Singleton<panelFight>.instance.IsHideDieBtn)
                    {
                        Singleton<panelFight>.instance.SetSurveyBtnPos((int)panelFight.DieBtnType.looting);
                        Singleton<panelFight>.instance.SetDieMonstorInfo(entity.gameObject.transform.position, entity.selfController.protoID);
                    }
                    else
                    {
                        Singleton<panelFight>.instance.dieSurveyBtn.SetActive(false);
                    }
                }
                else
                {
                    // Runs on the first frame after the player leaves the trigger, hiding the
                    // button and zeroing monstorID.
                    if (isEnter)
                    {
                        isEnter = false;

                        Singleton<panelFight>.instance.dieSurveyBtn.SetActive(false);
                        Singleton<panelFight>.instance.monstorID = 0;
                    }
                }
            }
            if (entity.selfController)
            {
                // Once the trigger collider exists, Update stops here, so the collider and effect
                // below are created a single time.
                if (entity.selfController.GetDieCollider && entity.selfController.GetDieCollider.enabled)
                {
                    return;
                }
                // Builds a trigger box around the model once the death animation is playing on
                // layer 0 and its play time reads above 0.9.
                if (entity.selfController.IsPlayAction("death", 0) && entity.selfController.GetCurrActionPlayTime() > 0.9f)
                {
                    entity.selfController.GetDieCollider = entity.selfController.AddBoxColliderAsChildrenBounds(entity.gameObject);
                    entity.selfController.GetDieCollider.isTrigger = true;
                    // The null check keeps the effect coroutine from being started twice.
                    if (showEffect == null)
                    {
                        showEffect = entity.StartCoroutine(ShowEffect(entity));
                    }
                }
            }

        }
    }
}

/// <summary>
/// 受击
/// </summary>
public class NpcFightState_Hurt : IGFSMState<NpcFsmController>
{
    LostHpInfo lostHpInfo;
    Coroutine checkIdle;
    Animator ani;        
    public void Enter(NpcFsmController entity, params object[] args)
    {
        // Reads the damage info from argument 0, applies it, and returns straight to Idle, so Hurt
        // lasts for a single Enter. Idle.Update then sends the monster to Die if its HP reached
        // zero.
        lostHpInfo = GFSM<NpcFsmController>.GetArgs<LostHpInfo>(args, 0);
        entity.selfController.LostHp(lostHpInfo);
        entity.ChangeState((int)NpcFightState.NpcFightState_Idle);     
    }
    /// <summary>
    /// After half a second it polls every frame until the idle or zombie_walk animation plays on
    /// layer 0, then switches to Idle and clears its handle.
    /// </summary>
    System.Collections.IEnumerator CheckIdle(NpcFsmController entity)
    {
        yield return new WaitForSeconds(0.5f);
        while (true)
        {
            if (entity.selfController.IsPlayAction("idle", 0)|| entity.selfController.IsPlayAction("zombie_walk", 0))
            {
                entity.ChangeState((int)NpcFightState.NpcFightState_Idle);
                break;
            }
            yield return 0;
        }
        checkIdle = null;
    }
    public void Exit(NpcFsmController entity, params object[] args)
    {
    }

    public void FixedUpdate(NpcFsmController entity, params object[] args)
    {
        
    }

    public void LateUpdate(NpcFsmController entity, params object[] args)
    {
        
    }

    public void Remove(NpcFsmController entity, params object[] args)
    {
        
    }

    public void Update(NpcFsmController entity, params object[] args)
    {
    }
}
public class NpcFightState_Idle : IGFSMState<NpcFsmController>
{
    /// <summary>
    /// A pool of AI choices that is refilled from entity.aiInfo when empty. Each pick is removed,
    /// so later picks draw from the remaining entries until the pool runs out and is refilled.
    /// </summary>
    List<AiProbabilityInfo> aiTmpGroup = new List<AiProbabilityInfo>();     //可选的AI组
    /// <summary>
    /// The same draw-and-remove pool, for attack groups taken from entity.attackGroup.
    /// </summary>
    List<AttackGroupInfo> attackGroup=new List<AttackGroupInfo>();      //可攻击的类型
    /// <summary>
    /// Added to distanceValue to form the engage range, and passed to Move as its stopping
    /// distance.
    /// </summary>
    float moveLength = 0;
    /// <summary>
    /// Persists across Enter calls and is cleared only after the attack branch in Update fires.
    /// Re-entering Idle after a chase therefore keeps the same plan.
    /// </summary>
    AiProbabilityInfo attackState = null;//选择的攻击类型
    AttackGroupInfo currentGroup = null;
    public void Enter(NpcFsmController entity, params object[] args)
    {
        // Base approach distance is 0 for isCanRegular == 1 and 1 otherwise. SelectAttack may then
        // override it.
        if (entity.selfController.SelfData.selfData.isCanRegular == 1)
        {
            moveLength = 0;
        }
        else
        {
            moveLength = 1;
        }
        
        if (aiTmpGroup.Count == 0)
        {
            aiTmpGroup.AddRange(entity.aiInfo);
        }

        // A new choice is drawn only when none is pending.
        if (attackState == null)
        {
            attackState = entity.RandomChoose(aiTmpGroup.ToArray());
            aiTmpGroup.Remove(attackState);
            SelectAttack(entity);
        }

    }

    /// <summary>
    /// Sets up the drawn choice. Attack sets a range of 1.3 and draws an attack group. Pounce sets
    /// the range to both radii plus 0.7, e.g. 0.5 + 0.7 + 0.4 = 1.6. Roar sets 1.3 and switches
    /// state immediately. Other choices keep the base range.
    /// </summary>
    void SelectAttack(NpcFsmController entity)
    {
        if (attackState == null)
        {
            return;
        }
        switch (attackState.aiState)
        {
            case NpcFightState.NpcFightState_Born:
                break;
            case NpcFightState.NpcFightState_Idle:
                break;
            case NpcFightState.NpcFightState_Move:
                break;
            case NpcFightState.NpcFightState_Attack:
                moveLength = 1.3f;
                if (attackGroup.Count == 0)
                {
                    attackGroup.AddRange(entity.attackGroup);
                }

                currentGroup = entity.RandomChoose(attackGroup.ToArray());
                
                attackGroup.Remove(currentGroup);
                break;
            case NpcFightState.NpcFightState_Hurt:
                break;
            case NpcFightState.NpcFightState_Die:
                break;
            case NpcFightState.NpcFightState_Pounce:
                PlayerAiController pc = Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>();
                {
                    Player _player = Singleton<UnitManager>.instance._mainPlayer;
                    moveLength = _player.GetChara.radius + 0.7f + entity.selfController.GetChara.radius;
                }
                break;
            case NpcFightState.NpcFightState_PounceAttack:
               
                break;
            case NpcFightState.NpcFightState_PounceBreak:
                break;
            case NpcFightState.NpcFightState_Roar:
                moveLength = 1.3f;
                // attackState is not cleared here, so it remains Roar when Idle is next entered.
                entity.ChangeState((int)NpcFightState.NpcFightState_Roar);
                break;
        }
    }
    public void Exit(NpcFsmController entity, params object[] args)
    {

    }

    public void FixedUpdate(NpcFsmController entity, params object[] args)
    {
        
    }

    public void LateUpdate(NpcFsmController entity, params object[] args)
    {
        
    }

    public void Remove(NpcFsmController entity, params object[] args)
    {
       
    }

    public void Update(NpcFsmController entity, params object[] args)
    {
        // Out of range, the monster heads home; Move ignores the passed 1 and uses its own value
        // of 1 in that case.
        if (!entity.isEnterRange)
        {
            entity.ChangeState((int)NpcFightState.NpcFightState_Move, 1);
            return;
        }
        Singleton<panelFight>.instance.playerIsEnterRange = true;
        // The monster's point is lifted to the player's height, so both distance and dir are
        // measured on the horizontal plane only.
        float distance = Vector3.Distance(new Vector3(entity.transform.position.x, Singleton<UnitManager>.instance._mainPlayer.transform.position.y, entity.transform.position.z), Singleton<UnitManager>.instance._mainPlayer.transform.position);
        Player _player = Singleton<UnitManager>.instance._mainPlayer;
        Vector3 dir = _player.transform.position - new Vector3(entity.transform.position.x, _player.transform.position.y, entity.transform.position.z);

        // A monster with zero or less HP dies before any movement or attack decision is made.
        if (entity.selfController.SelfData.currentHp <= 0)
        {
            entity.selfController.PlayAnimationByFloat("deathType", 0);
            entity.ChangeState((int)NpcFightState.NpcFightState_Die);
            return;
        }
        if (entity.fsm.CurrentState == (int)NpcFightState.NpcFightState_Die)
        {
            return;
        }
        //如果距离超出怪物的最大半径，就回来
        if (distance > (moveLength + entity.selfController.SelfData.selfData.distanceValue) || (Vector3.Dot(dir.normalized, entity.transform.forward) < 0.98f))
        {
            entity.ChangeState((int)NpcFightState.NpcFightState_Move, moveLength);
        }
        //如果进入最小攻击距离范围，并脸朝向玩家并且该攻击CD已经冷却好
        else if (distance <= (moveLength + entity.selfController.SelfData.selfData.distanceValue) && entity.cd[(int)NpcFightState.NpcFightState_Attack].CurrentCD <= 0)
        {
            if (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp <= 0)
            {
                return;
            }
            // Passes currentGroup to the chosen state (it may be null for non-attack choices),
            // then clears the choice so the next Enter draws a new one.
            entity.ChangeState((int)attackState.aiState, currentGroup);
            attackState = null;
        }
        //一直停在戒备状态
        else
        {
            if (!entity.selfController.IsPlayAction("idle", 0))
            {
                entity.selfController.PlayAnimationByTrigger("idle");
            }            
        }
    }
}
public class NpcFightState_Move : IGFSMState<NpcFsmController>
{
    float moveLength;
    public void Enter(NpcFsmController entity, params object[] args)
    {
        // With isCanRegular == 1 the stop distance is 0, so Update returns to Idle on its first
        // frame.
        if (entity.selfController.SelfData.selfData.isCanRegular == 1)
        {
            moveLength = 0;
            entity.selfController.PlayAnimationByBool("walk", true);
        }
        else
        {
            // Returning home stops within 1 unit; chasing uses the stop distance Idle passed as
            // argument 0.
            if (!entity.isEnterRange)
            {
                moveLength = 1;
            }
            else
            {
                moveLength = GFSM<NpcFsmController>.GetArgs<float>(args, 0);
            }
            
            entity.selfController.PlayAnimationByBool("walk", true);
        }
    }
    public void Exit(NpcFsmController entity, params object[] args)
    {
        entity.selfController.PlayAnimationByBool("walk", false);
    }

    public void FixedUpdate(NpcFsmController entity, params object[] args)
    {
       
    }

    public void LateUpdate(NpcFsmController entity, params object[] args)
    {
       
    }

    public void Remove(NpcFsmController entity, params object[] args)
    {
       
    }

    public void Update(NpcFsmController entity, params object[] args)
    {
        Vector3 dir = Vector3.zero;
        // A stop distance of zero or less means there is nothing to approach.
        if (moveLength <= 0)
        {
            entity.ChangeState((int)NpcFightState.NpcFightState_Idle);
            return;
        }
        // The target is the player while engaged, and returnObj otherwise, flattened to the
        // monster's own height.
        if (entity.isEnterRange)
        {
            Player _player = Singleton<UnitManager>.instance._mainPlayer;
            if (_player == null)
            {
                return;
            }
            dir = _player.transform.position - new Vector3(entity.transform.position.x, _player.transform.position.y, entity.transform.position.z);
        }
        else
        {
            dir = new Vector3(entity.returnObj.transform.position.x, entity.transform.position.y, entity.returnObj.transform.position.z) - entity.transform.position;
        }
        

        // Eases the facing toward the target at a rate of five times the frame time, instead of
        // snapping.
        entity.transform.forward = Vector3.Lerp(entity.transform.forward, dir.normalized, Time.deltaTime * 5f);

        // Arrival requires being closer than moveLength and facing within about 8 degrees (dot
        // above 0.99).
        if (dir.magnitude < moveLength && Vector3.Dot(dir.normalized, entity.transform.forward) > 0.99f)
        {
            if (entity.isEnterRange)
            {
                // Zeroing the cooldown lets Idle attack on its very next update.
                entity.cd[(int)NpcFightState.NpcFightState_Attack].CurrentCD = 0;
                entity.ChangeState((int)NpcFightState.NpcFightState_Idle);
            }
            else
            {
                // At home the monster plays idle but stays in Move, so it heads out again if the
                // target moves away.
                entity.selfController.PlayAnimationByTrigger("idle");
            }
        }
        else
        {
            // Moves along the current facing, not along dir, so the path curves while the turn
            // completes.
            entity.selfController.Move(entity.transform.forward * entity.selfController.SelfData.moveSpeed);
        }
    }
}

/// <summary>
/// 怪物跳扑
/// </summary>
public class NpcFightState_Pounce : IGFSMState<NpcFsmController>
{
    /// <summary>
    /// Counts the QTE window down from time to zero.
    /// </summary>
    float timer;
    /// <summary>
    /// Counts up toward qte_delay before the QTE is shown.
    /// </summary>
    float timer_qte_delay;
    /// <summary>
    /// Total QTE duration, used to turn timer into the progress bar's fill fraction.
    /// </summary>
    float time;
    bool isBack = true;
    /// <summary>
    /// Kept so the event callbacks, which get no entity, can change state.
    /// </summary>
    NpcFsmController _entity;
    int qteCount;
    /// <summary>
    /// Makes sure the player is snapped into position only once per pounce.
    /// </summary>
    bool set = false;
    public void Enter(NpcFsmController entity, params object[] args)
    {
        // If the player is already dead, Enter stops before registering events or resetting the
        // timers.
        if (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp <= 0)
        {
            return;
        }
        _entity = entity;
        // Both handlers are removed by name in Exit, so they stay active only while this state
        // runs.
        Singleton<EventSystemManager>.instance.RegesterEvent("OnMonsterPounceQteSuccess", OnMonsterPounceQteSuccess);
        Singleton<EventSystemManager>.instance.RegesterEvent("OnQteFaild", OnQteFaild);        
        
        entity.selfController.stopMove = true;
        // Both branches play pounce_idle. A monster that started in Pounce has startState reset to
        // Idle, so it does not count as a pounce start again.
        if (entity.startState == NpcFightState.NpcFightState_Pounce)
        {
            entity.selfController.PlayAnimationByTrigger("pounce_idle");
            entity.startState = NpcFightState.NpcFightState_Idle;
        }
        else
        {
            entity.selfController.PlayAnimationByTrigger("pounce_idle");
        }
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnMonsterPounce", Singleton<panelFight>.instance.qteCount, isBack, entity.selfController.SelfData.selfData.pounceAni, entity);

        // A value of zero means unset. NZ uses skill value 6 and falls back to 5; other roles use
        // 34 and fall back to 33. If both are zero, the panel keeps its current speed.
        float speed = 0;
        if (Singleton<UnitManager>.instance.roleTypeId == (int)PlayerType.NZ)
        {
            speed = Singleton<DataManager>.instance.GetFloatSkillValue(6);//夜玖击退成功QTE进度条
            speed = speed == 0 ? Singleton<DataManager>.instance.GetFloatSkillValue(5) : speed;//夜玖击退成功QTE进度条
        }
        else
        {
            speed = Singleton<DataManager>.instance.GetFloatSkillValue(34);//洛溪击退成功QTE进度条
            speed = speed == 0 ? Singleton<DataManager>.instance.GetFloatSkillValue(33) : speed;//洛溪击退成功QTE进度条
        }

        Singleton<panelFight>.instance.qte.speed = speed == 0 ? Singleton<panelFight>.instance.qte.speed : speed;

        float qteSpeed = Singleton<panelFight>.instance.qte.speed / 2;

        // Duration is qte_time divided by half the speed. For example, qte_time 3 with speed 4
        // gives 3 / 2 = 1.5 seconds.
        time = entity.selfController.SelfData.selfData.qte_time / qteSpeed;
        UnityEngine.Debug.LogWarning("QTE进度条所用时间-----" + time);
        timer = time;
        timer_qte_delay = 0;
        Singleton<AudioManager>.instance.PlayShort("Audio_Zombie01_zhuaqu");
        set = false;
    }

    void OnQteFaild(params object[] args)
    {
        // A failed QTE makes the monster land its pounce attack.
        _entity.ChangeState((int)NpcFightState.NpcFightState_PounceAttack);
          
    }

    void OnMonsterPounceQteSuccess(params object[] args)
    {
        // Arguments are forwarded to PounceBreak: 0 goes to the break event, isBack is false, and
        // playBreak is true. The break animation therefore plays and CheckIdle starts at once.
        _entity.ChangeState((int)NpcFightState.NpcFightState_PounceBreak, false, false, true);
    }

    public void Exit(NpcFsmController entity, params object[] args)
    {
        // Resets the attack cooldown to a fresh random value and lets the monster move again.
        entity.cd[(int)NpcFightState.NpcFightState_Attack].Reset();
        entity.selfController.stopMove = false;

        Singleton<EventSystemManager>.instance.RemoveEvent("OnMonsterPounceQteSuccess");
        Singleton<EventSystemManager>.instance.RemoveEvent("OnQteFaild");
    }

    public void FixedUpdate(NpcFsmController entity, params object[] args)
    {
        
    }

    public void LateUpdate(NpcFsmController entity, params object[] args)
    {
        
    }

    public void Remove(NpcFsmController entity, params object[] args)
    {
        
    }

    public void Update(NpcFsmController entity, params object[] args)
    {
        Singleton<panelFight>.instance.CloseOtherPanel();
        // One unit vector points from the player toward the monster and the other the reverse.
        // Each has its y set from the current forward, so the turning below stays level.
        Vector3 tmpDir_to_money = Vector3.Normalize(entity.transform.position - Singleton<UnitManager>.instance._mainPlayer.transform.position);
        Vector3 tmpDir_to_npc = Vector3.Normalize(Singleton<UnitManager>.instance._mainPlayer.transform.position - entity.transform.position);
        tmpDir_to_money.y = Singleton<UnitManager>.instance._mainPlayer.transform.forward.y;
        tmpDir_to_npc.y = entity.transform.forward.y;
        // Uses the first pounce attack id; -1 when the list is empty, which skips player
        // repositioning.
        int tmpId = entity.selfController.SelfData.selfData.pounceData.Count > 0? entity.selfController.SelfData.selfData.pounceData[0] : -1;
        if (tmpId >= 0)
        {
            ProtomonstorAttackInfo tmpInfo = Singleton<ProtoManager>.instance.protomonstorAttackInfoMgr.get(tmpId);
            // With a non-zero setPlayerPosition, the player is placed setPlayerPosition.z units
            // from the monster toward the player. For example, z 1.2 puts the player 1.2 units in
            // front of it.
            if (tmpInfo.setPlayerPosition != Vector3.zero && !set)
            {
                Vector3 tmpPosition = entity.transform.position + tmpDir_to_npc * tmpInfo.setPlayerPosition.z;
                Singleton<UnitManager>.instance._mainPlayer.MoveTo(tmpPosition);
                set = true;
            }
        }

        // The player turns toward the monster faster (15) than the monster turns toward the player
        // (8).
        entity.transform.forward = Vector3.Lerp(entity.transform.forward, tmpDir_to_npc, Time.deltaTime * 8);
        Singleton<UnitManager>.instance._mainPlayer.transform.forward = Vector3.Lerp(Singleton<UnitManager>.instance._mainPlayer.transform.forward, tmpDir_to_money, Time.deltaTime * 15);

        // During the delay the QTE is shown on the frame the delay is crossed. The countdown
        // starts on the next frame. With qte_delay at zero or less this block is skipped, and
        // Show_Qte is not called from here.
        if (timer_qte_delay < entity.selfController.SelfData.selfData.qte_delay)
        {
            timer_qte_delay += Time.deltaTime;
            if (timer_qte_delay >= entity.selfController.SelfData.selfData.qte_delay)
            {
                Singleton<panelFight>.instance.Show_Qte(entity);
            }
            return;
        }
        // The fill runs from 1 toward 0. When time runs out, the QTE is stopped and hidden and the
        // monster attacks, as on failure.
        if (timer > 0)
        {
            Singleton<panelFight>.instance.qteTime.fillAmount = timer / time;
            timer-=Time.deltaTime;
        }
        else
        {
            Singleton<panelFight>.instance.qte.StopAllCoroutines();
            Singleton<panelFight>.instance.qte.gameObject.SetActive(false);
            entity.ChangeState((int)NpcFightState.NpcFightState_PounceAttack);  
   
        }
    }
}

/// <summary>
/// 怪物跳扑攻击
/// </summary>
public class NpcFightState_PounceAttack : IGFSMState<NpcFsmController>
{
    NpcFsmController _entity;
    public void Enter(NpcFsmController entity, params object[] args)
    {
        // Plays the attack animation, notifies listeners, and plays the effect of the first pounce
        // attack if one is configured.
        entity.selfController.PlayAnimationByTrigger("pounce_attack");
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnPlayPounceAttackAnimation");
        var pounceData = entity.selfController.SelfData.selfData.pounceData;
        if (pounceData.Count > 0)
        {
            ProtomonstorAttackInfo tmpAttackInfo = Singleton<ProtoManager>.instance.protomonstorAttackInfoMgr.get(pounceData[0]);
            entity.selfController.PlayEffect(tmpAttackInfo.attackEffect.ToArray());            
        }
        _entity = entity;
    }
    public void Exit(NpcFsmController entity, params object[] args)
    {
        entity.cd[(int)NpcFightState.NpcFightState_Attack].Reset();
    }

    public void FixedUpdate(NpcFsmController entity, params object[] args)
    {
        
    }

    public void LateUpdate(NpcFsmController entity, params object[] args)
    {
        
    }

    public void Remove(NpcFsmController entity, params object[] args)
    {
        
    }

    public void Update(NpcFsmController entity, params object[] args)
    {
        Singleton<panelFight>.instance.CloseOtherPanel();
        _entity = entity;    
        // Calls Attack every frame with the pounce data and both callbacks. OnAttack delivers the
        // hit, and OnAttackOver moves to PounceBreak.
        entity.selfController.Attack(entity.selfController.SelfData.selfData.pounceData,"pounce_attack",true,OnAttack,OnAttackOver);                     
    }

    void OnAttackOver()
    {
        // The break event gets true, isBack is true so CheckIdle waits for OnBeatBackFaild, and no
        // break animation is triggered.
        _entity.ChangeState((int)NpcFightState.NpcFightState_PounceBreak, true, false, false);
    }

    void OnAttack(ProtomonstorAttackInfo obj)
    {
        // Packages the attack's damage, effects, hurt audio and death animation into LostHpInfo
        // for the player side. If that kills the player, the monster goes back to Idle.
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnMonsterPounceAttack", new LostHpInfo() { lostHpValue = obj.hurt_value, attackTarget = _entity.selfController, hurtEffect = obj.playerHurtEffect.ToArray(), hurtAudio = GetHurtAudio(obj), die_type = obj.targetDieAni });
        if (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp <= 0)
        {
            _entity.ChangeState((int)NpcFightState.NpcFightState_Idle);
        }
    }

    /// <summary>
    /// NZ gets the single male hurt audio id. WN gets a random entry from the female list, whose
    /// integer Range upper bound is exclusive, so the list must be non-empty. Any other role gets
    /// 0.
    /// </summary>
    int GetHurtAudio(ProtomonstorAttackInfo obj)
    {
        if (Singleton<UnitManager>.instance.roleTypeId == (int)PlayerType.NZ)
        {
            return obj.targetMHurtAudio;
        }
        else if (Singleton<UnitManager>.instance.roleTypeId == (int)PlayerType.WN)
        {
            int tmpIndex = UnityEngine.Random.Range(0, obj.targetWHurtAudio.Count);
            return obj.targetWHurtAudio[tmpIndex];
        }

        return 0;
    }
}


/// <summary>
/// 怪物跳扑
/// </summary>
public class NpcFightState_PounceBreak : IGFSMState<NpcFsmController>
{
    Coroutine checkIdle;
    bool isBack;
    NpcFsmController _entity;
    public void Enter(NpcFsmController entity, params object[] args)
    {
        _entity = entity;

        // Argument 0 is forwarded to the break event, argument 1 decides whether to wait for a
        // beat-back result, and argument 2 decides whether to play the break animation.
        isBack = GFSM<NpcFsmController>.GetArgs<bool>(args, 1);
        bool playBreak = GFSM<NpcFsmController>.GetArgs<bool>(args, 2);
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnMonsterPounceBreak", GFSM<NpcFsmController>.GetArgs<bool>(args, 0), isBack, entity);

        if (playBreak)
        {
            entity.selfController.PlayAnimationByTrigger("pounce_break");
        }
        Singleton<AudioManager>.instance.PlayShort("Audio_A01_zhengtuo");
        // Without beat-back, the return-to-idle watcher starts now, replacing any running one.
        // With beat-back, it starts only when OnBeatBackFaild fires.
        if (!isBack)
        {
            if (checkIdle != null)
            {
                entity.StopCoroutine(checkIdle);
            }

            checkIdle = entity.StartCoroutine(CheckIdle(entity));
        }
        else
        {
            Singleton<EventSystemManager>.instance.RegesterEvent("OnBeatBackFaild", OnBeatBackFaild);
        }

    }

    void OnBeatBackFaild(params object[] args)
    {
        if (checkIdle != null)
        {
            _entity.StopCoroutine(checkIdle);
        }

        checkIdle = _entity.StartCoroutine(CheckIdle(_entity));
    }

    /// <summary>
    /// First waits up to about half a second for pounce_break to start playing, so an idle pose
    /// from before the break does not end the state early. Then it polls each frame for idle or
    /// zombie_walk and returns to Idle.
    /// </summary>
    System.Collections.IEnumerator CheckIdle(NpcFsmController entity)
    {
        float timer = 0;
        while (!entity.selfController.IsPlayAction("pounce_break",0) && timer <= 0.5f)
        {
            timer+= Time.deltaTime;
            yield return 0;
        }

        while (true)
        {
            if (entity.selfController.IsPlayAction("idle", 0) || entity.selfController.IsPlayAction("zombie_walk", 0))
            {
                entity.ChangeState((int)NpcFightState.NpcFightState_Idle);
                break;
            }
            yield return 0;
        }
        checkIdle = null;
    }
    public void Exit(NpcFsmController entity, params object[] args)
    {
        // Stops the watcher, resets the attack cooldown, and unregisters the beat-back handler so
        // a later break does not inherit it.
        if (checkIdle != null)
        {
            entity.StopCoroutine(checkIdle);
        }
        checkIdle = null;
        entity.cd[(int)NpcFightState.NpcFightState_Attack].Reset();

        Singleton<EventSystemManager>.instance.RemoveEvent("OnBeatBackFaild", OnBeatBackFaild);
    }
    
    public void FixedUpdate(NpcFsmController entity, params object[] args)
    {
        
    }

    public void LateUpdate(NpcFsmController entity, params object[] args)
    {
        
    }

    public void Remove(NpcFsmController entity, params object[] args)
    {
        
    }

    public void Update(NpcFsmController entity, params object[] args)
    {       
     
    }
}

/// <summary>
/// 怪物嚎叫召唤
/// </summary>
public class NpcFightState_Roar : IGFSMState<NpcFsmController>
{
    public void Enter(NpcFsmController entity, params object[] args)
    {
        entity.selfController.PlayAnimationByBool("walk", true);
        // The integer overload returns 0, 1 or 2, so the roar lasts up to two seconds. A value of
        // 0 returns to Idle on the first update.
        timer = UnityEngine.Random.Range(0,3);
    }
    public void Exit(NpcFsmController entity, params object[] args)
    {
        entity.selfController.PlayAnimationByBool("walk", false);
    }

    public void FixedUpdate(NpcFsmController entity, params object[] args)
    {

    }

    public void LateUpdate(NpcFsmController entity, params object[] args)
    {

    }

    public void Remove(NpcFsmController entity, params object[] args)
    {

    }
    float timer;
    public void Update(NpcFsmController entity, params object[] args)
    {
        Vector3 dir = Vector3.zero;
        if (entity.isEnterRange)
        {
            Player _player = Singleton<UnitManager>.instance._mainPlayer;
            if (_player == null)
            {
                return;
            }
            // Targets the player while engaged and returnObj otherwise, as Move does.
            dir = _player.transform.position - new Vector3(entity.transform.position.x, _player.transform.position.y, entity.transform.position.z);
        }
        else
        {
            dir = new Vector3(entity.returnObj.transform.position.x, entity.transform.position.y, entity.returnObj.transform.position.z) - entity.transform.position;
        }


        entity.transform.forward = Vector3.Lerp(entity.transform.forward, dir.normalized, Time.deltaTime * 5f);
        // Walks along its facing at a fixed 1.5 speed factor instead of the monster's moveSpeed.
        entity.selfController.Move(entity.transform.forward * 1.5f);
        if (timer <= 0)
        {
            entity.ChangeState((int)NpcFightState.NpcFightState_Idle);
        }
        else
        {
            timer -= Time.deltaTime;
        }
    }
}/// <summary>
/// 被陷阱杀死
/// </summary>
public class NpcFightState_trap : IGFSMState<NpcFsmController>
{

    public void Enter(NpcFsmController entity, params object[] args)
    {
        PlayerAiController pc = Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>();
        if (pc.fsm.CurrentState == (int)PlayerFightState.PlayerFightState_Pounce)
        {
            // Releases a pounced player with three event arguments, while Die sends two.
            Singleton<EventSystemManager>.instance.ExcuteEvent("OnMonsterPounceBreak", true, false, false);
        }

        entity.selfController.ClearAttack();
        Singleton<UnitManager>.instance.RemoveNpc(entity.selfController.protoID);
        // The combo is reset regardless of the player's state, unlike Die, which resets it only
        // during an attack.
        Singleton<UnitManager>.instance._mainPlayer.SelfData.comboCount = 0;


        // Argument 0 selects the death animation blend before the death trigger fires. This path
        // does no drops, experience or loot prompt.
        float die_type = Util.GetArgs<float>(args, 0);
        entity.selfController.PlayAnimationByFloat("deathType", die_type);
        entity.selfController.PlayAnimationByTrigger("death");

    }
    public void Exit(NpcFsmController entity, params object[] args)
    {

    }

    public void FixedUpdate(NpcFsmController entity, params object[] args)
    {

    }

    public void LateUpdate(NpcFsmController entity, params object[] args)
    {

    }

    public void Remove(NpcFsmController entity, params object[] args)
    {

    }
    public void Update(NpcFsmController entity, params object[] args)
    {

    }
}
//==============================AI===============================
//---------------------------------------------------------------

/// <summary>
/// 冷却时间
/// </summary>
public class CalculateCD
{
    /// <summary>
    /// The state index this cooldown belongs to; entity.cd is read by that index.
    /// </summary>
    public int state;
    public float maxCd;
    public float minCd;
    /// <summary>
    /// Zero or less means ready: Idle checks for values at or below zero, Move sets it to zero, and
    /// Reset refills it.
    /// </summary>
    float currentCd;//当前拥有的cd
    public CalculateCD(int state, float maxCd, float minCd)
    {
        this.state = state;
        this.maxCd = maxCd;
        this.minCd = minCd;
    }

    public float CurrentCD
    {
        set { currentCd = value; }
        get { return currentCd; }
    }

    /// <summary>
    /// 开始计算冷却
    /// </summary>
    /// <param name="deletal">时间间隔</param>
    /// <returns></returns>
    public float BeginCalculateCD(float deletal)
    {
        if (currentCd > 0)
        {
            currentCd -= deletal;
        }
        else
        {
            currentCd = 0;
        }
        return currentCd;
    }
    public void Reset()
    {
        // Picks a random duration between minCd and maxCd using the float overload.
        currentCd = UnityEngine.Random.Range(minCd, maxCd);
    }
}

/// <summary>
/// One entry of entity.aiInfo. aiState is the state that Idle's SelectAttack prepares and Update
/// later enters.
/// </summary>
[System.Serializable]
public class AiProbabilityInfo
{
    public NpcFightState aiState = NpcFightState.NpcFightState_Attack;
    public int pounce_probability = 10;
}
/// <summary>
/// One entry of entity.attackGroup. The chosen entry is passed as the argument to the attack state.
/// </summary>
public class AttackGroupInfo
{
    public List<int> group;
    public float probability;
}
