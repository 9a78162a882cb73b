/*
 * Loads scene_hurt.txt into rows keyed by id, each holding eight float lists read from columns 1
 * to 8 with StrTo_FloatList. The constructor fills the map, and nothing in this class changes it
 * afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class Protoscene_hurt
{
    public int id;
    /// <summary>
    /// The eight lists come from separate cells, so each list's length depends only on its own
    /// cell.
    /// </summary>
    public List<float> attack1;
    public List<float> attack2;
    public List<float> skill1;
    public List<float> skill2;
    public List<float> critical_hurt1;
    public List<float> critical_hurt2;
    public List<float> critical1;
    public List<float> critical2;
}

public class Protoscene_hurtMgr : ProtoType
{

    private string FileName = Config.PROTO_DATA_PATH + "scene_hurt.txt";

    private Dictionary<int, Protoscene_hurt> _AllProtoData = new Dictionary<int, Protoscene_hurt>();

    public Protoscene_hurtMgr()
    {
        System.IO.TextReader textReader = new DataTabelReader(FileName, new char[0]);
        string tline = null;
        while ((tline = textReader.ReadLine()) != null)
        {
            // Needs at least nine fields per line; otherwise the index access throws out of the
            // constructor.
            List<string> lineData = StrSpliteLine(tline);
            Protoscene_hurt protoData = new Protoscene_hurt();
            protoData.id = StrTo_Int(lineData[0]);
            protoData.attack1 = StrTo_FloatList(lineData[1]);
            protoData.attack2 = StrTo_FloatList(lineData[2]);
            protoData.skill1 = StrTo_FloatList(lineData[3]);
            protoData.skill2 = StrTo_FloatList(lineData[4]);
            protoData.critical_hurt1 = StrTo_FloatList(lineData[5]);
            protoData.critical_hurt2 = StrTo_FloatList(lineData[6]);
            protoData.critical1 = StrTo_FloatList(lineData[7]);
            protoData.critical2 = StrTo_FloatList(lineData[8]);
            // A repeated id makes Add throw ArgumentException.
            _AllProtoData.Add(protoData.id, protoData);
        }
    }

    /// <summary>
    /// Returns the row, or logs the trimmed table name with the key and returns null.
    /// </summary>
    public Protoscene_hurt get(int key)
    {
        if(_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
    }

    public Dictionary<int, Protoscene_hurt> get()
    {
        return _AllProtoData;
    }

}
