using System;
using System.Threading;
using UnityEngine;
using Xunit;

// The shipped views (data/): the local boxes and the waiting panel, opened by the start with the server stand-in stopped.
[Collection("Unity")]
public class ViewTests
{
    static void Until(Func<bool> done, int frames = 1500)
    {
        for (int i = 0; i < frames && !done(); i++) { Host.Frame(); Thread.Sleep(5); }
        Assert.True(done());
    }

    static bool Box(int type) { return PanelLocalBox.instance != null && PanelLocalBox.instance._type == type && PanelLocalBox.instance.ListHintLabels[type].activeSelf; }

    [Fact]
    public void LocalBoxesRunTheirOkAndTheWaitingPanelTimesOutIntoBox15()
    {
        StartTests.Installed();
        string data = StartTests.Shipped("");
        int port = int.Parse(Environment.GetEnvironmentVariable("GAME_HOST").Split(':')[1]);
        var server = new GameServer(port, 0, data);
        try
        {
            StartGame.Install(data);
            StartGame.Scene();
            MainGame.instance.isBigBundle = false;    // the build with no package copy: Login (and its server list) with the background
            Until(() => Box(18));                     // stand-in stopped: the CDN list fails (box 18), the server list too
            server.Start();
            PanelLocalBox.instance.ClickOKBtn();      // OK asks the CDN list again, now answered
            Until(() => !ioo.uiManager.getUIPanelState("panelLocalBox") && !Box(18) && MainGame.instance.bGetVersionSuccess);
            server.Stop();
            Assert.False(Login.instance.bGetServersList);
            SdkManagers.Instance.Login();             // signed in without a server list: box 14
            Until(() => Box(14));
            PanelLocalBox.instance.ClickOKBtn();      // OK asks the server list again behind the waiting panel
            Until(() => ioo.uiManager.getUIPanelState("panelWaiting") && !ioo.uiManager.getUIPanelState("panelLocalBox"), 5);
            Assert.NotNull(ioo.networkManager.WaitingOutTime);
            Host.Run(320);                            // 10 s later the waiting panel times out into box 15
            Until(() => Box(15), 5);
            Assert.False(ioo.uiManager.getUIPanelState("panelWaiting"));
        }
        finally { server.Stop(); Host.Reset(); }
    }

    [Fact]
    public void TeamPanelClosesWhenBothTeamAnimationsFinishOnce()
    {
        Host.Reset();
        var lm = new GameObject("Lua").AddComponent<LuaManager>();
        LuaTests.Boot.Create();
        lm.uluaMgr.DoString("closed = 0 panelTeam = { Close = function() closed = closed + 1 end, Closed = function() return closed end }");
        var team = new GameObject("panelTeam").AddComponent<teamAnimation>();
        team.cleverFinish();   // each animation's end event, once
        team.peopleFinish();
        Assert.Equal(1.0, lm.CallMethodLua("Closed", "panelTeam")[0]);
    }

    [Fact]
    public void CancelOnAMessageBoxWithNoFatalIdKeepsTheGameRunning()
    {
        var server = StartTests.Start();
        try
        {
            panelMessageBoxKb.ShowMessageBox(new panelMessageBoxKb.MessageInfo { title = "t", content = "c", buttonType = panelMessageBoxKb.ButtonTtype.double_button });   // as a failed pay shows it
            Host.Run(2);                              // the box's Start: its buttons' listeners
            var box = ioo.uiManager.getUIPanel("panelMessageBoxKb").obj.GetComponent<panelMessageBoxKb>();
            box.cancel_button.SendMessage("OnClick");
            Host.Run(2);
            Assert.False(ioo.uiManager.getUIPanelState("panelMessageBoxKb"));
            Assert.False(Host.QuitRequested);
        }
        finally { server.Stop(); Host.Reset(); }
    }
}
