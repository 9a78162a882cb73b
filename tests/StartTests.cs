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
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start(); port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
        Environment.SetEnvironmentVariable("GAME_HOST", "127.0.0.1:" + port);
    }

    [Fact]
    public void ServerListReplyReachesLogin()
    {
        string data = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(data, "data", "DataTabel"))) data = Path.GetDirectoryName(data);
        data = Path.Combine(data, "data");
        var server = new GameServer(port, 0, data);
        server.Start();
        try
        {
            StartGame.Install(data);
            StartGame.Scene();
            for (int i = 0; i < 2000 && (Login.instance == null || !Login.instance.bGetServersList); i++) { Host.Frame(); Thread.Sleep(10); }
            Assert.True(Login.instance.bGetServersList);
            Assert.Equal(1, Login.instance.serverList[0].serverid);
        }
        finally { server.Stop(); Host.Reset(); }
    }
}
