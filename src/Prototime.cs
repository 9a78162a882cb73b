/*
 * One time.txt row; timestart is a string list, parsed with TupleTo_StrList rather than
 * StrTo_StrList.
 */
using System.Collections.Generic;
using LitJson;
// 自动生成的时间表数据对象


public class Prototime
{
    public int id;
    public int type;
    public int weekday;
    public List<string> timestart;
    public int timeend;
    public string timePeriod;
}
