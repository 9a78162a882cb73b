/*
 * Loads the attribute table into a dictionary keyed by attrid. The constructor reads the whole
 * file up front, mapping ten integer columns and one integer-list column per row. get(key) returns
 * null with a logged error for an unknown attrid, and get() exposes the dictionary itself.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protoattr {
	public int attrid;
	public int hp;
	public int attack;
	public int defence;
	public int critical_damage;
	public int critical_rate;
	public int damage_add;
	public int damage_reduce;
	public int move_speed;
	public int lian_zhao;
	/// <summary>
	/// The only list field, read from the last column (index 10) with StrTo_IntList.
	/// </summary>
	public List<int> propGrade;
}

public class ProtoattrMgr : ProtoType {

    private string FileName = Config.PROTO_DATA_PATH + "attr.txt";
    private Dictionary<int, Protoattr> _AllProtoData = new Dictionary<int, Protoattr>();
    public ProtoattrMgr() {
        TextReader tr = new DataTabelReader(FileName);
        string _tabDataLine = null;
        while ((_tabDataLine = tr.ReadLine()) != null) {
           List<string> strArrayDataLine = StrSpliteLine(_tabDataLine);
           Protoattr newInfo = new Protoattr();
           newInfo.attrid = StrTo_Int(strArrayDataLine[0]);
           newInfo.hp = StrTo_Int(strArrayDataLine[1]);
           newInfo.attack = StrTo_Int(strArrayDataLine[2]);
           newInfo.defence = StrTo_Int(strArrayDataLine[3]);
           newInfo.critical_damage = StrTo_Int(strArrayDataLine[4]);
           newInfo.critical_rate = StrTo_Int(strArrayDataLine[5]);
           newInfo.damage_add = StrTo_Int(strArrayDataLine[6]);
           newInfo.damage_reduce = StrTo_Int(strArrayDataLine[7]);
           newInfo.move_speed = StrTo_Int(strArrayDataLine[8]);
           newInfo.lian_zhao = StrTo_Int(strArrayDataLine[9]);
           newInfo.propGrade = StrTo_IntList(strArrayDataLine[10]);
           // Add rejects a second row with the same attrid by throwing.
           _AllProtoData.Add(newInfo.attrid, newInfo);}
    }
    public Protoattr get(int key){
        if (_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
    }
    /// <summary>
    /// Callers share this instance, so adding or removing entries here changes what get(key) finds.
    /// </summary>
    public Dictionary<int, Protoattr> get() {return _AllProtoData;}
}
/*

生命
*/
