/*
 * Loads the buff definitions into an id-keyed dictionary at construction. Each row's fourteen
 * columns are copied by position: name and describe as strings, the two disappear columns as
 * integer lists, and the rest as integers. Lookups then go through get(key) or the whole
 * dictionary.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protobuff {
	public int id;
	public string name;
	public string describe;
	public int type;
	public int typeDetail;
	public int triggerID;
	public int triggerParam;
	public int triggerParam2;
	public int effectID;
	public int effectParam1;
	public int effectParam2;
	/// <summary>
	/// disappearID and disappearParam are read from separate columns as independent lists, and
	/// nothing here checks that their lengths match.
	/// </summary>
	public List<int> disappearID;
	public List<int> disappearParam;
	public int assetsID;
}

public class ProtobuffMgr : ProtoType {

    private string FileName = Config.PROTO_DATA_PATH + "buff.txt";
    private Dictionary<int, Protobuff> _AllProtoData = new Dictionary<int, Protobuff>();
    public ProtobuffMgr() {
        TextReader tr = new DataTabelReader(FileName);
        string _tabDataLine = null;
        while ((_tabDataLine = tr.ReadLine()) != null) {
           List<string> strArrayDataLine = StrSpliteLine(_tabDataLine);
           Protobuff newInfo = new Protobuff();
           newInfo.id = StrTo_Int(strArrayDataLine[0]);
           newInfo.name = StrTo_String(strArrayDataLine[1]);
           newInfo.describe = StrTo_String(strArrayDataLine[2]);
           newInfo.type = StrTo_Int(strArrayDataLine[3]);
           newInfo.typeDetail = StrTo_Int(strArrayDataLine[4]);
           newInfo.triggerID = StrTo_Int(strArrayDataLine[5]);
           newInfo.triggerParam = StrTo_Int(strArrayDataLine[6]);
           newInfo.triggerParam2 = StrTo_Int(strArrayDataLine[7]);
           newInfo.effectID = StrTo_Int(strArrayDataLine[8]);
           newInfo.effectParam1 = StrTo_Int(strArrayDataLine[9]);
           newInfo.effectParam2 = StrTo_Int(strArrayDataLine[10]);
           newInfo.disappearID = StrTo_IntList(strArrayDataLine[11]);
           newInfo.disappearParam = StrTo_IntList(strArrayDataLine[12]);
           // This is the last column, index 13, so a shorter row makes the list indexer throw.
           newInfo.assetsID = StrTo_Int(strArrayDataLine[13]);
           // A duplicate id makes Add throw and aborts loading.
           _AllProtoData.Add(newInfo.id, newInfo);}
    }
    public Protobuff get(int key){
        if (_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		// Null tells the caller the id is not in the table.
		return null;
    }
    public Dictionary<int, Protobuff> get() {return _AllProtoData;}
}
/*

buffname
hbuff
bufftype
bufftypeDetail
effectGet
触发类型
触发参数1
触发参数2
效果类型1
效果参数1
效果参数2
消失条件类型
消失条件参数
表现资源ID
*/
