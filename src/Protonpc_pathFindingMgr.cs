/*
 * Loads npc_pathFinding.txt at construction into Protonpc_pathFinding rows keyed by id; each row's
 * node positions come from one cell parsed into a list of Vector3 points. Rows are then served by
 * get(key), which logs and returns null on a miss, or by get(), which returns the stored
 * dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Protonpc_pathFinding
{
    public int id;
    /// <summary>
    /// Filled by StrTo_PointList, so one table cell holds the whole ordered point list.
    /// </summary>
    public List<Vector3> node_positions;
    public int isCirculate;
    public string path_name;
}

public class Protonpc_pathFindingMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "npc_pathFinding.txt";
    /// 导表数据集
    private Dictionary<int, Protonpc_pathFinding> _AllProtoData = new Dictionary<int, Protonpc_pathFinding>();

    /**********************************************
     ****** Constructor
    ***********************************************/
    public Protonpc_pathFindingMgr()
    {
        System.IO.TextReader reader = new DataTabelReader(FileName);
        string line = null;
        while ((line = reader.ReadLine()) != null)
        {
            List<string> _row = StrSpliteLine(line);
            Protonpc_pathFinding row = new Protonpc_pathFinding();
            row.id = StrTo_Int(_row[0]);
            row.node_positions = StrTo_PointList(_row[1]);
            row.isCirculate = StrTo_Int(_row[2]);
            row.path_name = StrTo_String(_row[3]);
            // A duplicate id makes Add throw and aborts construction.
            _AllProtoData.Add(row.id, row);
        }
    }

    public Protonpc_pathFinding get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
            return _AllProtoData[key];
        else
        {
            Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, Protonpc_pathFinding> get()
    {
        return _AllProtoData;
    }
}
