/*
 * Loads suitinfo.txt in the constructor into an id-keyed dictionary of Protosuitinfo. Five columns
 * are read per line in field order, with column 2 split into a string list by StrTo_StrList.
 * get(int) then answers from memory, and get() exposes the whole table.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的装备表管理类
public class ProtosuitinfoMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "suitinfo.txt";

    private Dictionary<int, Protosuitinfo> _AllProtoData = new Dictionary<int, Protosuitinfo>();

    public ProtosuitinfoMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            Protosuitinfo pd = new Protosuitinfo();

            pd.id = StrTo_Int(dataList[0]);
            pd.attrid = StrTo_Int(dataList[1]);
            pd.atlas_icon = StrTo_StrList(dataList[2]);
            pd.geniusID = StrTo_Int(dataList[3]);
            pd.name = StrTo_String(dataList[4]);
            // A second row with the same id throws here.
            _AllProtoData.Add(pd.id, pd);
        }
    }

    public Protosuitinfo get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            // Unknown ids are logged and answered with null.
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, Protosuitinfo> get()
    {
        return _AllProtoData;
    }




}
