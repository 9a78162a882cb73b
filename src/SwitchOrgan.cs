/*
 * Trigger switch that controls the linked organ org. _Start restores org so it begins inactive.
 * When the player or its clone enters, a repeating switch toggles org between Restore and Initial,
 * while a one-shot switch initializes org if it is not yet running and then destroys itself.
 */
using UnityEngine;

public class SwitchOrgan : MyOrgan,IOrgan 
{
    public MyOrgan org;
    public bool IsRepeating;
    public override void _Start()
    {
        if (org != null)
        {
            org.Restore();
        }
    }
    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player" || coll.tag == "PlayerClone")
        {
            if (IsRepeating)
            {
                if (org._isInitial)
                {
                    org.Restore();
                }
                else
                {
                    org.Initial();
                }
                return;
            }
            // A one-shot switch whose org is already initialized stays in place and does nothing.
            if (!org._isInitial)
            {
                org.Initial();
                Destroy(this.gameObject);
            }
        }
    }

    public override void _Update()
    {
    }
  
    public int m_ID
    { get; set; }
}
