/*
 * Keeps the audio table in an id-keyed dictionary. The constructor fills it from audioKB.txt, and
 * set lets JSON records add or replace rows afterwards. Lookups through get see both sources,
 * since they share the one dictionary.
 */
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

public class ProtoaudioKB {
	public int id;
	public string audio_name;
	public int type;
	public int isLoop;
}

public class ProtoaudioKBMgr : ProtoType {

    private string FileName = Config.PROTO_DATA_PATH + "audioKB.txt";
    private Dictionary<int, ProtoaudioKB> _AllProtoData = new Dictionary<int, ProtoaudioKB>();
    public ProtoaudioKBMgr() {
        TextReader tr = new DataTabelReader(FileName);
        string _tabDataLine = null;
        while ((_tabDataLine = tr.ReadLine()) != null) {
           List<string> strArrayDataLine = StrSpliteLine(_tabDataLine);
           ProtoaudioKB newInfo = new ProtoaudioKB();
           newInfo.id = StrTo_Int(strArrayDataLine[0]);
           newInfo.audio_name = StrTo_String(strArrayDataLine[1]);
           newInfo.type = StrTo_Int(strArrayDataLine[2]);
           newInfo.isLoop = StrTo_Int(strArrayDataLine[3]);
           _AllProtoData.Add(newInfo.id, newInfo);}
    }
    /// <summary>
    /// Turns one JSON object into a table row. Its values are joined with tabs in the order the
    /// dictionary yields its keys, so that order must be id, audio_name, type, isLoop for the
    /// columns to line up. The row is then parsed the same way as in the constructor and upserted.
    /// </summary>
    public ProtoaudioKB set(string json_str)
	{
		string jsonStr = string.Empty;
		JsonData data = JsonMapper.ToObject(json_str);
		System.Collections.IDictionary dictionary =(System.Collections.IDictionary)data;
		foreach(string key in dictionary.Keys)
		{
			// Each value, including the last, is followed by a tab.
			jsonStr = jsonStr + dictionary[key].ToString()+"\t";
		}
		List<string> strArrayDataLine = StrSpliteLine(jsonStr);
        ProtoaudioKB newInfo = new ProtoaudioKB();
        newInfo.id = StrTo_Int(strArrayDataLine[0]);
        newInfo.audio_name = StrTo_String(strArrayDataLine[1]);
        newInfo.type = StrTo_Int(strArrayDataLine[2]);
        newInfo.isLoop = StrTo_Int(strArrayDataLine[3]);
         // Unlike the constructor's Add, this overwrites an existing id, so repeated calls for one
         // id keep the latest record.
         if (_AllProtoData.ContainsKey(newInfo.id))
        {
             _AllProtoData[newInfo.id] = newInfo;
        }
        else
        {
            _AllProtoData.Add(newInfo.id, newInfo);
        }
		return _AllProtoData[newInfo.id];
	}
        
    public ProtoaudioKB get(int key){
        if (_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
    }
    public Dictionary<int, ProtoaudioKB> get() {return _AllProtoData;}
}
/*
序号
音频文件名
声音类型1为背景音乐、2为音效
是否为循环音频
*/
