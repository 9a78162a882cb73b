/*
 * Loads the title table from Designation.txt into a dictionary keyed by id. Each row gives an
 * unlock flag, a text id, an icon atlas and icon name, and a property value. Rows are read by
 * position and fetched with get, which logs and returns null for unknown ids.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
//称号表
public class ProtoDesignation
{
    public int id ;//序号
    public int process ;//能否解锁
    public int textid ;//称号名称
    public string atlas ;//称号图标图集名
	public string icon ;//称号图标名
    public int property ;//称号属性
}
public class ProtoDesignationMgr : ProtoType
{
    string FileName = Config.PROTO_DATA_PATH + "Designation.txt";

    Dictionary<int, ProtoDesignation> _AllProtoData = new Dictionary<int, ProtoDesignation>();
    public ProtoDesignationMgr()
    {
        TextReader Reader = new DataTabelReader(FileName, new char[] { });
        string line = null;
        while ((line = Reader.ReadLine()) != null)
        { 
            List<string> infoSet = StrSpliteLine(line);

            ProtoDesignation _MemberData = new ProtoDesignation();
    		_MemberData.id = StrTo_Int(infoSet[0]);
	_MemberData.process = StrTo_Int(infoSet[1]);
	_MemberData.textid = StrTo_Int(infoSet[2]);
	_MemberData.atlas = StrTo_String(infoSet[3]);
	_MemberData.icon = StrTo_String(infoSet[4]);
	_MemberData.property = StrTo_Int(infoSet[5]);
	
	            // A duplicate id in the file throws from Add and stops the load.
	            _AllProtoData.Add(_MemberData.id, _MemberData);
            
        }
	}

    public ProtoDesignation get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }

        Debug.LogError("Error Tab :" + FileName.Replace("\\", "/").Replace(".txt", string.Empty).Substring(FileName.LastIndexOf("/") + 1) + " ==> Error ID : " + key);
        // Null signals a missing title; the error log already records the id.
        return null;
    }

    public Dictionary<int, ProtoDesignation> get()
    {
        return _AllProtoData;
    }

}
