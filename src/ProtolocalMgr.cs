/*
 * Loads the package_add_cost table once, in the constructor, into a dictionary keyed by id, and
 * then serves rows by id or as the whole map. Each line becomes one Protopackage_add_cost whose
 * six integer columns are read by position, so the column order in the file must match the
 * assignments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Protopackage_add_cost
{
    public int id;
    public int cost3;
    public int cost4;
    public int cost5;
    public int cost6;
    public int cost7;
}

public class Protopackage_add_costMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "package_add_cost.txt";
    /// 导表数据集
    private Dictionary<int, Protopackage_add_cost> _AllProtoData = new Dictionary<int, Protopackage_add_cost>();

    /**********************************************
     ****** Constructor
    ***********************************************/
    public Protopackage_add_costMgr()
    {
        System.IO.TextReader reader = new DataTabelReader(FileName);
        string line = null;
        while ((line = reader.ReadLine()) != null)
        {
            List<string> _row = StrSpliteLine(line);
            Protopackage_add_cost row = new Protopackage_add_cost();
            row.id = StrTo_Int(_row[0]);
            row.cost3 = StrTo_Int(_row[1]);
            row.cost4 = StrTo_Int(_row[2]);
            row.cost5 = StrTo_Int(_row[3]);
            row.cost6 = StrTo_Int(_row[4]);
            row.cost7 = StrTo_Int(_row[5]);
            // A second row with the same id makes Dictionary.Add throw, which aborts construction
            // of the whole manager.
            _AllProtoData.Add(row.id, row);
        }
    }

    public Protopackage_add_cost get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
            return _AllProtoData[key];
        else
        {
            // On a miss the table name and key are logged and null is returned, so callers must
            // check the result.
            Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, Protopackage_add_cost> get()
    {
        return _AllProtoData;
    }
}
