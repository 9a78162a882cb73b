/*
 * An ice floor trigger. When the player enters, it copies the player's current forward direction
 * and speed onto the mover and records organ id 100 with this floor's name. On exit the id is
 * cleared only if this floor is still the recorded one, so leaving one of two overlapping ice
 * floors does not clear the other.
 */
using UnityEngine;

public class FloorIce : MonoBehaviour,IOrgan
{

    public int m_ID
    {
        get;
        set;
    }
    [SerializeField]
    float acceleratedSpeend;

    public float m_acceleratedSpeend{

        get { return acceleratedSpeend; }
        set { acceleratedSpeend = value; }

    }
    #region MonoBehaviour
    void Awake()
    {

    }
   
    void Start()
    {

    }

    void Update()
    {

      
    }
	#endregion
    void OnTriggerEnter(Collider coll){

        if (coll.tag == "Player")
        {
            // When this flag is set, the entry only resets it and marks nothing.
            if (Singleton<UnitManager>.instance.bChangePlayerByIceFloor)       //从冰面层出去  
            {
                Singleton<UnitManager>.instance.bChangePlayerByIceFloor = false;


            }
            else     // 从其他地方进入冰面层
            {
                PlayerController player = Singleton<UnitManager>.instance.mainPlayer;

                if ((bool)player)
                {
                    player.mover.curPlayerForward = player.transform.forward;
                    player.mover.curPlayerSpeed = player.PlayerSpeed;
                    
                }

                Singleton<OrganManager>.instance.curOrganId = 100;
                Singleton<OrganManager>.instance.curIceGroundName = gameObject.name;
            }
        }
    }

    void OnTriggerExit(Collider coll)
    {

        if (coll.tag == "Player" && Singleton<OrganManager>.instance.curIceGroundName == gameObject.name)
        {
            Singleton<OrganManager>.instance.cleanCurOrganId();
        }

    }
}
