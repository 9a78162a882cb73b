using UnityEngine;

/// <summary>
/// 世界BOSS基础信息
/// </summary>
public class BossInfo {

    /// <summary>
    /// Both references start null; this class never assigns them itself.
    /// </summary>
    public NpcController npcCrl;
    public UIAtlas atlas;
}
