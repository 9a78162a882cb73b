using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using msg_class;
using UnityEngine;
using Xunit;

// Arena (auto-battle from the join reply) and the real-time room (TCP to the gate), through the start and the
// server stand-in on loopback.
[Collection("Unity")]
public class ArenaTests
{
    static void Until(Func<bool> done)
    {
        for (int i = 0; i < 2000 && !done(); i++) { Host.Frame(); Thread.Sleep(5); }
    }

    // The start with the stand-in (HTTP on GAME_HOST, TCP on its own port), logged in behind the activation gate
    // through the Lua host, as the Lua login panel does.
    static GameServer LoggedIn(int hp = 200)
    {
        StartTests.Installed();
        string data = StartTests.Shipped("");
        Config.CENTER_SERVER_IPPort = StartTests.FreePort();
        var server = new GameServer(new Uri("http://" + Environment.GetEnvironmentVariable("GAME_HOST")).Port, Config.CENTER_SERVER_IPPort, data) { Activated = true };
        server.Start();
        var last = Login.instance;   // a singleton outlives Host.Reset: wait for the new one
        StartGame.Scene();
        Until(() => Login.instance != last && Login.instance.bGetServersList);
        var lua = LuaManager._instance.uluaMgr;
        lua.DoString("luanet.load_assembly('Game') Net = luanet.import_type('NetworkManager') Login = luanet.import_type('Login')");
        lua.DoString("local d = msg_class.check_role_acted_c2s_Data.New('arena') Net.instance:Send(d.msgid, d)");
        Until(() => { lock (server.Received) return server.Received.Contains(check_role_acted_c2s.MSGID); });
        lua.DoString("Login.instance:send_role_login_c2s(1, 'arena')");
        Until(() => ioo.LoginClass.bEnterGame);
        // The role's heroes and lineup, handed on as SocketBuffer.Dispatch_Msg does: hero 11 (hp 200 unless told) leads class 1.
        var attrs = new List<kv> { new kv((short)MSG_KEY_VALUE.KEY_HERO_PROTOID, 1), new kv((short)MSG_KEY_VALUE.KEY_HPMAX, hp) };
        Hand(init_heros_s2c.MSGID, new init_heros_s2c.Data(new List<hero> { new hero(11, attrs) }, new List<hero_skill> { new hero_skill(11, 1, 1) }, new List<hero_giftnum>()));
        Hand(role_battlepos_s2c.MSGID, new role_battlepos_s2c.Data(new List<battlepos> { new battlepos(1, 11) }));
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
        var errors = new List<string>();
        Application.LogCallback cb = (m, st, t) => { if (t == LogType.Exception) errors.Add(m + "\n" + st); };
        Application.logMessageReceived += cb;
        var server = LoggedIn();
        Func<int> sent = () => { lock (server.Received) return server.Received.Count(m => m == jjc_position_c2s.MSGID); };
        try
        {
            Assert.True(ioo.LoginClass.bEnterGame);
            var room = new GameObject("CreatePlayer");   // as the room scene holds it, off the origin the server gives
            room.transform.position = new Vector3(5, 0, 0);
            room.AddComponent<CreatePlayer>();
            Until(() => ioo.unitManager.mainPlayer != null);
            var me = ioo.unitManager.mainPlayer;
            Assert.Contains(jjc_join_room_c2s.MSGID, server.Received);
            Assert.Equal(Vector3.zero, me.transform.position);
            Assert.Equal(1, me.Profession);
            Assert.Same(me.transform, UIManager.instance.mainCamera.GetComponent<CameraController>().target);
            me.transform.position = new Vector3(3, 0, 0);   // a step: its position goes to the room, once
            Until(() => sent() > 0);
            // Another player (role 99) enters, moves to (2,0,0) and leaves, as the room pushes them.
            Hand(jjc_other_player_s2c.MSGID, new jjc_other_player_s2c.Data(new List<jjcpos> { new jjcpos(99, 1, 0, 0) }));
            var other = ioo.unitManager.getOtherPlayCtlByRoleId(99);
            Hand(jjc_position_s2c.MSGID, new jjc_position_s2c.Data(new List<jjcpos> { new jjcpos(99, 2, 0, 0) }));
            Until(() => Vector3.Distance(other.transform.position, new Vector3(2, 0, 0)) < 0.11f);
            Assert.Equal(1, sent());   // his moves are not sent as ours
            Hand(jjc_out_room_s2c.MSGID, new jjc_out_room_s2c.Data(99));
            Host.Frame();
            Assert.True(other == null);
            // The room's apply, team and confirm replies, kept on the manager and handed to the Lua panel.
            var lua = LuaManager._instance.uluaMgr;
            lua.DoString("local T = luanet.import_type('TeamFightManager') panelArena = {} Room = ''" +
                " function panelArena.RefreshApply() Room = Room .. 'apply ' .. T.instance.applyData.side2.Count end" +
                " function panelArena.RefreshTeam() Room = Room .. ' team ' .. T.instance.teamData.leaderid end" +
                " function panelArena.RefreshConfirm() Room = Room .. ' confirm ' .. T.instance.confirmData.statelist.Count end");
            var members = new List<jjcmember> { new jjcmember(11, 1, 100), new jjcmember(99, 1, 100) };
            Hand(jjc_apply_s2c.MSGID, new jjc_apply_s2c.Data(members.Take(1).ToList(), members.Skip(1).ToList()));
            Hand(jjc_team_s2c.MSGID, new jjc_team_s2c.Data(11, members));
            Hand(jjc_confirm_s2c.MSGID, new jjc_confirm_s2c.Data(new List<byte> { 1, 1 }));
            Assert.Equal("apply 1 team 11 confirm 2", lua.DoString("return Room")[0]);
            Assert.Empty(errors);
        }
        finally { Application.logMessageReceived -= cb; server.Stop(); Host.Reset(); }
    }

