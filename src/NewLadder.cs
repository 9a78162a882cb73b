/*
 * Runs a ladder that only the main player of one profession can climb. _Update and the trigger
 * callbacks detect when that player overlaps the collider and call EnterLadder, which marks the
 * player as on a wall and requests CLIMB through the state property. The state setter starts the
 * SetPlayerPos coroutine, which puts the player at the ladder's lower or upper end, or, for UP and
 * DOWN, plays the exit and gives control back. While climbing, _Update asks CheckPlayerOnLadder
 * whether the player's feet or head have passed an end point, and then requests DOWN or UP. The
 * climb state and the climbing player are static, so every ladder shares them, and
 * OrganManager.curOrganId marks the ladder as the active organ from entry to exit.
 */
using UnityEngine;
using System.Collections;
using LitJson;

//不可破坏型物件
[AddComponentMenu("Organ/Ladder")]
public class NewLadder : MyOrgan,IOrgan {
	public NewLadder[] nexLadders;
	private UnityEngine.Vector3 resetPos;

	/// <summary>
	/// Added to the bottom corner of the collider bounds to give the lower end point used by
	/// CheckPlayerOnLadder, SetPlayerPos and debugLian; the default lifts it 1.8 units, so a bounds
	/// bottom at y = 2 gives y = 3.8.
	/// </summary>
	public Vector3 downOffset = new UnityEngine.Vector3( 0, 1.8f, 0);
	/// <summary>
	/// Added to the top corner of the bounds to give the upper end point; the default lowers it 1.8
	/// units, so a bounds top at y = 8 gives y = 6.2.
	/// </summary>
	public Vector3 upOffset = new UnityEngine.Vector3(0, -1.8f, 0);
	
	/// <summary>
	/// The player the ladder logic is working on. It is static, so all ladders share it, and it is
	/// cleared on death, after an UP or DOWN exit, or when a climb coroutine loses it.
	/// </summary>
	private static PlayerController _player = null;

    public int m_ID { get; set; }
	/// <summary>
	/// UP and DOWN mean an exit at the top or bottom is under way, CLIMB that the player is on the
	/// ladder, and NONE that no ladder is in use.
	/// </summary>
	public enum LadderState
	{
		UP = 0,
		DOWN,
		CLIMB,
		NONE,
	}
	/// <summary>
	/// Static backing field, so every ladder instance shares one climb state.
	/// </summary>
	public static LadderState _state = LadderState.NONE;
	public LadderState state
	{
		get{
			return _state;
		}
		// Writes are ignored while an UP or DOWN exit runs. Any other write does not store the
		// value; it starts a new SetPlayerPos coroutine, and that coroutine decides what _state
		// becomes. Writing NONE only clears enter, because SetPlayerPos has no NONE case.
		set{
			if (_state == LadderState.UP || _state == LadderState.DOWN)
				return;
			StartCoroutine(SetPlayerPos(value));
		}
	}

	/// <summary>
	/// True while a Player-tagged collider overlaps this trigger, as kept by the trigger callbacks;
	/// while it is false, CheckPlayerOnLadder returns the current state unchanged.
	/// </summary>
	private bool isEnter = false;

    /// <summary>
    /// Only a main player whose Profession equals this value can use the ladder; for any other
    /// profession, _Update makes the collider solid.
    /// </summary>
    private int _playerType = 3;

	private int lastPlayerID = 0;
	/// <summary>
	/// Set by EnterLadder and cleared when SetPlayerPos finishes; ChangeProfession reads it.
	/// </summary>
	private bool enter = false;
	/// <summary>
	/// Makes the collider a trigger and adds a kinematic rigidbody without gravity, because Unity
	/// only reports trigger events when one of the two colliders has a rigidbody.
	/// </summary>
	public override void Initial ()
	{
		collider.isTrigger = true;
		this.gameObject.AddComponent<Rigidbody> ();
		this.rigidbody.useGravity = false;
		this.rigidbody.isKinematic = true;
		base.Initial ();
	}
	/// <summary>
	/// Subscribes to the profession change, death and attack events. _OnDisable removes exactly
	/// these three handlers, so the two lists must stay matched.
	/// </summary>
	public override void _OnEnable ()
	{
        UnitController.OnChangeProfession += ChangeProfession;
        PlayerController.OnDEAD += OnPlayerDEAD;
        PlayerController.OnAttack += OnAttack;
	}

