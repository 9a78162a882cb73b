/*
 * Builds an id-keyed table of Protostory_group rows from story_group.txt in the constructor, then
 * serves them through get. Columns are read by fixed position: list columns go through
 * StrTo_IntList, column 8 through StrTo_Float and column 9 through StrTo_String, so the file's
 * column order must match these indexes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的剧情表管理类
public class Protostory_groupMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "story_group.txt";

    private Dictionary<int, Protostory_group> _AllProtoData = new Dictionary<int, Protostory_group>();

    public Protostory_groupMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            // A line with fewer than ten columns makes one of the dataList indexes below throw
            // ArgumentOutOfRangeException.
            List<string> dataList = StrSpliteLine(line);

            Protostory_group pd = new Protostory_group();

            pd.id = StrTo_Int(dataList[0]);
            pd.content_id = StrTo_IntList(dataList[1]);
            pd.skip = StrTo_Int(dataList[2]);
            pd.bg_dark = StrTo_Int(dataList[3]);
            pd.trigger_type = StrTo_Int(dataList[4]);
            pd.param_boxid = StrTo_Int(dataList[5]);
            pd.param_npcid = StrTo_IntList(dataList[6]);
            pd.param_npcnum = StrTo_IntList(dataList[7]);
            pd.killMonster_delayTime = StrTo_Float(dataList[8]);
            pd.bgTexture = StrTo_String(dataList[9]);
            _AllProtoData.Add(pd.id, pd);
        }
    }

    public Protostory_group get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            // A missing id is only logged; the method returns null instead of throwing.
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    /// <summary>
    /// Returns the live dictionary, so changes a caller makes are seen by every later get.
    /// </summary>
    public Dictionary<int, Protostory_group> get()
    {
        return _AllProtoData;
    }




}
