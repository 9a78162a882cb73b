/*
 * Loads per-attack monster data from a sixteen-column table into ProtomonstorAttackInfo objects
 * keyed by id. Construction reads the whole file. set reparses a JSON object through the same
 * column mapping and then inserts or replaces it. Lookups go through get or the int indexer, and
 * both log and return null for an unknown id instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

/// <summary>
/// Every field is filled from one column by the matching StrTo_ converter. Changing a field's type
/// therefore means changing its converter both in the constructor and in set.
/// </summary>
public class ProtomonstorAttackInfo
{
	public int id;  //id
	public int attackRangeType;  //AttackRectInfo ( 1 圆柱  ；  2  长方体）
	public List<float> attackRangeData;  //AttackRangeData  （圆柱 里面的数据 依次 半径  高度 ）（长方体 里面的数据 依次 长 宽 高）
	public Vector3 attackRangeOffset;  //AttackRangeOffset (Vector3)
	public List<int> attackEffect;  //AttackEffect
	public int playerHurt;  //PlayerHurt  (高 中 低 5个等级 )
	public List<int> playerHurtEffect;  //PlayerHurtEffect
	public float attackTime;  //AttackTime
	public Vector3 setPlayerPosition;  //SetPlayerPosition(怪物得到设置玩家屏幕上的屏幕位置)
	public int attackAudio;  //AttackAudio
	public List<int> targetWHurtAudio;  //TargetWHurtAudio 
	public int targetMHurtAudio;  //TargetMHurtAudio
	public int attackAniIndex;  //AttackAniIndex  攻击动作
	public int targetDieAni;  //TargetDieAni  （受击动画）
	/// <summary>
	/// beatback_time is a float list read from column 14, whereas attackTime is a single float read
	/// from column 7.
	/// </summary>
	public List<float > beatback_time;  //beatback_time（受击僵直时间）
	public int hurt_value;  //hurt_value
	
}

public class ProtomonstorAttackInfoMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "monstorAttackInfo.txt";
	
	private Dictionary<int, ProtomonstorAttackInfo> _AllProtoData = new Dictionary<int, ProtomonstorAttackInfo>();
	
	public ProtomonstorAttackInfoMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		
		string naiyong = null;
		// Each line must carry at least sixteen columns, at indices 0 to 15. Fewer columns make
		// the indexing throw, and a repeated id makes Add throw.
		while ((naiyong = tr.ReadLine()) != null)
		{
			List<string> tmpStrList = StrSpliteLine(naiyong);
			ProtomonstorAttackInfo monstorAttackInfoInfo = new ProtomonstorAttackInfo();
			monstorAttackInfoInfo.id = 		this.StrTo_Int(tmpStrList[0]);
			monstorAttackInfoInfo.attackRangeType = 		this.StrTo_Int(tmpStrList[1]);
			monstorAttackInfoInfo.attackRangeData = 		this.StrTo_FloatList(tmpStrList[2]);
			monstorAttackInfoInfo.attackRangeOffset = 		this.StrTo_Point(tmpStrList[3]);
			monstorAttackInfoInfo.attackEffect = 		this.StrTo_IntList(tmpStrList[4]);
			monstorAttackInfoInfo.playerHurt = 		this.StrTo_Int(tmpStrList[5]);
			monstorAttackInfoInfo.playerHurtEffect = 		this.StrTo_IntList(tmpStrList[6]);
			monstorAttackInfoInfo.attackTime = 		this.StrTo_Float(tmpStrList[7]);
			monstorAttackInfoInfo.setPlayerPosition = 		this.StrTo_Point(tmpStrList[8]);
			monstorAttackInfoInfo.attackAudio = 		this.StrTo_Int(tmpStrList[9]);
			monstorAttackInfoInfo.targetWHurtAudio = 		this.StrTo_IntList(tmpStrList[10]);
			monstorAttackInfoInfo.targetMHurtAudio = 		this.StrTo_Int(tmpStrList[11]);
			monstorAttackInfoInfo.attackAniIndex = 		this.StrTo_Int(tmpStrList[12]);
			monstorAttackInfoInfo.targetDieAni = 		this.StrTo_Int(tmpStrList[13]);
			monstorAttackInfoInfo.beatback_time = 		this.StrTo_FloatList(tmpStrList[14]);
			monstorAttackInfoInfo.hurt_value = 		this.StrTo_Int(tmpStrList[15]);			_AllProtoData.Add(monstorAttackInfoInfo.id, monstorAttackInfoInfo);
		}
	}
	
	public ProtomonstorAttackInfo set(string json_str)
	{
		string tmpstr = string.Empty;
		LitJson.JsonData itemData = LitJson.JsonMapper.ToObject(json_str);
		IDictionary it = itemData;
		// Only the order of the values matters. They are concatenated with a separator and split
		// again, so a JSON object whose keys are out of column order fills the wrong fields.
		foreach(string key in it.Keys)
		{
			tmpstr += 	it[key].ToString() + "	";
		}
		
		List<string> tmpStrList = StrSpliteLine(tmpstr);
		ProtomonstorAttackInfo monstorAttackInfoInfo = new ProtomonstorAttackInfo();
		// This block must match the constructor's mapping line for line. Otherwise entries from
		// JSON would parse differently from entries in the file.
		monstorAttackInfoInfo.id = 		this.StrTo_Int(tmpStrList[0]);
		monstorAttackInfoInfo.attackRangeType = 		this.StrTo_Int(tmpStrList[1]);
		monstorAttackInfoInfo.attackRangeData = 		this.StrTo_FloatList(tmpStrList[2]);
		monstorAttackInfoInfo.attackRangeOffset = 		this.StrTo_Point(tmpStrList[3]);
		monstorAttackInfoInfo.attackEffect = 		this.StrTo_IntList(tmpStrList[4]);
		monstorAttackInfoInfo.playerHurt = 		this.StrTo_Int(tmpStrList[5]);
		monstorAttackInfoInfo.playerHurtEffect = 		this.StrTo_IntList(tmpStrList[6]);
		monstorAttackInfoInfo.attackTime = 		this.StrTo_Float(tmpStrList[7]);
		monstorAttackInfoInfo.setPlayerPosition = 		this.StrTo_Point(tmpStrList[8]);
		monstorAttackInfoInfo.attackAudio = 		this.StrTo_Int(tmpStrList[9]);
		monstorAttackInfoInfo.targetWHurtAudio = 		this.StrTo_IntList(tmpStrList[10]);
		monstorAttackInfoInfo.targetMHurtAudio = 		this.StrTo_Int(tmpStrList[11]);
		monstorAttackInfoInfo.attackAniIndex = 		this.StrTo_Int(tmpStrList[12]);
		monstorAttackInfoInfo.targetDieAni = 		this.StrTo_Int(tmpStrList[13]);
		monstorAttackInfoInfo.beatback_time = 		this.StrTo_FloatList(tmpStrList[14]);
		monstorAttackInfoInfo.hurt_value = 		this.StrTo_Int(tmpStrList[15]);		
		
		// A new id is added and an existing one is replaced by the fresh object, which is then
		// returned.
		if (_AllProtoData.ContainsKey(monstorAttackInfoInfo.id))
		{
			_AllProtoData[monstorAttackInfoInfo.id] = monstorAttackInfoInfo;
		}
		else
		{
			_AllProtoData.Add(monstorAttackInfoInfo.id, monstorAttackInfoInfo);	
		}
		return _AllProtoData[monstorAttackInfoInfo.id];
	}
	
	/// <summary>
	/// Indexer syntax routes through get, so manager[id] logs and yields null on a miss rather than
	/// throwing KeyNotFoundException as a Dictionary indexer would.
	/// </summary>
	public ProtomonstorAttackInfo this[int key] { get { return get(key); } }
	public ProtomonstorAttackInfo get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		else
		{
			// The table name is cut after the last slash once .txt is dropped. For example, a path
			// ending in /monstorAttackInfo.txt is logged as monstorAttackInfo.
			Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);	
			return null;
		}
	}	
	
	public Dictionary<int, ProtomonstorAttackInfo> get()
	{
		// Returns the stored dictionary rather than a copy, so edits made by callers change what
		// get(key) returns.
		return _AllProtoData;
	}
}
