using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using msg_class;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs the tests of one named collection one at a time, so the Host and the manager
/// singletons shared by these tests never see two tests at once.
/// </summary>
[Collection("Unity")]
public class ManagerTests
{
    /// <summary>
    /// Builds a 40-column, tab-separated ItemInfo row with every column "0" except the id, the
    /// name, the big type and column 9, the stack limit. For example, Row(201, Material, 99) puts
    /// 201 in column 0, "item201" in column 1 and 99 in column 9.
    /// </summary>
    static string Row(int id, int type, int stack)
    {
        var c = new string[40];
        for (int i = 0; i < c.Length; i++) c[i] = "0";
        c[0] = id.ToString(); c[1] = "item" + id; c[2] = type.ToString(); c[9] = stack.ToString();
        return string.Join("\t", c);
    }

    /// <summary>
    /// Each bag item comes with a count of 1; itemid is the instance id and protoid selects the
    /// table row.
    /// </summary>
    static itemdata Item(long id, int proto) { return new itemdata { itemid = id, protoid = proto, num = 1 }; }

    [Fact]
    public void ItemManagerCountsAndFillsTheBagInitPackageFeeds()
    {
        Host.Reset();
        GlobalAssetBundlePath.resourceLoadPath = Directory.CreateTempSubdirectory().FullName + "/";
        string dir = ResourceManager.path + "/" + AssetType.DataTabel + "/" + AssetExtension.txt + "/";
        Directory.CreateDirectory(dir);
        string table = Row(101, ItemProtoType_Big.Equipment, 1) + "\n" + Row(201, ItemProtoType_Big.Material, 99) + "\n";
        File.WriteAllBytes(dir + "ItemInfo.u3d", EncryptionCode.enCode(Encoding.UTF8.GetBytes(table), 47));

        new GameObject("Message Container").AddComponent<MessageManager>();
        var mgr = new GameObject("Manager Container");
        mgr.AddComponent<ProtoManager>();
        var sys = new GameObject("System Data");
        // Allows three slots per big type, which the IsBagFull checks below count against.
        sys.AddComponent<RoleAtrrMgr>().BagTypeMaxNum = 3;
        sys.AddComponent<ItemManager>();
        sys.AddComponent<MallManager>();
        Host.Frame();   // Start: ItemManager registers its listeners

        IProtocol p;
        MessageManager.instance.GetMsg(init_package_s2c.MSGID, out p);
        var data = new init_package_s2c.Data(new List<itemdata> { Item(1, 101), Item(2, 101), Item(3, 201) });
        // The round trip through Marshal and Unmarshal makes Process see the bytes the wire would
        // carry, not the object built above.
        p.Process(p.Unmarshal(p.Marshal(data)));   // as SocketBuffer.Dispatch_Msg hands it on

        // Items 1 and 2 both use row 101 (Equipment) and item 3 uses row 201 (Material), which
        // gives the counts 2 and 1.
        Assert.Equal(2, ioo.itemManager.GetCount(ItemProtoType_Big.Equipment));
        Assert.Equal(1, ioo.itemManager.GetCount(ItemProtoType_Big.Material));
        // Two equipment items are held and each takes a slot because its stack limit is 1. One
        // more makes 3, which is within the limit, but two more make 4, which is over 3.
        Assert.False(ioo.itemManager.IsBagFull(new List<int> { 101 }, new List<int> { 1 }));
        Assert.True(ioo.itemManager.IsBagFull(new List<int> { 101 }, new List<int> { 2 }));
        // Row 201 stacks up to 99, and the held item has 1, so adding 50 makes 51 in the same slot
        // and no slot is added.
        Assert.False(ioo.itemManager.IsBagFull(new List<int> { 201 }, new List<int> { 50 }));   // stacks on the one held
        GlobalAssetBundlePath.resourceLoadPath = Config.LOCAL_RES_PATH + "StreamingAssets/";   // the data folder again
    }

