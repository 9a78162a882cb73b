/*
 * Loads skill.txt into Protoskill rows keyed by integer id. The constructor reads each line,
 * splits it and converts 27 columns by position into ints, floats, strings and int, float or
 * string lists, then stores the row under its id. Callers fetch one skill with get(id), which logs
 * and returns null on a miss, or the whole dictionary with get().
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;


/// <summary>
/// Field order follows the column order parsed in the constructor, columns 0 to 26.
/// </summary>
public class Protoskill
{
	public int id;
	public int skillCD;
	public int skillCenter;
	public int attack_action_index;
	public int action_group_num;
	public int fixHurt_HurtNPC;
	public int fixHurt_HurtPlayer;
	public int addMP;
	public float fixHurtGrow;
	public float sameType_HurtTimes;
	/// <summary>
	/// The three action_group lists are parsed from columns 10, 11 and 12 as integer lists.
	/// </summary>
	public List<int> action_group_1;
	public List<int> action_group_2;
	public List<int> action_group_3;
	public int pos;
	public int type;
	public int targetType;
	public string name;
	public int msgID;
	public int describeID;
	public int nextdescribeID;
	/// <summary>
	/// skill_icon is a string list from column 20, and skill_up_param is a float list from column
	/// 22.
	/// </summary>
	public List<string> skill_icon;
	public int invincible;
	public List<float> skill_up_param;
	public float skill_cdTime;
	public float skill_randomcdTime;
	public int skill_defense;
	public int skill_breakdefense;
}

public class ProtoskillMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "skill.txt";
	private Dictionary<int,Protoskill> _AllProtoData = new Dictionary<int, Protoskill>(){};

	public ProtoskillMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while((line = tr.ReadLine()) != null)
		{
			// A line with fewer than 27 fields throws at the first missing index, so no later rows
			// are loaded.
			List<string> splitedline = StrSpliteLine(line);
			Protoskill p = new Protoskill();
			p.id = StrTo_Int(splitedline[0]);
			p.skillCD = StrTo_Int(splitedline[1]);
			p.skillCenter = StrTo_Int(splitedline[2]);
			p.attack_action_index = StrTo_Int(splitedline[3]);
			p.action_group_num = StrTo_Int(splitedline[4]);
			p.fixHurt_HurtNPC = StrTo_Int(splitedline[5]);
			p.fixHurt_HurtPlayer = StrTo_Int(splitedline[6]);
			p.addMP = StrTo_Int(splitedline[7]);
			p.fixHurtGrow = StrTo_Float(splitedline[8]);
			p.sameType_HurtTimes = StrTo_Float(splitedline[9]);
			p.action_group_1 = StrTo_IntList(splitedline[10]);
			p.action_group_2 = StrTo_IntList(splitedline[11]);
			p.action_group_3 = StrTo_IntList(splitedline[12]);
			p.pos = StrTo_Int(splitedline[13]);
			p.type = StrTo_Int(splitedline[14]);
			p.targetType = StrTo_Int(splitedline[15]);
			p.name = StrTo_String(splitedline[16]);
			p.msgID = StrTo_Int(splitedline[17]);
			p.describeID = StrTo_Int(splitedline[18]);
			p.nextdescribeID = StrTo_Int(splitedline[19]);
			p.skill_icon = StrTo_StrList(splitedline[20]);
			p.invincible = StrTo_Int(splitedline[21]);
			p.skill_up_param = StrTo_FloatList(splitedline[22]);
			p.skill_cdTime = StrTo_Float(splitedline[23]);
			p.skill_randomcdTime = StrTo_Float(splitedline[24]);
			p.skill_defense = StrTo_Int(splitedline[25]);
			p.skill_breakdefense = StrTo_Int(splitedline[26]);
			// Duplicate skill ids make Dictionary.Add throw ArgumentException, which halts
			// loading.
			_AllProtoData.Add(p.id, p);
		}
	}

	public Protoskill get(int key)
	{
		if(_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key );
		return null;
	}


	/// <summary>
	/// Hands out the live dictionary, so a caller's edits affect all later get calls.
	/// </summary>
	public Dictionary<int,Protoskill> get()
	{
		return _AllProtoData;
	}
}
