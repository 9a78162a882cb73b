/*
 * Holds the iOS in-app purchase catalogue and two completion callbacks that take a string. Awake
 * registers the component as the shared singleton instance. setIOSChargeInfo fills
 * Dict_IOSChargeInfo with 23 fixed IOSChargeInfo entries, each keyed by its Identifier. Each entry
 * records a price in whole yuan, the number of crystals granted, and a display name and
 * description. The two Action<string> fields are public, so other code assigns and invokes them.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ========================================
/// 
/// 功能 : 
/// 1. iOS充值配置
/// 2. Android充值回调函数（账号信息为null时调用，正常情况下服务器直接充值）
/// ========================================
/// </summary>
public class ChargeManager : Singleton<ChargeManager>, IManagerBase
{
    /// <summary>
    /// Android充值成功回调函数（客户端没有找到玩家信息时调用）
    /// </summary>
    public Action<string> ChargeEnd_Android;

    /// <summary>
    /// iOS充值成功回调函数（客户端没有找到玩家信息时调用，只有苹果商店通知充值时）
    /// </summary>
    public Action<string> ChargeEnd_iOS;

    /// <summary>
    /// iOS充值配置
    /// </summary>
    [HideInInspector]
    public Dictionary<string, IOSChargeInfo> Dict_IOSChargeInfo = new Dictionary<string, IOSChargeInfo>();





    /// <summary>
    /// Unity calls Awake once when the component loads, before any Start runs. Registering the
    /// instance here lets other scripts reach this manager from their own Start methods.
    /// </summary>
    void Awake()
    {
        // Sets the base class's shared field directly to this scene component rather than creating
        // a new object. If a second ChargeManager exists, whichever Awake runs last overwrites the
        // instance.
        Singleton<ChargeManager>._instance = this;
    }

    /// <summary>
    /// Has no body, so the only setup this component does on load is the instance assignment in
    /// Awake.
    /// </summary>
    void Start()
    {
    }

    /// <summary>
    /// 设置苹果充值配置
    /// </summary>
    void setIOSChargeInfo()
    {
        // temp is reused for every entry, but each block assigns a new IOSChargeInfo first.
        // IOSChargeInfo is a reference type, so skipping that new would leave several keys
        // pointing at one object holding the last block's values.
        IOSChargeInfo temp;

        // 平台提供的1元内购商品
        temp = new IOSChargeInfo();
        // Identifier doubles as the dictionary key. Dictionary.Add throws ArgumentException on a
        // repeated key, so a duplicate identifier, or a second run of this method without clearing
        // the dictionary, stops at the first repeat.
        temp.Identifier = "com.u3d.iap.1yuan.gift"; // 必须和平台商提供的完全一致
        // Prices are whole yuan stored as an int. The plain packs grant ten crystals per yuan, so
        // 1 yuan gives 10 and 128 yuan gives 1280.
        temp.CostMoney = 1; // 1元
        temp.ProductName = "10魔晶";
        temp.ProductCount = 10;
        temp.ProductDescription = "以￥1.00的价格买一个10魔晶";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        // 平台提供的128元内购商品
        temp = new IOSChargeInfo();
        temp.Identifier = "com.u3d.iap.128yuan"; // 必须和平台商提供的完全一致
        temp.CostMoney = 128; // 128元
        temp.ProductName = "1280魔晶";
        temp.ProductCount = 1280;
        temp.ProductDescription = "以￥128.00的价格买一个1280魔晶";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        // 平台提供的128元内购商品带150魔晶
        temp = new IOSChargeInfo();
        temp.Identifier = "com.u3d.iap.128yuan.gift"; // 必须和平台商提供的完全一致
        temp.CostMoney = 128; // 128元
        temp.ProductName = "1280魔晶 另赠150魔晶";
        // Gift packs add their bonus to the base count, so 1280 + 150 gives 1430.
        temp.ProductCount = 1280 + 150;
        temp.ProductDescription = "以￥128.00的价格买一个1280魔晶 另赠150魔晶";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        // 平台提供的1280魔晶 另赠2560魔晶（仅限购买一次）
        temp = new IOSChargeInfo();
        temp.Identifier = "com.u3d.iap.128yuan.one.fix"; // 必须和平台商提供的完全一致
        temp.CostMoney = 128; // 128元
        temp.ProductName = "1280魔晶 另赠2560魔晶（限购买一次）";
        // One-time packs store the total as a single literal. The base 1280 plus the 2560 bonus
        // gives 3840, three times the base.
        temp.ProductCount = 3840;
        temp.ProductDescription = "以￥128.00的价格买一个1280魔晶 另赠2560魔晶（限购买一次）";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);


        // 平台提供的198元内购商品
        temp = new IOSChargeInfo();
        temp.Identifier = "com.u3d.iap.198yuan"; // 必须和平台商提供的完全一致
        temp.CostMoney = 198; // 198元
        temp.ProductName = "1980魔晶";
        temp.ProductCount = 1980;
        temp.ProductDescription = "以￥198.00的价格买一个1980魔晶";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        // 平台提供的198元内购商品带280魔晶
        temp = new IOSChargeInfo();
        temp.Identifier = "com.u3d.iap.198yuan.gift"; // 必须和平台商提供的完全一致
        temp.CostMoney = 198; // 198元
        temp.ProductName = "1980魔晶 另赠280魔晶";
        temp.ProductCount = 1980 + 280;
        temp.ProductDescription = "以￥198.00的价格买一个1980魔晶 另赠280魔晶";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        // 平台提供的1980魔晶 另赠3960魔晶（仅限购买一次）
        temp = new IOSChargeInfo();
        temp.Identifier = "com.u3d.iap.198yuan.one.fix"; // 必须和平台商提供的完全一致
        temp.CostMoney = 198; // 198元
        temp.ProductName = "1980魔晶 另赠3960魔晶（限购买一次）";
        // Same one-time pattern as the other tiers: 1980 base + 3960 bonus = 5940.
        temp.ProductCount = 5940;
        temp.ProductDescription = "以￥198.00的价格买一个1980魔晶 另赠3960魔晶（限购买一次）";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);


        // 平台提供的25元内购商品（月卡）
        temp = new IOSChargeInfo();
        // The month card keeps the ten-per-yuan rate, so 25 yuan gives 250. No field marks it as a
        // card; only the name and description say so.
        temp.Identifier = "com.u3d.iap.25yuan"; // 必须和平台商提供的完全一致
        temp.CostMoney = 25; // 25元
        temp.ProductName = "250魔晶（30天月卡）";
        temp.ProductCount = 250;
        temp.ProductDescription = "以￥25.00的价格买一个250魔晶（30天月卡）";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        // 平台提供的30元内购商品
        temp = new IOSChargeInfo();
        // The plain 30-yuan pack carries the ".b" identifier, while the month card further down
        // has the same price and count under a different key.
        temp.Identifier = "com.u3d.iap.30yuan.b"; // 必须和平台商提供的完全一致
        temp.CostMoney = 30; // 30元
        temp.ProductName = "300魔晶";
        temp.ProductCount = 300;
        temp.ProductDescription = "以￥30.00的价格买一个300魔晶";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        // 平台提供的30元内购商品 另赠30魔晶
        temp = new IOSChargeInfo();
        temp.Identifier = "com.u3d.iap.30yuan.gift"; // 必须和平台商提供的完全一致
        temp.CostMoney = 30; // 30元
        temp.ProductName = "300魔晶 另赠30魔晶";
        temp.ProductCount = 300 + 30;
        temp.ProductDescription = "以￥30.00的价格买一个300魔晶 另赠30魔晶";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        // 平台提供的300魔晶 另赠600魔晶（仅限购买一次）
        temp = new IOSChargeInfo();
        temp.Identifier = "com.u3d.iap.30yuan.one.fix"; // 必须和平台商提供的完全一致
        temp.CostMoney = 30; // 30元
        temp.ProductName = "300魔晶 另赠600魔晶（限购买一次）";
        temp.ProductCount = 900;
        temp.ProductDescription = "以￥30.00的价格买一个300魔晶 另赠600魔晶（限购买一次）";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        // 平台提供的30元内购商品（月卡）
        temp = new IOSChargeInfo();
        // This entry matches "com.u3d.iap.30yuan.b" in price (30) and count (300) and differs only
        // in identifier and text. A lookup must use the exact key to tell them apart.
        temp.Identifier = "com.u3d.iap.30yuan.a.gift"; // 必须和平台商提供的完全一致
        temp.CostMoney = 30; // 30元
        temp.ProductName = "300魔晶（30天月卡）";
        temp.ProductCount = 300;
        temp.ProductDescription = "以￥30.00的价格买一个300魔晶（30天月卡）";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);


        // 平台提供的328元内购商品
        temp = new IOSChargeInfo();
        temp.Identifier = "com.u3d.iap.328yuan"; // 必须和平台商提供的完全一致
        temp.CostMoney = 328; // 328元
        temp.ProductName = "3280魔晶";
        temp.ProductCount = 3280;
        temp.ProductDescription = "以￥328.00的价格买一个3280魔晶";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        //  平台提供的328元内购商品 另赠580魔晶
        temp = new IOSChargeInfo();
        temp.Identifier = "com.u3d.iap.328yuan.gift";     // 必须和平台商提供的完全一致
        temp.CostMoney = 328;         // 328元
        temp.ProductName = "3280魔晶 另赠580魔晶";
        temp.ProductCount = 3280 + 580;
        temp.ProductDescription = "以￥328.00的价格买一个3280魔晶 另赠580魔晶";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        //  平台提供的328元内购商品 另赠6560魔晶（仅限购买一次）
        temp = new IOSChargeInfo();
        temp.Identifier = "com.u3d.iap.328yuan.one.fix";     // 必须和平台商提供的完全一致
        temp.CostMoney = 328;         // 328元
        temp.ProductName = "3280魔晶 另赠6560魔晶（限购买一次）";
        // 3280 base + 6560 bonus = 9840, again three times the base.
        temp.ProductCount = 9840;
        temp.ProductDescription = "以￥328.00的价格买一个3280魔晶 另赠6560魔晶（限购买一次）";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        // 平台提供的6元内购商品
        temp = new IOSChargeInfo();
        temp.Identifier = "com.u3d.iap.6yuan"; // 必须和平台商提供的完全一致
        temp.CostMoney = 6; // 6元
        temp.ProductName = "60魔晶";
        temp.ProductCount = 60;
        temp.ProductDescription = "以￥6.00的价格买一个60魔晶";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        // 平台提供的6元内购商品 另送120魔晶（仅限购买一次）
        temp = new IOSChargeInfo();
        // The smallest one-time pack follows the tripling rule: 60 + 120 = 180.
        temp.Identifier = "com.u3d.iap.6yuan.one.fix"; // 必须和平台商提供的完全一致
        temp.CostMoney = 6; // 6元
        temp.ProductName = "60魔晶 另赠120魔晶（限购买一次）";
        temp.ProductCount = 180;
        temp.ProductDescription = "以￥6.00的价格买一个60魔晶 另赠120魔晶（限购买一次）";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);


        // 平台提供的648元内购商品
        temp = new IOSChargeInfo();
        temp.Identifier = "com.u3d.iap.648yuan"; // 必须和平台商提供的完全一致
        temp.CostMoney = 648; // 648元
        temp.ProductName = "6480魔晶";
        temp.ProductCount = 6480;
        temp.ProductDescription = "以￥648.00的价格买一个6480魔晶";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        // 平台提供的648元内购商品 另赠12960魔晶（仅限购买一次）
        temp = new IOSChargeInfo();
        temp.Identifier = "om.u3d.iap.648yuan.one.fix"; // 必须和平台商提供的完全一致
        temp.CostMoney = 648; // 648元
        temp.ProductName = "6480魔晶 另赠12960魔晶（限购买一次）";
        // 6480 base + 12960 bonus = 19440. This is the largest count in the catalogue.
        temp.ProductCount = 19440;
        temp.ProductDescription = "以￥648.00的价格买一个6480魔晶 另赠12960魔晶（限购买一次）";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        // 平台提供的648元内购商品 另赠1608魔晶
        temp = new IOSChargeInfo();
        temp.Identifier = "com.u3d.iap.648yuan.gift"; // 必须和平台商提供的完全一致
        temp.CostMoney = 648; // 648元
        temp.ProductName = "6480魔晶 另赠1608魔晶";
        // Gift bonuses do not follow one fixed percentage. Here 1608 on 6480 is about 25%, while
        // 150 on 1280 in the 128-yuan gift is about 12%.
        temp.ProductCount = 6480+1608;
        temp.ProductDescription = "以￥648.00的价格买一个6480魔晶 另赠1608魔晶";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);


        // 平台提供的98元内购商品
        temp = new IOSChargeInfo();
        temp.Identifier = "com.u3d.iap.98yuan"; // 必须和平台商提供的完全一致
        temp.CostMoney = 98; // 98元
        temp.ProductName = "980魔晶";
        temp.ProductCount = 980;
        temp.ProductDescription = "以￥98.00的价格买一个980魔晶";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        // 平台提供的98元内购商品带118魔晶
        temp = new IOSChargeInfo();
        temp.Identifier = "com.u3d.iap.98yuan.gift"; // 必须和平台商提供的完全一致
        temp.CostMoney = 98; // 98元
        temp.ProductName = "980魔晶 另赠118魔晶";
        temp.ProductCount = 980 + 118;
        temp.ProductDescription = "以￥98.00的价格买一个980魔晶 另赠118魔晶";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);

        // 平台提供的980魔晶 另赠1960魔晶（仅限购买一次）
        temp = new IOSChargeInfo();
        // The final entry gives 980 + 1960 = 2940. Lookups go by Identifier, so the order of the
        // blocks has no effect on which entry a key returns.
        temp.Identifier = "com.u3d.iap.98yuan.one.fix"; // 必须和平台商提供的完全一致
        temp.CostMoney = 98; // 98元
        temp.ProductName = "980魔晶 另赠1960魔晶（限购买一次）";
        temp.ProductCount = 2940;
        temp.ProductDescription = "以￥98.00的价格买一个980魔晶 另赠1960魔晶（限购买一次）";
        this.Dict_IOSChargeInfo.Add(temp.Identifier, temp);
    }

    /// <summary>
    /// Has no body. The callbacks and Dict_IOSChargeInfo keep whatever they hold when this is
    /// called.
    /// </summary>
    public void reset()
    {
    }
}

/// <summary>
/// iOS充值配置
/// </summary>
public class IOSChargeInfo
{
    /// <summary>
    /// 充值的钱
    /// </summary>
    public int CostMoney;

    /// <summary>
    /// 购买获得物品ID
    /// </summary>
    public string Identifier = string.Empty;

    /// <summary>
    /// 购买商品的名字
    /// </summary>
    public string ProductName = string.Empty;

    /// <summary>
    /// 购买商品的个数
    /// </summary>
    public int ProductCount;

    /// <summary>
    /// 购买商品的描述
    /// </summary>
    public string ProductDescription = string.Empty;
}
