/*
 * Runs the HUD for an arena PK fight, driven by events from the ArenaFightManager on the same
 * object. Start makes this the panelPKFight singleton, subscribes to the fight's events and fills
 * in the team names and power. onIniti builds the hero and equipment icons. OnStartEffect plays
 * the intro effect and records max HP. UIEffectEnd starts the fight when that intro finishes.
 * Update animates the HP bars once max HP is known. Win, loss and exit store a result code in
 * ArenaManager.ResultValue and send the same code to Lua SendCmd_arena_pkover_c2s: 1 for a win, 3
 * for a full win and 2 for a loss or exit.
 */
using System;
using UnityEngine;
using msg_class;
using System.Collections.Generic;


public class panelPKFight : Singleton<panelPKFight> {

    /// <summary>
    /// 2倍速开启条件ID
    /// </summary>
    [Header("2倍速开启条件ID")]
    public int addSpeedX2OpenID = 119;
    /// <summary>
    /// 3倍速开启条件ID
    /// </summary>
    [Header("3倍速开启条件ID", order = 1000)]
    public int addSpeedX3OpenID = 120;


    /// <summary>
    /// Only OnStartBtn writes this field here, and it sets it to false.
    /// </summary>
    [HideInInspector]
    public bool isSuspend = false;                                         // 是否暂停
    public ArenaFightManager fight;
    public string normalButtonLableName = "加速";
    /// <summary>
    /// AddSpeed replaces "[num]" with the current speed, so speed 3 gives "加速X3".
    /// </summary>
    public string addSoeedButtonLableName = "加速X[num]";

    public UILabel myFightLabel;
    public UILabel otherFightLabel;

    /// <summary>
    /// 功能未开启的提示框
    /// </summary>
    [Header("功能未开启的提示框", order = 1001)]
    public GameObject tip;

    public UILabel timeLabel;
    public GameObject EffectGameStart;

    public GameObject myTitleInfo;
    public GameObject otherTitleInfo;

    public UIButton addSpeedButton;
    public UIButton autoSkillButton;
    public UILabel addSpeedButtonLabel;
    /// <summary>
    /// The normal sprites from Start are kept so a button can go back to them when its option is
    /// turned off.
    /// </summary>
    private string srcAddSpeedButton;
    private string srcAutoSkillButton;

    public GameObject heroItem;
    public GameObject equipItem;

    public GameObject myHeroGrid;
    public GameObject myEquipGrid;


    public UISlider myHpSlider;
    public UISlider otherSlider;
    public UILabel myHpLabel;
    public UILabel otherHpLabel;

    public UILabel myTeamNameLab;
    public UILabel otherTeamNameLab;
    public UILabel myTeamFightLab;
    public UILabel otherTeamFightLab;

    private GameObject[] myHeroLists;
    private GameObject[] myEquipLists;
    /// <summary>
    /// Null until OnStartEffect. Update uses that as the signal to begin refreshing the HP bars.
    /// </summary>
    private int[] maxhp;

    /// <summary>
    /// Size of the hero and equipment icon arrays. CreateInfoItem writes index i for every
    /// controller in fight[1], so that list must have no more than this many entries.
    /// </summary>
    private int createMaxNum = 4;
    /// <summary>
    /// Icon i is placed at local x = i * width. For example, the third hero icon (i = 2) sits at
    /// 350.
    /// </summary>
    private int heroCellWidth = 175;
    private int equipCellWidth = 165;

    private int maxCDTime = 100;
    private int giveupMsgID = 212;

