using System;
using System.Collections.Generic;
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
        var server = StartTests.Start();
        try
        {
            var lua = LuaManager._instance.uluaMgr;
            lua.DoString("luanet.load_assembly('Game') Net = luanet.import_type('NetworkManager') Login = luanet.import_type('Login')");
            lua.DoString("local d = msg_class.check_role_acted_c2s_Data.New('tester') Net.instance:Send(d.msgid, d)");
            StartTests.Run(60);
            o.WriteLine("activeCode panel: " + ioo.uiManager.getUIPanelState("panelActiveCode"));
            server.Activated = true;
            lua.DoString("local d = msg_class.check_role_acted_c2s_Data.New('tester') Net.instance:Send(d.msgid, d)");
            StartTests.Run(60);
            lua.DoString("Login.instance:send_role_login_c2s(1, 'tester')");
            StartTests.Run(300, () => ioo.LoginClass.bEnterGame);
            o.WriteLine("entered " + ioo.LoginClass.bEnterGame + " hp " + ioo.dataManager.GetPlayerHp() );
            lua.DoString("GameLevelManager.instance:NewLoadSecen(90101)");
            StartTests.Run(200);
            o.WriteLine("scene " + ioo.sceneManager.currentSceneId + " level " + Application.loadedLevelName);
            lua.DoString("GameLevelManager.instance:NewLoadSecen(101011)");
            StartTests.Run(200);
            o.WriteLine("scene " + ioo.sceneManager.currentSceneId + " level " + Application.loadedLevelName);
            lock (server.Received) o.WriteLine("server got: " + string.Join(",", server.Received));
        }
        finally { Application.logMessageReceived -= cb; server.Stop(); Host.Reset(); o.WriteLine(string.Join("\n", errors)); }
    }
}
