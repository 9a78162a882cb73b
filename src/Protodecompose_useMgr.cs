/*
 * Reads the decompose_use table, three int columns per line, into a dictionary keyed by id when
 * the manager is built, then answers lookups from it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Protodecompose_useMgr
/// </summary>
public class Protodecompose_useMgr : ProtoType
{

	private string FileName = Config.PROTO_DATA_PATH + "decompose_use.txt";
	private Dictionary<int, Protodecompose_use> _AllProtoData = new Dictionary<int, Protodecompose_use>();

	public Protodecompose_useMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while( (line = tr.ReadLine()) != null)
		{
			List<string> a = StrSpliteLine(line);
			Protodecompose_use data = new Protodecompose_use();
			data.id = StrTo_Int(a[0]);
			data.type = StrTo_Int(a[1]);
			data.price = StrTo_Int(a[2]);
			// A repeated id makes Add throw ArgumentException, so the table must have unique ids
			// for the manager to be built.
			_AllProtoData.Add(data.id, data);
		}
	}

	/// <summary>
	/// [范例]  "key_params:aaa/bbb/ccc"
	/// 				<data>
	///						<key_params>aaa/bbb/ccc</key_params>
	///				</data>
	/// </summary>
	public Protodecompose_use get(int key)
	{
		if(_AllProtoData.ContainsKey(key)){
			return _AllProtoData[key];
		}
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		// Callers get null for an unknown id, after the error has been logged.
		return null;
	}

	/// <summary>
	/// 获取当前数据表
	/// </summary>
	public Dictionary<int, Protodecompose_use> get()
	{
		// Returns the same dictionary, not a copy.
		return _AllProtoData;
	}


}
