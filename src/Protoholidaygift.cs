/*
 * Reads the holiday gift table when the manager is constructed and stores one Protoholidaygift per
 * line under the id in column 0. The fourteen columns map in order onto the fields, from the gift
 * item and count through the large image data to the activity ID. get(key) returns one row, or
 * logs the table name and returns null; get() returns the whole dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protoholidaygift
{
    public Protoholidaygift() { }
    public int id;
    public int gift_item;
    public int gift_num;
    public int gift_level;
    public string gift_name;
    public int speial_Item;
    public int textID;           //节日语音
    public string bigatlas;      //节日大图加载目录
    public string bigicon;       //节日大图加载名字
    /// <summary>
    /// Filled by StrTo_Point from one cell, while bigsize below is kept as an int list.
    /// </summary>
    public Vector3 bigpos;       //节日大图位置
    /// <summary>
    /// Unlike bigpos, this is a plain int list, so its length follows the table cell.
    /// </summary>
    public List<int> bigsize;    //节日大图缩放
    public int paintingText;     //绘画内容
    public int contentText;      //简介内容
    public int activityid;       //活动ID
}
public class ProtoholidaygiftMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "holidaygift.txt";
    private Dictionary<int, Protoholidaygift> _AllProtoData = new Dictionary<int, Protoholidaygift>();
    public ProtoholidaygiftMgr()
    {
        TextReader tr = new DataTabelReader(FileName);
        string line = null;
        while ((line = tr.ReadLine()) != null)
        {
            // Columns 0 to 13 are read by position; a line with fewer than fourteen throws from
            // the List indexer.
            List<string> param = StrSpliteLine(line);
            Protoholidaygift proto = new Protoholidaygift();
            proto.id = StrTo_Int(param[0]);
            proto.gift_item = StrTo_Int(param[1]);
            proto.gift_num = StrTo_Int(param[2]);
            proto.gift_level = StrTo_Int(param[3]);
            proto.gift_name = StrTo_String(param[4]);
            proto.speial_Item = StrTo_Int(param[5]);
            proto.textID = StrTo_Int(param[6]);
            proto.bigatlas = StrTo_String(param[7]);
            proto.bigicon = StrTo_String(param[8]);
            proto.bigpos = StrTo_Point(param[9]);
            proto.bigsize = StrTo_IntList(param[10]);
            proto.paintingText = StrTo_Int(param[11]);
            proto.contentText = StrTo_Int(param[12]);
            proto.activityid = StrTo_Int(param[13]);
            // Add throws on a repeated id, so each gift row needs its own id.
            _AllProtoData.Add(proto.id, proto);
        }
    }
    /// <summary>
    /// An unknown id is logged and returns null instead of throwing.
    /// </summary>
    public Protoholidaygift get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;

    }
    public Dictionary<int, Protoholidaygift> get()
    {
        return _AllProtoData;
    }
}
