/*
 * Loads openserver.txt at construction into Protoopenserver rows keyed by id; each line's twelve
 * columns are mapped by position into integer lists, strings, integers and one Vector3. Lookups go
 * through get(key), which logs the table name and key and returns null on a miss, or get(), which
 * returns the dictionary itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Protoopenserver
{
    public int id;
    /// <summary>
    /// gift_item, gift_num and gift_level are three separate list columns, each parsed on its own.
    /// </summary>
    public List<int> gift_item;
    public List<int> gift_num;
    public List<int> gift_level;
    public string gift_name;
    public int textID;
    public string bigatlas;
    public string bigicon;
    /// <summary>
    /// A single cell converted by StrTo_Point into x, y and z.
    /// </summary>
    public Vector3 bigpos;
    /// <summary>
    /// An integer list rather than a Vector3, unlike bigpos.
    /// </summary>
    public List<int> bigsize;
    public int paintingText;
    public int contentText;
}

public class ProtoopenserverMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "openserver.txt";
    /// 导表数据集
    private Dictionary<int, Protoopenserver> _AllProtoData = new Dictionary<int, Protoopenserver>();

    /**********************************************
     ****** Constructor
    ***********************************************/
    public ProtoopenserverMgr()
    {
        System.IO.TextReader reader = new DataTabelReader(FileName);
        string line = null;
        while ((line = reader.ReadLine()) != null)
        {
            List<string> _row = StrSpliteLine(line);
            Protoopenserver row = new Protoopenserver();
            row.id = StrTo_Int(_row[0]);
            row.gift_item = StrTo_IntList(_row[1]);
            row.gift_num = StrTo_IntList(_row[2]);
            row.gift_level = StrTo_IntList(_row[3]);
            row.gift_name = StrTo_String(_row[4]);
            row.textID = StrTo_Int(_row[5]);
            row.bigatlas = StrTo_String(_row[6]);
            row.bigicon = StrTo_String(_row[7]);
            row.bigpos = StrTo_Point(_row[8]);
            row.bigsize = StrTo_IntList(_row[9]);
            row.paintingText = StrTo_Int(_row[10]);
            row.contentText = StrTo_Int(_row[11]);
            // Repeated ids make Add throw.
            _AllProtoData.Add(row.id, row);
        }
    }

    public Protoopenserver get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
            return _AllProtoData[key];
        else
        {
            Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, Protoopenserver> get()
    {
        return _AllProtoData;
    }
}
