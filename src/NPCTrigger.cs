/*
 * Marks an item or NPC the player can investigate and drives the shared survey buttons and effect
 * on panelFight. Entering as a Player-tagged collider sets isEnter. While it is set, each Update
 * checks overlap: with isEnterOrPoint false the collider bounds must intersect, and with it true
 * the player's position must be inside. While the check holds, the survey effect is shown. If no
 * object carries the NguiTrigger tag, this one claims it and shows the matching button. ClosePanel
 * resets the panel state and releases the tag, and SetLabelContent and SurveyItem show results and
 * grant experience through AddExp.
 */
using System.Collections.Generic;
using UnityEngine;

using LitJson;

public class NPCTrigger : MonoBehaviour {

    /// <summary>
    /// Looked up in the item message table in Start and written to panelFight.curSurveyItemId. A
    /// value of 0 skips the lookup.
    /// </summary>
    public int npcID;
    /// <summary>
    /// Chooses the button, since ids from 900000 to 999999 use the skill button. It also controls
    /// isOnClickSurveyBtn and serves as the experience id passed to AddExp.
    /// </summary>
    public int realID;
    public int type;//标记为呼吁界面类型
    public bool isEnterOrPoint;//true:用玩家进入区域生成按钮，false:点击按钮生成界面。
    private Protonpc protoInfo;
    private GameObject surveyEffect;
    private GameObject surveyIcon;//调查按钮
    private GameObject surveyBg;//调查界面背景
    private ProtoitemMessage protoItemMsg;
    private ProtolanguageKB protoLanguage;
    /// <summary>
    /// Set by trigger enter and exit; while it is false, Update does nothing for this trigger.
    /// </summary>
    bool isEnter = false;
    float btnDownTime = 0;

	// Use this for initialization
	void Start () {
        if (npcID != 0)
        {
            // Only the first itemDescribe entry is used, as the language id.
            protoItemMsg = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(npcID);
            int descripID = protoItemMsg.itemDescribe[0];
            protoLanguage = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(descripID);
        }
        
	}
    

	// Update is called once per frame
	void Update () {


        if (isEnterOrPoint == false)
        {
            if (Singleton<UnitManager>.instance != null && Singleton<UnitManager>.instance._mainPlayer != null && panelJoystick.instance != null)
            {
                // Runs every frame while the player is inside, repeating GetComponent and
                // FindGameObjectWithTag each time.
                if (isEnter == true && GetComponent<BoxCollider>().enabled)
                {
                    if (GetComponent<BoxCollider>().bounds.Intersects(Singleton<UnitManager>.instance._mainPlayer.GetCollider.bounds))
                    {
                        SetEffect_Survey(true);
                        // The tag acts as a lock. Only a trigger that finds no tagged object
                        // claims it and sets up the button, so overlapping triggers do not both
                        // take over the button.
                        GameObject obj = GameObject.FindGameObjectWithTag("NguiTrigger");
                        if (obj == null)
                        {
                            tag = "NguiTrigger";
                            // Integer division. Any realID from 900000 to 999999 gives 9 and uses
                            // the skill survey button, for example 912345 / 100000 = 9, while
                            // 6011111 gives 60.
                            if (realID / 100000 == 9)
                            {
                                Singleton<panelFight>.instance.surveyBtnWithSkill.SetActive(true);
                            }
                            else
                            {
                                (Singleton<panelFight>.instance).SetSurveyBtnPos(1);
                                // This id hides the regular survey button until the see-effect
                                // button has been clicked. The check happens only when the tag is
                                // first claimed.
                                if (realID == 6011111 && !Singleton<panelFight>.instance.isOnClickSeeEffectBtn)
                                    Singleton<panelFight>.instance.surveyBtn.SetActive(false);
                            }
                            
                        }
                        // For realID 20110 the flag is left unchanged; for other ids it is set
                        // again each frame.
                        if (realID != 20110)
                            (Singleton<panelFight>.instance).isOnClickSurveyBtn = true;
                    }
                    
                }
            }
        }
        else
        {
            if (Singleton<UnitManager>.instance != null && Singleton<UnitManager>.instance._mainPlayer != null && panelJoystick.instance != null)
            {
                if (isEnter == true && Singleton<UnitManager>.instance._mainPlayer)
                {
                    // In this mode the player's position, not its collider, must lie inside the
                    // box, and curSurveyItemId is rewritten every frame.
                    if (GetComponent<BoxCollider>().bounds.Contains(PlayerAnimController.instance.mainPlayer.transform.position))
                    {
                        SetEffect_Survey(true);
                        GameObject obj = GameObject.FindGameObjectWithTag("NguiTrigger");
                        if (obj == null )
                        {
                            tag = "NguiTrigger";
                            if (realID / 100000 == 9)
                            {
                                Singleton<panelFight>.instance.surveyBtnWithSkill.SetActive(true);
                                Singleton<panelFight>.instance.isOnClickSurveyBtnWithSkill = true;
                            }
                            else
                            {
                                (Singleton<panelFight>.instance).SetSurveyBtnPos(1);
                            }
                            
                        }
                        if (realID != 20110)
                            (Singleton<panelFight>.instance).isOnClickSurveyBtn = true;

                        Singleton<panelFight>.instance.curSurveyItemId = npcID;
                    }
                }

            }
        }
	}

