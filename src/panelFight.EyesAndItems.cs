/*
 * Drives the in-fight HUD for this part of the class. It maps a float level to a head icon and
 * heart-beat speed, and refreshes the HP, will, delirium and boss bars from DataManager and
 * UnitManager. It also pays out random gold once per monster id through sendMonstIdList. The
 * eye-vision toggle pairs OpenEyesEffect with CloseEyesEffect around the shared fields eyeEffect,
 * headEffect and isOnClickSeeEffectBtn, and its first-use guide sets Time.timeScale to 0 until
 * CloseHedOpenEye sets it back to 1. A trap-cost dialog opened by CheckIsCanOpenPicture is settled
 * by ClickBtnYes or ClickBtnNO, which share pictureInsVlue, and the remaining methods toggle task,
 * bag and item-entry widgets or save delirium state locally.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;

public partial class panelFight : Singleton<panelFight>
{
    /// <summary>
    /// Signature for callbacks that receive a remaining time as an int.
    /// </summary>
    public delegate void LevelTimeChange(int leftTime);

    /// <summary>
    /// level is compared exactly against 1, 0.8, 0.6 and 0.4, and any other value (for example 0.2
    /// or 0.5) falls through to the fifth sprite with duration 0.6. Lower levels shorten
    /// heartJump.duration from 2 down to 0.6, so the tween repeats faster. roleTypeId 1 and 2 use
    /// separate sprite sets, and any other role leaves both the icon and the heart untouched.
    /// </summary>
    public void SetHeadIconAndHeart(float level)
    {
        if (Singleton<UnitManager>.instance.roleTypeId == 1)
        {
            if (level == 1)
            {
                headIcon.spriteName = "Common_Icon_touxiang01";
                heartJump.duration = 2;
            } else if (level == 0.8f)
            {
                headIcon.spriteName = "Common_Icon_touxiang02";
                heartJump.duration = 1.6f;
            } else if (level == 0.6f)
            {
                headIcon.spriteName = "Common_Icon_touxiang03";
                heartJump.duration = 1.2f;
            } else if (level == 0.4f)
            {
                headIcon.spriteName = "Common_Icon_touxiang04";
                heartJump.duration = 1.0f;
            } else
            {
                headIcon.spriteName = "Common_Icon_touxiang05";
                heartJump.duration = 0.6f;
            }
        } else if (Singleton<UnitManager>.instance.roleTypeId == 2)
        {
            if (level == 1)
            {
                headIcon.spriteName = "Common_Icon_touxiangnv01";
                heartJump.duration = 2;
            } else if (level == 0.8f)
            {
                headIcon.spriteName = "Common_Icon_touxiangnv02";
                heartJump.duration = 1.6f;
            } else if (level == 0.6f)
            {
                headIcon.spriteName = "Common_Icon_touxiangnv03";
                heartJump.duration = 1.2f;
            } else if (level == 0.4f)
            {
                headIcon.spriteName = "Common_Icon_touxiangnv04";
                heartJump.duration = 1.0f;
            } else
            {
                headIcon.spriteName = "Common_Icon_touxiangnv05";
                heartJump.duration = 0.6f;
            }
        }
    }
    /// <summary>
    /// 设置当前海妖的血量
    /// </summary>

    public void SetLaoLongSlider()
    {
        // The id comes from the level row of the current scene, and a zero id ends the update
        // early, so every bar and label keeps its previous values.
        int curlevelID = Singleton<ProtoManager>.instance.Protoinstance_levelMgrTable.get(Singleton<SceneManager>.instance.currentSceneId).curLevelQiulongId;
        if (curlevelID == 0)
        {
            return;
        }
        ProtomonstorInfo tempMonsterInfo = Singleton<ProtoManager>.instance.ProtoMonstorInfoMgrTabel.get(curlevelID);
        // The main slider jumps straight to remaining HP over m_allHP; with 300 of 1200 left it
        // becomes 0.25. The float cast stops integer division from truncating that ratio to 0.
        laolongSlider.value = (float)Singleton<DataManager>.instance.GetQiuLongInfo(curlevelID) / tempMonsterInfo.m_allHP;
        laolongNameLabel.text = tempMonsterInfo.monsterName;
        // The follower slider is handed to the SetSlider coroutine with its current value as the
        // start, the same ratio as the target, and 0.5, so it can lag behind the main bar.
        StartCoroutine(SetSlider(laolongFollowSlider, laolongFollowSlider.value, (float)Singleton<DataManager>.instance.GetQiuLongInfo(curlevelID) / tempMonsterInfo.m_allHP, 0.5f));
        laolongHP.text = Singleton<DataManager>.instance.GetQiuLongInfo(curlevelID).ToString();
        // ResetToBeginning before Play restarts the punch-scale tween on every hit, even while an
        // earlier one is still running.
        laolongHP.GetComponent<TweenScale>().ResetToBeginning();
        laolongHP.GetComponent<TweenScale>().Play();
        // The name, sliders and HP label are still updated above before the whole object is hidden
        // at zero or negative HP.
        if (Singleton<DataManager>.instance.GetQiuLongInfo(curlevelID) <= 0)
        {
            laolong.SetActive(false);
        }
    }

    /// <summary>
    /// 更新意志值
    /// </summary>
    /// <param name="AllInsValue">Value.</param>
    public void RefreshIns(int AllInsValue)
    {
        insValue.text = AllInsValue.ToString();
    }

    /// <summary>
    /// 设置血量
    /// </summary>
    /// <param name="HpNow">Now.</param>
    public void RefreshHp(int HpNow)
    {
        curHPLabel.text = HpNow.ToString();
        // The label shows the HpNow argument, but the slider ignores it and divides
        // playerAttr.hpValue by the main player's maxHp.
        hpSlider.value = (float)ioo.dataManager.playerAttr.hpValue / Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxHp;
    }

    /// <summary>
    /// 更新精神值
    /// </summary>
    public void RefreshMpValue(int Mpvalue)
    {
        ProtoPlayerInfo protoPlayerInfo = ioo.protoManager.ProtoPlayerInfoMgr.get(Singleton<UnitManager>.instance.roleTypeId);
        // The labels and slider read the main player's delirium data rather than the Mpvalue
        // argument. The max label shows maxDeliriousCount, while the slider divides
        // currentDelirious by maxDelirious.
        curDeliriousCount.text = ioo.unitManager._mainPlayer.SelfData.currentDelirious.ToString();
        maxDeliriousCount.text = ioo.unitManager._mainPlayer.SelfData.selfData.maxDeliriousCount.ToString();
        deliriousSlider.value = (float)ioo.unitManager._mainPlayer.SelfData.currentDelirious / ioo.unitManager._mainPlayer.SelfData.selfData.maxDelirious;
    }

    void ShowLaolongName()
    {
        // Role 2 never gets the name label set here, and neither does a level whose monster id is
        // 0.
        if (Singleton<UnitManager>.instance.roleTypeId == 2)
            return;
        int curlevelID = ioo.protoManager.Protoinstance_levelMgrTable.get(ioo.sceneManager.currentSceneId).curLevelQiulongId;
        if (curlevelID == 0)
        {
            return;
        }
        ProtomonstorInfo moster = ioo.protoManager.ProtoMonstorInfoMgrTabel.get(curlevelID);
        laolongNameLabel.text = moster.monsterName;
    }

    public void ShowBuyTime()
    { }

    /// <summary>
    /// 杀死NPC给玩家的钱
    /// </summary>
    void SendMonsterDie()
    {
        ProtomonstorInfo tempProto = ioo.protoManager.ProtoMonstorInfoMgrTabel.get(monstorID);
        // Monsters whose gold probability is exactly 0 never reach the payout path.
        if (tempProto.drop_gold_probability == 0)
        {
            return;
        }

        // Gold is paid only for ids not yet in sendMonstIdList. SendMonsterDieToServer adds the
        // id, so each monster id pays out at most once while the list keeps it.
        if (sendMonstIdList.Count == 0||isSendMessge(monstorID))
        {
            SendMonsterDieToServer(monstorID, GetKillType(monstorID));
        }
    }

    bool isSendMessge(int monstId)
    {
        // Returns false as soon as the id is found and true otherwise, including for an empty
        // list.
        for (int i = 0; i < sendMonstIdList.Count; i++)
        {
            if (sendMonstIdList[i] == monstId)
            {
                return false;
            }
        }
        return true;
    }

    int GetKillType(int monstId)
    {
        int killType = 0;
        // Every pair is scanned and the value of a matching key is kept. When nothing matches the
        // result stays 0, which SendMonsterDieToServer treats as kill type 1.
        foreach (KeyValuePair<int, int> KeyValue in GetMonsterKillType)
        {
            if (KeyValue.Key == monstId)
            {
                killType = KeyValue.Value;
            }

        }
        return killType;
    }

    void SendMonsterDieToServer(int npcID, int killType)
    {
        // The id is recorded before the roll, so a later death of the same id is filtered out by
        // isSendMessge.
        sendMonstIdList.Add(npcID);
        if (killType == 0)
        { killType = 1; }

        ProtomonstorInfo monstorProto = ioo.protoManager.ProtoMonstorInfoMgrTabel.get(npcID);

        if (killType == 1)
        {
            // The int overload of Random.Range excludes its maximum, and the +1 makes the upper
            // bound inclusive: counts 5 and 10 give 5 to 10. Kill type 1 uses entries 0 and 1, and
            // any other type uses entries 2 and 3.
            ioo.dataManager.playerAttr.dropGoldNum = UnityEngine.Random.Range(monstorProto.drop_gold_count[0], monstorProto.drop_gold_count[1] + 1);
        } else
        {
            ioo.dataManager.playerAttr.dropGoldNum = UnityEngine.Random.Range(monstorProto.drop_gold_count[2], monstorProto.drop_gold_count[3] + 1);
        }
        ioo.dataManager.SetLocalGold(1, (int)ioo.dataManager.playerAttr.dropGoldNum);
    }

    /// <summary>
    /// 当时用物品之后，发送的消息
    /// </summary>
    public void SendMessageUseItem()
    {
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnSendMessageUseItem", new object[0]);
    }
    public void ShowPanelJoystick(bool isState)
    {
        PlayerAnimController.instance.NewShowPanelJoystick(isState);
    }

    /// <summary>
    /// 关闭提示信息
    /// </summary>
    public void HideSPTip()
    {
        isShowSPTip = false;
    }

    /// <summary>
    /// 获得衣服的耐久度
    /// </summary>
    /// <param name="clothID"></param>
    /// <returns></returns>
    public int GetClothState(int clothID)
    {
        BagItemInfo bagInfo = equipInfoList[clothID];
        return bagInfo.useTime;
    }

    /// <summary>
    /// 开启视眼
    /// </summary>
    public void OnClickSeeEffectBtn(GameObject go)
    {
        // Each direction has its own timer, which must exceed 1.5 before the toggle fires and is
        // then reset to 0. A click that comes too soon does nothing.
        if (isOnClickSeeEffectBtn == false)
        {
            if (onClickCloseSeeTime > 1.5f)
            {
                onClickCloseSeeTime = 0;
                OpenEyesEffect();
            }
        }
        else
        {
            if (onClickSeeEffectTime > 1.5f)
            {
                onClickSeeEffectTime = 0;
                CloseEyesEffect();
            }
        }
    }
    /// <summary>
    /// 开启视眼
    /// </summary>
    void OpenEyesEffect()
    {
        // With no delirium charges left, SealSucceed(542) is called and nothing is opened or
        // flagged.
        if (Singleton<UnitManager>.instance._mainPlayer.SelfData.deliriousCount <= 0)
        {
            PlayerAnimController.instance.SealSucceed(542);
            return;
        }

        // The flag is set first so that the next click on the button goes to CloseEyesEffect.
        isOnClickSeeEffectBtn = true;

        seeEffectBtn.GetComponent<BoxCollider2D>().enabled = false;
        PlayerAnimController.instance.ShowPlayerHurtEffect(1);//打开动态眼
        //显示按钮状态
        seeEffectBtn.GetComponent<UISprite>().color = new Color(1, 0.28627452f, 0.28627452f);

        seeBtnIconEff.SetActive(true);

        eyeEffect = Singleton<EffectManager>.instance.GetInstance("Effect_UI_YingYan");
        eyeEffect.transform.parent = gameObject.transform;
        eyeEffect.transform.localPosition = new Vector3(0, 0, 0);
        eyeEffect.transform.localEulerAngles = new Vector3(0, 0, 0);

        // With scaleScreen above 1, the overlay is scaled uniformly and the start size of the
        // particle system on its third child is multiplied by the same factor; a start size of 2
        // at scale 1.5 becomes 3. At a scale of 1 or less the overlay stays at unit scale.
        if (ioo.uiManager.scaleScreen > 1)
        {
            eyeEffect.transform.localScale = new Vector3(ioo.uiManager.scaleScreen, ioo.uiManager.scaleScreen, ioo.uiManager.scaleScreen);

            Transform childEffect = eyeEffect.transform.GetChild(2);
            float particleSzie = childEffect.GetComponent<ParticleSystem>().startSize;
            childEffect.GetComponent<ParticleSystem>().startSize = particleSzie * ioo.uiManager.scaleScreen;

        } else
        {
            eyeEffect.transform.localScale = Vector3.one;
        }
    // The material name is the current cloth's inHandItem plus "a", loaded synchronously from
    // Player assets and set on the first SkinnedMeshRenderer found. CloseEyesEffect restores the
    // cloth through ChangePlayerMeshRander.
    ProtoitemMessage protoitemMessageInfo = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(Singleton<UnitManager>.instance.curClothId);
    string fileName = protoitemMessageInfo.inHandItem + "a";

    Material sphereBodyMaterial = ioo.resourcesManager.AddAssetOnMainThread(fileName, AssetType.Player, AssetExtension.mat).mainAsset as Material;
    Singleton<UnitManager>.instance._mainPlayer.GetComponentInChildren<SkinnedMeshRenderer>().material = sphereBodyMaterial; //放视眼时，材质替换


    GameObject Player = GameObject.FindGameObjectWithTag("Player");
    // The search includes inactive children and matches the bone name exactly. If no bone matches,
    // no head effect is spawned and headEffect keeps whatever it held before.
    Transform[] getChilds = Player.GetComponentsInChildren<Transform>(true);
    Transform BoltHead = null;
    //找到头部
		for (int i =0;i< getChilds.Length;i++)
		{
			if(getChilds[i].name=="Bip01 Head")
			{
				BoltHead = getChilds[i];
				break;
			}
		}

    if (BoltHead)
    {
        headEffect = Singleton<EffectManager>.instance.GetInstance("GA_Effect_hero_Yingyan_Head");
        headEffect.transform.parent = BoltHead;
        headEffect.transform.localPosition = new Vector3(0, 0, 0);
        headEffect.transform.localEulerAngles = new Vector3(0, 0, 0);
        headEffect.transform.localScale = new Vector3(1, 1, 1);
    }



    // If the eye guide prompt is up, opening the eye dismisses it and brings back the joystick and
    // bag button at normal time scale.
    if (IsEyeGuideOpen)
    {
        panelJoystick.instance.openBagBtn.SetActive(true);
        panelJoystick.instance.gameObject.SetActive(true);
        Time.timeScale = 1;
        UseEye.SetActive(false);
        IsEyeGuideOpen = false;
    }

    // On the first use (guidance step 4 still 0), the controls are hidden and CanBlood is turned
    // off while OnOpenHedOpen waits to show the guide.
    if (IsHedOpenEye == false && Singleton<DataManager>.instance.GetBeginnerGuidance(4) == 0)
    {
        panelJoystick.instance.openBagBtn.SetActive(false);
        panelJoystick.instance.gameObject.SetActive(false);

        StartCoroutine(OnOpenHedOpen());
        CanBlood = false;
    }
}

IEnumerator OnOpenHedOpen()
    {
    // WaitForSeconds runs on scaled time. The same condition is checked again after the delay
    // because another call may already have shown the guide.
    yield return new WaitForSeconds(2.0f);
    if (IsHedOpenEye == false && Singleton<DataManager>.instance.GetBeginnerGuidance(4) == 0)
    {
        IsHedOpenEye = true;
        UseEye.SetActive(true);
        // Pausing with timeScale 0 freezes scaled-time coroutines such as HidePutSucces until
        // CloseHedOpenEye sets the scale back to 1. Guidance step 4 is saved as 1, so the guide is
        // shown only once.
        Time.timeScale = 0;
        Singleton<DataManager>.instance.SetBeginnerGuidance(4, 1);
        HedOpenBtn.SetActive(true);
        UseEye.GetComponent<UILabel>().text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(531).character.ToString ();
        UseEye.transform.GetChild(0).gameObject.SetActive(false);
    }


}

  public void OnClickHedOpenBtn(GameObject go)
    {
        CloseHedOpenEye();
    }

    public void OnAddInsBtn(GameObject go)
    {
        PlayerAnimController.instance.ShowInsShop();
    }

    /// <summary>
    /// 关闭 视眼引导
    /// </summary>
    public void CloseHedOpenEye()
    {
        // IsHedOpenEye is never cleared here, so once the guide has been shown, every later call
        // (CloseEyesEffect makes one each time) again shows the controls, sets timeScale to 1,
        // sets CanBlood to true and disables the eye button's collider.
        if (IsHedOpenEye == true)
        {
            seeEffectBtn.GetComponent<BoxCollider2D>().enabled = false;
            panelJoystick.instance.openBagBtn.SetActive(true);
            panelJoystick.instance.gameObject.SetActive(true);
            Time.timeScale = 1;
            UseEye.SetActive(false);
            HedOpenBtn.SetActive(false);
            CanBlood = true;
            UseEye.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    public void ChangeBlood(bool isCanBlood)
    {
        CanBlood = isCanBlood;
    }

    /// <summary>
    /// 关闭视眼
    /// </summary>
    public void CloseEyesEffect()
    {
        // Undoes OpenEyesEffect: it clears the flag, resets the button color, hides the icon
        // effect and restores the cloth mesh before spawning the closing overlay at unit scale.
        isOnClickSeeEffectBtn = false;
        seeEffectBtn.GetComponent<UISprite>().color = new Color(1, 0.9490196f, 0.7372549f);
        seeBtnIconEff.SetActive(false);
        PlayerAnimController.instance.ChangePlayerMeshRander(Singleton<UnitManager>.instance.curClothId);
        GameObject closeEyeEffect = Singleton<EffectManager>.instance.GetInstance("Effect_UI_YingYan01");
        closeEyeEffect.transform.parent = gameObject.transform;
        closeEyeEffect.transform.localPosition = new Vector3(0, 0, 0);
        closeEyeEffect.transform.localEulerAngles = new Vector3(0, 0, 0);
        closeEyeEffect.transform.localScale = new Vector3(1, 1, 1);


        // The overlay and head effects from OpenEyesEffect are destroyed here. The closing effect
        // closeEyeEffect is not tracked by this class.
        if (eyeEffect != null)
        {
            Destroy(eyeEffect);
        }

        if (headEffect != null)
        {
            Destroy(headEffect);
        }
        CloseHedOpenEye(); //如果是第一次，就关闭
        // Clears curPlayerUseItemId only when it holds 4026.
        if (curPlayerUseItemId == 4026)
        { curPlayerUseItemId = 0; }

        // The instance null check runs first, so the label id and panel state are read only when a
        // TipsModelController exists. When that tips panel is open with label 526, it is destroyed
        // and the main camera's blur radius is reset to 0.
        if (Singleton<TipsModelController>.instance != null && Singleton<TipsModelController>.instance.LableTextID == 526 && Singleton<UIManager>.instance.getUIPanelState("Tips"))
        {
            Singleton<UIManager>.instance.DestroyUIPanel("Tips");
            CameraEffect ce = Camera.main.GetComponent<CameraEffect>();
            ce.blurRadius = 0;
        }

    }


    /// <summary>
    /// 显示所有UI界面
    /// </summary>
    public void ShowUIButton()
    {
        panelJoystick.instance.openBagBtn.SetActive(true);
        panelJoystick.instance.gameObject.SetActive(true);
        // Both methods reach this panel through Singleton<panelFight>.instance rather than this,
        // and both leave the story button hidden.
        Singleton<panelFight>.instance.surveyBtn.SetActive(true);
        Singleton<panelFight>.instance.ShowStoryBtn.SetActive(false);
    }


    /// <summary>
    /// 界面隐藏
    /// </summary>
    public void CloseUIBotton()
    {
        panelJoystick.instance.openBagBtn.SetActive(false);
        panelJoystick.instance.gameObject.SetActive(false);
        Singleton<panelFight>.instance.surveyBtn.SetActive(false);
        Singleton<panelFight>.instance.ShowStoryBtn.SetActive(false);
        // Unlike ShowUIButton, hiding also clears isShowTaskBtn and the task button.
        Singleton<panelFight>.instance.isShowTaskBtn = false;
        Singleton<panelFight>.instance.TaskBtn.SetActive(false);
    }

    public void SendGetMaterialSucced()
    {
        panelJoystick.instance.openBagBtn.SetActive(false);
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnClosetentaclePanel", new object[0]);
    }

    public void SetIsShowSeeButton(bool isShow)
    {
        if (isShow)
        {
            // A request to show is turned into a hide for role 1 or scene 90101, while a request
            // to hide always goes through.
            if (Singleton<UnitManager>.instance.roleTypeId == 1 || Singleton<SceneManager>.instance.currentSceneId == 90101)
            {
                isShow = false;
            }
        }
        seeEffectBtn.SetActive(isShow);
    }

    /// <summary>
    /// 移除装备和物品
    /// </summary>
    public void RemoveItem(int curRealId)
    {
        // The prototype id is the first four decimal digits of the real id, so 40261234 maps to
        // 4026. curRealId must therefore have at least four digits for Substring to succeed.
        int itemId = int.Parse(curRealId.ToString().Substring(0, 4));
        ProtoitemMessage tempInfo = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(itemId);
        // itemType 3 is removed from the weapon lists and every other type from the item lists.
        // equipInfoList is cleared for every type.
        if (tempInfo.itemType == 3)
        {
            weaponIdList.Remove(curRealId);
            if (curLevelEquipList.Contains(curRealId))
            {
                curLevelEquipList.Remove(curRealId);
            }
        } else
        {
            weaponIdList2.Remove(curRealId);
            if (curLevelItemList.Contains(curRealId))
            {
                curLevelItemList.Remove(curRealId);
            }
        }
        equipInfoList.Remove(curRealId);
    }

    public void SetCurLaoLongMaterials(int materialId, int curQiulongId)
    {
        // Both id lists receive the four-digit prototype prefix, and curMaterialDelect keeps the
        // full material id.
        curLaoLongMaterials.Add(int.Parse(materialId.ToString().Substring(0, 4)));
        curLaolongId.Add(int.Parse(materialId.ToString().Substring(0, 4)));
        curMaterialDelect.Add(materialId);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void SendCloseNeedPanel(int eventType)
    {
        // eventType 1 fires the failure event, and every other value fires the success event.
        if (eventType == 1)
        {
            Singleton<EventSystemManager>.instance.ExcuteEvent("OnSaveFail", new object[0]);
        } else
        {
            Singleton<EventSystemManager>.instance.ExcuteEvent("OnSaveScceed", new object[0]);
        }
    }

    /// <summary>
    /// 改变手机的UIICON
    /// </summary>
    public void ChangPhoneIcon()
    {
        // Role 1 shows the phone icon, role 2 hides it, and any other role leaves it as it was.
        if (Singleton<UnitManager>.instance.roleTypeId == 1)
        {
         
            PhoneIcon.SetActive(true);
          
        } else if (Singleton<UnitManager>.instance.roleTypeId == 2)
        {
           
            PhoneIcon.SetActive(false);
           
        }
    }

    /// <summary>
    /// 检查是否有跌入陷阱所消耗意志
    /// </summary>
    public void CheckIsCanOpenPicture(int pictureId)
    {

            // The dialog hides navigation, the eye button and the joystick. isfallIns stays true
            // until ClickBtnYes or ClickBtnNO clears it.
            isfallIns = true;
            float costMultiplier = 1;
            CostInsTip.SetActive(true);
            surveyBtn.SetActive(false);
            PlayerAnimController.instance.NewShowPanelJoystick(false);
            nextWay.gameObject.SetActive(false);
            seeEffectBtn.SetActive(false);
            pictureGuide.SetActive(false);
            Time.timeScale = 1;
            if (Singleton<UnitManager>.instance.roleTypeId == 2)
            {
                //增益意志的值
                float skillMultiplier = Singleton<DataManager>.instance.GetFloatSkillValue(52);
                // For role 2, skill 52 is tried first, then skill 51, and the multiplier stays 1
                // if both are 0.
                skillMultiplier = skillMultiplier == 0 ? Singleton<DataManager>.instance.GetFloatSkillValue(51) : skillMultiplier;
                costMultiplier = skillMultiplier == 0 ? costMultiplier : skillMultiplier;
            }
            Protopicture_Library tempLibrary = ioo.protoManager.ProtoPicture_LibraryMgrTabel.get(pictureId);
            // CeilToInt rounds the cost up: a base cost of 10 with multiplier 0.85 gives 8.5,
            // which shows as 9. The value is kept in pictureInsVlue for ClickBtnYes.
            int InsVlue = Mathf.CeilToInt(tempLibrary.curLevelCostIns * costMultiplier);
            pictureInsVlue = InsVlue;
            string tempLables = ioo.protoManager.ProtoLanguageKBMgrTabel.get(92051).character;
            // The "num" token in the language row text is replaced with the rounded cost.
            string insString = tempLables.Replace("num", InsVlue.ToString());
            CostInsTips.text = insString;
            SetGetItemInfo(pictureId);
          

    }

    /// <summary>
    /// 点击UI按钮，事件
    /// </summary>
    public void ClickBtnYes()
    {
        isfallIns = false;
        int costReduction = 0;
        if (Singleton<UnitManager>.instance.roleTypeId == 2)
        {
            int skillValue = Singleton<DataManager>.instance.GetSkillValue(52); //增益意志的值
            // Same skill fallback as in CheckIsCanOpenPicture, but read as an int. Here it is
            // subtracted from the stored cost rather than used as a multiplier.
            skillValue = skillValue == 0 ? Singleton<DataManager>.instance.GetSkillValue(51) : skillValue;
            costReduction = skillValue == 0 ? costReduction : skillValue;
        }

        pictureInsVlue -= costReduction;
        nextWay.gameObject.SetActive(true);
        seeEffectBtn.SetActive(true);
        // The stored cost is applied as a negative change: a cost of 9 with a skill value of 2
        // passes -7.
        SetInsValue(-pictureInsVlue);
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnCanMutual", new object[0]);
        CostInsTip.SetActive(false);
    }

    public void ClickBtnNO()
    {
        isfallIns = false;
        nextWay.gameObject.SetActive(true);
        seeEffectBtn.SetActive(true);
        // Declining zeroes the stored cost, so a stale value cannot be applied later.
        pictureInsVlue = 0;
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnNotMutual", new object[0]);
        CostInsTip.SetActive(false);
    }

    public void CloseSkillBook()
    {
        panelJoystick.instance.gameObject.SetActive(true);
    }

    public void SetGetItemInfo(int pictureID)
    {
        List<int> newItemIdList = new List<int>();
        newItemIdList.Clear();
        Protopicture_Library value = ioo.protoManager.ProtoPicture_LibraryMgrTabel.get(pictureID);
        // Only entries above 1 are looked up. Each special item (IsSpecialItem 1) is listed once,
        // however many times it repeats in the library.
        for (int i = 0; i < value.curLevelGetRandomLibrary.Count; i++)
        {
            if (value.curLevelGetRandomLibrary[i] > 1)
            {
                ProtoitemMessage protoitemMessage = ioo.protoManager.ProtoItemMessageMgr.get(value.curLevelGetRandomLibrary[i]);
                if (protoitemMessage.IsSpecialItem == 1 && !newItemIdList.Contains(value.curLevelGetRandomLibrary[i]))
                {
                    newItemIdList.Add(value.curLevelGetRandomLibrary[i]);
                }
            }
        }
        if (newItemIdList.Count > 0)
        {
            activeObj.SetActive(true);
            CostInsTips.transform.localPosition = new Vector3(0, -135, 0);
            // Slot i under parenObj shows item i, so parenObj needs at least as many children as
            // there are special items. Reposition then lays out the grid.
            for (int i = 0; i < newItemIdList.Count; i++)
            {
                parenObj.transform.GetChild(i).gameObject.SetActive(true);
                ProtoitemMessage itemMessage = ioo.protoManager.ProtoItemMessageMgr.get(newItemIdList[i]);
                parenObj.transform.GetChild(i).transform.FindChild("NameLabel1").GetComponent<UILabel>().text = itemMessage.name;
                parenObj.transform.GetChild(i).transform.FindChild("Icon").GetComponent<UISprite>().atlas =
                        Singleton<UIManager>.instance.GetAtlasResource("Atlas_Icon_KB");
                parenObj.transform.GetChild(i).transform.FindChild("Icon").GetComponent<UISprite>().spriteName = itemMessage.iconName;
            }
            parenObj.GetComponent<UIGrid>().Reposition();
        }
        else
        {
            // With no special items, the slot row is hidden and the cost label moves lower, to y
            // -190 instead of -135.
            CostInsTips.transform.localPosition = new Vector3(0, -190, 0);
            activeObj.SetActive(false);
        }
    }

    /// <summary>
    /// 清除装备信息
    /// </summary>
    public void DeleteBagEquipInfo(int curRealId)
    {
        // A fresh BagItemInfo for the id (arguments 1 and 0) is stored through SetEquipInfoList
        // with mode 3.
        BagItemInfo bagInfo = Singleton<BagManager>.instance.AddBagItemInfo(curRealId, 1, 0);
        Singleton<DataManager>.instance.SetEquipInfoList(curRealId, bagInfo, 3);
    }

    /// <summary>
    /// 打开任务面板
    /// </summary>
    public void OpenChangePanel()
    {
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnTaskKB", new object[0]);
        isOpenTaskPanel = true;
        TaskBtn.SetActive(false);
    }

    public void SetTaskBtnState(bool state)
    {
        TaskBtn.SetActive(state);
    }

    public void ShowTaskBtn()
    {
        // The task button is visible only while the current task list is non-empty.
        if (ioo.dataManager.GetCurrentTask().Count != 0)
        {
            Singleton<panelFight>.instance.TaskBtn.SetActive(true);
        }
        else
        {
            Singleton<panelFight>.instance.TaskBtn.SetActive(false);
        }
    }

    public void SetIsOpenTaskPanel(bool state)
    {
        isOpenTaskPanel = state;
    }

    public bool CheckIsLastTaskId()
    {
        // The current task list must hold at least two entries: entry 0 is the task id and entry 1
        // is compared with that task's getReward.
        PrototaskKB taskInfo = ioo.protoManager.protoTaskKBMgrTabel.get(ioo.dataManager.GetCurrentTask()[0]);
        if (taskInfo.getReward == ioo.dataManager.GetCurrentTask()[1])
        {
            return true;
        }
        return false;
    }

    public void ShowPutSucces()
    {
        PutSuccessGameObject.SetActive(true);
        PutSuccessGameObject.transform.Find("TipsLabel").gameObject.GetComponent<UILabel>().text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(92053).character;
        // Starting the coroutine by name lets StopCoroutine stop it by the same string. Calling
        // this twice runs two timers, and the first to finish hides the tip.
        StartCoroutine("HidePutSucces", 2.0f);
    }

    IEnumerator HidePutSucces(float time)
    {
        yield return new WaitForSeconds(time);
        PutSuccessGameObject.SetActive(false);
    }

    public void OnCloseOverPanel()
    {
        CanOver = false;
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnCanOver", new object[0]);
    }

    public ushort CurrentMpValue
    {
        get
        {
            // deliriousCount counts full units of 45 and currentDelirious is the partial one. With
            // current 0 and count 3 the result is 135; with current 20 and count 3 it is 20 + 90 =
            // 110.
            if (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious == 0)
            {
                _curMpValue = (uint)(Singleton<UnitManager>.instance._mainPlayer.SelfData.deliriousCount * 45);
            }
            else 
            {
                _curMpValue = (uint)(Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious + 
                    (Singleton<UnitManager>.instance._mainPlayer.SelfData.deliriousCount * 45-45));
            }
            // The cast to ushort keeps only the low 16 bits, so totals above 65535 wrap.
            return (ushort)_curMpValue;
        }
    }

    /// <summary>
    /// 设置精神值
    /// </summary>
    public void SetLocalMpNow()
    {
        // Only scene 90101 saves delirium and timing state; every other scene just records a
        // main-scene flag of 0.
        if (Singleton<SceneManager>.instance.currentSceneId == 90101)
        {
            // When isLaySafe is set, the lay flag 1 is saved together with the HP timing flag;
            // otherwise only lay flag 0 is saved.
            if (isLaySafe)
            {
                ioo.dataManager.SetExitGameIsLay(1);
                //死亡保存精神值时，保存时间
                ioo.dataManager.SetIsCaculteHPTime();
            }
            else { ioo.dataManager.SetExitGameIsLay(0); }
            ioo.dataManager.SetIsCaculteMpTime();
            ioo.dataManager.SetExitGameIsMainScene(1);
            // Both the local save and playerAttr receive the combined value from CurrentMpValue.
            ioo.dataManager.SetLocalMp(CurrentMpValue); //将精神值传到本地
            ioo.dataManager.playerAttr.RefreshMp(CurrentMpValue);
        }
        else
        {
            ioo.dataManager.SetExitGameIsMainScene(0);
        }
    }
    public void OpenEnterItemPanel()
    {
        // The input is cleared on every toggle. The entry panel is shown when isOpenEnter was
        // true, and the flag flips to false at the same time.
        inputObj.value = string.Empty;
        if (isOpenEnter)
        {
            isOpenEnter = false;
            EnterItemId.SetActive(true);
        }
        else
        {
            isOpenEnter = true;
            EnterItemId.SetActive(false);
        }
    }

    public void AdditemToBagTool()
    {

        // Input is rejected in three steps, each with its own tip: empty text, text that is not an
        // integer, and an id missing from the item table.
        if (string.IsNullOrEmpty(inputObj.value))
        {
            itemTipLabel.text = "输入不能为空";
            return;
        }
        Dictionary<int, ProtoitemMessage> tempDit = ioo.protoManager.ProtoItemMessageMgr.get();
        int intTry = 0;
        if (!int.TryParse(inputObj.value, out intTry))
        {
            itemTipLabel.text = "请输入数字";
            return;
        }
        int itemId = int.Parse(inputObj.value);
        if (!tempDit.ContainsKey(itemId))
        {
            itemTipLabel.text = "没有道具ID";
            return;
        }
        ProtoitemMessage tempMessage = ioo.protoManager.ProtoItemMessageMgr.get(itemId);
        // itemType 3 is added with true and every other type with false, both with -1. On success
        // the input, tip and panel are cleared.
        if (tempMessage.itemType == 3)
        {
            ioo.bagManager.AddItemInBag(itemId, true, -1);
        }
        else { ioo.bagManager.AddItemInBag(itemId, false, -1); }
        inputObj.value = string.Empty;
        itemTipLabel.text = string.Empty;
        EnterItemId.SetActive(false);
    }

    /// <summary>
    /// 设置文字多语言工具
    /// </summary>
    public void SetLanguage(GameObject GameObj, string Path, int LableID)
    {
        // A null object or path returns silently. Otherwise the child label gets language row
        // LableID, passed through the UI manager's SetNewLine.
        if (GameObj == null)
        { return; }

        if (Path == null)
        { return; }

        if (GameObj.transform.FindChild(Path).gameObject == null)
        { return; }

        UILabel tempLable = GameObj.transform.FindChild(Path).gameObject.GetComponent<UILabel>();
        tempLable.text = ioo.uiManager.SetNewLine(Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(LableID).character);
    }
}
