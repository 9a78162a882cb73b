/*
 * A trigger volume that acts only for the main player with Profession 2. While that player is
 * inside, it copies this object's rotation onto the player during the Climb action and sets the
 * gravity and on-wall flags. It clears both flags when the player leaves.
 */
using UnityEngine;

/// <summary>
/// 云梯纠正
/// </summary>
public class LadderCorrect : MyOrgan, IOrgan
{
    public int m_ID { get; set; }


    public LadderCorrect()
    {
    }

    public override void _Awake()
    {
        currObj = this;
    }

    public override void Initial()
    {
        // Returns early once _isInitial is set, so the setup below is not repeated.
        if (_isInitial)
            return;

        base.Initial();
        enabled = true;
        // A kinematic, gravity-free Rigidbody lets trigger events fire while keeping physics from
        // moving this object.
        if (rigidbody == null) gameObject.AddComponent<Rigidbody>();
        rigidbody.useGravity = false;
        rigidbody.isKinematic = true;
    }

    public override void Restore()
    {
        enabled = false;
        base.Restore();
    }

    public override void _Update()
    {
    }

    void OnTriggerStay(Collider coll)
    {
        // OnTriggerStay runs on every physics step during overlap, so the flags are set again
        // continuously rather than once on entry.
        if (coll.tag.Equals("Player") && Singleton<UnitManager>.instance.mainPlayer.Profession == 2)
        {
            if (Singleton<UnitManager>.instance.mainPlayer.presenter.IsPlayThisAction("Climb"))
                Singleton<UnitManager>.instance.mainPlayer.transform.eulerAngles = transform.eulerAngles;
            Singleton<UnitManager>.instance.mainPlayer.bUseGravityf = true;
            Singleton<UnitManager>.instance.mainPlayer.bOnWall = true;
        }
    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.tag.Equals("Player") && Singleton<UnitManager>.instance.mainPlayer.Profession == 2)
        {
            Singleton<UnitManager>.instance.mainPlayer.bOnWall = false;
            Singleton<UnitManager>.instance.mainPlayer.bUseGravityf = false;
        }
    }
}
