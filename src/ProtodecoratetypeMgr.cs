/*
 * Reads the decoratetype table, three columns per line, into a dictionary keyed by id when the
 * manager is built, then answers lookups from it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ProtodecoratetypeMgr
/// </summary>
public class ProtodecoratetypeMgr : ProtoType
{

	private string FileName = Config.PROTO_DATA_PATH + "decoratetype.txt";
	private Dictionary<int, Protodecoratetype> _AllProtoData = new Dictionary<int, Protodecoratetype>();

	public ProtodecoratetypeMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while( (line = tr.ReadLine()) != null)
		{
			List<string> a = StrSpliteLine(line);
			Protodecoratetype data = new Protodecoratetype();
			data.id = StrTo_Int(a[0]);
			data.type = StrTo_Int(a[1]);
			data.name = StrTo_String(a[2]);
			// A repeated id makes Add throw ArgumentException, which aborts construction.
			_AllProtoData.Add(data.id, data);
		}
	}

	/// <summary>
	/// [范例]  "key_params:aaa/bbb/ccc"
	/// 				<data>
	///						<key_params>aaa/bbb/ccc</key_params>
	///				</data>
	/// </summary>
	public Protodecoratetype get(int key)
	{
		if(_AllProtoData.ContainsKey(key)){
			return _AllProtoData[key];
		}
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		// For an unknown id the error is logged with the table name and null is returned.
		return null;
	}

	/// <summary>
	/// 获取当前数据表
	/// </summary>
	public Dictionary<int, Protodecoratetype> get()
	{
		// Returns the dictionary itself, so callers share it with get(key).
		return _AllProtoData;
	}


}