    // The game as the start builds it, the stand-in stopped once the start is up: the managers Global creates
    // (System Data), Lua, the UI root; the given table rows go in after the first run's copy.
    static void Game(params (string table, string rows)[] tables)
    {
        // Tables are written after the installed data is in place and before the start reads them.
        StartTests.Installed();
        foreach (var t in tables) UnitFsmTests.Table(t.table, t.rows);
        StartTests.Start(2000, StartTests.Up).Stop();
        Host.Run(2);   // the managers' Start: their listeners
    }

    // As SocketBuffer.Dispatch_Msg hands a server message on: its id from the body, the registered class.
    static void Push(IMarshal data)
    {
        byte[] b = data.Marshal(new OctetsStream()).GetBytes();
        IProtocol p;
        // The message id is the first two bytes of the body, high byte first. For example, the
        // bytes 0x01 and 0x2C give id 300.
        MessageManager.instance.GetMsg((ushort)(b[0] << 8 | b[1]), out p);
        // The whole buffer, id bytes included, goes to Unmarshal, matching what Marshal produced.
        p.Process(p.Unmarshal(b));
    }

    [Fact]
    public void QuestsComeFromInitAndUpdate()
    {
        // Each quest row has 16 columns, with "[]" in every column not set. Column 0 is the quest
        // id, and the two rows differ in column 3: 1 for quest 1001 and 2 for quest 2001.
        Game(("quest", UnitFsmTests.Row(16, (0, "1001"), (3, "1"), (4, "0")) + "\n" + UnitFsmTests.Row(16, (0, "2001"), (3, "2"))));
        Push(new init_quest_s2c.Data(new List<int>(), new List<qdata> { new qdata { questid = 1001, state = 1 }, new qdata { questid = 2001, state = 1 } }));
        // The update moves quest 1001 to state 3, and the asserts expect it in finish while both
        // quests stay in All_TaskDict.
        Push(new update_quest_s2c.Data(new qdata { questid = 1001, state = 3 }));
        var task = TaskManager.instance;
        Assert.Equal(2, task.All_TaskDict.Count);
        Assert.Equal(3, task.All_TaskDict[1001].state);
        // Of the two quests, only 1001 (column 3 set to 1) is expected in dailyTasks.
        Assert.Equal(1001, Assert.Single(task.dailyTasks).questid);
        Assert.Contains(1001, task.finish);
    }

    [Fact]
    public void SellReplyUpdatesTheBagAndClosesTheWait()
    {
        Game(("ItemInfo", Row(101, ItemProtoType_Big.Equipment, 1) + "\n" + Row(201, ItemProtoType_Big.Material, 99)));
        Push(new init_package_s2c.Data(new List<itemdata> { Item(1, 101), Item(2, 201) }));
        ioo.uiManager.showUIPanel("panelWaiting", 6, 11);   // as BagScrollView.SellChoseItem sends the sale
        Assert.True(ioo.uiManager.getUIPanelState("panelWaiting"));
        // Deleting item 1 removes the only equipment item before the sell reply arrives, so the
        // equipment count drops to 0.
        Push(new delete_item_s2c.Data(0, 1));
        Push(new sell_item_s2c.Data(0));
        Assert.Null(ioo.itemManager.GetItemDataFromItemID(1));
        Assert.Equal(0, ioo.itemManager.GetCount(ItemProtoType_Big.Equipment));
        Assert.False(ioo.uiManager.getUIPanelState("panelWaiting"));
    }

    [Fact]
    public void OpMailFlagCountsInMailAllCount()
    {
        Game();
        Push(new init_mail_s2c.Data(new List<maildata> { new maildata { mailid = 1 }, new maildata { mailid = 2 } }));
        Push(new op_mail_s2c.Data(new List<mailflag> { new mailflag(1, 2) }));   // 2: deleted
        // Two mails arrive, mail 1 is flagged, and only mail 2 is counted and listed.
        Assert.Equal(1, MailManager.instance.MailALLCount());
        Assert.Equal(2ul, Assert.Single(MailManager.instance.MailList).mailid);
    }

