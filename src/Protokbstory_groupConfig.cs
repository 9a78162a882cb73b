/*
 * Loads the kbstory_group table into a dictionary keyed by id, where column 1 of each row becomes
 * a list of integers through StrTo_IntList. The constructor reads the rows from the file, set can
 * later replace or add one row from a JSON object, and get looks rows up by id.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;


//------------------------------------------------------
// 请注意: 该文件已使用通用工具生成请不用修改!
//------------------------------------------------------
public class Protokbstory_group {
    public int		id;
    /// <summary>
    /// Built from a single column; in set it comes from the second JSON value, which must use the
    /// text form StrTo_IntList parses.
    /// </summary>
    public List<int>		content_id;
    public int		skip;
    public int		type;
}


public class Protokbstory_groupMgr : ProtoType {
    // 单件表文件
    private string FileName = Config.PROTO_DATA_PATH + "kbstory_group.txt" ;
    // 单件数据字典
    private Dictionary<int, Protokbstory_group> _AllProtoData = new Dictionary<int, Protokbstory_group>();
    
    // 构造函数
    public Protokbstory_groupMgr()  {
        // 读取表内容
        TextReader table_reader = new DataTabelReader( FileName);
        string allLineText = null;
        while( (allLineText=table_reader.ReadLine()) != null)    //分行读取表文件; 循环内处理每行数据
        {
			List<string> allText = StrSpliteLine(allLineText);
			Protokbstory_group proto = new Protokbstory_group();
				proto.id = StrTo_Int(allText[0]);
				proto.content_id = StrTo_IntList(allText[1]);
				proto.skip = StrTo_Int(allText[2]);
				proto.type = StrTo_Int(allText[3]);
            _AllProtoData.Add( proto.id, proto);
        }        
    }

	public Protokbstory_group set(string json_str)
	{
		string tmp = string.Empty;
		JsonData data = JsonMapper.ToObject(json_str);
		
		IDictionary dict = (IDictionary)data;
		// Four values are expected, in column order id, content_id, skip, type; key names play no
		// part.
		foreach( string key_id in dict.Keys)
		{
			tmp = tmp + dict[key_id].ToString() + "\t";
		}        
		
		List<string> allText = StrSpliteLine(tmp);		
		Protokbstory_group proto = new Protokbstory_group();
				proto.id = StrTo_Int(allText[0]);
				proto.content_id = StrTo_IntList(allText[1]);
				proto.skip = StrTo_Int(allText[2]);
				proto.type = StrTo_Int(allText[3]);
		        
		if(_AllProtoData.ContainsKey(proto.id))
		{
			_AllProtoData[proto.id] = proto;
		}
		else
		{
			_AllProtoData.Add( proto.id, proto);
		}
		return _AllProtoData[proto.id];			
		
	}
	
	public Protokbstory_group get( int key) {
		if(_AllProtoData.ContainsKey(key)){
        	return _AllProtoData[key];
		}else{
        	// Unknown ids are logged under the table name derived from FileName and return null.
        	Debug.LogError( "Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
			return null;
		}
    }

    /// <summary>
    /// The same dictionary instance the constructor and set fill.
    /// </summary>
    public Dictionary<int, Protokbstory_group> get( ) {        
        return _AllProtoData;
    }
}
