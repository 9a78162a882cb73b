/*
 * Loads skill_action.txt into Protoskill_action rows keyed by integer id. Each of the 20 columns
 * is converted by position, many into int or float lists and one, offset, into a Vector3. Lookups
 * go through get(id), which logs and returns null for an unknown id, or through get() for the
 * whole dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;


/// <summary>
/// Field order mirrors columns 0 to 19 as read by the constructor.
/// </summary>
public class Protoskill_action
{
	public int id;
	public int action_id;
	/// <summary>
	/// attackPointTime, range and hitDisplacement are float lists, bulletEffectList is a string
	/// list, and every other list field is an integer list.
	/// </summary>
	public List<float> attackPointTime;
	public List<int> buffGroup_attackPointTime;
	public List<int> buffGroupProb_attackPointTime;
	public Vector3 offset;
	public List<float> range;
	public List<int> attackPointType;
	public List<float> hitDisplacement;
	public List<int> hitAction_Player;
	public List<int> hitAction_NPC;
	public List<int> attackEffect;
	public List<int> playerEffect;
	public List<int> Effect;
	public int autoLockEnemy;
	public float autoLockDistance;
	public List<string> bulletEffectList;
	public int bulletEffectHurtForward;
	public int bulletCanBlocked;
	public int canCutByHurt_NpcSkill;
}

public class Protoskill_actionMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "skill_action.txt";
	private Dictionary<int,Protoskill_action> _AllProtoData = new Dictionary<int, Protoskill_action>(){};

	public Protoskill_actionMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while((line = tr.ReadLine()) != null)
		{
			// Indices run up to 19, so every line needs at least 20 fields or loading stops with
			// an exception.
			List<string> splitedline = StrSpliteLine(line);
			Protoskill_action p = new Protoskill_action();
			p.id = StrTo_Int(splitedline[0]);
			p.action_id = StrTo_Int(splitedline[1]);
			p.attackPointTime = StrTo_FloatList(splitedline[2]);
			p.buffGroup_attackPointTime = StrTo_IntList(splitedline[3]);
			p.buffGroupProb_attackPointTime = StrTo_IntList(splitedline[4]);
			// Column 5 goes through StrTo_Point to become a Vector3.
			p.offset = StrTo_Point(splitedline[5]);
			p.range = StrTo_FloatList(splitedline[6]);
			p.attackPointType = StrTo_IntList(splitedline[7]);
			p.hitDisplacement = StrTo_FloatList(splitedline[8]);
			p.hitAction_Player = StrTo_IntList(splitedline[9]);
			p.hitAction_NPC = StrTo_IntList(splitedline[10]);
			p.attackEffect = StrTo_IntList(splitedline[11]);
			p.playerEffect = StrTo_IntList(splitedline[12]);
			p.Effect = StrTo_IntList(splitedline[13]);
			p.autoLockEnemy = StrTo_Int(splitedline[14]);
			p.autoLockDistance = StrTo_Float(splitedline[15]);
			p.bulletEffectList = StrTo_StrList(splitedline[16]);
			p.bulletEffectHurtForward = StrTo_Int(splitedline[17]);
			p.bulletCanBlocked = StrTo_Int(splitedline[18]);
			p.canCutByHurt_NpcSkill = StrTo_Int(splitedline[19]);
			// Each id must be unique, because Add throws on a repeat.
			_AllProtoData.Add(p.id, p);
		}
	}

	public Protoskill_action get(int key)
	{
		if(_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key );
		return null;
	}


	public Dictionary<int,Protoskill_action> get()
	{
		return _AllProtoData;
	}
}
