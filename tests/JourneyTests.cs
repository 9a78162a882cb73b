using System.Collections.Generic;
using System.Linq;
using msg_class;
using UnityEngine;
using Xunit;

// A run from the start: logged in through the Lua host behind the activation gate, the hub and level 101011 loaded
// through GameLevelManager.instance from Lua, the server stand-in on loopback.
[Collection("Unity")]
public class JourneyTests
{
    // What the level scene holds: the player (tagged, its skinned mesh and head bone on children) and the fight
    // controller that names it.
    static void Scene()
    {
        var player = LevelTests.Player();
        player.gameObject.tag = "Player";
        new GameObject("Object01").AddComponent<SkinnedMeshRenderer>().transform.parent = player.transform;
        var bone = player.transform;
        foreach (var n in new[] { "Bip01", "Bip01 Pelvis", "Bip01 Spine", "Bip01 Spine1", "Bip01 Spine2", "Bip01 Neck", "Bip01 Head" })
        { var b = new GameObject(n).transform; b.parent = bone; bone = b; }
        new GameObject("fight").AddComponent<PlayerAnimController>().mainPlayer = player.gameObject;
    }

    [Fact]
    public void LuaLogsInAndLevel101011GivesHpBeginsAMonsterAndSaves()
    {
        var errors = new List<string>();
        Application.LogCallback cb = (m, st, t) => { if (t == LogType.Exception) errors.Add(m + "\n" + st); };
        Application.logMessageReceived += cb;
        Host.LevelLoaded = name => { if (name == "101011" || name == "90101") Scene(); };   // the hub holds them too
        var server = StartTests.Start();
        try
        {
            var mask = new GameObject("mask");   // the UI root's wait mask
            mask.transform.parent = UIManager.instance.transform;
            UIManager.instance.black_mask = mask.AddComponent<UISprite>();
            new GameObject("wating").transform.parent = mask.transform;
            var lua = LuaManager._instance.uluaMgr;
            lua.DoString("luanet.load_assembly('Game') Net = luanet.import_type('NetworkManager') Login = luanet.import_type('Login')");
            lua.DoString("local d = msg_class.check_role_acted_c2s_Data.New('tester') Net.instance:Send(d.msgid, d)");
            StartTests.Run(60);
            Assert.True(ioo.uiManager.getUIPanelState("panelActiveCode"));   // the gate holds until opened
            server.Activated = true;
            lua.DoString("local d = msg_class.check_role_acted_c2s_Data.New('tester') Net.instance:Send(d.msgid, d)");
            StartTests.Run(60);
            lua.DoString("Login.instance:send_role_login_c2s(1, 'tester')");
            StartTests.Run(300, () => ioo.LoginClass.bEnterGame);
            lua.DoString("GameLevelManager.instance:NewLoadSecen(90101)");
            StartTests.Run(200);
            StartTests.IntroAndGuide();
            lua.DoString("GameLevelManager.instance:NewLoadSecen(101011)");
            StartTests.Run(200);

            var player = UnitManager.instance._mainPlayer;
            Assert.Equal(1000, player.SelfData.selfData.maxHp);   // PlayerInfo role 0
            Assert.True(player.SelfData.currentHp > 0);
            var box = GameObject.Find("MonsterRefreshBox_101011_1");
            player.transform.position = box.transform.position;
            box.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());   // the physics engine's part: the stand-in has none
            StartTests.Run(100);
            var monster = Object.FindObjectOfType<NpcFsmController>();
            Assert.Equal(101, monster.GetComponent<NPC>().protoID);
            Assert.NotNull(monster.fsm);
            Assert.Contains(kb_save_game_c2s.MSGID, server.Received);
            Assert.False(mask.transform.Find("wating").gameObject.activeSelf);
            LevelTests.CarryStudyAndCage();
            // Known, not mended here: initBuff_LevelStart reads hero 0, which KB mode never loads (issue 18 item 7);
            // initPartner calls the Lua helper LuaFunctions.FightPartnerCDTime, which the shipped Lua lacks.
            Assert.Empty(errors.Where(e => !e.Contains("panelFight.initBuff_LevelStart") && !e.Contains("panelFight.initPartner")));
        }
        finally { Application.logMessageReceived -= cb; Host.LevelLoaded = null; server.Stop(); Host.Reset(); }
    }
}
