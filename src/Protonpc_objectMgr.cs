/*
 * Loads npc_object.txt at construction into Protonpc_object rows keyed by a 64-bit id, so lookups
 * here take a long rather than an int. Position and facing columns are read into Vector3 values
 * through StrTo_Point, and two columns are kept as string lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Protonpc_object
{
    /// <summary>
    /// Read with StrTo_Long and used as the dictionary key, so ids beyond the int range are
    /// allowed.
    /// </summary>
    public long id;
    public int instance_level_id;
    public int protoid;
    public Vector3 pos;
    public Vector3 forward;
    public string npc_modelName;
    public int npc_pathID;
    public int dropid;
    public List<string> auto_door;
    public List<string> listKillNpc_DestroySelf;
    public int isRefresh;
}

public class Protonpc_objectMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "npc_object.txt";
    /// 导表数据集
    private Dictionary<long, Protonpc_object> _AllProtoData = new Dictionary<long, Protonpc_object>();

    /**********************************************
     ****** Constructor
    ***********************************************/
    public Protonpc_objectMgr()
    {
        System.IO.TextReader reader = new DataTabelReader(FileName);
        string line = null;
        while ((line = reader.ReadLine()) != null)
        {
            List<string> _row = StrSpliteLine(line);
            Protonpc_object row = new Protonpc_object();
            row.id = StrTo_Long(_row[0]);
            row.instance_level_id = StrTo_Int(_row[1]);
            row.protoid = StrTo_Int(_row[2]);
            // pos and forward each come from a single cell turned into a Vector3.
            row.pos = StrTo_Point(_row[3]);
            row.forward = StrTo_Point(_row[4]);
            row.npc_modelName = StrTo_String(_row[5]);
            row.npc_pathID = StrTo_Int(_row[6]);
            row.dropid = StrTo_Int(_row[7]);
            row.auto_door = StrTo_StrList(_row[8]);
            row.listKillNpc_DestroySelf = StrTo_StrList(_row[9]);
            row.isRefresh = StrTo_Int(_row[10]);
            // Repeated ids make Add throw, ending the load.
            _AllProtoData.Add(row.id, row);
        }
    }

    /// <summary>
    /// Takes a long key to match the dictionary; a miss is logged and returns null.
    /// </summary>
    public Protonpc_object get(long key)
    {
        if (_AllProtoData.ContainsKey(key))
            return _AllProtoData[key];
        else
        {
            Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<long, Protonpc_object> get()
    {
        return _AllProtoData;
    }
}
