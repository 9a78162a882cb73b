/*
 * Loads the luxuryaward table, four integer columns per line, into a dictionary keyed by id once
 * in the constructor, and offers lookup by id or the whole dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LitJson;
using UnityEngine;


//------------------------------------------------------
// 请注意: 该文件已使用通用工具生成请不用修改!
//------------------------------------------------------
public class Protoluxuryaward {
    public int		id;
    public int		itemid;
    public int		num;
    public int		iconlevel;
}


public class ProtoluxuryawardMgr : ProtoType {
    // 单件表文件
    private string FileName = Config.PROTO_DATA_PATH + "luxuryaward.txt" ;
    // 单件数据字典
    private Dictionary<int, Protoluxuryaward> _AllProtoData = new Dictionary<int, Protoluxuryaward>();
    
    // 构造函数
    public ProtoluxuryawardMgr()  {
        // 读取表内容
        TextReader table_reader = new DataTabelReader( FileName);
        string allLineText = null;
        while( (allLineText=table_reader.ReadLine()) != null)    //分行读取表文件; 循环内处理每行数据
        {
			List<string> allText = StrSpliteLine(allLineText);
			Protoluxuryaward proto = new Protoluxuryaward();
				proto.id = StrTo_Int(allText[0]);
				proto.itemid = StrTo_Int(allText[1]);
				proto.num = StrTo_Int(allText[2]);
				// Index 3 is the last column read; a shorter line throws
				// ArgumentOutOfRangeException here.
				proto.iconlevel = StrTo_Int(allText[3]);
            // A duplicate id throws ArgumentException from Add.
            _AllProtoData.Add( proto.id, proto);
        }        
    }

	
	public Protoluxuryaward get( int key) {
		if(_AllProtoData.ContainsKey(key)){
        	return _AllProtoData[key];
		}else{
        	// An unknown id is logged with the table name and answered with null.
        	Debug.LogError( "Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
			return null;
		}
    }

    /// <summary>
    /// Callers get the same instance, so changes they make persist.
    /// </summary>
    public Dictionary<int, Protoluxuryaward> get( ) {        
        return _AllProtoData;
    }
}
