/*
 * Loads the activity table into a dictionary keyed by id when the manager is constructed, then
 * serves rows from it. The constructor reads each line of the table file, splits it into fields
 * and maps fields 0 to 16 by position onto a Protoactivity. get(key) returns one row, and get()
 * returns the whole dictionary.
 */
#region Using Libraries

using System;
using System.IO;
using System.Collections.Generic;


#endregion

using UnityEngine;
using LitJson;

/// <summary>
/// One row of the activity table. The field order here follows the column order the constructor
/// reads.
/// </summary>
public class Protoactivity
{

	
	public int id;

	public int type;
	public int isFightActivity;
	public int name;
	public int subname;
	public int desc;
	public List<string> icon;
	public List<int> instance;
	public int time;
	public List<int> frequency;
	public int join_time;
    public int cd_cost;
	public int functionid;
	public List<int> condition;
    public string default_icon;
    public string onclick_icon;
    public List<string> instance_special;
}
public class ProtoactivityMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + @"activity.txt";
    private Dictionary<int, Protoactivity> _AllProtoData = new Dictionary<int, Protoactivity>();

	public ProtoactivityMgr()
	{
        
		TextReader tr = new DataTabelReader(FileName);
        string strLine;
		while ((strLine = tr.ReadLine()) != null)
		{
		    List<string> data = StrSpliteLine(strLine);
						
			Protoactivity Obj = new Protoactivity();
				
						Obj.id = StrTo_Int(data[0]);
			Obj.type = StrTo_Int(data[1]);
			Obj.isFightActivity = StrTo_Int(data[2]);
			Obj.name = StrTo_Int(data[3]);
			Obj.subname = StrTo_Int(data[4]);
			Obj.desc = StrTo_Int(data[5]);
			Obj.icon = StrTo_StrList(data[6]);
			Obj.instance = StrTo_IntList(data[7]);
			Obj.time = StrTo_Int(data[8]);
			Obj.frequency = StrTo_IntList(data[9]);
			Obj.join_time = StrTo_Int(data[10]);
            // Columns 0 to 16 are all read, so each line needs 17 fields or the list index throws.
            Obj.cd_cost = StrTo_Int(data[11]);
			Obj.functionid = StrTo_Int(data[12]);
			Obj.condition = StrTo_IntList(data[13]);
			Obj.default_icon = StrTo_String(data[14]);
			Obj.onclick_icon = StrTo_String(data[15]);
			Obj.instance_special = StrTo_StrList(data[16]);
            // Dictionary.Add throws on a repeated id, so a second row with the same id stops the
            // load.
            _AllProtoData.Add(Obj.id, Obj);
		}
	}
	public Protoactivity get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		// On a missing key this logs the table name and key and returns null, so callers must
		// check for null. For a path ending in /activity.txt and key 7, the message reads "Error
		// Tab :activity ==> Error ID : 7".
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1)
            + " ==> Error ID : " + key);
		return null;
	}

    /// <summary>
    /// Returns the live dictionary, not a copy, so changes a caller makes show up in later get(key)
    /// calls.
    /// </summary>
    public Dictionary<int, Protoactivity> get()
	{
		return _AllProtoData;
	}
}
