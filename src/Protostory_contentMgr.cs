/*
 * Loads story_content.txt in the constructor and answers lookups by id from memory. Each line is
 * split into columns, converted by position into a Protostory_content and stored under column 0;
 * both get overloads only read that dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的剧情表管理类
public class Protostory_contentMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "story_content.txt";

    private Dictionary<int, Protostory_content> _AllProtoData = new Dictionary<int, Protostory_content>();

    public Protostory_contentMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            Protostory_content pd = new Protostory_content();

            pd.id = StrTo_Int(dataList[0]);
            pd.content_id = StrTo_Int(dataList[1]);
            pd.rolename_id = StrTo_Int(dataList[2]);
            pd.leftpicture_id = StrTo_Int(dataList[3]);
            pd.rightpicture_id = StrTo_Int(dataList[4]);
            pd.dark = StrTo_Int(dataList[5]);
            pd.camera_shake = StrTo_Int(dataList[6]);
            pd.speed = StrTo_Int(dataList[7]);
            // Add throws on a repeated id, so a duplicate row stops loading.
            _AllProtoData.Add(pd.id, pd);
        }
    }

    public Protostory_content get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            // For a FileName such as "Data/story_content.txt", LastIndexOf('/') is 4, the trimmed
            // path is "Data/story_content" and Substring(5) logs "story_content"; the caller then
            // gets null.
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, Protostory_content> get()
    {
        return _AllProtoData;
    }




}
