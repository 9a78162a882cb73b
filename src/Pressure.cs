/*
 * Moves a press back and forth between two offsets and hurts the player it touches. Setting state
 * to FIREST or SECOND starts one leg through MoveTo. The callback passed to MoveTo spawns a fall
 * effect at the lower end when the player is near, then starts Wait, which sets the other state
 * after the pause, so the two legs alternate until STOP. Initial saves the start pose, adds a
 * rigidbody and colliders if they are missing, loads the organ data and starts the cycle; Restore
 * stops the cycle and returns the press to the saved pose. Entering the trigger deals damage based
 * on the player's maximum health.
 */
using UnityEngine;
using System.Collections;

//不可破坏型物件
[AddComponentMenu("Organ/Pressure")]
public class Pressure : MyOrgan,IOrgan {

    public int m_ID { get; set; }

    public enum PressureState { 
        FIREST,
        SECOND,
        STOP
    }

    /// <summary>
    /// The leg in progress. Only ChangeState, Firest and Second write it; the property setter never
    /// stores it directly.
    /// </summary>
    private PressureState _state;
    [SerializeField]
    public PressureState state
    {
        get
        {
            return this._state;
        }
        set
        {
            this.ChangeState(value);
        }
    }
    /// <summary>
    /// Added to the press's position at the start of each leg, not to the start pose. For example,
    /// (0, -3, 0) and (0, 3, 0) go down three units and back, while offsets that do not cancel make
    /// the press drift each cycle.
    /// </summary>
    public Vector3 FirstPoint;
    public Vector3 SecondPoint;

    private Transform initiTrs;
    private Vector3 initiPos;
    private Quaternion initiRot;

    public float MoveTime;
    public float MoveTime2;
    public float WaitTime;
    public float WaitTime2;

    public float shakeDistance = 10f;
    public string fallEffectname = "Effect_SP_xiaza";
    private ProtoOrgan_Info m_organDataTable;
    public override void Restore()
    {
        // STOP cancels the move cycle and snaps the press back to its start position.
        this.state = PressureState.STOP;
        base.Restore();
    }
    public override void _Awake()
    {
    }
    /// <summary>
    /// Runs when a leg ends, before Wait changes _state, so state is still the leg just finished.
    /// The leg whose offset has the smaller y is the lower one; the effect spawns at the collider's
    /// bottom centre only after that leg, and only when the main player is within shakeDistance.
    /// </summary>
    void CheckShake()
    {
        if (Singleton<UnitManager>.instance.mainPlayer == null) return;
        PressureState state = _state;
        if (Vector3.Distance(transform.position, Singleton<UnitManager>.instance.mainPlayer.transform.position) < shakeDistance)
        {
            if (FirstPoint.y < SecondPoint.y)
            {

                if (state == PressureState.FIREST)
                {
                    GameObject fallEffect = InsEffet(fallEffectname);
                    fallEffect.transform.parent = null;
                    fallEffect.transform.position = new Vector3(collider.bounds.center.x,
                                                                    collider.bounds.center.y - collider.bounds.extents.y,
                                                                    collider.bounds.center.z);
                }


            }
            else
            {

                if (state == PressureState.SECOND)
                {
                    GameObject fallEffect = InsEffet(fallEffectname);
                    fallEffect.transform.parent = null;
                    fallEffect.transform.position = new Vector3(collider.bounds.center.x,
                                                                    collider.bounds.center.y - collider.bounds.extents.y,
                                                                    collider.bounds.center.z);
                }

            }
        }
    }

    void ChangeState(PressureState changeState)
    {
        switch (changeState)
        {
            case PressureState.FIREST:
                {
                    Firest();
                }
                break;
            case PressureState.SECOND:
                {
                    Second();
                }
                break;
            case PressureState.STOP:
                {
                    // Stopping coroutines cancels any pending Wait, so no further leg starts.
                    StopAllCoroutines();
                    moveObj.Clear();
                    // Return to the position and rotation saved when the press was first initialised, if it was.
                    if (initiTrs != null)
                    {
                        transform.position = initiPos;
                        transform.rotation = initiRot;
                    }
                    _state = PressureState.STOP;
                }
                break;
        }
    }


