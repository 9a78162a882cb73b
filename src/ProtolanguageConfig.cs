/*
 * Loads the language table, pairs of integer id and string, into a dictionary once in the
 * constructor. It has no set, so rows only change if a caller edits the dictionary returned by
 * get().
 */
using System;
using System.IO;
using System.Collections.Generic;
using LitJson;
using UnityEngine;


//------------------------------------------------------
// 请注意: 该文件已使用通用工具生成请不用修改!
//------------------------------------------------------
public class Protolanguage {
    public int		id;
    public string		character;
}


public class ProtolanguageMgr : ProtoType {
    // 单件表文件
    private string FileName = Config.PROTO_DATA_PATH + "language.txt" ;
    // 单件数据字典
    private Dictionary<int, Protolanguage> _AllProtoData = new Dictionary<int, Protolanguage>();
    
    // 构造函数
    public ProtolanguageMgr()  {
        // 读取表内容
        TextReader table_reader = new DataTabelReader( FileName);
        string allLineText = null;
        while( (allLineText=table_reader.ReadLine()) != null)    //分行读取表文件; 循环内处理每行数据
        {
			List<string> allText = StrSpliteLine(allLineText);
			Protolanguage proto = new Protolanguage();
				proto.id = StrTo_Int(allText[0]);
				proto.character = StrTo_String(allText[1]);
            // A repeated id makes Add throw, stopping the load.
            _AllProtoData.Add( proto.id, proto);
        }        
    }

	
	public Protolanguage get( int key) {
		if(_AllProtoData.ContainsKey(key)){
        	return _AllProtoData[key];
		}else{
        	// Logs the table name and id and returns null when the id is absent, so callers must
        	// null-check.
        	Debug.LogError( "Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
			return null;
		}
    }

    public Dictionary<int, Protolanguage> get( ) {        
        return _AllProtoData;
    }
}
