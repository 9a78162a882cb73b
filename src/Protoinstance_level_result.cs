/*
 * Defines two table managers built on the same pattern. The instance_level_result manager reads
 * four int columns and also offers set for JSON upserts. The instance_star_con manager reads five
 * columns and offers loading and lookup only. Each constructor parses its whole table by field
 * position into a dictionary keyed by field 0. get(int) logs the table name and returns null for
 * an unknown id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.IO;
using UnityEngine;

//关卡最后奖励表	副本战斗积分评定明细表
#region 关卡最后奖励表
public class Protoinstance_level_result
{
    public int id;
    public int cost_itemid;
    public int cost_itemnum;
    public int result_double;
}

public class Protoinstance_level_resultMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "instance_level_result.txt";
    private Dictionary<int, Protoinstance_level_result> _AllProtoData = new Dictionary<int, Protoinstance_level_result>();

    /// <summary>
    /// Each line needs at least four fields (indices 0-3). A repeated id makes Add throw
    /// ArgumentException, which stops construction.
    /// </summary>
    public Protoinstance_level_resultMgr()
    {
        TextReader tr;
        tr = new DataTabelReader(FileName);
        string tempStr = null;
        while ((tempStr = tr.ReadLine()) != null)
        {
            List<string> data = StrSpliteLine(tempStr);
            Protoinstance_level_result temp = new Protoinstance_level_result();
            temp.id = StrTo_Int(data[0]);
            temp.cost_itemid = StrTo_Int(data[1]);
            temp.cost_itemnum = StrTo_Int(data[2]);
            temp.result_double = StrTo_Int(data[3]);

            _AllProtoData.Add(temp.id, temp);
        }
    }

    /// <summary>
    /// The JSON property values are joined with tabs in key-enumeration order and then read by
    /// position. The object must therefore list id, cost_itemid, cost_itemnum and result_double in
    /// that order, whatever their names.
    /// </summary>
    public Protoinstance_level_result set(string json_str)
    {
        string tmp = string.Empty;
        JsonData jd = JsonMapper.ToObject(json_str);
        IDictionary idict = jd;
        foreach (string key in idict.Keys)
        {
            tmp = tmp + idict[key].ToString() + "\t";
        }
        List<string> data = StrSpliteLine(tmp);
        Protoinstance_level_result temp = new Protoinstance_level_result();
        temp.id = StrTo_Int(data[0]);
        temp.cost_itemid = StrTo_Int(data[1]);
        temp.cost_itemnum = StrTo_Int(data[2]);
        temp.result_double = StrTo_Int(data[3]);
        // An existing id is overwritten here instead of throwing as the constructor's Add would.
        // The stored instance is then returned.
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
    /// A missing id yields null after an error log, so callers must check the result.
    /// </summary>
    public Protoinstance_level_result get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        }
        return null;
    }
    public Dictionary<int, Protoinstance_level_result> get()
    {
        return _AllProtoData;
    }
}

#endregion


//副本战斗积分评定明细表
#region 副本战斗积分评定明细表

public class Protoinstance_star_con
{
    public int id;
    public int type;
    public List<int> parm;
    public List<int> parm2;
    public string detail;
}

/// <summary>
/// This manager has no set method. Its rows change only through the dictionary returned by get().
/// </summary>
public class Protoinstance_star_conMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "instance_star_con.txt";
    private Dictionary<int, Protoinstance_star_con> _AllProtoData = new Dictionary<int, Protoinstance_star_con>();

    /// <summary>
    /// Needs at least five fields per line (indices 0-4). Duplicate ids throw from Add, just as in
    /// the result table above.
    /// </summary>
    public Protoinstance_star_conMgr()
    {
        TextReader tr;
        tr = new DataTabelReader(FileName);
        string tempStr = null;
        while ((tempStr = tr.ReadLine()) != null)
        {
            List<string> data = StrSpliteLine(tempStr);
            Protoinstance_star_con temp = new Protoinstance_star_con();
            temp.id = StrTo_Int(data[0]);
            temp.type = StrTo_Int(data[1]);
            temp.parm = StrTo_IntList(data[2]);
            temp.parm2 = StrTo_IntList(data[3]);
            temp.detail = StrTo_String(data[4]);
            _AllProtoData.Add(temp.id, temp);
        }
    }

    public Protoinstance_star_con get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            // Uses the same table-name extraction as the other managers: the text after the last
            // '/' of FileName, with ".txt" removed.
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        }
        return null;
    }
    public Dictionary<int, Protoinstance_star_con> get()
    {
        return _AllProtoData;
    }
}

#endregion
