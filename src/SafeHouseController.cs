/*
 * Prepares a safe-house scene and answers its UI and Lua callers. Awake copies the player's relic
 * ids, shows the matching relic objects, listens for "OnPutDownRelics" to reveal more, picks the
 * girl objects and player model by role type, and sets the story trigger and guidance effect. The
 * listener added in Awake is removed in OnDestroy. GetWillEnterLevel stores the level that
 * ShowIsEnter later sends to the Lua panel, so it must run first; EnterLevel, CanEnter and
 * CloseEnterPanel only forward to PlayerAnimController.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SafeHouseController : MonoBehaviour
{
    /// <summary>
    /// Level id sent by ShowIsEnter; stays 0 until GetWillEnterLevel sets it.
    /// </summary>
    int willEnterLevel;
    public List<GameObject> Relices;
    public List<int> relicesList = new List<int>();

    public GameObject mainEffect;
    public GameObject StoryTrigger;
    public GameObject doorTrigger;

    public List<MainSceneGirlsInfo> girlsObj = new List<MainSceneGirlsInfo>();
    public List<MainSceneGirlsInfo> girlsObjTwo = new List<MainSceneGirlsInfo>();

    public GameObject player_Man;
    public GameObject player_Woman;


    /// <summary>
    /// Reads the level's cage id from the level table; when the player's cage list holds that id,
    /// stores its id and hp through SetQiulongInfo, otherwise it returns without change.
    /// </summary>
    void OpenCurrentCageMessage(int instanceId)
    {
        int qiulongID = ioo.protoManager.Protoinstance_levelMgrTable.get(instanceId).curLevelQiulongId;

        if (qiulongID == 0 || IsHaveCageInfo(qiulongID))
        {
            if (IsHaveCageInfo(qiulongID))
            {
                ioo.dataManager.SetQiulongInfo((int)CageInfo(qiulongID).cageid, CageInfo(qiulongID).hp);
            }
            return;
        }
    }
    /// <summary>
    /// Linear search of the player's cage list; returns the first entry whose id matches, or null
    /// when none does.
    /// </summary>
    msg_class.kb_cage CageInfo(int cageId)
    {
        msg_class.kb_cage _cageInfo = null;
        List<msg_class.kb_cage> cageInfoList = ioo.dataManager.playerAttr.cageInfoList;
        for (int i = 0; i < cageInfoList.Count; i++)
        {
            if ((int)cageInfoList[i].cageid == cageId)
            {
                _cageInfo = cageInfoList[i];
                return _cageInfo;
            }
        }
        return _cageInfo;
    }

    bool IsHaveCageInfo(int cageID)
    {
        List<msg_class.kb_cage> cageInfoList = ioo.dataManager.playerAttr.cageInfoList;
        for (int i = 0; i < cageInfoList.Count; i++)
        {
            if ((int)cageInfoList[i].cageid == cageID)
            {
                return true;
            }
        }
        return false;
    }

    public void EnterLevel(int levelID)
    {
        PlayerAnimController.instance.EnterLevel(levelID);
    }

    public bool CanEnter(int id)
    {
        return PlayerAnimController.instance.curLevelOpen(id);
    }


    /// <summary>
    /// Opens "panelEnter" only if it is not already open, then calls the Lua ShowUIByType with the
    /// type and the stored level. Type 1 hides the joystick sprite and bag button; any other type
    /// shows the bag button.
    /// </summary>
    public void ShowIsEnter(int type)
    {
        if (!Singleton<UIManager>.instance.getUIPanelState("panelEnter"))
            Singleton<UIManager>.instance.showUIPanel("panelEnter", 5, 8);
        LuaManager._instance.CallMethodLua("ShowUIByType", "panelEnter", new object[2] { type, willEnterLevel });

        if (type == 1)
        {
            ShowJoystickandBag(true);
        }
        else
        {
            ShowJoystickandBag(false);
        }
    }

    /// <summary>
    /// true hides the joystick sprite and the bag button; false sets the touch sprite state and
    /// shows the bag button.
    /// </summary>
    public void ShowJoystickandBag(bool isShow)
    {
        if (isShow)
        {
            panelJoystick.instance.isShowSprite(false);
            panelJoystick.instance.openBagBtn.SetActive(false);
        }
        else
        {
            panelJoystick.instance.SetTouchSpriteState(false,true);
            panelJoystick.instance.openBagBtn.SetActive(true);
        }
    }


    public void CloseEnterPanel()
    {
        PlayerAnimController.instance.ClosePanelEnter();
    }

    public void GetWillEnterLevel(int level)
    {
        willEnterLevel = level;
    }


    /// <summary>
    /// Relics are copied before initDesk, which reads relicesList. Role type 1 refreshes girlsObj,
    /// type 2 refreshes girlsObjTwo, and any other value leaves both lists as placed in the scene.
    /// </summary>
    void Awake()
    {

        List<int> relice = Singleton<DataManager>.instance.GetRelic();
        for (int i = 0; i < relice.Count; i++)
        {
            relicesList.Add(relice[i]);
        }
        initDesk();

        Singleton<EventSystemManager>.instance.RegesterEvent("OnPutDownRelics", ShowRelices);

        if (Singleton<SceneManager>.instance.lastSceneId == 101011)
        {
            StoryTrigger.SetActive(true);
        }
        else
        {
            StoryTrigger.SetActive(false);
        }

        if (ioo.unitManager.roleTypeId == 1)
        {
            initGirlsShow();
        }

        if (ioo.unitManager.roleTypeId == 2)
        {
            InitRoleGirlOpen();
        }

        ShowEffectGuidance();

        SetRoleModel();
    }


    /// <summary>
    /// Any role type other than 1 selects the female model, so exactly one of the two player
    /// objects ends up active.
    /// </summary>
    public void SetRoleModel()
    {
        if (Singleton<UnitManager>.instance.roleTypeId == 1)//初始为男性
        {
            player_Man.SetActive(true);
            player_Woman.SetActive(false);
        }
        else
        {
            player_Man.SetActive(false);
            player_Woman.SetActive(true);
        }
    }


    /// <summary>
    /// A girl counts as current when GetQiuLongInfoAllStr returns 0 for her cage id; any other
    /// value hides her in initGirlsShow.
    /// </summary>
    bool CurrentGirl(int cageid)
    {
        int a = ioo.dataManager.GetQiuLongInfoAllStr(cageid);
        if (a == 0)
        {
            return true;
        }

        return false;
    }

       void initGirlsShow()
       {
        for (int i = 0; i < girlsObj.Count; i++)
        {
            if (CurrentGirl(girlsObj[i].girlsId))
            {
                girlsObj[i].gameObject.SetActive(true);
            }
            else
            {
                 girlsObj[i].gameObject.SetActive(false);
            }
        }
    }

    void InitRoleGirlOpen()
    {
        
        for (int i = 0; i < girlsObjTwo.Count; i++)
        {
            if(CheckGirlIsOpen(girlsObjTwo[i].girlsId))
            {
                girlsObjTwo[i].gameObject.SetActive(true);
            }
            else
            {
                girlsObjTwo[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Id 0 returns false without a table lookup; otherwise the girl is open when the door linked
    /// to her table row has state 1.
    /// </summary>
    bool CheckGirlIsOpen(int id)
    {
        if(id == 0)
        {
            return false;
        }
        ProtolaoLongInfo protodata = ioo.protoManager.ProtolaoLongInfoMgrTabel.get(id);
        int doorId = protodata.openLaolongId;
        if (ioo.dataManager.GetSafeHouseDoorState(doorId) == 1)//门是开的
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void OnDestroy()
    {
        Singleton<EventSystemManager>.instance.RemoveEvent("OnPutDownRelics", ShowRelices);
    }


    /// <summary>
    /// Object names must contain '_' followed by a number: "relic_3" gives id 6003, which is
    /// matched against relicesList. Names without '_' or a number after it throw. Objects are only
    /// switched on here, never off.
    /// </summary>
    void initDesk()
    {
        for (int i = 0; i < Relices.Count; i++)
        {
            string[] n = Relices[i].name.Split('_');

            int id = 6000 + int.Parse(n[1]);

            if (relicesList.Contains(id))
            {
                Relices[i].SetActive(true);
            }
        }
    }
    /// <summary>
    /// Event handler: args[0] must be a boxed int id; every relic object whose name-derived id
    /// equals it is switched on.
    /// </summary>
    void ShowRelices(object[] args)
    {
        int id = (int)args[0];

        for (int i = 0; i < Relices.Count; i++)
        {
            string[] n = Relices[i].name.Split('_');

            int ids = 6000 + int.Parse(n[1]);

            if (ids == id)
            {
                Relices[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Guidance step 2 still at 0 shows the guide effect and the door trigger; any other value
    /// hides both.
    /// </summary>
    public void ShowEffectGuidance()
    {
        
        if (Singleton<DataManager>.instance.GetBeginnerGuidance(2) == 0)
        {
            mainEffect.SetActive(true);
            doorTrigger.SetActive(true);
            Debug.LogWarning("aaaa");
        }
        else
        {
            mainEffect.SetActive(false);
            doorTrigger.SetActive(false);
            Debug.LogWarning("bbbb");
        }
            
    }

    /// <summary>
    /// Marks guidance step 2 as 1 so later ShowEffectGuidance calls hide the effect; doorTrigger
    /// keeps its current state here.
    /// </summary>
    public void HideEffect()
    {
        Debug.LogWarning("cccc");
        mainEffect.SetActive(false);
        Singleton<DataManager>.instance.SetBeginnerGuidance(2,1);
    }
}
