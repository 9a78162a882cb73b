/*
 * Reads the daysign table into a dictionary keyed by id when the manager is built, then answers
 * lookups from it. Each row has 29 columns: the id, then one int list for each of sign_1 to
 * sign_28, where column n always fills sign_n.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ProtodaysignMgr
/// </summary>
public class ProtodaysignMgr : ProtoType
{

	private string FileName = Config.PROTO_DATA_PATH + "daysign.txt";
	private Dictionary<int, Protodaysign> _AllProtoData = new Dictionary<int, Protodaysign>();

	public ProtodaysignMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while( (line = tr.ReadLine()) != null)
		{
			// A line that yields fewer than 29 entries throws ArgumentOutOfRangeException partway
			// through, at the first missing index.
			List<string> a = StrSpliteLine(line);
			Protodaysign data = new Protodaysign();
			data.id = StrTo_Int(a[0]);
			// The column index equals the day number, so a new day field has to be added both here
			// and on Protodaysign at the next index.
			data.sign_1 = StrTo_IntList(a[1]);
			data.sign_2 = StrTo_IntList(a[2]);
			data.sign_3 = StrTo_IntList(a[3]);
			data.sign_4 = StrTo_IntList(a[4]);
			data.sign_5 = StrTo_IntList(a[5]);
			data.sign_6 = StrTo_IntList(a[6]);
			data.sign_7 = StrTo_IntList(a[7]);
			data.sign_8 = StrTo_IntList(a[8]);
			data.sign_9 = StrTo_IntList(a[9]);
			data.sign_10 = StrTo_IntList(a[10]);
			data.sign_11 = StrTo_IntList(a[11]);
			data.sign_12 = StrTo_IntList(a[12]);
			data.sign_13 = StrTo_IntList(a[13]);
			data.sign_14 = StrTo_IntList(a[14]);
			data.sign_15 = StrTo_IntList(a[15]);
			data.sign_16 = StrTo_IntList(a[16]);
			data.sign_17 = StrTo_IntList(a[17]);
			data.sign_18 = StrTo_IntList(a[18]);
			data.sign_19 = StrTo_IntList(a[19]);
			data.sign_20 = StrTo_IntList(a[20]);
			data.sign_21 = StrTo_IntList(a[21]);
			data.sign_22 = StrTo_IntList(a[22]);
			data.sign_23 = StrTo_IntList(a[23]);
			data.sign_24 = StrTo_IntList(a[24]);
			data.sign_25 = StrTo_IntList(a[25]);
			data.sign_26 = StrTo_IntList(a[26]);
			data.sign_27 = StrTo_IntList(a[27]);
			data.sign_28 = StrTo_IntList(a[28]);
			// A repeated id makes Add throw ArgumentException and aborts the constructor.
			_AllProtoData.Add(data.id, data);
		}
	}

	/// <summary>
	/// [范例]  "key_params:aaa/bbb/ccc"
	/// 				<data>
	///						<key_params>aaa/bbb/ccc</key_params>
	///				</data>
	/// </summary>
	public Protodaysign get(int key)
	{
		if(_AllProtoData.ContainsKey(key)){
			return _AllProtoData[key];
		}
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		// Null comes back for an unknown id and has to be checked by the caller.
		return null;
	}

	/// <summary>
	/// 获取当前数据表
	/// </summary>
	public Dictionary<int, Protodaysign> get()
	{
		// The live dictionary is handed out, not a copy.
		return _AllProtoData;
	}


}
