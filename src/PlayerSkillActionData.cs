/*
 * Plain data holder that pairs a skill proto and one of its action protos with a skill level. It
 * also holds attack-point times and effect flags. All three constructors start both lists empty.
 * The level is 1 unless the three-argument constructor supplies one.
 */
using UnityEngine;
using System.Collections.Generic;


public class PlayerSkillActionData 
{
	public Protoskill			skillProtoData;
	public int					skillLevel;
	public Protoskill_action	skillActionProtoData;
	public List<float>			attackPointTimeList;	// 在动作时，生成寄弹的时间	
	public List<bool>			playEffectList;			// Player攻击时有这个gameObject，monster没有挂，会导致Exception，保险
	
	public PlayerSkillActionData()
	{
		// The parameterless constructor leaves both protos null, so readers must fill them before
		// use.
		skillProtoData = null;
		skillLevel = 1;
		skillActionProtoData = null;
		attackPointTimeList = new List<float>();
		playEffectList		= new List<bool>();
	}
	
	public PlayerSkillActionData( Protoskill skilldata, Protoskill_action actionData )
	{
		skillProtoData = skilldata;
		skillLevel = 1;
		skillActionProtoData = actionData;
		attackPointTimeList = new List<float>();
		playEffectList		= new List<bool>();
	}
	
	public PlayerSkillActionData( Protoskill skilldata, Protoskill_action actionData, int skillLv )
	{
		skillProtoData = skilldata;
		skillLevel = skillLv;
		skillActionProtoData = actionData;
		attackPointTimeList = new List<float>();
		playEffectList		= new List<bool>();
	}
}
