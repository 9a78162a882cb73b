/*
 * Handles the player lying down to rest and regain HP. Enter computes a countdown from the missing
 * HP, registers the dream and skill-click events and starts IsLay_Down, which waits for lay_idle
 * before listening to joystick movement. Update advances the countdown through ShowAddHpTime only
 * while lay_idle or lay_down plays, and adds recover_hp every time_hp ticks. The first joystick
 * move plays lay_up and starts ChangeIdle, which switches to Idle once an idle or weak action
 * plays. Exit turns recovery off, removes the events, stores the current HP and stops ChangeIdle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PlayerFightState_lay : IGFSMState<PlayerAiController>
{
    /// <summary>
    /// Holds the entity from Enter for the event handlers and coroutines, which get no entity
    /// argument.
    /// </summary>
    public PlayerAiController entityDate;
    float layTime;
    /// <summary>
    /// Collects unscaled seconds until a whole one can be spent as a tick in ShowAddHpTime.
    /// </summary>
    private float times;
    /// <summary>
    /// The countdown in whole seconds until HP is full, shown as mm:ss.
    /// </summary>
    private int needTime;
    bool isShowAddHpSkillLabel = false;
    /// <summary>
    /// HP added per heal: the proto's base recover_hp plus the skill bonus found in
    /// CalculateAddHpTime.
    /// </summary>
    private int recover_hp;
    /// <summary>
    /// Counts ticks since the last heal; a heal happens when it reaches time_hp.
    /// </summary>
    private float timer_recover;
    private Coroutine changeIdle;
    public void Enter(PlayerAiController entity, params object[] args)
    {
        Singleton<panelFight>.instance.isLaySafe = true;
		PlayerAnimController.instance.ShowUpHpBtn(false);
        entityDate = entity;
        // Computed before ShowAddHpTime below, so the first countdown text uses the new needTime.
        CalculateAddHpTime();
        // args[0] true means the player is already lying, so the lay_down trigger is skipped.
        bool isSave = Util.GetArgs<bool>(args, 0);
        if (!isSave)
        {
            entity.selfController.PlayAnimationByTrigger("lay_down");
        }
        isShowAddHpSkillLabel = false;
        // Not kept in a field; the coroutine ends by itself once lay_idle plays.
        entity.StartCoroutine(IsLay_Down());
        // Writes the starting text at once, and this call also counts this frame's time toward the
        // first tick.
        ShowAddHpTime(entityDate);
		panelJoystick.instance.openBagBtn.SetActive(false);
        Singleton<panelFight>.instance.addHpObj.SetActive(true);
		Singleton<EventSystemManager>.instance.RegesterEvent("OnDreamUp", OnDreamUp);
		Singleton<EventSystemManager>.instance.RegesterEvent("OnDreamDown", OnDreamDown);
		// A skill click recalculates the countdown because the skill-based heal amount may have
		// changed. This handler is removed in Exit.
		Singleton<EventSystemManager>.instance.RegesterEvent("OnClickSkill", OnClickSkill);
		Singleton<panelFight>.instance.PlayUITween(Singleton<panelFight>.instance.addHpObj, true);

	}

	private void OnClickSkill(object[] args)
	{
		CalculateAddHpTime();
	}

    /// <summary>
    /// needTime is the missing HP divided by recover_hp, rounded up, times time_hp. With maxHp 100,
    /// currentHp 35, recover_hp 20 and time_hp 5: 65 / 20 = 3, 3 * 5 = 15, and 65 % 20 = 5 &gt; 0
    /// adds 5, giving 20 ticks for four heals. At full HP the values from the last call are kept,
    /// but the tick counters reset and OpenRecover(1, true) runs either way.
    /// </summary>
    void CalculateAddHpTime()
    {
        if (entityDate.selfController.SelfData.currentHp < entityDate.selfController.SelfData.selfData.maxHp)
        {
		

            ProtoPlayerInfo node = entityDate.selfController.SelfData.selfData;
            int skillAddHp = 0;
			// Role 1 takes the first skill pair and any other role the second. In each pair the
			// first skill's value is used unless it is 0.
			if(Singleton<UnitManager>.instance.roleTypeId == 1)
			{
				skillAddHp = Singleton<DataManager>.instance.GetSkillValue(26);
				skillAddHp = skillAddHp == 0 ? Singleton<DataManager>.instance.GetSkillValue(3) : skillAddHp;
			}else
			{
				skillAddHp = Singleton<DataManager>.instance.GetSkillValue(30);
				skillAddHp = skillAddHp == 0 ? Singleton<DataManager>.instance.GetSkillValue(29) : skillAddHp;
                
			}

            recover_hp = node.recover_hp + skillAddHp;
            needTime = ((node.maxHp - entityDate.selfController.SelfData.currentHp) / recover_hp) * node.time_hp;
            needTime = needTime + (((node.maxHp - entityDate.selfController.SelfData.currentHp) % recover_hp) > 0 ? node.time_hp : 0);
        }
        times = 0;
        timer_recover = 0;
        Singleton<DataManager>.instance.OpenRecover(1, true);
    }

    void ShowAddHpSkillLabel()
    {
        // At full HP no tip is scheduled. Update still sets its flag, so the tip is not retried
        // during this stay.
        if (entityDate.selfController.SelfData.currentHp < entityDate.selfController.SelfData.selfData.maxHp)
        {
            entityDate.StartCoroutine(ShowLabel());
        }
    }


    IEnumerator ShowLabel()
    {
        yield return new WaitForSeconds(2);

        // Skills are checked in the same order as the heal bonus in CalculateAddHpTime. The label
        // shows the tips of the first open skill of the pair, or is cleared when neither is open.
        ProtoSkillInfo tabel_data = null;
		if(Singleton<UnitManager>.instance.roleTypeId == 1)
		{
			if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(26))
			{
				tabel_data = Singleton<ProtoManager>.instance.protoSkillInfoMgr.get(26);
				Singleton<panelFight>.instance.skillLabel1.text = tabel_data.skillTips;
			}
			else if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(3))
			{
				tabel_data = Singleton<ProtoManager>.instance.protoSkillInfoMgr.get(3);
				Singleton<panelFight>.instance.skillLabel1.text = tabel_data.skillTips;
			}
			else
			{
				Singleton<panelFight>.instance.skillLabel1.text = string.Empty;
			}
		}else
		{
			if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(30))
			{
				tabel_data = Singleton<ProtoManager>.instance.protoSkillInfoMgr.get(30);
				Singleton<panelFight>.instance.skillLabel1.text = tabel_data.skillTips;
			}
			else if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(29))
			{
				tabel_data = Singleton<ProtoManager>.instance.protoSkillInfoMgr.get(29);
				Singleton<panelFight>.instance.skillLabel1.text = tabel_data.skillTips;
			}
			else
			{
				Singleton<panelFight>.instance.skillLabel1.text = string.Empty;
			}
        }
        Singleton<panelFight>.instance.PlayUITween(Singleton<panelFight>.instance.skillLabel1.gameObject, true);
    }

    private void OnDreamUp(object[] args)
    {
        // HP is passed as a ushort, which keeps it unchanged only from 0 to 65535.
        Singleton<DataManager>.instance.RefreshRecoverHp(false, (ushort)entityDate.selfController.SelfData.currentHp);
        Singleton<DataManager>.instance.RefreshRecoverMp(0);
        Singleton<DataManager>.instance.SetRecoverTime(1);
        // The joystick and the rest prompt stay hidden until OnDreamDown shows the joystick and
        // the HP panel again.
        panelJoystick.instance.gameObject.SetActive(false);
        Singleton<panelFight>.instance.take_a_rest.SetActive(false);
        entityDate.selfController.PlayAnimationByTrigger("dream_up");

    }
    private void OnDreamDown(object[] args)
    {
        Singleton<DataManager>.instance.SetRecoverTime(1);
        Singleton<panelFight>.instance.addHpObj.SetActive(true);
        panelJoystick.instance.gameObject.SetActive(true);
        entityDate.selfController.PlayAnimationByTrigger("dream_down");
    }
    IEnumerator IsLay_Down()
    {
        while (true)
        {
            // The joystick handler is added only once lay_idle plays, so moving during the
            // lie-down animation does not start lay_up.
            if (entityDate.selfController.IsPlayAction("lay_idle", 0))
            {
                Singleton<DataManager>.instance.SetRecoverTime(1);
                CloseTips();
                // The handler removes itself on its first call, so only one move event acts.
                EasyJoystick.On_JoystickMove += new EasyJoystick.JoystickMoveHandler(_handlerJoystickMove);
                break;
            }
            yield return 0;
        }
    }

    void CloseTips()
    {
        if (Singleton<UIManager>.instance.getUIPanelState("Tips"))
        {
            Singleton<UIManager>.instance.DestroyUIPanel("Tips");
        }
    }



    private void _handlerJoystickMove(MovingJoystick move)
    {
        Singleton<panelFight>.instance.PlayUITween(Singleton<panelFight>.instance.addHpObj, false);
        entityDate.selfController.PlayAnimationByTrigger("lay_up");
		changeIdle = entityDate.StartCoroutine (ChangeIdle ());
        Singleton<panelFight>.instance.addHpObj.SetActive(false);
        // Passes the HP reached so far to the data manager, the same call OnDreamUp makes.
        Singleton<DataManager>.instance.RefreshRecoverHp(false, (ushort)entityDate.selfController.SelfData.currentHp);
        Singleton<DataManager>.instance.SetRecoverTime(1);
        // A new delegate for the same instance method compares equal to the subscribed one, so
        // this removes the subscription.
        EasyJoystick.On_JoystickMove -= new EasyJoystick.JoystickMoveHandler(_handlerJoystickMove);
    }

	IEnumerator ChangeIdle()
	{
		yield return new WaitForSeconds (2);
		while(true)
		{
			// The loop has no break, so it keeps polling until it is stopped through changeIdle,
			// which Exit does.
			if (entityDate.selfController.IsPlayAction("idle_fight", 0) || entityDate.selfController.IsPlayAction("idle_normal", 0) || entityDate.selfController.IsPlayAction("weak", 0))
			{
				PlayerAnimController.instance.ShowUpHpBtn (true);
				entityDate.ChangeState (PlayerFightState.PlayerFightState_Idle);
                PlayerAnimController.instance.ChangeCameraTriggerState(false);
			}
			yield return 0;
		}
	}

	public void Exit(PlayerAiController entity, params object[] args)
    {

        Singleton<panelFight>.instance.ShowHideSkillBtn(true);
        Singleton<panelFight>.instance.isLaySafe = false;
        layTime = 0;
        timer_recover = 0;
        times = 0;

        // Turns off the recovery that CalculateAddHpTime opened.
        Singleton<DataManager>.instance.OpenRecover(1, false);
        Singleton<panelFight>.instance.take_a_rest.SetActive(false);

		Singleton<EventSystemManager>.instance.RemoveEvent("OnDreamUp", OnDreamUp);
		Singleton<EventSystemManager>.instance.RemoveEvent("OnDreamDown", OnDreamDown);
		Singleton<EventSystemManager>.instance.RemoveEvent("OnClickSkill", OnClickSkill);

        // The HP regained while lying is written to both the local store and playerAttr so it
        // outlasts this state.
        ioo.dataManager.SetLocalHp(entity.selfController.SelfData.currentHp);
		ioo.dataManager.playerAttr.hpValue = entity.selfController.SelfData.currentHp;

		if (changeIdle != null)
		{
			entityDate.StopCoroutine (changeIdle);
		}
		changeIdle = null;

		// With weapon 3000 equipped, each open skill among 4 and 31 calls ChangeWeapon with the
		// same fixed ids, so with both open it runs twice.
		if (entity.selfController.SelfData.CurrentWeapon.id == 3000 && Singleton<DataManager>.instance.CurrentSkillIsOpen(4))
		{
			entity.selfController.ChangeWeapon (3000, 3000, 1000, 1000);
		}
        if (entity.selfController.SelfData.CurrentWeapon.id == 3000 && Singleton<DataManager>.instance.CurrentSkillIsOpen(31))
        {
            entity.selfController.ChangeWeapon(3000, 3000, 1000, 1000);
        }
		// Role 2 gets back the see button that Update hides on every frame.
		if(Singleton<UnitManager>.instance.roleTypeId == 2)
		{
			Singleton<panelFight>.instance.SetIsShowSeeButton(true);
		}
    }

    public void FixedUpdate(PlayerAiController entity, params object[] args)
    {
    }

    public void LateUpdate(PlayerAiController entity, params object[] args)
    {
    }
    public void Remove(PlayerAiController entity, params object[] args)
    {
    }

    public void Update(PlayerAiController entity, params object[] args)
    {
		if(Singleton<panelFight>.instance == null)
		{
			return;
		}

        // Hidden again every frame, so a show from elsewhere lasts at most one frame while lying;
        // Exit shows it again.
        Singleton<panelFight>.instance.ShowHideSkillBtn(false);
		if(Singleton<UnitManager>.instance.roleTypeId == 2)
		{
			Singleton<panelFight>.instance.SetIsShowSeeButton(false);
		}

        // At full HP the countdown text is hidden. It is shown again below only while HP is under
        // max.
        if (entity.selfController.SelfData.currentHp >= entity.selfController.SelfData.selfData.maxHp)
        {
            if (Singleton<panelFight>.instance.addHpTime.gameObject.activeSelf)
            {
                Singleton<panelFight>.instance.addHpTime.gameObject.SetActive(false);
            }
        }

        if (entity.selfController.IsPlayAction("lay_idle", 0) || entity.selfController.IsPlayAction("lay_down", 0))
        {
            // isShowAddHpSkillLabel lets the tip run at most once per stay; Enter resets it.
            if (!isShowAddHpSkillLabel)
            {
                bool isOpen = false;
               
                if (Singleton<UnitManager>.instance.roleTypeId == 1)
                {
                    isOpen = Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(26) || Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(3);
                }
                else
                {
                    isOpen = Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(30) || Singleton<DataManager>.instance.playerAttr.GetSkillOpenState(29);
                }
                if (isOpen)
                {
                    ShowAddHpSkillLabel();
                    isShowAddHpSkillLabel = true;
                }
            }
            Singleton<panelFight>.instance.take_a_rest.SetActive(true);
            // Healing advances only here, so it pauses on any frame where neither lying action
            // plays.
            if (entity.selfController.SelfData.currentHp < entity.selfController.SelfData.selfData.maxHp)
            {
                Singleton<panelFight>.instance.addHpTime.gameObject.SetActive(true);
                ShowAddHpTime(entity);
                layTime += Time.unscaledDeltaTime;
            }
        }
    }

    private void ShowAddHpTime(PlayerAiController entity)
    {

        // needTime is shown as minutes and seconds: 125 gives min 2 and sec 5, "02:05". The text
        // is written before this frame's tick, so it trails by at most one frame.
        int sec = needTime % 60;
        int min = (needTime / 60);
        Singleton<panelFight>.instance.addHpTime.text = (min.ToString("00") + ":" + (sec.ToString("00")));
        // Each call either adds the frame's unscaled time or spends one whole second, never both.
        // So at most one tick happens per frame, the fraction over 1 carries over in times, and
        // the countdown runs even when Time.timeScale is 0.
        if (times>=1)
        {
            needTime -= 1;
            timer_recover += 1;
            needTime = Mathf.Max(0, needTime);
            times -= 1;
        }
        else
        {
            times += Time.unscaledDeltaTime;
        }
        // Every time_hp ticks, recover_hp is added and clamped to maxHp. For example, currentHp
        // 95, recover_hp 20 and maxHp 100 give 100, and reaching max tweens the countdown text
        // out.
        if (timer_recover >= entity.selfController.SelfData.selfData.time_hp)
        {
            timer_recover = 0;
            entity.selfController.SelfData.currentHp += recover_hp;
            entity.selfController.SelfData.currentHp = Mathf.Min(entity.selfController.SelfData.currentHp, entityDate.selfController.SelfData.selfData.maxHp);
            entity.selfController.SetHp();
            if (entity.selfController.SelfData.currentHp >= entity.selfController.SelfData.selfData.maxHp)
            {
                Singleton<panelFight>.instance.PlayUITween(Singleton<panelFight>.instance.addHpTime.gameObject, false);
            }
            layTime -= entity.selfController.SelfData.selfData.time_hp;
        }
    }

}
