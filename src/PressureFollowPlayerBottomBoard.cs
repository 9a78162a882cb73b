/*
 * Carries the player on a moving board. While a Player-tagged collider stays in the trigger, the
 * board keeps a reference to it and parents it when it is above the board; _Update then keeps it
 * grounded at the top of the board's renderer bounds every frame. Leaving the trigger unparents
 * the player and restores gravity and scale.
 */
using UnityEngine;
[AddComponentMenu("Organ/PressureFollowPlayerBottomBoard")]
public class PressureFollowPlayerBottomBoard : MyOrgan,IOrgan {

    public int m_ID { get; set; }

    private PlayerController _obj;

    public float fault_tolerant = 0.1f;

    public override void Initial()
    {
        base.Initial();
        this.collider.isTrigger = true;
        this.gameObject.layer = LayerMask.NameToLayer("Terrain");
    }
    void OnTriggerStay(Collider coll)
    {
        if (coll.gameObject.tag != "Player")
        {
            return;
        }

        // _obj is set on every stay, before the side check, so _Update pins the player whether or
        // not the check passes.
        _obj = coll.gameObject.GetComponent<PlayerController>();

        if (CheckPlayerLinOnBoard(_obj.transform))
        {
            _obj.transform.parent = transform;
        }
    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag != "Player")
        {
            return;
        }

        if (_obj)
        {
            _obj.transform.parent = null;
			_obj.bUseGravityf    = true;
			_obj.transform.localScale = Vector3.one;
            _obj = null;
        }
    }

    public override void _Update()
    {
        if (_obj)
        {
            _obj.bIsGrounded = true;
            _obj.transform.position = new Vector3(_obj.transform.position.x, renderer.bounds.max.y, _obj.transform.position.z);
        }
    }

    bool CheckPlayerLinOnBoard(Transform target)
    {
        // A dot product above zero means the player's pivot lies on the side the board's up axis
        // points to. For example, with up = (0, 1, 0), any pivot higher than the board's pivot
        // counts, however far to the side.
        Vector3 dir = Vector3.Normalize(target.position - transform.position);
        if (Vector3.Dot(transform.up, dir) > 0)
        {
            return true;
        }
        return false;
    }
}
