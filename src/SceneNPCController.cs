/*
 * Controls a scene NPC whose state setter plays the matching animation through its presenter.
 * initController must run before Update, since it creates the presenter that Update reads. Update
 * measures how long the idle animation has played without a break; after a random wait of 4 to 21
 * seconds it switches the NPC to the rest state.
 */
using UnityEngine;

public class SceneNPCController : UnitController
{

    /// <summary>
    /// Bounds for the random idle wait, drawn with float Random.Range, which can return either
    /// bound.
    /// </summary>
    const float _MIN_TIME_STEP_REST = 4;
    const float _MAX_TIME_STEP_REST = 21;
    protected SceneNPCCompPresent _presenter;
    public SceneNPCCompPresent presenter
    {
        get { return _presenter; }
    }
    public int EntityID;
    public Protoscene_npc ProtoData;
    protected int _state;
    public int state
    {
        get { return _state; }
        set
        {
            // Every assignment plays its animation, even when the value is unchanged; values with
            // no case are stored but play nothing.
            _setState(value);
        }
    }
    bool _bStartCountIdleTime = false;
	bool _bSetCountTime = false;
	float _currentCountTime = 0;
	float _timeCounter = 0;

    void Start()
    {

     
    }
    public void initController(int entityID, Protoscene_npc protodata)
    {
        _awake();
        _initInternal();
        EntityID = entityID;
        ProtoData = protodata;
        _presenter.init();
    }
    void _initInternal()
    {
        if (_obj == null)
        {
            return;
        }

        _presenter = _obj.AddComponent<SceneNPCCompPresent>();
        _presenter.controller = this;
    }
    void _setState(int npcState)
    {
        _state = npcState;
        switch (_state)
        {
			case (int)Global.SceneNPCState.action_pause:
                presenter.playAciton("action_pause");
                break;
			case (int)Global.SceneNPCState.action_special:
                presenter.playAciton("action_special");
                break;
			case (int)Global.SceneNPCState.action_onClick:
                presenter.playAciton("action_onClick");
                break;
			case (int)Global.SceneNPCState.action_rest:
                presenter.playActionByTrigger("bShowRest");
                break;
			case (int)Global.SceneNPCState.action_idle:
                presenter.playAciton("idle");
                break;
			case (int)Global.SceneNPCState.action_special02:
                presenter.playAciton("special02");
                break;
			case (int)Global.SceneNPCState.action_pause_02:
				presenter.playAciton("action_pause_02");
				break;
        }
    }

    void Update()
    {
        // 统计播放idle动作的累计时间
		bool bPlayIdle = presenter.IsPlayThisAction("idle");
		if (bPlayIdle)
		{
			_bStartCountIdleTime = true;
			if (!_bSetCountTime)
			{
				_bSetCountTime = true;
				// Drawn once per unbroken idle stretch; a draw of 9.5 sends the NPC to rest after
				// 9.5 seconds of idle.
				_currentCountTime = Random.Range(_MIN_TIME_STEP_REST, _MAX_TIME_STEP_REST);
			}
		}
		else
		{
			// Any frame off idle resets the count, so the wait must be reached in one continuous
			// idle stretch.
			_bStartCountIdleTime = false;
			_bSetCountTime = false;
			_currentCountTime = 0;
			_timeCounter = 0;
		}
        countTime_Update();
    }

	void countTime_Update()
	{
		if (!_bStartCountIdleTime)
		{
			return;
		}

		_timeCounter += Time.deltaTime;
		if (_timeCounter >= _currentCountTime)
		{
            // Rest uses the bShowRest trigger; the counters reset so a new wait is drawn when idle
            // is seen again.
            state = (int)Global.SceneNPCState.action_rest;
			_bStartCountIdleTime = false;
			_bSetCountTime = false;
			_currentCountTime = 0;
			_timeCounter = 0;       
		}
	}
}
