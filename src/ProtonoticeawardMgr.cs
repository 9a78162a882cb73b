/*
 * Reads the notice award table into Protonoticeaward records keyed by id, each holding three int
 * lists. It serves them by id or as the whole live dictionary. There is no JSON entry point, so
 * contents come only from the file or from edits to the returned dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

/// <summary>
/// icon_list, num_list and level_list are parsed from separate columns 1 to 3, so equal lengths
/// across them are not enforced here.
/// </summary>
public class Protonoticeaward
{
	public int id;  //自增长ID
	public List<int> icon_list;  //物品图片
	public List<int> num_list;  //物品数量
	public List<int> level_list;  //显示按钮等级
	
}

public class ProtonoticeawardMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "noticeaward.txt";
	
	private Dictionary<int, Protonoticeaward> _AllProtoData = new Dictionary<int, Protonoticeaward>();
	
	public ProtonoticeawardMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		
		string naiyong = null;
		while ((naiyong = tr.ReadLine()) != null)
		{
			List<string> tmpStrList = StrSpliteLine(naiyong);
			Protonoticeaward noticeawardInfo = new Protonoticeaward();
			noticeawardInfo.id = 		this.StrTo_Int(tmpStrList[0]);
			noticeawardInfo.icon_list = 		this.StrTo_IntList(tmpStrList[1]);
			noticeawardInfo.num_list = 		this.StrTo_IntList(tmpStrList[2]);
			noticeawardInfo.level_list = 		this.StrTo_IntList(tmpStrList[3]);			_AllProtoData.Add(noticeawardInfo.id, noticeawardInfo);
		}
	}
	
	
	public Protonoticeaward get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		else
		{
			// Logs the file name without folders or .txt, then returns null, so callers must check
			// for null.
			Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);	
			return null;
		}
	}	
	
	public Dictionary<int, Protonoticeaward> get()
	{
		return _AllProtoData;
	}
}
