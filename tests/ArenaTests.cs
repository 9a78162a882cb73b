using System;
using System.Collections.Generic;
using System.Linq;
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
        Bundle("Effect/txt/EffectInfo");                 // the effect index, no effects listed
        Bundle("FightUi/prefab/FightUi");                // fight UI views: blank placeholders
        Bundle("CommonUI/prefab/CommonUI", "Coroutine", "", "Font_Purple", "UIFont", "Font_Green", "UIFont");
        File.WriteAllText(Path.Combine(Host.DataPath, "Resources", "Prefab", "Main Camera.prefab"), "Camera\nCameraController");
        UnitFsmTests.Table("instance_arena", "31401\tarena\t[{0,0,0},{0,0,4}]\t[{0,0,1},{0,0,-1}]\t[1,2]\t[1,1]\t[1,2]\t31401\t1\t[camp_1,camp_2]");
        UnitFsmTests.Table("ArenaAI", "1\t10\t2\t[1,2]\t[5,10]\t100\t0.5");
        UnitFsmTests.Table("instance_level", UnitFsmTests.Row(71, (0, "31401"), (25, "[31401]")));
        UnitFsmTests.Table("ItemInfo", string.Join("\t", new string[40]).Replace("\t", "0\t") + "0");   // item 0 (no clothes): no model
        var last = Login.instance;   // a singleton outlives Host.Reset: wait for the new one
        StartGame.Scene();
        Until(() => Login.instance != last && Login.instance.bGetServersList);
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

    // A bundle where the game reads it: a zip of placeholder prefabs (name, component lines).
    static void Bundle(string name, params string[] prefabs)
    {
        var zip = new MemoryStream();
        using (var z = new ZipArchive(zip, ZipArchiveMode.Create, true))
            for (int i = 0; i < prefabs.Length; i += 2)
                using (var w = new StreamWriter(z.CreateEntry(prefabs[i] + ".prefab").Open())) w.Write(prefabs[i + 1]);
        Directory.CreateDirectory(Path.GetDirectoryName(ResourceManager.path + "/" + name));
        File.WriteAllBytes(ResourceManager.path + "/" + name + ".u3d", EncryptionCode.enCode(zip.ToArray(), 47));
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
            ioo.unitManager.mainPlayer.transform.position = new Vector3(3, 0, 0);   // a step: its position goes to the room
            Until(() => server.Received.Contains(jjc_position_c2s.MSGID));
            Assert.Contains(jjc_position_c2s.MSGID, server.Received);
        }
        finally { server.Stop(); Host.Reset(); }
    }

    [Fact]
    public void ArenaFightFromTheJoinReplyEndsWithAResultSentToLua()
    {
        var server = LoggedIn();
        try
        {
            LuaManager._instance.uluaMgr.DoString("panelArena = panelArena or {} function panelArena.SendCmd_arena_pkover_c2s(r) ArenaResult = r end");   // the test's probe
            Hand(arena_get_list_s2c.MSGID, new arena_get_list_s2c.Data(new List<arena_list> { new arena_list(7, 5, 900, "foe", 10, 0, 0) }));
            NetworkManager.instance.Send(arena_joinpk_c2s.MSGID, new arena_joinpk_c2s.Data(7, 7, 0, 5));   // as panelArena sends it
            Until(() => ioo.ArenaManager._data != null);
            Assert.Equal("arean", ioo.mainSceneManager.LastChunkName);
            // What the arena scene holds: its camera path and the fight panel with its manager.
            var path = new GameObject("CameraPath") { tag = "CameraPath" };
            new GameObject("path").AddComponent<CameraPathBezierAnimator>().transform.parent = path.transform;
            File.WriteAllText(Path.Combine(Host.DataPath, "Resources", "Prefab", "panelPKFight.prefab"), "ArenaFightManager\npanelPKFight");
            File.WriteAllText(Path.Combine(Host.DataPath, "Resources", "Prefab", "ArenaIcon.prefab"), "ArenaIconController");
            var panel = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/panelPKFight"))).GetComponent<panelPKFight>();
            UnityEngine.Object.Destroy(panel.fight.gameObject);   // the placeholder's blank child; Start takes the panel's own manager
            Func<GameObject> icon = () =>
            {
                var c = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/ArenaIcon"))).GetComponent<ArenaIconController>();
                c.playerSkillEffectName = c.petSkillEffectName = "";
                return c.gameObject;
            };
            panel.heroItem = icon();
            panel.equipItem = icon();
            panel.EffectGameStart.name = "Effect_UI_GameStart";
            Host.Frame();
            // The arena scene (not shipped) loaded, as SceneManager.BeginLoadScene ends: its id current, then the create event.
            ioo.sceneManager.currentSceneId = ioo.ArenaManager.arenaScene.instanceid;
            SceneManager.onSceneCreate(31401, 31401);
            panel.UIEffectEnd(panel.EffectGameStart);   // the start effect's end
            Until(() => panel.fight.gameOver);
            Assert.Equal("foe", panel.otherTeamNameLab.text);   // the opponent found by the rank the join reply carries
            Assert.Equal(new[] { 1, 2 }, new[] { panel.fight[1], panel.fight[2] }.Select(c => Assert.Single(c).selfController.Profession));
            Assert.Equal(2, ioo.ArenaManager.ResultValue);
            Assert.Equal(2L, Convert.ToInt64(LuaManager._instance.uluaMgr.DoString("return ArenaResult")[0]));
        }
        finally { server.Stop(); Host.Reset(); }
    }
}
