/*
 * Holds one character's settings as public fields only, with no methods or checks. Its fields are
 * single ints, floats and strings, Vector3 positions, and lists of ints and strings, and any code
 * holding an instance can read or overwrite them.
 */
using System.Collections.Generic;

/// <summary>
/// 所有英雄与助手的相关数据
/// </summary>
public class Protohero_create
{
		/// <summary>
		/// 每一个角色对外的id
		/// </summary>
		public int proto_id;
		
		/// <summary>
		/// 名字
		/// </summary>
		public string name;
		
		/// <summary>
		/// 角色职业
		/// </summary>
		public int hero_class;
		
		/// <summary>
		/// 角色的等级
		/// </summary>
		public int level;
		
		public string levelBg;
		
		/// <summary>
		/// 角色属性表的id
		/// </summary>
		public int attr_id;
		
		/// <summary>
		/// 角色的技能ID
		/// 
		/// </summary>
		public List<int> skill_ids;
		
		/// <summary>
		/// 点击下方技能按钮时，播放的特殊技能动作
		/// </summary>
		public int skillSpecial;
		
		/// <summary>
		/// 无敌冲刺技能ID
		/// </summary>
		public int skillRush;
		
		
		/// <summary>
		/// 角色可学技能
		/// </summary>
		public List<int> skill_study_ids;
		
		public List<int> stone_ids;
		
		public UnityEngine.Vector3 collision_CenterOffset;
		public float characterCtrlRadius;
		public float characterCtrlheight;
		public float upWallSpeed;
		public float playerGravityf;
		public float ideTime;//角色空闲的时间。
		public string IconName;//角色升级特效中播完动画之后的特效
		
		public float sleepTime;//小花(蘑菇)在睡梦中的时间
		public float playerRunSpeed;
		
		public string regular_atlas;
		public string regular_icon;
		/// <summary>
		/// pos16_9, pos4_3, scale16_9 and scale4_3 form two position-and-scale pairs, one pair for
		/// each suffix; the class stores both pairs and picks neither.
		/// </summary>
		public UnityEngine.Vector3 pos16_9;
		public UnityEngine.Vector3 pos4_3;
		public UnityEngine.Vector3 scale16_9;
		public UnityEngine.Vector3 scale4_3;
		
		public string atlas;
		public string icon;
		public List<string> square_icon;
		public string atlas_type;
		public string icon_type;
		public string class_atlasbg;
		public string class_iconbg;
		public List<string> name_sprite;
		public List<string> heroAttackSprite_Special;//战斗中角色头像上的职业图标
		public List<string> heroSkill_sprite;//显示在界面上的技能图标
		public List<string> specialSkill_sprite;//特殊技能时显示的图片
		
		public string special_UIEffect;//大招特效
		public List<string> specialSkill_Role;//播放大招对应的人物模型
		public List<string> special_skillName;//大招时显示的名称图片
		public List<string> camera_skillAnimation;//大招时摄像机做的动画
		
		/// <summary>
		/// 发生争吵时对应的剧情id，没有发生代码位置的意义为0
		/// </summary>
		public int story_id;
		
		/// <summary>
		/// 新手指引是提示信息的头像
		/// </summary>
		public List<string> hint_icon;
		/// <summary>
		/// 唱歌界面中提示界面角色的头像
		/// </summary>
		public List<string> role_icon;
		/// <summary>
		/// 角色携带的常驻技能
		/// </summary>
		public List<int> resident_effect;
		
		/// <summary>
		/// hitSound and deadSound are lists, and each has a single int probability for the whole
		/// list rather than one per entry.
		/// </summary>
		public List<string> hitSound;//受到攻击是发出的声音
		public int hitSoundProbability;//受到攻击是发出的声音的概率
		public List<string> deadSound;//角色死亡声音
		public int deadSoundProbability;//角色死亡声音的概率
		
		public string special_skill_sound;//特殊技能声音
		public string finish_level_sound;//完成关卡声音
		public string level_failed_sound;//关卡失败声音
		public string change_hero_sound;//切换英雄的声音
		
		public UnityEngine.Vector3 showSkillPos;//背包中选中英雄时头骨上的技能的位置
		
		/// <summary>
		/// housepos and houseangle, like mainScenePos and mainScene_eulerAngles below, are stored
		/// as separate Vector3 values that are not linked here.
		/// </summary>
		public UnityEngine.Vector3 housepos;
		public UnityEngine.Vector3 houseangle;
		
		public UnityEngine.Vector3 hero_boxcollidepos;
		public UnityEngine.Vector3 hero_ui_equibutton;
		public UnityEngine.Vector3 hero_ui_bath;
		public UnityEngine.Vector3 hero_ui_sendgiftbutton;
		public UnityEngine.Vector3 hero_ui_pos;
		public UnityEngine.Vector3 hero_ui_round;
		public UnityEngine.Vector3 hero_boxcollidelscale;
		
		/// <summary>
		/// The default talk id, face id and sound are single values, while the three ...List fields
		/// below can hold several; nothing here ties the lengths of those lists together.
		/// </summary>
		public int mainScene_DefaultTalkID;
		public int mainScene_DefaultFaceID;
		public string mainScene_DefaultSound;
		
		public List<int> mainScene_TalkIDList;
		public List<int> mainScene_FaceIDList;
		public List<string> mainScene_SoundList;


		
		public UnityEngine.Vector3 mainScenePos;
		public UnityEngine.Vector3 mainScene_eulerAngles;
		
		public int timeequip;
		
		
		/// <summary>
		/// 使用真实战斗关卡第一人称序列的prefab时场景中需要预加载的资源
		/// </summary>
		public List<string> preloadEffect;
	
		public List<int> conditions;
		
		/// <summary>
		/// Each of the four openLevel fields is a List&lt;int&gt;, so one field can carry several
		/// levels, and their order and length are not checked here.
		/// </summary>
		public List<int> combo_openLevel;//角色开启combo连招所需的等级，在布阵时使用
		
		public List<int> comboCatch_openLevel;//角色开启捕获技连招所需的等级，在布阵时使用
		
		public List<int> catchSkill_2_3_openLevel;//角色开启二段 三段 捕技所需的等级，在布阵时使用
		
		public List<int> specialSkill_2_3_openLevel;//角色开启2段和3段大招所需要的等级
		
		public int recoveryHP_percent;//离开时回复血量的的百分比
		public int recoveryMP_percent;//离开时回复法力的百分比
		
		public List<string> mainHead_icon;//4,5,6主界面头木桩上面显示的技能图标对应的图集

}
