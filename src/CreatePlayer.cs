using UnityEngine;

/// <summary>
/// Spawns the player once, after the version check reports the newest version.
/// </summary>
public class CreatePlayer : MonoBehaviour
{
    private bool _bInit;
    void Start()
    {
    }


    void Update()
    {
        if (!_bInit)
        {
            if (Singleton<VersionUpdate>.instance.GetVersionDwonState() == VERSION_STATE.VERSION_IS_NEWEST)
            {
                // Logged in, the room join opens TCP to the gate and goes to the server instead of a
                // local spawn; otherwise the player spawns at this object's pose and the camera follows it.
                if (ioo.LoginClass.bEnterGame)
                {
                    ulong roleid = ioo.roleAttrManager.roleid;
                    Singleton<TeamFightManager>.instance.send_jjc_join_room_c2s(roleid);
                }
                else
                {
                    Singleton<UnitManager>.instance.firstInitPlayer(transform.position, transform.forward);
                    var cameraController = Singleton<UIManager>.instance.mainCamera.GetComponent<CameraController>();
                    cameraController.target = Singleton<UnitManager>.instance.mainPlayer.transform;
                }
                // Set in both branches so this runs once, even before an online join is answered.
                _bInit = true;
            }
            
        }
    }
}
