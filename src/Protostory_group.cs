/*
 * Holds one row of story_group.txt; Protostory_groupMgr fills each field from the column at the
 * matching position, lists included.
 */
using LitJson;
using System.Collections.Generic;
// 自动生成的剧情表数据对象


public class Protostory_group
{
    public int id;
    public List<int> content_id;
    public int skip;
    public int bg_dark;
    public int trigger_type;
    public int param_boxid;
    public List<int> param_npcid;
    public List<int> param_npcnum;
    public float killMonster_delayTime;
    public string bgTexture;
}
