/*
 * Reads story_trigger.txt in its constructor into a dictionary keyed by the first column, with the
 * second column parsed into an int list; lookups then never touch the file again.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的剧情触发表管理类
public class Protostory_triggerMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "story_trigger.txt";

    private Dictionary<int, Protostory_trigger> _AllProtoData = new Dictionary<int, Protostory_trigger>();

    public Protostory_triggerMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            Protostory_trigger pd = new Protostory_trigger();

            pd.id = StrTo_Int(dataList[0]);
            pd.groupid_list = StrTo_IntList(dataList[1]);
            // A repeated id makes Add throw and ends construction.
            _AllProtoData.Add(pd.id, pd);
        }
    }

    public Protostory_trigger get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            // On a miss the table name and id are logged and null is returned.
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    /// <summary>
    /// The returned dictionary is the manager's own, not a copy.
    /// </summary>
    public Dictionary<int, Protostory_trigger> get()
    {
        return _AllProtoData;
    }




}
