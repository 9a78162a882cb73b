/*
 * Loads the hero creation table into memory once, when the manager is constructed, and then serves
 * rows by hero ID. The constructor reads the table one line at a time, splits each line into
 * columns and fills one Protohero_create per line, mapping each field to a fixed column position
 * from 0 to 80. Each row is stored in _AllProtoData under its proto_id. Both get overloads read
 * that dictionary afterwards.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protohero_createMgr : ProtoType
{
    /// <summary>
    /// Used both to open the table and to build the table name shown in lookup error messages.
    /// </summary>
    private string FileName = Config.PROTO_DATA_PATH + "hero_create.txt";
    /// <summary>
    /// Keyed by proto_id from column 0; filled only by the constructor.
    /// </summary>
    private Dictionary<int, Protohero_create> _AllProtoData = new Dictionary<int, Protohero_create>();

    public Protohero_createMgr()
    {
        //parse hero_create.txt file
        TextReader tr = new DataTabelReader(FileName);

        string line = null;
        // Reads until ReadLine returns null, so every line the reader yields becomes a row and the
        // loop ends at end of input.
        while ((line = tr.ReadLine()) != null)
        {
            // Columns are read by position, so a line with fewer than 81 columns makes the List
            // indexer below throw ArgumentOutOfRangeException and stops the whole load.
            List<string> param = StrSpliteLine(line);

            Protohero_create proto = new Protohero_create();

            // This value is also the dictionary key at the end of the loop body.
            proto.proto_id = StrTo_Int(param[0]); //英雄ID
            proto.name = StrTo_String(param[1]); //英雄名字
            proto.hero_class = StrTo_Int(param[2]); //英雄种族id
            proto.level = StrTo_Int(param[3]); //英雄等级
            proto.levelBg = StrTo_String(param[4]); //levelText框
            proto.attr_id = StrTo_Int(param[5]); //关联Attr表
            // List columns such as this one are turned into a list by StrTo_IntList, while the
            // StrTo_StrList columns further down give string lists.
            proto.skill_ids = StrTo_IntList(param[6]); //英雄技能
            proto.skillSpecial = StrTo_Int(param[7]); //英雄初始触发技
            proto.skillRush = StrTo_Int(param[8]); //英雄普攻冲刺技id
            proto.skill_study_ids = StrTo_IntList(param[9]); //英雄学习技能
            proto.stone_ids = StrTo_IntList(param[10]); //英雄钻石
            // Point columns go through StrTo_Point; the same converter is used for the positions,
            // scales and angles further down.
            proto.collision_CenterOffset = StrTo_Point(param[11]); //中心点偏移量
            proto.characterCtrlRadius = StrTo_Float(param[12]); //人物碰撞半径
            proto.characterCtrlheight = StrTo_Float(param[13]); //人物碰撞高度
            proto.upWallSpeed = StrTo_Float(param[14]); //爬墙速度速度
            proto.playerGravityf = StrTo_Float(param[15]); //角色重力系数
            proto.ideTime = StrTo_Float(param[16]); //角色进入待机时间
            proto.IconName = StrTo_String(param[17]); //角色头像
            proto.sleepTime = StrTo_Float(param[18]); //打瞌睡时间
            proto.playerRunSpeed = StrTo_Float(param[19]); //英雄的跑动速度(5,5.5,6,6.5,7,7.5,8,8.5,9)
            proto.regular_atlas = StrTo_String(param[20]); //英雄问答图加载的图集
            proto.regular_icon = StrTo_String(param[21]); //英雄问答图加载的图片
            proto.pos16_9 = StrTo_Point(param[22]); //英雄主界面16:9坐标
            proto.pos4_3 = StrTo_Point(param[23]); //英雄主界面4:3坐标
            proto.scale16_9 = StrTo_Point(param[24]); //英雄主界面16:9缩放
            proto.scale4_3 = StrTo_Point(param[25]); //英雄主界面4:3缩放
            proto.atlas = StrTo_String(param[26]); //英雄半身像加载的图集
            proto.icon = StrTo_String(param[27]); //英雄半身像加载的图片
            proto.square_icon = StrTo_StrList(param[28]);//英雄头像
            proto.atlas_type = StrTo_String(param[29]);//角色选项加载的图集
            proto.icon_type = StrTo_String(param[30]);//角色选项加载的图片
            proto.class_atlasbg = StrTo_String(param[31]);//职业图集
            proto.class_iconbg = StrTo_String(param[32]);//职业图片
            proto.name_sprite = StrTo_StrList(param[33]);//英雄大厅获得光宝的名字
            proto.heroAttackSprite_Special = StrTo_StrList(param[34]);//英雄初始触发技图标
            proto.heroSkill_sprite = StrTo_StrList(param[35]);//英雄技能图标
            proto.specialSkill_sprite = StrTo_StrList(param[36]);//特殊技能图标
            proto.special_UIEffect = StrTo_String(param[37]); //主界面切换角色特效
            proto.specialSkill_Role = StrTo_StrList(param[38]); //特殊技能演示角色
            proto.special_skillName = StrTo_StrList(param[39]);//特殊技能名
            proto.camera_skillAnimation = StrTo_StrList(param[40]);//相机
            proto.story_id = StrTo_Int(param[41]);//信件id
            proto.hint_icon = StrTo_StrList(param[42]);//血包图标
            proto.role_icon = StrTo_StrList(param[43]);//角色选择出场
            proto.resident_effect = StrTo_IntList(param[44]);//伏地魔提示头顶特效
            proto.hitSound = StrTo_StrList(param[45]);//受击语音
            proto.hitSoundProbability = StrTo_Int(param[46]);//相应几率
            proto.deadSound = StrTo_StrList(param[47]);//死亡语音
            proto.deadSoundProbability = StrTo_Int(param[48]);//死亡几率
            proto.special_skill_sound = StrTo_String(param[49]);//特殊技能音效
            proto.finish_level_sound = StrTo_String(param[50]);//通关剧评论
            proto.level_failed_sound = StrTo_String(param[51]);//失败语音
            proto.change_hero_sound = StrTo_String(param[52]);//切换语音
            proto.showSkillPos = StrTo_Point(param[53]);//区选界面技能图标
            proto.housepos = StrTo_Point(param[54]);//home界面角色坐标
            proto.houseangle = StrTo_Point(param[55]);//home界面角色旋转
            proto.hero_boxcollidepos = StrTo_Point(param[56]);//home界面角色的碰撞位置
            proto.hero_ui_equibutton = StrTo_Point(param[57]);//Home界面装备隐形按钮
            proto.hero_ui_bath = StrTo_Point(param[58]);//Home界面洗澡隐形按钮
            proto.hero_ui_sendgiftbutton = StrTo_Point(param[59]);//Home界面送礼物隐形按钮
            proto.hero_ui_pos = StrTo_Point(param[60]);//Home界面头像下方界面位置
            proto.hero_ui_round = StrTo_Point(param[61]);//Home界面头像底下转盘
            proto.hero_boxcollidelscale = StrTo_Point(param[62]);//home界面角色的碰撞体大小
            proto.mainScene_DefaultTalkID = StrTo_Int(param[63]);//TalkID默认值
            proto.mainScene_DefaultFaceID = StrTo_Int(param[64]);//FaceID默认值
            proto.mainScene_DefaultSound = StrTo_String(param[65]);//音效地址
            proto.mainScene_TalkIDList = StrTo_IntList(param[66]);//说话内容集合
            proto.mainScene_FaceIDList = StrTo_IntList(param[67]);//表情集合
            proto.mainScene_SoundList = StrTo_StrList(param[68]);//音效集合
            proto.mainScenePos = StrTo_Point(param[69]);//主界面位置
            proto.mainScene_eulerAngles = StrTo_Point(param[70]); //主界面朝向
            proto.timeequip = StrTo_Int(param[71]);//非作战状态武器消失时间
            proto.preloadEffect = StrTo_StrList(param[72]);//预加载特效
            proto.conditions = StrTo_IntList(param[73]);//角色解锁条件
            proto.combo_openLevel = StrTo_IntList(param[74]);//角色Combo开启等级
            proto.comboCatch_openLevel = StrTo_IntList(param[75]);//角色Combo捡武器开启等级
            proto.catchSkill_2_3_openLevel = StrTo_IntList(param[76]);//角色捡武器开启等级
            proto.specialSkill_2_3_openLevel = StrTo_IntList(param[77]);//特殊技开启等级
            proto.recoveryHP_percent = StrTo_Int(param[78]);//生命恢复比
            proto.recoveryMP_percent = StrTo_Int(param[79]);//魔法值恢复比
            proto.mainHead_icon = StrTo_StrList(param[80]);//角色大头像

            // Dictionary.Add throws ArgumentException on a repeated key, so two lines with the
            // same hero ID abort the constructor instead of overwriting the first row.
            _AllProtoData.Add(proto.proto_id, proto);//英雄ID

        }
    }

    /// <summary>
    /// A missing key is logged and returns null rather than throwing, so callers must check for
    /// null.
    /// </summary>
    public Protohero_create get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        // For a FileName such as "Proto/hero_create.txt", LastIndexOf('/') is 5; the replaced
        // string is "Proto/hero_create", and Substring(6) gives "hero_create", so a miss on key 42
        // logs "Error Tab :hero_create ==> Error ID : 42". The index is taken from the unmodified
        // FileName, so with only backslashes it is -1 and the whole path is kept.
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;

    }

    /// <summary>
    /// Returns the same dictionary instance the manager uses, so a caller's changes are seen by
    /// later get(key) calls.
    /// </summary>
    public Dictionary<int, Protohero_create> get()
    {
        return _AllProtoData;
    }
}
