/*
 * Keeps the OpenDoor table, pairs of id and doorID, in a dictionary keyed by id. The constructor
 * fills it from the table file, and set adds or replaces one pair from a JSON object. get(key) and
 * get() read the result.
 */
#region Using Libraries

using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;


#endregion

using UnityEngine;
using System.Collections;
using LitJson;

public class ProtoOpenDoor
{
				
	public int id;
				
	public int doorID;
}
public class ProtoOpenDoorMgr : ProtoType
{
    private string FileName =Config.PROTO_DATA_PATH + @"OpenDoor.txt";
	private Dictionary<int, ProtoOpenDoor> _AllProtoData = new Dictionary<int, ProtoOpenDoor>();

	public ProtoOpenDoorMgr()
	{
        
		TextReader tr = new DataTabelReader(FileName);
        string strLine;
		while ((strLine = tr.ReadLine()) != null)
		{
		    List<string> data = StrSpliteLine(strLine);
						
			ProtoOpenDoor Obj = new ProtoOpenDoor();
				
						Obj.id = StrTo_Int(data[0]);
			Obj.doorID = StrTo_Int(data[1]);

            _AllProtoData.Add(Obj.id, Obj);
		}
	}
	/// <summary>
	/// JSON values are taken in member order, not by name. In {"a":3,"b":9}, the first value, 3,
	/// becomes id and 9 becomes doorID.
	/// </summary>
	public ProtoOpenDoor set(string json_str)
    {
        string str = string.Empty;
        JsonData m_data = JsonMapper.ToObject(json_str);
        IDictionary dict = m_data as IDictionary;
        foreach (string key in dict.Keys)
        {
            str = str + dict[key].ToString() + "\t";
        }
		List<string> data = StrSpliteLine(str);
			
		ProtoOpenDoor Obj = new ProtoOpenDoor();
				
		Obj.id = StrTo_Int(data[0]);
		Obj.doorID = StrTo_Int(data[1]);

        // An existing id is replaced, while a new id is added, so set never throws on a repeated
        // id.
        if (_AllProtoData.ContainsKey(Obj.id))
        {
            _AllProtoData[Obj.id] = Obj;
        }
        else
        {
            _AllProtoData.Add(Obj.id, Obj);
        }
        // Reads back the entry just stored, which is Obj itself.
        return _AllProtoData[Obj.id];
    }

	public ProtoOpenDoor get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		// Missing ids are logged and answered with null.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1)
            + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, ProtoOpenDoor> get()
	{
		return _AllProtoData;
	}
}
