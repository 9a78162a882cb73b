/*
 * Reads star_add_times.txt into Protostar_add_times rows keyed by integer id, each with three
 * integer values named for one, two and three stars. Rows are served by id or as a whole.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;


public class Protostar_add_times
{
	public int id;
	public int one_star;
	public int two_star;
	public int three_star;
}

public class Protostar_add_timesMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "star_add_times.txt";
	private Dictionary<int,Protostar_add_times> _AllProtoData = new Dictionary<int, Protostar_add_times>(){};

	public Protostar_add_timesMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while((line = tr.ReadLine()) != null)
		{
			// Columns 0 to 3 are read in order: id, one_star, two_star, three_star.
			List<string> splitedline = StrSpliteLine(line);
			Protostar_add_times p = new Protostar_add_times();
			p.id = StrTo_Int(splitedline[0]);
			p.one_star = StrTo_Int(splitedline[1]);
			p.two_star = StrTo_Int(splitedline[2]);
			p.three_star = StrTo_Int(splitedline[3]);
			_AllProtoData.Add(p.id, p);
		}
	}

	/// <summary>
	/// Logs the table name and id and returns null when the id is not present.
	/// </summary>
	public Protostar_add_times get(int key)
	{
		if(_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key );
		return null;
	}


	public Dictionary<int,Protostar_add_times> get()
	{
		return _AllProtoData;
	}
}
