using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds spawn settings only; Start, Update and Awake are empty, so nothing runs in edit mode or
/// play.
/// </summary>
[ExecuteInEditMode]
public class cehua_create_npc:MonoBehaviour
{
    public int protoid;
    public int npc_pathID;
    public int dropid;
    //仙盟怪物npc的防止刷新的id
    public int isRefresh;
    public List<string> autodoor_name = new List<string>();
    //刷新概率（默认值：100）
    public float refreshProbability = 100;
    public List<cehua_create_npc> ListDestroySelfNeedKill = new List<cehua_create_npc>();
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void Awake()
    {
    }
}
