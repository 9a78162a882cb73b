/*
 * Loads the change_equipment table, an id and one voice string per row, into an id-keyed
 * dictionary at construction and serves lookups from it.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protochange_equipment {
	public int id;
	public string voice;
}

public class Protochange_equipmentMgr : ProtoType {

    private string FileName = Config.PROTO_DATA_PATH + "change_equipment.txt";
    private Dictionary<int, Protochange_equipment> _AllProtoData = new Dictionary<int, Protochange_equipment>();
    public Protochange_equipmentMgr() {
        TextReader tr = new DataTabelReader(FileName);
        string _tabDataLine = null;
        while ((_tabDataLine = tr.ReadLine()) != null) {
           List<string> strArrayDataLine = StrSpliteLine(_tabDataLine);
           Protochange_equipment newInfo = new Protochange_equipment();
           newInfo.id = StrTo_Int(strArrayDataLine[0]);
           // The second column is kept as a string by StrTo_String.
           newInfo.voice = StrTo_String(strArrayDataLine[1]);
           // Add throws on a repeated id.
           _AllProtoData.Add(newInfo.id, newInfo);}
    }
    public Protochange_equipment get(int key){
        if (_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
    }
    /// <summary>
    /// The returned dictionary is the manager's own, not a copy.
    /// </summary>
    public Dictionary<int, Protochange_equipment> get() {return _AllProtoData;}
}
/*
按钮
语音
*/
