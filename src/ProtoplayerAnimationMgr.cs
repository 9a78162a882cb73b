/*
 * Loads the player animation table into a dictionary keyed by the integer in column 0, and lets
 * JSON records be merged into it later. The constructor reads the table line by line and maps 35
 * columns by fixed position into a ProtoplayerAnimation before adding it. set rebuilds a line from
 * a JSON object, maps it the same way and upserts it. Both get overloads read the shared
 * _AllProtoData map, where columns 16 and 17 hold string lists and every other column after the id
 * holds a single string.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProtoplayerAnimationMgr : ProtoType
{

    /// <summary>
    /// The path is built once from Config.PROTO_DATA_PATH, and get(int) trims this same string down
    /// to a table name in its error log.
    /// </summary>
    private string FileName = Config.PROTO_DATA_PATH + "playerAnimation.txt";

    /// <summary>
    /// Shared by the constructor, set and both get overloads. Because set can replace an entry
    /// after load, a caller holding an object returned earlier keeps the old instance, not the
    /// replacement.
    /// </summary>
    private Dictionary<int, ProtoplayerAnimation> _AllProtoData = new Dictionary<int, ProtoplayerAnimation>();

    public ProtoplayerAnimationMgr()
    {
        System.IO.TextReader textReader = new DataTabelReader(FileName, new char[0]);
        string tline = null;
        while ((tline = textReader.ReadLine()) != null)
        {
            // Columns are read by position, so a line with fewer than 35 fields throws
            // ArgumentOutOfRangeException at the first missing index, and the exception escapes
            // the constructor.
            List<string> lineData = StrSpliteLine(tline);
            ProtoplayerAnimation protoData = new ProtoplayerAnimation();
            protoData.id = StrTo_Int(lineData[0]);
            protoData.idle1 = StrTo_String(lineData[1]);
            protoData.idle2 = StrTo_String(lineData[2]);
            protoData.idle3 = StrTo_String(lineData[3]);
            protoData.idle4 = StrTo_String(lineData[4]);
            protoData.idle5 = StrTo_String(lineData[5]);
            protoData.walk1 = StrTo_String(lineData[6]);
            protoData.walk2 = StrTo_String(lineData[7]);
            protoData.walk3 = StrTo_String(lineData[8]);
            protoData.walk4 = StrTo_String(lineData[9]);
            protoData.walk5 = StrTo_String(lineData[10]);
            protoData.hurt1 = StrTo_String(lineData[11]);
            protoData.hurt2 = StrTo_String(lineData[12]);
            protoData.hurt3 = StrTo_String(lineData[13]);
            protoData.hurt4 = StrTo_String(lineData[14]);
            protoData.hurt5 = StrTo_String(lineData[15]);
            // attack1 and attack_back1 are parsed as string lists, while the later attack and
            // attack_back columns are single strings.
            protoData.attack1 = StrTo_StrList(lineData[16]);
            protoData.attack_back1 = StrTo_StrList(lineData[17]);
            protoData.attack2 = StrTo_String(lineData[18]);
            protoData.attack_back2 = StrTo_String(lineData[19]);
            protoData.attack3 = StrTo_String(lineData[20]);
            protoData.attack_back3 = StrTo_String(lineData[21]);
            protoData.catch1 = StrTo_String(lineData[22]);
            protoData.catch_hurt = StrTo_String(lineData[23]);
            protoData.catch_break = StrTo_String(lineData[24]);
            protoData.Interactivity = StrTo_String(lineData[25]);
            protoData.death = StrTo_String(lineData[26]);
            protoData.born = StrTo_String(lineData[27]);
            protoData.born_idle = StrTo_String(lineData[28]);
            protoData.fight_idle1 = StrTo_String(lineData[29]);
            protoData.fight_idle2 = StrTo_String(lineData[30]);
            protoData.fight_idle3 = StrTo_String(lineData[31]);
            protoData.fight_idle4 = StrTo_String(lineData[32]);
            protoData.fight_idle5 = StrTo_String(lineData[33]);
            protoData.beatback = StrTo_String(lineData[34]);
            // Dictionary.Add throws ArgumentException on a repeated id, so a duplicate id in the
            // file aborts construction, whereas set overwrites.
            _AllProtoData.Add(protoData.id, protoData);
        }
    }

    /// <summary>
    /// Upserts one record given as a JSON object. It appends each value's ToString plus a tab into
    /// one line, passes that line through StrSpliteLine and applies the same 35-column mapping as
    /// the constructor. Field positions follow the order in which the parsed object's Keys
    /// enumerate, so that order has to match the table's column order.
    /// </summary>
    public ProtoplayerAnimation set(string json_str)
    {
        string lineContent = string.Empty;
        LitJson.JsonData jsondata = LitJson.JsonMapper.ToObject(json_str);
        IDictionary dic = (IDictionary)jsondata;
        foreach (string key in dic.Keys)
        {
            lineContent = lineContent + dic[key].ToString() + "\t";
        }
        List<string> lineData = StrSpliteLine(lineContent);
        ProtoplayerAnimation protoData = new ProtoplayerAnimation();
        protoData.id = StrTo_Int(lineData[0]);
        protoData.idle1 = StrTo_String(lineData[1]);
        protoData.idle2 = StrTo_String(lineData[2]);
        protoData.idle3 = StrTo_String(lineData[3]);
        protoData.idle4 = StrTo_String(lineData[4]);
        protoData.idle5 = StrTo_String(lineData[5]);
        protoData.walk1 = StrTo_String(lineData[6]);
        protoData.walk2 = StrTo_String(lineData[7]);
        protoData.walk3 = StrTo_String(lineData[8]);
        protoData.walk4 = StrTo_String(lineData[9]);
        protoData.walk5 = StrTo_String(lineData[10]);
        protoData.hurt1 = StrTo_String(lineData[11]);
        protoData.hurt2 = StrTo_String(lineData[12]);
        protoData.hurt3 = StrTo_String(lineData[13]);
        protoData.hurt4 = StrTo_String(lineData[14]);
        protoData.hurt5 = StrTo_String(lineData[15]);
        protoData.attack1 = StrTo_StrList(lineData[16]);
        protoData.attack_back1 = StrTo_StrList(lineData[17]);
        protoData.attack2 = StrTo_String(lineData[18]);
        protoData.attack_back2 = StrTo_String(lineData[19]);
        protoData.attack3 = StrTo_String(lineData[20]);
        protoData.attack_back3 = StrTo_String(lineData[21]);
        protoData.catch1 = StrTo_String(lineData[22]);
        protoData.catch_hurt = StrTo_String(lineData[23]);
        protoData.catch_break = StrTo_String(lineData[24]);
        protoData.Interactivity = StrTo_String(lineData[25]);
        protoData.death = StrTo_String(lineData[26]);
        protoData.born = StrTo_String(lineData[27]);
        protoData.born_idle = StrTo_String(lineData[28]);
        protoData.fight_idle1 = StrTo_String(lineData[29]);
        protoData.fight_idle2 = StrTo_String(lineData[30]);
        protoData.fight_idle3 = StrTo_String(lineData[31]);
        protoData.fight_idle4 = StrTo_String(lineData[32]);
        protoData.fight_idle5 = StrTo_String(lineData[33]);
        protoData.beatback = StrTo_String(lineData[34]);
        // An existing id is overwritten rather than added, so repeated set calls for one id keep
        // only the last record.
        if (_AllProtoData.ContainsKey(protoData.id))
        {
            _AllProtoData[protoData.id] = protoData;
        } else {
            _AllProtoData.Add(protoData.id, protoData);
        }
        // Returns the entry just stored, which is the same instance as protoData.
        return _AllProtoData[protoData.id];
    }

    /// <summary>
    /// Returns the row for key, or logs an error and returns null, so callers must check for null.
    /// </summary>
    public ProtoplayerAnimation get(int key)
    {
        if(_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        // Strips the directory and ".txt" to name the table: for a FileName of "dir/quest.txt" and
        // key 5, LastIndexOf('/') is 3, the trimmed string is "dir/quest", and the log reads
        // "Error Tab :quest ==> Error ID : 5".
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so adding or removing through it changes
    /// what get(int) and set see.
    /// </summary>
    public Dictionary<int, ProtoplayerAnimation> get()
    {
        return _AllProtoData;
    }

}
