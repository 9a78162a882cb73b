using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using msg_class;
using UnityEngine;
using Xunit;

// Arena (auto-battle from the join reply) and the real-time room (TCP to the gate), through the start and the
// server stand-in on loopback.
[Collection("Unity")]
public class ArenaTests
{
    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start(); int p = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
        return p;
    }

    static void Until(Func<bool> done)
    {
        for (int i = 0; i < 2000 && !done(); i++) { Host.Frame(); Thread.Sleep(5); }
    }

    // The start with the stand-in (HTTP on GAME_HOST, TCP on its own port), logged in as the Lua login panel does.
    static GameServer LoggedIn()
    {
        Host.Reset();
        string data = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(data, "data", "DataTabel"))) data = Path.GetDirectoryName(data);
        data = Path.Combine(data, "data");
        Config.CENTER_SERVER_IPPort = FreePort();
        var server = new GameServer(new Uri("http://" + Environment.GetEnvironmentVariable("GAME_HOST")).Port, Config.CENTER_SERVER_IPPort, data) { Activated = true };
        server.Start();
        StartGame.Install(data);
        UnitFsmTests.Table("hero_create", UnitFsmTests.Row(81, (0, "1")) + "\n" + UnitFsmTests.Row(81, (0, "2")));
        var zip = new MemoryStream();
        new ZipArchive(zip, ZipArchiveMode.Create, true).Dispose();   // the effect index, with no effects listed
        Directory.CreateDirectory(ResourceManager.path + "/Effect/txt");
        File.WriteAllBytes(ResourceManager.path + "/Effect/txt/EffectInfo.u3d", EncryptionCode.enCode(zip.ToArray(), 47));
        File.WriteAllText(Path.Combine(Host.DataPath, "Resources", "Prefab", "Main Camera.prefab"), "Camera\nCameraController");
        UnitFsmTests.Table("ItemInfo", string.Join("\t", new string[40]).Replace("\t", "0\t") + "0");   // item 0 (no clothes): no model
        StartGame.Scene();
        Until(() => Login.instance != null && Login.instance.bGetServersList);
        ioo.LoginClass.send_role_login_c2s(1, "arena");
        Until(() => ioo.LoginClass.bEnterGame);
        // The role's heroes and lineup, handed on as SocketBuffer.Dispatch_Msg does: hero 11 (hp 100) leads class 1.
        var attrs = new List<kv> { new kv((short)MSG_KEY_VALUE.KEY_HERO_PROTOID, 1), new kv((short)MSG_KEY_VALUE.KEY_HPMAX, 100) };
        Hand(init_heros_s2c.MSGID, new init_heros_s2c.Data(new List<hero> { new hero(11, attrs) }, new List<hero_skill>(), new List<hero_giftnum>()));
        Hand(role_battlepos_s2c.MSGID, new role_battlepos_s2c.Data(new List<battlepos> { new battlepos(1, 11) }));
        string prefab = Path.Combine(Host.DataPath, "Resources", "Prefab");
        Directory.CreateDirectory(prefab);
        File.WriteAllText(Path.Combine(prefab, "MainPlayerRoot.prefab"), "Animator\nSkinnedMeshRenderer");
        return server;
    }

    static void Hand(ushort id, IMarshal data)
    {
        IProtocol p;
        MessageManager.instance.GetMsg(id, out p);
        p.Process(p.Unmarshal(p.Marshal(data)));
    }

    [Fact]
    public void EnteringTheRoomOpensTcpToTheGateAndItsJoinReplyPlacesThePlayer()
    {
        var server = LoggedIn();
        try
        {
            Assert.True(ioo.LoginClass.bEnterGame);
            var room = new GameObject("CreatePlayer");   // as the room scene holds it, off the origin the server gives
            room.transform.position = new Vector3(5, 0, 0);
            room.AddComponent<CreatePlayer>();
            Until(() => ioo.unitManager.mainPlayer != null);
            Assert.Contains(jjc_join_room_c2s.MSGID, server.Received);
            Assert.Equal(Vector3.zero, ioo.unitManager.mainPlayer.transform.position);
        }
        finally { server.Stop(); Host.Reset(); }
    }
}
