/*
 * Loads stone_camera.txt into Protostone_camera rows keyed by integer id. Each row holds four
 * Vector3 positions parsed by StrTo_Point plus float fov and rotation_limit, and rows are served
 * by id or as a whole.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;


public class Protostone_camera
{
	public int id;
	/// <summary>
	/// The four Vector3 fields come from columns 1 to 4, in the order top_far, below_far,
	/// top_close, below_close.
	/// </summary>
	public Vector3 top_far;
	public Vector3 below_far;
	public Vector3 top_close;
	public Vector3 below_close;
	public float fov;
	public float rotation_limit;
}

public class Protostone_cameraMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "stone_camera.txt";
	private Dictionary<int,Protostone_camera> _AllProtoData = new Dictionary<int, Protostone_camera>(){};

	public Protostone_cameraMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while((line = tr.ReadLine()) != null)
		{
			List<string> splitedline = StrSpliteLine(line);
			Protostone_camera p = new Protostone_camera();
			p.id = StrTo_Int(splitedline[0]);
			p.top_far = StrTo_Point(splitedline[1]);
			p.below_far = StrTo_Point(splitedline[2]);
			p.top_close = StrTo_Point(splitedline[3]);
			p.below_close = StrTo_Point(splitedline[4]);
			p.fov = StrTo_Float(splitedline[5]);
			p.rotation_limit = StrTo_Float(splitedline[6]);
			_AllProtoData.Add(p.id, p);
		}
	}

	/// <summary>
	/// An id missing from the table is logged and yields null.
	/// </summary>
	public Protostone_camera get(int key)
	{
		if(_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key );
		return null;
	}


	public Dictionary<int,Protostone_camera> get()
	{
		return _AllProtoData;
	}
}
