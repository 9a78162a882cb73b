/*
 * Loads second_name.txt into a map from the int in column 0, stored in the key field, to the name
 * string in column 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class Protosecond_name
{
    public int key;
    public string name;
}

public class Protosecond_nameMgr : ProtoType
{

    private string FileName = Config.PROTO_DATA_PATH + "second_name.txt";

    private Dictionary<int, Protosecond_name> _AllProtoData = new Dictionary<int, Protosecond_name>();

    public Protosecond_nameMgr()
    {
        System.IO.TextReader textReader = new DataTabelReader(FileName, new char[0]);
        string tline = null;
        while ((tline = textReader.ReadLine()) != null)
        {
            // A line with fewer than two fields throws when column 1 is indexed.
            List<string> lineData = StrSpliteLine(tline);
            Protosecond_name protoData = new Protosecond_name();
            protoData.key = StrTo_Int(lineData[0]);
            protoData.name = StrTo_String(lineData[1]);
            // The key field is used as the dictionary key, so a repeated value makes Add throw.
            _AllProtoData.Add(protoData.key, protoData);
        }
    }

    /// <summary>
    /// Returns null after logging when no row has this key.
    /// </summary>
    public Protosecond_name get(int key)
    {
        if(_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
    }

    public Dictionary<int, Protosecond_name> get()
    {
        return _AllProtoData;
    }

}
