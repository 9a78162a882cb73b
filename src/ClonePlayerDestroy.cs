/*
 * A trigger that removes the copied player when an object tagged PlayerClone enters it, then
 * initializes the linked organ org. At start org is restored, so it stays inactive until a clone
 * reaches this trigger.
 */
using UnityEngine;

public class ClonePlayerDestroy :MyOrgan,IOrgan {
	public MyOrgan org;

    public int m_ID
    {
        get;
        set;
    }

    public override void _Awake()
    {
        currObj = this;
    }

    public override void _Start()
    {
        if (org != null)
        {
            org.Restore();
        }
    }

    public override void Initial()
    {
        if (_isInitial)
        {
            return;
        }
        base.Initial();
        enabled = true;
    }

    public override void Restore()
    {
        if (!_isInitial)
        {
            return;
        }
        base.Restore();
        enabled = false;
    }

    void OnTriggerEnter(Collider coll) {
        if (coll.tag == "PlayerClone")
        {
            Singleton<UnitManager>.instance.DestoryCopyA04Player();
            if (org != null)
            {
                org.Initial();
            }
            
        }
    }

	
}
