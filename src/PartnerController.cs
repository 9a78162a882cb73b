/*
 * Runs a summoned partner's life. Awake adds the present and fighter components to _obj and links
 * them back to this controller. init loads the partner prototype, its first skill and that skill's
 * first action group. Update then works as a per-frame state machine: it holds idle, plays LevelUp
 * once, and for born partners starts the attack when the skill state begins. Once that state's
 * time reaches 1, it plays the disappear effect and destroys the partner.
 */
using UnityEngine;

public class PartnerController : UnitController 
{
	private const string PARTNER_EFFECT_DISAPPEAR = "Effect_Sp_XLZ_flee";
	
	protected PartnerCompFight _fighter;
	protected PartnerCompPresent _present;
	
	public bool isIdeal = false;
	public bool isBorn = false;
	public bool isLevelUp = false;
	public Protopartner protoData;
	public Protoskill skillData;
	public Protoskill_action skillActionData;
	
	private bool _bStartPlayLevel = false;
	private bool _bStartPlaySkill = false;
	private bool _bStartDestroy = false;
	private bool _bStartCountTime_Destroy = false;
	private float _timeCounter = 0.0f;
	private bool _bPlayDisappearEffect = false;

    private msg_class.itemdata CurItemData;
	public PartnerCompFight fighter
	{
		get {return _fighter; }
	}
	
	public PartnerCompPresent present
	{
		get { return _present; }
	}
    
    public msg_class.itemdata GetCurItemData
    { 
        get 
        {
            return CurItemData;
        }
    }

	void Awake ()
    {
        this._awake();
		this._initInternal();
	}
	
	void _initInternal()
	{
		// Without _obj, neither component is added, so present and fighter stay null.
		if (_obj == null)
			return;
		
		_present = _obj.AddComponent<PartnerCompPresent>();
		_present.controller = this;
		
		_fighter = _obj.AddComponent<PartnerCompFight>();
		_fighter.controller = this;
	}

	void Start () 
	{
	}

    public void init(int id, msg_class.itemdata ItemData)
    {
        CurItemData = ItemData;
        this.init(id);
    }
	
	public void init(int id)
	{
		this.protoData = ioo.protoManager.ProtoPartnerMgrTable.get(id);
		this.skillData = ioo.protoManager.ProtoSkillMgrTable.get(this.protoData.skillID[0]);
		this.skillActionData = ioo.protoManager.ProtoSkill_actionMgrTable.get(this.skillData.action_group_1[0]);
		// isBorn must already be set before init for the born animation to play.
		if (this.isBorn){
			this.isIdeal = false;
			this.isLevelUp = false;
			this.present.playAciton("born");
		}
	}
	
	private void playDisappearEffect()
	{
		// The flag makes the disappear effect spawn only once.
		if (this._bPlayDisappearEffect){
			return;
		}
		this._bPlayDisappearEffect = true;
		GameObject obj = ioo.efectManager.GetInstance(PARTNER_EFFECT_DISAPPEAR);
		obj.transform.position = this.transform.position;
		obj.transform.rotation = Quaternion.identity;
		obj.transform.localScale = Vector3.one;
	}
	
	void Update () 
	{
		if (this.isIdeal && (this.isLevelUp == false) )
		{
			if ( !this.present.GetCurrStateInfo("idle") ){
				this.present.playAciton("idle");
			}
		}
		
		if (this.isLevelUp && !this._bStartPlayLevel)
		{
			this._bStartPlayLevel = true;
			this.present.playAciton("LevelUp");
		}
		
		if ( this._bStartPlayLevel && this.present.GetCurrStateInfo("LevelUp") )
		{
			// The state time is truncated to an int, so 0.99 gives 0 and 1.02 gives 1. The
			// level-up ends only after the state time reaches 1.0.
			int animTime = (int)this.present.getCurAnimatorStateTime();
			if ( animTime >= 1 )
			{
				this.isIdeal = true;
				this.isLevelUp = false;
				this._bStartPlayLevel = false;
			}
		}
		
		// Partners not marked born stop here and never attack or get destroyed.
		if(!this.isBorn) {return;}
		
		// _bStartPlaySkill makes BeginAttack run once, when the skill state is first seen.
		if ( !this._bStartPlaySkill && this.present.GetCurrStateInfo("skill")  )
		{
			this._bStartPlaySkill = true;
			this.fighter.BeginAttack();
		}
		
		if (this.present.GetCurrStateInfo("skill") && this._bStartPlaySkill)
		{
			int animTime = (int)this.present.getCurAnimatorStateTime();
			if ( animTime >= 1)
			{
				this._bStartCountTime_Destroy = true;
				this.playDisappearEffect();
			}
		}
		
		// The partner is destroyed in the same frame the countdown flag is set, and _bStartDestroy
		// stops the destroy call from repeating.
		if (this._bStartCountTime_Destroy && !this._bStartDestroy)
		{
			this._bStartDestroy = true;
			NGUITools.Destroy(this.gameObject);
		}
	}
}
