/*
 * Loads preloadEffect.txt into a map from the integer id in column 0 to the effect name string in
 * column 1. Looking up an absent id logs an error and returns null.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProtopreloadEffect
{
    public int id;
    public string effectName;
}

public class ProtopreloadEffectMgr : ProtoType
{

    private string FileName = Config.PROTO_DATA_PATH + "preloadEffect.txt";

    private Dictionary<int, ProtopreloadEffect> _AllProtoData = new Dictionary<int, ProtopreloadEffect>();

    public ProtopreloadEffectMgr()
    {
        System.IO.TextReader textReader = new DataTabelReader(FileName, new char[0]);
        string tline = null;
        while ((tline = textReader.ReadLine()) != null)
        {
            List<string> lineData = StrSpliteLine(tline);
            ProtopreloadEffect protoData = new ProtopreloadEffect();
            protoData.id = StrTo_Int(lineData[0]);
            protoData.effectName = StrTo_String(lineData[1]);
            // A repeated id in the file makes Dictionary.Add throw ArgumentException during
            // construction.
            _AllProtoData.Add(protoData.id, protoData);
        }
    }

    /// <summary>
    /// Callers must handle the null returned for an unknown id.
    /// </summary>
    public ProtopreloadEffect get(int key)
    {
        if(_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
    }

    /// <summary>
    /// This is the live map, so changes made through it affect later get(int) calls.
    /// </summary>
    public Dictionary<int, ProtopreloadEffect> get()
    {
        return _AllProtoData;
    }

}
