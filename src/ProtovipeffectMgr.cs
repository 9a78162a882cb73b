/*
 * Builds an id-keyed dictionary of Protovipeffect from vipeffect.txt at construction time. Columns
 * 0–3, 7 and 8 are converted with StrTo_Int and columns 4–6 with StrTo_String, by fixed index, so
 * each line needs nine columns. After that, lookups only read memory.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的VIP特效管理类
public class ProtovipeffectMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "vipeffect.txt";

    private Dictionary<int, Protovipeffect> _AllProtoData = new Dictionary<int, Protovipeffect>();

    public ProtovipeffectMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            Protovipeffect pd = new Protovipeffect();

            pd.id = StrTo_Int(dataList[0]);
            pd.updatetype = StrTo_Int(dataList[1]);
            pd.type = StrTo_Int(dataList[2]);
            pd.value = StrTo_Int(dataList[3]);
            pd.atlas = StrTo_String(dataList[4]);
            pd.icon = StrTo_String(dataList[5]);
            pd.describe = StrTo_String(dataList[6]);
            pd.show = StrTo_Int(dataList[7]);
            pd.newshow = StrTo_Int(dataList[8]);
            // A duplicate id throws from Add and stops loading.
            _AllProtoData.Add(pd.id, pd);
        }
    }

    public Protovipeffect get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            // Missing ids are logged with the table name and yield null.
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    /// <summary>
    /// The dictionary is returned by reference.
    /// </summary>
    public Dictionary<int, Protovipeffect> get()
    {
        return _AllProtoData;
    }




}
