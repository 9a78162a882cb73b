/*
 * Drives a stationary damageable unit whose hp is saved through DataManager and restored each time
 * the object is enabled. At zero hp, enabling turns off the collider and plays the Open clip;
 * otherwise the unit joins UnitManager, with registration in two scene ids gated by
 * PlayerAnimController.CanHitLaoLong. The OnLaoLongOpen event adds it later and then unsubscribes.
 * LostHp applies hit damage and optional skill damage, saves the hp, starts a delayed bonus-damage
 * coroutine, and plays the Die or Hurt clip. Update fires OnLaoLongBreak once the Die clip passes
 * 10%, and refreshes the fight panel's hp slider.
 */
using UnityEngine;
using System.Collections;
using System;
[Serializable]
public class NpcItemAnimationInfo
{
    public string Hurt = "Qiulong_hurt";
    public string Die = "Qiulong_break";
    public string Open = "Qiulong_open_idle";
}

/// <summary>
/// The hp passed in is only a starting value; NpcItem.Initialize overwrites it with the saved
/// value.
/// </summary>
public class NpcItemData
{
    public int currentHp;

    public ProtomonstorInfo selfData;

    public NpcItemData(int protoID, int hp, int storyID)
    {
        this.selfData = Singleton<ProtoManager>.instance.ProtoMonstorInfoMgrTabel.get(protoID);
        this.currentHp = hp;
    }
}

public class NpcItem : Unit
{
    public Animation ani;

    public NpcItemData selfData;

    public new BoxCollider collider;

    public NpcItemAnimationInfo ani_info;

    /// <summary>
    /// Keeps OnLaoLongBreak to a single firing per enable; Initialize resets it.
    /// </summary>
    private bool breakEventFired;

    private void OnEnable()
    {
        Initialize();
    }
    public override void Initialize()
    {
        ani = GetComponent<Animation>();
        selfData = new NpcItemData(protoID, 0, 0);
        breakEventFired = false;
        // The saved hp replaces the 0 passed to NpcItemData above, so enabling the object again
        // resumes from the stored value.
        selfData.currentHp = Singleton<DataManager>.instance.GetQiuLongInfoAllStr(protoID);
        if (collider != null && selfData.currentHp <= 0)
        {
            //关闭碰撞盒
            collider.enabled = false;
            //播放开启防御网动画
            PlayAnimation(ani_info.Open);      //防御网，自动播放开启动画
        }

        if (selfData.currentHp > 0)
        {
            //新手引导关卡中,老龙可打时才加入
            if (Singleton<SceneManager>.instance.currentSceneId == 101012 || Singleton<SceneManager>.instance.currentSceneId == 101011)
            {
                int id = Singleton<ProtoManager>.instance.Protoinstance_levelMgrTable.get(Singleton<SceneManager>.instance.currentSceneId).curLevelQiulongId;   //当前的老龙id
                if (PlayerAnimController.instance.CanHitLaoLong(id))
                {
                    Singleton<UnitManager>.instance.AddNpc(protoID, this);
                }
            }
            else
            {
                Singleton<UnitManager>.instance.AddNpc(protoID, this);
            }
        }
        
        // Registers on every enable. AddCurrentNpcItem removes the handler after its first call,
        // so joining UnitManager this way happens once per registration.
        Singleton<EventSystemManager>.instance.RegesterEvent("OnLaoLongOpen", AddCurrentNpcItem);
    }

    private void AddCurrentNpcItem(object[] args)
    {
        Singleton<UnitManager>.instance.AddNpc(protoID, this);
        Singleton<EventSystemManager>.instance.RemoveEvent("OnLaoLongOpen", AddCurrentNpcItem);
    }

    public override void PlayAnimation(string clipName)
    {
        if (ani)
        {
            ani.Play(clipName);
        }
    }

