/*
 * Keeps the player's heroes keyed by hero id. They are filled by the init_heros_s2c handler and
 * patched by hero_object_up_s2c, both registered with MessageManager in Start. Each hero's
 * attributes arrive as kv pairs that HeroData.SetKeyValue applies, and the hero's proto id is then
 * mirrored into AllProtoIdValue. Skills and gift counts in the init message are matched to heroes
 * by id, so heroes are created before their skills are read. reset clears all four collections,
 * and the combo and buff helpers walk every stored hero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using msg_class;

/// <summary>
/// The player's heroes, built from init_heros_s2c and kept up to date by hero_object_up_s2c.
/// </summary>
public class HeroAttrMgr : Singleton<HeroAttrMgr>, IManagerBase
{
    /// <summary>
    /// Raised by HeroData.refreshUI_UpdateHP and refreshUI_UpdateMP with the hero whose value
    /// changed; null while nobody listens.
    /// </summary>
    public static Action<HeroData> OnHeroHPChange;
    public static Action<HeroData> OnHeroMPChange;

    public Dictionary<ulong, HeroData> AllHeroData = new Dictionary<ulong, HeroData>();
    public List<ulong> AllHeroIds = new List<ulong>();
    public Dictionary<ulong, int> AllProtoIdValue = new Dictionary<ulong, int>();
    public Dictionary<ulong, uint> hero_giftnum = new Dictionary<ulong, uint>();

    void Awake()
    {
        Singleton<HeroAttrMgr>._instance = this;
    }

    void Start()
    {
        Singleton<MessageManager>.instance.RegisterListener(init_heros_s2c.MSGID, handle_init_heros_s2c);
        Singleton<MessageManager>.instance.RegisterListener(hero_object_up_s2c.MSGID, handle_hero_object_up_s2c);
    }

    public void reset()
    {
        AllHeroData.Clear();
        AllHeroIds.Clear();
        AllProtoIdValue.Clear();
        hero_giftnum.Clear();
    }

    void handle_init_heros_s2c(object data)
    {
        init_heros_s2c.Data d = (init_heros_s2c.Data)data;
        foreach (hero h in d.heros_info)
        {
            HeroData heroData = new HeroData();
            heroData.id = h.id;
            // A repeated id replaces the old HeroData, while AllHeroIds keeps the id at its
            // original position and never holds it twice.
            AllHeroData[h.id] = heroData;
            if (!AllHeroIds.Contains(h.id)) AllHeroIds.Add(h.id);
            setAttrs(heroData, h.attrs);
        }
        foreach (hero_skill s in d.skills)
        {
            // Skills whose hero id was not created above are dropped, since getHeroData returns
            // null for them.
            HeroData heroData = getHeroData(s.heroid);
            if (heroData != null) heroData.SkillData[s.skillid] = new SkillData(s.skillid, s.level);
        }
        foreach (hero_giftnum g in d.giftnum)
        {
            hero_giftnum[g.heroid] = g.giftnum;
        }
    }

    void handle_hero_object_up_s2c(object data)
    {
        hero_object_up_s2c.Data d = (hero_object_up_s2c.Data)data;
        HeroData heroData = getHeroData(d.heroid);
        // Updates for unknown heroes are ignored; no HeroData is created here.
        if (heroData != null) setAttrs(heroData, d.attrs);
    }

    void setAttrs(HeroData heroData, List<kv> attrs)
    {
        foreach (kv k in attrs) heroData.SetKeyValue(k);
        // Runs after every attribute batch, so the proto map follows a KEY_HERO_PROTOID change.
        AllProtoIdValue[heroData.id] = heroData.protoid;
    }

    public HeroData getHeroData(ulong heroId)
    {
        HeroData heroData;
        // TryGetValue leaves heroData null on a miss, which callers test for.
        AllHeroData.TryGetValue(heroId, out heroData);
        return heroData;
    }

    /// <summary>
    /// Builds a hero seen on another player (arena): attributes from the view, pet item from its equipment.
    /// </summary>
    public HeroData GetHeroData(view_hero viewHero, ref int itemID, ref short itemLevel)
    {
        HeroData heroData = new HeroData();
        heroData.protoid = viewHero.heroprotoid;
        heroData.level = viewHero.level;
        foreach (kv k in viewHero.heroattrs) heroData.SetKeyValue(k);
        foreach (view_hero_skill s in viewHero.skills) heroData.SkillData[s.skillid] = new SkillData(s.skillid, s.skilllev);
        // Only the last equipment in the list reaches itemID and itemLevel; with no equipment the
        // caller's values are left as they were.
        foreach (view_hero_equip e in viewHero.equips)
        {
            itemID = e.itemprotoid;
            itemLevel = e.itemlevel;
        }
        // A viewed hero starts at full health.
        heroData.curHp = heroData.hpmax;
        setComboMaxAttackNum(heroData);
        return heroData;
    }

    public void ResetAllHeroComboMaxAttackNum()
    {
        foreach (HeroData heroData in AllHeroData.Values) setComboMaxAttackNum(heroData);
    }

    /// <summary>Number of combo steps the hero's level has opened.</summary>
    void setComboMaxAttackNum(HeroData heroData)
    {
        Protohero_create proto = heroData.ProtoHeroCreateData;
        if (proto == null) return;
        // Counts the unlock levels at or below the hero's level; for example, combo_openLevel {1,
        // 10, 20} at level 15 gives 2. A missing proto leaves the old counts in place.
        heroData.ComboMaxAttackTimes = proto.combo_openLevel.FindAll(l => l <= heroData.level).Count;
        heroData.ComboCatchMaxAttackTimes = proto.comboCatch_openLevel.FindAll(l => l <= heroData.level).Count;
    }

    public void ResetHeroBuffData()
    {
        foreach (HeroData heroData in AllHeroData.Values) heroData.ResetAllBuffAttr();
    }
}
