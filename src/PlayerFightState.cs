public enum PlayerFightState
{
    /// <summary>
    /// Values start at 1 and count up, so BedLay is 21. They diverge from NpcFightState after Hurt:
    /// Pounce is 12 here but 6 there.
    /// </summary>
    PlayerFightState_Born = 1,  // player的出生
    PlayerFightState_Idle,      // player的站立待机
    PlayerFightState_Move,      // player的移动
    PlayerFightState_Attack,    // player的攻击
    PlayerFightState_Hurt,      // player的受伤
    PlayerFightState_Die,       // player的死亡
    PlayerFightState_Weak,      // player的虚弱
    PlayerFightState_Flick,      // player的轻触
    PlayerFightState_PickPhone,  // player接电话
    PlayerFightState_PickPhoneOver,  // player接电话结束
    PlayerFightState_UseMedicine, // player吃药状态
    PlayerFightState_Pounce,//扑人状态
    PlayerFightState_Crouch,//蹲伏状态
    PlayerFightState_Crazy,//发狂状态
    PlayerFightState_Collcet,//采集状态
    PlayerFightState_BeatBack,//反击状态
    PlayerFightState_Back, //后投状态
    PlayerFightState_Forward, //前投状态
    PlayerfightState_lay,  //投铺
    PlayerFightState_pounceHurt,//扑人受伤
    PlayerFightState_BedLay,  //睡袋状态
    PlayerFightState_PlayerDie = PlayerFightState_Die,
    PlayerFightState_lay = PlayerfightState_lay,
    PlayerFightState_Dialog = PlayerFightState_PickPhone,
}
