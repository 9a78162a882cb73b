/*
 * Loads the mall_gift table, an id and an integer list per line, into a dictionary in the
 * constructor and exposes lookups by id.
 */
using System.IO;
using System.Collections.Generic;
using LitJson;
using UnityEngine;


//------------------------------------------------------
// 请注意: 该文件已使用通用工具生成请不用修改!
//------------------------------------------------------
public class Protomall_gift {
    public int		id;
    /// <summary>
    /// Parsed by StrTo_IntList from column 1.
    /// </summary>
    public List<int>		mall_list;
}


public class Protomall_giftMgr : ProtoType {
    // 单件表文件
    private string FileName = Config.PROTO_DATA_PATH + "mall_gift.txt" ;
    // 单件数据字典
    private Dictionary<int, Protomall_gift> _AllProtoData = new Dictionary<int, Protomall_gift>();
    
    // 构造函数
    public Protomall_giftMgr()  {
        // 读取表内容
        TextReader table_reader = new DataTabelReader( FileName);
        string allLineText = null;
        while( (allLineText=table_reader.ReadLine()) != null)    //分行读取表文件; 循环内处理每行数据
        {
			List<string> allText = StrSpliteLine(allLineText);
			Protomall_gift proto = new Protomall_gift();
				proto.id = StrTo_Int(allText[0]);
				proto.mall_list = StrTo_IntList(allText[1]);
            _AllProtoData.Add( proto.id, proto);
        }        
    }

	
	public Protomall_gift get( int key) {
        // Indexes the dictionary directly, so an unknown key throws KeyNotFoundException instead
        // of logging and returning null.
        return _AllProtoData[key];
    }

    /// <summary>
    /// The live dictionary, not a copy.
    /// </summary>
    public Dictionary<int, Protomall_gift> get( ) {        
        return _AllProtoData;
    }
}
