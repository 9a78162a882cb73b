/*
 * Holds one row of the level table as public fields: chapter and name IDs, entry limits, timing
 * and score thresholds, rewards, area and spawn points, and display assets. Most fields are ints
 * or int lists. Positions are Vector3 lists, and some ratios and difficulty values are floats. The
 * class has no methods of its own, only a parameterless constructor, so the fields are filled from
 * outside.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class Protoinstance_level
{
	public Protoinstance_level() {}
	//对应属性 编辑器 图标
	public int id;// ID
	public int chapter_id;// Chapter_ID
	public int chapter_name;
	/// <summary>
	/// A string list, while chapter_name above is a single int.
	/// </summary>
	public List<string> chapter_namepic;
	public int name;
	public int story;
	public int type;// 难度
	public int physical_lost;
	public int day_times;
	public int level_limit;
	public int fight_limit;
	public string activity_beforeLvHint;
	public List<int> before_level;
	public int star_condition;
	public int over_time;
	public int perfect_time;
	public List<int> award;
	public int hero_exp;
	public int team_exp;
	/// <summary>
	/// score_randitem_id and score_randitem_num are separate lists; nothing in this class keeps
	/// their lengths equal.
	/// </summary>
	public List<int> score_randitem_id;
	public List<int> score_randitem_num;
	public List<int> score_level;
	public int slider_max_score;
	public int slider_standard_score;
	public float difficulty;
	/// <summary>
	/// area_id and area_points are filled independently, so their lengths need not match here.
	/// </summary>
	public List<int> area_id;
	public List<Vector3> area_points;
	public List<int> star_id;
	public int story_trigger_id;
	public int gold_number;
	public int silver_number;
	public List<int> score_type;
	public List<string> bgm_list;
	public string atlas;
	public string icon;
	public string chapter_atlas;
	public string chapter_icon;
	public float coin_ratio;
	public float coin_team_ratio;
	/// <summary>
	/// A float list, while type is an int and difficulty a single float.
	/// </summary>
	public List<float> level_of_difficulty;
	public int scene_hurt_param;
	public int max_extra_score;
	public int chapter_ID_Name;
	public int all_fight_power;
	public int low_fight_power;
	public int prefect_PassID;
	public int detailID;
	public int detailID_Pause;
	public List<int> openMoJingDoorID;
	public int timeUp;
	public int insTreasure;
	public List<int> shortcutid;
	public int show;
	/// <summary>
	/// show and iosShow are separate int fields.
	/// </summary>
	public int iosShow;
	public string videoAddress;
	public List<int> heroList;
	public List<int> monsterList;
	public int showLevel;
	public int languageid;
	public int isBeg;
	public List<int> failCondition;
    public int failCharacterId;
    public List<int> girl;
	public int isBossLevel;
	public List<int> BossIdList;
	/// <summary>
	/// createPlayerPoint and mainScenePlayerPoint are separate Vector3 lists with no link between
	/// their lengths.
	/// </summary>
	public List<Vector3> createPlayerPoint;
	public List<Vector3> mainScenePlayerPoint;
	public int curLevelQiulongId;
	public List<int> curLevelGetRandomLibrary;
	public List<int> curLevelGetRandomIns;
	public int enterText;
}
