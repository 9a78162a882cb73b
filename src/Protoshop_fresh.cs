/*
 * Reads shop_fresh.txt straight from the file with File.OpenText into a dictionary that maps each
 * num to its row, which also holds an integer consume value.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;


public class Protoshop_fresh
{
	public int num;
	public int consume;
}

public class Protoshop_freshMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "shop_fresh.txt";
	private Dictionary<int,Protoshop_fresh> _AllProtoData = new Dictionary<int, Protoshop_fresh>(){};

	public Protoshop_freshMgr()
	{
		TextReader tr = File.OpenText(FileName);
		string line;
		while((line = tr.ReadLine()) != null)
		{
			List<string> splitedline = StrSpliteLine(line);
			Protoshop_fresh p = new Protoshop_fresh();
			p.num = StrTo_Int(splitedline[0]);
			p.consume = StrTo_Int(splitedline[1]);
			// num is the key, so every row needs a distinct num or Add throws.
			_AllProtoData.Add(p.num, p);
		}
	}

	/// <summary>
	/// Throws KeyNotFoundException for a num that is absent from the table.
	/// </summary>
	public Protoshop_fresh get(int key)
	{
		return _AllProtoData[key];
	}


	public Dictionary<int,Protoshop_fresh> get()
	{
		return _AllProtoData;
	}
}
