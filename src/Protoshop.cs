/*
 * Loads shop.txt through File.OpenText into Protoshop rows keyed by their key column, each holding
 * an integer level list and a slot maximum.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;


public class Protoshop
{
	public int key;
	public List<int> limit_level;
	public int slotmax;
}

public class ProtoshopMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "shop.txt";
	private Dictionary<int,Protoshop> _AllProtoData = new Dictionary<int, Protoshop>(){};

	public ProtoshopMgr()
	{
		TextReader tr = File.OpenText(FileName);
		string line;
		while((line = tr.ReadLine()) != null)
		{
			List<string> splitedline = StrSpliteLine(line);
			Protoshop p = new Protoshop();
			p.key = StrTo_Int(splitedline[0]);
			// Column 1 is parsed as an integer list by StrTo_IntList.
			p.limit_level = StrTo_IntList(splitedline[1]);
			p.slotmax = StrTo_Int(splitedline[2]);
			_AllProtoData.Add(p.key, p);
		}
	}

	/// <summary>
	/// There is no existence check here, so an unknown key makes the indexer throw
	/// KeyNotFoundException instead of returning null.
	/// </summary>
	public Protoshop get(int key)
	{
		return _AllProtoData[key];
	}


	public Dictionary<int,Protoshop> get()
	{
		return _AllProtoData;
	}
}
