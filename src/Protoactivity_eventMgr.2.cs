/*
 * Loads the activity event table into an id-keyed dictionary once, in the constructor, and answers
 * lookups from it. Each line is split into columns, and fourteen of them are copied by fixed
 * position into a new Protoactivity_event. Both get overloads only read the dictionary that
 * results.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protoactivity_eventMgr : ProtoType {

    private string FileName = Config.PROTO_DATA_PATH + "activity_event.txt";
    private Dictionary<int, Protoactivity_event> _AllProtoData = new Dictionary<int, Protoactivity_event>();
    public Protoactivity_eventMgr() {
        TextReader tr = new DataTabelReader(FileName);
        string _tabDataLine = null;
        while ((_tabDataLine = tr.ReadLine()) != null) {
           List<string> strArrayDataLine = StrSpliteLine(_tabDataLine);
           Protoactivity_event newInfo = new Protoactivity_event();
           // Column positions are fixed, so a row with fewer than fourteen columns makes the list
           // indexer throw.
           newInfo.id = StrTo_Int(strArrayDataLine[0]);
           newInfo.atype = StrTo_Int(strArrayDataLine[1]);
           newInfo.name = StrTo_String(strArrayDataLine[2]);
           newInfo.activityid = StrTo_Int(strArrayDataLine[3]);
           newInfo.isshow = StrTo_Int(strArrayDataLine[4]);
           newInfo.atlas = StrTo_String(strArrayDataLine[5]);
           newInfo.newhand = StrTo_Int(strArrayDataLine[6]);
           newInfo.messagetype = StrTo_Int(strArrayDataLine[7]);
           newInfo.shoptype = StrTo_IntList(strArrayDataLine[8]);
           newInfo.senioritytype = StrTo_Int(strArrayDataLine[9]);
           newInfo.helpid = StrTo_Int(strArrayDataLine[10]);
           newInfo.lanuageid = StrTo_Int(strArrayDataLine[11]);
           newInfo.activitytype = StrTo_Int(strArrayDataLine[12]);
           newInfo.isOpen = StrTo_Int(strArrayDataLine[13]);
           // Dictionary.Add throws on a repeated id, so a duplicate row stops construction.
           _AllProtoData.Add(newInfo.id, newInfo);}
    }
    public Protoactivity_event get(int key){
        if (_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		// When the path uses '/' between folders, the log shows just activity_event and the
		// missing id. Null is returned, and callers must check for it.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
    }
    /// <summary>
    /// Returns the live dictionary rather than a copy.
    /// </summary>
    public Dictionary<int, Protoactivity_event> get() {return _AllProtoData;}
}
/*
id 
type 活动类型
name 名称
activityid 活动外链id
isshow 活动开始是否显示跳转
atlas 背景图
newhand 新手任务id
messagetype 公告类型 
shoptype 商店类型
senioritytype 主菜单
helpid 操作说明文本id
lanuageid 多语言id
activitytype 活动类型
isOpen 是否开启
*/
