/*
 * Loads the prefect_Pass table into Protoprefect_Pass rows keyed by the id in column 0. Columns 2
 * to 6 and column 9 are floats, column 7 is parsed by StrTo_PointList into a Vector3 list, and the
 * rest are ints. The constructor fills the map, and nothing in this class changes it afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class Protoprefect_Pass
{
    public int id;
    public int target_level;
    public float pass_progress;
    public float star_progress;
    public float jigsaw_progress;
    public float treasure_progress;
    public float clear_boss;
    /// <summary>
    /// Every position for a row comes from the single cell in column 7.
    /// </summary>
    public List<Vector3> treasure_Position;
    /// <summary>
    /// Read as an int from column 8, while lostHp is a float from column 9.
    /// </summary>
    public int isLostHp;
    public float lostHp;
}

public class Protoprefect_PassMgr : ProtoType
{

    private string FileName = Config.PROTO_DATA_PATH + "prefect_Pass.txt";

    private Dictionary<int, Protoprefect_Pass> _AllProtoData = new Dictionary<int, Protoprefect_Pass>();

    public Protoprefect_PassMgr()
    {
        System.IO.TextReader textReader = new DataTabelReader(FileName, new char[0]);
        string tline = null;
        while ((tline = textReader.ReadLine()) != null)
        {
            // A line needs at least ten fields; a shorter one throws on indexing and aborts
            // construction.
            List<string> lineData = StrSpliteLine(tline);
            Protoprefect_Pass protoData = new Protoprefect_Pass();
            protoData.id = StrTo_Int(lineData[0]);
            protoData.target_level = StrTo_Int(lineData[1]);
            protoData.pass_progress = StrTo_Float(lineData[2]);
            protoData.star_progress = StrTo_Float(lineData[3]);
            protoData.jigsaw_progress = StrTo_Float(lineData[4]);
            protoData.treasure_progress = StrTo_Float(lineData[5]);
            protoData.clear_boss = StrTo_Float(lineData[6]);
            protoData.treasure_Position = StrTo_PointList(lineData[7]);
            protoData.isLostHp = StrTo_Int(lineData[8]);
            protoData.lostHp = StrTo_Float(lineData[9]);
            // A repeated id makes Add throw.
            _AllProtoData.Add(protoData.id, protoData);
        }
    }

    /// <summary>
    /// On a miss, logs the trimmed table name with the key and returns null.
    /// </summary>
    public Protoprefect_Pass get(int key)
    {
        if(_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
    }

    public Dictionary<int, Protoprefect_Pass> get()
    {
        return _AllProtoData;
    }

}
