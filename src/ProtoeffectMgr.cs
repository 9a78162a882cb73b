/*
 * Reads the effect table, four columns per line, into a dictionary keyed by id when the manager is
 * built, then answers lookups from it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ProtoeffectMgr
/// </summary>
public class ProtoeffectMgr : ProtoType
{

	private string FileName = Config.PROTO_DATA_PATH + "effect.txt";
	private Dictionary<int, Protoeffect> _AllProtoData = new Dictionary<int, Protoeffect>();

	public ProtoeffectMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while( (line = tr.ReadLine()) != null)
		{
			List<string> a = StrSpliteLine(line);
			Protoeffect data = new Protoeffect();
			data.id = StrTo_Int(a[0]);
			data.name = StrTo_String(a[1]);
			data.bindname = StrTo_String(a[2]);
			// followAction is read as a plain int, with no range check.
			data.followAction = StrTo_Int(a[3]);
			// A repeated id makes Add throw ArgumentException and aborts the load.
			_AllProtoData.Add(data.id, data);
		}
	}

	/// <summary>
	/// [范例]  "key_params:aaa/bbb/ccc"
	/// 				<data>
	///						<key_params>aaa/bbb/ccc</key_params>
	///				</data>
	/// </summary>
	public Protoeffect get(int key)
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
	public Dictionary<int, Protoeffect> get()
	{
		// Returns the same dictionary the constructor filled.
		return _AllProtoData;
	}


}
