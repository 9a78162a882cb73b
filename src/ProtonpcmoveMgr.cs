/*
 * Loads npc_Refresh.txt at construction into Protonpc_Refresh rows keyed by RefreshID. Each line
 * supplies a scene id, a box template name, three Vector3 columns for the box's position, rotation
 * and scale, three string-list columns and three integer columns, all mapped by position. get(key)
 * returns one row or logs and returns null; get() returns the dictionary the manager holds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Protonpc_Refresh
{
    public int RefreshID;
    public int sceneID;
    public string boxTemplateName;
    public Vector3 boxPosition;
    public Vector3 boxRotation;
    public Vector3 boxScale;
    /// <summary>
    /// These three list columns are kept as strings; any numeric meaning is left to the code that
    /// reads them.
    /// </summary>
    public List<string> npc_entity;
    public List<string> npcRefreshProbability;
    public List<string> npcWhether;
    public int isBossAreaMonster;
    public int isTreasureMonster;
    public int isTreasureBox;
}

public class Protonpc_RefreshMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "npc_Refresh.txt";
    /// 导表数据集
    private Dictionary<int, Protonpc_Refresh> _AllProtoData = new Dictionary<int, Protonpc_Refresh>();

    /**********************************************
     ****** Constructor
    ***********************************************/
    public Protonpc_RefreshMgr()
    {
        System.IO.TextReader reader = new DataTabelReader(FileName);
        string line = null;
        while ((line = reader.ReadLine()) != null)
        {
            List<string> _row = StrSpliteLine(line);
            Protonpc_Refresh row = new Protonpc_Refresh();
            row.RefreshID = StrTo_Int(_row[0]);
            row.sceneID = StrTo_Int(_row[1]);
            row.boxTemplateName = StrTo_String(_row[2]);
            // Position, rotation and scale each come from one cell via StrTo_Point.
            row.boxPosition = StrTo_Point(_row[3]);
            row.boxRotation = StrTo_Point(_row[4]);
            row.boxScale = StrTo_Point(_row[5]);
            row.npc_entity = StrTo_StrList(_row[6]);
            row.npcRefreshProbability = StrTo_StrList(_row[7]);
            row.npcWhether = StrTo_StrList(_row[8]);
            row.isBossAreaMonster = StrTo_Int(_row[9]);
            row.isTreasureMonster = StrTo_Int(_row[10]);
            row.isTreasureBox = StrTo_Int(_row[11]);
            // RefreshID is the key; a repeated value throws from Add.
            _AllProtoData.Add(row.RefreshID, row);
        }
    }

    public Protonpc_Refresh get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
            return _AllProtoData[key];
        else
        {
            Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, Protonpc_Refresh> get()
    {
        return _AllProtoData;
    }
}
