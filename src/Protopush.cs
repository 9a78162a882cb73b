/*
 * Loads push.txt into Protopush rows keyed by the id in column 0, each with icon, title, content
 * and sound strings from columns 1 to 4 and an int opentype from column 5. The constructor fills
 * the map once.
 */
using UnityEngine;
using System.Collections.Generic;

public class Protopush
{
    public int id;
    public string icon;
    public string title;
    public string content;
    public string sound;
    public int opentype;
}

public class ProtopushMgr : ProtoType
{

    private string FileName = Config.PROTO_DATA_PATH + "push.txt";

    private Dictionary<int, Protopush> _AllProtoData = new Dictionary<int, Protopush>();

    public ProtopushMgr()
    {
        System.IO.TextReader textReader = new DataTabelReader(FileName, new char[0]);
        string tline = null;
        while ((tline = textReader.ReadLine()) != null)
        {
            // A line shorter than six fields throws when a missing column is indexed.
            List<string> lineData = StrSpliteLine(tline);
            Protopush protoData = new Protopush();
            protoData.id = StrTo_Int(lineData[0]);
            protoData.icon = StrTo_String(lineData[1]);
            protoData.title = StrTo_String(lineData[2]);
            protoData.content = StrTo_String(lineData[3]);
            protoData.sound = StrTo_String(lineData[4]);
            protoData.opentype = StrTo_Int(lineData[5]);
            // Dictionary.Add throws on a repeated id and stops loading.
            _AllProtoData.Add(protoData.id, protoData);
        }
    }

    /// <summary>
    /// Returns the row, or null after logging the table name and key.
    /// </summary>
    public Protopush get(int key)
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
    public Dictionary<int, Protopush> get()
    {
        return _AllProtoData;
    }

}
