/*
 * Reads skill_data.txt into Protoskill_data rows keyed by integer id. Each row has a skill_id,
 * four integer damage values and a weight list, and rows can be fetched by id or as the whole
 * table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;


public class Protoskill_data
{
	public int id;
	/// <summary>
	/// skill_id is a separate column from id, and the dictionary is keyed by id, so finding rows
	/// for a given skill_id means scanning the result of get().
	/// </summary>
	public int skill_id;
	public int hurtPercent_hurtNPC;
	public int hurtPercent_hurtPlayer;
	public int attackHurt_HurtNPC;
	public int attackHurt_HurtPlayer;
	public List<int> weight;
}

public class Protoskill_dataMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "skill_data.txt";
	private Dictionary<int,Protoskill_data> _AllProtoData = new Dictionary<int, Protoskill_data>(){};

	public Protoskill_dataMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while((line = tr.ReadLine()) != null)
		{
			List<string> splitedline = StrSpliteLine(line);
			Protoskill_data p = new Protoskill_data();
			p.id = StrTo_Int(splitedline[0]);
			p.skill_id = StrTo_Int(splitedline[1]);
			p.hurtPercent_hurtNPC = StrTo_Int(splitedline[2]);
			p.hurtPercent_hurtPlayer = StrTo_Int(splitedline[3]);
			p.attackHurt_HurtNPC = StrTo_Int(splitedline[4]);
			p.attackHurt_HurtPlayer = StrTo_Int(splitedline[5]);
			// The last column, index 6, is parsed as an integer list.
			p.weight = StrTo_IntList(splitedline[6]);
			_AllProtoData.Add(p.id, p);
		}
	}

	/// <summary>
	/// An id absent from the table logs an error and returns null.
	/// </summary>
	public Protoskill_data get(int key)
	{
		if(_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key );
		return null;
	}


	public Dictionary<int,Protoskill_data> get()
	{
		return _AllProtoData;
	}
}
