/*
 * Reads the condition_data table into a dictionary keyed by id when the manager is built, then
 * answers lookups from it; nothing in this class changes the table afterwards.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Protocondition_dataMgr
/// </summary>
public class Protocondition_dataMgr : ProtoType
{

	private string FileName = Config.PROTO_DATA_PATH + "condition_data.txt";
	private Dictionary<int, Protocondition_data> _AllProtoData = new Dictionary<int, Protocondition_data>();

	public Protocondition_dataMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while( (line = tr.ReadLine()) != null)
		{
			List<string> a = StrSpliteLine(line);
			Protocondition_data data = new Protocondition_data();
			data.id = StrTo_Int(a[0]);
			data.data_type = StrTo_Int(a[1]);
			data.judge_type = StrTo_Int(a[2]);
			// match_condition is the only list column here; the rest are single ints or a string.
			data.match_condition = StrTo_IntList(a[3]);
			data.finish_value = StrTo_Int(a[4]);
			data.task_describe = StrTo_String(a[5]);
			// A repeated id makes Add throw ArgumentException and aborts construction.
			_AllProtoData.Add(data.id, data);
		}
	}

	/// <summary>
	/// [范例]  "key_params:aaa/bbb/ccc"
	/// 				<data>
	///						<key_params>aaa/bbb/ccc</key_params>
	///				</data>
	/// </summary>
	public Protocondition_data get(int key)
	{
		if(_AllProtoData.ContainsKey(key)){
			return _AllProtoData[key];
		}
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		// Callers get null for an unknown id, after the error has been logged with the table name.
		return null;
	}

	/// <summary>
	/// 获取当前数据表
	/// </summary>
	public Dictionary<int, Protocondition_data> get()
	{
		// Returns the live dictionary, not a copy.
		return _AllProtoData;
	}


}
