/*
 * Loads the laoLongInfo table into a dictionary keyed by id, with eight columns per line; column 2
 * is parsed into an integer list by StrTo_IntList. The constructor fills the dictionary from the
 * file, and set replaces or adds one row built from a JSON object's values. get returns a row, or
 * null after logging.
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
public class ProtolaoLongInfo {
    public int		id;
    public int		overStoryId;
    /// <summary>
    /// One column holding several integers, split by StrTo_IntList.
    /// </summary>
    public List<int>		needMaterials;
    public string		saveBtnName;
    public string		saveBtnNameJap;
    public string		saveBtnNameComplex;
    public string		saveBtnNameEnglish;
    public int		openLaolongId;
}


public class ProtolaoLongInfoMgr : ProtoType {
    // 单件表文件
    private string FileName = Config.PROTO_DATA_PATH + "laoLongInfo.txt" ;
    // 单件数据字典
    private Dictionary<int, ProtolaoLongInfo> _AllProtoData = new Dictionary<int, ProtolaoLongInfo>();
    
    // 构造函数
    public ProtolaoLongInfoMgr()  {
        // 读取表内容
        TextReader table_reader = new DataTabelReader( FileName);
        string allLineText = null;
        while( (allLineText=table_reader.ReadLine()) != null)    //分行读取表文件; 循环内处理每行数据
        {
			List<string> allText = StrSpliteLine(allLineText);
			ProtolaoLongInfo proto = new ProtolaoLongInfo();
				proto.id = StrTo_Int(allText[0]);
				proto.overStoryId = StrTo_Int(allText[1]);
				proto.needMaterials = StrTo_IntList(allText[2]);
				proto.saveBtnName = StrTo_String(allText[3]);
				proto.saveBtnNameJap = StrTo_String(allText[4]);
				proto.saveBtnNameComplex = StrTo_String(allText[5]);
				proto.saveBtnNameEnglish = StrTo_String(allText[6]);
				// The last column read is index 7, so each line needs at least eight fields.
				proto.openLaolongId = StrTo_Int(allText[7]);
            _AllProtoData.Add( proto.id, proto);
        }        
    }

	public ProtolaoLongInfo set(string json_str)
	{
		string tmp = string.Empty;
		JsonData data = JsonMapper.ToObject(json_str);
		
		IDictionary dict = (IDictionary)data;
		// The eight JSON values must come in column order, id first; their keys are not read.
		foreach( string key_id in dict.Keys)
		{
			tmp = tmp + dict[key_id].ToString() + "\t";
		}        
		
		List<string> allText = StrSpliteLine(tmp);		
		ProtolaoLongInfo proto = new ProtolaoLongInfo();
				proto.id = StrTo_Int(allText[0]);
				proto.overStoryId = StrTo_Int(allText[1]);
				proto.needMaterials = StrTo_IntList(allText[2]);
				proto.saveBtnName = StrTo_String(allText[3]);
				proto.saveBtnNameJap = StrTo_String(allText[4]);
				proto.saveBtnNameComplex = StrTo_String(allText[5]);
				proto.saveBtnNameEnglish = StrTo_String(allText[6]);
				proto.openLaolongId = StrTo_Int(allText[7]);
		        
		// Upsert: an existing id is overwritten, a new one is added, and the stored row is
		// returned.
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
	
	public ProtolaoLongInfo get( int key) {
		if(_AllProtoData.ContainsKey(key)){
        	return _AllProtoData[key];
		}else{
        	// For a path ending in /laoLongInfo.txt the log names the table laoLongInfo; null is
        	// returned instead of throwing.
        	Debug.LogError( "Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
			return null;
		}
    }

    public Dictionary<int, ProtolaoLongInfo> get( ) {        
        return _AllProtoData;
    }
}
