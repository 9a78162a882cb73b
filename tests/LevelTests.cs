/*
 * Builds the KB-side managers in a bare scene and drives them as the game does: Managers lays this
 * job's table rows over the shipped tables, starts a loopback GameServer and adds the UI root,
 * mask, network, Lua and manager components, then runs one frame so their Start methods register
 * listeners. Tests feed server messages through Dispatch or call panel and manager methods, then
 * poll with Until or Host.Frame until a reply clears the mask's "wating" child. Each test opens
 * with Host.Reset, stops the server in finally and resets again. FightPanel, Player and
 * CarryStudyAndCage are internal, so other test classes build on them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using msg_class;
using UnityEngine;
using Xunit;
using static UnitFsmTests;

// The KB jobs of the hub and the levels: the managers as Global creates them, messages handed on as
// SocketBuffer.Dispatch_Msg does, the game server stand-in on loopback.
[Collection("Unity")]
public class LevelTests
{
    // Role 1: base hp 120 (column 17), bag 30 (9), mp 10 a cell (6), 3 cells (7, 18); products 3 and 5 add 5 a purchase.
    static GameServer Managers(params (string name, string row)[] tables)
    {
        // The shipped tables go in first, and the Table calls after it write this fixture's rows.
        StartTests.Installed();   // the shipped tables; the rows below are this job's own
        // Saved keys such as ServerDoorStr are cleared, so values from an earlier test can't reach
        // this test's assertions.
        PlayerPrefs.DeleteAll();
        // Row's first argument is the row's width (19 columns here, so 18 is the last index),
        // followed by (column, value) pairs.
        Table("PlayerInfo", Row(19, (0, "1"), (6, "10"), (7, "3"), (9, "30"), (17, "120"), (18, "3")));
        // Both product rows go into one table text, one row per line.
        Table("kbProductInfo", Row(25, (0, "3"), (18, "5")) + "\n" + Row(25, (0, "5"), (18, "5")));
        // Caller rows are written after the defaults, so a test can add tables such as monstorInfo
        // or instance_level.
        foreach (var (name, row) in tables) Table(name, row);
        // The server is started before the NetworkManager below is pointed at its port, so the
        // first request has a listener.
        int port = StartTests.FreePort();
        var server = new GameServer(port, 0, StartTests.Shipped(""));
        server.Start();
        var ui = new GameObject("__UI Root");
        ui.AddComponent<UIRoot>();
        var uim = ui.AddComponent<UIManager>();
        uim._GlobalPanel = new GameObject("GlobalPanel");
        uim.black_mask = new GameObject("mask").AddComponent<UISprite>();
        new GameObject("wating").transform.parent = uim.black_mask.transform;
        new GameObject("Message Container").AddComponent<MessageManager>();
        // HTTP requests go to the same loopback port the GameServer listens on.
        new GameObject("Network Container").AddComponent<NetworkManager>().InitHttpUrl("http://127.0.0.1:" + port + "/");
        new GameObject("MainGame").AddComponent<MainGame>().enabled = false;   // awake (the device address), not started
        new GameObject("System Data").AddComponent<RoleAtrrMgr>();
        var lua = new GameObject("LuaManager").AddComponent<LuaManager>();
        // The Lua state has to exist before the DoString below runs the shipped function file.
        LuaTests.Boot.Create();
        lua.uluaMgr.DoString(File.ReadAllText(StartTests.Shipped("Shard/txt/Shard/lua/LuaFunctions.lua")));   // the auth's MD5 string
        var mgr = new GameObject("Manager Container");
        mgr.AddComponent<SceneManager>();
        mgr.AddComponent<ProtoManager>();
        mgr.AddComponent<UnitManager>().roleTypeId = 1;
        mgr.AddComponent<ResourceManager>();
        mgr.AddComponent<AudioManager>();
        mgr.AddComponent<EventSystemManager>();
        mgr.AddComponent<DataManager>();
        mgr.AddComponent<BagManager>();
        Host.Frame();   // Start: DataManager registers its listeners
        return server;
    }

    // The fight panel as its prefab brings it (widgets as blank children), awake and not started.
    internal static panelFight FightPanel()
    {
        // The file is written under Host.DataPath's Resources/Test folder, which is where
        // Resources.Load("Test/panelFight") reads it. Instantiate makes the copy, and the
        // panelFight component is taken from that copy.
        string dir = Path.Combine(Host.DataPath, "Resources", "Test");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "panelFight.prefab"), "panelFight");
        var panel = ((GameObject)Object.Instantiate(Resources.Load("Test/panelFight"))).GetComponent<panelFight>();
        panel.enabled = false;
        // The blank child widgets carry none of these, so the panel's code gets a tween on the HP
        // label, a thumb for the slider and a curve.
        panel.curHPLabel.gameObject.AddComponent<TweenScale>();
        panel.deliriousSlider.thumb = new GameObject().transform;
        panel.thumbScale = new AnimationCurve();
        return panel;
    }

    /// <summary>
    /// The object stays inactive while its components are added, so Unity holds back Player's and
    /// PlayerAiController's Awake until SetActive(true). By then protoID is 1 and the collider and
    /// Animator are in place.
    /// </summary>
    internal static Player Player()
    {
        var go = new GameObject("player");
        go.SetActive(false);
        go.AddComponent<CapsuleCollider>();
        go.AddComponent<Animator>();
        var player = go.AddComponent<Player>();
        player.protoID = 1;
        go.AddComponent<PlayerAiController>();
        go.SetActive(true);
        return player;
    }

    /// <summary>
    /// Sends the message down the socket path: the protocol registered for id marshals the data to
    /// bytes, unmarshals those bytes, and processes the result, so a field that doesn't survive
    /// serialisation would show up here.
    /// </summary>
    internal static void Dispatch(IMarshal data, ushort id)
    {
        IProtocol p;
        MessageManager.instance.GetMsg(id, out p);
        p.Process(p.Unmarshal(p.Marshal(data)));
    }

    /// <summary>
    /// The mask's "wating" child is active while a request waits for its reply. Tests assert it
    /// right after a send and again after the reply.
    /// </summary>
    static bool Waiting { get { return UIManager.instance.black_mask.transform.Find("wating").gameObject.activeSelf; } }

    static void Until(System.Func<bool> done)
    {
        // Polls at most 500 times, each a frame plus a 10 ms sleep, about five seconds in all. On
        // timeout it returns quietly, so every caller asserts the condition afterwards.
        for (int i = 0; i < 500 && !done(); i++) { Host.Frame(); Thread.Sleep(10); }
    }

    // Level 101011 in the run from the start (JourneyTests), what its Lua panels call, called from Lua: the survey's bag
    // and two pickups of the outfit (30) against the bag's 50, a skill studied, a material put in the level's cage.
    internal static void CarryStudyAndCage()
    {
        var lua = LuaManager._instance.uluaMgr;
        // Binds the C# types to Lua globals so the chunks below can call their instances.
        lua.DoString("Fight = luanet.import_type('panelFight') BagPanel = luanet.import_type('PanelBagControll') Data = luanet.import_type('DataManager')");
        lua.DoString("Fight.instance:OnClickSurveyBtn()");   // the survey opens panelBagKB
        StartTests.Run(5);
        // The weight before the pickups, so the check below measures only their change.
        int carried = PlayerAnimController.instance.bagSupportWeight;
        // Both pickups go to the bag, but the weight rises by 30 just once: the second is refused
        // and lands in reorganizitionBox.
        lua.DoString("BagManager.instance:AddItemInBag(8002, false, -1) BagManager.instance:AddItemInBag(8002, false, -1)");
        Assert.Equal(carried + 30, PlayerAnimController.instance.bagSupportWeight);
        Assert.True(BagManager.instance.reorganizitionBox.ContainsKey(8002));   // the second refused: to the storage box
        lua.DoString("BagPanel.instance:CloseBag()");
        lua.DoString("Data.instance:Send_kb_study_skill_c2s(47)");
        // The study request's reply is awaited for up to 100 ticks before the skill is checked.
        StartTests.Run(100, () => DataManager.instance.CurrentSkillIsOpen(47));
        Assert.True(DataManager.instance.CurrentSkillIsOpen(47));
        Assert.Equal("Cage", panelFight.instance.laolongNameLabel.text);   // 101011's cage, 102
        lua.DoString("Fight.instance:SetCurLaoLongMaterials(8002, 102)");
        // The cage records the material id it was given, as a one-item list here.
        Assert.Equal(new List<int> { 8002 }, panelFight.instance.curLaolongId);
        Assert.Equal("1_0", PlayerPrefs.GetString("ServerDoorStr"));   // the level's saves: door 1 once
    }

    [Fact]
    public void KbInitLoadsHpAndBagWeightFromTheRoleRow()
    {
        Host.Reset();
        var server = Managers();
        try
        {
            Dispatch(new kb_send_init_s2c.Data(), kb_send_init_s2c.MSGID);
            Assert.Equal(120, DataManager.instance.playerAttr.hpValue);
            Assert.Equal(120, DataManager.instance.playerAttr.hpMax);
            Assert.Equal(30, DataManager.instance.playerAttr.b_weight);
        }
        finally { server.Stop(); Host.Reset(); }
    }

    [Fact]
    public void StudySkillReplyOpensTheSkillRaisesItsLuaEventAndClearsTheMask()
    {
        Host.Reset();
        var server = Managers();
        try
        {
            Dispatch(new kb_send_init_s2c.Data(), kb_send_init_s2c.MSGID);   // the KB init registers the Lua events
            Until(() => !Waiting);   // and saves: its reply in
            var lua = LuaManager._instance.uluaMgr;
            // A Lua global counts the event's calls. The assertion at the end expects exactly 1,
            // so the reply must raise the event only once.
            lua.DoString("studied = 0 function OnStudied() studied = studied + 1 end");
            // The handler is registered by its global name on the event the study reply raises.
            LuaManager._instance.LuaEventSystem.GetEvent("lua_handle_kb_study_skill_s2c").RegisterLuaFunction("OnStudied");
            DataManager.instance.Send_kb_study_skill_c2s(47);   // SkillInfo 47
            Assert.True(Waiting);
            Until(() => DataManager.instance.CurrentSkillIsOpen(47));   // its reply in (another reply may clear the mask first)
            Assert.False(Waiting);
            Assert.Contains(kb_study_skill_c2s.MSGID, server.Received);
            Assert.True(DataManager.instance.CurrentSkillIsOpen(47));
            // The Lua number comes back boxed, and its type depends on the Lua mode, so it is
            // converted before comparing.
            Assert.Equal(1L, System.Convert.ToInt64(lua.DoString("return studied")[0]));
        }
        finally { server.Stop(); Host.Reset(); }
    }

    [Fact]
    public void SaveWritesTheDoorAndTheCageOnceAndReadsThemBack()
    {
        Host.Reset();
        var server = Managers();
        try
        {
            var data = DataManager.instance;
            data.SetSafeHouseDoorState(1, 1);               // OpenDoor 21: door 1
            data.SetQiuLongMaterial(102, "8002", 1);        // laoLongInfo 102, 101011's cage
            data.ClentToServer();
            Assert.Equal("1_1,102_8002", PlayerPrefs.GetString("ServerDoorStr"));
            // The values are wiped in memory, so the reads after ServerToClent can only come from
            // the saved string.
            data.SetSafeHouseDoorState(1, 0);
            data.SetQiuLongMaterial(102, "", 0);
            data.ServerToClent();
            Assert.Equal(1, data.GetSafeHouseDoorState(1));
            Assert.Equal("102_8002", data.GetQiuLongMaterial(102));
        }
        finally { server.Stop(); Host.Reset(); }
    }

    [Fact]
    public void LevelFinishSendsTheSaveAndItsReplyClearsTheMask()
    {
        Host.Reset();
        var server = Managers(("instance_level", Row(71, (0, "101011"))));
        try
        {
            // The pass path reaches these objects through their instances. Login is added
            // disabled, so its Start doesn't run.
            new GameObject("Login").AddComponent<Login>().enabled = false;
            new GameObject("fight").AddComponent<PlayerAnimController>();
            FightPanel();
            Player();
            var end = new GameObject("panelFightResulte").AddComponent<panelFightResulte>();
            end.enabled = false;
            SceneManager.instance.currentSceneId = 101011;
            SceneManager.instance.nextSceneId = 101099;   // not opened by this finish: no scene load follows

            end.OnClickPassBtn();
            Assert.True(Waiting);
            Until(() => !Waiting);
            Assert.False(Waiting);
            Assert.Contains(kb_save_game_c2s.MSGID, server.Received);
        }
        finally { server.Stop(); Host.Reset(); }
    }

    [Fact]
    public void MonsterWhoseAiHasBegunLeavesBornAndItsHitCostsThePlayerHp()
    {
        Host.Reset();
        var server = Managers(("monstorInfo", Row(53, (0, "101"), (2, "100"), (28, "[201]"), (50, "2"), (52, "1"))),   // attack 201, reach 1
                              ("monstorAttackInfo", Row(16, (0, "201"), (2, "[3,2]"), (15, "20"))));                    // a round 3 wide, 20 hp
        try
        {
            Dispatch(new kb_send_init_s2c.Data(), kb_send_init_s2c.MSGID);   // the role's hp
            UIManager.instance.mainCamera.gameObject.AddComponent<CameraEffect>();   // the hurt effects on the camera
            UIManager.instance.mainCamera.gameObject.AddComponent<ViewColor>();
            new GameObject("fight").AddComponent<PlayerAnimController>();
            FightPanel();
            var player = Player();
            // The range box is 4 wide around the origin, reaching 2 each way, so a player at z = 1
            // is inside it.
            player.transform.position = new Vector3(0, 0, 1);
            player.SelfData.CurrentWeapon = new ProtoitemMessage { release_effect = new List<int>() };   // bare hands (no weapon rows)
            var go = new GameObject("npc");
            go.SetActive(false);
            go.AddComponent<Animator>();
            go.AddComponent<NPC>().protoID = 101;
            var ctl = go.AddComponent<NpcFsmController>();
            ctl.aiInfo.Add(new AiProbabilityInfo());   // it attacks
            var range = new GameObject("range");
            range.AddComponent<BoxCollider>().size = Vector3.one * 4;
            range.AddComponent<MonsterRangeTrigger>().npc = ctl;
            go.SetActive(true);
            Host.Frame();   // Start: the AI begins
            Assert.Equal((int)NpcFightState.NpcFightState_Born, ctl.fsm.CurrentState);
            go.GetComponent<Animator>().Play("idle");   // the born clip over, as its controller goes on
            int hp = player.SelfData.currentHp;
            // Steps at most 30 frames and stops at the first hp change, so the check below sees a
            // single hit.
            for (int i = 0; i < 30 && player.SelfData.currentHp == hp; i++) Host.Frame();
            Assert.NotEqual((int)NpcFightState.NpcFightState_Born, ctl.fsm.CurrentState);
            // The 20 comes from column 15 of attack 201's row.
            Assert.Equal(hp - 20, player.SelfData.currentHp);
        }
        finally { server.Stop(); Host.Reset(); }
    }

    [Fact]
    public void MonsterWhosePlayerIsInTheSecondColliderOfItsRangeHitsThePlayer()
    {
        Host.Reset();
        var server = Managers();   // the shipped monster 101 and its attack
        try
        {
            Dispatch(new kb_send_init_s2c.Data(), kb_send_init_s2c.MSGID);
            UIManager.instance.mainCamera.gameObject.AddComponent<CameraEffect>();
            UIManager.instance.mainCamera.gameObject.AddComponent<ViewColor>();
            new GameObject("fight").AddComponent<PlayerAnimController>();
            FightPanel();
            var player = Player();
            player.transform.position = new Vector3(0, 0, 1);
            player.SelfData.CurrentWeapon = new ProtoitemMessage { release_effect = new List<int>() };
            var go = new GameObject("npc");
            go.SetActive(false);
            go.AddComponent<Animator>();
            go.AddComponent<NPC>().protoID = 101;
            var ctl = go.AddComponent<NpcFsmController>();
            ctl.aiInfo.Add(new AiProbabilityInfo());
            var range = new GameObject("range");   // two boxes: the player stands in the second
            var far = new GameObject("far");
            far.transform.parent = range.transform;
            // At x = 50 the default one-unit box is far from the player at (0, 0, 1).
            far.transform.position = new Vector3(50, 0, 0);
            far.AddComponent<BoxCollider>();
            var near = new GameObject("near");
            near.transform.parent = range.transform;
            near.AddComponent<BoxCollider>().size = Vector3.one * 4;
            range.AddComponent<MonsterRangeTrigger>().npc = ctl;
            go.SetActive(true);
            Host.Frame();
            go.GetComponent<Animator>().Play("idle");
            int hp = player.SelfData.currentHp;
            // The shipped attack's damage isn't fixed here, so the test only requires some hp loss
            // within 60 frames.
            for (int i = 0; i < 60 && player.SelfData.currentHp == hp; i++) Host.Frame();
            Assert.True(player.SelfData.currentHp < hp);
        }
        finally { server.Stop(); Host.Reset(); }
    }

    [Fact]
    public void LevelStartAddsTheBuffsOfTheHeroesEquipment()
    {
        Host.Reset();
        var server = Managers(("ItemInfo", Row(53, (0, "5001"), (39, "7"))),           // item 5001 carries buff group 7
                              ("buff_group", Row(6, (0, "7"), (3, "[70]"))),
                              ("buff", Row(14, (0, "70"), (13, "1"))),
                              ("buff_asset", Row(10, (0, "1"))));
        try
        {
            var sys = GameObject.Find("System Data");
            // These managers join the existing "System Data" object, so their Start runs on the
            // frame below, before any message is dispatched.
            sys.AddComponent<HeroAttrMgr>();
            sys.AddComponent<ItemManager>();
            sys.AddComponent<BuffManager>();
            new GameObject("panelFightFunction").AddComponent<panelFightFunction>().enabled = false;
            var main = new GameObject("hero");
            main.SetActive(false);
            UnitManager.instance.mainPlayer = main.AddComponent<PlayerController>();   // the hero-mode main player the buffs go to
            Host.Frame();   // Start: the managers' listeners
            // Hero 0 with no attributes, skills or gifts.
            Dispatch(new init_heros_s2c.Data(new List<hero> { new hero(0, new List<kv>()) }, new List<hero_skill>(), new List<hero_giftnum>()), init_heros_s2c.MSGID);
            // Item 5001, one of it, is what carries buff group 7.
            Dispatch(new init_package_s2c.Data(new List<itemdata> { new itemdata { itemid = 1, protoid = 5001, num = 1 } }), init_package_s2c.MSGID);
            Dispatch(new role_battlepos_s2c.Data(new List<battlepos> { new battlepos(1, 0) }), role_battlepos_s2c.MSGID);   // hero 0 in the lineup

            FightPanel();   // the level's fight panel comes up

            // DictHeroBuffData is keyed by hero id, 0 here.
            Assert.Contains(ioo.BuffManager.DictHeroBuffData[0], b => b.ProtoBuffData.id == 70);
        }
        finally { server.Stop(); Host.Reset(); }
    }

    [Fact]
    public void MoreDamageHintsAtOnceThanThePoolHoldsAllShow()
    {
        Host.Reset();
        var server = Managers();
        try
        {
            UIManager.instance.AddHintLabelHolder();   // the level's hint holder and its pool
            Host.Frame();
            var holder = panelHintHolder.instance;
            for (int i = 0; i <= holder.InitLabelNumber; i++)   // one more hit than the pool holds, none faded yet
                holder.SetHintLabel_Fight(new HintLabelData { type = HintLabelData.HintType.NPC, contentNum = 5 });
            Assert.Equal(holder.InitLabelNumber + 1, holder.GetComponentsInChildren<UILabel>().Count(l => l.name == "HintLabel" && l.text == "-5"));
        }
        finally { server.Stop(); Host.Reset(); }
    }

    [Fact]
    public void AWeaponThatBreaksPlaysItsOwnBreakSound()
    {
        Host.Reset();
        var server = Managers();
        // Messages of every log type are kept, since the asked-for bundle shows up only as a log
        // line.
        var logs = new List<string>();
        Application.LogCallback cb = (m, st, t) => logs.Add(m);
        Application.logMessageReceived += cb;
        try
        {
            Dispatch(new kb_send_init_s2c.Data(), kb_send_init_s2c.MSGID);   // the role's hp
            new GameObject("fight").AddComponent<PlayerAnimController>();
            FightPanel();
            var player = Player();
            Host.Frame();   // Start: the player's fight machine
            player.SelfData.CurrentWeapon = new ProtoitemMessage { weaponBreakAudio = "Sword_break" };   // used up (bare hands 3000 have none)
            // Flick with a weapon that has a break sound swaps in bare hands, id 3000, and plays
            // the old weapon's sound, not the new one's.
            player.GetComponent<PlayerAiController>().ChangeState(PlayerFightState.PlayerFightState_Flick);
            Assert.Equal(3000, player.SelfData.CurrentWeapon.id);
            Assert.Contains(logs, m => m.Contains("Sword_break"));   // its bundle asked for (none shipped)
        }
        finally { Application.logMessageReceived -= cb; server.Stop(); Host.Reset(); }
    }

    [Fact]
    public void SteppingOutOfADoorBeforeItsCountdownLeavesItsPairedDoorUsable()
    {
        Host.Reset();
        var server = Managers();
        try
        {
            var mgr = GameObject.Find("Manager Container");
            mgr.AddComponent<OrganManager>();
            mgr.AddComponent<EffectManager>();
            var hero = new GameObject("hero");
            hero.SetActive(false);
            UnitManager.instance.mainPlayer = hero.AddComponent<PlayerController>();
            // A local helper, so both doors are built the same way.
            DeliverDoor Door()   // a door as the scene places it: its art (a renderer) and its organ
            {
                var go = new GameObject("door");
                new GameObject("art").AddComponent<MeshRenderer>().transform.parent = go.transform;
                return go.AddComponent<DeliverDoor>();
            }
            var a = Door();
            var b = Door();
            // Each door names the other as its pair.
            a.nextDoor = b;
            b.nextDoor = a;
            Host.Frame();   // Start, Update: the doors find the player
            // The tag "Player" marks the collider as the player's. SendMessage calls the trigger
            // handlers directly, with no physics step.
            var player = new GameObject("player") { tag = "Player" }.AddComponent<CapsuleCollider>();
            a.SendMessage("OnTriggerEnter", player);
            Assert.Equal(DeliverDoor.DeliverDoorState.WAIT, a.state);
            // Leaving before the countdown ends must leave door b free to take the player into
            // WAIT.
            a.SendMessage("OnTriggerExit", player);   // out before its countdown ends
            b.SendMessage("OnTriggerEnter", player);
            Assert.Equal(DeliverDoor.DeliverDoorState.WAIT, b.state);
        }
        finally { server.Stop(); Host.Reset(); }
    }

    [Fact]
    public void AHitThatEndsTheCrouchTakesItsBlurOffTheCamera()
    {
        Host.Reset();
        var server = Managers();
        try
        {
            Dispatch(new kb_send_init_s2c.Data(), kb_send_init_s2c.MSGID);   // the role's hp
            var eff = Camera.main.GetComponent<CameraEffect>();   // the camera's blur
            new GameObject("fight").AddComponent<PlayerAnimController>();
            new GameObject("panelJoystick").AddComponent<panelJoystick>();
            FightPanel();
            var player = Player();
            player.SelfData.CurrentWeapon = new ProtoitemMessage { release_effect = new List<int>() };
            Host.Frame();   // Start: the player's fight machine
            var ai = player.GetComponent<PlayerAiController>();
            // The state goes to Idle first, and Crouch follows from there.
            ai.ChangeState(PlayerFightState.PlayerFightState_Idle);
            ai.ChangeState(PlayerFightState.PlayerFightState_Crouch);   // the survey of a dead monster
            Host.Frame();
            // While crouching, the camera's blur radius is 5.
            Assert.Equal(5f, eff.blurRadius);
            ai.ChangeState(PlayerFightState.PlayerFightState_Hurt, new LostHpInfo { lostHpValue = 1, setForward = false });   // a hit before the survey ends
            Assert.Equal((int)PlayerFightState.PlayerFightState_Hurt, ai.fsm.CurrentState);
            // A Hurt state entered mid-crouch must reset the blur to 0.
            Assert.Equal(0f, eff.blurRadius);
        }
        finally { server.Stop(); Host.Reset(); }
    }

    [Fact]
    public void ADoorInNeitherSaveListReadsOpenOnceSet()
    {
        Host.Reset();
        var server = Managers();
        try
        {
            new GameObject("fight").AddComponent<PlayerAnimController>();
            // Door 203 is set and read through PlayerAnimController alone. A mark listed in
            // neither save list must still read as open once set.
            PlayerAnimController.instance.SetDoorState(203);   // the hope story's mark: in neither list of InstanceInfo 1
            Assert.True(PlayerAnimController.instance.GetDoorState(203));
        }
        finally { server.Stop(); Host.Reset(); }
    }

    [Fact]
    public void APressStartedAgainMidMoveKeepsItsPace()
    {
        Host.Reset();
        var server = Managers();
        try
        {
            var go = new GameObject("press");
            new GameObject("art").AddComponent<MeshRenderer>().transform.parent = go.transform;
            var press = go.AddComponent<Pressure>();
            // The press moves 6 units in 2 seconds, 3 a second, then waits 10 seconds, so the
            // whole check falls inside one move.
            press.FirstPoint = new Vector3(0f, -6f, 0f);   // 6 down in 2 s: 3 a second
            press.MoveTime = 2f;
            press.WaitTime = 10f;
            Host.Run(16);   // Start: Initial, the press half way down
            press.Initial();   // started again mid-move, as a switch or a finished board does
            float y = go.transform.position.y;
            Host.Run(30);   // one second of the new two
            // After the restart the press must still fall about 3 units in one second (±0.1),
            // keeping 6 over 2 s.
            Assert.InRange(go.transform.position.y, y - 3.1f, y - 2.9f);
        }
        finally { server.Stop(); Host.Reset(); }
    }
}
