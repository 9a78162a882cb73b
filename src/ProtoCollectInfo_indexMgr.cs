/*
 * Loads CollectInfo_index.txt into a dictionary from id to show type, two integer columns per row.
 * Rows are served by id or as the whole map.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class ProtoCollectInfo_index
{
    public int id; 	//编号
    public int show;	//显示类型：1:标题栏，2：收集栏
}

public class ProtoCollectInfo_indexMgr : ProtoType
{
    string FileName = Config.PROTO_DATA_PATH + "CollectInfo_index.txt";

    Dictionary<int, ProtoCollectInfo_index> _AllProtoData = new Dictionary<int, ProtoCollectInfo_index>();
    public ProtoCollectInfo_indexMgr()
    {
        TextReader Reader = new DataTabelReader(FileName, new char[] { });
        string line = null;
        // Each line needs at least two columns; the loop ends when ReadLine returns null.
        while ((line = Reader.ReadLine()) != null)
        { 
            List<string> infoSet = StrSpliteLine(line);

            ProtoCollectInfo_index _MemberData = new ProtoCollectInfo_index();
    		_MemberData.id = StrTo_Int(infoSet[0]);
	_MemberData.show = StrTo_Int(infoSet[1]);
	
	            // A repeated id makes Add throw.
	            _AllProtoData.Add(_MemberData.id, _MemberData);
            
        }
	}

    public ProtoCollectInfo_index get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }

        // An unknown id is logged and yields null.
        Debug.LogError("Error Tab :" + FileName.Replace("\\", "/").Replace(".txt", string.Empty).Substring(FileName.LastIndexOf("/") + 1) + " ==> Error ID : " + key);
        return null;
    }

    public Dictionary<int, ProtoCollectInfo_index> get()
    {
        // The dictionary is returned by reference, not copied.
        return _AllProtoData;
    }
}
