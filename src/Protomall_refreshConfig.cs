/*
 * Loads the mall_refresh table, an id and an integer list per line, into a dictionary in the
 * constructor. get returns one row or null with a logged error, and get() returns the whole
 * dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LitJson;
using UnityEngine;


//------------------------------------------------------
// 请注意: 该文件已使用通用工具生成请不用修改!
//------------------------------------------------------
public class Protomall_refresh {
    public int		id;
    /// <summary>
    /// Parsed from column 1 by StrTo_IntList.
    /// </summary>
    public List<int>		mall_list;
}


public class Protomall_refreshMgr : ProtoType {
    // 单件表文件
    private string FileName = Config.PROTO_DATA_PATH + "mall_refresh.txt" ;
    // 单件数据字典
    private Dictionary<int, Protomall_refresh> _AllProtoData = new Dictionary<int, Protomall_refresh>();
    
    // 构造函数
    public Protomall_refreshMgr()  {
        // 读取表内容
        TextReader table_reader = new DataTabelReader( FileName);
        string allLineText = null;
        while( (allLineText=table_reader.ReadLine()) != null)    //分行读取表文件; 循环内处理每行数据
        {
			List<string> allText = StrSpliteLine(allLineText);
			Protomall_refresh proto = new Protomall_refresh();
				proto.id = StrTo_Int(allText[0]);
				proto.mall_list = StrTo_IntList(allText[1]);
            // A repeated id throws from Add.
            _AllProtoData.Add( proto.id, proto);
        }        
    }

	
	public Protomall_refresh get( int key) {
		if(_AllProtoData.ContainsKey(key)){
        	return _AllProtoData[key];
		}else{
        	// Logs the table name derived from FileName plus the id, then returns null.
        	Debug.LogError( "Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
			return null;
		}
    }

    /// <summary>
    /// The shared dictionary, editable by callers.
    /// </summary>
    public Dictionary<int, Protomall_refresh> get( ) {        
        return _AllProtoData;
    }
}
