/*
 * Loads the house event table at construction and stores one Protohouse_event per line under the
 * id in column 0. Each of the four dialogue fields is an int list read from its own column.
 * Lookups return the row, or null after logging the table name.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protohouse_event
{
    public Protohouse_event() { }
    public int id;
    public List<int> dia1; //角色区域点击，出现对话1
    public List<int> dia2; //角色区域点击，出现对话2
    public List<int> dia3; //角色区域点击，出现对话3
    public List<int> dia4; //角色区域点击，出现对话4
}
public class Protohouse_eventMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "house_event.txt";
    private Dictionary<int, Protohouse_event> _AllProtoData = new Dictionary<int, Protohouse_event>();
    public Protohouse_eventMgr()
    {
        TextReader tr = new DataTabelReader(FileName);
        string line = null;
        while ((line = tr.ReadLine()) != null)
        {
            // Five columns are read by position; a shorter line throws from the List indexer.
            List<string> param = StrSpliteLine(line);
            Protohouse_event proto = new Protohouse_event();
            proto.id = StrTo_Int(param[0]);
            proto.dia1 = StrTo_IntList(param[1]);
            proto.dia2 = StrTo_IntList(param[2]);
            proto.dia3 = StrTo_IntList(param[3]);
            proto.dia4 = StrTo_IntList(param[4]);
            // A repeated id makes Add throw and stops the load.
            _AllProtoData.Add(proto.id, proto);
        }
    }
    /// <summary>
    /// Callers must check for null, because a miss only logs.
    /// </summary>
    public Protohouse_event get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;

    }
    public Dictionary<int, Protohouse_event> get()
    {
        return _AllProtoData;
    }
}
