/*
 * Loads picture_Library.txt at construction into Protopicture_Library rows keyed by id, and also
 * lets a single row be inserted or replaced later from a JSON object. Both paths build a list of
 * column strings and map them by the same four positions, so set must receive its fields in the
 * table's column order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Collections;

public class Protopicture_Library
{
    public int id;
    public List<int> curLevelGetRandomLibrary;
    public List<int> curLevelGetRandomIns;
    public int curLevelCostIns;
}

public class Protopicture_LibraryMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "picture_Library.txt";
    /// 导表数据集
    private Dictionary<int, Protopicture_Library> _AllProtoData = new Dictionary<int, Protopicture_Library>();

    /**********************************************
     ****** Constructor
    ***********************************************/
    public Protopicture_LibraryMgr()
    {
        System.IO.TextReader reader = new DataTabelReader(FileName);
        string line = null;
        while ((line = reader.ReadLine()) != null)
        {
            List<string> _row = StrSpliteLine(line);
            Protopicture_Library row = new Protopicture_Library();
            row.id = StrTo_Int(_row[0]);
            row.curLevelGetRandomLibrary = StrTo_IntList(_row[1]);
            row.curLevelGetRandomIns = StrTo_IntList(_row[2]);
            row.curLevelCostIns = StrTo_Int(_row[3]);
            _AllProtoData.Add(row.id, row);
        }
    }

    public Protopicture_Library set(string json_str)
    {
        string line = string.Empty;
        // LitJson parses the text; the result is treated as an object so its keys can be walked.
        JsonData json = JsonMapper.ToObject(json_str);
        IDictionary idict = json;
        foreach (string key in idict.Keys)
        {
            // Every value is written with a trailing tab, giving one tab-separated line in the
            // same shape as a table line; the keys themselves are dropped, so only their order
            // matters.
            line += idict[key].ToString() + "\t";
        }
        List<string> _row = StrSpliteLine(line);
        Protopicture_Library row = new Protopicture_Library();
        row.id = StrTo_Int(_row[0]);
        row.curLevelGetRandomLibrary = StrTo_IntList(_row[1]);
        row.curLevelGetRandomIns = StrTo_IntList(_row[2]);
        row.curLevelCostIns = StrTo_Int(_row[3]);
        // Unlike the constructor's Add, an existing id is overwritten here rather than throwing.
        if (_AllProtoData.ContainsKey(row.id))
            _AllProtoData[row.id] = row;
        else
            _AllProtoData.Add(row.id, row);
        return _AllProtoData[row.id];
    }

    public Protopicture_Library get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
            return _AllProtoData[key];
        else
        {
            Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, Protopicture_Library> get()
    {
        return _AllProtoData;
    }
}
