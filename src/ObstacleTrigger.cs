/*
 * Spawns an effect under effectRoot at a set local position when a Player-tagged collider enters
 * this trigger. With isPlayOneOnly set, this happens only on the first such entry for the
 * component's lifetime. Otherwise it happens on every entry.
 */
using UnityEngine;
using LuaInterface;

public class ObstacleTrigger : MonoBehaviour
{

    /// <summary>
    /// 单例化 
    /// </summary>
    private static ObstacleTrigger _instance;
    /// <summary>
    /// 是否被触发过
    /// </summary>
    private bool _bHasTrigged = false;
    /// <summary>
    /// 播放次数
    /// true 只有一次
    /// false 无数次,只有玩家碰触即可不在检查是否已被触发过
    /// </summary>
    public bool isPlayOneOnly;
    /// <summary>
    /// 引导被创建的位置
    /// </summary>
    public Vector3 position;

    public GameObject effectRoot;

    public string effectName = "Effect_UI_Icon_new";


    public static ObstacleTrigger instance
    {
        get { return _instance; }
    }
    void OnTriggerEnter(UnityEngine.Collider obj)
    {
        if (isPlayOneOnly)
        {
            if (obj.gameObject.tag == "Player" && !_bHasTrigged)
            {
                Debug.Log("play once times! This is hit obstacle~~~~!!! ");

                // The flag is set before spawning and is never cleared, so later entries skip this
                // branch.
                _bHasTrigged = true;

                GameObject ani = ioo.efectManager.GetInstance(effectName);
                // NGUITools.AddChild clones the effect under effectRoot, and position is applied
                // as a local offset there.
                Transform loID = NGUITools.AddChild(effectRoot, ani).transform;
                loID.localPosition = position;
            }
        }
        else
        {
            if (obj.gameObject.tag == "Player")
            {
                Debug.Log("play many times~~~! This is hit obstacle~~~~!!! ");
                ioo.efectManager.GetInstance(effectName);
                GameObject ani = ioo.efectManager.GetInstance(effectName);
                Transform loID = NGUITools.AddChild(effectRoot, ani).transform;
                loID.localPosition = position;
            }
        }
    }
}