	protected override void _OnDisable ()
	{
        UnitController.OnChangeProfession -= ChangeProfession;
        PlayerController.OnDEAD -= OnPlayerDEAD;
        PlayerController.OnAttack -= OnAttack;
	}

    public override void Restore()
    {
        base.Restore();
    }
	void FixedUpdate(){
		if(this.rigidbody){
			this.rigidbody.AddTorque(Vector3.up*10);
		}
	}

	public override void _Update() {
		debugLian(upOffset,downOffset);

		// 检测 Player 的存在和状态
		if(ioo.unitManager.mainPlayer == null)
		{
			return;
		}
		// For the matching profession, a dead player makes the collider solid and stops any climb
		// coroutine, then resets the shared state to NONE directly.
		if(Singleton<UnitManager>.instance.mainPlayer.Profession == _playerType)
		{
			if(Singleton<UnitManager>.instance.mainPlayer.state == (int)PlayerState.Dead)
			{
				collider.isTrigger =  false;
				isEnter = false;
				StopAllCoroutines();
				_state = LadderState.NONE;
				return;
			}

			collider.isTrigger =  true;

			if( Singleton<UnitManager>.instance.mainPlayer != null) {
	            // This lets a climb start without a trigger event: overlapping bounds start it.
	            // The curOrganId check stops EnterLadder from running again every frame once it
	            // has marked the ladder as active.
	            if (collider.bounds.Intersects(Singleton<UnitManager>.instance.mainPlayer.characterController.bounds) &&
				    Singleton<OrganManager>.instance.curOrganId != (int)OrganState.ladder) {
	                _player = Singleton<UnitManager>.instance.mainPlayer;
	                EnterLadder();
				}
			}
		}
		else
		{
            collider.isTrigger = false;
		}

		// Handles a dead player this ladder was holding. Writing NONE through the property does
		// not change _state by itself; it starts SetPlayerPos, which only clears enter. Gravity is
		// turned off and the reference dropped.
		if( _player && _player.state == (int)PlayerState.Dead)
		{
            _player.mover.StopJoystick();
			state = LadderState.NONE;

			Singleton<OrganManager>.instance.cleanCurOrganId();

			_player.bUseGravityf = false;
			_player = null;
			return;
		}

		// Checks the position again only while climbing and after the ClimbStart animation has
		// ended. A CLIMB result changes nothing; UP or DOWN starts the matching exit.
		if( state == LadderState.CLIMB && _player != null && ! _player.presenter.IsPlayThisAction( "ClimbStart" )
		     && Singleton<UnitManager>.instance.mainPlayer.Profession == _playerType) {
			LadderState st = CheckPlayerOnLadder( _player.characterCtrl , upOffset, downOffset);
			if( state != st ) {
				if( st == LadderState.UP ) {
					state = LadderState.UP;
				} else if( st == LadderState.DOWN ) {

					state = LadderState.DOWN;
				} 
			}
		}
    }

