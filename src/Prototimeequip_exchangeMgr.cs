/*
 * Parses timeequip_exchange.txt in the constructor into an id-keyed dictionary of
 * Prototimeequip_exchange. Column 1 becomes an int list, column 3 a string list and the rest
 * integers, all by fixed index, so a line needs five columns. Lookups return the stored row, or
 * null with a logged error.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的混装配置表管理类
public class Prototimeequip_exchangeMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "timeequip_exchange.txt";

    private Dictionary<int, Prototimeequip_exchange> _AllProtoData = new Dictionary<int, Prototimeequip_exchange>();

    public Prototimeequip_exchangeMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            Prototimeequip_exchange pd = new Prototimeequip_exchange();

            pd.id = StrTo_Int(dataList[0]);
            pd.randomitem = StrTo_IntList(dataList[1]);
            pd.randomitem_type = StrTo_Int(dataList[2]);
            pd.iconName = StrTo_StrList(dataList[3]);
            pd.mix_num = StrTo_Int(dataList[4]);
            // Add throws if the id was already loaded.
            _AllProtoData.Add(pd.id, pd);
        }
    }

    public Prototimeequip_exchange get(int key)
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

    /// <summary>
    /// The caller receives the manager's own dictionary; adding or removing entries there changes
    /// later lookups.
    /// </summary>
    public Dictionary<int, Prototimeequip_exchange> get()
    {
        return _AllProtoData;
    }




}
