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
    // What the level scene holds: the player (tagged, its skinned mesh, head and hand bones on children, its Animator in
    // its controller's default state) and the fight controller that names it.
    internal static void Scene()
    {
        var player = LevelTests.Player();
        player.gameObject.tag = "Player";
        new GameObject("Object01").AddComponent<SkinnedMeshRenderer>().transform.parent = player.transform;
        var bone = player.transform;
        foreach (var n in new[] { "Bip01", "Bip01 Pelvis", "Bip01 Spine", "Bip01 Spine1", "Bip01 Spine2", "Bip01 Neck", "Bip01 Head" })
        { var b = new GameObject(n).transform; b.parent = bone; bone = b; }
        new GameObject("P_R_hand").transform.parent = bone;
        player.GetComponent<Animator>().Play("idle_normal");   // its controller's default state
        new GameObject("fight").AddComponent<PlayerAnimController>().mainPlayer = player.gameObject;
    }

    [Fact]
    public void LuaLogsInAndLevel101011GivesHpBeginsAMonsterAndSaves()
    {
        var errors = new List<string>();
        Application.LogCallback cb = (m, st, t) => { if (t == LogType.Exception) errors.Add(m + "\n" + st); };
        Application.logMessageReceived += cb;
        Host.LevelLoaded = name => { if (name == "101011" || name == "90101") Scene(); };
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
            lua.DoString("local d = msg_class.join_instance_level_c2s_Data.New(999999, 0, 0) Net.instance:Send(d.msgid, d)");
            StartTests.Run(60);
            Assert.Equal(90101, ioo.gameLevelMgr.CurrentGameLevelID);   // a level with no row: the join refused, the hub kept
            lua.DoString("GameLevelManager.instance:NewLoadSecen(101011)");
            // The role's start items (PlayerInfo column 14): the level's start empties the bag and IsPassLevel gives them
            // back only to role 2, a bought role; role 0's are given here through the Lua host.
            lua.DoString("luanet.import_type('DataManager').instance:InitRoleItem()");
            StartTests.Run(200);

            var player = UnitManager.instance._mainPlayer;
            Assert.Equal(1000, player.SelfData.selfData.maxHp);   // PlayerInfo role 0
            Assert.True(player.SelfData.currentHp > 0);
            // The level's opening camera path ends (the scene's path calls this): the joystick shows. The bag's use puts
            // the role's start weapon in hand as the Lua bag does.
            PlayerAnimController.instance.InitializePanelFight();
            lua.DoString("PlayerAnimController.instance:SetItemInPlayerHand(3001, 3001, luanet.import_type('ProtoManager').instance.ProtoItemMessageMgr:get(3001))");
            Assert.Equal(3001, player.SelfData.CurrentWeapon.id);
            var box = GameObject.Find("MonsterRefreshBox_101011_1");
            player.transform.position = box.transform.position;
            box.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());   // the physics engine's part: the stand-in has none
            StartTests.Run(100);
            var monster = Object.FindObjectOfType<NpcFsmController>();
            Assert.Equal(101, monster.GetComponent<NPC>().protoID);
            Assert.NotNull(monster.fsm);
            Assert.Contains(kb_save_game_c2s.MSGID, server.Received);
            Assert.False(mask.transform.Find("wating").gameObject.activeSelf);
            // Monster 101 leaves Born by itself, chases the player and hits him.
            StartTests.Run(400, () => player.SelfData.currentHp < 1000);
            Assert.True(player.SelfData.currentHp < 1000);
            // Joystick taps (touch down and up, no move) swing the sword until the monster dies.
            var npc = monster.selfController;
            for (int i = 0; i < 50 && npc.SelfData.currentHp > 0; i++)
            { EasyJoystick.On_JoystickTouchStart(null); EasyJoystick.On_JoystickTouchUp(null); StartTests.Run(20); }
            Assert.True(npc.SelfData.currentHp <= 0);
            // Its gold: the player steps on the body (the physics engine's part) and takes the loot (the button's click).
            StartTests.Run(200, () => npc.GetDieCollider);
            monster.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
            StartTests.Run(5);
            Assert.True(panelFight.instance.dieSurveyBtn.activeSelf);
            int gold = ioo.dataManager.GetLocalGold();
            panelFight.instance.SetDieMonstorSurvey();
            Assert.True(ioo.dataManager.GetLocalGold() > gold);
            Assert.NotNull(UIEventListener.Get(Object.FindObjectOfType<panelFight>().shopButton).onClick);   // Init ran to its end
            LevelTests.CarryStudyAndCage();
            lua.DoString("Net.instance:SDKLogout()");
            StartTests.Run(60, () => server.Received.Contains(role_logout_c2s.MSGID));
            LevelTests.Dispatch(new role_logout_s2c.Data(), role_logout_s2c.MSGID);   // the server's answer
            StartTests.Run(200);
            Assert.True(ioo.uiManager.getUIPanelState("panelLogin") && ioo.sceneManager.currentSceneId == 90101 && !Host.QuitRequested);
            Assert.Empty(errors);
        }
        finally { Application.logMessageReceived -= cb; Host.LevelLoaded = null; server.Stop(); Host.Reset(); }
    }
}
