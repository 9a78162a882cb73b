using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

[Collection("Unity")]
public class UnitFsmTests
{
    static void Managers()
    {
        var m = new GameObject("Manager Container");
        m.AddComponent<UnitManager>();
        m.AddComponent<EventSystemManager>();
    }

    internal static string Row(int n, params (int at, string v)[] set)
    {
        var c = Enumerable.Repeat("[]", n).ToArray();
        foreach (var (at, v) in set) c[at] = v;
        return string.Join("\t", c);
    }

    internal static void Table(string name, string row)
    {
        string dir = ResourceManager.path + "/" + AssetType.DataTabel + "/" + AssetExtension.txt + "/";
        Directory.CreateDirectory(dir);
        File.WriteAllBytes(dir + name + ".u3d", EncryptionCode.enCode(Encoding.UTF8.GetBytes(row + "\n"), 47));
    }

    // What a monster's hurt and death reach: its row, the player's and the experience row, the UI root and the
    // managers as Global adds them, the fight panel (awake, not started) and the main player (hp 0, so no weapon).
    static void FightScene()
    {
        Table("monstorInfo", Row(53, (0, "101"), (2, "100"), (50, "2")));   // hp 100, type 2 (any weapon hurts), no drop
        Table("PlayerInfo", Row(19, (0, "0"), (6, "30")));                   // role 0, rage cell 30
        Table("experience", "101\t5");
        string cam = Path.Combine(Host.DataPath, "Resources", "Prefab");
        Directory.CreateDirectory(cam);
        File.WriteAllText(Path.Combine(cam, "Main Camera.prefab"), "Camera");
        var ui = new GameObject("__UI Root");
        ui.AddComponent<UIRoot>();
        ui.AddComponent<UIManager>()._GlobalPanel = new GameObject("GlobalPanel");
        new GameObject("Message Container").AddComponent<MessageManager>();
        var mgr = new GameObject("Manager Container");
        mgr.AddComponent<SceneManager>();
        mgr.AddComponent<ProtoManager>().ProtoPlayerInfoMgr = new ProtoPlayerInfoMgr();
        mgr.AddComponent<UnitManager>();
        mgr.AddComponent<AudioManager>();
        mgr.AddComponent<EventSystemManager>();
        mgr.AddComponent<DataManager>();
        new GameObject("fight").AddComponent<PlayerAnimController>();
        var pf = new GameObject("panelFight");
        pf.SetActive(false);
        var panel = pf.AddComponent<panelFight>();
        panel.enabled = false;
        panel.insValue = pf.AddComponent<UILabel>();
        panel.sliderObj = panel.seeEffectBtn = panel.EnterItemButton = new GameObject();
        pf.SetActive(true);
        var player = new GameObject("player");
        player.AddComponent<Player>();
        player.AddComponent<PlayerAiController>();
    }

    static NpcFsmController Npc()   // a monster of row 101 with its machine
    {
        var go = new GameObject("npc");
        go.SetActive(false);
        go.AddComponent<Animator>();
        go.AddComponent<NPC>().protoID = 101;
        var ctl = go.AddComponent<NpcFsmController>();
        go.SetActive(true);   // NPC.OnEnable: its data from row 101
        return ctl;
    }

    [Fact]
    public void NpcMachineGoesBornAttackHurtDieAndRefusesWhatItsConditionsForbid()
    {
        Host.Reset();
        FightScene();
        var ctl = Npc();
        var npc = ctl.GetComponent<NPC>();
        Host.Frame();         // Start: BeginAI builds the machine
        int born = (int)NpcFightState.NpcFightState_Born, attack = (int)NpcFightState.NpcFightState_Attack;
        var group = new AttackGroupInfo { group = new List<int>() };
        ctl.fsm.ChangeState(born);
        Assert.Equal(born, ctl.fsm.CurrentState);
        ctl.fsm.ChangeState(attack, group);
        Assert.Equal(attack, ctl.fsm.CurrentState);
        ctl.fsm.ChangeState(attack, group);                        // no attack starts from an attack
        ctl.fsm.ChangeState((int)NpcFightState.NpcFightState_Move);  // nor a walk
        Assert.Equal(attack, ctl.fsm.CurrentState);
        ctl.fsm.ChangeState((int)NpcFightState.NpcFightState_Hurt, new LostHpInfo { lostHpValue = 100 });
        Assert.Equal((int)NpcFightState.NpcFightState_Hurt, ctl.fsm.CurrentState);
        Assert.Equal(0, npc.SelfData.currentHp);
        Host.Frame();   // Update: hp 0 -> die
        Assert.Equal((int)NpcFightState.NpcFightState_Die, ctl.fsm.CurrentState);
        Assert.True(panelFight.instance.dieMonstorDropItems.ContainsKey(101));   // Die.Enter ran to its end
    }

    [Fact]
    public void PlayerHurtWhileBornIsRefused()
    {
        Host.Reset();
        Managers();
        var go = new GameObject("player");
        go.SetActive(false);
        var player = go.AddComponent<Player>();
        var ai = go.AddComponent<PlayerAiController>();
        ioo.unitManager._mainPlayer = player;   // as Player.Awake sets it
        ai.Initialize(player);
        ai.ChangeState(PlayerFightState.PlayerFightState_Born);
        ai.ChangeState(PlayerFightState.PlayerFightState_Hurt);
        Assert.Equal((int)PlayerFightState.PlayerFightState_Born, ai.fsm.CurrentState);
    }

    [Fact]
    public void DestroyedPlayersMachineTakesNoMoreEvents()
    {
        Host.Reset();
        FightScene();
        Host.Frame();   // Start: the player's machine registers its events
        var ai = GameObject.Find("player").GetComponent<PlayerAiController>();
        Object.Destroy(ai.gameObject);   // as a scene load does
        Host.Frame();
        ioo.eventSystemManager.ExcuteEvent("OnCheckBeatBack", null, null, null, null);
        Assert.False(ai.beatBack);
    }

    [Fact]
    public void DestroyedMonstersMachineTakesNoMoreEvents()
    {
        Host.Reset();
        FightScene();
        var npc = Npc().GetComponent<NPC>();
        Host.Frame();   // Start: BeginAI registers its events
        Object.Destroy(npc.gameObject);   // as a scene load does
        Host.Frame();
        npc.count = 2;
        ioo.eventSystemManager.ExcuteEvent("OnPlayerReborn");
        Assert.Equal(2, npc.count);   // the reborn idle did not reach it
    }
}
