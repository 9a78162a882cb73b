using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// NPC AI 判定: 从 npc 表的 ai 列取 AI 指令行, 按优先级和概率选出当前 AI 与指令
/// </summary>
public class NpcAIChecking : MonoBehaviour
{
    //AI 指令 (npc_aiCommand_ordinary 表 command 列)
    public enum Commend { none = 0, wander, chase, attact, chaseattact }

    public NpcController controller;
    List<Protonpc_aiCommand_ordinary> _aiList = new List<Protonpc_aiCommand_ordinary>();

    public void init()
    {
        _aiList.Clear();
        foreach (int id in controller.npcInfo.ai)
        {
            Protonpc_aiCommand_ordinary ai = ioo.protoManager.Protonpc_aiCommand_ordinaryMgrTable.get(id);
            if (ai != null) _aiList.Add(ai);
        }
        // 优先级高的在前
        _aiList.Sort((a, b) => b.priority.CompareTo(a.priority));
    }

    /// <summary>
    /// 第一条通过概率 (百分比) 的指令; 都未通过时取最后一条, 无指令时为 null
    /// </summary>
    public Protonpc_aiCommand_ordinary GetCurrentAI()
    {
        foreach (Protonpc_aiCommand_ordinary ai in _aiList)
        {
            if (Random.Range(0f, 100f) < ai.probability) return ai;
        }
        return _aiList.Count > 0 ? _aiList[_aiList.Count - 1] : null;
    }

    public Commend GetCurrentCommend()
    {
        return controller._GetAi == null ? Commend.none : (Commend)controller._GetAi.command;
    }

    /// <summary>
    /// count[0] 剩余反击次数, count[1] 剩余普通受击次数; 按剩余次数的比例随机是否反击
    /// </summary>
    public bool CheckCounterAttack(int[] count)
    {
        if (count[0] <= 0) return false;
        if (count[1] <= 0) return true;
        return Random.Range(0, count[0] + count[1]) < count[0];
    }
}
