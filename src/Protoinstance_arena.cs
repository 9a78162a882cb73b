/*
 * Loads the arena instance table at construction, storing one Protoinstance_arena per line under
 * the id in column 0. Positions and facings come in as Vector3 lists through StrTo_PointList.
 * Hero, AI and camp IDs are separate int lists. get(key) returns a row, or null after logging the
 * table name.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protoinstance_arena
{
    public Protoinstance_arena() { }

    /// <summary>
    /// id 
    /// loading_name 加载界面资源名字
    /// birthPoint 出生点教组
    /// birthForward 出生点朝向教组
    /// heroID 英雄ID组
    /// heroAIID 电脑AIID组
    /// campID 阵营ID组
    /// instanceid 关联表 主城副本表
    /// gameOverTime 游戏结束时间
    /// campEffect 阵营特效
    /// </summary>
    public int id;//
    public string loading_name;//加载界面资源名字
    /// <summary>
    /// This list and birthForward are filled from separate columns, and nothing here checks that
    /// they have the same length.
    /// </summary>
    public List<Vector3> birthPoint;//出生点教组
    public List<Vector3> birthForward;//出生点朝向教组
    /// <summary>
    /// heroID, heroAIID and campID are three independent lists; any pairing by index is left to the
    /// code that reads them.
    /// </summary>
    public List<int> heroID;//英雄ID组
    public List<int> heroAIID;//电脑AIID组
    public List<int> campID;//阵营ID组
    public int instanceid;//INSTANCE表
    public int gameOverTime;//游戏结束时间
    public List<string> campEffect;//阵营对应特效
}
public class Protoinstance_arenaMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "instance_arena.txt";
    private Dictionary<int, Protoinstance_arena> _AllProtoData = new Dictionary<int, Protoinstance_arena>();
    public Protoinstance_arenaMgr()
    {
        TextReader tr = new DataTabelReader(FileName);
        string line = null;
        while ((line = tr.ReadLine()) != null)
        {
            // Ten columns are read by position; a line with fewer throws from the List indexer.
            List<string> param = StrSpliteLine(line);
            Protoinstance_arena proto = new Protoinstance_arena();
            proto.id = StrTo_Int(param[0]);
            proto.loading_name = StrTo_String(param[1]);
            proto.birthPoint = StrTo_PointList(param[2]);
            proto.birthForward = StrTo_PointList(param[3]);
            proto.heroID = StrTo_IntList(param[4]);
            proto.heroAIID = StrTo_IntList(param[5]);
            proto.campID = StrTo_IntList(param[6]);
            proto.instanceid = StrTo_Int(param[7]);
            proto.gameOverTime = StrTo_Int(param[8]);
            proto.campEffect = StrTo_StrList(param[9]);
            // Add throws on a repeated id, which stops the load.
            _AllProtoData.Add(proto.id, proto);
        }
    }
    /// <summary>
    /// An unknown id is logged and returns null, so callers must check the result.
    /// </summary>
    public Protoinstance_arena get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;

    }
    public Dictionary<int, Protoinstance_arena> get()
    {
        return _AllProtoData;
    }
}
