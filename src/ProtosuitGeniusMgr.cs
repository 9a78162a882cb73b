/*
 * Turns suitGenius.txt into a dictionary of ProtosuitGenius keyed by id during construction. Each
 * line must supply twelve columns: integers at 0, 1 and 5, floats at 2–4 and 6–8, strings at 9–11.
 * The conversions run in that order on every line, and the finished row is stored only after all
 * of them succeed.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的装备天赋管理类
public class ProtosuitGeniusMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "suitGenius.txt";

    private Dictionary<int, ProtosuitGenius> _AllProtoData = new Dictionary<int, ProtosuitGenius>();

    public ProtosuitGeniusMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            ProtosuitGenius pd = new ProtosuitGenius();

            pd.id = StrTo_Int(dataList[0]);
            pd.type = StrTo_Int(dataList[1]);
            pd.param1 = StrTo_Float(dataList[2]);
            pd.param2 = StrTo_Float(dataList[3]);
            pd.param3 = StrTo_Float(dataList[4]);
            pd.singleEffect = StrTo_Int(dataList[5]);
            pd.param1_single = StrTo_Float(dataList[6]);
            pd.param2_single = StrTo_Float(dataList[7]);
            pd.param3_single = StrTo_Float(dataList[8]);
            pd.effectName = StrTo_String(dataList[9]);
            pd.hintName = StrTo_String(dataList[10]);
            pd.tipContent = StrTo_String(dataList[11]);
            // Add rejects a duplicate id with an exception, leaving the rows after it unread.
            _AllProtoData.Add(pd.id, pd);
        }
    }

    public ProtosuitGenius get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            // Callers receive null for an unknown id and must check before use.
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, ProtosuitGenius> get()
    {
        return _AllProtoData;
    }




}
