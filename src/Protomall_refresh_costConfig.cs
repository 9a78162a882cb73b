/*
 * Loads the mall_refresh_cost table into a dictionary keyed by a string id, with an integer cost
 * per row, and looks rows up by that string.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LitJson;
using UnityEngine;


//------------------------------------------------------
// 请注意: 该文件已使用通用工具生成请不用修改!
//------------------------------------------------------
public class Protomall_refresh_cost {
    /// <summary>
    /// A string key, so lookups compare text: with the default comparer "1" and "01" are different
    /// keys, and case matters.
    /// </summary>
    public string		id;
    public int		cost;
}


public class Protomall_refresh_costMgr : ProtoType {
    // 单件表文件
    private string FileName = Config.PROTO_DATA_PATH + "mall_refresh_cost.txt" ;
    // 单件数据字典
    private Dictionary<string, Protomall_refresh_cost> _AllProtoData = new Dictionary<string, Protomall_refresh_cost>();
    
    // 构造函数
    public Protomall_refresh_costMgr()  {
        // 读取表内容
        TextReader table_reader = new DataTabelReader( FileName);
        string allLineText = null;
        while( (allLineText=table_reader.ReadLine()) != null)    //分行读取表文件; 循环内处理每行数据
        {
			List<string> allText = StrSpliteLine(allLineText);
			Protomall_refresh_cost proto = new Protomall_refresh_cost();
				proto.id = StrTo_String(allText[0]);
				proto.cost = StrTo_Int(allText[1]);
            // Two lines with the same string id make Add throw.
            _AllProtoData.Add( proto.id, proto);
        }        
    }

	
	public Protomall_refresh_cost get( string key) {
		if(_AllProtoData.ContainsKey(key)){
        	return _AllProtoData[key];
		}else{
        	// An unknown string key is logged and gives null.
        	Debug.LogError( "Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
			return null;
		}
    }

    public Dictionary<string, Protomall_refresh_cost> get( ) {        
        return _AllProtoData;
    }
}
