/*
 * Loads the chapteandpass table into a dictionary keyed by a string from the first column, so
 * lookups use get(string) rather than an int id.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protochapteandpass {
	/// <summary>
	/// This is the dictionary key, and matching is ordinal and case-sensitive, as with the default
	/// string comparer.
	/// </summary>
	public string key;
	public List<int> pass_type;
	public int chapter_id;
}

public class ProtochapteandpassMgr : ProtoType {

    private string FileName = Config.PROTO_DATA_PATH + "chapteandpass.txt";
    private Dictionary<string, Protochapteandpass> _AllProtoData = new Dictionary<string, Protochapteandpass>();
    public ProtochapteandpassMgr() {
        TextReader tr = new DataTabelReader(FileName);
        string _tabDataLine = null;
        while ((_tabDataLine = tr.ReadLine()) != null) {
           List<string> strArrayDataLine = StrSpliteLine(_tabDataLine);
           Protochapteandpass newInfo = new Protochapteandpass();
           newInfo.key = StrTo_String(strArrayDataLine[0]);
           newInfo.pass_type = StrTo_IntList(strArrayDataLine[1]);
           newInfo.chapter_id = StrTo_Int(strArrayDataLine[2]);
           // Add throws on a repeated key string.
           _AllProtoData.Add(newInfo.key, newInfo);}
    }
    public Protochapteandpass get(string key){
        if (_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		// The log shows the string key that was not found, and null is returned.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
    }
    public Dictionary<string, Protochapteandpass> get() {return _AllProtoData;}
}
