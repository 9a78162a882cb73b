/*
 * Reads stone_order.txt into Protostone_order rows keyed by integer id, each naming a stone_id and
 * slot_id along with two integer lists, front and behind. Rows are served by id or as a whole.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;


public class Protostone_order
{
	public int id;
	public int stone_id;
	public int slot_id;
	/// <summary>
	/// front and behind come from columns 3 and 4 through StrTo_IntList.
	/// </summary>
	public List<int> front;
	public List<int> behind;
}

public class Protostone_orderMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "stone_order.txt";
	private Dictionary<int,Protostone_order> _AllProtoData = new Dictionary<int, Protostone_order>(){};

	public Protostone_orderMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while((line = tr.ReadLine()) != null)
		{
			List<string> splitedline = StrSpliteLine(line);
			Protostone_order p = new Protostone_order();
			p.id = StrTo_Int(splitedline[0]);
			p.stone_id = StrTo_Int(splitedline[1]);
			p.slot_id = StrTo_Int(splitedline[2]);
			p.front = StrTo_IntList(splitedline[3]);
			p.behind = StrTo_IntList(splitedline[4]);
			// Rows are keyed by id rather than stone_id or slot_id, so finding a row by either of
			// those means scanning the result of get().
			_AllProtoData.Add(p.id, p);
		}
	}

	public Protostone_order get(int key)
	{
		if(_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key );
		return null;
	}


	public Dictionary<int,Protostone_order> get()
	{
		return _AllProtoData;
	}
}
