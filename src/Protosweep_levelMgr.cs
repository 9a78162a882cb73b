/*
 * Reads sweep_level.txt in the constructor and keeps each line as a Protosweep_level under its id.
 * All six columns are converted with StrTo_Int at positions 0 to 5, so a line needs at least six
 * columns. Lookups by id return the stored object, or null after logging.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的扫荡表管理类
public class Protosweep_levelMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "sweep_level.txt";

    private Dictionary<int, Protosweep_level> _AllProtoData = new Dictionary<int, Protosweep_level>();

    public Protosweep_levelMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            Protosweep_level pd = new Protosweep_level();

            pd.id = StrTo_Int(dataList[0]);
            pd.asklevel = StrTo_Int(dataList[1]);
            pd.score_on = StrTo_Int(dataList[2]);
            pd.ifsweep = StrTo_Int(dataList[3]);
            pd.useitemid = StrTo_Int(dataList[4]);
            pd.usenum = StrTo_Int(dataList[5]);
            // Duplicate ids make Add throw, so ids in the file must be unique.
            _AllProtoData.Add(pd.id, pd);
        }
    }

    public Protosweep_level get(int key)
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
    /// Hands out the internal dictionary itself; edits by callers change what get(int) returns.
    /// </summary>
    public Dictionary<int, Protosweep_level> get()
    {
        return _AllProtoData;
    }




}
