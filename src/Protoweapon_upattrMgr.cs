/*
 * Loads the weapon upgrade attribute table at construction, keeping the first column of each line
 * as the row id. get returns the matching row, or logs the table name with the missing id and
 * returns null.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

// weapon upgrade attribute table
public class Protoweapon_upattr
{
    public int id;
}

public class Protoweapon_upattrMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "weapon_upattr.txt";

    private Dictionary<int, Protoweapon_upattr> _AllProtoData = new Dictionary<int, Protoweapon_upattr>();

    public Protoweapon_upattrMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            Protoweapon_upattr pd = new Protoweapon_upattr();
            pd.id = StrTo_Int(dataList[0]);
            // A repeated id makes Add throw, which ends the load.
            _AllProtoData.Add(pd.id, pd);
        }
    }

    public Protoweapon_upattr get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    public Dictionary<int, Protoweapon_upattr> get()
    {
        return _AllProtoData;
    }
}
