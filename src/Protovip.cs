/*
 * One vip.txt row keyed by viplevel; the two Vector3 fields and three int lists are each parsed
 * from a single column by ProtovipMgr.
 */
using System.Collections.Generic;
using LitJson;

// 自动生成的VIP数据对象


public class Protovip
{
    public int viplevel;
    public int chargegold;
    public List<int> effectlist;
    public List<int> reward_item;
    public int reward_type;
    public string reward_atlas;
    public string reward_icon;
    public UnityEngine.Vector3 reward_pos;
    public UnityEngine.Vector3 reward_scale;
    public List<int> size;
}
