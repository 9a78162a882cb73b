/*
 * A damage zone. While it is active and the player is inside its trigger, it calls ShangHai(1)
 * every timer seconds, and that call only logs the amount. Activating it while the player is
 * already inside hits once at once.
 */
using UnityEngine;

public class Eject : MonoBehaviour,IOrgan{
    public int m_ID
    {
        get;
        set;
    }

    [SerializeField]
    GameObject activeObj;
    public GameObject m_activeObj
    {
        get { return activeObj; }
    }

    [SerializeField]
    float waitTime;
    public float m_waitTime
    {
        get { return waitTime; }
    }

    public float timer;
    public float shangHai;

    float m_timer;

    private bool isActive, isTriggrt;
	
	void Start () {
	
	}

    void OnActive(bool ss)
    {
        isActive = ss;
        if (isActive && isTriggrt)
        {
            ShangHai(1);
        }
    }

    void ShangHai(float sh)
    {
        Debug.Log(sh);
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player")
        {
            isTriggrt = true;
        }
    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.tag == "Player")
        {
            isTriggrt = false;
        }
    }
	void Update () {

        if (isActive && isTriggrt)
        {
            m_timer -= Time.deltaTime;
            if (m_timer <= 0)
            {
                m_timer = timer;
                ShangHai(1);
            }
        }
        else {
            // Leaving or deactivating resets the countdown, so the next overlap waits a full
            // interval before the first repeat hit.
            m_timer = timer;
        }
	}
}