    private void Start()
    {
        // Other code that reads Singleton<panelPKFight> gets this component.
        Singleton<panelPKFight>._instance = this;
        fight = GetComponent<ArenaFightManager>();
        fight.onWin += this.OnVictoryBtn;
        fight.onFail += this.OnFailureBtn;
        fight.onBegin += OnStartEffect;

        fight.onIniti += onIniti;
        Init();

        myHpSlider.value = 1;
        otherSlider.value = 1;
        myHpLabel.text = "100%";
        otherHpLabel.text = "100%";


        addSpeedButton.onClick.Add( new EventDelegate( AddSpeed ) );
        autoSkillButton.onClick.Add( new EventDelegate( AutoReleaseSkill ) );
        srcAddSpeedButton = addSpeedButton.normalSprite;
        srcAutoSkillButton = autoSkillButton.normalSprite;

        // When 2x speed is unlocked, the speed label's TweenColor is restarted from factor 0.
        TweenColor tColor = addSpeedButtonLabel.GetComponent<TweenColor>();
        if (ioo.NewFunction.MaivooFo_conction(addSpeedX2OpenID))
        {
            tColor.tweenFactor = 0f;
            tColor.Play(true);
        }
    }

    /// <summary>
    /// 是否自动释放技能
    /// </summary>
    private void AutoReleaseSkill()
    {
        ioo.audioManager.PlayShort("SystemSound_ClickButton");
        // The sprite shows the toggle state: the pressed sprite is used as the normal sprite while
        // auto-skill is on.
        fight.AutoReleaseSkill = !fight.AutoReleaseSkill;

        if (fight.AutoReleaseSkill)
        {
            autoSkillButton.normalSprite = autoSkillButton.pressedSprite;
        }
        else
        {
            autoSkillButton.normalSprite = srcAutoSkillButton;
        }
    }
    /// <summary>
    /// Restarts the tip's scale tween from 0 and puts the descriptive text of function entry id
    /// into the first UILabel under the tip.
    /// </summary>
    private void ShowTip(int id)
    {
        TweenScale tScale = tip.GetComponent<TweenScale>();
        UILabel title = tip.GetComponentInChildren<UILabel>();
        Protofunction proF = Singleton<ProtoManager>.instance.Opanel_Function[id];
        if (tScale)
        {
            tScale.enabled = true;
            tScale.tweenFactor = 0;
            tScale.Play(true);
        }
        if (title)
        {
            title.text = proF.descriptive;
        }
    }
    private void AddSpeed()
    {
        TweenColor tColor = addSpeedButtonLabel.GetComponent<TweenColor>();
        ioo.audioManager.PlayShort("SystemSound_ClickButton");

        // Speed goes 1→2 when 2x is unlocked, and otherwise stays at 1 with a tip. It goes 2→3
        // when 3x is unlocked, and otherwise drops to 1 with a tip. From 3 it goes 3+1=4, then
        // 4%4=0, then the clamp makes it 1. So the cycle is 1→2→3→1.
        if (fight.CurrentPlaySpeed == 1)
        {
            if (ioo.NewFunction.MaivooFo_conction(addSpeedX2OpenID))
            {
                fight.CurrentPlaySpeed++;
            }
            else
            {
                ShowTip(addSpeedX2OpenID);
            }
        }
        else if (fight.CurrentPlaySpeed == 2)
        {
            if (ioo.NewFunction.MaivooFo_conction(addSpeedX3OpenID))
            {
                fight.CurrentPlaySpeed++;
            }
            else
            {
                fight.CurrentPlaySpeed = 1;
                ShowTip(addSpeedX3OpenID);
            }
        }
        else
        {
            fight.CurrentPlaySpeed++;
            fight.CurrentPlaySpeed %= 4;
        }
        // Keeps the speed in 1..3 whatever value fight.CurrentPlaySpeed held before.
        fight.CurrentPlaySpeed = Mathf.Clamp(fight.CurrentPlaySpeed, 1, 3);
        if (fight.CurrentPlaySpeed == 1)
        {
            addSpeedButton.normalSprite = srcAddSpeedButton;
            addSpeedButtonLabel.text = normalButtonLableName;
        }
        else
        {
            addSpeedButton.normalSprite = addSpeedButton.pressedSprite;
            addSpeedButtonLabel.text = addSoeedButtonLableName.Replace("[num]", fight.CurrentPlaySpeed.ToString());
        }
    }

    private void onIniti()
    {
        CreateInfoItem();
    }

