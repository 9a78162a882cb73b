/*
 * Keeps a static reference to the most recently awakened instance. Its out-button handler acts
 * only when the network type is TCP: it sends the current role's leave-room message through
 * TeamFightManager and then closes the TCP connection.
 */
using UnityEngine;

public class TestFight : MonoBehaviour
{
    private static TestFight _instance = null;

    // 提供单件接口

    public static TestFight instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    void OnDestroy()
    {
    }

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    public void onButtonClick()
    {

    }

    public void onButtonClickOut()
    {
        if (Singleton<NetworkManager>.instance.NetType == NET_TYPE.TCP)
        {
            ulong curRoleID = ioo.roleAttrManager.roleid;

            Singleton<TeamFightManager>.instance.send_jjc_out_room_c2s(curRoleID);

            Singleton<NetworkManager>.instance.CloseTcp();
        }
    }

   
}
