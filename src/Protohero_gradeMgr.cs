/*
 * Loads the hero grade table into a dictionary keyed by the text in its first column, one
 * Protohero_grade per line, and serves rows by that key. Lookups log the table name and return
 * null for a missing key.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protohero_grade
{
    public string key;
    public int proto_id;
    public int level;
    public int weapon_id;
    public int equip_id;
    public int add_attr;
}
public class Protohero_gradeMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "hero_grade.txt";
    /// <summary>
    /// Keyed by the string in column 0, not by proto_id, so several rows may share a proto_id.
    /// </summary>
    private Dictionary<string, Protohero_grade> _AllProtoData = new Dictionary<string, Protohero_grade>();
    public Protohero_gradeMgr()
    {
        TextReader tr = new DataTabelReader(FileName);
        string line = null;
        while ((line = tr.ReadLine()) != null)
        {
            List<string> param = StrSpliteLine(line);
            Protohero_grade proto = new Protohero_grade();
            proto.key = StrTo_String(param[0]);
            proto.proto_id = StrTo_Int(param[1]);
            proto.level = StrTo_Int(param[2]);
            proto.weapon_id = StrTo_Int(param[3]);
            proto.equip_id = StrTo_Int(param[4]);
            proto.add_attr = StrTo_Int(param[5]);
            // A repeated key makes Dictionary.Add throw and stops the load.
            _AllProtoData.Add(proto.key, proto);
        }
    }
    /// <summary>
    /// A null key makes ContainsKey throw ArgumentNullException before any logging.
    /// </summary>
    public Protohero_grade get(string key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;

    }
    public Dictionary<string, Protohero_grade> get()
    {
        return _AllProtoData;
    }
}
