/*
 * Plain data holders for floating combat hints: HintObject groups the label, sprite and tween
 * parts of one hint target, HintLabelData describes a single floating entry, and FlyingData keeps
 * only its flying direction and target height.
 */
using UnityEngine;

public class HintObject
{
	public GameObject Target;
	public UILabel Target_Label;
	public UILabel Target_HPLabel;
	public UILabel Target_GoldLabel;
	public UILabel Target_AngryLabel;
	public UILabel HintLabel;
	public UISprite Target_BG;
	public TweenPosition Target_Tween;
	public TweenScale Target_TweenScale;
}
#region Animation_Data
public class HintLabelData
{
	public enum HintType
	{
		/// <summary>
		/// NPC is pinned to 1, so the later members count up from it: PlayerOwn is 2, Combo is 3,
		/// and so on up to Buff at 13.
		/// </summary>
		NPC = 1,//怪物伤害
		PlayerOwn ,//人物伤害
		Combo, //Combo
		AOEKill, //一刀秒杀
		OneShotKill,//一瞬秒杀
		GetGoldCoin,//得到金币
		AddHPPercent, //加血百分比
		AddAngry, //怒气
		MolingSameTypeKill,//天下第一
		ExtraGold,//额外金币奖励
		AddHp, //加血
		AddHPPercent_Single,//单个加血百分比
		Buff,//Buff扣血
	}
	public enum FlyingPos{
		Top = 1,
		TopRight = 2,
		Left = 3,
		TopLeft = 4,
	}
	public HintType type;//什么类型
	public int contentNum;//飘的数字
	public string contentString;//飘的内容
	/// <summary>
	/// Starts as the zero vector, so an entry whose position is never set floats from the origin.
	/// </summary>
	public Vector3 position = new Vector3();//飘的位置
	public bool bIsCritical;//暴击
	public bool bIsSameType;//天下第一
	public bool bIsAddHp;//治疗技能
	public bool bIsAddMP;//MP恢复技能
	public bool bIsImmune;//无敌
	/// <summary>
	/// FlyingPos values are explicit, 1 to 4, so the default value 0 matches no named member.
	/// </summary>
	public FlyingPos flyingPos;
	public float targetHeight;
	
}
#endregion
#region Manager_Data
public class FlyingData{
	public HintLabelData.FlyingPos flyingTo;
	public float targetHeight;
}
#endregion
