/*
 * Loads role_team.txt into per-level rows keyed by the level in column 0, each holding six int
 * values from columns 1 to 6. The constructor fills the map once.
 */
using UnityEngine;
using System.Collections.Generic;

public class Protorole_team
{
    public int level;
    public int exp;
    public int physical;
    public int hero_max;
    public int add_physical;
    public int treasure_max;
    public int partner_max;
}

public class Protorole_teamMgr : ProtoType
{

    private string FileName = Config.PROTO_DATA_PATH + "role_team.txt";

    private Dictionary<int, Protorole_team> _AllProtoData = new Dictionary<int, Protorole_team>();

    public Protorole_teamMgr()
    {
        System.IO.TextReader textReader = new DataTabelReader(FileName, new char[0]);
        string tline = null;
        while ((tline = textReader.ReadLine()) != null)
        {
            // A line shorter than seven fields throws on indexing and aborts loading.
            List<string> lineData = StrSpliteLine(tline);
            Protorole_team protoData = new Protorole_team();
            protoData.level = StrTo_Int(lineData[0]);
            protoData.exp = StrTo_Int(lineData[1]);
            protoData.physical = StrTo_Int(lineData[2]);
            protoData.hero_max = StrTo_Int(lineData[3]);
            protoData.add_physical = StrTo_Int(lineData[4]);
            protoData.treasure_max = StrTo_Int(lineData[5]);
            protoData.partner_max = StrTo_Int(lineData[6]);
            // Keyed by level, so get(level) finds the row whose first column equals that level. A
            // level absent from the file gets null from get(int), and a repeated level makes Add
            // throw.
            _AllProtoData.Add(protoData.level, protoData);
        }
    }

    /// <summary>
    /// Callers looking up a level must handle the null returned for a missing one.
    /// </summary>
    public Protorole_team get(int key)
    {
        if(_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
    }

    /// <summary>
    /// Returns the dictionary itself, so edits through it are shared.
    /// </summary>
    public Dictionary<int, Protorole_team> get()
    {
        return _AllProtoData;
    }

}
