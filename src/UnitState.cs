//全局 - 单位状态

public class UnitState
{
    /// <summary>
    /// Values run in sequence from 0, and COUNT is one past the last, so it can size arrays indexed
    /// by state.
    /// </summary>
    public const int NONE = 0;      // 无
    public const int IDE = 1;      // 待机
    public const int STOP = 2;      // 停止
    public const int MOVE = 3;      // 移动
    public const int ATTACK = 4;      // 攻击
    public const int THUMP = 5;      // 打击感
    public const int SKY_COMBO = 6;      // 空中连击
    public const int SKY_RUSH = 7;      //天空冲刺
    public const int SKY_SKILL_DOWN = 8;        //下落攻击
    public const int SKY = 9;        //空中 向上
    public const int SPECIAL_ABILITY = 10;    // 特技
    public const int CHARACTER_CHANGE = 11;    // 换人
    public const int CATCH = 12;        //抓捕
    public const int CATCH_ATTACK = 13;        //抓捕攻击
    public const int CATCH_THUMP = 14;        //抓捕打击感
    public const int HURT = 15;    // 受击
    public const int SKILL = 16;    //技能特效
    public const int SPECIAL_ATTACK = 17;     //2连击
    public const int FALL = 18;       //下落
    public const int FALLDOWN = 19;       //倒地
    public const int ORGAN = 20;      //器官
    public const int CHANGE_ACTION = 21;      //换装（替换角色换装动作）
    public const int DEAD = 22;      //死亡
    public const int REBIRTH = 23;      //重生
    public const int unit_normal = IDE;     //普通 (= 待机)
    /// <summary>
    /// Must stay one past the highest state; raise it whenever a state is added.
    /// </summary>
    public const int COUNT = 24;
}

//显示Unit状态 (动画合图到1P)
public class ShowPlayerState
{
    //mainScene
    public const int mainScene_Ide = 0;
    /// <summary>
    /// These are frame-group indices into one combined animation sheet, grouped by scene, so the
    /// order and numbering must match the sheet.
    /// </summary>
    public const int mainScene_rest01 = 1;        
    public const int mainScene_rest02 = 2;        
    public const int mainScene_show01 = 3;      
    public const int mainScene_show02 = 4;    

    //InHouse
    public const int InHouse_Ide = 5;
    public const int InHouse_rest01 = 6;
    public const int InHouse_rest02 = 7;
    public const int InHouse_change01 = 8;
    public const int InHouse_change02 = 9;
    public const int InHouse_change_ide = 10;

    //FittingRoom
    public const int FittingRoom_Ide = 11;
    /// <summary>
    /// The last index; the sheet layout must hold index 12.
    /// </summary>
    public const int FittingRoom_show = 12;
}

public class NPCState
{
    /// <summary>
    /// NPC states are numbered on their own and do not match UnitState values of the same name.
    /// </summary>
    public const int NONE = 0;      // 无
    public const int IDE = 1;      // 待机
    public const int MOVE = 2;      // 移动
    public const int ATTACK = 3;      // 攻击
    public const int CATCH = 4;      // 抓捕
    public const int HURT = 5;        // 受击
    public const int SKY = 6;        // 击飞
    public const int SKY_DOWN = 7;        // 击飞下落
    public const int BIRTH = 8;       //出生
    public const int MOVE_ATTACK = 9;       //移动攻击
    public const int ATTACK_DEFENSE = 10;       //反击
    public const int DEAD = 11;      //死亡
    // 伊甸场景 NPC 的抽奖状态 (= SceneNPCState)
    public const int Idle = SceneNPCState.IDLE, Chat = SceneNPCState.ONCLICK, Lottery_Suc = SceneNPCState.SPECIAL;
    public const int Lottery_Loop = SceneNPCState.PAUSE, Lottery_Fail = SceneNPCState.SPECIAL_2, Lottery_SkipEffect = SceneNPCState.PAUSE_2;
}

//宠物状态
public class PetState
{
    /// <summary>
    /// Pet states are numbered on their own scale from 0.
    /// </summary>
    public const int NONE = 0;     //无
    public const int IDE = 1;       // 待机
    public const int BIRTH = 2;     //出生
    public const int DISAPPEAR = 3;     //消失
    public const int STRENGTHEN = 4;        //强化
    public const int LV_UP = 5;     //升级
    public const int ATTACK = 6;        //攻击
    public const int DEAD = 7;      //死亡
}

//SceneNPC状态值
public class SceneNPCState
{
    /// <summary>
    /// Scene NPC states are separate from NPCState, although some names are alike.
    /// </summary>
    public const int NONE = 0;      //无
    public const int IDLE = 1;      //待机
    public const int REST = 2;      //休息
    public const int ONCLICK = 3;        //被点击
    public const int SPECIAL = 4;       //特殊动作
    public const int PAUSE = 5;     //暂停
    public const int SPECIAL_2 = 6;     //特殊动作02
    public const int PAUSE_2 = 7;    //暂停02
}