    void Firest()
    {
        _state = PressureState.FIREST;
        var movePoint = transform.position + FirstPoint;
        MoveTo(movePoint, MoveTime, () =>
        {
            CheckShake();
            StartCoroutine(Wait(WaitTime, PressureState.SECOND));
        });
    }
    void Second()
    {
        _state = PressureState.SECOND;
        var movePoint = transform.position + SecondPoint;
        MoveTo(movePoint, MoveTime2, () =>
        {
            CheckShake();
            StartCoroutine(Wait(WaitTime2, PressureState.FIREST));
        });
    }

    IEnumerator Wait(float time, PressureState changeState)
    {
        yield return new WaitForSeconds(time);
        // Goes through the property, so ChangeState starts the next leg.
        state = changeState;
    }


    public override void Initial()
    {
        base.Initial();
        // The pose is saved only on the first call, so calling Initial again keeps the original
        // start position for STOP.
        if (initiTrs == null)
        {
            initiTrs = transform;
            initiPos = transform.position;
            initiRot = transform.rotation;
        }

        // Kinematic and without gravity, so only code moves the press, while trigger events still
        // fire.
        if (rigidbody == null)
        {
            transform.gameObject.AddComponent<Rigidbody>();
            rigidbody.useGravity = false;
            rigidbody.isKinematic = true;
        }

        if (transform.collider == null)
        {
            AddCollider();
        }
        // Damage data comes from the organ table row keyed 300, the same id passed to
        // AttackPlayer; a missing row leaves damage and effect at 0.
        m_organDataTable = ioo.protoManager.ProtoOrgan_InfoMgrTable.get(300);

        this.state = PressureState.FIREST;
    }
    void AddCollider()
    {

        // The first collider stays solid. The second becomes a trigger shrunk to 90% of its size,
        // for example from 2 x 2 x 2 to 1.8 x 1.8 x 1.8, so it lies inside the solid one.
        this.AddBoxColliderAsChildrenBounds();
        BoxCollider b = this.AddBoxColliderAsChildrenBounds();
        b.isTrigger = true;
        b.size *= 0.9f;
    }
    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player")
        {
            Singleton<OrganManager>.instance.curOrganId = (int)OrganState.pressure;
            Singleton<UnitManager>.instance.mainPlayer.state = 15;

            float ratio = 0.0f;
            // ratio comes from the player's genius only when that genius is nonzero and its type
            // is beHurt; otherwise the damage is not reduced.
            if (Singleton<UnitManager>.instance.mainPlayer.heroData.genius != 0
                && Singleton<ProtoManager>.instance.ProtogeniusMgrTable.get(Singleton<UnitManager>.instance.mainPlayer.heroData.genius).type ==
                                                         (int)PassiveSkilleEffectType.beHurt)
            {
                ratio = Singleton<ProtoManager>.instance.GetGeniusCoefficient(Singleton<UnitManager>.instance.mainPlayer.heroData.genius,
                                                        Singleton<UnitManager>.instance.mainPlayer.heroData.geniusLv);
            }

            // Damage is the given percentage of maximum health, reduced by ratio and truncated:
            // hpmax 1000, organ_Hurt 20 and ratio 0.25 give 1000 * 0.2 * 0.75 = 150.
            int value = m_organDataTable == null ? 0 : (int)(ioo.unitManager.mainPlayer.heroData.hpmax * (m_organDataTable.organ_Hurt / 100f) * (1 - ratio));
            AttackPlayer(value, m_organDataTable == null ? 0 : m_organDataTable.effect_ID, 300);
        }
    }
    void OnTriggerExit(Collider coll)
    {
        if (coll.tag == "Player")
        {
            // Leaving the trigger clears the active organ id set on entry.
            Singleton<OrganManager>.instance.cleanCurOrganId();
        }
    }
}
