/*
 * Loads up_grade_price.txt into a dictionary keyed by the string in column 0, with the name and a
 * float price from the next two columns. get(string) needs the exact key text; get() returns the
 * dictionary itself.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的vip提升表管理类
public class Protoup_grade_priceMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "up_grade_price.txt";

    private Dictionary<string, Protoup_grade_price> _AllProtoData = new Dictionary<string, Protoup_grade_price>();

    public Protoup_grade_priceMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            Protoup_grade_price pd = new Protoup_grade_price();

            pd.id = StrTo_String(dataList[0]);
            pd.name = StrTo_String(dataList[1]);
            pd.price = StrTo_Float(dataList[2]);
            // String keys use the default ordinal comparer, so ids differing only in case are
            // separate entries; an exactly repeated id throws.
            _AllProtoData.Add(pd.id, pd);
        }
    }

    public Protoup_grade_price get(string key)
    {
        // A null key makes ContainsKey throw ArgumentNullException rather than log.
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

    public Dictionary<string, Protoup_grade_price> get()
    {
        return _AllProtoData;
    }




}
