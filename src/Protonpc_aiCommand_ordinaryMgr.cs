/*
 * Loads npc_aiCommand_ordinary.txt into memory at construction, one Protonpc_aiCommand_ordinary
 * per line, keyed by its id. Each line's 21 columns are mapped by position;
 * counterattackIprobability is the only list column, and the three condition, logic and judge
 * groups sit at columns 10 to 18. Lookups afterwards go through get(key), which logs and returns
 * null on a miss, or get(), which exposes the stored dictionary itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Protonpc_aiCommand_ordinary
{
    public int id;
    public int priority;
    public int command;
    public float probability;
    public int state;
    /// <summary>
    /// The only multi-valued column in this table; StrTo_IntList fills it from a single cell.
    /// </summary>
    public List<int> counterattackIprobability;
    public int looaAt;
    public float distance;
    public float idleTime;
    public float ranIdleTime;
    public int condition1;
    public int logic1;
    public float judge1;
    public int condition2;
    public int logic2;
    public float judge2;
    public int condition3;
    public int logic3;
    public float judge3;
    public int counterattack_State;
    public int catchcondition;
}

public class Protonpc_aiCommand_ordinaryMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "npc_aiCommand_ordinary.txt";
    /// 导表数据集
    private Dictionary<int, Protonpc_aiCommand_ordinary> _AllProtoData = new Dictionary<int, Protonpc_aiCommand_ordinary>();

    /**********************************************
     ****** Constructor
    ***********************************************/
    public Protonpc_aiCommand_ordinaryMgr()
    {
        System.IO.TextReader reader = new DataTabelReader(FileName);
        string line = null;
        while ((line = reader.ReadLine()) != null)
        {
            List<string> _row = StrSpliteLine(line);
            Protonpc_aiCommand_ordinary row = new Protonpc_aiCommand_ordinary();
            row.id = StrTo_Int(_row[0]);
            row.priority = StrTo_Int(_row[1]);
            row.command = StrTo_Int(_row[2]);
            row.probability = StrTo_Float(_row[3]);
            row.state = StrTo_Int(_row[4]);
            row.counterattackIprobability = StrTo_IntList(_row[5]);
            row.looaAt = StrTo_Int(_row[6]);
            row.distance = StrTo_Float(_row[7]);
            row.idleTime = StrTo_Float(_row[8]);
            row.ranIdleTime = StrTo_Float(_row[9]);
            // Three condition, logic and judge groups follow in fixed order; each judge is parsed
            // as a float while its condition and logic are integers.
            row.condition1 = StrTo_Int(_row[10]);
            row.logic1 = StrTo_Int(_row[11]);
            row.judge1 = StrTo_Float(_row[12]);
            row.condition2 = StrTo_Int(_row[13]);
            row.logic2 = StrTo_Int(_row[14]);
            row.judge2 = StrTo_Float(_row[15]);
            row.condition3 = StrTo_Int(_row[16]);
            row.logic3 = StrTo_Int(_row[17]);
            row.judge3 = StrTo_Float(_row[18]);
            row.counterattack_State = StrTo_Int(_row[19]);
            row.catchcondition = StrTo_Int(_row[20]);
            // A duplicate id throws from Add and stops the whole load.
            _AllProtoData.Add(row.id, row);
        }
    }

    public Protonpc_aiCommand_ordinary get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
            return _AllProtoData[key];
        else
        {
            // Logs the table name derived from FileName plus the missing key, then hands back
            // null.
            Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, Protonpc_aiCommand_ordinary> get()
    {
        return _AllProtoData;
    }
}
