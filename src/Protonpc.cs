using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Non-player character record. This file has no loader for it.
/// </summary>
public partial class Protonpc
{
	public int protoid;	//NPC 的PROTOID
	public int type;	//种类
	public int type_detail;	//种类细化
	/// <summary>
	/// Per the field comment, maximum life is multiplied by this value for scoring. For example,
	/// 200 HP with 1.5 gives 300.
	/// </summary>
	public float score_param;	//hookupscript计分参数（最大生命值会乘该参数）
	public int canUp;	//能否加载到窗户上
	public int defence_state;	//防御状态
	public List<string> defence_effect;	//防御效果
	public float defence_recovery_time;	//防御恢复时间
	public int canKillBySpecialMoling;	//是否可以被魔零大招击杀
	public string name;	//名字
	public int lastname;	//姓
	public int firstname;	//名
	/// <summary>
	/// Per the field comment, 0 means no and any non-zero value means yes.
	/// </summary>
	public int npcMolingType;	//M零类型(0 否  / 非0 是)
	public int hp_add;	//HP增加
	public int money_add;	//金钱增加
	public int exp_add;	//经验增加
	public int hp_num;	//个数
	public int hp;	//HP
	/// <summary>
	/// attack_low and attack_high are the lower and upper bounds of attack, and nothing here
	/// enforces that low is at most high.
	/// </summary>
	public int attack_low;	//攻击力下限
	public int attack_high;	//攻击力上限
	public int defence;	//防御力
	public int critical_damage;	//暴击量
	public int critical_rate;	//暴击成功率
	public int damage_add;	//伤害增加
	public int damage_reduce;	//伤害减免
	public int armor_type;	//防弹衣类型
	public int attack_times;	//攻击次数
	public float skill_defense;	//技能防御
	public List<int> fsm_state;	//状态机状态
	public List<int> ai;	//AI
	public int miss_attack;	//攻击miss率
	public int miss_bemove;	//移动argll或loveattack是否失效
	public int becrush;	//是否有被撞击效果
	public int crush_other;	//是否撞飞其他对象
	public float gravityf;	//重力系数
	public string atlas;	//atlas文件名
	public string icon;	//icon文件名
	public string npcfight_atlas;	//战斗头像atlas文件名
	public string npcfight_icon;	//战斗头像icon文件名
	public float deadTime;	//死亡时间
	public List<int> skill_list;	//技能列表
	public float npc_rotationSpeed;	//NPC转动速度
	public float npc_moveSpeed;	//NPC移动速度
	public int dead_fade_effect;	//死亡渐隐特效
	public int dead_effect;	//死亡物品特效
	public int close_bottom_effect;	//关窗脚底特效
	public float attack_intervaltimes;	//攻击间隔
	public List<int> special_hurt_action;	//受到攻击的效果
	public int brokenItem_dead_forward;	//NPC死亡时破碎物品方向
	public int npc_radius;	//活动范围半径
	public List<int> npc_waitTime;	//等待时间
	public float npc_guardRadius;	//守护资源半径
	public float npc_guardHight;	//NPC高度
	public int dead_fading;	//NPC死亡颜色渐隐方式
	public int birthEffect;	//出生效果
	public int mat_index;	//材质序号
	public int shadow;	//投影
	public string bottom_effect;	//脚底特效
	public List<string> hide_model;	//是否隐藏某些模型
	public float scale;	//模型缩放倍数
	public List<string> hitSound;	//受击声音
	/// <summary>
	/// Per the field comments, this value and deadSoundProbability are the chances that the
	/// hitSound and deadSound lists play.
	/// </summary>
	public int hitSoundProbability;	//受击声音播放概率
	public List<string> deadSound;	//死亡声音
	public int deadSoundProbability;	//死亡声音出现概率
	public int moveEffect;	//移动特效
	public int hurtEffect;	//受击特效
	public List<float> chease_Stop;	//追踪时范围
	public List<string> effect_bag;	//在场景地图中的脚底特效
	public string effect_disappear;	//消失效果
	public float createMonsterTime;	//创建怪物的等待时间
	public List<int> residentEffect;	//NPC常驻特效
	public List<int> residentEffect_CanCut;	//NPC常驻特效在关窗时是否消失
	public int isHide;	//NPC是否隐藏
	public int b_hurt;	//受击是否有硬直
	public string npc_modelName;	//模型名
	public string npc_icon;	//Icon名
	public string actionName;	//动作名
	public float billboard_height;	//Npc血条高度
	public float breakCatch_Time;	//破防时间
	public List<float> hitPoint_height;	//施放技能的高度
	public float weakTime;	//怪物硬直时间
	public float hintAddHeight;	//施放技能时框与NPC的高度差
	public int bornAction_ID;	//NPC出生动作
	public int setForwardTrigger;	//NPC设置朝向玩家
	public string boss_icon;	//BossICON
	/// <summary>
	/// Per the field comments, the four walk fields are separate direction chances, and nothing
	/// here requires them to add up to any total.
	/// </summary>
	public float leftwalk;	//左走概率
	public float rightwalk;	//右走概率
	public float forwardwalk;	//前走概率
	public float backwalk;	//后走概率
	public List<int> randomwalk;	//随机概率
	public int standlook;	//站立看着玩家
	public float cdtime;	//冷却时间
	public int borndefense;	//出场无敌
}
