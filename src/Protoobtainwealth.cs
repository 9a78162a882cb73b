/*
 * Loads obtainwealth.txt at construction into Protoobtainwealth rows keyed by id, with one integer
 * column and five list columns per line. Rows are served through get(key), which logs and returns
 * null for an unknown id, or get(), which exposes the stored dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Protoobtainwealth
{
    public int id;
    public int consumngold;
    public List<int> param_list;
    /// <summary>
    /// The only float list in the row; the other lists are parsed as integers.
    /// </summary>
    public List<float> param_list2;
    public List<int> getItemID_list;
    public List<int> getItemNum_list;
    public List<int> getItemLv_list;
}

public class ProtoobtainwealthMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "obtainwealth.txt";
    /// 导表数据集
    private Dictionary<int, Protoobtainwealth> _AllProtoData = new Dictionary<int, Protoobtainwealth>();

    /**********************************************
     ****** Constructor
    ***********************************************/
    public ProtoobtainwealthMgr()
    {
        System.IO.TextReader reader = new DataTabelReader(FileName);
        string line = null;
        while ((line = reader.ReadLine()) != null)
        {
            List<string> _row = StrSpliteLine(line);
            Protoobtainwealth row = new Protoobtainwealth();
            row.id = StrTo_Int(_row[0]);
            row.consumngold = StrTo_Int(_row[1]);
            row.param_list = StrTo_IntList(_row[2]);
            row.param_list2 = StrTo_FloatList(_row[3]);
            // Item ids, counts and levels come from three separate cells and are parsed
            // independently of each other.
            row.getItemID_list = StrTo_IntList(_row[4]);
            row.getItemNum_list = StrTo_IntList(_row[5]);
            row.getItemLv_list = StrTo_IntList(_row[6]);
            // A duplicate id throws from Add and aborts the load.
            _AllProtoData.Add(row.id, row);
        }
    }

    public Protoobtainwealth get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
            return _AllProtoData[key];
        else
        {
            Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, Protoobtainwealth> get()
    {
        return _AllProtoData;
    }
}
