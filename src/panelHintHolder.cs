/*
 * Keeps a pool of floating combat hint widgets cloned from the HintInstance template and sets one
 * up for each event: damage numbers, HP, MP, gold and rage gains, kill icons and buff names.
 * _getHint takes a hint out of _listHints and refills the list through InitHint when it is empty.
 * SetHintLabel_Fight or SetHintLabel_Buff then places the hint at the event's world position, sets
 * its text, font, sprite and TweenPosition path, and activates it. ResetHintLabel deactivates a
 * shown hint, rewinds its tweens, restores the template texts cached in Start and puts it back in
 * the pool. Start must therefore have run before any reset.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;

public class panelHintHolder : MonoBehaviour
{
	/// <summary>
	/// Font sizes for the main label: 60 is used only for critical hits on NPCs, and 40 for every
	/// other numeric hint.
	/// </summary>
	const int _HINT_BIGFONT_SIZE = 60;
	const int _HINT_NORMAL_SIZE = 40;
	/// <summary>
	/// Resource names passed to setLabelFont, which looks them up through UIManager. Several keys
	/// name the same resource; for example, the normal-attack, same-type and NPC-HP-loss fonts all
	/// name Font_White.
	/// </summary>
	static string _FONT_NORMAL = "Font_Heiti";
	static string _FONT_WHITE_SMALL = "Font_Score";
	static string _FONT_CRIT = "Font_Orange";
	static string _FONT_NORMAL_ATTACK = "Font_White";
	static string _FONT_GET_HURT = "Font_Red";
	static string _FONT_SAME_TYPE = "Font_White";
	static string _FONT_YELLOW = "Font_Yellow";
	
	static string _Font_PLAYER_ADDHP = "Font_Heiti";
	static string _Font_PLAYER_LOSEHP = "Font_Red";	
	static string _Font_NPC_LOSEHP = "Font_White";	
	
	/// <summary>
	/// Set in Awake and read through the instance property, which returns null until an instance
	/// has woken.
	/// </summary>
	static panelHintHolder _instance;
	
	/// <summary>
	/// Template that InitHint clones; Start also reads its HP, gold and rage labels to capture
	/// their original text.
	/// </summary>
	public GameObject				HintInstance;
	Camera							_mainCamera;
	Camera							_UICamera;
	/// <summary>
	/// Number of clones each InitHint call adds. With the default of 30 they are named HintLabel_1
	/// to HintLabel_30, and every refill from _getHint adds another 30.
	/// </summary>
	public int						InitLabelNumber			= 30;
	/// <summary>
	/// Vertical travel in local UI units: the tween starts Hint_Distance/2 below the anchor and
	/// ends Hint_Distance above it, so with 80 a hint rises from y-40 to y+80.
	/// </summary>
	public float  					Hint_Distance 			= 80.0f;
	/// <summary>
	/// Horizontal travel used only by AOEKill hints, which slide 250 units to the right instead of
	/// rising.
	/// </summary>
	public float  					Hint_Distance_Far 		= 250.0f;
	/// <summary>
	/// Hints ready for use. _getHint removes from this list and ResetHintLabel adds to it, so a
	/// hint that is on screen is not in the list.
	/// </summary>
	List<HintObject>				_listHints 				= new List<HintObject>();

	/// <summary>
	/// Template text with its literal "num" placeholder. The gold, HP-percent and rage branches
	/// replace "num" inside the label's current text, so these copies let ResetHintLabel put the
	/// placeholder back before the hint is reused.
	/// </summary>
	string							NormalContent_HP;
	string							NormalContent_Gold;
	string							NormalContent_Angry;

	/// <summary>
	/// Channels are written in 0–255 and divided by 255 to get Unity's 0–1 range; for example,
	/// 252/255 ≈ 0.988.
	/// </summary>
	Color							_sameTypeColorTop		= new Color(252/255.0f,1.0f,124/255.0f);
	Color							_sameTypeColorBottom	= new Color(224/255.0f,14/255.0f,0/255.0f);
	Color							_diffTypeColorBottom	= new Color(178/255.0f,178/255.0f,178/255.0f);
	
	public float _HEIGHT_ADD_VALUE = 0.5f;

    /// <summary>
    /// 单件实体
    /// </summary>
    public static panelHintHolder instance
    {
		get
		{
			return _instance;
		}
	}
	
	/// <summary>
	/// 生命周期
    /// 唤醒和初始化
    /// </summary>
	void Awake()
    {
		// The last Awake to run takes the singleton slot. The pool starts empty, so the first
		// _getHint call fills it.
		_instance = this;	
		_mainCamera = Singleton<UIManager>.instance.mainCamera;
		_UICamera = Singleton<UIManager>.instance.uiCamera;
		_listHints.Clear();
	}

    /// <summary>
    /// Keeps the untouched template text of the HP, gold and rage labels, including the "num"
    /// placeholder, so ResetHintLabel can restore it on reused hints.
    /// </summary>
    void Start()
    {
		// Reads from the template itself rather than from a clone, so the text is untouched.
		// HintInstance must be assigned by the time Start runs.
		NormalContent_HP = HintInstance.transform.Find("HintHPLabel").GetComponent<UILabel>().text;
		NormalContent_Gold = HintInstance.transform.Find("HintGoldSongti").GetComponent<UILabel>().text;
		NormalContent_Angry = HintInstance.transform.Find("HintAngryLabel").GetComponent<UILabel>().text;
	}


    /// <summary>
    /// 重置Hint标签内容框
    /// </summary>
    public void ResetHintLabel( GameObject obj )
    {
		// Deactivating first keeps the rewound tweens idle until the hint is shown again.
		// Re-enabling both tweens here only arms them for the next activation, including a scale
		// tween that a currency branch switched off.
		obj.SetActive(false);
		TweenPosition t= obj.GetComponent<TweenPosition>();
		t.ResetToBeginning ();
		t.enabled = true;
		
		TweenScale s= obj.GetComponent<TweenScale>();
		s.ResetToBeginning();
		s.enabled = true;
			
		// Moves the hint back to the holder's origin; the next SetHintLabel call sets the event's
		// world position anyway.
		obj.transform.localPosition = Vector3.zero;
		UILabel lHintTips 	= obj.transform.Find ("HintLabel").gameObject.GetComponent<UILabel>();
		UISprite sHintBg 	= obj.transform.Find ("HintBG").gameObject.GetComponent<UISprite>();
		UILabel lHintHp 	= obj.transform.Find ("HintHPLabel").gameObject.GetComponent<UILabel>();
		UILabel lHintGold 	= obj.transform.Find ("HintGoldSongti").gameObject.GetComponent<UILabel>();
		UILabel lHintAngry 	= obj.transform.Find ("HintAngryLabel").gameObject.GetComponent<UILabel>();
		UILabel lHint 		= obj.transform.Find ("HintSongti").gameObject.GetComponent<UILabel>();
			
		// A new record wrapping the same GameObject is queued, not the record handed out earlier.
		// Each call adds one entry, so resetting the same object twice queues it twice and it
		// could be handed to two events.
		HintObject _hintObj	= new HintObject();
		_hintObj.Target			= obj;
		_hintObj.Target_BG		= sHintBg;
		_hintObj.Target_Label	= lHintTips;
		_hintObj.Target_Tween	= t;
		_hintObj.Target_TweenScale= s;
		_hintObj.Target_GoldLabel = lHintGold;
		_hintObj.Target_HPLabel = lHintHp;
		_hintObj.Target_AngryLabel = lHintAngry;
		_hintObj.HintLabel 		= lHint;
				
		// Sub-labels are hidden so a reused hint shows only what the next branch turns on. The
		// main label and background are left alone because every branch sets them itself.
		lHintHp.gameObject.SetActive(false);
		lHintGold.gameObject.SetActive(false);
		lHintAngry.gameObject.SetActive(false);
		lHint.gameObject.SetActive(false);

		// Restores the "num" placeholder that Replace consumed. Without this, a reused gold,
		// HP-percent or rage hint would keep the old amount and find nothing to replace.
		lHintGold.text = NormalContent_Gold;
		lHintHp.text = NormalContent_HP;
		lHintAngry.text = NormalContent_Angry;

		_listHints.Add(_hintObj);			
	}

    /// <summary>
    /// 隐藏内容框
    /// </summary>
    public void InitHint()
    {
		
		// Runs from 1 to InitLabelNumber inclusive, adding exactly InitLabelNumber hints. If the
		// value is zero or less it adds none, and _getHint then returns null.
		for ( int i = 1 ; i <= InitLabelNumber ; i++ )
        {
			GameObject _obj = Instantiate( HintInstance ) as GameObject;
			// Parented to the holder with position zero and scale one, so clones sit at the
			// holder's origin in its UI space.
			_obj.transform.parent = gameObject.transform;
			_obj.transform.localPosition = Vector3.zero;
			_obj.transform.localScale = Vector3.one;
			_obj.name = "HintLabel_" + i.ToString();
				
				
			TweenPosition t= _obj.GetComponent<TweenPosition>();
			t.enabled = false;
			
			TweenScale s= _obj.GetComponent<TweenScale>();
			s.enabled = false;
			
				
			// Activating once with both tweens disabled runs the clone's first-activation setup
			// without playing them. The clone is then parked inactive with the tweens re-enabled,
			// so they run only when a SetHintLabel call activates it.
			_obj.SetActive(true);
			_obj.SetActive(false);
			t.enabled = true;
			s.enabled = true;
				
			// These lookups depend on the child names in the template; if a child is renamed, Find
			// returns null and the .gameObject access throws.
			UILabel lHintTips 	= _obj.transform.Find ("HintLabel").gameObject.GetComponent<UILabel>();
			UISprite sHintBg 	= _obj.transform.Find ("HintBG").gameObject.GetComponent<UISprite>();
			UILabel lHintHp 	= _obj.transform.Find ("HintHPLabel").gameObject.GetComponent<UILabel>();
			UILabel lHintGold 	= _obj.transform.Find ("HintGoldSongti").gameObject.GetComponent<UILabel>();
			UILabel lHintAngry 	= _obj.transform.Find ("HintAngryLabel").gameObject.GetComponent<UILabel>();
			UILabel lHint 		= _obj.transform.Find ("HintSongti").gameObject.GetComponent<UILabel>();
			
			
			HintObject _hintObj = new HintObject();
			_hintObj.Target 		= _obj;
			_hintObj.Target_BG 		= sHintBg;
			_hintObj.Target_Label 	= lHintTips;
			_hintObj.Target_Tween	= t;
			_hintObj.Target_TweenScale= s;
			_hintObj.Target_HPLabel = lHintHp;
			_hintObj.Target_GoldLabel = lHintGold;
			_hintObj.Target_AngryLabel = lHintAngry;
			_hintObj.HintLabel 		= lHint;
			_listHints.Add(_hintObj);
		}
	}

    /// <summary>
    /// 设置Hint提示内容
    /// </summary>
    public void SetHintLabel_Buff( HintLabelData data, Protobuff_asset protoData)
    {
		// Data of any other type is ignored, and no hint is taken from the pool.
		if (data.type != HintLabelData.HintType.Buff) 
		{
			return;
		}

		HintObject _hint = _getHint();
		// Buff hints show their text on the HintSongti label instead, so the main label is cleared
		// and the background sprite is hidden.
		_hint.Target_Label.text = string.Empty;
		_hint.Target_BG.gameObject.SetActive(false);
		// The world position is set first and localPosition read afterwards, so the tween
		// endpoints are the anchor in the holder's local space. In the other order, the path would
		// be built from the hint's previous position.
		_hint.Target.transform.position = data.position;
		_hint.Target_Tween.from 	= new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y - Hint_Distance * 0.5f, 0);
		
		// TopLeft drifts diagonally, e.g. from (x, y-40) to (x-80, y+80); any other value rises
		// straight up.
		if (data.flyingPos == HintLabelData.FlyingPos.TopLeft) {
			_hint.Target_Tween.to 	= new Vector3(_hint.Target.transform.localPosition.x - Hint_Distance, _hint.Target.transform.localPosition.y + Hint_Distance, 0);
			}
		else {
			_hint.Target_Tween.to 	= new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);
			}
		
		// The text is the language-table entry whose key is protoData.hintID.
		_hint.HintLabel.text = ioo.protoManager.ProtoLanguageMgrTable.get( protoData.hintID ).character; 

		// Gradient colours arrive as arrays of 0–255 channels; indices 0–2 are read and each is
		// divided by 255, so 128 becomes about 0.502.
		_hint.HintLabel.gradientTop = new Color( protoData.hint_TopColor[0]/255f,protoData.hint_TopColor[1]/255f,protoData.hint_TopColor[2]/255f );
		_hint.HintLabel.gradientBottom = new Color( protoData.hint_BottomColor[0]/255f,protoData.hint_BottomColor[1]/255f,protoData.hint_BottomColor[2]/255f );
		_hint.HintLabel.gameObject.SetActive(true);
		// Activated last, so the tweens start from the endpoints just set.
		_hint.Target.SetActive(true);
	}

    /// <summary>
    /// 设置Label字体
    /// </summary>
    public void SetHintLabel_Fight(HintLabelData data,bool bMolingSameTypeHurt = false)
    {
			
		// Each type branch below sets the label, icon and tween end point, then activates the
		// hint. When several flags are set, the first matching branch wins; an NPC hit that is
		// both immune and same-type shows only the guard icon.
		HintObject _hint = _getHint();
        UILabel lhint = _hint.Target_Label;
        UISprite spIcon = _hint.Target_BG;
        TweenPosition t = _hint.Target_Tween;
        TweenScale s = _hint.Target_TweenScale;

        _hint.Target.transform.position = data.position;
        // Every branch starts Hint_Distance/2 below the anchor, which is y-40 with the default 80.
        t.from = new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y - Hint_Distance * 0.5f, 0);
			
			
		if ( data.type == HintLabelData.HintType.NPC )
        {
			// This flag is checked before immunity and criticals and gives a plain white "-N" at
			// size 40.
			if ( bMolingSameTypeHurt )
            {
				setLabelFont(lhint, _Font_NPC_LOSEHP);
				// {0:D} prints contentNum as a plain integer, so 125 shows as "-125".
				lhint.text = "-" + string.Format("{0:D}", data.contentNum);
				lhint.fontSize = _HINT_NORMAL_SIZE;
				spIcon.gameObject.SetActive(false);
				t.to 	 	= new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);
				_hint.Target.SetActive(true);

			}
            else if (data.bIsImmune)
            {
				// Immune hits show the guard sprite and no number.
				lhint.text = string.Empty;
				spIcon.spriteName = "fight_Label_guard";
				// MakePixelPerfect sizes the sprite to its source pixels; when bUseLowAssets is
				// set, the scale is then doubled to 2.
				spIcon.MakePixelPerfect();

                if (ioo.uiManager.bUseLowAssets)
                {
					spIcon.transform.localScale = new Vector3(2,2,2);
				}
				spIcon.gameObject.SetActive(true);
				t.to = new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);

				_hint.Target.SetActive(true);
			}
            else if (data.bIsSameType)
            {
                // Same-type hits and other NPC hits are formatted alike: criticals use the crit
                // font at size 60, the rest white at size 40.
                if (data.bIsCritical)
                {
                    setLabelFont(lhint, _FONT_CRIT);
                    lhint.text = "-" + string.Format("{0:D}", data.contentNum);
                    lhint.fontSize = _HINT_BIGFONT_SIZE;
                    spIcon.gameObject.SetActive(false);
                    t.to = new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);
                }
                else
                {
                    setLabelFont(lhint, _Font_NPC_LOSEHP);
                    lhint.text = "-" + string.Format("{0:D}", data.contentNum);
                    lhint.fontSize = _HINT_NORMAL_SIZE;
                    spIcon.gameObject.SetActive(false);
                    t.to = new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);

                }
			}
            else
            {
                if (data.bIsCritical)
                {
                    setLabelFont(lhint, _FONT_CRIT);
                    lhint.text = "-" + string.Format("{0:D}", data.contentNum);
                    lhint.fontSize = _HINT_BIGFONT_SIZE;
                    spIcon.gameObject.SetActive(false);
                    t.to = new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);

                }
                else
                {
                    setLabelFont(lhint, _Font_NPC_LOSEHP);
                    lhint.text = "-" + string.Format("{0:D}", data.contentNum);
                    lhint.fontSize = _HINT_NORMAL_SIZE;
                    spIcon.gameObject.SetActive(false);
                    t.to = new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);

                }
			}
				
			// Also activates the same-type and default cases, which do not activate inside their
			// own branch.
			_hint.Target.SetActive(true);
		}
        else if (data.type == HintLabelData.HintType.PlayerOwn)
        {
			// Player hints are checked in this order: HP gain, MP change, critical, then plain
			// loss.
			if (data.bIsAddHp )
            {
				setLabelFont(lhint, _Font_PLAYER_ADDHP); 
				lhint.text = "+" + string.Format("{0:D}", data.contentNum);
				lhint.fontSize = _HINT_NORMAL_SIZE;
				spIcon.gameObject.SetActive(false);
				t.to 		= new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);
				_hint.Target.SetActive(true);

			}
			else if (data.bIsAddMP)
			{
				// MP changes can have either sign: 5 shows "+5", while 0 and -3 show "0" and "-3",
				// because only positive values get a prefix.
				setLabelFont(lhint, _FONT_YELLOW); 				
				if (data.contentNum > 0)
				{
					lhint.text = string.Format("+{0:D}", data.contentNum);
				}
				else
				{
					lhint.text = string.Format("{0:D}", data.contentNum);
				}				
				lhint.fontSize = _HINT_NORMAL_SIZE;
				spIcon.gameObject.SetActive(false);
				t.to 		= new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);
				_hint.Target.SetActive(true);
				
			}
            else if (data.bIsCritical)
            {
				// A player critical looks the same as an ordinary loss: red font at size 40,
				// rising by Hint_Distance.
				setLabelFont(lhint, _Font_PLAYER_LOSEHP); 
				lhint.text = "-" + string.Format("{0:D}", data.contentNum);
				lhint.fontSize = _HINT_NORMAL_SIZE;
				spIcon.gameObject.SetActive(false);
				t.to 		= new Vector3(_hint.Target.transform.localPosition.x, Hint_Distance + _hint.Target.transform.localPosition.y, 0);
			}
            else
            {
				setLabelFont(lhint, _Font_PLAYER_LOSEHP); 
				lhint.text = "-" + string.Format("{0:D}", data.contentNum);
				lhint.fontSize = _HINT_NORMAL_SIZE;
				spIcon.gameObject.SetActive(false);
				t.to 		= new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);
			}
				
			_hint.Target.SetActive(true);
		}
        else if (data.type == HintLabelData.HintType.AOEKill)
        {
			// AOE kill counts show as "x" plus the count, e.g. "x4", beside an icon.
			setLabelFont(lhint, _FONT_WHITE_SMALL);
			lhint.text = "x" + string.Format("{0:D}", data.contentNum);
			lhint.fontSize = _HINT_NORMAL_SIZE;
			spIcon.spriteName = "fight_Icon_bj1";
			spIcon.MakePixelPerfect();
            if (ioo.uiManager.bUseLowAssets)
            {
				spIcon.transform.localScale = new Vector3(2,2,2);
			}
			spIcon.gameObject.SetActive(true);
			t.to = new Vector3(_hint.Target.transform.localPosition.x + Hint_Distance_Far, _hint.Target.transform.localPosition.y, 0);

			_hint.Target.SetActive(true);
		}
        else if (data.type == HintLabelData.HintType.OneShotKill)
        {
			// One-shot and same-type kill hints show only an icon; the two differ just in sprite
			// name.
			lhint.text = string.Empty;
			spIcon.spriteName = "fight_Icon_bj3S";
			spIcon.MakePixelPerfect();
            if (ioo.uiManager.bUseLowAssets)
            {
				spIcon.transform.localScale = new Vector3(2,2,2);
			}
			spIcon.gameObject.SetActive(true);
			t.to = new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);
			
			_hint.Target.SetActive(true);
		}
        else if (data.type == HintLabelData.HintType.MolingSameTypeKill)
        {
			lhint.text = string.Empty;
			spIcon.spriteName = "fight_Icon_bj4S";
			spIcon.MakePixelPerfect();
            if (ioo.uiManager.bUseLowAssets)
            {
				spIcon.transform.localScale = new Vector3(2,2,2);
			}
			spIcon.gameObject.SetActive(true);
			t.to = new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);
			
			_hint.Target.SetActive(true);
		}
        else if (data.type == HintLabelData.HintType.AddHPPercent)
        {
			// Percentage, gold and rage hints use their own sub-label and keep the main label
			// empty. They force a 1-second duration and switch off the scale tween with scale
			// reset to one, so they rise without scaling.
			lhint.text = string.Empty;
			spIcon.gameObject.SetActive(false);
			_hint.Target_HPLabel.gameObject.SetActive(true);

			// Works on the label's current text, which ResetHintLabel restored from the cached
			// template; with contentNum 20, every "num" in it becomes "20".
			string _text = _hint.Target_HPLabel.text;
			string _addValue = data.contentNum.ToString();
			_text = _text.Replace("num",_addValue);
			_hint.Target_HPLabel.text = _text;

			t.to 	 	= new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);
			t.duration	= 1.0f;
			s.enabled = false;
			_hint.Target.transform.localScale = Vector3.one;
			_hint.Target.SetActive(true);
		}
        else if (data.type == HintLabelData.HintType.AddHPPercent_Single)
        {
			lhint.text = string.Empty;
			spIcon.gameObject.SetActive(false);
			_hint.Target_HPLabel.gameObject.SetActive(true);
			
			// Ignores the HP template and builds the text from language entry 95006 followed by
			// "+num%", so contentNum 15 ends in "+15%".
			string _text = ioo.protoManager.ProtoLanguageMgrTable.get( 95006 ).character + "+num%";
			string _addValue = data.contentNum.ToString();
			_text = _text.Replace("num",_addValue);
			_hint.Target_HPLabel.text = _text;
			
			t.to 	 	= new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);
			t.duration	= 1.0f;
			s.enabled = false;	
			_hint.Target.transform.localScale = Vector3.one;	
			_hint.Target.SetActive(true);
		}
        else if (data.type == HintLabelData.HintType.GetGoldCoin)
        {
			lhint.text = string.Empty;
			spIcon.gameObject.SetActive(false);
			_hint.Target_GoldLabel.gameObject.SetActive(true);
			
			// The same placeholder replacement, applied to the gold template text.
			string _text = _hint.Target_GoldLabel.text;
			string _addValue = data.contentNum.ToString();
			_text = _text.Replace("num",_addValue);
			_hint.Target_GoldLabel.text = _text;
			
			t.to 	 	= new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);
			t.duration	= 1.0f;
			s.enabled = false;
			_hint.Target.transform.localScale = Vector3.one;
			_hint.Target.SetActive(true);
		}
        else if(data.type == HintLabelData.HintType.AddAngry)
        {
			lhint.text = string.Empty;
			spIcon.gameObject.SetActive(false);
			_hint.Target_AngryLabel.gameObject.SetActive(true);
			
			// The same placeholder replacement, applied to the rage template text.
			string _text = _hint.Target_AngryLabel.text;
			string _addValue = data.contentNum.ToString();
			_text = _text.Replace("num",_addValue);
			_hint.Target_AngryLabel.text = _text;

			t.to 	 	= new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);
			t.duration	= 1.0f;
			s.enabled = false;
			_hint.Target.transform.localScale = Vector3.one;
			_hint.Target.SetActive(true);
		}
        else if(data.type == HintLabelData.HintType.ExtraGold || data.type == HintLabelData.HintType.AddHp)
        {
			// These two types take their text from panelFightFunction's GeniusProtoData.hintName,
			// not the template. ExtraGold puts the bare number in place of "num", and AddHp the
			// number with "%", so 30 becomes "30%".
			lhint.text = string.Empty;
			spIcon.gameObject.SetActive(false);
			if(data.type == HintLabelData.HintType.ExtraGold)
			{
				_hint.Target_GoldLabel.gameObject.SetActive(true);
				_hint.Target_GoldLabel.text = Singleton<panelFightFunction>.instance.GeniusProtoData.hintName;

				string _text = _hint.Target_GoldLabel.text;
				_text = _text.Replace("num",data.contentNum.ToString());
				_hint.Target_GoldLabel.text = _text;
			}
			else if(data.type == HintLabelData.HintType.AddHp)
			{
				_hint.Target_HPLabel.gameObject.SetActive(true);
				_hint.Target_HPLabel.text = Singleton<panelFightFunction>.instance.GeniusProtoData.hintName;
				string _text = _hint.Target_HPLabel.text;
				string _addValue = data.contentNum.ToString() + "%";
				_text = _text.Replace("num",_addValue);
				_hint.Target_HPLabel.text = _text;
			}

			t.to 	 	= new Vector3(_hint.Target.transform.localPosition.x, _hint.Target.transform.localPosition.y + Hint_Distance, 0);
			t.duration	= 1.0f;
			s.enabled = false;
			_hint.Target.transform.localScale = Vector3.one;
			_hint.Target.SetActive(true);
		}


	}

	/// <summary>
	/// Takes the first pooled hint and removes it from the pool, so each hint is handed out at most
	/// once until ResetHintLabel adds it back. When the pool is empty it is first refilled with
	/// another InitLabelNumber hints.
	/// </summary>
	private HintObject _getHint()
    {
        // Refills only when empty; each refill adds InitLabelNumber hints.
        if (_listHints.Count == 0)
        {
            InitHint();
        }

        // The body returns on the first pass, so this always takes index 0. It returns null only
        // if the list is still empty after InitHint.
        for (int i = 0; i < _listHints.Count; i++)
        {
            HintObject hint = _listHints[i];
            _listHints.RemoveAt(i);
            return hint;
        }

        return null;
	}
	
	/// <summary>
	/// 坐标转换
	/// </summary>
	static public Vector3 WorldToUI( Vector3 point )
	{
		// Being static, it uses Camera.main and NGUI's UICamera.currentCamera. It maps the world
		// point to screen pixels, then to UI world space, and zeroes z so the result lies on the
		// UI plane.
		Vector3 scenePoint = Camera.main.WorldToScreenPoint(point);
		Vector3 UIPoint = UICamera.currentCamera.ScreenToWorldPoint(scenePoint);
		UIPoint.z = 0;
		return UIPoint;
	}

    // 修改label上的显示字体
    private void setLabelFont(UILabel targetLabel, string fontName) 
    {
        // When the lookup gives null, the label keeps its previous font, which on a reused hint is
        // whatever the last event set.
        UIFont font = Singleton<UIManager>.instance.GetFontResource(fontName);
        if (font != null)
        {
            targetLabel.bitmapFont = font;
        }
    }

}
