/*
 * Reads weapon_grade.txt in the constructor into a table keyed by grade, with the four float
 * fields taken from columns 1–4 through StrTo_Float. get(int) takes a grade, not a row number, and
 * returns null after logging when that grade is missing; get() exposes the dictionary itself.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 自动生成的武器等阶配置表管理类
public class Protoweapon_gradeMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "weapon_grade.txt";

    private Dictionary<int, Protoweapon_grade> _AllProtoData = new Dictionary<int, Protoweapon_grade>();

    public Protoweapon_gradeMgr()
    {
        TextReader dataReader = new DataTabelReader(FileName);
        string line = null;
        while ((line = dataReader.ReadLine()) != null)
        {
            List<string> dataList = StrSpliteLine(line);

            Protoweapon_grade pd = new Protoweapon_grade();

            pd.grade = StrTo_Int(dataList[0]);
            pd.money_radio = StrTo_Float(dataList[1]);
            pd.be_eat_radio = StrTo_Float(dataList[2]);
            pd.money_treasure = StrTo_Float(dataList[3]);
            pd.be_eat_treasure = StrTo_Float(dataList[4]);
            // Each grade may appear once; a repeated grade makes Add throw.
            _AllProtoData.Add(pd.grade, pd);
        }
    }

    /// <summary>
    /// ContainsKey and the indexer make two lookups for each hit.
    /// </summary>
    public Protoweapon_grade get(int key)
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

    public Dictionary<int, Protoweapon_grade> get()
    {
        return _AllProtoData;
    }




}
