/*
 * Maps each role state typeid to an action name, read from two columns per line of the Role_State
 * table at construction. get(key) returns the row, or logs and returns null; get() exposes the
 * dictionary itself.
 */
#region Using Libraries

using System;
using System.IO;
using System.Collections.Generic;


#endregion

using UnityEngine;
using LitJson;

public class ProtoRole_State
{
				
	public int typeid;
				  
	public string actionName;//	至少有一个动画								   
}
public class ProtoRole_StateMgr : ProtoType
{
    private string FileName =Config.PROTO_DATA_PATH + @"Role_State.txt";
	private Dictionary<int, ProtoRole_State> _AllProtoData = new Dictionary<int, ProtoRole_State>();

	public ProtoRole_StateMgr()
	{
        
		TextReader tr = new DataTabelReader(FileName);
        string strLine;
		while ((strLine = tr.ReadLine()) != null)
		{
		    List<string> data = StrSpliteLine(strLine);
						
			ProtoRole_State Obj = new ProtoRole_State();
				
						Obj.typeid = StrTo_Int(data[0]);
			Obj.actionName = StrTo_String(data[1]);

            // Keyed by typeid, the first column, so a repeated typeid makes Dictionary.Add throw.
            _AllProtoData.Add(Obj.typeid, Obj);
		}
	}
	public ProtoRole_State get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		// A missing typeid logs the table name and the key.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1)
            + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, ProtoRole_State> get()
	{
		return _AllProtoData;
	}
}
