/*
 * A paired teleport door. A player entering the trigger puts the door into WAIT, and _Update
 * counts down waitTime. DELIVER then hides the player's renderers, stops the joystick, shows the
 * scene-change panel and moves the player to directionPoint over moveTime; the completion callback
 * undoes this and sets STOP. Entering a door marks nextDoor with _Exit, so the arrival door does
 * not send the player straight back. Getting hurt during WAIT passes through REPEAT back into
 * WAIT, which restarts the countdown.
 */
using UnityEngine;


[AddComponentMenu("Organ/DeliverDoor")]
public class DeliverDoor : MyOrgan,IOrgan {
    public int m_ID
    {
        get;
        set;
    }
    public Transform directionPoint;
    public DeliverDoor nextDoor;

    

    private bool otherPlayerEnter;

    #region 特效
    private GameObject permanentEffectObj;
    public string permanentEffect = "Effect_Sp_A04_00";

    private GameObject startEffectObj;
    public string startEffect = "Effect_Sp_A04_01";

    private GameObject endEffectObj;
    public string endEffect = "Effect_Sp_A04_02";
    #endregion 

    public enum DeliverDoorState { WAIT, DELIVER, REPEAT, STOP }
    private DeliverDoorState _state = DeliverDoorState.STOP;
    public DeliverDoorState state
    {
        set
        {
            // A door marked as a destination ignores every state request, STOP included.
            if (_Exit)
            {
                return;
            }
            if (value == DeliverDoorState.STOP)
            {
                _state = value;
            }
            // The call that first caches the player changes nothing else, apart from a STOP
            // already stored above.
            if (ioo.unitManager.mainPlayer != null && _Player == null)
            {
                _Player = ioo.unitManager.mainPlayer.gameObject;
                return;
            }
            if (ioo.unitManager.mainPlayer.state == 22)
            {
                return;
            }
            _state = value;
            ChangeState(_state);
        }
        get
        {
            return _state;
        }
    }

    public override void _Awake()
    {
    }

    public override void Initial()
    {
        _waitTime = waitTime;

        BoxCollider boundsCollider = AddBoxColliderAsChildrenBounds();
        boundsCollider.isTrigger = true;
        // The trigger is stretched to 20 times the children's height and its centre lowered; e.g.
        // size y 1 and centre y 0.5 become 20 and 0.05.
        boundsCollider.size = new Vector3(boundsCollider.size.x, boundsCollider.size.y * 20, boundsCollider.size.z);
        boundsCollider.center = new Vector3(boundsCollider.center.x, boundsCollider.center.y / 10, boundsCollider.center.z);

        permanentEffectObj = InsEffet(permanentEffect);
        base.Initial();
    }

    public override void _OnEnable()
    {
        PlayerController.OnHURT += OnPlayerHurt;
    }

    protected override void _OnDisable()
    {
        PlayerController.OnHURT -= OnPlayerHurt;
    }

    public override void Restore()
    {
        base.Restore();
    }

    private void OnPlayerHurt()
    {
        if (state == DeliverDoorState.WAIT)
        {
            state = DeliverDoorState.REPEAT;
        }
    }

    private void ChangeState(DeliverDoorState changeState)
    {
        switch (changeState)
        {
            case DeliverDoorState.REPEAT:
                {
                    // REPEAT goes straight back through the setter to WAIT, resetting the
                    // countdown and replacing the start effect.
                    state = DeliverDoorState.WAIT;
                    break;
                }
            case DeliverDoorState.WAIT:
                {
                    // The organ id stays set while the door is waiting and is cleared by STOP.
                    Singleton<OrganManager>.instance.curOrganId = 403;
                    Destroy(startEffectObj);

                    _waitTime = waitTime;
                    SetPlayerVisibale(true);
                    startEffectObj = InsEffet(startEffect);
                    break;
                }
            case DeliverDoorState.STOP:
                {
                    Singleton<OrganManager>.instance.cleanCurOrganId();
                    _waitTime = waitTime;
                    break;
                }
            case DeliverDoorState.DELIVER:
                {
                    Deliver();
                    break;
                }
        }
    }


    public override void _Update()
    {
        if (ioo.unitManager.mainPlayer != null && _Player == null)
        {
            _Player = ioo.unitManager.mainPlayer.gameObject;
            return;
        }

        switch (state)
        {
            case DeliverDoor.DeliverDoorState.WAIT:
                {
                    Wait();
                    break;
                }
        }
    }

