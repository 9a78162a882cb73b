/*
 * Defines one row of the hero picture table and a manager that reads the table at construction,
 * one row per line, keyed by the id in column 0. Each row holds the atlas and icon names for the
 * large image, the cut-out face part, its position and size ratio, and two scales. Lookups by id
 * return the row, or log the table name and return null.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protohero_picture
{
    //动态加载角色大图

    /// <summary>
    ///  @id, @hero_atlas, @hero_icon, @face_icon, @face_pos, @cut_percent, @scale_value, @scale_face 
    /// </summary>
    /// <param name="id">角色ID</param>
    /// <param name="hero_atlas">动态加载图片路径</param>
    /// <param name="hero_icon">动态加载图片名称</param>
    /// <param name="face_icon">需要将贴上去的那块图片设置成动态加载图片的子物体， 这是需要剪切那部分图片名,左上角剪切</param>
    /// <param name="face_pos">需要剪切的图片集相对于父物体的坐标位置（剪切完成后在重置自己位置的时候相对偏移量的计算基准真的是 ：最左最下角）需要剪切的图片默认左上角剪切</param>
    /// <param name="cut_percent">需要剪切部分占整张图片的【百分比】例如如果需要剪切部分的长和宽是父物体长宽的百分之70 则值为0.7</param>
    /// <param name="scale_value">缩放值[scriptObj.transform.localScale]</param>
    /// <param name="scale_face">需要剪切部分的缩放值 默认为[1,1,1]</param>
    public Protohero_picture() { }
    public int id;
    public string hero_atlas;
    public string hero_icon;
    public string face_icon;
    /// <summary>
    /// Read with StrTo_FloatList, so the number of values depends on the table cell.
    /// </summary>
    public List<float> face_pos;
    public float cut_percent;
    /// <summary>
    /// Both scales are filled from a single cell each by StrTo_Point.
    /// </summary>
    public Vector3 scale_value;
    public Vector3 scale_face;
}
public class Protohero_pictureMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "hero_picture.txt";
    private Dictionary<int, Protohero_picture> _AllProtoData = new Dictionary<int, Protohero_picture>();
    public Protohero_pictureMgr()
    {
        TextReader tr = new DataTabelReader(FileName);
        string line = null;
        while ((line = tr.ReadLine()) != null)
        {
            // Eight columns are read by position; a line with fewer throws from the List indexer.
            List<string> param = StrSpliteLine(line);
            Protohero_picture proto = new Protohero_picture();
            proto.id = StrTo_Int(param[0]);
            proto.hero_atlas = StrTo_String(param[1]);
            proto.hero_icon = StrTo_String(param[2]);
            proto.face_icon = StrTo_String(param[3]);
            proto.face_pos = StrTo_FloatList(param[4]);
            proto.cut_percent = StrTo_Float(param[5]);
            proto.scale_value = StrTo_Point(param[6]);
            proto.scale_face = StrTo_Point(param[7]);
            // Ids must be unique, because Add throws on a repeated key.
            _AllProtoData.Add(proto.id, proto);
        }
    }
    /// <summary>
    /// A missing id is logged and returns null, so callers must check the result.
    /// </summary>
    public Protohero_picture get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
    }
    /// <summary>
    /// Returns the manager's own dictionary, not a copy.
    /// </summary>
    public Dictionary<int, Protohero_picture> get()
    {
        return _AllProtoData;
    }
}
