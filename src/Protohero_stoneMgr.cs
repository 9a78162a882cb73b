/*
 * Declares the gem table row type and a manager whose get methods read _AllProtoData. A missing id
 * is logged with the table name and returns null.
 */
using System.Collections.Generic;
using UnityEngine;


public class Protohero_stone
{
    public Protohero_stone() { }

    //宝石配置表
    public int id;
    public int name_id;
    public int base_attr;
    public List<int> add_attrid;
    public List<int> add_attrvalue;
    public List<int> add_item;
    public List<int> slot_list;
    public int need_lightNum;
}
public class Protohero_stoneMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "hero_stone.txt";
    /// <summary>
    /// Keyed by gem id; get() returns this same instance.
    /// </summary>
    private Dictionary<int, Protohero_stone> _AllProtoData = new Dictionary<int, Protohero_stone>();
    /// <summary>
    /// Looks up once with ContainsKey and again with the indexer; on a miss it logs and returns
    /// null.
    /// </summary>
    public Protohero_stone get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;

    }
    public Dictionary<int, Protohero_stone> get()
    {
        return _AllProtoData;
    }
}
