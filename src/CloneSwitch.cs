/*
 * Spawns a pair of effect objects when the main player with Profession 4 enters, but only while no
 * copy player exists. myEffects appears at this object's position and cloneEffects at
 * clonePlayerPos. Restore destroys both spawned objects and moves the switch back to where it was
 * at Awake.
 */
using UnityEngine;

public class CloneSwitch : MyOrgan,IOrgan {
    /// <summary>
    /// The explicit IOrgan implementation has its own backing value, separate from the public m_ID
    /// below, so reads through IOrgan and through the class can differ.
    /// </summary>
    int IOrgan.m_ID
    {
        get;
        set;
    }
    public int m_ID
    {
        get;
        set;
    }
    public GameObject myEffects,cloneEffects;
    public GameObject clonePlayerPos;
    private Vector3 clonePlayerPosition;
    private Vector3 clonePlayerRotation;
    private Vector3 initiPos;
    
    private GameObject clone,eff;

    public override void _Awake()
    {
        currObj = this;
        initiPos = transform.position;
    }

    public override void Restore()
    {
        transform.position = initiPos;
        if (clone != null)
        {
            Destroy(clone);
        }
        if (eff != null)
        {
            Destroy(eff);
        }
        enabled = false;
        base.Restore();
    }

    public override void Initial()
    {
        enabled = true;
        // A zero vector is treated as unset and replaced by the current position; any other value
        // is treated as an offset from it.
        if (clonePlayerPosition == Vector3.zero)
        {
            clonePlayerPosition = transform.position;
        }
        else {
            clonePlayerPosition += transform.position;
        }
        // A kinematic Rigidbody without gravity lets this object take part in trigger events while
        // staying in place.
        if (rigidbody == null)
        {
            Rigidbody rigd = gameObject.AddComponent<Rigidbody>();
            rigd.useGravity = false;
            rigd.isKinematic = true;
        }
        base.Initial();
    }
    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player" && Singleton<UnitManager>.instance.mainPlayer.Profession == 4)
        {

            // At most one copy player at a time: nothing spawns while one exists.
            if (Singleton<UnitManager>.instance.copyA04Player != null)
            {
                return;
            }
            InstanceEffects();
        }
    }

    void InstanceEffects()
    {
        if (myEffects != null) { 
            eff = Instantiate(myEffects, transform.position, Quaternion.identity) as GameObject;
        }
        if (cloneEffects != null) { 
            clone = Instantiate(cloneEffects, clonePlayerPos.transform.position, Quaternion.identity) as GameObject;
        }
    }


}
