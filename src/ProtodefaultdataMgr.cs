/*
 * Reads the defaultdata table into a dictionary when the manager is built, keyed by the key column
 * rather than an id, then answers lookups from it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ProtodefaultdataMgr
/// </summary>
public class ProtodefaultdataMgr : ProtoType
{

	private string FileName = Config.PROTO_DATA_PATH + "defaultdata.txt";
	private Dictionary<int, Protodefaultdata> _AllProtoData = new Dictionary<int, Protodefaultdata>();

	public ProtodefaultdataMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while( (line = tr.ReadLine()) != null)
		{
			List<string> a = StrSpliteLine(line);
			Protodefaultdata data = new Protodefaultdata();
			data.key = StrTo_Int(a[0]);
			data.value = StrTo_IntList(a[1]);
			// Columns 1 to 3 are parsed into an int list, a Vector3 list and a string list.
			data.vector3_value = StrTo_PointList(a[2]);
			data.valueString = StrTo_StrList(a[3]);
			// Rows are stored under data.key; a repeated key makes Add throw ArgumentException.
			_AllProtoData.Add(data.key, data);
		}
	}

	/// <summary>
	/// [范例]  "key_params:aaa/bbb/ccc"
	/// 				<data>
	///						<key_params>aaa/bbb/ccc</key_params>
	///				</data>
	/// </summary>
	public Protodefaultdata get(int key)
	{
		if(_AllProtoData.ContainsKey(key)){
			return _AllProtoData[key];
		}
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		// Returns null for a missing key, after logging it.
		return null;
	}

	/// <summary>
	/// 获取当前数据表
	/// </summary>
	public Dictionary<int, Protodefaultdata> get()
	{
		// The live dictionary, not a copy.
		return _AllProtoData;
	}


}
