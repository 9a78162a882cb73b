/*
 * Drives the 3D side of a treasure improvement screen: it plays workbench animations on a child of
 * a scene object, moves the main camera along preset paths, picks materials for one-tap filling,
 * sends level-up and star-up requests, and animates the experience slider. Awake must run first,
 * because it finds the scene object and the workbench that the animation, slot effect and camera
 * methods use. Data passes to Lua functions called by name, which receive the chosen materials and
 * drive UI effects. getBagData, getFitData and cailiao share needExp and addExp as a running
 * experience total.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class panelTreasureCombine3D : MonoBehaviour
{
    /// <summary>
    /// instance returns whichever object ran Awake last.
    /// </summary>
    private static panelTreasureCombine3D _instance;
    public static panelTreasureCombine3D instance
    {
        get
        {
            return _instance;
        }
    }
    
    CameraPathBezierAnimator _mCameraPath;
    private GameObject _mainCamera;
    private CameraPathBezierAnimator _cameraPath_ReturnScene;
    private CameraPathBezierAnimator _cameraPath_EnterScene;
    //私有数据成员
    private bool _bCheckPathFinish = true;

    public UISlider ExpSlider;
    /// <summary>
    /// Total seconds for one whole slider run, however many level-ups it covers.
    /// </summary>
    private const float _EXP_SLIDER_MOVE_TOTAL_TIME = 2.5f;
    /// <summary>
    /// Seconds into showUIEffect before the improved treasure is refreshed in Lua.
    /// </summary>
    private const float _DELAY_TIME_UI_REFRESH = 1.8f;
    private int _expSliderTimesTotal;
    private int _expSliderTimesCounter;
    private float _expSliderFinalValue;
    private bool _bStartExpSliderMove;
    private float _expSliderMoveSpeed;

    //额外的逻辑成员数据
    [HideInInspector]
    public List<uint> ListMaterialSlot = new List<uint>();

    private long _improveItemID;
    //播放改变装备强化/升星界面
    private GameObject temp;
    private Animation aniWorkbench;
    private bool bAnimationPlaying = false;
    static string ANIMATION_IDLE_01 = "CZ_zhuangbeishengji_idle";
    static string ANIMATION_IDLE_02 = "CZ_zhuangbeishengji_idle_02";
    static string ANIMATION_UPGRADE_01 = "CZ_zhuangbeishengji_upgrade_01";
    static string ANIMATION_UPGRADE_02 = "CZ_zhuangbeishengji_upgrade_02";
    static string ANIMATION_UPGRADE_03 = "CZ_zhuangbeishengji_upgrade_03";
    static string ANIMATION_UPGRADE_04 = "CZ_zhuangbeishengji_upgrade_04";
    static string Effect_EquipLight = "Effect_EquipLight";
    static string Effect_EquipMain = "Effect_EquipMain";
    static string Effect_EquipSlot = "Effect_EquipSlot";
    private string currName;
    private Transform tf;
    private Transform slotTransform;
    /// <summary>
    /// needExp is the experience still needed to reach the level cap, and addExp is the total from
    /// the materials chosen so far; getBagData resets both.
    /// </summary>
    private int needExp;
    private int addExp;
    void Awake()
    {
        _instance = this;
        temp = GameObject.Find("chengzhangjiemian(Clone)");

        tf = temp.transform.FindChild("CZ_zhuangbeishengji");
        aniWorkbench = tf.GetComponent<UnityEngine.Animation>();
        bAnimationPlaying = false;
        // The workbench starts in the first idle loop.
        aniWorkbench.Play(ANIMATION_IDLE_01);
        aniWorkbench.wrapMode = WrapMode.Loop;
    }
    void Start()
    {
        _mainCamera = ioo.uiManager.mainCamera.gameObject;
    }

    public void SetSlotEffect(bool tag = true)
    {
        // Toggles only the Slot2 and Slot4 children of the slot effect; a child that is not found
        // is skipped.
        Transform slotTransform = tf.transform.FindChild(Effect_EquipSlot + "/" + "Slot2");
        if (slotTransform != null)
            slotTransform.gameObject.SetActive(tag);

        Transform slotTransform2 = tf.transform.FindChild(Effect_EquipSlot + "/" + "Slot4");
        if (slotTransform2 != null)
            slotTransform2.gameObject.SetActive(tag);
    }
    /// <summary>
    /// Plays the clip once and sets the flag so that update_Animation switches to an idle loop when
    /// it ends.
    /// </summary>
    public void playWorkbenchAnimation(string name)
    {
        if (null != aniWorkbench)
        {
            aniWorkbench.Play(name);
            aniWorkbench.wrapMode = WrapMode.Once;
            currName = name;
            bAnimationPlaying = true;
        }

    }
    public void ReturnCameraToGrowUp(int protoID)
    {
        object[] objs;
        // The field of view comes from a Lua config value parsed as a float, so a non-numeric
        // value throws.
        objs = LuaManager._instance.CallMethodLua("GetData", "LuaConfig", "HERO_IMPROVE_SCENE_CAMERA_FOV");

        //恢复摄像机视野
        ioo.uiManager.mainCamera.fieldOfView = float.Parse(objs[0].ToString());
        //恢复摄像机位置
        ProtogrowUp a;
        // Position and rotation come from the growth table row for protoID.
        a = ioo.protoManager.ProtoGrowUpMgrTable.get(protoID);
        _mainCamera.transform.position = a.growUp_cameraPosition;
        _mainCamera.transform.rotation = Quaternion.Euler(a.growUp_cameraRotation);

    }
    public void MoveCameraToImprove()
    {
        // Picks the 4:3 path variant on 4:3 screens and makes the main camera the path's animated
        // target.
        if (ioo.uiManager.bScreen4_3)
            _cameraPath_EnterScene = temp.transform.Find("CameraPath_02/CameraPath_MainScene_SJ_4:3").gameObject.GetComponent<CameraPathBezierAnimator>();
        else
            _cameraPath_EnterScene = temp.transform.Find("CameraPath_02/CameraPath_MainScene_SJ").gameObject.GetComponent<CameraPathBezierAnimator>();

        _cameraPath_EnterScene.animationTarget = ioo.uiManager.mainCamera.transform;
        _cameraPath_EnterScene.Stop();
        _cameraPath_EnterScene.Play();
    }
    void Update()
    {
        update_ExpSliderAnimation();
        update_Animation();
    }
    //播放改变装备强化/升星界面的动画
    void update_Animation()
    {
        // When a one-shot clip ends, upgrade 01 and 04 return to idle 01 and upgrade 02 and 03
        // return to idle 02; any other clip leaves the workbench stopped.
        if (bAnimationPlaying)
        {
            if (!aniWorkbench.isPlaying)
            {
                bAnimationPlaying = false;
                if (currName == ANIMATION_UPGRADE_01 || currName == ANIMATION_UPGRADE_04)
                {
                    aniWorkbench.Play(ANIMATION_IDLE_01);
                    aniWorkbench.wrapMode = WrapMode.Loop;
                }
                else if (currName == ANIMATION_UPGRADE_03 || currName == ANIMATION_UPGRADE_02)
                {
                    aniWorkbench.Play(ANIMATION_IDLE_02);
                    aniWorkbench.wrapMode = WrapMode.Loop;
                }
            }
        }
    }

    void update_CheckCameraPath()
    {
        // Calls ShowSlots once, the first time the path percentage reaches 1 or more, then clears
        // the flag.
        if (_bCheckPathFinish && _mCameraPath.percentage >= 1)
        {//摄像机回去完成，开启UI
            _bCheckPathFinish = false;
            LuaManager._instance.CallMethodLua("ShowSlots", "panelTreasureCombine");
        }
    }

    //排序比较
    static int SortEquip(msg_class.itemdata x, msg_class.itemdata y)
    {
        // Sorts ascending by level, then grade, then item type, then proto id, with null first.
        // For example, two items at level 3 and grade 2 are ordered item type 1 before item type
        // 2.
        int compareResult = 0;
        if (x == null && y == null)
            return 0;
        else if (x != null && y == null)
            return 1;
        else if (x == null && y != null)
            return -1;

        ProtoItemInfo info_x = ioo.protoManager.ProtoItemInfoMgrTable.get(x.protoid);
        ProtoItemInfo info_y = ioo.protoManager.ProtoItemInfoMgrTable.get(y.protoid);

        if (y.level > x.level)
            compareResult = -1;
        else if (x.level == y.level)
        {
            if (info_y.grade > info_x.grade)
                compareResult = -1;
            else if (info_y.grade == info_x.grade)
            {
                if (info_y.itemType > info_x.itemType)
                    compareResult = -1;
                else if (info_y.itemType == info_x.itemType)
                {
                    if (y.protoid > x.protoid)
                        compareResult = -1;
                    else
                        compareResult = 1;
                }
            }
        }
        else
            compareResult = 1;

        return compareResult;
    }

    //获取背包装备数据
    public List<msg_class.itemdata> getBagData(long CurImproveTreasureID)
    {
        msg_class.itemdata itemdata = ioo.itemManager.GetItemDataFromItemID(CurImproveTreasureID);
        ProtoItemInfo info = ioo.protoManager.ProtoItemInfoMgrTable.get(itemdata.protoid);

        // The level cap is the treasure_max of the row for the role's current level.
        int num = ioo.protoManager.ProtoRoleTeamMgrTable.get((int)ioo.roleAttrManager.level).treasure_max;
        needExp = 0;
        addExp = 0;
        // needExp adds exp_treasure for each level from the item's level up to the cap, then
        // subtracts the experience already eaten. For example, levels 3 and 4 costing 100 and 150,
        // with 30 eaten, give 220.
        for (int i = itemdata.level; i < num; i++)
        {
            needExp += ioo.protoManager.Protoweapon_levelMgrTable.get(i).exp_treasure;
        }

        needExp -= itemdata.eatexp;
        List<msg_class.itemdata> bagList = new List<msg_class.itemdata>();
        bagList = new List<msg_class.itemdata>();

        for (int i = 0; i < ioo.itemManager.List_AllHeroMaterialData.Count; i++)
        {
            msg_class.itemdata data = ioo.itemManager.List_AllHeroMaterialData[i];
            ProtoItemInfo info2 = ioo.protoManager.ProtoItemInfoMgrTable.get(data.protoid);
            // Only type 5 items are candidates. The highest allowed item type depends on the
            // target's type: type 2 or below allows 1, type 3 allows 2, and type 4 or above allows
            // 3.
            if (info2.type == 5)
            {
                int treaNum = 0;
                if (info.itemType <= 1)
                {
                    treaNum = 1;
                }
                else
                {
                    treaNum = info.itemType - 1;
                    if (treaNum > 3)
                    {
                        treaNum = 3;
                    }
                }
                // Excludes the target itself, items with a nonzero heroid and subtype 7 items,
                // which cailiao handles separately.
                if (data.itemid != itemdata.itemid && data.heroid == 0 && info2.itemType <= treaNum && info2.subType != 7)
                {
                    bagList.Add(data);
                }
            }
        }
        bagList.Sort(SortEquip);

        int itemType = 0;
        int index = 0;
        if (bagList.Count > 0)
        {
            // Walks the sorted list with addExp as the running total. Items whose type equals
            // itemType (0 at first) are dropped. Otherwise getFitData gives the new total. If the
            // total is unchanged, the item is dropped and its type becomes itemType, which drops
            // later items of that type. If the total grew, the item is kept.
            while (index < bagList.Count)
            {
                if (itemType == ioo.protoManager.ProtoItemInfoMgrTable.get(bagList[index].protoid).itemType)
                {
                    bagList.Remove(bagList[index]);
                }
                else
                {
                    int exp = getFitData(bagList[index]);
                    if (addExp == exp)
                    {
                        itemType = ioo.protoManager.ProtoItemInfoMgrTable.get(bagList[index].protoid).itemType;
                        bagList.Remove(bagList[index]);
                    }
                    else
                    {
                        addExp = exp;
                        index++;
                    }
                }
            }
        }

        // More than four candidates, or an exact match of needExp, returns the list as it is;
        // otherwise cailiao tops it up.
        if (bagList.Count > 4 || addExp == needExp)
            return bagList;
        else
        {
            cailiao(bagList);
            return bagList;
        }
    }

    /// <summary>
    /// Returns addExp plus the item's base and eaten experience, or the unchanged addExp when that
    /// sum would pass needExp. For example, addExp 100, baseExp 50 and eatexp 20 give 170 when
    /// needExp is 200, but 100 when needExp is 150. Items above level 1 take their eaten part from
    /// Lua CalculateExp instead.
    /// </summary>
    public int getFitData(msg_class.itemdata data)
    {
        ProtoItemInfo info = ioo.protoManager.ProtoItemInfoMgrTable.get(data.protoid);

        int exp = 0;
        if (data.level <= 1)
           exp = addExp + info.baseExp + data.eatexp;
        else
        {
            object[] objs = LuaManager._instance.CallMethodLua("CalculateExp", "panelTreasureCombine", data.level, data.eatexp);
            string eat = objs[0].ToString();
            exp = addExp + info.baseExp + int.Parse(eat);
        }

        if (exp > needExp)
            return addExp;
        else
            return exp;
    }

    /// <summary>
    /// Appends subtype 7, non-advanced items in sort order, adding each one's base experience to
    /// addExp while it still fits under needExp and the list has fewer than four items. It stops at
    /// the first item that fails and changes the passed list in place.
    /// </summary>
    public void cailiao(List<msg_class.itemdata> _itemList)
    {
        List<msg_class.itemdata> list_1 = new List<msg_class.itemdata>();
        list_1 = new List<msg_class.itemdata>();
        for (int i = 0; i < ioo.itemManager.List_AllHeroMaterialData.Count; i++)
        {
            msg_class.itemdata data = ioo.itemManager.List_AllHeroMaterialData[i];
            ProtoItemInfo info = ioo.protoManager.ProtoItemInfoMgrTable.get(data.protoid);
            if (info.subType == 7 && info.IsAdvanced == 0)
                list_1.Add(data);
        }
        list_1.Sort(SortEquip);

        int nIndex = 0;
        if (list_1.Count > 0)
        {
            for (; nIndex < list_1.Count; nIndex++)
            {
                int baseExp = ioo.protoManager.ProtoItemInfoMgrTable.get(list_1[nIndex].protoid).baseExp;
                if (addExp + baseExp <= needExp && _itemList.Count < 4)
                {
                    addExp += baseExp;
                    _itemList.Add(list_1[nIndex]);
                }
                else
                    break;
            }
        }
    }

    /// <summary>
    /// An empty selection shows message box 185, reinitializing the panel if it is already open.
    /// Otherwise each chosen item id goes to Lua until Lua reports four or more placed.
    /// </summary>
    public void onBtnOneKeyPut(long CurImproveTreasureID, bool bUpStar = false)
    {
        List<msg_class.itemdata> bag = new List<msg_class.itemdata>();
        bag = getBagData(CurImproveTreasureID);
        if (bag.Count <= 0)
        {
            LuaManager._instance.CallMethodLua("SetData", "panelMessageBox", 185);
            if (ioo.uiManager.getUIPanelState("panelMessageBox"))
                LuaManager._instance.CallMethodLua("init", "panelMessageBox");
            else
                Singleton<UIManager>.instance.showUIPanel("panelMessageBox", 6, 11);
        }
        foreach (msg_class.itemdata data in bag)
        {
            ProtoItemInfo info2 = ioo.protoManager.ProtoItemInfoMgrTable.get(data.protoid);
            object[] objs = LuaManager._instance.CallMethodLua("SetCurEquipMaterialID", "panelTreasureCombine", data.itemid);
            string canPutNum = objs[0].ToString();
            if (int.Parse(canPutNum) >= 4)
                break;
        }
    }

    /// <summary>
    /// Invoked 0.1 s after the slider reaches the end: it wraps the slider to 0, counts one
    /// finished level and rearms the wrap through isSetZero.
    /// </summary>
    private void setExpSliderZero()
    {
        isSetZero = true;
        ExpSlider.value = 0;
        _expSliderTimesCounter++;
    }
    private bool isSetZero = true;
    void update_ExpSliderAnimation()
    {
        if (!_bStartExpSliderMove)
            return;

        // Example: one level-up from 0.6 to 0.3 moves 0.7 at 0.28 per second. The slider wraps
        // once, the counter reaches 1, which equals the total, and movement stops once the value
        // reaches 0.3.
        ExpSlider.value += _expSliderMoveSpeed * Time.deltaTime;

        if (ExpSlider.value >= 1 && isSetZero)
        {
            isSetZero = false;
            Invoke("setExpSliderZero", 0.1f);
        }

        // The check for the counter passing the total acts as a fallback that snaps the slider to
        // the final value.
        if (_expSliderTimesCounter == _expSliderTimesTotal && ExpSlider.value >= _expSliderFinalValue)
        {
            _bStartExpSliderMove = false;
        }
        if (_expSliderTimesCounter == _expSliderTimesTotal + 1)
        {
            _bStartExpSliderMove = false;
            ExpSlider.value = _expSliderFinalValue;
        }

        // This runs on the frame the movement stops; on later frames the method returns early at
        // the top.
        if (!_bStartExpSliderMove)//如果刚停止滚动条，则销毁突破特效
        {
            LuaManager._instance.CallMethodLua("DestroyEffect","panelTreasureCombine");
        }
    }

    public void ClearMaterialSlotData()
    {
        ListMaterialSlot.Clear();
    }
    public void AddMaterialSlotData(uint value)
    {
        ListMaterialSlot.Add(value);
    }

    //发送升级消息（突破）
    public void SendUpLevelMsg(uint improveSlot)
    {
        msg_class.up_weapon_level_c2s.Data data = new msg_class.up_weapon_level_c2s.Data();
        data.slot = improveSlot;
        // Sends the slots gathered through AddMaterialSlotData, then shows the waiting panel.
        data.consum_slots = ListMaterialSlot;
        ioo.networkManager.Send(data.msgid, data);

        ioo.uiManager.showUIPanel("panelWaiting", 6, 11);
    }
    //发送升星消息（突破）
    public void SendUpStarMsg(uint equipSlot, uint improveSlot)
    {
        // The required star-up materials are appended to ListMaterialSlot before the request is
        // built.
        getUpStarMaterialData();
        msg_class.up_weapon_grade_c2s.Data data = new msg_class.up_weapon_grade_c2s.Data();
        data.slot = improveSlot;
        data.consum_slots = ListMaterialSlot;
        data.weapon_slot = equipSlot;
        ioo.networkManager.Send(data.msgid, data);

        ioo.uiManager.showUIPanel("panelWaiting", 6, 11);
    }

    private void getUpStarMaterialData()
    {
        object[] objs = LuaManager._instance.CallMethodLua("GetCurImproveTreasureID", "panelTreasureCombine");
        string id = objs[0].ToString();
        ulong curEquipID = ulong.Parse(id);
        msg_class.itemdata _data = ioo.itemManager.GetItemDataFromItemID((long)curEquipID);
        ProtoItemInfo _info = ioo.protoManager.ProtoItemInfoMgrTable.get(_data.protoid);
        Protoequip_grade_item itemData = ioo.protoManager.ProtoEquipGradeItemMgrTabel.get(_data.protoid);

        // For each required material, takes the first matching item whose slot is not already
        // listed, so each requirement entry adds at most one slot.
        for (int i = 0; i < itemData.material_id.Count; i++)
        {
            List<msg_class.itemdata> itemList = ioo.itemManager.GetItemDataFromProtoID_Level(itemData.material_id[i], itemData.material_level[i], itemData.material_num[i], (long)curEquipID);

            for (int j = 0; j < itemList.Count; j++)
            {
                msg_class.itemdata data = itemList[j];

                bool isAdd = false;
                for (int k = 0; k < ListMaterialSlot.Count; k++)
                {
                    if ((long)ListMaterialSlot[k] == data.slot)
                    {
                        isAdd = true;
                    }
                }
                if (!isAdd)
                {
                    ListMaterialSlot.Add((uint)data.slot);
                    break;
                }
            }
        }
    }

    public void DelayShowUIEffect(float delayTime, long itemID)
    {
        // The item id is stored for showUIEffect, which is started by name so that
        // skipShowUIEffect can stop it.
        _improveItemID = itemID;
        StartCoroutine("showUIEffect", delayTime);
    }
    IEnumerator showUIEffect(float time)
    {
        // Refreshes the treasure after a fixed 1.8 seconds, then shows the success effect once
        // delayTime has passed in total. For example, a delayTime of 3 waits 1.8 and then 1.2
        // seconds.
        yield return new WaitForSeconds(_DELAY_TIME_UI_REFRESH);
        LuaManager._instance.CallMethodLua("SetImproveTreasure", "panelTreasureCombine",_improveItemID);
        yield return new WaitForSeconds(time - _DELAY_TIME_UI_REFRESH);
        LuaManager._instance.CallMethodLua("ShowSuccessUIEffect", "panelTreasureCombine");
    }
    public void skipShowUIEffect(float delayTime)
    {
        // Skipping refreshes at once and shows the success effect after delayTime.
        StopCoroutine("showUIEffect");
        StartCoroutine(showUIEffectNow(delayTime));
    }
    IEnumerator showUIEffectNow(float time)
    {
        LuaManager._instance.CallMethodLua("SetImproveTreasure", "panelTreasureCombine",_improveItemID);
        yield return new WaitForSeconds(time);
        LuaManager._instance.CallMethodLua("ShowSuccessUIEffect", "panelTreasureCombine");
    }

    public void PlayExpSliderAnimation(int upLevelNum, float startValue, float endValue)
    {
        // Speed is set so the whole distance takes _EXP_SLIDER_MOVE_TOTAL_TIME. With no level-up
        // the distance is end minus start; with n level-ups it is the rest of the current bar, n
        // minus 1 full bars, and endValue. For example, 2 level-ups from 0.5 to 0.25 cover 1.75 at
        // 0.7 per second.
        if (upLevelNum == 0)
        {
            float _moveValue = endValue - startValue;
            _expSliderMoveSpeed = System.Math.Abs(_moveValue / _EXP_SLIDER_MOVE_TOTAL_TIME);

        }
        else
        {
            float _moveValue = 1.0f * (upLevelNum - 1);
            _moveValue += (1 - startValue);
            _moveValue += (endValue);

            _expSliderMoveSpeed = System.Math.Abs(_moveValue / _EXP_SLIDER_MOVE_TOTAL_TIME);
        }

        _bStartExpSliderMove = true;
        _expSliderTimesCounter = 0;
        _expSliderTimesTotal = upLevelNum;
        _expSliderFinalValue = endValue;
        ExpSlider.value = startValue;
    }
    public void UITweenFinish(GameObject tweenObj)
    {
        // Hides the finished tween object, rewinds and re-enables the tweens on all its
        // descendants, then tells Lua the effect ended.
        tweenObj.SetActive(false);
        resetEffect(tweenObj);
        LuaManager._instance.CallMethodLua("SuccessUIEffectEnd", "panelTreasureCombine");
    }

    private void resetEffect(GameObject objEffect)
    {
        // Recurses depth first through every child, so tweens at any depth are rewound; the root's
        // own tweens are left untouched.
        int objNum = objEffect.transform.childCount;
        for(int i = 0; i< objNum;i++)
        {
            GameObject child = objEffect.transform.GetChild(i).gameObject;
            if(child != null)
            {
                resetTween(child);
                resetEffect(child);
            }
        }
    }

    private void resetTween(GameObject obj)
    {
        // Rewinds and enables each of the four tween kinds found on obj; a kind that is not
        // present is skipped.
        TweenPosition position = obj.GetComponent<TweenPosition>();
        TweenScale scale = obj.GetComponent<TweenScale>();
        TweenRotation rotation = obj.GetComponent<TweenRotation>();
        TweenAlpha alpha = obj.GetComponent<TweenAlpha>();

        if(position != null)
        {
            position.ResetToBeginning();
            position.enabled = true;
        }
        if (scale != null)
        {
            scale.ResetToBeginning();
            scale.enabled = true;
        }
        if (rotation != null)
        {
            rotation.ResetToBeginning();
            rotation.enabled = true;
        }
        if (alpha != null)
        {
            alpha.ResetToBeginning();
            alpha.enabled = true;
        }
    }
}
