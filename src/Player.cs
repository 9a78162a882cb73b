/*
 * Drives the main controllable character: melee combos, movement, weapon animation swaps, damage
 * dealt and taken, and the HP and delirious meters. Awake registers the unit as
 * ioo.unitManager._mainPlayer and hooks five event-system handlers. OnEnable then runs Initialize,
 * which builds PlayerData and equips weapon 3000 through ChangeWeapon; ChangeWeapon calls
 * ChangeAni and then SetHp. ChangeAni loads per-weapon clips into an override controller and adds
 * animation events that call OnAttack, which plays audio and runs Attack_Combo_Hurt.
 * Attack(AttackInfo) advances comboCount and starts the Attack_Combo coroutine, which steps the
 * animator through the chain until ClearAttack resets it, and OnSceneLoadOver places the player
 * from door tables after a scene loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The main player unit. Every other method here reaches itself through ioo.unitManager._mainPlayer
/// as well as through this, and Awake sets that reference before OnEnable runs Initialize.
/// </summary>
public class Player : Unit
{
    /// <summary>
    /// Runtime stats, rebuilt on every Initialize. Its nested selfData holds the limits (maxHp,
    /// maxDelirious, maxDeliriousCount), while the outer object holds the current values, combo
    /// state and the equipped weapon.
    /// </summary>
    private PlayerData selfData;
    public PlayerData SelfData => selfData;
    /// <summary>
    /// Only an initial value: SetHp overwrites it from the role's roleMoveSpeed and skill values,
    /// and ChangeWeapon calls SetHp, so it is replaced as soon as Initialize equips the first
    /// weapon.
    /// </summary>
    public float moveSpeed = 1.7f;
    /// <summary>
    /// Scales the per-frame Lerp factor in Move. At 60 fps with 10, t is about 0.167, so the facing
    /// covers roughly a sixth of the remaining angle each frame.
    /// </summary>
    public float rotationSpeed = 10;
    private Animator ani;
    public bool isPlayBorn = true;
    /// <summary>
    /// Last trigger sent to the animator. PlayAnimationByTrigger drops a repeat of the same key
    /// unless the caller passes repeter true. Initialize resets it.
    /// </summary>
    private string lastTrigger = string.Empty;
    /// <summary>
    /// Gates Attack: comboCount only advances while this is true. Attack clears it after one step,
    /// Attack_Combo sets it again at 30% of the current combo clip, and ClearAttack sets it again.
    /// </summary>
    private bool canCombo = true;
    /// <summary>
    /// Handle of the running Attack_Combo coroutine; null means no chain is running. Attack only
    /// starts a new one while it is null, and ClearAttack stops it and nulls it.
    /// </summary>
    private Coroutine attack_Combo = null;
    /// <summary>
    /// Clips that already received events with save true. AddEvent checks it so a clip reused by a
    /// later weapon change does not get its attack events twice.
    /// </summary>
    public Dictionary<AnimationClip, string> animatorEvents = new Dictionary<AnimationClip, string>();
    /// <summary>
    /// Override controller created on the first ChangeAni call and kept afterwards. Later calls
    /// only replace clips in it, so a slot a new weapon leaves empty keeps the clip the previous
    /// weapon assigned.
    /// </summary>
    private AnimatorOverrideController o = null;
    private Coroutine setStopMove = null;
    /// <summary>
    /// Set true by LostHp and cleared 0.1 s later by SetStopMove; setStopMove holds that coroutine
    /// so a later hit can stop and restart it.
    /// </summary>
    private bool stopMove = false;
    public GameObject lookAtObj = null;
    public float lookAtObjWeight = 0;
    /// <summary>
    /// Last type passed to LostDelirious. Type 3 subtracts from the meter there, and type 1 selects
    /// the immediate overflow path.
    /// </summary>
    public int setDeliriousType = 1;
    /// <summary>
    /// Registers the five handlers that OnDestroy removes. The event names must stay identical in
    /// both places, or a destroyed player stays subscribed.
    /// </summary>
    public void Awake()
    {
        ioo.unitManager._mainPlayer = this;
        ioo.eventSystemManager.RegesterEvent("OnUpdateHp", OnUpdateHp);
        ioo.eventSystemManager.RegesterEvent("OnUpdateMp", OnUpdateMp);
        ioo.eventSystemManager.RegesterEvent("OnUpdateHpMax", OnUpdateHpMax);
        ioo.eventSystemManager.RegesterEvent("OnUpdateMpMax", OnUpdateMpMax);
        ioo.eventSystemManager.RegesterEvent("OnClickSkill", OnClickSkill);
    }
    /// <summary>
    /// Adds or removes the eye effect on the head bone. Role type 1 and objects whose name contains
    /// "A1" are skipped. The effect is added only when curClothId is 8004 and CurUse is 1; any
    /// other combination removes one existing effect. The bone path must exist on the model, or the
    /// .gameObject access fails.
    /// </summary>
    public void ChangClothEffect(int CurUse)
    {
        if (ioo.unitManager.roleTypeId == 1) {return;}
        if (this.gameObject.transform.name.Contains("A1")) {return;}
        GameObject head = this.gameObject.transform.FindChild("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head").gameObject;
        GameObject tempEffget = null;
        if (ioo.unitManager.curClothId == 8004 && CurUse == 1)
        {
            // Each call in this branch creates another instance; the code does not check whether
            // one is already attached.
            tempEffget = ioo.effectManager.GetInstance("Effect_equip_A2_05_eye");
            // Parents the effect to the head, then zeroes its local position and rotation and sets
            // unit scale so it sits exactly at the bone's origin and follows it.
            tempEffget.transform.parent = head.gameObject.transform;
            tempEffget.transform.localPosition = new Vector3(0, 0, 0);
            tempEffget.transform.localEulerAngles = new Vector3(0, 0, 0);
            tempEffget.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            // Removes only the first child whose name contains the effect name and then returns,
            // so one call deletes at most one instance.
            for (int i = 0;i < head.transform.childCount; i++) {
                if (head.transform.GetChild(i).name.Contains("Effect_equip_A2_05_eye")) {
                    GameObject.DestroyObject(head.transform.GetChild(i).gameObject);
                    return;
                }
            }
        }
    }
    private void OnDestroy()
    {
        ioo.eventSystemManager.RemoveEvent("OnUpdateHp", OnUpdateHp);
        ioo.eventSystemManager.RemoveEvent("OnUpdateMp", OnUpdateMp);
        ioo.eventSystemManager.RemoveEvent("OnUpdateHpMax", OnUpdateHpMax);
        ioo.eventSystemManager.RemoveEvent("OnUpdateMpMax", OnUpdateMpMax);
        ioo.eventSystemManager.RemoveEvent("OnClickSkill", OnClickSkill);
    }
    /// <summary>
    /// Handler for "OnClickSkill"; args[0] is read as a uint skill id. It first swaps the weapon
    /// for skills 4 and 31 while idle, then lengthens the extra use time of every type-3 item for
    /// the listed skills of each role.
    /// </summary>
    private void OnClickSkill(params object[] args)
    {
        uint skillID = Util.GetArgs<uint>(args, 0);
        if (IsPlayAction("idle_normal"))
        {
            // Both checks need the idle_normal state and the default weapon 3000. Skill 31 calls
            // ChangeWeapon with 3000 itself; when skill 31 is open for role 2, ChangeWeapon turns
            // that into 3100.
            if (skillID == 4 && selfData.CurrentWeapon.id == 3000)
            {
                ChangeWeapon(3007, 3007);
            }
            if (skillID == 31 && selfData.CurrentWeapon.id == 3000)
            {
                ChangeWeapon(3000, 3000);
            }
        }

        int num = 0;
        // Role 1 reacts to skills 15 and 16, role 2 to skills 41 and 42; every other pairing
        // leaves the items untouched.
        if ((ioo.unitManager.roleTypeId == 1 && (skillID == 15 || skillID == 16)) || (ioo.unitManager.roleTypeId == 2 && (skillID == 41 || skillID == 42)))
        {
            ProtoSkillInfo skill = ioo.protoManager.protoSkillInfoMgr.get((int)skillID);
            // The bonus comes from the first skillEffectValue string, which int.Parse must be able
            // to read. For example "5" gives num 5, and every type-3 item's additionUseTime then
            // rises by 5.
            num += int.Parse(skill.skillEffectValue[0]);
            Dictionary<int, BagItemInfo> eqinfos = ioo.panelFight.equipInfoList;
            // Keys and Values of a Dictionary enumerate in matching order, so index i pairs each
            // key with its value. Copying them to lists lets the loop write entries back into the
            // dictionary without enumerating it at the same time.
            List<BagItemInfo> eqinfoValues = new List<BagItemInfo>(eqinfos.Values);
            List<int> eqinfoKeys = new List<int>(eqinfos.Keys);
            for(int i = 0; i < eqinfoValues.Count; i++)
            {
                BagItemInfo info = eqinfoValues[i];
                int index = eqinfoKeys[i];
                ProtoitemMessage message = ioo.protoManager.ProtoItemMessageMgr.get(info.protoID);
                if (message.itemType == 3)
                {
                    // The returned entry replaces the old one in the fight panel's list. The data
                    // manager copy is only updated when it already holds that key, so this loop
                    // never adds new entries there.
                    BagItemInfo temp = ioo.bagManager.AddBagItemInfo(index, info.useTime, info.additionUseTime + num);
                    ioo.panelFight.equipInfoList[index] = temp;
                    Dictionary<int, BagItemInfo> equipInfos = ioo.dataManager.GetEquipInfoDic();
                    if (equipInfos.ContainsKey(index))
                    {
                        ioo.dataManager.SetEquipInfoList(index, temp, DataManager.EquipState.UPDATE);
                    }
                }

            }
            // Repeats the same bonus for items in the bag manager's reorganizitionBox, again only
            // updating the data manager's copy for keys it already contains.
            eqinfoValues = new List<BagItemInfo>(ioo.bagManager.reorganizitionBox.Values);
            eqinfoKeys = new List<int>(ioo.bagManager.reorganizitionBox.Keys);
            for (int i = 0;i < eqinfoValues.Count; i++)
            {
                BagItemInfo info = eqinfoValues[i];
                int index = eqinfoKeys[i];
                ProtoitemMessage message = ioo.protoManager.ProtoItemMessageMgr.get(info.protoID);
                if (message.itemType == 3)
                {
                    BagItemInfo temp = ioo.bagManager.AddBagItemInfo(index, info.useTime, info.additionUseTime + num);
                    ioo.bagManager.reorganizitionBox[index] = temp;
                    if (ioo.dataManager.GetReorganizitionBox().ContainsKey(index))
                    {
                        ioo.dataManager.SetReorganizitionBox(index, temp, DataManager.EquipState.UPDATE);
                    }
                }

            }
        }
    }

    /// <summary>
    /// Handler for "OnUpdateHpMax": sets the maximum and refills current HP to it. SetHp is not
    /// called here, so the animator hp parameter and head icon keep their old values until
    /// something else calls it.
    /// </summary>
    private void OnUpdateHpMax(params object[] args)
    {
        int hp = Util.GetArgs<int>(args, 0);
        selfData.selfData.maxHp = hp;
        selfData.currentHp = hp;
    }

    /// <summary>
    /// Handler for "OnUpdateMpMax": args[0] becomes the maximum number of delirious bars, the count
    /// is set to that maximum and the current bar is filled to maxDelirious.
    /// </summary>
    private void OnUpdateMpMax(params object[] args)
    {
        int mp = Util.GetArgs<int>(args, 0);
        selfData.selfData.maxDeliriousCount = mp;
        selfData.currentDelirious = selfData.selfData.maxDelirious;
        selfData.deliriousCount = mp;
    }

    /// <summary>
    /// Handler for "OnUpdateMp": args[0] is the value inside the current bar and args[1] the bar
    /// count. Both are stored as given, with no clamping.
    /// </summary>
    private void OnUpdateMp(params object[] args)
    {
        int _mp = Util.GetArgs<int>(args, 0);
        int count = Util.GetArgs<int>(args, 1);
        selfData.currentDelirious = _mp;
        Debug.LogWarning("OnUpdateMp : " + count);
        selfData.deliriousCount = count;

    }

    /// <summary>
    /// Handler for "OnUpdateHp": stores the new current HP without clamping and without calling
    /// SetHp.
    /// </summary>
    private void OnUpdateHp(params object[] args)
    {
        int _hp = Util.GetArgs<int>(args, 0);
        selfData.currentHp = _hp;
        Debug.LogWarning("player -> " + selfData.currentHp);
      }

    /// <summary>
    /// Called from OnEnable, so it runs again each time the object is re-enabled, building a fresh
    /// PlayerData and resetting combo and attack counters. selfData must exist before ChangeWeapon,
    /// because ChangeWeapon reads currentHp and writes the weapon fields.
    /// </summary>
    public override void Initialize()
    {
        selfData = new PlayerData(protoID);
        ani = gameObject.GetComponent<Animator>();
        lastTrigger = string.Empty;
        _charaController = gameObject.GetComponent<CharacterController>();
        _collider = gameObject.GetComponent<Collider>();
        nav = gameObject.GetComponent<NavMeshAgent>();
        selfData.comboCount = 0;
        // Equips the default weapon. It goes through ChangeAni (clips and events), may be remapped
        // to 3007 or 3100 by open skills, and ends in SetHp (move speed and hp parameter).
        // ChangeWeapon does nothing if the new PlayerData has currentHp at or below 0.
        ChangeWeapon(3000, 3000);
        CameraController.instance.target = this.transform;
        if (isPlayBorn)
        {
            PlayAnimationByTrigger("born_idle");
        }
        ioo.audioManager.currentShortVolume = 1;
        // Scene 90101 is the scene where HP recovery is refreshed here and where LostDelirious
        // stores a local MP total.
        if (ioo.sceneManager.currentSceneId == 90101)
        {
            ioo.dataManager.RefreshRecoverHp(true,0);
        }
        // Resets the state used by the Attack(int, ...) overload so a re-enabled player does not
        // resume a half-counted attack.
        isPlayAttack = false;
        count = 0;
    }
    /// <summary>
    /// Input entry for a combo press. It is ignored while the hurt state plays, and a press during
    /// any comboBackList recovery state ends the chain instead of extending it. Later presses while
    /// the coroutine runs only advance comboCount, which Attack_Combo polls.
    /// </summary>
    public override void Attack(AttackInfo info)
    {
            if (IsPlayAction("hurt"))
            {
                return;
            }
            for (int i = 0; i < PlayerAnimationInfo.comboBackList.Length; i++)
            {
                if (IsPlayAction(PlayerAnimationInfo.comboBackList[i]))
                {
                    ClearAttack();
                    return;
                }
            }
            if (canCombo)
            {
                // Wraps the count at maxComboCount + 1. With maxComboCount 3, successive allowed
                // presses give 1, 2, 3, then 0.
                selfData.comboCount = ++selfData.comboCount % (selfData.maxComboCount + 1);
                canCombo = false;
            }
            if (attack_Combo == null)
            {
                attack_Combo = StartCoroutine(Attack_Combo(info));
            } 

    }

    /// <summary>
    /// Plays the equipped weapon's attack sound, if one is configured; called from OnAttack on
    /// every attack animation event.
    /// </summary>
    private void PlayAudio()
    {
        string strAudio = SelfData.CurrentWeapon.weaponAttackAudio;
        if (!string.IsNullOrEmpty(strAudio))
        {
            ioo.audioManager.PlayShort(strAudio, false, false);
        }
    }

    /// <summary>
    /// Runs one combo chain. It fires attack_comb with repeter true so the trigger is sent even if
    /// it was the last one. For each new comboCount it sets attack_comb_count, turns toward the
    /// nearest NPC, broadcasts targets, then waits for the clip. The modulo in Attack keeps
    /// comboCount within 0..maxComboCount, so the loop normally ends through the break or
    /// ClearAttack.
    /// </summary>
    IEnumerator Attack_Combo(AttackInfo info)
    {
        string comboName = string.Empty;
        PlayAnimationByTrigger("attack_comb", true);
        while (selfData.comboCount <= selfData.maxComboCount)
        {
            // A step starts only when comboCount is non-zero and its clip name
            // (comboList[comboCount - 1], so count 1 maps to the first entry) differs from the one
            // already handled. This keeps each press from replaying the same step.
            if (selfData.comboCount != 0 && comboName != PlayerAnimationInfo.comboList[selfData.comboCount - 1])
            {
                PlayAnimationByInt("attack_comb_count", selfData.comboCount);
                comboName = PlayerAnimationInfo.comboList[selfData.comboCount - 1];
                Unit near = null;
                // Finds the nearest live NPC within 2 units, measured on the horizontal plane by
                // replacing the NPC's height with the player's. Destroyed entries fail the Unity
                // bool check and are skipped.
                foreach(var item in ioo.unitManager.npcList)
                {
                    if (!item.Value)
                    {
                        continue;
                    }
                    
                    if (Vector3.Distance(new Vector3(item.Value.transform.position.x, ioo.unitManager._mainPlayer.transform.position.y, item.Value.transform.position.z), ioo.unitManager._mainPlayer.transform.position) > 2)
                    {
                        continue;
                    }
                    if (near == null)
                    {
                        near = item.Value;
                    }
                    else
                    {
                        if (Vector3.Distance(new Vector3(item.Value.transform.position.x, ioo.unitManager._mainPlayer.transform.position.y, item.Value.transform.position.z), ioo.unitManager._mainPlayer.transform.position) < Vector3.Distance(new Vector3(near.transform.position.x, ioo.unitManager._mainPlayer.transform.position.y, near.transform.position.z), ioo.unitManager._mainPlayer.transform.position))
                        {
                            near = item.Value;
                        }
                    }
                }
                if (near)
                {
                    // Snaps the facing toward that NPC while keeping the current forward y. The
                    // forward setter normalises the result.
                    Vector3 vec = (near.transform.position - ioo.unitManager._mainPlayer.transform.position).normalized;
                    vec.y = ioo.unitManager._mainPlayer.transform.forward.y;
                    ioo.unitManager._mainPlayer.transform.forward = vec;
                }

                // Broadcasts OnPlayerAttack with the units in range of this step's shape. The
                // damage itself is applied later by the OnAttack animation event.
                TriggerAttackEvent(selfData.comboCount - 1);
                // Waits until the step's state is current and not blending. If a back (recovery)
                // state appears first, the chain ends at once.
                while (!IsPlayAction(comboName))
                {
                    yield return 0;
                    if (IsPlayAction("attack_combo1_back") || IsPlayAction("attack_combo2_back") || IsPlayAction("attack_combo3_back"))
                    {
                        ClearAttack();
                        yield break;
                    }
                }

                // Reopens input at 30% of the clip and then waits until 65% before checking for
                // the next step. For a 1 s clip, a press is accepted after 0.3 s and the next step
                // can start after 0.65 s.
                while(GetCurrActionPlayTime() < 0.3f)
                {
                    yield return 0;
                }
                canCombo = true;
                while(GetCurrActionPlayTime() < 0.65f)
                {
                    yield return 0;
                }
            }
            // When none of the combo states is playing, the chain has ended and the loop exits to
            // ClearAttack.
            bool isPlay = false;
            for (int i = 0; i < PlayerAnimationInfo.comboList.Length; i++)
            {
                if (IsPlayAction(PlayerAnimationInfo.comboList[i]))
                {
                    isPlay = true;
                    break;
                }
            }
            if (!isPlay)
            {
                break;
            }
            yield return 0;
        }

        ClearAttack();
    }

    /// <summary>
    /// Applies one hit. index is the animation event's intParameter, which AddEvent sets to combo
    /// number minus 1, and it selects the weapon's weaponTime entry. Only the first shape of that
    /// attack time is used: type 1 is a rectangle and type 2 a sector. Any other type leaves the
    /// list empty, so nothing is hit and only a magic weapon still consumes a use.
    /// </summary>
    private void Attack_Combo_Hurt(int index)
    {
        ProtoAttackTime protoAttack = null;
        ProtoAttackTimeValue protoValue = null;
        int localIndex = 0;
        protoAttack = ioo.protoManager.protoAttackTimeMgr.get(selfData.CurrentWeapon.weaponTime[index]);
        List<Unit> hurtList = new List<Unit>();
        protoValue = ioo.protoManager.protoAttackTimeValueMgr.get(protoAttack.attackTypeValue[localIndex]);
        if (protoAttack.attackType[localIndex] == 1)
        {
            hurtList = CheckOnRectangle(new RectangleInfo(protoValue.value[0], protoValue.value[1], protoValue.value[2], protoValue.offset));
        }
        else if (protoAttack.attackType[localIndex] == 2)
        {
            hurtList = CheckOnSector(new SectorInfo(protoValue.value[0], protoValue.value[1], protoValue.value[2],protoValue.offset));
        }
        bool setAttack = false;
        List<int> hurtEffect = SelfData.CurrentWeapon.hurt_effect;
        // NPCs with an FSM controller take LostHp through selfController, door NPCs switch to
        // their hurt state, and NpcItem targets get only damage and effects. Each of these sets
        // setAttack; NPCs with neither component are skipped.
        for(int i = 0; i < hurtList.Count; i ++)
        {
            if (hurtList[i] is NPC)
            {
                NpcFsmController fsm = hurtList[i].GetComponent<NpcFsmController>();
                DoorNpcController doorController = hurtList[i].GetComponent<DoorNpcController>();
                if (fsm)
                {
                    fsm.selfController.LostHp(new LostHpInfo() {
                        lostHpValue = selfData.CurrentWeapon.cutDwonHP,
                        attackTarget = this,
                        comboCount = selfData.comboCount,
                        playerData = selfData,
                        hurtEffect = hurtEffect.ToArray()
                    });
                    setAttack = true;
                }
                else if (doorController)
                {
                    doorController.ChangeState(DoorNpcController.State.DoorNpc_hurt, new LostHpInfo()
                    {
                        lostHpValue = selfData.CurrentWeapon.cutDwonHP,
                        attackTarget = this,
                        comboCount = selfData.comboCount,
                        playerData = selfData,
                        hurtEffect = hurtEffect.ToArray()
                    });
                    setAttack = true;
                }
            }
            else if(hurtList[i] is NpcItem)
            {
                hurtList[i].LostHp(new LostHpInfo()
                {
                    lostHpValue = selfData.CurrentWeapon.cutDwonHP,
                    hurtEffect = hurtEffect.ToArray()
                });
                setAttack = true;
            }
        }
        if (localIndex < protoAttack.time.Count - 1)
        {
            localIndex++;
        }
        else
        {
            index++;
            localIndex = 0;
        }

        // The item proto is the first four digits of the instance id: 3007 gives 3007, and
        // 30071234 also gives 3007. An id shorter than four digits makes Substring throw.
        int cur_proto = int.Parse((selfData.weaponInsID.ToString().Substring(0, 4)));
        ProtoitemMessage itemMessage = ioo.protoManager.ProtoItemMessageMgr.get(cur_proto);
        // A negative useTime on the item skips wear entirely.
        if (itemMessage.useTime < 0)
        {
            return;
        }
        // A magic weapon loses a use on every swing, hit or miss; other weapons only when
        // something was hit. useCount is spent first, then additionUseCount, each floored at 0.
        if (itemMessage.IsMagicWeapon == 1)
        {
            if (selfData.useCount > 0)
            {
                selfData.useCount -= 1;
                selfData.useCount = Mathf.Max(selfData.useCount, 0);
            }
            else
            {
                selfData.additionUseCount -= 1;
                selfData.additionUseCount = Mathf.Max(selfData.additionUseCount, 0);
            }
        }
        else if (setAttack == true)
        {
            if (selfData.useCount > 0)
            {
                selfData.useCount -= 1;
                selfData.useCount = Mathf.Max(selfData.useCount, 0);
            }
            else
            {
                selfData.additionUseCount -= 1;
                selfData.additionUseCount = Mathf.Max(selfData.additionUseCount, 0);
            }
        }

    }

    /// <summary>
    /// Tests a single target against the first shape of attack time attackTimeID: type 1 uses
    /// RectangRange, type 2 CheckSector, and any other type returns false.
    /// </summary>
    public bool CheckRange(Transform obj, int attackTimeID)
    {
        bool isRange = false;
        ProtoAttackTime protoAttack = ioo.protoManager.protoAttackTimeMgr.get(attackTimeID);
        ProtoAttackTimeValue protoValue = ioo.protoManager.protoAttackTimeValueMgr.get(protoAttack.attackTypeValue[0]);
        if (protoAttack.attackType[0] == 1)
        {
            isRange = RectangRange(this.transform, obj, protoValue.value[0], protoValue.value[1], protoValue.value[2], protoValue.offset);
        }
        else if (protoAttack.attackType[0] == 2)
        {
            isRange = CheckSector(this.transform, obj, protoValue.value[0], protoValue.value[1], protoValue.value[2], protoValue.offset);
        }
        return isRange;
    }
    /// <summary>
    /// Computes the same hit list as Attack_Combo_Hurt for step index but only broadcasts it as
    /// OnPlayerAttack, and only when the list is not empty; it deals no damage.
    /// </summary>
    private void TriggerAttackEvent(int index)
    {
        ProtoAttackTime protoAttack = null;
        ProtoAttackTimeValue protoValue = null;
        int localIndex = 0;

            protoAttack = ioo.protoManager.protoAttackTimeMgr.get(selfData.CurrentWeapon.weaponTime[index]);
            protoValue = ioo.protoManager.protoAttackTimeValueMgr.get(protoAttack.attackTypeValue[localIndex]);
            List<Unit> hurtList = new List<Unit>();
            if (protoAttack.attackType[localIndex] == 1)
            {
                hurtList = CheckOnRectangle(new RectangleInfo(protoValue.value[0], protoValue.value[1], protoValue.value[2], protoValue.offset));
            }
            else if (protoAttack.attackType[localIndex] == 2)
            {
                hurtList = CheckOnSector(new SectorInfo(protoValue.value[0], protoValue.value[1], protoValue.value[2], protoValue.offset));
            }
            if (hurtList.Count > 0)
            {
                ioo.eventSystemManager.ExcuteEvent("OnPlayerAttack", hurtList);
            }
    }

    /// <summary>
    /// Ends any running chain and resets combo state. It works with no coroutine running, and
    /// Attack_Combo calls it on itself before finishing.
    /// </summary>
    public void ClearAttack()
    {
        if (attack_Combo != null)
        {
            StopCoroutine(attack_Combo);
        }
        attack_Combo = null;
        canCombo = true;
        selfData.comboCount = 0;
        // Pushing 0 to attack_comb_count lets the animator leave the combo states.
        PlayAnimationByInt("attack_comb_count", selfData.comboCount);

    }

    public void ClearAttackTime()
    {
        count = 0;
        isPlayAttack = false;
    }

    /// <summary>
    /// State for the Attack(int, ...) overload: count indexes the current attack time's hit
    /// entries, and isPlayAttack records that aniName has started. ClearAttackTime resets both.
    /// </summary>
    private int count = 0;
    bool isPlayAttack = false;
    /// <summary>
    /// Meant to be polled each frame. While aniName plays, each time normalizedTime passes
    /// time[count], callBack runs once and count advances. With times [0.2, 0.5], calls happen at
    /// 0.2 and 0.5, and count reaches 2. Once count reaches the entry count and an idle or weak
    /// state plays (or igonreIdle is set), the state resets and attackOver runs.
    /// </summary>
    public void Attack(int attackData, string aniName, bool igonreIdle, Action<ProtoAttackTime> callBack, Action attackOver)
    {
        // The state is sampled once at the start of the call, so every normalizedTime comparison
        // below uses the same value.
        AnimatorStateInfo stateInfo = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        ProtoAttackTime attackTime = ioo.protoManager.protoAttackTimeMgr.get(attackData);
        if (count >= attackTime.attackTypeValue.Count)
        {
            if (IsPlayAction("idle_normal") || IsPlayAction("idle_fight") || IsPlayAction("weak") || igonreIdle)
            {
                count = 0;
                isPlayAttack = false;
                if (attackOver != null)
                {
                    attackOver();
                }
            }

        }
        else
        {
            if (IsPlayAction(aniName))
            {
                isPlayAttack = true;
                ProtoAttackTimeValue timeValue = ioo.protoManager.protoAttackTimeValueMgr.get(attackTime.attackTypeValue[count]);
                if (stateInfo.normalizedTime >= attackTime.time[count])
                {
                    if (callBack != null)
                    {
                        callBack(attackTime);
                    }
                    count++;
                }
            }
            // If the animation falls back to idle or weak before all entries fired, and that state
            // is under half way, the attack is treated as over and reset as well.
            if (isPlayAttack)
            {
                if (IsPlayAction("idle_normal") || IsPlayAction("idle_fight") || IsPlayAction("weak"))
                {
                    if (stateInfo.normalizedTime < 0.5f)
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
    }
    /// <summary>
    /// Equips a weapon. It does nothing while currentHp is 0 or less. Default weapon 3000 becomes
    /// 3007 for role 1 when skill 4 is open, or 3100 for role 2 when skill 31 is open, and insID is
    /// replaced with it. Use counts default to 1000 each, and SetHp then recomputes speed and the
    /// hp parameter.
    /// </summary>
    public void ChangeWeapon(int protoID, int insID, int useCount = 1000, int additionUseCount = 1000)
    {
        if (selfData.currentHp <= 0)
        {
            return;
        }
        // ChangeAni receives the id before remapping but repeats the same remap itself, so clips
        // and stats come from the same weapon.
        ChangeAni(protoID);
            if (ioo.dataManager.playerAttr.GetSkillOpenState(4) && protoID == 3000 && ioo.unitManager.roleTypeId == 1)
            {
                protoID = 3007;
                insID = 3007;
            }
            else if(ioo.dataManager.playerAttr.GetSkillOpenState(31) && protoID == 3000 && ioo.unitManager.roleTypeId == 2)
            {
                protoID = 3100;
                insID = 3100;
            }
        ProtoitemMessage itemMgr = ioo.protoManager.ProtoItemMessageMgr.get(protoID);
        ProtoplayerAnimation bornAni = ioo.protoManager.protoplayerAnimationMgr.get(1);
        ProtoplayerAnimation weaponAni = ioo.protoManager.protoplayerAnimationMgr.get(itemMgr.weapon);
        selfData.CurrentWeapon = itemMgr;
        selfData.weaponInsID = insID;
        selfData.useCount = useCount;
        selfData.additionUseCount = additionUseCount;
        SetHp();
    }
    /// <summary>
    /// Loads the weapon's clips into the override controller. Row 1 of the player animation table
    /// gives the base clip names used as keys, and the weapon's row gives the replacement asset
    /// names. Each non-empty name is loaded synchronously and assigned, and empty names leave the
    /// slot as it was.
    /// </summary>
    public void ChangeAni(int protoID)
    {
            if (ioo.dataManager.playerAttr.GetSkillOpenState(4) && protoID == 3000 && ioo.unitManager.roleTypeId == 1)
            {
                protoID = 3007;
            }
            else if (ioo.dataManager.playerAttr.GetSkillOpenState(31) && protoID == 3000 && ioo.unitManager.roleTypeId == 2)
            {
                protoID = 3100;
            }
        ProtoitemMessage itemMgr = ioo.protoManager.ProtoItemMessageMgr.get(protoID);
        ProtoplayerAnimation bornAni = ioo.protoManager.protoplayerAnimationMgr.get(1);
        ProtoplayerAnimation weaponAni = ioo.protoManager.protoplayerAnimationMgr.get(itemMgr.weapon);
        // The override is created once, wrapping whatever controller the animator had, and
        // installed in its place; later calls reuse it.
        if (o == null)
        {
            o = new AnimatorOverrideController();
            o.runtimeAnimatorController = ani.runtimeAnimatorController;
            ani.runtimeAnimatorController = o;
        }
        // This limit drives the modulo in Attack, so it sets how many steps the chain has before
        // it wraps to 0.
        selfData.maxComboCount = itemMgr.weaponComboCount;
        if (!string.IsNullOrEmpty(weaponAni.idle1))
        {
            o[bornAni.idle1] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.idle1, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.idle2))
        {
            o[bornAni.idle2] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.idle2, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.idle3))
        {
            o[bornAni.idle3] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.idle3, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.idle4))
        {
            o[bornAni.idle4] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.idle4, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.idle5))
        {
            o[bornAni.idle5] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.idle5, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }

        if (!string.IsNullOrEmpty(weaponAni.hurt1))
        {
            o[bornAni.hurt1] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.hurt1, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.hurt2))
        {
            o[bornAni.hurt2] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.hurt2, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.hurt3))
        {
            o[bornAni.hurt3] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.hurt3, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.hurt4))
        {
            o[bornAni.hurt4] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.hurt4, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.hurt5))
        {
            o[bornAni.hurt5] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.hurt5, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }

        // attack1 and attack_back1 are arrays; only their first element is used.
        int index = 0;
        if (!string.IsNullOrEmpty(weaponAni.attack1[index]))
        {
            AnimationClip attack1 = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.attack1[index], AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
            // Combo number 1 gives the event intParameter 0, which Attack_Combo_Hurt uses as
            // weaponTime[0]. asClipLength is false, so time[0] is placed as seconds. The protoID
            // is passed so that a time of 0 or less falls back to one event per entry of this
            // weapon's first attack time.
            if (itemMgr.weaponComboCount > 0)
            {
                ProtoAttackTime attackTime = ioo.protoManager.protoAttackTimeMgr.get(itemMgr.weaponTime[0]);
                AddEvent(attack1, attackTime.time[0], 1, "OnAttack", true, false, protoID);
            }
            o[bornAni.attack1[index]] = attack1;
        }
        if (!string.IsNullOrEmpty(weaponAni.attack2))
        {
            AnimationClip attack2 = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.attack2, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
            if (itemMgr.weaponComboCount > 1)
            {
                ProtoAttackTime attackTime = ioo.protoManager.protoAttackTimeMgr.get(itemMgr.weaponTime[1]);
                // Combo number 2 gives intParameter 1, so this clip's hit reads weaponTime[1].
                // Events are only added if the weapon's chain is long enough to reach this step.
                AddEvent(attack2, attackTime.time[0], 2, "OnAttack",true, false);
            }
            o[bornAni.attack2] = attack2;
        }
        if (!string.IsNullOrEmpty(weaponAni.attack3))
        {
            AnimationClip attack3 = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.attack3, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
            if (itemMgr.weaponComboCount > 2)
            {
                ProtoAttackTime attackTime = ioo.protoManager.protoAttackTimeMgr.get(itemMgr.weaponTime[2]);
                AddEvent(attack3, attackTime.time[0], 3, "OnAttack", true, false);
            }
            o[bornAni.attack3] = attack3;
        }
        if (!string.IsNullOrEmpty(weaponAni.attack_back1[index]))
        {
            AnimationClip attack_back1 = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.attack_back1[index], AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
            if (itemMgr.weaponComboCount > 0)
            {
                // Back clips get an OnAttackBack event at half their length, with the same combo
                // index as their attack.
                AddEvent(attack_back1, 0.5f, 1, "OnAttackBack",true, true);
            }
            o[bornAni.attack_back1[index]] = attack_back1;
        }
        if (!string.IsNullOrEmpty(weaponAni.attack_back2))
        {
            AnimationClip attack_back2 = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.attack_back2, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
            if (itemMgr.weaponComboCount > 1)
            {
                AddEvent(attack_back2, 0.5f, 2, "OnAttackBack", true, true);
            }
            o[bornAni.attack_back2] = attack_back2;
        }
        if (!string.IsNullOrEmpty(weaponAni.attack_back3))
        {
            AnimationClip attack_back3 = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.attack_back3, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
            if (itemMgr.weaponComboCount > 2)
            {
                AddEvent(attack_back3, 0.5f, 3, "OnAttackBack", true, true);
            }
            o[bornAni.attack_back3] = attack_back3;
        }
        if (!string.IsNullOrEmpty(weaponAni.catch1))
        {
            o[bornAni.catch1] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.catch1, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.catch_break))
        {
            o[bornAni.catch_break] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.catch_break, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.death))
        {
            o[bornAni.death] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.death, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.walk1))
        {
            AnimationClip walk1 = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.walk1, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
            // Footstep events at 30% and 57% of walk1's length. save is false, so walk clips are
            // not recorded in animatorEvents. TreadOnTheFloor is the empty receiver, which Unity
            // needs so these events find a method.
            AddEvent(walk1, 0.3f, 12, "TreadOnTheFloor", false, true);
            AddEvent(walk1, 0.57f, 13, "TreadOnTheFloor",false, true);
            o[bornAni.walk1] = walk1;
        }
        if (!string.IsNullOrEmpty(weaponAni.walk2))
        {
            AnimationClip walk2 = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.walk2, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
            float length = walk2.length;
            // length * fraction passed with asClipLength false places the event at that fraction
            // of the clip, for example 0.231 of a 2 s clip gives 0.462 s.
            AddEvent(walk2, length * 0.231f, 21, "TreadOnTheFloor", false, false);
            AddEvent(walk2, length * 0.73f, 22, "TreadOnTheFloor", false, false);
            o[bornAni.walk2] = walk2;
        }
        if (!string.IsNullOrEmpty(weaponAni.walk3))
        {
            AnimationClip walk3 = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.walk3, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
            float length = walk3.length;
            AddEvent(walk3, length * 0.231f, 31, "TreadOnTheFloor", false, false);
            AddEvent(walk3, length * 0.73f, 32, "TreadOnTheFloor", false, false);
            o[bornAni.walk3] = walk3;
        }
        if (!string.IsNullOrEmpty(weaponAni.walk4))
        {
            AnimationClip walk4 = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.walk4, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
            float length = walk4.length;
            AddEvent(walk4, length * 0.231f, 41, "TreadOnTheFloor", false, false);
            AddEvent(walk4, length * 0.63f, 42, "TreadOnTheFloor", false, false);
            o[bornAni.walk4] = walk4;
        }
        if (!string.IsNullOrEmpty(weaponAni.walk5))
        {
            AnimationClip walk5 = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.walk5, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
            float length = walk5.length;
            AddEvent(walk5, length * 0.18f, 51, "TreadOnTheFloor", false, true);
            AddEvent(walk5, length * 0.66f, 52, "TreadOnTheFloor", false, true);
            o[bornAni.walk5] = walk5;
        }
        if (!string.IsNullOrEmpty(weaponAni.Interactivity))
        {
            o[bornAni.Interactivity] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.Interactivity, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.born))
        {
            o[bornAni.born] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.born, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.born_idle))
        {
            o[bornAni.born_idle] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.born_idle, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.fight_idle1))
        {
            o[bornAni.fight_idle1] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.fight_idle1, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.fight_idle2))
        {
            o[bornAni.fight_idle2] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.fight_idle2, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.fight_idle3))
        {
            o[bornAni.fight_idle3] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.fight_idle3, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.fight_idle4))
        {
            o[bornAni.fight_idle4] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.fight_idle4, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.fight_idle5))
        {
            o[bornAni.fight_idle5] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.fight_idle5, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }
        if (!string.IsNullOrEmpty(weaponAni.beatback))
        {
            o[bornAni.beatback] = ioo.resourcesManager.AddAssetOnMainThread(weaponAni.beatback, AssetType.Player, AssetExtension.anim).mainAsset as AnimationClip;
        }

        // Rebinds the animator so it picks up the replaced clips.
        ani.Rebind();
    }

    /// <summary>
    /// Adds attack or footstep events to a clip. With save true, a clip already in animatorEvents
    /// is left alone. A positive time adds one event, either scaled by clip length or taken as
    /// seconds. A time of 0 or less adds one event per entry of the first attack time of item
    /// protoID. intParameter is comboCount - 1, so combo 2 sends 1.
    /// </summary>
    public void AddEvent(AnimationClip clip, float time, int comboCount, string funcName, bool save = true,bool asClipLength = true, int protoID = 0)
    {
        if (save && animatorEvents.ContainsKey(clip))
        {
            return;
        }

        if (time > 0)
        {
            AnimationEvent animationEvent = new AnimationEvent();
            if (asClipLength)
            {
                animationEvent.time = clip.length * time;
            }
            else
            {
                animationEvent.time = time;
            }
            animationEvent.functionName = funcName;
            animationEvent.intParameter = comboCount - 1;
            clip.AddEvent(animationEvent);
        }
        else
        {
            ProtoitemMessage temp = ioo.protoManager.ProtoItemMessageMgr.get(protoID);
            ProtoAttackTime protoAttack = ioo.protoManager.protoAttackTimeMgr.get(temp.weaponTime[0]);
            for (int i = 0; i < protoAttack.time.Count; i++)
            {
                AnimationEvent animationEvent = new AnimationEvent();
                if (asClipLength)
                {
                    animationEvent.time = clip.length * protoAttack.time[i];
                }
                else
                {
                    animationEvent.time = protoAttack.time[i];
                }
                animationEvent.functionName = funcName;
                animationEvent.intParameter = comboCount - 1;
                clip.AddEvent(animationEvent);
            }
        }

        if (save)
        {
            animatorEvents.Add(clip, funcName);
        }
    }

    /// <summary>
    /// Receiver of the OnAttack animation events: plays the weapon sound and then applies the hit
    /// for step index.
    /// </summary>
    public void OnAttack(int index)
    {
        PlayAudio();
        Attack_Combo_Hurt(index);
    }

    void TreadOnTheFloor()
    {

    }
    /// <summary>
    /// Recomputes move speed and the hp bands. The speed is the role's table value, replaced by
    /// skill 8 (role 1) or skill 35 (other roles) when open. The HP ratio is mapped to the top of
    /// its band: 0.45 falls in 0.4 to 0.6 and sends 0.6 to the animator and head icon. At 0.2 or
    /// below, speed drops to 1.3 unless skill 10 or 36 is open. A ratio above 1 matches no band and
    /// changes nothing there.
    /// </summary>
    public void SetHp()
    {
        float hppercent = (float)selfData.currentHp / (float)selfData.selfData.maxHp;
        ProtoPlayerInfo player = ioo.protoManager.ProtoPlayerInfoMgr.get(ioo.unitManager.roleTypeId);
        moveSpeed = player.roleMoveSpeed;
        float _move = moveSpeed ;
        if(ioo.unitManager.roleTypeId == 1)
        {
            if(ioo.dataManager.CurrentSkillIsOpen(8))
            {
                _move = ioo.dataManager.GetFloatSkillValue(8);
            }
        }else 
        {
             if(ioo.dataManager.CurrentSkillIsOpen(35))
            {
                _move = ioo.dataManager.GetFloatSkillValue(35);
            }
        }
        moveSpeed = _move;
        if (hppercent <= 1 && hppercent > .8f)
        {
            PlayAnimationByFloat("hp", 1);
            if (ioo.panelFight != null)
            {
                ioo.panelFight.SetHeadIconAndHeart(1);
            }
        }
        else if (hppercent <= 0.8f && hppercent > 0.6f)
        {
            PlayAnimationByFloat("hp", 0.8f);
            if (ioo.panelFight != null)
            {
                ioo.panelFight.SetHeadIconAndHeart(.8f);
            }
        }
        else if (hppercent <= 0.6f && hppercent > 0.4f)
        {
            PlayAnimationByFloat("hp", 0.6f);
            if (ioo.panelFight != null)
            {
                ioo.panelFight.SetHeadIconAndHeart(0.6f);
            }
        }
        else if (hppercent <= 0.4f && hppercent > 0.2f)
        {
            PlayAnimationByFloat("hp", 0.4f);
            if (ioo.panelFight != null)
            {
                ioo.panelFight.SetHeadIconAndHeart(0.4f);
            }
        }
        else if (hppercent <= 0.2f)
        {
            PlayAnimationByFloat("hp", 0.2f);
            if (ioo.panelFight != null)
            {
                ioo.panelFight.SetHeadIconAndHeart(0.2f);
            }
            if(ioo.unitManager.roleTypeId == 1)
            {
                if(!ioo.dataManager.CurrentSkillIsOpen(10))
                {
                    moveSpeed = 1.3f;
                }
            }else 
            {
                if(!ioo.dataManager.CurrentSkillIsOpen(36))
                { 
                    moveSpeed = 1.3f;
                }
            }
        }
    }
    /// <summary>
    /// Changes the delirious meter, stored as a value inside the current bar plus a bar count. Type
    /// 3 subtracts; every other type adds, unless the fight panel's isStopLoseDie is set. The
    /// result is then carried between bars, clamped to the limits, and stored in the data manager.
    /// </summary>
    public void LostDelirious(int deliriousValue, int type = 1)
    {
        setDeliriousType = type;
        //神智减少
        if (setDeliriousType == 3)
        {
            selfData.currentDelirious -= deliriousValue;
        }
        else
        {
            if (!ioo.panelFight.isStopLoseDie)
            {
                selfData.currentDelirious += deliriousValue;
            }
        }

        if (selfData.currentDelirious <= 0)
        {
            // Going to 0 or below borrows a bar while more than one is left: with max 45, count 2
            // and value -5, the result is count 1 and value 40. With one bar or fewer, both are
            // zeroed and the panel's UpdateDelirious(1) is called.
            if (selfData.deliriousCount > 1)
            {
                selfData.deliriousCount--;
                selfData.currentDelirious += SelfData.selfData.maxDelirious;
            }
            else
            {
                selfData.currentDelirious = 0;
                selfData.deliriousCount = 0;
                ioo.panelFight.UpdateDelirious(1);
            }
        }
        else if (selfData.currentDelirious >= SelfData.selfData.maxDelirious)
        {
            if (selfData.deliriousCount < SelfData.selfData.maxDeliriousCount)
            {
                if (type == 1)
                {
                    // Type 1 carries overflow into whole bars at once. With max 45, maxCount 3,
                    // count 1 and value 100, it steps to count 2 with 55, then count 3 with 10. If
                    // the bar limit is reached first, the value is clamped to one full bar.
                    while (selfData.currentDelirious >= SelfData.selfData.maxDelirious)
                    {
                        if (selfData.deliriousCount < SelfData.selfData.maxDeliriousCount)
                        {
                            selfData.deliriousCount++;
                            selfData.currentDelirious -= SelfData.selfData.maxDelirious;
                        }
                        else
                        {
                            selfData.currentDelirious = SelfData.selfData.maxDelirious;
                            selfData.deliriousCount = SelfData.selfData.maxDeliriousCount;
                            break;
                        }
                    }
                }
                else
                {
                    // Other types work on a copy and apply changes through SetSliderValue
                    // coroutines after 0.1 s. deliriousCount does not change until they run, so
                    // the count check in the loop below sees the count from before the loop.
                    int value = selfData.currentDelirious;
                    if (selfData.deliriousCount == 0)
                    {
                        selfData.deliriousCount++;
                        value -= SelfData.selfData.maxDelirious;
                        if (value > 0)
                        {
                            StartCoroutine(SetSliderValue(0, 1));
                            StartCoroutine(SetSliderValue(value, 0));
                        }
                        Debug.LogWarning("当神智为0神智数量-----" + selfData.deliriousCount + "当前神智值----- " + selfData.currentDelirious);

                    }
                    while (value > SelfData.selfData.maxDelirious)
                    {
                        if(selfData.deliriousCount < SelfData.selfData.maxDeliriousCount)
                        {
                            value -= SelfData.selfData.maxDelirious;
                            StartCoroutine(SetSliderValue(0, 1));
                            StartCoroutine(SetSliderValue(value, 0));
                            Debug.LogWarning("神智数量-----" + selfData.deliriousCount +"当前神智值----- " + selfData.currentDelirious);
                        }
                        else
                        {
                            selfData.currentDelirious = SelfData.selfData.maxDelirious;
                            selfData.deliriousCount = SelfData.selfData.maxDeliriousCount;
                            value = 0;
                        }
                    }
                }
                
            }
            else
            {
                selfData.currentDelirious = SelfData.selfData.maxDelirious;
            }
        }
        else
        {
            // A value inside the bar with no bars counted starts the first bar.
            if (selfData.deliriousCount == 0)
            {
                selfData.deliriousCount++;
            }
        }
        ioo.dataManager.SetCurDelirious(selfData.currentDelirious);
        ioo.dataManager.SetCurDeliriouCount(selfData.deliriousCount);
        if(ioo.sceneManager.currentSceneId == 90101)
        {
            // In scene 90101 the total is stored as whole bars of 45 plus the current value. Count
            // 3 and value 20 give 110; with count 0, only the current value is used.
            int curMp = selfData.deliriousCount == 0 ? selfData.currentDelirious : (selfData.deliriousCount - 1) * 45 + selfData.currentDelirious;
            ioo.dataManager.SetLocalMp(curMp);
        }
    }

    /// <summary>
    /// After 0.1 s, sets the current value to changeValue and adds count to the bar count; used by
    /// LostDelirious for non-type-1 changes.
    /// </summary>
    IEnumerator SetSliderValue(int changeValue, int count)
    {
        yield return new WaitForSeconds(0.1f);
        selfData.currentDelirious = changeValue;
        selfData.deliriousCount += count;
    }

    /// <summary>
    /// Takes damage, clamping HP at 0, and cancels any combo. With setForward, the player turns
    /// toward the attacker, or away from it when the hit is a back attack coming from behind.
    /// Either way only the horizontal direction changes. SetHp is not called here.
    /// </summary>
    public override void LostHp(LostHpInfo info)
    {
        int hp = selfData.currentHp;
        hp -= info.lostHpValue;
        selfData.currentHp = Mathf.Max(0, hp);

        ClearAttack();
        stopMove = true;
        if (info.setForward)
        {
            Vector3 dir = Vector3.Normalize(info.attackTarget.transform.position - this.transform.position);

            if (Vector3.Dot(dir, this.transform.forward) > 0 || !info.isBackAttack)
            {
                this.transform.forward = new Vector3(dir.x, this.transform.forward.y, dir.z);
            }
            else
            {
                this.transform.forward = -new Vector3(dir.x, this.transform.forward.y, dir.z);
            }

            // A pending SetStopMove is only stopped in the setForward branch; a new one always
            // starts below.
            if (setStopMove != null)
            {
                StopCoroutine(setStopMove);
            }
        }
        //进行控制霸体时期
        setStopMove = StartCoroutine(SetStopMove());




    }
    /// <summary>
    /// Clears stopMove 0.1 s after the latest hit that started it.
    /// </summary>
    IEnumerator SetStopMove()
    {
        yield return new WaitForSeconds(0.1f);
        stopMove = false;
        setStopMove = null;
    }
    /// <summary>
    /// Eases the facing toward direction on the horizontal plane, then moves along the new facing
    /// rather than along direction itself. The step is flat, with y zeroed, and is moveSpeed per
    /// second: about 0.028 units per frame at 1.7 and 60 fps.
    /// </summary>
    public override void Move(Vector3 direction)
    {

        Vector3 newForward = this.transform.forward;
        newForward.x = direction.normalized.x;
        newForward.z = direction.normalized.z;
        newForward.y = 0;
        this.transform.forward = Vector3.Lerp(this.transform.forward, newForward, Time.deltaTime * rotationSpeed);
        if (GetChara)
        {
            Vector3 velocity = this.transform.forward * Time.deltaTime * moveSpeed;
            velocity.y = 0;
            GetChara.Move(velocity);
        }
    }

    /// <summary>
    /// Only clears the walk parameter; the character controller is not touched.
    /// </summary>
    public override void StopMove()
    {
        PlayAnimationByBool("walk", false);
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
    /// Skips a trigger equal to the last one sent unless repeter is true, so repeated calls to the
    /// same state do not queue the trigger again.
    /// </summary>
    public override void PlayAnimationByTrigger(string key, bool repeter)
    {
        if (ani)
        {
            if (lastTrigger != key || repeter)
            {
                lastTrigger = key;
                ani.SetTrigger(key);
            }
        }
    }
    /// <summary>
    /// Always reads layer 0 and ignores the layer argument. It returns false during any transition,
    /// so a state that is still blending in does not count as playing yet.
    /// </summary>
    public override bool IsPlayAction(string key, int layer = 0)
    {
        if (ani)
        {
            return ani.GetCurrentAnimatorStateInfo(0).IsName(key) && !ani.IsInTransition(0);
        }
        return false;
    }

    /// <summary>
    /// The reverse case: true only while the current state on layer 0 is key and a transition is in
    /// progress.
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
    /// Normalised time of the current layer-0 state; the integer part counts completed loops, so
    /// 1.3 means 30% into the second loop. Returns 0 without an animator.
    /// </summary>
    public override float GetCurrActionPlayTime()
    {
        if (ani)
        {
            return ani.GetCurrentAnimatorStateInfo(0).normalizedTime;
        }
        return 0;
    }

    /// <summary>
    /// Capsule overlap test between the two points with the given radius and layer mask; the result
    /// is logged before it is returned.
    /// </summary>
    bool CheckCollision(Vector3 point1, Vector3 point2, int layermask, float radius)
    {
        bool isCollision = Physics.CheckCapsule(point1, point2, radius, layermask);
        Debug.LogWarning(isCollision);
        return isCollision;
    }
    /// <summary>
    /// Initialize runs on each enable, and the scene-loaded subscription is paired with its removal
    /// in OnDisable so a re-enabled player holds only one handler.
    /// </summary>
    void OnEnable()
    {
        Initialize();
        SceneManager.onSceneOver += OnSceneLoadOver;
    }
    void OnDisable()
    {
        ClearAttack();
        SceneManager.onSceneOver -= OnSceneLoadOver;
    }
    /// <summary>
    /// Places the player after a scene finishes loading. The door key is scene id * 10 + door id,
    /// for example scene 90103 with door 2 gives 901032. Entering a non-main scene through a door
    /// uses createPlayerPoint. Returning to 90101 uses the last scene's door mainScenePlayerPoint,
    /// and otherwise the last scene's instance-level entry. Index 0 is a position and index 1 Euler
    /// angles.
    /// </summary>
    void OnSceneLoadOver(int sceneID, int chunkID)
    {
        // This branch builds the key from currentSceneId, not from the sceneID argument.
        if (sceneID != 90101 && sceneID != 90102 && ioo.sceneManager.curDoorID != 0)
        {
            int doorID = ioo.sceneManager.currentSceneId * 10 + ioo.sceneManager.curDoorID;
            Protolevel_doorId door = ioo.protoManager.Protolevel_doorIdMgrTabel.get(doorID);
            ioo.unitManager._mainPlayer.transform.position = door.createPlayerPoint[0];
            ioo.unitManager._mainPlayer.transform.rotation = Quaternion.Euler(door.createPlayerPoint[1]);
            Debug.LogWarning("从主场景进入另一个场景的位置");
        }
        else if (sceneID == 90101 && ioo.sceneManager.lastSceneId != 0 && ioo.sceneManager.lastSceneId != 1)
        {
            int doorID = ioo.sceneManager.lastSceneId * 10 + ioo.sceneManager.curDoorID;
            Protolevel_doorId door = ioo.protoManager.Protolevel_doorIdMgrTabel.get(doorID);
            ioo.unitManager._mainPlayer.transform.position = door.mainScenePlayerPoint[0];
            ioo.unitManager._mainPlayer.transform.rotation = Quaternion.Euler(door.mainScenePlayerPoint[1]);
            Debug.LogWarning("回到主场景时的位置");
        }
        else if (ioo.sceneManager.nextSceneId != 0 && ioo.sceneManager.lastSceneId != 0 && ioo.sceneManager.lastSceneId != 1)
        {
            Protoinstance_level instance = ioo.protoManager.Protoinstance_levelMgrTable.get(
                ioo.sceneManager.lastSceneId);
            ioo.unitManager._mainPlayer.transform.position = instance.mainScenePlayerPoint[0];
            ioo.unitManager._mainPlayer.transform.rotation = Quaternion.Euler(instance.mainScenePlayerPoint[1]);
            Debug.LogWarning("从前一个场景进入另一个场景的位置");
        }

        // Cleared after every load, whichever branch ran, so the third case only applies to the
        // load that directly follows setting nextSceneId.
        ioo.sceneManager.nextSceneId = 0;
    }

    /// <summary>
    /// When the player's controller bumps an NPC that is moving, controlled or guarding, the NPC is
    /// moved along the push direction for one frame, with its vertical component replaced by the
    /// NPC's forward y.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        NpcFsmController npc = hit.gameObject.GetComponent<NpcFsmController>();
        if (npc != null && npc.fsm != null)
        {
            if (npc.fsm.CurrentState == NpcState.NpcFsmState_Move || npc.fsm.CurrentState == NpcState.NpcFsmState_Controll || npc.fsm.CurrentState == NpcState.NpcFsmState_Guard)
            {
                Vector3 velocity = hit.moveDirection;
                velocity.y = npc.transform.forward.y;
                npc.selfController.GetChara.Move(velocity * Time.deltaTime);

            }
        }
    }
}
