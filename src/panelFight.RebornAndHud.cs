/*
 * Runs the battle HUD for hero death and revival, the level countdown, the hero HP, anger, money
 * and combo displays, the gate-opening purchase, the opening camera path and story flow, and the
 * segmented boss HP bar. _judgeReborn detects a death and updates the shared alive and weak hero
 * ID lists, which revival, HP recovery and the fail check later read. Revival works as a hold.
 * OnNormalRebornBtn arms _bStartCountRebornTime, _heroRebornCountDown adds up time while the
 * player stays in WAIT, and RebornSingleHero restores the hero and clears that state. Several
 * panels pause the game through Time.timeScale, and their close handlers set it back to 1.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using LuaInterface;

public partial class panelFight : Singleton<panelFight>
{
    /// <summary>
    /// Walks the hierarchy under targetObj depth-first and restarts every tween on every
    /// descendant; targetObj's own tweens are not reset, only those of its children and below.
    /// </summary>
    private void resetEffect(GameObject targetObj)
    {
        int childCount = targetObj.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            GameObject childObj = targetObj.transform.GetChild(i).gameObject;
            if (childObj != null)
            {
                this.resetTween(childObj);
                this.resetEffect(childObj);
            }
        }
    }

    /// <summary>
    /// Rewinds each of the four tween kinds to its start and enables it so it plays again from the
    /// beginning; a tween component that is absent is skipped.
    /// </summary>
    public void resetTween(GameObject obj)
    {
        TweenPosition posTween = obj.GetComponent<TweenPosition>();
        TweenScale scaleTween = obj.GetComponent<TweenScale>();
        TweenRotation rotTween = obj.GetComponent<TweenRotation>();
        TweenAlpha alphaTween = obj.GetComponent<TweenAlpha>();
        if (posTween != null)
        {
            posTween.ResetToBeginning();
            posTween.enabled = true;
        }
        if (scaleTween != null)
        {
            scaleTween.ResetToBeginning();
            scaleTween.enabled = true;
        }
        if (rotTween != null)
        {
            rotTween.ResetToBeginning();
            rotTween.enabled = true;
        }
        if (alphaTween != null)
        {
            alphaTween.ResetToBeginning();
            alphaTween.enabled = true;
        }
    }

    /// <summary>
    /// Acts only while the state passed in is DEATH and a "death" or "death02" animation is
    /// playing. _bStartDeathFunctions gates the one-time bookkeeping for a death, and the later
    /// check on the animation's remaining time re-arms it once the death animation is nearly done.
    /// </summary>
    void _judgeReborn(int playerState)
    {
        if (playerState == (int)PlayerActState.DEATH)
        {
            if (Singleton<UnitManager>.instance.mainPlayer.presenter.IsPlayThisAction("death") || Singleton<UnitManager>.instance.mainPlayer.presenter.IsPlayThisAction("death02"))
            {
                // First frame of this death: count it, report the hero ID to the server, and drop
                // the hero from the shared lists so that revival, HP recovery and the fail check
                // treat it as dead.
                if (_bStartDeathFunctions)
                {
                    _bStartDeathFunctions = false;
                    _heroDeadTimes += 1;
                    SetScore(Define.BATTLEINFORMATION.HERO_DEAD_COUNT, 1, 0, 1);
                    msg_class.instance_hero_bekilled_c2s.Data send = new msg_class.instance_hero_bekilled_c2s.Data();
                    send.heroid = ioo.unitManager.mainPlayer.playerEntityID;   //当前死亡的英雄ID
                    ioo.networkManager.Send(send.msgid, send);

                    // The break right after Remove is required, because changing a List while a
                    // foreach is still enumerating it makes the next step of the loop throw.
                    foreach (ulong t in ListAliveHeroID)        //把死亡的英雄从活着的英雄列表里删除掉
                    {
                        if (t == Singleton<UnitManager>.instance.mainPlayer.playerEntityID)
                        {
                            ListAliveHeroID.Remove(t);
                            break;
                        }
                    }
                    foreach (ulong t in ListWeakHeroID)        //把死亡的体弱英雄从体弱英雄列表里删除掉
                    {
                        if (t == Singleton<UnitManager>.instance.mainPlayer.playerEntityID)
                        {
                            ListWeakHeroID.Remove(t);
                            break;
                        }
                    }
                    // The all-dead effect takes priority over the per-slot effects. Otherwise the
                    // slot is chosen by matching the main player ID against the four hero IDs, and
                    // an ID that matches none shows no effect.
                    if (ListAliveHeroID.Count == 0) //如果4个角色都死亡了
                    {
                        Effect_Death_All.SetActive(true);
                    }
                    else if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_1)
                    {
                        Effect_Death_A01.SetActive(true);
                    }
                    else if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_2)
                    {
                        Effect_Death_A02.SetActive(true);
                    }
                    else if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_3)
                    {
                        Effect_Death_A03.SetActive(true);
                    }
                    else if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_4)
                    {
                        Effect_Death_A04.SetActive(true);
                    }
                    ShowOrHide(false);
                }

                // Runs on every frame of the death animation. Once less than
                // CANCEL_ATTACK_STATE_WAIT_TIME remains, any held skill is released and either the
                // level ends as failed or the head icons reappear so another hero can be picked.
                float RestTime = Singleton<UnitManager>.instance.mainPlayer.presenter.getCurAnimatorStatesSurplusTime();
                if (RestTime < CANCEL_ATTACK_STATE_WAIT_TIME)
                {
                    OnReleaseSkillBtn(null);
                    if (_judgefailCondition())
                    {
                        SetEndLevelData((int)Define.LEVEL_END_STATE.FAIL);
                        return;
                    }
                    headIconRoot.SetActive(true);
                    _bStartDeathFunctions = true;   //假死状态下的死亡效果
                }
            }
        }
    }

    /// <summary>
    /// Decides from the current level's failCondition list whether this death fails the level. The
    /// first entry that is 0 or 1 decides: 0 returns false, 1 returns true, and other values are
    /// skipped. An empty list, or one with neither value, returns true. For example, [2, 1] returns
    /// true and [0, 1] returns false.
    /// </summary>
    bool _judgefailCondition()
    {
        Protoinstance_level gameLevelData = ioo.protoManager.Protoinstance_levelMgrTable.get((int)ioo.gameLevelMgr.CurrentGameLevelID);
        List<int> levelCond = gameLevelData.failCondition;
        foreach (int cond in levelCond)
        {
            if (cond == 0)  //菁灵全部死亡
            {
                return false;
            }
            else if (cond == 1) //4个角色全部死亡
            {
                return true;
            }
        }
        return true;
    }

    public void ShowAllDeadMsgBox()
    {
    }
    public void RebornHero(ulong heroid)
    {
       
    }
    public void ResetHeroesState()
    {
    }
    /// <summary>
    /// profession is 1-based: it is the key into the lineup dictionary and, minus one, the index
    /// into the per-slot icon, countdown label and HP slider lists. The hero is re-initialised with
    /// 1 as the second argument, the same value its slider is set to, and loses its weak status.
    /// </summary>
    public void ResetHeroesState(int profession)
    {
        ulong heroid = Singleton<RoleAtrrMgr>.instance.cur_select_hero_id[profession];
        Singleton<UnitManager>.instance.InitPlayerData(heroid, 1);
        ioo.heroAttrManager.AllHeroData[heroid].bAsthenia = false;
        // Uses the same single-removal pattern as _judgeReborn; the break stops the enumeration
        // right after Remove.
        foreach (ulong t in ListWeakHeroID)
        {
            if (t == heroid)
            {
                ListWeakHeroID.Remove(t);
                break;
            }
        }
        ListHeroIcons[profession - 1].color = Color.white;
        ListHeroDeadCountDownLabels[profession - 1].gameObject.SetActive(false);
        ListHeroHpSliders[profession - 1].value = 1.0f;
        int protoid = Singleton<UnitManager>.instance.mainPlayer.heroData.protoid;
        // The big HP bar, the HP labels, the weak icon and the weakness effect belong to the
        // controlled hero, so they are refreshed only when the reset profession is the one in
        // play.
        if (profession == ioo.protoManager.ProtoHeroCreateMgrTable.get(protoid).hero_class)
        {
            CurrentHeroHpSlider.value = 1.0f;
            CurrentHpLabel.text = String.Format("{0:D}", Singleton<UnitManager>.instance.mainPlayer.heroData.curHp);
            CurrentMaxHpLabel.text = String.Format("{0:D}", ioo.unitManager.mainPlayer.heroData.hpmax);
            CurrentWeakIconColorValue.gameObject.SetActive(false);
            Singleton<UnitManager>.instance.mainPlayer.presenter.stopAstheniaEffect();
        }
    }
    /// <summary>
    /// Called every frame, but does nothing until OnNormalRebornBtn has armed the hold. Progress is
    /// the held time divided by _OnPressRebornTime; with a 3 second hold time, 1.5 seconds gives a
    /// slider value of 0.5. Revival fires on the first frame the held time strictly exceeds the
    /// limit, and RebornSingleHero then clears the flag and counter so it fires only once.
    /// </summary>
    void _heroRebornCountDown()
    {
        if (!_bStartCountRebornTime)
        {
            return;
        }
        // If the player leaves the WAIT state, the hold is cancelled and the counter cleared, and
        // nothing more runs this frame.
        if (Singleton<UnitManager>.instance.mainPlayer.state != (int)PlayerActState.WAIT)
        {
            _bStartCountRebornTime = false;
            _destroyPressEffect();
            _pressTimeCounter = 0;
            return;
        }
        _pressTimeCounter = _pressTimeCounter + Time.deltaTime;
        _showPressEffect();
        RebornSlider.value = _pressTimeCounter / _OnPressRebornTime;

        if (_pressTimeCounter > _OnPressRebornTime)
        {
            RebornSingleHero();
        }
    }
    /// <summary>
    /// The null check makes the set-up run once per hold. It disables the joystick, parents the
    /// effect to the player at zero offset, puts the player into WAIT (which _heroRebornCountDown
    /// needs in order to keep counting) and shows the reborn slider starting at 0.
    /// </summary>
    void _showPressEffect()
    {
        if (_pressEffect != null) { return; }
        Singleton<UIManager>.instance.activateJoyStick(false, true);
        _pressEffect = (GameObject)GameObject.Instantiate(_pressEffect);
        _pressEffect.transform.parent = Singleton<UnitManager>.instance.mainPlayer.gameObject.transform;
        _pressEffect.transform.localPosition = Vector3.zero;
        _pressEffect.transform.localRotation = new Quaternion(0, 0, 0, 0);
        _pressEffect.transform.localScale = Vector3.one;
        Singleton<UnitManager>.instance.mainPlayer.state = (int)PlayerActState.WAIT;
        RebornSlider.gameObject.SetActive(true);
        RebornSlider.value = 0;
    }
    /// <summary>
    /// The slider is hidden and reset only when an effect exists, so calling this while no hold is
    /// in progress has no effect.
    /// </summary>
    void _destroyPressEffect()
    {
        if (_pressEffect != null)
        {
            NGUITools.Destroy(_pressEffect);
            RebornSlider.gameObject.SetActive(false);
            RebornSlider.value = 0;
        }
    }
    /// <summary>
    /// Revives the hero stored in _pressHeroID. A diamond revival restores full HP with no
    /// weakness. A normal revival restores _WEAK_HERO_HP_PERCENT, marks the hero weak, adds it to
    /// ListWeakHeroID and shows its countdown label. In both cases the hero rejoins
    /// ListAliveHeroID, its reborn hint is hidden, control switches to its profession, OnChangeRole
    /// listeners run and the hold state is cleared.
    /// </summary>
    public void RebornSingleHero(bool bDiamondReborn = false)
    {
        string heroname = _DictHeroProtoData[_pressHeroID].name;
        Debug.Log(heroname + "  is Reborn ~~~~~~~~~~~");       
        _destroyPressEffect();
        panelJoystick.instance.bStopShowSprite = false;
        // hero_class also serves as the 1-based slot index into the HUD lists, which is why one is
        // subtracted below.
        int heroProfession = _DictHeroProtoData[_pressHeroID].hero_class;        
        if (bDiamondReborn)
        {
            Singleton<UnitManager>.instance.InitPlayerData(_pressHeroID, 1.0f);
            ioo.heroAttrManager.AllHeroData[_pressHeroID].bAsthenia = false;
            ListHeroHpSliders[heroProfession - 1].value = 1.0f;
        }
        else
        {
            Singleton<UnitManager>.instance.InitPlayerData(_pressHeroID, _WEAK_HERO_HP_PERCENT);
            ioo.heroAttrManager.AllHeroData[_pressHeroID].bAsthenia = true;
            ListWeakHeroID.Add(_pressHeroID);       //加入体弱英雄列表
            ListHeroHpSliders[heroProfession - 1].value = _WEAK_HERO_HP_PERCENT;
            ListHeroDeadCountDownLabels[heroProfession - 1].gameObject.SetActive(true);
        }
        ListAliveHeroID.Add(_pressHeroID);      //加入活着的英雄列表
        ListHeroIcons[heroProfession - 1].gameObject.transform.Find("RebornHint").gameObject.SetActive(false);
        Singleton<UnitManager>.instance.changePlayerProfession(heroProfession, true);
        if (OnChangeRole != null)
        {
            OnChangeRole();
        }
        _bStartCountRebornTime = false;
        _pressTimeCounter = 0;
    }
    /// <summary>
    /// Un-pauses the game, closes the revival panel and arms the hold countdown that
    /// _heroRebornCountDown then advances each frame.
    /// </summary>
    public void OnNormalRebornBtn()
    {
        Time.timeScale = 1.0f;
        _bStartCountRebornTime = true;
        PanelReborn.SetActive(false);
        isSuspend = false;
    }
    public void OnDiamondRebornBtn()
    {
    }
    public void OnDiamondRebornBtnOK()
    {
    }
    /// <summary>
    /// Closes the revival panel and un-pauses the game without arming the hold.
    /// </summary>
    public void OnCloseRebornFrameBtn()
    {
        Time.timeScale = 1.0f;
        PanelReborn.SetActive(false);
        isSuspend = false;
    }
    void _openRebornFrame()
    {
    }
    /// <summary>
    /// ShowOpenGateFrame must run first to store _openGateInstance and _openGateCost. If gold is
    /// short, this shows a two-choice message box through Lua and leaves the frame open. Otherwise
    /// it sends the wall request, shows a waiting panel and closes the frame. The door itself opens
    /// later, in OpenGateSuccess.
    /// </summary>
    public void OnOpenGateBtn()
    {
        if (ioo.roleAttrManager.gold < _openGateCost)
        {
            LuaManager._instance.CallMethodLua("SetData", "panelMessageBox", new object[] { (int)Define.ERROR_NUM.DIAMOND_NOT_ENOUGH });
            ioo.uiManager.showUIPanel("panelMessageBox", (int)Define.MESSAGE_BOX_TYPE.SELECT_TWO, 11);
            return;
        }

        msg_class.fenming_wall_c2s.Data send = new  msg_class.fenming_wall_c2s.Data();
        // The wall ID is narrowed to ushort before it is sent.
        send.wallid = (ushort)_openGateInstance.Id;
        send.signid = _openGateInstance.doorId;
        ioo.networkManager.Send(send.msgid, send);
        ioo.uiManager.showUIPanel("panelWaiting",(int)Define.PANEL_SHOW_TYPE.WAIT,11);
        OnCloseOpenGateFrame();
    }
    public void OnCloseOpenGateFrame()
    {
        Time.timeScale = 1.0f;
        PanelOpenGate.SetActive(false);
    }
    /// <summary>
    /// Stores the target gate and its cost from the wall table, fills the needed and owned labels,
    /// pauses time by setting timeScale to 0 and disables the joystick; OnCloseOpenGateFrame sets
    /// timeScale back to 1.
    /// </summary>
    public void ShowOpenGateFrame(TheFirstTimeManagerMoJing obj)
    {
        _openGateInstance = obj;
        _openGateCost = ioo.protoManager.ProtoFenmingWallMgrTable.get(obj.Id).use_money;
        NeedDiamondLabel_OpenGate.text = _openGateCost.ToString();
        HaveDiamondLabel_OpenGate.text = ioo.roleAttrManager.gold.ToString();
        Time.timeScale = 0f;
        PanelOpenGate.SetActive(true);
        ioo.uiManager.activateJoyStick(false, true);
    }
    /// <summary>
    /// Runs after a successful OnOpenGateBtn request: opens the stored gate and refreshes the gold
    /// label.
    /// </summary>
    public void OpenGateSuccess()
    {
        _openGateInstance.OpenDoor();
        PropNum.text = Singleton<RoleAtrrMgr>.instance.gold.ToString();
    }
    /// <summary>
    /// Restores parts of the HUD when the player returns to idle. The sky UI and effects are turned
    /// off unless the state is CONTINUOUS, STATONE or STAT2. The listed thump and attack states
    /// reset the thump UI. SPECIAL_THUMP clears the temporary special-skill flag and brings back
    /// the attack and bottom-right buttons, and JUMP_THUMP also restores the bottom-right buttons.
    /// </summary>
    void onResetIdle()
    {
        if (ioo.unitManager.mainPlayer.state != (int)PlayerActState.CONTINUOUS &&
            ioo.unitManager.mainPlayer.state != (int)PlayerActState.STATONE &&
            ioo.unitManager.mainPlayer.state != (int)PlayerActState.STAT2)
        {
            SetSkyUIAndEffectState(false);

        }
        if (ioo.unitManager.mainPlayer.state == (int)PlayerActState.JUMP_THUMP ||
            ioo.unitManager.mainPlayer.state == (int)PlayerActState.RIGHT_THUMP ||
            ioo.unitManager.mainPlayer.state == (int)PlayerActState.LEFT_THUMP ||
            ioo.unitManager.mainPlayer.state == (int)PlayerActState.DOWN_ATTACK ||
            ioo.unitManager.mainPlayer.state == (int)PlayerActState.ATTACK6)
        {
            SetThumpState();
        }
        if (ioo.unitManager.mainPlayer.state == (int)PlayerActState.SPECIAL_THUMP)
        {
            bTempSpecialSkill = false;
            setBottomRightButtonState(true);
            BtnAttack.SetActive(true);
        }
        if (ioo.unitManager.mainPlayer.state == (int)PlayerActState.JUMP_THUMP)
        {
            setBottomRightButtonState(true);
        }
    }

    /// <summary>
    /// Loads the atlas named by the first square_icon entry; if no atlas is found, the sprite is
    /// left unchanged.
    /// </summary>
    void _setHeroIcon(UISprite heroIcon, Protohero_create data)
    {
        UIAtlas ruleiconAtlas = ioo.uiManager.GetAtlasResource(data.square_icon[0]);
        if (ruleiconAtlas == null) { return; }
        heroIcon.atlas = ruleiconAtlas;
        heroIcon.spriteName = data.icon;
    }

    public void SetCurrentHeroInfo()
    {
    }
    /// <summary>
    /// Initialises the HUD from the level record of the current scene: treasure totals, timer,
    /// score and money labels. over_time is in seconds and is split into minutes and seconds; for
    /// example, 150 gives 2 and 30.
    /// </summary>
    void _initLabelContent()
    {
        _levelData = Singleton<ProtoManager>.instance.Protoinstance_levelMgrTable.get(Singleton<SceneManager>.instance.currentSceneId);
        _GoldTreasureTotalNum = _levelData.gold_number;
        _SilverTreasureTotalNum = _levelData.silver_number;
        _countDownTime = _levelData.over_time;
        _minute = _countDownTime / 60;
        _second = _countDownTime % 60;
        _currentScore = 0;
        _GoldTreasureNum = 0;
        _SilverTreasureNum = 0;
        ScoreLabel.bitmapFont = ioo.uiManager.GetFontResource("Font_Score");
        ScoreLabel.text = String.Format("{0:D}", (int)_currentScore);
        MoneyLabel.text = String.Format("{0:D}", (int)_MoneyNum);
        List<int> starSign = _levelData.star_id;
        List<Protoinstance_star_con> starCondition = new List<Protoinstance_star_con>();
        foreach (int sign in starSign)
        {
            Protoinstance_star_con con = Singleton<ProtoManager>.instance.ProtoInstance_StarConMgrTable.get(sign);
            if (con != null)
            {
                starCondition.Add(con);
            }
        }
        // D1 shows the minute with at least one digit and D2 pads the seconds to two digits, so 2
        // minutes 5 seconds reads "2" and "05".
        TimeMinuteLabel.text = String.Format("{0:D1}", (int)_minute);
        TimeSecondLabel.text = String.Format("{0:D2}", (int)_second);
    }
    /// <summary>
    /// Per-frame level timer that runs only while _bCountTime is set. Each warning is guarded by a
    /// one-shot flag. The red blinking labels start only when the minute is at most 1 and the
    /// second is at most 30, so at 1:30 but not at 1:45. The hint effect starts at exactly 0:30.
    /// </summary>
    void _timeCountDown()
    {

        if (!_bCountTime)
        {
            return;
        }

        // At 0:00 the timer stops, and the countdown effect is replaced by the time-up effect.
        if (_minute == 0 && _second == 0)
        {
            _bCountTime = false;
            TimeCountDownEffect.SetActive(false);
            ShowTimeUpEffect();
        }
        if (!_bCountTimeEndEffect && _minute <= 1 && _second <= 30)
        {
            _bCountTimeEndEffect = true;
            TimeMinuteLabel.color = Color.red;
            TimeSecondLabel.color = Color.red;
            TimeMinuteLabel.gameObject.GetComponent<TweenAlpha>().enabled = true;
            TimeSecondLabel.gameObject.GetComponent<TweenAlpha>().enabled = true;
        }
        if (!_bCountTimeEndUIEffect && _minute == 0 && _second == 30)
        {
            _bCountTimeEndUIEffect = true;
            TimeHintEffect.SetActive(true);
        }
        // Ticks once the frame time added up here passes one second. The counter is then reset to
        // 0, so any fraction beyond the second is dropped. Seconds wrap from 0 to 59 with the
        // minute decremented (1:00 becomes 0:59), and the minute never goes below 0.
        _timeCounter = _timeCounter + Time.deltaTime;
        if (_timeCounter > 1)
        {
            _timeCounter = 0;
            _second--;
            if (_second < 0)
            {
                _second = 59;
                _minute--;
            }
            if (_minute < 0)
            {
                _minute = 0;
            }
            TimeMinuteLabel.text = String.Format("{0:D1}", (int)_minute);
            TimeSecondLabel.text = String.Format("{0:D2}", (int)_second);

            // During the last ten seconds the large countdown effect shows the remaining seconds;
            // at other times it is hidden. OnLevelTimeChange listeners receive LeftTime on every
            // tick.
            if (_minute == 0 && _second <= 10)
            {
                TimeCountDownEffect.SetActive(true);
                TimeCountDownLabel.text = String.Format("{0:D}", (int)_second);
            }
            else
            {
                TimeCountDownEffect.SetActive(false);
            }
            if (OnLevelTimeChange != null)
            {
                OnLevelTimeChange(LeftTime);
            }
        }
    }
    void _timeCountDownReborn()
    {
    }

    /// <summary>
    /// Copies the weak-indicator value of the controlled hero's slot to the shared current-hero
    /// indicator, or hides that indicator when the slot's own one is inactive; does nothing while
    /// there is no main player.
    /// </summary>
    void _setCurrentHeroWeakValue()
    {
        if (Singleton<UnitManager>.instance.mainPlayer == null) { return; }
        int protoid = Singleton<UnitManager>.instance.mainPlayer.heroData.protoid;
        int profession = ioo.protoManager.ProtoHeroCreateMgrTable.get(protoid).hero_class;

        if (ListHeroWeakIconColorValues[profession - 1].gameObject.activeSelf)
        {
            CurrentWeakIconColorValue.value = ListHeroWeakIconColorValues[profession - 1].value;
            CurrentWeakIconColorValue.gameObject.SetActive(true);
        }
        else
        {
            CurrentWeakIconColorValue.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 设置英雄血量
    /// </summary>
    /// <param name="hpPercent">hp较基础值的加成+基础值</param>
    public void RefreshHeroHpSlider(float hpPercent,ulong heroID = 0)
    {
        // Finds the controlled hero's slot by matching its ID against the four hero IDs, writes
        // hpPercent to that slot and mirrors it to the big HP bar. A nonzero heroID also writes
        // hpPercent to that hero's slot; 0 means there is no second hero to update.
        if (Singleton<UnitManager>.instance.mainPlayer.playerEntityID == _heroID_1)
        {
            ListHeroHpSliders[0].value = hpPercent;
            CurrentHeroHpSlider.value = ListHeroHpSliders[0].value;
        }
        else if (Singleton<UnitManager>.instance.mainPlayer.playerEntityID == _heroID_2)
        {
            ListHeroHpSliders[1].value = hpPercent;
            CurrentHeroHpSlider.value = ListHeroHpSliders[1].value;
        }
        else if (Singleton<UnitManager>.instance.mainPlayer.playerEntityID == _heroID_3)
        {
            ListHeroHpSliders[2].value = hpPercent;
            CurrentHeroHpSlider.value = ListHeroHpSliders[2].value;
        }
        else if (Singleton<UnitManager>.instance.mainPlayer.playerEntityID == _heroID_4)
        {
            ListHeroHpSliders[3].value = hpPercent;
            CurrentHeroHpSlider.value = ListHeroHpSliders[3].value;
        }
        if (heroID != 0) {
            if (heroID == _heroID_1)
            {
                ListHeroHpSliders[0].value = hpPercent;
            }
            else if (heroID == _heroID_2)
            {
                ListHeroHpSliders[1].value = hpPercent;
            }
            else if (heroID == _heroID_3)
            {
                ListHeroHpSliders[2].value = hpPercent;
            }
            else if (heroID == _heroID_4)
            {
                ListHeroHpSliders[3].value = hpPercent;
            }
        }
        // Every HP refresh also cancels any revival hold in progress by removing its effect and
        // clearing the counter and flag.
        CurrentHpLabel.text = String.Format("{0:D}", Singleton<UnitManager>.instance.mainPlayer.heroData.curHp);
        _destroyPressEffect();
        _bStartCountRebornTime = false;
        _pressTimeCounter = 0;
        recoverHP_NewPlayer(hpPercent);
     }

    /// <summary>
    /// Anger of 300 or more shows the anger guide; below that, a guide marked by ProfoundBool is
    /// closed and the flag is cleared.
    /// </summary>
    public void RefreshHeroAngrySlider()
    {
        _setCurrentAngrySlider(Singleton<UnitManager>.instance.mainPlayer.heroData.curAnger);
        int angry = Singleton<UnitManager>.instance.mainPlayer.heroData.curAnger;
        if (angry >= 300)
        {
            AngryGuide();
        }
        else if (ProfoundBool)
        {
            CloseGulid();
            ProfoundBool = false;
        }
        SetAngrySliderState(ioo.unitManager.mainPlayer.playerEntityID);
    }

    public void SetAngrySliderState(ulong heroid)
    {
    }

    void _setCurrentAngrySlider(int angryNum)
    {
    }
    void setSpecialSkillEffect(int angryNum)
    {
    }
    void _setCheckedSprite(int currentHeroNum)
    {
    }
    /// <summary>
    /// Restarts the MoneyIcon tween from the beginning so that it replays on each change.
    /// </summary>
    public void RefreshMoneyLabel(int money)
    {
        _MoneyNum = money;
        MoneyLabel.text = String.Format("{0:D}", (int)_MoneyNum);
        MoneyIcon.ResetToBeginning();
        MoneyIcon.enabled = true;
    }

    public void RefreshGoldTreasure(int treasureNum)
    {
        _GoldTreasureNum = treasureNum;
    }
    public void RefreshSilverTreasure(int treasureNum)
    {
        _SilverTreasureNum = treasureNum;
    }

    /// <summary>
    /// Only heroes in ListAliveHeroID receive HP, so dead heroes are not healed.
    /// </summary>
    public void RecoverAllHP(float recoverPercent)
    {
        foreach (ulong heroID in ListAliveHeroID)
        {
            Singleton<UnitManager>.instance.AddHeroHP(heroID, recoverPercent);
        }
    }
    public void RecoverCurHp(float recoverPercent)
    {
        ioo.unitManager.AddHeroHP(ioo.unitManager.mainPlayer.playerEntityID, recoverPercent);
    }
    /// <summary>
    /// When the blink is turned off, alpha is set back to 1 so the icon does not stay at the faded
    /// value the tween left.
    /// </summary>
    public void SetComboKillIconEffect(bool bState)
    {
        ComboKillIcon.GetComponent<TweenAlpha>().enabled = bState;
        if (!bState)
        {
            ComboKillIcon.alpha = 1f;
        }
    }

    /// <summary>
    /// Returns without changing anything when PanelFightCounter has no instance; a count of 5
    /// displays "x5".
    /// </summary>
    public void RefreshComboKillLabel()
    {
        if (Singleton<PanelFightCounter>.instance == null) return;
        int comboKillCount = Singleton<PanelFightCounter>.instance.ComboKillCount;
        ComboKillLabel.text = "x" + comboKillCount.ToString();
    }

    public void RefreshAOEKillCount()
    {
    }

    public void SetTimeData(int timeValue)
    {
    }

    /// <summary>
    /// A story_trigger_id of 0 means the level has no story, so the story group list is cleared and
    /// false is returned. Otherwise the list is replaced with the content IDs of that story group,
    /// which showExitLevelStory scans later.
    /// </summary>
    bool _bCheckHasStory()
    {
        if (_levelData.story_trigger_id == 0)
        {
            _List_StoryGroupID.Clear();
            
            return false;
        }
        int storyID = _levelData.story_trigger_id;
        _List_StoryGroupID = ioo.protoManager.ProtoKBstoty_groupMgrTabel.get(storyID).content_id;
        return true;
    }

    /// <summary>
    /// The skip button is shown exactly when the rest of the fight UI is hidden.
    /// </summary>
    private void setPanelFightUIState(bool bstate)
    {
        if (bstate)
        {
            _activePanelItems(true);
            SkipPathBtn.SetActive(false);
        }
        else
        {
            _activePanelItems(false);
            SkipPathBtn.SetActive(true);
        }
    }
    /// <summary>
    /// Polled until _camePathIsFinish is set. While the intro camera path runs, the fight UI is
    /// hidden and the skip button shown. If there is no current path and the story has not been
    /// shown yet, the story starts once and polling ends. When the path is over, the start effect
    /// restores the UI, the story runs, and the camera controller is disabled for a level with a
    /// story in any scene other than 90101. Time scale is set back to 1 in both cases.
    /// </summary>
    void _checkCurrentCameraPathIsFinish()
    {
        if (_camePathIsFinish)
        {
            return;
        }
        if (!CameraController.instance.camPath.isPlayOver)
        {
            setPanelFightUIState(false);
            if (CameraController.instance.camPath._currCameraPath == null && !isShowStory)
            {
                isShowStory = true;
                showStory();
                Time.timeScale = 1.0f;
                _camePathIsFinish = true;
            }
            return;
        }     
        _camePathIsFinish = true;
        ShowGameStartEffect();
        showStory();
        if (Singleton<SceneManager>.instance.currentSceneId != 90101 && _bHasStory)
        {
            Camera.main.GetComponent<CameraController>().enabled = false;
        }
        Time.timeScale = 1.0f;
    }
    /// <summary>
    /// Without a story, only the joystick is disabled; with one, the story panel opens for the
    /// level's story_trigger_id.
    /// </summary>
    void showStory()
    {
        if (!_bHasStory)
        {
            Singleton<UIManager>.instance.activateJoyStick(false, true);
            return;
        }
        PlayerAnimController.instance.ShowPanelStory((int)_levelData.story_trigger_id);
    }
    void initBuff_LevelStart()
    {
        // The level fights with the role's lineup; a role with none adds no buffs.
        foreach (ulong heroid in ioo.roleAttrManager.cur_select_hero_id.Values)
        {
            initBuff_Equipment(heroid);
        }
        // Triggers HP change handling for the lineup's heroes after equipment buffs are added, so HP
        // displays pick up the buffed values.
        foreach (ulong heroid in ioo.roleAttrManager.cur_select_hero_id.Values)
        {
            HeroAttrMgr.OnHeroHPChange(ioo.heroAttrManager.AllHeroData[heroid]);
        }
    }
    /// <summary>
    /// Each equipped item whose prototype has a nonzero buffGroupID adds that buff group to the
    /// hero.
    /// </summary>
    void initBuff_Equipment(ulong heroid)
    {
        foreach (msg_class.itemdata data in ioo.heroAttrManager.AllHeroData[heroid].ListHeroEquipment)
        {
            ProtoItemInfo pt = ioo.protoManager.ProtoItemInfoMgrTable.get(data.protoid);
            if (pt.buffGroupID != 0)
            {
                ioo.BuffManager.AddBuffGroup(pt.buffGroupID, (long)heroid, BuffTarget.Hero, false);
            }
        }

    }
    /// <summary>
    /// Destroys any previous change-hero effect immediately so that only one exists, then attaches
    /// a new one to the player at zero offset.
    /// </summary>
    void _showChangeHeroEffect()
    {
        if (_changeHeroEfffect != null)
        {
            NGUITools.DestroyImmediate(_changeHeroEfffect);
        }
        _changeHeroEfffect = Singleton<EffectManager>.instance.Get(_EFFECT_CHANGE_HERO, Vector3.zero);
        _changeHeroEfffect.transform.parent = ioo.unitManager.mainPlayer.gameObject.transform;
        _changeHeroEfffect.transform.localPosition = Vector3.zero;
        _changeHeroEfffect.transform.localRotation = new Quaternion(0, 0, 0, 0);
    }
    public void ShowGameStartEffect()
    {
        setPanelFightUIState(true);
    }
    public void ShowBossWarningEffect()
    {
    }
    public void ShowBossAreaEffect()
    {
    }
    /// <summary>
    /// Ends play: releases any held skill, hides the fight UI and guide, stops the timer, plays the
    /// generic finish sound and then the controlled hero's own finish sound, and shows the win
    /// effect, whose end callback is YouWinEffectEnd.
    /// </summary>
    public void ShowYouWinEffect()
    {
        OnReleaseSkillBtn(null);
        _activePanelItems(false);
        _hideGuide(false);
        _bCountTime = false;
        ioo.audioManager.PlayShort(_FINISH_LEVEL_SOUND, false, false);
        ioo.audioManager.PlayShort(_DictHeroProtoData[ioo.unitManager.mainPlayer.playerEntityID].finish_level_sound, false, false);
        EffectYouWin.SetActive(true);
    }
    void resetCameraData()
    {
    }
    //UI效果消失回调
    public void UIEffectEnd(GameObject obj)
    {
        // Hides the finished effect; when it is the game-start effect, the fight UI is shown
        // again.
        obj.SetActive(false);
        if (obj.name == "Effect_UI_GameStart")
        {
            bool  sss=  true;
            setPanelFightUIState(true);
            if (sss)
            {
                setPanelFightUIState(true);
            }
        }
    }
    /// <summary>
    /// Hides the win effect and starts the delayed end-of-level step.
    /// </summary>
    public void YouWinEffectEnd(GameObject obj)
    {
        obj.SetActive(false);
        StartCoroutine(WaitToSendData());
    }
    /// <summary>
    /// Waits 3 seconds of scaled game time. If the level has an exit story, that story takes over;
    /// otherwise the level ends as won.
    /// </summary>
    IEnumerator WaitToSendData()
    {
        yield return new WaitForSeconds(3.0f);
        bool hasStory = showExitLevelStory();
        if (!hasStory)
        {       
            SetEndLevelData((int)Define.LEVEL_END_STATE.WIN);
        }
    }
    /// <summary>
    /// Opens the first story group with trigger_type 2 among the IDs loaded by _bCheckHasStory,
    /// passing it to the Lua story panel. Returns false when no group matches or the list is empty.
    /// </summary>
    bool showExitLevelStory()
    {
        foreach (int id in _List_StoryGroupID)
        {
            Protostory_group pStoryGroup = ioo.protoManager.ProtoStory_GroupMgrTabel.get(id);
            if (pStoryGroup.trigger_type == 2)
            {
                LuaManager._instance.CallMethodLua("SetLevelEndData", "panelStory", new object[] { pStoryGroup });
                ioo.uiManager.showUIPanel("panelStory", (int)Define.PANEL_SHOW_TYPE.FIGHT_END, 11);
                return true;
            }
        }
        return false;
    }
    public void BossEffectEnd()
    {
    }

    #region Boss血条UI处理
    /// <summary>
    /// 刷新boss血量UI
    /// </summary>
    public void InitUIBossHP()
    {

        // Lists the three bar sprites in the order that the segments below cycle through.
        List<string> allHpSpriteString = new List<string>();
        for (int index = 0; index < 3; index++)
        {
            if (index == 0)
            {
                allHpSpriteString.Add("fight_Icon_BossHP3");
            }
            else if (index == 1)
            {
                allHpSpriteString.Add("fight_Icon_BossHP2");
            }
            else
            {
                allHpSpriteString.Add("fight_Icon_BossHP");
            }
        }


        // Adds one sprite per HP segment, repeating every three; for hp_num 5 the list is BossHP3,
        // BossHP2, BossHP, BossHP3, BossHP2.
        sliderList.Clear();
        for (int i = 0; i < BossController.npcInfo.hp_num; i++)
        {
            if (i < 3)
            {
                sliderList.Add(allHpSpriteString[i]);
            }
            else
            {
                int num = 0;
                num = i % 3;
                sliderList.Add(allHpSpriteString[num]);
            }
        }

        BossHp.SetActive(true);
        BossCurHpSlider.value = 1f;
        bossHpBGSlider.value = 1f;
        BossNameLabel.text = BossController.npcInfo.name;

        UIAtlas atlas = ioo.uiManager.GetAtlasResource("Atlas_Icon2_F");
        BossSpr.atlas = atlas; 
        BossSpr.spriteName = BossController.npcInfo.boss_icon;

        // boss血条分段式加载
        bossHpGroupNum = BossController.npcInfo.hp_num - 1;
        // The top segment uses the last sprite in the list, and the background uses the one before
        // it; a single-segment boss has no background. For hp_num 5 the bar shows index 4 over
        // index 3.
        curBossHP.spriteName = sliderList[bossHpGroupNum];
        if (bossHpGroupNum != 0)
        {
            sliderBg.spriteName = sliderList[bossHpGroupNum - 1];
        }
        else
        {
            sliderBg.gameObject.SetActive(false);
        }

        // Each segment holds an equal share of max HP, and the current segment starts full.
        bossHpEachGroupValue = BossController.npcLocalData.maxHP / BossController.npcInfo.hp_num;
        bossHpGroupCurrentValue = bossHpEachGroupValue;

        // With more than one segment, hp_num - 1 group markers are cloned from BossHp_GroupHp at x
        // = 0, PosX, 2*PosX and so on. The top background widens by PosX for each marker after the
        // first, and the bottom stays 2*IntervalX narrower. For hp_num 4 the markers sit at 0,
        // PosX and 2*PosX, and the width grows by 2*PosX.
        if (BossController.npcInfo.hp_num != 1)
        {
            int groupNum = bossHpGroupNum;
            for (int i = 1; i <= groupNum; ++i)
            {
                int posX = (PosX * (i - 1));
               
                GameObject tempObj_GroupHp = (GameObject)GameObject.Instantiate(BossHp_GroupHp);
                tempObj_GroupHp.transform.parent = BossHp_GroupHp.transform.parent;
                tempObj_GroupHp.transform.localRotation = Quaternion.identity;
                tempObj_GroupHp.transform.localScale = Vector3.one;
                tempObj_GroupHp.transform.localPosition = new Vector3(posX, 0, 0);
                tempObj_GroupHp.SetActive(true);

                _listBossHPGroupIcon.Insert(i - 1, tempObj_GroupHp);
            }
            groupNum = groupNum - 1;
            if (groupNum > 0)
            {
                int boss_hp_value_width = BossHp_Background_Top.width;
                boss_hp_value_width = PosX * (groupNum) + boss_hp_value_width;
                BossHp_Background_Top.width = boss_hp_value_width;
                BossHp_Background_Bottom.width = boss_hp_value_width - IntervalX * 2;
            }
        }

        // 每条大血条中间的间隔
        if (BossController.npcInfo.hp_num != 1 && BossController.npcInfo.hp_num != 2)
        {
            int paddingNum = BossController.npcInfo.hp_num - 2;
            for (int i = 1; i <= paddingNum; ++i)
            {
                int posX = (PosX * (i - 1)) + PosX;

                GameObject tempObj_GroupPadding = (GameObject)GameObject.Instantiate(BossHp_GroupPadding);

                tempObj_GroupPadding.transform.parent = BossHp_GroupPadding.transform.parent;
                tempObj_GroupPadding.transform.localRotation = Quaternion.identity;
                tempObj_GroupPadding.transform.localScale = Vector3.one;
                tempObj_GroupPadding.transform.localPosition = new Vector3(posX, 0, 0);
                tempObj_GroupPadding.SetActive(true);
            }
        }
    }

    /// <summary>
    /// lostHP is not used; the call is passed on to the parameterless overload.
    /// </summary>
    public void RefreshUI_BossHP(int lostHP)
    {
        RefreshUI_BossHP();
    }

    #endregion
}
