/*
 * Reads the emblem table, three columns per line, into a dictionary keyed by id when the manager
 * is built, then answers lookups from it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ProtoemblemMgr
/// </summary>
public class ProtoemblemMgr : ProtoType
{

	private string FileName = Config.PROTO_DATA_PATH + "emblem.txt";
	private Dictionary<int, Protoemblem> _AllProtoData = new Dictionary<int, Protoemblem>();

	public ProtoemblemMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while( (line = tr.ReadLine()) != null)
		{
			List<string> a = StrSpliteLine(line);
			Protoemblem data = new Protoemblem();
			data.id = StrTo_Int(a[0]);
			data.icon = StrTo_String(a[1]);
			data.name = StrTo_String(a[2]);
			// A repeated id makes Add throw ArgumentException, so building the manager fails.
			_AllProtoData.Add(data.id, data);
		}
	}

	/// <summary>
	/// [范例]  "key_params:aaa/bbb/ccc"
	/// 				<data>
	///						<key_params>aaa/bbb/ccc</key_params>
	///				</data>
	/// </summary>
	public Protoemblem get(int key)
	{
		if(_AllProtoData.ContainsKey(key)){
			return _AllProtoData[key];
		}
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		// Null means the id was not found; the error has already been logged.
		return null;
	}

	/// <summary>
	/// 获取当前数据表
	/// </summary>
	public Dictionary<int, Protoemblem> get()
	{
		// Hands out the live dictionary, not a copy.
		return _AllProtoData;
	}


}
