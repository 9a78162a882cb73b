/*
 * Drives the fight panel's cooldown displays and attack-button setup. Per-frame tickers lower
 * cooldown values and push them into sprite fill amounts and countdown labels: whole-second steps
 * for partner slots, Time.deltaTime for common skills and hero switching, and a shared TotalTime
 * sweep. When a value reaches zero, the overlay is hidden and, for partner slots, the button
 * collider is re-enabled. Other methods load atlases and fonts onto fixed widget paths, choose
 * button icons from the main player's hero skill list by skill type, and write state codes to
 * mainPlayer from click and press handlers. OnPressSkillBtn and setThumpState_1 set the press
 * flags (bStartCountTime_Press, bTriggerPressAttack, thumpState), and ClearPressData resets them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class panelFight : Singleton<panelFight> {

    #region Old Code


    /// <summary>
    /// 计算搭档技的cd时间  
    /// </summary>
    /// <param name="_value"></param>
    void setParterCDLabel(float _value) {
        float tmpTime = 0;
        int tmpIntTime = 0;
        // Partner slots 1 to 3 are keys in dict_PartnerCDTime and dict_PartnerObj and map to
        // ListPartnerCDLabel indexes 0 to 2. A block runs only while its slot has a cooldown
        // entry; tmpTime and tmpIntTime are reloaded in each block.
        if (dict_PartnerCDTime.ContainsKey(1))
        {
            tmpTime = dict_PartnerCDTime[1];
            tmpIntTime = (int)tmpTime;
            tmpIntTime += 1;

            // On expiry (zero or below) the slot's isParter flag is cleared and its key removed,
            // so later calls skip the slot. The countdown label and "HideSprite" cover are hidden,
            // the partner's own collider is re-enabled, and the "HideIconSprite" fill is emptied
            // with its collider disabled.
            if (tmpTime <= 0)
            {
                isParter1CD = false;
                dict_PartnerCDTime.Remove(1);
                ListPartnerCDLabel[0].gameObject.SetActive(false);
                dict_PartnerObj[1].gameObject.transform.Find("HideSprite").gameObject.SetActive(false);
                dict_PartnerObj[1].gameObject.GetComponent<BoxCollider2D>().enabled = true;
                dict_PartnerObj[1].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<UISprite>().fillAmount = 0;
                dict_PartnerObj[1].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
            else
            {
                // The label shows truncated whole seconds, so 2.7 remaining reads "2". The
                // caller's _value is used directly as the fill, so every active slot gets the same
                // fraction in one call.
                ListPartnerCDLabel[0].text = ((int)dict_PartnerCDTime[1]).ToString();
                dict_PartnerObj[1].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<UISprite>().fillAmount = _value;
            }
        }
        // Same expiry and refresh as slot 1, but with label index 1 and isParter2CD.
        if (dict_PartnerCDTime.ContainsKey(2))
        {
            tmpTime = dict_PartnerCDTime[2];
            tmpIntTime = (int)tmpTime;
            tmpIntTime += 1;

            if (tmpTime <= 0)
            {
                isParter2CD = false;
                dict_PartnerCDTime.Remove(2);
                dict_PartnerObj[2].gameObject.transform.Find("HideSprite").gameObject.SetActive(false);
                ListPartnerCDLabel[1].gameObject.SetActive(false);
                dict_PartnerObj[2].gameObject.GetComponent<BoxCollider2D>().enabled = true;
                dict_PartnerObj[2].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<UISprite>().fillAmount = 0;
                dict_PartnerObj[2].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
            else
            {
                ListPartnerCDLabel[1].text = ((int)dict_PartnerCDTime[2]).ToString();
                dict_PartnerObj[2].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<UISprite>().fillAmount = _value;
            }
        }
        // Same expiry and refresh as slot 1, but with label index 2 and isParter3CD.
        if (dict_PartnerCDTime.ContainsKey(3))
        {
            tmpTime = dict_PartnerCDTime[3];
            tmpIntTime = (int)tmpTime;
            tmpIntTime += 1;
            if (tmpTime <= 0)
            {
                isParter3CD = false;
                dict_PartnerCDTime.Remove(3);
                ListPartnerCDLabel[2].gameObject.SetActive(false);
                dict_PartnerObj[3].gameObject.transform.Find("HideSprite").gameObject.SetActive(false);
                dict_PartnerObj[3].gameObject.GetComponent<BoxCollider2D>().enabled = true;
                dict_PartnerObj[3].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<UISprite>().fillAmount = 0;
                dict_PartnerObj[3].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
            else
            {
                ListPartnerCDLabel[2].text = ((int)dict_PartnerCDTime[3]).ToString();
                dict_PartnerObj[3].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<UISprite>().fillAmount = _value;
            }
        }
    }

    /// <summary>
    /// 计算三个搭档技能的CD时间
    /// </summary>
    private void UpdateAllCDTime()
    {
        // The shared sweep runs only while isCDtime is set and becomes a no-op once it clears at
        // the end of the cooldown.
        if (isCDtime)
        {
            // The progress is taken before TotalTime advances, so the fill runs from 1 down toward
            // 0. For example, with CDTime 10 and TotalTime 2.5, every slot with data gets 0.75.
            float cdProgress = 1 - TotalTime / CDTime;

            TotalTime += Time.deltaTime;
            // The dictionary indexer throws KeyNotFoundException if key 1, 2 or 3 is missing. A
            // present key whose value is null simply skips that slot's fill.
            if (dict_PartnerData[1] != null)
            {
                dict_PartnerObj[1].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<UISprite>().fillAmount = cdProgress;
            }

            if (dict_PartnerData[2] != null)
            {
                dict_PartnerObj[2].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<UISprite>().fillAmount = cdProgress;
            }

            if (dict_PartnerData[3] != null)
            {
                dict_PartnerObj[3].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<UISprite>().fillAmount = cdProgress;
            }
            // When the shared time has elapsed, all three slots are reset without the null-data
            // check, so dict_PartnerObj must hold all three keys. TotalTime then restarts at 0 for
            // the next sweep.
            if (TotalTime >= CDTime)
            {
                dict_PartnerObj[1].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<UISprite>().fillAmount = 0;
                dict_PartnerObj[2].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<UISprite>().fillAmount = 0;
                dict_PartnerObj[3].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<UISprite>().fillAmount = 0;
                dict_PartnerObj[1].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<BoxCollider2D>().enabled = false;
                dict_PartnerObj[2].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<BoxCollider2D>().enabled = false;
                dict_PartnerObj[3].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<BoxCollider2D>().enabled = false;
                isCDtime = false;
                TotalTime = 0;
            }
        }

    }

    /// <summary>
    /// 角色普通技能cd计时刷新
    /// </summary>
    private void UpdateCDTime()
    {
        // Whole-second ticker: updatecdtime gathers frame time, and once it reaches 1 it resets to
        // 0, dropping the overshoot (1.03 becomes 0). Each present partner entry then loses
        // exactly one second.
        if (dict_PartnerCDTime.Count > 0)
        {
            updatecdtime += Time.deltaTime;
            if (updatecdtime >= 1f)
            {
                updatecdtime = 0;
                if (dict_PartnerCDTime.ContainsKey(1))
                {
                    // The fill fraction is taken before the decrement. With CDSkillTime 10 and an
                    // entry of 4, the fill becomes 0.4 and the label reads "3". Slot 1 alone
                    // refreshes its icon fill in this method.
                    float progress = dict_PartnerCDTime[1] / CDSkillTime;
                    dict_PartnerCDTime[1] -= 1;
                    // On expiry the key is removed, the label and HideSprite are hidden and the
                    // button collider is re-enabled. The isParter flag and the icon fill are not
                    // touched here.
                    if (dict_PartnerCDTime[1] <= 0)
                    {
                        dict_PartnerCDTime.Remove(1);
                        ListPartnerCDLabel[0].gameObject.SetActive(false);
                        dict_PartnerObj[1].gameObject.transform.Find("HideSprite").gameObject.SetActive(false);
                        dict_PartnerObj[1].gameObject.GetComponent<BoxCollider2D>().enabled = true;
                    }
                    else
                    {
                        dict_PartnerObj[1].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<UISprite>().fillAmount = progress;
                        ListPartnerCDLabel[0].text = ((int)dict_PartnerCDTime[1]).ToString();
                    }
                }
                if (dict_PartnerCDTime.ContainsKey(2))
                {
                    // Slot 2 only steps its seconds and label, through label index 1.
                    dict_PartnerCDTime[2] -= 1;
                    if (dict_PartnerCDTime[2] <= 0)
                    {
                        dict_PartnerCDTime.Remove(2);
                        dict_PartnerObj[2].gameObject.transform.Find("HideSprite").gameObject.SetActive(false);
                        ListPartnerCDLabel[1].gameObject.SetActive(false);
                        dict_PartnerObj[2].gameObject.GetComponent<BoxCollider2D>().enabled = true;

                    }
                    else
                    {
                        ListPartnerCDLabel[1].text = ((int)dict_PartnerCDTime[2]).ToString();
                    }
                }
                if (dict_PartnerCDTime.ContainsKey(3))
                {
                    // Slot 3 only steps its seconds and label, through label index 2.
                    dict_PartnerCDTime[3] -= 1;
                    if (dict_PartnerCDTime[3] <= 0)
                    {
                        dict_PartnerCDTime.Remove(3);
                        ListPartnerCDLabel[2].gameObject.SetActive(false);
                        dict_PartnerObj[3].gameObject.transform.Find("HideSprite").gameObject.SetActive(false);
                        dict_PartnerObj[3].gameObject.GetComponent<BoxCollider2D>().enabled = true;

                    }
                    else
                    {
                        ListPartnerCDLabel[2].text = ((int)dict_PartnerCDTime[3]).ToString();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Per-frame tick for one hero's common-skill cooldown, where 0 means idle. heroID is 1-based
    /// into SkillsCDTime, and the fill fraction is taken before the frame time is subtracted. For
    /// example, 3 remaining of 6 gives a fill of 0.5, and after a 0.02 frame the stored value is
    /// 2.98.
    /// </summary>
    private void _timeCountDown_CommonSkillsCD_Updata_Data(ulong heroID) {

       

        if (dict_CommonSkillsCDTime[heroID] != 0f)
        {
            float dataValue_CommonSkillCD = dict_CommonSkillsCDTime[heroID];
            float progress = dataValue_CommonSkillCD / SkillsCDTime[heroID - 1];

            dataValue_CommonSkillCD -= Time.deltaTime;
            // The clamp to exactly 0 matters because setCommonSkillsCDLabel hides the cover only
            // when the value equals 0.
            if (dataValue_CommonSkillCD < 0)
            {
                dataValue_CommonSkillCD = 0;
            }
            dict_CommonSkillsCDTime[heroID] = dataValue_CommonSkillCD;
            setCommonSkillsCDLabel(progress, heroID);
        }
    }

    /// <summary>
    /// SkillsCDPos[heroID - 1] picks the hero's entry in ListSkillsCDObj. The label shows the
    /// truncated value plus one, so 2.98 reads "3" and 0.1 reads "1"; only an exact 0 hides the
    /// cover.
    /// </summary>
    void setCommonSkillsCDLabel(float _value, ulong heroID) {
        float tmpTime = dict_CommonSkillsCDTime[heroID];
        int tmpIntTime = (int)tmpTime;
        tmpIntTime += 1;


        if (tmpTime == 0)
        {
            ListSkillsCDObj[SkillsCDPos[heroID - 1]].gameObject.SetActive(false);
        }
        else
        {
            ListSkillsCDObj[SkillsCDPos[heroID - 1]].gameObject.SetActive(true);
            ListSkillsCDObj[SkillsCDPos[heroID - 1]].GetComponent<UISprite>().fillAmount = _value;
            ListSkillsCDObj[SkillsCDPos[heroID - 1]].transform.FindChild("CDSongti").GetComponent<UILabel>().text = tmpIntTime.ToString();
        }

      
    }
    

    void setHeroSkillCDLabel(float _value)
    {
        // Uses the same rounding for the main player's own skill, keyed by playerEntityID, with
        // BtnRush's "BG" child as the cover. The caller supplies the fill fraction.
        float tmpTime = dict_HeroSkillCD[ioo.unitManager.mainPlayer.playerEntityID];
        int tmpIntTime = (int)tmpTime;
        tmpIntTime += 1;

        if (tmpTime == 0)
        {
            BtnRush.transform.FindChild("BG").gameObject.SetActive(false);
            HeroSkillCDLabel.gameObject.SetActive(false);
        }
        else
        {
            BtnRush.transform.FindChild("BG").gameObject.SetActive(true);
            BtnRush.transform.FindChild("BG").GetComponent<UISprite>().fillAmount = _value;
            HeroSkillCDLabel.gameObject.SetActive(true);
            HeroSkillCDLabel.text = tmpIntTime.ToString();
        }

    }

    /// <summary>
    /// Ticks the switch cooldown for the four team hero IDs, using Time.deltaTime, so one call per
    /// frame keeps real-time pace. An ID repeated among the four fields would be decremented once
    /// per repeat.
    /// </summary>
    void _timeCountDown_ChangeHeroCD_Update()
    {
        _timeCountDown_ChangeHeroCD_Update_Data(_heroID_1);
        _timeCountDown_ChangeHeroCD_Update_Data(_heroID_2);
        _timeCountDown_ChangeHeroCD_Update_Data(_heroID_3);
        _timeCountDown_ChangeHeroCD_Update_Data(_heroID_4);

    }

    void _timeCountDown_ChangeHeroCD_Update_Data(ulong heroID)
    {
        // An entry of zero means no switch cooldown and is skipped. Unlike the common-skill tick,
        // the label receives the new remaining time and no fill fraction is computed.
        if (dict_ChangeHeroCD[heroID] != 0f)
        {
            float dataValue_CommonSkillCD = dict_ChangeHeroCD[heroID];

            dataValue_CommonSkillCD -= Time.deltaTime;
            // Clamping with <= turns any overshoot into exactly 0, which setChangeHeroCDLabel
            // checks to hide the label.
            if (dataValue_CommonSkillCD <= 0)
            {
                dataValue_CommonSkillCD = 0;
            }
            dict_ChangeHeroCD[heroID] = dataValue_CommonSkillCD;
            setChangeHeroCDLabel(heroID, dataValue_CommonSkillCD);
        }
    }

    void setChangeHeroCDLabel(ulong heroID, float cdValue)
    {
        // The displayed value is the truncated time plus one, so 0.4 shows "1" and 3.0 shows "4".
        int tmpIntTime = (int)cdValue;
        tmpIntTime += 1;

        // The ID is matched against _heroID_1 to _heroID_4 in order to pick ListChangeHeroCD index
        // 0 to 3. The first match wins, and an ID matching none changes nothing.
        if (heroID == _heroID_1)
        {
            if (cdValue == 0) //cd完成
            {
                ListChangeHeroCD[0].gameObject.SetActive(false);
            }
            else
            {
                ListChangeHeroCD[0].gameObject.SetActive(true);
                ListChangeHeroCD[0].text = tmpIntTime.ToString();
            }
        }
        else if (heroID == _heroID_2)
        {
            if (cdValue == 0) //cd完成
            {
                ListChangeHeroCD[1].gameObject.SetActive(false);
            }
            else
            {
                ListChangeHeroCD[1].gameObject.SetActive(true);
                ListChangeHeroCD[1].text = tmpIntTime.ToString();
            }
        }
        else if (heroID == _heroID_3)
        {
            if (cdValue == 0) //cd完成
            {
                ListChangeHeroCD[2].gameObject.SetActive(false);
            }
            else
            {
                ListChangeHeroCD[2].gameObject.SetActive(true);
                ListChangeHeroCD[2].text = tmpIntTime.ToString();
            }
        }
        else if (heroID == _heroID_4)
        {
            if (cdValue == 0) //cd完成
            {
                ListChangeHeroCD[3].gameObject.SetActive(false);
            }
            else
            {
                ListChangeHeroCD[3].gameObject.SetActive(true);
                ListChangeHeroCD[3].text = tmpIntTime.ToString();
            }
        }


    }

    /// <summary>
    /// Each widget path must exist, because Transform.Find returns null for a missing child and the
    /// chained GetComponent call would then throw.
    /// </summary>
    void setFontAndAtlas()
    {
        UIAtlas tmp_AtlasPublic = ioo.uiManager.GetAtlasResource("Atlas_Public_F");
        UIAtlas tmp_AtlasIcon = ioo.uiManager.GetAtlasResource("Atlas_Icon_F");
        UIFont tmp_Font_White = ioo.uiManager.GetFontResource("Font_White");
        UIFont tmp_Font_BloodGreen = ioo.uiManager.GetFontResource("Font_BloodGreen");

        // Three head-icon atlases: the All and A01 death effects use the first, A02 the second and
        // A03 the third.
        UIAtlas tmp_Atlas_HeadIcon_Emma = ioo.uiManager.GetAtlasResource("Atlas_Role_Normal_A01_02_SN");
        UIAtlas tmp_Atlas_HeadIcon_Bell = ioo.uiManager.GetAtlasResource("Atlas_Role_Normal_A03_01_SN");
        UIAtlas tmp_Atlas_HeadIcon_Leo = ioo.uiManager.GetAtlasResource("Atlas_Role_Normal_A04_01_SN");


        Effect_Death_All.transform.Find("Back/Hero").gameObject.GetComponent<UISprite>().atlas = tmp_Atlas_HeadIcon_Emma;
        Effect_Death_All.transform.Find("Back/Hero/Face").gameObject.GetComponent<UISprite>().atlas = tmp_Atlas_HeadIcon_Emma;

        Effect_Death_A01.transform.Find("Back/Hero").gameObject.GetComponent<UISprite>().atlas = tmp_Atlas_HeadIcon_Emma;
        Effect_Death_A01.transform.Find("Back/Hero/Face").gameObject.GetComponent<UISprite>().atlas = tmp_Atlas_HeadIcon_Emma;

        Effect_Death_A02.transform.Find("Back/Hero").gameObject.GetComponent<UISprite>().atlas = tmp_Atlas_HeadIcon_Bell;
        Effect_Death_A02.transform.Find("Back/Hero/Face").gameObject.GetComponent<UISprite>().atlas = tmp_Atlas_HeadIcon_Bell;

        Effect_Death_A03.transform.Find("Back/Hero").gameObject.GetComponent<UISprite>().atlas = tmp_Atlas_HeadIcon_Leo;
        Effect_Death_A03.transform.Find("Back/Hero").gameObject.GetComponent<UISprite>().atlas = tmp_Atlas_HeadIcon_Leo;

        // The current HP label loads its font by name here rather than using one of the cached
        // fonts above.
        CurrentHpLabel.bitmapFont = ioo.uiManager.GetFontResource("Font_Green");
        CurrentMaxHpLabel.bitmapFont = tmp_Font_BloodGreen;
        CurrentAngryLabel.bitmapFont = tmp_Font_White;
        ComboKillLabel.bitmapFont = tmp_Font_White;
        CurrentMaxHpLabel.transform.FindChild("Font_BloodGreen").GetComponent<UILabel>().bitmapFont = tmp_Font_BloodGreen;




        BtnAttack.transform.Find("CurrentSkillIcon").GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        BtnSpecialSkill.transform.Find("Icon").GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        Btn_Skill1.transform.FindChild("Icon").GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        Btn_Skill2.transform.FindChild("Icon").GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        Btn_Skill3.transform.FindChild("Icon").GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        Btn_Skill1.transform.FindChild("Lock").GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        Btn_Skill2.transform.FindChild("Lock").GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        Btn_Skill3.transform.FindChild("Lock").GetComponent<UISprite>().atlas = tmp_AtlasPublic;

        Btn_Skill1.GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        Btn_Skill2.GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        Btn_Skill3.GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        ItemObj.GetComponent<UISprite>().atlas = tmp_AtlasIcon;
        ItemObj.GetComponent<UISprite>().spriteName = "Icon_BG_gray";
        ItemObj.transform.Find("LockedSprite").GetComponent<UISprite>().atlas = tmp_AtlasIcon;
        // The fixed bound means ListSkillsCDObj and ListPartnerHint each need at least three
        // entries.
        for (int i = 0; i < 3; i++) {
            ListSkillsCDObj[i].GetComponent<UISprite>().atlas = tmp_AtlasPublic;
            ListPartnerHint[i].transform.FindChild("Sprite").gameObject.GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        }


        MolingIcon.atlas = tmp_AtlasPublic;
        BtnRush.transform.FindChild("BG").GetComponent<UISprite>().atlas = tmp_AtlasPublic;

        // Only the "Sprite" node and its direct children get the atlas; deeper descendants are not
        // visited, and each direct child must carry a UISprite.
        Transform effectTransform = EffectKillFireDarkMolingSuccess.transform.Find("Sprite");
        effectTransform.gameObject.GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        for (int i = 0; i < effectTransform.childCount; i++)
        {
            Transform childTransform = effectTransform.GetChild(i);
            childTransform.gameObject.GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        }
        EffectKillFireDarkMolingSuccess.transform.Find("BtnDone").gameObject.GetComponent<UISprite>().atlas = tmp_AtlasPublic;

        //重生
        PanelReborn.transform.Find("BG").gameObject.GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        PanelReborn.transform.Find("BtnDiamondReborn/NormalState/Icon1").gameObject.GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        PanelReborn.transform.Find("BtnDiamondReborn/NormalState/Icon2").gameObject.GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        PanelReborn.transform.Find("BtnDiamondReborn/BG").gameObject.GetComponent<UISprite>().atlas = tmp_AtlasPublic;

        //安全门
        PanelOpenGate.transform.Find("BG").gameObject.GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        PanelOpenGate.transform.Find("BtnOpenGate/NormalState/Icon1").gameObject.GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        PanelOpenGate.transform.Find("BtnOpenGate/NormalState/Icon2").gameObject.GetComponent<UISprite>().atlas = tmp_AtlasPublic;
        PanelOpenGate.transform.Find("BtnOpenGate/NormalState/BG").gameObject.GetComponent<UISprite>().atlas = tmp_AtlasPublic;


		// With low assets enabled, the label background under Bertycry is resized to 148 by 46.
		// The null check makes that child optional.
		if (ioo.uiManager.bUseLowAssets == true) {
			Transform tmpTransLabelBg = Bertycry.transform.Find("LabelBg");
			if (tmpTransLabelBg != null) {
				tmpTransLabelBg.GetComponent<UISprite> ().width = 148;
				tmpTransLabelBg.GetComponent<UISprite> ().height = 46;
			}
		}
	}



    /// <summary>
    /// 初始化天空技能的特效
    /// </summary>
    void initSkyEffect()
    {



    }

    /// <summary>
    /// 设置天空UI 特效显隐
    /// </summary>
    /// <param name="bState"></param>
    public void SetSkyUIAndEffectState(bool bState)
    {

        // bState true shows ArrowDown, hides ArrowUp, centres skill type 3 and hides the hero
        // icons. false reverses each of these and centres skill type 1.
        ArrowDown.SetActive(bState);
        ArrowUp.SetActive(!bState);

        if (bState)
        {
            setCurrentCenterSkill(3);
        }
        else
        {
            setCurrentCenterSkill(1);
        }
        setHeroBtnState(!bState);
    }

    /// <summary>
    /// 设置中间主攻击技能
    /// </summary>
    public void setCurrentCenterSkill(int skillType)
    {
        // The hero proto is looked up by the main player's entity ID and must exist. Every skill
        // whose type matches overwrites the icon, so the last match in skill_ids wins and no match
        // leaves it unchanged. skill_icon[0] names the atlas and skill_icon[1] the sprite.
        Protohero_create tmpHeroData = _DictHeroProtoData[ioo.unitManager.mainPlayer.playerEntityID];

        var tmpIDList = tmpHeroData.skill_ids;
        for (int i = 0; i < tmpIDList.Count; ++i)
        {
            Protoskill tmpSkillData = ioo.protoManager.ProtoSkillMgrTable.get(tmpIDList[i]);
            if (tmpSkillData != null)
            {
                int tmpBtnType = tmpSkillData.type;
                if (tmpBtnType == skillType)
                {
                    CurrentAttackIcon.atlas = ioo.uiManager.GetAtlasResource(tmpSkillData.skill_icon[0]);
                    CurrentAttackIcon.spriteName = tmpSkillData.skill_icon[1];
                }
            }

        }

    }

    /// <summary>
    /// 普通点击时 
    /// </summary>
    public void OnClickAttackBtn()
    {
        // Only records a flag when the main player is in state 1; in any other state the click is
        // ignored here.
        if (ioo.unitManager.mainPlayer.state == 1) //1： stateData_Stand
        {
            bPressAttack_WhenStateSky = true;
        }

    }

    /// <summary>
    /// 取消点击攻击状态
    /// </summary>
    System.Collections.IEnumerator cancelAttackState()
    {
        // This is a coroutine, so it must run through StartCoroutine. After the wait it clears the
        // press flag and the Attack1_C6ToC1 animator bool.
        yield return new WaitForSeconds(CANCEL_ATTACK_STATE_WAIT_TIME);
        bSkillPress = false;
        ioo.unitManager.mainPlayer.presenter.anim.SetBool("Attack1_C6ToC1", false);
    }
    /// <summary>
    /// Jump 之后的技能攻击
    /// </summary>
    void castCatchSkill()
    {

        // Acts only in states 12 or 13 and only when move data exists.
        if (ioo.unitManager.mainPlayer.state == 12 || ioo.unitManager.mainPlayer.state == 13)
        {
            if (ioo.unitManager.mainPlayer.mover.CurMoveData != null)
            {
                // The joystick axis is rotated into world space by the camera quaternion and
                // flattened to the XZ plane. Its angle to the player's forward chooses the skill:
                // under 90 degrees means forward and triggers catch skill 1. For example, a stick
                // pointing straight behind gives 180 degrees and triggers catch skill 2.
                Vector3 joyStickWorldSpace = ioo.unitManager.mainPlayer.mover.MainCameraQuat * new Vector3(ioo.unitManager.mainPlayer.mover.CurMoveData.joystickAxis.x, ioo.unitManager.mainPlayer.mover.CurMoveData.joystickAxis.y, 0);
                joyStickWorldSpace = new Vector3(joyStickWorldSpace.normalized.x, 0, joyStickWorldSpace.normalized.z);
                float vAngle = Vector3.Angle(ioo.unitManager.mainPlayer.trans.forward, joyStickWorldSpace);
                if (vAngle < 90f)
                {
                    OnBtnCatchSkill_1();
                }
                else
                {
                    OnBtnCatchSkill_2();
                }

        
            }
           
           
        }
    }
    /// <summary>
    /// 加载 沙土的特效
    /// </summary>
    void showThumpUpEffect()
    {

        // The effect is parented to the main player with identity local position, rotation and
        // scale, so it sits at the player's origin and moves with the player.
        GameObject tmpEffectObj = ioo.efectManager.GetInstance(EFFECT_THUMP_UP_NAME);
        tmpEffectObj.transform.parent = ioo.unitManager.mainPlayer.transform;
        tmpEffectObj.transform.localPosition = Vector3.zero;
        tmpEffectObj.transform.localRotation = Quaternion.identity;
        tmpEffectObj.transform.localScale = Vector3.one;


    }

    void countPressTime_Update()
    {

        // Guard on bStartCountTime_Press, which OnPressSkillBtn and setThumpState_1 set and
        // ClearPressData clears.
        if (!bStartCountTime_Press)
        {
            return;
        }


    }

    /// <summary>
    /// 设置技能按钮的显示,
    /// </summary>
    void setShowSkill()
    {
        // Shows the three catch-skill buttons, with their icons and level locks refreshed, along
        // with the hero icons.
        setHeroBtnSkillBtnState(true);
        setHeroBtnState(true);
    }


    /// <summary>
    /// 设置线性攻击
    /// </summary>
    void setThumpState_1()
    {


        // State 12 becomes 14 and any other state becomes 5. ClearPressData later turns only state
        // 5 back to 1, so state 14 is kept.
        if (ioo.unitManager.mainPlayer.state == 12) //主角处于跳跃状态
        {
            ioo.unitManager.mainPlayer.state = 14;//进行跳跃状态的线性攻击
        }
        else
        {
            ioo.unitManager.mainPlayer.state = 5;//否则进行stateData_LineShow

        }

        bStartCountTime_Press = true;


        thumpState = 1;
        // Enlarges BtnAttack to 1.7 and swaps its icon to heroAttackSprite_Special, whose index 0
        // names the atlas and index 1 the sprite.
        BtnAttack.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
        Protohero_create tmpHeroData = _DictHeroProtoData[ioo.unitManager.mainPlayer.playerEntityID];
        CurrentAttackIcon.atlas = ioo.uiManager.GetAtlasResource(tmpHeroData.heroAttackSprite_Special[0]);
        CurrentAttackIcon.spriteName = tmpHeroData.heroAttackSprite_Special[1];

        Debug.Log("@@@@@ THUMP 1");
    }

    // 进入动画-
    void setThumpState_2()
    {


        // Records only thumpState and a log line; no UI or player state changes here.
        thumpState = 2;

       
        Debug.Log("@@@@@ THUMP 2");


    }

    // 进入动画--2
    void setThumpState_3()
    {

       


        // Records only thumpState 3 and a log line.
        thumpState = 3;
        Debug.Log("@@@@@ THUMP 3");
    }

    /// <summary>
    /// 重置状态值 
    /// </summary>
    public void ClearPressData()
    {
        // Clears every press and thump trigger, asks the main player to return to idle and clears
        // the ComboToThump animator bool.
        bStartCountTime_Press = false;
        bTriggerPressAttack = false;
        ioo.unitManager.mainPlayer.bResetToIdle = true;
        ioo.unitManager.mainPlayer.presenter.anim.SetBool("ComboToThump", false);
        timeCounter_Press = 0f;
        bTrigger_ThumpState1 = false;
        bTrigger_ThumpState2 = false;
        bTrigger_ThumpState3 = false;
        thumpState = 0;
        bTrigger_ShowSkill = false;
        // Only state 5, set by setThumpState_1 outside a jump, returns to state 1.
        if (ioo.unitManager.mainPlayer.state == 5)
        {
            ioo.unitManager.mainPlayer.state = 1;
        }
    }




    /// <summary>
    /// 设置提示，并判断是否开放
    /// </summary>
    /// <param name="bSkillBtnState"></param>
    void setHeroBtnSkillBtnState(bool bSkillBtnState)
    {
        // CatchSkillBtns is hidden and all three catch-button flags start true. Skill types then
        // route as follows: 6 to Btn_Skill1, 7 and 8 to Btn_Skill2 and Btn_Skill3 with level
        // gates, 1 to the centre attack icon and 2 to the special-skill icon. Type 15 and any
        // other type are skipped.
        Protohero_create tmpHeroData = _DictHeroProtoData[ioo.unitManager.mainPlayer.playerEntityID];

        CatchSkillBtns.SetActive(false);

        bTempCatchSkillUIState_Btn1 = true;
        bTempCatchSkillUIState_Btn2 = true;
        bTempCatchSkillUIState_Btn3 = true;


        var tmpIDList = tmpHeroData.skill_ids;
        for (int i = 0; i < tmpIDList.Count; ++i)
        {
            Protoskill tmpSkillData = ioo.protoManager.ProtoSkillMgrTable.get(tmpIDList[i]);
            if (tmpSkillData != null)
            {
                int tmpBtnType = tmpSkillData.type;
                if (tmpBtnType == 6)
                {
                    Btn_Skill1.transform.FindChild("Icon").GetComponent<UISprite>().atlas = ioo.uiManager.GetAtlasResource(tmpSkillData.skill_icon[0]);
                    Btn_Skill1.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = tmpSkillData.skill_icon[1];

                }
                else if (tmpBtnType == 7)
                {
                    Btn_Skill2.transform.FindChild("Icon").GetComponent<UISprite>().atlas = ioo.uiManager.GetAtlasResource(tmpSkillData.skill_icon[0]);
                    Btn_Skill2.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = tmpSkillData.skill_icon[1];
                    // Btn_Skill2 uses index 0 of catchSkill_2_3_openLevel and Btn_Skill3 uses
                    // index 1.
                    int tmpLimitedLevel = tmpHeroData.catchSkill_2_3_openLevel[0];
                    // Reaching the gate level exactly unlocks the button. Below it, the collider
                    // is disabled, the lock is shown and the button's flag is cleared.
                    if (ioo.unitManager.mainPlayer.heroData.level >= tmpLimitedLevel)
                    {
                        Btn_Skill2.GetComponent<BoxCollider2D>().enabled = true;
                        Btn_Skill2.transform.FindChild("Lock").gameObject.SetActive(false);

                    }
                    else
                    {
                        Btn_Skill2.GetComponent<BoxCollider2D>().enabled = false;
                        Btn_Skill2.transform.FindChild("Lock").gameObject.SetActive(true);
                        string tmpUnlockString = Btn_Skill2.transform.FindChild("Lock/Hint_Songti").GetComponent<UILabel>().text;
                        // "lv" in the hint is replaced by the required level, so a gate of 5 turns
                        // "lv" into "5". The result is written back to the label, so the
                        // placeholder is consumed on the first locked pass.
                        tmpUnlockString = tmpUnlockString.Replace("lv",tmpLimitedLevel.ToString());
                        Btn_Skill2.transform.FindChild("Lock/Hint_Songti").GetComponent<UILabel>().text = tmpUnlockString;
                        bTempCatchSkillUIState_Btn2 = false;
                    }

                }
                else if (tmpBtnType == 8)
                {
                    Btn_Skill3.transform.FindChild("Icon").GetComponent<UISprite>().atlas = ioo.uiManager.GetAtlasResource(tmpSkillData.skill_icon[0]);
                    Btn_Skill3.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = tmpSkillData.skill_icon[1];
                    int tmpLimitedLevel = tmpHeroData.catchSkill_2_3_openLevel[1];
                    if (ioo.unitManager.mainPlayer.heroData.level >= tmpLimitedLevel)
                    {
                        Btn_Skill3.GetComponent<BoxCollider2D>().enabled = true;
                        Btn_Skill3.transform.FindChild("Lock").gameObject.SetActive(false);
                    }
                    else
                    {
                        Btn_Skill3.GetComponent<BoxCollider2D>().enabled = false;
                        Btn_Skill3.transform.FindChild("Lock").gameObject.SetActive(true);
                        string tmpUnlockString = Btn_Skill3.transform.FindChild("Lock/Hint_Songti").GetComponent<UILabel>().text;
                        // Same substitution for Btn_Skill3 using the second gate level.
                        tmpUnlockString = tmpUnlockString.Replace("lv", tmpLimitedLevel.ToString());
                        Btn_Skill3.transform.FindChild("Lock/Hint_Songti").GetComponent<UILabel>().text = tmpUnlockString;
                        bTempCatchSkillUIState_Btn3 = false;
                    }

                }
                else if (tmpBtnType == 15)
                {

                    continue;
                }
                else if (tmpBtnType == 1)
                {
                    CurrentAttackIcon.atlas = ioo.uiManager.GetAtlasResource(tmpSkillData.skill_icon[0]);
                    CurrentAttackIcon.spriteName = tmpSkillData.skill_icon[1];
                }
                else if (tmpBtnType == 2)
                {
                    BtnSpecialSkill.transform.Find("Icon").GetComponent<UISprite>().atlas = ioo.uiManager.GetAtlasResource(tmpSkillData.skill_icon[0]);
                    BtnSpecialSkill.transform.Find("Icon").GetComponent<UISprite>().spriteName = tmpSkillData.skill_icon[1];
                }

            }

        }

        // Visibility is applied after the icons and locks, so the lock state is refreshed even
        // when the buttons are being hidden.
        Btn_Skill1.SetActive(bSkillBtnState);
        Btn_Skill2.SetActive(bSkillBtnState);
        Btn_Skill3.SetActive(bSkillBtnState);

    }



    /// <summary>
    /// 设置角色图标的显隐
    /// </summary>
    void setHeroBtnState(bool bstate)
    {

        HeroIcons.SetActive(bstate);

    }

    /// <summary>
    /// 设置左下角按钮面版的显示与否
    /// </summary>
    public void setBottomRightButtonState(bool bState)
    {
        // BtnRush is always hidden here. Both branches reopen the special-skill button and centre
        // skill type 1; only true also calls _hideGuide.
        HeroIcons.SetActive(bState);
        BtnRush.SetActive(false);
        Protohero_create tmpHeroData = _DictHeroProtoData[ioo.unitManager.mainPlayer.playerEntityID];


        if (bState)
        {
            specialSkillBtn_OpenState(true);
            _hideGuide(true);
            setCurrentCenterSkill(1);
        }
        else
        {
            specialSkillBtn_OpenState(true);
            setCurrentCenterSkill(1);
        }

    }


    /// <summary>
    /// 按下技能按钮时记录按压状态
    /// </summary>
    public void OnPressSkillBtn()
    {
        // The press is ignored entirely while buff_CantAttack is set.
        if (ioo.unitManager.mainPlayer.heroData.buff_CantAttack)
            return;
        bSkillPress = true;

        // In states 1, 3 or 12 the press starts timing. Any other state flags a pending press
        // attack.
        if (ioo.unitManager.mainPlayer.state == 1 ||
            ioo.unitManager.mainPlayer.state == 3 ||
            ioo.unitManager.mainPlayer.state==12    )
        {
            bStartCountTime_Press = true;
        }
        else
        {
            bTriggerPressAttack = true;
        }
        // The touch position is stored only when UICamera reports a current touch; otherwise
        // dataPress keeps its previous value.
        if (UICamera.currentTouch != null)
        {
            dataPress = UICamera.currentTouch.pos;
        }
    }


    #endregion
}