    public float waitTime = 0.1f;        //出现倒计时
    public float moveTime = 0.1f;         //移动时间 
    private float _waitTime;                     //出现倒计时工具
    private GameObject _Player;                 //Player
    private Renderer[] _playerChildrenRender;   //Player子节点
    [HideInInspector]
    public bool _Enter;                             //B角色激活
    [HideInInspector]
    public bool _Exit;        //A角色激活
    /// <summary>
    /// For profession 4, this marks entry if the player is inside the collider bounds and then
    /// waits; any other profession stops and closes the door. Returns true in both branches.
    /// </summary>
    private bool ChangeProfession(int playerID)
    {
        if (playerID == 4)          //法师
        {
            if (ioo.unitManager.mainPlayer != null)
            {
                if (collider.bounds.Contains(ioo.unitManager.mainPlayer.transform.position))
                {
                    _Enter = true;
                }
            }
            //进入场景A
            if (_Enter || otherPlayerEnter)
            {
                state = DeliverDoorState.WAIT;
            }
        }
        else
        {
            state = DeliverDoorState.STOP;
            CloseDeliverDoor();
        }

        return true;

    }



    private void Wait()     //等待
    {
        _waitTime -= Time.deltaTime;
        if (_waitTime <= 0)
        {
            _waitTime = waitTime;
            state = DeliverDoorState.DELIVER;
        }
    }

    private void SetPlayerVisibale(bool visibale)
    {
        if (_Player == null)
        {
            return;
        }
        // Renderers are fetched again on each call, so renderers added to the player since the
        // last call are included.
        _playerChildrenRender = _Player.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < _playerChildrenRender.Length; i++)
        {
            _playerChildrenRender[i].enabled = visibale;
        }
    }

    private void Deliver()         //传送
    {
        if (_Player == null)
        {
            return;
        }
        Transform temObject;
        temObject = _Player.transform;
        if (temObject == null)
        {
            return;
        }

        SetPlayerVisibale(false);

        temObject.localRotation = Quaternion.identity;
        ioo.unitManager.mainPlayer.mover.StopJoystick(true);
        ShowUI(true);

        // The callback reverses the setup above and ends in STOP.
        MoveTargetTo(temObject, directionPoint.position, moveTime, () =>
        {
            ioo.unitManager.mainPlayer.mover.StopJoystick(false);
            endEffectObj = InsEffetToTarget(directionPoint, endEffect);
            SetPlayerVisibale(true);
            ShowUI(false);
            state = DeliverDoorState.STOP;
        });
    }

    private void ShowUI(bool isShow)
    {
        // An already loaded panel is toggled; an unloaded one is only created when showing, so
        // hiding it then does nothing.
        if (ioo.uiManager.dictNormalPanel.ContainsKey("PanelMainSceneChange"))
        {
            GameObject go = ioo.uiManager.dictNormalPanel["PanelMainSceneChange"].obj;
            go.SetActive(isShow);
        }
        else
        {
            if (isShow)
            {
                ioo.uiManager.showUIPanel("PanelMainSceneChange", 4, 8);
            }
        }
    }

    void OnTriggerEnter(Collider coll)
    {

        if (coll.tag == "Player")
        {
            otherPlayerEnter = true;

            // _Exit marks this door as the arrival end of a transfer, so arriving here starts no
            // countdown.
            if (_Exit)
            {
                return;
            }

            state = DeliverDoorState.WAIT;
            if (nextDoor != null)
            {
                nextDoor._Exit = true;
            }

            _Enter = true;
        }
    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.tag == "Player")
        {
            // Stepping out before the countdown ends frees the paired door again.
            if (state == DeliverDoorState.WAIT && nextDoor != null)
            {
                nextDoor._Exit = false;
            }
            // This must run before STOP: it clears _Exit, which would otherwise make the setter
            // ignore STOP.
            CloseDeliverDoor();
            state = DeliverDoorState.STOP;
        }
    }

    private void CloseDeliverDoor()
    {
        otherPlayerEnter = false;

        if (startEffectObj != null)
        {
            Destroy(startEffectObj);
        }

        _Exit = false;
        _Enter = false;
    }
}
