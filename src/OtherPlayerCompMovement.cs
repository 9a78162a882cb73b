/*
 * Moves a remotely synced player by easing its presenter transform through a queue of received
 * positions. SyncPostionsValues appends positions, and each LateUpdate refreshes the grounded flag
 * from collision flags, may apply an organ-dependent coasting move, then calls LerpPosition to
 * consume the queue. The controller must be assigned and init called before frames run, because
 * every update reads it. Update only swaps run animations for their stop variants while the state
 * is Scried.
 */
using System.Collections.Generic;
using UnityEngine;

public class OtherPlayerCompMovement : MonoBehaviour {
    private PlayerController _controller;
    private Vector3 _vTogglePos3D;
    private Vector2 _targetDirection;

    public PlayerController controller {
        get {
            return _controller;
        }
        set { _controller = value; }
    }

    public Vector3 vTogglePos3D {
        get { return _vTogglePos3D; }
        set { _vTogglePos3D = value; }
    }

    public Vector2 targetDirection {
        get { return _targetDirection; }
    }

    public bool isMoving {
        get { return _isMoving; }
    }

    public CollisionFlags MoveFlags;

    private const float SPEED_STOP = 0;
    private float SPEED_NORMAL = 1F;

    // ice organ speed
    public float curPlayerSpeed = 0;
    public float icePlayerSpeed = 0;
    public float iceAngleOffset = 3f;
    float saveIceSpeed = 1;
    public Vector3 icePlayerLastforward = Vector3.zero;

    private bool dontMove = false;
    public float lastAngle = 0f;
    bool isStop = false;

    void Start() {
    }

    /// <summary>
    /// Without this, lerpRate starts at 0 and the first LerpPosition step would not move at all.
    /// </summary>
    public void init() {
        _vTogglePos3D = _controller.trans.position;
        lerpRate = normalLerpRate;
    }

    void OnDestroy() {
        
    }

    void _setIdeState() {
        controller.state = PlayerState.Idle;
    }

    //For Sync
    public void DontMove(bool dontmove) {
        // OnMove reads this flag and ignores move requests while it is true.
        dontMove = dontmove;        
    }

    bool _isMoving = false;

    void OnMove(Vector3 pos) {
        if (isStop) {
            return;
        }

        if (dontMove) {
            return;
        }

        base.transform.LookAt(pos);
        // CharacterController.Move takes a displacement, so target minus current position asks for
        // the whole step in one call; the resulting flags feed the grounded check in LateUpdate.
        MoveFlags = controller.characterCtrl.Move(pos - controller.characterCtrl.transform.position);            
        controller.state = PlayerState.Run;
    }

    public void setPlayPos(Vector3 pos) {
        base.transform.localPosition = pos;
    }

    void Update() {
        if (controller.state == PlayerState.Scried && controller.presenter.IsPlayThisAction("run")) {
            controller.presenter.playActionByBool("normal_stop");        
        }

        if (controller.state == PlayerState.Scried && controller.presenter.IsPlayThisAction("SandGround")) {
            controller.presenter.playActionByBool("SandGround_stop");        
        }
    }

    void LateUpdate() {
        // The check uses equality, so a flag combination such as CollidedBelow together with
        // CollidedSides does not count as grounded.
        if (controller.bOnWall || MoveFlags == CollisionFlags.CollidedBelow || controller.GravityfFlags == CollisionFlags.CollidedBelow) {
            controller.bIsGrounded = true;
        }
        else {
            controller.bIsGrounded = false;
        }

        checkOrganState(_isMoving);

        // organ ice
        if (Singleton<OrganManager>.instance.curOrganId == 100 && curPlayerSpeed != 0) {

            // Speed decays only when facing differs from the stored forward or movement stops;
            // e.g. speed 5, iceStop 2, deltaTime 0.02 gives t 0.04 and 4.8 next frame.
            if (base.gameObject.transform.forward != icePlayerLastforward || !isMoving) {
                icePlayerSpeed = Mathf.Lerp(icePlayerSpeed, 0, controller.iceStop * Time.deltaTime);

                // Snapping to zero and clearing curPlayerSpeed ends this branch on later frames
                // and returns the player to Idle.
                if (icePlayerSpeed < 0.1f && !isMoving) {
                    icePlayerSpeed = 0.0f;
                    curPlayerSpeed = 0;
                    _setIdeState();
                }
                    
                // The coasting move follows the last stored forward, not the current facing.
                MoveFlags = controller.characterCtrl.Move(icePlayerLastforward * Time.deltaTime * icePlayerSpeed);
            }

            //ice run animation
            if (!isMoving && controller.state != PlayerState.Scried && controller.state != PlayerState.OverFence) {                
                    controller.presenter.playActionByBool("ice_stop");                    
            }
        }

        //update Rope sliding Animation if character is stop from test panel, if not when come back to rope part, it will continue....
        if (controller.state == PlayerState.Rope && Singleton<OrganManager>.instance.curOrganId == 402) {
            float yValue = controller.presenter.anim.GetFloat("ClimbY");
            float xValue = controller.presenter.anim.GetFloat("ClimbX");
            // When both climb values are near zero they are zeroed and the early return skips
            // LerpPosition, so queued positions wait until the next frame.
            if (Mathf.Abs(yValue) <= 0.01f && Mathf.Abs(xValue) <= 0.01f) {
                controller.presenter.anim.SetFloat("ClimbY", 0);
                controller.presenter.anim.SetFloat("ClimbX", 0);
                return;
            }
        }
        
        LerpPosition();
    }

    void checkOrganState(bool _isMoving) {
        if (controller.state == PlayerState.Rope) {
            switch (Singleton<OrganManager>.instance.curOrganId) {
                case 402: {
                        break;
                    }
                case 201: {
                        break;
                    }
                case 100: {
                        break;
                    }
                case 300: {
                        break;
                    }
            }
        }
        else {
            // Outside the Rope state the animator speed is reset to SPEED_NORMAL on every frame.
            _controller.presenter.SetAnimatorSpeed(SPEED_NORMAL);
        }
    }

    // position sync 
    public void SyncPostionsValues(Vector3 lastPos) {
        syncPos = lastPos;
        // The queue has no size limit; entries leave only when LerpPosition reaches them.
        syncPosList.Add(syncPos);
    }

    float lerpRate;
    float normalLerpRate = 30f;
    float fasterLerpRate = 60f;

    Vector3 syncPos;
    List<Vector3> syncPosList = new List<Vector3>();

    float closeEnough = 0.11f;

    void LerpPosition() {
        if (syncPosList.Count > 0) {
            Transform referTrans = controller.presenter.transform;
            referTrans.LookAt(syncPosList[0]);

            // t is deltaTime times lerpRate; at 30 and deltaTime 0.02 it is 0.6, closing 60% of
            // the gap, and Vector3.Lerp clamps t at 1.
            referTrans.position = Vector3.Lerp(referTrans.position, syncPosList[0], Time.deltaTime * lerpRate);
       
            // Only the queue head is popped per frame, so each received position is approached in
            // order.
            if (Vector3.Distance(referTrans.position, syncPosList[0]) < closeEnough) {
                syncPosList.RemoveAt(0);
            }
            else {
                controller.state = PlayerState.Run;
            }
            // A backlog above 10 doubles the rate to 60 so the character catches up.
            if (syncPosList.Count > 10) {
                lerpRate = fasterLerpRate;
            }
            else {
                lerpRate = normalLerpRate;
            }
        }
        else {
            // Any frame with an empty queue sets Idle, replacing the Run state set by OnMove.
            _setIdeState();
        }
    }


}
