/*
 * Moves a platform back and forth by alternating two offsets, each with its own move and wait
 * time, and carries the player by parenting. Initial builds a trigger box from the children, adds
 * a kinematic Rigidbody and enters MOVE. Setting currState runs SetState: MOVE calls MoveTo, whose
 * completion sets WAIT. WAIT schedules Wait, which sets MOVE again, until STOP cancels the pending
 * Wait and the move.
 */
using UnityEngine;

/// <summary>
/// 平台移动器
/// </summary>
[AddComponentMenu("Organ/NewMoveTerrace")]
public class MoveTerrace : MyOrgan, IOrgan
{
	/// <summary>
	/// 状态，移动状态和等待状态
	/// </summary>
	public enum State
	{
		MOVE,
		WAIT,
		STOP,
    }

	/// <summary>
	/// 对应第一个移动点的X,Y,z坐标值
	/// </summary>
	public Vector3 firstPoint;

	/// <summary>
	/// 对就第一个移动点的移动时间（以秒为单位）
	/// </summary>
	public float firstMoveTime;

	/// <summary>
	/// 对应第一个移动点移动结束之后的等待时间（以秒为单位）
	/// </summary>
	public float firstWaitTime;

	/// <summary>
	/// 对应第二个移动点的X,Y,z坐标值
	/// </summary>
    public Vector3 secondPoint;
	/// <summary>
	/// 对就第二个移动点的移动时间（以秒为单位）
	/// </summary>
    public float secondMoveTime;
	/// <summary>
	/// 对应第二个移动点移动结束之后的等待时间（以秒为单位）
	/// </summary>
    public float secondWaitTime;
	private PlayerController _player;
	private MoveTerrace.State _currState;
	private Vector3 currMoveDir;
	private float currMoveTime;
	private float currWaitTime;
	private bool isFirst = true;

    public MoveTerrace()
    {
    }

    /// <summary>
    /// The property is write-only, and each assignment reruns SetState even if the value is
    /// unchanged.
    /// </summary>
    public MoveTerrace.State currState
    {
        set
        {
            this._currState = value;
            this.SetState(this._currState);
        }
    }

	private void SetState(MoveTerrace.State s)
	{
		switch (s) 
		{
		case MoveTerrace.State.MOVE:
			if (this.isFirst) 
			{
				// Targets are relative to the current position, so offsets add up: (0,2,0) then
				// (0,-2,0) brings the platform back to its start.
				this.currMoveDir = base.transform.position + this.firstPoint;
				this.currMoveTime = this.firstMoveTime;
				this.currWaitTime = this.firstWaitTime;
			}
			else
			{
				this.currMoveDir = base.transform.position + this.secondPoint;
				this.currMoveTime = this.secondMoveTime;
				this.currWaitTime = this.secondWaitTime;
			}
			// Flipped after reading, so moves alternate first, second, first.
			this.isFirst = !this.isFirst;
			this.MoveTo(this.currMoveDir, this.currMoveTime, delegate
			{
				this.currState = MoveTerrace.State.WAIT;
			}
			);
			break;
		case MoveTerrace.State.STOP:
			base.CancelInvoke("Wait");
			this.StopMove();
			break;
		case MoveTerrace.State.WAIT:
			base.Invoke("Wait", this.currWaitTime);
			break;
		}
	}

	public override void _Update()
	{
		// Parents the player back to the platform each frame if something cleared its parent while
		// it stands here.
		if (this._player != null && this._player.transform.parent == null)
		{
			this._player.transform.parent = base.transform;
		}
	}

	private void Wait()
	{
		this.currState = MoveTerrace.State.MOVE;
	}

	private void OnTriggerEnter(Collider coll)
	{
		if (coll.tag == "Player") 
		{
			this._player = coll.GetComponent<PlayerController>();
			this._player.transform.parent = base.transform;
		}
	}

	private void OnTriggerExit(Collider coll)
	{
		if (coll.tag == "Player") 
		{
			this._player.transform.parent = null;
			this._player = null;
		}
	}

	public override void Initial()
	{
		base.Initial();
		this.AddBoxColliderAsChildrenBounds();
		base.collider.isTrigger = true;
		BoxCollider boxCollider = (BoxCollider)base.collider;
		// Moves the box center to twice its absolute height, so a center y of -0.5 becomes 1.
		boxCollider.center = new Vector3(boxCollider.center.x, Mathf.Abs(boxCollider.center.y) * 2f, boxCollider.center.z);
		base.gameObject.AddComponent<Rigidbody>();
		base.rigidbody.useGravity = false;
		base.rigidbody.isKinematic = true;
		// Entering MOVE here starts the move and wait loop.
		this.currState = MoveTerrace.State.MOVE;
	}

	public override void Restore()
	{
		base.Restore();
		base.enabled = false;
	}

	public int m_ID { get; set; }
}
