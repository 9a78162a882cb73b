/*
 * Tracks the items a player carries, a separate storage box (reorganizitionBox), relic tables and
 * the bag and box weights, and moves items between them. Each item sits under an int key whose
 * first four decimal digits are its proto item ID. Another copy of the same item gets the key
 * protoID*10000 + n, where FindCountInDic picks n. Most methods get the proto ID back by cutting
 * the key's decimal string to four characters. AddItemInBag, PutInBag and PutInBox add entries to
 * panelFight's lists or this class's box lists, and add the item's weight to the matching total.
 * InitList rebuilds the box lists and box weight from DataManager for the current role. The index
 * helpers wrap a signed scroll count into a slot index.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class BagManager : Singleton<BagManager>, IManagerBase
{
    /// <summary>
    /// Weight held in the box. InitList resets it to 0 and recomputes it for the current role.
    /// AddItemInBag raises it when the bag is full, and PutInBox raises it too.
    /// </summary>
    public int boxWeight;

    /// <summary>
    /// initRelicBg fills this with keys 1..N, one per relic proto, and every value is 0.
    /// </summary>
    public Dictionary<int, int> relicBgDic = new Dictionary<int, int>(); // 遗物的背景图集合

    /// <summary>
    /// initRelicIcon fills this, mapping a 1-based slot to a relic proto ID in the proto table's
    /// enumeration order.
    /// </summary>
    public Dictionary<int, int> relicIconDic = new Dictionary<int, int>(); // 遗物的图标集合

    /// <summary>
    /// Awake creates keys 1..127 with value 0. InitList stores each owned relic under id % 6000. A
    /// remainder outside 1..127 adds a new key, because the indexer set inserts missing keys.
    /// </summary>
    public Dictionary<int, int> relicsDic = new Dictionary<int, int>(); // 玩家手上遗物的集合

    /// <summary>
    /// InitList clears this and refills it from DataManager.GetRelic, in that list's order.
    /// </summary>
    public List<int> relicsOnDesk = new List<int>(); // 玩家手上遗物的ID集合

    public int relicesWeight; //背包中遗物的总重量

    public int resultGetItemCount;
    /// <summary>
    /// Keys are item keys (bare four-digit proto ID or protoID*10000 + n). Each value's protoID is
    /// always the four-digit proto ID.
    /// </summary>
    public Dictionary<int, BagItemInfo> reorganizitionBox = new Dictionary<int, BagItemInfo>(); // 整备箱物品集合

    #region 场景中出现的物品

    /// <summary>
    /// Backing field, overwritten on every read of skill_additional_Weight.
    /// </summary>
    private int _skill_additional_Weight; //通过配装获得的背包额外重量
    /// <summary>
    /// Read by AddEquipAdditionUseTime only when the role's first bonus skill is not open; then it
    /// gives a bonus of 3.
    /// </summary>
    public bool beGoodAtEquip; // 检查玩家是不是点了  ‘擅长武装携带’ 技能
    /// <summary>
    /// Box equipment keys. InitList keeps only equipment whose proto roleId is the current role.
    /// </summary>
    public List<int> boxEquipList = new List<int>();
    /// <summary>
    /// Box keys that are neither equipment nor itemType 1, filtered by the entry's stored roleType
    /// in InitList.
    /// </summary>
    public List<int> boxItemList = new List<int>();
    public int mostBoxWeight = 400;
    /// <summary>
    /// Base bag capacity. OnUpdateBagWeight replaces it, and GetAllBagWeight adds the skill bonus
    /// to it.
    /// </summary>
    public int mostBagWeight = 50;
    /// <summary>
    /// Keys of itemType 1 box entries. PutInBox adds to this list without creating a box entry.
    /// </summary>
    public List<int> starMineralList = new List<int>();

    #endregion


    /// <summary>
    /// Asks DataManager on every read, so the value follows the current skill state and nothing is
    /// cached between reads.
    /// </summary>
    public int skill_additional_Weight
    {
        get
        {
            _skill_additional_Weight = Singleton<DataManager>.instance.GetSkillAdditionalWeightForBag();
            return _skill_additional_Weight;
        }
    }

    /// <summary>
    /// Sets the singleton instance by hand before anything else, so the
    /// Singleton&lt;BagManager&gt;.instance calls elsewhere in this class reach this object.
    /// initRelicesDic must run only once, because a second run would Add keys that already exist
    /// and throw.
    /// </summary>
    private void Awake()
    {
        Singleton<BagManager>._instance = this;
        initRelicesDic();

        SceneManager.onSceneOver += OnSceneLoadOver;

        if (!Singleton<EventSystemManager>.instance.Contain("OnUpdateBagWeight"))
        {
            Singleton<EventSystemManager>.instance.RegesterEvent("OnUpdateBagWeight", OnUpdateBagWeight);
        }
    }

    /// <summary>
    /// Registers the weight handler again after a scene load if the event system no longer holds
    /// that event name. The Contain check keeps the handler from being registered twice.
    /// </summary>
    private void OnSceneLoadOver(int chunkID, int sceneID)
    {
        if (!Singleton<EventSystemManager>.instance.Contain("OnUpdateBagWeight"))
        {
            Singleton<EventSystemManager>.instance.RegesterEvent("OnUpdateBagWeight", OnUpdateBagWeight);
        }
    }

    /// <summary>
    /// The first argument replaces the base capacity outright; it is not added to it.
    /// </summary>
    private void OnUpdateBagWeight(object[] args)
    {
        int weight = Util.GetArgs<int>(args, 0);
        Debug.LogWarning("weight : " + weight);
        mostBagWeight = weight;
    }

    /// <summary>
    /// Capacity is base plus skill bonus; for example 50 + 10 gives 60.
    /// </summary>
    public int GetAllBagWeight()
    {
        return mostBagWeight + skill_additional_Weight;
    }

    /// <summary>
    /// Puts an item in the bag if it fits, otherwise in the box. A negative useCount means the
    /// proto's useTime is used. Example: capacity 60, current bag weight 55, item weight 8 gives 63
    /// &gt; 60, so the item goes to the box.
    /// </summary>
    public void AddItemInBag(int protoID, bool isWeapon = true, int useCount = -1)
    {
        //保存荧光纤维 洞穴套餐中有
        ProtoitemMessage item = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(protoID);
        int countTemp = useCount < 0 ? item.useTime : useCount;

        Singleton<panelFight>.instance.showResultsType = 3;
        // curSurveyItemId starts as the bare protoID and becomes the final key for every list and
        // dictionary below. It keeps that value for panelFight after the method returns.
        Singleton<panelFight>.instance.curSurveyItemId = protoID;

        if (item.itemweight + PlayerAnimController.instance.bagSupportWeight <= GetAllBagWeight())
        {
            // A copy is already carried, so a suffixed key is needed; otherwise the Add to
            // equipInfoList below would throw on the duplicate key.
            if (Singleton<panelFight>.instance.equipInfoList.ContainsKey(Singleton<panelFight>.instance.curSurveyItemId))
            {
                int count = FindCountInDic(Singleton<panelFight>.instance.curSurveyItemId,
                    Singleton<panelFight>.instance.equipInfoList);
                // FindCountInDic returns 0 only when the bare proto key is absent, so the bare ID
                // stays as the key.
                if (count == 0)
                {
                    Singleton<panelFight>.instance.curSurveyItemId = protoID;
                }
                else
                {
                    // Example: keys 1002 and 10020001 are taken, FindCountInDic returns 2, and the
                    // key becomes 10020002. Even 9999*10000 + n fits in an int.
                    Singleton<panelFight>.instance.curSurveyItemId = Singleton<panelFight>.instance.curSurveyItemId*10000 +
                                                                     count;
                }
            }
            // AddBagItemInfo cuts the key back to the four-digit proto ID for the stored protoID,
            // and stamps the current role.
            BagItemInfo itemInfoU = AddBagItemInfo(Singleton<panelFight>.instance.curSurveyItemId, countTemp, 0);
            itemInfoU.additionUseTime = AddEquipAdditionUseTime();
            Singleton<DataManager>.instance.SetEquipInfoList(Singleton<panelFight>.instance.curSurveyItemId, itemInfoU, 1);
            //id获取
            if (item.itemType == 3)
            {
                //为武器
                Singleton<panelFight>.instance.weaponIdList.Add(Singleton<panelFight>.instance.curSurveyItemId); //添加ID到武器栏
            }
            else
            {
                Singleton<panelFight>.instance.weaponIdList2.Add(Singleton<panelFight>.instance.curSurveyItemId); //添加ID到道具栏
            }
            Singleton<panelFight>.instance.equipInfoList.Add(Singleton<panelFight>.instance.curSurveyItemId, itemInfoU);

            // The raised bag weight is what the capacity check above compares against on the next
            // call.
            PlayerAnimController.instance.bagSupportWeight += item.itemweight;
        }
        else
        {
            // Overflow path: the suffix for the key comes from the box's keys instead of the
            // bag's.
            if (Singleton<BagManager>.instance.reorganizitionBox.ContainsKey(Singleton<panelFight>.instance.curSurveyItemId))
            {
                int count = FindCountInDic(Singleton<panelFight>.instance.curSurveyItemId,
                    Singleton<BagManager>.instance.reorganizitionBox);
                if (count == 0)
                {
                    Singleton<panelFight>.instance.curSurveyItemId = protoID;
                }
                else
                {
                    Singleton<panelFight>.instance.curSurveyItemId = protoID*10000 + count;
                }
            }
            // In this path the isWeapon argument picks the box list; the bag path above goes by
            // the proto itemType instead.
            if (isWeapon)
            {
                boxEquipList.Add(Singleton<panelFight>.instance.curSurveyItemId);
            }
            else
            {
                boxItemList.Add(Singleton<panelFight>.instance.curSurveyItemId);
            }
            BagItemInfo itemInfoU = AddBagItemInfo(Singleton<panelFight>.instance.curSurveyItemId, countTemp, 0);
            reorganizitionBox.Add(Singleton<panelFight>.instance.curSurveyItemId, itemInfoU);
            Singleton<DataManager>.instance.SetReorganizitionBox(Singleton<panelFight>.instance.curSurveyItemId, itemInfoU, 1);
            // Same object as this once Awake has run.
            Singleton<BagManager>.instance.boxWeight += item.itemweight;
        }
    }

    /// <summary>
    /// First makes sure item 1002 is carried by calling AddItemInBag. That call goes through the
    /// capacity check, so with a full bag the item lands in the box. Then it rebuilds relicIconDic
    /// from every itemType 6 proto.
    /// </summary>
    public void initRelicIcon()
    {
        if (!Singleton<panelFight>.instance.equipInfoList.ContainsKey(1002) &&
            !Singleton<panelFight>.instance.weaponIdList.Contains(1002) &&
            !Singleton<panelFight>.instance.weaponIdList2.Contains(1002))
        {
            AddItemInBag(1002, false, -1); // 添加携带指南针{默认携带，可读取}
        }

        relicIconDic.Clear();
        var relicList = new List<int>(); // 遗物的ID集合
        Dictionary<int, ProtoitemMessage> protoitemtemp = ProtoManager.instance.ProtoItemMessageMgr.get(); //从数据库获取数据

        foreach (KeyValuePair<int, ProtoitemMessage> pair in protoitemtemp)
        {
            //通过itemType 判断是否为遗物
            if (pair.Value.itemType == 6)
            {
                relicList.Add(pair.Value.id);
            }
        }
        // Slots are 1-based: three relics give keys 1, 2, 3 mapped to relicList[0..2].
        for (int i = 1; i <= relicList.Count; i++)
        {
            relicIconDic.Add(i, relicList[i - 1]);
        }
    }

    /// <summary>
    /// Scans the same relic protos as initRelicIcon, but only their count matters, because every
    /// slot gets 0.
    /// </summary>
    public void initRelicBg()
    {
        relicBgDic.Clear();
        var relicList = new List<int>(); // 遗物的ID集合
        Dictionary<int, ProtoitemMessage> protoitemtemp = ProtoManager.instance.ProtoItemMessageMgr.get(); // 从数据库获取数据

        foreach (var pair in protoitemtemp)
        {
            //通过itemType 判断是否为遗物
            if (pair.Value.itemType == 6)
            {
                relicList.Add(pair.Key);
            }
        }
        for (int i = 1; i <= relicList.Count; i++)
        {
            relicBgDic.Add(i, 0);
        }
    }

    private void initRelicesDic()
    {
        // Creates 127 entries, keys 1 through 127.
        for (int i = 1; i < 128; i++)
        {
            relicsDic.Add(i, 0);
        }
    }

    /// <summary>
    /// Rebuilds the box state from saved data. It clears the lists, reloads relics, then copies
    /// every saved box entry and sorts its key into a list by type and role, adding weight for the
    /// current role.
    /// </summary>
    public void InitList()
    {
        Debug.LogWarning("186");
        reorganizitionBox.Clear();
        boxEquipList.Clear();
        boxItemList.Clear();
        starMineralList.Clear();
        relicsOnDesk.Clear();

        Debug.LogWarning("187");
        List<int> relicList = Singleton<DataManager>.instance.GetRelic();// 从本地数据获取 手上拥有的遗物的列表

        Debug.LogWarning("188" + relicList.Count);

        foreach (int id in relicList)
        {
            // Example: relic 6012 is stored under key 12.
            int key = id % 6000;
            this.relicsDic[key] = id;
            this.relicsOnDesk.Add(id);
        }

        Debug.LogWarning("189");
        Dictionary<int, BagItemInfo> boxlist = Singleton<DataManager>.instance.GetReorganizitionBox();// 手上整备箱的列表

        Debug.LogWarning("190" + boxlist.Count);

        this.boxWeight = 0;

        foreach (var pair in boxlist)
        {
            // Keys with fewer than four digits (below 1000) are skipped and not copied into the
            // box.
            if (pair.Key.ToString().Length < 4)
            {
                continue;
            }

            // Every remaining entry is copied whatever its role; only the lists and the weight
            // below filter by role.
            this.reorganizitionBox.Add(pair.Key, pair.Value);

            int itemID = 0;
            try
            {
                // Example: key 10020002 gives proto 1002. If parsing throws, itemID stays 0 and
                // the key is logged.
                itemID = int.Parse(pair.Key.ToString().Substring(0, 4));
            }
            catch (Exception)
            {
                Debug.LogWarning(pair.Key);
            }
            ProtoitemMessage item = ProtoManager.instance.ProtoItemMessageMgr.get(itemID);
            Debug.LogWarning("191---" + pair);
            switch (item.itemType)
            {
                case 1:
                    // Only roles 1 and 2 are matched; the entry's stored roleType must equal the
                    // current role.
                    if (UnitManager.instance.roleTypeId == 1 && pair.Value.roleType == 1)
                    {
                        starMineralList.Add(pair.Key);
                    }
                    else if (UnitManager.instance.roleTypeId == 2 && pair.Value.roleType == 2)
                    {
                        starMineralList.Add(pair.Key);
                    }
                    break;
                case 3:
                    //可使用角色的装备才添加
                    if (UnitManager.instance.roleTypeId == item.roleId)
                    {
                        boxEquipList.Add(pair.Key);
                    }
                    break;
                default:
                    if (UnitManager.instance.roleTypeId == 1 && pair.Value.roleType == 1)
                    {
                        boxItemList.Add(pair.Key);
                    }
                    else if (UnitManager.instance.roleTypeId == 2 && pair.Value.roleType == 2)
                    {
                        boxItemList.Add(pair.Key);
                    }
                    break;
            }

            // For role 1, any entry stored with roleType 1 adds weight, equipment included. For
            // role 2, such entries add weight only when they are not equipment. In both roles,
            // equipment whose proto roleId is the current role adds weight.
            if ((UnitManager.instance.roleTypeId == 1 && pair.Value.roleType == 1) ||
                (item.itemType == 3 && item.roleId == UnitManager.instance.roleTypeId))
            {
                this.boxWeight += item.itemweight;
            }
            else if ((UnitManager.instance.roleTypeId == 2 && pair.Value.roleType == 2 && item.itemType != 3) ||
                     (item.itemType == 3 && item.roleId == UnitManager.instance.roleTypeId))
            {
                this.boxWeight += item.itemweight;
            }
        }

        Debug.LogWarning("192");
    }

    /// <summary>
    /// Sums the proto weight of every box entry with no role filter. It can differ from boxWeight,
    /// which InitList filters by role.
    /// </summary>
    public int GetReorganizitionBoxWeight()
    {
        int total = 0;
        foreach (KeyValuePair<int, BagItemInfo> pair in reorganizitionBox)
        {
            int id = pair.Key;
            ProtoitemMessage item = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(pair.Value.protoID);
            total += item.itemweight;
        }
        return total;
    }

    /// <summary>
    /// Changes the caller's list. It adds every carried key with proto 4026 that is missing, then
    /// removes all 4026 keys except the first one in list order. After that it wraps count the same
    /// way GetIndex does.
    /// </summary>
    public int GetWeaponTwoIndex(int count, List<int> list)
    {
        int i = 0;

        List<int> tempList = new List<int>();
        tempList.Clear();

        foreach (KeyValuePair<int, BagItemInfo> pair in panelFight.instance.equipInfoList)
        {
            if (int.Parse(pair.Key.ToString().Substring(0, 4)) == 4026)
            {
                if (!list.Contains(pair.Key))
                {
                    list.Add(pair.Key);
                }
            }
        }

        for (int j = 0; j < list.Count; j++)
        {
            // The first 4026 key found is skipped (i is 0); every later one is queued for removal.
            if (int.Parse(list[j].ToString().Substring(0, 4)) == 4026)
            {
                if (i > 0)
                {
                    tempList.Add(list[j]);
                }
                i++;
            }
        }

        for (int j = 0; j < tempList.Count; j++)
        {
            if (list.Contains(tempList[j]))
            {
                list.Remove(tempList[j]);
            }
        }

        if (list.Count < 7)
        {
            if (count == 0)
            {
                count = 0;
            }
            else if (count > 0)
            {
                count = count % 7;
            }
            else
            {
                count = Mathf.Abs(count) % 7;

                if (count == 0)
                {
                    count = 0;
                }
                else
                {
                    count = 7 - count;
                }
            }
        }
        else if (count == 0)
        {
            count = 0;
        }
        else if (count > 0)
        {
            count = count%list.Count;
        }
        else
        {
            count = Mathf.Abs(count) % list.Count;

            if (count != 0)
            {
                count = list.Count - count;
            }
        }

        return count;
    }

    /// <summary>
    /// 获取武器List列表中的武器下标
    /// </summary>
    public int GetIndex(int count, List<int> list)
    {
        if (list.Count < 7)
        {
            if (count == 0)
            {
                count = 0;
            }
            else if (count > 0)
            {
                count = count % 7;
            }
            else
            {
                count = Mathf.Abs(count) % 7;

                if (count == 0)
                {
                    count = 0;
                }
                else
                {
                    count = 7 - count;
                }
            }
        }
        else if (count == 0)
        {
            count = 0;
        }
        else if (count > 0)
        {
            count = count%list.Count;
        }
        else
        {
            count = Mathf.Abs(count) % list.Count;

            if (count != 0)
            {
                count = list.Count - count;
            }
        }

        return count;
    }

    /// <summary>
    /// 获取武器按下切换键时UI界面刷新显示的武器名
    /// 与传入的武器在武器List列表中的下标不同是因为武器显示界面一直是显示7个位置
    /// </summary>
    public int GetCountName(int index)
    {
        // Example: 9 becomes 2.
        if (index >= 7)
        {
            index = index%7;
        }
        else if (index < 0)
        {
            // A negative index maps into 0..6 as well, for example -2 becomes 5 and -7 becomes 0.
            index = (7 - Mathf.Abs(index)%7)%7;
        }

        return index;
    }

    /// <summary>
    /// 随机库物品生成逻辑
    /// </summary>
    public int RandomItem()
    {
        // Picks uniformly from the current scene's random library; Random.Range with ints excludes
        // the upper bound. An empty library gives index 0, and indexing the empty list then
        // throws.
        Protoinstance_level item = ProtoManager.instance.Protoinstance_levelMgrTable.get(SceneManager.instance.currentSceneId);
        int ran = UnityEngine.Random.Range(0, item.curLevelGetRandomLibrary.Count);
        int randomItemId = item.curLevelGetRandomLibrary[ran]; //获取物品Id
        return randomItemId;
    }

    /// <summary>
    /// itemid may be a bare or suffixed key; itemId is its four-digit proto ID. A key already in
    /// the bag gets a fresh suffixed key, except 1001, whose entry is replaced.
    /// </summary>
    public void PutInBag(int itemid, int count)
    {
        int itemId = int.Parse(itemid.ToString().Substring(0, 4));
        ProtoitemMessage item = ProtoManager.instance.ProtoItemMessageMgr.get(itemId);
        if (panelFight.instance.equipInfoList.ContainsKey(itemid))
        {
            if (itemid == 1001)
            {
                // Replacing the 1001 entry stores ioo.dataManager.Gold as its use count. The
                // method returns before adding weight.
                BagItemInfo itemInfoU = AddBagItemInfo(itemid, Convert.ToInt32(ioo.dataManager.Gold), 0);

                panelFight.instance.equipInfoList[itemid] = itemInfoU;
                DataManager.instance.SetEquipInfoList(itemid, itemInfoU, 1);
                return;
            }
            else
            {
                // Example: 10020001 is carried but bare 1002 is not, so key is 0 and the item goes
                // in under 1002.
                int key = FindCountInDic(itemid, panelFight.instance.equipInfoList);

                if (key == 0)
                {
                    itemid = itemId;
                }
                else
                {
                    // The base used here is the four-digit itemId, as in PutInBox.
                    itemid = itemId*10000 + key;
                }

                //id获取
                if (item.itemType == 3)
                {
                    //为武器
                    panelFight.instance.weaponIdList.Add(itemid); //添加ID到武器栏
                    panelFight.instance.curLevelEquipList.Add(itemid);
                    // Weapons start with the proto's use count plus the skill bonus; other items
                    // below start with a count of 1. These branches do not call SetEquipInfoList.
                    BagItemInfo itemInfoU = AddBagItemInfo(itemid, item.useTime);

                    itemInfoU.additionUseTime = AddEquipAdditionUseTime();

                    panelFight.instance.equipInfoList.Add(itemid, itemInfoU);
                }
                else
                {
                    panelFight.instance.weaponIdList2.Add(itemid); //添加ID到道具栏
                    panelFight.instance.curLevelItemList.Add(itemid);
                    BagItemInfo itemInfoU = AddBagItemInfo(itemid, 1);
                    panelFight.instance.equipInfoList.Add(itemid, itemInfoU);
                }
            }
        }
        else
        {
            if (itemid == 1001)
            {
                //为矿石
                BagItemInfo itemInfoU = AddBagItemInfo(itemid, panelFight.instance.xingKuangCount, 0);
                // A new 1001 entry takes panelFight's xingKuangCount as its count and is saved
                // through DataManager.
                panelFight.instance.equipInfoList.Add(itemid, itemInfoU);

                DataManager.instance.SetEquipInfoList(itemid, itemInfoU, 1);
            }
            else
            {
                //id获取
                if (item.itemType == 3)
                {
                    //为武器
                    panelFight.instance.weaponIdList.Add(itemid); //添加ID到武器栏
                    panelFight.instance.curLevelEquipList.Add(itemid);
                    BagItemInfo itemInfoU = AddBagItemInfo(itemid, item.useTime);
                    itemInfoU.additionUseTime = AddEquipAdditionUseTime();
                    panelFight.instance.equipInfoList.Add(itemid, itemInfoU);
                }
                else
                {
                    panelFight.instance.weaponIdList2.Add(itemid); //添加ID到道具栏
                    panelFight.instance.curLevelItemList.Add(itemid);
                    BagItemInfo itemInfoU = AddBagItemInfo(itemid, 1);
                    panelFight.instance.equipInfoList.Add(itemid, itemInfoU);
                }
            }
        }
        // Weight is added only for new entries; a replaced 1001 entry returns above.
        PlayerAnimController.instance.bagSupportWeight += item.itemweight;
    }

    private void Start()
    {
    }

    /// <summary>
    /// Adds an item to the box, choosing a free key the same way PutInBag does, but against
    /// reorganizitionBox. Weight is added in every branch.
    /// </summary>
    public void PutInBox(int itemid)
    {
        int itemId = int.Parse(itemid.ToString().Substring(0, 4));
        ProtoitemMessage item = ProtoManager.instance.ProtoItemMessageMgr.get(itemId);

        if (Singleton<BagManager>.instance.reorganizitionBox.ContainsKey(itemid))
        {
            int key = FindCountInDic(itemid, Singleton<BagManager>.instance.reorganizitionBox);

            if (key == 0)
            {
                itemid = itemId;
            }
            else
            {
                itemid = itemId*10000 + key;
            }
        }
        if (item.itemType == 3)
        {
            Singleton<BagManager>.instance.boxEquipList.Add(itemid);
            BagItemInfo bagItemInfoTemp = AddBagItemInfo(itemid, item.useTime);
            bagItemInfoTemp.additionUseTime = AddEquipAdditionUseTime();
            Singleton<BagManager>.instance.reorganizitionBox.Add(itemid, bagItemInfoTemp);
            DataManager.instance.SetReorganizitionBox(itemid, bagItemInfoTemp, 1);

            Debug.LogWarning("结算添加到整备箱：" + itemid + "-----" + Singleton<BagManager>.instance.reorganizitionBox.Count);
        }
        else if (item.itemType == 1)
        {
            // itemType 1 only goes into starMineralList. It gets no box entry and is not saved,
            // yet its weight still counts below.
            Singleton<BagManager>.instance.starMineralList.Add(itemid);
        }
        else
        {
            Singleton<BagManager>.instance.boxItemList.Add(itemid);
            BagItemInfo bagItemInfoTemp = AddBagItemInfo(itemid, 1);
            Singleton<BagManager>.instance.reorganizitionBox.Add(itemid, bagItemInfoTemp);
            DataManager.instance.SetReorganizitionBox(itemid, bagItemInfoTemp, 1);
        }

        Singleton<BagManager>.instance.boxWeight += item.itemweight;
    }

    /// <summary>
    /// Returns 0 unless the bare four-digit key of id is in the list.
    /// </summary>
    public int FindCountInList(int id, List<int> list)
    {
        int count = 0;
        int key = int.Parse(id.ToString().Substring(0, 4));
        if (list.Contains(key))
        {
            foreach (int keyU in list)
            {
                if (int.Parse(keyU.ToString().Substring(0, 4)) == id)
                {
                    count++;
                    int key1 = key*10000 + count;
                    if (list.Contains(key1))
                    {
                        count++;
                    }
                    else
                    {
                        return count;
                    }
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Returns a suffix n so that key*10000 + n is free, or 0 when the bare key is absent. Each
    /// entry with the same proto prefix raises the count. Example: keys 1002 and 10020001 give 1,
    /// 10020001 is taken, then 2, and 10020002 is free, so the result is 2. With only 10020001
    /// present, the result is 0.
    /// </summary>
    public int FindCountInDic(int id, Dictionary<int, BagItemInfo> list)
    {
        int count = 0;
        int key = int.Parse(id.ToString().Substring(0, 4));
        if (list.ContainsKey(key))
        {
            foreach (KeyValuePair<int, BagItemInfo> keyU in list)
            {
                int key1;
                int keyU1 = keyU.Key;
                if (int.Parse(keyU1.ToString().Substring(0, 4)) == key)
                {
                    count++;

                    key1 = key*10000 + count;

                    if (!list.ContainsKey(key1))
                    {
                        return count;
                    }
                }
            }
        }
        return count;
    }

    /// <summary>
    /// 检测整备箱是否有某一个卡带
    /// </summary>
    public bool IsHaveItem(int itemId)
    {
        // Returns true only for proto types 7 or 8, and only when the exact key, suffix included,
        // is in the box or the bag.
        int itemIdKey = int.Parse(itemId.ToString().Substring(0, 4));
        ProtoitemMessage itemInfo = ProtoManager.instance.ProtoItemMessageMgr.get(itemIdKey);
        if (itemInfo.itemType == 7 || itemInfo.itemType == 8)
        {
            if (reorganizitionBox.ContainsKey(itemId) || panelFight.instance.equipInfoList.ContainsKey(itemId))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 创建一个 新的 BagItemInfo 数据
    /// 参数2 为 物品的 消耗时间（矿石、材料、装备）
    /// 参数3 为 装备额外增加的 消耗时间
    /// </summary>
    public BagItemInfo AddBagItemInfo(int protoId, int useTime = 0, int additionUseTime = 0)
    {
        // Example: 10020002 gives protoID 1002, and any value below 1000 gives 0. roleType is what
        // InitList later filters on.
        int id = protoId >= 1000 ? int.Parse(protoId.ToString().Substring(0, 4)) : 0;
        BagItemInfo info = new BagItemInfo()
        {
            protoID = id,
            useTime = useTime,
            additionUseTime = additionUseTime,
            roleType = UnitManager.instance.roleTypeId
        };
        return info;
    }

    /// <summary>
    /// 创建装备 额外增加基础的 消耗时间
    /// </summary>
    /// <returns></returns>
    public int AddEquipAdditionUseTime()
    {
        int skillId1, skillId2;

        if (UnitManager.instance.roleTypeId == 1)
        {
            skillId1 = 15;
            skillId2 = 16;
        }
        else
        {
            skillId1 = 41;
            skillId2 = 42;
        }

        if (Singleton<DataManager>.instance.CurrentSkillIsOpen(skillId1))
        {
            ProtoSkillInfo skillPro = ProtoManager.instance.protoSkillInfoMgr.get(skillId1);
            if (Singleton<DataManager>.instance.CurrentSkillIsOpen(skillId2))
            {
                ProtoSkillInfo skillPro2 = ProtoManager.instance.protoSkillInfoMgr.get(skillId2);
                return int.Parse(skillPro.skillEffectValue[0]) + int.Parse(skillPro2.skillEffectValue[0]);
            }
            else
            {
                return int.Parse(skillPro.skillEffectValue[0]);
            }
        }
        else
        {
            if (beGoodAtEquip)
            {
                return 3;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// 根据算法获取武器栏长度 
    /// </summary>
    public List<int> ListWeaponId()
    {
        int i = 0;

        List<int> tempList = new List<int>();
        tempList.Clear();

        foreach (KeyValuePair<int, BagItemInfo> pair in panelFight.instance.equipInfoList)
        {
            if (int.Parse(pair.Key.ToString().Substring(0, 4)) == 4026 &&
                !panelFight.instance.weaponIdList2.Contains(pair.Key))
            {
                panelFight.instance.weaponIdList2.Add(pair.Key);
            }
        }

        for (int j = 0; j < panelFight.instance.weaponIdList2.Count; j++)
        {
            if (int.Parse(panelFight.instance.weaponIdList2[j].ToString().Substring(0, 4)) == 4026)
            {
                if (i > 0)
                {
                    tempList.Add(panelFight.instance.weaponIdList2[j]);
                }
                i++;
            }
        }

        for (int j = 0; j < tempList.Count; j++)
        {
            if (panelFight.instance.weaponIdList2.Contains(tempList[j]))
            {
                panelFight.instance.weaponIdList2.Remove(tempList[j]);
            }
        }

        int tempKey = 0;

        // Only one 4026 key at most is left after the removal above, so this finds it and the
        // insert below moves it to the front.
        for (int j = 0; j < panelFight.instance.weaponIdList2.Count; j++)
        {
            if (int.Parse(panelFight.instance.weaponIdList2[j].ToString().Substring(0, 4)) == 4026)
            {
                tempKey = panelFight.instance.weaponIdList2[j];
                panelFight.instance.weaponIdList2.Remove(panelFight.instance.weaponIdList2[j]);
            }
        }

        if (tempKey != 0)
        {
            panelFight.instance.weaponIdList2.Insert(0, tempKey);
        }

        return panelFight.instance.weaponIdList2;
    }

    /// <summary>
    /// Works on a copy, so the caller's list is not changed. It drops proto 1001, proto 4026 and
    /// relics (itemType 6), then wraps count over the remaining length the same way GetIndex does.
    /// </summary>
    public int GetWeaponForSaveIndex(int count, List<int> list)
    {
        List<int> list2 = new List<int>();
        List<int> list3 = new List<int>();

        for (int j = 0; j < list.Count; j++)
        {
            list2.Add(list[j]);
        }

        for (int j = 0; j < list2.Count; j++)
        {
            int prekey = int.Parse(list2[j].ToString().Substring(0, 4));
            ProtoitemMessage itemp = ProtoManager.instance.ProtoItemMessageMgr.get(prekey);

            if (itemp.id == 1001 || itemp.id == 4026 || itemp.itemType == 6)
            {
                list3.Add(list2[j]);
            }
        }

        for (int j = 0; j < list3.Count; j++)
        {
            if (list2.Contains(list3[j]))
            {
                list2.Remove(list3[j]);
            }
        }

        if (list2.Count < 7)
        {
            if (count == 0)
            {
                count = 0;
            }
            else if (count > 0)
            {
                count = count % 7;
            }
            else
            {
                count = Mathf.Abs(count) % 7;

                if (count == 0)
                {
                    count = 0;
                }
                else
                {
                    count = 7 - count;
                }
            }
        }
        else if (count == 0)
        {
            count = 0;
        }
        else if (count > 0)
        {
            count = count % list2.Count;
        }
        else
        {
            count = Mathf.Abs(count) % list2.Count;

            if (count != 0)
            {
                count = list2.Count - count;
            }
        }

        return count;
    }

    /// <summary>
    /// Returns a new list of weaponIdList2 with the same entries removed as in
    /// GetWeaponForSaveIndex, so the two agree when that method is given weaponIdList2.
    /// </summary>
    public List<int> GetSavePeopleList()
    {
        List<int> list2 = new List<int>();
        List<int> list3 = new List<int>();

        for (int j = 0; j < panelFight.instance.weaponIdList2.Count; j++)
        {
            list2.Add(panelFight.instance.weaponIdList2[j]);
        }

        for (int j = 0; j < list2.Count; j++)
        {
            int prekey = int.Parse(list2[j].ToString().Substring(0, 4));
            ProtoitemMessage itemp = ProtoManager.instance.ProtoItemMessageMgr.get(prekey);

            if (itemp.id == 1001 || itemp.id == 4026 || itemp.itemType == 6)
            {
                list3.Add(list2[j]);
            }
        }

        for (int j = 0; j < list3.Count; j++)
        {
            if (list2.Contains(list3[j]))
            {
                list2.Remove(list3[j]);
            }
        }

        return list2;
    }

    /// <summary>
    /// Counts bare and suffixed keys of the same proto: keys 1002 and 10020001 give 2 for id 1002.
    /// </summary>
    public int ItemCount(int id)
    {
        int num = 0;
        foreach (KeyValuePair<int, BagItemInfo> pair in panelFight.instance.equipInfoList)
        {
            if (int.Parse(pair.Key.ToString().Substring(0, 4)) == id) num++;
        }
        return num;
    }

    /// <summary>
    /// Same as GetWeaponForSaveIndex, but it drops entries whose proto has isCanPutIntoBox == 0.
    /// </summary>
    public int GetWeaponTwo(int count, List<int> list)
    {
        List<int> list2 = new List<int>();
        List<int> list3 = new List<int>();

        for (int j = 0; j < list.Count; j++)
        {
            list2.Add(list[j]);
        }

        for (int j = 0; j < list2.Count; j++)
        {
            int prekey = int.Parse(list2[j].ToString().Substring(0, 4));
            ProtoitemMessage itemp = ProtoManager.instance.ProtoItemMessageMgr.get(prekey);

            if (itemp.isCanPutIntoBox == 0)
            {
                list3.Add(list2[j]);
            }
        }

        for (int j = 0; j < list3.Count; j++)
        {
            if (list2.Contains(list3[j]))
            {
                list2.Remove(list3[j]);
            }
        }

        if (list2.Count < 7)
        {
            if (count == 0)
            {
                count = 0;
            }
            else if (count > 0)
            {
                count = count % 7;
            }
            else
            {
                count = Mathf.Abs(count) % 7;

                if (count == 0)
                {
                    count = 0;
                }
                else
                {
                    count = 7 - count;
                }
            }
        }
        else if (count == 0)
        {
            count = 0;
        }
        else if (count > 0)
        {
            count = count % list2.Count;
        }
        else
        {
            count = Mathf.Abs(count) % list2.Count;

            if (count != 0)
            {
                count = list2.Count - count;
            }
        }

        return count;
    }

    /// <summary>
    /// 根据算法获取武器栏长度 
    /// </summary>
    public List<int> ListWeaponTwoId()
    {
        int i = 0;

        List<int> list = new List<int>();
        List<int> tempList = new List<int>();

        for (int j = 0; j < panelFight.instance.weaponIdList2.Count; j++)
        {
            list.Add(panelFight.instance.weaponIdList2[j]);
            int prekey = int.Parse(panelFight.instance.weaponIdList2[j].ToString().Substring(0, 4));
            ProtoitemMessage itemp = ProtoManager.instance.ProtoItemMessageMgr.get(prekey);

            if (itemp.isCanPutIntoBox == 0)
            {
                tempList.Add(panelFight.instance.weaponIdList2[j]);
            }
        }

        for (int j = 0; j < tempList.Count; j++)
        {
            if (list.Contains(tempList[j]))
            {
                list.Remove(tempList[j]);
            }
        }

        return list;
    }

    public void reset()
    {
    }
}

/// <summary>
/// Record kept for each bag and box entry. protoID is always the four-digit proto ID, even under a
/// suffixed key. useTime is the base count (gold or ore amount for 1001, 1 for plain items),
/// additionUseTime is the skill bonus, and roleType is the role that created the entry.
/// </summary>
public class BagItemInfo
{
    private int _additionUseTime;
    private int _roleType;
    public int protoID;
    public int useTime;

    public int additionUseTime
    {
        get { return _additionUseTime; }
        set { _additionUseTime = value; }
    }

    public int roleType
    {
        get { return _roleType; }
        set { _roleType = value; }
    }
}
