/*
 * Loads preloadSound.txt into a map keyed by the effect name string in column 0, each entry
 * holding the string list parsed from column 1. Unlike the integer-keyed tables, lookups here take
 * a string.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProtopreloadSound
{
    public string effectName;
    public List<string> soundName;
}

public class ProtopreloadSoundMgr : ProtoType
{

    private string FileName = Config.PROTO_DATA_PATH + "preloadSound.txt";

    private Dictionary<string, ProtopreloadSound> _AllProtoData = new Dictionary<string, ProtopreloadSound>();

    public ProtopreloadSoundMgr()
    {
        System.IO.TextReader textReader = new DataTabelReader(FileName, new char[0]);
        string tline = null;
        while ((tline = textReader.ReadLine()) != null)
        {
            List<string> lineData = StrSpliteLine(tline);
            ProtopreloadSound protoData = new ProtopreloadSound();
            protoData.effectName = StrTo_String(lineData[0]);
            protoData.soundName = StrTo_StrList(lineData[1]);
            // The name doubles as the key, so two lines with the same effect name make Add throw.
            _AllProtoData.Add(protoData.effectName, protoData);
        }
    }

    /// <summary>
    /// The lookup is an exact string match through the dictionary's default comparer.
    /// </summary>
    public ProtopreloadSound get(string key)
    {
        if(_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        // The missing string key is appended to the log message as it is.
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
    }

    public Dictionary<string, ProtopreloadSound> get()
    {
        return _AllProtoData;
    }

}