	/// <summary>
	/// Returns false only when the main player is alive, overlaps the ladder and enter is still
	/// set; every other path returns true. Leaving the bounds also clears enter, and the last two
	/// paths record playerID.
	/// </summary>
	private bool ChangeProfession(int playerID){

        if (ioo.unitManager.mainPlayer.state == (int)PlayerState.Dead)
		{
			return true;
		}

        if (!collider.bounds.Intersects(Singleton<UnitManager>.instance.mainPlayer.characterController.bounds))
		{
			enter = false;
			return true;
		}
		
		if(enter){
			lastPlayerID = playerID;
			return false;
		}else{
			lastPlayerID = playerID;
			return true;
		}
	}
	/// <summary>
	/// Only the main player's profession is checked, but the controller is taken from the entering
	/// collider. A dead main player is ignored.
	/// </summary>
	void OnTriggerEnter(Collider coll) {

        if (coll.tag == "Player" &&
			Singleton<UnitManager>.instance.mainPlayer.Profession == _playerType) {

            if (ioo.unitManager.mainPlayer.state == (int)PlayerState.Dead)
			{
				return;
			}

            _player = coll.GetComponent<PlayerController>();
            isEnter = true;
            EnterLadder();
        }
    }
    /// <summary>
    /// Works on the main player rather than _player: it restores gravity and GUI layout, clears the
    /// wall flag and the active organ, and writes the backing field directly, so the setter's
    /// UP/DOWN guard cannot block the reset.
    /// </summary>
    private void OnPlayerDEAD(){
        ioo.unitManager.mainPlayer.mover.StopJoystick();
        ioo.unitManager.mainPlayer.bUseGravityf = true;
        ioo.unitManager.mainPlayer.bOnWall = false;
        ioo.unitManager.mainPlayer.useGUILayout = true;
		Singleton<OrganManager>.instance.cleanCurOrganId();
        _state = LadderState.NONE;
        _player = null;
    }
	/// <summary>
	/// If the main player attacks while outside the trigger and is not Skilling or Repelling, the
	/// collider turns solid. For the matching profession, the next _Update makes it a trigger
	/// again.
	/// </summary>
	private void OnAttack ()
	{
        if (ioo.unitManager.mainPlayer == null)
		{
			return;
		}
		if (!isEnter && ioo.unitManager.mainPlayer.state != (int)PlayerState.Skilling
		   && ioo.unitManager.mainPlayer.state != (int)PlayerState.Repelling) {
			collider.isTrigger = false;
		}
	}
	void OnTriggerStay(Collider coll) {
		if (coll.tag == "Player" &&
			Singleton<UnitManager>.instance.mainPlayer.Profession == _playerType) {
			isEnter = true;
		}
	}
	/// <summary>
	/// isEnter is cleared for any Player-tagged collider, whatever its profession.
	/// </summary>
	void OnTriggerExit(Collider coll) {
		if (coll.tag == "Player") {
			isEnter = false;
		}
	}
	/// <summary>
	/// Needs _player to be set; both callers assign it first. Does nothing while ClimbStart or
	/// ClimbFinish plays, so an entry or exit animation is not restarted.
	/// </summary>
	private void EnterLadder() {
		if( ! Singleton<UnitManager>.instance.mainPlayer.presenter.IsPlayThisAction( "ClimbStart" )
              && ! Singleton<UnitManager>.instance.mainPlayer.presenter.IsPlayThisAction( "ClimbFinish" ) ) {
			enter = true;
            _player.bOnWall = true;

			Singleton<OrganManager>.instance.curOrganId = (int)OrganState.ladder;
			_player.state = (int)PlayerState.Repelling;
            // Turns the main player to face the same way as the ladder's forward axis.
            ioo.unitManager.mainPlayer.transform.rotation = Quaternion.LookRotation(transform.rotation * Vector3.forward);
			
			// A climb is only requested from NONE; in any other state only the flags above change.
			if(state == LadderState.NONE){
				state = LadderState.CLIMB;
			}
		}
	}
	/// <summary>
	/// Runs inside the state setter until its first yield. The DOWN case has no yield, so it
	/// finishes, with _state back at NONE, before the setter returns; UP and CLIMB carry on over
	/// later frames.
	/// </summary>
	private IEnumerator SetPlayerPos(LadderState ladstate) {
		if( _player != null) {
			Vector3 playerTop = new Vector3( _player.characterCtrl.center.x, 
			                      _player.characterCtrl.center.y + _player.characterCtrl.height / 2, 
			                      _player.characterCtrl.center.z) + _player.transform.position;
			
			Vector3 playerDown = new Vector3( _player.characterCtrl.center.x, 
			                      _player.characterCtrl.center.y - _player.characterCtrl.height / 2, 
			                      _player.characterCtrl.center.z) + _player.transform.position;
			switch( ladstate ) {
				// Top exit. Setting _state to UP first makes the setter ignore further writes
				// until the animation ends.
				case LadderState.UP:
					_state = LadderState.UP;
					
					_player.bUseGravityf = false;
					_player.mover.StopJoystick(true);

					Singleton<OrganManager>.instance.cleanCurOrganId();

					_player.state = (int)PlayerState.Walking;
					_player.presenter.playAciton("ClimbFinish");
					yield return 0;
					// 等待动作结束
					while (_player != null && (_player.presenter.GetCurrStateInfo("ClimbFinish")
						    || _player.presenter.GetCurrStateInfo("Climb")
						    || _player.presenter.GetCurrStateInfo("ClimbStart")
						    && _player.presenter.getCurAnimatorStatesSurplusTime() > 0.1f))
					{
						yield return 0;
					}

					yield return new WaitForSeconds(0.1f);
					// After the short pause, control and gravity come back only if the player was
					// not dropped in the meantime; the shared state is reset either way.
					if(_player !=null){
                        Singleton<UnitManager>.instance.mainPlayer.bOnWall = false;
						_player.mover.StopJoystick();
						_player.bUseGravityf  = true;
						_player.state = (int)PlayerState.Move;
					}
					_state = LadderState.NONE;
					_player = null;
					break;
					
				case LadderState.DOWN:
					_state = LadderState.DOWN;

					_player.mover.StopJoystick(true);
                    Singleton<UnitManager>.instance.mainPlayer.bOnWall = false;
					Singleton<OrganManager>.instance.cleanCurOrganId();

					_player.state = (int)PlayerState.Move;

                    // Moves the player one unit along the ladder's back direction at the same
                    // height; for a ladder facing +z, that is one unit toward -z.
                    var movePoint = transform.rotation * Vector3.back + _player.transform.position;
                    movePoint.y = _player.transform.position.y;
                    _player.setPlayerPostion(movePoint);
                    _player.mover.StopJoystick();

					_player = null;
					_state = LadderState.NONE;
					Singleton<OrganManager>.instance.cleanCurOrganId();
					break;
				case LadderState.CLIMB:
					{
                        _player.mover.StopJoystick(true);
						// The same end points as in CheckPlayerOnLadder: the min-x, min-z corner
						// of the bounds at the bottom or the top, plus the offsets.
						Vector3 downPoint = new Vector3(collider.bounds.center.x - collider.bounds.extents.x,
													collider.bounds.center.y - collider.bounds.extents.y,
													collider.bounds.center.z - collider.bounds.extents.z) + downOffset; // 梯子下端
						Vector3 upPoint = new Vector3(collider.bounds.center.x - collider.bounds.extents.x,
													  collider.bounds.center.y + collider.bounds.extents.y,
													  collider.bounds.center.z - collider.bounds.extents.z) + upOffset;// 梯子上端
						// Picks the end the player is nearer to; equal distances take the lower
						// branch.
						if(Vector3.Distance(_player.transform.position, downPoint) > Vector3.Distance(_player.transform.position, upPoint)){ // 上爬

							// 播放动画
							_player.bUseGravityf = false;

							// Turns the player away from the ladder's forward axis while
							// ClimbStart plays, then back toward it afterwards.
							_player.transform.forward = -transform.forward;
							_player.presenter.playAciton("ClimbStart");
							yield return 0;
							// 等待动作结束
							while (_player != null && (_player.presenter.GetCurrStateInfo("ClimbStart")
							    || _player.presenter.GetCurrStateInfo("run")
							    || _player.presenter.GetCurrStateInfo("ClimbStart")
							       && _player.presenter.getCurAnimatorStatesSurplusTime() > 0.1f))
							{
								yield return 0;
							}

							if( _player != null){
								_player.transform.forward = transform.forward;
								// Places the player below the upper point by its height plus 0.15,
								// keeping x and z: with the upper point at y = 6.2 and a height of
								// 2, the player stands at y = 4.05.
								Vector3 p = upPoint - Vector3.up * (_player.characterCtrl.height + 0.15f);
								p.x = _player.transform.position.x;
								p.z = _player.transform.position.z;
								_player.transform.position = p;

								_player.bUseGravityf = true;
							}
							else
							{
								// If the player was dropped during the animation, the state is
								// reset and the coroutine ends here, before the code after the
								// switch.
								_state = LadderState.NONE;
								_player = null;
								yield break;
							}


						} else { // 下爬
							// Places the player 0.2 above the lower point, keeping x and z; a
							// lower point at y = 3.8 gives y = 4.0.
							Vector3 cmovePos = Vector3.zero;
							cmovePos = downPoint;
							cmovePos.y += 0.2f;
							cmovePos.x = _player.transform.position.x;
							cmovePos.z = _player.transform.position.z;

							_player.transform.position = cmovePos ;
						}
					if(_player!=null)
						_player.mover.StopJoystick();
					// _state only becomes CLIMB after the player is placed, so during the
					// ClimbStart wait it still holds its earlier value.
					_state = LadderState.CLIMB;
					}
					break;
			}
		}

        enter = false;
	}
	
