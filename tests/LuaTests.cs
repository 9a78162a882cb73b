using UnityEngine;
using Xunit;

[Collection("Unity")]
public class LuaTests
{
    class Boot : BaseLua { public static void Create() { CreateLua(); } }

    static LuaManager Start(string chunk)
    {
        Host.Reset();
        var lm = new GameObject("Probe").AddComponent<LuaManager>();
        Boot.Create();
        lm.uluaMgr.DoString("Probe = {}\n" + chunk);
        return lm;
    }

    [Fact]
    public void ChunkCallsWrappedGameClassesInBothModes()
    {
        var lm = Start("function Probe.Run(n) return BagManager.New():GetCountName(n) + Config.MAX_HEART_BEAT end");
        Assert.Equal(305.0, lm.CallMethod("Run", -2)[0]);
        Config.LuaMode = LuaType.nLua;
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
        Assert.Equal(2.0, r[3]);
        Assert.Equal(2.0, lm.CallMethod("Run")[3]);
    }
}
