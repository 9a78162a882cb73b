/*
 * Loads the RecordInfo table into a dictionary keyed by id at construction. Each line gives a
 * part, atlas and icon names, a stage id, an award id, a required amount and a text id. get(key)
 * returns a row, or logs and returns null, and get() returns the dictionary.
 */
#region Using Libraries

using System;
using System.IO;
using System.Collections.Generic;


#endregion

using UnityEngine;
using LitJson;

public class ProtoRecordInfo
{
				
	public int id;
				
	public int part;

	public string atlas;
	public string icon;
	public int stageid;
			  
	public int awardid;//	stage_record表awardNeedGetID的id							  
	public int amount;//	需要收集的数量							  
	public int textid;//	文字描述إ表中的文字描述						   
}
public class ProtoRecordInfoMgr : ProtoType
{
    private string FileName =Config.PROTO_DATA_PATH + @"RecordInfo.txt";
	private Dictionary<int, ProtoRecordInfo> _AllProtoData = new Dictionary<int, ProtoRecordInfo>();

	public ProtoRecordInfoMgr()
	{
        
		TextReader tr = new DataTabelReader(FileName);
        string strLine;
		while ((strLine = tr.ReadLine()) != null)
		{
		    List<string> data = StrSpliteLine(strLine);
						
			ProtoRecordInfo Obj = new ProtoRecordInfo();
				
						Obj.id = StrTo_Int(data[0]);
			Obj.part = StrTo_Int(data[1]);

			Obj.atlas = StrTo_String(data[2]);
			Obj.icon = StrTo_String(data[3]);
			Obj.stageid = StrTo_Int(data[4]);

			Obj.awardid = StrTo_Int(data[5]);
			Obj.amount = StrTo_Int(data[6]);
			Obj.textid = StrTo_Int(data[7]);

            // Eight columns, 0 to 7, are read per line, and a repeated id makes Dictionary.Add
            // throw.
            _AllProtoData.Add(Obj.id, Obj);
		}
	}
	public ProtoRecordInfo get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		// The log names the table file, without its folder or ".txt", and the missing id.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1)
            + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, ProtoRecordInfo> get()
	{
		return _AllProtoData;
	}
}
