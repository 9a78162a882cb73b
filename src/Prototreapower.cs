/*
 * One treapower.txt row; type is kept as a string, and the remaining text columns follow the three
 * integer args.
 */
using LitJson;

// 自动生成的摇钱树技能表数据对象


public class Prototreapower
{
    public int id;
    public string type;
    public int level;
    public int arg1;
    public int arg2;
    public int arg3;
    public string effectname;
    public string tip;
    public string name;
    public string dec;
    public string nextdes;
    public string typedes;
}
