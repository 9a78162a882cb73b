/*
 * When a collider tagged Player enters this trigger, panelFight's curPlayerUseItemId is set to
 * this box's id, and it goes back to 0 on exit.
 */
using UnityEngine;

/// <summary>
/// 道具箱碰撞
/// </summary>
public class UseItemBoxCollider : MonoBehaviour {
    public int boxUseItemId; //碰撞到的道具箱Id
    private void OnTriggerEnter(Collider coll)
    {
        if (coll.tag != "Player") return;
        Singleton<panelFight>.instance.curPlayerUseItemId = boxUseItemId;
    }
    private void OnTriggerExit(Collider coll)
    {
        if (coll.tag != "Player")
        {
            return;
        }
        // Resets the id to 0 even if another box set it, so leaving one of two overlapping boxes
        // clears both.
        Singleton<panelFight>.instance.curPlayerUseItemId = 0;
    }
}
