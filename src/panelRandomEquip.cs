/*
 * Shows a card for a random bag item with localized tips. While the panel exists, Update freezes
 * time and blurs the main camera every frame. ClosePanel destroys the panel and undoes both.
 */
using UnityEngine;

public class panelRandomEquip : MonoBehaviour
{
	public AnimationCurve aniCurve;
	public GameObject cardItem;
	public GameObject phoneName;
	public GameObject closeBtn;

	void Start ()
	{
		int ID = Singleton<BagManager>.instance.RandomItem();
		cardItem.GetComponent<RandomCardItem>().SetItemInfo(ID);
		SetLang();
	}

	private void SetLang()
	{
		// Labels are localized only when a panelFight instance exists.
		if (Singleton<panelFight>.instance == null)
			return;
		Singleton<panelFight>.instance.SetLanguage(gameObject, "CardItem/TipLabel", 40435);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "CardItem/TipLabel/Label", 40479);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "CardItem/BoxTipLabel", 40480);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "CardItem/BoxTipLabel/Label", 40481);
	}
	
	void Update () 
	{
		// This is reapplied every frame, so time stays frozen and the camera blurred for as long
		// as the panel lives.
		Time.timeScale = 0;
		Camera.main.GetComponent<CameraEffect>().blurRadius = 5;
	}

	public void MoveIcon()
	{
		GetComponent<TweenPosition>().enabled = true;
		
		Singleton<DataManager>.instance.SetStoryInfo();
		
		panelJoystick.instance.openBagBtn.SetActive(false);
		panelJoystick.instance.isShowSprite(false);
	}

	public void AddOnclickEvent()
	{
		cardItem.GetComponent<BoxCollider2D>().enabled = true;
	}
	
	public void ShowCloseBtn()
	{
		closeBtn.SetActive(true);
	}

	public void ClosePanel()
	{
		Singleton<UIManager>.instance.DestroyUIPanel("panelRandomEquip");
		Time.timeScale = 1;
		Camera.main.GetComponent<CameraEffect>().blurRadius = 0;
		
		panelJoystick.instance.openBagBtn.SetActive(true);
		panelJoystick.instance.SetTouchSpriteState(false, true);
	}

	/// <summary>
	/// This only destroys the panel. Unlike ClosePanel, it leaves the time scale, the blur and the
	/// joystick buttons unchanged.
	/// </summary>
	public void OnClosePanel()
	{
		Singleton<UIManager>.instance.DestroyUIPanel("panelRandomEquip");
	}
}