    /// <summary>
    /// Returns the clip's normalizedTime, or 0 when the clip is not playing or there is no
    /// Animation component; Update uses it to detect Die progress.
    /// </summary>
    public float GetCurrActionPlayTime(string clipName)
    {
        if (ani)
        {
            if (ani.IsPlaying(clipName))
            {
                return ani[clipName].normalizedTime; ;
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return 0;
        }
    }

    public bool IsPlayingAnimation(string clipName)
    {
        if (ani && ani.IsPlaying(clipName))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 技能附加伤害
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    IEnumerator LostAdditionalHurt(LostHpInfo info)
    {
        // Runs one second after each hit and does nothing when an earlier hit has already brought
        // hp to zero.
        yield return new WaitForSeconds(1f);
        if (selfData.currentHp <= 0)
            yield break;

        ProtoSkillInfo tabel_data = null;
        // Role type 1 checks skill 14 before 13; other roles check 40 before 39. Only the first
        // unlocked skill counts.
        if (Singleton<UnitManager>.instance.roleTypeId == 1)
        {
            if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(14))
                tabel_data = Singleton<ProtoManager>.instance.protoSkillInfoMgr.get(14);
            else if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(13))
                tabel_data = Singleton<ProtoManager>.instance.protoSkillInfoMgr.get(13);
        }
        else
        {
            if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(40))
                tabel_data = Singleton<ProtoManager>.instance.protoSkillInfoMgr.get(40);
            else if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(39))
                tabel_data = Singleton<ProtoManager>.instance.protoSkillInfoMgr.get(39);
        }
        if (tabel_data != null)
        {
            int add_value = 0;
            // The first effect value must parse as an int. For example, "25" takes 25 hp off and
            // clamps at 0; a parse failure logs an error and leaves hp unchanged.
            if (tabel_data.skillEffectValue.Count > 0 && int.TryParse(tabel_data.skillEffectValue[0], out add_value))
            {
                //扣血
                selfData.currentHp -= add_value;
                selfData.currentHp = Mathf.Max(0, selfData.currentHp);

                Singleton<panelFight>.instance.isShowSlider = true;
                Singleton<DataManager>.instance.SetQiulongInfo(protoID, selfData.currentHp);
                if (selfData.currentHp <= 0)
                {
                    // The bonus can finish the target, so like LostHp it calls
                    // RemoveNpc here.
                    PlayAnimation(ani_info.Die);       //打掉下去的动画
                    Singleton<UnitManager>.instance.RemoveNpc(protoID);
                    Singleton<AudioManager>.instance.PlayShort("Audio_tiemen_die", false, false);
                }
            }
            else
            {
                Debug.LogError(string.Format("skillEffectValue ERROR ID :{0}", tabel_data.id));
            }
        }
    }

    /// <summary>
    /// Ignored while hitLaolong is false; a hit on an already dead unit only turns off the
    /// collider.
    /// </summary>
    public override void LostHp(LostHpInfo info)
    {
        //老龙处于不能打的状态时，直接跳出
        if (!PlayerAnimController.instance.hitLaolong)
            return;
        //如果已经死了，直接跳出、关闭碰撞盒
        if (selfData.currentHp <= 0)
        {
            if (collider != null)
            {
                collider.enabled = false;
            }
            return;
        }

        ShowBloodInfo();
        Singleton<panelFight>.instance.timer = 0;
        Singleton<panelFight>.instance.isShowSlider = true;
        //重新设置血量ui
        Singleton<panelFight>.instance.laolong.SetActive(true);
        // The sliders show hp from before this hit's damage, for example 300 of 1000 gives 0.3.
        Singleton<panelFight>.instance.laolongSlider.value = (float)selfData.currentHp / (float)selfData.selfData.m_allHP;
        Singleton<panelFight>.instance.laolongFollowSlider.value = (float)selfData.currentHp / (float)selfData.selfData.m_allHP;

        // Unlike the coroutine, hp is not clamped here, so it can be saved below zero.
        selfData.currentHp -= info.lostHpValue;
        #region 技能反伤
        //反弹与普攻
        if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(31))
        {
            //只有部分武器再显示反弹效果
            if (Singleton<panelFight>.instance.curEquipID == 1 ||
                Singleton<panelFight>.instance.curEquipID == 0)
            {
                //反弹伤害大小
                int addNoWeaponHurt_1 = 0;
                addNoWeaponHurt_1 += Singleton<DataManager>.instance.GetSkillValue(32);
                selfData.currentHp -= addNoWeaponHurt_1;
            }
        }
        #endregion

        if (info.hurtEffect != null && info.hurtEffect.Length > 0)
        {
            PlayEffect(info.hurtEffect, null);
        }
        Singleton<DataManager>.instance.SetQiulongInfo(protoID, selfData.currentHp);
        // Each hit schedules its own bonus damage, so several quick hits give several delayed
        // deductions.
        StartCoroutine(LostAdditionalHurt(info));

        //最后一下打完龙 消失下去
        if (selfData.currentHp <= 0)
        {
            PlayAnimation(ani_info.Die);       //打掉下去的动画
            Singleton<AudioManager>.instance.PlayShort("Audio_tiemen_die", false, false);//打掉下去的声音
            Singleton<UnitManager>.instance.RemoveNpc(protoID);
        }
        else
        {

            PlayAnimation(ani_info.Hurt);
            Singleton<AudioManager>.instance.PlayShort("Audio_Tiemen_hit", false, false);
        }
        Debug.Log("伤害值-------------------------------------：" + selfData.currentHp);
    }

    private void ShowBloodInfo()
    {
        ioo.uiManager.AddSingleBillboardKB(selfData.selfData.id, gameObject, 1, 2);
    }

    /// <summary>
    /// The break event waits until the Die clip is more than 10% played, not the moment it starts.
    /// </summary>
    void Update()
    {
        //死亡动画播放超过10%时，触发老龙破碎事件
        if (!breakEventFired && GetCurrActionPlayTime(ani_info.Die) > 0.1f)
        {
            breakEventFired = true;
            Singleton<EventSystemManager>.instance.ExcuteEvent("OnLaoLongBreak");
        }


        if (Singleton<panelFight>.instance == null || PlayerAnimController.instance == null)
        {
            return;
        }

        PlayerAnimController.instance.SetLaoLongSliderPos();
        // isShowSlider works as a one-frame request: LostHp and the coroutine set it, and this
        // clears it after refreshing the slider.
        if (Singleton<panelFight>.instance.isShowSlider)
        {
            Singleton<panelFight>.instance.isShowSlider = false;
            Singleton<panelFight>.instance.SetLaoLongSlider();
        }
    }
}
