/*
 * Loads buff presentation rows into an id-keyed dictionary when constructed and serves them by id.
 * Besides get(key), the manager has an int indexer that forwards to it, so mgr[id] logs and
 * returns null for an unknown id just as get does.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protobuff_asset {
	public int id;
	public int effectGet;
	public List<int> effectDuration;
	public int effectTrigger;
	public int effectDisappear;
	/// <summary>
	/// Parsed as a string list by StrTo_StrList from column 5.
	/// </summary>
	public List<string> icon;
	public int hintID;
	/// <summary>
	/// The top and bottom colors come from columns 7 and 8 as integer lists, and each list holds as
	/// many elements as its cell does.
	/// </summary>
	public List<int> hint_TopColor;
	public List<int> hint_BottomColor;
	public int actionID;
}

public class Protobuff_assetMgr : ProtoType {

    private string FileName = Config.PROTO_DATA_PATH + "buff_asset.txt";
    private Dictionary<int, Protobuff_asset> _AllProtoData = new Dictionary<int, Protobuff_asset>();
    public Protobuff_assetMgr() {
        TextReader tr = new DataTabelReader(FileName);
        string _tabDataLine = null;
        while ((_tabDataLine = tr.ReadLine()) != null) {
           List<string> strArrayDataLine = StrSpliteLine(_tabDataLine);
           Protobuff_asset newInfo = new Protobuff_asset();
           newInfo.id = StrTo_Int(strArrayDataLine[0]);
           newInfo.effectGet = StrTo_Int(strArrayDataLine[1]);
           newInfo.effectDuration = StrTo_IntList(strArrayDataLine[2]);
           newInfo.effectTrigger = StrTo_Int(strArrayDataLine[3]);
           newInfo.effectDisappear = StrTo_Int(strArrayDataLine[4]);
           newInfo.icon = StrTo_StrList(strArrayDataLine[5]);
           newInfo.hintID = StrTo_Int(strArrayDataLine[6]);
           newInfo.hint_TopColor = StrTo_IntList(strArrayDataLine[7]);
           newInfo.hint_BottomColor = StrTo_IntList(strArrayDataLine[8]);
           newInfo.actionID = StrTo_Int(strArrayDataLine[9]);
           // Add throws on a repeated id.
           _AllProtoData.Add(newInfo.id, newInfo);}
    }
    /// <summary>
    /// It has no setter, so an assignment such as mgr[id] = x does not compile.
    /// </summary>
    public Protobuff_asset this[int key] { get { return get(key); } }
    public Protobuff_asset get(int key){
        if (_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
    }
    public Dictionary<int, Protobuff_asset> get() {return _AllProtoData;}
}
/*

buff动作组ID
得到表现ID
药水持续时间【1】玩家自身时间【2】Mob时间
触发时间命中类型 0开始 1命中
小时
Icon\nIcon为空则不显示图标
文字提示ID
提示颜色最上方【1文本颜色】最上方增值减值【3边框颜色】
BUFF表现
*/
