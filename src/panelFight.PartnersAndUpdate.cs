/*
 * Runs the fight panel's three partner slots and its per-frame HUD work. initPartner builds the
 * slots, sets their hint text, fills them from equipped items whose slot id matches, and draws
 * each slot's lock state. onClick_PartnerBtn spawns a partner and starts its cooldown in
 * dict_PartnerCDTime. _timeCountDown_PartetCD_Update_Data counts that cooldown down. Slots are
 * keyed 1 to 3 in the dictionaries, and indexed 0 to 2 in partnerOpenList, ListPartnerHint and
 * ListPartnerCDLabel. Update and FixedUpdate drive the rest: the delirious bar, the see-effect
 * drain, head and tutorial visibility, and the boss HP background bar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class panelFight :Singleton<panelFight>
{
    private void initEffect()
    {
        // The effect is fetched only once; later calls keep the existing instance.
        if (survey_Effect == null)
        {
            survey_Effect = EffectManager.instance.Get("UI_Survey_Effect", Vector3.zero);
        }
    }

    /// <summary>
    /// i is the slot number 1 to 3 and picks ListPartnerHint[i - 1]; num is the function id whose
    /// first condition decides whether the slot is unlocked. Any other i leaves the hint label
    /// untouched.
    /// </summary>
    private void partnerOpen(int i, int num, GameObject temp)
    {
        UILabel UILabel_Temp = ListPartnerHint[i - 1].GetComponent<UILabel>();
        
        Protofunction tempFunc = ioo.protoManager.Opanel_Function.get(num);
        // Only the first condition is read, so a function row with an empty conditions list throws
        // an out-of-range exception here.
        Protocondition_data data = ioo.protoManager.Protocondition_Term.get(tempFunc.conditions[0]);
        // Slots 2 and 3 unlock by player level. For example, with finish_value 20 and level 15,
        // the slot is still locked and shows the function's descriptive text; at level 20 it shows
        // language entry 10044 instead.
        if (i == 2 || i == 3)
        {       
            if (ioo.roleAttrManager.level < data.finish_value)
            {
                temp.GetComponent<BoxCollider2D>().enabled = true;
                UILabel_Temp.text = tempFunc.descriptive;
            }
            else
            {
                UILabel_Temp.text = ioo.protoManager.ProtoLanguageMgrTable.get(10044).character.ToString();
            }
        }
        else if (i == 1)
        {
            int stageID = data.match_condition[0];
            bool stageOpen = ioo.gameLevelMgr.IsOpenStage(stageID);
            if (stageOpen)
            {
                UILabel_Temp.text = ioo.protoManager.ProtoLanguageMgrTable.get(10044).character.ToString();
            }
            else
            {
                temp.GetComponent<BoxCollider2D>().enabled = true;
                UILabel_Temp.text = tempFunc.descriptive;
            }
        }
        
    }

    /// <summary>
    /// Applies the same unlock test as partnerOpen to the slot's look. Locked slots get the
    /// "Icon_BG_sliver" background and a visible LockedSprite; unlocked ones get "Icon_BG_gray" and
    /// a hidden LockedSprite. Keep both methods' conditions in step, or a slot's text and look will
    /// disagree. dict_PartnerObj[i] must already exist.
    /// </summary>
    private void partnerLocked(int i, int num)
    {
        UISprite Temp_Btn = null;
        GameObject TempLocked = null;
        Temp_Btn = dict_PartnerObj[i].GetComponent<UISprite>();
        TempLocked = dict_PartnerObj[i].transform.Find("LockedSprite").gameObject;

        Protofunction tempFunc = ioo.protoManager.Opanel_Function.get(num);
        Protocondition_data data = ioo.protoManager.Protocondition_Term.get(tempFunc.conditions[0]);
        if (i == 2 || i == 3)
        {
            if (ioo.roleAttrManager.level < data.finish_value)
            {
                Temp_Btn.spriteName = "Icon_BG_sliver";
                TempLocked.SetActive(true);
            }
            else
            {
                Temp_Btn.spriteName = "Icon_BG_gray";
                TempLocked.SetActive(false);
            }
        }
        else if (i == 1)
        {
            int stageID = data.match_condition[0];
            bool stageOpen = ioo.gameLevelMgr.IsOpenStage(stageID);
            if (stageOpen)
            {
                Temp_Btn.spriteName = "Icon_BG_gray";
                TempLocked.SetActive(false);
            }
            else
            {
                Temp_Btn.spriteName = "Icon_BG_sliver";
                TempLocked.SetActive(true);
            }
        }        
    }

    /// <summary>
    /// 获取mallnewInfo里面的成品表的物品名和数量
    /// </summary>
    /// <param name="type"></param>
    public List<ProtokbProductInfo> GetProductList(int type)
    {
        List<ProtokbProductInfo> productDict = new List<ProtokbProductInfo>();

        // Rows are kept when their messageBox_Type equals type and their roleType is either 0 or
        // the current role's type id. When nothing matches, an empty list is returned.
        Dictionary<int, ProtokbProductInfo> dict = Singleton<ProtoManager>.instance.protokbProductInfoMgr.get();
        foreach (KeyValuePair<int, ProtokbProductInfo> kvp in dict)
        {
            if (kvp.Value.messageBox_Type == type)
            {
               
                if (kvp.Value.roleType == 0 || kvp.Value.roleType == Singleton<UnitManager>.instance.roleTypeId)
                    productDict.Add(dict[kvp.Key]);
            }
        }

        //排序
        productDict.Sort(delegate(ProtokbProductInfo a, ProtokbProductInfo b)
        {
            return a.order.CompareTo(b.order);
        });

        return productDict;
    }

    /// <summary>
    /// 获取合成物品
    /// </summary>
    public List<int> GetCompoundList()
    {
        List<int> rulesList = new List<int>();
        // Reads row 2 of the instance table and keeps, in table order, each needsave id whose
        // safe-house door state is exactly 1.
        ProtoInstanceInfo instanceInfo = ioo.protoManager.ProtoInstanceInfoMgrTabel.get(2);

        for (int j = 0; j < instanceInfo.needsave.Count; j++)
        {
            if (Singleton<DataManager>.instance.GetSafeHouseDoorState(instanceInfo.needsave[j]) == 1)
            {
                rulesList.Add(instanceInfo.needsave[j]);
            }
        }
        return rulesList;
    }
    /// <summary>
    /// 禁用攻击和跑步
    /// </summary>
    public void SetAttackSkillBtn(bool state)
    {
        // true shows the Lock child on both the attack and the rush button; false hides both.
        BtnAttack.transform.FindChild("Lock").gameObject.SetActive(state);
        BtnRush.transform.FindChild("Lock").gameObject.SetActive(state);
    }

    private void initPartner()
    {
        // The partner cooldown comes from a Lua function's first return value. float.Parse throws
        // if that value does not read as a number.
        object[] dataList = ioo.LuaNanager.CallMethodLua("FightPartnerCDTime", "LuaFunctions");
        CDTime = float.Parse(dataList[0].ToString());

        // Builds slots 1 to 3. localPosition y is (i - 1) * 150 - 300, giving -300, -150 and 0, so
        // slot 1 sits lowest. Every slot is scaled to 0.8.
        for (int i = 1; i <= 3; i++)
        {
            int num = 0;
            GameObject slotObj = UnityEngine.Object.Instantiate(ItemObj) as GameObject;
            slotObj.transform.parent = PartnerParent.transform;
            slotObj.gameObject.SetActive(true);
            slotObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f) * 0.8f;
            slotObj.transform.localPosition = new Vector3(0.0f, (i - 1) * 150 - 300, 0.0f);
            slotObj.name = "ItemSprite" + i.ToString();
            // Dictionary.Add throws on a duplicate key, so initPartner can only run once per panel
            // instance; the same holds for the Add calls below.
            dict_PartnerObj.Add(i, slotObj);
            
            // Every slot starts as closed (0); the equipped-item loop below flips a slot to 1 when
            // an item fills it.
            partnerOpenList.Add(0);

            slotObj.GetComponent<BoxCollider2D>().enabled = true;
            ListPartnerHint[i - 1].SetActive(true);

            if (i == 1)
            {
                num = ItemFuncId_1;
            }
            else if (i == 2)
            {
                num = ItemFuncId_2;
            }
            else if (i == 3)
            {
                num = ItemFuncId_3;
            }

            partnerOpen(i, num, slotObj);
            // From here, clicks on the slot reach onClick_PartnerBtn, which depends on every
            // dictionary this method fills.
            UIEventListener.Get(slotObj).onClick += onClick_PartnerBtn;
        }

        dict_PartnerData.Add(1, null);
        dict_PartnerData.Add(2, null);
        dict_PartnerData.Add(3, null);
        dict_PartnerItemData.Add(1, null);
        dict_PartnerItemData.Add(2, null);
        dict_PartnerItemData.Add(3, null);

        // Each equipped item whose weapon_slot matches SlotId_1, SlotId_2 or SlotId_3 fills that
        // slot. The slot's hint is hidden, it is marked open, and its proto row and item are
        // stored for spawning. If two items match one slot, the later one wins; items that match
        // no slot are ignored.
        List<msg_class.itemdata> data = ioo.itemManager.List_AllEquipData;
        
        for (int i = 0; i < data.Count; i++)
		{
            if (data[i].weapon_slot == SlotId_1)
            {
                ListPartnerHint[0].SetActive(false);
                partnerOpenList[0] = 1;
                dict_PartnerObj[1].GetComponent<BoxCollider2D>().enabled = true;
                dict_PartnerData[1] = ioo.protoManager.ProtoPartnerMgrTable.get(data[i].protoid);
                dict_PartnerItemData[1] = data[i];
                GameObject temp = dict_PartnerObj[1].gameObject;
                SetIcon(temp, data[i], dict_PartnerData[1]);
                
            }
            else if (data[i].weapon_slot == SlotId_2)
            {
                partnerOpenList[1] = 1;
                ListPartnerHint[1].SetActive(false);
                dict_PartnerObj[2].GetComponent<BoxCollider2D>().enabled = true;
                dict_PartnerData[2] = ioo.protoManager.ProtoPartnerMgrTable.get(data[i].protoid);
                dict_PartnerItemData[2] = data[i];
                GameObject temp = dict_PartnerObj[2].gameObject;
                SetIcon(temp, data[i], dict_PartnerData[2]);
            }
            else if (data[i].weapon_slot == SlotId_3)
            {
                dict_PartnerObj[3].GetComponent<BoxCollider2D>().enabled = true;
                ListPartnerHint[2].SetActive(false);
                partnerOpenList[2] = 1;
                dict_PartnerData[3] = ioo.protoManager.ProtoPartnerMgrTable.get(data[i].protoid);
                dict_PartnerItemData[3] = data[i];
                GameObject temp = dict_PartnerObj[3].gameObject;
                SetIcon(temp, data[i], dict_PartnerData[3]);
            }
		}

        // dict_PartnerData always holds keys 1 to 3 here, so j covers every slot. Slots left null
        // get their icon, type and name children hidden, an empty level label, and the HideSprite
        // cover shown.
        for (int j = 1; j <= dict_PartnerData.Count; j++)
        {
            if (dict_PartnerData[j] == null)
            {
                dict_PartnerObj[j].transform.Find("LockedSprite").gameObject.SetActive(false);
                dict_PartnerObj[j].transform.Find("IconSprite").gameObject.SetActive(false);
                dict_PartnerObj[j].transform.Find("TypeSprite").gameObject.SetActive(false);
                dict_PartnerObj[j].transform.Find("Songti_").gameObject.SetActive(false);
                dict_PartnerObj[j].transform.Find("SongtiLv").gameObject.SetActive(true);
                dict_PartnerObj[j].transform.Find("SongtiLv").GetComponent<UILabel>().text = string.Empty;
                dict_PartnerObj[j].transform.Find("HideSprite").gameObject.SetActive(true);
                dict_PartnerObj[j].transform.Find("HideIconSprite").gameObject.SetActive(false);
            }
        }

        // This runs after the empty-slot pass, so each slot's final LockedSprite visibility and
        // background come from partnerLocked.
        for (int i = 1; i <= 3; i++ )
        {
            if (i == 1)
            {
                num = ItemFuncId_1;
            }
            else if (i == 2)
            {
                num = ItemFuncId_2;
            }
            else if (i == 3)
            {
                num = ItemFuncId_3;
            }
            partnerLocked(i, num);
        }        
    }

    private void SetIcon(GameObject obj, msg_class.itemdata data, Protopartner protodata)
    {
        // The type badge and the HideIconSprite overlay use the "Atlas_Icon_F" atlas. The level
        // label shows the item level with the suffix 级, for example "12级".
        UIAtlas atlas = ioo.uiManager.GetAtlasResource("Atlas_Icon_F");
        obj.transform.Find("TypeSprite").GetComponent<UISprite>().atlas = atlas;
        obj.transform.Find("SongtiLv").GetComponent<UILabel>().text = data.level.ToString() + "级";

        //加载icon
        ProtoItemInfo itemInfo = ioo.protoManager.ProtoItemInfoMgrTable.get(data.protoid);
        if (itemInfo != null)
        {

            // The icon comes from the item table's own atlas and sprite name.
            UIAtlas itemIconAtlas = ioo.uiManager.GetAtlasResource(itemInfo.atlas);
            obj.transform.Find("IconSprite").GetComponent<UISprite>().atlas = itemIconAtlas;
            obj.transform.Find("IconSprite").GetComponent<UISprite>().spriteName = itemInfo.icon;

            obj.transform.Find("HideIconSprite").GetComponent<UISprite>().atlas = atlas;
            obj.transform.Find("HideIconSprite").GetComponent<UISprite>().spriteName = "Icon_BG_MutiBlack";
            // fillAmount 0 leaves the cooldown overlay fully uncovered, with its collider off;
            // onClick_AllCD later sets it to 1 and turns the collider on.
            obj.transform.Find("HideIconSprite").GetComponent<UISprite>().fillAmount = 0;
            obj.transform.Find("HideIconSprite").GetComponent<BoxCollider2D>().enabled = false;

        }

        // Subtypes 45, 46 and 47 each pick a type badge; any other subtype leaves TypeSprite's
        // sprite name unchanged.
        if (itemInfo.subType == 45)
        {
            obj.transform.Find("TypeSprite").GetComponent<UISprite>().spriteName = "Icon_Type_xiezhu";
        }
        else if (itemInfo.subType == 46)
        {
            obj.transform.Find("TypeSprite").GetComponent<UISprite>().spriteName = "Icon_Type_fuzhu";
        }
        else if (itemInfo.subType == 47)
        {
            obj.transform.Find("TypeSprite").GetComponent<UISprite>().spriteName = "Icon_Type_huifu";
        }



    }

    /// <summary>
    /// Only filled slots are covered. The overlay of each non-null slot is set to full and its
    /// collider enabled, and then isCDtime is raised. The dictionaries must already hold keys 1 to
    /// 3, or the lookups throw.
    /// </summary>
    private void onClick_AllCD()
    {
        if (dict_PartnerData[1] != null)
        {
            dict_PartnerObj[1].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<UISprite>().fillAmount = 1;
            dict_PartnerObj[1].gameObject.transform.Find("HideIconSprite").GetComponent<BoxCollider2D>().enabled = true;


        }
        if (dict_PartnerData[2] != null)
        {
            dict_PartnerObj[2].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<UISprite>().fillAmount = 1;
            dict_PartnerObj[2].gameObject.transform.Find("HideIconSprite").GetComponent<BoxCollider2D>().enabled = true;
        }
        if (dict_PartnerData[3] != null)
        {
            dict_PartnerObj[3].gameObject.transform.Find("HideIconSprite").gameObject.GetComponent<UISprite>().fillAmount = 1;
            dict_PartnerObj[3].gameObject.transform.Find("HideIconSprite").GetComponent<BoxCollider2D>().enabled = true;
        }
        isCDtime = true;
    }

    /// <summary>
    /// 点击战友栏
    /// </summary>
    private void onClick_PartnerBtn(GameObject temp)
    {
        if (temp == dict_PartnerObj[1])
        {
            if (partnerOpenList[0] == 0)
            {
                ListPartnerHint[0].gameObject.GetComponent<TweenScale>().ResetToBeginning();
                ListPartnerHint[0].gameObject.GetComponent<TweenScale>().enabled = true;
                return;
            }


            // The first use is detected by the missing cooldown entry. The branch shows the
            // HideSprite cover and the cooldown label, records skillCD as the total in
            // CDParter1Time, and creates the partner. Setting isParter1CD lets
            // _timeCountDown_PartetCD_Update_Data start counting.
            if (!dict_PartnerCDTime.ContainsKey(1) && dict_PartnerData[1] != null)
            {
                dict_PartnerObj[1].gameObject.transform.Find("HideSprite").gameObject.SetActive(true);
                ListPartnerCDLabel[0].gameObject.SetActive(true);
                ListPartnerCDLabel[0].text = dict_PartnerData[1].skillCD.ToString();
                CDParter1Time = dict_PartnerData[1].skillCD;
                dict_PartnerCDTime.Add(1, (float)dict_PartnerData[1].skillCD);
                ioo.unitManager.CreatePartner(dict_PartnerData[1].id, dict_PartnerItemData[1]);
                // Only slot 1 also closes the newbie guide through Lua, deletes the role's
                // "ParterSkill" PlayerPrefs key and raises isPlayParterSkill.
                LuaManager._instance.CallMethodLua("CloseGuide", "panelNewbieGuide");
                PlayerPrefs.DeleteKey(ioo.roleAttrManager.roleid + "ParterSkill");
                isPlayParterSkill = true;
                isParter1CD = true;
            }
            else if (dict_PartnerCDTime[1] <= 0f)
            {
                ioo.unitManager.CreatePartner(dict_PartnerData[1].id, dict_PartnerItemData[1]);
            }
            else
            {
                return;
            }
        }
        else if (temp == dict_PartnerObj[2])
        {
            if (partnerOpenList[1] == 0)
            {
                ListPartnerHint[1].gameObject.GetComponent<TweenScale>().ResetToBeginning();
                ListPartnerHint[1].gameObject.GetComponent<TweenScale>().enabled = true;
                return;
            }

            if (!dict_PartnerCDTime.ContainsKey(2) && dict_PartnerData[2] != null)
            {
                dict_PartnerObj[2].gameObject.transform.Find("HideSprite").gameObject.SetActive(true);
                ListPartnerCDLabel[1].gameObject.SetActive(true);
                ListPartnerCDLabel[1].text = dict_PartnerData[2].skillCD.ToString();
                CDParter2Time = dict_PartnerData[2].skillCD;
                dict_PartnerCDTime.Add(2, (float)dict_PartnerData[2].skillCD);
                ioo.unitManager.CreatePartner(dict_PartnerData[2].id, dict_PartnerItemData[2]);
                isParter2CD = true;
            }
            else if (dict_PartnerCDTime[2] <= 0f)
            {
                ioo.unitManager.CreatePartner(dict_PartnerData[2].id, dict_PartnerItemData[2]);
            }
            else
            {
                return;
            }
        }
        else if (temp == dict_PartnerObj[3])
        {
            if (partnerOpenList[2] == 0)
            {
                ListPartnerHint[2].gameObject.GetComponent<TweenScale>().ResetToBeginning();
                ListPartnerHint[2].gameObject.GetComponent<TweenScale>().enabled = true;
                return;
            }


            if (!dict_PartnerCDTime.ContainsKey(3) && dict_PartnerData[3] != null)
            {
                dict_PartnerObj[3].gameObject.transform.Find("HideSprite").gameObject.SetActive(true);
                ListPartnerCDLabel[2].gameObject.SetActive(true);
                ListPartnerCDLabel[2].text = dict_PartnerData[3].skillCD.ToString();
                CDParter3Time = dict_PartnerData[3].skillCD;
                dict_PartnerCDTime.Add(3, (float)dict_PartnerData[3].skillCD);
                ioo.unitManager.CreatePartner(dict_PartnerData[3].id, dict_PartnerItemData[3]);
                isParter3CD = true;
            }
            else if (dict_PartnerCDTime[3] <= 0f)
            {
                ioo.unitManager.CreatePartner(dict_PartnerData[3].id, dict_PartnerItemData[3]);
            }
            else
            {
                return;
            }
        }
    }

    void setChangeHeroCDValue()
    {
        // Resets the cooldown of each of the four hero ids to 0. Add throws if two of those ids
        // are equal.
        dict_ChangeHeroCD.Clear();
        dict_ChangeHeroCD.Add(_heroID_1, 0);
        dict_ChangeHeroCD.Add(_heroID_2, 0);
        dict_ChangeHeroCD.Add(_heroID_3, 0);
        dict_ChangeHeroCD.Add(_heroID_4, 0);
    }

    void setCommonSkillsCDValue()
    {
        // Resets nine skill cooldowns, three per hero for heroes 1 to 3, to 0. As above, equal
        // skill ids make Add throw.
        dict_CommonSkillsCDTime.Clear();
        dict_CommonSkillsCDTime.Add(_hero1Skill1, 0);
        dict_CommonSkillsCDTime.Add(_hero1Skill2, 0);
        dict_CommonSkillsCDTime.Add(_hero1Skill3, 0);
        dict_CommonSkillsCDTime.Add(_hero2Skill1, 0);
        dict_CommonSkillsCDTime.Add(_hero2Skill2, 0);
        dict_CommonSkillsCDTime.Add(_hero2Skill3, 0);
        dict_CommonSkillsCDTime.Add(_hero3Skill1, 0);
        dict_CommonSkillsCDTime.Add(_hero3Skill2, 0);
        dict_CommonSkillsCDTime.Add(_hero3Skill3, 0);
    }

    void setUseSkillCDValue()
    {

    }

    void setHeroSpecialSkillCDValue()
    {

    }

    void _initHeroTorchValue()
    {
        List<GameObject> hero1TorchPoints = new List<GameObject>();
        List<GameObject> hero2TorchPoints = new List<GameObject>();
        List<GameObject> hero3TorchPoints = new List<GameObject>();
        List<GameObject> hero4TorchPoints = new List<GameObject>();
        string _str = "Slider1/TorchValue/ValuePoint/";
        //这里用这种方式排序
        for (int i = 1; i <= 9; ++i)
        {
            Transform __trans = ListHeroButtons[0].transform.Find(_str + i.ToString());
            hero1TorchPoints.Insert(i - 1, __trans.gameObject);
        }

        for (int i = 1; i <= 9; ++i)
        {
            Transform __trans = ListHeroButtons[1].transform.Find(_str + i.ToString());
            hero2TorchPoints.Insert(i - 1, __trans.gameObject);
        }

        for (int i = 1; i <= 9; ++i)
        {
            Transform __trans = ListHeroButtons[2].transform.Find(_str + i.ToString());
            hero3TorchPoints.Insert(i - 1, __trans.gameObject);
        }

        for (int i = 1; i <= 9; ++i)
        {
            Transform __trans = ListHeroButtons[3].transform.Find(_str + i.ToString());
            hero4TorchPoints.Insert(i - 1, __trans.gameObject);
        }
        // Keyed by hero id with Add, so this can run only once and needs four distinct ids.
        _dictHeroTorchValue.Add(_heroID_1, hero1TorchPoints);
        _dictHeroTorchValue.Add(_heroID_2, hero2TorchPoints);
        _dictHeroTorchValue.Add(_heroID_3, hero3TorchPoints);
        _dictHeroTorchValue.Add(_heroID_4, hero4TorchPoints);
    }

    void setFireBlackLevelUI()
    {
        // Only in this level mode are the money icon and the score label's parent hidden;
        // otherwise the HUD is left as it is.
        if (!_bFireBlackLevel)
            return;
		MoneyIcon.gameObject.SetActive(false);
		ScoreLabel.gameObject.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置摄像机父物体，因为ob_cameraController脚本绑在了父物体上面
    /// </summary>
    public void SetCameraParent()
    {
        
        // An existing camParent is reused. Because it is kept alive across scene loads below,
        // later calls find it instead of creating a second one.
        GameObject obj = GameObject.Find("camParent");
        if (obj == null)
        {
            obj = new GameObject("camParent");
        }
        // Setting Transform.parent keeps the camera's world position. Moving the parent to zero
        // afterwards shifts the camera by the parent's old offset. Only scene 90101 snaps the
        // camera exactly onto the parent.
        Camera.main.transform.parent = obj.transform;
        obj.transform.localPosition = Vector3.zero;
        if (Singleton<SceneManager>.instance.currentSceneId == 90101)
        {
            Camera.main.transform.localPosition = Vector3.zero;
        }
        DontDestroyOnLoad(obj);
    }

    /// <summary>
    /// 第一段摄像机播放完毕后呼叫
    /// </summary>
    public void cameraPathIsFinish()
    {
        // Shows the joystick panel every time. In scene 101011 it also hides the joystick sprite.
        ioo.uiManager.showJoyStickPanel();

        //进出安全屋走路不动玩家
        if (Singleton<SceneManager>.instance.currentSceneId == 101011)
        {
            panelJoystick.instance.isShowSprite(false);
        }

        panelJoystick.instance.joystick.RestrictArea = false;
        // RestrictArea is set false and then true, so it always ends enabled.
        panelJoystick.instance.joystick.RestrictArea = true;

        // The bag button is opened only when the camera path reports that it has finished playing.
        if (CameraController.instance.camPath.isPlayOver)
        {
            panelJoystick.instance.openBagBtn.SetActive(true);
        }


    }


    private void HideLaolongBlood()
    {
        // The timer only grows here and is never reset. Once it passes 4 seconds, the laolong bar
        // is hidden on any call where isShowSlider is false.
        timer += Time.deltaTime;

        if (isShowSlider == false && timer > 4)
        {
            laolong.gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        if (Singleton<UIManager>.instance.getUIPanelState("panelEnter") == true)
        {
            panelJoystick.instance.isShowSprite(false);
        }

        // The slider thumb is hidden only at exactly 0 or 1, the two ends, and shown for every
        // value between them.
        if (panelFight.instance.deliriousSlider.value == 0 || panelFight.instance.deliriousSlider.value == 1)
        {
            panelFight.instance.deliriousSlider.thumb.gameObject.SetActive(false);
        }
        else
        {
            panelFight.instance.deliriousSlider.thumb.gameObject.SetActive(true);
        }
        ShowMonstorDropTips();
        UpdateExpSlider();

        // The delirious labels show the current count over the maximum, for example "3" and "/5".
        if (Singleton<UnitManager>.instance._mainPlayer != null)
        {
            curDeliriousCount.text = Singleton<UnitManager>.instance._mainPlayer.SelfData.deliriousCount.ToString();
            maxDeliriousCount.text = "/" + Singleton<UnitManager>.instance._mainPlayer.SelfData.selfData.maxDeliriousCount.ToString();

            //打坐、做梦过程中不允许获取蓝条值
            if (!Singleton<UnitManager>.instance._mainPlayer.IsPlayAction("crouch", 0) && !Singleton<UnitManager>.instance._mainPlayer.IsPlayAction("dream_up", 0) &&
                !Singleton<UnitManager>.instance._mainPlayer.IsPlayAction("dream_idle",0) && !Singleton<UnitManager>.instance._mainPlayer.IsPlayAction("death",0))
            {
                SetDelirious();
            }
            else
            {
                // While crouching, dreaming or dead, SetDelirious is skipped and the delirious
                // effect is switched off instead.
                IsOpenDeliriousEffect(false);
            }
        }

        if (isOnClickSeeEffectBtn)
        {
            // Unscaled time keeps this running at the same pace even when Time.timeScale is
            // changed. The button's collider comes back once 1.5 seconds have gathered.
            onClickSeeEffectTime += Time.unscaledDeltaTime;    //重复点击间隔时间
            if (onClickSeeEffectTime >= 1.5f)
            {
                if (seeEffectBtn.GetComponent<BoxCollider2D>().enabled == false)   
                    seeEffectBtn.GetComponent<BoxCollider2D>().enabled = true;
                beginCutHPTime += Time.unscaledDeltaTime;     //暴力按眼睛期间血自动变化
                if (beginCutHPTime >= cutHpLimitTime)
                {
                    if (isStopLoseDie == false)    //在限制时间内，判断是否是安全屋
                    {
                        Singleton<UnitManager>.instance._mainPlayer.LostDelirious(-1, 1);
                        SetDelirious();
                    }
                    // Subtracting the limit instead of zeroing carries the remainder forward. For
                    // example, with a limit of 1.0, an accumulation of 1.25 drains once and keeps
                    // 0.25. At most one drain happens per frame.
                    beginCutHPTime -= cutHpLimitTime;
                    // The eyes effect is closed only when both the current value and the count are
                    // exhausted and isfallIns is false; the check runs even when isStopLoseDie
                    // blocked the drain.
                    if (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious <= 0 &&
                        Singleton<UnitManager>.instance._mainPlayer.SelfData.deliriousCount == 0 && isfallIns == false)
                        CloseEyesEffect();
                }
            }
        }
        else
        {
            // With the effect off, the same 1.5-second gap is required before the button can be
            // clicked again.
            onClickCloseSeeTime += Time.unscaledDeltaTime;    //重复点击间隔时间
            if (onClickCloseSeeTime >= 1.5f)
            {
                if (seeEffectBtn.GetComponent<BoxCollider2D>().enabled == false)
                    seeEffectBtn.GetComponent<BoxCollider2D>().enabled = true;
            }

        }

        ShowEquipUseTime();
        UpdateAllCDTime();
        _checkCurrentCameraPathIsFinish();
        showYouWinEffect_Update();
		if (isStartTime) {
			// Uses scaled time, so this timer slows or stops with Time.timeScale.
			attrackTime += Time.deltaTime;		
		}

        // Everything below needs the main player. The frame stops here when there is none, so
        // the code above, apart from the main player reads, still runs every frame.
        if (Singleton<UnitManager>.instance.mainPlayer == null)
        {
            return;
        }

        PositionLabel.text = Singleton<UnitManager>.instance.mainPlayer.gameObject.transform.position.ToString();


        int state = Singleton<UnitManager>.instance.mainPlayer.state;

        // State 20 hides the head only while organ 402 is the current organ; states 22 and 23 hide
        // it unconditionally.
        bool tempBool = state == 20 && Singleton<OrganManager>.instance.curOrganId == 402;

        //110号技能洗脑时隐藏Head，GameObject
        if (state == 22 || state == 23 || tempBool)
        {
            headIconRoot.SetActive(false);
            // The tutorial hand is handled only in scenes 80101 to 80104.
            if (ioo.sceneManager.currentSceneId == 80101 || ioo.sceneManager.currentSceneId == 80102 || ioo.sceneManager.currentSceneId == 80103 || ioo.sceneManager.currentSceneId == 80104)
            {
                if (New_hand_ != null && New_hand_.gameObject != null)
                {
                    New_hand_.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            headIconRoot.SetActive(true);
            if (ioo.sceneManager.currentSceneId == 80101 || ioo.sceneManager.currentSceneId == 80102 || ioo.sceneManager.currentSceneId == 80103 || ioo.sceneManager.currentSceneId == 80104)
            {
                // Attack_new makes this a one-time reveal: once the hand has been shown after
                // AttckFinish, later frames no longer force it on.
                if (AttckFinish && New_hand_ != null && New_hand_.gameObject != null && !Attack_new)
                {
                    New_hand_.gameObject.SetActive(true);
                    Attack_new = true;
                }
            }
        }

        _judgeReborn(state);

        // State 4 locks joystick movement; every other state releases it again each frame.
        if (Singleton<UnitManager>.instance.mainPlayer.state == 4)
        {
            Singleton<UnitManager>.instance.mainPlayer.mover.StopJoystick(true);
        }
        else
        {
            Singleton<UnitManager>.instance.mainPlayer.mover.StopJoystick(false);
        }

        endLevel_TimeSlowDown_Update();
        // The cast makes this a float division, so the ratio is not truncated. For example, 300 of
        // 1000 gives 0.3, and a bar at 1 with a lerp factor of 0.1 moves to 0.93 this frame. The
        // easing is per frame, so it runs faster at higher frame rates. A ratio that is not below
        // the bar, NaN included, snaps the bar back to 1.
        if ((float)bossHpGroupCurrentValue / bossHpEachGroupValue < bossHpBGSlider.value)
        {
            bossHpBGSlider.value = Mathf.Lerp(bossHpBGSlider.value, (float)bossHpGroupCurrentValue / bossHpEachGroupValue, CANCEL_ATTACK_STATE_WAIT_TIME);
        }
        else
        {
            bossHpBGSlider.value = 1;
        }
    }

    private void FixedUpdate()
    {
        // These countdowns run on the fixed timestep, where Time.deltaTime returns the fixed step
        // length.
        _heroRebornCountDown();
        molingSkillCDCountDown_Update();
        countPressTime_Update();
        _timeCountDown_HeroSkillCD_Update();
    }

    void _timeCountDown_HeroSkillCD_Update()
    {
    }

    void _timeCountDown_HeroSkillCD_Update_Data(ulong heroID)
    {
        // A zero entry is idle and is skipped. The dictionary must contain heroID, or the lookup
        // throws.
        if (dict_HeroSkillCD[heroID] != 0)
        {
            float temp = dict_HeroSkillCD[heroID];
            // percent is taken before subtracting, so the label shows the value at the start of
            // the tick. For example, 2.5 left of 5 gives 0.5. When the entry reaches 0, no further
            // label update happens.
            float percent = temp / CDRushSkillTime;
            temp -= Time.deltaTime;
            if (temp < 0) 
                temp = 0;      
            dict_HeroSkillCD[heroID] = temp;
            setHeroSkillCDLabel(percent);
        }
    }

    void _timeCountDown_PartetCD_Update_Data(int parter)
    {
        // The countdown runs only for slots that have a cooldown entry and whose isParterNCD flag
        // has been raised by a first use in onClick_PartnerBtn.
        if (dict_PartnerCDTime.ContainsKey(parter))
        {
            float temp = dict_PartnerCDTime[parter];
            float allTime = 0f;
            if (parter == 1 && isParter1CD == true)
            {
                allTime = CDParter1Time;
                // The total comes from the slot's skillCD recorded at first use. A total of 0
                // makes percent NaN, or NaN once the remaining time is 0 too.
                float percent = temp / allTime;
                temp -= Time.deltaTime;
                // The entry is clamped at 0 and kept rather than removed. onClick_PartnerBtn reads
                // that 0 as ready, and the label keeps being set to 0 on each later call.
                if (temp < 0) 
                    temp = 0;
                dict_PartnerCDTime[parter] = temp;
                setParterCDLabel(percent);
            }
            else if (parter == 2 && isParter2CD == true)
            {
                allTime = CDParter2Time;
                float percent = temp / allTime;
                temp -= Time.deltaTime;
                if (temp < 0)
                    temp = 0;
                dict_PartnerCDTime[parter] = temp;
                setParterCDLabel(percent);
            }
            else if (parter == 3 && isParter3CD == true)
            {
                allTime = CDParter3Time;
                float percent = temp / allTime;
                temp -= Time.deltaTime;
                if (temp < 0)
                    temp = 0;
                dict_PartnerCDTime[parter] = temp;
                setParterCDLabel(percent);
            }
        }
    }

}