    // From the join reply to the fight's end, with the player's hero at hp; check sees the panel and the two fighters (camp 1, camp 2).
    static void Fight(int hp, Action<panelPKFight, ArenaFightController[]> check)
    {
        var errors = new List<string>();
        Application.LogCallback cb = (m, st, t) => { if (t == LogType.Exception) errors.Add(m + "\n" + st); };
        Application.logMessageReceived += cb;
        // What the arena scene (a blank bundle) holds: its camera path.
        Host.LevelLoaded = n => { if (n == "31401") new GameObject("path").AddComponent<CameraPathBezierAnimator>().transform.parent = new GameObject("CameraPath") { tag = "CameraPath" }.transform; };
        var server = LoggedIn(hp);
        try
        {
            var lua = LuaManager._instance.uluaMgr;
            lua.DoString("panelArena = panelArena or {} function panelArena.SendCmd_arena_pkover_c2s(r) ArenaResult = r end");   // the test's probe
            Hand(arena_get_list_s2c.MSGID, new arena_get_list_s2c.Data(new List<arena_list> { new arena_list(7, 5, 900, "foe", 10, 0, 0) }));
            // As panelArena challenges rank 5, shows the fight panel and loads the arena scene.
            lua.DoString("local d = msg_class.arena_joinpk_c2s_Data.New(7, 7, 0, 5) Net.instance:Send(d.msgid, d)");
            Until(() => ioo.ArenaManager._data != null);
            Assert.Equal("arean", ioo.mainSceneManager.LastChunkName);
            lua.DoString("luanet.import_type('SceneManager').instance:LoadScene(luanet.import_type('ArenaManager').instance.arenaScene.instanceid) luanet.import_type('UIManager').instance:showUIPanel('panelPKFight', 1, 9)");
            var panel = UnityEngine.Object.FindObjectOfType<panelPKFight>();
            Until(() => panel.GetComponent<ArenaFightManager>()[1] != null);   // the arena scene created: its fighters made
            panel.UIEffectEnd(panel.EffectGameStart);   // the start effect's end
            Until(() => panel.fight.gameOver);
            var fighters = new[] { panel.fight[1], panel.fight[2] }.Select(c => Assert.Single(c)).ToArray();
            Assert.Equal(new[] { 1, 2 }, fighters.Select(f => f.selfController.Profession));
            check(panel, fighters);
            Assert.True(panel.fight.timer > 0);   // ended by a death, before the time-out
            Assert.Equal((long)ioo.ArenaManager.ResultValue, Convert.ToInt64(lua.DoString("return ArenaResult")[0]));
            Assert.Empty(errors);
        }
        finally { Application.logMessageReceived -= cb; Host.LevelLoaded = null; server.Stop(); Host.Reset(); }
    }

    [Fact]
    public void ArenaFightFromTheJoinReplyEndsWithAResultSentToLua()
    {
        Fight(1000, (panel, fighters) =>   // a hero the opponent cannot bring down first
        {
            Assert.Equal("foe", panel.otherTeamNameLab.text);   // the opponent found by the rank the join reply carries
            Assert.All(fighters, f => Assert.InRange(f.selfController.heroData.curHp, 0, f.selfController.heroData.hpmax - 1));   // both struck
            Assert.Equal(0, fighters[1].selfController.heroData.curHp);   // the opponent (hp 100) died before the time-out
            Assert.Equal((int)StateMachine.State.Die, fighters[1].selfController.state);
            Assert.Contains(ioo.ArenaManager.ResultValue, new[] { 1, 3 });
        });
    }

    [Fact]
    public void ArenaFightWhereThePlayersCampFallsEndsAtOnceWithALoss()
    {
        Fight(10, (panel, fighters) =>
        {
            Assert.Equal(0, fighters[0].selfController.heroData.curHp);   // the player's hero (hp 10) fell first
            Assert.Equal((int)StateMachine.State.Die, fighters[0].selfController.state);
            Assert.Equal(2, ioo.ArenaManager.ResultValue);
        });
    }
}
