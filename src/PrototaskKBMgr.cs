/*
 * Keeps an id-keyed table of PrototaskKB that starts from taskKB.txt and can be updated later from
 * JSON. The constructor parses each file line by column position. set turns a JSON object into the
 * same tab-joined line form and runs it through the same column conversions, replacing or adding
 * the row.
 */
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的任务知识表管理类 
public class PrototaskKBMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "taskKB.txt";

    private Dictionary<int, PrototaskKB> _AllProtoData = new Dictionary<int, PrototaskKB>();

    public PrototaskKBMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            PrototaskKB pd = new PrototaskKB();

            pd.id = StrTo_Int(dataList[0]);
            pd.needMaterials = StrTo_IntList(dataList[1]);
            pd.characterList = StrTo_IntList(dataList[2]);
            pd.getReward = StrTo_Int(dataList[3]);
            _AllProtoData.Add(pd.id, pd);
        }
    }

    /// <summary>
    /// Assumes the JSON object's keys enumerate as id, needMaterials, characterList, getReward,
    /// because values are placed in columns purely by that order. Each value passes through
    /// ToString, so it must already be in the text form the file uses for that column.
    /// </summary>
    public PrototaskKB set(string json_str)
    {
        string str = string.Empty;
        JsonData jd = JsonMapper.ToObject(json_str);
        IDictionary keyValuePairs = (IDictionary)jd;

        foreach (string key in keyValuePairs.Keys)
        {
            str += keyValuePairs[key].ToString() + "\t";
        }

        List<string> dataList = StrSpliteLine(str);

        PrototaskKB pd = new PrototaskKB();

        pd.id = StrTo_Int(dataList[0]);
        pd.needMaterials = StrTo_IntList(dataList[1]);
        pd.characterList = StrTo_IntList(dataList[2]);
        pd.getReward = StrTo_Int(dataList[3]);
        // Replaces an existing row or adds a new one, so repeated calls with the same id keep only
        // the latest.
        if (_AllProtoData.ContainsKey(pd.id))
        {
            _AllProtoData[pd.id] = pd;
        }
        else
        {
            _AllProtoData.Add(pd.id, pd);
        }
        return _AllProtoData[pd.id];
    }

    public PrototaskKB get(int key)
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

    public Dictionary<int, PrototaskKB> get()
    {
        return _AllProtoData;
    }




}
