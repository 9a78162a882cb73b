/*
 * Reads the chooseLanguage table into a dictionary keyed by id, serves lookups from it, and lets
 * set add or replace a row built from a JSON object. The constructor and set fill the same four
 * fields from the same column positions.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// ProtochooseLanguageMgr
/// </summary>
public class ProtochooseLanguageMgr : ProtoType
{

	private string FileName = Config.PROTO_DATA_PATH + "chooseLanguage.txt";
	private Dictionary<int, ProtochooseLanguage> _AllProtoData = new Dictionary<int, ProtochooseLanguage>();

	public ProtochooseLanguageMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while( (line = tr.ReadLine()) != null)
		{
			List<string> a = StrSpliteLine(line);
			ProtochooseLanguage data = new ProtochooseLanguage();
			data.id = StrTo_Int(a[0]);
			data.name = StrTo_String(a[1]);
			data.nameIcon = StrTo_String(a[2]);
			data.LanguageIcon = StrTo_String(a[3]);
			// A repeated id makes Add throw ArgumentException and aborts the constructor.
			_AllProtoData.Add(data.id, data);
		}
	}

	/// <summary>
	/// 修改数据、或增加数据
	/// 返回修改或增加的数据
	/// </summary>
	public ProtochooseLanguage set(string json_str)
	{
		string jsonStr = string.Empty;
		JsonData json = JsonMapper.ToObject(json_str);
		IDictionary temp = (IDictionary)json;
		// Key names are ignored: the values are joined, each followed by a tab, in enumeration
		// order, so the first value becomes id and the fourth LanguageIcon.
		foreach(string key in temp.Keys){
			jsonStr += temp[key].ToString() + "\t";
		}
		// A JSON object that yields fewer than four entries throws ArgumentOutOfRangeException at
		// the first missing index.
		List<string> a = StrSpliteLine(jsonStr);
		ProtochooseLanguage data = new ProtochooseLanguage();
		data.id = StrTo_Int(a[0]);
		data.name = StrTo_String(a[1]);
		data.nameIcon = StrTo_String(a[2]);
		data.LanguageIcon = StrTo_String(a[3]);
		if(_AllProtoData.ContainsKey(data.id)){
			_AllProtoData[data.id] = data;
		}else{
			_AllProtoData.Add(data.id, data);
		}
		// Returns the stored instance itself.
		return _AllProtoData[data.id];
	}

	/// <summary>
	/// [范例]  "key_params:aaa/bbb/ccc"
	/// 				<data>
	///						<key_params>aaa/bbb/ccc</key_params>
	///				</data>
	/// </summary>
	public ProtochooseLanguage get(int key)
	{
		if(_AllProtoData.ContainsKey(key)){
			return _AllProtoData[key];
		}
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		// Null means the id was missing; the error was already logged.
		return null;
	}

	/// <summary>
	/// 获取当前数据表
	/// </summary>
	public Dictionary<int, ProtochooseLanguage> get()
	{
		return _AllProtoData;
	}


}
