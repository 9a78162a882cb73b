using System.Collections.Generic;

// panelFight: the old player state set (the name State is taken by a bool field), boss HP bar layout and hero info set-up.
public partial class panelFight
{
    // mainPlayer.state 的旧名 (= UnitState)
    enum PlayerActState
    {
        WAIT = UnitState.REBIRTH, DEATH = UnitState.DEAD,
        CONTINUOUS = UnitState.SKY_COMBO, STATONE = UnitState.SKY, STAT2 = UnitState.SKY_RUSH,
        JUMP_THUMP = UnitState.THUMP, RIGHT_THUMP = UnitState.THUMP, LEFT_THUMP = UnitState.THUMP,
        DOWN_ATTACK = UnitState.SKY_SKILL_DOWN, ATTACK6 = UnitState.SPECIAL_ATTACK, SPECIAL_THUMP = UnitState.CATCH_THUMP,
    }

    // boss 分段血条: 每段图标间距, 底条两侧内缩
    const int PosX = 30;
    const int IntervalX = 4;

    // 出战英雄的表数据, 以英雄 id 为键
    void _initHeroInfo()
    {
        _DictHeroProtoData.Clear();
        foreach (KeyValuePair<ulong, int> kv in ioo.heroAttrManager.AllProtoIdValue)
        {
            _DictHeroProtoData[kv.Key] = ioo.protoManager.ProtoHeroCreateMgrTable.get(kv.Value);
        }
    }
}
