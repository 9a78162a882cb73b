/*
 * Each frame, while the main player and its collider exist and the linked NPC's FSM state is below
 * 1000, this tests every child collider's world bounds against the player collider's bounds. Any
 * overlap calls EnterRange with returnPoint and sets panelFight.playerIsEnterRange; no overlap
 * calls ExitRange and clears it.
 */
using UnityEngine;

public class MonsterRangeTrigger : MonoBehaviour
{
    public GameObject returnPoint;
    public NpcFsmController npc;
	private Collider[] allCollider;

	void Start()
    {
        // Collected once at Start, so colliders added later are never tested; the result includes
        // any collider on this object itself.
        allCollider = transform.GetComponentsInChildren<Collider>();
    }
	
	void Update()
    {
            if (Singleton<UnitManager>.instance != null && Singleton<UnitManager>.instance._mainPlayer != null
                && Singleton<UnitManager>.instance._mainPlayer && allCollider != null && npc && npc.fsm != null && npc.fsm.CurrentState < 1000)
            {
                // Stops at the first overlapping collider; ExitRange is called only when the
                // last collider misses as well.
                for (int i = 0; i < allCollider.Length; i++)
                {
                    // Bounds are axis-aligned boxes, so rotated colliders are tested by their
                    // enclosing box; with no colliders neither call is made.
                    if (allCollider[i].bounds.Intersects(Singleton<UnitManager>.instance._mainPlayer.GetCollider.bounds))
                    {

                        npc.EnterRange(returnPoint);

                        Singleton<panelFight>.instance.playerIsEnterRange = true;

                        break;
                    }
                        
                    else if (i == allCollider.Length - 1)
                    {
                        npc.ExitRange(returnPoint);
                        Singleton<panelFight>.instance.playerIsEnterRange = false;
                    }
                }
            }
	}
}
