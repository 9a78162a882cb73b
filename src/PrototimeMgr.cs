/*
 * Reads time.txt when constructed and stores each line as a Prototime under column 0. Columns 0–2
 * and 4 are integers and column 5 is a string. Column 3 goes through TupleTo_StrList, the only
 * tuple conversion among these tables.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的时间表管理类
public class PrototimeMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "time.txt";

    private Dictionary<int, Prototime> _AllProtoData = new Dictionary<int, Prototime>();

    public PrototimeMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            Prototime pd = new Prototime();

            pd.id = StrTo_Int(dataList[0]);
            pd.type = StrTo_Int(dataList[1]);
            pd.weekday = StrTo_Int(dataList[2]);
            pd.timestart = TupleTo_StrList(dataList[3]);
            pd.timeend = StrTo_Int(dataList[4]);
            pd.timePeriod = StrTo_String(dataList[5]);
            // Duplicate ids throw from Add and abort construction.
            _AllProtoData.Add(pd.id, pd);
        }
    }

    public Prototime get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            // Missing ids return null after the error log.
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    /// <summary>
    /// Returns the live dictionary, not a copy.
    /// </summary>
    public Dictionary<int, Prototime> get()
    {
        return _AllProtoData;
    }




}
