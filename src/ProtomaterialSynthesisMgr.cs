/*
 * Loads the material synthesis table once, at construction, and serves its entries by integer id.
 * Each text line becomes one ProtomaterialSynthesis made of an id and two lists parsed by
 * StrTo_IntList. set parses a JSON object into the same shape and inserts or replaces that entry.
 * The two get overloads return either one entry or the whole live dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;



public class ProtomaterialSynthesisMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "materialSynthesis.txt";
	
	private Dictionary<int, ProtomaterialSynthesis> _AllProtoData = new Dictionary<int, ProtomaterialSynthesis>();
	
	public ProtomaterialSynthesisMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		
		string naiyong = null;
		// Reads until ReadLine returns null. Each line must hold at least three columns, or
		// indexing tmpStrList throws.
		while ((naiyong = tr.ReadLine()) != null)
		{
			List<string> tmpStrList = StrSpliteLine(naiyong);
			ProtomaterialSynthesis materialSynthesisInfo = new ProtomaterialSynthesis();
			materialSynthesisInfo.id = 		this.StrTo_Int(tmpStrList[0]);
			materialSynthesisInfo.addMaterialIdList = 		this.StrTo_IntList(tmpStrList[1]);
			// Dictionary.Add throws ArgumentException when two lines share an id, so a repeated id
			// aborts construction.
			materialSynthesisInfo.compositeItemIdList = 		this.StrTo_IntList(tmpStrList[2]);			_AllProtoData.Add(materialSynthesisInfo.id, materialSynthesisInfo);
		}
	}
	
	public ProtomaterialSynthesis set(string json_str)
	{
		string tmpstr = string.Empty;
		LitJson.JsonData itemData = LitJson.JsonMapper.ToObject(json_str);
		IDictionary it = itemData;
		// Columns are taken by position, not by key name, so the JSON object's keys must come in
		// table order: id, then the material list, then the item list.
		foreach(string key in it.Keys)
		{
			tmpstr += 	it[key].ToString() + "	";
		}
		
		List<string> tmpStrList = StrSpliteLine(tmpstr);
		ProtomaterialSynthesis materialSynthesisInfo = new ProtomaterialSynthesis();
		materialSynthesisInfo.id = 		this.StrTo_Int(tmpStrList[0]);
		materialSynthesisInfo.addMaterialIdList = 		this.StrTo_IntList(tmpStrList[1]);
		materialSynthesisInfo.compositeItemIdList = 		this.StrTo_IntList(tmpStrList[2]);		
		
		// Either branch leaves the new object stored under its id, and that object is what gets
		// returned.
		if (_AllProtoData.ContainsKey(materialSynthesisInfo.id))
		{
			_AllProtoData[materialSynthesisInfo.id] = materialSynthesisInfo;
		}
		else
		{
			_AllProtoData.Add(materialSynthesisInfo.id, materialSynthesisInfo);	
		}
		return _AllProtoData[materialSynthesisInfo.id];
	}
	
	public ProtomaterialSynthesis get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		else
		{
			Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);	
			return null;
		}
	}	
	
	public Dictionary<int, ProtomaterialSynthesis> get()
	{
		// Returns the stored dictionary itself, so changes a caller makes are seen by later
		// lookups.
		return _AllProtoData;
	}
}
