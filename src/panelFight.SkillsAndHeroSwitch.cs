/*
 * Turns taps and swipes on the fight panel into player actions on ioo.unitManager.mainPlayer.
 * Attack-button releases become jumps or air attacks, skill buttons set CurSkillType and
 * CASTSKILL, and the hero-switch, catch-skill, pet and special-skill buttons drive their own state
 * changes. All of them share the main player's state and CurSkillType, the press data recorded at
 * touch-down, the cooldown stores keyed by hero and the newbie-guide flags. Pause, the special
 * skill and some guide steps set Time.timeScale to 0, and OnStartBtn, OnExitBtn,
 * SetChangeHeroClose or SpecialSkillEffectFinish set it back to 1. A special skill runs in two
 * steps: OnClickSpecialSkillButton freezes time and shows the effect, then
 * SpecialSkillEffectFinish resumes time and puts the player into SPECIAL_SKILL.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public partial class panelFight : Singleton<panelFight>
{
    /// <summary>
    /// Handles release of the attack button by comparing the current touch position with dataPress,
    /// recorded when the button was pressed. An airborne player can swipe down into an air attack,
    /// and a grounded player can swipe up into a jump. The two blocks can't both act on one
    /// release: the airborne block only leaves JUMPUP or sets JUMPATTACK, and neither is in the
    /// grounded list.
    /// </summary>
    private void OnReleaseSkillBtn(object o = null)
    {
        // Cleared first so that the early returns below still leave the button marked as released.
        bSkillPress = false;

        //挑空释放技能---------------------------
        if (ioo.unitManager.mainPlayer.state == PlayerCompFight.PlayerState.JUMPUP || ioo.unitManager.mainPlayer.state == PlayerCompFight.PlayerState.JUMPDOWN
            || ioo.unitManager.mainPlayer.state == PlayerCompFight.PlayerState.FALLING)
        {
            // With no current touch there is nothing to measure, so the method returns without
            // clearing the press data.
            if (UICamera.currentTouch == null)
            {
                return;
            }

            // In the air, offY is negative for a downward drag and offX grows as the finger moves
            // left. The grounded block below measures offX the other way round.
            float offY = UICamera.currentTouch.pos.y - dataPress.y;
            float offX = dataPress.x - UICamera.currentTouch.pos.x;

            // Example: press at (500, 400), release at (480, 300) gives offY = -100 and offX = 20.
            // That counts as a down-swipe if SWIPE_MAX_ANGLE_VALUE is above 20.
            if (offY < -60 && (offX > -230f && offX < SWIPE_MAX_ANGLE_VALUE))
            {
                if (ioo.unitManager.mainPlayer.state == PlayerCompFight.PlayerState.JUMPUP)
                {
                    // While still rising, the state is left as JUMPUP and only the flag records
                    // the request.
                    bSwipeAttack_WhenStateSky = true;
                }
                else if (ioo.unitManager.mainPlayer.state == PlayerCompFight.PlayerState.JUMPDOWN || ioo.unitManager.mainPlayer.state == PlayerCompFight.PlayerState.FALLING)
                {
                    // Descending or falling switches straight to JUMPATTACK.
                    ioo.unitManager.mainPlayer.state = PlayerCompFight.PlayerState.JUMPATTACK;
                }
                SetBtnAttackSize(false);
            }
        }

        //BottomRight_MiddleBtnAttack触发技能---------------
        if (ioo.unitManager.mainPlayer.state == PlayerCompFight.PlayerState.FREE 
			|| ioo.unitManager.mainPlayer.state == PlayerCompFight.PlayerState.WAIT 
            || ioo.unitManager.mainPlayer.state == PlayerCompFight.PlayerState.MOVE 
            || ioo.unitManager.mainPlayer.state == PlayerCompFight.PlayerState.RUN)
        {
            if (UICamera.currentTouch == null)
            {
                return;
            }

            // An upward swipe only counts while the skill trigger is not shown.
            if (!bTrigger_ShowSkill)
            {
                float offY = UICamera.currentTouch.pos.y - dataPress.y;
                float offX = UICamera.currentTouch.pos.x - dataPress.x;

                // Example: press at (300, 200), release at (320, 380) gives offY = 180 and offX =
                // 20. This jumps if 180 exceeds SWIPE_MIN_DISTANCE and 20 is below
                // SWIPE_MAX_ANGLE_VALUE.
                if (offY > SWIPE_MIN_DISTANCE && (offX > -230f && offX < SWIPE_MAX_ANGLE_VALUE))
                {
                    ioo.unitManager.mainPlayer.state = PlayerCompFight.PlayerState.JUMPUP;
                    SetSkyUIAndEffectState(true);
                    SetBtnAttackSize(true);
                    ClearPressData();
                    // Press data was already cleared just above, so this path returns before the
                    // final ClearPressData.
                    return;
                }
            }
        }
        ClearPressData();
    }

    /// <summary>
    /// tipType 1 or any unknown value uses topTip and tipType 2 uses topTip1. contentType 1 to 3
    /// picks insShortTip, skillBoughtTip or skillLockedTip; any other value keeps the label's
    /// current text. time becomes the fade duration before the tween plays.
    /// </summary>
    public void ShowTopTip(int contentType, int tipType, float time)
    {
        UILabel showLb = topTip;

        if (tipType == 1)
        {
            showLb = topTip;
        }
        else if (tipType == 2)
        {
            showLb = topTip1;
        }

        switch (contentType)
        {
            case 1:
                showLb.text = insShortTip;
                break;
            case 2:
                showLb.text = skillBoughtTip;
                break;
            case 3:
                showLb.text = skillLockedTip;
                break;
            default:
                break;
        }
        // The chosen label must carry a TweenAlpha component, or setting duration fails on a null
        // reference.
        TweenAlpha tweenAlpha = showLb.GetComponent<TweenAlpha>();
        tweenAlpha.duration = time;

        PlayUITween(showLb.gameObject, true);
    }


    /// <summary>
    /// Button 1 uses index 0 and skill type value 6. The cast starts before the cooldown is
    /// written.
    /// </summary>
    public void OnClickSkillBtn_1()
    {
        clickCommonSkill = 0;

        setCastSkill(PlayerCompFight.PlayerSkillType.Skill1);
		setCommonCD(6);
    }

    /// <summary>
    /// Refreshes the cooldown of the common skill whose Protoskill.type equals curtype (6, 7 or 8)
    /// for the current hero. The value read from the skill table goes into both SkillsCDTime and
    /// dict_CommonSkillsCDTime. Only heroes _heroID_1 to _heroID_3 get anything stored, and any
    /// other hero id leaves both stores unchanged.
    /// </summary>
    private void setCommonCD( int curtype )
    {
        ulong heroId = ioo.unitManager.mainPlayer.playerEntityID;

        float skillCD_Temp = 0;
        if (heroId == _heroID_1)
        {
            if (curtype == 6)
            {
                skillCD_Temp = dict_CommonSkillsCDTime[_hero1Skill1];
            }
            else if (curtype == 7)
            {
                skillCD_Temp = dict_CommonSkillsCDTime[_hero1Skill2];
            }
            else if (curtype == 8)
            {
                skillCD_Temp = dict_CommonSkillsCDTime[_hero1Skill3];
            }
        }
        else if (heroId == _heroID_2)
        {
            if (curtype == 6)
            {
                skillCD_Temp = dict_CommonSkillsCDTime[_hero2Skill1];
            }
            else if (curtype == 7)
            {
                skillCD_Temp = dict_CommonSkillsCDTime[_hero2Skill2];
            }
            else if (curtype == 8)
            {
                skillCD_Temp = dict_CommonSkillsCDTime[_hero2Skill3];
            }
        }
        else if (heroId == _heroID_3)
        {
            if (curtype == 6)
            {
                skillCD_Temp = dict_CommonSkillsCDTime[_hero3Skill1];
            }
            else if (curtype == 7)
            {
                skillCD_Temp = dict_CommonSkillsCDTime[_hero3Skill2];
            }
            else if (curtype == 8)
            {
                skillCD_Temp = dict_CommonSkillsCDTime[_hero3Skill3];
            }
        }
        PlayerCompFight.PlayerSkillType curSkillType = ioo.unitManager.mainPlayer.CurSkillType;

        // The hero prototype record is looked up by the player's entity ID.
        Protohero_create protoHeroCreate = _DictHeroProtoData[ioo.unitManager.mainPlayer.playerEntityID];
        int heroProtoID = ioo.heroAttrManager.AllProtoIdValue[ioo.unitManager.mainPlayer.playerEntityID];
        int commonSkillId = 0;
        List<int> listSkillIds = protoHeroCreate.skill_ids;
        // No break, so if several skills share curtype the last one in skill_ids wins. If none
        // matches, commonSkillId stays 0 and id 0 is what gets passed to the table.
        for (int i = 0; i < listSkillIds.Count; i++)
        {
            Protoskill protoSkill = ioo.protoManager.ProtoSkillMgrTable.get(listSkillIds[i]);
            if (protoSkill != null)
            {
                int type = protoSkill.type;
                if (type == curtype)
                {
                    commonSkillId = protoSkill.id;
                }
            }
        }
        int skillCD = ioo.protoManager.ProtoSkillMgrTable.get(commonSkillId).skillCD;
        // The SkillsCDTime slot is (hero number - 1) * 3 + (curtype - 6). For example, hero 2 with
        // type 7 writes slot 4, and hero 3 with type 8 writes slot 8.
        if (heroId == _heroID_1)
        {
            if (curtype == 6)
            {
                SkillsCDTime[0] = skillCD;
                dict_CommonSkillsCDTime[_hero1Skill1] = skillCD;
            }
            else if (curtype == 7)
            {
                SkillsCDTime[1] = skillCD;
                dict_CommonSkillsCDTime[_hero1Skill2] = skillCD;
            }
            else if (curtype == 8)
            {
                SkillsCDTime[2] = skillCD;
                dict_CommonSkillsCDTime[_hero1Skill3] = skillCD;
            }
        }
        else if (heroId == _heroID_2)
        {
            if (curtype == 6)
            {
                SkillsCDTime[3] = skillCD;
                dict_CommonSkillsCDTime[_hero2Skill1] = skillCD;
            }
            else if (curtype == 7)
            {
                SkillsCDTime[4] = skillCD;
                dict_CommonSkillsCDTime[_hero2Skill2] = skillCD;
            }
            else if (curtype == 8)
            {
                SkillsCDTime[5] = skillCD;
                dict_CommonSkillsCDTime[_hero2Skill3] = skillCD;
            }
        }
        else if (heroId == _heroID_3)
        {
            if (curtype == 6)
            {
                SkillsCDTime[6] = skillCD;
                dict_CommonSkillsCDTime[_hero3Skill1] = skillCD;
            }
            else if (curtype == 7)
            {
                SkillsCDTime[7] = skillCD;
                dict_CommonSkillsCDTime[_hero3Skill2] = skillCD;
            }
            else if (curtype == 8)
            {
                SkillsCDTime[8] = skillCD;
                dict_CommonSkillsCDTime[_hero3Skill3] = skillCD;
            }
        }
    }

    /// <summary>
    /// Button 2 uses index 1 and skill type value 7.
    /// </summary>
    public void OnClickSkillBtn_2()
    {
        clickCommonSkill = 1;
        setCastSkill(PlayerCompFight.PlayerSkillType.Skill2);
		setCommonCD(7);
    }

    /// <summary>
    /// Button 3 uses index 2 and skill type value 8.
    /// </summary>
    public void OnClickSkillBtn_3()
    {
        clickCommonSkill= 2;
		setCastSkill(PlayerCompFight.PlayerSkillType.Skill3);
		setCommonCD(8);
    }

    /// <summary>
    /// The skill type is set before the state switches to CASTSKILL, so it is already in place when
    /// the cast begins. The button states and press data are then reset.
    /// </summary>
    private void setCastSkill(PlayerCompFight.PlayerSkillType type)
    {
        ioo.unitManager.mainPlayer.CurSkillType = type;
        ioo.unitManager.mainPlayer.state = PlayerCompFight.PlayerState.CASTSKILL;

        setHeroBtnSkillBtnState(true);
        ClearPressData();
        setBottomRightButtonState(true);
    }

    /// <summary>
    /// This is a one-shot step. A pending press attack becomes the start of the press-time count,
    /// and the trigger flag is cleared so later calls do nothing.
    /// </summary>
    public void SetThumpState()
    {
        if (bTriggerPressAttack)
        {
            bTriggerPressAttack = false;
            bStartCountTime_Press = true;
        }
    }

    public void SetBtnAttackSize(bool bToBig)
    {
        // The collider goes back to btnAttack_NormalSize, centred on the button.
        BtnAttackCollider.size = btnAttack_NormalSize;
        BtnAttackCollider.center = Vector2.zero;
    }

    /// <summary>
    /// The button's name must hold a slot number after its first underscore. For example, "Hero_2"
    /// yields 2, which indexes cur_select_hero_id. firstNameIndex first holds the underscore
    /// position and is then reused for the parsed number. A name that starts with "_" or has no
    /// underscore is ignored.
    /// </summary>
    private void OnClickChangePlayerBtn(object data)//选择人物按钮
    {
        ProfoundBool = true;
        aiyi_New = false;
        GameObject changeBtn = (GameObject)data;
        int firstNameIndex = changeBtn.name.IndexOf("_");

        if (firstNameIndex > 0)
        {
            string stringIndex = changeBtn.name.Substring(firstNameIndex + 1);
            bool ok = int.TryParse(stringIndex, out firstNameIndex);

            if (ok)
            {
                ulong heroID = Singleton<RoleAtrrMgr>.instance.cur_select_hero_id[firstNameIndex];
                bool aliveHero = false;
                // Linear scan of ListAliveHeroID to see whether the chosen hero is alive.
                foreach (ulong curHeroId in ListAliveHeroID)
                {
                    if (curHeroId == heroID)
                    {
                        aliveHero = true;
                        break;
                    }
                }

                // Picking the hero already in play does nothing more, though the two flags above
                // have already been set.
                if (heroID == Singleton<UnitManager>.instance.mainPlayer.playerEntityID)
                {
                    return;
                }

                // For a dead hero, the reborn frame opens with that hero's reborn time, unless a
                // reborn countdown is already running.
                if (!aliveHero)//判断选中的职业是否存在
                {
                    if (_bStartCountRebornTime)
                    {
                        return;
                    }

                    _pressHeroID = heroID;
                    int rebornTime = 0;
                    if (_pressHeroID == _heroID_1)
                    {
                        rebornTime = (int)_hero1_RebornTime;
                    }
                    else if (_pressHeroID == _heroID_2)
                    {
                        rebornTime = (int)_hero2_RebornTime;
                    }
                    else if (_pressHeroID == _heroID_3)
                    {
                        rebornTime = (int)_hero3_RebornTime;
                    }
                    else if (_pressHeroID == _heroID_4)
                    {
                        rebornTime = (int)_hero4_RebornTime;
                    }

                    // The stored time is truncated to int, then divided by 1000. For example,
                    // 5500.7 becomes 5500, then 5.5.
                    _OnPressRebornTime = (float)rebornTime/1000F;
                    _openRebornFrame();
                    return;
                }
                        
                // This relies on enum order: only states declared before CHANGE_OUT allow a
                // switch, and only while bCanChangeRole is true.
                if (Singleton<UnitManager>.instance.mainPlayer.state < PlayerCompFight.PlayerState.CHANGE_OUT && bCanChangeRole) 
                {
                    // Switching to a living hero cancels any running reborn countdown, along with
                    // its effect and timer.
                    if (_bStartCountRebornTime)
                    {
                        _destroyPressEffect();
                        _bStartCountRebornTime = false;
                        _pressTimeCounter = 0f;
                    }

                    // startChangeHero sets ChangeToProfessionID first, because ChangeHeroNextGuide
                    // reads it to pick the guide step.
                    startChangeHero(firstNameIndex);
                    ChangeHeroNextGuide();
                }
            }
        }
        
    }

    /// <summary>
    /// In certain scene ids, when the chosen slot matches the one the guide expects, this either
    /// shows the next Lua guide step or closes the guide through SetChangeHeroClose. Scenes and
    /// slots with no match do nothing.
    /// </summary>
    private void ChangeHeroNextGuide()
    {
        if (ioo.sceneManager.currentSceneId == 10205)
        {
            if (ioo.unitManager.mainPlayer.ChangeToProfessionID == 2)
            {
                LuaManager._instance.CallMethodLua("DisplayGuide", "panelNewbieGuide", 12, true);
            }
        }
        else if (ioo.sceneManager.currentSceneId == 10204)
        {
            if (ioo.unitManager.mainPlayer.ChangeToProfessionID == 2)
            {
                SetChangeHeroClose(changeHeroA2, 1, 10204);
            }
        }
        else if (ioo.sceneManager.currentSceneId == 10402)
        {
            if (ioo.unitManager.mainPlayer.ChangeToProfessionID == 3)
            {
                LuaManager._instance.CallMethodLua("DisplayGuide", "panelNewbieGuide", 14, true);
            }
        }
        else if (ioo.sceneManager.currentSceneId == 10401)
        {
            if (ioo.unitManager.mainPlayer.ChangeToProfessionID == 3)
            {
                SetChangeHeroClose(changeHeroA3, 2, 10401);
            }
        }
        else if (ioo.sceneManager.currentSceneId == 10408)
        {
            if (ioo.unitManager.mainPlayer.ChangeToProfessionID == 4)
            {
                LuaManager._instance.CallMethodLua("DisplayGuide", "panelNewbieGuide", 16, true);
            }
        }
        else if (ioo.sceneManager.currentSceneId == 10407)
        {
            if (ioo.unitManager.mainPlayer.ChangeToProfessionID == 4)
            {
                SetChangeHeroClose(changeHeroA4, 3, 10407);
            }
        }
    }

    /// <summary>
    /// Closes the Lua guide, restores normal time and removes the UIPanel component from hero
    /// button heroIndex.
    /// </summary>
    public void SetChangeHeroClose(bool changeHero, int heroIndex,int sceneid)
    {
        LuaManager._instance.CallMethodLua("CloseGuide", "panelNewbieGuide");
        Time.timeScale = 1;
        UIPanel panel = ListHeroButtons[heroIndex].GetComponent<UIPanel>();
        // Unity's Destroy on a component takes effect at the end of the frame, not at once.
        UnityEngine.GameObject.Destroy(panel);
        changeHero = false;
    }

    //保存更改的职业id
    private void startChangeHero(int profession)
    {
        // The switch effect is shown before the player enters CHANGE_OUT.
        _showChangeHeroEffect();
        ioo.unitManager.mainPlayer.state = PlayerCompFight.PlayerState.CHANGE_OUT;
        ioo.unitManager.mainPlayer.ChangeToProfessionID = profession;
    }

    //只显示两个选择按钮
    private void showHeroListButton(int profession)
    {
        if (profession == 1)
        {
            ListHeroButtons[1].transform.localPosition = new Vector3(0F, 810F, 0F);
            ListHeroButtons[0].SetActive(false);

            ListHeroButtons[2].transform.localPosition = new Vector3(0F, 685F, 0F);
            ListHeroButtons[1].SetActive(true);
            ListHeroButtons[2].SetActive(true);
            
        }
        else if (profession == 2)
        {
            ListHeroButtons[0].transform.localPosition = new Vector3(0F, 810F, 0F);
            ListHeroButtons[0].SetActive(true);
            ListHeroButtons[1].SetActive(false);

            ListHeroButtons[2].transform.localPosition = new Vector3(0F, 685F, 0F);
            ListHeroButtons[2].SetActive(true);
        }
        else if (profession == 3)
        {
            ListHeroButtons[0].transform.localPosition = new Vector3(0F, 810F, 0F);
            ListHeroButtons[2].SetActive(false);

            ListHeroButtons[1].transform.localPosition = new Vector3(0F, 685F, 0F);
            ListHeroButtons[0].SetActive(true);
            ListHeroButtons[1].SetActive(true);
        }
    }

    /// <summary>
    /// Runs when the change-out action ends. The sound comes from whichever hero is mainPlayer
    /// after changePlayerProfession returns, then OnChangeRole subscribers are notified if there
    /// are any.
    /// </summary>
    public void ChangeOutActionEnd()
    {
        Singleton<UnitManager>.instance.changePlayerProfession(0, true);

        string soundname = _DictHeroProtoData[ioo.unitManager.mainPlayer.playerEntityID].change_hero_sound;
        ioo.audioManager.PlayShort(soundname, false,false);
        if (OnChangeRole!=null)
        {
            OnChangeRole();
        }
    }

    /// <summary>
    /// Casts the hero's special skill unless an attack-blocking buff is active or this hero's entry
    /// in dict_HeroSkillCD is still above 0. The cooldown comes from the hero prototype's
    /// skillSpecial id and is stored both per hero and in CDRushSkillTime.
    /// </summary>
    public void OnBtnHeroSkill()
    {
        if (ioo.unitManager.mainPlayer.heroData.buff_CantAttack)
        {
            return;
        }

        // dict_HeroSkillCD must already hold an entry for the current hero.
        float cdtemp = dict_HeroSkillCD[ioo.unitManager.mainPlayer.playerEntityID] ;
        if (cdtemp > 0)
        {
            return;
        }

        int heroProtoID = ioo.heroAttrManager.AllProtoIdValue[ioo.unitManager.mainPlayer.playerEntityID];
        int toProtoSkillMgrID = ioo.protoManager.ProtoHeroCreateMgrTable.get(heroProtoID).skillSpecial;
        int skillCD = ioo.protoManager.ProtoSkillMgrTable.get(toProtoSkillMgrID).skillCD;
        dict_HeroSkillCD[ioo.unitManager.mainPlayer.playerEntityID] = skillCD;
        this.CDRushSkillTime = skillCD;

        ioo.unitManager.mainPlayer.CurSkillType = PlayerCompFight.PlayerSkillType.Skill_Hero;
        ioo.unitManager.mainPlayer.state = PlayerCompFight.PlayerState.CASTSKILL;

        // In certain guide scenes, each press by the matching hero prototype is counted. On the
        // third press the finished flag is set, so the guide closes during that same call.
        if (ioo.sceneManager.currentSceneId == 10205 && heroProtoID == 2)
        {
            if (!heroA2SkilFinish)
            {
                heroA2ClickSkillCount = heroA2ClickSkillCount + 1;
                if (heroA2ClickSkillCount >= 3)
                {
                    heroA2SkilFinish = true;
                }
            }
        }
        else if (ioo.sceneManager.currentSceneId == 10402 && heroProtoID == 3)
        {
            if (!heroA3SkilFinish)
            {
                heroA3ClickSkillCount = heroA3ClickSkillCount + 1;
                if (heroA3ClickSkillCount >= 3)
                {
                    heroA3SkilFinish = true;
                }
            }
        }
        else if (ioo.sceneManager.currentSceneId == 10408 && heroProtoID == 4)
        {
            if (!heroA4SkilFinish)
            {
                heroA4ClickSkillCount = heroA4ClickSkillCount + 1;
                if (heroA4ClickSkillCount >= 3)
                {
                    heroA4SkilFinish = true;
                }
            }
        }
        
            CloseHeroSpecialSkillGuide();
        
    }

    /// <summary>
    /// Closes the Lua guide only for the scene whose finished flag is set.
    /// </summary>
    private void CloseHeroSpecialSkillGuide()
    {
        if (ioo.sceneManager.currentSceneId == 10205 && heroA2SkilFinish)
        {
            LuaManager._instance.CallMethodLua("CloseGuide", "panelNewbieGuide");
        }
        else if (ioo.sceneManager.currentSceneId == 10402 && heroA3SkilFinish)
        {
            LuaManager._instance.CallMethodLua("CloseGuide", "panelNewbieGuide");
        }
        else if (ioo.sceneManager.currentSceneId == 10408 && heroA4SkilFinish)
        {
            LuaManager._instance.CallMethodLua("CloseGuide", "panelNewbieGuide");
        }
    }

    /// <summary>
    /// Time is restored before SetEndLevelData(2) runs and before the pause panel is removed.
    /// </summary>
    public void OnExitBtn()
    {
        Time.timeScale = 1;
        SetEndLevelData(2);
        ioo.uiManager.DestroyUIPanel("panelPause");
    }

    /// <summary>
    /// While paused the player is made invincible, the joystick is turned off and scaled time
    /// stops.
    /// </summary>
    public void OnPauseBtn()
    {
        ioo.unitManager.mainPlayer.bInvincible = true;
        ioo.uiManager.showUIPanel("panelPause", 3, 9);
        Singleton<UIManager>.instance.activateJoyStick(false, true);
        Time.timeScale = 0;

        ioo.audioManager.PlayShort(_SOUND_PAUSE_CONTINUE, false,false);
    }

    /// <summary>
    /// Clears isSuspend, resumes time and removes the pause panel, playing the same sound as pause.
    /// </summary>
    public void OnStartBtn()
    {
        isSuspend = false;
        Time.timeScale = 1;
        ioo.uiManager.DestroyUIPanel("panelPause");

        ioo.audioManager.PlayShort(_SOUND_PAUSE_CONTINUE, false,false);

    }

    private void OnSkipPathBtn()
    {
        CameraController.instance.camPath.ClosCameraPath(1f);
    }

    #region -------------------moling newadd------------------------
    /// <summary>
    /// Does nothing without a pet. Otherwise the pet's special skill fires first, then its cooldown
    /// is set.
    /// </summary>
    private void OnBtnMoling()
    {
        PetController ownerPet = Singleton<UnitManager>.instance.mainPlayer.curOwnerPet;
        if (ownerPet != null)
        {
            ownerPet.CallSpacialSkill();
			setMolingCD();
        }
    }
    #endregion

    #region 捕捉技能 -------------------
    /// <summary>
    /// The flag is set only by SetCatchStateUI(true) and cleared here, so one catch skill fires per
    /// catch window. Only button 1 also closes the cast guide and resets the attack skill button.
    /// </summary>
    public void OnBtnCatchSkill_1()
    {
        if (!bTempCatchSkillUIState_Btn1)
        {
            return;
        }
        CloseCastKillGuide();
        SetAttackSkillBtn(false);
        setCastSkill(PlayerCompFight.PlayerSkillType.Catch_Skill1);
        CatchSkillBtns.SetActive(false);
        bTempCatchSkillUIState_Btn1 = false;
        ioo.unitManager.mainPlayer.characterCtrl.enabled = false;
    }

    public void OnBtnCatchSkill_2()
    {
        if (!bTempCatchSkillUIState_Btn2)
        {
            return;
        }

        setCastSkill(PlayerCompFight.PlayerSkillType.Catch_Skill2);

        CatchSkillBtns.SetActive(false);
        bTempCatchSkillUIState_Btn2 = false;
        ioo.unitManager.mainPlayer.characterCtrl.enabled = false;
    }

    public void OnBtnCatchSkill_3()
    {
        if (!bTempCatchSkillUIState_Btn3)
        {
            return;
        }
        setCastSkill(PlayerCompFight.PlayerSkillType.Catch_Skill3);

        CatchSkillBtns.SetActive(false);
        bTempCatchSkillUIState_Btn3 = false;
        ioo.unitManager.mainPlayer.characterCtrl.enabled = false;
    }

    /// <summary>
    /// Polls once a frame until CatchedMonster exists and reports getCatch, then shows the cast
    /// guide. Each retry starts a fresh coroutine and the current one ends, so polling continues
    /// for as long as the condition stays false.
    /// </summary>
    IEnumerator CastGuide()
    {
        if (ioo.unitManager.CatchedMonster != null)
        {
            if (ioo.unitManager.CatchedMonster.getCatch)
            {
                yield return 0;
                CastKillGuide();
            }
            else
            {
                yield return 0;
                StartCoroutine(CastGuide());
            }
        }
        else
        {
            yield return 0;
            StartCoroutine(CastGuide());
        }
    }

    /// <summary>
    /// bState true opens the catch window: all three flags are armed, guide polling starts, and
    /// each button is filled from the hero's skills of type 11, 12 or 13. Buttons 2 and 3 are then
    /// locked if the hero's level is below the value in catchSkill_2_3_openLevel. bState false
    /// hides the window and disarms all three flags.
    /// </summary>
    public void SetCatchStateUI(bool bState)
    {
        Protohero_create protoHeroCreate = _DictHeroProtoData[ioo.unitManager.mainPlayer.playerEntityID];

        if (bState)
        {
            CatchSkillBtns.SetActive(true);
            bTempCatchSkillUIState_Btn1 = true;
            bTempCatchSkillUIState_Btn2 = true;
            bTempCatchSkillUIState_Btn3 = true;
            StartCoroutine(CastGuide());
            List<int> listSkillIds = protoHeroCreate.skill_ids;
            for (int i = 0; i < listSkillIds.Count; i++)
            {
                Protoskill protoSkill = ioo.protoManager.ProtoSkillMgrTable.get(listSkillIds[i]);
                if (protoSkill != null)
                {
                    int type = protoSkill.type;
                    if (type == 11)
                    {
                        CatchSkillBtns.transform.FindChild("CatchSkill1/Songti").GetComponent<UILabel>().text = protoSkill.name;
                        // skill_icon[0] names the atlas and skill_icon[1] the sprite in it.
                        CatchSkillBtns.transform.FindChild("CatchSkill1/Icon").GetComponent<UISprite>().atlas = ioo.uiManager.GetAtlasResource(protoSkill.skill_icon[0]);
                        CatchSkillBtns.transform.FindChild("CatchSkill1/Icon").GetComponent<UISprite>().spriteName = protoSkill.skill_icon[1];
                    }
                    else if (type == 12)
                    {
                        CatchSkillBtns.transform.FindChild("CatchSkill2/Songti").GetComponent<UILabel>().text = protoSkill.name;
                        CatchSkillBtns.transform.FindChild("CatchSkill2/Icon").GetComponent<UISprite>().atlas = ioo.uiManager.GetAtlasResource(protoSkill.skill_icon[0]);
                        CatchSkillBtns.transform.FindChild("CatchSkill2/Icon").GetComponent<UISprite>().spriteName = protoSkill.skill_icon[1]; 


                        // Entry 0 is the level that opens catch skill 2, and entry 1 the level
                        // that opens catch skill 3.
                        int levelConstraint = protoHeroCreate.catchSkill_2_3_openLevel[0];

                        if ( ioo.unitManager.mainPlayer.heroData.level >= levelConstraint)
                        {
                            CatchSkillBtns.transform.FindChild("CatchSkill2/Icon").GetComponent<BoxCollider2D>().enabled = true;
                            CatchSkillBtns.transform.FindChild("CatchSkill2/Lock").gameObject.SetActive(false);
                        }
                        else
                        {
                            CatchSkillBtns.transform.FindChild("CatchSkill2/Icon").GetComponent<BoxCollider2D>().enabled = false;
                            CatchSkillBtns.transform.FindChild("CatchSkill2/Lock").gameObject.SetActive(true);
                            string str = CatchSkillBtns.transform.FindChild("CatchSkill2/Lock/Hint_Songti").GetComponent<UILabel>().text;
                            // The "lv" placeholder in the hint is replaced by the required level.
                            // For example, "lv" with a constraint of 20 reads "20".
                            str = str.Replace("lv", levelConstraint.ToString());
                            CatchSkillBtns.transform.FindChild("CatchSkill2/Lock/Hint_Songti").GetComponent<UILabel>().text = str;
                            // A locked button gets its flag cleared, so OnBtnCatchSkill_2 returns
                            // at once.
                            bTempCatchSkillUIState_Btn2 = false;
                        }
                    }
                    else if (type == 13)
                    {
                        CatchSkillBtns.transform.FindChild("CatchSkill3/Songti").GetComponent<UILabel>().text = protoSkill.name;
                        CatchSkillBtns.transform.FindChild("CatchSkill3/Icon").GetComponent<UISprite>().atlas = ioo.uiManager.GetAtlasResource(protoSkill.skill_icon[0]);
                        CatchSkillBtns.transform.FindChild("CatchSkill3/Icon").GetComponent<UISprite>().spriteName = protoSkill.skill_icon[1];

                        int levelConstraint = protoHeroCreate.catchSkill_2_3_openLevel[1];
                        if (ioo.unitManager.mainPlayer.heroData.level >= levelConstraint)
                        {
                            CatchSkillBtns.transform.FindChild("CatchSkill3/Icon").GetComponent<BoxCollider2D>().enabled = true;
                            CatchSkillBtns.transform.FindChild("CatchSkill3/Lock").gameObject.SetActive(false);
                        }
                        else
                        {
                            CatchSkillBtns.transform.FindChild("CatchSkill3/Icon").GetComponent<BoxCollider2D>().enabled = false;
                            CatchSkillBtns.transform.FindChild("CatchSkill3/Lock").gameObject.SetActive(true);
                            string str = CatchSkillBtns.transform.FindChild("CatchSkill3/Lock/Hint_Songti").GetComponent<UILabel>().text;
                            str = str.Replace("lv", levelConstraint.ToString());
                            CatchSkillBtns.transform.FindChild("CatchSkill3/Lock/Hint_Songti").GetComponent<UILabel>().text = str;
                            bTempCatchSkillUIState_Btn3 = false;
                        }
                    }
                }
            }
            setBottomRightButtonState(false);
        }
        else
        {
            CatchSkillBtns.SetActive(false);
            bTempCatchSkillUIState_Btn1 = false;
            bTempCatchSkillUIState_Btn2 = false;
            bTempCatchSkillUIState_Btn3 = false;
            // The bottom-right buttons stay hidden while the special skill runs.
            if (Singleton<UnitManager>.instance.mainPlayer.state != PlayerCompFight.PlayerState.SPECIAL_SKILL)
            {
                setBottomRightButtonState(true);
            }
            bSkillPress = false;
        }
    }
    #endregion

    private void _activePanelItems(bool bState)
    {
    }

    public void activePanelItems(bool bState)
    {
        // Time is frozen whatever bState is.
        Time.timeScale = 0;
        _activePanelItems(bState);
    }

    #region 战士必杀技
    /// <summary>
    /// Picks an effect tier from current anger: at or above angerMax gives 3, at or above angerMid
    /// gives 2, anything lower gives 1. For example, mid 50, max 100 and current 70 give tier 2.
    /// Heroes 1 to 3 pass their slot number, and _heroID_4 creates no effect.
    /// </summary>
    void showSpecialSkillEffect()
    {
        int angerMax = ioo.unitManager.mainPlayer.heroData.angerMax;
        int angerMid = ioo.unitManager.mainPlayer.heroData.angerMid;
        int angerMin = ioo.unitManager.mainPlayer.heroData.angerMin;

        if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_1)
        {
            if (ioo.unitManager.mainPlayer.heroData.curAnger >= angerMax)
            {
                createSpeicalSkillEffect(1, 3);
            }
            else if (ioo.unitManager.mainPlayer.heroData.curAnger >= angerMid && ioo.unitManager.mainPlayer.heroData.curAnger < angerMax)
            {
                createSpeicalSkillEffect(1, 2);
            }
            else
            {
                createSpeicalSkillEffect(1, 1);
            }
        }
        else if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_2)
        {
            if (ioo.unitManager.mainPlayer.heroData.curAnger >= angerMax)
            {
                createSpeicalSkillEffect(2, 3);
            }
            else if (ioo.unitManager.mainPlayer.heroData.curAnger >= angerMid && ioo.unitManager.mainPlayer.heroData.curAnger < angerMax)
            {
                createSpeicalSkillEffect(2, 2);
            }
            else
            {
                createSpeicalSkillEffect(2, 1);
            }
        }
        else if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_3)
        {
            if (ioo.unitManager.mainPlayer.heroData.curAnger >= angerMax)
            {
                createSpeicalSkillEffect(3, 3);
            }
            else if (ioo.unitManager.mainPlayer.heroData.curAnger >= angerMid && ioo.unitManager.mainPlayer.heroData.curAnger < angerMax)
            {
                createSpeicalSkillEffect(3, 2);
            }
            else
            {
                createSpeicalSkillEffect(3, 1);
            }
        }
        else if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_4)
        {

        }
        
    }

    void destroySpecialSkillEffect()
    {
    }

    void initHeroSpecialSkill()
    {

    }

    /// <summary>
    /// Finds the prototype of the hero in slot profession and loads the effect named in
    /// special_skillName[profession - 1]. It is then instantiated under AnchorCenter at unit scale
    /// and zero position. If the effect manager returns null, nothing is created.
    /// </summary>
    void createSpeicalSkillEffect(int profession, int frame)
    {
        int heroProtoID = ioo.heroAttrManager.AllProtoIdValue[ioo.roleAttrManager.cur_select_hero_id[profession]];
        Protohero_create protoCreate = ioo.protoManager.ProtoHeroCreateMgrTable.get(heroProtoID);
        GameObject _perfab = ioo.efectManager.Get(protoCreate.special_skillName[profession - 1]);
        if (_perfab != null)
        {
            _perfab = Instantiate(_perfab) as GameObject;
            _perfab.transform.parent = AnchorCenter.transform;
            _perfab.transform.localScale = Vector3.one;
            _perfab.transform.localPosition = Vector3.zero;
        }
    }

    void createSpeicalSkillEffect(int order)
    {
    }

    /// <summary>
    /// Builds the special-skill effects once and attaches them to the player's hand, root and chest
    /// tags. One hand prefab is instantiated twice, for the left and right hands. Each copy has its
    /// local transform reset and starts inactive so it can be shown later.
    /// </summary>
    void initSpecialSkillEffect()
    {
        Transform ex_l = ioo.unitManager.mainPlayer.gameObject.transform.Find("tag_hand_l");
        Transform ex_r = ioo.unitManager.mainPlayer.gameObject.transform.Find("tag_hand_r");
        Transform ex_root = ioo.unitManager.mainPlayer.gameObject.transform;
        Transform ex_chest = ioo.unitManager.mainPlayer.gameObject.transform.Find("tag_chest");

        GameObject _perfab = ioo.uiManager.GetEffectUIResource(_SPECIALSKILL_HAND);

        _specialSkillEffect_LeftHand = Instantiate(_perfab) as GameObject;
        _specialSkillEffect_LeftHand.transform.parent = ex_l;

        _specialSkillEffect_LeftHand.transform.localPosition = Vector3.zero;
        _specialSkillEffect_LeftHand.transform.localEulerAngles = Vector3.zero;
        _specialSkillEffect_LeftHand.transform.localScale = Vector3.one;
        _specialSkillEffect_LeftHand.SetActive(false);

        _specialSkillEffect_RightHand = Instantiate(_perfab) as GameObject;
        _specialSkillEffect_RightHand.transform.parent = ex_r;

        _specialSkillEffect_RightHand.transform.localPosition = Vector3.zero;
        _specialSkillEffect_RightHand.transform.localEulerAngles = Vector3.zero;
        _specialSkillEffect_RightHand.transform.localScale = Vector3.one;
        _specialSkillEffect_RightHand.SetActive(false);


        // The field first holds the loaded prefab, then is overwritten with its instance.
        _specialSkillEffect_Root_Step = ioo.uiManager.GetEffectUIResource(_SPECIALSKILL_ROOT_STEP);
        _specialSkillEffect_Root_Step = Instantiate(_specialSkillEffect_Root_Step) as GameObject;
        _specialSkillEffect_Root_Step.transform.parent = ex_root;

        _specialSkillEffect_Root_Step.transform.localPosition = Vector3.zero;
        _specialSkillEffect_Root_Step.transform.localEulerAngles = Vector3.zero;
        _specialSkillEffect_Root_Step.transform.localScale = Vector3.one;

        _specialSkillEffect_Root_Step.SetActive(false);

        _specialSkillEffect_Chest_Step2 = ioo.uiManager.GetEffectUIResource(_SPECIALSKILL_CHEST_STEP2);
        _specialSkillEffect_Chest_Step2 = Instantiate(_specialSkillEffect_Chest_Step2) as GameObject;
        _specialSkillEffect_Chest_Step2.transform.parent = ex_chest;

        _specialSkillEffect_Chest_Step2.transform.localPosition = Vector3.zero;
        _specialSkillEffect_Chest_Step2.transform.localEulerAngles = Vector3.zero;
        _specialSkillEffect_Chest_Step2.transform.localScale = Vector3.one;

        _specialSkillEffect_Chest_Step2.SetActive(false);

        _specialSkillEffect_Chest_Step3 = ioo.uiManager.GetEffectUIResource(_SPECIALSKILL_CHEST_STEP3);
        _specialSkillEffect_Chest_Step3 = Instantiate(_specialSkillEffect_Chest_Step3) as GameObject;
        _specialSkillEffect_Chest_Step3.transform.parent = ex_chest;

        _specialSkillEffect_Chest_Step3.transform.localPosition = Vector3.zero;
        _specialSkillEffect_Chest_Step3.transform.localEulerAngles = Vector3.zero;
        _specialSkillEffect_Chest_Step3.transform.localScale = Vector3.one;

        _specialSkillEffect_Chest_Step3.SetActive(false);
    }

    /// <summary>
    /// bTempSpecialSkill guards against a second press. Time is frozen here and stays frozen until
    /// SpecialSkillEffectFinish sets timeScale back to 1.
    /// </summary>
    public void OnClickSpecialSkillButton()
    {
        if (ioo.unitManager.mainPlayer.heroData.buff_CantAttack)
        {
            return;
        }

        if (bTempSpecialSkill)
        {
            return;
        }

        bTempSpecialSkill = true;

        CatchSkillBtns.SetActive(false);

        Time.timeScale = 0f;
        ioo.audioManager.PlayShort(_DictHeroProtoData[ioo.unitManager.mainPlayer.playerEntityID].special_skill_sound, false,false);

        showSpecialSkillEffect();
        Singleton<UIManager>.instance.activateJoyStick(false, true);

        _activePanelItems(false);

        _hideGuide(false);
    }
    /// <summary>
    /// Passes tag to the Lua ActiveGuide call; false hides the guide during the special skill.
    /// </summary>
    private void _hideGuide(bool tag)
    {
        LuaManager._instance.CallMethodLua("ActiveGuide", "panelNewbieGuide", tag);
    }

    /// <summary>
    /// Resumes time, then puts the player into SPECIAL_SKILL. SetCatchStateUI(false) reads that
    /// state to keep the bottom-right buttons hidden.
    /// </summary>
    public void SpecialSkillEffectFinish()
    {
        Time.timeScale = 1f;
        destroySpecialSkillEffect();
        _activePanelItems(true);

        Singleton<UnitManager>.instance.mainPlayer.state = PlayerCompFight.PlayerState.SPECIAL_SKILL;
        setBottomRightButtonState(false);

    }
    #endregion
}
