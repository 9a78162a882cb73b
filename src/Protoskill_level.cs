/*
 * Loads skill_level.txt into Protoskill_level rows keyed by key_level, each giving integer costs,
 * an added damage value and a fight limit. Rows are served by level or as a whole.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;


public class Protoskill_level
{
	public int key_level;
	public int cost_money;
	public int cost_item;
	public int add_damage;
	public int fight_limit;
}

public class Protoskill_levelMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "skill_level.txt";
	private Dictionary<int,Protoskill_level> _AllProtoData = new Dictionary<int, Protoskill_level>(){};

	public Protoskill_levelMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while((line = tr.ReadLine()) != null)
		{
			List<string> splitedline = StrSpliteLine(line);
			Protoskill_level p = new Protoskill_level();
			p.key_level = StrTo_Int(splitedline[0]);
			p.cost_money = StrTo_Int(splitedline[1]);
			p.cost_item = StrTo_Int(splitedline[2]);
			p.add_damage = StrTo_Int(splitedline[3]);
			p.fight_limit = StrTo_Int(splitedline[4]);
			// Rows are keyed by key_level from column 0, so each level may appear only once; a
			// repeat makes Add throw.
			_AllProtoData.Add(p.key_level, p);
		}
	}

	/// <summary>
	/// A level not in the table is logged and null is returned, so callers must handle null.
	/// </summary>
	public Protoskill_level get(int key)
	{
		if(_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key );
		return null;
	}


	public Dictionary<int,Protoskill_level> get()
	{
		return _AllProtoData;
	}
}
