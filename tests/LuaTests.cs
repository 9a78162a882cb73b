/*
 * Checks the Lua bridge: Start resets the host, creates a LuaManager and the Lua state through
 * Boot, and runs a chunk defining functions on the global Probe table, which CallMethod then
 * calls. The tests cover wrapped game classes in both Lua modes, argument errors that pcall
 * catches, and luanet type imports that send a message to a GameServer.
 */
using System;
using System.Threading;
using msg_class;
using UnityEngine;
using Xunit;

[Collection("Unity")]
public class LuaTests
{
    /// <summary>
    /// Boot derives from BaseLua only to reach CreateLua from a static call.
    /// </summary>
    internal class Boot : BaseLua { public static void Create() { CreateLua(); } }

    static LuaManager Start(string chunk)
    {
        Host.Reset();
        var lm = new GameObject("Probe").AddComponent<LuaManager>();
        Boot.Create();
        // Probe is created before the chunk, so the chunk can define functions on it.
        lm.uluaMgr.DoString("Probe = {}\n" + chunk);
        return lm;
    }

    [Fact]
    public void ChunkCallsWrappedGameClassesInBothModes()
    {
        var lm = Start("function Probe.Run(n) return BagManager.New():GetCountName(n) + Config.MAX_HEART_BEAT end");
        // In uLua mode the number comes back as a double. In nLua it is converted to Int64 below.
        Assert.Equal(305.0, lm.CallMethod("Run", -2)[0]);
        Config.LuaMode = LuaType.nLua;
        // The mode is set back in finally, so later tests run in uLua even if this assertion
        // fails.
        try { Assert.Equal(302L, System.Convert.ToInt64(lm.CallMethod("Run", 9)[0])); }
        finally { Config.LuaMode = LuaType.uLua; }
    }

    [Fact]
    public void WrongArgumentIsALuaErrorThatPcallCatches()
    {
        var lm = Start(@"function Probe.Run()
  local b = BagManager.New()
  local ok, err = pcall(b.GetCountName, b, 'x')
  local ok2 = pcall(BagManager.New, 1)
  return ok, err, ok2, b:GetCountName(9)
end");
        var r = lm.CallMethod("Run");
        Assert.Equal(false, r[0]);
        Assert.Contains("bad argument #2", (string)r[1]);
        Assert.Equal(false, r[2]);
        // The object still answers after both failed calls. A second run of the whole function
        // returns the same 2.0.
        Assert.Equal(2.0, r[3]);
        Assert.Equal(2.0, lm.CallMethod("Run")[3]);
    }

    [Fact]
    public void ChunkReachesManagersByWrapAndLuanetAndSendsToTheServer()
    {
        // GAME_HOST holds host:port. The server listens on that port, where the network manager
        // sends.
        var server = new GameServer(int.Parse(Environment.GetEnvironmentVariable("GAME_HOST").Split(':')[1]), 0, "data");
        server.Start();
        try
        {
            var lm = Start(@"function Probe.Send()
  luanet.load_assembly('Game')
  local d = msg_class.check_role_acted_c2s_Data.New('p1')
  luanet.import_type('NetworkManager').instance:Send(d.msgid, d)
  return GameLevelManager.instance
end
function Probe.Name(go) return go.name end");
            new GameObject("Message Container").AddComponent<MessageManager>();
            // isInitNet is set so Send goes out without the usual network start.
            new GameObject("Network Container").AddComponent<NetworkManager>().isInitNet = true;
            var level = new GameObject("System Data").AddComponent<GameLevelManager>();
            Assert.Same(level, lm.CallMethod("Send")[0]);
            // The server adds to Received on its own thread, so reads take the same lock.
            Func<bool> got = () => { lock (server.Received) return server.Received.Contains(check_role_acted_c2s.MSGID); };
            // Frames are pumped for up to 10 seconds while the message reaches the server.
            for (var end = DateTime.Now.AddSeconds(10); !got() && DateTime.Now < end; Thread.Sleep(10)) Host.Frame();
            Assert.True(got());
            Assert.Equal("Hero", lm.CallMethod("Name", new GameObject("Hero"))[0]);
        }
        finally { server.Stop(); }
    }
}