    /// <summary>
    /// Sets curSurveyItemId and hides the story button at once, before Update's overlap check shows
    /// any survey button.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {

        if (coll.tag != "Player")
        {
            return;
        }
        isEnter = true;

        Singleton<panelFight>.instance.curSurveyItemId = npcID;

        Singleton<panelFight>.instance.ShowStoryBtn.SetActive(false);
        Singleton<panelFight>.instance.isOnClickStoryBtn = false;
    }

    private void OnTriggerStay(Collider coll)
    {
        if (coll.tag != "Player")
        {
            return;
        }
        
    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.tag != "Player")
        {
            return;
        }
        isEnter = false;
        // If another trigger holds the tag, the current item switches to that owner's npcID and
        // the panel stays open. ClosePanel runs only when this object owns the tag or nobody does.
        GameObject owner = GameObject.FindGameObjectWithTag("NguiTrigger");
        if (owner != null && owner != gameObject)
        {
            NPCTrigger ownerTrigger = owner.GetComponent<NPCTrigger>();
            if (ownerTrigger != null)
                Singleton<panelFight>.instance.curSurveyItemId = ownerTrigger.npcID;
            return;
        }
        ClosePanel();
    }


    void SetEffect_Survey(bool isShow)
    {
        // A child is required. The one survey_Effect on panelFight is moved under the first child
        // and reset to unit scale with zero local position and rotation, so it follows whichever
        // trigger called last.
        if (transform.childCount <= 0)
        {
            return;
        }

        Singleton<panelFight>.instance.surveyObj = transform.GetChild(0).gameObject;
        if (Singleton<panelFight>.instance.survey_Effect)
        {
            Singleton<panelFight>.instance.survey_Effect.SetActive(isShow);

            Singleton<panelFight>.instance.survey_Effect.transform.parent = transform.GetChild(0);
            Singleton<panelFight>.instance.survey_Effect.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            Singleton<panelFight>.instance.survey_Effect.transform.localPosition = Vector3.zero;
            Singleton<panelFight>.instance.survey_Effect.transform.localRotation = Quaternion.Euler(Vector3.zero);
        }
    }

    /// <summary>
    /// Resets the shared panel: closes Tips and clears the blur, shows the bag button again, and
    /// restores the survey button sprite. It also hides the buttons, clears the click flags, sets
    /// the current item to 0 and releases the tag so another trigger can claim it.
    /// </summary>
    public void ClosePanel()
    {
        if (Singleton<UIManager>.instance.getUIPanelState("Tips"))
        {
            Singleton<UIManager>.instance.DestroyUIPanel("Tips");
            CameraEffect blurCameraEffect = Camera.main.GetComponent<CameraEffect>();
            blurCameraEffect.blurRadius = 0;
        }
        if (panelJoystick.instance != null)
        {
            panelJoystick.instance.openBagBtn.SetActive(true);

        }
        SetEffect_Survey(false);
        Singleton<panelFight>.instance.surveyBtn.GetComponent<UISprite>().spriteName = "Common_Icon_tansuo";
        Singleton<panelFight>.instance.surveyBtn.GetComponent<UIButton>().normalSprite = "Common_Icon_tansuo";
        Singleton<panelFight>.instance.surveyBtn.SetActive(false);

        Singleton<panelFight>.instance.ShowStoryBtn.SetActive(false);

        Singleton<panelFight>.instance.surveyBtnWithSkill.SetActive(false);
        Singleton<panelFight>.instance.isOnClickSurveyBtn = false;
        Singleton<panelFight>.instance.isOnClickSurveyBtnWithSkill = false;
        

        Singleton<panelFight>.instance.curSurveyItemId = 0;

        Singleton<panelFight>.instance.isOnClickStoryBtn = false;
        Debug.LogWarning("ClosePanel-------------------------");
        tag = "Untagged";
    }
    //设置语言信息
    public void SetLabelContent(int languageID)
    {
        // Opens Tips only if it is not already open, then sets its text. Type 2 also shows the
        // model for npcID.
        if (Singleton<UIManager>.instance.getUIPanelState("Tips") == false)
        {
            Singleton<UIManager>.instance.showUIPanel("Tips", 3, 9);
        }
        Singleton<TipsModelController>.instance.SetLabelText(languageID, true);
        if (type == 2)
        {
            Singleton<TipsModelController>.instance.SetModelControll(npcID);


            if (Singleton<UnitManager>.instance.roleTypeId == 2)
            {
                PlayerAnimController.instance.ShowEyeBtn(false);
            }
        }
        Singleton<panelFight>.instance.surveyBtn.SetActive(false);
        Singleton<panelFight>.instance.isOnClickSurveyBtn = true;
        Singleton<panelFight>.instance.survey_Effect.SetActive(false);
        // realID is the experience id; AddExp ignores 0 and ids already granted.
        AddExp(realID);
    }
    //调查成功后表现逻辑
    public void SurveyItem()
    {
        // Stores type and npcID on panelFight before calling its OnClickSurveyBtn. npcID is then
        // added to surviedItemId at most once.
        Singleton<panelFight>.instance.showResultsType = type;

        Singleton<panelFight>.instance.curSurveyItemId = npcID;
        Singleton<panelFight>.instance.OnClickSurveyBtn();

        if (!PlayerAnimController.instance.surviedItemId.Contains(npcID))
        {
            PlayerAnimController.instance.surviedItemId.Add(npcID);
        }
        AddExp(realID);
    }

    //每次经验增加
    public void AddExp(int addId)
    {
        // Grants experience once per id: haveAddExp records the ids already used, so repeated ids
        // and 0 do nothing.
        if (addId == 0)
        {
            return;
        }
        if (!PlayerAnimController.instance.haveAddExp.Contains(addId))
        {
            PlayerAnimController.instance.haveAddExp.Add(addId);
            Singleton<panelFight>.instance.SetExpSlider(addId, 1);
        }
    }

    //判断背包内是否存在该ID的道具，其类型为 武器
    public bool BagHaveItem(int itemId)
    {
        // Compares itemId with the first four characters of each id in both weapon lists, so
        // 12345678 reads as 1234. An entry shorter than four characters makes Substring throw, and
        // text that is not digits makes int.Parse throw. Returns false when panelFight is missing.
        bool isHaveItem = false;

        if (Singleton<panelFight>.instance != null)
        {
            for (int i = 0; i < Singleton<panelFight>.instance.weaponIdList.Count; i++ )
            {
                int tempId = int.Parse(Singleton<panelFight>.instance.weaponIdList[i].ToString().Substring(0, 4));
                if (tempId == itemId)
                {
                    isHaveItem = true;
                }
            }

            for (int i = 0; i < Singleton<panelFight>.instance.weaponIdList2.Count; i++)
            {
                int tempId = int.Parse(Singleton<panelFight>.instance.weaponIdList2[i].ToString().Substring(0, 4));
                if (tempId == itemId)
                {
                    isHaveItem = true;
                }
            }
        }
        return isHaveItem;
    }

    //判断背包内是否存在该ID的道具，其类型为 武器,遗迹碎片
    public bool CheckReliceBoxBagItem(int itemId)
    {
        // Uses the same four-digit match on both weapon lists, then whole-id matches against the
        // relic list and the reorganization box keys. Those last two checks run even when
        // panelFight is missing. Every list is scanned in full, though any one match settles the
        // result.
        bool isHaveItem = false;
        
        if (Singleton<panelFight>.instance != null)
        {
            for (int i = 0; i < Singleton<panelFight>.instance.weaponIdList.Count; i++)
            {
                int tempId = int.Parse(Singleton<panelFight>.instance.weaponIdList[i].ToString().Substring(0, 4));
                if (tempId == itemId)
                {
                    isHaveItem = true;
                }
            }

            for (int i = 0; i < Singleton<panelFight>.instance.weaponIdList2.Count; i++)
            {
                int tempId = int.Parse(Singleton<panelFight>.instance.weaponIdList2[i].ToString().Substring(0, 4));
                if (tempId == itemId)
                {
                    isHaveItem = true;
                }
            }
        }


        List<int> reliceLists = ioo.dataManager.GetRelic();
        for (int i = 0; i < reliceLists.Count; i++ )
        {
            if (reliceLists[i] == itemId)
            {
                isHaveItem = true;
            }
        }

        // Comparing the keys one by one gives the same result as ContainsKey.
        Dictionary<int, BagItemInfo> reorganList = ioo.dataManager.GetReorganizitionBox();
        foreach (KeyValuePair<int, BagItemInfo> info in reorganList)
        {
            if (info.Key == itemId)
            {
                isHaveItem = true;
            }
        }
        return isHaveItem;
    }



    //由对话结束后进行调用
    public void ActiviteTrigger()
    {
        // Same set-up as the position-based Update branch, but run once with no isEnter or overlap
        // check.
        SetEffect_Survey(true);
        GameObject obj = GameObject.FindGameObjectWithTag("NguiTrigger");
        if (obj == null)
        {
            tag = "NguiTrigger";
            if (realID / 100000 == 9)
            {
                Singleton<panelFight>.instance.surveyBtnWithSkill.SetActive(true);
                Singleton<panelFight>.instance.isOnClickSurveyBtnWithSkill = true;
            }
            else
            {
                (Singleton<panelFight>.instance).SetSurveyBtnPos(1);
            }

        }
        if (realID != 20110)
            (Singleton<panelFight>.instance).isOnClickSurveyBtn = true;

        Singleton<panelFight>.instance.curSurveyItemId = npcID;
    }

    /// <summary>
    /// Closes the panel only while the piano flag is set, then clears the flag in either case.
    /// </summary>
    public void ChangePianoShow()
    {
        if (PlayerAnimController.instance.isPianoShow)
        {
            ClosePanel();
        }
        PlayerAnimController.instance.isPianoShow = false;
    }


}
