/*
 * Loads partner.txt at construction into Protopartner rows keyed by id, ten columns per line read
 * by position. The skill list comes from one cell via StrTo_IntList, the two delay times and the
 * scale are floats, and skillCD is an integer. Rows are served by get(key), which logs and returns
 * null on a miss, or get(), which returns the stored dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Protopartner
{
    public int id;
    public string modelName;
    public float scale;
    /// <summary>
    /// Several skill ids can share one cell.
    /// </summary>
    public List<int> skillID;
    public int skillCD;
    public float delayTime_BeforeSkill;
    public float delayTime_AfterSkill;
    public string titleName;
    public string iconName;
    public string iconName2;
}

public class ProtopartnerMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "partner.txt";
    /// 导表数据集
    private Dictionary<int, Protopartner> _AllProtoData = new Dictionary<int, Protopartner>();

    /**********************************************
     ****** Constructor
    ***********************************************/
    public ProtopartnerMgr()
    {
        System.IO.TextReader reader = new DataTabelReader(FileName);
        string line = null;
        while ((line = reader.ReadLine()) != null)
        {
            List<string> _row = StrSpliteLine(line);
            Protopartner row = new Protopartner();
            row.id = StrTo_Int(_row[0]);
            row.modelName = StrTo_String(_row[1]);
            row.scale = StrTo_Float(_row[2]);
            row.skillID = StrTo_IntList(_row[3]);
            row.skillCD = StrTo_Int(_row[4]);
            row.delayTime_BeforeSkill = StrTo_Float(_row[5]);
            row.delayTime_AfterSkill = StrTo_Float(_row[6]);
            row.titleName = StrTo_String(_row[7]);
            row.iconName = StrTo_String(_row[8]);
            row.iconName2 = StrTo_String(_row[9]);
            // A repeated id throws from Add, stopping the load.
            _AllProtoData.Add(row.id, row);
        }
    }

    public Protopartner get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
            return _AllProtoData[key];
        else
        {
            // A miss is logged with the table name and key; the caller must handle the null
            // return.
            Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, Protopartner> get()
    {
        return _AllProtoData;
    }
}