	/// <summary>
	/// Draws editor-only debug lines every _Update: a short segment at each end point, running in x
	/// from the bounds corner to the bounds centre, and, while a player is held, lines from the
	/// upper point to the player's head and from the lower point to the feet.
	/// </summary>
	void debugLian(UnityEngine.Vector3 upoffset, UnityEngine.Vector3 downoffset)
	{
		Vector3 upPoint = new Vector3(	collider.bounds.center.x - collider.bounds.extents.x, 
		                              	collider.bounds.center.y + collider.bounds.extents.y, 
		                              	collider.bounds.center.z - collider.bounds.extents.z) + upoffset;
		Vector3 downPoint =new Vector3(collider.bounds.center.x - collider.bounds.extents.x,
		                               collider.bounds.center.y - collider.bounds.extents.y,
		                               collider.bounds.center.z - collider.bounds.extents.z) + downoffset;
		
		Vector3 downPoint1 =new Vector3(collider.bounds.center.x,
		                                collider.bounds.center.y - collider.bounds.extents.y,
		                                collider.bounds.center.z - collider.bounds.extents.z) + downoffset;
		
		Vector3 upPoint1 = new Vector3(	collider.bounds.center.x, 
		                               	collider.bounds.center.y + collider.bounds.extents.y, 
		                               	collider.bounds.center.z - collider.bounds.extents.z) + upoffset;
		Debug.DrawLine( downPoint, downPoint1, Color.red);
		Debug.DrawLine( upPoint, upPoint1, Color.red);
		
		if (_player != null)
		{
			Vector3 playerTop = new Vector3(_player.characterCtrl.center.x, 
			                                _player.characterCtrl.center.y + _player.characterCtrl.height / 2, 
			                                _player.characterCtrl.center.z) + _player.transform.position;
			
			Vector3 playerDown = new Vector3(_player.characterCtrl.center.x,
			                                 _player.characterCtrl.center.y - _player.characterCtrl.height / 2,
			                                 _player.characterCtrl.center.z) + _player.transform.position;
			
			Debug.DrawLine(upPoint, playerTop, Color.red);
			
			Debug.DrawLine(downPoint, playerDown, Color.red);
		}
	}

