/*
 * Loads shortcut.txt into Protoshortcut rows keyed by integer id. Each row holds a type string, a
 * number, atlas and icon names and an integer laugid, and rows are served by id or as a whole.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;


public class Protoshortcut
{
	public int id;
	public string type;
	public int number;
	public string atlas;
	public string icon;
	public int laugid;
}

public class ProtoshortcutMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "shortcut.txt";
	private Dictionary<int,Protoshortcut> _AllProtoData = new Dictionary<int, Protoshortcut>(){};

	public ProtoshortcutMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while((line = tr.ReadLine()) != null)
		{
			// Six columns, 0 to 5, are read; type, atlas and icon go through StrTo_String and the
			// rest through StrTo_Int.
			List<string> splitedline = StrSpliteLine(line);
			Protoshortcut p = new Protoshortcut();
			p.id = StrTo_Int(splitedline[0]);
			p.type = StrTo_String(splitedline[1]);
			p.number = StrTo_Int(splitedline[2]);
			p.atlas = StrTo_String(splitedline[3]);
			p.icon = StrTo_String(splitedline[4]);
			p.laugid = StrTo_Int(splitedline[5]);
			_AllProtoData.Add(p.id, p);
		}
	}

	/// <summary>
	/// When the id is absent, logs the table name "shortcut" with the id and returns null.
	/// </summary>
	public Protoshortcut get(int key)
	{
		if(_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key );
		return null;
	}


	public Dictionary<int,Protoshortcut> get()
	{
		return _AllProtoData;
	}
}