    public void Init()
    {
        myHeroLists = new GameObject[createMaxNum];
        myEquipLists = new GameObject[createMaxNum];
        setFontAndAtlas();
        initHeroInfo();
    }
    private void initHeroInfo()
    {
        myTeamNameLab.text = ioo.roleAttrManager.name.ToString();
        otherTeamNameLab.text = ioo.ArenaManager.GetPKHeroInfo().name.ToString();
        myTeamFightLab.text = ioo.roleAttrManager.fight.ToString();
        otherTeamFightLab.text = ioo.ArenaManager.GetPKHeroInfo().fight.ToString();
    }
    /**
     * 创建战斗队伍item
     */ 
    private void CreateInfoItem()
    {
        // fight[1] is the team whose icons go into the "my" grids. Each controller gets a hero
        // icon and an equipment icon at the same index.
        List<ArenaFightController> list = fight[1];
        for (int i = 0; i < list.Count; i++)
        {
            GameObject item = Instantiate(heroItem) as GameObject;
            ArenaIconController icon = null;
            icon = item.GetComponent<ArenaIconController>();
            item.transform.parent = myHeroGrid.transform;
            item.transform.localPosition = new Vector3(i * heroCellWidth, 0, 0);
            item.transform.localScale = Vector3.one;
            item.name = "heroIcon"+i ;
            myHeroLists[i] = item;
            icon.Initialize(list[i], true);


            GameObject equip = Instantiate(equipItem) as GameObject;
            icon = equip.GetComponent<ArenaIconController>();
            equip.transform.parent = myEquipGrid.transform;
            equip.transform.localPosition = new Vector3(i * equipCellWidth, 0, 0);
            equip.transform.localScale = Vector3.one;
            equip.name = "equipIcon" + i;
            myEquipLists[i] = equip;
            icon.Initialize(list[i], false);
        }
        timeLabel.text = fight.second.ToString();
        // The templates are hidden only after the loop, so the clones made from them stay active.
        heroItem.gameObject.SetActive(false);
        equipItem.gameObject.SetActive(false);
    }


    public void RefreshHP()
    {
        // fight[side, false] is divided by the fight[side, true] value recorded in OnStartEffect.
        // For example, 750 / 1000 gives 0.75.
        float myper = (((float)fight[1,false])/maxhp[0] );
        float otherper = (((float)fight[2,false]) / maxhp[1]);
        // Lerp with Time.deltaTime * 10 eases the bar toward the target. At 60 fps it moves about
        // a sixth of the remaining gap each frame.
        myHpSlider.value=Mathf.Lerp(myHpSlider.value,myper,Time.deltaTime* 10 );
        otherSlider.value = Mathf.Lerp(otherSlider.value, otherper, Time.deltaTime * 10);
        // The label shows the bar's eased value rather than the exact ratio, for example "75.00%",
        // so it moves with the bar.
        myHpLabel.text = (myHpSlider.value * 100).ToString("0.00") + "%";
        otherHpLabel.text = (otherSlider.value * 100).ToString("0.00") + "%";

        timeLabel.text = Math.Floor(fight.timer).ToString();
    }
    /**
     * 开始动画
     */ 
    public void OnStartEffect()
    {
        ioo.audioManager.PlayShort("UI_Start_sd");
        EffectGameStart.SetActive(true);
        // Recorded once when the fight begins, so the bars show HP relative to the start. Setting
        // maxhp here also turns on the refresh in Update.
        maxhp = new int[2];
        maxhp[0] = fight[1, true];
        maxhp[1] = fight[2, true];
    }

    private void OnDisable()
    {
        // Removes the handlers that Start added to the fight's events.
        fight.onWin -= this.OnVictoryBtn;
        fight.onFail -= this.OnFailureBtn;
        fight.onBegin -= this.OnStartEffect;

        fight.onIniti -= onIniti;
    }

    private void setFontAndAtlas()
    {
        //正常字体 UIFont
        UIAtlas publicAtlas = ioo.uiManager.GetAtlasResource("Atlas_Public");
        UIFont purpleFont = ioo.uiManager.GetFontResource("Font_Purple");
        UIFont greenFont = ioo.uiManager.GetFontResource("Font_Green");

        myFightLabel.bitmapFont = purpleFont;
        otherFightLabel.bitmapFont = purpleFont;

        timeLabel.bitmapFont = greenFont;
    }

