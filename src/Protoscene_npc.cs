/*
 * Loads scene_npc.txt into Protoscene_npc rows keyed by id. Columns 2 and 3 are each parsed by
 * StrTo_Point into a single Vector3, column 4 into a float list, column 1 into the model name
 * string and column 5 into the int order.
 */
using UnityEngine;
using System.Collections.Generic;

public class Protoscene_npc
{
    public int id;
    public string modle_name;
    /// <summary>
    /// position and eulerAngles both go through StrTo_Point, so both cells share one text format.
    /// </summary>
    public Vector3 position;
    public Vector3 eulerAngles;
    public List<float> rest_randomTime;
    public int order;
}

public class Protoscene_npcMgr : ProtoType
{

    private string FileName = Config.PROTO_DATA_PATH + "scene_npc.txt";

    private Dictionary<int, Protoscene_npc> _AllProtoData = new Dictionary<int, Protoscene_npc>();

    public Protoscene_npcMgr()
    {
        System.IO.TextReader textReader = new DataTabelReader(FileName, new char[0]);
        string tline = null;
        while ((tline = textReader.ReadLine()) != null)
        {
            // A line shorter than six fields throws on indexing and aborts construction.
            List<string> lineData = StrSpliteLine(tline);
            Protoscene_npc protoData = new Protoscene_npc();
            protoData.id = StrTo_Int(lineData[0]);
            protoData.modle_name = StrTo_String(lineData[1]);
            protoData.position = StrTo_Point(lineData[2]);
            protoData.eulerAngles = StrTo_Point(lineData[3]);
            protoData.rest_randomTime = StrTo_FloatList(lineData[4]);
            protoData.order = StrTo_Int(lineData[5]);
            // A repeated id makes Dictionary.Add throw.
            _AllProtoData.Add(protoData.id, protoData);
        }
    }

    /// <summary>
    /// Callers get null for an unknown id, after an error is logged.
    /// </summary>
    public Protoscene_npc get(int key)
    {
        if(_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
    }

    public Dictionary<int, Protoscene_npc> get()
    {
        return _AllProtoData;
    }

}
