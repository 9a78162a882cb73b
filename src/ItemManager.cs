/*
 * Keeps the bag's items twice: in a dictionary by item id and in a list in arrival order. Both
 * change only through AddItem and RemoveItem, which keeps them in step. Server messages registered
 * in Start rebuild the bag or add, update and delete items. The use, sell, obtain and dismantle
 * replies only close the waiting panel and redraw the bag. Page views filter the list through
 * select, which looks up each item's proto and keeps those of the wanted big type. IsBagFull
 * compares the places a set of items would take with the capacity RoleAtrrMgr reports per page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using msg_class;

/// <summary>
/// The items the bag holds (init_package_s2c, add/update/delete_item_s2c), by item id, with the
/// per-page views the bag panels read. A page id is the item's big type (ItemProtoType_Big).
/// </summary>
public class ItemManager : Singleton<ItemManager>, IManagerBase
{
    /// <summary>
    /// The dictionary answers lookups by item id; the list keeps the order used by the page views
    /// and by the proto and slot searches.
    /// </summary>
    public Dictionary<long, itemdata> Dict_AllItemsData = new Dictionary<long, itemdata>();
    public List<itemdata> List_AllItemsData = new List<itemdata>();
    public List<itemdata> List_CurHeroClothesData;
    public List<itemdata> List_CurHeroEquipTypeData;
    public List<itemdata> List_CurHeroPiecesData;
    public List<int> ListNewClothes = new List<int>();

    /// <summary>
    /// Each view builds a fresh list from a full scan on every read, so reading one twice scans
    /// twice.
    /// </summary>
    public List<itemdata> List_AllEquipData { get { return select(ItemProtoType_Big.Equipment, null); } }
    /// <summary>
    /// An heroid of 0 marks an item that no hero wears.
    /// </summary>
    public List<itemdata> List_AllEquipDataCanUse { get { return select(ItemProtoType_Big.Equipment, (d, p) => d.heroid == 0); } }
    public List<itemdata> List_AllEquipDataWithoutExp { get { return select(ItemProtoType_Big.Equipment, (d, p) => p.subType != ItemProtoType_Small.EquipExpMaterial && p.subType != ItemProtoType_Small.EquipExpMaterial2); } }
    public List<itemdata> List_AllEquipDataWithoutMaterial { get { return select(ItemProtoType_Big.Equipment, (d, p) => p.subType != ItemProtoType_Small.Equip_Material && p.subType != ItemProtoType_Small.Equip_Material_Advance); } }
    public List<itemdata> List_AllHeroMaterialData { get { return select(ItemProtoType_Big.Material, null); } }
    public List<itemdata> List_AllPiecesData { get { return select(ItemProtoType_Big.Pieces, null); } }
    public List<itemdata> List_ClothesData { get { return select(ItemProtoType_Big.Clothes, null); } }
    public List<itemdata> List_GiftData { get { return select(ItemProtoType_Big.Gift, null); } }

    void Awake()
    {
        Singleton<ItemManager>._instance = this;
    }

    void Start()
    {
        Singleton<MessageManager>.instance.RegisterListener(init_package_s2c.MSGID, handle_init_package_s2c);
        Singleton<MessageManager>.instance.RegisterListener(add_item_s2c.MSGID, handle_add_item_s2c);
        Singleton<MessageManager>.instance.RegisterListener(update_item_s2c.MSGID, handle_update_item_s2c);
        Singleton<MessageManager>.instance.RegisterListener(delete_item_s2c.MSGID, handle_delete_item_s2c);
        Singleton<MessageManager>.instance.RegisterListener(use_item_s2c.MSGID, handle_bag_reply_s2c);
        Singleton<MessageManager>.instance.RegisterListener(sell_item_s2c.MSGID, handle_bag_reply_s2c);
        Singleton<MessageManager>.instance.RegisterListener(obtain_item_s2c.MSGID, handle_bag_reply_s2c);
        Singleton<MessageManager>.instance.RegisterListener(dismantle_add_items_s2c.MSGID, handle_bag_reply_s2c);
    }

    public void reset()
    {
        Dict_AllItemsData.Clear();
        List_AllItemsData.Clear();
        ListNewClothes.Clear();
    }

    void handle_init_package_s2c(object data)
    {
        // The init message replaces the whole bag, so the old items and the new-clothes list are
        // cleared first.
        reset();
        foreach (itemdata d in ((init_package_s2c.Data)data).items) AddItem(d);
    }

    void handle_add_item_s2c(object data)
    {
        AddItem(((add_item_s2c.Data)data).item);
    }

    void handle_update_item_s2c(object data)
    {
        update_item_s2c.Data d = (update_item_s2c.Data)data;
        itemdata item = GetItemDataFromItemID(d.itemid);
        if (item == null) return;
        // The item's attrs list is replaced by the update's. Only level, exp and the wearer are
        // copied into fields, and a KEY_ITEM_EQUIPID of 0 leaves the item unworn.
        item.attrs = d.attrs;
        foreach (kv k in d.attrs)
        {
            if (k.key == MSG_KEY_VALUE.KEY_LEVEL) item.level = k._value_short;
            else if (k.key == MSG_KEY_VALUE.KEY_EXP) item.eatexp = k._value_int;
            else if (k.key == MSG_KEY_VALUE.KEY_ITEM_EQUIPID) item.heroid = (ulong)k._value_long;
        }
        RefreshBag();
    }

    /// <summary>The use, sell, obtain and dismantle replies: the wait closes and the open bag redraws.</summary>
    void handle_bag_reply_s2c(object data)
    {
        ioo.uiManager.DestroyUIPanel("panelWaiting");
        RefreshBag();
    }

    void RefreshBag()
    {
        // Lua's RefreshBag on panelBag runs only while that panel is open.
        if (ioo.uiManager.getUIPanelState("panelBag")) LuaManager._instance.CallMethodLua("RefreshBag", "panelBag");
    }

    void handle_delete_item_s2c(object data)
    {
        RemoveItem(((delete_item_s2c.Data)data).itemid);
    }

    public void AddItem(itemdata d)
    {
        // Removing first keeps a resent item id from appearing twice in the list; the new copy
        // goes to the end.
        RemoveItem(d.itemid);
        Dict_AllItemsData[d.itemid] = d;
        List_AllItemsData.Add(d);
    }

    public void RemoveItem(long itemid)
    {
        itemdata old = GetItemDataFromItemID(itemid);
        // Unknown ids are ignored.
        if (old == null) return;
        Dict_AllItemsData.Remove(itemid);
        List_AllItemsData.Remove(old);
    }

    ProtoItemInfo proto(itemdata d)
    {
        return Singleton<ProtoManager>.instance.ProtoItemInfoMgrTable.get(d.protoid);
    }

    List<itemdata> select(int type, Func<itemdata, ProtoItemInfo, bool> match)
    {
        List<itemdata> list = new List<itemdata>();
        foreach (itemdata d in List_AllItemsData)
        {
            ProtoItemInfo p = proto(d);
            // Items whose proto is missing are left out of every page; a null match keeps all
            // items of the type.
            if (p != null && p.type == type && (match == null || match(d, p))) list.Add(d);
        }
        return list;
    }

    public itemdata GetItemDataFromItemID(long itemid)
    {
        itemdata d;
        Dict_AllItemsData.TryGetValue(itemid, out d);
        return d;
    }

    public itemdata GetItemDataFromProtoID(int protoid)
    {
        // Returns the first match in list order, or null when there is none.
        return List_AllItemsData.Find(d => d.protoid == protoid);
    }

    public itemdata GetItemDataFromSlot(long slot)
    {
        return List_AllItemsData.Find(d => d.slot == slot);
    }

    /// <summary>Free items (not worn) of that proto and level, other than exceptItemId.</summary>
    public List<itemdata> GetItemDataFromProtoID_Level(long protoid, long level, long num, long exceptItemId)
    {
        return List_AllItemsData.FindAll(d => d.protoid == protoid && d.level == level && d.heroid == 0 && d.itemid != exceptItemId);
    }

    /// <summary>Number of items on a bag page.</summary>
    public int GetCount(int pageid)
    {
        return select(pageid, null).Count;
    }

    /// <summary>
    /// True when the items (proto ids with counts) need more free places than some page has left.
    /// </summary>
    public bool IsBagFull(List<int> protoIds, List<int> nums)
    {
        Dictionary<int, int> need = new Dictionary<int, int>();
        for (int i = 0; i < protoIds.Count; i++)
        {
            ProtoItemInfo p = Singleton<ProtoManager>.instance.ProtoItemInfoMgrTable.get(protoIds[i]);
            // Protos that are not found, or whose type MallManager maps to 0, need no place and
            // are skipped.
            if (p == null || Singleton<MallManager>.instance.PageidChangeType(p.type) == 0) continue;
            int stack = Math.Max(p.stackNum, 1);
            // A missing count is taken as 1.
            int n = i < nums.Count ? nums[i] : 1;
            // A stackable proto the bag already holds is counted as fitting into its existing
            // stack.
            if (stack > 1 && GetItemDataFromProtoID(protoIds[i]) != null) continue;
            int count;
            need.TryGetValue(p.type, out count);
            // Places needed are the count rounded up to whole stacks; for example, 25 of a proto
            // that stacks 10 gives (25 + 9) / 10 = 3.
            need[p.type] = count + (n + stack - 1) / stack;
        }
        foreach (KeyValuePair<int, int> kv in need)
        {
            // Needs are keyed by proto type, which is also the page id GetCount counts, while the
            // capacity is asked for with the type MallManager maps it to.
            int type = Singleton<MallManager>.instance.PageidChangeType(kv.Key);
            // Returns at the first page that would overflow.
            if (GetCount(kv.Key) + kv.Value > Singleton<RoleAtrrMgr>.instance.BagTypeNum(type)) return true;
        }
        return false;
    }

    /// <summary>Item id of the equipment the hero wears (0 when none).</summary>
    public long getCurPlayerEquipItemId(ulong heroid)
    {
        // The first worn equipment in list order wins.
        foreach (itemdata d in List_AllEquipData)
        {
            if (d.heroid == heroid) return d.itemid;
        }
        return 0;
    }

    /// <summary>Bag order: true when a sorts after b (proto id, then level).</summary>
    public bool bSwitchItemPos(itemdata a, itemdata b)
    {
        // For example, proto 100 at level 3 sorts after proto 100 at level 2 but before proto 101.
        return a.protoid > b.protoid || (a.protoid == b.protoid && a.level > b.level);
    }

    public void SetHeroMolingData()
    {
    }

    public void RefreshBcoin() { RefreshCoin(ItemProtoID.BCoin, ioo.roleAttrManager.Bcoin); }
    public void RefreshDarkCoin() { RefreshCoin(ItemProtoID.DarkCoin, ioo.roleAttrManager.Fenminyin); }
    public void RefreshLightCoin() { RefreshCoin(ItemProtoID.LightCoin, ioo.roleAttrManager.Zhiyaohui); }
    public void RefreshStrengthItem() { RefreshCoin(ItemProtoID.StrengthItem, ioo.roleAttrManager.heroImproveStone); }

    /// <summary>The bag entry of a currency the role holds shows the role's count.</summary>
    void RefreshCoin(int protoid, long num)
    {
        itemdata d = GetItemDataFromProtoID(protoid);
        // Only the first bag entry of that proto is updated, and the long count is cast to int.
        if (d != null) d.num = (int)num;
        // The bag redraws even when the bag has no such entry.
        RefreshBag();
    }
}
