/*
 * Shows the boss warning effect only the first time an object tagged Player enters the trigger;
 * the flag is never reset.
 */
using UnityEngine;

public class BossAreaTriggerBox : MonoBehaviour {
    private bool _bHasTrigged;
    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag == "Player" && !_bHasTrigged)
        {
            _bHasTrigged = true;
            //播放BOSS警告動畫
            if (Singleton<panelFight>.instance != null)
                Singleton<panelFight>.instance.ShowBossWarningEffect();
        }
    }
}
