/*
 * Loads vip.txt in the constructor into a table keyed by VIP level rather than by an id column.
 * Ten columns per line are read in field order: integers at 0, 1 and 4, int lists at 2, 3 and 9,
 * strings at 5 and 6, and Vector3 values from StrTo_Point at 7 and 8.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的VIP管理类
public class ProtovipMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "vip.txt";

    private Dictionary<int, Protovip> _AllProtoData = new Dictionary<int, Protovip>();

    public ProtovipMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            Protovip pd = new Protovip();

            pd.viplevel = StrTo_Int(dataList[0]);
            pd.chargegold = StrTo_Int(dataList[1]);
            pd.effectlist = StrTo_IntList(dataList[2]);
            pd.reward_item = StrTo_IntList(dataList[3]);
            pd.reward_type = StrTo_Int(dataList[4]);
            pd.reward_atlas = StrTo_String(dataList[5]);
            pd.reward_icon = StrTo_String(dataList[6]);
            pd.reward_pos = StrTo_Point(dataList[7]);
            pd.reward_scale = StrTo_Point(dataList[8]);
            pd.size = StrTo_IntList(dataList[9]);
            // Because the key is viplevel, each level may appear only once; a repeat throws.
            _AllProtoData.Add(pd.viplevel, pd);
        }
    }

    /// <summary>
    /// key is a VIP level; an absent level is logged and null returned.
    /// </summary>
    public Protovip get(int key)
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

    public Dictionary<int, Protovip> get()
    {
        return _AllProtoData;
    }




}
