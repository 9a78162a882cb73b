/*
 * One use_gold_award.txt row of fourteen columns; bigpos is a Vector3 built from one column and
 * bigsize an int list, the rest integers and strings.
 */
using System.Collections.Generic;
using LitJson;

// 自动生成的元宝奖励表数据对象


public class Protouse_gold_award
{
    public int id;
    public int usenum;
    public int gift_item;
    public int gift_num;
    public int gift_level;
    public int speial_Item;
    public int textID;
    public string bigatlas;
    public string bigicon;
    public UnityEngine.Vector3 bigpos;
    public List<int> bigsize;
    public int contentText;
    public int activityid;
    public int type;
}
