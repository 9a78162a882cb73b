/*
 * A sand floor trigger that records organ id 101 and this floor's name on entry and clears the id
 * on exit only if this floor is still recorded. When bChangePlayerBySandFloor is set, one entry
 * just resets that flag instead.
 */
using UnityEngine;

public class FloorSand : MonoBehaviour,IOrgan
{

    public int m_ID
    {
        get;
        set;
    }
    [SerializeField]
    float moveSpeend;

    public float m_moveSpeend
    {

        get { return moveSpeend; }
        set { moveSpeend = value; }

    }

    void Start()
    {

    }


    void OnTriggerEnter(Collider coll)
    {

		if (coll.tag == "Player") {

			if(Singleton<UnitManager>.instance.bChangePlayerBySandFloor)
			{
				Singleton<UnitManager>.instance.bChangePlayerBySandFloor = false;

			}
			else
			{
				Singleton<OrganManager>.instance.curOrganId = 101;
				Singleton<OrganManager>.instance.curSandGroundName = gameObject.name;
			}
		}
    }

	void OnTriggerExit(Collider coll)
	{
		
		if (coll.tag == "Player" && Singleton<OrganManager>.instance.curSandGroundName == gameObject.name) {
			Singleton<OrganManager>.instance.cleanCurOrganId ();
		}
		
	}

	void Update () {
	
	}

}
