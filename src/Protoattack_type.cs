/*
 * Loads the attack type table, one row per attack type, keyed by the type column rather than an
 * id. Each row holds nine integers, armor_type_1 to armor_type_9, read from columns one to nine.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protoattack_type {
	/// <summary>
	/// Dictionary key for this table, taken from the first column.
	/// </summary>
	public int type;
	public int armor_type_1;
	public int armor_type_2;
	public int armor_type_3;
	public int armor_type_4;
	public int armor_type_5;
	public int armor_type_6;
	public int armor_type_7;
	public int armor_type_8;
	public int armor_type_9;
}

public class Protoattack_typeMgr : ProtoType {

    private string FileName = Config.PROTO_DATA_PATH + "attack_type.txt";
    private Dictionary<int, Protoattack_type> _AllProtoData = new Dictionary<int, Protoattack_type>();
    public Protoattack_typeMgr() {
        TextReader tr = new DataTabelReader(FileName);
        string _tabDataLine = null;
        while ((_tabDataLine = tr.ReadLine()) != null) {
           List<string> strArrayDataLine = StrSpliteLine(_tabDataLine);
           Protoattack_type newInfo = new Protoattack_type();
           // Column 0 is the key and armor_type_n comes from column n, so every row needs ten
           // columns.
           newInfo.type = StrTo_Int(strArrayDataLine[0]);
           newInfo.armor_type_1 = StrTo_Int(strArrayDataLine[1]);
           newInfo.armor_type_2 = StrTo_Int(strArrayDataLine[2]);
           newInfo.armor_type_3 = StrTo_Int(strArrayDataLine[3]);
           newInfo.armor_type_4 = StrTo_Int(strArrayDataLine[4]);
           newInfo.armor_type_5 = StrTo_Int(strArrayDataLine[5]);
           newInfo.armor_type_6 = StrTo_Int(strArrayDataLine[6]);
           newInfo.armor_type_7 = StrTo_Int(strArrayDataLine[7]);
           newInfo.armor_type_8 = StrTo_Int(strArrayDataLine[8]);
           newInfo.armor_type_9 = StrTo_Int(strArrayDataLine[9]);
           // Rows are keyed by type, so two rows with the same type make Add throw.
           _AllProtoData.Add(newInfo.type, newInfo);}
    }
    public Protoattack_type get(int key){
        if (_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		// Returns null after logging attack_type and the missing key.
		return null;
    }
    public Dictionary<int, Protoattack_type> get() {return _AllProtoData;}
}
/*
攻击类型
型
攻击类型
*/
