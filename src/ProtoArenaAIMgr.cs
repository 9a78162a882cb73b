/*
 * Loads the arena AI table from ArenaAI.txt when the manager is constructed, turning each row's
 * seven positional columns into a ProtoArenaAI keyed by id. Rows are then served one at a time by
 * id or as the whole map.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

//竞技场AI表
public class ProtoArenaAI
{
    public int id;                                      //序号
    public float warningDistance;                       //警戒距离
    public float moveToEnemyDistance;                   //接近距离
    public List<float> attackCD;                        //普通攻击CD
    public List<float> specialAttackCD;                 //特殊攻击CD
    public float maxAngerVlue;                          //最大怒气值
    public float petAttackRate;                         //选择宠物攻击比

}

public class ProtoArenaAIMgr : ProtoType
{
    string FileName = Config.PROTO_DATA_PATH + "ArenaAI.txt";

    Dictionary<int, ProtoArenaAI> _AllProtoData = new Dictionary<int, ProtoArenaAI>();
    public ProtoArenaAIMgr()
    {
        TextReader Reader = new DataTabelReader(FileName, new char[] { });
        string line = null;
        // Reads until ReadLine returns null; every row needs at least seven columns, since
        // infoSet[0] to infoSet[6] are indexed without a length check.
        while ((line = Reader.ReadLine()) != null)
        {
            List<string> infoSet = StrSpliteLine(line);

            ProtoArenaAI _MemberData = new ProtoArenaAI();
            _MemberData.id = StrTo_Int(infoSet[0]);
            _MemberData.warningDistance = StrTo_Float(infoSet[1]);
            _MemberData.moveToEnemyDistance = StrTo_Float(infoSet[2]);
            _MemberData.attackCD = StrTo_FloatList(infoSet[3]);
            _MemberData.specialAttackCD = StrTo_FloatList(infoSet[4]);
            _MemberData.maxAngerVlue = StrTo_Float(infoSet[5]);
            _MemberData.petAttackRate = StrTo_Float(infoSet[6]);

            // Dictionary.Add throws on a repeated id, so a duplicate id in the file aborts
            // construction.
            _AllProtoData.Add(_MemberData.id, _MemberData);

        }
    }

    public ProtoArenaAI get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }

        // A missing id is logged with the table name and the id, and the caller gets null, so
        // results must be null-checked.
        Debug.LogError("Error Tab :" + FileName.Replace("\\", "/").Replace(".txt", string.Empty).Substring(FileName.LastIndexOf("/") + 1) + " ==> Error ID : " + key);
        return null;
    }

    public Dictionary<int, ProtoArenaAI> get()
    {
        // Returns the cached dictionary itself, so edits made through it change what get(key)
        // later returns.
        return _AllProtoData;
    }

}
