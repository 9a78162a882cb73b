/*
 * Trigger volume that lets the player lie down at a fixed spot. When a Player-tagged collider
 * enters, the survey button is shown and LayBed is hooked to its click; when it leaves, the button
 * is hidden and the handler is removed. LayBed can also be reached through StartLay. It places the
 * player at playerPosition and playerRotation, sets up the camera, picks a random die time, raises
 * events and switches the player AI into the bed-lay state.
 */
using UnityEngine;
using System.Collections;

public class LayStateController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so with several of these in a scene it holds whichever one woke last.
    /// </summary>
    public static LayStateController _instance;
    public int lay_type = 0;
    public Vector3 camOffset;
    public Vector3 setCamPosition;
    public Vector3 playerPosition = new Vector3(0, 0, 0);
    public int minTime;
    public int maxTime;
    public Vector3 playerRotation;

    void Awake()
    {
        _instance = this;
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag != "Player")
        {
            return;
        }
        Singleton<panelFight>.instance.surveyBtn.SetActive(true);
        // Every entry adds LayBed to the click list, and OnTriggerExit removes it through
        // RemoveSurveyBtnEvent.
        Singleton<panelFight>.instance.surveyBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(LayBed));
        panelJoystick.instance.openBagBtn.SetActive(false);
        Singleton<panelFight>.instance.seeEffectBtn.SetActive(false);
    }


    void LayBed()
    {
        Singleton<panelFight>.instance.surveyBtn.SetActive(false);
        Singleton<panelFight>.instance.dieSurveyBtn.SetActive(false);
        StartCoroutine(LerpPlayerInfo());

        // Pauses CameraTrigger and moves the camera to the offset and position stored on this
        // trigger.
        CameraTrigger.isPause = true;
        CameraController.instance.isLookAtNull = true;
        CameraController.instance.offset = camOffset;
        CameraController.instance.setPosition = setCamPosition;
        PlayerAnimController.instance.StopMonstorAI(true);
        // Random.Range with ints excludes the maximum. With minTime 5 and maxTime 10 the result is
        // 5 to 9, and equal bounds return minTime. The chosen value is then broadcast with
        // OnRandomPlayerDieTime.
        PlayerAnimController.instance.playerDieTime = Random.Range(minTime, maxTime);
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnRandomPlayerDieTime", 
            PlayerAnimController.instance.playerDieTime);
        Singleton<EventSystemManager>.instance.ExcuteEvent(
            "OnSendBadLayDown", lay_type);
        Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>().ChangeState(
            PlayerFightState.PlayerFightState_BedLay, lay_type);
    }

    /// <summary>
    /// Applies the stored rotation and position to the main player after one yield, not inside the
    /// click handler.
    /// </summary>
    IEnumerator LerpPlayerInfo()
    {
		yield return new WaitForSeconds(0.0f);

        Singleton<UnitManager>.instance._mainPlayer.transform.rotation = Quaternion.Euler(playerRotation);
		Singleton<UnitManager>.instance._mainPlayer.transform.position = playerPosition;
    }
    
    void OnTriggerExit(Collider coll)
    {
        if (coll.tag != "Player")
        {
            return;
        }

        Singleton<panelFight>.instance.surveyBtn.SetActive(false);
        RemoveSurveyBtnEvent();
        panelJoystick.instance.openBagBtn.SetActive(true);
        // The see-effect button comes back only for roleTypeId 2; other roles keep it hidden after
        // leaving.
        if (Singleton<UnitManager>.instance.roleTypeId == 2)
        {
            Singleton<panelFight>.instance.seeEffectBtn.SetActive(true);
        }
    }

    public void RemoveSurveyBtnEvent()
    {
        Singleton<panelFight>.instance.surveyBtn.GetComponent<UIButton>().onClick.Remove(new EventDelegate(LayBed));
    }


    public void StartLay()
    {
        LayBed();
    }
}
