/*
 * Loads section_face.txt into rows keyed by id, each with an int list from column 1 parsed by
 * StrTo_IntList.
 */
using UnityEngine;
using System.Collections.Generic;

public class Protosection_face
{
    public int id;
    public List<int> random_value;
}

public class Protosection_faceMgr : ProtoType
{

    private string FileName = Config.PROTO_DATA_PATH + "section_face.txt";

    private Dictionary<int, Protosection_face> _AllProtoData = new Dictionary<int, Protosection_face>();

    public Protosection_faceMgr()
    {
        System.IO.TextReader textReader = new DataTabelReader(FileName, new char[0]);
        string tline = null;
        while ((tline = textReader.ReadLine()) != null)
        {
            // Only columns 0 and 1 are read; a shorter line throws on indexing.
            List<string> lineData = StrSpliteLine(tline);
            Protosection_face protoData = new Protosection_face();
            protoData.id = StrTo_Int(lineData[0]);
            protoData.random_value = StrTo_IntList(lineData[1]);
            // A repeated id makes Dictionary.Add throw during construction.
            _AllProtoData.Add(protoData.id, protoData);
        }
    }

    /// <summary>
    /// Logs the trimmed table name and key, then returns null, for an unknown id.
    /// </summary>
    public Protosection_face get(int key)
    {
        if(_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
    }

    /// <summary>
    /// Returns the dictionary itself, not a copy.
    /// </summary>
    public Dictionary<int, Protosection_face> get()
    {
        return _AllProtoData;
    }

}
