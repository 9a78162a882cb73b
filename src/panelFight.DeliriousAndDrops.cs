/*
 * Runs the fight panel's sanity ("delirious") meter, the HP and boss sliders, a play timer, and
 * the survey flow for items dropped by a killed monster. SetDelirious accumulates Time.deltaTime
 * into shared timers: in scene 90101 it regenerates sanity, elsewhere it drains sanity in combat,
 * and once sanity is gone it ticks curExp down instead. Screen effects and tips are switched
 * through shared one-shot flags (isShowEffectBlue/Red/Green, notShowEffect,
 * recoverDeliriousEffect) that each branch re-arms for the others. Slider animations run through
 * the SetSlider coroutine, and setSlider holds the HP animation handle so a new HP change can stop
 * the old one. The drop survey needs SetDieMonstorInfo first; SetDieMonstorSurvey then crouches
 * the player, and ShowMonstorDropTips's unscaled timers call DeletDropEmpty, which walks the
 * monster's code list in dieMonstorDropItems.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class panelFight : Singleton<panelFight> {

    /// <summary>
    /// 增加神智
    /// </summary>
    public void SetDelirious(){
            // Scene 90101 is the only place sanity regenerates here; every other scene takes the
            // drain path in the else branch.
            if (Singleton<SceneManager>.instance.currentSceneId == 90101)
            {
                // Only the first call while recover slot 2 is closed stamps its recover time and
                // opens it. Later calls skip this, and the else branch closes the slot again on
                // every call outside this scene.
                if(!Singleton<DataManager>.instance.GetOpenRecoverState(2)){
                    Singleton<DataManager>.instance.SetRecoverTime(2);
                    Singleton<DataManager>.instance.OpenRecover(2,true);
                }
                // && binds tighter than ||, so regeneration stops when current sanity and the
                // sanity count are both at their maxima, or when the result or enter panel is
                // open.
                if (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious == Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxDelirious &&
                    Singleton<UnitManager>.instance._mainPlayer.SelfData.deliriousCount == Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxDeliriousCount ||
                    ioo.uiManager.getUIPanelState("panelFightResulte")||ioo.uiManager.getUIPanelState("panelEnter"))
                {
                    // While regeneration is blocked, the idle effect is only reset when
                    // notShowEffect is armed by one of the effect-switching branches.
                    if (notShowEffect)
                    {
                        ShowNoDelirousEffect();
                    }
                }
                else
                {
                    // The period is subtracted rather than the timer zeroed, so leftover time
                    // carries over. Example: time_delirious 2 and a timer of 2.1 grant one tick
                    // and leave 0.1.
                    addDeliriousTime += Time.deltaTime;
                    ShowAddMpSkillLabel();
                    if (addDeliriousTime >= Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.time_delirious)
                    {
                        // The bonus depends on the role. Role 1 reads skill value 28 and falls
                        // back to 27 when that returns 0; every other role uses 50, falling back
                        // to 49.
                        int addValue = 0;
                        if(Singleton<UnitManager>.instance.roleTypeId == 1)
                        {
                            addValue = Singleton<DataManager>.instance.GetSkillValue(28);
                            addValue = addValue == 0?Singleton<DataManager>.instance.GetSkillValue(27):addValue;
                        }
                        else
                        {
                            addValue = Singleton<DataManager>.instance.GetSkillValue(50);
                            addValue = addValue == 0?Singleton<DataManager>.instance.GetSkillValue(49):addValue;
                        }
                        // The amount is recover_delirious plus the bonus, e.g. 5 + 3 = 8. The
                        // drain path below calls LostDelirious with -1, so a positive amount is
                        // used here.
                        Singleton<UnitManager>.instance._mainPlayer.LostDelirious(Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.recover_delirious + addValue,1);
                        addDeliriousTime -= Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.time_delirious;
                    }
                    // isShowEffectGreen is re-armed by the drain branches, so the green effect is
                    // reopened after sanity was lost.
                    if (isShowEffectGreen)
                    {
                        IsOpenDeliriousEffect(true);
                    }
                }
            }
            else
            {
                // Leaving scene 90101 closes recover slot 2 every call. RecoverDelirious then runs
                // the role-2 out-of-combat regeneration before the drain logic below.
                Singleton<DataManager>.instance.OpenRecover(2,false);
                RecoverDelirious();
                // This branch runs while any sanity remains, either in the current bar or in the
                // count.
                if (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious > 0 || 
                    Singleton<UnitManager>.instance._mainPlayer.SelfData.deliriousCount > 0)
                {
                    // Putting the camera values back to neutral lets the zero-sanity check further
                    // down run its grey transition again once sanity runs out.
                    cameraGreyRadius = 0f;
                    cameraRontrastRatio = 1f;
                    if(Singleton<UnitManager>.instance.roleTypeId == 1)
                    {
                        SPTip.SetActive(false);
                    }
                    else
                    {
                        SPTip2.SetActive(false);
                    }
                    isShowSPTip = false;
                    // Sanity only drains during a fight and while neither the result panel nor the
                    // enter panel is open.
                    if (Singleton<UnitManager>.instance.playerIsFight&&
                        !ioo.uiManager.getUIPanelState("panelFightResulte")&&!ioo.uiManager.getUIPanelState("panelEnter"))
                    {
                        // The slider's scale tween is enabled as a visual pulse while draining.
                        // Outside combat, role 1 turns it off again.
                        deliriousSlider.gameObject.GetComponent<TweenScale>().enabled = true;
                        deliriousTime += Time.deltaTime;
                        // The drain interval defaults to 1 second. Role 1 reads float skill 12
                        // (falling back to 11) and other roles read 38 (falling back to 37), and
                        // any nonzero result replaces the default. Example: 1.5 means one point is
                        // lost every 1.5 s.
                        float deliriousValue = 1;
                        float time = 0;
                        if(Singleton<UnitManager>.instance.roleTypeId == 1)
                        {
                            time = Singleton<DataManager>.instance.GetFloatSkillValue(12);
                            time = time == 0?Singleton<DataManager>.instance.GetFloatSkillValue(11):time;
                        }
                        else
                        {
                            time = Singleton<DataManager>.instance.GetFloatSkillValue(38);
                            time = time == 0?Singleton<DataManager>.instance.GetFloatSkillValue(37):time;
                        }
                        deliriousValue = time == 0 ? deliriousValue : time;
                        if(deliriousValue != 1)
                        {
                            UnityEngine.Debug.LogWarning("减少神智的时间--------"+deliriousValue);
                        }
                        // Role 1 drains whenever the interval elapses. Role 2 drains only while
                        // isfallIns is false. Other role ids accumulate deliriousTime but never
                        // drain.
                        if(Singleton<UnitManager>.instance.roleTypeId == 1)
                        {
                            if (deliriousTime >= deliriousValue)
                            {
                                Singleton<UnitManager>.instance._mainPlayer.LostDelirious(-1,1);
                                deliriousTime -= deliriousValue;
                            }
                        }
                        else if(Singleton<UnitManager>.instance.roleTypeId == 2)
                        {
                            if (deliriousTime >= deliriousValue &&!isfallIns)
                            {
                                Singleton<UnitManager>.instance._mainPlayer.LostDelirious(-1,1);
                                deliriousTime -= deliriousValue;
                            }
                        }
                        // isShowEffectBlue is a one-shot guard. The first draining frame switches
                        // to the red "SAN down" display and arms the red and green flags, so the
                        // other branches can switch the display again.
                        if (isShowEffectBlue)
                        {
                            isShowEffectBlue = false;
                            notShowEffect = true;
                            isShowEffectRed = true;
                            isShowEffectGreen = true;
                            deliriousEffectGreen.SetActive(false);
                            deliriousEffectRed.SetActive(true);
                            deliriousImg.gameObject.SetActive(true);
                            deliriousDirImg.gameObject.SetActive(true);
                            deliriousImg.spriteName = "Common_Icon_SAN";
                            deliriousDirImg.spriteName = "Common_Icon_down";
                        }
                    }
                    else if(Singleton<UnitManager>.instance.roleTypeId == 1)
                    {
                        // Only role 1 resets the drain timer and stops the pulse outside combat.
                        // Role 2 keeps its partial deliriousTime for the next fight.
                        deliriousTime = 0;
                        deliriousSlider.gameObject.GetComponent<TweenScale>().enabled = false;
                        if (notShowEffect)
                        {
                            ShowNoDelirousEffect();
                        }
                    }
                    
                }
                else
                {
                    // Sanity is fully gone. Comparing against 0.8 and 2.5 makes the grey
                    // transition and tip fire once, because the values are set right after. Later
                    // frames skip this block until the branch above resets them.
                    if (cameraGreyRadius != 0.8f && cameraRontrastRatio != 2.5f)
                    {
                        // Tweens the camera from its current grey radius and contrast to 0.8 and
                        // 2.5. Clearing recoverDeliriousEffect lets RecoverDelirious tween them
                        // back once sanity returns.
                        PlayerAnimController.instance.SetDeliriousEffect(cameraGreyRadius, 0.8f, cameraRontrastRatio, 2.5f,1.5f);
                        cameraGreyRadius = 0.8f;
                        cameraRontrastRatio = 2.5f;
                        recoverDeliriousEffect = false;
                        isShowSPTip = true;
                        if(Singleton<UnitManager>.instance.roleTypeId == 1)
                        {
                            SPTip.SetActive(true);
                            SPTip.GetComponent<TweenAlpha>().ResetToBeginning();
                            SPTip.GetComponent<TweenAlpha>().Play();
                        }
                        else
                        {
                            SPTip2.SetActive(true);
                            SPTip2.GetComponent<TweenAlpha>().ResetToBeginning();
                            SPTip2.GetComponent<TweenAlpha>().Play();
                        }
                    }
                    // No sanity is left to drain, so the slider pulse is stopped.
                    deliriousSlider.gameObject.GetComponent<TweenScale>().enabled = false;
                    // With sanity exhausted, curExp is ticked instead, but only while it is above
                    // zero and neither the result panel nor the enter panel is open.
                    if (Singleton<UnitManager>.instance.curExp > 0 &&
                    !Singleton<UIManager>.instance.getUIPanelState("panelFightResulte") && !ioo.uiManager.getUIPanelState("panelEnter"))
                    {
                        // cutInsTime keeps its fractional remainder. Each full accumulated second
                        // calls SetInsValue(-5) and subtracts 1, and role 2 is again gated by
                        // isfallIns.
                        cutInsTime += Time.deltaTime;
                        if(Singleton<UnitManager>.instance.roleTypeId == 1)
                        {
                            if (cutInsTime >= 1)
                        {
                            SetInsValue(-5);
                            cutInsTime-=1;
                        }
                        }
                        else if(Singleton<UnitManager>.instance.roleTypeId == 2)
                        {
                            if (cutInsTime >= 1&&!isfallIns)
                        {
                            SetInsValue(-5);
                            cutInsTime-=1;
                        }
                        }
                        // isShowEffectRed is the one-shot for this phase. It shows the INS0 down
                        // icon and re-arms isShowEffectBlue, so regaining sanity switches the icon
                        // back.
                        if (isShowEffectRed)
                        {
                            isShowEffectBlue = true;
                            notShowEffect = true;
                            isShowEffectRed = false;
                            isShowEffectGreen = true;
                            deliriousEffectGreen.SetActive(false);
                            deliriousEffectRed.SetActive(true);
                            deliriousImg.gameObject.SetActive(true);
                            deliriousDirImg.gameObject.SetActive(true);
                            deliriousImg.spriteName = "Common_Icon_INS0";
                            deliriousDirImg.spriteName = "Common_Icon_down";
                        }
                    }
                    else
                    {
                        // The timer restarts from zero once curExp is empty or a blocking panel
                        // opens, so the next drain waits a full second.
                        cutInsTime = 0;
                        if (notShowEffect)
                        {
                            ShowNoDelirousEffect();
                        }
                    }
                }
            }
    }


    /// <summary>
    /// 恢复神智
    /// </summary>
    private void RecoverDelirious()
    {

        // Only role 2 regenerates sanity here. It is blocked at full sanity and count, or while
        // the result, enter, material or receive-item panel is open.
        if (Singleton<UnitManager>.instance.roleTypeId == 2)
        {
            if (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious == Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxDelirious
                    && Singleton<UnitManager>.instance._mainPlayer.SelfData.deliriousCount == Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxDeliriousCount
                    || ioo.uiManager.getUIPanelState("panelFightResulte")||ioo.uiManager.getUIPanelState("panelEnter")
                    || ioo.uiManager.getUIPanelState("panelGetMaterialKB")||ioo.uiManager.getUIPanelState("panelReceiveItemKB"))
            {
                if (notShowEffect)
                {
                    ShowNoDelirousEffect();
                }
            }
            else if(!Singleton<UnitManager>.instance.playerIsFight){
                // Regeneration only runs outside combat and uses the same carry-over timer as the
                // scene-90101 path, with skill 50 falling back to 49 as the bonus.
                addDeliriousTime += Time.deltaTime;
                // While isOnClickSeeEffectBtn is set, no sanity is granted and the timer is held
                // at 0, so a full interval must pass after the button state clears.
                if (addDeliriousTime >= Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.time_delirious && !isOnClickSeeEffectBtn)
                {
                    int addValue = Singleton<DataManager>.instance.GetSkillValue(50);
                    addValue = addValue == 0?Singleton<DataManager>.instance.GetSkillValue(49):addValue;
                    Singleton<UnitManager>.instance._mainPlayer.LostDelirious(Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.recover_delirious + addValue,1);
                    addDeliriousTime -= Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.time_delirious;
                }
                else if(isOnClickSeeEffectBtn){
                    addDeliriousTime = 0;
                }
                else
                {
                    // isShowEffectGreen is set on frames where the interval hasn't elapsed yet, so
                    // the green effect opens at the next check.
                    isShowEffectGreen = true;
                }
                if (isShowEffectGreen && !isOnClickSeeEffectBtn)
                {
                    IsOpenDeliriousEffect(true);
                }
                else
                {
                    // While the see-effect button is active, the display is forced back to the red
                    // "SAN down" icon instead of the green effect.
                    deliriousEffectGreen.SetActive(false);
                    deliriousEffectRed.SetActive(true);
                    deliriousImg.gameObject.SetActive(true);
                    deliriousDirImg.gameObject.SetActive(true);
                    deliriousImg.spriteName = "Common_Icon_SAN";
                    deliriousDirImg.spriteName = "Common_Icon_down";
                }
                // Once any sanity is regained, the grey camera tweens back to 0 and 1 a single
                // time. recoverDeliriousEffect guards this until the zero-sanity branch clears it
                // again.
                if (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious > 0)
                {
                    if (!recoverDeliriousEffect)
                    {
                        PlayerAnimController.instance.SetDeliriousEffect(cameraGreyRadius, 0, cameraRontrastRatio, 1, 1.5f);
                        cameraGreyRadius = 0;
                        cameraRontrastRatio = 1;
                        recoverDeliriousEffect = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置血玉值
    /// </summary>
    /// <param name="add">Add.</param>
    IEnumerator SetInsValue(int add, int lastIns)
    {
        // The zero-second wait only defers the work to a later frame.
        yield return new WaitForSeconds(0);
        // The step size aims for a fixed number of frames. Gains above 40 step by add/40 (integer
        // division, e.g. 200 gives 5 per frame over 40 frames), and gains of 10000 or more step by
        // add/80. Smaller gains step by 1.
        int addValue = 1;
        if (add > 0)
        {
            if (Mathf.Abs(add) > 40 && Mathf.Abs(add) < 10000)
            {
                addValue = Mathf.Abs(add) / 40;
            }
            else if (Mathf.Abs(add) >= 10000)
            {
                addValue = Mathf.Abs(add) / 80;
            }
            while (add > 0)
            {
                // The last step is clamped to what is left, so the label ends exactly on lastIns +
                // add.
                if (add < addValue)
                {
                    addValue = add;
                }
                lastIns += addValue;
                add -= addValue;
                insValue.text = lastIns.ToString();
                yield return 0;
            }
        }
        else
        {
            // Losses above 20 step by |add|/5 (e.g. -100 goes 20 per frame over 5 frames), and
            // losses of 10000 or more step by |add|/40. Smaller losses step by 1. An add of 0
            // lands here and skips the loop.
            if (Mathf.Abs(add) > 20 && Mathf.Abs(add) < 10000)
            {
                addValue = Mathf.Abs(add) / 5;
            }
            else if (Mathf.Abs(add) >= 10000)
            {
                addValue = Mathf.Abs(add) / 40;
            }
            while (add < 0)
            {
                if (Mathf.Abs(add) < addValue)
                {
                    addValue = Mathf.Abs(add);
                }
                lastIns -= addValue;
                add += addValue;
                // The label never shows a negative number even when lastIns drops below zero.
                if (lastIns <= 0)
                {
                    insValue.text = "0";
                }
                else
                {
                    insValue.text = lastIns.ToString();
                }
                yield return 0;
            }
        }
        // Finishing drops the head of addExpList and clears isAddIns, which lets UpdateExpSlider
        // start the next queued change.
        if (addExpList.Count > 0)
        {
            addExpList.Remove(addExpList[0]);
        }
        isAddIns = false;
    }

    /// <summary>
    /// 根据增加血玉数量播放血玉动画
    /// </summary>
    private void UpdateExpSlider()
    {
        // Consumes addExpList one entry at a time. A new animation only starts when none is
        // running, the head is nonzero and curExp is not negative. Zero heads are discarded, one
        // per call.
        if (!isAddIns && addExpList.Count > 0 && addExpList[0] != 0 && Singleton<UnitManager>.instance.curExp >=0)
        {
            isAddIns = true;
            PlayAddInsAnim();
        }
        else if (addExpList.Count > 0 && addExpList[0] == 0)
        {
            addExpList.Remove(addExpList[0]);
        }
    }

    /// <summary>
    /// 设置ui的进度条的值（播放动画用）
    /// </summary>
    /// <returns>The slider.</returns>
    /// <param name="slider">Slider.</param>
    /// <param name="start">Start.</param>
    /// <param name="target">Target.</param>
    /// <param name="speed">Speed.</param>
    IEnumerator SetSlider(UISlider slider, float start, float target, float speed)
    {
        // Progress is timer / 1 and the timer advances by unscaled delta times speed, so speed 0.5
        // takes about 2 s even with timeScale at 0. Progress is computed before the timer
        // advances, so the first frame shows the start value.
        float prgress = 0;
        float time = 1;
        float timer = 0f;
        while (prgress < time)
        {
            prgress = timer / time;
            timer += Time.unscaledDeltaTime * speed;
            slider.value = start + (target - start) * prgress;
            // The sanity slider also reshapes its thumb through the thumbScale curve on every
            // step.
            if (slider == deliriousSlider)
            {
                thumbObj.transform.localScale = new Vector3(thumbObj.transform.localScale.x, thumbScale.Evaluate(deliriousSlider.value), thumbObj.transform.localScale.z);
            }
            yield return 0;
        }
        // The loop exits once progress reaches 1, so the value is snapped to target exactly.
        // setSlider is cleared so UpdateHPSlider does not try to stop a finished coroutine.
        slider.value = target;
        setSlider = null;
    }

    /// <summary>
    /// hp减少改变
    /// </summary>
    /// <param name="addValue">Add value.</param>
    public void UpdateHPSlider(int addValue)
    {
        // Stopping the previous animation keeps two coroutines from writing the HP sliders at
        // once.
        if (setSlider != null)
        {
            StopCoroutine(setSlider);
            setSlider = null;
        }
        // On a drop, the main slider jumps to the new ratio and the follow slider trails down to
        // it. On a rise, the follow slider jumps and the main slider animates up. Example: maxHp
        // 200, hp 150, slider at 1 gives an instant 0.75 and a follow tween from 1 to 0.75. An
        // equal ratio starts no animation.
        if ((float)Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp / (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxHp < hpSlider.value)
        {
            hpSlider.value = (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp / (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxHp;
            setSlider = StartCoroutine(SetSlider(hpFollowSlider, hpFollowSlider.value, (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp / (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxHp, 0.5f));
        }
        else if ((float)Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp / (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxHp > hpSlider.value)
        {
            hpFollowSlider.value = (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp / (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxHp;
            setSlider = StartCoroutine(SetSlider(hpSlider, hpSlider.value, (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp / (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxHp, 0.5f));
        }
        // isChange blocks a second label animation until PlayerHPChange clears it. Changes that
        // arrive meanwhile move the sliders but don't restart the label count.
        if (!isChange)
        {
            isChange = true;
            if (setHpLabel != null)
            {
                StopCoroutine(setHpLabel);
                setHpLabel = null;
            }
            setHpLabel = StartCoroutine(PlayerHPChange(addValue));
            curHPLabel.GetComponent<TweenScale>().ResetToBeginning();
            curHPLabel.GetComponent<TweenScale>().enabled = true;
            curHPLabel.GetComponent<TweenScale>().Play();
        }
    }


    /// <summary>
    /// 玩家HPLabel变化
    /// </summary>
    /// <returns>The HPL change.</returns>
    /// <param name="addValue">Add value.</param>
    IEnumerator PlayerHPChange(int addValue)
    {
        int changeValue = addValue;
        // The step size depends on the change. Gains of 10 or less step by 1, 11 to 69 by 4, and
        // 70 or more by 8. Losses use 1 above -10, 4 from -10 to -69 and 8 at -70 or below, so 10
        // and -10 get different steps.
        if (addValue > 0)
        {
            int change = 1;
            if (addValue > 10 && addValue < 70)
            {
                change = 4;
            }
            else if (addValue >= 70)
            {
                change = 8;
            }
            else
            {
                change = 1;
            }
            while (addValue > 0)
            {
                // One step is applied each time the shared waitTime passes 0.1 s of unscaled time,
                // so the count also runs while the game is paused.
                if (waitTime <= 0.1f)
                {
                    waitTime += Time.unscaledDeltaTime;
                }
                else
                {
                    waitTime = 0;
                    if (addValue < change)
                    {
                        change = addValue;
                    }
                    addValue -= change;
                    // The label shows currentHp minus what remains, so it counts toward the
                    // current value. Example: gain 30 at hp 130 shows 104, 108 and so on up to
                    // 130, with a final step of 2.
                    curHPLabel.text = (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp - addValue).ToString();
                }
                yield return 0;
            }
            isChange = false;
        }
        else
        {
            int change = 1;
            if (addValue > -10)
            {
                change = 1;
            }
            else if (addValue <= -10 && addValue > -70)
            {
                change = 4;
            }
            else
            {
                change = 8;
            }
            // An addValue of 0 also reaches this loop, skips it and clears isChange at once.
            while (addValue < 0)
            {
                if (waitTime <= 0.1f)
                {
                    waitTime += Time.unscaledDeltaTime;
                }
                else
                {
                    waitTime = 0;
                    if (Mathf.Abs(addValue) < change)
                    {
                        change = Mathf.Abs(addValue);
                    }
                    addValue += change;
                    // Subtracting the negative remainder makes the label count down to currentHp.
                    // Example: loss 30 at hp 70 shows 96, 92 and so on down to 70.
                    curHPLabel.text = (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp - addValue).ToString();
                }
                yield return 0;
            }
            isChange = false;
        }
    }

    /// <summary>
    /// 神智改变
    /// </summary>
    /// <param name="type">Type.</param>
    public void UpdateDelirious(int type)
    {
        // Type 1 and an empty sanity bar snap the slider and thumb at once. Otherwise the slider
        // animates toward the new ratio in either direction, and nothing runs if the ratio is
        // unchanged.
        if (type == 1)
        {
            deliriousSlider.value = (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious / (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxDelirious;
            thumbObj.transform.localScale = new Vector3(thumbObj.transform.localScale.x, thumbScale.Evaluate(deliriousSlider.value), thumbObj.transform.localScale.z);
        }
        else if (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious == 0)
        {
            deliriousSlider.value = (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious / (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxDelirious;
            thumbObj.transform.localScale = new Vector3(thumbObj.transform.localScale.x, thumbScale.Evaluate(deliriousSlider.value), thumbObj.transform.localScale.z);
        }
        else if ((float)Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious / (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxDelirious < deliriousSlider.value)
        {
            // These sanity tweens are not stored in setSlider, so UpdateHPSlider cannot stop them,
            // and several can overlap.
            StartCoroutine(SetSlider(deliriousSlider, deliriousSlider.value, (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious / (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxDelirious, 0.5f));
        }
        else if ((float)Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious / (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxDelirious > deliriousSlider.value)
        {
            StartCoroutine(SetSlider(deliriousSlider, deliriousSlider.value, (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious / (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxDelirious, 0.5f));
        }
        // The thumb is hidden exactly at 0 or 1. When a tween was just started, this reads the
        // slider's value before the animation moves it.
        if (deliriousSlider.value == 0 || deliriousSlider.value == 1)
        {
            deliriousSlider.thumb.gameObject.SetActive(false);
        }
        else
        {
            deliriousSlider.thumb.gameObject.SetActive(true);
        }
        curDeliriousCount.text = Singleton<UnitManager>.instance._mainPlayer.SelfData.deliriousCount.ToString();
        maxDeliriousCount.text = "/" + Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxDeliriousCount.ToString();
    }

    /// <summary>
    /// 初始化神智slider	
    /// </summary>
    void InitDeliriousSlider()
    {
        // Sets the same labels, slider value and thumb rules as UpdateDelirious with type 1,
        // without animating.
        maxDeliriousCount.text = "/" + ioo.unitManager._mainPlayer.SelfData.selfData.maxDeliriousCount.ToString();
        curDeliriousCount.text = ioo.unitManager._mainPlayer.SelfData.deliriousCount.ToString();
        deliriousSlider.value = (float)ioo.unitManager._mainPlayer.SelfData.currentDelirious / (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxDelirious;
        thumbObj.transform.localScale = new Vector3(thumbObj.transform.localScale.x, thumbScale.Evaluate(deliriousSlider.value), thumbObj.transform.localScale.z);
        if (deliriousSlider.value == 0 || deliriousSlider.value == 1)
        {
            deliriousSlider.thumb.gameObject.SetActive(false);
        }
        else
        {
            deliriousSlider.thumb.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 初始化hp slider
    /// </summary>
    void initSliderHp()
    {
        // The main HP slider comes from playerAttr.hpValue while the follow slider uses currentHp,
        // so the two can start at different ratios.
        hpSlider.value = (float)ioo.dataManager.playerAttr.hpValue / (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxHp;
        hpFollowSlider.value = (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp / (float)Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxHp;
        Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>().selfController.SetHp();
        curHPLabel.text = ioo.dataManager.playerAttr.hpValue.ToString();
        InitDeliriousSlider();
        // The boss id comes from the current scene's level entry, and 0 means the level has no
        // boss, so its sliders are left untouched.
        int qiuLongId = Singleton<ProtoManager>.instance.Protoinstance_levelMgrTable.@get(Singleton<SceneManager>.instance.currentSceneId).curLevelQiulongId;
        if (qiuLongId == 0)
        {
            return;
        }
        ProtomonstorInfo monInfo = Singleton<ProtoManager>.instance.ProtoMonstorInfoMgrTabel.@get(qiuLongId);
        laolongSlider.value = (float)Singleton<DataManager>.instance.GetQiuLongInfoAllStr(qiuLongId) / (float)monInfo.m_allHP;
        laolongFollowSlider.value = (float)Singleton<DataManager>.instance.GetQiuLongInfoAllStr(qiuLongId) / (float)monInfo.m_allHP;
        ShowLaolongName();
        laolongHP.text = Singleton<DataManager>.instance.GetQiuLongInfoAllStr(qiuLongId).ToString();
        // isEnterLaolongBox is set only for boss 401001 when its stored HP is above zero and below
        // its full m_allHP.
        if (Singleton<DataManager>.instance.GetQiuLongInfoAllStr(qiuLongId) < monInfo.m_allHP &&
            Singleton<DataManager>.instance.GetQiuLongInfoAllStr(qiuLongId) > 0 &&
            qiuLongId == 401001)
        {
            isEnterLaolongBox = true;
        }
    }

    /// <summary>
    /// 显示装备耐久度
    /// </summary>
    public void ShowEquipUseTime(){
        // Outside scene 90101 this accumulates useTime every call and shows it as minutes:seconds.
        if (Singleton<SceneManager>.instance.currentSceneId != 90101) {
            curEquipUseTime.gameObject.SetActive(true);
            useTime +=Time.deltaTime;
            long timeData = (long)useTime;
            // The extra %60 has no effect, so seconds are t % 60. Minutes are not wrapped at 60,
            // so 3725 s shows "62:05".
            int sec = (int)timeData%60%60;
            int min = (int)timeData/60;
            int hour = (int)timeData / 3600;
            string secStr = sec.ToString();
            string minStr = min.ToString();
            string hourStr = hour.ToString();
            if(sec < 10){
                secStr = "0"+secStr;
            }
            if(min < 10){
                minStr = "0"+minStr;
            }
            if(hour < 10){
                hourStr = "0"+hourStr;
            }
            curEquipUseTime.text = minStr+":"+secStr;
            // While in the phone box and not yet ringing, each 15 s of accumulated time rolls a
            // 60% chance of setting isRandomRing. Once it is set, the timer stops advancing.
            // Leaving the box resets the timer but not the flag.
            if(isInPhoneBox){
                if(!isRandomRing){
                    phoneTime +=Time.deltaTime;
                    if(phoneTime >= 15){
                        float value = UnityEngine.Random.Range(0f,1f);
                        if(value <= 0.6f){
                            isRandomRing = true;
                        }
                        else{
                            isRandomRing = false;
                        }
                        phoneTime -= 15;
                    }
                }
            }
            else{
                    phoneTime = 0;
            }
        }
        else
        {
            curEquipUseTime.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 设置调查按钮显示位置
    /// </summary>
    /// <param name="pos">Position.</param>
    public enum DieBtnType { survey = 1, looting = 2 }
    /// <summary>
    /// pos 1 shows the regular survey button. Any other value shows the dead-monster survey button
    /// unless the kill reward panel is open, in which case it is hidden. The DieBtnType values line
    /// up with these ints, but the method takes a plain int.
    /// </summary>
    public void SetSurveyBtnPos(int pos)
    {
        if (pos == 1)
        {
            surveyBtn.SetActive(true);
        }
        else if(!ioo.uiManager.getUIPanelState("panelKillMonsterReward"))
        {
            dieSurveyBtn.SetActive(true);
        }
        else{
            dieSurveyBtn.SetActive(false);
        }
    }

    public void SetShowSlider(bool isShow)
    {
        sliderObj.SetActive(isShow);
    }

    /// <summary>
    /// 显示屏幕白色特效
    /// </summary>
    public void ShowWhiteEffect()
    {
        // Flashes the main camera white through ViewColor and plays the flash sound once.
        Camera.main.GetComponent<ViewColor>().Play(Color.white, 0.5f, 0.8f, 0);
        Singleton<AudioManager>.instance.PlayShort("Audio_FlashLight", false,false);
    }

    //设置怪物掉落尸检
    public void SetDieMonstorSurvey()
    {
        // Relies on SetDieMonstorInfo having set monstorID and targetPos. The joystick and survey
        // button are hidden for the duration of the survey.
        SendMonsterDie();
        panelJoystick.instance.openBagBtn.SetActive(false);
        panelJoystick.instance.gameObject.SetActive(false);
        surveyBtn.SetActive(false);
        // The player only turns and crouches when the bag panel is closed and the monster has
        // drops. isFinishCourch then starts the 0.6 s timer in ShowMonstorDropTips that calls
        // DeletDropEmpty. The reward panel opens either way.
        if (!Singleton<UIManager>.instance.getUIPanelState("panelBagKB") && dieMonstorDropItems[monstorID].Count > 0)
        {
            Singleton<UnitManager>.instance._mainPlayer.transform.LookAt(targetPos);
            Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>().ChangeState(PlayerFightState.PlayerFightState_Crouch);
            isFinishCourch = true;
        }
        OpenPanelKillReward();
    }

    void OpenPanelKillReward(){
        surveyBtn.SetActive(false);
        ioo.uiManager.showUIPanel("panelKillMonsterReward", 3, 9);
    }

    //获取掉落物品为空的提示
    void ShowMonstorDropTips()
	{
        // Every timer here uses unscaled time, so the tips and the survey steps advance even with
        // timeScale at 0.
        bool isShow = false;
        if(isShowTips)
        {
            showTime+=Time.unscaledDeltaTime;
            if(!isShow)
            {
                isShow = true;
                tipObj.SetActive(true);
                tipLabel.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.@get(isShowTipId).character;
            }
            // The empty-drop tip stays visible for a little over 2 s and is then hidden and
            // disarmed.
            if(showTime>2)
            {
                showTime = 0;
                isShowTips = false;
                tipObj.SetActive(false);
            }
        }
        if(isFinishCourch)
        {
            showPanelBag+=Time.unscaledDeltaTime;
            // After 0.6 s of crouching, the drop at dropItemIndex is checked.
            if(showPanelBag>=0.6f)
            {
                isFinishCourch = false;
                DeletDropEmpty(dropItemIndex);
                showPanelBag = 0;
            }
        }
        if(isShowNextBag)
        {
            showNextBag+=Time.unscaledDeltaTime;
            // The 0.3 s delay set by DeletDropEmpty passes before the next item's bag view opens.
            if(showNextBag>0.3f)
            {
                isShowNextBag = false;
                ShowPanelBagKB(curSurveyDieId);
                showNextBag = 0;
            }
        }
        if(isPlayIdle)
        {
            playIdleStatu+=Time.unscaledDeltaTime;
            if(playIdleStatu>0.3f)
            {
                playIdleStatu = 0;
                isPlayIdle = false;
            }
        }
	}

    /// <summary>
    /// 显示为空的调查提示
    /// </summary>
    /// <param name="index">Index.</param>
    void ShowEmptyTips(int index)
    {
        // Code 0 only shows tip 16. Code 2 shows tip 17, and any other code shows tip 18; both of
        // those also return the player to idle and bring the bag button back. Any open Tips panel
        // is destroyed.
        if(dieMonstorDropItems[monstorID][index]==0)
        {
            isShowTips = true;
            isShowTipId = 16;
        }
        else if (dieMonstorDropItems[monstorID][index] == 2)
        {
            isShowTipId = 17;
            isShowTips = true;
            ChangePlayerIdle();
            panelJoystick.instance.openBagBtn.SetActive(true);
        }
        else
        {
            isShowTipId = 18;
            isShowTips = true;
            ChangePlayerIdle();
            panelJoystick.instance.openBagBtn.SetActive(true);
        }
        if(ioo.uiManager.getUIPanelState("Tips"))
        {
            ioo.uiManager.DestroyUIPanel("Tips");
        }
    }

    /// <summary>
    /// 删除空的掉落项
    /// </summary>
    /// <param name="index">Index.</param>
    public void DeletDropEmpty(int index)
    {
        panelJoystick.instance.openBagBtn.SetActive(false);
        // Indexes past the end do nothing, so an empty list ends the survey here. ShowEmptyTips
        // runs before each removal because it reads the entry at index.
        if (index <= dieMonstorDropItems[monstorID].Count-1)
        {
            if (dieMonstorDropItems[monstorID][index] == 0)
            {
                ShowEmptyTips(index);
                // Remove deletes the first entry equal to the code, which may come before index
                // when index is above 0.
                dieMonstorDropItems[monstorID].Remove(0);
            }
            else if (dieMonstorDropItems[monstorID][index] == 1)
            {
                // Code 1 is dropped silently and the same index is checked again, so consecutive
                // 1s are skipped. Example: [1, 1, 0] becomes [1, 0], then [0], and then tip 16
                // shows.
                dieMonstorDropItems[monstorID].Remove(1);
                DeletDropEmpty(index);
            }
            else if (dieMonstorDropItems[monstorID][index] == 2)
            {
                ShowEmptyTips(index);
                dieMonstorDropItems[monstorID].Remove(2);
            }
            else if (dieMonstorDropItems[monstorID][index] == 3)
            {
                ShowEmptyTips(index);
                dieMonstorDropItems[monstorID].Remove(3);
            }
            else if(dieMonstorDropItems[monstorID][index] > 1000){
                if(ioo.uiManager.getUIPanelState("panelBagKB")){
                    ioo.uiManager.DestroyUIPanel("panelBagKB");
                }
                Singleton<panelFight>.instance.isOnClickDieSurveyBtn = true;
                curSurveyDieId = dieMonstorDropItems[monstorID][index];
                isShowNextBag = true;
                UnityEngine.Debug.LogWarning("自动显示下一个物品"+curSurveyDieId);
            }
        }
    }

    /// <summary>
    /// 获取当前怪物掉落的物品id
    /// </summary>
    /// <returns>The curr drop identifier.</returns>
    /// <param name="index">Index.</param>
    public int GetCurDropId(int index)
    {
        // Reads by position without a bounds check, so callers should stay below
        // GetCurMonstorDropCount.
        return dieMonstorDropItems[monstorID][index];
    }

    /// <summary>
    /// 获取怪物掉落的物品数量
    /// </summary>
    public int GetCurMonstorDropCount()
    {
        return dieMonstorDropItems[monstorID].Count;
    }


    /// <summary>
    /// 显示道具物品持有页面
    /// </summary>
    void ShowPanelBagKB(int itemId)
    {
        // Records the item's type from the item table for the result view and sets the same survey
        // flag that DeletDropEmpty sets.
        showResultsType = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(itemId).itemType;
        isOnClickDieSurveyBtn = true;
    }

    /// <summary>
    /// 调查完成后清在掉落列表里的物品
    /// </summary>
    /// <param name="itemId">Item identifier.</param>
    public void DeletListItem(int itemId)
    {
        // Removes the first entry equal to itemId from the current monster's list.
        dieMonstorDropItems[monstorID].Remove(itemId);
    }


    /// <summary>
    /// 设置怪物死亡信息
    /// </summary>
    /// <param name="pos">Position.</param>
    public void SetDieMonstorInfo(Vector3 pos,int id)
    {
        // The height is replaced with the player's own y, so LookAt in SetDieMonstorSurvey only
        // turns the player horizontally.
        targetPos = new Vector3(pos.x,Singleton<UnitManager>.instance._mainPlayer.transform.position.y,pos.z);
        monstorID = id;
    }

    /// <summary>
    /// 改变主角的状态
    /// </summary>
    public void ChangePlayerIdle()
    {
        // Ends a survey by resetting the drop index and camera blur, idling the player, and
        // restoring the joystick, bag button and monster AI.
        dropItemIndex = 0;
        Camera.main.GetComponent<CameraEffect>().blurRadius = 0;
        Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>().ChangeState(PlayerFightState.PlayerFightState_Idle);
        panelJoystick.instance.gameObject.SetActive(true);
        PlayerAnimController.instance.StopMonstorAI(false);
        panelJoystick.instance.openBagBtn.SetActive(true);
        dieSurveyBtn.SetActive(false);
    }

    public void HideAddIns()
    {
        addINS.gameObject.SetActive(false);
    }

    /// <summary>
    /// 升级hp上限
    /// </summary>
    public void OnClickUpHpBtn()
    {
        // The pose is applied in a coroutine. Its zero-second wait defers it to a later frame,
        // after the lay state change and camera setup below.
        StartCoroutine(LerpPlayerInfo());
        Singleton<panelFight>.instance.upHPbtn.gameObject.SetActive(false);
        // The player lies down, and the camera is switched to the fixed offset and position set on
        // the next lines.
        Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>().ChangeState(PlayerFightState.PlayerfightState_lay);
        PlayerAnimController.instance.ChangeCameraTriggerState(true);
        CameraController.instance.isLookAtNull = true;
        CameraController.instance.offset = new Vector3 (24.2f, -108.8f, 0f);
        CameraController.instance.setPosition = new Vector3(1.19f, 3.18f, 10.7f);
        if(ioo.uiManager.getUIPanelState("Tips"))
        {
            ioo.uiManager.DestroyUIPanel("Tips");
        }
    }

    IEnumerator LerpPlayerInfo()
    {
        yield return new WaitForSeconds(0f);
        // Sets a fixed local rotation and position for the lying pose.
        Singleton<UnitManager>.instance._mainPlayer.transform.localRotation = Quaternion.Euler (0, 90, 0);
        Vector3 pos = new Vector3(-1.68f,0.27f,9.2f);
        Singleton<UnitManager>.instance._mainPlayer.transform.localPosition = pos;
    }

    public void PlayMonstorAI(){
        // Resumes the monster AI and restores normal time scale.
        PlayerAnimController.instance.StopMonstorAI(false);
        Time.timeScale = 1f;
    }
}
