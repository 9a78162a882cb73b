/*
 * Reads the message table once, at construction, into a dictionary that maps each id to its
 * description text. It then serves single lookups by id, or the whole live dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class Protomessage
{
	public int id;  //unique_tag
	public string des;  //p_remark
	
}

public class ProtomessageMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "message.txt";
	
	private Dictionary<int, Protomessage> _AllProtoData = new Dictionary<int, Protomessage>();
	
	public ProtomessageMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		
		string naiyong = null;
		// Each line needs at least two columns, id then description. A repeated id makes Add
		// throw.
		while ((naiyong = tr.ReadLine()) != null)
		{
			List<string> tmpStrList = StrSpliteLine(naiyong);
			Protomessage messageInfo = new Protomessage();
			messageInfo.id = 		this.StrTo_Int(tmpStrList[0]);
			messageInfo.des = 		this.StrTo_String(tmpStrList[1]);			_AllProtoData.Add(messageInfo.id, messageInfo);
		}
	}
	
	
	public Protomessage get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		else
		{
			// A missing id is logged under the file name with its folders and .txt removed, then
			// null is returned. For example, a path ending in /message.txt is logged as message.
			Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);	
			return null;
		}
	}	
	
	public Dictionary<int, Protomessage> get()
	{
		return _AllProtoData;
	}
}
