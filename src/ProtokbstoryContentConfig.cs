/*
 * Loads a tab-split data table into a dictionary of row objects keyed by integer id, then serves
 * lookups. The constructor reads every line through DataTabelReader and fills the twelve fields by
 * column position with the ProtoType converters. Later, set rebuilds one row from JSON the same
 * way and writes it into the same dictionary that both get overloads read.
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
public class Protokbstory_content {
    /// <summary>
    /// Dictionary key: a second line with the same id makes Add throw ArgumentException and the
    /// constructor fails.
    /// </summary>
    public int		id;
    public string		content_id;
    public string		content_idJanpanese;
    public string		content_idComplex;
    public string		content_idEnglish;
    public string		rolename_id;
    public string		rolename_idJanpanese;
    public string		rolename_idComplex;
    public string		rolename_idEnglish;
    public string		picture_name;
    public string		atlas_name;
    public float		picture_scale;
}


public class Protokbstory_contentMgr : ProtoType {
    // 单件表文件
    private string FileName = Config.PROTO_DATA_PATH + "kbstory_content.txt" ;
    // 单件数据字典
    private Dictionary<int, Protokbstory_content> _AllProtoData = new Dictionary<int, Protokbstory_content>();
    
    // 构造函数
    public Protokbstory_contentMgr()  {
        // 读取表内容
        TextReader table_reader = new DataTabelReader( FileName);
        string allLineText = null;
        while( (allLineText=table_reader.ReadLine()) != null)    //分行读取表文件; 循环内处理每行数据
        {
			// Columns are taken by fixed index, so a line with fewer than 12 fields throws
			// ArgumentOutOfRangeException.
			List<string> allText = StrSpliteLine(allLineText);
			Protokbstory_content proto = new Protokbstory_content();
				proto.id = StrTo_Int(allText[0]);
				proto.content_id = StrTo_String(allText[1]);
				proto.content_idJanpanese = StrTo_String(allText[2]);
				proto.content_idComplex = StrTo_String(allText[3]);
				proto.content_idEnglish = StrTo_String(allText[4]);
				proto.rolename_id = StrTo_String(allText[5]);
				proto.rolename_idJanpanese = StrTo_String(allText[6]);
				proto.rolename_idComplex = StrTo_String(allText[7]);
				proto.rolename_idEnglish = StrTo_String(allText[8]);
				proto.picture_name = StrTo_String(allText[9]);
				proto.atlas_name = StrTo_String(allText[10]);
				proto.picture_scale = StrTo_Float(allText[11]);
            _AllProtoData.Add( proto.id, proto);
        }        
    }

	public Protokbstory_content set(string json_str)
	{
		string tmp = string.Empty;
		JsonData data = JsonMapper.ToObject(json_str);
		
		IDictionary dict = (IDictionary)data;
		// Key names are ignored: values are joined with tabs in the order the object's keys are
		// enumerated, so the JSON must list its twelve properties in column order, id first.
		foreach( string key_id in dict.Keys)
		{
			tmp = tmp + dict[key_id].ToString() + "\t";
		}        
		
		List<string> allText = StrSpliteLine(tmp);		
		Protokbstory_content proto = new Protokbstory_content();
				proto.id = StrTo_Int(allText[0]);
				proto.content_id = StrTo_String(allText[1]);
				proto.content_idJanpanese = StrTo_String(allText[2]);
				proto.content_idComplex = StrTo_String(allText[3]);
				proto.content_idEnglish = StrTo_String(allText[4]);
				proto.rolename_id = StrTo_String(allText[5]);
				proto.rolename_idJanpanese = StrTo_String(allText[6]);
				proto.rolename_idComplex = StrTo_String(allText[7]);
				proto.rolename_idEnglish = StrTo_String(allText[8]);
				proto.picture_name = StrTo_String(allText[9]);
				proto.atlas_name = StrTo_String(allText[10]);
				proto.picture_scale = StrTo_Float(allText[11]);
		        
		// Overwrites a row with the same id or adds a new one, so unlike the constructor a
		// repeated id does not throw.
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
	
	public Protokbstory_content get( int key) {
		if(_AllProtoData.ContainsKey(key)){
        	return _AllProtoData[key];
		}else{
        	// The table name is FileName with backslashes turned into '/' and ".txt" removed, cut
        	// after the last '/' of the unchanged FileName; a path ending in /kbstory_content.txt
        	// logs "kbstory_content". A missing id gives null, not an exception.
        	Debug.LogError( "Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
			return null;
		}
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so edits by a caller affect later lookups.
    /// </summary>
    public Dictionary<int, Protokbstory_content> get( ) {        
        return _AllProtoData;
    }
}
