/*
 * Runs the fight panel's per-hero cooldown button, its strip of shortcut items, and a set of
 * effects, tips and experience counters. setCurrentMolingBtn copies the current hero's pet skill
 * cooldown into that hero's slot. setMolingCD starts the countdown from that slot, and
 * molingSkillCDCountDown_Update counts down all three heroes in whole seconds while only the
 * active hero's state reaches the shared label and button. GetCondition must run before
 * ShowPropInit, which builds one PropItem per shortcut id for the level and stores the count in
 * num for ShowOrHide. The experience methods queue amounts in addExpList and add them to
 * curLevelIns, and PlayAddInsAnim applies and shows the first queued entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class panelFight : Singleton<panelFight>
{
    /// <summary>
    /// Adds each frame's Time.deltaTime to one shared counter and steps every running countdown by
    /// one when a full second has built up.
    /// </summary>
    void molingSkillCDCountDown_Update()
    {
        // The shared counter only grows while some hero is counting, and all heroes share it, so a
        // countdown started part way through a second gets its first step sooner than one second.
        if (_bStartCountMolingCD_Hero1 || _bStartCountMolingCD_Hero2 || _bStartCountMolingCD_Hero3)
        {
            _molingCDCounter += Time.deltaTime;
            if (_molingCDCounter >= 1.0f)
            {
                // Resetting to zero instead of subtracting one drops the overshoot: a counter of
                // 1.03 becomes 0, not 0.03.
                _molingCDCounter = 0;

                if (_bStartCountMolingCD_Hero1)
                {
                    // The value goes below zero before this hero's countdown stops. With a
                    // cooldown of 3 the ticks give 2, 1, 0 and then -1, which is clamped to 0 and
                    // clears the flag.
                    _molingCDValue_Hero1--;
                    if (_molingCDValue_Hero1 < 0)
                    {
                        _bStartCountMolingCD_Hero1 = false;
                        _molingCDValue_Hero1 = 0;
                    }
                }
                if (_bStartCountMolingCD_Hero2)
                {
                    _molingCDValue_Hero2--;
                    if (_molingCDValue_Hero2 < 0)
                    {
                        _bStartCountMolingCD_Hero2 = false;
                        _molingCDValue_Hero2 = 0;
                    }
                }
                if (_bStartCountMolingCD_Hero3)
                {
                    _molingCDValue_Hero3--;
                    if (_molingCDValue_Hero3 < 0)
                    {
                        _bStartCountMolingCD_Hero3 = false;
                        _molingCDValue_Hero3 = 0;
                    }
                }

                // Only the hero whose id matches the main player's playerEntityID updates the
                // shared label, collider and icon. The other heroes keep counting without any UI
                // change, and no branch runs when no id matches.
                if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_1)
                {
                    MolingCountDownLabel.text = ((int)_molingCDValue_Hero1).ToString();
                    // The button is re-enabled on the tick that reaches 0, one tick before the
                    // flag is cleared on the step to -1.
                    if (_molingCDValue_Hero1 == 0)
                    {
                        MolingCountDownLabel.gameObject.SetActive(false);
                        BtnMoling.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                        MolingIcon.spriteName = _MOLING_NORMAL_ICON;
                    }
                }
                else if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_2)
                {
                    MolingCountDownLabel.text = ((int)_molingCDValue_Hero2).ToString();
                    if (_molingCDValue_Hero2 == 0)
                    {
                        MolingCountDownLabel.gameObject.SetActive(false);
                        BtnMoling.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                        MolingIcon.spriteName = _MOLING_NORMAL_ICON;
                    }
                }
                else if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_3)
                {
                    MolingCountDownLabel.text = ((int)_molingCDValue_Hero3).ToString();
                    if (_molingCDValue_Hero3 == 0)
                    {
                        MolingCountDownLabel.gameObject.SetActive(false);
                        BtnMoling.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                        MolingIcon.spriteName = _MOLING_NORMAL_ICON;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Starts the active hero's cooldown from the value setCurrentMolingBtn stored. A stored value
    /// of 0, which that method writes when there is no pet, starts nothing and leaves the button
    /// state as it was. While counting, the BoxCollider2D is off so taps on the button are ignored,
    /// and the countdown label shows the whole seconds left.
    /// </summary>
    void setMolingCD()
    {
        if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_1)
        {
            if (_hero1_molingSkillCD != 0)
            {
                // Overwrites any countdown already running for this hero, so calling again
                // restarts it from the full cooldown.
                _molingCDValue_Hero1 = _hero1_molingSkillCD;

                BtnMoling.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                MolingCountDownLabel.gameObject.SetActive(true);
                MolingCountDownLabel.text = ((int)_molingCDValue_Hero1).ToString();
                MolingIcon.spriteName = _MOLING_CD_ICON;

                _bStartCountMolingCD_Hero1 = true;
            }
        }
        else if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_2)
        {
            if (_hero2_molingSkillCD != 0)
            {
                _molingCDValue_Hero2 = _hero2_molingSkillCD;

                BtnMoling.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                MolingCountDownLabel.gameObject.SetActive(true);
                MolingCountDownLabel.text = ((int)_molingCDValue_Hero2).ToString();
                MolingIcon.spriteName = _MOLING_CD_ICON;

                _bStartCountMolingCD_Hero2 = true;
            }
        }
        else if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_3)
        {
            if (_hero3_molingSkillCD != 0)
            {
                _molingCDValue_Hero3 = _hero3_molingSkillCD;

                BtnMoling.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                MolingCountDownLabel.gameObject.SetActive(true);
                MolingCountDownLabel.text = ((int)_molingCDValue_Hero3).ToString();
                MolingIcon.spriteName = _MOLING_CD_ICON;

                _bStartCountMolingCD_Hero3 = true;
            }
        }
    }
    /// <summary>
    /// Brings the button in line with the active hero's current pet. It is called again after a
    /// hero switch, so it rebuilds the CD or ready view from that hero's own flag and remaining
    /// value instead of from the shared label.
    /// </summary>
    void setCurrentMolingBtn()
    {
        if (ioo.unitManager.mainPlayer.curOwnerPet == null)
        {//pet 为空则隐藏
            if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_1)
            {
                // Storing 0 here is what makes a later setMolingCD do nothing for this hero.
                _hero1_molingSkillCD = 0;
            }
            else if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_2)
            {
                _hero2_molingSkillCD = 0;
            }
            else if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_3)
            {
                _hero3_molingSkillCD = 0;
            }
            BtnMoling.gameObject.SetActive(false);
        }
        else
        {//pet 不为空则显示
            // Read once, before the hero branches, from the pet's fighter SkillInfo. Only the
            // matched hero's slot receives it.
            int skillCD = ioo.unitManager.mainPlayer.curOwnerPet.fighter.SkillInfo.skillCD;
            if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_1)
            {
                _hero1_molingSkillCD = skillCD;

                // The flag can still be true while the value is 0, in the tick after it reached 0.
                // In that window this branch shows "0" with the collider off until the next tick
                // clears the flag.
                if (_bStartCountMolingCD_Hero1)
                {
                    BtnMoling.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    MolingCountDownLabel.text = ((int)_molingCDValue_Hero1).ToString();
                    MolingCountDownLabel.gameObject.SetActive(true);
                    MolingIcon.spriteName = _MOLING_CD_ICON;
                }
                else
                {
                    BtnMoling.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                    MolingCountDownLabel.gameObject.SetActive(false);
                    MolingIcon.spriteName = _MOLING_NORMAL_ICON;
                }
            }
            else if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_2)
            {
                _hero2_molingSkillCD = skillCD;

                if (_bStartCountMolingCD_Hero2)
                {
                    BtnMoling.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    MolingCountDownLabel.text = ((int)_molingCDValue_Hero2).ToString();
                    MolingCountDownLabel.gameObject.SetActive(true);
                    MolingIcon.spriteName = _MOLING_CD_ICON;
                }
                else
                {
                    BtnMoling.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                    MolingCountDownLabel.gameObject.SetActive(false);
                    MolingIcon.spriteName = _MOLING_NORMAL_ICON;
                }
            }
            else if (ioo.unitManager.mainPlayer.playerEntityID == _heroID_3)
            {
                _hero3_molingSkillCD = skillCD;

                if (_bStartCountMolingCD_Hero3)
                {
                    BtnMoling.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    MolingCountDownLabel.text = ((int)_molingCDValue_Hero3).ToString();
                    MolingCountDownLabel.gameObject.SetActive(true);
                    MolingIcon.spriteName = _MOLING_CD_ICON;
                }
                else
                {
                    BtnMoling.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                    MolingCountDownLabel.gameObject.SetActive(false);
                    MolingIcon.spriteName = _MOLING_NORMAL_ICON;
                }
            }

            // The button is shown even when no hero id matches, keeping whatever collider and icon
            // state it last had.
            BtnMoling.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Acts only on the four listed level ids. hpPercent is compared as a fraction, so 0.15 refills
    /// curHp to hpmax and 0.25 leaves it unchanged.
    /// </summary>
    void recoverHP_NewPlayer(float hpPercent)
    {
        if (_levelData.id != 80101 && _levelData.id != 80102 && _levelData.id != 80103 && _levelData.id != 80104)
            return;

        if (hpPercent <= 0.2f)
        {//当hp减少至20%时,自动恢复
            ioo.unitManager.mainPlayer.heroData.curHp = ioo.unitManager.mainPlayer.heroData.hpmax;
        }
    }

    //是否开启道具使用
    void GetCondition()
    {
        int lvMain = ioo.roleAttrManager.level; //玩家等级
        // Entry 113 of the function table holds the unlock conditions. Only the first condition id
        // is used, and an empty list throws on index 0.
        Protofunction tempFunction = ioo.protoManager.Opanel_Function.get(113); //需求Id为113的表
        List<int> conditions = tempFunction.conditions; //开启条件
        int conditionId = conditions[0]; //条件id
        //根据条件id拿到条件表
        Protocondition_data condition = ioo.protoManager.Protocondition_Term.get(conditionId); //条件表
        int lvCondition = condition.finish_value; //需求等级

        // isKaiqi is only ever set to true here, never back to false. ShowPropInit hands the
        // current value to each item when it creates it, so this must run first for the items to
        // see it.
        if (lvMain >= lvCondition)
        {
            isKaiqi = true;
        }
    }
    //隐藏显示道具框
    void ShowProp(GameObject ob)
    {
        // State true means the strip is open with the top arrow shown; each call swaps to the
        // other arrow and toggles PanelTween.
        if (State)
        {
            State = false;
            ArrowsTop.gameObject.SetActive(false);
            ArrowsBottom.gameObject.SetActive(true);
            PanelTween.gameObject.SetActive(false);
        }
        else
        {
            State = true;
            ArrowsTop.gameObject.SetActive(true);
            ArrowsBottom.gameObject.SetActive(false);
            PanelTween.gameObject.SetActive(true);
        }
    }

    void ShowPropInit()
    {
        int gameLevelId = ioo.gameLevelMgr.CurrentGameLevelID;
        // The shortcut ids come from the level table row for the current game level. num keeps
        // their count for ShowOrHide.
        shortcutids = ioo.protoManager.Protoinstance_levelMgrTable.get(gameLevelId).shortcutid;
        num = shortcutids.Count;

        // With no shortcuts, the toggle, arrow and panel are hidden and no items are built.
        // ShowOrHide then also returns at once.
        if (num == 0)
        {
            PropClickBtn.gameObject.SetActive(false);
            ArrowsTop.gameObject.SetActive(false);
            PanelTween.gameObject.SetActive(false);
            return;
        }

        // Only more than three items get the draw button. With three or fewer, the scroll view is
        // disabled so the list stays fixed.
        if (num > 3)
        {
            Drawbtn.gameObject.SetActive(true);
        }
        else
        {
            transform.Find("AnchorTopLeft/PropPanel").GetComponent<UIScrollView>().enabled = false;
        }
        for (int i = 0; i < num; i++)
        {
            GameObject prop = Instantiate(Item) as GameObject;
            prop.transform.parent = Uigrid.transform;
            prop.transform.position = Vector3.zero;
            // Assigning transform.parent keeps the world transform, so the local scale is set back
            // to one under the grid.
            prop.transform.localScale = Vector3.one;
            PropItem item = prop.GetComponent<PropItem>();
            // Each item gets its index into shortcutids, the shared id list, the PropNum label and
            // the unlock flag. Adding it to propitems lets ChangePrice and Setzuan refresh it
            // later.
            item.setItem(i, prop, shortcutids, PropNum, isKaiqi);
            Protoshortcut shortCut = ioo.protoManager.ProtoShortCutMgrTable.get(shortcutids[i]);
            propitems.Add(item);
        }
    }

    /// <summary>
    /// Works on whatever objItem holds. It plays the item effect and runs Change at once, but
    /// delays the stat gain by 0.5 s through Invoke by method name. ShowHeadEffect reads objItem
    /// when it fires, so reassigning objItem inside that half second applies the newer item's data.
    /// </summary>
    public void AddHpSp()
    {
        PropItem item = objItem.GetComponent<PropItem>();
        item.ShowEffect();
        Invoke("ShowHeadEffect", 0.5f);
        Change();
    }

    /// <summary>
    /// Type "1" adds a percentage of max HP. Type "2" adds a flat amount of anger. Any other type
    /// changes nothing.
    /// </summary>
    void ShowHeadEffect()
    {
        Protoshortcut shortCut = objItem.GetComponent<PropItem>().Data;
        if (shortCut.type.Equals("1"))//加血
        {
            Singleton<PanelFightCounter>.instance.ShowHpUIEffect(ioo.unitManager.mainPlayer.heroData.id, false);

            // number is a percent: hpmax 1000 with number 30 gives 0.3 and adds 300. The int cast
            // truncates, so hpmax 333 with number 10 adds 33.
            float percentHP = shortCut.number / 100f;
            int addHP = (int)(ioo.unitManager.mainPlayer.heroData.hpmax * percentHP);

            // Clamped at the maximum: at curHp 800 the sum 1100 becomes 1000, while at curHp 500
            // it becomes 800.
            if (addHP + ioo.unitManager.mainPlayer.heroData.curHp > ioo.unitManager.mainPlayer.heroData.hpmax)
            {//防止血溢满
                ioo.unitManager.mainPlayer.heroData.curHp = ioo.unitManager.mainPlayer.heroData.hpmax;
            }
            else 
            {
                ioo.unitManager.mainPlayer.heroData.curHp += addHP;
            }
        }
        else if (shortCut.type.Equals("2"))//加怒气
        {
            int addAnger = shortCut.number;
            Singleton<PanelFightCounter>.instance.ShowAngryUIEffect(0);

            // Same clamp for anger against curAngerMax, then the slider is redrawn so it shows the
            // new value.
            if (addAnger + ioo.unitManager.mainPlayer.heroData.curAnger > ioo.unitManager.mainPlayer.heroData.curAngerMax)
            {
                ioo.unitManager.mainPlayer.heroData.curAnger = ioo.unitManager.mainPlayer.heroData.curAngerMax;

            }
            else
            {
                ioo.unitManager.mainPlayer.heroData.curAnger += addAnger;
            }

            this.RefreshHeroAngrySlider();
        }
    }
    /// <summary>
    /// Lets the item update itself first, then plays the spend effect.
    /// </summary>
    void Change()
    {
        objItem.GetComponent<PropItem>().Change();
        ShowEffect();
    }
    //加钻效果 
    void ShowEffect()
    {
        // Each call creates a new instance under Bertycry with its local transform reset.
        // effectobj only holds the most recent instance.
        GameObject res = ioo.uiManager.GetEffectUIResource(_EFFECT_UI_EXPENSE);
        effectobj = Instantiate(res) as GameObject;
        effectobj.transform.parent = Bertycry.transform;
        effectobj.transform.localPosition = Vector3.zero;
        effectobj.transform.localScale = Vector3.one;
    }

    //显示或隐藏道具
    public void ShowOrHide(bool isShow)
    {
        // num comes from ShowPropInit, so this is a no-op for levels without shortcuts.
        if (num == 0)
        {
            return;
        }
        this.isShow = isShow;

        PanelTween.gameObject.SetActive(isShow);
        // Only the arrow that matches the current open or closed State follows isShow; the other
        // arrow is left as it is.
        if (State)
        {
            ArrowsTop.gameObject.SetActive(isShow);

        }
        else
        {
            ArrowsBottom.gameObject.SetActive(isShow);
        }

        // The draw button follows isShow only when it was enabled at setup, that is for more than
        // three items.
        if (num > 3)
        {
            Drawbtn.gameObject.SetActive(isShow);
        }
    }
    T GetObj<T>(string path) where T : Component
    {
        // transform.Find returns null for a missing path, and calling GetComponent on that null
        // throws.
        return transform.Find(path).GetComponent<T>();
    }

    void Setzuan(string s)
    {
        // Refreshes only when the response string is exactly "CODE_SUCCESS"; any other result
        // leaves the labels unchanged.
        if (s != "CODE_SUCCESS")
        {
            return;
        }
        // The first two labels read gold from Singleton<RoleAtrrMgr>.instance, while the gate
        // label reads ioo.roleAttrManager. Item prices are redrawn in between.
        PropNum.text = Singleton<RoleAtrrMgr>.instance.gold.ToString();
        HaveDiamondLabel.text = Singleton<RoleAtrrMgr>.instance.gold.ToString();
        ChangePrice();
        HaveDiamondLabel_OpenGate.text = ioo.roleAttrManager.gold.ToString();
    }
    public void ChangePrice()
    {

        // Walks every item built in ShowPropInit so each one recomputes its price display.
        foreach (PropItem prop in propitems)
        {
            prop.ShowPrice();
        }
    }

    void setHeroOffGroundRecovery_HP_MP(bool bInit = true)
    {

    }

    void timeUp_RecoveryHero_HP_MP()
    {

    }

    void setEffectRecoveryHP()
    {
        // Hides only the effect stored under the main player's id and skips null entries. Other
        // heroes' effects stay as they are.
        foreach (KeyValuePair<ulong, GameObject> v in dictEffectRecoveryHP)
        {
            if (v.Key == ioo.unitManager.mainPlayer.playerEntityID)
            {
                if (v.Value != null)
                {
                    v.Value.SetActive(false);
                }
            }
        }

    }
    void showRecoveryEffect(ulong heroID, string effectName)
    {
        // The effect is parented per hero: heroes 1 to 4 map to list index 0 to 3. HP effects go
        // under the HP slider, and the full-MP effect goes under the button's "Slider1/TorchValue"
        // child.
        GameObject effect = ioo.efectManager.GetInstance(effectName);

        if (effectName == _EFFECT_RECOVERY_FULL_HP || effectName == _EFFECT_RECOVERY_HP)
        {
            if (heroID == _heroID_1)
                effect.transform.parent = ListHeroHpSliders[0].transform;
            else if (heroID == _heroID_2)
                effect.transform.parent = ListHeroHpSliders[1].transform;
            else if (heroID == _heroID_3)
                effect.transform.parent = ListHeroHpSliders[2].transform;
            else if (heroID == _heroID_4)
                effect.transform.parent = ListHeroHpSliders[3].transform;
        }
        else if (effectName == _EFFECT_RECOVERY_FULL_MP)
        {
            if (heroID == _heroID_1)
                effect.transform.parent = ListHeroButtons[0].transform.Find("Slider1/TorchValue");
            else if (heroID == _heroID_2)
                effect.transform.parent = ListHeroButtons[1].transform.Find("Slider1/TorchValue");
            else if (heroID == _heroID_3)
                effect.transform.parent = ListHeroButtons[2].transform.Find("Slider1/TorchValue");
            else if (heroID == _heroID_4)
                effect.transform.parent = ListHeroButtons[3].transform.Find("Slider1/TorchValue");
        }

        // Runs for every effect, including unmatched hero ids or names, so an unparented effect is
        // still reset in local space.
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localRotation = Quaternion.identity;
        effect.transform.localScale = Vector3.one;

        if (effectName == _EFFECT_RECOVERY_HP)
        {
        }
    }
    #region obsolete code
    int getCanUseHeroNum()
    {
        // Starts at one hero and adds one for each of heroes 2 to 4 whose unlock level is the
        // current level or has level info with a nonzero score. If hero 2's unlock level is the
        // current one and hero 3's score is 0, heroes 2 and 3 give 2, and hero 4 adds one more
        // only if it meets the rule.
        int num = 1;
        int hero2ConditionId = ioo.protoManager.ProtoHeroCreateMgrTable.get(2).conditions[0];
        int hero3ConditionId = ioo.protoManager.ProtoHeroCreateMgrTable.get(3).conditions[0];
        int hero4ConditionId = ioo.protoManager.ProtoHeroCreateMgrTable.get(4).conditions[0];

        // The unlock level is the first match_condition of the condition named by the first entry
        // of each hero's conditions.
        int hero2UnlockLevelId = ioo.protoManager.Protocondition_Term.get(hero2ConditionId).match_condition[0];
        int hero3UnlockLevelId = ioo.protoManager.Protocondition_Term.get(hero3ConditionId).match_condition[0];
        int hero4UnlockLevelId = ioo.protoManager.Protocondition_Term.get(hero4ConditionId).match_condition[0];

        if (ioo.gameLevelMgr.CurrentGameLevelID == hero2UnlockLevelId)
        {
            num += 1;
        }
        else
        {
            msg_class.instance_level mLevel = ioo.gameLevelMgr.GetLevelInfo(hero2UnlockLevelId);
            if (mLevel != null && mLevel.score != 0)
            {
                num += 1;
            }
        }

        if (ioo.gameLevelMgr.CurrentGameLevelID == hero3UnlockLevelId)
        {
            num += 1;
        }
        else
        {
            msg_class.instance_level mLevel = ioo.gameLevelMgr.GetLevelInfo(hero3UnlockLevelId);
            if (mLevel != null && mLevel.score != 0)
            {
                num += 1;
            }
        }

        if (ioo.gameLevelMgr.CurrentGameLevelID == hero4UnlockLevelId)
        {
            num += 1;
        }
        else
        {
            msg_class.instance_level mLevel = ioo.gameLevelMgr.GetLevelInfo(hero4UnlockLevelId);
            if (mLevel != null && mLevel.score != 0)
            {
                num += 1;
            }
        }

        return num;
    }
    void initCanUseHeroBtn()
    {
        // Each branch calls getCanUseHeroNum again. For n usable heroes, button indexes 1 to n-1
        // are enabled and the rest disabled; index 0 is never passed.
        if (getCanUseHeroNum() == 1)
        {
            setCanUseHeroBtn(ListHeroButtons[1], false, 1);
            setCanUseHeroBtn(ListHeroButtons[2], false, 2);
            setCanUseHeroBtn(ListHeroButtons[3], false, 3);
        }
        else if (getCanUseHeroNum() == 2)
        {
            setCanUseHeroBtn(ListHeroButtons[1], true, 1);
            setCanUseHeroBtn(ListHeroButtons[2], false, 2);
            setCanUseHeroBtn(ListHeroButtons[3], false, 3);
        }
        else if (getCanUseHeroNum() == 3)
        {
            setCanUseHeroBtn(ListHeroButtons[1], true, 1);
            setCanUseHeroBtn(ListHeroButtons[2], true, 2);
            setCanUseHeroBtn(ListHeroButtons[3], false, 3);
        }
        else if (getCanUseHeroNum() == 4)
        {
            setCanUseHeroBtn(ListHeroButtons[1], true, 1);
            setCanUseHeroBtn(ListHeroButtons[2], true, 2);
            setCanUseHeroBtn(ListHeroButtons[3], true, 3);
        }
    }
    void setCanUseHeroBtn(GameObject obj, bool bCanUse, int id)
    {
    }
    #endregion
    void specialSkillBtn_OpenState(bool bState = true)
    {
        // Passing false always hides the button. Passing true shows it only when curAnger has
        // reached angerMin: with angerMin 100, a curAnger of 80 keeps it hidden.
        if (bState)
        {
            int angerNeed = ioo.unitManager.mainPlayer.heroData.angerMin;

            if (ioo.unitManager.mainPlayer.heroData.curAnger >= angerNeed)
            {
                BtnSpecialSkill.SetActive(true);
                // bTempSpecialSkill is cleared only on the branch that shows the button.
                bTempSpecialSkill = false;
            }
            else
            {
                BtnSpecialSkill.SetActive(false);
            }
        }
        else
        {
            BtnSpecialSkill.SetActive(false);
        }
    }

    //邀请码按钮
    public void ShowResults()
    {
        // Marks results as shown, hides the survey effect and joystick sprite, and sets
        // openBagType to 2 before panelBagKB is opened.
        isShowResults = true;
        survey_Effect.SetActive(false);
        panelJoystick.instance.isShowSprite(false);
        openBagType = 2;
        if (surveyObj != null)
        {
            surveyObj.SetActive(false);
        }

        Singleton<UIManager>.instance.showUIPanel("panelBagKB", 2, 11);
    }
    public void SetSurveyEffect()
    {
        survey_Effect.SetActive(true);
    }
    public void OnClickSurveyBtn()
    {
        ShowResults();
    }

    public void OnClickOverBtn()
    {
        // The tip panel is hidden before the result panel is opened.
        FanelTips2.SetActive(false);
        ioo.uiManager.showUIPanel("panelFightResulte", 3, 9);
    }

    //显示提示
    public void ShowTips(int labelID)
    {
        tipObj.SetActive(true);
        // The text comes from the language table by labelID. Each call starts its own four-second
        // timer that hides tipObj, and the id passed to HideTip is not used.
        tipLabel.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(labelID).character;
        StartCoroutine(HideTip(labelID));
    }

    IEnumerator HideTip(int id)
    {
        yield return new WaitForSeconds(4);
        tipObj.SetActive(false);
    }

    //显示经验
    //type : 0 显示 - , 1 显示+
    public void SetExpSlider(int addExpID, int type = 1)
    {
        // The table's expValue is queued and added to curLevelIns as read. type only decides
        // whether the skill bonus below is also applied.
        Protoexperience exp = Singleton<ProtoManager>.instance.ProtoExperienceMgrTabel.get(addExpID);
        addExpList.Add(exp.expValue);
        curLevelIns += exp.expValue;
        if (Singleton<DataManager>.instance.CurrentSkillIsOpen(SkillType.MONST_SKILL) && type == 1 && Singleton<UnitManager>.instance.roleTypeId != 2)
        {
            //加成
            ProtoSkillInfo skill = Singleton<ProtoManager>.instance.protoSkillInfoMgr.get(SkillType.MONST_SKILL);
            // The queued 1 marks the bonus entry, and PlayAddInsAnim treats any first entry equal
            // to 1 as that marker. With expValue 20 and skillEffectValue[0] "5", the list gets 20
            // and 1 and curLevelIns grows by 25.
            addExpList.Add(1);
            curLevelIns += int.Parse(skill.skillEffectValue[0]);
        }
    }

    /// <summary>
    /// 临时直接加 经验值
    /// </summary>
    /// <param name="InsVal">Ins condition.</param>
    public void AddInsInPlayer(int InsVal)
    {
        addExpList.Add(InsVal);
        curLevelIns += InsVal;

    }
    //在经验任务的时候怪死掉
    public void SetFanjiIns(int monstorId)
    {
        // Looks up two table rows and queues their sum: monstorId 25 reads key 1000025. The other
        // key is the first four decimal digits of curEquipID, so 12345678 reads 1234. Fewer than
        // four digits makes Substring throw.
        int fanjiId = 1000000 + monstorId;
        Protoexperience fanji = Singleton<ProtoManager>.instance.ProtoExperienceMgrTabel.get(fanjiId);
        Protoexperience monsterExp = Singleton<ProtoManager>.instance.ProtoExperienceMgrTabel.get(int.Parse(curEquipID.ToString().Substring(0, 4)));
        int addIns = fanji.expValue + monsterExp.expValue;
        addExpList.Add(addIns);
        curLevelIns += addIns;
    }

    public void SetInsValue(int value)
    {
        addExpList.Add(value);
        curLevelIns += value;
    }

    void PlayAddInsAnim()
    {
        // Applies only addExpList[0], so the list must not be empty. curIns holds the experience
        // before the change for the counting coroutine.
        addINS.gameObject.SetActive(true);
        //开启加经验动态
        int curIns = Singleton<UnitManager>.instance.curExp;
        if (addExpList[0] > 0)
        {
            // A marker entry shows the MONST_SKILL value and replaces the 1 in the list for roles
            // other than 2. For role 2 the 1 stays and the previous text is kept.
            if (addExpList[0] == 1)
            {
                Color c = new Color(125f / 255f, 158f / 255f, 192f / 255f);
                addINS.color = c;
                if (Singleton<UnitManager>.instance.roleTypeId != 2)//不是战士
                {
                    addINS.text = "+" + Singleton<DataManager>.instance.GetSkillValue(SkillType.MONST_SKILL).ToString();
                    addExpList[0] = Singleton<DataManager>.instance.GetSkillValue(SkillType.MONST_SKILL);
                }
            }
            else
            {
                Color c = new Color(61f / 255f, 112f / 255f, 59f / 255f);
                addINS.color = c;
                addINS.text = "+" + addExpList[0].ToString();
            }
        }
        else if (addExpList[0] < 0)
        {
            Color c = new Color(205f / 255f, 92f / 255f, 92f / 255f);
            addINS.color = c;
            addINS.text = addExpList[0].ToString();
        }

        Singleton<UnitManager>.instance.curExp += addExpList[0];

        // Experience never drops below zero: curExp 10 with an entry of -25 becomes -15 and is set
        // to 0. The label still shows -25.
        if (Singleton<UnitManager>.instance.curExp < 0)
        {
            Singleton<UnitManager>.instance.curExp = 0;
        }
        //更新缓存
        Singleton<DataManager>.instance.SetInsValue(Singleton<UnitManager>.instance.curExp);
        addINS.transform.GetComponent<TweenPosition>().ResetToBeginning();
        addINS.transform.GetComponent<TweenPosition>().PlayForward();
        // Stopping the previous coroutine keeps only one count animation running, started from the
        // entry and the experience before the change.
        if (addInsCoroutine != null)
        {
            StopCoroutine(addInsCoroutine);
        }
        addInsCoroutine = StartCoroutine(SetInsValue(addExpList[0], curIns));
    }

    /// <summary>
    /// 开启迷幻效果图片
    /// </summary>
    /// <param name="isOpen">If set to <c>true</c> is open.</param>
    public void IsOpenDeliriousEffect(bool isOpen)
    {
        // Opening shows the green effect and both images with fixed sprite names and hides the red
        // effect. Closing hands off to ShowNoDelirousEffect.
        if (isOpen)
        {
            isShowEffectBlue = true;
            notShowEffect = true;
            isShowEffectRed = true;
            isShowEffectGreen = false;
            deliriousEffectGreen.SetActive(true);
            deliriousEffectRed.SetActive(false);
            deliriousImg.gameObject.SetActive(true);
            deliriousDirImg.gameObject.SetActive(true);
            deliriousImg.spriteName = "Common_Icon_SAN";
            deliriousDirImg.spriteName = "Common_Icon_up";
        }
        else
        {
            ShowNoDelirousEffect();

        }
    }
    void ShowNoDelirousEffect()
    {
        // Hides every effect and image. Compared with opening, notShowEffect becomes false and
        // isShowEffectGreen becomes true.
        isShowEffectBlue = true;
        notShowEffect = false;
        isShowEffectRed = true;
        isShowEffectGreen = true;
        deliriousEffectGreen.SetActive(false);
        deliriousEffectRed.SetActive(false);
        deliriousImg.gameObject.SetActive(false);
        deliriousDirImg.gameObject.SetActive(false);
    }
    /// <summary>
    /// 提示自动回蓝
    /// </summary>
    void ShowAddMpSkillLabel()
    {
        // Runs at most once while isShowLabel stays true. Only roles 1 and 2 are checked, each
        // against its own pair of recovery skills, and any other role sets nothing.
        if (!isShowLabel)
        {
            bool isWarriorHPSkillOpen = false;
            if (Singleton<UnitManager>.instance.roleTypeId==1)
            {
                if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState((uint)SkillType.WARRIOR_AUTOMRESUME1)||Singleton<DataManager>.instance.playerAttr.GetSkillOpenState((uint)SkillType.WARRIOR_AUTOMRESUME2))
                {
                    isWarriorHPSkillOpen = true;
                }
            }
            if (Singleton<UnitManager>.instance.roleTypeId==2)
            {
                if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState((uint)SkillType.ALENA_MP_RECOVERY1)||Singleton<DataManager>.instance.playerAttr.GetSkillOpenState((uint)SkillType.ALENA_MP_RECOVERY2))
                {
                    isWarriorHPSkillOpen = true;
                }
            }
            if (isWarriorHPSkillOpen)
            {
                ProtoSkillInfo protoSkillInfo = null;
                int firstRecoverySkill, secondRecoverySkill;
                if (Singleton<UnitManager>.instance.roleTypeId == 1)
                {
                    firstRecoverySkill = (int)SkillType.WARRIOR_AUTOMRESUME1;
                    secondRecoverySkill = (int)SkillType.WARRIOR_AUTOMRESUME2;
                }
                else
                {
                    firstRecoverySkill = (int)SkillType.ALENA_MP_RECOVERY1;
                    secondRecoverySkill = (int)SkillType.ALENA_MP_RECOVERY2;
                }
                // The first skill's tips are preferred whenever both skills are open.
                if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState((uint)firstRecoverySkill))
                {
                    protoSkillInfo = Singleton<ProtoManager>.instance.protoSkillInfoMgr.get(firstRecoverySkill);
                    skillLabel2.text = protoSkillInfo.skillTips;
                }
                else if (Singleton<DataManager>.instance.playerAttr.GetSkillOpenState((uint)secondRecoverySkill))
                {
                    protoSkillInfo = Singleton<ProtoManager>.instance.protoSkillInfoMgr.get(secondRecoverySkill);
                    skillLabel2.text = protoSkillInfo.skillTips;
                }
                else
                {
                    skillLabel2.text = string.Empty;
                }
                // isShowLabel is set right after the delayed tween is scheduled, so later calls
                // neither restart it nor change the text.
                StartCoroutine(ShowLabel());
                isShowLabel = true;
            }
        }
    }
    /// <summary>
    /// 让label等待2秒后显示
    /// </summary>
    /// <returns>IEnumerator.</returns>
    IEnumerator ShowLabel()
    {
        // The label text is already set by the caller. After two seconds, PlayUITween is called on
        // the label with true.
        yield return new WaitForSeconds(2.0f);
        PlayUITween(skillLabel2.gameObject, true);
    }
}
