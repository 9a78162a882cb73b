/*
 * Loads the mall_activity table into a dictionary keyed by id. Each row holds an integer actid and
 * a list of integers parsed from one column by StrTo_IntList; the constructor fills the dictionary
 * and get reads it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LitJson;
using UnityEngine;


//------------------------------------------------------
// 请注意: 该文件已使用通用工具生成请不用修改!
//------------------------------------------------------
public class Protomall_activity {
    public int		id;
    public int		actid;
    /// <summary>
    /// Built from column 2 by StrTo_IntList.
    /// </summary>
    public List<int>		mall_list;
}


public class Protomall_activityMgr : ProtoType {
    // 单件表文件
    private string FileName = Config.PROTO_DATA_PATH + "mall_activity.txt" ;
    // 单件数据字典
    private Dictionary<int, Protomall_activity> _AllProtoData = new Dictionary<int, Protomall_activity>();
    
    // 构造函数
    public Protomall_activityMgr()  {
        // 读取表内容
        TextReader table_reader = new DataTabelReader( FileName);
        string allLineText = null;
        while( (allLineText=table_reader.ReadLine()) != null)    //分行读取表文件; 循环内处理每行数据
        {
			List<string> allText = StrSpliteLine(allLineText);
			Protomall_activity proto = new Protomall_activity();
				proto.id = StrTo_Int(allText[0]);
				proto.actid = StrTo_Int(allText[1]);
				proto.mall_list = StrTo_IntList(allText[2]);
            // Add throws ArgumentException if an id repeats in the file.
            _AllProtoData.Add( proto.id, proto);
        }        
    }

	
	public Protomall_activity get( int key) {
		if(_AllProtoData.ContainsKey(key)){
        	return _AllProtoData[key];
		}else{
        	// Missing ids log the table name and return null.
        	Debug.LogError( "Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
			return null;
		}
    }

    /// <summary>
    /// Callers share this dictionary instance.
    /// </summary>
    public Dictionary<int, Protomall_activity> get( ) {        
        return _AllProtoData;
    }
}
