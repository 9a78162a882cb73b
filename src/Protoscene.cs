/*
 * Loads scene.txt into Protoscene rows keyed by the id in column 0, each with an int list parsed
 * from column 1. Lookups by id log an error and return null on a miss.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class Protoscene
{
    public int id;
    public List<int> npc_list;
}

public class ProtosceneMgr : ProtoType
{

    private string FileName = Config.PROTO_DATA_PATH + "scene.txt";

    private Dictionary<int, Protoscene> _AllProtoData = new Dictionary<int, Protoscene>();

    public ProtosceneMgr()
    {
        System.IO.TextReader textReader = new DataTabelReader(FileName, new char[0]);
        string tline = null;
        while ((tline = textReader.ReadLine()) != null)
        {
            // Only columns 0 and 1 are read, and a line with fewer fields throws on indexing.
            List<string> lineData = StrSpliteLine(tline);
            Protoscene protoData = new Protoscene();
            protoData.id = StrTo_Int(lineData[0]);
            protoData.npc_list = StrTo_IntList(lineData[1]);
            // A repeated scene id makes Dictionary.Add throw.
            _AllProtoData.Add(protoData.id, protoData);
        }
    }

    public Protoscene get(int key)
    {
        if(_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy.
    /// </summary>
    public Dictionary<int, Protoscene> get()
    {
        return _AllProtoData;
    }

}
