/*
 * Shows a special score popup and reports its data to panelFightFunction through
 * SpecialScoreEffectEnd 1.5 seconds after StartCountTime.
 */
using UnityEngine;
using System.Collections;

public class SpecialScoreObj : MonoBehaviour {
	private const float _SHOW_TOTAL_TIME=1.5f;	
	

	public GameObject HintLabel;
	public GameObject HintNum;
	public UISprite HintSprite;

	public GameObject Score;

	public panelFightFunction.SpecialScoreStruct data;
	// Use this for initialization
	void Start () {
		Score.GetComponent<UILabel>().bitmapFont= ioo.uiManager.GetFontResource("Font_Orange");
		HintNum.GetComponent<UILabel>().bitmapFont= ioo.uiManager.GetFontResource("Font_White");
	}
	public void StartCountTime()
	{
		// Stopping by string name works because the coroutine is started by name, so a restart
		// cancels the earlier pending notice.
		StopCoroutine("timeCounter");
		StartCoroutine("timeCounter");
	}
	IEnumerator timeCounter()
	{
		yield return new WaitForSeconds(_SHOW_TOTAL_TIME);
		Singleton<panelFightFunction>.instance.SpecialScoreEffectEnd(data);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
