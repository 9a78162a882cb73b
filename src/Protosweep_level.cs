/*
 * One row of sweep_level.txt: six integer columns in field order.
 */
using LitJson;
// 自动生成的扫荡表数据对象


public class Protosweep_level
{
    public int id;
    public int asklevel;
    public int score_on;
    public int ifsweep;
    public int useitemid;
    public int usenum;
}
