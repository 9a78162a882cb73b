using System;
using System.IO;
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

    /// <summary>Starts the server stand-in and the start's scene, and runs frames until the server list is in.</summary>
    internal static GameServer Start()
    {
        return Start(2000, () => Login.instance != null && Login.instance.bGetServersList);
    }

    internal static GameServer Start(int frames, Func<bool> until)
    {
        Host.Reset();
        string data = Shipped("");
        var server = new GameServer(port, 0, data);
        server.Start();
        StartGame.Install(data);
        StartGame.Scene();
        Run(frames, until);
        return server;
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

    [Fact]
    public void StartAsksVersionOnceAfterTheChannelListAndOpensLoginOnce()
    {
        int logins = 0;
        EventSystemManager events = null;
        var server = Start(150, () =>
        {
            if (events == null && (events = UnityEngine.Object.FindObjectOfType<EventSystemManager>()) != null)
                events.RegesterEvent(EventSystemInfo.OnOpenlPanel, a => { if ((string)a[0] == "panelLogin") logins++; });
            return false;
        });
        try
        {
            Assert.Equal(1, logins);
            Assert.True(Login.instance.bGetServersList);
            Assert.Equal(1, Login.instance.serverList[0].serverid);
            Assert.NotNull(AndroidCDNUpdate.instance.getCdnInfo(AndroidCDNUpdate.Android_Current_CID));
            Assert.Equal(new[] { "/test_channel_update/update_version.json", new Uri(Config.VERSION_SMA_URL).AbsolutePath }, server.Gets);
        }
        finally { server.Stop(); Host.Reset(); }
    }
}
