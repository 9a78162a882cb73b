/*
 * Reads the convert table into a dictionary keyed by id when the manager is built, then answers
 * lookups from it. Rows are read positionally, columns 0 to 11, and columns 7 and 8 become Vector3
 * values through StrTo_Point.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ProtoconvertMgr
/// </summary>
public class ProtoconvertMgr : ProtoType
{

	private string FileName = Config.PROTO_DATA_PATH + "convert.txt";
	private Dictionary<int, Protoconvert> _AllProtoData = new Dictionary<int, Protoconvert>();

	public ProtoconvertMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while( (line = tr.ReadLine()) != null)
		{
			List<string> a = StrSpliteLine(line);
			Protoconvert data = new Protoconvert();
			data.id = StrTo_Int(a[0]);
			data.activityid = StrTo_Int(a[1]);
			data.ctype = StrTo_Int(a[2]);
			data.name = StrTo_String(a[3]);
			data.itemname = StrTo_String(a[4]);
			data.icon = StrTo_String(a[5]);
			data.picture = StrTo_String(a[6]);
			// picposition and picscale are the only Vector3 columns in this table.
			data.picposition = StrTo_Point(a[7]);
			data.picscale = StrTo_Point(a[8]);
			data.vipopenid = StrTo_Int(a[9]);
			data.languageid = StrTo_Int(a[10]);
			data.informationid = StrTo_Int(a[11]);
			// A repeated id makes Add throw ArgumentException, which stops the whole table from
			// loading.
			_AllProtoData.Add(data.id, data);
		}
	}

	/// <summary>
	/// [范例]  "key_params:aaa/bbb/ccc"
	/// 				<data>
	///						<key_params>aaa/bbb/ccc</key_params>
	///				</data>
	/// </summary>
	public Protoconvert get(int key)
	{
		if(_AllProtoData.ContainsKey(key)){
			return _AllProtoData[key];
		}
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		// Returns null for an unknown id after logging the table name and the id.
		return null;
	}

	/// <summary>
	/// 获取当前数据表
	/// </summary>
	public Dictionary<int, Protoconvert> get()
	{
		// The same dictionary the constructor filled, so changes made through it affect every
		// later get(key).
		return _AllProtoData;
	}


}
