/*
 * Loads quest.txt into Protoquest rows keyed by id, reading sixteen columns by position. Most
 * columns are ints, icon in column 5 is a string, and columns 9 to 11 are each parsed as an int
 * list. The constructor fills the map, and nothing in this class changes it afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class Protoquest
{
    public int id;
    public int pre_questid;
    public int level;
    public int tag;
    public int taskmark;
    public string icon;
    /// <summary>
    /// name and explain are ints read with StrTo_Int, not text.
    /// </summary>
    public int name;
    public int explain;
    public int condition;
    /// <summary>
    /// reward_items, reward_item_num and reward_item_level come from three separate cells, so each
    /// list's length is whatever its own cell holds.
    /// </summary>
    public List<int> reward_items;
    public List<int> reward_item_num;
    public List<int> reward_item_level;
    public int description;
    public int goto_ui;
    public int gotoparms;
    public int special;
}

public class ProtoquestMgr : ProtoType
{

    private string FileName = Config.PROTO_DATA_PATH + "quest.txt";

    private Dictionary<int, Protoquest> _AllProtoData = new Dictionary<int, Protoquest>();

    public ProtoquestMgr()
    {
        System.IO.TextReader textReader = new DataTabelReader(FileName, new char[0]);
        string tline = null;
        while ((tline = textReader.ReadLine()) != null)
        {
            // A line with fewer than 16 fields throws ArgumentOutOfRangeException at the first
            // missing index, and the exception escapes the constructor.
            List<string> lineData = StrSpliteLine(tline);
            Protoquest protoData = new Protoquest();
            protoData.id = StrTo_Int(lineData[0]);
            protoData.pre_questid = StrTo_Int(lineData[1]);
            protoData.level = StrTo_Int(lineData[2]);
            protoData.tag = StrTo_Int(lineData[3]);
            protoData.taskmark = StrTo_Int(lineData[4]);
            protoData.icon = StrTo_String(lineData[5]);
            protoData.name = StrTo_Int(lineData[6]);
            protoData.explain = StrTo_Int(lineData[7]);
            protoData.condition = StrTo_Int(lineData[8]);
            protoData.reward_items = StrTo_IntList(lineData[9]);
            protoData.reward_item_num = StrTo_IntList(lineData[10]);
            protoData.reward_item_level = StrTo_IntList(lineData[11]);
            protoData.description = StrTo_Int(lineData[12]);
            protoData.goto_ui = StrTo_Int(lineData[13]);
            protoData.gotoparms = StrTo_Int(lineData[14]);
            protoData.special = StrTo_Int(lineData[15]);
            // A repeated quest id makes Add throw.
            _AllProtoData.Add(protoData.id, protoData);
        }
    }

    /// <summary>
    /// Returns null for an unknown id after logging it with the trimmed table name.
    /// </summary>
    public Protoquest get(int key)
    {
        if(_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
    }

    public Dictionary<int, Protoquest> get()
    {
        return _AllProtoData;
    }

}
