/*
 * Reads send_number.txt into a dictionary of Protosend_number rows keyed by the integer in column
 * 0, each row carrying four more integer columns. Callers can look up one row by id or take the
 * whole dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;


public class Protosend_number
{
	public int id;
	public int face_hero1;
	public int face_hero2;
	public int face_hero3;
	public int face_hero4;
}

public class Protosend_numberMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "send_number.txt";
	private Dictionary<int,Protosend_number> _AllProtoData = new Dictionary<int, Protosend_number>(){};

	public Protosend_numberMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while((line = tr.ReadLine()) != null)
		{
			// Five columns, indices 0 to 4, are read from each split line, and a shorter line
			// throws and ends loading.
			List<string> splitedline = StrSpliteLine(line);
			Protosend_number p = new Protosend_number();
			p.id = StrTo_Int(splitedline[0]);
			p.face_hero1 = StrTo_Int(splitedline[1]);
			p.face_hero2 = StrTo_Int(splitedline[2]);
			p.face_hero3 = StrTo_Int(splitedline[3]);
			p.face_hero4 = StrTo_Int(splitedline[4]);
			// A repeated id makes Dictionary.Add throw ArgumentException.
			_AllProtoData.Add(p.id, p);
		}
	}

	/// <summary>
	/// An unknown id is logged with the table name "send_number" and yields null rather than an
	/// exception.
	/// </summary>
	public Protosend_number get(int key)
	{
		if(_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key );
		return null;
	}


	public Dictionary<int,Protosend_number> get()
	{
		return _AllProtoData;
	}
}
