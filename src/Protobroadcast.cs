/*
 * Loads the broadcast table into an id-keyed dictionary when constructed. Each row supplies an id,
 * a text string and two integers, and the get methods read that dictionary.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protobroadcast {
	public int id;
	public string charstr;
	public int num;
	public int canplay;
}

public class ProtobroadcastMgr : ProtoType {

    private string FileName = Config.PROTO_DATA_PATH + "broadcast.txt";
    private Dictionary<int, Protobroadcast> _AllProtoData = new Dictionary<int, Protobroadcast>();
    public ProtobroadcastMgr() {
        TextReader tr = new DataTabelReader(FileName);
        string _tabDataLine = null;
        while ((_tabDataLine = tr.ReadLine()) != null) {
           List<string> strArrayDataLine = StrSpliteLine(_tabDataLine);
           Protobroadcast newInfo = new Protobroadcast();
           // Columns 0 to 3 map to id, charstr, num and canplay, in that order.
           newInfo.id = StrTo_Int(strArrayDataLine[0]);
           newInfo.charstr = StrTo_String(strArrayDataLine[1]);
           newInfo.num = StrTo_Int(strArrayDataLine[2]);
           newInfo.canplay = StrTo_Int(strArrayDataLine[3]);
           // Add throws if the table repeats an id.
           _AllProtoData.Add(newInfo.id, newInfo);}
    }
    public Protobroadcast get(int key){
        if (_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		// Unknown ids log the table name broadcast with the id and yield null.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
    }
    public Dictionary<int, Protobroadcast> get() {return _AllProtoData;}
}
/*
序号
广播文本
次数
一天之内播多少次，为10的倍数，每天0点计数重置。
*/