    [Fact]
    public void InitChargeFillsTheTopUpListFromTheChargeRows()
    {
        Game(("charge", UnitFsmTests.Row(40, (0, "1"), (2, "1"), (3, "1")) + "\n" + UnitFsmTests.Row(40, (0, "2"), (2, "1"), (3, "1"))));
        // Only charge row 2 has a charged entry (count 3), so row 1 keeps a null chargeinfo. The
        // first and third arguments come back as Luxury_TopUp and Month_Day.
        Push(new init_charge_s2c.Data(1, new List<charged> { new charged(2, 3) }, 20, 0));
        var mall = ioo.mallmanger;
        Assert.Equal(new[] { 1, 2 }, mall.GetListChargeProto.ConvertAll(c => c.protoid));
        Assert.Null(mall.GetListChargeProto[0].chargeinfo);
        Assert.Equal(3, mall.GetListChargeProto[1].chargeinfo.num);
        Assert.Equal(1, mall.Luxury_TopUp());
        Assert.Equal(20, mall.Month_Day);
        Assert.Equal(-1, mall.Month_Award());   // card not bought, not seen today (before the welfare panel set its key)
    }

    [Fact]
    public void ActivitiesAllCountDownAndASecondHolidayInitKeepsTheList()
    {
        Game();
        Push(new activity_state_init_s2c.Data(new List<statelist> { new statelist(7, 1, 10), new statelist(8, 1, 20) }, new List<statelist>()));
        Host.Run(31);   // a second of frames
        // After one second of frames, the countdowns of 10 and 20 read 9 and 19.
        Assert.Equal(9, ioo.mallmanger[7].lasttime);
        Assert.Equal(19, ioo.mallmanger[8].lasttime);
        Push(new activity_state_update_s2c.Data(new List<statelist> { new statelist(8, 0, 0) }));
        Assert.Equal(0, ioo.mallmanger[8].state);
        var holiday = new holiday_init_s2c.Data(new List<holiday_info> { new holiday_info(7, new List<giftstate>()) });
        Push(holiday);
        // The same holiday init is pushed twice, and the list must still hold a single entry for
        // activity 7.
        Push(holiday);
        Assert.Equal(7u, Assert.Single(SeverDayAwarsdManger.instance.HolidayList).Key);
    }

    [Fact]
    public void SecondGoldAwardReplyForAnActivityShowsItsNewGold()
    {
        Game();
        Push(new use_gold_award_s2c.Data(10, new List<ushort> { 1 }, 7));
        // Both replies are for activity 7, so the second replaces the first entry's gold and award
        // ids instead of adding a new entry.
        Push(new use_gold_award_s2c.Data(50, new List<ushort> { 1, 2 }, 7));
        var info = Assert.Single(ioo.ActivityRewardManager.InfoList);
        Assert.Equal(50u, info.use_gold);
        Assert.Equal(new List<ushort> { 1, 2 }, info.awardid);
    }

    [Fact]
    public void ASingleBroadcastIsShownWhenTheBannerFinishesItsScroll()
    {
        Game();
        var banner = new GameObject("Anchor_Broad");
        var label = banner.AddComponent<UILabel>();
        var broadcast = banner.AddComponent<Broadcast>();
        Host.Frame();   // Start: nothing queued yet
        // The two key-value pairs carry the names that the banner text is expected to join as "Ann
        // recruited Bob".
        Push(new broadcast_chat_s2c.Data(0, 1, 1, new List<kv> { new kv(5001, "Ann"), new kv(5002, "Bob") }));
        broadcast.Finish();   // as the banner's tween ends
        Host.Frame();
        Assert.Equal("Ann recruited Bob", label.text);
        // Showing the message takes it off the static queue.
        Assert.Empty(Broadcast.showContent);
    }

    [Fact]
    public void PraiseInitSetsTheCountsAndAVisitShowsOnlyItsHost()
    {
        Game();
        Push(new house_praise_init_s2c.Data(5, 2, 3));
        var house = ImproveManager.instance;
        Assert.Equal((5, 2, 3), (house.PraiseNum, house.LuangNum, house.GivePraise));
        Push(new house_visit_s2c.Data { dresslist = new List<herodress> { new herodress(2, 7) } });
        Push(new house_visit_s2c.Data { dresslist = new List<herodress> { new herodress(3, 9) } });
        // Only the last visit counts. Host 3 moves to the front with dress 9, the other heroes
        // follow in the order 1, 2, 4, and their dresses are 0. Nothing is left of the earlier
        // visit's host 2 and dress 7.
        Assert.Equal(new List<int> { 3, 1, 2, 4 }, house.HerosId);
        Assert.Equal(new List<int> { 9, 0, 0, 0 }, house.DresssId);
    }

