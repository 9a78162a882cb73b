/*
 * Reads the equip_grade_item table into a dictionary keyed by id when the manager is built, then
 * answers lookups through get(int), an int indexer, or the whole dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Protoequip_grade_itemMgr
/// </summary>
public class Protoequip_grade_itemMgr : ProtoType
{

	private string FileName = Config.PROTO_DATA_PATH + "equip_grade_item.txt";
	private Dictionary<int, Protoequip_grade_item> _AllProtoData = new Dictionary<int, Protoequip_grade_item>();

	public Protoequip_grade_itemMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while( (line = tr.ReadLine()) != null)
		{
			List<string> a = StrSpliteLine(line);
			Protoequip_grade_item data = new Protoequip_grade_item();
			data.id = StrTo_Int(a[0]);
			data.grade_endid = StrTo_Int(a[1]);
			// The three material columns are parsed as separate int lists; nothing here checks
			// that they have the same length.
			data.material_id = StrTo_IntList(a[2]);
			data.material_num = StrTo_IntList(a[3]);
			data.material_level = StrTo_IntList(a[4]);
			// A repeated id makes Add throw ArgumentException and aborts construction.
			_AllProtoData.Add(data.id, data);
		}
	}

	/// <summary>
	/// Forwards to get(key), so a missing id is logged and yields null.
	/// </summary>
	public Protoequip_grade_item this[int key] { get { return get(key); } }
	/// <summary>
	/// [范例]  "key_params:aaa/bbb/ccc"
	/// 				<data>
	///						<key_params>aaa/bbb/ccc</key_params>
	///				</data>
	/// </summary>
	public Protoequip_grade_item get(int key)
	{
		if(_AllProtoData.ContainsKey(key)){
			return _AllProtoData[key];
		}
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		// Null is returned for an unknown id.
		return null;
	}

	/// <summary>
	/// 获取当前数据表
	/// </summary>
	public Dictionary<int, Protoequip_grade_item> get()
	{
		// The live dictionary, not a copy.
		return _AllProtoData;
	}


}
