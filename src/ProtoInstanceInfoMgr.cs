/*
 * Holds the InstanceInfo table keyed by id. The constructor loads it line by line, and set lets a
 * JSON object add or replace one row at run time. Each row carries an id and two int lists.
 * get(key) and get() read the same dictionary that set writes.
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

public class ProtoInstanceInfoMgr : ProtoType
{
    private string FileName =Config.PROTO_DATA_PATH + @"InstanceInfo.txt";
	private Dictionary<int, ProtoInstanceInfo> _AllProtoData = new Dictionary<int, ProtoInstanceInfo>();

	public ProtoInstanceInfoMgr()
	{
        
		TextReader tr = new DataTabelReader(FileName);
        string strLine;
		while ((strLine = tr.ReadLine()) != null)
		{
		    List<string> data = StrSpliteLine(strLine);
						
			ProtoInstanceInfo Obj = new ProtoInstanceInfo();
				
						Obj.id = StrTo_Int(data[0]);
			Obj.needsave = StrTo_IntList(data[1]);
			Obj.dotneedsave = StrTo_IntList(data[2]);

            _AllProtoData.Add(Obj.id, Obj);
		}
	}
	/// <summary>
	/// Turns a JSON object into a row. Its values are joined with tabs in member order and split
	/// like a file line, so the first member becomes id and the next two become the lists, whatever
	/// their names.
	/// </summary>
	public ProtoInstanceInfo set(string json_str)
    {
        string str = string.Empty;
        JsonData m_data = JsonMapper.ToObject(json_str);
        IDictionary dict = m_data as IDictionary;
        foreach (string key in dict.Keys)
        {
            str = str + dict[key].ToString() + "\t";
        }
		List<string> data = StrSpliteLine(str);
			
		ProtoInstanceInfo Obj = new ProtoInstanceInfo();
				
		Obj.id = StrTo_Int(data[0]);
		Obj.needsave = StrTo_IntList(data[1]);
		Obj.dotneedsave = StrTo_IntList(data[2]);

        // Unlike the constructor, set overwrites an existing id instead of throwing.
        if (_AllProtoData.ContainsKey(Obj.id))
        {
            _AllProtoData[Obj.id] = Obj;
        }
        else
        {
            _AllProtoData.Add(Obj.id, Obj);
        }
        return _AllProtoData[Obj.id];
    }

	public ProtoInstanceInfo get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		// On a miss, this logs the table name and the id, then returns null.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1)
            + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, ProtoInstanceInfo> get()
	{
		return _AllProtoData;
	}
}
