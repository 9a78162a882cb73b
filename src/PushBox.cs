/*
 * Makes a scene object pushable by the main player toward a stop point. Initial finds or adds a
 * CharacterController on the parent, or on the box itself when it has no parent; it also hooks the
 * joystick release and registers the box with OrganManager. Trigger enter and exit track when a
 * qualifying player is touching the box, which gates PlayEffect and tells OrganManager which box
 * is current. Update checks every frame whether the box has reached StopPosition; on arrival it
 * snaps the box there, notifies parents through OnArrive and switches the box off.
 */
using UnityEngine;
using System;

public class PushBox : MyOrgan,IOrgan
{
    [HideInInspector]
    public CharacterController boxCharaCtrl;
    public float MoveSpeed = 1f;
    public float LockAngle = 10f;
    public Vector3 MoveForward = Vector3.zero;
    public string DurationEffectName;
    public string EndEffectName;
    public Transform StopPosition;
    private GameObject _effectObj;
    /// <summary>
    /// These fields hold the lazily spawned effect objects; despite their names they are not the
    /// string fields.
    /// </summary>
    private GameObject durationEffectName;
    private GameObject endEffectName;
    /// <summary>
    /// True while a qualifying player is inside the trigger; PlayEffect does nothing while it is
    /// false.
    /// </summary>
    [HideInInspector]
    public bool bforwardRight = false;
    public int m_ID
    { get; set; }
    /// <summary>
    /// Cleared once the box arrives, which stops Update and both trigger handlers until Initial
    /// runs again.
    /// </summary>
    [HideInInspector]
    public bool bOpenPushBox = true;
    /// <summary>
    /// Arrival radius around StopPosition, in world units.
    /// </summary>
    public float _DistanceOffset = 0.5f;
    public override void _Awake()
    {
        currObj = this;
    }
    public override void Initial()
    {
        base.enabled = true;
        bOpenPushBox = true;
        EasyJoystick.On_JoystickMoveEnd += OnJoystickMoveEndHandler;
        // When the box has a parent, the controller goes on the parent, so the whole parent
        // hierarchy is what gets moved.
        if (transform.parent != null)
        {
            GameObject parent = transform.parent.gameObject;
            if (parent != null)
            {
                this.boxCharaCtrl = parent.GetComponent<CharacterController>();
                this.boxCharaCtrl = this.boxCharaCtrl == null ? parent.AddComponent<CharacterController>() : this.boxCharaCtrl;
            }
        }
        else
        {
            this.boxCharaCtrl = transform.GetComponent<CharacterController>();
            this.boxCharaCtrl = this.boxCharaCtrl == null ? this.gameObject.AddComponent<CharacterController>() : this.boxCharaCtrl;

        }
        Singleton<OrganManager>.instance.AddPushBoxGameObject(this.gameObject, this);
    }
    public delegate void DestoryGame();
    public static event DestoryGame Dest;
    /// <summary>
    /// 重力应用
    /// </summary>
    private void FixedUpdate()
    {
        // Pulls the controller down at one unit per second while it is airborne; once a
        // StopPosition is assigned, this gravity is no longer applied.
        if (boxCharaCtrl && !boxCharaCtrl.isGrounded && StopPosition == null)
            boxCharaCtrl.Move(Vector3.down * Time.deltaTime);
    }
    /// <summary>
    /// 播放效果
    /// </summary>
    public void PlayEffect(string effname,bool value)
    {
        // Both effects are created on first use only, placed beside the box under its parent and
        // hidden until they are asked for.
        if (bforwardRight == false)
        {
            return;
        }
        if (durationEffectName == null)
        {
            durationEffectName = InsEffet(DurationEffectName);
            durationEffectName.transform.parent = this.transform.parent;
            durationEffectName.SetActive(false);
        }
        if (endEffectName == null)
        {
            endEffectName = InsEffet(EndEffectName);
            endEffectName.transform.parent = this.transform.parent;
            endEffectName.SetActive(false);
        }
        // The name is compared with both configured names, so an unknown name changes nothing, and
        // if both fields hold the same name both instances follow the value.
        if (effname.Equals(DurationEffectName))
        {
            durationEffectName.transform.localPosition = Vector3.zero;
            durationEffectName.transform.localRotation = Quaternion.identity;
            durationEffectName.SetActive(value);
        }
        if (effname.Equals(EndEffectName))
        {
            endEffectName.transform.localPosition = Vector3.zero;
            endEffectName.transform.localRotation = Quaternion.identity;
            endEffectName.SetActive(value);
        }
    }
    void OnTriggerEnter(Collider coll)
    {
        if (!bOpenPushBox) return;
        // Only a player whose Profession is 1 and whose state is not 22 can claim the box; organ
        // id 201 and this box's name are recorded so the exit handler can tell whether the claim
        // is still its own.
        if (coll.tag == "Player" && Singleton<UnitManager>.instance.mainPlayer.Profession == 1 && Singleton<UnitManager>.instance.mainPlayer.state != 22)
        {
            bforwardRight = true;
            Singleton<OrganManager>.instance.setOrganIdAndParam(201, 0);
            Singleton<OrganManager>.instance.curPushBoxObjName = this.gameObject.name;
        }
    }
    void OnTriggerExit(Collider coll)
    {
        if (!bOpenPushBox) return;
        if (coll.tag == "Player")
        {
            bforwardRight = false;
            // Another box may have taken the current slot in the meantime, so the id is cleared
            // only if this box's name is still the recorded one.
            if (Singleton<OrganManager>.instance.curPushBoxObjName == this.gameObject.name)
                Singleton<OrganManager>.instance.cleanCurOrganId();
        }
    }
    void OnDestroy()
    {
        // The joystick event is static, so the handler is removed here to keep it from firing on a
        // destroyed box.
        EasyJoystick.On_JoystickMoveEnd -= OnJoystickMoveEndHandler;
    }
    void OnJoystickMoveEndHandler(MovingJoystick move)
    {
        // Releasing the joystick hides the looping push effect; showing it is left to other
        // callers.
        PlayEffect(DurationEffectName, false);
    }
    void Update()
    {
        if (!bOpenPushBox) return;
        if (StopPosition == null) return;
        float dis = 0f;
        float angles = 0f;
        Vector3 dir = Vector3.zero;
        //计算此物体到目标停止点的距离
        dis = Vector3.Distance(transform.position, StopPosition.position);
        //记录此物体到目标停止点的向量
        dir = transform.position - StopPosition.position;
        //获取该向量与此物体正前方的方向
        angles = Vector3.Angle(dir, transform.forward);
        //如果夹角大于90度并且距离小于偏移距离
        if (angles >= 90f && dis < _DistanceOffset)
        {
            // dir points from the stop point to the box, so an angle of 90 degrees or more means
            // the stop point is not behind the box along its forward axis. For forward +z, a stop
            // at z 1 and the box at z 0.7, dir is (0,0,-0.3), the angle is 180 and the distance
            // 0.3 is under the 0.5 default, so the box arrives.
            PlayEffect(EndEffectName, true);
            try
            {
                // Parents such as PushBoxController receive OnArrive; an exception thrown by a
                // receiver is swallowed, so the snapping and clean-up below still run.
                SendMessageUpwards("OnArrive");
            }
            catch (Exception)
            { }
            //将此物体强制设置为目标点
            if (StopPosition != null)
            {
                transform.position = StopPosition.position;
            }
            // Switching the box off here makes the arrival branch run only once.
            bOpenPushBox = false;
            bforwardRight = false;
            Singleton<OrganManager>.instance.cleanCurOrganId();
            // Dest subscribers are notified only while the panelNewHand UI panel is open.
            if (ioo.uiManager.getUIPanelState("panelNewHand") && Dest != null)
                Dest();
        }
    }
}
