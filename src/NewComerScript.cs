/*
 * Drives newbie-guide steps from trigger volumes. Each instance carries a collider ID, and when a
 * Player-tagged collider enters, stays in or leaves the trigger while panelNewbieGuide is open,
 * that ID picks a Lua guide call, a hero-change prompt or disabling the trigger. ShowGuide looks
 * up the tutorial step for the ID and displays it. Three IDs first check a stage and the player's
 * current hero. Exit2D closes or redirects the guide when the player leaves. Start publishes the
 * instance through the static Instcnce field.
 */
using UnityEngine;
using LuaInterface;

public class NewComerScript : MonoBehaviour {

    /// <summary>
    /// 推车引导框
    /// </summary>
    public GameObject conveyDoor;
    public GameObject TreadFoolr;

    /// <summary>
    /// 推推车的引导框
    /// </summary>
    public GameObject SecendConveryDoor;
    /// <summary>
    ///  假的推推车
    /// </summary>
    public GameObject SecendTreadFoolr;


   
    /// <summary>
    /// Set in Start; with several instances it holds whichever started last.
    /// </summary>
    public static NewComerScript Instcnce;
    public GameObject obj;


    private int num = 0;
    private GameObject GameL = null;

    /// <summary>
    /// Looked up by GetTutorialDataFromColliderID. The trigger handlers read it through
    /// GetComponent, which returns the first NewComerScript on this GameObject.
    /// </summary>
    public int NewCollideID = 1;    //碰撞ID
    bool SetpFi = true;         //引导只能一次次的往下面走
    private int currentStepID = 1;   //当前UI ID


    	void Start ()
    {
        Instcnce = this;
	}

    void OnDestroy()
    {
       
    }
    void Update()
    {

    }

    /// <summary>
    /// 把碰撞的那一层挂起
    /// </summary>
    void FalseBox()
    {
        // Needs a BoxCollider on this object. Turning it off stops the enter, stay and exit
        // callbacks from firing here again.
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }

