/*
 * One suitinfo.txt row; atlas_icon is a list parsed from a single column.
 */
using System.Collections.Generic;
using LitJson;
// 自动生成的装备表数据对象


public class Protosuitinfo
{
    public int id;
    public int attrid;
    public List<string> atlas_icon;
    public int geniusID;
    public string name;
}
