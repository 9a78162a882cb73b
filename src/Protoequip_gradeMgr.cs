/*
 * Reads the equip_grade table into a dictionary keyed by starid when the manager is built, then
 * answers lookups through get(int), an int indexer, or the whole dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Protoequip_gradeMgr
/// </summary>
public class Protoequip_gradeMgr : ProtoType
{

	private string FileName = Config.PROTO_DATA_PATH + "equip_grade.txt";
	private Dictionary<int, Protoequip_grade> _AllProtoData = new Dictionary<int, Protoequip_grade>();

	public Protoequip_gradeMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while( (line = tr.ReadLine()) != null)
		{
			List<string> a = StrSpliteLine(line);
			Protoequip_grade data = new Protoequip_grade();
			data.starid = StrTo_Int(a[0]);
			data.max_level = StrTo_Int(a[1]);
			data.need_level = StrTo_Int(a[2]);
			data.cost_money = StrTo_Int(a[3]);
			data.level_treasure = StrTo_Int(a[4]);
			data.need_treasure = StrTo_Int(a[5]);
			data.money_treasure = StrTo_Int(a[6]);
			// Rows are keyed by starid, the first column; a repeated starid makes Add throw
			// ArgumentException.
			_AllProtoData.Add(data.starid, data);
		}
	}

	/// <summary>
	/// The indexer only forwards to get(key), so mgr[5] logs and returns null exactly as get(5)
	/// does when starid 5 is missing.
	/// </summary>
	public Protoequip_grade this[int key] { get { return get(key); } }
	/// <summary>
	/// [范例]  "key_params:aaa/bbb/ccc"
	/// 				<data>
	///						<key_params>aaa/bbb/ccc</key_params>
	///				</data>
	/// </summary>
	public Protoequip_grade get(int key)
	{
		if(_AllProtoData.ContainsKey(key)){
			return _AllProtoData[key];
		}
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		// Callers of get and of the indexer must check for null.
		return null;
	}

	/// <summary>
	/// 获取当前数据表
	/// </summary>
	public Dictionary<int, Protoequip_grade> get()
	{
		// Returns the dictionary itself, shared with every lookup.
		return _AllProtoData;
	}


}
