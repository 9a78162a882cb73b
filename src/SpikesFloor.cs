/*
 * Spike trap that rises and falls in an endless cycle and damages the main player on contact.
 * Initial stores the rest position, turns the collider into a trigger with a kinematic,
 * gravity-free rigidbody, loads the organ data for id 301 and sets state to UP. Because the state
 * setter calls Begin, each assignment starts a move. UP and DOWN each schedule the opposite state
 * after their wait time, so the floor keeps cycling, while STOP snaps it back and resets the
 * shared contact count.
 */
using UnityEngine;

public class SpikesFloor : MyOrgan, IOrgan 
{
    public enum SpikesFloorState
    { 
        UP,DOWN,STOP
    }
    public Vector3 _Up = new Vector3(0, 1.2f, 0);
    public Vector3 _Down = new Vector3(0, -1.2f, 0);
    public float _upSpeend = 0.1f;
    public float _downSpeend = 0.1f;
    public float _upWaitTime = 1f;
    public float _downWaitTime = 2f;
    public string audioName = "Effect_SP_zhenci_sd";

    /// <summary>
    /// Shared by every spike floor: it counts how many spike triggers the player is inside, and the
    /// organ id is cleared only when it drops below 1.
    /// </summary>
    public static int count = 0;
    SpikesFloorState _state = SpikesFloorState.STOP;
    Vector3 _initialPosition = Vector3.zero;
    public override void Initial()
    {
        base.Initial();
        _initialPosition = this.transform.position;
        this.collider.isTrigger = true;
        // A rigidbody on the spikes lets trigger events fire against colliders that have none;
        // making it kinematic keeps physics from moving it.
        this.gameObject.AddComponent<Rigidbody>();
        this.rigidbody.useGravity = false;
        this.rigidbody.isKinematic = true;
        m_ID = 301;
        InitializeDataTable(m_ID);
        state = SpikesFloorState.UP;
    }
    public override void Restore()
    {
        base.Restore();
    }
    public override void _Update()
    {

    }
    public SpikesFloorState state 
    {
        get { return _state; } 
        set
        {
            _state = value;
            Begin(_state);
        }
    }
    private void Begin(SpikesFloorState s)
    {
        switch (s)
        {
            case SpikesFloorState.UP:
                // Targets are relative to the current position, so with the default offsets of
                // plus and minus 1.2 each full cycle returns the spikes to where they started.
                this.MoveTo(_Up + this.transform.position, _upSpeend, delegate {

                    Invoke("OnUpOver", _upWaitTime);
                   
                });
                break;
            case SpikesFloorState.DOWN:
                this.MoveTo(_Down + this.transform.position, _downSpeend, delegate {
                    Invoke("OnDownOver", _downWaitTime);
                });
                break;
            case SpikesFloorState.STOP:
                this.transform.position = _initialPosition;
                Singleton<OrganManager>.instance.cleanCurOrganId();
                count = 0;
                break;
        }
    }
    private void OnUpOver()
    {
        if (ioo.unitManager.mainPlayer != null)
        {
            // The sound plays only when the player is within 10 units, but the cycle continues
            // either way.
            if (Vector3.Distance(ioo.unitManager.mainPlayer.transform.position, this.transform.position) < 10f)
            {
                Singleton<AudioManager>.instance.PlayShort(audioName, false, false);
            }
        }
        state = SpikesFloorState.DOWN;
    }
    private void OnDownOver()
    {
        state = SpikesFloorState.UP;
    }
    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player")
        {
            count++;
            Singleton<OrganManager>.instance.curOrganId = 301;
            if (ioo.unitManager.mainPlayer.state != 15 && ioo.unitManager.mainPlayer != null && ioo.unitManager.mainPlayer.state != 22 && Singleton<OrganManager>.instance.curOrganId == 301)
            {
                // State 15 is set before damage is dealt, and entry is skipped while the player is
                // already in state 15 or in state 22, so the spikes do not hit again while the
                // player stays in state 15.
                ioo.unitManager.mainPlayer.state = 15;

                float coefficient = 0;
                if (Singleton<UnitManager>.instance.mainPlayer.heroData.genius != 0 && Singleton<ProtoManager>.instance.ProtogeniusMgrTable.get(Singleton<UnitManager>.instance.mainPlayer.heroData.genius).type == 5)
                {
                    coefficient = Singleton<ProtoManager>.instance.GetGeniusCoefficient(Singleton<UnitManager>.instance.mainPlayer.heroData.genius, Singleton<UnitManager>.instance.mainPlayer.heroData.geniusLv);
                }

                // Damage is a percentage of max HP, reduced by a type 5 genius: hpmax 1000,
                // organ_Hurt 10 and coefficient 0.2 give 1000 × 0.1 × 0.8 = 80.
                int damage = dataTable == null ? 0 : (int)(ioo.unitManager.mainPlayer.heroData.hpmax * (dataTable.organ_Hurt / 100f) * (1f - coefficient));
                AttackPlayer(damage, dataTable.effect_ID, m_ID);
            }
        }
    }
    void OnTriggerExit(Collider coll)
    {
        if (coll.tag == "Player")
        {
            count--;
            if (count < 1)
            {
                Singleton<OrganManager>.instance.cleanCurOrganId();
            }
        }
    }


    public int m_ID
    { get; set; }
}
