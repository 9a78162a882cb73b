/*
 * Loads the luxurygift table, an integer id and two strings per line, into a dictionary in the
 * constructor. Lookups by id return null and log an error when the id is not present.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LitJson;
using UnityEngine;


//------------------------------------------------------
// 请注意: 该文件已使用通用工具生成请不用修改!
//------------------------------------------------------
public class Protoluxurygift {
    public int		id;
    public string		nameicon;
    public string		name;
}


public class ProtoluxurygiftMgr : ProtoType {
    // 单件表文件
    private string FileName = Config.PROTO_DATA_PATH + "luxurygift.txt" ;
    // 单件数据字典
    private Dictionary<int, Protoluxurygift> _AllProtoData = new Dictionary<int, Protoluxurygift>();
    
    // 构造函数
    public ProtoluxurygiftMgr()  {
        // 读取表内容
        TextReader table_reader = new DataTabelReader( FileName);
        string allLineText = null;
        while( (allLineText=table_reader.ReadLine()) != null)    //分行读取表文件; 循环内处理每行数据
        {
			List<string> allText = StrSpliteLine(allLineText);
			Protoluxurygift proto = new Protoluxurygift();
				proto.id = StrTo_Int(allText[0]);
				proto.nameicon = StrTo_String(allText[1]);
				// Column 2 is the last one read, so each line needs at least three fields.
				proto.name = StrTo_String(allText[2]);
            // Ids must be unique or Add throws.
            _AllProtoData.Add( proto.id, proto);
        }        
    }

	
	public Protoluxurygift get( int key) {
		if(_AllProtoData.ContainsKey(key)){
        	return _AllProtoData[key];
		}else{
        	// For a path ending in /luxurygift.txt the log names the table luxurygift.
        	Debug.LogError( "Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
			return null;
		}
    }

    /// <summary>
    /// Returns the stored dictionary, not a copy.
    /// </summary>
    public Dictionary<int, Protoluxurygift> get( ) {        
        return _AllProtoData;
    }
}
