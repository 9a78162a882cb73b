/*
 * Turns EasyJoystick touch events into movement or attack decisions and toggles the joystick and
 * its touch sprite. Awake publishes the component through the static instance and localizes one
 * label. Between OnEnable and OnDisable the handlers listen to the static joystick events. A touch
 * that ends with no move event in between sets isFight and puts the main player's
 * PlayerAiController into the attack state, while any move clears isFight. Touch start and touch
 * up are ignored unless the panelFight1 panel state is true.
 */
using UnityEngine;

public class panelJoystick : MonoBehaviour {
	
	static private panelJoystick	_instance;
	static public panelJoystick 	instance
	{
		get { return _instance; }
	}
	
	/// <summary>
	/// The joystick.
	/// </summary>
	public EasyJoystick joystick;
	
	public GameObject	easyTouchSprite;
	
	public UIPanel		nguiJoystick;
	
	[HideInInspector]
	public bool bStopShowSprite=false;
	
	public bool	_bTouchJoyStick;
	
	public bool	_bStartMoveJoystick;
	
	private float deleyTime=0.0f;
	
	public bool		isFight;
	public bool		isShowBag;
	public bool		isopenBag;
	public bool		isSurvey;
	public GameObject joyBottomArea;
	public GameObject fightArea;
	public GameObject openBagArea;

	public bool isDrogJoy;
	public bool isOnPressJoy;
	public bool isOnPressOpenBag;

	public PlayMakerFSM targetFSM;
	public GameObject openBagBtn;

	PlayerAiController player;
	private float dTime;

	private float bagTime;

	void Awake ()
	{
		_instance = this;
		SetLanguage(gameObject, "AnchorBottmRight/OpenBagBtn/UseKeyGuideLabel",40914);

	}

	/// <summary>
	/// Looks up the child at Path and sets its UILabel text from the language table entry LableID;
	/// it returns without change when the object or path is null or no child matches.
	/// </summary>
	public void SetLanguage(GameObject GameObj,string Path,int LableID)
	{
		if (GameObj==null)
		{
			return;
		}
		if (Path==null)
		{
			return;
		}
		if (GameObj.transform.FindChild(Path)==null)
		{
			return;			
		}
		UILabel Label=GameObj.transform.FindChild(Path).gameObject.GetComponent<UILabel>();
		Label.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(LableID).character;
	}

	void OnEnable()
	{
		EasyJoystick.On_JoystickMove += _handlerJoystickMove;
		EasyJoystick.On_JoystickTouchStart += handlerJoystickTouchStart;
		EasyJoystick.On_JoystickTouchUp += handlerJoystickTouchUp;
	}
	
	void OnDisable()
	{
		EasyJoystick.On_JoystickMove -= _handlerJoystickMove;
		EasyJoystick.On_JoystickTouchStart -= handlerJoystickTouchStart;
		EasyJoystick.On_JoystickTouchUp -= handlerJoystickTouchUp;
	}
	
	void Start ()
	{
		if(joystick != null && joystick.enable == true)
		{
			Singleton<UIManager>.instance.enableEasyTouch(true);
		}
		
		if(nguiJoystick != null)
		{
			joystick.nguiJoystick = nguiJoystick;
		}	
	}
	
	/// <summary>
	/// Removing a handler that is not subscribed is a no-op, so repeating the removals from
	/// OnDisable here is harmless; because the events are static, a lingering subscription would
	/// keep calling into this component.
	/// </summary>
	void OnDestroy()
	{
		// Unsubscribe
		EasyJoystick.On_JoystickMove -= _handlerJoystickMove;
		EasyJoystick.On_JoystickTouchStart -= handlerJoystickTouchStart;
		EasyJoystick.On_JoystickTouchUp -= handlerJoystickTouchUp;
	}
	
	void handlerJoystickTouchStart (MovingJoystick move)
	{
		if(!ioo.uiManager.getUIPanelState("panelFight1"))
			return;

		_bTouchJoyStick = true;
		_bStartMoveJoystick = false;
		
		SetTouchSpriteState(true,true);
	}

	public void ShowBag()	
	{
		isFight=false;
		Singleton<panelFight>.instance.openBagType=1;
		ioo.uiManager.showUIPanel("panelBagKB",2,11);
		isShowSprite(false);
		Singleton<panelFight>.instance.ShowStoryBtn.SetActive(false);
	}

	void _handlerJoystickMove (MovingJoystick move)
	{	
		isFight=false;
		
		_bStartMoveJoystick = true;
		_bTouchJoyStick = false;		
	}
	
	void handlerJoystickTouchUp (MovingJoystick move)
	{
		if(!ioo.uiManager.getUIPanelState("panelFight1"))
			return;

		// A tap is a touch start followed by a touch up with no move: touch start sets
		// _bTouchJoyStick and clears _bStartMoveJoystick, any move reverses both, and so only the
		// unmoved case attacks.
		if(_bTouchJoyStick==true && !_bStartMoveJoystick)
		{
			isFight=true;
			Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>().ChangeState(PlayerFightState.PlayerFightState_Attack);
		}

		SetTouchSpriteState(false,true);		
		_bStartMoveJoystick = false;
	}
	
	public bool isFightValue()
	{
		bool value=false;
		if(isFight){
			value=true;
		}
		return value;
	}
	
	public void isShowSprite(bool bState)
	{
		joystick.enable = bState;
		joystick.isActivated = bState;
		if(easyTouchSprite)
		{
			easyTouchSprite.SetActive(bState);
		}
	}
	
	/// <summary>
	/// The sprite is shown opposite to bState, so it hides while the joystick is touched and
	/// returns on release; isShowSprite instead shows the sprite together with the joystick.
	/// </summary>
	public void SetTouchSpriteState(bool bState,bool isActivit = true)
	{
		if(joystick != null)
		{
			joystick.enable = bState;
		}
		joystick.isActivated = isActivit;
		if(easyTouchSprite)
		{
			if(bState)
			{
				easyTouchSprite.SetActive(false);
			}
			else
			{
				easyTouchSprite.SetActive(true);
			}
		}
	}

	public void _OnDrag(GameObject obj)
	{
		dTime=0;
		bagTime=0;
		isOnPressOpenBag = false;
		isOnPressJoy = false;
	}

	/// <summary>
	/// The press timer is reset only on press down, while a release just clears the flag.
	/// </summary>
	void OnPress (GameObject go, bool state)
	{
		isOnPressJoy = state;
		if (state) {
			dTime=0;
		}
	}

	void OnPressOpenBag (GameObject go, bool state)
	{
		bagTime = 0;
		isOnPressOpenBag = state;
	}
}
