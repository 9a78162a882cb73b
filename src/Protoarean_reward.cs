/*
 * Loads the arean_reward table into an id-keyed dictionary in the constructor and serves lookups
 * from it. Each row gives an id plus two list columns.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protoarean_reward {
	public int id;
	/// <summary>
	/// Parsed from one column by StrTo_IntList. reward_item comes from the next column as a string
	/// list, and nothing here ties the lengths of the two lists together.
	/// </summary>
	public List<int> rank_no;
	public List<string> reward_item;
}

public class Protoarean_rewardMgr : ProtoType {

    private string FileName = Config.PROTO_DATA_PATH + "arean_reward.txt";
    private Dictionary<int, Protoarean_reward> _AllProtoData = new Dictionary<int, Protoarean_reward>();
    public Protoarean_rewardMgr() {
        TextReader tr = new DataTabelReader(FileName);
        string _tabDataLine = null;
        while ((_tabDataLine = tr.ReadLine()) != null) {
           List<string> strArrayDataLine = StrSpliteLine(_tabDataLine);
           Protoarean_reward newInfo = new Protoarean_reward();
           newInfo.id = StrTo_Int(strArrayDataLine[0]);
           newInfo.rank_no = StrTo_IntList(strArrayDataLine[1]);
           newInfo.reward_item = StrTo_StrList(strArrayDataLine[2]);
           // A repeated id makes Add throw during construction.
           _AllProtoData.Add(newInfo.id, newInfo);}
    }
    public Protoarean_reward get(int key){
        if (_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
    }
    public Dictionary<int, Protoarean_reward> get() {return _AllProtoData;}
}
