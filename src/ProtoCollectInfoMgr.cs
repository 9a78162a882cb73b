/*
 * Loads the collection table from CollectInfo.txt, turning each row's thirteen positional columns
 * into a ProtoCollectInfo keyed by id. A lookup by id logs and returns null when the id is absent.
 * The whole dictionary can also be taken by reference.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
//收集信息表
public class ProtoCollectInfo
{
    public int id ;	//编号
    public int tabtype ; 	//标签id
    public int condition; 	//类型：1：卡牌收集,2：信件收集,3：文章收集
    public int itemid ;	//条件满足物品id
    public int number2; 	//状态升级为2的数量条件：默认填0,表示不需要
    public int number;	//状态升级为1的数量条件
    public int awardid;	//奖励id
    public int amount ;	//奖励数量
    public int textid ;	//随机显示文本框
    public Vector3 pos ;	//位置（局部坐标）
    public Vector3 rotation ;	//旋转量（局部坐标）
    public Vector3 size ;	//文本框显示大小（局部坐标）
    public List<int> info ; 	//文本显示内容
}
public class ProtoCollectInfoMgr : ProtoType
{
    string FileName = Config.PROTO_DATA_PATH + "CollectInfo.txt";

    Dictionary<int, ProtoCollectInfo> _AllProtoData = new Dictionary<int, ProtoCollectInfo>();
    public ProtoCollectInfoMgr()
    {
        TextReader Reader = new DataTabelReader(FileName, new char[] { });
        string line = null;
        // Every row must carry at least thirteen columns: infoSet[0] to infoSet[12] are indexed
        // without a length check, and a short row throws ArgumentOutOfRangeException.
        while ((line = Reader.ReadLine()) != null)
        { 
            List<string> infoSet = StrSpliteLine(line);

            ProtoCollectInfo _MemberData = new ProtoCollectInfo();
    		_MemberData.id = StrTo_Int(infoSet[0]);
	_MemberData.tabtype = StrTo_Int(infoSet[1]);
	_MemberData.condition = StrTo_Int(infoSet[2]);
	_MemberData.itemid = StrTo_Int(infoSet[3]);
	_MemberData.number2 = StrTo_Int(infoSet[4]);
	_MemberData.number = StrTo_Int(infoSet[5]);
	_MemberData.awardid = StrTo_Int(infoSet[6]);
	_MemberData.amount = StrTo_Int(infoSet[7]);
	_MemberData.textid = StrTo_Int(infoSet[8]);
	_MemberData.pos = StrTo_Point(infoSet[9]);
	_MemberData.rotation = StrTo_Point(infoSet[10]);
	_MemberData.size = StrTo_Point(infoSet[11]);
	_MemberData.info = StrTo_IntList(infoSet[12]);
	
	            // A duplicate id throws from Add and ends construction partway.
	            _AllProtoData.Add(_MemberData.id, _MemberData);
            
        }
	}

    public ProtoCollectInfo get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }

        // Logs the missing id and then returns null, so callers must null-check.
        Debug.LogError("Error Tab :" + FileName.Replace("\\", "/").Replace(".txt", string.Empty).Substring(FileName.LastIndexOf("/") + 1) + " ==> Error ID : " + key);
        return null;
    }

    public Dictionary<int, ProtoCollectInfo> get()
    {
        // The dictionary is returned by reference, so edits through it change later get results.
        return _AllProtoData;
    }

}
