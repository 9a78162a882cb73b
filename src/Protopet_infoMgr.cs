/*
 * Loads pet_info.txt at construction into Protopet_info rows keyed by id: an offset Vector3 from
 * one cell and two float distances per line. get(key) returns a row or logs and returns null;
 * get() returns the stored dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Protopet_info
{
    public int id;
    /// <summary>
    /// Parsed by StrTo_Point from column 1, so all three components sit in that one cell.
    /// </summary>
    public Vector3 pet_offset;
    public float pet_dis;
    public float pet_dis_stop;
}

public class Protopet_infoMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "pet_info.txt";
    /// 导表数据集
    private Dictionary<int, Protopet_info> _AllProtoData = new Dictionary<int, Protopet_info>();

    /**********************************************
     ****** Constructor
    ***********************************************/
    public Protopet_infoMgr()
    {
        System.IO.TextReader reader = new DataTabelReader(FileName);
        string line = null;
        while ((line = reader.ReadLine()) != null)
        {
            List<string> _row = StrSpliteLine(line);
            Protopet_info row = new Protopet_info();
            row.id = StrTo_Int(_row[0]);
            row.pet_offset = StrTo_Point(_row[1]);
            row.pet_dis = StrTo_Float(_row[2]);
            row.pet_dis_stop = StrTo_Float(_row[3]);
            // Duplicate ids throw from Add.
            _AllProtoData.Add(row.id, row);
        }
    }

    public Protopet_info get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
            return _AllProtoData[key];
        else
        {
            // On a miss the table name and key are logged and null comes back.
            Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, Protopet_info> get()
    {
        return _AllProtoData;
    }
}
