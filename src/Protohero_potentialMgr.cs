/*
 * Reads the hero potential table when the manager is built, storing one Protohero_potential per
 * line under the hero id in column 0. Each of the eight values after the id is parsed as an int
 * from its fixed column. The get overloads return one row, or null after logging the table name,
 * and the whole live dictionary.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protohero_potential
{
    /// <summary>
    /// id 角色id
    /// hp 角色血量
    /// atk 角色攻击力
    /// def 角色防御
    /// cri_atk 角色暴击伤害
    /// cri_rate 角色暴击比
    /// hp_add 角色血量加成
    /// atk_add 角色攻击力加成
    /// def_add 角色防御加成
    /// </summary>
	public Protohero_potential() { }

    public int id;//角色id
    public int hp;//生命
    public int atk;//攻击力
    public int def;//防御
    public int cri_atk;//暴击伤害
    public int cri_rate;//暴击比
    public int hp_add;//生命加成
    public int atk_add;//攻击力加成
    public int def_add;//防御加成
}
public class Protohero_potentialMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "hero_potential.txt";
    private Dictionary<int, Protohero_potential> _AllProtoData = new Dictionary<int, Protohero_potential>();
    public Protohero_potentialMgr()
    {
        TextReader tr = new DataTabelReader(FileName);
        string line = null;
        while ((line = tr.ReadLine()) != null)
        {
            // Nine columns are read by position, from 0 to 8; a shorter line throws from the List
            // indexer.
            List<string> param = StrSpliteLine(line);
            Protohero_potential proto = new Protohero_potential();
            proto.id = StrTo_Int(param[0]);
            proto.hp = StrTo_Int(param[1]);
            proto.atk = StrTo_Int(param[2]);
            proto.def = StrTo_Int(param[3]);
            proto.cri_atk = StrTo_Int(param[4]);
            proto.cri_rate = StrTo_Int(param[5]);
            proto.hp_add = StrTo_Int(param[6]);
            proto.atk_add = StrTo_Int(param[7]);
            proto.def_add = StrTo_Int(param[8]);
            // Add throws on a repeated id, so each hero may have only one potential row.
            _AllProtoData.Add(proto.id, proto);
        }
    }
    /// <summary>
    /// Returns null for an unknown id after logging, so callers must check for null.
    /// </summary>
    public Protohero_potential get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;

    }
    public Dictionary<int, Protohero_potential> get()
    {
        return _AllProtoData;
    }
}
