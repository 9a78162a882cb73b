/*
 * Loads the Organ_Info table into a dictionary keyed by organ_id, reading three integer columns
 * from each line of the file at construction. get(key) returns one row, or logs and returns null;
 * get() returns the whole dictionary.
 */
#region Using Libraries

using System;
using System.IO;
using System.Collections.Generic;


#endregion

using UnityEngine;
using LitJson;

public class ProtoOrgan_Info
{
				
	public int organ_id;
				  
	public int organ_Hurt;//	破坏器官伤害值							  
	public int effect_ID;//	效果						   
}
public class ProtoOrgan_InfoMgr : ProtoType
{
    private string FileName =Config.PROTO_DATA_PATH + @"Organ_Info.txt";
	private Dictionary<int, ProtoOrgan_Info> _AllProtoData = new Dictionary<int, ProtoOrgan_Info>();

	public ProtoOrgan_InfoMgr()
	{
        
		TextReader tr = new DataTabelReader(FileName);
        string strLine;
		while ((strLine = tr.ReadLine()) != null)
		{
		    List<string> data = StrSpliteLine(strLine);
						
			ProtoOrgan_Info Obj = new ProtoOrgan_Info();
				
						Obj.organ_id = StrTo_Int(data[0]);
			Obj.organ_Hurt = StrTo_Int(data[1]);
			Obj.effect_ID = StrTo_Int(data[2]);

            // The key is organ_id, the first column, so a repeated organ_id makes Dictionary.Add
            // throw.
            _AllProtoData.Add(Obj.organ_id, Obj);
		}
	}
	public ProtoOrgan_Info get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		// The table name in the log is cut from FileName after its last '/', with ".txt" removed.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1)
            + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, ProtoOrgan_Info> get()
	{
		return _AllProtoData;
	}
}
