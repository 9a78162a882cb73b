/*
 * Holds the message box table as Protomessagebox records keyed by id. Each record comes from eight
 * positional columns, taken either from a file line or from a JSON object passed to set. The
 * constructor loads the whole file, and set later adds or overwrites one entry. get returns one
 * entry, or logs and returns null. get() exposes the live dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

/// <summary>
/// The numeric fields, such as have_closeBtn, are kept as raw ints from the table, so any flag
/// meaning is left to the code that reads them.
/// </summary>
public class Protomessagebox
{
	public int id;  //标识
	public int type;  //messagebox3d类型
	public int type_button;  //messagebox3d按键类型
	public string title;  //标题
	public string content;  //弹出文本
	public string content_btnOK;  //ok按钮显示文字
	public string content_btnCancel;  //cancel按钮显示文字
	public int have_closeBtn;  //是否有关闭按钮
	
}

public class ProtomessageboxMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "messagebox.txt";
	
	private Dictionary<int, Protomessagebox> _AllProtoData = new Dictionary<int, Protomessagebox>();
	
	public ProtomessageboxMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		
		string naiyong = null;
		// Columns 0 to 7 fill the fields in declaration order. A line with fewer than eight
		// columns throws when it is indexed.
		while ((naiyong = tr.ReadLine()) != null)
		{
			List<string> tmpStrList = StrSpliteLine(naiyong);
			Protomessagebox messageboxInfo = new Protomessagebox();
			messageboxInfo.id = 		this.StrTo_Int(tmpStrList[0]);
			messageboxInfo.type = 		this.StrTo_Int(tmpStrList[1]);
			messageboxInfo.type_button = 		this.StrTo_Int(tmpStrList[2]);
			messageboxInfo.title = 		this.StrTo_String(tmpStrList[3]);
			messageboxInfo.content = 		this.StrTo_String(tmpStrList[4]);
			messageboxInfo.content_btnOK = 		this.StrTo_String(tmpStrList[5]);
			messageboxInfo.content_btnCancel = 		this.StrTo_String(tmpStrList[6]);
			messageboxInfo.have_closeBtn = 		this.StrTo_Int(tmpStrList[7]);			_AllProtoData.Add(messageboxInfo.id, messageboxInfo);
		}
	}
	
	public Protomessagebox set(string json_str)
	{
		string tmpstr = string.Empty;
		LitJson.JsonData itemData = LitJson.JsonMapper.ToObject(json_str);
		IDictionary it = itemData;
		// The values are joined in key enumeration order with a separator, then re-split by the
		// same StrSpliteLine used for file lines. The JSON keys must therefore follow the
		// eight-column order.
		foreach(string key in it.Keys)
		{
			tmpstr += 	it[key].ToString() + "	";
		}
		
		List<string> tmpStrList = StrSpliteLine(tmpstr);
		Protomessagebox messageboxInfo = new Protomessagebox();
		messageboxInfo.id = 		this.StrTo_Int(tmpStrList[0]);
		messageboxInfo.type = 		this.StrTo_Int(tmpStrList[1]);
		messageboxInfo.type_button = 		this.StrTo_Int(tmpStrList[2]);
		messageboxInfo.title = 		this.StrTo_String(tmpStrList[3]);
		messageboxInfo.content = 		this.StrTo_String(tmpStrList[4]);
		messageboxInfo.content_btnOK = 		this.StrTo_String(tmpStrList[5]);
		messageboxInfo.content_btnCancel = 		this.StrTo_String(tmpStrList[6]);
		messageboxInfo.have_closeBtn = 		this.StrTo_Int(tmpStrList[7]);		
		
		// Either branch stores a fresh instance, so callers that kept the old reference still see
		// the old values.
		if (_AllProtoData.ContainsKey(messageboxInfo.id))
		{
			_AllProtoData[messageboxInfo.id] = messageboxInfo;
		}
		else
		{
			_AllProtoData.Add(messageboxInfo.id, messageboxInfo);	
		}
		return _AllProtoData[messageboxInfo.id];
	}
	
	public Protomessagebox get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		else
		{
			// The logged table name is FileName with backslashes turned into slashes, .txt
			// removed, and everything up to the last slash cut off.
			Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);	
			return null;
		}
	}	
	
	public Dictionary<int, Protomessagebox> get()
	{
		return _AllProtoData;
	}
}