    public void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player")
        {
            int id1 = gameObject.GetComponent<NewComerScript>().NewCollideID;
            if (ioo.uiManager.getUIPanelState("panelNewbieGuide") == true)            
            {
                // ID 61011 shows nothing on entry; it is handled only on exit, where its collider
                // is turned off.
                if (id1 == 61011) return;

                ShowGuide(id1);
            }
        }
    }
   

    public void OnTriggerStay(Collider coll)
    {
        if (coll.tag == "Player")
        {
            int id1 = gameObject.GetComponent<NewComerScript>().NewCollideID;

            if (ioo.uiManager.getUIPanelState("panelNewbieGuide") == true )
            {
                if (id1 == 70151)
                {
                    // OnTriggerStay runs every physics step, so for ID 70151 the hero-change
                    // prompt is issued repeatedly while the hero protoid is not 2 and state is not
                    // 22.
                    if (Singleton<UnitManager>.instance.mainPlayer.heroData.protoid != 2 && Singleton<UnitManager>.instance.mainPlayer.state != 22)
                    {
                        Singleton<panelFight>.instance.SetChangeHeroGuide(Singleton<panelFight>.instance.changeHeroA2, 11, 1, 10205);

                    }
                }
            }
        }
    }

    public void OnTriggerExit(Collider coll)
    {
        if (coll.tag == "Player")
        {
            int id1 = gameObject.GetComponent<NewComerScript>().NewCollideID;
            if (ioo.uiManager.getUIPanelState("panelNewbieGuide") == true)
            {
                if (id1 == 61011 || id1 == 61012 || id1 == 70151)
                {
                    // These three IDs lose their collider after the first exit, but Exit2D still
                    // runs for them this time.
                    FalseBox();
                }
                Exit2D(id1);
            }
        }
    }

    /// <summary>
    /// 展示
    /// </summary>
    /// <param name="colliderID"></param>
    public void ShowGuide(int colliderID)
    {
       
        ProtoTutorial protoTutorial = ioo.uiManager.GetTutorialDataFromColliderID(colliderID);

        // An ID with no tutorial data does nothing at all.
        if (protoTutorial != null)
        {
            currentStepID = protoTutorial.id;
            // The three special IDs share a pattern. If the given stage is already open, the
            // method returns and skips every check below. Otherwise it prompts a hero change
            // unless the hero already matches the protoid or state is 22, in which case it shows
            // the step. IDs 70311 and 70371 also turn off the collider before prompting.
            if (colliderID == 70151)
            {
                bool b = ioo.gameLevelMgr.IsOpenStage(10205);
                if (b) return;
                if (Singleton<UnitManager>.instance.mainPlayer.heroData.protoid != 2 && Singleton<UnitManager>.instance.mainPlayer.state != 22)
                {
                    Singleton<panelFight>.instance.SetChangeHeroGuide(Singleton<panelFight>.instance.changeHeroA2, 11, 1, 10205);

                }
                else
                {
                    LuaManager._instance.CallMethodLua("DisplayGuide", "panelNewbieGuide", currentStepID, true);
                }
            }
            else if (colliderID == 70311)
            {
                bool b = ioo.gameLevelMgr.IsOpenStage(10402);
                if (b) return;
                if (Singleton<UnitManager>.instance.mainPlayer.heroData.protoid != 3 && Singleton<UnitManager>.instance.mainPlayer.state != 22)
                {
                    FalseBox();
                    Singleton<panelFight>.instance.SetChangeHeroGuide(Singleton<panelFight>.instance.changeHeroA3, 13, 2, 10402);
                }
                else
                {
                    LuaManager._instance.CallMethodLua("DisplayGuide", "panelNewbieGuide", currentStepID, true);
                }
            }
            else if (colliderID == 70371)
            {
                bool b = ioo.gameLevelMgr.IsOpenStage(10408);
                if (b) return;
                if (Singleton<UnitManager>.instance.mainPlayer.heroData.protoid != 4 && Singleton<UnitManager>.instance.mainPlayer.state != 22)
                {
                    FalseBox();
                    Singleton<panelFight>.instance.SetChangeHeroGuide(Singleton<panelFight>.instance.changeHeroA4, 15, 3, 10408);

                }
                else
                {
                    LuaManager._instance.CallMethodLua("DisplayGuide", "panelNewbieGuide", currentStepID, true);
                }
            }
            // Step 8 turns on the attack skill button whichever ID branch ran, as long as no early
            // return happened.
            if (currentStepID == 8)
            {
                Singleton<panelFight>.instance.SetAttackSkillBtn(true);
            }
            // Every other ID shows its step directly.
            if (colliderID != 70151 && colliderID != 70311 && colliderID != 70371)
            {
                LuaManager._instance.CallMethodLua("DisplayGuide", "panelNewbieGuide", currentStepID, true);
            }
            if (colliderID == 61042 || colliderID == 61032)
            {
                FalseBox();
            }
        }
    }


    /// <summary>
    ///  离开碰撞器开用的脚本
    /// </summary>
    /// <param name="colliderID"></param>
    private void Exit2D(int colliderID)
    {

        ProtoTutorial protoTutorial = ioo.uiManager.GetTutorialDataFromColliderID(colliderID);
        // In level 10101, anger of 300 or more shows step 7 instead, for any ID. Otherwise, in
        // that level or any other, only 61012 and 61013 close the guide.
        if (ioo.gameLevelMgr.CurrentGameLevelID == 10101)
        {
            if (ioo.unitManager.mainPlayer.heroData.curAnger >= 300)
            {
                LuaManager._instance.CallMethodLua("DisplayGuide", "panelNewbieGuide", 7, true);
            }
            else if (colliderID == 61012 || colliderID == 61013)
            {
                LuaManager._instance.CallMethodLua("CloseGuide", "panelNewbieGuide");
            }
        }
        else if (colliderID == 61012 || colliderID == 61013)
        {
            LuaManager._instance.CallMethodLua("CloseGuide", "panelNewbieGuide");
        }
      
       
    }
}
