/*
 * Drives the player's death, from a greying camera through the revive choice to either a scene
 * reload or an in-place revival. Enter fires OnPlayerDie, plays the death sounds and caches the
 * camera effect. Update then runs in phases gated by timer, timer2, timer_mark and blackTime, all
 * reset in Enter so the state can be entered again. The phases read flags on panelFight that the
 * revive panel sets: isReborn sends the player to another scene, while isBuyHpReborn revives in
 * place and finally returns to Idle. isChange makes each path's one-shot work run once.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerFightState_Die : IGFSMState<PlayerAiController>
{
    /// <summary>
    /// Length of the current phase: 9 s for the grey fade, then overwritten with 3 for the mask
    /// fades.
    /// </summary>
    float time = 9f;
    float timer;
    /// <summary>
    /// timer_mark counts down the 2 s fade-out after revival, and blackTime counts down the 2 s
    /// fully black hold before it.
    /// </summary>
    float timer_mark=2;
    float blackTime=2;
    float timer2;
    bool isChange;
    CameraEffect eff;
    float srcgreyRadius;
    float srcrontrastRatio;



    public PlayerFightState_Die ()
	{
	}

	public void Enter (PlayerAiController entity, params object[] args)
	{
		entity.selfController.PlayAnimationByTrigger ("death");
		entity.selfController.PlayAnimationByBool ("reborn", false);
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnPlayerDie", new object[]{entity});
        // The death voice is chosen by role type; for any other value only the game-over sound
        // plays.
        if (UnitManager.instance.roleTypeId == 1)
        {
            Singleton<AudioManager>.instance.PlayShort("Audio_A01_die", false, false);
        }
        else if (UnitManager.instance.roleTypeId == 2)
        {
            Singleton<AudioManager>.instance.PlayShort("Audio_A02_die", false, false);
        }
           

        Singleton<AudioManager>.instance.PlayShort("Audio_GameOver", false, false);
       
        panelFight.instance.CloseEyesEffect();
        panelJoystick.instance.isShowSprite(false);
        // Every phase timer is reset here because this state object is reused, and Update changed
        // time to 3 during the previous death.
        isChange = false;
        time = 9f;
        timer = 0;
        timer2 = 0;
        timer_mark = 2;
        blackTime = 2f;
        
        // Cached for Update, which writes its greyRadius and rontrastRatio every frame.
        eff = Camera.main.GetComponent<CameraEffect>();
        srcgreyRadius = eff.greyRadius;
        srcrontrastRatio = eff.rontrastRatio;
        List<int> ids = entity.selfController.SelfData.CurrentWeapon.release_effect;
		entity.selfController.ClearEffect (ids.ToArray ());


    }

	public void Exit (PlayerAiController entity, params object[] args)
	{
		entity.selfController.PlayAnimationByBool ("reborn", false);
	}

	public void FixedUpdate (PlayerAiController entity, params object[] args)
	{

	}

	public void LateUpdate (PlayerAiController entity, params object[] args)
	{

	}

	public void Remove (PlayerAiController entity, params object[] args)
	{

	}

    /// <summary>
    /// Writes the hp the player will have after revival to both the local store and playerAttr. It
    /// is the full maxHp in scenes 101011 and 301011 and a fifth of it elsewhere; the ushort cast
    /// drops the fraction, so a maxHp of 333 gives 66.
    /// </summary>
    private void SendPlayerDeadHpResult()
    {
        //发送 主角dead  恢复死亡复活点 20%血量
        ushort setHp = 0;
        if (ioo.sceneManager.currentSceneId == 101011||
            ioo.sceneManager.currentSceneId==301011)
        {
            setHp = (ushort)UnitManager.instance._mainPlayer.SelfData.selfData.maxHp;
        }
        else
        {
          setHp= (ushort)(UnitManager.instance._mainPlayer.SelfData.selfData.maxHp * 0.2f);

        }
       
        ioo.dataManager.SetLocalHp(setHp);//20%血量
        ioo.dataManager.playerAttr.hpValue = setHp;
       
    }


    /// <summary>
    /// Refills the delirious resource. The stored mp is maxDelirious times maxDeliriousCount (for
    /// example 100 × 3 = 300), while currentDelirious is set to a single maxDelirious.
    /// </summary>
    private void SendPlayerMp()
    {
        ushort setMp = (ushort)(UnitManager.instance._mainPlayer.SelfData.selfData.maxDelirious* UnitManager.instance._mainPlayer.SelfData.selfData.maxDeliriousCount);
        UnitManager.instance._mainPlayer.SelfData.currentDelirious= UnitManager.instance._mainPlayer.SelfData.selfData.maxDelirious;
        Debug.LogWarning(" mp :" + ioo.dataManager.playerAttr.CurrentMpValue);
        ioo.dataManager.SetLocalMp(setMp);
        ioo.dataManager.playerAttr.RefreshMp(setMp);
    }

    public void Update (PlayerAiController entity, params object[] args)
	{
        // These hides and panel teardowns run on every frame of the state, so a listed panel
        // opened while dead is closed on the next frame.
        panelJoystick.instance.openBagBtn.SetActive(false);
        panelJoystick.instance.isShowSprite(false);
        panelFight.instance.dieSurveyBtn.SetActive(false);
        panelFight.instance.surveyBtn.SetActive(false);
        if (UnitManager.instance.roleTypeId == 2)
            panelFight.instance.SetIsShowSeeButton(false);
        if (UIManager.instance.getUIPanelState("panelRandomEquip"))
        {
            UIManager.instance.DestroyUIPanel("panelRandomEquip");
        }
        if (UIManager.instance.getUIPanelState("panelKillMonsterReward"))
        {
            UIManager.instance.DestroyUIPanel("panelKillMonsterReward");

        }
        if (UIManager.instance.getUIPanelState("panelEnter"))
        {
            UIManager.instance.DestroyUIPanel("panelEnter");
        }

        if (UIManager.instance.getUIPanelState("panelFightResulte"))
        {
            UIManager.instance.DestroyUIPanel("panelFightResulte");
        }

        // Phase one: over 9 seconds the grey radius and contrast move linearly from the values
        // panelFight holds toward 0.85 and 3.67. At timer 4.5 the percentage is 0.5, so a base
        // grey radius of 0.25 becomes 0.55.
        if (timer <= time)
        {
            timer += Time.deltaTime;
            float persentage = timer / time;
            eff.greyRadius = panelFight.instance.cameraGreyRadius + (0.85f - panelFight.instance.cameraGreyRadius) * persentage;
            eff.rontrastRatio = panelFight.instance.cameraRontrastRatio + (3.67f - panelFight.instance.cameraRontrastRatio) * persentage;
        }
        else
        {

            // The revive panel is opened once and the game paused with timeScale 0. It stays
            // closed after an in-place revival has been chosen.
            if (!UIManager.instance.getUIPanelState("panelReborn") && !panelFight.instance.isBuyHpReborn)
            {
                //原地复活
                UIManager.instance.showUIPanel("panelReborn", 2, 9);
                Time.timeScale = 0;
            }

            if (panelFight.instance.isReborn)
            {
                // Scene 101011 takes its own path. Time scale is restored and the mask fades in
                // over 3 s. On the first frame hp is set, each equipment entry is passed to
                // SetEquipInfoList with 3, SetInsValue(0) runs, and scene 90102 loads through
                // GameLevelManager.
                if (SceneManager.instance.currentSceneId == 101011)
                {
    

                    // Setting time to 3 can't reopen phase one, because timer is already past 9.
                    time = 3;
                    float persentage = 0;
                    if (timer2 <= time)
                    {
                        Time.timeScale = 1;
                        persentage = timer2 / time;
                        UIManager.instance.SetMask(persentage, false);
                        timer2 += Time.deltaTime;
                        // isChange limits the scene change to the first frame of the fade.
                        if (!isChange)
                        {
                            UIManager.instance.showUIPanel("panelChangeScene", 5, 11);


                            SendPlayerDeadHpResult();

                           


                            PlayerAnimController.instance.SetMainCamera();
                            SceneManager.instance.lastSceneId = SceneManager.instance.currentSceneId;
                            if (Singleton<DataManager>.instance.GetEquipInfoDic(string.Empty).Count > 0)
                                foreach (KeyValuePair<int, BagItemInfo> kvp in DataManager.instance.GetEquipInfoDic(string.Empty))
                                {
                                    Singleton<DataManager>.instance.SetEquipInfoList(kvp.Key, kvp.Value, 3);
                                }
                            Singleton<DataManager>.instance.SetInsValue(0);
                           
                            GameLevelManager.instance.NewLoadSecen(90102);
                            isChange = true;
                        }
                    }
                }
                else
                {

                    time = 3;
                    float persentage = 0;
                    // Here isChange ends the block after its first frame, so the load of scene
                    // 90101 and the asset teardown run once. Scene 301011 also refills mp, resets
                    // the equipment list and reinitialises role items.
                    if (timer2 <= time&&!isChange)
                    {

                        persentage = timer2 / time;
                       UIManager.instance.SetMask(persentage, false);
                        timer2 += Time.deltaTime;
                        UIManager.instance.showUIPanel("panelChangeScene", 5, 11);
                        if (SceneManager.instance.currentSceneId == 301011)
                        {

                            SendPlayerDeadHpResult();
                            SendPlayerMp();

                            if (Singleton<DataManager>.instance.GetEquipInfoDic(string.Empty).Count > 0)
                                foreach (KeyValuePair<int, BagItemInfo> kvp in DataManager.instance.GetEquipInfoDic(string.Empty))
                                {
                                    Singleton<DataManager>.instance.SetEquipInfoList(kvp.Key, kvp.Value, 3);
                                }
                            Singleton<DataManager>.instance.SetInsValue(0);

                            ioo.dataManager.InitRoleItem();
                        }
                        else
                        {
                            SendPlayerDeadHpResult();
                        }
                       
                        PlayerAnimController.instance.ChangeCameraTriggerState(false);
                        PlayerAnimController.instance.SetMainCamera();
                        SceneManager.instance.lastSceneId = SceneManager.instance.currentSceneId;

                        // currentSceneId and lastSceneId are set by hand before LoadScene; the
                        // lastSceneId copied on the line above is overwritten with 1.
                        SceneManager.instance.currentSceneId = 90101;
                        SceneManager.instance.lastSceneId = 1;
                        ResourceManager.instance.DestoryAsset(AssetType.Monster);
                        ResourceManager.instance.DestoryAsset(AssetType.Player);
                        ResourceManager.instance.DestoryAsset(AssetType.Scene);
                        SceneManager.instance.LoadScene(90101);

                        isChange = true;
                    }
                }
                // The flag is cleared on every frame it is seen, so this branch runs again only if
                // the flag is set anew.
                panelFight.instance.isReborn = false;
            }


            // In-place revival runs in three steps on unscaled time, so it advances even at
            // timeScale 0. The mask fades in over 3 s, stays fully black for blackTime, then fades
            // out over timer_mark.
            if (panelFight.instance.isBuyHpReborn)
            {
                time = 3;
                float persentage = 0;
                float MarkConstTime = 2;
                float periodTime = 1;
                if (timer2 <= time)
                {
                    persentage = timer2 / time;
                   UIManager.instance.SetMask(persentage, true);
                    timer2 += Time.unscaledDeltaTime;
                  
                }
				else if(timer_mark <= MarkConstTime &&timer_mark>0.1f)
                {
                    if (blackTime > 0)
                    {
                        blackTime -= Time.unscaledDeltaTime;
                        UIManager.instance.SetMask(1, true);
                        Time.timeScale = 1;
                        // On the first black frame only, the player moves to the stored situ
                        // position or 0.2 units up from where it stands. The reborn bool is then
                        // set and OnSendPlayerWillReborn fires.
                        if (!isChange)
                        {
                            if (SceneManager.instance.isSituReborn)
                            {
                                entity.transform.position = SceneManager.instance.situPositiotn;
                            }
                            else
                            {
                                entity.transform.position = new Vector3(entity.transform.position.x, entity.transform.position.y + 0.2f, entity.transform.position.z);
                            }
                            

                            
                            entity.selfController.PlayAnimationByBool("reborn", true);
                            Singleton<EventSystemManager>.instance.ExcuteEvent("OnSendPlayerWillReborn", new object[] { entity });
                            isChange = true;
                        }
                    }
                    else
                    {
                        // Fade-out: at timer_mark 1 the period is 0.5, giving a grey radius of
                        // 0.425 and a contrast of 2.335. Once the period falls to 0.2 or below
                        // (timer_mark at most 0.4) it snaps to 0. A timer_mark of 0 then fails the
                        // > 0.1 test, so the next frame takes the final branch.
                        periodTime = timer_mark / MarkConstTime;

                        Debug.LogWarning("时间------------" + timer_mark + "-------------" + MarkConstTime);
                        if (periodTime <= 0.2)
                        {
                            periodTime = 0;
                            timer_mark = 0;
                        }
                        eff.greyRadius = 0.85f *periodTime;
                        eff.rontrastRatio = 1 + 2.67f * periodTime;
                        Debug.LogWarning("透明度------------" + periodTime);
                        UIManager.instance.SetMask(periodTime, true);
                        timer_mark-= Time.unscaledDeltaTime;

                    }
                }
                else
                {
                    
                    // The final branch restores play. The player goes back to Idle and the weapon
                    // is changed when both use counts are spent. UI and camera effects are reset
                    // and monster AI is resumed. Every in-range monster that is attacking or
                    // stunned turns Crazy.
                    entity.ChangeState(PlayerFightState.PlayerFightState_Idle);
                    entity.selfController.PlayAnimationByBool("reborn", false);
                    if(entity.selfController.SelfData.useCount<=0 &&
                        entity.selfController.SelfData.additionUseCount <= 0)
                    {
                        entity.selfController.ChangeWeapon(3000, 3000, 1000, 1000);
                    }
                    
                    Singleton<EventSystemManager>.instance.ExcuteEvent("OnPlayerReborn", new object[]{entity});
                    SceneManager.instance.isSituReborn = false;
                    panelFight.instance.isBuyHpReborn = false;
                    panelJoystick.instance.openBagBtn.SetActive(true);
                    panelJoystick.instance.SetTouchSpriteState(false, true);
                    PlayerAnimController.instance.NewShowPanelJoystick(true);

                    if (UnitManager.instance.roleTypeId == 2)
                        panelFight.instance.SetIsShowSeeButton(true);
                    ioo.dataManager.SetPlyer();
                    eff.greyRadius = 0f;
                    eff.rontrastRatio = 1f;
                    UIManager.instance.SetMask(0, false);
                    PlayerAnimController.instance.StopMonstorAI(false);
                    for (int i = 0; i < UnitManager.instance.AllInRangeNpc.Count; i++)
                    {
                        Debug.LogWarning("怪物id--------------------------"+ UnitManager.instance.AllInRangeNpc[i]);
                        if (UnitManager.instance.AllInRangeNpc[i].fsm.CurrentState == (int)MonsterState.MonsterState_Attack ||
                          UnitManager.instance.AllInRangeNpc[i].fsm.CurrentState == (int)MonsterState.MonsterState_Stun)
                        {
                            UnitManager.instance.AllInRangeNpc[i].ChangeState((int)MonsterState.MonsterState_Crazy);
                        }
                    }

                }
            }
        }
    }
}
