/*
 * Drives one in-battle shortcut item (type "1" or "2") and the buy button that pops up over it.
 * setItem looks up the shortcut proto, picks an effect and VIP effect id, reads the use limit and
 * wires both click handlers. Clicking the item shows the buy button with a scale tween, which
 * Update reverses after 3 unscaled seconds. The buy click either opens a not-enough-gold message
 * box and pauses time or sends a buy request. Change, called after a purchase, deducts gold,
 * advances the use count and clears the lock that Buy set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PropItem : MonoBehaviour
{
    private const string _SOUND_PAUSE_CONTINUE = "SystemSound_ClickButton";
    private const string _EFFECT_SP_NUQI = "Effect_SP_NuQiPing_UI";
    private const string _EFFECT_SP_XUE = "Effect_SP_XuePing_UI";
    private string num;
    private UILabel goldLabel;
    private UILabel usenum;
    /// <summary>
    /// acount works as a 1-based number for the next purchase: remaining uses = AllCount + 1 -
    /// acount. With AllCount 3, acount 1 shows 3; after three Change calls acount is 4, so 0 shows
    /// in red.
    /// </summary>
    private int usecount;
    private int AllCount;
    private UILabel pricelabel;
    private int needgload;
    private string dataType;
    [HideInInspector]
    public Protoshortcut Data;
    private bool isShow;
    public GameObject BtnBuy;
    private float _timeCounter;
    private bool isbuy;
    private UISlider HpSprite;
    private TweenPosition useTween;
    private bool kaiqi;
    private GameObject effect;
    private UILabel label;
    private string usestring;
    private UISprite sprite;
    private UIButton button;
    private UILabel blabel;
    private string btnPic = "Fight_Btn_sure";
    private string btnPicNo = "Fight_Btn_pressed";
    private BoxCollider2D boxcollider;
    public TweenScale tweenscale;
    /// <summary>
    /// Set when the item is clicked while the button is already shown; Close clears it and calls
    /// Show again.
    /// </summary>
    private bool agent;
    private int acount = 1;
    /// <summary>
    /// True while the forward tween plays; OnFinishTween hides the button only when it is false,
    /// that is after the reverse tween.
    /// </summary>
    private bool isTween = true;
    private void Start()
    {
        this.sprite = this.BtnBuy.GetComponent<UISprite>();
        this.button = this.BtnBuy.GetComponent<UIButton>();
        this.blabel = this.BtnBuy.transform.Find("Songti_").GetComponent<UILabel>();
        this.boxcollider = this.BtnBuy.GetComponent<BoxCollider2D>();
        // HpSprite is only set after this one-second delay, and Show reads it for type "1".
        base.Invoke("GetHero", 1f);
        EventDelegate.Add(this.tweenscale.onFinished, new EventDelegate.Callback(this.OnFinishTween));
    }
    private void GetHero()
    {
        // Walks three parents up to reach the node that holds "CurrentHero".
        GameObject gameObject = base.transform.parent.parent.parent.Find("CurrentHero").gameObject;
        this.HpSprite = gameObject.transform.Find("SliderHP").GetComponent<UISlider>();
    }
    private void Update()
    {
        // unscaledDeltaTime keeps the 3-second countdown running even while BuyClick has
        // Time.timeScale at 0.
        if (this.isShow)
        {
            this._timeCounter += Time.unscaledDeltaTime;
            if (this._timeCounter >= 3f)
            {
                this._timeCounter = 0f;
                this.isTween = false;
                this.tweenscale.PlayReverse();
                this.isShow = false;
            }
        }
    }
    /// <summary>
    /// Active look for the buy button, used when the item can be bought.
    /// </summary>
    private void SetShowButton()
    {
        this.blabel.effectColor = new Color(0f, 0f, 0f);
        this.button.hoverSprite = this.btnPic;
        this.button.disabledColor = Color.white;
        this.button.normalSprite = this.btnPic;
    }
    /// <summary>
    /// Pressed look, used together with a disabled collider when buying is blocked.
    /// </summary>
    private void SetButton()
    {
        this.button.normalSprite = this.btnPicNo;
        this.blabel.effectColor = Color.black;
        this.button.hoverSprite = this.btnPicNo;
        this.button.disabledColor = Color.white;
    }
    private void OnFinishTween()
    {
        if (this.isTween)
        {
            return;
        }
        this.BtnBuy.gameObject.SetActive(false);
    }
    private void Close()
    {
        this.BtnBuy.gameObject.SetActive(false);
        if (this.agent)
        {
            this.agent = false;
            this.Show();
        }
    }
    private void SetTween()
    {
        this.tweenscale.from = new Vector3(0f, 0f, 0f);
        this.tweenscale.to = new Vector3(1f, 1f, 1f);
        this.tweenscale.duration = 0.2f;
    }
    /// <summary>
    /// i indexes shortcutids. Type "1" maps to VIP effect id 29 and type "2" to 30; any other type
    /// keeps 0 and leaves effect null.
    /// </summary>
    public void setItem(int i, GameObject obj, List<int> shortcutids, UILabel goldlabel, bool isKaiqi)
    {
        this.kaiqi = isKaiqi;
        this.goldLabel = goldlabel;
        obj.SetActive(true);
        UIButton btn = obj.transform.Find("Item").GetComponent<UIButton>();
        UIEventListener.Get(btn.gameObject).onClick += new UIEventListener.VoidDelegate(this.ShowBtton);
        this.Data = ioo.protoManager.ProtoShortCutMgrTable.@get(shortcutids[i]);
        obj.name = "PropItem_" + this.Data.id;
        UISprite sprite = obj.transform.Find("Item/Sprite").gameObject.GetComponent<UISprite>();
        sprite.spriteName = this.Data.icon;
        this.usenum = obj.transform.Find("Item/UseLabel").gameObject.GetComponent<UILabel>();
        this.useTween = this.usenum.gameObject.GetComponent<TweenPosition>();
        int vipEffectId = 0;
        this.dataType = this.Data.type;
        if (this.Data.type.Equals("1"))
        {
            vipEffectId = 29;
            this.effect = ioo.uiManager.GetEffectUIResource("Effect_SP_XuePing_UI");
        }
        else if (this.Data.type.Equals("2"))
        {
            vipEffectId = 30;
            this.effect = ioo.uiManager.GetEffectUIResource("Effect_SP_NuQiPing_UI");
        }
        // The table key is built as text: VIP 0 with id 29 gives "29", VIP 3 gives "3" + "29" =
        // "329", parsed to 329.
        int viplevel = ioo.mallmanger.viplevel;
        if (viplevel == 0)
        {
            this.num = vipEffectId.ToString();
        }
        else
        {
            this.num = viplevel.ToString() + vipEffectId;
        }
        Protovipeffect protovipeffect = ioo.protoManager.Portovipeffect.@get(int.Parse(this.num));
        this.AllCount = protovipeffect.value;
        this.ShowUse();
        this.pricelabel = obj.transform.Find("Item/CrystalNum/Label").GetComponent<UILabel>();
        this.ShowPrice();
        UISprite crystalSprite = obj.transform.Find("Item/CrystalNum").GetComponent<UISprite>();
        crystalSprite.atlas = ioo.uiManager.GetAtlasResource("Atlas_Public_F");
        this.label = this.BtnBuy.transform.Find("Songti_").GetComponent<UILabel>();
        UIButton buyButton = this.BtnBuy.transform.GetComponent<UIButton>();
        // Handlers are added with +=, so each further setItem call on the same objects adds
        // another one.
        UIEventListener.Get(buyButton.gameObject).onClick += new UIEventListener.VoidDelegate(this.BuyClick);
        this.usestring = ioo.protoManager.ProtoLanguageMgrTable.@get(this.Data.laugid).character;
    }
    private void ShowUse()
    {
        this.usenum.text = (this.AllCount + 1 - this.acount).ToString();
        this.usenum.bitmapFont = ioo.uiManager.GetFontResource("Font_White");
        if (this.acount >= this.AllCount + 1)
        {
            this.usenum.color = Color.red;
        }
    }
    /// <summary>
    /// The key is "{type,count}", for example type "1" at acount 2 gives "{1,2}". When acount
    /// exceeds the VIP list count minus one, it returns early and the old price text stays. The
    /// price turns red when the player's gold is below cost.
    /// </summary>
    public void ShowPrice()
    {
        string str = this.dataType + "," + this.acount;
        if (ioo.protoManager.protoVip.@get().Count - 1 < this.acount)
        {
            return;
        }
        int cost = ioo.protoManager.ProtoShortCut_BuyMgrTable.@get("{" + str + "}").cost;
        this.pricelabel.text = cost.ToString();
        this.pricelabel.bitmapFont = ioo.uiManager.GetFontResource("Font_White");
        if (ioo.roleAttrManager.gold < cost)
        {
            this.pricelabel.color = Color.red;
        }
        else
        {
            this.pricelabel.color = Color.white;
        }
    }
    /// <summary>
    /// Runs when the used-up tween on the remaining-count label ends; it resets that tween and
    /// disables it.
    /// </summary>
    private void Onfinished()
    {
        Singleton<panelFight>.instance.resetTween(this.useTween.gameObject);
        this.useTween.enabled = false;
    }
    /// <summary>
    /// If the button is already shown, the counter jumps to 3, so the next Update reverses the
    /// tween right after Show replays it: a second click closes the button.
    /// </summary>
    private void ShowBtton(GameObject obj)
    {
        if (this.isShow)
        {
            this.agent = true;
            this._timeCounter = 3f;
        }
        this.Show();
    }
    /// <summary>
    /// If kaiqi is false, the button shows disabled with the description of function 113. If all
    /// uses are spent, only the count label's tween plays, and each such click adds another
    /// onFinished callback. Otherwise the button is disabled when HP is full (type "1") or anger is
    /// at max (type "2"), with a language-table text.
    /// </summary>
    private void Show()
    {
        if (this.kaiqi)
        {
            if (this.acount >= this.AllCount + 1)
            {
                this.useTween.enabled = true;
                EventDelegate.Add(this.useTween.onFinished, new EventDelegate.Callback(this.Onfinished));
            }
            else
            {
                this.isShow = true;
                this.isTween = true;
                this.BtnBuy.gameObject.SetActive(true);
                this.SetTween();
                this.tweenscale.PlayForward();
                if (this.dataType.Equals("1"))
                {
                    if (this.HpSprite.value == 1f)
                    {
                        this.SetButton();
                        this.sprite.spriteName = "Fight_Btn_pressed";
                        this.boxcollider.enabled = false;
                        this.label.text = ioo.uiManager.SetNewLine(ioo.protoManager.ProtoLanguageMgrTable.@get(10934).character);
                    }
                    else
                    {
                        this.SetShowButton();
                        this.sprite.spriteName = "Fight_Btn_sure";
                        this.boxcollider.enabled = true;
                        this.label.text = ioo.uiManager.SetNewLine(this.usestring);
                    }
                }
                else if (this.dataType.Equals("2"))
                {
                    int curAnger = ioo.unitManager.mainPlayer.heroData.curAnger;
                    int curAngerMax = ioo.unitManager.mainPlayer.heroData.curAngerMax;
                    if (curAnger == curAngerMax)
                    {
                        this.SetButton();
                        this.sprite.spriteName = "Fight_Btn_pressed";
                        this.boxcollider.enabled = false;
                        this.label.text = ioo.uiManager.SetNewLine(ioo.protoManager.ProtoLanguageMgrTable.@get(10935).character);
                    }
                    else
                    {
                        this.SetShowButton();
                        this.boxcollider.enabled = true;
                        this.sprite.spriteName = "Fight_Btn_sure";
                        this.boxcollider.enabled = true;
                        this.label.text = ioo.uiManager.SetNewLine(this.usestring);
                    }
                }
            }
        }
        else
        {
            this.isShow = true;
            this.isTween = true;
            this.BtnBuy.gameObject.SetActive(true);
            this.SetTween();
            this.tweenscale.PlayForward();
            this.SetButton();
            this.sprite.spriteName = "Fight_Btn_pressed";
            this.boxcollider.enabled = false;
            Protofunction protofunction = ioo.protoManager.Opanel_Function.@get(113);
            this.label.text = protofunction.descriptive;
        }
    }
    /// <summary>
    /// Instantiates the effect chosen in setItem under this item; for types with no effect, effect
    /// is null.
    /// </summary>
    public void ShowEffect()
    {
        GameObject gameObject = UnityEngine.Object.Instantiate(this.effect) as GameObject;
        gameObject.transform.parent = base.transform;
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// The button is hidden at once. Both labels are parsed as plain integers, so their text must
    /// stay numeric. When gold is short, the message box is shown, the fight panel and joystick are
    /// hidden and time is paused.
    /// </summary>
    private void BuyClick(GameObject obj)
    {
        this.isShow = false;
        this._timeCounter = 0f;
        this.isTween = false;
        this.tweenscale.PlayReverse();
        if (int.Parse(this.goldLabel.text) < int.Parse(this.pricelabel.text))
        {
            ioo.LuaNanager.CallMethodLua("SetData", "panelMessageBox", new object[]
			{
				16,
				1
			});
            Singleton<panelFight>.instance.ShowOrHide(false);
            ioo.uiManager.showUIPanel("panelMessageBox", 6, 11);
            panelJoystick.instance.bStopShowSprite = true;
            Singleton<UIManager>.instance.activateJoyStick(false, true);
            Time.timeScale = 0f;
            ioo.audioManager.PlayShort("SystemSound_ClickButton", false, false);
        }
        else
        {
            this.Buy(int.Parse(this.pricelabel.text));
        }
    }
    /// <summary>
    /// isbuy blocks further requests until Change clears it. needgload keeps the price so that
    /// Change can deduct it, and this item is recorded on panelFight.
    /// </summary>
    private void Buy(int gold)
    {
        if (this.isbuy)
        {
            return;
        }
        this.isbuy = true;
        this.needgload = gold;
        Singleton<panelFight>.instance.objItem = base.gameObject;
        msg_class.buy_fight_shortcut_c2s.Data data = new msg_class.buy_fight_shortcut_c2s.Data();
        data.buyid = (uint)this.Data.id;
        data.levelid = (uint)ioo.gameLevelMgr.CurrentGameLevelID;
        int second = DateTime.Now.Second;
        int millisecond = DateTime.Now.Millisecond;
        // Concatenates second, a random 10 to 99 and millisecond: 7, 42 and 305 give "742305". The
        // largest, "5999999", fits in an int.
        data.flag = (uint)int.Parse(second.ToString() + UnityEngine.Random.Range(10, 100).ToString() + millisecond.ToString());
        ioo.networkManager.Send(data.msgid, data);
    }
    /// <summary>
    /// Deducts the stored price from the shown gold, moves to the next use, refreshes the count,
    /// lets the fight panel update prices and releases the buy lock.
    /// </summary>
    public void Change()
    {
        this.goldLabel.text = (int.Parse(this.goldLabel.text) - this.needgload).ToString();
        this.acount++;
        this.ShowUse();
        Singleton<panelFight>.instance.ChangePrice();
        this.isbuy = false;
    }
}
