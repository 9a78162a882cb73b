/*
 * Reads vipFunctionOpen.txt in the constructor, converting columns 0–2 to integers and storing
 * each row under its id. get(int) returns the row, or logs and returns null; get() returns the
 * dictionary itself.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的VIP功能开启管理类
public class ProtovipFunctionOpenMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "vipFunctionOpen.txt";

    private Dictionary<int, ProtovipFunctionOpen> _AllProtoData = new Dictionary<int, ProtovipFunctionOpen>();

    public ProtovipFunctionOpenMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            ProtovipFunctionOpen pd = new ProtovipFunctionOpen();

            pd.id = StrTo_Int(dataList[0]);
            pd.vipLevel = StrTo_Int(dataList[1]);
            pd.messageBoxID = StrTo_Int(dataList[2]);
            // Repeated ids make Add throw, so construction fails on a duplicate.
            _AllProtoData.Add(pd.id, pd);
        }
    }

    public ProtovipFunctionOpen get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            // For a FileName ending in "/vipFunctionOpen.txt" the logged table name is
            // "vipFunctionOpen".
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, ProtovipFunctionOpen> get()
    {
        return _AllProtoData;
    }




}
