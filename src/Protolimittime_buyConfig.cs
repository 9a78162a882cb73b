/*
 * Loads the limittime_buy table into a dictionary keyed by id from twelve columns per line, mixing
 * integers, strings, an integer list and a string list. Data is read only in the constructor,
 * since there is no set. get returns null with a logged error for an unknown id.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LitJson;
using UnityEngine;


//------------------------------------------------------
// 请注意: 该文件已使用通用工具生成请不用修改!
//------------------------------------------------------
public class Protolimittime_buy {
    public int		id;
    public int		store;
    public string		bigatlas;
    public string		bigicon;
    /// <summary>
    /// Parsed by StrTo_IntList from a single column.
    /// </summary>
    public List<int>		bigpos;
    /// <summary>
    /// Parsed by TupleTo_StrList, a different converter from the integer lists, so this column
    /// keeps its items as strings.
    /// </summary>
    public List<string>		bigsize;
    public int		bigtext;
    public int		leaflet;
    public string		smallatlas;
    public string		smallicon;
    public int		lingqu;
    public int		guide;
}


public class Protolimittime_buyMgr : ProtoType {
    // 单件表文件
    private string FileName = Config.PROTO_DATA_PATH + "limittime_buy.txt" ;
    // 单件数据字典
    private Dictionary<int, Protolimittime_buy> _AllProtoData = new Dictionary<int, Protolimittime_buy>();
    
    // 构造函数
    public Protolimittime_buyMgr()  {
        // 读取表内容
        TextReader table_reader = new DataTabelReader( FileName);
        string allLineText = null;
        while( (allLineText=table_reader.ReadLine()) != null)    //分行读取表文件; 循环内处理每行数据
        {
			List<string> allText = StrSpliteLine(allLineText);
			Protolimittime_buy proto = new Protolimittime_buy();
				proto.id = StrTo_Int(allText[0]);
				proto.store = StrTo_Int(allText[1]);
				proto.bigatlas = StrTo_String(allText[2]);
				proto.bigicon = StrTo_String(allText[3]);
				proto.bigpos = StrTo_IntList(allText[4]);
				proto.bigsize = TupleTo_StrList(allText[5]);
				proto.bigtext = StrTo_Int(allText[6]);
				proto.leaflet = StrTo_Int(allText[7]);
				proto.smallatlas = StrTo_String(allText[8]);
				proto.smallicon = StrTo_String(allText[9]);
				proto.lingqu = StrTo_Int(allText[10]);
				proto.guide = StrTo_Int(allText[11]);
            // Add throws on a repeated id, so ids in the file must be unique.
            _AllProtoData.Add( proto.id, proto);
        }        
    }

	
	public Protolimittime_buy get( int key) {
		if(_AllProtoData.ContainsKey(key)){
        	return _AllProtoData[key];
		}else{
        	Debug.LogError( "Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
			return null;
		}
    }

    /// <summary>
    /// The live dictionary, shared with every caller.
    /// </summary>
    public Dictionary<int, Protolimittime_buy> get( ) {        
        return _AllProtoData;
    }
}
