/*
 * One row of story_trigger.txt: an id and its parsed list of group ids.
 */
using LitJson;
using System.Collections.Generic;
// 自动生成的剧情触发表数据对象

public class Protostory_trigger
{
    public int id;
    public List<int> groupid_list;
}
