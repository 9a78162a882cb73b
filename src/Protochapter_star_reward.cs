/*
 * Loads chapter star rewards into an id-keyed dictionary at construction. Each row holds a type, a
 * chapter id and a star count, then six integer-list columns: item ids, counts and levels,
 * followed by a second set of the same three with the _hard suffix.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protochapter_star_reward {
	public int id;
	public int type;
	public int chapter_id;
	public int star_count;
	/// <summary>
	/// itemids, item_nums and item_levels are parsed from separate cells, and nothing here checks
	/// that they have equal length.
	/// </summary>
	public List<int> itemids;
	public List<int> item_nums;
	public List<int> item_levels;
	/// <summary>
	/// The _hard lists come from columns 7 to 9, after the first three lists in columns 4 to 6.
	/// </summary>
	public List<int> itemids_hard;
	public List<int> item_nums_hard;
	public List<int> item_levels_hard;
}

public class Protochapter_star_rewardMgr : ProtoType {

    private string FileName = Config.PROTO_DATA_PATH + "chapter_star_reward.txt";
    private Dictionary<int, Protochapter_star_reward> _AllProtoData = new Dictionary<int, Protochapter_star_reward>();
    public Protochapter_star_rewardMgr() {
        TextReader tr = new DataTabelReader(FileName);
        string _tabDataLine = null;
        while ((_tabDataLine = tr.ReadLine()) != null) {
           List<string> strArrayDataLine = StrSpliteLine(_tabDataLine);
           Protochapter_star_reward newInfo = new Protochapter_star_reward();
           newInfo.id = StrTo_Int(strArrayDataLine[0]);
           newInfo.type = StrTo_Int(strArrayDataLine[1]);
           newInfo.chapter_id = StrTo_Int(strArrayDataLine[2]);
           newInfo.star_count = StrTo_Int(strArrayDataLine[3]);
           newInfo.itemids = StrTo_IntList(strArrayDataLine[4]);
           newInfo.item_nums = StrTo_IntList(strArrayDataLine[5]);
           newInfo.item_levels = StrTo_IntList(strArrayDataLine[6]);
           newInfo.itemids_hard = StrTo_IntList(strArrayDataLine[7]);
           newInfo.item_nums_hard = StrTo_IntList(strArrayDataLine[8]);
           newInfo.item_levels_hard = StrTo_IntList(strArrayDataLine[9]);
           // Add throws if two rows share an id.
           _AllProtoData.Add(newInfo.id, newInfo);}
    }
    public Protochapter_star_reward get(int key){
        if (_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		// Returns null for an unknown id after logging chapter_star_reward and the id.
		return null;
    }
    public Dictionary<int, Protochapter_star_reward> get() {return _AllProtoData;}
}
/*
id
类型
章节ID
星数）
获得道具
难度选择解锁星数
*/
