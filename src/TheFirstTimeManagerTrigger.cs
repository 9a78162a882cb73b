/*
 * Raises a hidden barrier wall the first time the Player enters this object's trigger. At start it
 * makes its own box collider a trigger, hides TargetWall and gives the wall a solid box collider
 * on the bulletCollider layer, and logs an error when either object is missing. On the first
 * Player entry it shows the wall and places the start effect on it.
 */
using UnityEngine;


/// <summary>
/// 他是清剿任务计数物体
/// </summary>
public class TheFirstTimeManagerTrigger : MyOrgan
{
    private GameObject startEffect;

    public GameObject TargetWall;

    public string StartEffectName = "Effect_SP_jiejiemen";
    
    private bool bHasTrigger = false;

	// Use this for initialization
	void Start () 
    {
	    init();
	}

    private void init()
    {
        if (gameObject.GetComponent<BoxCollider>() == null)
        {
            Debug.LogError("触发式结界门缺少碰撞体！！！GameObject名称：" + gameObject.name);
        }
        else
        {
            gameObject.GetComponent<BoxCollider>().isTrigger = true;
        }

        if (TargetWall == null)
        {
            Debug.LogError("触发式结界门缺少指定的结界门！！！GameObject名称：" + gameObject.name);
        }
        else
        {
            TargetWall.SetActive(false);
            TargetWall.layer = LayerMask.NameToLayer("bulletCollider");//暂时这样处理一下，防止挡住子弹
            NGUITools.AddMissingComponent<BoxCollider>(TargetWall);
            TargetWall.GetComponent<BoxCollider>().isTrigger = false;
        }
    }

    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag == "Player" && !bHasTrigger)
        {
            // bHasTrigger is never reset, so later entries do nothing.
            bHasTrigger = true;
            if (TargetWall != null)
            {
                TargetWall.SetActive(true);
                startEffect = InsEffetToTarget(TargetWall.transform, StartEffectName);
            }
        }
    }
}
