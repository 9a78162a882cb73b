/*
 * Holds one row of suitGenius.txt, filled by ProtosuitGeniusMgr from twelve columns in field
 * order; the three param fields and their _single counterparts are floats.
 */
using LitJson;
// 自动生成的装备天赋数据对象


public class ProtosuitGenius
{
    public int id;
    public int type;
    public float param1;
    public float param2;
    public float param3;
    public int singleEffect;
    public float param1_single;
    public float param2_single;
    public float param3_single;
    public string effectName;
    public string hintName;
    public string tipContent;
}
