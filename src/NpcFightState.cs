/// <summary>
/// 角色战斗状态类型
/// </summary>

public enum NpcFightState
{
    /// <summary>
    /// These ordinary states count up implicitly from 1, ending with Beatback at 10.
    /// </summary>
    NpcFightState_Born = 1,        //出生类型
    NpcFightState_Idle,            //平常状态
    NpcFightState_Move,            //移动状态
    NpcFightState_Attack,          //攻击状态
    NpcFightState_Hurt,            //受伤状态
    NpcFightState_Pounce,          //扑人
    NpcFightState_PounceAttack,    //扑人攻击状态(空攻击)
    NpcFightState_PounceBreak,     //扑中断
    NpcFightState_Roar,            //呼啸
    NpcFightState_Beatback,        //技能反击

    /// <summary>
    /// These three are pinned at 1000 to 1002, so states added after Beatback do not clash with
    /// them.
    /// </summary>
    NpcFightState_Die          = 1000,//死亡
    NpcFightState_trap         = 1001,//陷阱
    NpcFightState_DeathDown    = 1002 //死亡坠落(死亡技能)
}
