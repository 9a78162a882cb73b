/*
 * One vipeffect.txt row: nine columns, all integers except atlas, icon and describe.
 */
using LitJson;

// 自动生成的VIP特效数据对象


public class Protovipeffect
{
    public int id;
    public int updatetype;
    public int type;
    public int value;
    public string atlas;
    public string icon;
    public string describe;
    public int show;
    public int newshow;
}
