/*
 * Loads the notice table into a dictionary keyed by id, where each line holds an id plus text in
 * three language columns. set adds or replaces one entry from a JSON object. The get overloads
 * return one entry or the whole live dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class Protonotice
{
	public int id;  //唯一标识
	public string content;  //提示内容
	public string contentJanpanese;  //日文内容
	public string contentComplex;  //繁体内容
	
}

public class ProtonoticeMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "notice.txt";
	
	private Dictionary<int, Protonotice> _AllProtoData = new Dictionary<int, Protonotice>();
	
	public ProtonoticeMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		
		string naiyong = null;
		// Each line needs at least four columns, in the order id, content, Japanese, then
		// traditional text. A repeated id makes Add throw.
		while ((naiyong = tr.ReadLine()) != null)
		{
			List<string> tmpStrList = StrSpliteLine(naiyong);
			Protonotice noticeInfo = new Protonotice();
			noticeInfo.id = 		this.StrTo_Int(tmpStrList[0]);
			noticeInfo.content = 		this.StrTo_String(tmpStrList[1]);
			noticeInfo.contentJanpanese = 		this.StrTo_String(tmpStrList[2]);
			noticeInfo.contentComplex = 		this.StrTo_String(tmpStrList[3]);			_AllProtoData.Add(noticeInfo.id, noticeInfo);
		}
	}
	
	public Protonotice set(string json_str)
	{
		string tmpstr = string.Empty;
		LitJson.JsonData itemData = LitJson.JsonMapper.ToObject(json_str);
		IDictionary it = itemData;
		// Only the order of the JSON values counts. They are joined with a separator and split
		// like a file line, so the keys must follow the four-column order.
		foreach(string key in it.Keys)
		{
			tmpstr += 	it[key].ToString() + "	";
		}
		
		List<string> tmpStrList = StrSpliteLine(tmpstr);
		Protonotice noticeInfo = new Protonotice();
		noticeInfo.id = 		this.StrTo_Int(tmpStrList[0]);
		noticeInfo.content = 		this.StrTo_String(tmpStrList[1]);
		noticeInfo.contentJanpanese = 		this.StrTo_String(tmpStrList[2]);
		noticeInfo.contentComplex = 		this.StrTo_String(tmpStrList[3]);		
		
		if (_AllProtoData.ContainsKey(noticeInfo.id))
		{
			_AllProtoData[noticeInfo.id] = noticeInfo;
		}
		else
		{
			_AllProtoData.Add(noticeInfo.id, noticeInfo);	
		}
		return _AllProtoData[noticeInfo.id];
	}
	
	public Protonotice get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		else
		{
			// A missing id logs the table name and returns null. For example, a path ending in
			// /notice.txt is logged as notice.
			Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);	
			return null;
		}
	}	
	
	public Dictionary<int, Protonotice> get()
	{
		return _AllProtoData;
	}
}
