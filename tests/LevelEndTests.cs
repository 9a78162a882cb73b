using System.Collections.Generic;
using System.Linq;
using msg_class;
using UnityEngine;
using Xunit;

// Level 101011 from the start (as JourneyTests), then what its Lua panels call, called from Lua: the hold on
// panelReborn's button, the level's end (OnClickOverBtn) and the results' pass; the user's taps on the shop and quick buy.
[Collection("Unity")]
public class LevelEndTests
{
    [Fact]
    public void ShopAndQuickBuyOpenRevivingBringsHpBackAndTheResultsPassSaves()
    {
        var errors = new List<string>();
        Application.LogCallback cb = (m, st, t) => { if (t == LogType.Exception) errors.Add(m + "\n" + st); };
        Application.logMessageReceived += cb;
        Host.LevelLoaded = name => { if (name == "101011") JourneyTests.Scene(); };
        var server = StartTests.Start();
        try
        {
            var mask = new GameObject("mask");
            mask.transform.parent = UIManager.instance.transform;
            UIManager.instance.black_mask = mask.AddComponent<UISprite>();
            new GameObject("wating").transform.parent = mask.transform;
            server.Activated = true;
            var lua = LuaManager._instance.uluaMgr;
            lua.DoString("luanet.load_assembly('Game') Login = luanet.import_type('Login') Fight = luanet.import_type('panelFight') Result = luanet.import_type('panelFightResulte')");
            lua.DoString("Login.instance:send_role_login_c2s(1, 'tester')");
            StartTests.Run(300, () => ioo.LoginClass.bEnterGame);
            lua.DoString("GameLevelManager.instance:NewLoadSecen(90101)");
            StartTests.Run(200);
            lua.DoString("GameLevelManager.instance:NewLoadSecen(101011)");
            StartTests.Run(200);
            lua.DoString("PlayerAnimController.instance:InitializePanelFight()");   // the level's opening camera path over: the joystick
            var player = UnitManager.instance._mainPlayer;

            var fight = Object.FindObjectOfType<panelFight>();
            fight.shopButton.SendMessage("OnClick");   // the shop button tapped
            StartTests.Run(60, () => UIManager.instance.getUIPanelState("panelShop"));
            Assert.True(UIManager.instance.getUIPanelState("panelShop"));
            lua.DoString("luanet.import_type('UIManager').instance:DestroyUIPanel('panelShop') Fight.instance:CloseShopPanel()");
            var quickBuy = GameObject.Find("PropItem_1").GetComponent<PropItem>();   // shortcut 1 on the bar, open at role level 1
            quickBuy.transform.Find("Item").SendMessage("OnClick");
            Assert.True(quickBuy.BtnBuy.activeSelf);
            Assert.Equal("HP full", quickBuy.BtnBuy.transform.Find("Songti_").GetComponent<UILabel>().text);   // open (closed: function 113's text), HP bar full

            player.GetComponent<PlayerAiController>().HurtPlayer(5000, null, null, 0, 0);   // a monster's killing hit
            StartTests.Run(400, () => UIManager.instance.getUIPanelState("panelReborn"));
            Assert.Equal(0, player.SelfData.currentHp);
            lua.DoString("Fight.instance.isBuyHpReborn = true luanet.import_type('UIManager').instance:DestroyUIPanel('panelReborn')");   // its button held to the end
            StartTests.Run(400, () => player.SelfData.currentHp > 0);
            Assert.False(UIManager.instance.getUIPanelState("panelReborn"));
            Assert.Equal(player.SelfData.selfData.maxHp, player.SelfData.currentHp);

            lua.DoString("Fight.instance:OnClickOverBtn()");
            var result = panelFightResulte._instance;
            StartTests.Run(400, () => result.passLevel.activeSelf);
            Assert.True(result.passLevel.activeSelf);
            Assert.True(result.handInfo[0].gameObject.activeSelf);   // monster 101, the level's heroList
            int saves = server.Received.Count(id => id == kb_save_game_c2s.MSGID);
            lua.DoString("Fight.instance:SetCurLaoLongMaterials(8002, 102)");   // a material put in the level's cage
            lua.DoString("Result._instance:OnClickPassBtn()");
            Assert.True(mask.transform.Find("wating").gameObject.activeSelf);
            StartTests.Run(200, () => !mask.transform.Find("wating").gameObject.activeSelf);
            Assert.False(mask.transform.Find("wating").gameObject.activeSelf);   // 9042 in
            Assert.Equal(saves + 1, server.Received.Count(id => id == kb_save_game_c2s.MSGID));
            Assert.Contains(101012, UnitManager.instance.openID);
            Assert.Contains("102_8002", PlayerPrefs.GetString("ServerDoorStr"));   // the cage saved
            Assert.Empty(errors);
        }
        finally { Application.logMessageReceived -= cb; Host.LevelLoaded = null; server.Stop(); Host.Reset(); }
    }

    [Fact]
    public void ADestroyedResultsPanelNoLongerTakesTheResultEvents()
    {
        var server = StartTests.Start();
        try
        {
            ioo.uiManager.showUIPanel("panelFightResulte", 3, 9);   // as the level's end shows it
            Host.Frame();                                            // its Start: the two result events
            var result = panelFightResulte._instance;
            result.putInBox.SetActive(false);
            ioo.uiManager.DestroyUIPanel("panelFightResulte");      // as PlayerFightState_Die closes it
            Host.Frame();
            EventSystemManager.instance.ExcuteEvent("OnResultBagFull");   // as a later card's OnClickOpen raises it
            Assert.False(result.putInBox.activeSelf);
        }
        finally { server.Stop(); Host.Reset(); }
    }
}
