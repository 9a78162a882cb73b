/*
 * The top of a ladder for the Profession 2 player. _Update makes the collider a trigger for that
 * profession and a solid block for others. While the player stays inside, movement is blocked and
 * a 0.1 second timer starts BeginDownLadder. That either starts the climb down or, if the player
 * is already climbing, finishes it. SetLadderProp applies only the LadderProp fields that were
 * set, and leaving the trigger restores gravity and movement.
 */
using UnityEngine;

public class DownLadder:MyOrgan,IOrgan {
	#region Temple
	private float timerBOTTOM = 0.1f;
    private float aniTimer = 0.2f;
    private bool iscorrect = true;

    public int m_ID
    {
        get;
        set;
    }
	public Transform targetPoint;
    private LadderProp ladderProp;

	public override void _Awake ()
	{
        currObj = this;
    }

	public override void Initial ()
	{
        if (_isInitial)
        {
            return;
        }
        base.Initial();
        enabled = true;
        // A kinematic Rigidbody without gravity lets the trigger callbacks fire without the ladder
        // moving.
        if (rigidbody == null)
        {
            gameObject.AddComponent<Rigidbody>();
            rigidbody.useGravity = false;
            rigidbody.isKinematic = true;
        }
    }

	public override void Restore ()
	{
        ladderProp = null;
		enabled = false;	
        base.Restore();
    }

	private void OnTriggerStay (Collider coll)
	{
        if (coll.tag.Equals("Player") && Singleton<UnitManager>.instance.mainPlayer.Profession == 2)
        {
            Singleton<UnitManager>.instance.mainPlayer.mover.DontMove(true);

            iscorrect = true;
            // While ClimbStart or ClimbFinish plays, the timer is frozen, so a climb cannot be
            // retriggered mid-animation.
            if (Singleton<UnitManager>.instance.mainPlayer.presenter.IsPlayThisAction("ClimbStart") || Singleton<UnitManager>.instance.mainPlayer.presenter.IsPlayThisAction("ClimbFinish"))
            {
                return;
            }
            LadderProp.ladderState = true;
            // The timer carries over between frames; at 60 fps the climb starts after about 6
            // frames inside the trigger.
            timerBOTTOM -= Time.deltaTime;
            if (timerBOTTOM <= 0)
            {
                timerBOTTOM = 0.1f;
                BeginDownLadder();
            }
        }
    }


	private void OnTriggerExit (Collider coll)
	{
        if (coll.tag.Equals("Player") && Singleton<UnitManager>.instance.mainPlayer.Profession == 2)
        {
			Singleton<UnitManager>.instance.mainPlayer.bUseGravityf = true;
			Singleton<UnitManager>.instance.mainPlayer.mover.DontMove(false);
		}
	}

	#endregion
	#region Methois

    public override void _Update()
	{
        if (Singleton<UnitManager>.instance.mainPlayer != null)
        {
            if (Singleton<UnitManager>.instance.mainPlayer.Profession != 2)
            {
                collider.isTrigger = false;
            }
            else
            {
                collider.isTrigger = true;
            }
        }
	}

	private void BeginDownLadder ()
	{
        ladderProp = new LadderProp();
        ladderProp.tran = transform;
        // Already climbing means this is the finish: gravity off, the organ id is cleared and the
        // player faces the ladder. Otherwise the climb starts facing targetPoint, with player
        // state 20 and organ id 402.
        if (Singleton<UnitManager>.instance.mainPlayer.presenter.IsPlayThisAction("Climb"))
        {
            Singleton<UnitManager>.instance.mainPlayer.bUseGravityf = false;
            ladderProp.aniName = "ClimbFinish";
            ladderProp.isCleanCurOrganId = true;
            ladderProp.playerRot = transform.eulerAngles;
        }
        else
        {
            ladderProp.playerRot = targetPoint.eulerAngles;
            ladderProp.aniName = "ClimbStart";
            ladderProp.playerState = 20;
            ladderProp.organID = 402;
        }
        SetLadderProp(ladderProp);
    }

    private void SetLadderProp(LadderProp p)
    {
        if (p == null)
        {
            return;
        }
        // Zero, a zero vector and an empty name each mean "not set", so those fields are skipped.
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

	#endregion
}
