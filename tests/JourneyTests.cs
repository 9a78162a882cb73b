using System;
using System.Collections.Generic;
using System.Linq;
using msg_class;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

[Collection("Unity")]
public class JourneyTests
{
    readonly ITestOutputHelper o;
    public JourneyTests(ITestOutputHelper o) { this.o = o; }

    [Fact]
    public void LuaLogsInLoadsTheHubAndALevelAndLogsOut()
    {
        var errors = new List<string>();
        Application.LogCallback cb = (m, st, t) => { if (t == LogType.Exception || t == LogType.Error) errors.Add(t + ": " + m + "\n" + st); };
        Application.logMessageReceived += cb;
        Host.LevelLoaded = name => { if (name == "101011") { new GameObject("fight").AddComponent<PlayerAnimController>(); LevelTests.Player(); } };
        var server = StartTests.Start();
        try
        {
            var lua = LuaManager._instance.uluaMgr;
            lua.DoString("luanet.load_assembly('Game') Net = luanet.import_type('NetworkManager') Login = luanet.import_type('Login')");
            lua.DoString("local d = msg_class.check_role_acted_c2s_Data.New('tester') Net.instance:Send(d.msgid, d)");
            StartTests.Run(60);
            server.Activated = true;
            lua.DoString("local d = msg_class.check_role_acted_c2s_Data.New('tester') Net.instance:Send(d.msgid, d)");
            StartTests.Run(60);
            lua.DoString("Login.instance:send_role_login_c2s(1, 'tester')");
            StartTests.Run(300, () => ioo.LoginClass.bEnterGame);
            lua.DoString("GameLevelManager.instance:NewLoadSecen(90101)");
            StartTests.Run(200);
            o.WriteLine("--- 101011");
            lua.DoString("GameLevelManager.instance:NewLoadSecen(101011)");
            StartTests.Run(200);
            var p = UnitManager.instance._mainPlayer;
            o.WriteLine("player " + (p ? p.SelfData.currentHp + "/" + p.SelfData.selfData?.maxHp : "none"));
            foreach (var n in UnityEngine.Object.FindObjectsOfType<NpcFsmController>()) o.WriteLine("npc " + n.name + " fsm " + (n.fsm == null ? "null" : n.fsm.CurrentState.ToString()));
            foreach (var n in UnityEngine.Object.FindObjectsOfType<NpcController>()) o.WriteLine("npcctl " + n.name + " " + n.GetType());
            lock (server.Received) o.WriteLine("server got: " + string.Join(",", server.Received));
        }
        finally { Application.logMessageReceived -= cb; Host.LevelLoaded = null; server.Stop(); Host.Reset(); o.WriteLine(string.Join("\n", errors)); }
    }
}
