/*
 * Loads the activity_event table into a dictionary keyed by id at construction. It serves rows
 * through get(key), or the whole dictionary through get(). Each line is split into 14 fields
 * mapped by position onto a Protoactivity_event, covering its type, name, linked activity id,
 * display flags, shop types, help and language ids, and open state.
 */
#region Using Libraries

using System;
using System.IO;
using System.Collections.Generic;


#endregion

using UnityEngine;
using LitJson;

/// <summary>
/// One activity event row. Field order follows the column order the constructor reads.
/// </summary>
public class Protoactivity_event
{
				
	public int id;
				
	public int atype;
			  
	public string name;//	名称							  
	public int activityid;//	对应活动id							  
	public int isshow;//	活动是否显示							  
	public string atlas;//	图集							  
	public int newhand;//	新手 等于0显示 等于1级别开启时显示							  
	public int messagetype;//	显示界面类型 0显示提示 1显示按钮							  
	public List<int> shoptype;//	商店类型											  
	public int senioritytype;//	资历说明类型内容显示							  
	public int helpid;//	帮助id							  
	public int lanuageid;//	帮助id							  
	public int activitytype;//	活动类型							  
	public int isOpen;//	是否开启							   
    
}
public class Protoactivity_eventMgr : ProtoType
{
    private string FileName =Config.PROTO_DATA_PATH + @"activity_event.txt";
	private Dictionary<int, Protoactivity_event> _AllProtoData = new Dictionary<int, Protoactivity_event>();

	public Protoactivity_eventMgr()
	{
        
		TextReader tr = new DataTabelReader(FileName);
        string strLine;
		while ((strLine = tr.ReadLine()) != null)
		{
		    List<string> data = StrSpliteLine(strLine);
						
			Protoactivity_event Obj = new Protoactivity_event();
				
						Obj.id = StrTo_Int(data[0]);
			Obj.atype = StrTo_Int(data[1]);
			Obj.name = StrTo_String(data[2]);
			Obj.activityid = StrTo_Int(data[3]);
			Obj.isshow = StrTo_Int(data[4]);
			Obj.atlas = StrTo_String(data[5]);
			Obj.newhand = StrTo_Int(data[6]);
			Obj.messagetype = StrTo_Int(data[7]);
			// shoptype is the only list column, parsed from field 8 by StrTo_IntList.
			Obj.shoptype = StrTo_IntList(data[8]);
			Obj.senioritytype = StrTo_Int(data[9]);
			Obj.helpid = StrTo_Int(data[10]);
			Obj.lanuageid = StrTo_Int(data[11]);
			Obj.activitytype = StrTo_Int(data[12]);
			// Field 13 is the last one read, so a line with fewer than 14 fields makes the list
			// index throw.
			Obj.isOpen = StrTo_Int(data[13]);
        
            // A repeated id makes Dictionary.Add throw and stops the load.
            _AllProtoData.Add(Obj.id, Obj);
		}
	}
	public Protoactivity_event get(int key)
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

	/// <summary>
	/// Returns the stored dictionary, so caller edits are seen by later get(key) calls.
	/// </summary>
	public Dictionary<int, Protoactivity_event> get()
	{
		return _AllProtoData;
	}
}
