/*
 * Loads the buypower table, three integer columns per row, into a dictionary keyed by the first
 * column, and serves lookups from it.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protobuypower {
	public int id;
	public int num;
	public int power;
}

public class ProtobuypowerMgr : ProtoType {

    private string FileName = Config.PROTO_DATA_PATH + "buypower.txt";
    private Dictionary<int, Protobuypower> _AllProtoData = new Dictionary<int, Protobuypower>();
    public ProtobuypowerMgr() {
        TextReader tr = new DataTabelReader(FileName);
        string _tabDataLine = null;
        while ((_tabDataLine = tr.ReadLine()) != null) {
           List<string> strArrayDataLine = StrSpliteLine(_tabDataLine);
           Protobuypower newInfo = new Protobuypower();
           newInfo.id = StrTo_Int(strArrayDataLine[0]);
           newInfo.num = StrTo_Int(strArrayDataLine[1]);
           newInfo.power = StrTo_Int(strArrayDataLine[2]);
           // A duplicate id makes Add throw during construction.
           _AllProtoData.Add(newInfo.id, newInfo);}
    }
    public Protobuypower get(int key){
        if (_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		// Null for an id not in the table, so check before use.
		return null;
    }
    /// <summary>
    /// Hands out the manager's own dictionary, so changes made by callers persist.
    /// </summary>
    public Dictionary<int, Protobuypower> get() {return _AllProtoData;}
}
/*
序号
购买次数
购买次数消费的仙豆数量
*/
