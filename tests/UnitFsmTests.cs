using System.Collections.Generic;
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

    [Fact]
    public void NpcMachineGoesBornToAttackAndRefusesWhatItsConditionsForbid()
    {
        Host.Reset();
        Managers();
        var go = new GameObject("npc");
        go.SetActive(false);
        var ctl = go.AddComponent<NpcFsmController>();
        ctl.selfController = go.AddComponent<NPC>();
        ctl.fsm = new GFSM<NpcFsmController>(ctl);   // as Initialize builds it
        ctl.cd = new Dictionary<int, CalculateCD>();
        ctl.RigisterState();
        int born = (int)NpcFightState.NpcFightState_Born, attack = (int)NpcFightState.NpcFightState_Attack;
        var group = new AttackGroupInfo { group = new List<int>() };
        ctl.fsm.ChangeState(born);
        Assert.Equal(born, ctl.fsm.CurrentState);
        ctl.fsm.ChangeState(attack, group);
        Assert.Equal(attack, ctl.fsm.CurrentState);
        ctl.fsm.ChangeState(attack, group);                        // no attack starts from an attack
        ctl.fsm.ChangeState((int)NpcFightState.NpcFightState_Move);  // nor a walk
        Assert.Equal(attack, ctl.fsm.CurrentState);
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
}
