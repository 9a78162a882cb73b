/*
 * Reads shortcut_buy.txt into a string-keyed dictionary giving an integer cost for each key.
 * Callers can look up one key or take the whole table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;


public class Protoshortcut_buy
{
	public string key;
	public int cost;
}

public class Protoshortcut_buyMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "shortcut_buy.txt";
	private Dictionary<string,Protoshortcut_buy> _AllProtoData = new Dictionary<string, Protoshortcut_buy>(){};

	public Protoshortcut_buyMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while((line = tr.ReadLine()) != null)
		{
			List<string> splitedline = StrSpliteLine(line);
			Protoshortcut_buy p = new Protoshortcut_buy();
			// The key column is kept as text, so lookups must match it exactly under the default
			// string comparison.
			p.key = StrTo_String(splitedline[0]);
			p.cost = StrTo_Int(splitedline[1]);
			_AllProtoData.Add(p.key, p);
		}
	}

	/// <summary>
	/// An absent key logs an error and gives null, and a null key throws from ContainsKey.
	/// </summary>
	public Protoshortcut_buy get(string key)
	{
		if(_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key );
		return null;
	}


	public Dictionary<string,Protoshortcut_buy> get()
	{
		return _AllProtoData;
	}
}
