/*
 * Reads the decorate table into a dictionary keyed by id when the manager is built, then answers
 * lookups from it. Each line is read by position across 17 columns; columns 10 and 11 become
 * position and rotation through StrTo_Point.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ProtodecorateMgr
/// </summary>
public class ProtodecorateMgr : ProtoType
{

	private string FileName = Config.PROTO_DATA_PATH + "decorate.txt";
	private Dictionary<int, Protodecorate> _AllProtoData = new Dictionary<int, Protodecorate>();

	public ProtodecorateMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while( (line = tr.ReadLine()) != null)
		{
			// A line that yields fewer than 17 entries throws ArgumentOutOfRangeException at the
			// first missing index.
			List<string> a = StrSpliteLine(line);
			Protodecorate data = new Protodecorate();
			data.id = StrTo_Int(a[0]);
			data.show = StrTo_Int(a[1]);
			data.serialnumber = StrTo_Int(a[2]);
			data.name = StrTo_String(a[3]);
			data.describe = StrTo_String(a[4]);
			data.type = StrTo_Int(a[5]);
			data.grade = StrTo_Int(a[6]);
			data.number = StrTo_Int(a[7]);
			data.icon = StrTo_String(a[8]);
			data.atlas = StrTo_String(a[9]);
			// position and rotation are the only Vector3 columns; all other columns are ints or
			// strings.
			data.position = StrTo_Point(a[10]);
			data.rotation = StrTo_Point(a[11]);
			data.location = StrTo_Int(a[12]);
			data.typename = StrTo_String(a[13]);
			data.shader = StrTo_String(a[14]);
			data.prefab = StrTo_String(a[15]);
			data.materialID = StrTo_Int(a[16]);
			// A repeated id makes Add throw ArgumentException and stops the load.
			_AllProtoData.Add(data.id, data);
		}
	}

	/// <summary>
	/// [范例]  "key_params:aaa/bbb/ccc"
	/// 				<data>
	///						<key_params>aaa/bbb/ccc</key_params>
	///				</data>
	/// </summary>
	public Protodecorate get(int key)
	{
		if(_AllProtoData.ContainsKey(key)){
			return _AllProtoData[key];
		}
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		// Null is returned for an unknown id and must be handled by the caller.
		return null;
	}

	/// <summary>
	/// 获取当前数据表
	/// </summary>
	public Dictionary<int, Protodecorate> get()
	{
		// Hands out the live dictionary.
		return _AllProtoData;
	}


}
