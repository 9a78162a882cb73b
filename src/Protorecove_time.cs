/*
 * Loads recove_time.txt keyed by count, the value in column 0, with two int costs from columns 1
 * and 2.
 */
using UnityEngine;
using System.Collections.Generic;

public class Protorecove_time
{
    public int count;
    public int cost_gold;
    public int cost_one;
}

public class Protorecove_timeMgr : ProtoType
{

    private string FileName = Config.PROTO_DATA_PATH + "recove_time.txt";

    private Dictionary<int, Protorecove_time> _AllProtoData = new Dictionary<int, Protorecove_time>();

    public Protorecove_timeMgr()
    {
        System.IO.TextReader textReader = new DataTabelReader(FileName, new char[0]);
        string tline = null;
        while ((tline = textReader.ReadLine()) != null)
        {
            List<string> lineData = StrSpliteLine(tline);
            Protorecove_time protoData = new Protorecove_time();
            protoData.count = StrTo_Int(lineData[0]);
            protoData.cost_gold = StrTo_Int(lineData[1]);
            protoData.cost_one = StrTo_Int(lineData[2]);
            // The count is itself the key, so get(n) returns the row whose first column is n. Two
            // rows with the same count make Add throw.
            _AllProtoData.Add(protoData.count, protoData);
        }
    }

    /// <summary>
    /// A count with no row logs an error and returns null.
    /// </summary>
    public Protorecove_time get(int key)
    {
        if(_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy.
    /// </summary>
    public Dictionary<int, Protorecove_time> get()
    {
        return _AllProtoData;
    }

}
