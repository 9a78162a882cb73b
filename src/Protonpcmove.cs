/*
 * Loads npcmove.txt at construction, mapping each line's two columns to a Protonpcmove: an integer
 * protoid used as the key and a list of Vector3 points parsed from one cell.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Protonpcmove
{
    public int protoid;
    /// <summary>
    /// Holds every point parsed from the second column, in the order the converter returns them.
    /// </summary>
    public List<Vector3> bornmoveto;
}

public class ProtonpcmoveMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "npcmove.txt";
    /// 导表数据集
    private Dictionary<int, Protonpcmove> _AllProtoData = new Dictionary<int, Protonpcmove>();

    /**********************************************
     ****** Constructor
    ***********************************************/
    public ProtonpcmoveMgr()
    {
        System.IO.TextReader reader = new DataTabelReader(FileName);
        string line = null;
        while ((line = reader.ReadLine()) != null)
        {
            List<string> _row = StrSpliteLine(line);
            Protonpcmove row = new Protonpcmove();
            row.protoid = StrTo_Int(_row[0]);
            row.bornmoveto = StrTo_PointList(_row[1]);
            // Keyed by protoid; a line repeating a protoid makes Add throw.
            _AllProtoData.Add(row.protoid, row);
        }
    }

    public Protonpcmove get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
            return _AllProtoData[key];
        else
        {
            Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, Protonpcmove> get()
    {
        return _AllProtoData;
    }
}
