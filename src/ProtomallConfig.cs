/*
 * Loads the mall table into a dictionary keyed by mall_id rather than an id column, with eight
 * columns per line and discount read as a float. The constructor is the only writer. get looks up
 * by mall_id and returns null after logging for a missing key.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LitJson;
using UnityEngine;


//------------------------------------------------------
// 请注意: 该文件已使用通用工具生成请不用修改!
//------------------------------------------------------
public class Protomall {
    /// <summary>
    /// Dictionary key; two lines with the same mall_id make Add throw.
    /// </summary>
    public int		mall_id;
    public int		item_protoid;
    public int		price;
    public int		buy_limit;
    public int		itemlevel;
    /// <summary>
    /// The only float column, parsed by StrTo_Float from column 5.
    /// </summary>
    public float		discount;
    public int		money_type;
    public int		hot;
}


public class ProtomallMgr : ProtoType {
    // 单件表文件
    private string FileName = Config.PROTO_DATA_PATH + "mall.txt" ;
    // 单件数据字典
    private Dictionary<int, Protomall> _AllProtoData = new Dictionary<int, Protomall>();
    
    // 构造函数
    public ProtomallMgr()  {
        // 读取表内容
        TextReader table_reader = new DataTabelReader( FileName);
        string allLineText = null;
        while( (allLineText=table_reader.ReadLine()) != null)    //分行读取表文件; 循环内处理每行数据
        {
			List<string> allText = StrSpliteLine(allLineText);
			Protomall proto = new Protomall();
				proto.mall_id = StrTo_Int(allText[0]);
				proto.item_protoid = StrTo_Int(allText[1]);
				proto.price = StrTo_Int(allText[2]);
				proto.buy_limit = StrTo_Int(allText[3]);
				proto.itemlevel = StrTo_Int(allText[4]);
				proto.discount = StrTo_Float(allText[5]);
				proto.money_type = StrTo_Int(allText[6]);
				proto.hot = StrTo_Int(allText[7]);
            // Keyed by mall_id, so get expects a mall_id, not item_protoid.
            _AllProtoData.Add( proto.mall_id, proto);
        }        
    }

	
	public Protomall get( int key) {
		if(_AllProtoData.ContainsKey(key)){
        	return _AllProtoData[key];
		}else{
        	Debug.LogError( "Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
			return null;
		}
    }

    public Dictionary<int, Protomall> get( ) {        
        // The live dictionary, keyed by mall_id.
        return _AllProtoData;
    }
}
