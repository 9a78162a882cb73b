/*
 * Spins the object by rotationVect every frame unless dontRotation is set, and carries the player
 * along by parenting the player to the board while it is inside the trigger.
 */
using UnityEngine;

public class RotationBoard : MonoBehaviour, IOrgan 
{
    public Vector3 rotationVect;
    public bool dontRotation;

	void Start () 
    {
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (!dontRotation)
        {
            // The rotation is applied per frame, not scaled by time, so the spin speed follows the
            // frame rate.
            transform.Rotate(rotationVect);
        }
	}
    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            coll.transform.parent = this.transform;
        }
    }
    void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            // Exit sets the player's parent to none, not back to any earlier parent.
            coll.transform.parent = null;
        }
    }

    public int m_ID
    { get; set; }
}
