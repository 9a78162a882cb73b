/*
 * Keeps the client-side state for the shop, VIP effects, paid charge products, timed activities,
 * lottery free draws, the growth fund and bag expansion, and forwards each change to Lua UI
 * panels. Start reads the money type from Lua and then init registers one handler per server
 * message; each handler casts the incoming object to that message's Data type, updates the
 * dictionaries and lists here, usually closes panelWaiting and calls Lua functions on panels that
 * are open. Update drives the per-second countdowns from accumulated frame time, and runs
 * RefreshCharge once after charge data changes, through the isStopRefresh flag that DicToList
 * clears. Purchases go SendChargeMessage, then BuyFunc and the SDK, with a 30-second coroutine
 * blocking repeat taps, and SDK result codes come back through GetChargeInfo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using msg_class;
using System;
using LitJson;

///<summary>
/// 魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｼ魹ｽ魹ｽ魹ｽ
///</summary>
public class MallManager : Singleton<MallManager>, IManagerBase {
    // Lua event
    private const string _LUA_GETMONEY_SUCCESS = "Lua_GetMoneySuccess";
    /// <summary>
    /// These names are registered as Lua events in init: the second-counter one is fired on every
    /// timeCounter_second tick, the clear-rank one by each clear-rank handler, the refresh one
    /// after activity state updates, and the buy one after each buy_mallitem reply.
    /// </summary>
    private const string _LUA_TIMECOUNT_SECOND = "Lua_TimeCount_Second";
    private const string _LUA_CLEAR_ACTIVITY_RANK = "Lua_ClearActivityRank";
    private const string _LUA_ACTIVITY_REFRESH = "Lua_ActivityRefresh";
    private const string _LUA_BUYITEM_SUCCESS = "_LUA_BUYITEM_SUCCESS";

    /// <summary>
    /// Seconds that SDKPayCountTime keeps bClickChargeBtn set, so SendChargeMessage ignores further
    /// taps for 30 seconds unless StopPaySDKCountTime clears the flag sooner.
    /// </summary>
    private const float _SHOW_SDK_PAY_DELAY = 30f;              // 魹ｽ魹ｽ魹ｽSDK魹ｽ魹ｽﾖｧ魹ｽ魹ｽweixin

    //vipﾍｾ魹ｽ魹ｽ
    public byte viplevel;                                  //vip魹ｽﾈｼ魹ｽ 
    public uint start_time;                                //vip魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾊｼﾊｱ魹ｽ魹ｽ 
    /// <summary>
    /// Replaced as a whole by the init, day-update and level-up messages, while update_effectvalue
    /// edits matching entries in place; only init and level-up run SetType over the whole list.
    /// </summary>
    public List<msg_class.vipeffectinfo> effectlist = new List<msg_class.vipeffectinfo>();      //vipﾐｧ魹ｽ魹ｽ魹ｽ魹ｽﾏ｢ 
    public vipeffectinfo effectinfo;                       //vipﾐｧ魹ｽ魹ｽ
    /// <summary>
    /// VIP levels whose reward is held, replaced by the init and vip_rewards messages; Vip_Award
    /// checks membership after casting the level to byte.
    /// </summary>
    public List<byte> AwardVip = new List<byte>();                 //魹ｽ魹ｽﾏ｡vip魹ｽ魹ｽ魹ｽ魹ｽ 
    /// <summary>
    /// Values are compared with Protovipeffect.type in SetType; an effect type not listed here goes
    /// to the default branch there.
    /// </summary>
    private enum VipType 
    {
        power = 1,                                              //1魹ｽ魹ｽ魹ｽ魹ｽﾌ｣魹ｽ魹ｽ魹ｽﾖｵ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾑｴ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾈｻ魹ｽ魹ｽ
        Zhaocai=3,                                              //cid_3 魹ｽ魹ｽﾋｿ魹ｽ魹ｽ ﾃｿ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾙ｣魹ｽ魹ｽ魹ｽ魹ｽﾓｻ魹ｽ魹ｽ魹ｽﾖｵ魹ｽ魹ｽ
        ZhaocaiTimes=4,                                         //cid_4 魹ｽ魹ｽ魹ｽﾄｴ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾒｲ 每日可點數 魹ｽ魹ｽﾖｵ魹ｽﾆｺﾍｿ魹ｽ魹ｽ魹ｽ魹ｽ
        SendGift = 10,                                          //cid_10  魹ｽ魹ｽ魹ｽﾏｵ魹ｽ魹ｽ每日可點數
        bag_Number =11,                                         //魹ｽ魹ｽ魹ｽﾄｴ魹ｽ魹ｽﾍｵ魹ｽ魹ｽﾟ｣魹ｽ魹ｽ魹ｽﾖｵ魹ｽ魹ｽﾕｼ魹ｽ魹ｽ魹ｽ魹ｽ
        EquipImproveAddExpPercent = 13,                          //魹ｽ魹ｽ ﾇｿ魹ｽ魹ｽ魹ｽ魹ｽﾗｰ魹ｽ魹ｽﾇｿ魹ｽ魹ｽEXP榲ｹｳ魹ｽﾂｰ魹ｽ
        store_refresh = 15,                                     //魹ｽ魹ｽ魹ｽﾄｴ魹ｽ魹ｽ每日可點數 魹ｽﾌｵ魹ｽ魹ｽﾌｵ诏ｫﾋ｢魹ｽ螻｣魹ｽﾜｴ魹ｽ魹ｽ魹ｽﾖｵ魹ｽ魹ｽ
        store_butteam = 16,                                     //魹ｽ魹ｽ魹ｽﾄｴ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾖｵ魹ｽﾘｷ魹ｽﾖｮ魹ｽ魹ｽ魹ｽﾖｵﾃｿ魹ｽ魹ｽ魹ｽ魹ｽﾒｻ魹ｽﾎｰ魹ｽ每日可點數 魹ｽ雊ｻ魹ｽ魹ｽﾖｵ颺ｺﾃｿ魹ｽ魹ｽﾖｻ魹ｽﾜｵ魹ｽﾒｻ魹ｽ魹ｽ
        everypass_TeamEaster = 17,                              //魹ｽ魹ｽ魹ｽﾄｴ 每日可點數 魹ｽ魹ｽ ﾃｿ魹ｽ罐ｨ魹ｽﾄｺﾃｸ魹ｽ魹ｽ魹ｽﾖｵ魹ｽﾃｿ魹ｽﾜｻ魹ｽ魹ｽﾖｵﾃｿ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾖｻ魹ｽﾜｳ魹ｽ魹ｽ魹ｽﾒｻ魹ｽ魹ｽ
        Every_person = 18,                                      //魹ｽ魹ｽ魹ｽﾄｴ 每日可點數 魹ｽ魹ｽ ﾃｿ魹ｽ魹ｽ ﾍｨ魹ｽ魹ｽ 魹ｽ魹ｽ魹ｽﾖｵ魹ｽﾔｷﾓｰ魹ｽ每日可點數 魹ｽ蛯ｻ魹ｽ魹ｽﾖｵ魹ｽﾔｷﾓｰ魹ｽ
        DLC_Activity = 22,                                      //魹ｽ魹ｽ魹ｽﾄｴ 魹ｽﾌｶ魹ｽ魹ｽ魹ｽﾕｼ魹ｽ魹ｽ魹ｽ魹ｽ 魹ｽ魹ｽﾖｵ每日可點數 魹ｽﾆｺﾌｵ魹ｽﾓｲﾖｱ魹ｽﾜｴ魹ｽﾗｪ魹ｽ魹ｽﾎｪ每日可點數
        Buy_Activity = 23,                                      //ﾋｵ魹ｽ魹ｽ 魹ｽ魹ｽ魹ｽ魹ｽﾔ､魹ｽﾆｹ魹ｽ魹ｽ盪ｩ 魹ｽ魹ｽ魹ｽ魹ｽﾖｵ每日可點數 魹ｽﾆｺﾌｵ诩ｴﾋ｢魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾔｱ魹ｽﾜｴ魹ｽﾗｪ魹ｽ魹ｽﾎｪ每日可點數
        BossLevel_Activity = 24,                                //ﾋｵ魹ｽ魹ｽ魹ｽ魹ｽﾖｹ魹ｽ魹ｽﾎｽ魹ｽﾉｱ魹ｽﾊｱ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾖｹ魹ｽﾎ｣魹ｽ魹ｽ魹ｽ魹ｽ魹ｽBoss魹ｽ魹ｽ魹ｽ魹ｽ 魹ｽ魹ｽﾖｵ魹ｽ魹ｽﾖｹ魹ｽ魹ｽﾊｱ魹ｽ魹ｽ颡｢每日可點數魹ｽ魹ｽﾖｵ魹ｽ魹ｽ颺ｬBoss魹ｽﾊ｡魹ｽ魹ｽ 
        WarfareDance_Activity = 25,                             //ﾋｵ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ盪ｩ 魹ｽ魹ｽﾖｵﾋ｢魹ｽ魹ｽ魹ｽﾌｵ諠ｻ魹ｽﾌｵ魹ｽﾓｲﾖｱ魹ｽ魹ｽ魹ｽ魹ｽ
        AdventurerKing_Activity = 26,                           //ﾋｵ魹ｽ魹ｽ魹ｽ魹ｽ盪ｩ ﾖｵﾋ｢魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾎｻ魹ｽ魹ｽ盪ｩﾓｲﾖｱ魹ｽ魹ｽ魹ｽ魹ｽ
        Activity_KillZone_BuyTimes = 27,                        //ﾋｵ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾋｽ魹ｽﾌｵﾘｸ魹ｽ魹ｽﾑｶ魹ｽ豼ｪ ﾃｿ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾔｹ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾍｼ魹ｽﾘｴ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ盪ｩ魹ｽ魹ｽ Ip魹ｽ魹ｽ....ﾒｲ魹ｽ魹ｽﾖｱ魹ｽ魹ｽﾖｸ魹ｽ魹ｽ豼ｪ魹ｽ魹ｽ魹ｽ黮ｫ魹ｽ魹ｽ魹ｽLua魹ｽﾎｱ魹ｽ魹ｽ魹ｽﾒｪﾏｵ魹ｽ魹ｽﾃｿ魹ｽ魹ｽﾖｵﾄｱ魹ｽ蜻ｼ
        Activity_MazeZone_BuyTimes = 28,
        TreasureImproveAddExpPercent = 32,                      //魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ豼ｪϯ魹ｽ魹ｽﾐｧ魹ｽ魹ｽﾖｵﾖｮ魹ｽ魹ｽﾐｴ
        Activity_Ip_BuyTimes = 33,                              //ﾋｵ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾋｽﾊ｣魹ｽ魹ｽﾌｵﾘｸ魹ｽ魹ｽ魹ｽ魹ｽ盪ｩ魹ｽ魹ｽﾖｵﾃｿ魹ｽ魹ｽ﹤魹ｽ魹ｽ魹ｽ魹ｽﾐ｡魹ｽ魹ｽ魹ｽ
        Activity_BCoin_BuyTimes = 34,                           //ﾋｵ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ盻･魹ｽ魹ｽ魹ｽ魹ｽﾔｹ魹ｽ魹ｽ盪ｩ魹ｽ魹ｽﾖｵﾃｿ魹ｽ魹ｽﾄ｣魹ｽ魹ｽ魹ｽﾖｵ魹ｽﾓｾ魹ｽ魹ｽ魹ｽﾐ｡魹ｽ魹ｽ
        Activity_BigR_BuyTimes = 37,                            //ﾋｵ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾋｽﾊｿ魹ｽ魹ｽ魹ｽ魹ｽ盪ｩ魹ｽ魹ｽﾖｵﾃｿ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ豼ｪ魹ｽ魹ｽﾐ｡魹ｽﾔｴﾓｴ魹ｽ魹ｽ魹ｽ魹ｽ豼ｪϯ
        Arena_BuyPKTimes = 38,                                  //魹ｽ魹ｽ魹ｽﾄｴ魹ｽ魹ｽ 每日可點數 魹ｽ魹ｽﾖｵ魹ｽ魹ｽPK魹ｽﾄｴ魹ｽ魹ｽ魹ｽ每日可點數 魹ｽ魹ｽﾖｵPK魹ｽ魹ｽﾐ｣魹ｽ魹ｽ魹ｽﾄｴ魹ｽﾌ｣魹ｽ9999
   
    }
          //魹ｽ魹ｽﾑｲ魹ｽ魹ｽﾍｼ
    public int Powernum_1 = 1;                                         //vip魹ｽﾈｼ魹ｽ魹ｽ魹ｽ魹ｽﾄｳ魹ｽ魹ｽ魹ｽ
    /// <summary>
    /// Value of the Zhaocai effect as applied by SetType from a server message, unlike BigMoney,
    /// which is read from the prototype tables.
    /// </summary>
    public int GetMoney;                                            //魹ｽ魹ｽﾑｰvipﾐｧ魹ｽ魹ｽ魹ｽ魹ｽ
    /// <summary>
    /// Cache written by GetMaxTimes_GetMoney from the Zhaocai effect of the current VIP level; it
    /// keeps its last value, 1 at first, when that level lists no such effect.
    /// </summary>
    public int BigMoney = 1;                                           //魹ｽ魹ｽﾙｶ魹ｽ魹ｽﾙｱ魹ｽ魹ｽ魹ｽ
    /// <summary>
    /// Stays 10 until a ZhaocaiTimes effect is applied by SetType.
    /// </summary>
    public int GetMoneyTimes = 10;
    /// <summary>
    /// Charge id of the latest SendChargeMessage call that got past the cooldown check.
    /// </summary>
    public int Get_Buy;                                             //魹ｽ魹ｽ魹ｽﾄｻ魹ｽ魹ｽ魹ｽ
    public int CurRefreshTime;
    /// <summary>
    /// True while the SDKPayCountTime coroutine runs; SendChargeMessage returns at once while it is
    /// set.
    /// </summary>
    [HideInInspector] public bool bClickChargeBtn;
    /// <summary>
    /// Remembered so that result code 3 in GetChargeInfo reports the product of the latest
    /// SendChargeMessage call.
    /// </summary>
    private int _currentChargeID;
    /// <summary>
    /// Toggled by GetChargeInfo: false on result code 1, true again on codes 3, 4 and 5.
    /// </summary>
    private bool _bCanSendCharge = true;
    
    //魹ｽ魹ｽﾑｲﾄｧ魹ｽ魹ｽ魹ｽﾂｵ魹ｽﾍｼ
    [HideInInspector] public int DiamondFreeCount;
    [HideInInspector] public int GoldFreeCount;
    [HideInInspector] public int GoldFreeCountMax;
    [HideInInspector] public int DiamondTotalCount;

    /// <summary>
    /// Seconds left on each lottery countdown; the matching _bStart flag lets its Update method
    /// run, and each _timeCounter field gathers frame time until a whole second has passed.
    /// </summary>
    private int _diamondCountDownTime;
    private int _goldCountDownTime;
    private bool _bStartDiamondCountDown;
    private bool _bStartGoldCountDown;
    private float _timeCounterGold;
    private float _timeCounterDiamond;

    //魹ｽ魹ｽ魹ｽﾑｻ魹ｽ魹ｽﾂｵ魹ｽﾍｼ   
    public List<act_ip_state> ipList = new List<act_ip_state>();
    /// <summary>
    /// State list taken whole from actbigrday_init and edited in place by FindInbigRList and
    /// AddBuyTimesBigR.
    /// </summary>
    public List<act_ip_state> bigRList = new List<act_ip_state>();

    //VIP魹ｽﾚｼ魹ｽﾍｼ魹ｽ魹ｽ
    public List<AwardItem> curVipRewardList = new List<AwardItem>();
    /// <summary>
    /// Its count is the number of first-charge awards already claimed, compared with the tier
    /// limits in IsHaveFirstChagerAward and CanGetFirstChargeCount.
    /// </summary>
    public List<uint> getedAwardIDList = new List<uint>();

    /// <summary>
    /// Copied from init_charge and charge_ok; Luxury_TopUp turns 0, 1 and 2 into its return codes
    /// and any other value into -2.
    /// </summary>
    public int Firstchargereward;                                    //0魹ｽﾞｸ魹ｽ魹ｽ魹ｽ MALL魹ｽﾐｽ魹ｽ魹ｽ魹ｽ 1魹ｽ魹ｽ魹ｽﾈｰ魹ｽ魹ｽ魹ｽ 2魹ｽﾘｳ魹ｽ魹ｽ魹ｽ魹ｽﾑｾ魹ｽ魹ｽ魹ｽﾈ｡
    /// <summary>
    /// Compared with 50000 and 100000 to decide how many first-charge awards can be claimed, from
    /// one up to three.
    /// </summary>
    public uint firstChageNumber;
    public int Month_Day;                                            //魹ｽ魹ｽ魹ｽﾇｿ魹ｽ飛ｺ魹ｽﾊｼ魹ｽ魹ｽﾈ｡魹ｽ魹ｽﾑ ﾃｻ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ  魹ｽ魹ｽ魹ｽ魹ｽ0魹ｽﾞｻ魹ｽ魹ｽ魹ｽ1魹ｽﾉｻ魹ｽﾈ｡2魹ｽ魹ｽﾈ｡魹ｽ魹ｽﾉ｣魹ｽﾞｸ魹ｽ魹ｽ魹ｽ
    /// <summary>
    /// Month_Award returns 1 when this is 1, checks today's flag at index 3 when it is 0, and
    /// returns -2 for any other value.
    /// </summary>
    public int Month_StartAward;                                     //魹ｽ魹ｽﾒｵ魹ｽﾊｼ魹ｽ魹ｽﾈ｡ -1ﾃｻ魹ｽ魹ｽﾗｪ魹ｽ魹ｽ 0ﾃｻ魹ｽﾐｻ魹ｽ魹ｽ魹ｽ1魹ｽ魹ｽ魹ｽﾗｻ魹ｽ魹ｽ魹ｽ 2魹ｽﾑｾ魹ｽ魹ｽ魹ｽﾈ｡
    /// <summary>
    /// Fund id from the fund messages, set to 1 by a fund buy reply; while it is 0, Grow_Top reads
    /// today's flag at index 2 instead of counting claimable rows.
    /// </summary>
    public int Grow_buyAward;                                        //魹ｽﾑｹ魹ｽ魹ｽ魹ｽﾊｼ魹ｽ魹ｽﾈ｡ -1ﾃｻ魹ｽ魹ｽﾗｪ魹ｽ魹ｽ 0ﾃｻ魹ｽﾐｻ魹ｽ魹ｽ魹ｽ 1魹ｽ魹ｽ魹ｽﾃｰ魹ｽﾅ･魹ｽ魹ｽ 2魹ｽﾑｹ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾋｻ魹ｽ魹ｽ魹ｽ
    /// <summary>
    /// Ids of fund rows already claimed; Grow_Award counts the rows the role level has reached that
    /// are missing from it.
    /// </summary>
    public List<ushort> Get_GrowMoney = new List<ushort>();
    /// <summary>
    /// Total built by ALL_walfera and reset to 0 when fund init data arrives.
    /// </summary>
    public int count_text;
    /// <summary>
    /// Server purchase records per charge id; charge_ok appends a record the first time an id is
    /// bought, and init_charge replaces the whole list.
    /// </summary>
    List<msg_class.charged> chargedinfo = new List<msg_class.charged>();
    /// <summary>
    /// Only its keys are read, by Protoiu.
    /// </summary>
    Dictionary<int, Protocharge> protocharged = new Dictionary<int, Protocharge>();
    Dictionary<int, Protocharge> protochargedgift = new Dictionary<int, Protocharge>();
    /// <summary>
    /// One ChargeProto per charge prototype keyed by prototype id; ListChargeInfoAll is the list
    /// copy of its values that DicToList rebuilds, and both the gift list and the full list read
    /// that copy.
    /// </summary>
    Dictionary<int, ChargeProto> DicChargeInfoAll = new Dictionary<int, ChargeProto>();
    List<ChargeProto> ListChargeInfoAll = new List<ChargeProto>();
    /// <summary>
    /// Starts at 1 and is replaced in Start by the value returned from the Lua GetMoneyType
    /// function; the gift list keeps only products whose real_MoneyType equals it.
    /// </summary>
    int MoneyType = 1;

    //魹ｽ魹ｽﾊｱ魹ｽรｻ魹ｽ
    public int ChangerId;                                            //ﾋ｢魹ｽﾂｱ莉ｯid
    /// <summary>
    /// Activity shop pages keyed by mall type 5 or higher from the limit list, and looked up by
    /// page id in fresh_shopitem; each entry holds the page's mall list id and refresh count.
    /// </summary>
    public Dictionary<int, ActivityItem> ActivityItemList = new Dictionary<int, ActivityItem>();
    /// <summary>
    /// Filled only by the default branch of SetType: effect types of five or more digits map
    /// type/1000 to that effect's table value, and GetVipRefresh reads it back.
    /// </summary>
    public Dictionary<int, int> ActivityItemRef = new Dictionary<int, int>();
    /// <summary>
    /// Buy_ID, Warfare_ID, adventerking_ID and bcoin_ID hold the mall list ids of pages 1 to 4, and
    /// Refreshusetimes, RefreWarfare_ID, Refreadventerking and Refrebcoin hold their refresh
    /// counts; limit-list init and fresh_shopitem write both.
    /// </summary>
    public long Buy_ID;
    public long Warfare_ID;
    public long adventerking_ID;
    public long bcoin_ID;
    public long Refreshusetimes;
    public long RefreWarfare_ID;
    public long Refreadventerking;
    public long Refrebcoin;
    /// <summary>
    /// While true, Update calls Ref_Limation to count Time_Limation down one per second; activity
    /// state messages set it, with Time_Limation, for an open time-limit mall activity.
    /// </summary>
    public bool OpaneLimation_;
    public float Time_Limation;
    /// <summary>
    /// Scaled frame time gathered by Ref_Limation until it reaches one second.
    /// </summary>
    public float Time_time;
    /// <summary>
    /// Message id passed to panelGetItem after a physical buy and once package_add replies reach
    /// isOver.
    /// </summary>
    int BUY_SUCCESS_MSGID = 23277;

    /// <summary>
    /// Reused by GetListChargeGiftProto, which clears and refills it on each read, so a list
    /// returned earlier changes too.
    /// </summary>
    private List<ChargeProto> GiftCharge = new List<ChargeProto>();
    /// <summary>
    /// Reused by Protoiu in the same way: each read clears and refills it.
    /// </summary>
    private List<int> AL = new List<int>();

    //魹ｽﾊｻ魹ｽ魹ｽ
    public int intimate;                                            //魹ｽﾊｻ魹ｽ魹ｽﾟｲ魹ｽﾍｼ
    /// <summary>
    /// Increased by one for each buy_mallitem reply of type 1.
    /// </summary>
    public int buyusetimes;                                         //魹ｽ魹ｽﾌｳ魹ｽ魹ｽ魹ｽﾒｩ魹ｽ魹ｽ缶ｺ｡魹ｽ
    /// <summary>
    /// Cache written by GetMaxTime_SendGift; it keeps its last value when the current VIP level has
    /// no SendGift effect.
    /// </summary>
    private int MaxTime_SendGift;
    
    //魹ｽ魹ｽﾊｱ魹ｽ魹ｽ魹ｽ魹ｽﾆｷﾏ｢ 魹ｽ魹ｽID魹ｽﾍｸ魹ｽ魹ｽ魹ｽﾊｱ魹ｽ
    public int ItemId = -1;
    /// <summary>
    /// Purchase state of each shop item keyed by mallid: added or updated by buy replies, rebuilt
    /// from the limit list, pruned one tab at a time by fresh_shopitem and emptied by reset.
    /// </summary>
    private Dictionary<int, Mallinfo> dicInfo = new Dictionary<int, Mallinfo>();

    //魹ｽ魹ｽ魹ｽ豼ｪ
    private int num;
    private int isOver;

    /// <summary>
    /// One shop item's remaining count, reply type, activity id and shop tab. shopTabType comes
    /// from mallid: ids of five or more digits use mallid/1000, shorter ones go by thousands
    /// ranges, so 12345 gives tab 12 and 1500 gives tab 2.
    /// </summary>
    public class Mallinfo
    {
       public short surplus;
       public ushort mallid;
       public byte type;
       public ushort mallactid;
       public int shopTabType = 0;
       public Mallinfo()
       {
           surplus = 0;
           mallid = 0;
           type = 0;
           mallactid = 0;
           shopTabType = 0;
       }
    }
    public class ActivityItem
    {
        public long mallid;
        public long refreshusetimes;
        public long buyusetimes;
    }
    /// <summary>
    /// Returns null rather than throwing when no state has arrived for the activity id.
    /// </summary>
    public ActivityState this[int activityID]
    {
        get
        {
            if (ALLactivitystates.ContainsKey(activityID))
            {
                return ALLactivitystates[activityID];
            }
            return null;
        }
    }

    /// <summary>
    /// Emptied and refilled by activity_state_init and updated entry by entry by
    /// activity_state_update; ActivetyTime_Finish counts down lasttime of its open entries once per
    /// second.
    /// </summary>
    public Dictionary<int, ActivityState> ALLactivitystates = new Dictionary<int, ActivityState>();
    /// <summary>
    /// Filled by the same init message; afterwards only activity_instance_state_update changes it.
    /// </summary>
    public Dictionary<int, ActivityState> InstanceActivityStates = new Dictionary<int, ActivityState>();
    /// <summary>
    /// Keyed by actist_type; timeCounter_second counts each non-zero cdtime down by one per tick.
    /// </summary>
    public Dictionary<int, msg_class.actist_state> InstanceActivityData = new Dictionary<int, msg_class.actist_state>(); 
    /// <summary>
    /// Added slots per bag page id; GetBuyBagNum turns a bag type into its page id through
    /// TypeChangePageid before the lookup.
    /// </summary>
    public Dictionary<int, int> BagAddnums = new Dictionary<int,int>();
 
    /// <summary>
    /// Sets how many package_add replies must arrive before the success popup; SetOver(3) shows it
    /// on the third reply and then resets both counters, while an isOver of 0 shows it on every
    /// reply.
    /// </summary>
    public void SetOver(int num)
    {
        isOver = num;
    }

    /// <summary>
    /// Keeps type 3 products in the current money type. Platforms 2 and 3 need iosShow == 1; other
    /// platforms need show == 1 and then only platforms 0 and 1 add the product, so any other
    /// platform value yields an empty list.
    /// </summary>
    public List<ChargeProto> GetListChargeGiftProto
    {
        get
        {
            GiftCharge.Clear();
            int platform = ioo.uiManager.GetPlatformType();
            for (int index = 0; index < ListChargeInfoAll.Count; index++)
            {
                if(ListChargeInfoAll[index].protocharge.type == 3 && ListChargeInfoAll[index].protocharge.real_MoneyType == this.MoneyType)
                {
                    if (platform == 2 || platform == 3)
                    {
                        if (ListChargeInfoAll[index].protocharge.iosShow == 1)
                        {
                            GiftCharge.Add(ListChargeInfoAll[index]);
                        }
                    }
                    else
                    {
                        string currentAndroidCID = AndroidCDNUpdate.Android_Current_CID;
                        if (ListChargeInfoAll[index].protocharge.show == 1)
                        {
                            if (platform == 0)
                            {
                                GiftCharge.Add(ListChargeInfoAll[index]);
                            }
                            else if (platform == 1)
                            {
                                if (!ListChargeInfoAll[index].protocharge.channel_id.Equals(null) && currentAndroidCID.Equals(ListChargeInfoAll[index].protocharge.channel_id) && Config.USE_SDK_LOGIN)
                                {
                                    GiftCharge.Add(ListChargeInfoAll[index]);
                                }
                                else
                                {
                                    GiftCharge.Add(ListChargeInfoAll[index]);
                                }
                            }
                        }
                    }
                }
            }
            return GiftCharge;
        }
    }


    /// <summary>
    /// Returns the live list itself, which DicToList clears and refills after each charge message.
    /// </summary>
    public List<ChargeProto> GetListChargeProto
    {
        get
        {
            return ListChargeInfoAll;
        }
    }

    /// <summary>
    /// Keys of protocharged in dictionary enumeration order, placed in a list that every call
    /// reuses.
    /// </summary>
    public List<int> Protoiu
    {
        get
        {
            AL.Clear();
            foreach (KeyValuePair<int,Protocharge> all in protocharged)
            {
                AL.Add(all.Key);
            }
            return AL;
        }
    }

    /// <summary>
    /// Returns null for a mallid with no purchase record.
    /// </summary>
    public Mallinfo DictionaryInfo(int keys)
    {
        if (!dicInfo.ContainsKey(keys))
        {
            return null;
        }
        else
        {
            return dicInfo[keys];
        }
    }

    /// <summary>
    /// Returns 1 when the mallid has a purchase record in dicInfo and 0 otherwise.
    /// </summary>
    public int DicInfoLimation(int key)
    {
        if (!dicInfo.ContainsKey(key))
        {
            return 0;
        }
        return 1;
    }

    public bool StartDiamondCountDown
    {
        get
        {
            return _bStartDiamondCountDown;
        }
    }

    public bool StartGoldCountDown
    {
        get
        {
            return _bStartGoldCountDown;
        }
    }

    /// <summary>
    /// Builds a new list each read with the activities whose prototype has isFightActivity 1, then
    /// bubble-sorts it by activityid ascending, each outer pass carrying the smallest remaining id
    /// down to index i; ids 7, 3, 5 come out as 3, 5, 7.
    /// </summary>
    public List<ActivityState> ListFightActivity
    {
        get
        {
            List<ActivityState> actList = new List<ActivityState>();

            foreach (KeyValuePair<int, ActivityState> item in ALLactivitystates)
            {
                Protoactivity protoActivity = ioo.protoManager.Proto_Activty.@get(item.Key);
                if (protoActivity.isFightActivity == 1)
                {
                    actList.Add(item.Value);
                }
            }

            for (int i = 0; i < actList.Count; i++)
            {
                for (int j = actList.Count - 1; j > i; j--)
                {
                    if (actList[j].activityid < actList[j - 1].activityid)
                    {
                        ActivityState tmp = actList[j];
                        actList[j] = actList[j - 1];
                        actList[j - 1] = tmp;
                    }
                }
            }

            return actList;
        }
    }

    /// <summary>
    /// Linear search by times that returns the first box with that value, or null when none
    /// matches, including before ow_init has filled the list.
    /// </summary>
    public msg_class.ow_box GetData_GetMoneyBox(int getMoneyTimes)
    {
        msg_class.ow_box ret = null;
        foreach (var item in List_GetMoney_BoxData)
        {
            if (item.times == getMoneyTimes)
            {
                ret = item;
                break;
            }
        }

        return ret;
    }

    /// <summary>
    /// Sets the singleton instance when the component is created, which Unity does before any Start
    /// runs.
    /// </summary>
    void Awake()
    {
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // The Lua call returns an array whose first element must parse as an int; otherwise
        // int.Parse throws and the rest of Start, handler registration included, does not run.
        string moneyTypeStr = LuaManager._instance.CallMethodLua("GetMoneyType", "LuaFunctions")[0].ToString();

        this.MoneyType = int.Parse(moneyTypeStr);

        // Handlers are registered only after MoneyType is set, so the gift filter already has its
        // money type when the first charge message is handled.
        initCharge();
        init();

        //静态函数注册的方法在更新lua脚本时仍有效
        ioo.TimeManager.TimeCounter_Second += timeCounter_second;
    }

    void Update()
    {
        // Each countdown has its own accumulator and ticks on its own; the lottery and time-limit
        // counters use scaled deltaTime, while ActivetyTime_Finish uses unscaled time and keeps
        // going when the time scale is 0.
        goldFreeTimeCountDown_Update();
        diamondFreeTimeCountDown_Update();
        ActivetyTime_Finish();

        if (OpaneLimation_)
        {
            Ref_Limation();
        }
        // isStopRefresh starts true; DicToList sets it false and RefreshCharge sets it back.
        if (!isStopRefresh)
        {
            RefreshCharge();
            time = 0;
        }
    }


    //魹ｽ魹ｽ魹ｽﾏｺ魹ｽ
    void initCharge()
    {

    }

    /// <summary>
    /// Counts Time_Limation down once per gathered second; at zero it clamps and clears
    /// OpaneLimation_ so Update stops calling it, and the main panel gets every value including the
    /// last 0. Time_time resets to 0 rather than subtracting one second, so with 0.3-second frames
    /// the fourth frame reaches 1.2 and the extra 0.2 is dropped.
    /// </summary>
    private void Ref_Limation()
    {
        Time_time += Time.deltaTime;

        if (Time_time >= 1f)
        {
            Time_time = 0;
            Time_Limation--;
            if (Time_Limation <= 0)
            {
                Time_Limation = 0;
                OpaneLimation_ = false;
            }

            if (ioo.uiManager.getUIPanelState("panelMain"))
            {
                LuaManager._instance.CallMethodLua("Time_Limation", "panelMain", Time_Limation);
            }
        }

    }

    /// <summary>
    /// Each listener ties a msg_class message id to one handler, and the handler casts the object
    /// it gets to that message's Data type, so a listener paired with the wrong handler would throw
    /// InvalidCastException; the five Lua event names are registered after the listeners.
    /// </summary>
    void init()
    {
        //service->client 
        //魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ
        Singleton<MessageManager>.instance.RegisterListener(msg_class.quickbuy_s2c.MSGID, new ProtocolDelegate(this.handle_quickbuy_s2c));
        //魹ｽ魹ｽ魹ｽ魹ｽﾌｵ総s2c 01020404
        Singleton<MessageManager>.instance.RegisterListener(msg_class.buy_mallitem_s2c.MSGID, new ProtocolDelegate(this.handle_init_Buy_mallitem_s2c));
        //魹ｽﾊｻ魹ｽ魹ｽﾟｳ魹ｽ魹ｽﾚｻﾘｸ魹ｽ
        Singleton<MessageManager>.instance.RegisterListener(msg_class.init_vip_s2c.MSGID, new ProtocolDelegate(this.handle_init_vip_s2c));
        //ﾃｿ魹ｽ魹ｽ魹ｽﾈ｡1033
        Singleton<MessageManager>.instance.RegisterListener(msg_class.vip_rewards_s2c.MSGID, new ProtocolDelegate(this.handle_vip_rewards_s2c));
        //魹ｽ魹ｽ魹ｽﾐｸ魹ｽ魹ｽ魹ｽ魹ｽ
        Singleton<MessageManager>.instance.RegisterListener(msg_class.dayupdate_vip_s2c.MSGID, new ProtocolDelegate(this.handle_dayupdate_vip_s2c));
        //魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾂｵﾈｼ魹ｽvip魹ｽﾈｼ魹ｽ1030
        Singleton<MessageManager>.instance.RegisterListener(msg_class.levelup_vip_s2c.MSGID, new ProtocolDelegate(this.handle_levelup_vip_s2c));
        //魹ｽ魹ｽ魹ｽ魹ｽvipﾐｧ魹ｽ魹ｽ魹ｽ魹ｽ 1031
        Singleton<MessageManager>.instance.RegisterListener(msg_class.update_effectvalue_vip_s2c.MSGID, new ProtocolDelegate(this.handle_update_effectvalue_vip_s2c));
        //魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ
        Singleton<MessageManager>.instance.RegisterListener(msg_class.buy_physical_s2c.MSGID, new ProtocolDelegate(this.handle_buy_physical_s2c));
        //魹ｽ魹ｽﾕｼ魹ｽ
        Singleton<MessageManager>.instance.RegisterListener(msg_class.test_charge_s2c.MSGID, new ProtocolDelegate(this.hanle_test_charge_s2c));
        //魹ｽ魹ｽﾊｱ魹ｽ魹ｽﾍｼﾑｹs2c 01020402
        Singleton<MessageManager>.instance.RegisterListener(msg_class.obtainwealth_s2c.MSGID, new ProtocolDelegate(this.handle_obtainwealth_s2c));
        //魹ｽ魹ｽ魹ｽﾚｳ魹ｽﾊｼ魹ｽ魹ｽ魹ｽ魹ｽ 01020501
        Singleton<MessageManager>.instance.RegisterListener(msg_class.init_pray_s2c.MSGID, new ProtocolDelegate(this.handle_init_pray_s2c));
        //魹ｽ魹ｽ魹ｽﾚｳ鬘･s2c 01020502
        Singleton<MessageManager>.instance.RegisterListener(msg_class.single_pray_s2c.MSGID, new ProtocolDelegate(this.handle_single_pray_s2c));
        //魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ鬘･s2c 01020504
        Singleton<MessageManager>.instance.RegisterListener(msg_class.series_pray_s2c.MSGID, new ProtocolDelegate(this.handle_series_pray_s2c));
        //魹ｽ魹ｽﾊｱ魹ｽﾍｻ魹ｽ魹ｽ魹ｽﾊｼ魹ｽ魹ｽ
        Singleton<MessageManager>.instance.RegisterListener(msg_class.init_charge_s2c.MSGID, new ProtocolDelegate(this.handle_init_charge_s2c));
        //魹ｽ魹ｽﾖｧ魹ｽ魹ｽd魹ｽ魹ｽ魹ｽﾏ｢ 1020402
        Singleton<MessageManager>.instance.RegisterListener(msg_class.charge_ok_s2c.MSGID, new ProtocolDelegate(this.handle_charge_ok_s2c));

        Singleton<MessageManager>.instance.RegisterListener(msg_class.activity_state_init_s2c.MSGID, new ProtocolDelegate(this.handle_activity_state_init_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.activity_state_update_s2c.MSGID, new ProtocolDelegate(this.handle_activity_state_update_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.activity_instance_state_update_s2c.MSGID, new ProtocolDelegate(this.handle_activity_instance_state_update_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.actinstance_init_s2c.MSGID, new ProtocolDelegate(this.handle_actinstance_init_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.actinstance_clearcd_s2c.MSGID, new ProtocolDelegate(this.handle_actinstance_clearcd_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.actinstance_update_state_s2c.MSGID, new ProtocolDelegate(this.handle_actinstance_update_state_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.actinstance_buy_times_s2c.MSGID, new ProtocolDelegate(this.handle_actinstance_buy_times_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.actinstance_clear_rank_s2c.MSGID, new ProtocolDelegate(this.handle_actinstance_clear_rank_s2c));
        //魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ蟯､魹ｽ魹ｽ
        Singleton<MessageManager>.instance.RegisterListener(msg_class.init_limitlist_s2c.MSGID, new ProtocolDelegate(this.handle_init_limitlist_s2c));
        //魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ蟯､魹ｽ魹ｽ
        Singleton<MessageManager>.instance.RegisterListener(msg_class.mall_update_day_s2c.MSGID, new ProtocolDelegate(this.handle_mall_update_day_s2c));

        Singleton<MessageManager>.instance.RegisterListener(msg_class.hero_gift_s2c.MSGID, new ProtocolDelegate(this.handle_hero_gift_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.hero_timeequip_on_s2c.MSGID, new ProtocolDelegate(this.handle_hero_timeequip_on_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.hero_timeequip_off_s2c.MSGID, new ProtocolDelegate(this.handle_hero_timeequip_off_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.hero_timeequip_combin_s2c.MSGID, new ProtocolDelegate(this.handle_hero_timeequip_combin_s2c));

        //魹ｽ魹ｽ魹ｽﾗｴ魮ｽ魹ｽ魹ｽﾊｾ
        Singleton<MessageManager>.instance.RegisterListener(msg_class.fund_init_s2c.MSGID, new ProtocolDelegate(this.Hand_fund_init_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.fund_buy_fund_s2c.MSGID, new ProtocolDelegate(this.Hand_fund_buy_fund_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.fund_state_update_s2c.MSGID, new ProtocolDelegate(this.Hand_fund_state_update_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.fresh_shopitem_s2c.MSGID, new ProtocolDelegate(this.Hand_fresh_shopitem_s2c));
        //魹ｽ魹ｽﾖｹ魹ｽ魹ｽﾎｻ
        Singleton<MessageManager>.instance.RegisterListener(msg_class.actchapt_init_s2c.MSGID, new ProtocolDelegate(this.Hand_actchapt_init_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.actchapt_clear_rank_s2c.MSGID, new ProtocolDelegate(this.Hand_actchapt_clear_rank_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.actchapt_update_state_s2c.MSGID, new ProtocolDelegate(this.Hand_actchap_update_state_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.actchapt_buy_times_s2c.MSGID, new ProtocolDelegate(this.Hand_actchapt_buy_times_s2c));
        //ﾑｫ魹ｽ魹ｽﾐｲ魹ｽﾌｿ魹ｽ魹ｽ魹ｽﾎｻ
        Singleton<MessageManager>.instance.RegisterListener(msg_class.actbigrday_init_s2c.MSGID, new ProtocolDelegate(this.Hand_actbigrday_init_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.actbigrday_clear_rank_s2c.MSGID, new ProtocolDelegate(this.Hand_actbigrday_clear_rank_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.actbigrday_update_state_s2c.MSGID, new ProtocolDelegate(this.Hand_actbigrday_update_state_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.actbigrday_buy_times_s2c.MSGID, new ProtocolDelegate(this.Hand_actbigrday_buy_times_s2c));

        //魹ｽ魹ｽﾒｵ魹ｽ魹ｽot魹ｽ魹ｽ魹ｽ魹ｽ 魹ｽ魹ｽ魹ｽﾓｺ魹ｽﾍ｣魹ｽﾘｺ魹ｽt魹ｽ魹ｽ魹ｽ魹ｽ
        Singleton<MessageManager>.instance.RegisterListener(msg_class.package_add_init_s2c.MSGID, new ProtocolDelegate(this.Hand_package_add_init_s2c));
        Singleton<MessageManager>.instance.RegisterListener(msg_class.package_add_s2c.MSGID, new ProtocolDelegate(this.Hand_package_add_s2c));
        //魹ｽ魹ｽ魹ｽ魹ｽﾓｱﾒｻ魹ｽﾐｿ魹ｽﾊｼ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾟｳ魹ｽ魹ｽﾚｿ魹ｽ魹ｽ魹ｽ
        Singleton<MessageManager>.instance.RegisterListener(msg_class.ow_init_s2c.MSGID, new ProtocolDelegate(this.handle_ow_init_s2c));
        //魹ｽ魹ｽ魹ｽ魹ｽﾑ｡魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ豕｡s2c
        //魹ｽ魹ｽ魹ｽ魹ｽﾓｱﾒｻ魹ｽﾐｿ魹ｽﾊｼ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾋｽ魹ｽ魹ｽ魹ｽ魹ｽﾃｿ魹ｽﾕｵ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾑｰ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾓｱﾒｻ魹ｽﾐｻ魹ｽ魹ｽ魹ｽ魹ｽﾎｴ魹ｽ魹ｽ魹ｽ魹ｽﾃｿ魹ｽﾕｵ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾈ｡魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ夒ｪ
        Singleton<MessageManager>.instance.RegisterListener(msg_class.ow_get_box_s2c.MSGID, new ProtocolDelegate(this.handle_ow_get_box_s2c));

        //魹ｽ魹ｽ魹ｽﾑｿ魹ｽ魹ｽ魹ｽ
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(_LUA_GETMONEY_SUCCESS);
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(_LUA_TIMECOUNT_SECOND);
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(_LUA_CLEAR_ACTIVITY_RANK);
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(_LUA_ACTIVITY_REFRESH);
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(_LUA_BUYITEM_SUCCESS);

    }

    #region Message Handle
    /// <summary>
    ///               service->client 
    /// </summary>
	void handle_quickbuy_s2c(object obj)
	{
		// Closes the waiting panel and lets the treasure and partner combine panels, whichever are
		// open, reload after a quick buy; a null Data is ignored.
		msg_class.quickbuy_s2c.Data data = (msg_class.quickbuy_s2c.Data)(obj);
		if(data==null)
		{
			return;
		}
		else
		{
			ioo.uiManager.DestroyUIPanel("panelWaiting");
            if (ioo.uiManager.getUIPanelState("panelTreasureCombine"))
            {
                LuaManager._instance.CallMethodLua("RefreshAfterQuickBuy", "panelTreasureCombine");
            }
            if (ioo.uiManager.getUIPanelState("panelPartnerCombine"))
            {
                LuaManager._instance.CallMethodLua("RefreshAfterQuickBuy", "panelPartnerCombine");
            }
		}
	}

    /// <summary>
    /// Clearing first empties the old list for anyone still holding it; the field then points at
    /// the message's own boxlist.
    /// </summary>
    void handle_ow_init_s2c(object data)
    {
        msg_class.ow_init_s2c.Data package = (msg_class.ow_init_s2c.Data)data;
        List_GetMoney_BoxData.Clear();
        List_GetMoney_BoxData = package.boxlist;
    }

    /// <summary>
    /// Replaces the cached box that has the same times value, then acts on dostate: 1 shows the
    /// success popup and refreshes the money labels, 2 only logs; the message box and waiting
    /// panels close for every dostate.
    /// </summary>
    void handle_ow_get_box_s2c(object data)
    {
        msg_class.ow_get_box_s2c.Data package = (msg_class.ow_get_box_s2c.Data)data;
        for (int i = 0; i < List_GetMoney_BoxData.Count; i++)
        {
            if (List_GetMoney_BoxData[i].times == package.newbox.times)
            {
                List_GetMoney_BoxData[i] = package.newbox;
                break;
            }
        }

        if (package.dostate == 1)
        {
            int getBoxSuccessMsgId = 23278;
            ioo.LuaNanager.CallMethodLua("ShowUI", "panelGetItem", getBoxSuccessMsgId);
            ioo.LuaNanager.CallMethodLua("RefreshMoneyLabel", "panelGetMoney");
        }
        else if (package.dostate == 2)
        {
            Debug.Log("Get Box Failed ~~!!!");
        }

        ioo.uiManager.DestroyUIPanel("panelMessageBox");
        ioo.uiManager.DestroyUIPanel("panelWaiting");
    }

    #region  ﾊｱ魹ｽ魹ｽﾍｼ
    /// <summary>
    /// 魹ｽ魹ｽﾌｵ總01020404
    /// </summary>
    /// <param name="obj"></param>
    void handle_init_Buy_mallitem_s2c(object obj)
    {
        // Records the reply in dicInfo: a new mallid gets a Mallinfo with a shop tab worked out
        // from the id, while a known one gets count, type and activity id overwritten and keeps
        // its tab. Type 1 raises buyusetimes, type 3 finishes the time-limit panel, and the
        // buy-success Lua event fires last.
        Debug.LogWarning("收到");
        msg_class.buy_mallitem_s2c.Data data = (msg_class.buy_mallitem_s2c.Data)(obj);
        if (data == null)
        {
            return;
        }

        ioo.uiManager.DestroyUIPanel("panelWaiting");

        if (!dicInfo.ContainsKey(data.mallid))
        {
            Mallinfo info = new Mallinfo();
            info.surplus = data.surplus;
            info.mallid = data.mallid;
            info.type = data.type;
            info.mallactid = data.mallactid;
            // Tab from the id's decimal length: five or more digits give the thousands prefix, so
            // 23001/1000 is tab 23; shorter ids take 1 to 4 by range, and 0, 3000 to 3999 and 5000
            // to 9999 get tab 0.
            if(data.mallid.ToString().Length>=5)
            {
                int temp = data.mallid/1000;
                info.shopTabType = temp;
            }
            else
            {
               if(info.mallid>0&&info.mallid<1000)
               {
                   info.shopTabType = 1;
               }
               else if(info.mallid>=1000&&info.mallid<2000)
               {
                   info.shopTabType = 2;
               }
               else if (info.mallid >= 2000 && info.mallid < 3000)
               {
                   info.shopTabType = 3;
               }
               else if(info.mallid>=4000 &&info.mallid<5000)
               {
                   info.shopTabType = 4;
               }
               else
               {
                   info.shopTabType = 0;
               }
            }
            dicInfo.Add(data.mallid, info);
        }
        else if (dicInfo.ContainsKey(data.mallid))
        {
            dicInfo[data.mallid].mallid = data.mallid;
            dicInfo[data.mallid].surplus = data.surplus;
            dicInfo[data.mallid].mallactid = data.mallactid;
            dicInfo[data.mallid].type = data.type;
        }

        if (data.type == 1)
        { 
            buyusetimes+=1;
        }
        else if (data.type == 3)
        {
            LuaManager._instance.CallMethodLua("Finish_Msgid", "panelTimeLimit");
        }
        if (ioo.uiManager.getUIPanelState("panelBuyItem"))
        {
            LuaManager._instance.CallMethodLua("DestoryInfo", "panelBuyItem", data.type, data.mallactid);
        }

        ioo.LuaNanager.LuaEventSystem.GetEvent(_LUA_BUYITEM_SUCCESS).CallLuaFunc();
    }

    /// <summary>
    /// Each list entry overwrites the same two fields, so only the last fund's id and claimed list
    /// remain, and an empty list leaves both as they were.
    /// </summary>
    void Hand_fund_init_s2c(object obj)
    {
        msg_class.fund_init_s2c.Data data = (msg_class.fund_init_s2c.Data)(obj);
        for (int i = 0; i < data.list.Count;i++ )
        {
            Grow_buyAward = data.list[i].fundid;
            Get_GrowMoney = data.list[i].statelist;
        }
        count_text = 0;
        if (ioo.uiManager.getUIPanelState("panelMain"))
        {
            LuaManager._instance.CallMethodLua("WalfareGet", "panelMain");
        }
        
    }
    /// <summary>
    /// Sets Grow_buyAward to 1 without reading the message, which takes Grow_Top out of its
    /// unbought branch.
    /// </summary>
    void Hand_fund_buy_fund_s2c(object obj)
    {
        Grow_buyAward = 1;
        ioo.uiManager.DestroyUIPanel("panelWaiting");
        if (ioo.uiManager.getUIPanelState("panelMain"))
        {
            LuaManager._instance.CallMethodLua("WalfareGet", "panelMain");
        }
    }
    void Hand_fund_state_update_s2c(object obj)
    {
        msg_class.fund_state_update_s2c.Data data = (msg_class.fund_state_update_s2c.Data)(obj);
        Grow_buyAward = data.fundid;
        Get_GrowMoney = data.statelist;
        if (ioo.uiManager.getUIPanelState("panelMain"))
        {
            LuaManager._instance.CallMethodLua("WalfareGet", "panelMain");
        }
    }
    /// <summary>
    /// Drops every cached item on the refreshed page, then stores the page's new list id and
    /// refresh count; pages 1 to 4 have their own fields and higher page ids update
    /// ActivityItemList.
    /// </summary>
    void Hand_fresh_shopitem_s2c(object obj)
    {
        msg_class.fresh_shopitem_s2c.Data data = (msg_class.fresh_shopitem_s2c.Data)(obj);
        if (data == null)
        { 
            return;
        }
        // The values are copied to a list first because removing from dicInfo while enumerating it
        // would throw InvalidOperationException.
        List<Mallinfo> infoList = new List<Mallinfo>();
        foreach (KeyValuePair<int, Mallinfo> item in dicInfo)
        {
            infoList.Add(item.Value);
        }
        for (int across = 0; across < infoList.Count; across++)
        { 
            if(infoList[across].shopTabType == data.pageid)
            {
               this. dicInfo.Remove(infoList[across].mallid);
            }
        }

        // Each fixed page also hands its new list id to the Over_Data function of panelBuyItem.
        if (data.pageid == 1)
        {
            //吏묔걾
            Refreshusetimes = data.refreshusetimes;
            Buy_ID = data.malllistid;
            LuaManager._instance.CallMethodLua("Over_Data", "panelBuyItem", Buy_ID);
            
        }
        else if (data.pageid == 2)
        {
            //雅뵆ｷ쨌篤?
            RefreWarfare_ID = data.refreshusetimes;
            Warfare_ID = data.malllistid;
            LuaManager._instance.CallMethodLua("Over_Data", "panelBuyItem", Warfare_ID);
        }
        else if (data.pageid == 3)
        {
            //険떽턈熲ｨ涌
            Refreadventerking = data.refreshusetimes;
            adventerking_ID = data.malllistid;
            LuaManager._instance.CallMethodLua("Over_Data", "panelBuyItem", adventerking_ID);
        }
        else if(data.pageid == 4)
        {
            Refrebcoin = data.refreshusetimes;
            bcoin_ID = data.malllistid;
            LuaManager._instance.CallMethodLua("Over_Data", "panelBuyItem", bcoin_ID);
        }
        else
        {
           
            for (int i = 0; i < ActivityItemList.Count; i++)
            { 
                   if(ActivityItemList.ContainsKey((int)data.pageid))
                   {
                        ActivityItemList[(int)data.pageid].refreshusetimes = data.refreshusetimes;
                        ActivityItemList[(int)data.pageid].mallid = data.malllistid;
                        LuaManager._instance.CallMethodLua("Over_Data", "panelBuyItem", data.malllistid);
                   }
            }
        }
    }

    /// <summary>
    /// Passes the server time to MyReftGift on panelBuyItem when that panel is open; nothing is
    /// stored here.
    /// </summary>
    void handle_mall_update_day_s2c(object obj)
    {
        msg_class.mall_update_day_s2c.Data data = (msg_class.mall_update_day_s2c.Data)(obj);
        if (data == null)
        {
            return;
        }
        if (ioo.uiManager.getUIPanelState("panelBuyItem"))
        {
            LuaManager._instance.CallMethodLua("MyReftGift", "panelBuyItem",data.servernow);
        }

        Debug.Log("谢换礼物" + data.servernow);
    }

    /// <summary>
    /// malltype, malllistid, refreshusetimes and buyusetimes are read as parallel lists at the same
    /// index, so each must be at least as long as malllistid or the indexing throws.
    /// </summary>
    void handle_init_limitlist_s2c(object obj)
    {
        msg_class.init_limitlist_s2c.Data data = (msg_class.init_limitlist_s2c.Data)(obj);
        if (data == null)
        {
            return;
        }
        for (int i = 0; i < data.malllistid.Count; i++)
        {
            //魹ｽ魹ｽﾈｨ
            if (data.malltype[i] == 1)
            {
                Buy_ID = data.malllistid[i];
                // A refresh count of 0 leaves the stored value as it was; only positive counts
                // overwrite it on pages 1 to 4.
                if (data.refreshusetimes[i] > 0)
                {
                    Refreshusetimes = data.refreshusetimes[i];
                }
            }
            //ﾕｽ魹ｽ魹ｽ
            if (data.malltype[i] == 2)
            {
                Warfare_ID = data.malllistid[i];
                if (data.refreshusetimes[i] > 0)
                {
                    RefreWarfare_ID = data.refreshusetimes[i];
                }
            }
            //ﾃｰ魹ｽ魹ｽ
            if (data.malltype[i] == 3)
            {
                adventerking_ID = data.malllistid[i];
                if (data.refreshusetimes[i] > 0)
                {
                    Refreadventerking = data.refreshusetimes[i];
                }
            }
            //魹ｽ魹ｽ淌ｻ魹ｽ
            if (data.malltype[i] == 4)
            {
                bcoin_ID = data.malllistid[i];
                if (data.refreshusetimes[i] > 0)
                {
                    Refrebcoin = data.refreshusetimes[i];
                }
            }
            // Types 5 and up go to ActivityItemList: an existing entry gets only its refresh
            // count, even 0, while a new one also gets its list id and buy count.
            if (data.malltype[i] >= 5)
            {
                int MallcType = (int)data.malltype[i];
                if (ActivityItemList.ContainsKey(MallcType))
                {
                    ActivityItemList[MallcType].refreshusetimes = data.refreshusetimes[i];
                }
                else
                {
                    ActivityItem info = new ActivityItem();
                    info.refreshusetimes = data.refreshusetimes[i];
                    info.mallid = data.malllistid[i];
                    info.buyusetimes = data.buyusetimes[i];
                    ActivityItemList.Add(MallcType, info);
                }
            }
        }
        // The surplus list replaces the whole item cache; ids take the same tabs as in the buy
        // handler.
        dicInfo.Clear();
        for (int i = 0; i < data.surpluslist.Count; i++)
        {
            // A mallid repeated in the surplus list keeps the tab from its first entry and takes
            // the later surplus.
            if (dicInfo.ContainsKey(data.surpluslist[i].mallid))
            {
                dicInfo[data.surpluslist[i].mallid].surplus = (short)data.surpluslist[i].surplus;
            }
            else
            {
                Mallinfo info = new Mallinfo();
                info.surplus = (short)data.surpluslist[i].surplus;
                info.mallid = data.surpluslist[i].mallid;
                if (info.mallid.ToString().Length >= 5)
                {
                    //魹ｽ魹ｽﾂｼｷ魹ｽ魹ｽﾊｾ魹ｽﾌｶ魹ｽﾂｷ魹ｽ魹ｽﾆｷ
                    info.shopTabType = info.mallid/1000;
                }
                else
                {
                    if (info.mallid > 0 && info.mallid < 1000)
                    {
                        info.shopTabType = 1;
                    }
                    else if (info.mallid >= 1000 && info.mallid <2000)
                    {
                        info.shopTabType = 2;
                    }
                    else if (info.mallid >= 2000 && info.mallid < 3000)
                    {
                        info.shopTabType = 3;
                    }
                    else if (info.mallid >= 4000 && info.mallid < 5000)
                    {
                        info.shopTabType = 4;
                    }
                    else
                    {
                        info.shopTabType = 0;
                    }
                }
                dicInfo.Add(data.surpluslist[i].mallid, info);
            }
        }
    }


    /// <summary>
    /// Returns the value SetType stored for this type, or 0 when none was stored.
    /// </summary>
    public int GetVipRefresh(int type)
    {
        if(ActivityItemRef.ContainsKey(type))
        {
            return ActivityItemRef[type];
        }
         return 0;
    }

    /// <summary>
    /// Current list id of an activity shop type cast to int, or 0 when the type has no entry.
    /// </summary>
    public int GetMallId(int type)
    {
        if (ActivityItemList.ContainsKey(type))
        {
            ActivityItem info = new ActivityItem();
            ActivityItemList.TryGetValue(type, out info);
            return (int)info.mallid;
        }
        return 0;
    }

    /// <summary>
    /// Current refresh count of an activity shop type cast to int, or 0 when the type has no entry.
    /// </summary>
    public int GetRefreshusetimes(int type)
    {
        if (ActivityItemList.ContainsKey(type))
        {
            ActivityItem info = new ActivityItem();
            ActivityItemList.TryGetValue(type, out info);
            return (int)info.refreshusetimes;
        }
        return 0;
    }

    /// <summary>
    /// Rebuilds both state tables from scratch, and an open time-limit mall state starts the
    /// Ref_Limation countdown from its lasttime. A duplicate activity id makes Add throw; that is
    /// logged and rethrown, the entries stored before it stay, and the reward manager's countdown
    /// flag is then not set.
    /// </summary>
    void handle_activity_state_init_s2c(object obj)
    {

        try
        {
            msg_class.activity_state_init_s2c.Data data = (msg_class.activity_state_init_s2c.Data)(obj);
            if (data == null)
            {
                return;
            }
            ALLactivitystates.Clear();
            InstanceActivityStates.Clear();

            foreach (msg_class.statelist item in data.activitystates)
            {
                Protoactivity protoActivity = ioo.protoManager.Proto_Activty.@get((int)item.activityid);
                // With no prototype the state is still stored, but it cannot start the mall
                // countdown.
                if (protoActivity != null && protoActivity.type == (byte)LimitedActivityType.TIME_LIMIT_MALL)
                {
                    if (item.state == 1)
                    {
                        OpaneLimation_ = true;
                        Time_Limation = item.lasttime;
                    }
                }

                ActivityState tempActivityState = new ActivityState();
                tempActivityState.activityid = item.activityid;
                tempActivityState.state = item.state;
                tempActivityState.lasttime = item.lasttime;
                ALLactivitystates.Add((int)tempActivityState.activityid, tempActivityState);
            }
            foreach (msg_class.statelist item in data.instancestates)
            {

                ActivityState tempActivityState = new ActivityState();
                tempActivityState.activityid = item.activityid;
                tempActivityState.state = item.state;
                tempActivityState.lasttime = item.lasttime;

                InstanceActivityStates.Add((int)tempActivityState.activityid, tempActivityState);
                
            }

            ioo.ActivityRewardManager.bStartCountDownTime = true;
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            throw;
        }

    }



    /// <summary>
    /// Updates each state by removing and re-adding it, which stores a new object, so a reference
    /// taken earlier through the indexer keeps the old values. Afterwards panelBuyItem, the reward
    /// and server managers and the activity refresh Lua event are told.
    /// </summary>
    void handle_activity_state_update_s2c(object obj)
    {

        msg_class.activity_state_update_s2c.Data data = (msg_class.activity_state_update_s2c.Data)obj;
        if (data == null)
        {
            return;
        }

        foreach (msg_class.statelist item in data.state)
        {
            Protoactivity protoActivity = ioo.protoManager.Proto_Activty.@get((int)item.activityid);
            if (protoActivity.type == (byte)LimitedActivityType.TIME_LIMIT_MALL)
            {
                if (item.state == 1)
                {
                    OpaneLimation_ = true;
                    Time_Limation = item.lasttime;
                }
            }
            ActivityState tempActivityState = new ActivityState();
            tempActivityState.activityid = item.activityid;
            tempActivityState.state = item.state;
            tempActivityState.lasttime = item.lasttime;

            if (ALLactivitystates.ContainsKey((int)item.activityid))
            {
                ALLactivitystates.Remove((int)item.activityid);
                ALLactivitystates.Add((int)item.activityid, tempActivityState);
            }
            else
            {
                ALLactivitystates.Add((int)item.activityid, tempActivityState);
            }
        }

        if (ioo.uiManager.getUIPanelState("panelBuyItem"))
        {
            LuaManager._instance.CallMethodLua("ActvityInfoRef", "panelBuyItem");
        }
        //魹ｽ魹ｽ魹ｽﾄｻ魹ｽ魹ｽﾂ｣魹ｽ ﾒｪﾋ｢魹ｽﾂｻ
        ioo.ActivityRewardManager.ActivityStateUpdate();
        ioo.SeverManger.ActivityStateUpdate();
        ioo.LuaNanager.LuaEventSystem.GetEvent(_LUA_ACTIVITY_REFRESH).CallLuaFunc();
    }

    /// <summary>
    /// Same replace-or-add update as for activity states, applied to instance states; no panel or
    /// event is told.
    /// </summary>
    void handle_activity_instance_state_update_s2c(object data)
    {
        msg_class.activity_instance_state_update_s2c.Data package = (msg_class.activity_instance_state_update_s2c.Data)data;
        foreach (msg_class.statelist item in package.state)
        {
            ActivityState tempActivityState = new ActivityState();
            tempActivityState.activityid = item.activityid;
            tempActivityState.state = item.state;
            tempActivityState.lasttime = item.lasttime;
            if (InstanceActivityStates.ContainsKey((int)item.activityid))
            {
                InstanceActivityStates.Remove((int)item.activityid);
                InstanceActivityStates.Add((int)item.activityid, tempActivityState);
            }
            else
            {
                InstanceActivityStates.Add((int)item.activityid, tempActivityState);
            }
        }
    }

    //ﾊｱ魹ｽ魹ｽ魹ｽ魹ｽﾊｱ魹ｽ魹ｽﾟｸﾙｷ魹ｽ魹ｽﾌｨ
    void ActivetyTime_Finish()
    {
        // Once per second of unscaled time, lowers lasttime of every open activity, clamping at 0,
        // and when the reward manager's countdown has started and the gold award panel is open,
        // sends it the time of activities found in its award list. UpdateTime runs on every frame,
        // not only on the tick.
        Activetime += Time.unscaledDeltaTime;

        if (Activetime >= 1.0f)
        {
            Activetime = 0f;
           
            foreach (KeyValuePair<int, ActivityState> item in ALLactivitystates)
            {
                // Only open states count down; other states keep their lasttime until the server
                // sends a new one.
                if (item.Value.state == (byte)GameDefine_ex.ACTIVITY_STATE.ACTIVITY_STATE_OPEN)
                {
                    item.Value.lasttime--;
                    if(item.Value.lasttime <= 0)
                    {
                        item.Value.lasttime = 0;
                    }
                    // continue skips only the panel update; the decrement above has already been
                    // applied.
                    if (!ioo.ActivityRewardManager.bStartCountDownTime)
                    {
                        continue;
                    }
                   
                    List<msg_class.award_info> AwardinfoList  = ioo.ActivityRewardManager.InfoList;

                    int AwardInfolistCount = AwardinfoList.Count;

                    if(AwardInfolistCount <= 0)
                    {
                        continue;
                    }
                    for (int a = 0; a < AwardInfolistCount; a++)
                    {
                        if (item.Value.activityid == AwardinfoList[a].actid && ioo.uiManager.getUIPanelState("panelUseGoldAward"))
                        {
                            LuaManager._instance.CallMethodLua("SetCountDown", "panelUseGoldAward", item.Value.lasttime, item.Value.activityid);
                        }
                    }

                }
            }
        }
        UpdateTime();
    }
    /// <summary>
    /// While panelBuyItem is open, sends it the remaining time of the activity whose id equals
    /// ItemId, every frame.
    /// </summary>
    void UpdateTime()
    {
        foreach (KeyValuePair<int, ActivityState> item in ALLactivitystates)
        {
            if (item.Value.activityid == (long)ItemId)
            {
                if (ioo.uiManager.getUIPanelState("panelBuyItem"))
                {
                    LuaManager._instance.CallMethodLua("SetGoldCountDown", "panelBuyItem", item.Value.lasttime, item.Value.activityid);
                }
            }
        }
    }



    /// <summary>
    /// Replaces all instance data keyed by actist_type; a type repeated in state_list makes Add
    /// throw.
    /// </summary>
    void handle_actinstance_init_s2c(object data)
    {
        msg_class.actinstance_init_s2c.Data package = (msg_class.actinstance_init_s2c.Data)data;
        InstanceActivityData.Clear();
        foreach (msg_class.actist_state item in package.state_list)
        {
            InstanceActivityData.Add((int)item.actist_type, item);
        }
    }

    /// <summary>
    /// A known type is updated in place on its stored object; an unknown one gets a new
    /// actist_state.
    /// </summary>
    void handle_actinstance_update_state_s2c(object data)
    {
        msg_class.actinstance_update_state_s2c.Data package = (msg_class.actinstance_update_state_s2c.Data)data;
        if (InstanceActivityData.ContainsKey((int)package.actist_type))
        {
            InstanceActivityData[(int)package.actist_type].cdtime = package.cdtime;
            InstanceActivityData[(int)package.actist_type].used_times = package.used_times;
        }
        else
        {
            msg_class.actist_state stateItem = new msg_class.actist_state();
            stateItem.actist_type = package.actist_type;
            stateItem.cdtime = package.cdtime;
            stateItem.used_times = package.used_times;
            InstanceActivityData.Add((int)stateItem.actist_type, stateItem);
        }
    }

    /// <summary>
    /// Only a known type gets its new cooldown; for an unknown one nothing changes, but the waiting
    /// panel still closes.
    /// </summary>
    void handle_actinstance_clearcd_s2c(object data)
    {
        msg_class.actinstance_clearcd_s2c.Data package = (msg_class.actinstance_clearcd_s2c.Data)data;
        if (InstanceActivityData.ContainsKey((int)package.actist_type))
        {
            InstanceActivityData[(int)package.actist_type].cdtime = package.cdtime;
        }

        ioo.uiManager.DestroyUIPanel("panelWaiting");
    }

    /// <summary>
    /// Updates used times for a known type, closes the waiting panel, then calls BuyTimesSuccess on
    /// the detail panel only when it is open but on panelActivity in every case.
    /// </summary>
    void handle_actinstance_buy_times_s2c(object data)
    {
        msg_class.actinstance_buy_times_s2c.Data package = (msg_class.actinstance_buy_times_s2c.Data)data;
        if (InstanceActivityData.ContainsKey((int)package.actist_type))
        {
            InstanceActivityData[(int)package.actist_type].used_times = package.used_times;
        }
        ioo.uiManager.DestroyUIPanel("panelWaiting");
        if (ioo.uiManager.getUIPanelState("panelActivityDetail"))
        {
            ioo.LuaNanager.CallMethodLua("BuyTimesSuccess", "panelActivityDetail");
        }
        ioo.LuaNanager.CallMethodLua("BuyTimesSuccess", "panelActivity");
    }

    /// <summary>
    /// Takes the first instance id listed by the activity prototype, sets the score of each game
    /// level with that id to 0, empties that instance's special rank entry, and fires the
    /// clear-rank Lua event.
    /// </summary>
    void handle_actinstance_clear_rank_s2c(object data)
    {
        msg_class.actinstance_clear_rank_s2c.Data package = (msg_class.actinstance_clear_rank_s2c.Data)data;

        Protoactivity protoActivity = ioo.protoManager.Proto_Activty.@get((int)package.actist_type);
        int instanceId = protoActivity.instance[0];
        
        // Clear Gamelevel
        for (int i = 0; i < ioo.gameLevelMgr.listGameLevel.Count; i++)
        {
            if (ioo.gameLevelMgr.listGameLevel[i].levelid == instanceId)
            {
                ioo.gameLevelMgr.listGameLevel[i].score = 0;
            }
        }

        // Clear Rank
        if (ioo.rankmanager.Special_Rank.ContainsKey(instanceId))
        {
            ioo.rankmanager.Special_Rank[instanceId].charptype = 0;
            ioo.rankmanager.Special_Rank[instanceId].rank.Clear();
            ioo.rankmanager.Special_Rank[instanceId].ranknum = 0;
            ioo.rankmanager.Special_Rank[instanceId].Typen = 0;
        }

        ioo.LuaNanager.LuaEventSystem.GetEvent(_LUA_CLEAR_ACTIVITY_RANK).CallLuaFunc();
    }


    /// <summary>
    /// Stores level, start time, effect list and held rewards, then applies the effects through
    /// SetType in list order, so among effects whose prototype has the same type the later one
    /// wins.
    /// </summary>
    void handle_init_vip_s2c(object obj)
    {     //vip魹ｽ魹ｽﾊｼ魹ｽ魹ｽﾐｭ魹ｽ魹ｽ cid1002
        msg_class.init_vip_s2c.Data data=(msg_class.init_vip_s2c.Data)(obj);
        if(data==null)
		{
			return;
		}
        else
        {
            viplevel = data.viplevel;
            start_time = data.start_time;
            effectlist = data.effectlist;
            AwardVip = data.viprewards;

            for (int i = 0; i < effectlist.Count;i++ )
            {
                this.SetType(data.effectlist[i].effectid,data.effectlist[i].effectvalue);
            }

        }
    }
    /// <summary>
    /// Replaces the held reward list and calls AwardVip on panelVipWelfare without checking whether
    /// that panel is open.
    /// </summary>
    void handle_vip_rewards_s2c(object obj)
    {      //ﾃｿ魹ｽ魹ｽ魹ｽﾈ｡ cid 1033
        msg_class.vip_rewards_s2c.Data data=(msg_class.vip_rewards_s2c.Data)(obj);
        if(data==null)
		{
			return;
        }
        else
        {
            AwardVip = data.viprewards;
            LuaManager._instance.CallMethodLua("AwardVip", "panelVipWelfare");
        }
        
    }
    /// <summary>
    /// Replaces the effect list only; SetType is not run, so values derived from effects stay as
    /// last applied until a level-up or single-effect update.
    /// </summary>
    void handle_dayupdate_vip_s2c(object obj)
    {      //魹ｽ魹ｽ魹ｽﾐｸ魹ｽ魹ｽ魹ｽ魹ｽ
        msg_class.dayupdate_vip_s2c.Data data=(msg_class.dayupdate_vip_s2c.Data)(obj);
        if(data==null)
		{
			return;
        }
        else
        {
             effectlist = data.effectlist;
        }
        
    }
    /// <summary>
    /// Takes the new level and effect list, applies every effect again, and then has the main panel
    /// recheck bag fullness after effects such as bag_Number have set capacity.
    /// </summary>
    void handle_levelup_vip_s2c(object obj)
    {  //魹ｽ魹ｽ魹ｽ魹ｽvip魹ｽﾈｼ魹ｽ
        msg_class.levelup_vip_s2c.Data data=(msg_class.levelup_vip_s2c.Data)(obj);
        if(data==null)
		{
			return;
        }
        else
        {
             viplevel = data.level;
                effectlist = data.effectlist;

                for (int i = 0; i < effectlist.Count; i++)
                {
                    this.SetType(effectlist[i].effectid, effectlist[i].effectvalue);
                }

                //魹ｽ魹ｽﾂｻ魹ｽﾑｾ魹ｽ背｣魹ｽ
                if (ioo.uiManager.getUIPanelState("panelMain"))
                {
                    LuaManager._instance.CallMethodLua("IsBagFull", "panelMain");
                }
                
        }
        
        
    }
    /// <summary>
    /// Updates every list entry with the matching effect id in place, then applies the new value
    /// once through SetType.
    /// </summary>
    void handle_update_effectvalue_vip_s2c(object obj)
    {   //魹ｽ魹ｽ魹ｽ魹ｽvip ﾐｧ魹ｽ魹ｽ
        msg_class.update_effectvalue_vip_s2c.Data data=(msg_class.update_effectvalue_vip_s2c.Data)(obj);
        if(data==null)
		{
			return;
        }
        else
        {
            for (int i = 0; i <effectlist.Count;i++ )
            {
                if(effectlist[i].effectid==data.effectinfo.effectid)
                {
                    effectlist[i].effectvalue = data.effectinfo.effectvalue;
                }
            }
            SetType(data.effectinfo.effectid, data.effectinfo.effectvalue);
        }
    }

   

    //魹ｽ豺ｶﾌｲ魹ｽ
    void handle_buy_physical_s2c(object obj)
    {    //魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾉｹ魹ｽ
		// Closes the waiting panel, clears noticeManager.StartCountTime and the title panel's
		// timer when physical is at or above physicalMax, restores main-panel input, refreshes the
		// stage-select panel's physical value and shows the buy-success popup.
		msg_class.buy_physical_s2c.Data data=(msg_class.buy_physical_s2c.Data)(obj);
        ioo.uiManager.DestroyUIPanel("panelWaiting");
         //魹ｽﾇｷ魹ｽ魹ｽﾐｸﾕｿ魹ｽ魹ｽ魹ｽ魹ｽﾜｵﾄｽ魹ｽ魹ｽ魹ｽ
        if (ioo.roleAttrManager.physical >= ioo.roleAttrManager.physicalMax)
        {
            ioo.noticeManager.StartCountTime = false;
            bool stateSetFullWayfare = ioo.uiManager.getUIPanelState("panelInfoTitle");
            if (stateSetFullWayfare)
            {
                LuaManager._instance.CallMethodLua("SetTimeCount", "panelInfoTitle", false);
            }
        }

        #region ﾍｨﾖｪ魹ｽﾏｲ魹ｽ魹ｽﾈ｡ 魹ｽ魹ｽﾍｨﾖｪ
        bool state = ioo.uiManager.getUIPanelState("panelMain");
        // When any of these panels is open the main panel is left as it is; its input is restored
        // only when none of them is.
        if (ioo.uiManager.getUIPanelState("panelSortie") || ioo.uiManager.getUIPanelState("panelTeam") || ioo.uiManager.getUIPanelState("PanelTask") || ioo.uiManager.getUIPanelState("panelActivity") || ioo.uiManager.getUIPanelState("panelBook"))
        {

        }
        else if (state)
        {
            LuaManager._instance.CallMethodLua("HidelimitingInfo", "panelMain",false);
            LuaManager._instance.CallMethodLua("SetClickFunctionTrigger", "panelMain", true);
            LuaManager._instance.CallMethodLua("BoxCollideOpen", "panelMain", true);
        }
        #endregion

        if (ioo.uiManager.getUIPanelState("PanelSelectCustomsPass"))
        {
            LuaManager._instance.CallMethodLua("RefReshPhyiscalValue", "PanelSelectCustomsPass");
        }
        LuaManager._instance.CallMethodLua("ShowBuySuccess", "panelGetItem",BUY_SUCCESS_MSGID);

    }


    /// <summary>
    /// Closes the waiting panel and passes the server result to the get-money Lua event.
    /// </summary>
    void handle_obtainwealth_s2c(object data)
    {
        msg_class.obtainwealth_s2c.Data package = (msg_class.obtainwealth_s2c.Data)data;
        
        Debug.Log("Get Money Times : "+ package.result.ToString());
        ioo.uiManager.DestroyUIPanel("panelWaiting");

        bool state = ioo.uiManager.getUIPanelState("panelQuickGetMoney");

        ioo.LuaNanager.LuaEventSystem.GetEvent(_LUA_GETMONEY_SUCCESS).CallLuaFunc(package.result);
    }


    /// <summary>
    /// Only logs the result and gold of the test_charge reply.
    /// </summary>
    private void hanle_test_charge_s2c(object data)
    {
        msg_class.test_charge_s2c.Data package = (msg_class.test_charge_s2c.Data)data;
        Debug.Log("result :" + package.result.ToString());
        Debug.Log("gold : " + package.gold.ToString());

        Debug.Log("Success!!!!!");

    }

    #endregion


    #region 魹ｽ魹ｽﾑｲ魹ｽ魹ｽ魹ｽﾇｷ魹ｽﾅｾﾅｾ
    /// <summary>
    /// Ignored while the cooldown runs. Otherwise remembers the id for GetChargeInfo, starts the
    /// SDK purchase through BuyFunc, records Get_Buy and starts the cooldown by coroutine name. If
    /// BuyFunc throws, neither Get_Buy nor the cooldown is set.
    /// </summary>
    public void SendChargeMessage(int id)
    {
        if (bClickChargeBtn) return;

        Debug.Log("Charge ID ----  " + id.ToString());
        _currentChargeID = id;
        BuyFunc(id);

        Get_Buy = id;

        StartCoroutine("SDKPayCountTime");
            
    }

    /// <summary>
    /// Shows the waiting panel and sends test_charge_c2s with the charge id and the prototype's
    /// sell_rmb, both cast to ushort.
    /// </summary>
    void TestBuy_After(int id)
    {
        ioo.uiManager.showUIPanel("panelWaiting", (int)UIManager.ePanelType.BasePanel,
             (int)UIManager.ePakType.PAK_LUA_UI);
        Protocharge protocharge = ioo.protoManager.Protocharg.@get(id);

        msg_class.test_charge_c2s.Data sdata = new msg_class.test_charge_c2s.Data();
        sdata.chargeid = (ushort)id;
        sdata.chargemoney = (ushort)protocharge.sell_rmb;
        ioo.networkManager.Send(sdata.msgid, sdata);
    }


    /// <summary>
    /// Holds bClickChargeBtn true for _SHOW_SDK_PAY_DELAY seconds; WaitForSeconds follows scaled
    /// time, so a time scale of 0 keeps the flag set.
    /// </summary>
    IEnumerator SDKPayCountTime()
    {
        bClickChargeBtn = true;

        yield return new WaitForSeconds(_SHOW_SDK_PAY_DELAY);

        bClickChargeBtn = false;
    }

    /// <summary>
    /// StopCoroutine with a name stops every coroutine started under that name on this component,
    /// and the flag clears at once so a new purchase can be sent.
    /// </summary>
    public void StopPaySDKCountTime()
    {
        StopCoroutine("SDKPayCountTime");

        bClickChargeBtn = false;
    }

    /// <summary>
    /// Takes an SDK result code as text, and int.Parse throws on anything non-numeric. Code 0 does
    /// nothing, 1 and 2 only update panelCharge, 3 sends test_charge_c2s for the current product, 4
    /// and 5 log a failure; any other number is ignored, and each branch checks that panelCharge
    /// exists.
    /// </summary>
    public void GetChargeInfo(string codenum)
    {
        Debug.Log("Code Number is " + codenum);
        int num = int.Parse(codenum);
        switch (num)
        {
            case 0:
                {
                    break;
                }
            case 1:
                {
                    _bCanSendCharge = false;
                    if (panelCharge.instance != null)
                    {
                        panelCharge.instance.SetShowContent(1);
                    }
                    break;
                }
            case 2:
                {
                    if (panelCharge.instance != null)
                    {
                        panelCharge.instance.SetShowContent(2);
                    }
                    break;
                }
            case 3:
                {
                    // Uses the id stored by SendChargeMessage, so the report is for the latest
                    // purchase started there.
                    Protocharge protocharge = ioo.protoManager.Protocharg.@get(_currentChargeID);
                    msg_class.test_charge_c2s.Data package = new msg_class.test_charge_c2s.Data();
                    package.chargeid = ((ushort)_currentChargeID);
                    package.chargemoney = ((ushort)protocharge.sell_rmb);
                    ioo.networkManager.Send(package.msgid, package);
                    Debug.Log("-=------------------Send Message :"+package.chargeid.ToString()+"-----------"+package.chargemoney.ToString());
                    _bCanSendCharge = true;
                    if (panelCharge.instance != null)
                    {
                        panelCharge.instance.SetShowContent(3);
                    }
                    break;
                }
            case 4:
                {
                    Debug.Log("-------------------Charge Failed!!!!!!");
                    _bCanSendCharge = true;
                    if (panelCharge.instance != null)
                    {
                        panelCharge.instance.SetShowContent(4);
                    }
                    break;
                }
            case 5:
                {
                    Debug.Log("-------------------Charge Error!!!!!!");
                    _bCanSendCharge = true;
                    if (panelCharge.instance != null)
                    {
                        panelCharge.instance.SetShowContent(5);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Builds a '#'-separated text of uid, item name, ids, money values, role id, name and level
    /// ending with the special string, then calls the SDK Buy with the product fields, the special
    /// string and a JSON of server id, account and prototype id.
    /// </summary>
    public void BuyFunc(int paramID)
    {
        string data = string.Empty;
        data = data + SdkManagers.Instance.UID + "#";
        Protocharge tempInfo = ioo.protoManager.Protocharg.@get(paramID);
        data = data + tempInfo.real_ItemName + "#";
        data = data + tempInfo.real_ID.ToString() + "#";
        data = data + tempInfo.real_Money.ToString() + "#";
        data = data + tempInfo.real_GameMoney.ToString() + "#";

        string cidNumber = ioo.LoginClass.CurrentAndroidCID.ToString() + ioo.LoginClass.currentServerID.ToString();


        data = data + ioo.roleAttrManager.roleid.ToString() + "#";

        data = data + ioo.roleAttrManager.name + "#";
        data = data + ioo.roleAttrManager.level.ToString() + "#";
        string special = getChargeSpecialString(paramID);
        data += special;

        Debug.Log("Test String : " + data);

        JsonData jsonData = new JsonData();
        jsonData["sid"] = ioo.LoginClass.currentServerID.ToString();
        jsonData["account"] = ioo.LoginClass.newAccountName;
        jsonData["gid"] = tempInfo.id.ToString();//魹ｽ魹ｽﾒｵ魹ｽGID ﾍｨ魹ｽ魹ｽGID魹ｽ魹ｽﾈ｡魹ｽ魹ｽ魹ｽﾃｻ魹ｽ魹ｽ魹ｽ
        string roleJson = jsonData.ToJson();
        SdkManagers.Instance.Buy(tempInfo.real_ID.ToString(), tempInfo.real_ItemName, tempInfo.real_Detail, tempInfo.real_Money,
                1, special, roleJson,tempInfo);
    }

    /// <summary>
    /// 魹ｽ魹ｽﾑｲ魹ｽﾌｶ魹ｽ魹ｽ ﾊｱ魹ｽ==魹ｽ魹ｽ魹ｽﾊｶ魹ｽ==cid
    /// </summary>
    public string getChargeSpecialString(int paramID, bool bUseiOSCID = false)
    {
        // The result is serverId@serverTime@paramID@ followed by the hash of
        // serverTime*serverId*cid*UID*paramID, so server 7, time 1000 and id 101 give
        // "7@1000@101@" and then the text CalculateMd5Str returns.
        string serverTime = ioo.noticeManager.GetTime().ToString();
        string specialString = ioo.LoginClass.currentServerID.ToString() + "@";
        specialString = specialString  + serverTime + "@";
        specialString = specialString + paramID.ToString() + "@";

        string cidStr = string.Empty;
        // bUseiOSCID changes only the cid inside the hashed text; the readable part of the result
        // never contains the cid.
        if (bUseiOSCID)
        {
            cidStr = "20";
        }
        else
        {
            cidStr = ioo.LoginClass.CurrentAndroidCID.ToString();
        }
        string md5String = serverTime + "*" + ioo.LoginClass.currentServerID.ToString() + "*" + cidStr + "*" + 
                           ioo.LoginClass.UID + "*" + paramID.ToString();
        md5String = UtilString.CalculateMd5Str(System.Text.Encoding.Default.GetBytes(md5String), true);
        
        specialString += md5String;
        return specialString;
    }

    #endregion

    #region 魹ｽ魹ｽﾑｲ
    /// <summary>
    /// 魹ｽ魹ｽ魹ｽ魹ｽﾗｰ魹ｽθｻ魹ｽﾈ｡
    /// </summary>
    public Dictionary<int,Protopraydata> GetProtoPrayDataList()
    {

        // Keeps the pray rows whose armylevel range, lower bound included and upper excluded,
        // holds the role level, keyed by type minus 1; level 30 matches 20 to 40 and 30 to 50 but
        // not 10 to 30. Two matching rows of one type make Add throw.
        Dictionary<int,Protopraydata> tempPropPrayDataList = new Dictionary<int,Protopraydata>();

        Dictionary<int, Protopraydata> protoPrayDataList = ioo.protoManager.ProtoPrayDataMgrTabel.@get();
        int currentLevel = ioo.roleAttrManager.level;
        foreach (var item in protoPrayDataList)
        { 
            if(currentLevel >= item.Value.armylevel[0]&& currentLevel < item.Value.armylevel[1])
            {
                tempPropPrayDataList.Add(item.Value.type-1,item.Value);
            }
        }
        return tempPropPrayDataList;
    }
    void handle_init_pray_s2c(object data)
    {
        msg_class.init_pray_s2c.Data package = (msg_class.init_pray_s2c.Data)data; ;
        Debug.Log("---------------Diamond Count :" + package.diamondcount.ToString());
        Debug.Log("---------------Diamond Time :" + package.diamondtime.ToString());
        Debug.Log("----------------firstprayflag :" + package.firstprayflag.ToString());
        Debug.Log("---------------normalcount :" + package.normalcount.ToString());
        Debug.Log("------------------normaldaycount :" + package.normaldaycount.ToString());
        Debug.Log("----------------normaltime :" + package.normaltime.ToString());
        // Copies the counts and starts each countdown only when its time is not 0; with a time of
        // 0 a running countdown keeps its flag, and its next tick reaches 0 and stops it.
        DiamondFreeCount = (int)package.diamondcount;
        GoldFreeCount = (int)package.normalcount;
        GoldFreeCountMax = (int)package.normaldaycount;
        Debug.Log("----------------------Diamond Lottery Total Count : "+ package.diamondallcount.ToString());
        DiamondTotalCount = (int)package.diamondallcount;

        _diamondCountDownTime = (int)package.diamondtime;
        _goldCountDownTime = (int)package.normaltime;
        if (_diamondCountDownTime != 0)
        {
            _bStartDiamondCountDown = true;
        }
        if (_goldCountDownTime != 0)
        {
            _bStartGoldCountDown = true;
        }


        if (ioo.uiManager.getUIPanelState("panelLottery"))
        {
            LuaManager._instance.CallMethodLua("init", "panelLottery");
        }
    }

    void handle_single_pray_s2c(object data)
    {
        // Updates the free count and countdown of the currency drawn, restarting the countdown for
        // any time of 0 or more, then the diamond total, lottery labels and the 3D draw animation
        // follow and the waiting panel closes.
        msg_class.single_pray_s2c.Data package = (msg_class.single_pray_s2c.Data)data;
        foreach (msg_class.items item in package.itemlist)
        {
            Debug.Log("****************** itemID : " + item.item_protoid.ToString());
            Debug.Log("****************** itemNum : " + item.item_num.ToString());
            Debug.Log("****************** itemLevel : " + item.item_level.ToString());
        }


        Debug.Log("******************Time : " + package.time.ToString());
        Debug.Log("******************Count : " + package.count.ToString());
        
        if (package.praytype == (int)GameDefine_ex.LOTTERY_ITEM_TYPES.LOTTERY_ITEM_TYPES_GOLD)
        {
            GoldFreeCount = (int)package.count;
            if (package.time >= 0)
            {
                _goldCountDownTime = (int)package.time;
                _bStartGoldCountDown = true;
            }
        }
        else if (package.praytype == (int)GameDefine_ex.LOTTERY_ITEM_TYPES.LOTTERY_ITEM_TYPES_DIAMOND)
        {
            DiamondFreeCount = (int)package.count;
            if (package.time >= 0)
            {
                _diamondCountDownTime = (int)package.time;
                _bStartDiamondCountDown = true;
            }
        }
        Debug.Log("----------------------Diamond Lottery Total Count : " + package.diamondallcount.ToString());
        DiamondTotalCount = (int)package.diamondallcount;
        LuaManager._instance.CallMethodLua("RefreshLotteryCount", "panelLottery");

        if (PanelLottery3D.instance != null)
        {
            PanelLottery3D.instance.ItemList = package.itemlist;
            PanelLottery3D.instance.LotterySuccess_Animation(package.praytype);
        }
        ioo.uiManager.DestroyUIPanel("panelWaiting");
    }

    void handle_series_pray_s2c(object data)
    {
        // A series draw updates only the diamond total and plays the animation; free counts and
        // countdowns stay as they were.
        msg_class.series_pray_s2c.Data package = (msg_class.series_pray_s2c.Data)data;
        foreach (msg_class.items item in package.itemlist)
        {
            Debug.Log("****************** itemID : " + item.item_protoid.ToString());
            Debug.Log("****************** itemNum : " + item.item_num.ToString());
            Debug.Log("****************** itemLevel : " + item.item_level.ToString());
        }

        Debug.Log("----------------------Diamond Lottery Total Count : " + package.diamondallcount.ToString());
        DiamondTotalCount = (int)package.diamondallcount;

        if (PanelLottery3D.instance != null)
        {
            PanelLottery3D.instance.ItemList = package.itemlist;
            PanelLottery3D.instance.LotterySuccess_Animation(package.praytype);
        }
        ioo.uiManager.DestroyUIPanel("panelWaiting");
    }
    #endregion

    #region 魹ｽ魹ｽ魹ｽﾝｴ魹ｽ魹ｽ魹ｽ
    void goldFreeTimeCountDown_Update()
    {
        // Lowers the gold countdown once per gathered second of scaled time and stops it at 0;
        // panelLottery gets every new value, the final 0 included. The extra beyond one second is
        // dropped when the counter resets.
        if (_bStartGoldCountDown == false) return;

        _timeCounterGold += Time.deltaTime;
        if (_timeCounterGold >= 1.0f)
        {
            _timeCounterGold = 0;
            _goldCountDownTime -= 1;
            if (_goldCountDownTime <= 0)
            {
                _goldCountDownTime = 0;
                _bStartGoldCountDown = false;
            }
            if (ioo.uiManager.getUIPanelState("panelLottery"))
            {
                LuaManager._instance.CallMethodLua("SetGoldCountDown", "panelLottery", _goldCountDownTime);
            }
        }
    }

    void diamondFreeTimeCountDown_Update()
    {
        // Same countdown as the gold one, for diamond draws and the diamond label.
        if (_bStartDiamondCountDown == false) return;

        _timeCounterDiamond += Time.deltaTime;
        if (_timeCounterDiamond >= 1.0f)
        {
            _timeCounterDiamond = 0;
            _diamondCountDownTime -= 1;
            if (_diamondCountDownTime <= 0)
            {
                _diamondCountDownTime = 0;
                _bStartDiamondCountDown = false;
            }
            if (ioo.uiManager.getUIPanelState("panelLottery"))
            {
                LuaManager._instance.CallMethodLua("SetDiamondCountDown", "panelLottery", _diamondCountDownTime);
            }
        }
    }
    #endregion

    /// <summary>
    /// 魹ｽ魹ｽ魹ｽ魹ｽﾇｷ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾅｻ}
    /// </summary>
    /// <returns></returns>
    public bool CheckActivityID(int id)
    {
        // True when any state, open or not, has arrived for the id.
        bool state = ALLactivitystates.ContainsKey(id);
        return state;
    }


    /// <summary>
    /// Looks up the effect prototype and switches on its type. Some cases keep the server value,
    /// some the prototype's table value and some the table value minus the server value:
    /// DLC_Activity with table value 5 and server value 2 sets DLC_ActivityMaxTimes to 3. SendGift
    /// stores nothing.
    /// </summary>
    void SetType(uint type, ushort value)
    {
        


        Protovipeffect data = ioo.protoManager.Portovipeffect.@get((int)type);
      
        switch (data.type)
        { 
            case (int)VipType.power:
                Powernum_1 = value;
                LuaManager._instance.CallMethodLua("DistBuyPower", "panelMessageBox", value);
                break;
            case (int)VipType.Zhaocai:  
                GetMoney = value;
                break;
            case (int)VipType.ZhaocaiTimes:
                GetMoneyTimes = value;
                break;
            case (int)VipType.EquipImproveAddExpPercent://ﾗｰ魹ｽ魹ｽ遲ｻﾞｲ魹ｽ
                ioo.roleAttrManager.EquipImproveAddExpPercent = value;
                break;
            case (int)VipType.SendGift:
                break;
            case (int)VipType.bag_Number:
                
                ioo.roleAttrManager.BagTypeMaxNum = value;
                break;
            case (int)VipType.store_refresh:
                ioo.roleAttrManager.Store_Refresh = data.value;
                break;
            case (int)VipType.store_butteam:
                ioo.roleAttrManager.Buy_StoreTimes = data.value;
                break;
            case (int)VipType.everypass_TeamEaster:
                ioo.roleAttrManager.TeamRebornTimes = data.value;
                break;
            case (int)VipType.Every_person:
                ioo.roleAttrManager.SingleHeroRebornTimes = data.value;
                break;
                
            case (int)VipType.DLC_Activity:
                ioo.roleAttrManager.DLC_ActivityMaxTimes = data.value - value;
                break;
            case (int)VipType.Buy_Activity:
                ioo.roleAttrManager.Buy_ActivityMaxTimes = data.value- value;
                break;
            case (int)VipType.BossLevel_Activity:
                ioo.roleAttrManager.BossLevel_Activity = data.value - value;
                ioo.roleAttrManager.Big_BossNum_Activity = data.value;
                break;
            case (int)VipType.WarfareDance_Activity:
                ioo.roleAttrManager.Store_WarfareDanceRefresh = data.value;
                break;
            
            case (int)VipType.AdventurerKing_Activity:
                ioo.roleAttrManager.Store_AdventurerKingRefresh = data.value;
                break;
            case (int)VipType.Activity_KillZone_BuyTimes:
                ioo.roleAttrManager.Activity_BuyTimes_KillZone = data.value - value;
                break;
            case (int)VipType.Activity_Ip_BuyTimes:
                ioo.roleAttrManager.Activity_BuyTimes_IpZone = data.value;
                
                break;
            case (int)VipType.Arena_BuyPKTimes:
                ioo.roleAttrManager.Arena_BuyPKTimes = data.value - value;
                break;
            case (int)VipType.Activity_BigR_BuyTimes:
                ioo.roleAttrManager.Activity_BuyTimes_BigRZone = data.value;
                break;
            case (int)VipType.Activity_MazeZone_BuyTimes:
                ioo.roleAttrManager.Activity_BuyTimes_MazeZone = data.value - value;
                break;
            case (int)VipType.Activity_BCoin_BuyTimes:
                ioo.roleAttrManager.Store_BCoinRefresh = data.value;
                break;
            case (int)VipType.TreasureImproveAddExpPercent:
                ioo.roleAttrManager.TreasureImproveAddExpPercent = value;
                break;
            // Effect types of five or more digits go to ActivityItemRef under type/1000, so type
            // 12034 stores its table value under key 12; shorter types not listed are ignored.
            default:
                if (data.type.ToString().Length >= 5)
                {
                    int Cid = data.type/1000;
                    if (ActivityItemRef.ContainsKey(Cid))
                    {
                        ActivityItemRef[Cid] = data.value;
                    }
                    else
                    {
                        ActivityItemRef.Add(Cid, data.value);
                    }
                }
                break;
        }
    }
    public int GetMaxTimes_GetMoney()
    {
        // Scans the effect ids of the current VIP level in the prototype tables for a Zhaocai
        // effect; the last one found wins, and with none BigMoney keeps its previous value.
        List<int> GetMaxTime = ioo.protoManager.protoVip.@get(viplevel).effectlist;
        for (int l = 0; l < GetMaxTime.Count;l++ )
        {
            if(ioo.protoManager.Portovipeffect.@get(GetMaxTime[l]).type==(int)VipType.Zhaocai)
            {
                BigMoney = ioo.protoManager.Portovipeffect.@get(GetMaxTime[l]).value;
               
            }
        }
        return BigMoney;
    }

    
    /// <summary>
    /// 魹ｽ魹ｽﾈ｡selectVip魹ｽﾚｼ魹ｽﾍｼ魹ｽ魹ｽ
    /// </summary>
    /// <param name="vipLevel"></param>
    /// <returns></returns>
    public List<AwardItem> GetRewardConf(int vipLevel)
    {
        // Rebuilds the shared list with one AwardItem taken from the first three reward_item
        // entries, as item, count and effect; reward_item needs at least three entries.
        curVipRewardList.Clear();
        Protovip tempVip =ioo.protoManager.protoVip.@get(vipLevel);
        AwardItem item = new AwardItem();
        item.gift_item = tempVip.reward_item[0];
        item.gift_num = tempVip.reward_item[1];
        item.gift_effect = tempVip.reward_item[2];
        curVipRewardList.Add(item);

        return curVipRewardList;
    }
    public int GetMaxTime_SendGift()
    {
        // Same scan as GetMaxTimes_GetMoney, for the SendGift effect; with none found the cached
        // value is returned unchanged.
        List<int> GetMaxTime = ioo.protoManager.protoVip.@get(viplevel).effectlist;
        for (int l = 0; l < GetMaxTime.Count; l++)
        {
            if (ioo.protoManager.Portovipeffect.@get(GetMaxTime[l]).type == (int)VipType.SendGift)
            {
                MaxTime_SendGift = ioo.protoManager.Portovipeffect.@get(GetMaxTime[l]).value;

            }
        }
        return MaxTime_SendGift;
    }
    void handle_hero_gift_s2c(object obj)
    {
        // The waiting panel closes first, even when the data is null; the gift count changes only
        // for heroes heroAttrManager already tracks.
        if (ioo.uiManager.getUIPanelState("panelWaiting"))
        {
            ioo.uiManager.DestroyUIPanel("panelWaiting");
        }
        msg_class.hero_gift_s2c.Data data = (msg_class.hero_gift_s2c.Data)obj;
        if (data == null)
        {
            return;
        }

        intimate = data.intimate;

        ulong heroId = data.heroid;
        ushort giftNum = data.giftnum;
        if (ioo.heroAttrManager.hero_giftnum.ContainsKey(data.heroid))
        {
            ioo.heroAttrManager.hero_giftnum[data.heroid] = (uint)data.giftnum;
        }
        LuaManager._instance.CallMethodLua("FisihSendInfo", "panelRoleUp");
    }


    void handle_hero_timeequip_on_s2c(object obj)
    {
        // The on and off replies both call the same Lua refresh on panelHeroGrowUp.
        LuaManager._instance.CallMethodLua("ReceiveHeroTimeEquipOnMsg", "panelHeroGrowUp");
    }

    void handle_hero_timeequip_off_s2c(object obj)
    {
        LuaManager._instance.CallMethodLua("ReceiveHeroTimeEquipOnMsg", "panelHeroGrowUp");
    }


    void handle_hero_timeequip_combin_s2c(object obj)
    {
        // Marks the slot as new in itemManager, and refreshes the bag and highlights the slot when
        // the bag panel is open.
        msg_class.hero_timeequip_combin_s2c.Data data = (msg_class.hero_timeequip_combin_s2c.Data)obj;
        ioo.itemManager.ListNewClothes.Add(data.slotid);
        if (ioo.uiManager.getUIPanelState("panelBag"))
        {
            LuaManager._instance.CallMethodLua("RefreshBag", "panelBag");
            LuaManager._instance.CallMethodLua("SceelcdAlpha", "panelBag", data.slotid);//魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾂｶﾑｷ魹ｽﾗｰ
        }

    }
    #endregion
    //魹ｽ魹ｽ魹ｽ魹ｽﾌｳ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ
    private string Time_ = "";
    public void _Onclick()  //魹ｽ魹ｽ魹ｽ魹ｽ
    {
        // Builds today's key from year, month and day of networkManager._rcvHeartTime plus the
        // role id, joined by underscores, and stores set_on under it when nothing is there; Time_
        // stays set for the Getvlave and Set_String_Vlave calls that follow.
        int year = ioo.noticeManager.GetYear(ioo.networkManager._rcvHeartTime);
        int month = ioo.noticeManager.GetMonth(ioo.networkManager._rcvHeartTime);
        int day=ioo.noticeManager.GetDay(ioo.networkManager._rcvHeartTime);

        Time_ = year+"_"+month+"_"+day+"_"+ioo.roleAttrManager.roleid.ToString();

        string String_Key = PlayerPrefs.GetString(Time_);

        if (string.IsNullOrEmpty(String_Key))
        {
            PlayerPrefs.SetString(Time_, set_on);
        }
        else
        {
            string Stringg = PlayerPrefs.GetString(Time_);

        }    
    }

    public void Set_String_Vlave(int id)
    {
        // Turns the flag at index id from '0' into '1' in today's stored text; an index past the
        // end or a flag already '1' leaves the text as it was.
        string Stringg = PlayerPrefs.GetString(Time_);
        char[] _chacter = Stringg.ToCharArray();

        for (int i = 0; i < _chacter.Length;i++ )
        {
            if(i==id && _chacter[i]=='0')
            {
                _chacter[i]='1';
            }
        }
        string __chacter = new string(_chacter);

        PlayerPrefs.SetString(Time_, __chacter);
        
    }

    /// <summary>
    /// 魹ｽﾔｳ豐ｫ魹ｽﾐｿﾛｵ魹ｽﾏｵﾍｳ
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public char Getvlave(int id)
    {
        // Returns the flag at index id, or '0' when the stored text is too short; for "0100" index
        // 1 gives '1' and index 7 gives '0'.
        string Stringg = PlayerPrefs.GetString(Time_);

        for (int i = 0; i < Stringg.Length; i++)
        {
            if (i == id)
            {
                return Stringg[i];
            }
        }
        return '0';
    }

    /// <summary>
    /// 魹ｽ魹ｽ魹ｽﾇｸ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾈ｡
    /// </summary>
    /// <returns></returns>
    public int Grow_Award()
    {
        // Counts fund rows the role level has reached that are not in Get_GrowMoney; at level 40
        // with rows at levels 10, 30 and 50 and the level-10 row claimed, it returns 1.
        int num=0;
        foreach (KeyValuePair<int,Protogrowupfund> item in ioo.protoManager.Protogrowupfund.@get())
        {
            if(ioo.roleAttrManager.level>= item.Value.levellimit && !Get_GrowMoney.Contains((ushort)item.Value.id))
            {
                num++;
            }
        }
        return num;
    }
    /// <summary>
    /// 魹ｽ犒｢ 魹ｽﾗｳ魹ｽﾗｰ魹ｽ
    /// </summary>
    /// <returns></returns>
    public int Luxury_TopUp()
    {
        // Returns -1 when there is no first charge and today's flag 1 is '0', 0 when there is no
        // first charge but the flag is set, 1 or 2 for the states 1 and 2, and -2 for any other
        // state.
        if (ioo.mallmanger.Firstchargereward == 0)
        {
            if (ioo.mallmanger.Getvlave(1)=='0')
            {
                return -1;
            }
            return 0;
        }
        else if (ioo.mallmanger.Firstchargereward == 1)
        {
            return 1;
        }
        else if (ioo.mallmanger.Firstchargereward == 2)
        {
            return 2;
        }
        return -2;
    }

    /// <summary>
    /// 魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾟｽﾇｷ魹ｽ ﾂｷ
    /// </summary>
    /// <returns></returns>
    public int Grow_Top()
    {
        // An unbought fund gives -1 or 0 from today's flag 2; a bought one gives 1 when no row is
        // claimable and 2 when Grow_Award finds at least one.
        if (ioo.mallmanger.Grow_buyAward == 0)
        {
            if (ioo.mallmanger.Getvlave(2) == '0')
            {
                return -1;
            }
            return 0;
        }
        else
        {
            if (Grow_Award() <= 0)
            {
                return 1;
            }
            return 2;
        }
    }
    /// <summary>
    /// ﾔｶ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾇｷ魹ｽﾗｰ魹ｽ ﾂｷ
    /// </summary>
    /// <returns></returns>
    public int Month_Award()
    {
        // Same flag pattern as the others, using index 3, for a monthly state of 0; state 1 gives
        // 1 and any other state -2.
        if (ioo.mallmanger.Month_StartAward == 0)
        {
            if (ioo.mallmanger.Getvlave(3) == '0')
            {
                return -1;
            }
            return 0;
        }
        else if (ioo.mallmanger.Month_StartAward == 1)
        {
            return 1;
        }
        else
        {
            return -2;
        }
    }
    /// <summary>
    /// ﾊ｣魹ｽ魹ｽ魹ｽﾙｺ魹ｽ
    /// </summary>
    /// <returns></returns>
    public int ALL_walfera()
    {
        //魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾝｺ魹ｽ
        ioo.mallmanger._Onclick();
        // Sums the welfare hints once today's flags exist: first charge adds 1 for -1 or 1, the
        // fund adds 1 for -1 or the claimable row count for 2, the monthly card adds 1 for -1 or
        // 1. An unclaimed first charge with flag '0', three claimable fund rows and monthly state
        // 2 give 1 + 3 + 0 = 4.
        count_text = 0;
        //魹ｽ魹ｽ魯
        if(Luxury_TopUp()==-1)
        {
            count_text = count_text+1;
        }
        else if (Luxury_TopUp() == 1)
        {
            count_text = count_text + 1;
        }
        else
        {
            count_text=count_text;
        }
        //魹ｽ魹ｽ魹ｽ魹ｽﾟｱ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ
        if (Grow_Top() == -1)
        {
            count_text = count_text + 1;
        }
        else if (Grow_Top() == 2)
        {
            count_text = count_text + Grow_Award();
        }

        //ﾔｶ魹ｽ魹ｽﾑｺ魹ｽ
        if (Month_Award() == -1)
        {
            count_text = count_text + 1;
        }
        else if (Month_Award() == 1)
        {
            count_text = count_text+1;
        }

        return count_text;
    }
    /// <summary>
    /// ﾏｲ魹ｽ魹ｽﾇｷ魹ｽﾌ｡魹ｽ魹ｽ魹ｽﾗ｣魹ｽ
    /// </summary>
    /// <returns></returns>
    public bool IsHaveFirstChagerAward()
    {
        // Tiers by firstChageNumber: 1 to 50000 allows one claim, 50001 to 99999 two, 100000 and
        // above three; true while fewer awards than that have been claimed, and false for 0.
        if (firstChageNumber > 0 && firstChageNumber <= 50000 && getedAwardIDList.Count < 1)
        {
            return true;
        }

        if (firstChageNumber > 50000 && firstChageNumber < 100000 && getedAwardIDList.Count < 2)
        {
            return true;
        }

        if (firstChageNumber >= 100000 && getedAwardIDList.Count < 3)
        {
            return true;
        }

        return false;
    }
    public int CanGetFirstChargeCount()
    {
        // Same tiers, returning how many claims are left; 70000 with one claimed gives 2 - 1 = 1.
        if (firstChageNumber > 0 && firstChageNumber <= 50000 && getedAwardIDList.Count < 1)
        {
            return 1;
        }

        if (firstChageNumber > 50000 && firstChageNumber < 100000 && getedAwardIDList.Count < 2)
        {
            return 2 - getedAwardIDList.Count;
        }

        if (firstChageNumber >= 100000 && getedAwardIDList.Count < 3)
        {
            return 3 - getedAwardIDList.Count;
        }

        return 0;
    }
    public int LimittimeAndLimitBuy()
    {
        // Returns the id of the first time-limit mall activity in dictionary order, open or not,
        // or 0 when there is none.
        foreach (KeyValuePair<int, ActivityState> item in ALLactivitystates)
        {
            Protoactivity protoActivity = ioo.protoManager.Proto_Activty.@get((int)item.Value.activityid);
            if (protoActivity.type == (byte)LimitedActivityType.TIME_LIMIT_MALL)
            {
                return (int)item.Value.activityid;
            }
        }
        return 0;
    }

    public bool GoinBag(int id, int num)
    {
        // Puts one id and count into the reused lists and returns itemManager.IsBagFull's answer
        // for them.
        Bagid.Clear();
        Bagnum.Clear();
        Bagid.Add(id);
        Bagnum.Add(num);
        return ioo.itemManager.IsBagFull(Bagid, Bagnum);
    }
    public int Vip_Award(int key)
    { 
        // 1 when the level is in AwardVip, else 0; key is cast to byte, so 256 checks level 0.
        if(AwardVip.Contains((byte)key))
        {
            return 1;
        }
        return 0;
    }

    private void Hand_package_add_s2c(object obj)
    {
        // Every reply counts toward isOver, a null one included, but only a non-null reply stores
        // its page's added slots, refreshes the bag and main panels and can show the popup.
        msg_class.package_add_s2c.Data data = (msg_class.package_add_s2c.Data)(obj);

        num++;
        if (data != null)
        {
            if (BagAddnums.ContainsKey((int)data.pageid))
            {
                BagAddnums[(int)data.pageid] = (int)data.add_num;
            }
            else
            {
                BagAddnums.Add((int)data.pageid, (int)data.add_num);
            }

            if (ioo.uiManager.getUIPanelState("panelBag"))
            {
                // PageidChangeType turns the page id back into the bag type that the Lua label
                // function takes.
                LuaManager._instance.CallMethodLua("SetItemTotalNumLabel", "panelBag", ioo.itemManager.GetCount(data.pageid),PageidChangeType(data.pageid),true);

                if (ioo.uiManager.getUIPanelState("panelMain"))
                {
                    LuaManager._instance.CallMethodLua("IsBagFull", "panelMain");
                }
                LuaManager._instance.CallMethodLua("InitFullHint", "panelBag");
            }

            if (ioo.uiManager.getUIPanelState("panelWaiting"))
            {
                ioo.uiManager.DestroyUIPanel("panelWaiting");
            }

            if (num >= isOver)
            {
                LuaManager._instance.CallMethodLua("ShowUI", "panelGetItem", BUY_SUCCESS_MSGID);
                num = 0;
                isOver = 0;
            }
        }
    }

    void Hand_package_add_init_s2c(object obj)
    {
        // A null message changes nothing, and page ids missing from the list keep their earlier
        // counts.
        msg_class.package_add_init_s2c.Data data = (msg_class.package_add_init_s2c.Data)(obj);
        if (data != null)
        {
            foreach(msg_class.package_add item in data.add_list)
            {
                // A page id already stored, by an earlier init or a repeat, takes the new number.
                BagAddnums[(int)item.package_pageid] = (int)item.add_num;
            }
       
        }
            
    }

    public int GetBuyBagNum(int type)
    {
        // TryGetValue leaves num at 0 on a miss; type 1 looks up page 5, and an unknown type looks
        // up page 0.
        int num = 0;
        BagAddnums.TryGetValue(TypeChangePageid(type), out num);
       
        return num;
    }
    public int TypeChangePageid(int type)
    { 
        // Bag type to page id: 1 to 5, 2 to 3, 3 to 6, 4 to 7, 5 to 4, anything else to 0;
        // PageidChangeType reverses these five pairs exactly.
        int DicKey = 0;
        if (type == 1)
        {
            DicKey = 5;
        }
        else if(type == 2)
        {
            DicKey = 3;
        }
        else if (type == 3)
        {
            DicKey = 6;
        }
        else if (type == 4)
        {
            DicKey = 7;
        }
        else if (type == 5)
        { 
            DicKey = 4;
        }
        return DicKey;
    }
    public int PageidChangeType(int pageid)
    {
        int Ctype = 0;
        if (pageid == 5)
        {
            Ctype = 1;
        }
        else if (pageid == 3)
        {
           Ctype = 2;
        }
        else if (pageid == 6)
        {
            Ctype = 3;
        }
        else if (pageid == 7)
        {
            Ctype = 4;
        }
        else if (pageid == 4)
        {
            Ctype = 5;
        }
        return Ctype;
    }
    void Hand_actbigrday_init_s2c(object obj)
    {
        // Takes the message's state list as bigRList; a null message changes nothing.
        msg_class.actbigrday_init_s2c.Data data = (msg_class.actbigrday_init_s2c.Data)(obj);
        if (data == null)
	        {
		          return;
	        }
	        else
	        {
                bigRList = data.state_list;
                if (ioo.uiManager.getUIPanelState("panelActivity"))
                {
                }
	        }
    }
    void Hand_actbigrday_clear_rank_s2c(object obj)
    {
        // Empties bigRList, resets the game levels through ClearGameLevel, clears panel scores and
        // fires the clear-rank event; unlike the chapter version it leaves Ip_Rank as it is.
        msg_class.actbigrday_clear_rank_s2c.Data data = (msg_class.actbigrday_clear_rank_s2c.Data)(obj);
      
           if(data!=null)
               {
                   bigRList.Clear();
                   ioo.gameLevelMgr.ClearGameLevel();
                   LuaManager._instance.CallMethodLua("ClearScore", "panelActivity");
                   ioo.LuaNanager.LuaEventSystem.GetEvent(_LUA_CLEAR_ACTIVITY_RANK).CallLuaFunc();
               }
    }
    void Hand_actbigrday_update_state_s2c(object obj)
    {
        msg_class.actbigrday_update_state_s2c.Data data = (msg_class.actbigrday_update_state_s2c.Data)(obj);
        if (data == null)
        {
            return;
        }
        else
        {
            FindInbigRList(data.actid, (int)data.instanceid, data.times);
        }
    }
    void FindInbigRList(int actid, int instanceid, int times)
    {
        // Sets times on every entry matching actid and instanceid, cast to byte, so 300 is stored
        // as 44.
        for (int i = 0; i < bigRList.Count; i++)
        {
            if (bigRList[i].actid == actid)
            {
                for (int j = 0; j < bigRList[i].times.Count; j++)
                {
                    if (bigRList[i].times[j].instanceid == instanceid)
                    {
                        bigRList[i].times[j].times = (byte)times;
                    }
                }
            }
        }
    }
    void Hand_actbigrday_buy_times_s2c(object obj)
    {
        // The waiting panel closes even for null data, and only the detail panel is told;
        // panelActivity is not called here.
        msg_class.actbigrday_buy_times_s2c.Data data = (msg_class.actbigrday_buy_times_s2c.Data)(obj);
        if (data != null)
        {
            AddBuyTimesBigR(data);
        }
        ioo.uiManager.DestroyUIPanel("panelWaiting");
        if (ioo.uiManager.getUIPanelState("panelActivityDetail"))
        {
            ioo.LuaNanager.CallMethodLua("BuyTimesSuccess", "panelActivityDetail");
        }
    }
    void AddBuyTimesBigR(msg_class.actbigrday_buy_times_s2c.Data d)
    {
        // Copies buy_times to every entry with the actid and times to each of its matching
        // instances.
        for (int i = 0; i < bigRList.Count; i++)
        {
            if (bigRList[i].actid == d.actid)
            {
                bigRList[i].buy_times = d.buy_times;
                for (int j = 0; j < bigRList[i].times.Count; j++)
                {
                    if (bigRList[i].times[j].instanceid == d.instanceid)
                    {
                        bigRList[i].times[j].times = d.times;
                    }
                }
            }
        }
    }
    void Hand_actchapt_init_s2c(object obj)
    {
        // Takes the message's state list as ipList and has panelActivity update its time when it
        // is open.
        msg_class.actchapt_init_s2c.Data data = (msg_class.actchapt_init_s2c.Data)(obj);
        if (data == null)
        {
            return;
        }
        else
        {
            ipList = data.state_list;
            if (ioo.uiManager.getUIPanelState("panelActivity"))
            {
                LuaManager._instance.CallMethodLua("ChangeTime", "panelActivity");
            }
        }
    }
    void Hand_actchapt_clear_rank_s2c(object obj)
    {
        // Empties ipList and Ip_Rank, resets the game levels, clears panel scores and fires the
        // clear-rank event.
        msg_class.actchapt_clear_rank_s2c.Data data = (msg_class.actchapt_clear_rank_s2c.Data)(obj);

        if (data != null)
        {
            ipList.Clear();
            ioo.rankmanager.Ip_Rank.Clear();
            ioo.gameLevelMgr.ClearGameLevel();
            LuaManager._instance.CallMethodLua("ClearScore", "panelActivity");
            ioo.LuaNanager.LuaEventSystem.GetEvent(_LUA_CLEAR_ACTIVITY_RANK).CallLuaFunc();
        }
    }
    void Hand_actchap_update_state_s2c(object obj)
    {
        msg_class.actchapt_update_state_s2c.Data data = (msg_class.actchapt_update_state_s2c.Data)(obj);

        if (data == null)
        {
            return;
        }
        else
        {
            FindInipList(data.actid, (int)data.instanceid, data.times);
        }
    }
    void FindInipList(int actid, int instanceid, int times)
    {
        // Same in-place update as FindInbigRList, on ipList, with the same byte cast.
        for (int i = 0; i < ipList.Count; i++)
        {
            if (ipList[i].actid == actid)
            {
                for (int j = 0; j < ipList[i].times.Count; j++)
                {
                    if (ipList[i].times[j].instanceid == instanceid)
                    {
                        ipList[i].times[j].times = (byte)times;
                    }
                }
            }
        }
    }
    void Hand_actchapt_buy_times_s2c(object obj)
    {
        // The waiting panel closes even for null data; BuyTimesSuccess runs on the detail panel
        // only when it is open but on panelActivity in every case.
        msg_class.actchapt_buy_times_s2c.Data data = (msg_class.actchapt_buy_times_s2c.Data)(obj);
        if (data != null)
        {
            AddBuyTimes(data);
        }
        ioo.uiManager.DestroyUIPanel("panelWaiting");
        if (ioo.uiManager.getUIPanelState("panelActivityDetail"))
        {
            ioo.LuaNanager.CallMethodLua("BuyTimesSuccess", "panelActivityDetail");
        }
        LuaManager._instance.CallMethodLua("BuyTimesSuccess", "panelActivity");
    }
    void AddBuyTimes(msg_class.actchapt_buy_times_s2c.Data d)
    {
        // Copies buy_times to every ipList entry with the actid and times to each of its matching
        // instances.
        for (int i = 0; i < ipList.Count; i++)
        {
            if (ipList[i].actid == d.actid)
            {
                ipList[i].buy_times = d.buy_times;
                for (int j = 0; j < ipList[i].times.Count; j++)
                {
                    if (ipList[i].times[j].instanceid == d.instanceid)
                    {
                        ipList[i].times[j].times = d.times;
                    }
                }
            }
        }
    }

    void handle_init_charge_s2c(object obj)
    {
        // Stores the charge flags and records, then builds one ChargeProto per charge prototype,
        // paired with its record or with null when never bought, and ends with DicToList. The
        // record search is linear, so n prototypes against m records take n times m comparisons.
        msg_class.init_charge_s2c.Data data = (msg_class.init_charge_s2c.Data)obj;
        Firstchargereward = data.first_charge_reward;
        chargedinfo = data.charged_info;
        Month_Day = (int)data.monthdays;
        Month_StartAward = data.monthreward;
        DicChargeInfoAll.Clear();
        foreach (KeyValuePair<int, Protocharge> item in ioo.protoManager.Protocharg.@get())
        {
            InitChargeInfo(FindInChargeInfo(item.Key), item.Value);
        }
        DicToList();
    }

    void handle_charge_ok_s2c(object obj)
    {
        // Updates the flags, adds a record the first time this id is bought, sets its count,
        // rebuilds only that product's ChargeProto and refreshes the list copy.
        msg_class.charge_ok_s2c.Data data = (msg_class.charge_ok_s2c.Data)obj;
        Firstchargereward = data.first_charge_reward;
        Month_Day = (int)data.monthdays;
        Month_StartAward = data.monthreward;
        msg_class.charged info = FindInChargeInfo(data.chargeid);
        if (info == null)
        {
            info = new msg_class.charged(data.chargeid, data.num);
            chargedinfo.Add(info);
        }
        info.num = data.num;
        InitChargeInfo(info, ioo.protoManager.Protocharg.@get(data.chargeid));
        DicToList();
    }
    /// <summary>
    /// Runs once after DicToList: the main panel's welfare count follows the new charge state.
    /// </summary>
    public void RefreshCharge()
    {
        isStopRefresh = true;
        // The flag is set before the panel check, so with the main panel closed the pending
        // refresh is used up without updating anything.
        if (ioo.uiManager.getUIPanelState("panelMain"))
        {
            ALL_walfera();
            LuaManager._instance.CallMethodLua("WalfareGet", "panelMain");
        }
    }
    msg_class.charged FindInChargeInfo(int protoid)
    {
        // Returns the first record with the charge id, or null.
        for (int i = 0; i < chargedinfo.Count;i++ )
        {
            int key = chargedinfo[i].chargeid;
            if(protoid==key)
            {
                return chargedinfo[i];
            }
        }
        return null;
    }


    void InitChargeInfo(msg_class.charged chargeinfo, Protocharge protocharge)
    {
        // The indexer adds or replaces, so repeated calls for one prototype keep a single entry.
        DicChargeInfoAll[protocharge.id] = new ChargeProto(protocharge.id, protocharge, chargeinfo);
    }

    /// <summary>
    /// Filling the list enables one RefreshCharge call in the next Update.
    /// </summary>
    void DicToList()
    {
        // The list follows dictionary enumeration order, which is not guaranteed to be prototype
        // id order.
        ListChargeInfoAll.Clear();
        foreach (KeyValuePair<int, ChargeProto> item in DicChargeInfoAll)
        {
            ListChargeInfoAll.Add(item.Value);
        }

        isStopRefresh = false;
    }
    public void reset()
    {
        // Stops the pay cooldown and clears item purchase state; activity, VIP and charge data
        // stay until new messages replace them.
        initCharge();
        this.StopPaySDKCountTime();
        dicInfo.Clear();
    }

    void timeCounter_second()
    {
        //delete list element issue, use dictionary.
        foreach(KeyValuePair<int, msg_class.actist_state> item in InstanceActivityData)
        {
            // Only non-zero cooldowns are lowered, which keeps the ushort from wrapping to 65535;
            // values change on the stored objects, not in the dictionary itself, so the
            // enumeration is not disturbed.
            if (item.Value.cdtime != 0)
            {
                ushort currentSeconed = item.Value.cdtime;
                currentSeconed--;

                item.Value.cdtime = currentSeconed;
            }
        }

        ioo.LuaNanager.LuaEventSystem.GetEvent(_LUA_TIMECOUNT_SECOND).CallLuaFunc();
    }

    /// <summary>
    /// Unscaled time gathered by ActivetyTime_Finish until one second has passed.
    /// </summary>
    private float Activetime;
    private float time;
    [HideInInspector] public bool bIsBilibili_iOS_SDK = true;
    /// <summary>
    /// Replaced by ow_init, edited by ow_get_box and searched by GetData_GetMoneyBox.
    /// </summary>
    public List<msg_class.ow_box> List_GetMoney_BoxData = new List<msg_class.ow_box>();
    private bool isStopRefresh=true;
    /// <summary>
    /// Seed for today's flag text: four '0' characters at indexes 0 to 3, of which Luxury_TopUp,
    /// Grow_Top and Month_Award read 1, 2 and 3.
    /// </summary>
    private string set_on = "0000";
    /// <summary>
    /// Reused by GoinBag, which clears it and adds a single id on each call.
    /// </summary>
    private List<int> Bagid = new List<int>();
    private List<int> Bagnum = new List<int>();
}
