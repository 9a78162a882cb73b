/*
 * Loads score.txt into rows keyed by id, each holding six ints, param1 to param6, taken in order
 * from columns 1 to 6.
 */
using UnityEngine;
using System.Collections.Generic;

public class Protoscore
{
    public int id;
    public int param1;
    public int param2;
    public int param3;
    public int param4;
    public int param5;
    public int param6;
}

public class ProtoscoreMgr : ProtoType
{

    private string FileName = Config.PROTO_DATA_PATH + "score.txt";

    private Dictionary<int, Protoscore> _AllProtoData = new Dictionary<int, Protoscore>();

    public ProtoscoreMgr()
    {
        System.IO.TextReader textReader = new DataTabelReader(FileName, new char[0]);
        string tline = null;
        while ((tline = textReader.ReadLine()) != null)
        {
            // Needs at least seven fields, or indexing throws and construction fails.
            List<string> lineData = StrSpliteLine(tline);
            Protoscore protoData = new Protoscore();
            protoData.id = StrTo_Int(lineData[0]);
            protoData.param1 = StrTo_Int(lineData[1]);
            protoData.param2 = StrTo_Int(lineData[2]);
            protoData.param3 = StrTo_Int(lineData[3]);
            protoData.param4 = StrTo_Int(lineData[4]);
            protoData.param5 = StrTo_Int(lineData[5]);
            protoData.param6 = StrTo_Int(lineData[6]);
            // Duplicate ids make Add throw ArgumentException.
            _AllProtoData.Add(protoData.id, protoData);
        }
    }

    /// <summary>
    /// Returns null and logs the table name and key when the id is missing.
    /// </summary>
    public Protoscore get(int key)
    {
        if(_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
    }

    /// <summary>
    /// This is the live map, so changes made through it affect get(int).
    /// </summary>
    public Dictionary<int, Protoscore> get()
    {
        return _AllProtoData;
    }

}
