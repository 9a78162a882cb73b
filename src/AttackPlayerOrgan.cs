/*
 * Damages the main player when an object tagged Player enters this object's trigger, at most once
 * per attackInterval seconds. Initial loads the data row for organType and turns the object into a
 * kinematic, gravity-free trigger; _Update counts the cooldown down; OnTriggerEnter scales the
 * player's max HP by the row's hurt percentage, reduces it by a genius coefficient and passes the
 * result to the inherited AttackPlayer.
 */
using UnityEngine;

/**
*碰撞类伤害
*/
[AddComponentMenu("Organ/AttackPlayer")]
public class AttackplayerOrgan : MyOrgan,IOrgan
{
    /// <summary>
    /// The numeric values serve as the data-table row id and as the organ id AttackPlayer switches
    /// on.
    /// </summary>
    public enum OrganType
    {
        None = 0,
        FallOrgan = 300,
        SpikeOrgan = 301
    }
    public OrganType organType=OrganType.FallOrgan;

    /// <summary>
    /// Seconds left before another hit can land; zero or below means ready.
    /// </summary>
    private float interval;
    public float attackInterval = 2f;

    public override void Initial()
    {
        base.Initial();
        // Must run before any trigger, because OnTriggerEnter reads dataTable.organ_Hurt and
        // dataTable.effect_ID.
        InitializeDataTable((int)organType);

        if (rigidbody == null)
        {
            gameObject.AddComponent<Rigidbody>();
        }
        if (!this.collider)
        {
            gameObject.AddComponent<BoxCollider>();
        }
        this.collider.isTrigger = true;
        rigidbody.useGravity = false;
        rigidbody.isKinematic = true;
    }

    public override void _Update()
    {
        if (interval > 0f)
        {
            interval -= Time.deltaTime;
        }
    }
    
    private void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player")
        {
            if (interval > 0f)
            {
                return;
            }
            // The cooldown restarts before damage is applied.
            interval = this.attackInterval;
            // The id reported here and passed below is the configured organType.
            Singleton<OrganManager>.instance.curOrganId = (int)organType;
            Singleton<UnitManager>.instance.mainPlayer.state = 15;
            var itemEffect = 0f;
            // Only a genius whose table type is 5 lowers the damage, through its level
            // coefficient.
            if (Singleton<UnitManager>.instance.mainPlayer.heroData.genius != 0
                 &&(Singleton<ProtoManager>.instance.ProtogeniusMgrTable.get(Singleton<UnitManager>.instance.mainPlayer.heroData.genius).type == 5))
            {
                itemEffect = Singleton<ProtoManager>.instance.GetGeniusCoefficient(Singleton<UnitManager>.instance.mainPlayer.heroData.genius, Singleton<UnitManager>.instance.mainPlayer.heroData.geniusLv);
            }

            // With hpmax 1000, organ_Hurt 20 and itemEffect 0.25: 1000 × 0.2 × 0.75 = 150,
            // truncated to int.
            var damage = (int)(ioo.unitManager.mainPlayer.heroData.hpmax * (dataTable.organ_Hurt / 100f)*(1-itemEffect));
            AttackPlayer(damage, dataTable.effect_ID, (int)organType);
        }
    }

    public int m_ID { get; set; }
}
