/*
 * Parses use_gold_award.txt in the constructor into an id-keyed dictionary of Protouse_gold_award.
 * Each line needs fourteen columns, read at indexes 0–13 in field order. Column 9 goes through
 * StrTo_Point into a Vector3, column 10 into an int list, columns 7 and 8 become strings and the
 * rest integers. get(int) and get() only read the result.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的元宝奖励表管理类
public class Protouse_gold_awardMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "use_gold_award.txt";

    private Dictionary<int, Protouse_gold_award> _AllProtoData = new Dictionary<int, Protouse_gold_award>();

    public Protouse_gold_awardMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            Protouse_gold_award pd = new Protouse_gold_award();

            pd.id = StrTo_Int(dataList[0]);
            pd.usenum = StrTo_Int(dataList[1]);
            pd.gift_item = StrTo_Int(dataList[2]);
            pd.gift_num = StrTo_Int(dataList[3]);
            pd.gift_level = StrTo_Int(dataList[4]);
            pd.speial_Item = StrTo_Int(dataList[5]);
            pd.textID = StrTo_Int(dataList[6]);
            pd.bigatlas = StrTo_String(dataList[7]);
            pd.bigicon = StrTo_String(dataList[8]);
            pd.bigpos = StrTo_Point(dataList[9]);
            pd.bigsize = StrTo_IntList(dataList[10]);
            pd.contentText = StrTo_Int(dataList[11]);
            pd.activityid = StrTo_Int(dataList[12]);
            pd.type = StrTo_Int(dataList[13]);
            // Add throws on a repeated id and ends loading there.
            _AllProtoData.Add(pd.id, pd);
        }
    }

    public Protouse_gold_award get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            // Logs the table name and id, then returns null.
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    /// <summary>
    /// Returns the shared dictionary, not a copy.
    /// </summary>
    public Dictionary<int, Protouse_gold_award> get()
    {
        return _AllProtoData;
    }




}