    private void Update()
    {
        // Skips refreshing until OnStartEffect has filled maxhp.
        if (maxhp!=null && maxhp.Length>0)
        {
            this.RefreshHP();
        }
    }

    /// <summary>
    /// Every effect that calls this is hidden. Only the object named Effect_UI_GameStart also
    /// starts the fight, so combat waits for the intro to finish.
    /// </summary>
    public void UIEffectEnd(GameObject obj)
    {
        obj.SetActive(false);
        if (obj.name == "Effect_UI_GameStart")
        {
            fight.Begin();
        }
    }

    public void OnStartBtn()
    {
        isSuspend = false;
        // Sets the time scale back to normal before the pause panel is removed.
        Time.timeScale = 1;
        ioo.uiManager.DestroyUIPanel("panelPKPause");
        ioo.audioManager.PlayShort("SystemSound_ClickButton");

    }

    public void OnExitBtn()
    {
        Time.timeScale = 1;

        // Exiting uses code 2, the same as a loss.
        int result = 2;
        ioo.ArenaManager.ResultValue = result;
        LuaManager._instance.CallMethodLua("SendCmd_arena_pkover_c2s", "panelArena", result);
        ioo.uiManager.DestroyUIPanel("panelPKPause");

    }

    /// <summary>
    /// 左上退出  
    /// </summary>
    public void OnPauseBtn()
    {

        // Lua panelMessageBox is given giveupMsgID before the panel is shown, so it opens with
        // that message.
        LuaManager._instance.CallMethodLua("SetData","panelMessageBox", this.giveupMsgID);
        Singleton<UIManager>.instance.showUIPanel("panelMessageBox", 2, GameConst.PanelType.Dialog);
        ioo.audioManager.PlayShort("SystemSound_ClickButton");
    }

    /// <summary>
    /// 战败
    /// </summary>
    public void OnFailureBtn() {
        ioo.audioManager.PlayShort("UI_suwu_NoFeeling");
        ioo.ArenaManager.ResultValue = 2;
        LuaManager._instance.CallMethodLua("SendCmd_arena_pkover_c2s", "panelArena", 2);
    }

    /// <summary>
    /// 战胜
    /// </summary>
    /// <param name="isAllVictory">全胜</param>
    public void OnVictoryBtn(bool isAllVictory) {
        ioo.audioManager.PlayShort("UI_jiesuan_Exp_shengji_sd");
        // A full victory sends 3 and any other victory sends 1.
        if(isAllVictory)
        {
            ioo.ArenaManager.ResultValue = 3;
            LuaManager._instance.CallMethodLua("SendCmd_arena_pkover_c2s", "panelArena", 3);
        }
        else
        {
            ioo.ArenaManager.ResultValue = 1;
            LuaManager._instance.CallMethodLua("SendCmd_arena_pkover_c2s", "panelArena",1);
        }
    }

    public void OnBackBtn()
    {
        
        // Sets the UI flags for going back to the main scene with the arena panel open. It then
        // removes the arena fight UI, restores the time scale and loads the main scene.
        Singleton<UIManager>.instance.bHideResLoadingPanel = true;
        ioo.uiManager.DestroyUIPanel("panelWaiting");
        ioo.uiManager.bGotoSelectLevel = false;
        ioo.uiManager.bShowArenaPanel = true;
        ioo.uiManager.DestroyArenaFightUI();
        Time.timeScale = 1;
        ioo.sceneManager.LoadScene(ioo.LoginClass.mainSceneID);
        ioo.uiManager.changeSceneToMainPanel = true;

        ioo.ArenaManager.bReturnArean = true;
    }

    /// <summary>
    /// Closing gives the same give-up prompt as the pause button.
    /// </summary>
    public void MyClose()
    {
        OnPauseBtn();
    }
}
