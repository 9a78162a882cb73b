/*
 * Serves as a scene-wide singleton that animation events, state machines and Lua scripts call
 * into, so one object can drive level progression, held-item models, camera post-effects, UI
 * panels and door or cage state. Awake publishes the instance, caches the main camera's
 * CameraEffect and presets the cage-hit flag, and Start totals the carried weight; every other
 * method expects those to have run. Most methods read or write shared state on the panelFight,
 * panelJoystick, UnitManager, DataManager and SceneManager singletons. Persistent progress goes
 * either through DataManager or straight into PlayerPrefs, and timed visuals run as coroutines
 * that write the cached CameraEffect every frame.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 动画回调方法
/// </summary>
public class PlayerAnimController : MonoBehaviour
{
    #region 变量
    /// <summary>
    /// Backing field for the singleton; it is null until Awake runs, and if a second component
    /// wakes up it replaces the first.
    /// </summary>
    private static PlayerAnimController _instance;

    /// <summary>
    /// Read-only access to the component that last ran Awake; callers touching it earlier get null.
    /// </summary>
    public static PlayerAnimController instance
    {
        get
        {
            return _instance;
        }
    }

    public float delteTime;
    /// <summary>
    /// Assigned only by Enabel and read by ChangePlayerMeshRander, which dereferences it without a
    /// null check.
    /// </summary>
    public GameObject mainPlayer = null;
    /// <summary>
    /// 获得出去故事的权限
    /// </summary>
    public bool storyIsOver = false;
    /// <summary>
    /// 背包可装重量
    /// </summary>
    public int bagSupportWeight;
    // 纪录一个关卡开始的血
    public int curHP;
    // 血量曲线（X表示血量减少的比例 Y表示相应位置的减少速率）
    public AnimationCurve aniCurve;
    // 如果延时失败了的话，那么去掉到宝箱的AI限制
    public int playerDieTime;
    // 是否让僵尸的AI误时
    public bool isStopMonstors = false;
    // 是否打了捞龙
    public bool hitLaolong = false;
    // 捞龙打人
    public bool laolongSurvey = false;


    // 单包正确程度
    public int CloseLine = 0;
    // 日记显示
    public bool isBookShow;
    public bool isPianoShow = false;
    // 长廊切代伤害
    public bool isDoorHurt = false;

    private bool isChangelightMap;
    private bool isShowDelirious;

    /// <summary>
    /// Cached once in Awake from Camera.main; every grey, contrast and blur coroutine writes this
    /// instance, so a camera swapped in later would not receive the effects.
    /// </summary>
    private CameraEffect eff;

    // 纪录加过经验的关卡
    public List<int> haveAddExp = new List<int>();
    
    // 从本地存储中获得的道具个数（解除封印用）
    public List<int> surviedItemId = new List<int>();

    // 根据游戏逻辑动态修改完美回合的边界
    private float curPerfect = 0.8f;
    #endregion

    #region 生命周期
    // Awake
    void Awake()
    {
        // Publishing the instance first lets other objects reach this component during their own
        // Start, which runs after every Awake.
        _instance = this;

        // Requires a camera tagged MainCamera with a CameraEffect component; otherwise eff stays
        // null and the effect coroutines throw on their first write.
        eff = Camera.main.GetComponent<CameraEffect>();

        // Only scenes 101011 and 101012 leave hitLaolong false, so the cage-hit flag there must be
        // earned through SetActiveLaoLong or CanHitLaoLong.
        if (SceneManager.instance.currentSceneId != 101012 && SceneManager.instance.currentSceneId != 101011)
        {
            hitLaolong = true;
        }
    }

    // Use this for initialization
    void Start()
    {
        // 初始化背包重量
        bagSupportWeight = GetBagWeight();
    }

    // FirstInit
    void Enabel()
    {
        // Finds the first object tagged Player; if none exists yet, mainPlayer stays null.
        mainPlayer = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {

    }
    #endregion
    
    #region 公共方法

    /// <summary>
    /// 获得读档点ID
    /// </summary>
    /// <returns></returns>
    public int GetStoryID()
    {
        // Besides returning the stored story point, this overwrites UnitManager.curStoryID as a
        // side effect.
        UnitManager.instance.curStoryID = DataManager.instance.GetStoryInfo();

        return UnitManager.instance.curStoryID;
    }

    /// <summary>
    /// 手机响不
    /// </summary>
    /// <returns></returns>
    public bool RandomRingCall()
    {
        // GetStoryID already writes curStoryID, so this assignment stores the same value a second
        // time.
        UnitManager.instance.curStoryID = GetStoryID();

        // A ring is allowed only when every gate passes: not in scene 101011, a random ring
        // pending, no pick-up yet (HavePickUp sets that), story point at most 114, and no result
        // panel open. For example, story point 115 returns false even with a ring pending.
        if (SceneManager.instance.currentSceneId != 101011 && panelFight.instance.isRandomRing && !panelFight.instance.isHavePickUp && (UnitManager.instance.curStoryID <= 114) && !UIManager.instance.getUIPanelState("panelFightResulte"))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 显示物品名词
    /// </summary>
    /// <param name="languageID"></param>
    public void SetLabelNoSerch(int languageID)
    {
        // The Tips panel has to exist before TipsModelController can receive text, so it is opened
        // first when closed.
        if (!UIManager.instance.getUIPanelState("Tips"))
        {
            UIManager.instance.showUIPanel("Tips", UIMask.HaveMask, 9);
        }

        TipsModelController.instance.SetLabelText(languageID, true);
    }

    /// <summary>
    /// 删除已有装备
    /// </summary>
    public void DeletEquip()
    {
        // Shows tip 9 before the check, so the tip appears even when nothing is equipped.
        panelFight.instance.ShowTips(9);

        // An equip ID of 0 means nothing is held, and then the method only shows the tip.
        if (panelFight.instance.curEquipID != 0)
        {
            //删除数据
            panelFight.instance.weaponIdList.Remove(panelFight.instance.curEquipID);

            // 当前volum中是否包含该道具
            if (panelFight.instance.curLevelEquipList.Contains(panelFight.instance.curEquipID))
            {
                // An item picked up during this level lives only in the level list, so dropping it
                // just removes it from there.
                panelFight.instance.curLevelEquipList.Remove(panelFight.instance.curEquipID);
            }
            else //如果没有包含 那么 穿到背包list 以及本地存储
            {
                // 那么穿到背包中 再判断 是箱子里面还是背包里面
                BagItemInfo info = BagManager.instance.AddBagItemInfo(panelFight.instance.curEquipID, 0, 0);
                // Otherwise the item came from storage, so a fresh BagItemInfo with zero use
                // counts is written back to DataManager with mode 3.
                DataManager.instance.SetEquipInfoList(panelFight.instance.curEquipID, info, 3);
            }
            // Removed after the branch above because the branch reads the same key.
            panelFight.instance.equipInfoList.Remove(panelFight.instance.curEquipID);

            //改变背包重量
            PanelBagControll.instance.ChangeBagWeight(false, panelFight.instance.curEquipID);

            // The prototype ID is the first four decimal digits of the instance ID; for example
            // 30050012 gives 3005. An instance ID below 1000 has fewer than four digits and makes
            // Substring throw.
            int itemID = int.Parse(panelFight.instance.curEquipID.ToString().Substring(0, 4));
            // The prototype supplies the name of the bone the held model hangs from.
            ProtoitemMessage selfEquipInfo = ProtoManager.instance.ProtoItemMessageMgr.@get(itemID);

            //删除手上的模型
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            // Passing true includes inactive descendants, so a hidden hand bone is still found;
            // the search stops at the first Transform whose name matches.
            Transform[] trans = player.GetComponentsInChildren<Transform>(true);

            Transform hand = null;
            for (int i = 0; i < trans.Length; i++)
            {
                if (trans[i].name == selfEquipInfo.positionName_player)
                {
                    hand = trans[i];
                    break;
                }
            }

            if (hand)
            {
                // Destroy is deferred to the end of the frame, so the old model stays in the
                // hierarchy for the rest of this frame.
                foreach (Transform p in hand)
                {
                    Destroy(p.gameObject);
                }
            }
            else
            {
                Debug.LogWarning("没找到 P_R_hand");
            }
            // Cleared only after the hand model is gone, since the prototype lookup above needs
            // the old ID.
            panelFight.instance.curEquipID = 0;

            if (UIManager.instance.getUIPanelState("Tips"))
            {
                UIManager.instance.DestroyUIPanel("Tips");
            }
        }
    }

    /// <summary>
    /// 全清场景中的怪物 播放关卡结束动画
    /// </summary>
    public void OverLevelOpenNext()
    {
        // Converted to text so its first digit can be tested; a next ID of 0 becomes "0", not an
        // empty string.
        string nextId = SceneManager.instance.nextSceneId.ToString();

        #region 根据传过来的id判断下一关是开启普通还是特殊节点 下一节点写死
        // 写死的开启下一场景入口
        if (SceneManager.instance.currentSceneId != 90101)
        {
            // Unlocks the immediately following ID, for example 101011 to 101012.
            int nextLevelId = SceneManager.instance.currentSceneId + 1;

            if (!UnitManager.instance.openID.Contains(nextLevelId))
            {
                UnitManager.instance.openID.Add(nextLevelId);

                // The unlocked list is a comma-joined string keyed by the account name; when the
                // key is absent GetString returns an empty string, so the first save looks like
                // ",101012".
                string levelIdList = PlayerPrefs.GetString(ioo.LoginClass.accountName) + "," + nextLevelId.ToString();

                PlayerPrefs.SetString(ioo.LoginClass.accountName, levelIdList);
            }

            // A next scene whose ID starts with the digit 2 is unlocked directly; any other value,
            // including 0, unlocks the current ID plus 10 instead.
            if (!string.IsNullOrEmpty(nextId) && nextId[0] == '2')
            {

                if (!UnitManager.instance.openID.Contains(SceneManager.instance.nextSceneId))
                {
                    UnitManager.instance.openID.Add(SceneManager.instance.nextSceneId);

                    string levelIdList = PlayerPrefs.GetString(ioo.LoginClass.accountName) + "," + nextId.ToString();

                    PlayerPrefs.SetString(ioo.LoginClass.accountName, levelIdList);
                }
            }
            else
            {
                // For example, current scene 101011 with next scene 0 unlocks 101021.
                if (!UnitManager.instance.openID.Contains(SceneManager.instance.currentSceneId + 10))
                {
                    UnitManager.instance.openID.Add(SceneManager.instance.currentSceneId + 10);

                    string levelIdList = PlayerPrefs.GetString(ioo.LoginClass.accountName) + "," + (SceneManager.instance.currentSceneId + 10).ToString();
                    PlayerPrefs.SetString(ioo.LoginClass.accountName, levelIdList);
                }
            }
        }

        // Persists items gained during this level, that is those in the level's equip or item
        // lists, with mode 1; prototypes of item type 5 are left out.
        foreach (KeyValuePair<int, BagItemInfo> p in panelFight.instance.equipInfoList)
        {
            ProtoitemMessage selfEquipInfo = ProtoManager.instance.ProtoItemMessageMgr.@get(p.Value.protoID);

            if (panelFight.instance.curLevelEquipList.Contains(p.Key) || panelFight.instance.curLevelItemList.Contains(p.Key))
            {
                if (selfEquipInfo.itemType != 5)
                {
                    DataManager.instance.SetEquipInfoList(p.Key, p.Value, 1);
                }
            }
        }

        #endregion

        // 加载场景(通过当前场景判断 跳转到 结束界面 还是 下一个场景)
        if (SceneManager.instance.nextSceneId == 0)
        {
            UIManager.instance.showUIPanel("panelChangeScene", UIMask.Transparent, 11);

            // Detaches the camera and neutralises the effects before the monster, player and scene
            // assets are destroyed.
            SetMainCamera();

            // lastSceneId must be copied before currentSceneId is overwritten, or the previous ID
            // would be lost.
            SceneManager.instance.lastSceneId = SceneManager.instance.currentSceneId;
            SceneManager.instance.currentSceneId = 90101;
            ResourceManager.instance.DestoryAsset(AssetType.Monster);
            ResourceManager.instance.DestoryAsset(AssetType.Player);
            ResourceManager.instance.DestoryAsset(AssetType.Scene);
            SceneManager.instance.LoadScene(90101);
        }
        else
        {
            SceneManager.instance.lastSceneId = SceneManager.instance.currentSceneId;
            SceneManager.instance.currentSceneId = SceneManager.instance.nextSceneId;

            // EnterLevel loads only IDs already in openID; the branch above adds them before this
            // call.
            EnterLevel(SceneManager.instance.nextSceneId);
        }
    }

    /// <summary>
    /// 延迟判断下一个场景
    /// </summary>
    public void EnterLevel(int levelID)
    {
        // Writes the live HP and delirium values back to DataManager so the next level starts with
        // the same stats.
        ioo.dataManager.SetPlayerHp(ioo.dataManager.playerAttr.hpValue);
        ioo.dataManager.SetCurDelirious(ioo.dataManager.playerAttr.mpValue);
        ioo.dataManager.playerAttr.RefreshMp(ioo.dataManager.playerAttr.mpValue);
        ioo.dataManager.SetCurDeliriouCount(ioo.dataManager.playerAttr.mpVlaueCount);
        Protoinstance_level curLevelData = ProtoManager.instance.Protoinstance_levelMgrTable.@get(levelID);

        // Scene 101012 is loaded only once it is unlocked; until then the request falls back to
        // 101011.
        if (levelID == 101012)
        {
            // 播放完捞龙动画 再开启捞龙之喉
            if (!UnitManager.instance.openID.Contains(levelID))
            {
                levelID = 101011;
            }
        }

        // Loads the level only when its ID is in openID; an ID that is not unlocked makes the
        // method return without loading anything.
        for (int i = 0; i < UnitManager.instance.openID.Count; i++)
        {
            int id = UnitManager.instance.openID[i];

            if (id == levelID)
            {
                // Same teardown order as OverLevelOpenNext: camera reset, transition panel, asset
                // release, then the new scene load.
                SetMainCamera();
                UIManager.instance.showUIPanel("panelChangeScene", UIMask.Transparent, 11);
                ResourceManager.instance.DestoryAsset(AssetType.Monster);
                ResourceManager.instance.DestoryAsset(AssetType.Player);
                ResourceManager.instance.DestoryAsset(AssetType.Scene);
                GameLevelManager.instance.NewLoadSecen(levelID);
                return;
            }
        }
    }
    #region 收集函数
    /// <summary>
    /// 判断道具是否有保存
    /// </summary>
    /// <param name="itemID"></param>
    /// <returns></returns>
    public bool ItemSurvied(int itemID)
    {
        // Returns true only when itemID is in surviedItemId; an empty list yields false.
        bool itemIshave = false;

        if (surviedItemId.Contains(itemID))
        {
            itemIshave = true;
        }

        return itemIshave;
    }

    /// <summary>
    /// 收集重要道具
    /// </summary>
    /// <param name="itemID"></param>
    public void DeletImportentItem(int itemID)
    {
        //改变背包重量
        int protoID = int.Parse(itemID.ToString().Substring(0, 4));
        ProtoitemMessage itemMessage = ProtoManager.instance.ProtoItemMessageMgr.@get(protoID);
        // Lowers the carried weight by the item's prototype weight, the same total GetSealAward
        // later compares against bag capacity.
        bagSupportWeight -= itemMessage.itemweight;

        // Removes the item from the weapon list, the equip map and, when picked up this level, the
        // level item list; a stored item is written back to DataManager with mode 3 instead.
        panelFight.instance.weaponIdList2.Remove(itemID);
        panelFight.instance.equipInfoList.Remove(itemID);
        if (panelFight.instance.curLevelItemList.Contains(itemID))
        {
            panelFight.instance.curLevelItemList.Remove(itemID);
        }
        else //如果没有包含 那么 穿到背包list 以及本地存储
        {
            // 那么穿到背包中 再判断 是箱子里面还是背包里面
            BagItemInfo info = BagManager.instance.AddBagItemInfo(itemID, 0, 0);
            DataManager.instance.SetEquipInfoList(itemID, info, 3);
        }
    }

    public void ClosePanel()
    {
        // Closes the tip, then hides the survey button and clears its click flag so ShowSurveyBtn
        // will not bring it back.
        if (UIManager.instance.getUIPanelState("Tips"))
        {
            UIManager.instance.DestroyUIPanel("Tips");
        }

        if (panelFight.instance)
        {
            panelFight.instance.surveyBtn.SetActive(false);
            panelFight.instance.isOnClickSurveyBtn = false;
        }
    }

    /// <summary>
    /// 显示Tips是否显示
    /// </summary>
    /// <returns></returns>
    public bool TipsClost()
    {
        // Returns true exactly when the Tips panel is open.
        bool isState = true;

        if (!UIManager.instance.getUIPanelState("Tips"))
        {
            isState = false;
        }

        return isState;
    }
    #endregion
    #endregion

    #region 剧情函数
    /// <summary>
    /// 显示剧情
    /// </summary>
    /// <param name="groupID"></param>
    public void ShowPanelStory(int groupID)
    {
        // The story group row is handed to Lua before the panel opens.
        Protokbstory_group protoGroup = ProtoManager.instance.ProtoKBstoty_groupMgrTabel.@get(groupID);
        LuaManager._instance.CallMethodLua("SetGroupData", "PanelStoryKB", protoGroup);
        UIManager.instance.showUIPanel("PanelStoryKB", UIMask.Nothing, 9);

        // The joystick panel may be absent, so it is null-checked; panelFight is used without a
        // check and must exist.
        if (panelJoystick.instance)
        {
            panelJoystick.instance.isShowSprite(false);
            panelJoystick.instance.openBagBtn.SetActive(false);
        }

        panelFight.instance.surveyBtn.SetActive(false);
        panelFight.instance.TaskBtn.SetActive(false);
    }

    /// <summary>
    /// 告诉游戏剧情已看完
    /// </summary>
    public void SetStoryOver()
    {
        storyIsOver = true;
    }

    /// <summary>
    /// 剧情是否已经看过
    /// </summary>
    /// <returns></returns>
    public bool IsStoryOver()
    {
        return storyIsOver;
    }

    /// <summary>
    /// 是否是开始场景
    /// </summary>
    /// <returns></returns>
    public bool isFirstEnter()
    {
        // True only for scene 101011.
        if (SceneManager.instance.currentSceneId == 101011)
        {
            return true;
        }

        return false;
    }
    #endregion

    #region 控制虚拟按键隐藏及显示
    /// <summary>
    /// 显示Joystick
    /// </summary>
    public void ShowJoystick()
    {
        // Arguments forwarded unchanged to panelJoystick's touch-sprite state.
        panelJoystick.instance.SetTouchSpriteState(false, true);
    }

    /// <summary>
    /// 关闭Joystick
    /// </summary>
    public void ClosePanelJoystick()
    {
        panelJoystick.instance.isShowSprite(false);
    }

    /// <summary>
    /// 显示背包按钮
    /// </summary>
    public void ShowBagBtn()
    {
        panelJoystick.instance.openBagBtn.SetActive(true);
    }

    /// <summary>
    /// 显示状态
    /// </summary>
    /// <param name="isState"></param>
    public void NewShowPanelJoystick(bool isState)
    {
        // Shows or hides the bag button together with the whole joystick object.
        panelJoystick.instance.openBagBtn.SetActive(isState);
        panelJoystick.instance.gameObject.SetActive(isState);

        if (isState)
        {
            panelJoystick.instance.SetTouchSpriteState(false, true);
        }

        // Hiding the joystick also stops the player, so no movement input is left running.
        if (!isState)
        {
            UnitManager.instance._mainPlayer.StopMove();
        }

        // Only role type 2 has the see-effect button toggled along with the joystick.
        if (UnitManager.instance.roleTypeId == 2)
        {
            ShowSeeEffectBtn(isState);
        }
    }
    #endregion

    #region 药剂相关
    /// <summary>
    /// 吃药回复黑雾
    /// </summary>
    public void UseMechice(int baseid, int realID)
    {
        // Switches the player's fight state to the medicine animation before the restore is
        // applied.
        UnitManager.instance._mainPlayer.GetComponent<PlayerAiController>().ChangeState(PlayerFightState.PlayerFightState_UseMedicine);
        AudioManager.instance.PlayShort("Audio_Medicine_Take", false, false);

        // The skill bonus comes from skill 25 for role 1 and from skill 46 for every other role.
        int moreMp = 0;
        //1号角色加药剂效果附加技能
        if (UnitManager.instance.roleTypeId == 1)
        {
            moreMp = DataManager.instance.GetSkillValue(25);
        }
        else
        {
            moreMp = DataManager.instance.GetSkillValue(46);
        }
        //神智发生改变
        UnitManager.instance._mainPlayer.LostDelirious(UnitManager.instance._mainPlayer.SelfData.selfData.maxDelirious + moreMp, 2);
        Debug.LogWarning("药物回复神智值数量-----" + (UnitManager.instance._mainPlayer.SelfData.selfData.maxDelirious + moreMp));

        // The coroutine hides the held model, waits for the animation and then plays the flash
        // sequence.
        StartCoroutine(ShowMedicineEffect());
    }

    /// <summary>
    /// 放下手机
    /// </summary>
    public void PutDownPhone()
    {
        // Equip IDs 0 and 1 are both treated as an empty hand; any other value re-attaches the
        // held model through SetItemInPlayerHand.
        if (panelFight.instance.curEquipID != 0 && panelFight.instance.curEquipID != 1)
        {
            int itemID = int.Parse(panelFight.instance.curEquipID.ToString().Substring(0, 4));
            ProtoitemMessage itemMessage = ProtoManager.instance.ProtoItemMessageMgr.@get(itemID);
            SetItemInPlayerHand(itemID, panelFight.instance.curEquipID, itemMessage);
        }
    }

    /// <summary>
    /// 播放药剂动画的时候清空手上的物品
    /// </summary>
    public void ClearHandItem()
    {
        // Returns early for an empty hand (0 or 1), so the ID parse below never sees those values.
        if (panelFight.instance.curEquipID == 1 || panelFight.instance.curEquipID == 0)
        {
            return;
        }

        int itemID = int.Parse(panelFight.instance.curEquipID.ToString().Substring(0, 4));
        ProtoitemMessage itemMessage = ProtoManager.instance.ProtoItemMessageMgr.@get(itemID);

        //删除手上的模型
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // Same bone search as DeletEquip, but only the model is removed; curEquipID is kept so the
        // item can be re-attached.
        Transform[] trans = player.GetComponentsInChildren<Transform>(true);

        Transform hand = null;
        for (int i = 0; i < trans.Length; i++)
        {
            if (trans[i].name == itemMessage.positionName_player)
            {
                hand = trans[i];
                break;
            }
        }

        if (hand)
        {
            foreach (Transform p in hand)
            {
                Destroy(p.gameObject);
            }
        }
        else
        {
            Debug.LogWarning("没找到 P_R_hand");
        }
    }

    /// <summary>
    /// 播放吃药效果
    /// TIPSID 901
    /// </summary>
    /// <returns></returns>
    IEnumerator ShowMedicineEffect()
    {
        // The hand is cleared so the medicine animation is not drawn with an item in it.
        if (panelFight.instance.curEquipID != 0 && panelFight.instance.curEquipID != 1)
        {
            ClearHandItem();
        }

        // 播放药剂动画
        yield return new WaitForSeconds(3);

        // 取手上道具渲染 获取对应道具 (没加道具判断 默认为空手)
        if (panelFight.instance.curEquipID != 0 && panelFight.instance.curEquipID != 1)
        {
            int itemID = int.Parse(panelFight.instance.curEquipID.ToString().Substring(0, 4));
            ProtoitemMessage itemMessage = ProtoManager.instance.ProtoItemMessageMgr.@get(itemID);

            SetItemInPlayerHand(itemID, panelFight.instance.curEquipID, itemMessage);
        }
        else
        {
            ClearHandItem();
        }

        // The flash runs blur up, blur down with a grey and contrast pulse, blur up again, then
        // blur down with the camera easing back to neutral; counting the first 3 seconds, the
        // coroutine lasts 6.2 seconds.
        StartCoroutine(SetGreyEff(0, 15));

        yield return new WaitForSeconds(0.8f);

        // Starts 0.8 seconds into a 1-second ramp, so both blur coroutines write blurRadius until
        // the first one finishes.
        StartCoroutine(SetGreyEff(15, 0));

        // Moves grey from 0.8 to the fight panel's resting radius and contrast from 2.5 to its
        // resting ratio over 1/1.5, about 0.67 seconds.
        StartCoroutine(SetEffValue(0.8f, panelFight.instance.cameraGreyRadius, 2.5f, panelFight.instance.cameraRontrastRatio, 1.5f));

        yield return new WaitForSeconds(0.8f);

        StartCoroutine(SetGreyEff(0, 15));

        yield return new WaitForSeconds(1.1f);

        StartCoroutine(SetGreyEff(15, 0));

        // Ends at grey 0 and contrast 1, the same neutral values SetMainCamera writes.
        StartCoroutine(SetEffValue(0.8f, 0, 2.5f, 1, 1.5f));

        yield return new WaitForSeconds(0.5f);

    }

    /// <summary>
    /// 改变灰阶
    /// </summary>
    /// <param name="start"></param>
    /// <param name="target"></param>
    /// <returns></returns>
    IEnumerator SetGreyEff(float start, float target)
    {
        // Linear blend from start to target across one second of game time; for example start 0,
        // target 15 and half a second in gives 7.5.
        float prgress = 0;

        float time = 1;

        float timer = 0;

        while (prgress < time)
        {
            // Progress is computed before the timer advances, so the first frame writes start
            // exactly and the loop ends on the first frame whose progress reaches 1.
            prgress = timer / time;

            timer += Time.deltaTime;

            eff.blurRadius = start + (target - start) * prgress;

            yield return 0;
        }

        // The last in-loop write can pass slightly beyond the target, so the exact target is
        // written once the loop ends.
        eff.blurRadius = target;

    }
    #endregion

    #region 屏幕切白
    /// <summary>
    /// 屏幕切白
    /// </summary>
    public void ShowGreyEffect()
    {
        // Same flash sequence as the medicine effect, without the three-second wait or any hand
        // handling.
        StartCoroutine(StarGreyEffect());
    }

    /// <summary>
    /// 打开背包按钮
    /// </summary>
    public void CloseOpenBagBtn(bool isState)
    {
        // Shows or hides the bag button and the see-effect button together, for every role.
        panelJoystick.instance.openBagBtn.SetActive(isState);
        ShowSeeEffectBtn(isState);
    }

    /// <summary>
    /// 开始切白
    /// </summary>
    /// <returns></returns>
    IEnumerator StarGreyEffect()
    {
        StartCoroutine(SetGreyEff(0, 15));

        yield return new WaitForSeconds(0.8f);

        StartCoroutine(SetGreyEff(15, 0));

        StartCoroutine(SetEffValue(0.8f, panelFight.instance.cameraGreyRadius, 2.5f, panelFight.instance.cameraRontrastRatio, 1.5f));

        yield return new WaitForSeconds(0.8f);

        StartCoroutine(SetGreyEff(0, 15));

        yield return new WaitForSeconds(1.1f);

        StartCoroutine(SetGreyEff(15, 0));

        StartCoroutine(SetEffValue(0.8f, 0, 2.5f, 1, 1.5f));

        yield return new WaitForSeconds(0.5f);
    }
    #endregion

    #region 受击特效

    /// <summary>
    /// Sets greyRadius to 0.85 and rontrastRatio to 3.67 and eases them back to the fight panel's
    /// resting values; the coroutine's first step writes its start values at once.
    /// </summary>
    public void ShowPlayerHurtEffect(float speed = 1)
    {
        eff.greyRadius = 0.85f;

        eff.greyRadius = 3.67f;

        // The fade takes 1/speed seconds: 1 second by default, half a second with speed 2.
        StartCoroutine(SetEffValue(0.85f, panelFight.instance.cameraGreyRadius, 3.67f, panelFight.instance.cameraRontrastRatio, speed));
    }

    /// <summary>
    /// Blends greyRadius from startValue to targetValue and rontrastRatio from start1 to target1
    /// together; speed scales the timer, so the blend lasts 1/speed seconds.
    /// </summary>
    IEnumerator SetEffValue(float startValue, float targetValue, float start1, float target1, float speed)
    {
        float prgress = 0;

        float time = 1;

        float timer = 0;

        while (prgress < time)
        {
            prgress = timer / time;

            // Time.deltaTime stops advancing while timeScale is 0, so a blend started during a
            // paused guide waits until time resumes.
            timer += Time.deltaTime * speed;

            eff.greyRadius = startValue + (targetValue - startValue) * prgress;

            eff.rontrastRatio = start1 + (target1 - start1) * prgress;

            yield return 0;
        }

        // Writes the exact targets after the loop, as SetGreyEff does.
        eff.greyRadius = targetValue;

        eff.rontrastRatio = target1;

    }
    #endregion

    #region 摄像机震动
    /// <summary>
    /// 设置相机
    /// </summary>
    public void SetMainCamera()
    {
        // camera unparent
        Camera.main.transform.parent = null;

        // Neutral values: no grey, contrast 1, no blur.
        eff.greyRadius = 0;

        eff.rontrastRatio = 1;

        eff.blurRadius = 0;
    }
    #endregion

    #region 神智特效

    /// <summary>
    /// Handle to the delirium blend, kept so a new request can stop the running one.
    /// </summary>
    Coroutine setEffect;

    /// <summary>
    /// Only one delirium blend runs at a time: the previous one is stopped before the new one
    /// starts; blends from other methods are not tracked and can still write the same fields.
    /// </summary>
    public void SetDeliriousEffect(float startValue, float targetValue, float start1, float target1, float speed)
    {
        if (setEffect != null)
        {
            StopCoroutine(setEffect);
        }
        setEffect = StartCoroutine(SetEffValue(startValue, targetValue, start1, target1, speed));
    }
    #endregion

    #region 道具装备
    /// <summary>
    /// 装备
    /// </summary>
    /// <param name="baseID"></param>
    /// <param name="curSurveyId"></param>
    /// <param name="protoItem"></param>
    public void SetItemInPlayerHand(int baseID, int curSurveyId, ProtoitemMessage protoItem)
    {

        // 如果是手机并且角色是ID2的角色 那么不实例化物体
        if (baseID == 4001 && curSurveyId == 4001 && UnitManager.instance.roleTypeId == 2)
        {
            return;
        }

        // The model is instantiated from the prototype's inHandItem resource and moved to the
        // Player layer before the hand bone is searched.
        GameObject StoryObj = Instantiate((UIManager.instance.GetMarterResource(protoItem.inHandItem) as GameObject)) as GameObject;
        UIManager.instance.SetLayer(StoryObj, "Player");

        #region 删除手上的物品
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        Transform[] trans = player.GetComponentsInChildren<Transform>(true);

        Transform hand = null;
        for (int i = 0; i < trans.Length; i++)
        {
            if (trans[i].name == protoItem.positionName_player)
            {
                hand = trans[i];
                break;
            }
        }

        if (hand)
        {
            // DestroyImmediate removes the old model within this call, before the new one is
            // parented to the same bone.
            foreach (Transform p in hand)
            {
                DestroyImmediate(p.gameObject);
            }

            // Item type 3 also swaps the player's active weapon data, not just the visible model.
            if (protoItem.itemType == 3)
            {
                //1.保存上一次武器的消耗
                if (UnitManager.instance._mainPlayer.SelfData.CurrentWeapon != null && UnitManager.instance._mainPlayer.SelfData.CurrentWeapon.id != 3000 && UnitManager.instance._mainPlayer.SelfData.CurrentWeapon.id != 3100 && UnitManager.instance._mainPlayer.SelfData.CurrentWeapon.id != 3007)
                {
                    // Builds a fresh BagItemInfo from the current use count and the extra use time
                    // already recorded for that weapon, which must be in equipInfoList.
                    BagItemInfo info = BagManager.instance.AddBagItemInfo(UnitManager.instance._mainPlayer.SelfData.weaponInsID, UnitManager.instance._mainPlayer.SelfData.useCount, panelFight.instance.equipInfoList[UnitManager.instance._mainPlayer.SelfData.weaponInsID].additionUseTime);
                    panelFight.instance.equipInfoList[UnitManager.instance._mainPlayer.SelfData.weaponInsID] = info;
                    // Only weapons that were not picked up during this level are written to
                    // DataManager, with mode 2; level pickups stay in memory.
                    if (!panelFight.instance.curLevelEquipList.Contains(UnitManager.instance._mainPlayer.SelfData.weaponInsID))
                    {
                        DataManager.instance.SetEquipInfoList(UnitManager.instance._mainPlayer.SelfData.weaponInsID, info, 2);
                    }
                }
                // The new weapon's use counters come from equipInfoList, which must hold
                // curSurveyId or the indexer throws.
                UnitManager.instance._mainPlayer.ChangeWeapon(baseID, curSurveyId, panelFight.instance.equipInfoList[curSurveyId].useTime, panelFight.instance.equipInfoList[curSurveyId].additionUseTime);
            }
            // Position, uniform scale and Euler rotation are all taken from the prototype,
            // relative to the hand bone.
            StoryObj.transform.parent = hand;
            StoryObj.transform.localPosition = protoItem.position_Player;

            float scale = protoItem.scale_Player;
            StoryObj.transform.localScale = new Vector3(scale, scale, scale);

            StoryObj.transform.localRotation = Quaternion.Euler(protoItem.rotation_Player);
        }
        else
        {
            Debug.LogWarning("没找到 P_R_hand");
        }
        #endregion

    }
    #endregion

    #region 结束白屏
    /// <summary>
    /// 显示白屏
    /// </summary>
    public void ShowScreenWhite()
    {
        // Null-checked because this can be called while the fight panel is absent.
        if (panelFight.instance)
        {
            panelFight.instance.ShowWhiteEffect();
        }
    }

    /// <summary>
    /// 显示摄像机已经回归原位
    /// </summary>
    public void InitializePanelFight()
    {
        if (panelFight.instance)
        {
            panelFight.instance.cameraPathIsFinish();
        }
    }

    /// <summary>
    /// 让僵尸不追人
    /// </summary>
    /// <param name="isStop"></param>
    public void StopMonstorAI(bool isStop = true)
    {
        // Defaults to true, so calling with no argument stops monster pursuit.
        isStopMonstors = isStop;
    }

    /// <summary>
    /// 关卡结算界面
    /// </summary>
    public void ShowLevelResult()
    {
        UIManager.instance.showUIPanel("panelFightResulte", UIMask.HaveMask, 9);
    }
    #endregion

    #region 木屋切换界面
    /// <summary>
    /// 设置下一个关卡
    /// </summary>
    /// <param name="nextSceneId"></param>
    public void SetNextSceneID(int nextSceneId)
    {
        // Read by OverLevelOpenNext, where 0 means return to scene 90101.
        SceneManager.instance.nextSceneId = nextSceneId;
    }

    /// <summary>
    /// 显示退出
    /// </summary>
    public void ShowIsExit()
    {
        // Records which survey button was showing before hiding it, so ShowSurveyBtn can restore
        // that one.
        if (panelFight.instance.surveyBtn.activeSelf)
        {
            panelFight.instance.surveyBtn.SetActive(false);
            // The two click flags are set as a pair: the visible button's flag becomes true and
            // the other's false.
            panelFight.instance.isOnClickSurveyBtn = true;

            panelFight.instance.isOnClickSurveyBtnWithSkill = false; // 为了调键
        }


        // Checked after the first block; if both buttons were showing, the skill button's flag
        // wins.
        if (panelFight.instance.surveyBtnWithSkill.activeSelf)
        {
            panelFight.instance.surveyBtnWithSkill.SetActive(false);
            panelFight.instance.isOnClickSurveyBtnWithSkill = true;

            panelFight.instance.isOnClickSurveyBtn = false; // 为了调键
        }

        // The enter panel opens even when neither survey button was visible.
        UIManager.instance.showUIPanel("panelEnter", UIMask.Transparent, 8);
    }

    /// <summary>
    /// 显示场景探索按钮
    /// </summary>
    public void ShowSurveyBtn()
    {
        // The plain survey button takes precedence when both flags are set.
        if (panelFight.instance.isOnClickSurveyBtn)
        {
            panelFight.instance.surveyBtn.SetActive(true);
        }
        else if (panelFight.instance.isOnClickSurveyBtnWithSkill)
        {
            panelFight.instance.surveyBtnWithSkill.SetActive(true);
        }
    }

    /// <summary>
    /// 返回木屋心智值返回本地心智值
    /// </summary>
    public void ClosePanelEnter()
    {
        //以防力疲劳计算心智值    
        ioo.dataManager.SetPlayerHp(ioo.dataManager.playerAttr.hpValue);
        // Delirium is reset to the locally saved value rather than the live one, while HP keeps
        // its live value.
        ioo.dataManager.SetCurDelirious(ioo.dataManager.GetLocalMp());
        Debug.LogWarning("ioo.dataManager.GetLocalMp()+" + ioo.dataManager.GetLocalMp());
        Debug.LogWarning(ioo.dataManager.playerAttr.mpVlaueCount + " ************* ");
        ioo.dataManager.SetCurDeliriouCount(ioo.dataManager.playerAttr.mpVlaueCount);
        // Resumes game time and clears the blur before the enter panel is destroyed.
        Time.timeScale = 1;
        Camera.main.GetComponent<CameraEffect>().blurRadius = 0;
        UIManager.instance.DestroyUIPanel("panelEnter");
    }
    #endregion
    #region 是否为剧情已给点

    public void SetPhoneState(bool isState)
    {
        panelFight.instance.isInPhoneBox = isState;
    }

    public void RingIsFinish()
    {
        panelFight.instance.isRandomRing = false;
    }

    /// <summary>
    /// Marks the phone as picked up, which makes RandomRingCall return false, and hides the
    /// die-survey button.
    /// </summary>
    public void HavePickUp()
    {
        panelFight.instance.isHavePickUp = true;
        panelFight.instance.dieSurveyBtn.SetActive(false);
    }

    #endregion

    #region 显示调查按钮
    public void ShowCallRingImg(bool isShow)
    {
        panelFight.instance.callRing.SetActive(isShow);
    }
    #endregion

    #region 显示升级血量
    public void ShowUpHpBtn(bool isShow)
    {
        // While the player is in the die state the upgrade button is left as it is, but the bag
        // button below still toggles.
        if (UnitManager.instance._mainPlayer.GetComponent<PlayerAiController>().fsm.CurrentState != (int)PlayerFightState.PlayerFightState_PlayerDie)
        {
            panelFight.instance.upHPbtn.gameObject.SetActive(isShow);
        }

        // The bag button is always the inverse of isShow.
        if (isShow)
        {
            panelJoystick.instance.openBagBtn.SetActive(false);
        }
        else
        {
            panelJoystick.instance.openBagBtn.SetActive(true);
        }
    }
    #endregion

    #region 状态信息
    /// <summary>
    /// Calls are meant to come in pairs: true adds OpenBox to the survey button's click list, false
    /// removes it, and the bag button is shown whenever the survey button is hidden.
    /// </summary>
    public void ShowOpenBoxBtn(bool isShow)
    {
        panelFight.instance.surveyBtn.SetActive(isShow);
        if (isShow)
        {
            panelFight.instance.surveyBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OpenBox));
            panelJoystick.instance.openBagBtn.SetActive(false);
        }
        else
        {
            panelFight.instance.surveyBtn.GetComponent<UIButton>().onClick.Remove(new EventDelegate(OpenBox));
            panelJoystick.instance.openBagBtn.SetActive(true);
        }
    }

    void OpenBox()
    {
        // Closes the tip so it does not sit over the box panel.
        if (ioo.uiManager.getUIPanelState("Tips"))
        {
            ioo.uiManager.DestroyUIPanel("Tips");
        }

        UIManager.instance.showUIPanel("panelBoxKB", UIMask.Nothing, 11);
        // Raises the OnOpenReorganizitionBox event after the box panel is open.
        EventSystemManager.instance.ExcuteEvent("OnOpenReorganizitionBox");
    }

    public void ShowOpenDeskBtn(bool isShow)
    {
        panelFight.instance.surveyBtn.SetActive(isShow);

        // Binds OpenBag to the survey button, marks the button as clickable and hides the bag
        // button.
        if (isShow)
        {
            // 如果是 true 那么绑定事件
            panelFight.instance.surveyBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OpenBag));

            // 让调查按钮能够播放动画
            panelFight.instance.isOnClickSurveyBtn = true;

            panelJoystick.instance.openBagBtn.SetActive(false);
        }
        else
        {
            panelFight.instance.surveyBtn.GetComponent<UIButton>().onClick.Remove(new EventDelegate(OpenBag));

            // 让调查按钮能够播放动画
            panelFight.instance.isOnClickSurveyBtn = false;

            panelJoystick.instance.openBagBtn.SetActive(true);

            // Closing the desk re-enables camera trigger ray checks, which OpenBag paused.
            ChangeCameraTriggerState(false);

            #region 更改物品栏的目标点
            // 更改绑定目标
            panelJoystick.instance.openBagBtn.GetComponent<UIButtonMessage>().target = panelJoystick.instance.gameObject;
            panelJoystick.instance.openBagBtn.GetComponent<UIButtonMessage>().functionName = "ShowBag";
            #endregion

            // isShow is always false in this branch, so this hides the relic name label.
            panelFight.instance.reliceName.SetActive(isShow);
        }
    }

    void OpenBag()
    {
        // Pauses camera trigger checks and moves the camera to a fixed desk view before the relic
        // panel opens.
        panelFight.instance.reliceName.SetActive(true);
        // 背包一打开 就删除射线
        ChangeCameraTriggerState(true);

        CameraController.instance.isLookAtNull = true;
        CameraController.instance.offset = new Vector3(40.39f, 181.4f, -1.4f);
        CameraController.instance.setPosition = new Vector3(-1.92f, 4.94f, 7.96f);

        #region 更改物品栏的目标点
        // 更改绑定目标
        panelJoystick.instance.openBagBtn.GetComponent<UIButtonMessage>().target = this.gameObject;
        panelJoystick.instance.openBagBtn.GetComponent<UIButtonMessage>().functionName = "OpenRelice";
        #endregion

        // 关掉调查按钮
        panelFight.instance.surveyBtn.SetActive(false);

        // 如果tip显示 那么关闭
        if (ioo.uiManager.getUIPanelState("Tips"))
        {
            ioo.uiManager.DestroyUIPanel("Tips");
        }

        // Opens the relic panel at once, the same action the redirected bag button performs.
        OpenRelice();
    }

    public void OpenRelice()
    {
        // 打开面版
        UIManager.instance.showUIPanel("panelRelicesKB", UIMask.Nothing, 11);

        // Blurs the scene behind the relic panel; ClosePanelEnter and SetMainCamera set the blur
        // back to 0.
        Camera.main.GetComponent<CameraEffect>().blurRadius = 5;
    }

    /// <summary>
    /// 切换光照贴图
    /// </summary>
    /// <param name="num"></param>
    public void FSMChangeLightMap(int num)
    {
        SceneManager.instance.ChangeLightMap(num);
    }
    #endregion

    #region 开醒掉落随机数
    public void RandomDropStar(int minCount, int maxCount, int itemID)
    {
        // Random.Range with int arguments excludes the upper bound, so maxCount + 1 makes it
        // inclusive; min 1 and max 3 yields 1, 2 or 3.
        int ranValue = UnityEngine.Random.Range(minCount, maxCount + 1);

        // 如果没有key那么加入(道具表和箱子表的ID应该不同否则有冲突隐患(0~1000吧))
        if (panelFight.instance.dropXingKuang.ContainsKey(itemID))
        {
            panelFight.instance.dropXingKuang[itemID] = ranValue;
        }
        else
        {
            panelFight.instance.dropXingKuang.Add(itemID, ranValue);
        }

        // The item prototype table is queried with the same ID that keys the drop map.
        panelFight.instance.showResultsType = ProtoManager.instance.ProtoItemMessageMgr.@get(itemID).itemType;
        panelFight.instance.curSurveyItemId = itemID;
        panelFight.instance.ShowResults();
    }
    #endregion

    #region 获得切关卡的ID
    public void GetCurDoorId(int doorId)
    {
        SceneManager.instance.curDoorID = doorId;
    }
    #endregion

    #region 同步囚笼初始值
    /// <summary>
    /// 同步囚笼初始值tongbu 
    /// </summary>
    /// <param name="qiulongId"></param>
    /// <returns></returns>
    public int GetQiuLongHP(int qiulongId)
    {
        // Reads the value from DataManager's all-string store; GetQiuLongHP2 reads the separate
        // GetQiuLongInfo value.
        int curQiulongHP = DataManager.instance.GetQiuLongInfoAllStr(qiulongId);

        return curQiulongHP;
    }
    public int GetQiuLongHP2(int qiulongId)
    {
        int curQiulongHP = DataManager.instance.GetQiuLongInfo(qiulongId);

        return curQiulongHP;
    }

    public void SetQuiLongtongbu(int qiulongId)
    {
        // Copies the all-string value into the SetQiulongInfo store, so both reads return the same
        // number afterwards.
        int curQiulongHP = DataManager.instance.GetQiuLongInfoAllStr(qiulongId);
        DataManager.instance.SetQiulongInfo(qiulongId, curQiulongHP);
    }

    /// <summary>
    /// 返回囚笼剩余值
    /// </summary>
    /// <param name="cageid"></param>
    /// <returns></returns>
    public bool GetQiuLongOpenState(int cageid)
    {
        // A cage counts as open when its remaining value is zero or less.
        if (DataManager.instance.GetQiuLongInfoAllStr(cageid) <= 0)
        {
            return true;
        }

        return false;
    }
    #endregion

    #region 设置囚笼的生成点
    /// <summary>
    ///  设置捞龙生成物体
    /// </summary>
    /// <param name="qiulongId"></param>
    public void SetActiveLaoLong(int qiulongId)
    {
        // 激活捞龙标记
        if (!hitLaolong)
        {
            hitLaolong = true;

            // The key is the role ID, the cage ID and "canHit" joined with no separator; role 3
            // and cage 401001 give "3401001canHit".
            string key = RoleAtrrMgr.instance.roleid.ToString() + qiulongId.ToString() + "canHit";

            PlayerPrefs.SetInt(key, 1);
        }
    }

    public bool CanHitLaoLong(int qiulongId)
    {
        string key = RoleAtrrMgr.instance.roleid.ToString() + qiulongId.ToString() + "canHit";

        // Only the key's existence counts, not its stored value; finding it also sets hitLaolong.
        if (PlayerPrefs.HasKey(key))
        {
            hitLaolong = true;

            return true;
        }

        return false;
    }

    public void SetLaoLongSliderPos()
    {
        // Nothing happens when no object tagged laolongSlider exists.
        GameObject monster = GameObject.FindGameObjectWithTag("laolongSlider");

        if (monster == null)
        {
            return;
        }

        Vector3 worldPos = monster.transform.position;

        // Projects the world position to screen space with the main camera, then back into the UI
        // camera's world space, so the UI element sits over the monster.
        Vector3 screenPos = Camera.main.WorldToScreenPoint(worldPos);
        Vector3 worl2dPos = UICamera.currentCamera.ScreenToWorldPoint(screenPos); // 转成 UI 世界坐标

        // Flattened to the UI plane.
        worl2dPos.z = 0;

        panelFight.instance.laolong.transform.position = worl2dPos;
        panelFight.instance.laolong.transform.rotation = Quaternion.Euler(Vector3.zero);

        // 判断是否是捞龙 如果是捞龙那么赋值
        int qiulongId = ProtoManager.instance.Protoinstance_levelMgrTable.@get(SceneManager.instance.currentSceneId).curLevelQiulongId;

        // A cage ID of 0 in the level row means the level has no cage and isEnterLaolongBox is
        // left untouched.
        if (qiulongId == 0)
        {
            return;
        }

        // 碰到捞龙，但是没有打过，不赋值
        if (qiulongId == 401001 && !CanHitLaoLong(qiulongId))
        {
            return;
        }

        // 判断如果当前血量和总血量一样 那么打开捞龙可以开启状态
        ProtomonstorInfo protoMonsterInfo = ProtoManager.instance.ProtoMonstorInfoMgrTabel.@get(qiulongId);

        // The box becomes enterable only while the cage's stored HP equals its full table HP; this
        // method never sets the flag back to false.
        if (DataManager.instance.GetQiuLongInfoAllStr(qiulongId) == protoMonsterInfo.m_allHP)
        {
            panelFight.instance.isEnterLaolongBox = true;
        }
    }

    #endregion

    #region 标题淡入淡出

    public void ShowPanelFightFadeOutIn()
    {
        // Enabling, resetting and then playing makes the fade restart from its first frame on
        // every call.
        panelFight.instance.fadeOutIn.enabled = true;

        panelFight.instance.fadeOutIn.ResetToBeginning();

        panelFight.instance.fadeOutIn.Play();
    }
    #endregion

    #region 播放动画
    /// <summary>
    /// 播放动画
    /// 0 下 1 上
    /// </summary>
    public void PlayPlayerUpAnim(int animType)
    {
        // 0 triggers shin_down, 1 triggers shin_up, and any other value does nothing.
        switch (animType)
        {
            case 0:
                UnitManager.instance._mainPlayer.PlayAnimationByTrigger("shin_down");
                break;
            case 1:
                UnitManager.instance._mainPlayer.PlayAnimationByTrigger("shin_up");
                break;
            default:
                break;
        }
    }
    #endregion

    #region 提示是否打开下一扇门

    public void ShowNextWay(int languageId)
    {
        // Returns quietly when the fight panel is missing.
        if(panelFight.instance == null)
        {
            return;
        }

        // A language ID of 0 hides the hint; any other ID shows the table text.
        if (languageId != 0)
        {// 初始语言

            ProtolanguageKB protolanagge = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.@get(languageId);

            panelFight.instance.nextWay.gameObject.SetActive(true);

            panelFight.instance.nextWay.text = protolanagge.character;
        }
        else
        {
            panelFight.instance.nextWay.gameObject.SetActive(false);
        }
    }

    public void ShowWomanNextWay(int languageId, int TextType, int AllNum, int CurNum)
    {
        if (panelFight.instance == null)
        {
            return;
        }

        if (languageId != 0)
        {
            // Type 1 shows the text as it is; type 2 treats it as a format string with {0} the
            // current count and {1} the total; any other type leaves the label unchanged.
            if (TextType == 1)
            {             // 初始语言

                ProtolanguageKB protolanagge = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.@get(languageId);

                panelFight.instance.nextWay.gameObject.SetActive(true);

                panelFight.instance.nextWay.text = protolanagge.character;
            }
            else if (TextType == 2)
            {
                ProtolanguageKB protolanagge = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.@get(languageId);

                panelFight.instance.nextWay.gameObject.SetActive(true);

                // For example CurNum 2 and AllNum 5 fill {0} with "2" and {1} with "5".
                string desc = string.Format(protolanagge.character, CurNum.ToString(), AllNum.ToString());

                panelFight.instance.nextWay.text = desc;
            }
        }
        else
        {
            panelFight.instance.nextWay.gameObject.SetActive(false);
        }
    }

    public void FirstPrompt()
    {
        // Shown first, then hidden again only when door 60118 and door 60004 are both set.
        panelFight.instance.nextWay.gameObject.SetActive(true);

        if (GetDoorState(60118))
        {
            if (GetDoorState(60004))
            {
                panelFight.instance.nextWay.gameObject.SetActive(false);
            }
            else
            {
                // 初始语言
                ShowNextWay(528);
            }
        }
        else
        {
            int number = 0;

            // Counts how many of doors 60111 to 60115 are set; two set doors pass 2 of 5 to the
            // formatted hint 527.
            for (int i = 1; i <= 5; i++)
            {
                int DoorId = 60110 + i;
                if (GetDoorState(DoorId))
                {
                    number++;
                }
            }
            // trigger门显示前置语言
            ShowWomanNextWay(527, 2, 5, number);
        }
    }

    /// <summary>
    /// 显示语言
    /// </summary>
    /// <param name="AllOverID"></param>
    /// <param name="LeiHenNum"></param>
    /// <param name="nStartID"></param>
    public void SecondPrompt(int AllOverID, int LeiHenNum, int nStartID)
    {
        panelFight.instance.nextWay.gameObject.SetActive(true);

        // When the AllOverID door is set the hint is hidden; otherwise progress is counted.
        if (GetDoorState(AllOverID))
        {
            panelFight.instance.nextWay.gameObject.SetActive(false);
        }
        else
        {
            int number = 0;

            // Checks doors nStartID+1 to nStartID+LeiHenNum; nStartID 60110 with LeiHenNum 5
            // counts the same doors as FirstPrompt.
            for (int i = 1; i <= LeiHenNum; i++)
            {
                int DoorId = nStartID + i;
                if (GetDoorState(DoorId))
                {
                    number++;
                }
            }
            // trigger门显示前置语言
            ShowWomanNextWay(527, 2, LeiHenNum, number);
        }
    }
    #endregion

    #region 存取数据
    /// <summary>
    /// 设置关卡结果
    /// </summary>
    /// <param name="door_type"></param>
    public void SetResultState(int door_type)
    {
        // Always writes state 1 through DataManager, bypassing the list checks SetDoorState makes.
        DataManager.instance.SetSafeHouseDoorState(door_type, 1);
    }


    /// <summary>
    /// 设置门的id和对应状态
    /// </summary>
    /// <param name="door_type"></param>
    public void SetDoorState(int door_type)
    {
        if (door_type == 15)
        {
            Debug.LogWarning("aaaaaaaaaaaaaaaaaaaaaaaaaa");
        }
        // Row 1 of the instance table holds the needsave and dotneedsave door lists that decide
        // where a door's state is kept.
        ProtoInstanceInfo saveID = ioo.protoManager.ProtoInstanceInfoMgrTabel.@get(1);

        // 如果这个点本地要存
        if (saveID.needsave.Contains(door_type))
        {
            DataManager.instance.SetSafeHouseDoorState(door_type, 1);
        }
        else if (saveID.dotneedsave.Contains(door_type))
        {
            if (!panelFight.instance.saveIdToLocal.Contains(door_type))
            {
                panelFight.instance.saveIdToLocal.Add(door_type);
            }
        }
        else
        {
            // Doors in neither list are written through DataManager the same way as needsave
            // doors.
            DataManager.instance.SetSafeHouseDoorState(door_type, 1);
        }

        // 存完再传 大厅中 为了解决从大厅出去 继续关卡的时候 只能正序的问题
        if (SceneManager.instance.currentSceneId == 90101)
        {
            ioo.dataManager.ClentToServer();
        }
    }

    /// <summary>
    /// 返回door状态
    /// </summary>
    /// <param name="door_type"></param>
    /// <returns></returns>
    public bool GetDoorState(int door_type)
    {
        // Reads the same table row as SetDoorState, so both methods classify doors the same way.
        ProtoInstanceInfo saveID = ioo.protoManager.ProtoInstanceInfoMgrTabel.@get(1);

        // 如果这个点本地要存
        if (saveID.dotneedsave.Contains(door_type))
        {
            // The in-memory list wins; otherwise a value under the PlayerPrefs key
            // "SetSafeHouseDoorState_" plus the door ID is consulted only when that key exists.
            if (panelFight.instance.saveIdToLocal.Contains(door_type))
            {
                return true;
            }
            else
            {
                if (PlayerPrefs.HasKey("SetSafeHouseDoorState_" + door_type))
                {
                    // A stored 0 reads as closed; any other stored value reads as open.
                    if (DataManager.instance.GetSafeHouseDoorState(door_type) == 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    if (panelFight.instance.saveIdToLocal.Contains(door_type))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
        else if (saveID.needsave.Contains(door_type))
        {
            // needsave doors are read straight from DataManager, where 0 means not set.
            if (DataManager.instance.GetSafeHouseDoorState(door_type) == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        // IDs in neither list are persisted by SetDoorState, so they read the stored value too.
        return DataManager.instance.GetSafeHouseDoorState(door_type) != 0;
    }
    #endregion

    #region 判断类型
    public bool curLevelOpen(int id)
    {
        bool isOrNoOpen = false;

        // IDs 101012, 301011 and 201092 always count as open and are added to openID on first
        // query, so EnterLevel can load them afterwards.
        if (id == 101012 || id == 301011 || id == 201092)
        {
            isOrNoOpen = true;

            if (!UnitManager.instance.openID.Contains(id))
            {
                UnitManager.instance.openID.Add(id);
            }
        }
        else
        {
            // Every other ID is open only if it is already in openID.
            if (UnitManager.instance.openID.Contains(id))
            {
                isOrNoOpen = true;
            }
            else
            {
                isOrNoOpen = false;
            }
        }

        return isOrNoOpen;
    }
    #endregion

    #region 门 射线检测
    public void ChangeCameraTriggerState(bool isPuse)
    {
        // CameraTrigger.isPause is static, so this pauses or resumes every camera trigger at once.
        CameraTrigger.isPause = isPuse;
    }
    #endregion

    #region 技能
    /// <summary>
    /// 判断技能是否开启
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public bool GetSkillState(int skillId)
    {
        return DataManager.instance.CurrentSkillIsOpen(skillId);
    }
    #endregion

    #region 控制捞龙时显示捞龙血量
    /// <summary>
    /// 控制捞龙时显示捞龙血量
    /// </summary>
    /// <param name="isShow"></param>
    public void FSMShowLaolongHP(bool isShow)
    {
        panelFight.instance.laolong.SetActive(isShow);
    }

    /// <summary>
    /// 判断笼子是否空了
    /// </summary>
    public bool GetLaoLongBoxState()
    {
        // 如果问是 那么执行捞龙血槽界面 和 经验动画
        if (panelFight.instance.isEnterLaolongBox)
        {
            // 穿进来的LevelId
            int isLaoLong = ProtoManager.instance.Protoinstance_levelMgrTable.@get(SceneManager.instance.currentSceneId).curLevelQiulongId;

            // 如果是捞龙就打开 动画二类
            if (isLaoLong == 401001)
            {
                panelFight.instance.laolong.SetActive(true);
                EventSystemManager.instance.ExcuteEvent("OnLaoLongOpen");
            }

            return true;
        }

        return false;
    }
    #endregion

    #region 检查面板打开状态给动画 调用
    /// <summary>
    /// 当前页面是否打开了
    /// </summary>
    /// <returns></returns>
    public bool PanelIsOpen()
    {
        // True only while the panelKillMonsterReward panel is open.
        if (UIManager.instance.getUIPanelState("panelKillMonsterReward"))
        {
            return true;
        }

        return false;
    }
    #endregion

    #region 解除封印显示材料

    /// <summary>
    /// 显示解除封印材料面板
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowNeedMaterialBox(bool isShow)
    {
    }

    public void OpenNeedMaterial(int laolongId)
    {
        // Hides the survey button and the joystick, which also stops the player, before the
        // material panel opens.
        panelFight.instance.surveyBtn.SetActive(false);
        NewShowPanelJoystick(false);
        UIManager.instance.showUIPanel("panelNeedMaterialKB", UIMask.Nothing, 11);
        // Lua receives the cage ID after the panel has been shown.
        LuaManager._instance.CallMethodLua("SetLaoLongID", "panelNeedMaterialKB", laolongId);
    }
    #endregion

    #region 获得主角当前属性
    /// <summary>
    ///  获得主角当前属性
    /// type 0 hp
    /// type 1 mp
    /// type 2 角色类型
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetCurrentPlayerInfo(int type)
    {
        switch (type)
        {
            // Type 0 returns current HP, 1 returns total delirium, 2 returns the role type, and
            // anything else returns 0.
            case 0:
                return UnitManager.instance._mainPlayer.SelfData.currentHp;
            case 1:
                if (UnitManager.instance._mainPlayer.SelfData.deliriousCount == 0)
                {
                    return UnitManager.instance._mainPlayer.SelfData.currentDelirious;
                }
                else
                {
                    // Total delirium is the current value plus one full maximum per stored count;
                    // current 30, count 2 and maximum 100 give 230.
                    int val = UnitManager.instance._mainPlayer.SelfData.currentDelirious + (UnitManager.instance._mainPlayer.SelfData.deliriousCount * UnitManager.instance._mainPlayer.SelfData.selfData.maxDelirious);
                    return val;
                }
            case 2:
                return UnitManager.instance.roleTypeId;

            default:
                return 0;
        }
    }
    #endregion
    #region 材料收集
    /// <summary>
    /// 是否满足开启条件
    /// </summary>
    /// <returns></returns>
    public bool CanOpenGetMaterialPanel(int pictureID)
    {
        float ratio = 0.25f; //消耗范围
        // The die-survey button is hidden even when the check below fails.
        panelFight.instance.dieSurveyBtn.SetActive(false);

        #region 加技能  //增加判断条件-->判断当前需要符石是否足够
        // 坚忍
        if (UnitManager.instance.roleTypeId == 2)
        {
            float haopan = DataManager.instance.GetFloatSkillValue(52);

            haopan = haopan == 0 ? DataManager.instance.GetFloatSkillValue(51) : haopan;

            ratio = haopan == 0 ? ratio : haopan;
        }

        Protopicture_Library protopictureLibrary = ioo.protoManager.ProtoPicture_LibraryMgrTabel.@get(pictureID);

        int Cost = protopictureLibrary.curLevelCostIns;

        // Opening needs experience at least equal to the picture's cost; a cost of 50 with 50
        // experience passes.
        if (Cost <= UnitManager.instance.curExp)
        {
            return true;
        }
        #endregion
        return false;
    }

    /// <summary>
    /// 打开材料收集
    /// </summary>
    public void OpenGetMaterial(int pictureLibirayId)
    {
        // Hides the survey button and the joystick, opens the panel, passes the picture ID to Lua
        // and stops monster pursuit.
        panelFight.instance.surveyBtn.SetActive(false);
        NewShowPanelJoystick(false);
        UIManager.instance.showUIPanel("panelGetMaterialKB", UIMask.Nothing, 11);
        LuaManager._instance.CallMethodLua("SetPictureLibirayID", "panelGetMaterialKB", pictureLibirayId);
        StopMonstorAI(true);
    }
    #endregion

    #region 更换装备衣服
    public void ChangePlayerMeshRander(int clothId)
    {
        ProtoitemMessage clothInfo = ProtoManager.instance.ProtoItemMessageMgr.@get(clothId);

        // The prototype's inHandItem names a material asset here, loaded on the main thread as a
        // Player asset.
        Material mat = ioo.resourcesManager.AddAssetOnMainThread(clothInfo.inHandItem, AssetType.Player, AssetExtension.mat).mainAsset as Material;

        // 内部类型
        if (UnitManager.instance.roleTypeId == 1)
        {
            mainPlayer.transform.Find("Object01").GetComponent<SkinnedMeshRenderer>().material = mat;
        }
        else
        {
            mainPlayer.GetComponentInChildren<SkinnedMeshRenderer>().material = mat;
        }
    }
    #endregion

    public bool GetSeeEffectState()
    {
        return panelFight.instance.isOnClickSeeEffectBtn;
    }

    #region 播放背景音乐
    public void SetBackGroundMusic(bool isPlay)
    {
        if (isPlay)
        {
            AudioManager.instance.PlayBackGround();
        }
        else
        {
            AudioManager.instance.StopBackGround();
        }
    }
    #endregion

    #region 保存本地遗物
    /// <summary>
    /// 本地同步
    /// </summary>
    public void CurrentClentToServer()
    {
        // Pushes data to the server first, then rebuilds the relic list from the stored equipment.
        DataManager.instance.ClentToServer();
        SaveReliceToLocalList();
    }

    /// <summary>
    /// 删除遗物的时候保存遗物
    /// </summary>
    public void SaveReliceToLocalList()
    {
        // 重复添加 需要移除
        panelFight.instance.relicesList.Clear();

        // 获取本地
        Dictionary<int, BagItemInfo> info = DataManager.instance.GetEquipInfoDic();

        foreach (var v in info)
        {
            int playItemBaseId = int.Parse(v.Key.ToString().Substring(0, 4));

            ProtoitemMessage selfInfo = ioo.protoManager.ProtoItemMessageMgr.@get(playItemBaseId);

            // Keeps prototypes of item type 6 that belong to the current role, once per prototype
            // ID even when several instances exist.
            if (selfInfo.itemType == 6 && !panelFight.instance.relicesList.Contains(selfInfo.id) && v.Value.roleType == UnitManager.instance.roleTypeId)
            {
                panelFight.instance.relicesList.Add(selfInfo.id);
            }
        }
    }
    #endregion

    #region 现金交易
    public void ShowInsShop()
    {
        // Closes the fight panel's buttons before any shop or task panel opens.
        panelFight.instance.CloseUIBotton();


        #region 添加currentTask = 0 来判断是否取到了对象 防止 没有的时候报错
        // Without an open task panel or a current task, the instance shop opens instead.
        if (panelFight.instance.isOpenTaskPanel && ioo.dataManager.GetCurrentTask().Count != 0)
        {
            PrototaskKB CompositeItemInfo = ioo.protoManager.protoTaskKBMgrTabel.@get(ioo.dataManager.GetCurrentTask()[0]);

            // Entries 0 and 1 of the current task are its task ID and a reward ID; when that ID
            // equals the task's reward, the receive-item panel opens, otherwise the
            // material-exchange panel does.
            if (CompositeItemInfo.getReward == ioo.dataManager.GetCurrentTask()[1])
            {
                UIManager.instance.showUIPanel("panelReceiveItemKB", UIMask.Normal, 11);

                LuaManager._instance.CallMethodLua("SetCompositeID", "panelReceiveItemKB", CompositeItemInfo.getReward);
            }
            else
            {
                UIManager.instance.showUIPanel("panelChangeMaterialKB", UIMask.DarkMask, 11);

                // The exchange panel is reparented under UIManager's transform once it is shown.
                UIManager.instance.getUIPanel("panelChangeMaterialKB").obj.transform.parent = UIManager.instance.transform;
            }
        }
        else
        {
            UIManager.instance.showUIPanel("panelInsShop", UIMask.DarkMask, 11);

            UIManager.instance.getUIPanel("panelInsShop").obj.transform.parent = UIManager.instance.transform;
        }
        #endregion
    }
    #endregion

    #region 播放触手特效
    /// <summary>
    /// 播放触手特效
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="EffectID"></param>
    public void TentacleEffect(GameObject obj, int EffectID)
    {
        // Effect 1 hides child 1 and shows child 2, effect 2 reverses that, and other values
        // change nothing; the object needs at least three children.
        if (EffectID == 1)
        {
            obj.transform.GetChild(1).gameObject.SetActive(false);

            obj.transform.GetChild(2).gameObject.SetActive(true);

        }
        else if (EffectID == 2)
        {
            obj.transform.GetChild(1).gameObject.SetActive(true);

            obj.transform.GetChild(2).gameObject.SetActive(false);
        }
    }
    #endregion

    #region 播放眼睛完美缝合特效
    /// <summary>
    /// Holds the most recently attached eye effect; each call overwrites it.
    /// </summary>
    GameObject eyeEffect;
    public void EyeEffectBtn(GameObject go)
    {
        // Hides child 1 of the target and attaches a pooled Effect_sp_jiejiemen_S_die instance at
        // zero local offset, rotation and unit scale.
        go.transform.GetChild(1).gameObject.SetActive(false);
        eyeEffect = EffectManager.instance.GetInstance("Effect_sp_jiejiemen_S_die");
        eyeEffect.transform.parent = go.gameObject.transform;
        eyeEffect.transform.localPosition = new Vector3(0, 0, 0);
        eyeEffect.transform.localEulerAngles = new Vector3(0, 0, 0);
        eyeEffect.transform.localScale = new Vector3(1, 1, 1);
    }
    #endregion

    #region 播放完美裂开特效
    GameObject BigeyeEffect;

    /// <summary>
    /// 播放完美裂开特效
    /// </summary>
    /// <param name="go"></param>
    public void CloseCrackEffect(GameObject go, string EffectName)
    {
        // Same steps as EyeEffectBtn but the effect name is passed in.
        go.transform.GetChild(1).gameObject.SetActive(false);
        BigeyeEffect = EffectManager.instance.GetInstance(EffectName);
        BigeyeEffect.transform.parent = go.gameObject.transform;
        BigeyeEffect.transform.localPosition = new Vector3(0, 0, 0);
        BigeyeEffect.transform.localEulerAngles = new Vector3(0, 0, 0);
        BigeyeEffect.transform.localScale = new Vector3(1, 1, 1);
    }
    #endregion

    #region 播放通用特效
    GameObject Effect;
    /// <summary>
    /// 播放通用特效
    /// </summary>
    /// <param name="go"></param>
    /// <param name="EffectName"></param>
    public void CreateEffect(GameObject go, string EffectName)
    {
        // Attaches a pooled effect under go without hiding any children.
        Effect = EffectManager.instance.GetInstance(EffectName);
        Effect.transform.parent = go.gameObject.transform;
        Effect.transform.localPosition = new Vector3(0, 0, 0);
        Effect.transform.localEulerAngles = new Vector3(0, 0, 0);
        Effect.transform.localScale = new Vector3(1, 1, 1);
    }
    #endregion

    #region 调AI位置
    public void PlayerAIposition(GameObject obj,GameObject position)
    {
        // Copies local position and rotation, so the result matches the target in world space only
        // when both objects share the same parent.
        obj.transform.localPosition =position.transform .localPosition;
        obj.transform.localEulerAngles = position.transform.localEulerAngles;
    }
    #endregion

    #region 关闭特效
    /// <summary>
    /// 关闭特效
    /// </summary>
    /// <param name="obj"></param>
    public void CloseEffect(GameObject obj)
    {
        obj.SetActive(false);
    }
    #endregion

    #region 睁眼状态下控制是否扣血
    public void StopLoseblood(bool isLose)
    {
        panelFight.instance.ChangeBlood(isLose);
    }
    #endregion

    #region 睁眼状态下控制是否扣除代谢值
    public void StopLoseDei(bool isLose)
    {
        panelFight.instance.isStopLoseDie = isLose;
    }
    #endregion

    #region 控制睁眼按钮显示隐藏
    /// <summary>
    /// 控制睁眼按钮显示隐藏
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowSeeEffectBtn(bool isShow)
    {
        panelFight.instance.seeEffectBtn.SetActive(isShow);
    }
    #endregion

    #region 获取封印成功奖励
    /// <summary>
    /// 获取封印成功奖励
    /// </summary>
    /// <param name="AwardID"></param>
    public void GetSealAward(int AwardID)
    {
        ProtoitemMessage itemMessage = ProtoManager.instance.ProtoItemMessageMgr.@get(AwardID);

        // The award fits the bag when the carried weight plus the item weight stays within total
        // bag capacity; 18 carried plus 3 against a capacity of 20 does not fit, so the box is
        // checked next.
        bool isAddBag = instance.bagSupportWeight + itemMessage.itemweight <= Singleton<BagManager>.instance.GetAllBagWeight();
        bool isAddBox = Singleton<BagManager>.instance.boxWeight + itemMessage.itemweight <= Singleton<BagManager>.instance.mostBoxWeight;
        // The bag is preferred over the box; if neither has room, nothing is added but the reward
        // panel still opens.
        if (isAddBag || isAddBox)
        {
            // 添加优先级，如果是要材料有优先级的话，第一个添加到背包中，第二个添加到箱子里面
            if (isAddBag)
            {
                // 优先添加到背包
                BagManager.instance.PutInBag(AwardID, 1);
            }
            else
            {
                // 添加到箱子中
                BagManager.instance.PutInBox(AwardID);
            }
        }
        //显示奖励界面
        UIManager.instance.showUIPanel("panelReceiveItemKB", UIMask.Normal, 11);
        LuaManager._instance.CallMethodLua("SetCompositeID", "panelReceiveItemKB", AwardID);
    }
    #endregion

    #region 封印成功
    /// <summary>
    /// 封印成功
    /// </summary>
    /// <param name="TextID"></param>
    public void SealSucceed(int TextID)
    {
        // PromptId is set before the text panel opens.
        UIManager.instance.PromptId = TextID;
        UIManager.instance.showUIPanel("panelTextKB", UIMask.Nothing, 11);

        StartCoroutine(ClosePanelTxet());

    }
    IEnumerator ClosePanelTxet()
    {
        // The panel closes itself after three seconds unless it was already closed.
        yield return new WaitForSeconds(3);
        if (UIManager.instance.getUIPanelState("panelTextKB"))
        {
            ioo.uiManager.DestroyUIPanel("panelTextKB");
        }
    }
    #endregion

    #region 获取状态是否为睁眼
    public bool GetOpenEyesState()
    {
        return panelFight.instance.isOnClickSeeEffectBtn;
    }
    #endregion

    #region 猴子关卡调查按钮显示隐藏
    /// <summary>
    /// 猴子关卡调查按钮显示隐藏
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowOrHideSurveyBtn(bool isShow)
    {
        // The click flag and the button's visibility are set together.
        panelFight.instance.isOnClickSurveyBtn = isShow;
        panelFight.instance.surveyBtn.SetActive(isShow);
    }

    public void SHowSurveyBtn()
    {
        if (panelFight.instance)
        {
            // The survey button comes back only while the see-effect state is on.
            if (panelFight.instance.isOnClickSeeEffectBtn)
            {
                panelFight.instance.surveyBtn.SetActive(true);
            }
        }

    }
    #endregion

    #region 开启捞龙调查动画
    public void ChangeLaoLongBool(bool isChange)
    {
        laolongSurvey = isChange;
    }

    public void LaoLongSurBtn(bool isShow)
    {
        // Does nothing unless ChangeLaoLongBool(true) was called; showing also switches the button
        // to sprite variant 3.
        if (laolongSurvey)
        {
            if (isShow)
            {
                ChangeDrawUI(3);
            }
            ShowOrHideSurveyBtn(isShow);

        }
    }
    #endregion

    #region 单包引导
    public void SteEyeGuideShow(bool isShow)
    {
        if (panelFight.instance.UseEye != null)
        {
            // The eye guide runs once: only when guidance step 3 is still 0.
            if (isShow && DataManager.instance.GetBeginnerGuidance(3) == 0)
            {
                // Turns off an active see-effect before the guide appears.
                if (panelFight.instance.isOnClickSeeEffectBtn)
                {
                    panelFight.instance.CloseEyesEffect();
                }
                panelFight.instance.IsEyeGuideOpen = true;
                panelFight.instance.UseEye.SetActive(true);
                panelFight.instance.UseEye.GetComponent<UILabel>().text = ioo.protoManager.ProtoLanguageKBMgrTabel.@get(532).character.ToString();
                // Pauses the game while the guide is shown and marks step 3 done, so the guide
                // will not show again.
                Time.timeScale = 0;
                DataManager.instance.SetBeginnerGuidance(3, 1);
                panelJoystick.instance.openBagBtn.SetActive(false);
                panelJoystick.instance.gameObject.SetActive(false);
            }
            else
            {
                // Any call that does not show the guide, including isShow true after the step was
                // done, hides it, shows the joystick and resumes time.
                panelFight.instance.IsEyeGuideOpen = false;
                panelFight.instance.UseEye.SetActive(false);
                panelJoystick.instance.openBagBtn.SetActive(true);
                panelJoystick.instance.gameObject.SetActive(true);
                Time.timeScale = 1;
            }
        }
    }
    #endregion

    #region 图鉴图库引导
    /// <summary>
    /// 图鉴图库引导
    /// </summary>
    /// <param name="isShow"></param>
    public void picture(bool isShow)
    {
        if (panelFight.instance.pictureGuide != null)
        {
            if (isShow)
            {
                // Unlike the eye guide there is no one-time flag, so every true call pauses time
                // and shows the guide with text 46.
                panelFight.instance.pictureGuide.SetActive(true);
                panelFight.instance.pictureGuide.GetComponent<UILabel>().text = ioo.protoManager.ProtoLanguageKBMgrTabel.@get(46).character.ToString();
                Time.timeScale = 0;
                panelJoystick.instance.openBagBtn.SetActive(false);
                panelJoystick.instance.gameObject.SetActive(false);
                panelFight.instance.seeEffectBtn.SetActive(false);
            }
            else
            {
                panelFight.instance.pictureGuide.SetActive(false);
                panelJoystick.instance.openBagBtn.SetActive(true);
                panelJoystick.instance.gameObject.SetActive(true);
                Time.timeScale = 1;
                // Resumes time and restores the see-effect button the guide hid.
                panelFight.instance.seeEffectBtn.SetActive(true);
            }
        }
    }
    #endregion

    #region 创建案件状态保存
    /// <summary>
    /// 返回当前tD下标
    /// </summary>
    public void ReturnUseTd()
    {
        panelFight.instance.curPlayerUseItemId = 0;
    }
    #endregion

    #region 封印魔封面板按钮图片显示
    public void ChangeDrawUI(int BtnEnumeration)
    {
        // 1, 2 and 3 pick the survey button's sprite, and other values leave it unchanged; the
        // button's normalSprite is set as well so it does not revert to the old sprite.
        if (BtnEnumeration == 1)
        {
            panelFight.instance.surveyBtn.GetComponent<UISprite>().spriteName = "Common_Icon_tansuo";
            panelFight.instance.surveyBtn.GetComponent<UIButton>().normalSprite = "Common_Icon_tansuo";
        }
        else if (BtnEnumeration == 2)
        {
            panelFight.instance.surveyBtn.GetComponent<UISprite>().spriteName = "Common_Icon_CS";
            panelFight.instance.surveyBtn.GetComponent<UIButton>().normalSprite = "Common_Icon_CS";
        }
        else if (BtnEnumeration == 3)
        {
            panelFight.instance.surveyBtn.GetComponent<UISprite>().spriteName = "Common_Icon_XW";
            panelFight.instance.surveyBtn.GetComponent<UIButton>().normalSprite = "Common_Icon_XW";
        }
    }
    #endregion

    #region 调研重做
    /// <summary>
    /// 检测是否可以打开封印面板
    /// </summary>
    /// <param name="PictureId"></param>
    public bool OpenInsNeed(int PictureId)
    {
        // Returns true whatever the check finds.
        panelFight.instance.CheckIsCanOpenPicture(PictureId);
        return true;
    }
    public void AddIns(int InsVal)
    {
        panelFight.instance.AddInsInPlayer(InsVal);
    }

    public void AddCrackIns(int InsID)
    {
        panelFight.instance.SetExpSlider(InsID, 1);
    }
    /// <summary>
    /// 打开背包
    /// </summary>
    public void CrackOpenBag()
    {
        // Sets the panel flags and bag mode 1 before opening the bag panel, then hides the
        // joystick sprite and the story button.
        panelFight.instance.isShowItem = true;
        panelJoystick.instance.isFight = false;
        panelFight.instance.openBagType = 1;
        ioo.uiManager.showUIPanel("panelBagKB", UIMask.Nothing, 11);
        panelJoystick.instance.isShowSprite(false);
        panelFight.instance.ShowStoryBtn.SetActive(false);
        PanelBagControll.instance.ChangeBagType();
    }
    #endregion

    #region 裁断界面面板关闭
    /// <summary>
    /// 裁断界面面板关闭
    /// </summary>
    public void CloseSurveyBtn()
    {
        if (panelFight.instance)
        {
            panelFight.instance.surveyBtn.SetActive(false);
            panelFight.instance.isOnClickSurveyBtn = false;
        }
    }
    #endregion

    #region 材料合成

    public void ShowSynthetize()
    {
        ioo.uiManager.showUIPanel("panelSynthetize", UIMask.Nothing, 11);

    }
    #endregion

    #region 计算背包总共的重量
    /// <summary>
    /// 计算背包总共的重量
    /// </summary>
    public int GetBagWeight()
    {
        // Sums prototype weights of stored equipment owned by the current role; items of weight 2
        // and 5 for role 1 give 7, and a role other than 1 or 2 gives 0.
        int weight = 0;
        Dictionary<int, BagItemInfo> info = DataManager.instance.GetEquipInfoDic();

        foreach (var v in info)
        {
            // Uses the first four digits of each stored instance ID, as elsewhere in this class.
            int playItemBaseId = int.Parse(v.Key.ToString().Substring(0, 4));

            ProtoitemMessage playItemInfo = ProtoManager.instance.ProtoItemMessageMgr.@get(playItemBaseId);

            if (UnitManager.instance.roleTypeId == 1 && v.Value.roleType == 1)
            {
                weight += playItemInfo.itemweight;
            }
            else if (UnitManager.instance.roleTypeId == 2 && v.Value.roleType == 2)
            {
                weight += playItemInfo.itemweight;
            }
        }
        return weight;
    }
    #endregion

    #region 简单小功能
    //切换场景界面关闭
    public void CloseSendLong()
    {
        if (ioo.uiManager.getUIPanelState("panelChangeScene"))
        {
            UIManager.instance.DestroyUIPanel("panelChangeScene");
        }
    }

    /// <summary>
    /// 是否为蓝衣服
    /// </summary>
    /// <returns></returns>
    public bool IsBlueClothes()
    {
        // Only cloth 8005 returns true.
        if (UnitManager.instance.curClothId == 8005) return true;
        return false;
    }

    public int Circuit()
    {
        if (UnityEngine.Random.Range(1, 4) >= 1 || UnityEngine.Random.Range(1, 4) <= 3)
        {
            return UnityEngine.Random.Range(1, 4);
        }

        return 4;
    }

    public void BookShow(bool isShow)
    {
        isBookShow = isShow;
    }

    public void ChangeBookShow()
    {
        // Hides the survey button only if the book was showing, then clears the flag either way.
        if (isBookShow)
        {
            CloseSurveyBtn();
        }
        isBookShow = false;
    }

    public void PianoShow(bool isShow)
    {
        isPianoShow = isShow;
    }
    #endregion

    #region 关掉切代效果
    public bool GetDoorIsHurt()
    {
        // While the flag is set a 0.7-second coroutine is started on each call to clear it; calls
        // within that window still return true.
        if (isDoorHurt)
        {
            StartCoroutine(ChangeDoorHurt());
        }
        return isDoorHurt;
    }

    IEnumerator ChangeDoorHurt()
    {
        yield return new WaitForSeconds(0.7f);

        isDoorHurt = false;
    }

    public void ChangeDoorHurtState()
    {
        isDoorHurt = false;
    }

    public void ChangeDoorHurtState2()
    {
        isDoorHurt = true;
    }
    #endregion

    #region 解除封印完毕睁眼
    public void ShowEyeBtn(bool isShow)
    {
        if (panelFight.instance.seeEffectBtn != null)
        {
            // The see-effect button and the metabolism drain move in opposite directions: showing
            // the button lets the drain run, hiding it stops the drain.
            panelFight.instance.seeEffectBtn.SetActive(isShow);
            StopLoseDei(!isShow);
        }
    }
    #endregion

    #region 将扣除的血值设定为1
    /// <summary>
    /// 将扣除的血值设定为1
    /// </summary>
    public void SetBloodAndDis()
    {
        // Leaves the player at 1 HP with no delirium, neither in the current value nor in stored
        // counts.
        UnitManager.instance._mainPlayer.SelfData.currentHp = 1;
        UnitManager.instance._mainPlayer.SelfData.deliriousCount = 0;
        UnitManager.instance._mainPlayer.SelfData.currentDelirious = 0;
    }
    #endregion

    #region 任务
    public void ShowTaskBtn()
    {
        // The flag is set even when the button stays hidden; the button shows only with a current
        // task and isShowTaskBtn set.
        panelFight.instance.isCloseBagShowTaskBtn = true;
        if (ioo.dataManager.GetCurrentTask().Count != 0 && panelFight.instance.isShowTaskBtn)
        {
            panelFight.instance.TaskBtn.SetActive(true);
        }
        else
        {
            panelFight.instance.TaskBtn.SetActive(false);
        }
    }
   
    public void HideTaskBtn()
    {
        // Acts only while panelFight1 is open.
        if (ioo.uiManager.getUIPanelState("panelFight1"))
        {
            panelFight.instance.isCloseBagShowTaskBtn = false;
            panelFight.instance.isShowTaskBtn = true;
            panelFight.instance.TaskBtn.SetActive(false);
        }
    }
    public int GetCurrentTaskStoryID()
    {
        int storyID = 0;
        // Uses entry 0 of the current task as the task ID and entry 2 as an index into its
        // character list, so the task list needs at least three entries.
        PrototaskKB CompositeItemInfo = ioo.protoManager.protoTaskKBMgrTabel.@get(ioo.dataManager.GetCurrentTask()[0]);
        storyID = CompositeItemInfo.characterList[ioo.dataManager.GetCurrentTask()[2]];
        return storyID;
    }
    #endregion

    #region 调用趴下的函数

    public void StartLay()
    {
        LayStateController._instance.StartLay();
    }

    public void ChanegOverState(bool IsOver)
    {
        // Acts only while panelFight1 is open.
        if (ioo.uiManager.getUIPanelState("panelFight1"))
        {
            panelFight.instance.CanOver = IsOver;
        }

    }
    #endregion

    #region 判断战斗面板是否打开
    /// <summary>
    /// 判断战斗面板是否打开
    /// </summary>
    public bool PanelFightOpen()
    {
        if (UIManager.instance.getUIPanelState("panelFight1"))
        {
            return true;
        }

        return false;
    }
    #endregion

    #region 添加衣服
    public void AddClothes()
    {
        // The cloth ID is fixed, so the four-digit prefix is the ID itself, 8007.
        int itemID = 8007;

        int itemBaseID = int.Parse(itemID.ToString().Substring(0, 4));

        ProtoitemMessage itemMessage = ProtoManager.instance.ProtoItemMessageMgr.@get(itemBaseID);

        // 关卡道具列表已有该道具 那么返回
        if (panelFight.instance.weaponIdList2.Contains(itemID))
        {
            return;
        }

        // 如果能穿需要加道具到关卡
        panelFight.instance.weaponIdList2.Add(itemID);
        // Added to the level lists and the equip map with use count 1; the map entry is kept if it
        // already exists.
        panelFight.instance.curLevelItemList.Add(itemID);
        BagItemInfo info = Singleton<BagManager>.instance.AddBagItemInfo(itemID, 1, 0);
        if (!Singleton<panelFight>.instance.equipInfoList.ContainsKey(itemID))
        {
            Singleton<panelFight>.instance.equipInfoList.Add(itemID, info);
        }


        #region 如果是被门挤掉下面的关卡就不进行本地存储 只用添加进equipinfoList

        // 如果是被门切掉下来的那么没有本地存储（开始关卡ID）
        if (SceneManager.instance.currentSceneId == 90101)
        {
            BagItemInfo info1 = Singleton<BagManager>.instance.AddBagItemInfo(itemID, itemMessage.useTime, 0);
            DataManager.instance.SetEquipInfoList(itemID, info1, 1);
        }
        #endregion
    }

    public bool IsCollectAll()
    {
        // True when the relics on the desk equal the number of relic slots; two empty collections
        // also count as all collected.
        if (Singleton<BagManager>.instance.relicsOnDesk.Count == Singleton<BagManager>.instance.relicBgDic.Count)
        {
            return true;
        }

        return false;
    }

    public void ShowClothes(bool isShow)
    {
        // Acts only while panelFight1 is open.
        if (UIManager.instance.getUIPanelState("panelFight1"))
        {
            panelFight.instance.FinalTips2Lable.SetActive(isShow);
        }
    }

    public void ShowTeamMember()
    {
        if (UIManager.instance.getUIPanelState("panelFight1"))
        {
            panelFight.instance.TeamMember.SetActive(true);
        }
    }

    #endregion

    #region 停止背景音乐
    public void StopBackGroundAudio()
    {
        AudioManager.instance.StopBackGround();
    }
    #endregion

    #region 修改材质贴图 文字相关
    public void SetLeadTexture(GameObject Quad, string TextName)
    {
        // Language ID 1 keeps the meshes' existing materials.
        if (ioo.dataManager.languageid == 1)
        {
            return;
        }
        if (TextName == null)
        { return; }

        // Includes inactive children, so hidden quads are updated too.
        var quadmat = Quad.GetComponentsInChildren<MeshRenderer>(true);

        foreach (var v in quadmat)
        {
            // Each renderer gets its own new material built from the named shader.
            Material shuang_Joy = new Material(Shader.Find("Shader Forge/Effect_mult_shuang01"));
            // The texture name is the base name, an underscore and the language ID; "Title" with
            // language 2 looks up "Title_2".
            string TextureName = TextName + "_" + ioo.dataManager.languageid;
            Texture leadTex = ioo.uiManager.GetTextureResource(TextureName);
            // A missing texture stops the whole loop, so renderers already handled keep the new
            // material and the rest keep their old one.
            if (leadTex == null)
            {
                return;
            }
            Texture xunhuanTex = ioo.uiManager.GetTextureResource("effect_xunhuan_026");
            shuang_Joy.SetTexture("_node_1699", leadTex);
            shuang_Joy.SetTexture("_node_3847", xunhuanTex);
            // The materials array is cut to a single slot before the new material is assigned, so
            // the renderer ends with exactly that one material.
            v.materials = new Material[1];

            v.material = shuang_Joy;
        }

    }
    #endregion
}
