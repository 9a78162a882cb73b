/*
 * Sets up the fight HUD and handles its panel switches and the monster pounce QTE. Init fills the
 * localized labels through SetLang, registers event-system and C# event handlers, stores item 1001
 * in the bag data, and adjusts UI per scene id. OnOpenlPanel and OnClosePanel mirror each other by
 * panel name: the first hides the dodge buttons and other HUD items while a panel is up, and the
 * second restores them. The skill and shop buttons share openPanelState as a lock until
 * ShowShopPanel opens the chosen panel and clears it. Pounce events drive the QTE objects, and
 * OnPounceQte counts correct swipes before raising OnMonsterPounceQteSuccess.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public partial class panelFight : Singleton<panelFight>
{

    /// <summary>
    /// Puts localized text on the panel's labels by passing each child path and a language key to
    /// SetLanguage. Every path is relative to this panel's gameObject, so the paths must match the
    /// prefab hierarchy for a label to receive its text.
    /// </summary>
    private void SetLang()
    {
        SetLanguage(gameObject, "AnchorLeft/AddHpTime/AnchorRight/Shop/Label", 40299);
        SetLanguage(gameObject, "AnchorLeft/AddHpTime/Anchorleft/Skill/Label", 40300);
        SetLanguage(gameObject, "AnchorLeft/AddHpTime/AnchorTopRight/TimeLabel/Label", 40302);

        SetLanguage(gameObject, "AnchorLeft/PutSuccess/TipsLabel", 40303);
        SetLanguage(gameObject, "Tip/TipsLabel", 40303);

        SetLanguage(gameObject, "TopSlider/TopTip", 40316);
        SetLanguage(gameObject, "TopSlider/TopTip1", 40316);

        SetLanguage(gameObject, "qte/QTEGuide/Sprite1/Label", 40324);
        SetLanguage(gameObject, "qte/QTEGuide/Sprite2/Label", 40325);
        SetLanguage(gameObject, "qte/QTEGuide/Sprite3/Label", 40326);
        SetLanguage(gameObject, "qte/QTEGuide/Sprite4/Label", 40327);
        SetLanguage(gameObject, "qte/QTEGuide/Label", 40328);

        SetLanguage(gameObject, "qte/QTEGuide/Close/Label1", 40329);
        SetLanguage(gameObject, "qte/QTEGuide/Close/Label2", 40330);

        SetLanguage(gameObject, "panelHPSlider/laolongNameLabel1", 40331);

        SetLanguage(gameObject, "SPTip/Label", 40333);
        SetLanguage(gameObject, "SPTip2/Label", 40334);

        SetLanguage(gameObject, "FinalTip/Sprite/Label1", 40335);
        SetLanguage(gameObject, "FinalTip/Sprite/Label1/Label1", 40336);
        SetLanguage(gameObject, "FinalTip/Sprite/Label1/Label2", 40337);

        SetLanguage(gameObject, "FinalTip/Sprite/Label2", 40338);
        SetLanguage(gameObject, "FinalTip/Sprite/Label2/Label1", 40339);
        SetLanguage(gameObject, "FinalTip/Sprite/Label2/Label2", 40340);
        SetLanguage(gameObject, "FinalTip/Sprite/Label3", 40341);
        SetLanguage(gameObject, "FinalTip/Sprite/Label4", 40342);
        SetLanguage(gameObject, "pictureGuide", 40343);

        // Uses the same key as pictureGuide, so both labels show the same text.
        SetLanguage(gameObject, "AnchroOutBottomLeft/GrilEffectBtn/UseKeyGuideLabel", 40343);




        SetLanguage(gameObject, "AnchorBottom/panelBuyDetail/Anchor/Title", 40347);

        SetLanguage(gameObject, "AnchorBottom/panelBuyDetail/Anchor/GameObject/Title2Label", 40349);


        SetLanguage(gameObject, "AnchorBottom/panelBuyDetail/Anchor/Buttons/ButtonConfirm/Label1", 40354);
        SetLanguage(gameObject, "AnchorBottom/panelBuyDetail/Anchor/Buttons/ButtonConfirm/Label2", 40355);
        SetLanguage(gameObject, "AnchorBottom/panelBuyDetail/Anchor/Buttons/ButtonCancel/Label1", 40356);
        SetLanguage(gameObject, "AnchorBottom/panelBuyDetail/Anchor/Buttons/ButtonCancel/Label2", 40357);
        SetLanguage(gameObject, "AnchorBottom/panelBuyDetail/Anchor/Type2/GameObject1/Label1", 40358);
        SetLanguage(gameObject, "AnchorBottom/panelBuyDetail/Anchor/Type2/GameObject1/Label2", 40154);
        SetLanguage(gameObject, "AnchorBottom/panelBuyDetail/Anchor/Type2/GameObject1/Label3", 40360);
        SetLanguage(gameObject, "AnchorBottom/panelBuyDetail/Anchor/Type2/ItemNameLabel", 40362);


        SetLanguage(gameObject, "AnchorBottom/panelBuyDetail/Anchor/Type1/GameObject/Label1", 40916);
        SetLanguage(gameObject, "AnchorBottom/panelBuyDetail/Anchor/Type1/GameObject/Label2", 40154);
        SetLanguage(gameObject, "AnchorBottom/panelBuyDetail/Anchor/Type1/Label", 40369);
        SetLanguage(gameObject, "FinalTip2/Sprite/Label1", 40370);
        SetLanguage(gameObject, "FinalTip2/Sprite/Label1/Label1", 40371);
        SetLanguage(gameObject, "FinalTip2/Sprite/Label1/Label2", 40372);
        SetLanguage(gameObject, "FinalTip2/Sprite/Label2", 40373);
        SetLanguage(gameObject, "FinalTip2/Sprite/Label2/Label1", 40374);
        SetLanguage(gameObject, "FinalTip2/Sprite/Label2/Label2", 40375);
        SetLanguage(gameObject, "FinalTip2/Sprite/Label3", 40376);
    }

    /// <summary>
    /// Prepares the fight panel. The steps run in a set order: labels and data first, then button
    /// and event wiring, then per-scene tweaks, and last the one-time story check. Delegates here
    /// are added with +=, so if Init runs again without them being removed, each handler is
    /// subscribed twice.
    /// </summary>
    public void Init()
    {
        SetLang();
        Singleton<EventSystemManager>.instance.RegesterEvent("OnUseCountConsume", SetCurDelirious);
        Singleton<DataManager>.instance.ClentToServer();
        initEffect();
        IsPassLevel();

        InitWeaponList();
        ChangPhoneIcon();
        curLaolongId.Clear();
        curMaterialDelect.Clear();
        // Camera.main must exist and carry a CameraPathController at this point.
        camPath = Camera.main.GetComponent<CameraPathController>();
        ioo.unitManager._mainPlayer.GetComponent<Player>().ChangClothEffect(1);
        ShowLaolongName();
        initSliderHp();
        openPanelState = 0;
        // Assigned before SetAttackSkillBtn and before the scene-10102 branch below, which adds a
        // UIPanel to this object.
        castSkillGuideObj = CatchSkillBtns.transform.FindChild("CatchSkill1").gameObject;
        SetAttackSkillBtn(false);
        FindObj();
        GetCondition();
        ShowPropInit();
        expen = ioo.uiManager.GetEffectUIResource(_EFFECT_UI_EXPENSE);
        bSkillPress = false;
        initHeroSpecialSkill();
        initSkyEffect();
        setAngryMaxValue();
        _initHeroInfo();
        _initLabelContent();
        _setCurrentLevelScoreType();
        initPartner();
        _bHasStory = _bCheckHasStory();
        setWeakAndRebornTime();

        setCommonSkillsCDValue();
        setHeroSpecialSkillCDValue();

        ioo.itemManager.SetHeroMolingData();

        // Resets the hurt counters for the new fight.
        TotalHurtTimes = 0;
        FallOrganHurtTimes = 0;
        SpikeOrganHurtTimes = 0;

        // Wires the dodge, skill and head-icon buttons through NGUI's UIEventListener.
        UIEventListener.Get(dodgeButton_forward).onClick += Dodge_Forward;
        UIEventListener.Get(dodgeButton_back).onClick += Dodge_Back;
        UIEventListener.Get(skillBtn).onClick += OpenSkillPanel;
        UIEventListener.Get(head_Icon).onClick += ShowRoleID;

        // Each Insert at positions 0 to 3 places a zero at the head of the list. Any entries
        // already in the list move back four places.
        _ListHeroUseSpecialSkillNum.Insert(0, 0);
        _ListHeroUseSpecialSkillNum.Insert(1, 0);
        _ListHeroUseSpecialSkillNum.Insert(2, 0);
        _ListHeroUseSpecialSkillNum.Insert(3, 0);
        // Adds weapon 1001 only if it is missing, so the list never holds 1001 twice.
        if (!weaponIdList2.Contains(1001))
        {
            weaponIdList2.Add(1001);
        }
        // Stores the black-level test result before setFireBlackLevelUI is called further down.
        if (ioo.gameLevelMgr.JudgeBlackMolingLevel())
        {
            _bFireBlackLevel = true;
        }
        else
        {
            _bFireBlackLevel = false;
        }

        //首先赋值数据
        BagItemInfo _info = Singleton<BagManager>.instance.AddBagItemInfo(1001, System.Convert.ToInt32(Singleton<DataManager>.instance.Gold), 0);
        // Overwrites the entry for key 1001 or adds it, so equipInfoList holds exactly one 1001
        // entry. The item count comes from the current gold, converted with Convert.ToInt32.
        if (equipInfoList.ContainsKey(1001))
        {
            equipInfoList[1001] = _info;
        }
        else
        {
            equipInfoList.Add(1001, _info);
        }
        // In scenes 10101 and 10102, gives particular widgets their own NGUI UIPanel at depth 21,
        // so that depth decides their draw order.
        if (ioo.sceneManager.currentSceneId == 10101)
        {
            UIPanel specialSkillPanel = BtnSpecialSkill.gameObject.AddComponent<UIPanel>();
            specialSkillPanel.depth = 21;
            specialSkillPanel.alpha = 1.0f;
            UIPanel currentHeroPanel = CurrentHero.gameObject.AddComponent<UIPanel>();
            currentHeroPanel.depth = 21;
        }
        else if (ioo.sceneManager.currentSceneId == 10102)
        {
            UIPanel uip = castSkillGuideObj.AddComponent<UIPanel>();
            uip.depth = 21;
            uip.alpha = 1.0f;
        }
        setFireBlackLevelUI();

        // Subscribes to charge-end, Mojing-change and reset-idle notifications. These are plain +=
        // subscriptions.
        ioo.ChargeManager.ChargeEnd_Android += Setzuan;

        ioo.roleAttrManager.MojingChange += ChangePrice;

        PlayerController.OnResetIdle += onResetIdle;

        setHeroOffGroundRecovery_HP_MP(true);

        //先清理玩家输入的委托
        ioo.networkManager.ClearWaitingDelegate();

        setFailConditionLabel();

        // Scene 90101 shows the skill button from the start.
        if (Singleton<SceneManager>.instance.currentSceneId == 90101)
        {
            skillBtn.SetActive(true);
        }


        //NPC怪物
        Singleton<EventSystemManager>.instance.RegesterEvent("OnMonsterPounce", OnMonsterPounce);
        // Registers the pounce QTE handlers and the panel open and close handlers with the event
        // system by name.
        Singleton<EventSystemManager>.instance.RegesterEvent("OnMonsterPounceAttack", OnMonsterPounceAttack);
        Singleton<EventSystemManager>.instance.RegesterEvent("OnMonsterPounceBreak", OnMonsterPounceBreak);

        Singleton<EventSystemManager>.instance.RegesterEvent("OnOpenlPanel", OnOpenlPanel);
        Singleton<EventSystemManager>.instance.RegesterEvent("OnClosePanel", OnClosePanel);

        // Both dodge buttons start hidden. ShowHideSkillBtn(true) further down shows only those
        // whose skill is open.
        dodgeButton_forward.SetActive(false);
        dodgeButton_back.SetActive(false);
        // Show waits one frame and then handles the chunk-1012 buttons.
        StartCoroutine(Show());
        UIEventListener.Get(qteBenginner_close_button).onClick += QteBenginner_close;

        PlayCurrentSceneAudio();

        // Writes the 1001 entry again, using the gold value read at this point.
        BagItemInfo info = Singleton<BagManager>.instance.AddBagItemInfo(1001, System.Convert.ToInt32(Singleton<DataManager>.instance.Gold), 0);
        if (equipInfoList.ContainsKey(1001))
        {
            equipInfoList[1001] = info;
        }
        else
        {
            equipInfoList.Add(1001, info);
        }
        // Initializes the relic background and icons through the bag manager.
        ioo.bagManager.initRelicBg();
        ioo.bagManager.initRelicIcon();
        UIEventListener.Get(shopButton).onClick += ShopButtonClick;
        // These static scene events stay subscribed after this panel is gone unless they are
        // removed.
        SceneManager.onSceneOver += OnSceneLoadOver;
        SceneManager.onSceneClear += OnSceneClear;
        ShowHideSkillBtn(true);

        Player player = Singleton<UnitManager>.instance._mainPlayer;
        // Sets the isInitMp flag only when a main player exists and the flag is still false.
        if (player != null && !Singleton<DataManager>.instance.isInitMp)
        {
            Singleton<DataManager>.instance.isInitMp = true;
        }

        bool isHope;
        // Shows story 1002 only for role type 2 and only while door state 203 is unset.
        // SetDoorState(203) is called right after, and the next Init reads it.
        isHope = PlayerAnimController.instance.GetDoorState(203);
        if (!isHope && Singleton<UnitManager>.instance.roleTypeId == 2)
        {
            PlayerAnimController.instance.ShowPanelStory(1002);//飞出希望剧情
            PlayerAnimController.instance.SetDoorState(203);
        }
    }

    /// <summary>
    /// 通关短者场景，检查道具
    /// </summary>
    void IsPassLevel()
    {

        // Calls InitRoleItem only when scene 301011 is not in KB_OpenScenIdList and the role type
        // is 2.
        if (!ioo.dataManager.KB_OpenScenIdList.Contains(301011))
        {
            if (ioo.unitManager.roleTypeId == 2)
            {
                ioo.dataManager.InitRoleItem();
            }
        }
    }
    /// <summary>
    /// 显示角色ID
    /// </summary>
    /// <param name="go"></param>
    void ShowRoleID(GameObject go)
    {
        // Writes the role id into the label, turns the tween object on, and plays its tweens
        // forward from the start.
        role_id_label.GetComponent<UILabel>().text = ioo.roleAttrManager.roleid.ToString();
        role_id_tween.gameObject.SetActive(true);
        PlayUITween(role_id_tween, true);
    }
    /// <summary>
    /// Handles scene clear. It sends the player's current delirious value plus full bars to
    /// RefreshRecoverMp. With a count of 0 the bar term is zero. Otherwise it adds (count - 1) full
    /// bars. Example: current 40, count 3, max 100 gives 40 + 2 × 100 = 240. The sum is cast to
    /// ushort, so it passes unchanged only within 0 to 65535.
    /// </summary>
    void OnSceneClear(int arg1, int arg2)
    {
        Player player = Singleton<UnitManager>.instance._mainPlayer;

        if (player != null)
        {
            if (player.SelfData.deliriousCount == 0)
            {
                Singleton<DataManager>.instance.RefreshRecoverMp((ushort)(player.SelfData.currentDelirious + player.SelfData.deliriousCount * (player.SelfData.selfData.maxDelirious)));
            }
            else
            {
                Singleton<DataManager>.instance.RefreshRecoverMp((ushort)(player.SelfData.currentDelirious + (player.SelfData.deliriousCount - 1) * (player.SelfData.selfData.maxDelirious)));
            }
        }
    }

    /// <summary>
    /// Any scene other than 90101 turns isShowLabel off.
    /// </summary>
    void OnSceneLoadOver(int sceneID, int chunkID)
    {
        if (sceneID != 90101)
        {
            isShowLabel = false;
        }
    }

    /// <summary>
    /// Restores normal time, which Show_Qte set to 0 for the beginner panel. It also records
    /// guidance step 1 as 1, which Show_Qte checks before showing that panel again.
    /// </summary>
    void QteBenginner_close(GameObject go)
    {
        Time.timeScale = 1;
        qteBenginner.gameObject.SetActive(false);
        Singleton<DataManager>.instance.SetBeginnerGuidance(1, 1);
    }
    /// <summary>
    /// Opens the skill info panel. openPanelState works as a lock: 0 means idle, 1 means skill, 2
    /// means shop. While it is nonzero, both this method and ShopButtonClick return at once.
    /// </summary>
    public void OpenSkillPanel(GameObject go = null)
    {
        if (openPanelState != 0)
        {
            return;
        }
        openPanelState = 1;

        // When called from a button, this plays the icon effect, fires OnDreamUp, hides the
        // joystick, and opens the panel after 0.8 s. When called from code with no button, it
        // opens the panel immediately.
        if (go != null)
        {
            StartCoroutine(PlayEffect("Effect_UI_mengjing_iconB01", go.transform));
            Singleton<EventSystemManager>.instance.ExcuteEvent("OnDreamUp");
            panelJoystick.instance.gameObject.SetActive(false);
            // During the 0.8 s delay, openPanelState stays 1, which blocks a second tap. The
            // callback turns the button's collider on and then opens the panel.
            StartCoroutine(DelayCall(() =>
              {
                  panelFight.instance.addHpObj.SetActive(false);
                  go.collider2D.enabled = true;
                  ShowShopPanel();

              }, 0.8f));
        }
        else
        {
            ShowShopPanel();
        }
    }

    /// <summary>
    /// Runs callBack after the given number of seconds, and does nothing if callBack is null.
    /// WaitForSeconds uses scaled time, so with Time.timeScale at 0 the call waits until time runs
    /// again.
    /// </summary>
    IEnumerator DelayCall(System.Action callBack, float time)
    {
        yield return new WaitForSeconds(time);
        if (callBack != null)
            callBack();
    }

    /// <summary>
    /// 弹出商店panel
    /// </summary>
    /// <param name="go"></param>
    private void ShopButtonClick(GameObject go)
    {
        // Follows the same path as the button branch of OpenSkillPanel, with state 2 and a
        // different icon effect. ShowShopPanel then opens panelShop.
        if (openPanelState != 0)
        {
            return;
        }
        StartCoroutine(PlayEffect("Effect_UI_mengjing_iconA01", go.transform));
        openPanelState = 2;
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnDreamUp");
        panelJoystick.instance.gameObject.SetActive(false);
        StartCoroutine(DelayCall(() =>
        {
            panelFight.instance.addHpObj.SetActive(false);
            go.collider2D.enabled = true;
            ShowShopPanel();

        }, 0.8f));
    }

    /// <summary>
    /// Only fires OnDreamDown. Closing the shop panel itself is handled elsewhere.
    /// </summary>
    public void CloseShopPanel()
    {
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnDreamDown");
    }

    /// <summary>
    /// Opens the panel selected by openPanelState and reparents it under the UIManager transform.
    /// It then resets the state to 0, which also happens when the state was already 0 and nothing
    /// opened.
    /// </summary>
    public void ShowShopPanel()
    {
        switch (openPanelState)
        {
            case 1:
                Singleton<UIManager>.instance.showUIPanel("panelSkillInfo", 
                    PANEL_LAYER._LAYER_FIGHT_RESULT, 11);
                Singleton<UIManager>.instance.getUIPanel("panelSkillInfo").obj.transform.parent = Singleton<UIManager>.instance.transform;
                break;
            case 2:
                Singleton<UIManager>.instance.showUIPanel("panelShop",
                    PANEL_LAYER._LAYER_SYSTEMPANEL, 11);
                Singleton<UIManager>.instance.getUIPanel("panelShop").obj.transform.parent = Singleton<UIManager>.instance.transform;
                break;
        }
        openPanelState = 0;
    }

    public void PlayCurrentSceneAudio()
    {
        Protoinstance_level l = ioo.protoManager.Protoinstance_levelMgrTable.get(Singleton<SceneManager>.instance.currentSceneId);
        // Reads the level row for the current scene and plays its first BGM entry on loop. An
        // entry of "0" skips playback. The row and a non-empty bgm_list are required.
        if (l.bgm_list[0] != "0")
        {
            ioo.audioManager.PlayBackGround(l.bgm_list[0], true);
        }
    }

    /// <summary>
    /// 弹出panle相关处理
    /// </summary>
    /// <param name="args"></param>
    void OnOpenlPanel(params object[] args)
    {
        // The event arguments are the panel name at index 0 and its GameObject at index 1. Each
        // branch hides the HUD items that would overlap that panel, and OnClosePanel restores them
        // for the same name.
        string name = Util.GetArgs<string>(args, 0);
        GameObject panelObj = Util.GetArgs<GameObject>(args, 1);
        if (name == "panelSkillInfo")
        {
            dieSurveyBtn.SetActive(false);
            // Blurs the main camera behind the skill info panel. OnClosePanel sets the radius back
            // to 0.
            Camera.main.GetComponent<CameraEffect>().blurRadius = 5;
            ShowHideSkillBtn(false);
            Singleton<AudioManager>.instance.ShortAudio.Stop();
            SetIsShowSeeButton(false);
        }
        else if (name == "panelRelicesKB")
        {
            ShowHideSkillBtn(false);
        }
        else if (name == "PanelStoryKB")
        {
            dieSurveyBtn.SetActive(false);
            ShowHideSkillBtn(false);
            SetIsShowSeeButton(false);
        }
        else if (name == "panelBagKB")
        {
            dieSurveyBtn.SetActive(false);
            ShowHideSkillBtn(false);
            SetIsShowSeeButton(false);
            // Hides whichever SP tip belongs to the current role type: SPTip for type 1 and SPTip2
            // for any other type.
            if (Singleton<UnitManager>.instance.roleTypeId == 1)
            {
                SPTip.SetActive(false);
            }
            else
            {
                SPTip2.SetActive(false);
            }
            SetIsShowSeeButton(false);
            // Destroys the text panel only if UIManager reports it open.
            if (Singleton<UIManager>.instance.getUIPanelState("panelTextKB"))
                ioo.uiManager.DestroyUIPanel("panelTextKB");
        }
        else if (name == "panelFightResulte")
        {
            ShowHideSkillBtn(false);
            SetIsShowSeeButton(false);
        }
        else if (name == "panelBoxKB")
        {
            ShowHideSkillBtn(false);
        }
        else if (name == "panelEnter")
        {
            dieSurveyBtn.SetActive(false);
            ShowHideSkillBtn(false);
            SetIsShowSeeButton(false);
        }
        else if (name == "panelFightResulte")
        {
            ShowHideSkillBtn(false);
            SetIsShowSeeButton(false);
        }
        else if (name == "panelReborn")
        {
            // The reborn panel also hides the survey button and destroys the reward, random-equip
            // and enter panels if they are open.
            ShowHideSkillBtn(false);
            dieSurveyBtn.SetActive(false);
            surveyBtn.SetActive(false);
            if (Singleton<UIManager>.instance.getUIPanelState("panelRandomEquip"))
                Singleton<UIManager>.instance.DestroyUIPanel("panelRandomEquip");
            if (Singleton<UIManager>.instance.getUIPanelState("panelKillMonsterReward"))
                Singleton<UIManager>.instance.DestroyUIPanel("panelKillMonsterReward");
            if (Singleton<UIManager>.instance.getUIPanelState("panelEnter"))
                Singleton<UIManager>.instance.DestroyUIPanel("panelEnter");
            SetIsShowSeeButton(false);
        }
        else if (name == "Tips")
        {
            if (Singleton<UnitManager>.instance.roleTypeId == 1)
            {
                SPTip.SetActive(false);
            }
            else
            {
                SPTip2.SetActive(false);
            }
        }
        else if (name == "panelGetMaterialKB")
        {
            SetIsShowSeeButton(false);
        }
        else if (name == "panelNeedMaterialKB")
        {
            seeEffectBtn.SetActive(false);
        }
    }


    /// <summary>
    /// 关闭panel相关的处理
    /// </summary>
    /// <param name="args"></param>
    void OnClosePanel(params object[] args)
    {
        // Reverses OnOpenlPanel by panel name, using the same argument layout.
        string name = Util.GetArgs<string>(args, 0);
        GameObject panelObj = Util.GetArgs<GameObject>(args, 1);
        if (name == "panelSkillInfo")
        {
            // In scene 90101, closing skill info leaves the see button as it is. Every other scene
            // shows it again.
            if (Singleton<SceneManager>.instance.currentSceneId == 90101)
            {
            }
            else
            {
                SetIsShowSeeButton(true);
            }
            Camera.main.GetComponent<CameraEffect>().blurRadius = 0;
            ShowHideSkillBtn(true);
        }
        else if (name == "panelRelicesKB")
        {
            ShowHideSkillBtn(true);
        }
        else if (name == "PanelStoryKB")
        {
            ShowHideSkillBtn(true);
            SetIsShowSeeButton(true);
        }
        else if (name == "panelBagKB")
        {
            ShowHideSkillBtn(true);
            // The SP tip comes back only if isShowSPTip is still set, again chosen by role type.
            if (isShowSPTip)
            {
                if (Singleton<UnitManager>.instance.roleTypeId == 1)
                {
                    SPTip.SetActive(true);
                }
                else
                {
                    SPTip2.SetActive(true);
                }
            }
            SetIsShowSeeButton(true);
        }
        else if (name == "Tips")
        {
            // For Tips, the dodge buttons return only when the closing panel's TipsModelController
            // has isModle set. panelObj must carry that component.
            if (panelObj.GetComponent<TipsModelController>().isModle)
            {
                ShowHideSkillBtn(true);
            }
            if (isShowSPTip)
            {
                if (Singleton<UnitManager>.instance.roleTypeId == 1)
                {
                    SPTip.SetActive(true);
                }
                else
                {
                    SPTip2.SetActive(true);
                }
                SetIsShowSeeButton(true);
            }
        }
        else if (name == "panelBoxKB")
        {
            ShowHideSkillBtn(true);
        }
        else if (name == "panelEnter")
        {
            ShowHideSkillBtn(true);
            SetIsShowSeeButton(true);
        }
        else if (name == "panelFightResulte")
        {
            ShowHideSkillBtn(true);
            SetIsShowSeeButton(true);
        }
        else if (name == "panelReborn")
        {
            ShowHideSkillBtn(true);
            SetIsShowSeeButton(true);
        }
        else if (name == "panelGetMaterialKB")
        {
            SetIsShowSeeButton(true);
        }
        else if (name == "panelNeedMaterialKB")
        {
            seeEffectBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Showing works per skill: dodge forward needs skill 1 open and dodge back needs skill 2.
    /// Hiding turns both buttons off no matter what.
    /// </summary>
    public void ShowHideSkillBtn(bool isActive)
    {
        if (isActive)
        {
            if (Singleton<DataManager>.instance.CurrentSkillIsOpen(1))
            {
                dodgeButton_forward.SetActive(true);
            }
            if (Singleton<DataManager>.instance.CurrentSkillIsOpen(2))
            {
                dodgeButton_back.SetActive(true);
            }
        }
        else
        {
            dodgeButton_forward.SetActive(false);
            dodgeButton_back.SetActive(false);
        }
    }

    /// <summary>
    /// Waits one frame before checking. In chunk 1012 it shows the skill button, then polls each
    /// frame until the joystick's openBagBtn exists before turning it on.
    /// </summary>
    IEnumerator Show()
    {
        yield return 0;
        if (Singleton<SceneManager>.instance.currentChunkId == 1012)
        {
            skillBtn.SetActive(true);
            while (!panelJoystick.instance.openBagBtn)
            {
                yield return 0;
            }
            panelJoystick.instance.openBagBtn.SetActive(true);
        }
    }

    /// <summary>
    /// The dodge buttons only raise OnBack and OnForward. Movement is handled by whoever listens to
    /// those events.
    /// </summary>
    void Dodge_Back(GameObject go)
    {
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnBack");
    }

    void Dodge_Forward(GameObject go)
    {
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnForward");
    }

    /// <summary>
    /// 外界关掉QTE
    /// </summary>
    /// <param name="args"></param>
    void OnMonsterPounceAttack(params object[] args)
    {
        // An outside pounce attack stops the running QTE.
        qte.StopQte();
    }

    /// <summary>
    /// Stops the swipe QTE coroutine and hides every direction marker and the timer's parent. It
    /// does nothing unless onPounceQte is set, which OnPounceQte clears when it finishes.
    /// </summary>
    public void CloseQte()
    {
        if (onPounceQte == null)
        {
            return;
        }
        if (onPounceQte != null)
            StopCoroutine(onPounceQte);
        // Array slots that are null or destroyed fail the Unity bool check and are skipped.
        for (int i = 0; i < qteNormal.Length; i++)
        {
            if (qteNormal[i])
            {
                qteNormal[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < qteSuccess.Length; i++)
        {
            if (qteSuccess[i])
            {
                qteSuccess[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < qteDefeat.Length; i++)
        {
            if (qteDefeat[i])
            {
                qteDefeat[i].gameObject.SetActive(false);
            }
        }

        if (qteTime)
        {
            qteTime.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A broken pounce brings the joystick and its sprite back, reversing CloseOtherPanel.
    /// </summary>
    void OnMonsterPounceBreak(params object[] args)
    {
        panelJoystick.instance.gameObject.SetActive(true);
        panelJoystick.instance.isShowSprite(true);
    }

    /// <summary>
    /// Stops the QTE and hides its object, unlike OnMonsterPounceAttack, which only stops it.
    /// </summary>
    public void StopQte()
    {
        qte.StopQte();
        qte.gameObject.SetActive(false);
    }

    void OnMonsterPounce(params object[] args)
    {
        CloseOtherPanel();
    }

    /// <summary>
    /// 与NPC对话
    /// </summary>
    public void CloseOtherPanel()
    {
        // Called when a pounce starts. It hides the joystick and survey buttons and destroys the
        // Tips and bag panels if open.
        panelJoystick.instance.gameObject.SetActive(false);
        surveyBtn.SetActive(false);
        dieSurveyBtn.SetActive(false);
        if (Singleton<UIManager>.instance.getUIPanelState("Tips"))
            Singleton<UIManager>.instance.DestroyUIPanel("Tips");
        if (Singleton<UIManager>.instance.getUIPanelState("panelBagKB"))
            Singleton<UIManager>.instance.DestroyUIPanel("panelBagKB");
    }

    /// <summary>
    /// 展现QTE
    /// </summary>
    /// <param name="npc"></param>
    public void Show_Qte(NpcFsmController npc)
    {
        // The beginner QTE panel appears only while guidance step 1 is 0 and the NPC is flagged
        // with is_guid 1. It pauses the game with timeScale 0 until QteBenginner_close. The QTE is
        // set up in the same call either way.
        if (Singleton<DataManager>.instance.GetBeginnerGuidance(1) == 0 && npc.selfController.SelfData.selfData.is_guid == 1)
        {
            qteBenginner.gameObject.SetActive(true);
            Time.timeScale = 0f;
        }

        ExecuteQte(npc);
    }

    public void ExecuteQte(NpcFsmController npc)
    {
        // Copies each angle range from the NPC data into QTE slots 0, 1 and 2. A range is copied
        // only when its list has at least two values. Example: qte_yellow [30, 60] sets slot 2 to
        // start 30 and end 60. A shorter list leaves that slot's previous angles in place.
        if (npc.selfController.SelfData.selfData.qte_green_1.Count >= 2)
        {
            qte.qteList[0].startAngle = npc.selfController.SelfData.selfData.qte_green_1[0];
            qte.qteList[0].endAngle = npc.selfController.SelfData.selfData.qte_green_1[1];
        }
        if (npc.selfController.SelfData.selfData.qte_green_2.Count >= 2)
        {
            qte.qteList[1].startAngle = npc.selfController.SelfData.selfData.qte_green_2[0];
            qte.qteList[1].endAngle = npc.selfController.SelfData.selfData.qte_green_2[1];
        }
        if (npc.selfController.SelfData.selfData.qte_yellow.Count >= 2)
        {
            qte.qteList[2].startAngle = npc.selfController.SelfData.selfData.qte_yellow[0];
            qte.qteList[2].endAngle = npc.selfController.SelfData.selfData.qte_yellow[1];
        }
        // The slots are initialized and the QTE begun before its object is shown.
        qte.InitializeQte();
        qte.BeginQte();
        qte.gameObject.SetActive(true);
    }

    /// <summary>
    /// Raises OnMonsterPounceQteSuccess after a 0.5 s scaled-time delay.
    /// </summary>
    IEnumerator WeatQteSuccess()
    {
        yield return new WaitForSeconds(0.5f);
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnMonsterPounceQteSuccess");
    }

    /// <summary>
    /// Plays every tween under obj from a fixed end. A missing obj returns at once.
    /// </summary>
    public void PlayUITween(GameObject obj, bool isForward)
    {
        if (!obj)
        {
            return;
        }
        // Without includeInactive, GetComponentsInChildren skips tweens on inactive objects, so
        // only tweens on active objects are found and restarted.
        UITweener[] uit = obj.GetComponentsInChildren<UITweener>();
        for (int i = 0; i < uit.Length; i++)
        {
            uit[i].gameObject.SetActive(true);
            // Setting tweenFactor to 0 before PlayForward, or to 1 before PlayReverse, makes each
            // play run the full length instead of resuming mid-way.
            if (isForward)
            {
                uit[i].tweenFactor = 0;
                uit[i].PlayForward();
            }
            else
            {
                uit[i].tweenFactor = 1;
                uit[i].PlayReverse();
            }
        }
    }

    /// <summary>
    /// Runs the swipe QTE until qteCount correct swipes are made. Each round picks a random
    /// direction (up, down, left or right) and shows the matching normal marker. The marker arrays
    /// are indexed in that same order and need at least four entries.
    /// </summary>
    IEnumerator OnPounceQte(int qteCount)
    {
        List<Vector3> allDir = new List<Vector3>()
        {
            Vector3.up,Vector3.down,Vector3.left,Vector3.right
        };
        // Random.Range with int bounds excludes the upper bound, so the index is 0 to 3. A new
        // pick can repeat the previous direction.
        int index = Random.Range(0, allDir.Count);
        Vector3 touchDir = Vector3.zero;

        // Copies the arrays into lists so the rounds can index them by the picked direction.
        List<GameObject> qte_normal = new List<GameObject>(qteNormal);
        List<GameObject> qte_success = new List<GameObject>(qteSuccess);
        List<GameObject> qte_defeat = new List<GameObject>(qteDefeat);

        qteTime.transform.parent.gameObject.SetActive(true);
        int count = 0;

        //随机qte
        GameObject qte_normal_Obj = qte_normal[index];
        GameObject qte_success_Obj = qte_success[index];
        GameObject qte_defeat_Obj = qte_defeat[index];
        Vector3 dir = allDir[index];
        qte_normal_Obj.SetActive(true);
        yield return 0;
        while (true)
        {
            GetTouchDirection(ref touchDir);
            // A swipe counts as correct when its direction is within about 25° of the target (dot
            // product above 0.9) and it is at least 50 units long. Example: target up with (0, 80)
            // gives dot 1 and length 80, which is correct. (60, 60) gives dot 0.707, which counts
            // as a miss.
            if (Vector3.Dot(touchDir.normalized, dir) > 0.9f && touchDir.magnitude >= 50)
            {
                // count is pre-incremented, so with qteCount 3 the third correct swipe ends the
                // loop. With qteCount 1 or less, the first correct swipe ends it.
                if (++count < qteCount)
                {
                    PlayUITween(qte_success_Obj, true);

                    qte_normal_Obj.SetActive(false);

                    // Clears the swipe, picks the next direction, and plays the OK sound and
                    // effect. It then waits 0.4 s before showing the new marker, so swipes made
                    // during the pause are not checked.
                    touchDir = Vector3.zero;
                    index = Random.Range(0, allDir.Count);
                    qte_normal_Obj = qte_normal[index];
                    qte_success_Obj = qte_success[index];
                    qte_defeat_Obj = qte_defeat[index];
                    dir = allDir[index];
                    Singleton<AudioManager>.instance.PlayShort("Audio_QTE_ok", false, false);
                    yield return StartCoroutine(PlayEffect("Effect_UI_QTE_OK", qte_success_Obj.transform.parent));
                    yield return new WaitForSeconds(0.4f);
                    qte_normal_Obj.gameObject.SetActive(true);
                }
                else
                {
                    yield return StartCoroutine(PlayEffect("Effect_UI_QTE_OK", qte_success_Obj.transform.parent));
                    Singleton<AudioManager>.instance.PlayShort("Audio_QTE_ok", false, false);
                    PlayUITween(qte_success_Obj, true);
                    qte_normal_Obj.gameObject.SetActive(false);
                    qteTime.transform.parent.gameObject.SetActive(false);
                    break;
                }
            }
            else if (touchDir.magnitude > 0)
            {
                // Any other non-zero swipe counts as a miss. It shows the defeat marker where the
                // normal one was and moves on to a new direction. count is not reset, so correct
                // swipes add up across misses.
                qte_defeat_Obj.transform.position = qte_normal_Obj.transform.position;
                qte_normal_Obj.SetActive(false);
                PlayUITween(qte_defeat_Obj, true);

                index = Random.Range(0, allDir.Count);
                touchDir = Vector3.zero;
                qte_normal_Obj = qte_normal[index];
                qte_success_Obj = qte_success[index];
                qte_defeat_Obj = qte_defeat[index];
                dir = allDir[index];
                yield return StartCoroutine(PlayEffect("Effect_UI_QTE_lose", qte_success_Obj.transform.parent));
                yield return new WaitForSeconds(0.4f);
                qte_normal_Obj.SetActive(true);
            }

            // Yields one frame per check so the loop does not block the frame.
            yield return 0;
        }
        // Clears the handle so CloseQte becomes a no-op, then reports success to the event system.
        onPounceQte = null;
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnMonsterPounceQteSuccess");
    }

    public void PlayEffectOnObj(string effectName, Transform parent)
    {
        StartCoroutine(PlayEffect(effectName, parent));
    }

    /// <summary>
    /// Creates a copy of the effect from EffectManager and parents it under parent. It is kept
    /// inactive for one frame, then its local position, rotation and scale are reset and it is
    /// turned on. Callers that yield on this coroutine wait that one frame.
    /// </summary>
    IEnumerator PlayEffect(string effectName, Transform parent)
    {
        GameObject eff = Singleton<EffectManager>.instance.Get(effectName);
        eff = Instantiate(eff)as GameObject;
        eff.transform.parent = parent;
        eff.SetActive(false);
        yield return 0;
        eff.transform.localPosition = Vector3.zero;
        eff.transform.localRotation = Quaternion.identity;
        eff.transform.localScale = Vector3.one;
        eff.SetActive(true);
    }
   
    /// <summary>
    /// On a left mouse button press, stores the pointer position in startTouchPos and sets onClick.
    /// </summary>
    public void GetTouchDirection(ref Vector3 moveDir)
    {
        //在PC上测试
        if (Input.GetMouseButtonDown(0))
        {
            startTouchPos = Input.mousePosition;
            onClick = true;
        }
    }

    private void setFailConditionLabel()
    {
        Protoinstance_level l = ioo.protoManager.Protoinstance_levelMgrTable.get(Singleton<SceneManager>.instance.currentSceneId);
        string characterString = string.Empty;
        // A failCharacterId of 0 leaves the label empty. Otherwise the label shows that language
        // entry's text.
        if (l.failCharacterId != 0)
        {
            characterString = ioo.protoManager.ProtoLanguageMgrTable.get(l.failCharacterId).character.ToString();
        }
        FailConditionLabel.text = characterString;
    }
}
