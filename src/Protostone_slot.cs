/*
 * Holds Protostone_slot rows in an integer-keyed dictionary and answers lookups by id or returns
 * the whole dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// Each row pairs an attribute id and value with cost lists, single cost amounts and level limits.
/// </summary>
public class Protostone_slot
{
	public int id;
	public int attr_id;
	public int attr_value;
	public List<int> cost_id;
	public List<int> cost_num;
	public int cost_special_num;
	public int cost_money_num;
	public int hero_level_limit;
	public int role_level_limit;
}

public class Protostone_slotMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "stone_slot.txt";
	private Dictionary<int,Protostone_slot> _AllProtoData = new Dictionary<int, Protostone_slot>(){};

	public Protostone_slotMgr()
	{
	}

	/// <summary>
	/// An id not in the dictionary logs an error naming "stone_slot" and returns null.
	/// </summary>
	public Protostone_slot get(int key)
	{
		if(_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key );
		return null;
	}


	public Dictionary<int,Protostone_slot> get()
	{
		return _AllProtoData;
	}
}
