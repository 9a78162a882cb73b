/*
 * Loads outLine.txt at construction into ProtooutLine rows keyed by id, reading nine columns per
 * line by position, two of them as Vector3 values through StrTo_Point. get(key) returns a row or
 * logs and returns null, and get() returns the manager's own dictionary rather than a copy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ProtooutLine
{
    public int id;
    public string name;
    public int isOut;
    public int isHight;
    public int selectlevel;
    public string path;
    /// <summary>
    /// position and rotation are each one cell converted to a Vector3; rotation is stored as three
    /// numbers, not as a Quaternion.
    /// </summary>
    public Vector3 position;
    public Vector3 rotation;
    public int mainscene;
}

public class ProtooutLineMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "outLine.txt";
    /// 导表数据集
    private Dictionary<int, ProtooutLine> _AllProtoData = new Dictionary<int, ProtooutLine>();

    /**********************************************
     ****** Constructor
    ***********************************************/
    public ProtooutLineMgr()
    {
        System.IO.TextReader reader = new DataTabelReader(FileName);
        string line = null;
        while ((line = reader.ReadLine()) != null)
        {
            List<string> _row = StrSpliteLine(line);
            ProtooutLine row = new ProtooutLine();
            row.id = StrTo_Int(_row[0]);
            row.name = StrTo_String(_row[1]);
            row.isOut = StrTo_Int(_row[2]);
            row.isHight = StrTo_Int(_row[3]);
            row.selectlevel = StrTo_Int(_row[4]);
            row.path = StrTo_String(_row[5]);
            row.position = StrTo_Point(_row[6]);
            row.rotation = StrTo_Point(_row[7]);
            row.mainscene = StrTo_Int(_row[8]);
            // A duplicate id throws from Add and the manager is not created.
            _AllProtoData.Add(row.id, row);
        }
    }

    public ProtooutLine get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
            return _AllProtoData[key];
        else
        {
            Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, ProtooutLine> get()
    {
        return _AllProtoData;
    }
}
