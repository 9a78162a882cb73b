/*
 * Loads the pray data table into a dictionary keyed by the id in column 0, with an int type in
 * column 1 and int lists in columns 2 and 3. The constructor fills the map, and nothing in this
 * class changes it afterwards, though get() hands out the live dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class Protopraydata
{
    public int id;
    public int type;
    public List<int> armylevel;
    public List<int> singleconsume;
}

public class ProtopraydataMgr : ProtoType
{

    private string FileName = Config.PROTO_DATA_PATH + "praydata.txt";

    private Dictionary<int, Protopraydata> _AllProtoData = new Dictionary<int, Protopraydata>();

    public ProtopraydataMgr()
    {
        System.IO.TextReader textReader = new DataTabelReader(FileName, new char[0]);
        string tline = null;
        while ((tline = textReader.ReadLine()) != null)
        {
            List<string> lineData = StrSpliteLine(tline);
            Protopraydata protoData = new Protopraydata();
            protoData.id = StrTo_Int(lineData[0]);
            protoData.type = StrTo_Int(lineData[1]);
            // armylevel and singleconsume are parsed independently, so each list's length depends
            // only on its own cell.
            protoData.armylevel = StrTo_IntList(lineData[2]);
            protoData.singleconsume = StrTo_IntList(lineData[3]);
            // A repeated id makes Dictionary.Add throw and ends construction.
            _AllProtoData.Add(protoData.id, protoData);
        }
    }

    /// <summary>
    /// Returns null and logs the table name and key when the id is absent.
    /// </summary>
    public Protopraydata get(int key)
    {
        if(_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
    }

    public Dictionary<int, Protopraydata> get()
    {
        return _AllProtoData;
    }

}
