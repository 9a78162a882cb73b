/*
 * Loads the languageKB table into a dictionary keyed by id, with six columns per line, and
 * supports replacing a row from JSON through set. Lookups go through get or the int indexer, which
 * wraps get. Both return null with a logged error for an unknown id.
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
public class ProtolanguageKB {
    public int		id;
    public string		character;
    public string		characterJapanese;
    public string		characterComplex;
    public string		characterEnglish;
    public int		nextCharacter;
}


public class ProtolanguageKBMgr : ProtoType {
    // 单件表文件
    private string FileName = Config.PROTO_DATA_PATH + "languageKB.txt" ;
    // 单件数据字典
    private Dictionary<int, ProtolanguageKB> _AllProtoData = new Dictionary<int, ProtolanguageKB>();
    
    // 构造函数
    public ProtolanguageKBMgr()  {
        // 读取表内容
        TextReader table_reader = new DataTabelReader( FileName);
        string allLineText = null;
        while( (allLineText=table_reader.ReadLine()) != null)    //分行读取表文件; 循环内处理每行数据
        {
			List<string> allText = StrSpliteLine(allLineText);
			ProtolanguageKB proto = new ProtolanguageKB();
				proto.id = StrTo_Int(allText[0]);
				proto.character = StrTo_String(allText[1]);
				proto.characterJapanese = StrTo_String(allText[2]);
				proto.characterComplex = StrTo_String(allText[3]);
				proto.characterEnglish = StrTo_String(allText[4]);
				// Column 5 is parsed as an integer; a line with fewer than six fields throws at
				// this index.
				proto.nextCharacter = StrTo_Int(allText[5]);
            _AllProtoData.Add( proto.id, proto);
        }        
    }

	public ProtolanguageKB set(string json_str)
	{
		string tmp = string.Empty;
		JsonData data = JsonMapper.ToObject(json_str);
		
		IDictionary dict = (IDictionary)data;
		// Values fill the fields by enumeration position, so the JSON object must hold exactly
		// these six values in column order, id first.
		foreach( string key_id in dict.Keys)
		{
			tmp = tmp + dict[key_id].ToString() + "\t";
		}        
		
		List<string> allText = StrSpliteLine(tmp);		
		ProtolanguageKB proto = new ProtolanguageKB();
				proto.id = StrTo_Int(allText[0]);
				proto.character = StrTo_String(allText[1]);
				proto.characterJapanese = StrTo_String(allText[2]);
				proto.characterComplex = StrTo_String(allText[3]);
				proto.characterEnglish = StrTo_String(allText[4]);
				proto.nextCharacter = StrTo_Int(allText[5]);
		        
		// A repeated id replaces the stored row instead of throwing as Add does in the
		// constructor.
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
	
	/// <summary>
	/// Goes through get, so kb[id] for a missing id logs and yields null rather than throwing
	/// KeyNotFoundException as a direct dictionary index would.
	/// </summary>
	public ProtolanguageKB this[int key] { get { return get(key); } }
	public ProtolanguageKB get( int key) {
		if(_AllProtoData.ContainsKey(key)){
        	return _AllProtoData[key];
		}else{
        	Debug.LogError( "Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
			return null;
		}
    }

    public Dictionary<int, ProtolanguageKB> get( ) {        
        return _AllProtoData;
    }
}