    [Fact]
    public void RoleUpdateSetsTheGold()
    {
        Game();
        // The key is the gold enum cast to short, and the value is a long; the manager is expected
        // to read it back as 500.
        Push(new role_object_up_s2c.Data(new List<kv> { new kv((short)MSG_KEY_VALUE.KEY_GOLD, 500L) }));
        Assert.Equal(500, ioo.roleAttrManager.gold);
    }

    [Fact]
    public void QuestRewardReplyClosesTheWait()
    {
        Game();
        ioo.uiManager.showUIPanel("panelWaiting", 6, 11);   // as PanelTask sends get_quest_reward_c2s
        Assert.True(ioo.uiManager.getUIPanelState("panelWaiting"));
        Push(new get_quest_reward_s2c.Data(1001));
        Assert.False(ioo.uiManager.getUIPanelState("panelWaiting"));
    }

    [Fact]
    public void BoughtFundShowsAsBought()
    {
        Game();
        var mall = ioo.mallmanger;
        // Before the fund is bought, Grow_Top is 0 or less; the buy reply alone is expected to
        // make it positive.
        Assert.True(mall.Grow_Top() <= 0);   // not bought
        Push(new fund_buy_fund_s2c.Data());
        Assert.True(mall.Grow_Top() > 0);
        Push(new fund_state_update_s2c.Data(1, new List<ushort> { 1 }));
        Assert.Equal(new List<ushort> { 1 }, mall.Get_GrowMoney);
    }

    [Fact]
    public void GetForTheConditionTypeGivesTheConditionRows()
    {
        Game();
        // Get returns an object that holds the condition rows as a dictionary. This test writes no
        // condition table, so row 1001 has to come from the installed data.
        var rows = (Dictionary<int, Protocondition_data>)ioo.protoManager.Get((int)ProtoTypeId.Protocondition_dataMgr);
        Assert.Contains(1001, rows.Keys);
    }

    [Fact]
    public void SecondBagExpansionInitTakesItsNumbers()
    {
        Game();
        Push(new package_add_init_s2c.Data(new List<package_add> { new package_add(5, 1) }));
        // The second init replaces the count for page 5 rather than adding to it, so the result is
        // 2, not 3.
        Push(new package_add_init_s2c.Data(new List<package_add> { new package_add(5, 2) }));   // again, as after a relogin
        Assert.Equal(2, ioo.mallmanger.GetBuyBagNum(1));   // type 1: page 5
    }

    [Fact]
    public void StoneUnlockLightIsStoredWithTheImprovePanelClosed()
    {
        Game();
        Push(new init_heros_s2c.Data(new List<hero> { new hero(7, new List<kv>()) }, new List<hero_skill>(), new List<hero_giftnum>()));
        Push(new stone_init_s2c.Data(new List<herostone> { new herostone(7, new List<stone> { new stone(3, new List<int>(), 0, 0) }) }));
        Push(new stoneslot_light_s2c.Data(7, 3, 5, 1));   // the first lit slot unlocks the stone
        // The lit stone is read back through hero 7's stone list, where stone 3 is the first
        // entry.
        stone lit = Singleton<HeroAttrMgr>.instance.AllHeroData[7].StoneList[0];
        Assert.Equal(new List<int> { 5 }, lit.slotids);
        Assert.Equal(1, lit.line_status);
    }

    [Fact]
    public void PageFourRefreshDropsTheSurplusOfItsMallIds()
    {
        Game();
        Push(new init_limitlist_s2c.Data(new List<surplusinfo> { new surplusinfo(4001, 3) }, new List<long>(), new List<long>(), new List<long>(), new List<long>()));
        Assert.NotNull(ioo.mallmanger.DictionaryInfo(4001));
        // A refresh of page 4 clears the surplus of mall id 4001 that the limit list set up.
        Push(new fresh_shopitem_s2c.Data(0, 0, 4));
        Assert.Null(ioo.mallmanger.DictionaryInfo(4001));
    }
}
