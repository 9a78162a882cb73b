/*
 * Loads serverName.txt into a dictionary keyed by a string id, pairing each id with a cid, two
 * server ids and a name. Callers look up rows by string key or take the whole dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;


public class ProtoserverName
{
	/// <summary>
	/// Unlike most tables here, the key column is text, and the dictionary uses the default string
	/// comparer, so lookups must pass the exact string, case included.
	/// </summary>
	public string id;
	public int cid;
	public int serverID_channel;
	public int serverID_game;
	public string name;
}

public class ProtoserverNameMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "serverName.txt";
	private Dictionary<string,ProtoserverName> _AllProtoData = new Dictionary<string, ProtoserverName>(){};

	public ProtoserverNameMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while((line = tr.ReadLine()) != null)
		{
			List<string> splitedline = StrSpliteLine(line);
			ProtoserverName p = new ProtoserverName();
			p.id = StrTo_String(splitedline[0]);
			p.cid = StrTo_Int(splitedline[1]);
			p.serverID_channel = StrTo_Int(splitedline[2]);
			p.serverID_game = StrTo_Int(splitedline[3]);
			p.name = StrTo_String(splitedline[4]);
			_AllProtoData.Add(p.id, p);
		}
	}

	/// <summary>
	/// A key not in the table, including one that differs only by case or spaces, is logged and
	/// returns null; a null key makes ContainsKey throw ArgumentNullException.
	/// </summary>
	public ProtoserverName get(string key)
	{
		if(_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key );
		return null;
	}


	public Dictionary<string,ProtoserverName> get()
	{
		return _AllProtoData;
	}
}
