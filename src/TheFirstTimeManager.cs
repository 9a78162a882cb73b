/*
 * Acts as a barrier gate that lasts until every NPC tied to it in the current scene has died. On
 * scene over it shows the start effect. It then collects the ids of NPC object rows whose
 * auto_door list names this object and whose id begins with the scene id, and destroys itself if
 * none match. Each NPC death zeroes the matching id. When no nonzero id remains, the gate shows
 * the end effect and destroys the start effect and itself. Scene clear removes only the start
 * effect.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 他是清剿任务计数物体
/// </summary>
public class TheFirstTimeManager : MyOrgan
{

    /// <summary>
    /// 干掉NPC以后的特效
    /// </summary>
    public string assetbundleName = "Effect_jiejiemen";
    /// <summary>
    /// 开始特效属性
    /// </summary>
    public string startEffectName;
    /// <summary>
    /// 结束特效属性
    /// </summary>
    public string endEffectName;

    private GameObject doorEffect;
    private GameObject endDoorEffect;

    public const string jiejiemenDefault = "Effect_jiejiemen";

    private List<long> entityID = new List<long>();
    void Awake()
    {
    }
    protected void ProLoadEffect(string effName)
    {
    }

    void Start()
    {
        gameObject.layer = LayerMask.NameToLayer("bulletCollider");//暂时这样处理一下
    }
    void OnEnable()
    {
        NpcController.onDie += OnDie;
        SceneManager.onSceneOver += this.OnLoadScene;
        SceneManager.onSceneClear += this.OnLoadClear;
    }
    void OnLoadClear(int sceneID,int chunkID)
    {
        if(doorEffect!=null)
        {
            Destroy(doorEffect);
        }
    }
    void OnLoadScene(int sceneID, int chunkID)
    {
        // A non-empty list means the gate is already set up, so later scene-over events are
        // ignored.
        if(entityID.Count != 0)
        {
            return;
        }
		collider.isTrigger = false;
        SetEffect(startEffectName,true);
		foreach (KeyValuePair<long, Protonpc_object> kv in ioo.protoManager.ProtoNpc_ObjcetMgrTable.get())
		{
			// Instantiated copies carry a (Clone) suffix, which is stripped so the name can match
			// auto_door entries.
			string name = this.name.Replace("(Clone)",string.Empty);

			for (int i = 0; i < kv.Value.auto_door.Count; i ++)
			{
                if(name.Equals(kv.Value.auto_door[i]))
				{
					// The first five digits of the id are compared with sceneID; for example, id
					// 1000200015 gives 10002.
					string rsceneid = kv.Value.id.ToString().Substring(0,5);
					if(int.Parse(rsceneid)==sceneID)
					{
						entityID.Add(kv.Value.id);
					}
                }
			}
		}
        if(entityID.Count == 0)
        {
			Destroy (doorEffect);
			Destroy (gameObject);
			return;
        }
    }
    void OnDisable()
    {
        NpcController.onDie -= OnDie;
        SceneManager.onSceneOver -= this.OnLoadScene;
        SceneManager.onSceneClear -= this.OnLoadClear;
    }
    //创建特效

    private void SetEffect(string effectName, bool b)
    {
        GameObject go = null;
        // The bool picks the field that keeps the new effect: true for the start effect, false for
        // the end effect.
        go = InsEffet(effectName, true, false);
        if(b)
        {
            doorEffect = go;
        }
        else
        {
            endDoorEffect = go;
        }
    }

    void OnDie(NpcController obj)
    {
		for(int i=0;i<entityID.Count;i ++)
		{
			// A null controller zeroes every entry, which counts as all targets dead.
			if (obj == null)
			{
				entityID [i] = 0;
				continue;
			}
			if (entityID [i] == obj.npcEntityId) 
			{
				entityID[i] = 0;
			}
        }
		long entityid = 0;

		// Looks for the first nonzero id. entityid stays 0 only when every entry is zero or the
		// list is empty, so a death before the list is filled also removes the gate.
		for(int i=0;i<entityID.Count;i ++)
		{
			entityid = entityID[i];
			if(entityid != 0)
			{
				break;
			}
		}
        if (entityid == 0)
        {
			entityID = new List<long>();
            SetEffect(endEffectName,false);
            Destroy(doorEffect);
            Destroy(gameObject);
        }
    }

    void Update()
    {

    }
}
