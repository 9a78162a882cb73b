/*
 * Loads the mainUI table into a dictionary keyed by id, where columns 1 to 3 each become a single
 * Vector3 through StrTo_Point and the rest are strings or integers. Rows are read once in the
 * constructor, and get returns one row or null with a logged error.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LitJson;
using UnityEngine;


//------------------------------------------------------
// 请注意: 该文件已使用通用工具生成请不用修改!
//------------------------------------------------------
public class ProtomainUI {
    public int		id;
    /// <summary>
    /// position, rotation and size are each parsed from one column by StrTo_Point.
    /// </summary>
    public Vector3		position;
    public Vector3		rotation;
    public Vector3		size;
    public string		prefabName;
    public string		btnName;
    public int		isOpen;
}


public class ProtomainUIMgr : ProtoType {
    // 单件表文件
    private string FileName = Config.PROTO_DATA_PATH + "mainUI.txt" ;
    // 单件数据字典
    private Dictionary<int, ProtomainUI> _AllProtoData = new Dictionary<int, ProtomainUI>();
    
    // 构造函数
    public ProtomainUIMgr()  {
        // 读取表内容
        TextReader table_reader = new DataTabelReader( FileName);
        string allLineText = null;
        while( (allLineText=table_reader.ReadLine()) != null)    //分行读取表文件; 循环内处理每行数据
        {
			List<string> allText = StrSpliteLine(allLineText);
			ProtomainUI proto = new ProtomainUI();
				proto.id = StrTo_Int(allText[0]);
				proto.position = StrTo_Point(allText[1]);
				proto.rotation = StrTo_Point(allText[2]);
				proto.size = StrTo_Point(allText[3]);
				proto.prefabName = StrTo_String(allText[4]);
				proto.btnName = StrTo_String(allText[5]);
				proto.isOpen = StrTo_Int(allText[6]);
            // A repeated id in the file makes Add throw.
            _AllProtoData.Add( proto.id, proto);
        }        
    }

	
	public ProtomainUI get( int key) {
		if(_AllProtoData.ContainsKey(key)){
        	return _AllProtoData[key];
		}else{
        	// Null for an unknown id, so callers must check before reading the Vector3 fields.
        	Debug.LogError( "Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
			return null;
		}
    }

    public Dictionary<int, ProtomainUI> get( ) {        
        return _AllProtoData;
    }
}