	/// <summary>
	/// 根据玩家预期，检测玩家是 “上爬” “下爬” 还是 “停顿”状态
	/// </summary>
	private LadderState CheckPlayerOnLadder( CharacterController player, UnityEngine.Vector3 upoffset, UnityEngine.Vector3 downoffset) {
		// Outside the trigger, the current state is returned unchanged.
		if(!isEnter) return _state;
		
		if (_player == null)
		{
			return LadderState.NONE;
		}

		Vector3 upPoint = new Vector3(	collider.bounds.center.x - collider.bounds.extents.x, 
										collider.bounds.center.y + collider.bounds.extents.y, 
										collider.bounds.center.z - collider.bounds.extents.z) + upoffset;
		Vector3 downPoint =new Vector3(collider.bounds.center.x - collider.bounds.extents.x,
				                           collider.bounds.center.y - collider.bounds.extents.y,
				                           collider.bounds.center.z - collider.bounds.extents.z) + downoffset;
		Vector3 playerTop = new Vector3( player.center.x, 
				                                player.center.y + player.height / 2, 
				                                player.center.z);
		
		Vector3 playerDown = new Vector3(player.center.x,
				                                  player.center.y - player.height / 2,
				                                  player.center.z);
		// playerTop and playerDown are offsets inside the character controller, so the transform
		// position is added here to get world points.
		Vector3 playerdowndir = (player.transform.position + playerDown) - downPoint;
		Vector3 playerupdir = (player.transform.position + playerTop) - upPoint;
		
		Vector3 dir = upPoint - downPoint;
		Vector3 dir2 = downPoint - upPoint;
		
		// An angle over 90 degrees means a negative dot product. With the default offsets both end
		// points share x and z, so dir is vertical and the test reduces to heights: feet below the
		// lower point give DOWN, otherwise a head above the upper point gives UP, otherwise CLIMB.
		// For example, a lower point at y = 3.8 and feet at y = 3.5 give DOWN.
		if(Vector3.Angle(playerdowndir, dir) > 90)
		{
			return LadderState.DOWN;
		} else if(Vector3.Angle(playerupdir, dir2) > 90) {
			return LadderState.UP;
		}
		else
		{
			return LadderState.CLIMB;
		}
	}
}
