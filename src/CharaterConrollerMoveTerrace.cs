/*
 * A moving platform that shuttles between its start position and a second point, pausing at each
 * end and carrying the player when the player is inside its trigger box. Initial adds a
 * CharacterController and a trigger BoxCollider, then turns points2 from an offset into a world
 * position. Restore destroys both components, puts the platform back at its Awake position and
 * turns points2 back into an offset. _Update calls TerraceMove only while IsRun is true.
 */
using UnityEngine;

public class CharaterConrollerMoveTerrace :MyOrgan,IOrgan{

	private float m_CharaterRadius;  
	private float m_CharaterHeight; 
	public Vector3 m_CharaterCenter = Vector3.zero;
    Vector3 points1;
    public Vector3 points2;
    private Vector3 colliderCenter = Vector3.up,colliderSize = Vector3.one ;
	/// <summary>
	/// Distance per frame passed straight to Move, not scaled by Time.deltaTime, so the platform's
	/// speed depends on the frame rate.
	/// </summary>
	[Range(0,0.2f)]public float speend;
	public float waitTime;

	private CharacterController m_Controller;
	private float timer;
	private float moveTimer;
    private bool IsPlayerEnter;
    private Vector3 initiPos;
    private Vector3 moveVec;
    private bool qiehuan = true;
    private BoxCollider tri;
    public int m_ID
    {
        get;
        set;
    }

    public override void _Awake()
    {
        currObj = this;

        initiPos = transform.position;
    }

    public override void Restore()
    {
        if (!_isInitial)
        {
            return;
        }
        base.Restore();
        enabled = false;
        transform.position = initiPos;
        Destroy(m_Controller);
        Destroy(tri);
        IsPlayerEnter = false;
        // Undoes the += in Initial so the next Initial adds the offset again; e.g. offset (0,0,5)
        // at start (1,0,0) becomes (1,0,5) in Initial and returns to (0,0,5) here.
        points2 -= points1;
    }

	public override void Initial () {
        if (_isInitial)
        {
            return;
        }
        base.Initial();
		enabled = true;

        m_Controller = gameObject.AddComponent<CharacterController>();

        m_Controller.center = m_CharaterCenter; 
        m_Controller.radius = m_CharaterRadius;
        m_Controller.height = m_CharaterHeight;

        tri = gameObject.AddComponent<BoxCollider>();
        tri.center = colliderCenter;
        tri.size = colliderSize;
        tri.isTrigger = true;

        timer = waitTime;
        moveTimer = speend;
        points1 = transform.position;

        // Until here points2 holds an offset relative to the start position.
        points2 += transform.position;
        moveVec = points2;
    }

    public void SetDistance(Vector3 dis)
    {
        points1 = transform.position;

        points2 = dis;
        points2 += transform.position;
        moveVec = points2;
    }

    public void SetWaitTime(float t)
    {
        timer = t;
    }

	public override void _Update () {
        if (!IsRun)
        {
            return;
        }
        TerraceMove();
	}

	void OnTriggerEnter(Collider coll){
		if (coll.tag == "Player") {
			IsPlayerEnter = true;
		}
	}

	void OnTriggerExit(Collider coll){
		if (coll.tag == "Player") {
			IsPlayerEnter = false;
		}
	}

	void TerraceMove(){

		// Within 0.11 units counts as arrived; e.g. 0.15 away with a 0.2 step, the platform ends
		// 0.05 past the target, which is inside this band.
		if (Vector3.Distance (transform.position, moveVec) <= 0.11f) {
			timer -= Time.deltaTime;
			if (timer <= 0) {
				timer = waitTime;
				// Swaps the target to the other end once the wait at this end runs out.
				moveVec = moveVec == points1 ? points2 : points1;
			}

		} else {
			Vector3 move = (moveVec - transform.position).normalized * speend;
			m_Controller.Move (move);
			if (IsPlayerEnter) {
				// The rider gets the same step so it is carried along; it is the same world-space
				// step as the platform's own move.
				Singleton<UnitManager>.instance.mainPlayer.characterCtrl.Move(move);
			}
		}

	}
}
