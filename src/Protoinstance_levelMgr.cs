/*
 * Loads the instance_level table into a dictionary keyed by each row's id as soon as the manager
 * is constructed, then serves lookups from that dictionary. The constructor reads lines through a
 * DataTabelReader, splits each one with StrSpliteLine and maps fields 0 to 70 by position onto a
 * new Protoinstance_level. set applies the same positional mapping to the values of one JSON
 * object and inserts or replaces that record in the same dictionary. get(int) and get() both read
 * this shared dictionary, so records stored by set are visible to later lookups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.IO;

/// <summary>
/// StrSpliteLine and the StrTo_* converters are inherited from ProtoType and do all the text
/// parsing. This class only decides which field index feeds which member.
/// </summary>
public class Protoinstance_levelMgr : ProtoType
{
    /// <summary>
    /// Besides naming the table to open, this path is cut down by get(int) to a table name for its
    /// error message. Changing its shape, such as the .txt suffix or the position of the last '/',
    /// changes what that message prints.
    /// </summary>
    private string FileName = Config.PROTO_DATA_PATH + "instance_level.txt";
    /// <summary>
    /// Holds every parsed row. The constructor fills it, set updates it, and get() hands it out
    /// as-is, so a change made anywhere is seen by every user of this manager.
    /// </summary>
    private Dictionary<int, Protoinstance_level> _AllProtoData = new Dictionary<int, Protoinstance_level>();    	

    /// <summary>
    /// The whole table is parsed eagerly, so constructing the manager costs one full read of the
    /// data. Each line must split into at least 71 fields (indices 0-70); otherwise the List
    /// indexer throws ArgumentOutOfRangeException and construction stops at that line.
    /// </summary>
    public Protoinstance_levelMgr()
    {
        TextReader tr;
        tr = new DataTabelReader(FileName);
        string tempStr = null;
        // The loop ends when ReadLine returns null at end of input. Every line the reader returns
        // before that goes through the mapping below.
        while ((tempStr = tr.ReadLine()) != null)
        {                
           List<string> data = StrSpliteLine(tempStr);
                                                                            // Fields are mapped purely by position. Inserting or
                                                                            // reordering a column in the table means shifting
                                                                            // every later index, both here and in the separate
                                                                            // copy of this mapping in set.
                                                                            Protoinstance_level temp = new Protoinstance_level();
                    // Field 0 is the id, which becomes the dictionary key below.
                    temp.id = StrTo_Int(data[0]);
                    temp.chapter_id = StrTo_Int(data[1]);
                    // chapter_name, name and story are all read with StrTo_Int, so those columns
                    // are expected to hold numbers.
                    temp.chapter_name = StrTo_Int(data[2]);
                    temp.chapter_namepic = StrTo_StrList(data[3]);
                    temp.name = StrTo_Int(data[4]);
                    temp.story = StrTo_Int(data[5]);
                    temp.type = StrTo_Int(data[6]);
                    temp.physical_lost = StrTo_Int(data[7]);
                    temp.day_times = StrTo_Int(data[8]);
                    temp.level_limit = StrTo_Int(data[9]);
                    temp.fight_limit = StrTo_Int(data[10]);
                    temp.activity_beforeLvHint = StrTo_String(data[11]);
                    temp.before_level = StrTo_IntList(data[12]);
                    temp.star_condition = StrTo_Int(data[13]);
                    temp.over_time = StrTo_Int(data[14]);
                    temp.perfect_time = StrTo_Int(data[15]);
                    temp.award = StrTo_IntList(data[16]);
                    temp.hero_exp = StrTo_Int(data[17]);
                    temp.team_exp = StrTo_Int(data[18]);
                    temp.score_randitem_id = StrTo_IntList(data[19]);
                    temp.score_randitem_num = StrTo_IntList(data[20]);
                    temp.score_level = StrTo_IntList(data[21]);
                    temp.slider_max_score = StrTo_Int(data[22]);
                    temp.slider_standard_score = StrTo_Int(data[23]);
                    temp.difficulty = StrTo_Float(data[24]);
                    temp.area_id = StrTo_IntList(data[25]);
                    // area_points, createPlayerPoint and mainScenePlayerPoint are read with
                    // StrTo_PointList. No column in this table uses the single-value StrTo_Point.
                    temp.area_points = StrTo_PointList(data[26]);
                    temp.star_id = StrTo_IntList(data[27]);
                    temp.story_trigger_id = StrTo_Int(data[28]);
                    temp.gold_number = StrTo_Int(data[29]);
                    temp.silver_number = StrTo_Int(data[30]);
                    temp.score_type = StrTo_IntList(data[31]);
                    temp.bgm_list = StrTo_StrList(data[32]);
                    temp.atlas = StrTo_String(data[33]);
                    temp.icon = StrTo_String(data[34]);
                    temp.chapter_atlas = StrTo_String(data[35]);
                    temp.chapter_icon = StrTo_String(data[36]);
                    temp.coin_ratio = StrTo_Float(data[37]);
                    temp.coin_team_ratio = StrTo_Float(data[38]);
                    temp.level_of_difficulty = StrTo_FloatList(data[39]);
                    temp.scene_hurt_param = StrTo_Int(data[40]);
                    temp.max_extra_score = StrTo_Int(data[41]);
                    temp.chapter_ID_Name = StrTo_Int(data[42]);
                    temp.all_fight_power = StrTo_Int(data[43]);
                    temp.low_fight_power = StrTo_Int(data[44]);
                    temp.prefect_PassID = StrTo_Int(data[45]);
                    temp.detailID = StrTo_Int(data[46]);
                    temp.detailID_Pause = StrTo_Int(data[47]);
                    temp.openMoJingDoorID = StrTo_IntList(data[48]);
                    temp.timeUp = StrTo_Int(data[49]);
                    temp.insTreasure = StrTo_Int(data[50]);
                    temp.shortcutid = StrTo_IntList(data[51]);
                    temp.show = StrTo_Int(data[52]);
                    temp.iosShow = StrTo_Int(data[53]);
                    temp.videoAddress = StrTo_String(data[54]);
                    temp.heroList = StrTo_IntList(data[55]);
                    temp.monsterList = StrTo_IntList(data[56]);
                    temp.showLevel = StrTo_Int(data[57]);
                    temp.languageid = StrTo_Int(data[58]);
                    temp.isBeg = StrTo_Int(data[59]);
                    temp.failCondition = StrTo_IntList(data[60]);
                    temp.failCharacterId = StrTo_Int(data[61]);
                    temp.girl = StrTo_IntList(data[62]);
                    temp.isBossLevel = StrTo_Int(data[63]);
                    temp.BossIdList = StrTo_IntList(data[64]);
                    temp.createPlayerPoint = StrTo_PointList(data[65]);
                    temp.mainScenePlayerPoint = StrTo_PointList(data[66]);
                    temp.curLevelQiulongId = StrTo_Int(data[67]);
                    temp.curLevelGetRandomLibrary = StrTo_IntList(data[68]);
                    temp.curLevelGetRandomIns = StrTo_IntList(data[69]);
                    // Field 70 is the last one read, so any extra fields on a line are ignored.
                    temp.enterText = StrTo_Int(data[70]);

            // Dictionary.Add throws ArgumentException when an id repeats. Each id may therefore
            // appear only once in the table, or the constructor fails at the second occurrence.
            _AllProtoData.Add(temp.id, temp);
        }
    }

    /// <summary>
    /// Builds one record from a JSON object and upserts it. The property names are never consulted:
    /// each value, in the order idict.Keys enumerates them, becomes one field. For that reason the
    /// object must supply its values in table-column order with id first, and one missing value
    /// shifts every later member by one.
    /// </summary>
    public Protoinstance_level set(string json_str)
    {        
        string tmp = string.Empty;               
        // JsonMapper.ToObject throws on malformed JSON. The code that follows enumerates the
        // result as a dictionary, so it expects a top-level object.
        JsonData jd = JsonMapper.ToObject(json_str);
        IDictionary idict = jd;
        foreach(string key in idict.Keys)                                     
        {            
            // Every value is converted with ToString and followed by a tab. For example,
            // {"id":5,"chapter_id":2,...} builds "5\t2\t...\t", so data[0] is "5" and data[1] is
            // "2".
            tmp = tmp + idict[key].ToString()+"\t";
        }                        
        List<string> data = StrSpliteLine(tmp);
                                                                            // These indices must stay identical to the
                                                                            // constructor's, because both methods are meant to
                                                                            // read the same column layout.
                                                                            Protoinstance_level temp = new Protoinstance_level();
                    temp.id = StrTo_Int(data[0]);
                    temp.chapter_id = StrTo_Int(data[1]);
                    temp.chapter_name = StrTo_Int(data[2]);
                    temp.chapter_namepic = StrTo_StrList(data[3]);
                    temp.name = StrTo_Int(data[4]);
                    temp.story = StrTo_Int(data[5]);
                    temp.type = StrTo_Int(data[6]);
                    temp.physical_lost = StrTo_Int(data[7]);
                    temp.day_times = StrTo_Int(data[8]);
                    temp.level_limit = StrTo_Int(data[9]);
                    temp.fight_limit = StrTo_Int(data[10]);
                    temp.activity_beforeLvHint = StrTo_String(data[11]);
                    temp.before_level = StrTo_IntList(data[12]);
                    temp.star_condition = StrTo_Int(data[13]);
                    temp.over_time = StrTo_Int(data[14]);
                    temp.perfect_time = StrTo_Int(data[15]);
                    temp.award = StrTo_IntList(data[16]);
                    temp.hero_exp = StrTo_Int(data[17]);
                    temp.team_exp = StrTo_Int(data[18]);
                    temp.score_randitem_id = StrTo_IntList(data[19]);
                    temp.score_randitem_num = StrTo_IntList(data[20]);
                    temp.score_level = StrTo_IntList(data[21]);
                    temp.slider_max_score = StrTo_Int(data[22]);
                    temp.slider_standard_score = StrTo_Int(data[23]);
                    temp.difficulty = StrTo_Float(data[24]);
                    temp.area_id = StrTo_IntList(data[25]);
                    temp.area_points = StrTo_PointList(data[26]);
                    temp.star_id = StrTo_IntList(data[27]);
                    temp.story_trigger_id = StrTo_Int(data[28]);
                    temp.gold_number = StrTo_Int(data[29]);
                    temp.silver_number = StrTo_Int(data[30]);
                    temp.score_type = StrTo_IntList(data[31]);
                    temp.bgm_list = StrTo_StrList(data[32]);
                    temp.atlas = StrTo_String(data[33]);
                    temp.icon = StrTo_String(data[34]);
                    temp.chapter_atlas = StrTo_String(data[35]);
                    temp.chapter_icon = StrTo_String(data[36]);
                    temp.coin_ratio = StrTo_Float(data[37]);
                    temp.coin_team_ratio = StrTo_Float(data[38]);
                    temp.level_of_difficulty = StrTo_FloatList(data[39]);
                    temp.scene_hurt_param = StrTo_Int(data[40]);
                    temp.max_extra_score = StrTo_Int(data[41]);
                    temp.chapter_ID_Name = StrTo_Int(data[42]);
                    temp.all_fight_power = StrTo_Int(data[43]);
                    temp.low_fight_power = StrTo_Int(data[44]);
                    temp.prefect_PassID = StrTo_Int(data[45]);
                    temp.detailID = StrTo_Int(data[46]);
                    temp.detailID_Pause = StrTo_Int(data[47]);
                    temp.openMoJingDoorID = StrTo_IntList(data[48]);
                    temp.timeUp = StrTo_Int(data[49]);
                    temp.insTreasure = StrTo_Int(data[50]);
                    temp.shortcutid = StrTo_IntList(data[51]);
                    temp.show = StrTo_Int(data[52]);
                    temp.iosShow = StrTo_Int(data[53]);
                    temp.videoAddress = StrTo_String(data[54]);
                    temp.heroList = StrTo_IntList(data[55]);
                    temp.monsterList = StrTo_IntList(data[56]);
                    temp.showLevel = StrTo_Int(data[57]);
                    temp.languageid = StrTo_Int(data[58]);
                    temp.isBeg = StrTo_Int(data[59]);
                    temp.failCondition = StrTo_IntList(data[60]);
                    temp.failCharacterId = StrTo_Int(data[61]);
                    temp.girl = StrTo_IntList(data[62]);
                    temp.isBossLevel = StrTo_Int(data[63]);
                    temp.BossIdList = StrTo_IntList(data[64]);
                    temp.createPlayerPoint = StrTo_PointList(data[65]);
                    temp.mainScenePlayerPoint = StrTo_PointList(data[66]);
                    temp.curLevelQiulongId = StrTo_Int(data[67]);
                    temp.curLevelGetRandomLibrary = StrTo_IntList(data[68]);
                    temp.curLevelGetRandomIns = StrTo_IntList(data[69]);
                    temp.enterText = StrTo_Int(data[70]);
        // Unlike the constructor's Add, this branch overwrites an existing id instead of throwing.
        // Objects returned earlier for that id keep their old values, because the dictionary entry
        // is replaced rather than the old object being modified.
        if (_AllProtoData.ContainsKey(temp.id))
        { 
             _AllProtoData[temp.id] = temp;
        }
        else
        {
               _AllProtoData.Add(temp.id, temp);       
        }
        // The value returned here is the instance just stored, the same object as temp.
        return _AllProtoData[temp.id];
    }
    /// <summary>
    /// On an unknown key this logs an error and returns null. Callers must check for null rather
    /// than catch KeyNotFoundException.
    /// </summary>
    public Protoinstance_level get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {         
           return _AllProtoData[key];         
        }      
        else
        {                           
            // Builds the table name by normalising backslashes to '/', dropping ".txt", and
            // keeping what follows the last '/' of the unmodified FileName. If FileName were
            // "Data/instance_level.txt", LastIndexOf gives 4 and the message names
            // "instance_level". With no '/' in the path the index is -1, so the whole normalised
            // path is printed.
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
        }      
        return null;
    }
    /// <summary>
    /// Returns the live dictionary, not a copy. Entries added or removed through it change what
    /// get(int) finds.
    /// </summary>
    public Dictionary<int, Protoinstance_level> get() {       
        return _AllProtoData;   
    }
}
