/*
 * Loads the weapon level table once, at construction, reading one row per line through
 * DataTabelReader into a dictionary keyed by level. Lookups through the indexer or get log an
 * error naming the table and return null when the level is absent.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

// weapon level table: the exp each level needs (equipment and treasure)
public class Protoweapon_level
{
    public int level;
    public int up_exp;
    public int exp_treasure;
}

public class Protoweapon_levelMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "weapon_level.txt";

    private Dictionary<int, Protoweapon_level> _AllProtoData = new Dictionary<int, Protoweapon_level>();

    public Protoweapon_levelMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            Protoweapon_level pd = new Protoweapon_level();
            pd.level = StrTo_Int(dataList[0]);
            pd.up_exp = StrTo_Int(dataList[1]);
            pd.exp_treasure = StrTo_Int(dataList[2]);
            // Add throws on a repeated level, which ends the load, so each level may appear only
            // once in the table.
            _AllProtoData.Add(pd.level, pd);
        }
    }

    public Protoweapon_level this[int key]
    {
        get { return get(key); }
    }

    public Protoweapon_level get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            // The logged table name is the part after the last slash, with the .txt suffix
            // removed.
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    /// <summary>
    /// Returns the live dictionary, so changes made by a caller affect all later lookups.
    /// </summary>
    public Dictionary<int, Protoweapon_level> get()
    {
        return _AllProtoData;
    }
}
