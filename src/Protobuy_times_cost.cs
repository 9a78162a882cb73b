/*
 * Loads the buy_times_cost table into an id-keyed dictionary in the constructor. Each row holds
 * four integers, act_kill, act_adventure, act_ipunion and act_arena, and the get methods read the
 * dictionary.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protobuy_times_cost {
	public int id;
	public int act_kill;
	public int act_adventure;
	public int act_ipunion;
	public int act_arena;
}

public class Protobuy_times_costMgr : ProtoType {

    private string FileName = Config.PROTO_DATA_PATH + "buy_times_cost.txt";
    private Dictionary<int, Protobuy_times_cost> _AllProtoData = new Dictionary<int, Protobuy_times_cost>();
    public Protobuy_times_costMgr() {
        TextReader tr = new DataTabelReader(FileName);
        string _tabDataLine = null;
        while ((_tabDataLine = tr.ReadLine()) != null) {
           List<string> strArrayDataLine = StrSpliteLine(_tabDataLine);
           Protobuy_times_cost newInfo = new Protobuy_times_cost();
           // Columns 0 to 4 are read in declaration order, so a row needs all five.
           newInfo.id = StrTo_Int(strArrayDataLine[0]);
           newInfo.act_kill = StrTo_Int(strArrayDataLine[1]);
           newInfo.act_adventure = StrTo_Int(strArrayDataLine[2]);
           newInfo.act_ipunion = StrTo_Int(strArrayDataLine[3]);
           newInfo.act_arena = StrTo_Int(strArrayDataLine[4]);
           // Add throws if an id appears twice.
           _AllProtoData.Add(newInfo.id, newInfo);}
    }
    public Protobuy_times_cost get(int key){
        if (_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		// For a missing id, the log names buy_times_cost and the id, and null is returned.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
    }
    public Dictionary<int, Protobuy_times_cost> get() {return _AllProtoData;}
}
