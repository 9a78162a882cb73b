/*
 * Reads the information notice table when the manager is built, one Protoinformation_notice per
 * line, storing each row under the id in column 0. Each row pairs that id with a notice id.
 * get(key) returns the row, or logs the table name and returns null.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protoinformation_notice
{
    public Protoinformation_notice() { }

    /// <summary>
    /// id 测试图片
    /// noticeid 信件ID
    /// </summary>
    public int id;
    /// <summary>
    /// Read from column 1; kept apart from the key, so several rows may point to the same notice
    /// id.
    /// </summary>
    public int noticeid;
}
public class Protoinformation_noticeMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "information_notice.txt";
    private Dictionary<int, Protoinformation_notice> _AllProtoData = new Dictionary<int, Protoinformation_notice>();
    public Protoinformation_noticeMgr()
    {
        TextReader tr = new DataTabelReader(FileName);
        string line = null;
        while ((line = tr.ReadLine()) != null)
        {
            List<string> param = StrSpliteLine(line);
            Protoinformation_notice proto = new Protoinformation_notice();
            proto.id = StrTo_Int(param[0]);
            proto.noticeid = StrTo_Int(param[1]);
            // Add throws on a repeated id, so ids must be unique in the table.
            _AllProtoData.Add(proto.id, proto);
        }
    }
    /// <summary>
    /// A missing id returns null after the error log.
    /// </summary>
    public Protoinformation_notice get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;

    }
    public Dictionary<int, Protoinformation_notice> get()
    {
        return _AllProtoData;
    }
}
