/*
 * Loads third_name.txt in the constructor into a dictionary keyed by the row's key column, with
 * the name taken from column 1. get(int) looks a key up and returns null after logging when it is
 * absent; get() returns the dictionary itself.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的名称表管理类
public class Protothird_nameMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "third_name.txt";

    private Dictionary<int, Protothird_name> _AllProtoData = new Dictionary<int, Protothird_name>();

    public Protothird_nameMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            Protothird_name pd = new Protothird_name();

            pd.key = StrTo_Int(dataList[0]);
            pd.name = StrTo_String(dataList[1]);
            // Keyed by key, not id; a repeated key makes Add throw.
            _AllProtoData.Add(pd.key, pd);
        }
    }

    public Protothird_name get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, Protothird_name> get()
    {
        return _AllProtoData;
    }




}
