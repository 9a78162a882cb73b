/*
 * Loads the level_doorId table into a dictionary keyed by id, where columns 1 and 2 each become a
 * list of Vector3 through StrTo_PointList. The constructor reads the rows from the file, and set
 * can later replace or add rows from a JSON object.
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
public class Protolevel_doorId {
    public int		id;
    /// <summary>
    /// Each list is parsed from one column of point text; in set that text is the ToString of the
    /// matching JSON value.
    /// </summary>
    public List<Vector3>		createPlayerPoint;
    public List<Vector3>		mainScenePlayerPoint;
}


public class Protolevel_doorIdMgr : ProtoType {
    // 单件表文件
    private string FileName = Config.PROTO_DATA_PATH + "level_doorId.txt" ;
    // 单件数据字典
    private Dictionary<int, Protolevel_doorId> _AllProtoData = new Dictionary<int, Protolevel_doorId>();
    
    // 构造函数
    public Protolevel_doorIdMgr()  {
        // 读取表内容
        TextReader table_reader = new DataTabelReader( FileName);
        string allLineText = null;
        while( (allLineText=table_reader.ReadLine()) != null)    //分行读取表文件; 循环内处理每行数据
        {
			List<string> allText = StrSpliteLine(allLineText);
			Protolevel_doorId proto = new Protolevel_doorId();
				proto.id = StrTo_Int(allText[0]);
				proto.createPlayerPoint = StrTo_PointList(allText[1]);
				proto.mainScenePlayerPoint = StrTo_PointList(allText[2]);
            _AllProtoData.Add( proto.id, proto);
        }        
    }

	public Protolevel_doorId set(string json_str)
	{
		string tmp = string.Empty;
		JsonData data = JsonMapper.ToObject(json_str);
		
		IDictionary dict = (IDictionary)data;
		// Exactly three values are expected, id first, in column order.
		foreach( string key_id in dict.Keys)
		{
			tmp = tmp + dict[key_id].ToString() + "\t";
		}        
		
		List<string> allText = StrSpliteLine(tmp);		
		Protolevel_doorId proto = new Protolevel_doorId();
				proto.id = StrTo_Int(allText[0]);
				proto.createPlayerPoint = StrTo_PointList(allText[1]);
				proto.mainScenePlayerPoint = StrTo_PointList(allText[2]);
		        
		// Replacing rather than calling Add keeps a repeated id from throwing.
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
	
	public Protolevel_doorId get( int key) {
		if(_AllProtoData.ContainsKey(key)){
        	return _AllProtoData[key];
		}else{
        	// Missing ids are logged and return null.
        	Debug.LogError( "Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
			return null;
		}
    }

    /// <summary>
    /// Hands out the stored dictionary itself.
    /// </summary>
    public Dictionary<int, Protolevel_doorId> get( ) {        
        return _AllProtoData;
    }
}
