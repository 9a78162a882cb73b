/*
 * Loads a two-column table of id and text into a dictionary. It returns an entry by id, logging
 * and returning null for an unknown id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class Protonoticescript
{
	public int id;  //唯一标识
	public string countice;  //论坛客服电话
	
}

public class ProtonoticescriptMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "noticescript.txt";
	
	private Dictionary<int, Protonoticescript> _AllProtoData = new Dictionary<int, Protonoticescript>();
	
	public ProtonoticescriptMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		
		string naiyong = null;
		// Lines are read until null, and each needs at least two columns. A duplicate id makes Add
		// throw and aborts construction.
		while ((naiyong = tr.ReadLine()) != null)
		{
			List<string> tmpStrList = StrSpliteLine(naiyong);
			Protonoticescript noticescriptInfo = new Protonoticescript();
			noticescriptInfo.id = 		this.StrTo_Int(tmpStrList[0]);
			noticescriptInfo.countice = 		this.StrTo_String(tmpStrList[1]);			_AllProtoData.Add(noticescriptInfo.id, noticescriptInfo);
		}
	}
	
	
	public Protonoticescript get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		else
		{
			Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);	
			return null;
		}
	}	
	
	/// <summary>
	/// Returns the live dictionary, so changes made by callers affect later lookups.
	/// </summary>
	public Dictionary<int, Protonoticescript> get()
	{
		return _AllProtoData;
	}
}
