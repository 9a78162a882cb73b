using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// Saved settings applied at start (J40) and the client log sent (J12).
[Collection("Unity")]
public class SettingsTests
{
    [Fact]
    public void SavedFrameBufferAndLanguageAreAppliedWhenGlobalStarts()
    {
        Host.Reset();
        // A fresh temporary folder holds the languageKB table with a single row, so the lookup can
        // only hit that row.
        GlobalAssetBundlePath.resourceLoadPath = Directory.CreateTempSubdirectory().FullName + "/";
        UnitFsmTests.Table("languageKB", "90001\t开始\tスタート\t開始\tStart\t0");
        PlayerPrefs.SetInt("FrameBuffer", 1);
        PlayerPrefs.SetInt("language", 2);   // English
        try
        {
            new GameObject("__Global").AddComponent<Global>();   // as MainGame.getVersion makes it
            Host.Run(3);
            // With language 2 saved, the row's text must come back as "Start".
            Assert.Equal("Start", ioo.protoManager.ProtoLanguageKBMgrTabel.get(90001).character);
            Assert.Equal(852, Screen.width);   // 1280x720 scaled to 2/3
            Assert.Equal(480, Screen.height);
        }
        finally { Screen.SetResolution(1280, 720, true); Host.Reset(); GlobalAssetBundlePath.resourceLoadPath = Config.LOCAL_RES_PATH + "StreamingAssets/"; }
    }

    [Fact]
    public void StartPostsTheClientLogToLogUrl()
    {
        StartTests.Installed();
        string data = StartTests.Shipped("");
        var server = new GameServer(new Uri(Config.LOG_URL).Port, 0, data);
        server.Start();
        try
        {
            Host.Reset();
            StartGame.Install(data);
            StartGame.Scene();
            // Up to 2000 frames 10 ms apart, about 20 seconds, stopping once step 1 is seen.
            for (int i = 0; i < 2000 && !server.ClientLogSteps.Contains(1); i++) { Host.Frame(); Thread.Sleep(10); }
            Assert.Contains((short)1, server.ClientLogSteps);
        }
        finally { server.Stop(); Host.Reset(); }
    }
}
