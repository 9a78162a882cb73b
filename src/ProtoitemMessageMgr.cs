/*
 * Defines the per-item record and a manager that loads the itemMessage table into a dictionary
 * keyed by item id. The constructor and set share one positional mapping of 53 fields (indices
 * 0-52) onto ProtoitemMessage: the constructor applies it to every table line, and set applies it
 * to the values of one JSON object. Lookups go through get(int) or the int indexer, which both log
 * an error and return null for an unknown id. get() hands out the dictionary itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.IO;
using UnityEngine;

/// <summary>
/// Plain data holder with no logic. Its field declaration order matches the loaders' column order,
/// but the mapping itself lives only in the manager, so a new field must be added to both loaders.
/// </summary>
public class ProtoitemMessage
{
    /// <summary>
    /// ID_物品id
    /// </summary>
    public int id;
    /// <summary>
    /// N_物品名称
    /// </summary>
    public string name;
    /// <summary>
    /// Read from column 2. nameComplex and nameEnglish follow in columns 3 and 4, between name
    /// (column 1) and prefebName (column 5).
    /// </summary>
    public string nameJapanese;
    public string nameComplex;
    public string nameEnglish;

    /// <summary>
    /// PREFAB_预设名称
    /// </summary>
    public string prefebName;
    /// <summary>
    /// POSITION_父对象位置
    /// </summary>
    public Vector3 positon_parent;
    /// <summary>
    /// ROTATION_父对象旋转
    /// </summary>
    public Vector3 rotation_parent;
    /// <summary>
    /// SCALE_父对象缩放
    /// </summary>
    public float scale_parent;
    /// <summary>
    /// ITEM_DESCRIBE_物品描述
    /// </summary>
    public List<int> itemDescribe;
    /// <summary>
    /// ITEM_TYPE_物品类型
    /// </summary>
    public int itemType;
    /// <summary>
    /// POSITION_玩家对象位置
    /// </summary>
    public Vector3 position_Player;
    /// <summary>
    /// ROTATION_玩家对象旋转
    /// </summary>
    public Vector3 rotation_Player;
    /// <summary>
    /// PREFAB_指定挂点位置
    /// </summary>
    public string positionName_player;
    /// <summary>
    /// SCALE_玩家对象缩放
    /// </summary>
    public float scale_Player;
    /// <summary>
    /// ICON_icon
    /// </summary>
    public string iconName;
    /// <summary>
    /// ATTACK_TYPE_攻击动作
    /// </summary>
    public List<int> attrackType;
    /// <summary>
    /// ATTACKBACK_TYPE_击飞动作
    /// </summary>
    public List<int> attrackBackType;
    /// <summary>
    /// IDLE_TYPE_待机动作
    /// </summary>
    public List<int> idleType;
    /// <summary>
    /// WALK_TYPE_行走动作
    /// </summary>
    public List<int> walkType;
    /// <summary>
    /// ROTATION_LIMIT_是否可下腰
    /// </summary>
    public List<int> rotationLimit;
    /// <summary>
    /// USETIME_使用时间
    /// </summary>
    public int useTime;
    /// <summary>
    /// CUTDWONHP_伤害比例
    /// </summary>
    public int cutDwonHP;
    /// <summary>
    /// ITEMWEIGHT_物品重量
    /// </summary>
    public int itemweight;
    /// <summary>
    /// DANGEROUS_危险系数
    /// </summary>
    public float dangerous;
    /// <summary>
    /// ROTATION_MAXVALUE_最大旋转速度
    /// </summary>
    public List<int> rotationMaxValue;
    /// <summary>
    /// WEAPON武器类型
    /// </summary>
    public int weapon;
    /// <summary>
    /// WEAPON_COMBO_COUNT_武器连击次数
    /// </summary>
    public int weaponComboCount;
    /// <summary>
    /// WEAPON_TIME_布娃娃时间_武器时间_武器销毁时间
    /// </summary>
    public List<int> weaponTime;
    /// <summary>
    /// WEAPON_ATTACK_AUDIO_武器攻击音效
    /// </summary>
    public string weaponAttackAudio;
    /// <summary>
    /// WEAPON_BREAK_AUDIO_武器损坏音效
    /// </summary>
    public string weaponBreakAudio;
    /// <summary>
    /// INHANDITEM_手持预设名称
    /// </summary>
    public string inHandItem;
    /// <summary>
    /// BEATBACK_TIME击飞无敌时间
    /// </summary>
    public int beatBackTime;
    /// <summary>
    /// BEATBACK_ATTACKVALUE击飞状态下攻击等级
    /// </summary>
    public int beatBackAttackValue;
    /// <summary>
    /// TITLECONTENT_气泡文字
    /// </summary>
    public string titleContent;
    /// <summary>
    /// Columns 35 to 37, directly after titleContent in column 34.
    /// </summary>
    public string titleContentJapanese;
    public string titleContentComplex;
    public string titleContentEnglish;

    /// <summary>
    /// ITEMD_ESCRIBE_INFO_物品描述对应信息
    /// </summary>
    public int itemDescribeInfo;

    /// <summary>
    /// Read from column 39 with StrTo_Int.
    /// </summary>
    public int isStorageTank;

    /// <summary>
    /// ITEM_NAME_物品名称
    /// </summary>
    public string itemName;
    /// <summary>
    /// Columns 41 to 43, directly after itemName in column 40.
    /// </summary>
    public string itemNameJapanese;
    public string itemNameComplex;
    public string itemNameEnglish;
    /// <summary>
    /// BEATBACK_SHOWMOTIONTIME被击飞后展示动作时间
    /// </summary>
    public float beatBack_ShowMotionTime;
    /// <summary>
    /// BEATBACK_SHOWMOTIONDELY被击飞后展示动作延迟
    /// </summary>
    public float beatBack_ShowMotionDelay;

    /// <summary>
    /// Read as an int list from column 46.
    /// </summary>
    public List<int> release_effect;

    /// <summary>
    /// Read as an int list from column 47.
    /// </summary>
    public List<int> hurt_effect;

    /// <summary>
    /// 是否是魔法武器
    /// </summary>
    public int IsMagicWeapon;
    /// <summary>
    /// 是否是特殊物品
    /// </summary>
    public int IsSpecialItem;
    /// <summary>
    /// 物品获取途径
    /// </summary>
    public int ItemGetWay;


    /// <summary>
    /// Read from column 51 with StrTo_Int.
    /// </summary>
    public int roleId;
    //是否可被放入箱子
    public int isCanPutIntoBox;
}

public class ProtoitemMessageMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "itemMessage.txt";
    private Dictionary<int, ProtoitemMessage> _AllProtoData = new Dictionary<int, ProtoitemMessage>();

    /// <summary>
    /// Parses every line at construction. A line with fewer than 53 fields throws
    /// ArgumentOutOfRangeException at the first missing index. A repeated id throws
    /// ArgumentException from Add. In either case no manager instance is produced.
    /// </summary>
    public ProtoitemMessageMgr()
    {
        TextReader tr;
        tr = new DataTabelReader(FileName);
        string tempStr = null;
        while ((tempStr = tr.ReadLine()) != null)
        {
            List<string> data = StrSpliteLine(tempStr);
            ProtoitemMessage temp = new ProtoitemMessage();
            // These indices must match the ones in set exactly, because the two methods hold
            // separate copies of the same mapping.
            temp.id = StrTo_Int(data[0]);
            temp.name = StrTo_String(data[1]);
            temp.nameJapanese = StrTo_String(data[2]);
            temp.nameComplex = StrTo_String(data[3]);
            temp.nameEnglish = StrTo_String(data[4]);
            temp.prefebName = StrTo_String(data[5]);
            temp.positon_parent = StrTo_Point(data[6]);
            temp.rotation_parent = StrTo_Point(data[7]);
            temp.scale_parent = StrTo_Float(data[8]);
            temp.itemDescribe = StrTo_IntList(data[9]);
            temp.itemType = StrTo_Int(data[10]);
            temp.position_Player = StrTo_Point(data[11]);
            temp.rotation_Player = StrTo_Point(data[12]);
            temp.positionName_player = StrTo_String(data[13]);
            temp.scale_Player = StrTo_Float(data[14]);
            temp.iconName = StrTo_String(data[15]);
            temp.attrackType = StrTo_IntList(data[16]);
            temp.attrackBackType = StrTo_IntList(data[17]);
            temp.idleType = StrTo_IntList(data[18]);
            temp.walkType = StrTo_IntList(data[19]);
            temp.rotationLimit = StrTo_IntList(data[20]);
            temp.useTime = StrTo_Int(data[21]);
            temp.cutDwonHP = StrTo_Int(data[22]);
            temp.itemweight = StrTo_Int(data[23]);
            temp.dangerous = StrTo_Float(data[24]);
            temp.rotationMaxValue = StrTo_IntList(data[25]);
            temp.weapon = StrTo_Int(data[26]);
            temp.weaponComboCount = StrTo_Int(data[27]);
            temp.weaponTime = StrTo_IntList(data[28]);
            temp.weaponAttackAudio = StrTo_String(data[29]);
            temp.weaponBreakAudio = StrTo_String(data[30]);
            temp.inHandItem = StrTo_String(data[31]);
            temp.beatBackTime = StrTo_Int(data[32]);
            temp.beatBackAttackValue = StrTo_Int(data[33]);
            temp.titleContent = StrTo_String(data[34]);
            temp.titleContentJapanese = StrTo_String(data[35]);
            temp.titleContentComplex = StrTo_String(data[36]);
            temp.titleContentEnglish = StrTo_String(data[37]);
            temp.itemDescribeInfo = StrTo_Int(data[38]);
            temp.isStorageTank = StrTo_Int(data[39]);
            temp.itemName = StrTo_String(data[40]);
            temp.itemNameJapanese = StrTo_String(data[41]);
            temp.itemNameComplex = StrTo_String(data[42]);
            temp.itemNameEnglish = StrTo_String(data[43]);
            temp.beatBack_ShowMotionTime = StrTo_Float(data[44]);
            temp.beatBack_ShowMotionDelay = StrTo_Float(data[45]);
            temp.release_effect = StrTo_IntList(data[46]);
            temp.hurt_effect = StrTo_IntList(data[47]);
            temp.IsMagicWeapon = StrTo_Int(data[48]);
            temp.IsSpecialItem = StrTo_Int(data[49]);
            temp.ItemGetWay = StrTo_Int(data[50]);
            temp.roleId = StrTo_Int(data[51]);  
            // Field 52 is the last one read, so any extra fields on the line are ignored.
            temp.isCanPutIntoBox=StrTo_Int(data[52]);  	
            _AllProtoData.Add(temp.id, temp);
        }
    }

    /// <summary>
    /// Upserts one item from a JSON object. Each property value, in the order the object enumerates
    /// its keys, becomes one tab-terminated field, and field n then feeds the same member as column
    /// n of the table. Names are never read, so an omitted or reordered property misassigns every
    /// member after it.
    /// </summary>
    public ProtoitemMessage set(string json_str)
    {
        string tmp = string.Empty;
        JsonData jd = JsonMapper.ToObject(json_str);
        IDictionary idict = jd;
        foreach (string key in idict.Keys)
        {
            // For {"id":7,"name":"a",...} the string grows to "7\t", then "7\ta\t", and so on.
            // This leaves data[0] as "7" and data[1] as "a".
            tmp = tmp + idict[key].ToString() + "\t";
        }
        List<string> data = StrSpliteLine(tmp);
        ProtoitemMessage temp = new ProtoitemMessage();
        temp.id = StrTo_Int(data[0]);
        temp.name = StrTo_String(data[1]);
        temp.nameJapanese = StrTo_String(data[2]);
        temp.nameComplex = StrTo_String(data[3]);
        temp.nameEnglish = StrTo_String(data[4]);
        temp.prefebName = StrTo_String(data[5]);
        temp.positon_parent = StrTo_Point(data[6]);
        temp.rotation_parent = StrTo_Point(data[7]);
        temp.scale_parent = StrTo_Float(data[8]);
        temp.itemDescribe = StrTo_IntList(data[9]);
        temp.itemType = StrTo_Int(data[10]);
        temp.position_Player = StrTo_Point(data[11]);
        temp.rotation_Player = StrTo_Point(data[12]);
        temp.positionName_player = StrTo_String(data[13]);
        temp.scale_Player = StrTo_Float(data[14]);
        temp.iconName = StrTo_String(data[15]);
        temp.attrackType = StrTo_IntList(data[16]);
        temp.attrackBackType = StrTo_IntList(data[17]);
        temp.idleType = StrTo_IntList(data[18]);
        temp.walkType = StrTo_IntList(data[19]);
        temp.rotationLimit = StrTo_IntList(data[20]);
        temp.useTime = StrTo_Int(data[21]);
        temp.cutDwonHP = StrTo_Int(data[22]);
        temp.itemweight = StrTo_Int(data[23]);
        temp.dangerous = StrTo_Float(data[24]);
        temp.rotationMaxValue = StrTo_IntList(data[25]);
        temp.weapon = StrTo_Int(data[26]);
        temp.weaponComboCount = StrTo_Int(data[27]);
        temp.weaponTime = StrTo_IntList(data[28]);
        temp.weaponAttackAudio = StrTo_String(data[29]);
        temp.weaponBreakAudio = StrTo_String(data[30]);
        temp.inHandItem = StrTo_String(data[31]);
        temp.beatBackTime = StrTo_Int(data[32]);
        temp.beatBackAttackValue = StrTo_Int(data[33]);
        temp.titleContent = StrTo_String(data[34]);
        temp.titleContentJapanese = StrTo_String(data[35]);
        temp.titleContentComplex = StrTo_String(data[36]);
        temp.titleContentEnglish = StrTo_String(data[37]);
        temp.itemDescribeInfo = StrTo_Int(data[38]);
        temp.isStorageTank = StrTo_Int(data[39]);
        temp.itemName = StrTo_String(data[40]);
        temp.itemNameJapanese = StrTo_String(data[41]);
        temp.itemNameComplex = StrTo_String(data[42]);
        temp.itemNameEnglish = StrTo_String(data[43]);
        temp.beatBack_ShowMotionTime = StrTo_Float(data[44]);
        temp.beatBack_ShowMotionDelay = StrTo_Float(data[45]);
        temp.release_effect = StrTo_IntList(data[46]);
        temp.hurt_effect = StrTo_IntList(data[47]);
        temp.IsMagicWeapon = StrTo_Int(data[48]);
        temp.IsSpecialItem = StrTo_Int(data[49]);
        temp.ItemGetWay = StrTo_Int(data[50]);
        temp.roleId = StrTo_Int(data[51]);
        temp.isCanPutIntoBox = StrTo_Int(data[52]);  
        // An existing id is overwritten rather than throwing. References handed out earlier for
        // that id still point at the old object.
        if (_AllProtoData.ContainsKey(temp.id))
        {
            _AllProtoData[temp.id] = temp;
        }
        else
        {
            _AllProtoData.Add(temp.id, temp);
        }
        return _AllProtoData[temp.id];
    }
    /// <summary>
    /// Lets callers write mgr[id], but this gives the same behaviour as get(int): an error log and
    /// null for a missing id, not an exception.
    /// </summary>
    public ProtoitemMessage this[int key] { get { return get(key); } }
    public ProtoitemMessage get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            // The table name is the text after the last '/' of FileName with ".txt" removed. It is
            // the same extraction the other managers use.
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        }
        return null;
    }
    /// <summary>
    /// Returns the live dictionary, not a copy, so edits through it affect later lookups.
    /// </summary>
    public Dictionary<int, ProtoitemMessage> get()
    {
        return _AllProtoData;
    }
}
