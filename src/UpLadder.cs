/*
 * Lets the main player climb a ladder when their Profession is 2. While the player stays in the
 * trigger, it saves their gravityf once, sets it to 3 and, every 0.05 seconds, builds and applies
 * a LadderProp. A player already in the Climb action gets state 1, has the current organ id
 * cleared and is moved one unit back. Any other player is turned to the ladder's yaw, given state
 * 20 and organ id 402, and placed at bottomUp's height. Leaving the trigger restores gravity.
 */
using UnityEngine;

public class LadderProp
{   
    public static bool ladderState=false;
    public int playerState;//0默认状态
    public Vector3 playerPos;
    public Vector3 playerRot;
    public int organID;
    public bool isCleanCurOrganId;
    public bool useGravityf=true;

    public string aniName;
    public Transform tran;
}

public class UpLadder : MyOrgan,IOrgan {

    public Transform bottomUp;//是一个空的GO，主要获取position获得y方向的值，切换角色到攀爬状态。
   
    private float timerBOTTOM = 0.05f;
    LadderProp ladderProp;
    float gravityf;
    Collider thisColl;

    public override void _Awake()
    {
        currObj = this;
    }
    public override void Initial()
    {
        if (_isInitial)
        {
            return;
        }
        base.Initial(); 
        this.enabled = true;
        // A kinematic Rigidbody without gravity is added when none exists, so physics does not
        // move the ladder.
        if (base.rigidbody == null)
        {
            gameObject.AddComponent<Rigidbody>();
            rigidbody.useGravity = false;
            rigidbody.isKinematic = true;
        }
    }

    public override void Restore()
    {
        ladderProp = null;
        this.enabled = false;
        base.Restore();
    }

    void OnTriggerStay(Collider coll)
    {
        if (coll.tag.Equals("Player") && Singleton<UnitManager>.instance.mainPlayer.Profession == 2)
        {
            LadderProp.ladderState = false;
            // The value from before the ladder is saved once on entry, for OnTriggerExit to
            // restore.
            if (thisColl == null)
            {
                thisColl = coll;
                gravityf = Singleton<UnitManager>.instance.mainPlayer.gravityf;
            }
            Singleton<UnitManager>.instance.mainPlayer.gravityf = 3.0f;

            // Example: at 60 frames per second the 0.05 timer runs out every third frame, so
            // BeginUpLadder runs about 20 times a second while the player stays.
            timerBOTTOM -= Time.deltaTime;
            if (timerBOTTOM <= 0.0f)
            {
                timerBOTTOM = 0.05f;
                BeginUpLadder();
            }
        }
    }

    void OnTriggerExit(Collider coll)
    {
        // A set thisColl means gravity was saved on entry. The check keeps an exit by a player who
        // never passed the Profession test from writing the stored gravityf back.
        if (coll.tag.Equals("Player") && thisColl != null)
        {
            Singleton<UnitManager>.instance.mainPlayer.bUseGravityf = true;
            Singleton<UnitManager>.instance.mainPlayer.gravityf = gravityf;
            thisColl = null;
            ladderProp = null;
        }
    }

    private void BeginUpLadder()
    {
        ladderProp = new LadderProp();
        ladderProp.tran = transform;
        // Without bottomUp, nothing is applied, though a new LadderProp has already been stored.
        if (bottomUp == null)
        {
            return;
        }

        if (Singleton<UnitManager>.instance.mainPlayer.presenter.IsPlayThisAction("Climb"))
        {
            ladderProp.playerState = 1;
            ladderProp.isCleanCurOrganId = true;
            Vector3 offPos = Vector3.back;
            Singleton<UnitManager>.instance.mainPlayer.transform.Translate(offPos);
        }
        else
        {
            ladderProp.playerRot = new Vector3(0, transform.eulerAngles.y, 0);
            ladderProp.playerState = 20; //这个值应该是策划提供
            ladderProp.organID = 402;

            ladderProp.useGravityf = false;

            ladderProp.playerPos = new Vector3(Singleton<UnitManager>.instance.mainPlayer.transform.position.x, bottomUp.position.y, Singleton<UnitManager>.instance.mainPlayer.transform.position.z);
           
        }
        SetLadderProp(ladderProp);
    }

    void SetLadderProp(LadderProp p )
    {
        if (p == null)
        {
            return;
        }

        // Each field acts only when it differs from its default, so zero vectors, zero ids and
        // states, and an empty animation name leave the player as they are.
        if (p.playerRot != Vector3.zero)
        {
            Singleton<UnitManager>.instance.mainPlayer.transform.eulerAngles = p.playerRot;
        }
        if (p.organID != 0)
        {
            Singleton<OrganManager>.instance.curOrganId = p.organID;
        }
        if (p.isCleanCurOrganId)
        {
            Singleton<OrganManager>.instance.cleanCurOrganId();
        }
        if (p.playerState != 0)
        {
            Singleton<UnitManager>.instance.mainPlayer.state = p.playerState;
        }
        if (p.playerPos != Vector3.zero)
        {
            Singleton<UnitManager>.instance.mainPlayer.setPlayerPostion(p.playerPos);
        }
        if (!string.IsNullOrEmpty(p.aniName))
        {
            Singleton<UnitManager>.instance.mainPlayer.presenter.playActionByTrigger(p.aniName);
        }
    }

    public int m_ID { get; set; }
}
