/*
 * A monster unit that rebuilds its NpcData from the proto table by protoID each time it is
 * enabled, then takes hits, attacks the main player and rolls drops. Whether a hit actually
 * removes hp depends on the monster type matching the player's current weapon and on IsShowHurt;
 * blocked hits only flash the material through isSetFloat, which Update fades each frame. LostHp
 * also starts a coroutine that applies extra skill damage one second later, and both paths fire
 * the OnMonsterDie event when hp reaches 0. The list-based Attack overload is polled each frame
 * and shares the count and isPlayAttack fields to step through attack rows as the animation's
 * normalized time passes. RandomDropItem records the rolled items in panelFight under protoID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class NPC : Unit
{
    /// <summary>
    /// Replaced on every Initialize, so hp goes back to the table's m_allHP whenever the object is
    /// re-enabled.
    /// </summary>
    private NpcData monstorData;
    private NpcFsmController fsmController;
    private Animator ani;
    /// <summary>
    /// Effect objects spawned by the AttackInfo overload of Attack; ClearAttack destroys the ones
    /// still alive.
    /// </summary>
    private List<GameObject> stabEffect = new List<GameObject>();

    public NpcData SelfData { get { return monstorData; } }
    public void Awake()
    {
    }
    /// <summary>
    /// Runs on every activation, so a re-enabled monster starts with full hp, disabled collision
    /// and no remembered trigger.
    /// </summary>
    void OnEnable()
    {
        Initialize();
    }
    /// <summary>
    /// Override controller created once by ChangeBornAnimation and reused on later calls.
    /// </summary>
    AnimatorOverrideController o;

    /// <summary>
    /// Last trigger sent by PlayAnimationByTrigger, used to skip sending the same trigger twice in
    /// a row.
    /// </summary>
    string lastTrigger = string.Empty;

    /// <summary>
    /// protoID must already be set, because the NpcData constructor looks it up in the monster
    /// table. The CharacterController and collider are only disabled here; enabling them is left to
    /// other callers.
    /// </summary>
    public override void Initialize()
    {
        monstorData = new NpcData(protoID);
        fsmController = gameObject.GetComponent<NpcFsmController>();
        ani = gameObject.GetComponent<Animator>();
        _charaController = gameObject.GetComponent<CharacterController>();
        _collider = gameObject.GetComponent<CapsuleCollider>();

        // Unity's bool conversion treats a missing component as false, so a BoxCollider is tried
        // when there is no CapsuleCollider.
        if (!_collider)
        {
            _collider = GetComponent<BoxCollider>();
        }
        if (_charaController)
        {
            _charaController.enabled = false;
        }
        if (_collider)
        {
            _collider.enabled = false;
        }

        lastTrigger = string.Empty;
    }
    /// <summary>
    /// Filled by SetMaterial and cleared by LostHp before each refill, so it only holds the
    /// materials from the latest blocked hit.
    /// </summary>
    List<Material> npcMaterial = new List<Material>();
    void SetMaterial()
    {
        // Inactive children are included; reading Renderer.materials returns per-renderer material
        // instances, not the shared assets.
        SkinnedMeshRenderer[] neededMast = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        for (int j = 0; j < neededMast.Length; j++)
        {
            for (int n = 0; n < neededMast[j].materials.Length; n++)
            {
                npcMaterial.Add(neededMast[j].materials[n]);
            }
        }
    }
    void SetEffect()
    {
        // Plays the effect from row 62 of the effect table at that row's bind point; LostHp calls
        // this for hits that remove no hp.
        ProtoEffectKB effectTabel = ioo.protoManager.ProtoEffectKBMgrTabel[62];
        PlayEffect(effectTabel.effectName, effectTabel.bindPoint);
    }

    /// <summary>
    /// Wraps the current controller in an override controller the first time, then swaps the clips
    /// named by born_static_nameSrc and born_nameSrc for clips loaded synchronously by name; an
    /// empty name leaves that clip unchanged.
    /// </summary>
    private void ChangeBornAnimation()
    {
        if (!o)
        {
            o = new AnimatorOverrideController();
            // The override takes the original controller as its base before replacing it on the
            // Animator, so unreplaced states keep their clips.
            o.runtimeAnimatorController = ani.runtimeAnimatorController;
            ani.runtimeAnimatorController = o;
        }
        if (!string.IsNullOrEmpty(SelfData.selfData.born_static_name))
        {
            o[SelfData.selfData.born_static_nameSrc] = Singleton<ResourceManager>.instance.AddAssetOnMainThread(SelfData.selfData.born_static_name,
                AssetType.Monster, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(SelfData.selfData.born_name))
        {
            o[SelfData.selfData.born_nameSrc] = Singleton<ResourceManager>.instance.AddAssetOnMainThread(SelfData.selfData.born_name,
                AssetType.Monster, AssetExtension.anim).mainAsset as AnimationClip;
        }

        ani.runtimeAnimatorController = o;
        // Rebind makes the Animator reinitialise with the newly assigned controller.
        ani.Rebind();
    }
    Coroutine playHurt;
    /// <summary>
    /// Raises layer 1 to full weight and forces the hurt trigger even if it was the last one sent.
    /// After 0.5 seconds it waits until layer 1 is in idle with no transition, then drops the
    /// weight back to 0 and clears playHurt so LostHp knows nothing is running.
    /// </summary>
    IEnumerator PlayHurt()
    {
        ani.SetLayerWeight(1, 1);
        PlayAnimationByTrigger(NpcAnimationInfo.hurt, true);
        yield return new WaitForSeconds(0.5f);
        while (!IsPlayAction(NpcAnimationInfo.idle, 1))
        {
            // Yielding 0 resumes on the next frame.
            yield return 0;
        }
        ani.SetLayerWeight(1, 0);
        playHurt = null;
    }
    /// <summary>
    /// One second after a hit, picks a skill row: 14, else 13, for role type 1; 40, else 39,
    /// otherwise. The first skillEffectValue, parsed as an int, is subtracted from hp. Example: hp
    /// 30 and a value of 50 give -20, which is clamped to 0 and fires OnMonsterDie.
    /// </summary>
    IEnumerator LostAdditionalHurt(LostHpInfo info)
    {
        yield return new WaitForSeconds(1f);

        ProtoSkillInfo tabel_data = null;
        if (Singleton<UnitManager>.instance.roleTypeId == 1)
        {
            if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(14))
            {
                tabel_data = Singleton<ProtoManager>.instance.protoSkillInfoMgr[14];
            }
            else if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(13))
            {
                tabel_data = Singleton<ProtoManager>.instance.protoSkillInfoMgr[13];
            }
        }
        else
        {
            if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(40))
            {
                tabel_data = Singleton<ProtoManager>.instance.protoSkillInfoMgr[40];
            }
            else if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(39))
            {
                tabel_data = Singleton<ProtoManager>.instance.protoSkillInfoMgr[39];
            }
        }

        if (tabel_data != null)
        {
            int add_value = 0;
            if (tabel_data.skillEffectValue.Count > 0 && int.TryParse(tabel_data.skillEffectValue[0], out add_value))
            {
                // Type 2 is hit by any weapon; any other type only takes damage when it equals the
                // current weapon's IsMagicWeapon value, which is checked again here a second after
                // the original hit.
                if (SelfData.selfData.monsterType == 2 ||
                    SelfData.selfData.monsterType == ioo.unitManager._mainPlayer.SelfData.CurrentWeapon.IsMagicWeapon)
                {
                    // A monster already killed in the meantime is skipped, so OnMonsterDie is not
                    // fired a second time from this path.
                    if (SelfData.currentHp <= 0)
                        yield break;
                    monstorData.currentHp -= add_value;
                    monstorData.currentHp = Mathf.Max(0, SelfData.currentHp);

                    ShowBloodInfo();

                    if (SelfData.currentHp <= 0)
                    {
                        Singleton<EventSystemManager>.instance.ExcuteEvent("OnMonsterDie", new object[] { this, info.isBeatBack });
                    }
                    yield break;
                }
            }
            // Reached when the value list is empty, the first value is not an integer, or the
            // monster type does not match the weapon.
            Debug.LogError(string.Format("skillEffectValue ERROR ID :{0}", tabel_data.id));
        }
    }
    public bool isImmuneHurt;
    public bool notcanLoseHp;
    /// <summary>
    /// True only while isImmuneHurt is set and the FSM is in state 2 or 3; LostHp treats true as
    /// skip damage, the billboard and hurt visuals.
    /// </summary>
    public bool IsShowHurt()
    {
        if (isImmuneHurt)
        {
            if (fsmController.fsm.CurrentState == 2 || fsmController.fsm.CurrentState == 3)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Does nothing once hp is 0. A matching, non-immune hit subtracts lostHpValue; any other hit
    /// removes no hp and starts the one-second material flash. Skill 31 adds the value of skill 32
    /// when the equipped id is 0 or 1. Example: hp 100, lostHpValue 30 and a skill value of 10
    /// leave 60, before the delayed bonus from LostAdditionalHurt.
    /// </summary>
    public override void LostHp(LostHpInfo info)
    {
        if (SelfData.currentHp <= 0)
            return;
        if (notcanLoseHp)
        {
            // Setting isSetFloat to 1 makes Update fade the _liuguang value from 1 to 0 over one
            // unscaled second; returning here skips the death check, sound and effects.
            isSetFloat = 1;
            SetEffect();
            return;
        }
        if ((SelfData.selfData.monsterType == 2 ||
            SelfData.selfData.monsterType == ioo.unitManager._mainPlayer.SelfData.CurrentWeapon.IsMagicWeapon) && !IsShowHurt())
        {
            monstorData.currentHp -= info.lostHpValue;
        }
        else
        {
            // Cleared even when immune, so SetMaterial only repopulates it for non-immune blocked
            // hits.
            npcMaterial.Clear();
            if (!IsShowHurt())
            {
                SetEffect();
                SetMaterial();
            }
            monstorData.currentHp -= 0;
            isSetFloat = 1;
        }

        if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(31))
        {
            if (SelfData.selfData.monsterType == 2 ||
                SelfData.selfData.monsterType == ioo.unitManager._mainPlayer.SelfData.CurrentWeapon.IsMagicWeapon)
            {
                if (!IsShowHurt())
                {
                    if (Singleton<panelFight>.instance.curEquipID == 1 || Singleton<panelFight>.instance.curEquipID == 0)
                    {
                        int add_value = 0;
                        add_value += Singleton<DataManager>.instance.GetSkillValue(32);
                        monstorData.currentHp -= add_value;
                    }
                }
            }
        }

       // Started for every hit that passes the two early returns, including hits that removed no
       // hp; the coroutine applies its own alive and type checks.
       StartCoroutine(LostAdditionalHurt(info));

        // The clamp is applied after both subtractions, so hp never stays negative.
        monstorData.currentHp = Mathf.Max(0, SelfData.currentHp);

        if (!IsShowHurt())
        {
            ShowBloodInfo();
        }

        if (SelfData.currentHp <= 0)
        {
            // Fired synchronously with this unit and the hit's beatback flag as event arguments.
            Singleton<EventSystemManager>.instance.ExcuteEvent("OnMonsterDie", new object[] { this, info.isBeatBack });
        }
        else
        {
            if (playHurt != null)
            {
                // A still-running hurt reaction is cancelled and layer 1 reset, so the PlayHurt
                // started below begins from a clean state.
                StopCoroutine(playHurt);
                ani.SetLayerWeight(1, 0);
                playHurt = null;
            }
        }

        // The hurt sound plays on every hit that gets this far, damaging or not.
        PlayAudio(SelfData.selfData.hurtAudio, true);

        if (info.isPlayHurt)
        {
            if (SelfData.selfData.monsterType == 2 ||
                SelfData.selfData.monsterType == ioo.unitManager._mainPlayer.SelfData.CurrentWeapon.IsMagicWeapon)
            {
                if (!IsShowHurt())
                    playHurt = StartCoroutine(PlayHurt());
            }
        }
        //受伤特效
        List<int> hurtEffectList = SelfData.selfData.hurtEffect;
        // The table's hurt effects play only for hits the monster type can take and only when not
        // immune; each id is a row in the effect table.
        if (hurtEffectList.Count > 0)
        {
            if (SelfData.selfData.monsterType == 2 ||
                SelfData.selfData.monsterType == ioo.unitManager._mainPlayer.SelfData.CurrentWeapon.IsMagicWeapon)
            {
                if (!IsShowHurt())
                    for (int i = 0; i < hurtEffectList.Count; i++)
                    {
                        ProtoEffectKB effectTabel = Singleton<ProtoManager>.instance.ProtoEffectKBMgrTabel[hurtEffectList[i]];
                        PlayEffect(effectTabel.effectName, effectTabel.bindPoint);
                    }
            }

        }
        // The effects carried by the hit itself use the same type and immunity checks as the table
        // effects above.
        if (info.hurtEffect != null && info.hurtEffect.Length > 0)
        {
            if (SelfData.selfData.monsterType == 2 ||
                SelfData.selfData.monsterType == ioo.unitManager._mainPlayer.SelfData.CurrentWeapon.IsMagicWeapon)
            {
                if (!IsShowHurt())
                    PlayEffect(info.hurtEffect);
            }

        }
    }

    /// <summary>
    /// Reading .material gives this renderer its own material instance, so only this monster
    /// changes; only the first SkinnedMeshRenderer in the children is affected.
    /// </summary>
    void SetNewMaterial(float materialValue)
	{
		Material materials = gameObject.GetComponentInChildren<SkinnedMeshRenderer>().material;
        materials.SetFloat("_liuguang", materialValue);
	}
    /// <summary>
    /// Remaining flash time in seconds, also used directly as the shader value.
    /// </summary>
    float isSetFloat;
    public void Update()
    {

        if (isSetFloat > 0)
        {
            // Unscaled time keeps the flash running when Time.timeScale is slowed or 0. The last
            // write can be slightly negative, for example 1 falling to -0.01, after which the fade
            // stops.
            isSetFloat -= Time.unscaledDeltaTime;
            SetNewMaterial(isSetFloat);
        }
    }
    void ShowBloodInfo()
    {
        // The billboard is keyed by the table id, the same key DeleBloodObj uses to remove it.
        ioo.uiManager.AddSingleBillboardKB(monstorData.selfData.id, gameObject, 1, 2);
    }

    void DeleBloodObj()
    {
        ioo.uiManager.DeleteSingleBoold(monstorData.selfData.id);
    }

    /// <summary>
    /// True only when the named state is current on that layer and no transition is running; false
    /// when there is no Animator.
    /// </summary>
    public override bool IsPlayAction(string key, int layer = 0)
    {
        if (ani)
        {
            return ani.GetCurrentAnimatorStateInfo(layer).IsName(key) && !ani.IsInTransition(layer);
        }
        return false;
    }

    /// <summary>
    /// The opposite transition test: the named state is current on layer 0 while a transition is
    /// running.
    /// </summary>
    public bool IsPlayActionUseTransition(string key)
    {
        if (ani)
        {
            return ani.GetCurrentAnimatorStateInfo(0).IsName(key) && ani.IsInTransition(0);
        }
        return false;
    }

    /// <summary>
    /// Spawns the attack effects and keeps their objects in stabEffect. areaType 1 uses the
    /// rectangle and 0 the sector; any other value hits nobody. Each hit unit is sent to its hurt
    /// state with a LostHpInfo built from this attack, and isBackAttack is true when the table
    /// value is above 0.
    /// </summary>
    public override void Attack(AttackInfo info)
    {
        if (info.attackEffect != null && info.attackEffect.Length > 0)
        {
            for (int i = 0; i < info.attackEffect.Length; i++)
            {
                ProtoEffectKB effectTabel = Singleton<ProtoManager>.instance.ProtoEffectKBMgrTabel[info.attackEffect[i]];
                Debug.LogWarning(SelfData.selfData.monsterName + " 攻击特效：  " + effectTabel.effectName);
                PlayEffect(effectTabel.effectName, effectTabel.bindPoint, (obj) =>
                {
                    stabEffect.Add(obj);
                });
            }
        }
        List<Unit> hurtList = new List<Unit>();
        if (info.rectangle != null && info.areaType == 1)
        {
            hurtList = CheckOnRectangle(info.rectangle);
        }
        else if (info.sector != null && info.areaType == 0)
        {
            hurtList = CheckOnSector(info.sector);
        }
        for (int i = 0; i < hurtList.Count; i++)
        {
            // The target is projected to this monster's height so the turn stays horizontal.
            Vector3 targetForward = new Vector3(hurtList[i].transform.position.x, transform.position.y, hurtList[i].transform.position.z) - transform.position;
            targetForward.y = 0;
            transform.forward = targetForward.normalized;
            // Both area checks return only the main player, so the PlayerAiController lookup
            // targets the player.
            hurtList[i].GetComponent<PlayerAiController>().ChangeState(PlayerFightState.PlayerFightState_Hurt,
                                                                                                                            new LostHpInfo
                                                                                                                            {
                                                                                                                                lostHpValue = info.lostHpValue,
                                                                                                                                attackTarget = this,
                                                                                                                                hurtEffect = info.targetHurtEffect,
                                                                                                                                hurtType = info.attackType,
                                                                                                                                isBackAttack = SelfData.selfData.isBackAttack > 0,
                                                                                                                                hurtAudio = info.hurtAudio
                                                                                                                            });
            //目标位移
            if (info.setTargetPos != Vector3.zero)
            {
                // A non-zero setTargetPos moves the target to that x and z while keeping the
                // target's own height.
                hurtList[i].MoveTo(new Vector3(info.setTargetPos.x, hurtList[i].transform.position.y, info.setTargetPos.z));
            }
        }
    }

    /// <summary>
    /// Polled every frame. count indexes attackData; while aniName is playing and its normalized
    /// time reaches the row's attackTime, callBack gets that row and count advances by one, one row
    /// per call. Example: rows with times 0.3 and 0.6 fire at 0.35 and 0.62; count then equals the
    /// list length and the next idle or walk frame, or any frame when igonreIdle is set, resets and
    /// calls attackOver.
    /// </summary>
    public void Attack(List<int> attackData, string aniName, bool igonreIdle, System.Action<ProtomonstorAttackInfo> callBack, System.Action attackOver)
    {
        List<int> attackList = attackData;
        // Read from layer 0 at the start of the call, before any reset, and reused by both time
        // checks below.
        AnimatorStateInfo info = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        if (count >= attackList.Count)
        {
            if (IsPlayAction(NpcAnimationInfo.idle) || IsPlayAction(NpcAnimationInfo.zombie_walk) || igonreIdle)
            {
                count = 0;
                isPlayAttack = false;
                if (attackOver != null)
                {
                    attackOver();
                }
            }
            return;
        }
        if (IsPlayAction(aniName))
        {
            isPlayAttack = true;
            ProtomonstorAttackInfo attackInfo = Singleton<ProtoManager>.instance.protomonstorAttackInfoMgr[attackList[count]];
            if (info.normalizedTime >= attackInfo.attackTime)
            {
                if (callBack != null)
                {
                    callBack(attackInfo);
                }
                count++;
            }
        }
        if (isPlayAttack)
        {
            //防止动画时间填错
            if (IsPlayAction(NpcAnimationInfo.idle) || IsPlayAction(NpcAnimationInfo.zombie_walk))
            {
                // Only the fractional part of the looping idle or walk time is tested, so 2.3
                // resets while 2.7 waits for the next loop.
                if (info.normalizedTime - Mathf.FloorToInt(info.normalizedTime) < 0.5f)
                {
                    count = 0;
                    isPlayAttack = false;
                    if (attackOver != null)
                    {
                        attackOver();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Shared across calls of the list-based Attack and reset to 0 only there when the sequence
    /// ends.
    /// </summary>
    public int count;
    public bool isPlayAttack;
    GameObject attackAudioObj;
    /// <summary>
    /// Destroys every spawned effect that still exists, destroys the attack sound object and stops
    /// the attack coroutine when one is stored.
    /// </summary>
    public void ClearAttack()
    {
        for (int i = 0; i < stabEffect.Count; i++)
        {
            if (stabEffect[i])
            {
                Destroy(stabEffect[i].gameObject);
            }
        }
        if (attackAudioObj)
        {
            Destroy(attackAudioObj);
        }
        if (attack_player != null)
            StopCoroutine(attack_player);
    }
    Coroutine attack_player;

    public bool stopMove = false;
    /// <summary>
    /// Only the x and z parts of forward turn toward the direction, by deltaTime times 10 per
    /// frame, about 0.17 at 60 frames per second. Movement follows the partly turned forward, not
    /// the requested direction, at moveSpeed units per second.
    /// </summary>
    public override void Move(Vector3 direction)
    {

        if (stopMove)
            return;

        Vector3 targetForward = transform.forward;
        targetForward.x = direction.normalized.x;
        targetForward.z = direction.normalized.z;
        transform.forward = Vector3.Lerp(transform.forward, targetForward, Time.deltaTime * 10);
        
        if (GetChara)
        {
            GetChara.Move(transform.forward * Time.deltaTime * SelfData.moveSpeed);
        }
    }

    /// <summary>
    /// The integer part of the normalized time counts completed loops; 0 is returned when there is
    /// no Animator.
    /// </summary>
    public override float GetCurrActionPlayTime()
    {
        if (ani)
        {
            return ani.GetCurrentAnimatorStateInfo(0).normalizedTime;
        }
        return 0;
    }

    public override void PlayAnimationByBool(string key, bool value)
    {
        if (ani)
        {
            ani.SetBool(key, value);
        }
    }

    public override void PlayAnimationByFloat(string key, float value)
    {
        if (ani)
        {
            ani.SetFloat(key, value);
        }
    }

    public override void PlayAnimationByInt(string key, int value)
    {
        if (ani)
        {
            ani.SetInteger(key, value);
        }
    }

    public override void PlayAnimationByTrigger(string key)
    {
        PlayAnimationByTrigger(key, false);
    }

    /// <summary>
    /// Skips a trigger equal to the last one sent unless repert is true; lastTrigger is reset only
    /// by Initialize.
    /// </summary>
    public override void PlayAnimationByTrigger(string key, bool repert)
    {
        if (ani)
        {
            if (lastTrigger != key || repert)
            {
                lastTrigger = key;
                ani.SetTrigger(key);
            }
        }
    }

    /// <summary>
    /// Restarts the state from its beginning on layer 0 without a transition and leaves lastTrigger
    /// unchanged.
    /// </summary>
    public override void PlayAnimation(string key)
    {
        if (ani)
        {
            ani.Play(key, 0, 0f);
        }
    }

    /// <summary>
    /// Only the main player is tested, using RectangRange with this transform as the origin.
    /// </summary>
    public override List<Unit> CheckOnRectangle(RectangleInfo info)
    {
        List<Unit> unitList = new List<Unit>();
        Player mainPlayer = Singleton<UnitManager>.instance._mainPlayer;

        if (RectangRange(transform, mainPlayer.transform, info.width, info.length, info.height, info.offset))
        {
            unitList.Add(mainPlayer);
        }

        return unitList;
    }

    /// <summary>
    /// The sector centre is the position plus the offset rotated into local space. The angle is
    /// measured from forward on both sides, so info.angle is half the opening. Example: radius 3
    /// and angle 60 hit a player 2 units away at 45 degrees when the height gap is within
    /// info.height.
    /// </summary>
    public override List<Unit> CheckOnSector(SectorInfo info)
    {
        Player mainPlayer = Singleton<UnitManager>.instance._mainPlayer;
        Vector3 centerPos = transform.position + transform.rotation * info.offset;
        Vector3 forward = transform.forward;
        Vector3 vec = mainPlayer.transform.position - new Vector3(centerPos.x, mainPlayer.transform.position.y, centerPos.z);
        //与Y无关，当做平面处理
        float angle = Vector3.Angle(forward, new Vector3(vec.normalized.x, forward.y, vec.normalized.z));
        float height = Mathf.Abs(mainPlayer.transform.position.y - centerPos.y);
        List<Unit> unitList = new List<Unit>();
        if (vec.magnitude <= info.radius && angle <= info.angle && height <= info.height)
        {
            unitList.Add(mainPlayer);
        }
        return unitList;
    }
    bool isEnterTrigger;
    /// <summary>
    /// Reports whether an object tagged Player is inside this unit's trigger, as tracked by the two
    /// callbacks below.
    /// </summary>
    public override bool EnterDieTrigger()
    {
        return isEnterTrigger;
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag != "Player")
            return;
        isEnterTrigger = true;
    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.tag != "Player")
            return;
        isEnterTrigger = false;
    }

    /// <summary>
    /// listDrop and listType are parallel. A chance of 0 adds a 0 placeholder, 1 always drops, and
    /// other values roll. Types above 1000 are item ids; smaller types key into itemMsgDic and one
    /// id is picked uniformly from that list. Zero placeholders are removed at the end, and the
    /// result is stored under protoID.
    /// </summary>
    public void RandomDropItem(List<float> listDrop,List<int> listType){

        List<int> dropList = new List<int>();
        for(int i = 0 ; i < listDrop.Count; i++){
            if(listDrop[i] != 0){
                if(listDrop[i] == 1){
                    if(listType[i] > 1000){
                        if(listType[i] == 1001){
                            int qsgold = 4;
                            // Integer Random.Range excludes the maximum, so the recorded count is
                            // 1, 2 or 3.
                            int jiangshi = UnityEngine.Random.Range(1, qsgold);
                            Singleton<panelFight>.instance.dropXingKuang.Add(protoID, jiangshi);
                        }
                        dropList.Add(listType[i]);
                        if(listType[i] != 1001){
                            if(Singleton<panelFight>.instance.equipInfoList.ContainsKey(listType[i])
                            || Singleton<BagManager>.instance.reorganizitionBox.ContainsKey(listType[i])){
                                if(Singleton<ProtoManager>.instance.ProtoItemMessageMgr[listType[i]].itemType == 7
                                   || Singleton<ProtoManager>.instance.ProtoItemMessageMgr[listType[i]].itemType == 6){
                                    // An id already held in equipInfoList or reorganizitionBox
                                    // whose item type is 6 or 7 is replaced by a 0 placeholder.
                                    dropList.Remove(listType[i]);
                                    dropList.Add(0);
                                }
                            }
                        }
                        
                    }else{
                        List<int> idlist = new List<int>();
                        idlist = Singleton<UIManager>.instance.itemMsgDic[listType[i]];
                        int length = idlist.Count;
                        int rand = UnityEngine.Random.Range(0,length);
                        dropList.Add(idlist[rand]);
                    }

                }else{
                    try
                    {
                        // Float Random.Range includes both ends; with a chance of 0.25 the item
                        // drops on about a quarter of rolls.
                        float random = UnityEngine.Random.Range(0f, 1f);
                        float itemdropposs = listDrop[i];
                        // For item type 6 the table chance is replaced by a skill value: skill 9,
                        // else 19, for role 1; skill 45, else 44, otherwise. The first non-zero
                        // value wins, and the table chance stays when both are 0.
                        if (Singleton<ProtoManager>.instance.ProtoItemMessageMgr[listType[i]].itemType == 6)
                        {
                            float value = 0;
                            if (Singleton<UnitManager>.instance.roleTypeId == 1)
                            {
                                value = Singleton<DataManager>.instance.GetFloatSkillValue(9);
                                value = value == 0 ? Singleton<DataManager>.instance.GetFloatSkillValue(19) : value;
                                itemdropposs = value == 0 ? itemdropposs : value;
                            }
                            else
                            {
                                value = Singleton<DataManager>.instance.GetFloatSkillValue(45);
                                value = value == 0 ? Singleton<DataManager>.instance.GetFloatSkillValue(44) : value;
                                itemdropposs = value == 0 ? itemdropposs : value;
                            }
                        }
                        if(random <= itemdropposs){
                            if(listType[i] > 1000){
                            dropList.Add(listType[i]);
                                if(listType[i] != 1001){
                                    if(Singleton<panelFight>.instance.equipInfoList.ContainsKey(listType[i])
                                        || Singleton<BagManager>.instance.reorganizitionBox.ContainsKey(listType[i])){
                                        if(Singleton<ProtoManager>.instance.ProtoItemMessageMgr[listType[i]].itemType == 7
                                            || Singleton<ProtoManager>.instance.ProtoItemMessageMgr[listType[i]].itemType == 6){
                                            dropList.Remove(listType[i]);
                                            dropList.Add(0);
                                        }
                                    }
                                }
                                
                            }else{
                                List<int> idlist = new List<int>();
                                idlist = Singleton<UIManager>.instance.itemMsgDic[listType[i]];
                                int length = idlist.Count;
                                int rand = UnityEngine.Random.Range(0,length);
                                dropList.Add(idlist[rand]);
                            }

                        }else{
                            dropList.Add(0);
                        }
                    }catch(System.Exception e)
                    {
                        // A failing lookup is only logged and adds no entry, so later entries
                        // shift down by one position in dropList.
                        Debug.LogWarning("掉落 ： " + e.Message);
                    }
                    
                }
            }else{
                dropList.Add(0);
            }

        }
        // The third entry of dropList becomes 3 when its id is already in relicesList or when
        // relicsDic holds a non-zero value at the id modulo 6000.
        if(dropList[2] != 0){
            if(Singleton<panelFight>.instance.relicesList.Contains(dropList[2])){
                //元宝
                dropList[2] = 3;
            }else{
                int b = dropList[2] % 6000;
                if(Singleton<BagManager>.instance.relicsDic[b] != 0){
                    dropList[2] = 3;
                }
            }
        }
        //剔除0物品
        List<int> dropItems = new List<int>();
        // Placeholders are removed only after the third-entry check, so the positions line up for
        // that check.
        for (int i = 0; i < dropList.Count; i++ )
        {
            if (dropList[i] > 0)
            {
                dropItems.Add(dropList[i]);
            }
        }
        Singleton<panelFight>.instance.dieMonstorDropItems.Add(protoID,  dropItems);

    }

    /// <summary>
    /// Stores an empty list under protoID so this monster still has an entry in the drop record.
    /// </summary>
    public void DieMonstorNoDropItem()
    {
        List<int> listFloat = new List<int>();
        Singleton<panelFight>.instance.dieMonstorDropItems.Add(protoID, listFloat);
    }
}

public partial class NpcData
{
    int _currentHp;

    float _moveSpeed;

    ProtomonstorInfo _selfData;

    /// <summary>
    /// Looks up the table row for protoID and passes it to the constructor below.
    /// </summary>
    public NpcData(int protoID) : this(Singleton<ProtoManager>.instance.ProtoMonstorInfoMgrTabel[protoID]) { }

    /// <summary>
    /// Current hp starts at m_allHP and speed at the table moveSpeed; both are plain copies, so
    /// later changes here leave the row's numbers unchanged.
    /// </summary>
    public NpcData(ProtomonstorInfo monstordata)
    {
        _selfData = monstordata;
        _currentHp = _selfData.m_allHP;
        _moveSpeed = _selfData.moveSpeed;
    }

    public int currentHp
    {
        get { return _currentHp; }
        set { _currentHp = value; }
    }

    public float moveSpeed
    {
        get { return _moveSpeed; }
        set { _moveSpeed = value; }
    }

    public ProtomonstorInfo selfData
    {
        get { return _selfData; }
        set { _selfData = value; }
    }

}

/// <summary>
/// idle and zombie_walk are compared as state names by IsPlayAction in Attack; hurt is also sent as
/// a trigger name by PlayHurt.
/// </summary>
public class NpcAnimationInfo
{
    public const string born_static = "born_static";
    public const string born = "born";
    public const string idle = "idle";
    public const string hurt = "hurt";
    public const string zombie_attack = "zombie_attack";
    public const string pounce_break = "pounce_break";
    public const string pounce_start = "pounce_start";
    public const string pounce_idle = "pounce_idle";
    public const string pounce_attack = "pounce_attack";
    public const string zombie_walk = "zombie_walk";
    public const string death = "death";
    public const string beatback_hit = "beatback_hit";
    public const string beatback_idle = "beatback_idle";
    public const string beatback_up = "beatback_up";
    public const string SpeialHurt = "SpeialHurt";

}

public class NpcAnimationArgsInfo
{
    public const string born = "born";
    public const string Idle = "Idle";
    public const string walk = "walk";
    public const string attack = "attack";
    public const string pounce = "pounce";
    public const string pounce_attack = "pounce_attack";
    public const string death = "death";
    public const string pounce_break = "pounce_break";
    public const string hurt = "hurt";
    public const string pounce_idle = "pounce_idle";
    public const string beatback_hit = "beatback_hit";
    //死亡动作类型
    public const string deathType = "deathType";
    //攻击动作类型
    public const string attackType = "attackType";
    //技能攻击触发
    public const string SpeialHurt = "SpeialHurt";
    public const string SpeialHurt_type = "SpeialHurt_type";
    //是否死亡
    public const string isDeath = "isDeath";

    /// <summary>
    /// Float values that match PlayAnimationByFloat, which passes its value to Animator.SetFloat.
    /// </summary>
    public const float deathType_normal = 0;
    public const float deathType_beatback = 1;
}


public class NpcSkillInfo{
	public const int stab = 1;
	public const int punce = 2;
}
