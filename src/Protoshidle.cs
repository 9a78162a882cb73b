/*
 * Reads shidle.txt, a two-column table mapping an integer id to a character string, into a
 * dictionary and serves its rows by id.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;


public class Protoshidle
{
	public int id;
	public string character;
}

public class ProtoshidleMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "shidle.txt";
	private Dictionary<int,Protoshidle> _AllProtoData = new Dictionary<int, Protoshidle>(){};

	public ProtoshidleMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while((line = tr.ReadLine()) != null)
		{
			// Only columns 0 and 1 are read, so any further fields on the line are ignored.
			List<string> splitedline = StrSpliteLine(line);
			Protoshidle p = new Protoshidle();
			p.id = StrTo_Int(splitedline[0]);
			p.character = StrTo_String(splitedline[1]);
			_AllProtoData.Add(p.id, p);
		}
	}

	/// <summary>
	/// A missing id is logged as an error and answered with null.
	/// </summary>
	public Protoshidle get(int key)
	{
		if(_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key );
		return null;
	}


	public Dictionary<int,Protoshidle> get()
	{
		return _AllProtoData;
	}
}
