/*
 * Builds an id-keyed table of Protosystemnotice from systemnotice.txt when constructed. Every line
 * is split into columns and read at fixed indexes 0 to 9: strings at 1–3 and 9, int lists at 4–7,
 * integers at 0 and 8. Each row is stored under column 0, and the get overloads only read the
 * finished dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的系统公告表管理类
public class ProtosystemnoticeMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "systemnotice.txt";

    private Dictionary<int, Protosystemnotice> _AllProtoData = new Dictionary<int, Protosystemnotice>();

    public ProtosystemnoticeMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            Protosystemnotice pd = new Protosystemnotice();

            pd.id = StrTo_Int(dataList[0]);
            pd.bigname = StrTo_String(dataList[1]);
            pd.noticeatlas = StrTo_String(dataList[2]);
            pd.noticeicon = StrTo_String(dataList[3]);
            pd.noticesmallname = StrTo_IntList(dataList[4]);
            pd.content = StrTo_IntList(dataList[5]);
            pd.awarftit = StrTo_IntList(dataList[6]);
            pd.award = StrTo_IntList(dataList[7]);
            pd.important = StrTo_Int(dataList[8]);
            pd.time = StrTo_String(dataList[9]);
            // A repeated id throws here and stops the rest of the file from loading.
            _AllProtoData.Add(pd.id, pd);
        }
    }

    public Protosystemnotice get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            // Logs the table name and the missing id, then returns null.
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, Protosystemnotice> get()
    {
        return _AllProtoData;
    }




}
