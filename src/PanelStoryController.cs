/*
 * Pauses play for a story panel. Awake closes the bag panel if it is open, fires OnStoryStart,
 * marks the story as not over, hides the survey button and stops time. A player-hurt event or a
 * direct call reaches ClosePanel, which undoes each of these steps, restores the joystick and
 * camera control, and sets time back to normal.
 */
using UnityEngine;

public class PanelStoryController : MonoBehaviour
{
    private static PanelStoryController _instance;
    public static PanelStoryController instance { get { return _instance; } }

    public GameObject whitePoint;
    public TypewriterEffect typeWriter;
    bool isBegin;
	// Use this for initialization
	void Awake ()
	{
        _instance = this;
	    if(Singleton<UIManager>.instance.getUIPanelState("panelBagKB"))
	    {
	        Singleton<UIManager>.instance.DestroyUIPanel("panelBagKB");
	    }
		Singleton<EventSystemManager>.instance.ExcuteEvent("OnStoryStart", new object[] { });
		PlayerAnimController.instance.storyIsOver = false;
		Singleton<panelFight>.instance.surveyBtn.SetActive(false);
		
		Singleton<EventSystemManager>.instance.RegesterEvent("OnPlayerHurt", StopStory);
        // With timeScale at 0, Update still runs each frame, but Time.deltaTime is 0, so
        // time-based movement stops.
        Time.timeScale =0;
	}
	
	void StopStory(object[] args)
	{
        ClosePanel();
	}
    void Update()
    {
		if(panelJoystick.instance)
		{
	        panelJoystick.instance.isShowSprite(false);
			panelJoystick.instance.openBagBtn.SetActive(false);
		}
    }

    public void SetWhitePoint()
    {
        whitePoint.SetActive(true);
        whitePoint.GetComponent<TweenAlpha>().PlayForward();
    }

    public void ClosePanel()
    {
        
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnStoryEnd", new object[]{});
        Singleton<UIManager>.instance.DestroyUIPanel("PanelStoryKB");
		PlayerAnimController.instance.NewShowPanelJoystick(true);
		PlayerAnimController.instance.storyIsOver = true;
		if(Singleton<panelFight>.instance.isOnClickSurveyBtn)
		{
			Singleton<panelFight>.instance.SetSurveyBtnPos (1);	
		}
		// The handler is removed before time resumes, so a later OnPlayerHurt no longer reaches
		// this panel.
		Singleton<EventSystemManager>.instance.RemoveEvent("OnPlayerHurt");
        Time.timeScale =1;
		Camera.main.GetComponent<CameraController>().enabled = true;
    }
}
