/*
 * Loads random_equip.txt into rows of three int lists keyed by id, and set lets a JSON object
 * replace or add one row after load. The constructor and set share the same four-column mapping
 * and the _AllProtoData map that both get overloads read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Protorandom_equip
{
    public int id;
    public List<int> equipList;
    public List<int> xingkuangList;
    public List<int> insValueList;
}

public class Protorandom_equipMgr : ProtoType
{

    private string FileName = Config.PROTO_DATA_PATH + "random_equip.txt";

    private Dictionary<int, Protorandom_equip> _AllProtoData = new Dictionary<int, Protorandom_equip>();

    public Protorandom_equipMgr()
    {
        System.IO.TextReader textReader = new DataTabelReader(FileName, new char[0]);
        string tline = null;
        while ((tline = textReader.ReadLine()) != null)
        {
            List<string> lineData = StrSpliteLine(tline);
            Protorandom_equip protoData = new Protorandom_equip();
            // A line needs at least four fields, or indexing throws during construction.
            protoData.id = StrTo_Int(lineData[0]);
            protoData.equipList = StrTo_IntList(lineData[1]);
            protoData.xingkuangList = StrTo_IntList(lineData[2]);
            protoData.insValueList = StrTo_IntList(lineData[3]);
            // Duplicate ids in the file make Add throw, unlike set, which overwrites.
            _AllProtoData.Add(protoData.id, protoData);
        }
    }

    /// <summary>
    /// Rebuilds a single line from the JSON object's values, each followed by a tab, then maps it
    /// through StrSpliteLine and the same column positions as the constructor.
    /// </summary>
    public Protorandom_equip set(string json_str)
    {
        string lineContent = string.Empty;
        LitJson.JsonData jsondata = LitJson.JsonMapper.ToObject(json_str);
        IDictionary dic = (IDictionary)jsondata;
        // Column order is the order in which the parsed object's Keys enumerate, so the id must
        // come first and the three lists must follow in table order.
        foreach (string key in dic.Keys)
        {
            lineContent = lineContent + dic[key].ToString() + "\t";
        }
        List<string> lineData = StrSpliteLine(lineContent);
        Protorandom_equip protoData = new Protorandom_equip();
        protoData.id = StrTo_Int(lineData[0]);
        protoData.equipList = StrTo_IntList(lineData[1]);
        protoData.xingkuangList = StrTo_IntList(lineData[2]);
        protoData.insValueList = StrTo_IntList(lineData[3]);
        // Upsert: an existing id is replaced, a new one is added, so calling set twice for one id
        // keeps the second record.
        if (_AllProtoData.ContainsKey(protoData.id))
        {
            _AllProtoData[protoData.id] = protoData;
        } else {
            _AllProtoData.Add(protoData.id, protoData);
        }
        // Returns the instance just stored; a caller holding the object replaced here keeps the
        // old one.
        return _AllProtoData[protoData.id];
    }

    /// <summary>
    /// Logs the table name and key and returns null when the id is missing.
    /// </summary>
    public Protorandom_equip get(int key)
    {
        if(_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
    }

    public Dictionary<int, Protorandom_equip> get()
    {
        return _AllProtoData;
    }

}
