/*
 * Loads buff groups into an id-keyed dictionary when constructed. Each group row gives two name
 * strings, a list of buff ids, a target type and a target list. The int indexer and get(key)
 * return the same entry, or null after logging.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protobuff_group {
	public int id;
	public string name;
	public string describe;
	/// <summary>
	/// Read from column 3, where StrTo_IntList builds the whole list from that one cell.
	/// </summary>
	public List<int> idList;
	public int targetType;
	public List<int> targetChoose;
}

public class Protobuff_groupMgr : ProtoType {

    private string FileName = Config.PROTO_DATA_PATH + "buff_group.txt";
    private Dictionary<int, Protobuff_group> _AllProtoData = new Dictionary<int, Protobuff_group>();
    public Protobuff_groupMgr() {
        TextReader tr = new DataTabelReader(FileName);
        string _tabDataLine = null;
        while ((_tabDataLine = tr.ReadLine()) != null) {
           List<string> strArrayDataLine = StrSpliteLine(_tabDataLine);
           Protobuff_group newInfo = new Protobuff_group();
           newInfo.id = StrTo_Int(strArrayDataLine[0]);
           newInfo.name = StrTo_String(strArrayDataLine[1]);
           newInfo.describe = StrTo_String(strArrayDataLine[2]);
           newInfo.idList = StrTo_IntList(strArrayDataLine[3]);
           newInfo.targetType = StrTo_Int(strArrayDataLine[4]);
           // targetChoose is the last column read, index 5, so every row needs six columns.
           newInfo.targetChoose = StrTo_IntList(strArrayDataLine[5]);
           // A repeated group id makes Add throw.
           _AllProtoData.Add(newInfo.id, newInfo);}
    }
    /// <summary>
    /// Forwards to get(key), including its null result for a missing id.
    /// </summary>
    public Protobuff_group this[int key] { get { return get(key); } }
    public Protobuff_group get(int key){
        if (_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
    }
    public Dictionary<int, Protobuff_group> get() {return _AllProtoData;}
}
/*

组id
英文名\n用来策划看表时快速理解
中文名\n用来策划看表时快速理解
buff的ID列表,一行一个
作用目标类型,只能某一行为1,其他为0\n目标类型1(人家思外来),目标类型2(人家思团长专属),目标类型3(DPS),目标类型4(坦克),目标类型5(辅助),目标类型6(随机)
不受效果限制的目标（1为技能作用目标,2为本人,3为己方,4为4号位）
*/
