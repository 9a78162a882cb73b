/*
 * Builds an id-keyed table of Prototreapower from treapower.txt during construction. Each line
 * supplies twelve columns read by index: integers at 0 and 2–5, strings at 1 and 6–11. After
 * loading, get(int) and get() answer from memory without rereading the file.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的摇钱树技能表管理类
public class PrototreapowerMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "treapower.txt";

    private Dictionary<int, Prototreapower> _AllProtoData = new Dictionary<int, Prototreapower>();

    public PrototreapowerMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            // Fewer than twelve columns on a line makes a later index throw
            // ArgumentOutOfRangeException.
            List<string> dataList = StrSpliteLine(line);

            Prototreapower pd = new Prototreapower();

            pd.id = StrTo_Int(dataList[0]);
            pd.type = StrTo_String(dataList[1]);
            pd.level = StrTo_Int(dataList[2]);
            pd.arg1 = StrTo_Int(dataList[3]);
            pd.arg2 = StrTo_Int(dataList[4]);
            pd.arg3 = StrTo_Int(dataList[5]);
            pd.effectname = StrTo_String(dataList[6]);
            pd.tip = StrTo_String(dataList[7]);
            pd.name = StrTo_String(dataList[8]);
            pd.dec = StrTo_String(dataList[9]);
            pd.nextdes = StrTo_String(dataList[10]);
            pd.typedes = StrTo_String(dataList[11]);
            // A duplicate id throws and halts loading.
            _AllProtoData.Add(pd.id, pd);
        }
    }

    public Prototreapower get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            // For an unknown id the error is logged and null returned, so callers must check.
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, Prototreapower> get()
    {
        return _AllProtoData;
    }




}
