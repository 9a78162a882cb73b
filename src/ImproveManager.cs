/*
 * Receives server replies for hero growth (skills, equipment, stones) and for a house feature,
 * stores the results, and then refreshes whichever UI panels are open through Lua calls. Start
 * registers one handler per message id with MessageManager. Each handler casts the untyped payload
 * to that message's Data type. Stone and skill results are written into the hero records held by
 * HeroAttrMgr, while house state (decorations, dialogs, praise counts, the visited player's data)
 * is kept in this object's public fields for Lua panels to read once told to refresh. Most replies
 * also close the "panelWaiting" panel. TimeShow depends on Dialogs and isAwark, which the
 * daily-dialog handlers set, and OnDestroy clears that state.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using msg_class;

public class ImproveManager : Singleton<ImproveManager>, IManagerBase
{
    #region 属性
    [HideInInspector]
    public ulong CurrentHeroID;

    [HideInInspector]
    public List<long> ListFilledEquipID = new List<long>();

    /// <summary>
    /// Builds a new list on every read by mapping each id in ListFilledEquipID to its item's slot
    /// through ItemManager's item table, so the slots come out in the same order as the ids and an
    /// empty id list gives an empty slot list.
    /// </summary>
    [HideInInspector]
    public List<uint> ListFillEquipSlot
    {
        get
        {
            List<uint> listConstructureSlot = new List<uint>();
            foreach (long itemID in ListFilledEquipID)
            {
                uint itemSlot = (uint)Singleton<ItemManager>.instance.Dict_AllItemsData[itemID].slot;
                listConstructureSlot.Add(itemSlot);
            }
            return listConstructureSlot;
        }
    }

    [HideInInspector]
    public List<battlepos> ListBattlepos = new List<battlepos>();

    /// <summary>
    /// Keyed by hero id; AddDict_HeroLastStoneNum is the only writer here and adds without
    /// checking, so callers test CheckDict_HeroLastStoneNum first.
    /// </summary>
    [HideInInspector]
    public Dictionary<ulong, int> Dict_HeroLastStoneNumber = new Dictionary<ulong, int>();

    [HideInInspector]
    public itemdata CurrentEquipData;

    [HideInInspector]
    public Protohero_stone CurrentClickStoneData;
    #endregion

    #region 房间属性
    /// <summary>
    /// Set true when the daily-dialog award reply arrives; while true, TimeShow returns early in
    /// every time band, and OnDestroy sets it back to false.
    /// </summary>
    [HideInInspector]
    public bool isAwark;
    [HideInInspector]
    public int Randem;

    private qdata Squest;

    /// <summary>
    /// These decoration lists are replaced wholesale by the role_house_init reply; the Other* lists
    /// below are replaced by the house_visit reply for the player being visited.
    /// </summary>
    public List<house> usedecorate = new List<house>();
    public List<house> owndecorate = new List<house>();
    public List<houserecommend> Recommends = new List<houserecommend>();
    public List<houseluange> HouseLuanges = new List<houseluange>();
    public List<dialog> Dialogs = new List<dialog>();
    public List<awarditem> Awards = new List<awarditem>();
    public List<house> OtherUseDecorate = new List<house>();
    public List<house> OtherOwnDecorate = new List<house>();
    private List<herodress> OtherHero = new List<herodress>();
    public List<int> HerosId = new List<int>();
    public List<int> DresssId = new List<int>();

    /// <summary>
    /// Invoked directly by the shop and change handlers, so a subscriber has to be attached before
    /// those replies arrive.
    /// </summary>
    public System.Action HouseShop;
    public System.Action<int> HouseChange;

    /// <summary>
    /// level comes from the house init and shop replies, and the three counts below come from the
    /// praise init reply; LuangNum is also zeroed when the luange list is looked at.
    /// </summary>
    public int level;
    public int LuangNum;
    public int PraiseNum;
    public int GivePraise;
    private int num = 1;
    /// <summary>
    /// Time band chosen by TimeShow, from 1 to 4; OnDestroy resets it to 0.
    /// </summary>
    [HideInInspector]
    public int index;
    [HideInInspector]
    public int OtherPraiseNum;
    [HideInInspector]
    public string OtherName;
    [HideInInspector]
    public int OtherLevel;
    [HideInInspector]
    public long OtherRoleId;
    public bool isUsePraise;
    #endregion
    #region 房间
    /// <summary>
    /// Calls the Lua function PraiseNum on panelFormerHoues and parses its first return value as an
    /// int, so a non-numeric value makes int.Parse throw. isUsePraise ends up true only when
    /// GivePraise reaches that value: for example, Lua returns "5" and GivePraise 3 gives false,
    /// while GivePraise 5 gives true.
    /// </summary>
    public void ChangeUsePraise()
    {
        object[] temp = LuaManager._instance.CallMethodLua("PraiseNum", "panelFormerHoues");
        string re = temp[0].ToString();
        int ree = int.Parse(re);
        if (GivePraise < ree)
        {
            isUsePraise = false;
        }
        else
        {
            isUsePraise = true;
        }
    }
    #region 赞
    /// <summary>
    /// Copies the three praise-related counts from the reply into the public fields, which are then
    /// read by ChangeUsePraise and the Lua panels.
    /// </summary>
    private void handle_house_praise_init_s2c(System.Object data)
    {
        house_praise_init_s2c.Data rtndata = (house_praise_init_s2c.Data)data;
        PraiseNum = (int)rtndata.praisenum;
        LuangNum = (int)rtndata.luangnum;
        GivePraise = rtndata.orilaudnum;
    }
    #endregion
    #region 璇
    /// <summary>
    /// The list is replaced only when the payload is non-null, but LuangNum is zeroed in either
    /// case. The panel refresh runs only when panelFormerHoues is open.
    /// </summary>
    private void handle_house_luange_look_s2c(object data)
    {
        house_luange_look_s2c.Data rtndata = (house_luange_look_s2c.Data)data;
        if (rtndata != null)
        {
            HouseLuanges = rtndata.luanges;
        }
        LuangNum = 0;

        ioo.uiManager.DestroyUIPanel("panelWaiting");
        if (ioo.uiManager.getUIPanelState("panelFormerHoues"))
        {
            LuaManager._instance.CallMethodLua("ShowHouseLuange", "panelFormerHoues");
        }
    }
    #endregion
    #region 推荐
    /// <summary>
    /// When panelFormerHoues is open, exactly one refresh runs: ShowBang if PanelSeniority is
    /// closed, or ShuaFinish on PanelSeniority if it is open. When panelFormerHoues is closed,
    /// neither runs, although the Recommends list is still updated.
    /// </summary>
    private void handle_house_recommend_s2c(System.Object data)
    {
        house_recommend_s2c.Data rtndata = (house_recommend_s2c.Data)data;
        if (rtndata != null)
        {
            Recommends = rtndata.recommends;
        }
        ioo.uiManager.DestroyUIPanel("panelWaiting");
        if (ioo.uiManager.getUIPanelState("panelFormerHoues") && !ioo.uiManager.getUIPanelState("PanelSeniority"))
        {
            LuaManager._instance.CallMethodLua("ShowBang", "panelFormerHoues");
        }
        if (ioo.uiManager.getUIPanelState("panelFormerHoues") && ioo.uiManager.getUIPanelState("PanelSeniority"))
        {
            LuaManager._instance.CallMethodLua("ShuaFinish", "PanelSeniority");
        }
    }
    #endregion
    #region 房间进入其他人处理
    /// <summary>
    /// SetNumber must run after OtherHero is assigned, because it rebuilds HerosId and DresssId
    /// from that list. The chat-room view takes precedence: panelFormerHoues is refreshed only when
    /// panelchatroom and panelMain are not both open.
    /// </summary>
    private void handle_house_visit_s2c(object data)
    {
        house_visit_s2c.Data rtndata = (house_visit_s2c.Data)data;
        if (rtndata != null)
        {
            OtherRoleId = (long)rtndata.targetid;
            OtherLevel = rtndata.house_level;
            OtherName = rtndata.rolename;
            OtherPraiseNum = (int)rtndata.laudnum;
            OtherUseDecorate = rtndata.nowlist;
            OtherHero = rtndata.dresslist;
            OtherOwnDecorate = rtndata.alllist;
        }
        SetNumber();
        if (ioo.uiManager.getUIPanelState("panelchatroom") && ioo.uiManager.getUIPanelState("panelMain"))
        {
            LuaManager._instance.CallMethodLua("LookOtherHouse", "panelMain");
        }
        else if (ioo.uiManager.getUIPanelState("panelFormerHoues"))
        {
            LuaManager._instance.CallMethodLua("SetOtherPanel", "panelFormerHoues");
        }
    }

    /// <summary>
    /// Fills the visited player's hero and dress ids as parallel lists: DresssId[i] belongs to
    /// HerosId[i]. Both lists are cleared first, so each visit shows only its own host's heroes.
    /// </summary>
    private void SetNumber()
    {
        HerosId.Clear();
        DresssId.Clear();
        for (int i = 0; i < OtherHero.Count; i++)
        {
            HerosId.Add((int)OtherHero[i].heroid);
            DresssId.Add((int)OtherHero[i].dressid);
        }
        // Padding applies only when fewer than four heroes came back. The first pass of the outer
        // loop adds every id from 1 to 4 that is missing, each with dress 0, so later passes add
        // nothing. Example: heroes 2 and 7 give HerosId [2,7,1,3,4] and DresssId [d2,d7,0,0,0], so
        // the lists can hold more than four entries.
        if (OtherHero.Count < 4)
        {
            int number = 4 - OtherHero.Count;
            for (int i = 0; i < number; i++)
            {
                if (!HerosId.Contains(1))
                {
                    HerosId.Add(1);
                    DresssId.Add(0);
                }
                if (!HerosId.Contains(2))
                {
                    HerosId.Add(2);
                    DresssId.Add(0);
                }
                if (!HerosId.Contains(3))
                {
                    HerosId.Add(3);
                    DresssId.Add(0);
                }
                if (!HerosId.Contains(4))
                {
                    HerosId.Add(4);
                    DresssId.Add(0);
                }
            }
        }
    }
    #endregion
    #region 对话
    /// <summary>
    /// Updates the state of every dialog whose index and hero id both match the reply, then
    /// replaces Awards. isAwark is set and ShowAwark is called even when the payload is null, and
    /// without checking whether panelFormerHoues is open.
    /// </summary>
    private void handle_house_daydialog_award_s2c(System.Object data)
    {
        house_daydialog_award_s2c.Data rtndata = (house_daydialog_award_s2c.Data)data;

        if (rtndata != null)
        {
            for (int i = 0; i < Dialogs.Count; i++)
            {
                if (rtndata.index == Dialogs[i].index && rtndata.heroid == Dialogs[i].heroid)
                {
                    Dialogs[i].state = rtndata.state;
                }
            }
            Awards = rtndata.award;
        }
        ioo.uiManager.DestroyUIPanel("panelWaiting");
        isAwark = true;
        LuaManager._instance.CallMethodLua("ShowAwark", "panelFormerHoues");
    }
    /// <summary>
    /// Replaces the whole dialog list that TimeShow and the award handler scan; a null payload
    /// leaves the previous list in place.
    /// </summary>
    private void handle_house_daydialog_s2c(System.Object data)
    {
        house_daydialog_s2c.Data rtndata = (house_daydialog_s2c.Data)data;
        if (rtndata != null)
        {
            Dialogs = rtndata.statelist;
        }
    }
    /// <summary>
    /// Reads the hour from server time and maps it to a band: 4–11 gives 1, 12–15 gives 2, 16–19
    /// gives 3, and 20–23 or 0–3 gives 4. For example, at hour 13 with isAwark false, index becomes
    /// 2. If isAwark is already true, the method returns before index changes.
    /// </summary>
    public void TimeShow()
    {

        int hour = ioo.noticeManager.GetHour(ioo.networkManager.GetServerTime()); ;
        if (hour >= 4 && hour < 12)
        {
            if (isAwark)
            {
                return;
            }
            if (!isAwark)
            {
                index = 1;
            }
        }
        else if (hour >= 12 && hour < 16)
        {
            if (isAwark)
            {
                return;
            }
            if (!isAwark)
            {
                index = 2;
            }
        }
        else if (hour >= 16 && hour < 20)
        {
            if (isAwark)
            {
                return;
            }
            if (!isAwark)
            {
                index = 3;
            }
        }
        else if (hour >= 20 || hour < 4)
        {
            if (isAwark)
            {
                return;
            }
            if (!isAwark)
            {
                index = 4;
            }
        }
        else
        {
            index = 0;
            isAwark = false;
            for (int i = 0; i < Dialogs.Count; i++)
            {
                Dialogs[i].state = 0;
            }
        }
        // Fires the panel calls once per dialog that matches the band and has state 1, so two
        // matching dialogs trigger each open panel twice.
        if (index != 0)
        {
            for (int i = 0; i < Dialogs.Count; i++)
            {
                if (Dialogs[i].index == index && Dialogs[i].state == 1)
                {
                    if (ioo.uiManager.getUIPanelState("panelMain"))
                    {
                        LuaManager._instance.CallMethodLua("Dialog", "panelMain");
                    }
                    if (ioo.uiManager.getUIPanelState("panelFormerHoues"))
                    {
                        LuaManager._instance.CallMethodLua("ShowBubble", "panelFormerHoues");
                    }
                }
            }
        }
    }

    #endregion
    #endregion
    #region 英雄养成
    #region 云宝石
    /// <summary>
    /// Overwrites each listed hero's StoneList with the server's list, so every hero id in the
    /// reply must already exist in AllHeroData.
    /// </summary>
    private void handle_stone_init_s2c(System.Object data)
    {
        stone_init_s2c.Data rtndata = (stone_init_s2c.Data)data;

        foreach (herostone heroStoneData in rtndata.stoneinfo)
        {
            Singleton<HeroAttrMgr>.instance.AllHeroData[heroStoneData.heroid].StoneList = heroStoneData.stones;
        }
    }
    /// <summary>
    /// Finds the stone by id in the hero's StoneList and merges the lit slot into it. If no stone
    /// matches, a new stone is appended that holds just this slot and status.
    /// </summary>
    private void handle_stoneslot_light_s2c(System.Object data)
    {
        Debug.Log("Light Success !!!");
        Singleton<UIManager>.instance.DestroyUIPanel("panelWaiting");

        stoneslot_light_s2c.Data rtndata = (stoneslot_light_s2c.Data)data;

        bool isOldStone = false;

        for (int i = 0; i < Singleton<HeroAttrMgr>.instance.AllHeroData[rtndata.heroid].StoneList.Count; i++)
        {
            if (Singleton<HeroAttrMgr>.instance.AllHeroData[rtndata.heroid].StoneList[i].stoneid == rtndata.stoneid)
            {
                //UnLock Stone
                if (rtndata.line_status == 1 || rtndata.line_status == 2)
                {
                    // This test must come before line_status is overwritten below, because the
                    // unlock effect plays only on the change from 0 to 1 or 2. Example: stone 5
                    // with slots [1,2] and status 0, receiving slot 3 with status 1, plays the
                    // effect and ends with slots [1,2,3] and status 1.
                    if (Singleton<HeroAttrMgr>.instance.AllHeroData[rtndata.heroid].StoneList[i].line_status == 0)
                    {
                        // When panelImprove3D is not open, only the unlock effect is skipped; the
                        // slot id, line status and Lua refresh below are still applied.
                        if (panelImprove3D.instance != null)
                        {
                            panelImprove3D.instance.UnLockStoneEffect(rtndata.stoneid);
                        }
                    }
                }
                isOldStone = true;
                // The containment check keeps slot ids unique, so GetAllLightStoneSlotsNumber
                // counts a slot lit twice only once.
                if (!Singleton<HeroAttrMgr>.instance.AllHeroData[rtndata.heroid].StoneList[i].slotids.Contains(rtndata.slotid))
                {
                    Singleton<HeroAttrMgr>.instance.AllHeroData[rtndata.heroid].StoneList[i].slotids.Add(rtndata.slotid);
                }
                Singleton<HeroAttrMgr>.instance.AllHeroData[rtndata.heroid].StoneList[i].line_status = rtndata.line_status;
            }
        }
        if (!isOldStone)
        {
            stone _stone = new stone();
            _stone.line_status = rtndata.line_status;
            _stone.stoneid = rtndata.stoneid;
            List<int> slotids = new List<int>();
            slotids.Add(rtndata.slotid);
            _stone.slotids = slotids;
            Singleton<HeroAttrMgr>.instance.AllHeroData[rtndata.heroid].StoneList.Add(_stone);
        }

        LuaManager._instance.CallMethodLua("LightSlotSuccess", "panelHeroImprove", rtndata.slotid);
        // Status 2 is the only case that plays the perfect-light effect; as above, a missing 3D
        // panel skips only the effect, and SetLightSlotState still runs.
        if (rtndata.line_status == 2)
        {
            if (panelImprove3D.instance != null)
            {
                panelImprove3D.instance.PlayPerfectLightEffect();
            }
        }
        LuaManager._instance.CallMethodLua("SetLightSlotState", "panelHeroImprove", true);
    }

    /// <summary>
    /// Marks the matching stone's line reward as 1. If no stone matches, nothing is added, but both
    /// Lua refreshes still run.
    /// </summary>
    private void handle_stoneslot_reward_s2c(System.Object data)
    {
        Singleton<UIManager>.instance.DestroyUIPanel("panelWaiting");

        stoneslot_reward_s2c.Data rtndata = (stoneslot_reward_s2c.Data)data;

        for (int i = 0; i < Singleton<HeroAttrMgr>.instance.AllHeroData[rtndata.heroid].StoneList.Count; i++)
        {
            if (rtndata.stoneid == Singleton<HeroAttrMgr>.instance.AllHeroData[rtndata.heroid].StoneList[i].stoneid)
            {
                Singleton<HeroAttrMgr>.instance.AllHeroData[rtndata.heroid].StoneList[i].line_reward = 1;
            }
        }

        LuaManager._instance.CallMethodLua("ShowGetPerfectItemEffect", "panelHeroImprove");
        LuaManager._instance.CallMethodLua("RefreshHeroStoneInfo", "panelHeroImprove");
    }
    #endregion
    /// <summary>
    /// Removes the old entry by skill id before adding the new one, so the hero holds one record
    /// per skill with the new level. The panels are refreshed only when open, and panelWaiting is
    /// closed last.
    /// </summary>
    private void handle_up_skill_level_s2c(System.Object data)
    {
        up_skill_level_s2c.Data rtndata = (up_skill_level_s2c.Data)data;
        SkillData skill = new SkillData(rtndata.skill.skillid, rtndata.skill.level);
        Singleton<HeroAttrMgr>.instance.AllHeroData[rtndata.skill.heroid].SkillData.Remove(rtndata.skill.skillid);
        Singleton<HeroAttrMgr>.instance.AllHeroData[rtndata.skill.heroid].SkillData.Add(rtndata.skill.skillid, skill);
        NGUIDebug.Log("升级ID为：" + rtndata.skill.skillid + "的技能成功！");
        bool isHaveSkillUpPanel = Singleton<UIManager>.instance.getUIPanelState("panelSkillUp");
        if (isHaveSkillUpPanel)
        {
            LuaManager._instance.CallMethodLua("UpLevelSuccess", "panelSkillUp");
        }
        if (ioo.uiManager.getUIPanelState("panelHeroGrowUp"))
        {
            LuaManager._instance.CallMethodLua("RefreshSkillUpDot", "panelHeroGrowUp");
        }

        ioo.uiManager.DestroyUIPanel("panelWaiting");
    }

    /// <summary>
    /// Only tells panelSkillImprove to refresh; the payload is not read.
    /// </summary>
    private void handle_up_genius_s2c(System.Object data)
    {
        LuaManager._instance.CallMethodLua("UpLevelSuccess", "panelSkillImprove");
    }

    /// <summary>
    /// Adds the new skill keyed by its id without removing first, unlike the level-up handler. It
    /// refreshes no panel and does not close panelWaiting.
    /// </summary>
    private void handle_study_skill_s2c(System.Object data)
    {
        study_skill_s2c.Data rtndata = (study_skill_s2c.Data)data;
        SkillData skill = new SkillData(rtndata.skill.skillid, rtndata.skill.level);
        Singleton<HeroAttrMgr>.instance.AllHeroData[rtndata.skill.heroid].SkillData.Add(skill.skillId, skill);
        NGUIDebug.Log("获得ID为：" + rtndata.skill.skillid + "的新技能！");
    }


    /// <summary>
    /// Closes the waiting, message box and bag panels, then refreshes each open panel.
    /// panelTeamImprove is refreshed only while panelPartnerCombine is closed.
    /// </summary>
    private void handle_equip_on_weapon_s2c(System.Object data)
    {
        equip_on_weanpon_s2c.Data rtndata = (equip_on_weanpon_s2c.Data)data;
        Singleton<UIManager>.instance.DestroyUIPanel("panelWaiting");
        Singleton<UIManager>.instance.DestroyUIPanel("panelMessageBox");
        Singleton<UIManager>.instance.DestroyUIPanel("panelBag");
        if (ioo.uiManager.getUIPanelState("panelTips"))
        {
            LuaManager._instance.CallMethodLua("CloseTip", "panelTips");
        }
        if (ioo.uiManager.getUIPanelState("panelHeroGrowUp"))
        {
            LuaManager._instance.CallMethodLua("AllHero","panelHeroGrowUp");
        }
        if (ioo.uiManager.getUIPanelState("panelNewHeroInfo"))
        {
            LuaManager._instance.CallMethodLua("RefreshAttribute", "panelNewHeroInfo");
            LuaManager._instance.CallMethodLua("RemoveUIPanel", "panelNewHeroInfo");
        }
        if (ioo.uiManager.getUIPanelState("panelTeamImprove") && !ioo.uiManager.getUIPanelState("panelPartnerCombine"))
        {
            LuaManager._instance.CallMethodLua("EquipUpdte", "panelTeamImprove");
        }
    }

    /// <summary>
    /// Same refresh path as equipping, except that the message box stays open and panelTeamImprove
    /// is refreshed whether or not panelPartnerCombine is open.
    /// </summary>
    private void handle_equip_off_weanpon_s2c(System.Object data)
    {
        equip_off_weanpon_s2c.Data rtndata = (equip_off_weanpon_s2c.Data)data;

        Singleton<UIManager>.instance.DestroyUIPanel("panelWaiting");
        Singleton<UIManager>.instance.DestroyUIPanel("panelBag");
        if (ioo.uiManager.getUIPanelState("panelTips"))
        {
            LuaManager._instance.CallMethodLua("CloseTip", "panelTips");
        }
        if (ioo.uiManager.getUIPanelState("panelHeroGrowUp"))
        {
            LuaManager._instance.CallMethodLua("AllHero", "panelHeroGrowUp");
        }
        if (ioo.uiManager.getUIPanelState("panelNewHeroInfo"))
        {
            LuaManager._instance.CallMethodLua("RefreshAttribute", "panelNewHeroInfo");
            LuaManager._instance.CallMethodLua("RemoveUIPanel", "panelNewHeroInfo");
        }
        if (ioo.uiManager.getUIPanelState("panelTeamImprove"))
        {
            LuaManager._instance.CallMethodLua("Equip_off","panelTeamImprove");
        }
    }

    /// <summary>
    /// Checks each of the three 3D panels separately, so several can react to the same reply; for
    /// the combine panels, the Lua call goes to the matching 2D panel name.
    /// </summary>
    private void handle_up_weapon_level_s2c(System.Object data)
    {
        if (panelEquipImprove3D.instance != null)
        {
            panelEquipImprove3D.instance.StartPlayImproveSuccessEffect(false);
        }
        if (panelTreasureCombine3D.instance != null)
        {
            LuaManager._instance.CallMethodLua("LevelUpSuccess", "panelTreasureCombine");
        }
        if (panelPartnerCombine3D.instance != null)
        {
            LuaManager._instance.CallMethodLua("LevelUpSuccess", "panelPartnerCombine");
        }
        Singleton<UIManager>.instance.DestroyUIPanel("panelWaiting");
    }

    /// <summary>
    /// Looks up the upgraded item by the slot given in the reply and passes that item data to
    /// whichever combine panels exist.
    /// </summary>
    private void handle_up_weapon_grade_s2c(System.Object data)
    {
        up_weapon_grade_s2c.Data rtndata = (up_weapon_grade_s2c.Data)data;
        int newSlot = (int)rtndata.newitem_slot;
        itemdata newData = Singleton<ItemManager>.instance.GetItemDataFromSlot(newSlot);

        if (panelTreasureCombine3D.instance != null)
        {
            LuaManager._instance.CallMethodLua("UpStarSuccess", "panelTreasureCombine", newData);
        }
        if (panelPartnerCombine3D.instance != null)
        {
            LuaManager._instance.CallMethodLua("UpStarSuccess", "panelPartnerCombine", newData);
        }
        Singleton<UIManager>.instance.DestroyUIPanel("panelWaiting");
    }

    /// <summary>
    /// Replaces the house level and both decoration lists with the server's values; no panel is
    /// refreshed here.
    /// </summary>
    private void handle_role_house_init_s2c(object data)
    {
        role_house_init_s2c.Data rtndata = (msg_class.role_house_init_s2c.Data)data;
        level = (int)rtndata.hlevel;
        usedecorate = rtndata.nowlist;
        owndecorate = rtndata.ownedlist;
    }
    /// <summary>
    /// Stores the new house level before invoking HouseShop, so the subscriber reads the updated
    /// level.
    /// </summary>
    private void handle_role_house_shop_s2c(object data)
    {
        role_house_shop_s2c.Data rtndata = (msg_class.role_house_shop_s2c.Data)data;
        level = (int)rtndata.hlevel;
        HouseShop.Invoke();
    }
    /// <summary>
    /// Passes the changed decoration's id to the HouseChange subscriber without storing it.
    /// </summary>
    private void handle_role_house_change_s2c(object data)
    {
        role_house_change_s2c.Data rtndata = (msg_class.role_house_change_s2c.Data)data;
        int useid = (int)rtndata.zsid;
        HouseChange.Invoke(useid);
    }
    /// <summary>
    /// Looks for the panel's clone object in the scene instead of asking uiManager for the panel
    /// state; the payload is ignored.
    /// </summary>
    private void Changle_team(object data)
    {
        GameObject Team = GameObject.Find("panelTeam(Clone)");
        if (Team != null)
        {
            LuaManager._instance.CallMethodLua("Showlocal_Hero", "panelTeam");
            LuaManager._instance.CallMethodLua("Teaminfo", "panelTeam");
        }
    }

    /// <summary>
    /// Only asks PanelSign, when it is open, to close its window; the payload is ignored.
    /// </summary>
    private void SignRefresh(object data)
    {
        if (ioo.uiManager.getUIPanelState("PanelSign"))
        {
            LuaManager._instance.CallMethodLua("CloaseWind", "PanelSign");
        }
    }

    public qdata Quest()
    {
        return Squest;
    }

    /// <summary>
    /// Returns a new list of equipment that has no owner (hero id 0), leaving out the item with
    /// currentEquipID. The list is empty when no such equipment exists.
    /// </summary>
    public List<itemdata> GetEquipInAddEquipPanel(long currentEquipID)
    {
        List<itemdata> equipList = new List<itemdata>();
        foreach (itemdata _eqData in Singleton<ItemManager>.instance.List_AllEquipData)
        {
            if (_eqData.itemid != currentEquipID && _eqData.heroid == 0)
            {
                equipList.Add(_eqData);
            }
        }
        return equipList;
    }

    /// <summary>
    /// Sums the slot counts over all of the hero's stones; for example, stones with 3 and 2 lit
    /// slots give 5. The hero id must exist in AllHeroData.
    /// </summary>
    public int GetAllLightStoneSlotsNumber(ulong heroID)
    {
        int lightStoneSlotsNumber = 0;
        HeroData heroData = ioo.heroAttrManager.AllHeroData[heroID];
        foreach (stone _stone in heroData.StoneList)
        {
            lightStoneSlotsNumber += _stone.slotids.Count;
        }
        return lightStoneSlotsNumber;
    }

    public bool CheckDict_HeroLastStoneNum(ulong heroID)
    {
        bool _contain = Dict_HeroLastStoneNumber.ContainsKey(heroID);
        return _contain;
    }

    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so a hero's number can be set only once unless the
    /// entry is removed elsewhere.
    /// </summary>
    public void AddDict_HeroLastStoneNum(ulong heroID, int number)
    {
        Dict_HeroLastStoneNumber.Add(heroID, number);
    }
    #endregion
    /// <summary>
    /// Assigns this component to the inherited _instance, so Singleton&lt;ImproveManager&gt;
    /// lookups reach this scene object.
    /// </summary>
    private void Awake()
    {
        _instance = this;
    }

    private void Start()
    {
        _init_register_msg();
    }

    /// <summary>
    /// Maps each message id to one handler. role_battlepos goes to Changle_team and sign_daysign
    /// goes to SignRefresh, so those replies only refresh panels.
    /// </summary>
    private void _init_register_msg()
    {
        Singleton<MessageManager>.instance.RegisterListener(up_skill_level_s2c.MSGID, new ProtocolDelegate(handle_up_skill_level_s2c));
        Singleton<MessageManager>.instance.RegisterListener(up_genius_s2c.MSGID, new ProtocolDelegate(handle_up_genius_s2c));
        Singleton<MessageManager>.instance.RegisterListener(study_skill_s2c.MSGID, new ProtocolDelegate(handle_study_skill_s2c));
        Singleton<MessageManager>.instance.RegisterListener(equip_on_weanpon_s2c.MSGID, new ProtocolDelegate(handle_equip_on_weapon_s2c));
        Singleton<MessageManager>.instance.RegisterListener(equip_off_weanpon_s2c.MSGID, new ProtocolDelegate(handle_equip_off_weanpon_s2c));
        Singleton<MessageManager>.instance.RegisterListener(up_weapon_level_s2c.MSGID, new ProtocolDelegate(handle_up_weapon_level_s2c));
        Singleton<MessageManager>.instance.RegisterListener(stone_init_s2c.MSGID, new ProtocolDelegate(handle_stone_init_s2c));
        Singleton<MessageManager>.instance.RegisterListener(stoneslot_light_s2c.MSGID, new ProtocolDelegate(handle_stoneslot_light_s2c));
        Singleton<MessageManager>.instance.RegisterListener(stoneslot_reward_s2c.MSGID, new ProtocolDelegate(handle_stoneslot_reward_s2c));
        Singleton<MessageManager>.instance.RegisterListener(up_weapon_grade_s2c.MSGID, new ProtocolDelegate(handle_up_weapon_grade_s2c));
        Singleton<MessageManager>.instance.RegisterListener(role_battlepos_s2c.MSGID, new ProtocolDelegate(Changle_team));
        Singleton<MessageManager>.instance.RegisterListener(sign_daysign_s2c.MSGID, new ProtocolDelegate(SignRefresh));
        Singleton<MessageManager>.instance.RegisterListener(role_house_init_s2c.MSGID, new ProtocolDelegate(handle_role_house_init_s2c));
        Singleton<MessageManager>.instance.RegisterListener(role_house_shop_s2c.MSGID, new ProtocolDelegate(handle_role_house_shop_s2c));
        Singleton<MessageManager>.instance.RegisterListener(role_house_change_s2c.MSGID, new ProtocolDelegate(handle_role_house_change_s2c));
        Singleton<MessageManager>.instance.RegisterListener(house_daydialog_s2c.MSGID, new ProtocolDelegate(handle_house_daydialog_s2c));
        Singleton<MessageManager>.instance.RegisterListener(house_daydialog_award_s2c.MSGID, new ProtocolDelegate(handle_house_daydialog_award_s2c));//日常对话
        Singleton<MessageManager>.instance.RegisterListener(house_praise_init_s2c.MSGID, new ProtocolDelegate(handle_house_praise_init_s2c));//赞
        Singleton<MessageManager>.instance.RegisterListener(house_luange_look_s2c.MSGID, new ProtocolDelegate(handle_house_luange_look_s2c));//璇
        Singleton<MessageManager>.instance.RegisterListener(house_recommend_s2c.MSGID, new ProtocolDelegate(handle_house_recommend_s2c));//推荐
        Singleton<MessageManager>.instance.RegisterListener(house_visit_s2c.MSGID, new ProtocolDelegate(handle_house_visit_s2c));//进入其他房间
    }

    /// <summary>
    /// Clears only the daily-dialog state that TimeShow relies on; the other lists and counts keep
    /// their contents.
    /// </summary>
    private void OnDestroy()
    {
        Dialogs.Clear();
        index = 0;
        isAwark = false;
    }
    public void reset(){}
}
