using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using Xunit;

// The start (start/Program.cs) driven through the frame loop with the game server stand-in on loopback.
[Collection("Unity")]
public class StartTests
{
    static int port;

    [ModuleInitializer]
    internal static void PointAtLoopback()
    {
        port = FreePort();
        Environment.SetEnvironmentVariable("GAME_HOST", "127.0.0.1:" + port);
    }

    internal static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start(); int p = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
        return p;
    }

    /// <summary>Starts the server stand-in and the start's scene (a second run), and runs frames until the server list is in.</summary>
    internal static GameServer Start()
    {
        Installed();
        return Start(2000, Up);
    }

    /// <summary>This start is up: its version answered, its own Login (a singleton outlives Host.Reset) with the server list.</summary>
    internal static bool Up()
    {
        return MainGame.instance != null && MainGame.instance.bGetVersionSuccess && GameObject.Find("System Data") != null && Login.instance.bGetServersList;
    }

    internal static GameServer Start(int frames, Func<bool> until)
    {
        Host.Reset();
        BigBundleCheckVersion.OnUncompressOver = null;   // a static outlives Host.Reset: the last start's handlers go
        string data = Shipped("");
        var server = new GameServer(port, 0, data);
        server.Start();
        StartGame.Install(data);
        StartGame.Scene();
        Run(frames, until);
        return server;
    }

    /// <summary>
    /// The app installed from the shipped data and its first run done on a fresh data folder: a start run with the
    /// stand-in until the game's copy of the package is over and the start is up (no request left to fail into a
    /// later test), the prefs saved as the player quitting saves them.
    /// </summary>
    internal static void Installed()
    {
        if (Directory.Exists(Config.LOCAL_RES_PATH)) Directory.Delete(Config.LOCAL_RES_PATH, true);
        var server = Start(0, null);
        for (int i = 0; i < 5000 && !Up(); i++) { Host.Frame(); Thread.Sleep(1); }
        server.Stop();
        PlayerPrefs.Save();
        Host.Reset();
        BigBundleCheckVersion.OnUncompressOver = null;
    }

    /// <summary>The shipped data folder (data/ at the root), or a file in it.</summary>
    internal static string Shipped(string file)
    {
        string d = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(d, "data", "DataTabel"))) d = Path.GetDirectoryName(d);
        return Path.Combine(d, "data", file);
    }

    /// <summary>Runs up to n frames (1/30 s of game time each), giving the loopback replies time to come in.</summary>
    internal static void Run(int n, Func<bool> until = null)
    {
        for (int i = 0; i < n && (until == null || !until()); i++) { Host.Frame(); Thread.Sleep(10); }
    }

    /// <summary>
    /// The hub's first load in a run from the start (JourneyTests): the intro's Next pressed on each picture until it
    /// ends, its captions read in order; then the newcomer guide as its Lua panels drive it (panelNewHand, the guide
    /// animation the hub scene holds with its second camera path, each story's end) to its end.
    /// </summary>
    internal static void IntroAndGuide()
    {
        var story = UIManager.instance.mask.GetComponent<StoryMask>();
        var captions = new List<string>();
        for (int i = 0; i < 10 && story.GetPlayType == StoryMask.PlayType.play; i++)
        {
            captions.Add(story.LableText.GetComponent<UILabel>().text);
            Run(20);   // the picture's fade-in
            story.nextButton.SendMessage("OnClick");
            Run(60, () => story.GetPlayType != StoryMask.PlayType.next);
        }
        Assert.Equal(Enumerable.Range(1, 8).Select(n => "Story " + n), captions);   // languageKB 40893-40900
        Run(100, () => panelJoystick.instance != null);   // the intro over, the hub goes on

        var guide = new GameObject("NewcomerGuideAnimation").AddComponent<NewcomerGuideAnimation>();
        guide.playaniStateCameraPath = new[] { new GameObject("path").AddComponent<CameraPathBezierAnimator>() };
        guide.playaniStateCameraPath[0].pathTime = 1f;
        var lua = LuaManager._instance.uluaMgr;
        lua.DoString("UI = luanet.import_type('UIManager') UI.instance:showNewcomerPanel('panelNewHand', 2) NewcomerGuideAnimation.instce:Initialize()");
        Run(5);
        Assert.True(UIManager.instance.getUIPanelState("panelStory"));
        Assert.Equal(1020001L, Convert.ToInt64(lua.DoString("return panelStory.group.id")[0]));
        lua.DoString("UI.instance:DestroyUIPanel('panelStory') NewcomerGuideAnimation.instce.isPlay = true");   // its story told
        Run(100, () => guide.currState == NewcomerGuideAnimation.ENDANIMATION);
        Assert.Equal(1000002L, Convert.ToInt64(lua.DoString("return panelStory.group.id")[0]));
        lua.DoString("UI.instance:DestroyUIPanel('panelStory') NewcomerGuideAnimation.instce.isPlay = true");
        Run(5);
        Assert.Equal(NewcomerGuideAnimation.END, guide.currState);
    }

    [Fact]
    public void FirstStartCopiesThePackageThenAsksVersionOnceAndOpensLoginOnceAndASecondStartCopiesNothing()
    {
        if (Directory.Exists(Config.LOCAL_RES_PATH)) Directory.Delete(Config.LOCAL_RES_PATH, true);   // a fresh data folder
        int logins = 0;
        PanelResLoading bar = null;
        EventSystemManager events = null;
        Func<bool> watch = () =>
        {
            if (events == null && (events = UnityEngine.Object.FindObjectOfType<EventSystemManager>()) != null)
                events.RegesterEvent(EventSystemInfo.OnOpenlPanel, a => { if ((string)a[0] == "panelLogin") logins++; });
            if (MainGame.instance != null && MainGame.instance.bigBundle != null) bar = MainGame.instance.bigBundle.progressSlider;
            return false;
        };
        var server = Start(350, watch);
        string index = Config.LOCAL_RES_PATH + Config.VERSION_FILE;
        try
        {
            Assert.Equal(1f, bar.slider.value);   // the copy's panel, at its end
            Assert.True(File.Exists(ResourceManager.path + "/DataTabel/txt/languageKB.u3d"));   // the game's copy
            Assert.Equal(1, logins);
            Assert.True(Login.instance.bGetServersList);
            Assert.Equal(1, Login.instance.serverList[0].serverid);
            Assert.NotNull(AndroidCDNUpdate.instance.getCdnInfo(AndroidCDNUpdate.Android_Current_CID));
            Assert.Equal(new[] { "/test_channel_update/update_version.json", new Uri(Config.VERSION_SMA_URL).AbsolutePath }, server.Gets);
        }
        finally { server.Stop(); Application.Quit(); }
        var copied = File.GetLastWriteTimeUtc(index);
        logins = 0; events = null;
        server = Start(150, watch);
        try
        {
            Assert.Equal(copied, File.GetLastWriteTimeUtc(index));   // the copy found current
            Assert.Equal(1, logins);
            Assert.Equal(new[] { "/test_channel_update/update_version.json", new Uri(Config.VERSION_SMA_URL).AbsolutePath }, server.Gets);
        }
        finally { server.Stop(); Host.Reset(); }
    }
}
