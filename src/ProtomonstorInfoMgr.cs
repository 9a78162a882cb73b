/*
 * Turns the monster table into ProtomonstorInfo records keyed by monster id, using fifty-three
 * positional columns per record. The constructor reads every line of the file. set takes one
 * record as a JSON object, flattens its values back into a delimited line, parses that exactly
 * like a file line, and then inserts or replaces it. Reads go through get, the int indexer, or
 * get() for the whole dictionary, which is shared rather than copied.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

/// <summary>
/// Fields are declared in the same order as their columns, from index 0 for id through 52 for
/// distanceValue. When adding or moving a column, keep that order in step with both parsing blocks.
/// </summary>
public class ProtomonstorInfo
{
	public int id;  //怪物ID
	public int hurtValue;  //hurt_value受击打硬直
	public int m_allHP;  //AllHP怪物总生命值
	public int attackType;  //AttackType怪物攻击类型
	/// <summary>
	/// attackRectInfo and attackTime (columns 4 and 5) are both float lists. In the attack-info
	/// table, by contrast, attackTime is a single float.
	/// </summary>
	public List<float> attackRectInfo;  //AttackRectInfo
	public List<float> attackTime;  //AttackTime
	public Vector3 attackOffset;  //AttackOffset
	/// <summary>
	/// Columns 7 to 11 are kept as plain strings. born_audio is text here, while bornAudio in
	/// column 38 is an int.
	/// </summary>
	public string born_static_nameSrc;  //BringInStaticSrc怪物入场静态物体资源
	public string born_nameSrc;  //BringInResSrc怪物入场动态资源
	public string born_static_name;  //BringInStatic怪物入场静态物体名称
	public string born_name;  //BringInRes怪物入场动态物体名称
	public string born_audio;  //怪物出生音效
	public int pounceAttackValue;  //PounceAttackValue扑杀值
	/// <summary>
	/// Columns 13 to 16 hold first-time and later drop data. Each is a float list of chances
	/// followed by an int list of item ids. The lists are parsed independently, so nothing here
	/// ties their lengths together.
	/// </summary>
	public List<float> dropItems_first;  //怪物掉落几率（第一次结算几率，DropItems_first）（和上个值对应）
	public List<int> dropItemsType_first;  //怪物掉落物品ID（第一次结算几率，DropItemsType_first）
	public List<float> dropItems;  //怪物掉落几率（非第一次结算几率，DropItems）（和上个值对应）
	public List<int> dropItemsType;  //怪物掉落物品ID（非第一次结算几率，DropItemsType）
	/// <summary>
	/// Column 17 holds a single int, while the count in column 18 is an int list.
	/// </summary>
	public int drop_gold_probability;  //怪物掉落铜钱几率（第二掉落几率）
	public List<int> drop_gold_count;  //怪物掉落个数（第二掉落几率内的个数）
	public string dieIcon;  //怪物用于死亡爆击的ICON
	public string monsterName;  //怪物显示的名字
	/// <summary>
	/// Columns 20 to 23 give the name in four languages as separate strings, so adding a language
	/// needs a new column and a new field.
	/// </summary>
	public string monsterNameJanpanese;  //怪物显示的名字日语
	public string monsterNameComplex;  //怪物显示的名字繁体
	public string monsterNameEnglish;  //怪物显示的名字英语
	public List<int> hurtEffect;  //怪物受击特效
	public List<int> beatbackHurtName;  //怪物受击击飞动作id
	public List<int> beatbackDieName;  //怪物死亡击飞动作id
	public float beatbackDieTimeScale;  //怪物死亡击飞特效时间
	/// <summary>
	/// attackData to attackData5 come from columns 28 to 32, each its own int list.
	/// attackData_probability in column 33 is a single float list, not one list per attack list.
	/// </summary>
	public List<int> attackData;  //怪物0攻击机制攻击动作
	public List<int> attackData2;  //怪物1攻击机制攻击动作
	public List<int> attackData3;  //怪物2攻击机制攻击动作
	public List<int> attackData4;  //怪物3攻击机制攻击动作
	public List<int>attackData5;  //怪物4攻击机制攻击动作
	public List<float> attackData_probability;  //怪物多个攻击几率
	public List<int>  pounceData;  //怪物扑杀是直接获得物品
	public int pounceAni;  //怪物被扑杀动作
	public float moveSpeed;  //怪物移动速度（删除）
	public int isBackAttack;  //怪物是否可以背后攻击
	public int bornAudio;  //bornAudio怪物出生音效
	public int dieAudio;  //dieAudio怪物死亡音效
	public int hurtAudio;  //hurtAudio怪物受击音效
	public int beatBackAudio;  //beatBackAudio怪物受击僵直音效
	/// <summary>
	/// is_drop, is_guid and die_effect (columns 42 to 44) are stored as raw ints, so any flag
	/// meaning is up to the code that reads them.
	/// </summary>
	public int is_drop;  //is_drop
	public int is_guid;  //is_guid
	public int die_effect;  //die_effect
	/// <summary>
	/// Columns 45 to 47 are int lists, and columns 48 and 49 are single floats.
	/// </summary>
	public List<int> qte_green_1;  //QTE绿色判定集1
	public List<int> qte_green_2;  //QTE绿色判定集2
	public List<int> qte_yellow;  //QTE黄色判定
	public float qte_delay;  //怪物QTE状态持续时间
	public float qte_time;  //怪物QTE出现演出时间
	public int monsterType;  //怪物类型
	public int isCanRegular;  //是否属于小怪可以被全屏攻击打死
	/// <summary>
	/// Column 52 is the last one read, so every line needs at least fifty-three columns.
	/// </summary>
	public float distanceValue;  //窗户加载距离Distance_Value
	
}

public class ProtomonstorInfoMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "monstorInfo.txt";
	
	private Dictionary<int, ProtomonstorInfo> _AllProtoData = new Dictionary<int, ProtomonstorInfo>();
	
	public ProtomonstorInfoMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		
		string naiyong = null;
		// Reads until ReadLine returns null and treats every line as data. A line with fewer than
		// fifty-three columns throws when tmpStrList is indexed past its end.
		while ((naiyong = tr.ReadLine()) != null)
		{
			List<string> tmpStrList = StrSpliteLine(naiyong);
			ProtomonstorInfo monstorInfoInfo = new ProtomonstorInfo();
			monstorInfoInfo.id = 		this.StrTo_Int(tmpStrList[0]);
			monstorInfoInfo.hurtValue = 		this.StrTo_Int(tmpStrList[1]);
			monstorInfoInfo.m_allHP = 		this.StrTo_Int(tmpStrList[2]);
			monstorInfoInfo.attackType = 		this.StrTo_Int(tmpStrList[3]);
			monstorInfoInfo.attackRectInfo = 		this.StrTo_FloatList(tmpStrList[4]);
			monstorInfoInfo.attackTime = 		this.StrTo_FloatList(tmpStrList[5]);
			monstorInfoInfo.attackOffset = 		this.StrTo_Point(tmpStrList[6]);
			monstorInfoInfo.born_static_nameSrc = 		this.StrTo_String(tmpStrList[7]);
			monstorInfoInfo.born_nameSrc = 		this.StrTo_String(tmpStrList[8]);
			monstorInfoInfo.born_static_name = 		this.StrTo_String(tmpStrList[9]);
			monstorInfoInfo.born_name = 		this.StrTo_String(tmpStrList[10]);
			monstorInfoInfo.born_audio = 		this.StrTo_String(tmpStrList[11]);
			monstorInfoInfo.pounceAttackValue = 		this.StrTo_Int(tmpStrList[12]);
			monstorInfoInfo.dropItems_first = 		this.StrTo_FloatList(tmpStrList[13]);
			monstorInfoInfo.dropItemsType_first = 		this.StrTo_IntList(tmpStrList[14]);
			monstorInfoInfo.dropItems = 		this.StrTo_FloatList(tmpStrList[15]);
			monstorInfoInfo.dropItemsType = 		this.StrTo_IntList(tmpStrList[16]);
			monstorInfoInfo.drop_gold_probability = 		this.StrTo_Int(tmpStrList[17]);
			monstorInfoInfo.drop_gold_count = 		this.StrTo_IntList(tmpStrList[18]);
			monstorInfoInfo.dieIcon = 		this.StrTo_String(tmpStrList[19]);
			monstorInfoInfo.monsterName = 		this.StrTo_String(tmpStrList[20]);
			monstorInfoInfo.monsterNameJanpanese = 		this.StrTo_String(tmpStrList[21]);
			monstorInfoInfo.monsterNameComplex = 		this.StrTo_String(tmpStrList[22]);
			monstorInfoInfo.monsterNameEnglish = 		this.StrTo_String(tmpStrList[23]);
			monstorInfoInfo.hurtEffect = 		this.StrTo_IntList(tmpStrList[24]);
			monstorInfoInfo.beatbackHurtName = 		this.StrTo_IntList(tmpStrList[25]);
			monstorInfoInfo.beatbackDieName = 		this.StrTo_IntList(tmpStrList[26]);
			monstorInfoInfo.beatbackDieTimeScale = 		this.StrTo_Float(tmpStrList[27]);
			monstorInfoInfo.attackData = 		this.StrTo_IntList(tmpStrList[28]);
			monstorInfoInfo.attackData2 = 		this.StrTo_IntList(tmpStrList[29]);
			monstorInfoInfo.attackData3 = 		this.StrTo_IntList(tmpStrList[30]);
			monstorInfoInfo.attackData4 = 		this.StrTo_IntList(tmpStrList[31]);
			monstorInfoInfo.attackData5 = 		this.StrTo_IntList(tmpStrList[32]);
			monstorInfoInfo.attackData_probability = 		this.StrTo_FloatList(tmpStrList[33]);
			monstorInfoInfo.pounceData = 		this.StrTo_IntList(tmpStrList[34]);
			monstorInfoInfo.pounceAni = 		this.StrTo_Int(tmpStrList[35]);
			monstorInfoInfo.moveSpeed = 		this.StrTo_Float(tmpStrList[36]);
			monstorInfoInfo.isBackAttack = 		this.StrTo_Int(tmpStrList[37]);
			monstorInfoInfo.bornAudio = 		this.StrTo_Int(tmpStrList[38]);
			monstorInfoInfo.dieAudio = 		this.StrTo_Int(tmpStrList[39]);
			monstorInfoInfo.hurtAudio = 		this.StrTo_Int(tmpStrList[40]);
			monstorInfoInfo.beatBackAudio = 		this.StrTo_Int(tmpStrList[41]);
			monstorInfoInfo.is_drop = 		this.StrTo_Int(tmpStrList[42]);
			monstorInfoInfo.is_guid = 		this.StrTo_Int(tmpStrList[43]);
			monstorInfoInfo.die_effect = 		this.StrTo_Int(tmpStrList[44]);
			monstorInfoInfo.qte_green_1 = 		this.StrTo_IntList(tmpStrList[45]);
			monstorInfoInfo.qte_green_2 = 		this.StrTo_IntList(tmpStrList[46]);
			monstorInfoInfo.qte_yellow = 		this.StrTo_IntList(tmpStrList[47]);
			monstorInfoInfo.qte_delay = 		this.StrTo_Float(tmpStrList[48]);
			monstorInfoInfo.qte_time = 		this.StrTo_Float(tmpStrList[49]);
			monstorInfoInfo.monsterType = 		this.StrTo_Int(tmpStrList[50]);
			monstorInfoInfo.isCanRegular = 		this.StrTo_Int(tmpStrList[51]);
			// Add throws on a repeated monster id, and that exception aborts the constructor.
			monstorInfoInfo.distanceValue = 		this.StrTo_Float(tmpStrList[52]);			_AllProtoData.Add(monstorInfoInfo.id, monstorInfoInfo);
		}
	}
	
	public ProtomonstorInfo set(string json_str)
	{
		string tmpstr = string.Empty;
		LitJson.JsonData itemData = LitJson.JsonMapper.ToObject(json_str);
		IDictionary it = itemData;
		// The JSON object must list its fifty-three values in column order. Key names are ignored
		// and only enumeration order is used. Each value is turned into text with ToString, and
		// list columns must already be in the text form that StrTo_IntList or StrTo_FloatList
		// parses.
		foreach(string key in it.Keys)
		{
			tmpstr += 	it[key].ToString() + "	";
		}
		
		List<string> tmpStrList = StrSpliteLine(tmpstr);
		ProtomonstorInfo monstorInfoInfo = new ProtomonstorInfo();
		// This block mirrors the constructor's mapping line for line. A column change must be made
		// in both places, or JSON records and file records will parse differently.
		monstorInfoInfo.id = 		this.StrTo_Int(tmpStrList[0]);
		monstorInfoInfo.hurtValue = 		this.StrTo_Int(tmpStrList[1]);
		monstorInfoInfo.m_allHP = 		this.StrTo_Int(tmpStrList[2]);
		monstorInfoInfo.attackType = 		this.StrTo_Int(tmpStrList[3]);
		monstorInfoInfo.attackRectInfo = 		this.StrTo_FloatList(tmpStrList[4]);
		monstorInfoInfo.attackTime = 		this.StrTo_FloatList(tmpStrList[5]);
		monstorInfoInfo.attackOffset = 		this.StrTo_Point(tmpStrList[6]);
		monstorInfoInfo.born_static_nameSrc = 		this.StrTo_String(tmpStrList[7]);
		monstorInfoInfo.born_nameSrc = 		this.StrTo_String(tmpStrList[8]);
		monstorInfoInfo.born_static_name = 		this.StrTo_String(tmpStrList[9]);
		monstorInfoInfo.born_name = 		this.StrTo_String(tmpStrList[10]);
		monstorInfoInfo.born_audio = 		this.StrTo_String(tmpStrList[11]);
		monstorInfoInfo.pounceAttackValue = 		this.StrTo_Int(tmpStrList[12]);
		monstorInfoInfo.dropItems_first = 		this.StrTo_FloatList(tmpStrList[13]);
		monstorInfoInfo.dropItemsType_first = 		this.StrTo_IntList(tmpStrList[14]);
		monstorInfoInfo.dropItems = 		this.StrTo_FloatList(tmpStrList[15]);
		monstorInfoInfo.dropItemsType = 		this.StrTo_IntList(tmpStrList[16]);
		monstorInfoInfo.drop_gold_probability = 		this.StrTo_Int(tmpStrList[17]);
		monstorInfoInfo.drop_gold_count = 		this.StrTo_IntList(tmpStrList[18]);
		monstorInfoInfo.dieIcon = 		this.StrTo_String(tmpStrList[19]);
		monstorInfoInfo.monsterName = 		this.StrTo_String(tmpStrList[20]);
		monstorInfoInfo.monsterNameJanpanese = 		this.StrTo_String(tmpStrList[21]);
		monstorInfoInfo.monsterNameComplex = 		this.StrTo_String(tmpStrList[22]);
		monstorInfoInfo.monsterNameEnglish = 		this.StrTo_String(tmpStrList[23]);
		monstorInfoInfo.hurtEffect = 		this.StrTo_IntList(tmpStrList[24]);
		monstorInfoInfo.beatbackHurtName = 		this.StrTo_IntList(tmpStrList[25]);
		monstorInfoInfo.beatbackDieName = 		this.StrTo_IntList(tmpStrList[26]);
		monstorInfoInfo.beatbackDieTimeScale = 		this.StrTo_Float(tmpStrList[27]);
		monstorInfoInfo.attackData = 		this.StrTo_IntList(tmpStrList[28]);
		monstorInfoInfo.attackData2 = 		this.StrTo_IntList(tmpStrList[29]);
		monstorInfoInfo.attackData3 = 		this.StrTo_IntList(tmpStrList[30]);
		monstorInfoInfo.attackData4 = 		this.StrTo_IntList(tmpStrList[31]);
		monstorInfoInfo.attackData5 = 		this.StrTo_IntList(tmpStrList[32]);
		monstorInfoInfo.attackData_probability = 		this.StrTo_FloatList(tmpStrList[33]);
		monstorInfoInfo.pounceData = 		this.StrTo_IntList(tmpStrList[34]);
		monstorInfoInfo.pounceAni = 		this.StrTo_Int(tmpStrList[35]);
		monstorInfoInfo.moveSpeed = 		this.StrTo_Float(tmpStrList[36]);
		monstorInfoInfo.isBackAttack = 		this.StrTo_Int(tmpStrList[37]);
		monstorInfoInfo.bornAudio = 		this.StrTo_Int(tmpStrList[38]);
		monstorInfoInfo.dieAudio = 		this.StrTo_Int(tmpStrList[39]);
		monstorInfoInfo.hurtAudio = 		this.StrTo_Int(tmpStrList[40]);
		monstorInfoInfo.beatBackAudio = 		this.StrTo_Int(tmpStrList[41]);
		monstorInfoInfo.is_drop = 		this.StrTo_Int(tmpStrList[42]);
		monstorInfoInfo.is_guid = 		this.StrTo_Int(tmpStrList[43]);
		monstorInfoInfo.die_effect = 		this.StrTo_Int(tmpStrList[44]);
		monstorInfoInfo.qte_green_1 = 		this.StrTo_IntList(tmpStrList[45]);
		monstorInfoInfo.qte_green_2 = 		this.StrTo_IntList(tmpStrList[46]);
		monstorInfoInfo.qte_yellow = 		this.StrTo_IntList(tmpStrList[47]);
		monstorInfoInfo.qte_delay = 		this.StrTo_Float(tmpStrList[48]);
		monstorInfoInfo.qte_time = 		this.StrTo_Float(tmpStrList[49]);
		monstorInfoInfo.monsterType = 		this.StrTo_Int(tmpStrList[50]);
		monstorInfoInfo.isCanRegular = 		this.StrTo_Int(tmpStrList[51]);
		monstorInfoInfo.distanceValue = 		this.StrTo_Float(tmpStrList[52]);		
		
		// New ids are added and existing ones overwritten. Objects handed out earlier keep their
		// old values, because a fresh instance takes their place.
		if (_AllProtoData.ContainsKey(monstorInfoInfo.id))
		{
			_AllProtoData[monstorInfoInfo.id] = monstorInfoInfo;
		}
		else
		{
			_AllProtoData.Add(monstorInfoInfo.id, monstorInfoInfo);	
		}
		return _AllProtoData[monstorInfoInfo.id];
	}
	
	/// <summary>
	/// Indexer shorthand for get, so a miss logs and returns null rather than throwing.
	/// </summary>
	public ProtomonstorInfo this[int key] { get { return get(key); } }
	public ProtomonstorInfo get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		else
		{
			// For a FileName ending in /monstorInfo.txt, the logged table name is monstorInfo:
			// slashes are normalized, .txt is removed, then everything up to the last slash is cut
			// off.
			Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);	
			return null;
		}
	}	
	
	public Dictionary<int, ProtomonstorInfo> get()
	{
		// Hands out the stored dictionary, not a copy, so additions or removals by callers are
		// seen by every later get.
		return _AllProtoData;
	}
}
