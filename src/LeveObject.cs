/*
 * Moves targetObj along its local z axis between chapter-specific min and max limits in response
 * to touch and swipe gesture callbacks, and builds per-level marker objects plus a selection
 * effect under them. SetChapterId has to run before any swipe end or eased movement, because those
 * read limits and speeds from chapterinfo. The gesture handlers only set isStop, isTouchDown,
 * isMove and the target z in distance, and LateUpdate eases the transform toward that target each
 * frame. Start parents the scene's "Main Camera(Clone)" under a pivot object, and OnDestroy
 * detaches it again. SetInitPosition and MoveToCenter seek the camera path, then poll it each
 * frame in a coroutine until it reaches the seeked percentage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LeveObject : MonoBehaviour
{
    /// <summary>
    /// Marker objects made by CreatEffect, each named after its instance-effect id so
    /// CreatePitchOnEffect can find one by level id.
    /// </summary>
    [HideInInspector]
    public List<GameObject> LevelObj;

    /// <summary>
    /// Outline effects keyed by instance-effect id; Dictionary.Add throws if the same id is added
    /// twice before DestroyObj clears it.
    /// </summary>
    [HideInInspector]
    public Dictionary<int, GameObject> OutLineObj = new Dictionary<int, GameObject>();


    /// <summary>
    /// Transform whose local z the gestures drive; while it is null LateUpdate returns before doing
    /// any movement.
    /// </summary>
    public Transform targetObj;
    public Transform effectParent;
    public Transform outlineParent;
    public float speed = 2; //速度 2
    public float MinLimit = 158.04f;
    public float MaxLimit = 158.4998f;
    /// <summary>
    /// Replaced by the chapter row's value in SetChapterId.
    /// </summary>
    private float s = 100;
    public int type = 1;
    private bool isCanRotate = true;
    /// <summary>
    /// Passed as the first argument to BeginDrog once the camera path has reached its seek target.
    /// </summary>
    private float valuef = 18;
    private Protochaapter chapterinfo;
    public bool IsCanRotate
    {
        get { return isCanRotate; }
        set { isCanRotate = value; }
    }

    /// <summary>
    /// Loads the chapter row, which supplies the effect name and later the movement speeds; the 4:3
    /// limit pair is chosen when the UI manager reports a 4:3 screen, otherwise the regular pair.
    /// </summary>
    public void SetChapterId(int chapterid)
    {
        chapterinfo = ioo.protoManager.ProtochaapterMgrTable.get(chapterid);
        EffectName = chapterinfo.pitchoneffect;
        s = chapterinfo.s;

        if (ioo.uiManager.bScreen4_3)
        {
            max = chapterinfo.maxlimit43;
            min = chapterinfo.minlimit43;
        }
        else
        {
            max = chapterinfo.maxlimit;
            min = chapterinfo.minlimit;
        }
    }

    private GameObject pobj;
    private GameObject cameraobj;
    // Use this for initialization

    void Start()
    {
        isMove = false;
        // The empty pivot is parented to this object and placed at the world position of
        // effectParent's parent, so the camera below moves with the pivot's transform.
        pobj = new GameObject();
        pobj.transform.parent = this.gameObject.transform;
        // Looks the camera up by its exact name; the next two lines dereference both this result
        // and effectParent's parent.
        cameraobj = GameObject.Find("Main Camera(Clone)");
        pobj.transform.position = effectParent.transform.parent.position;
        cameraobj.transform.parent = pobj.transform;
    }

    void OnDestroy()
    {
        // Ends the camera drag and resets state before the pivot is destroyed.
        ioo.cameraController.camPath.EndDrog();
        isMove = false;

        // The camera is unparented first because destroying pivot would also destroy its children.
        cameraobj.transform.parent = null;
        CurrentLevlid = 0;
        if (CurrentEffect != null)
        {
            DestroyImmediate(CurrentEffect.gameObject);
        }
        CurrentEffect = null;
        DestroyImmediate(pobj);
    }

    /// <summary>
    /// Destroys every marker and outline object, then empties both collections so the next
    /// CreatEffect starts from nothing.
    /// </summary>
    private void DestroyObj()
    {
        if (LevelObj.Count > 0)
        {
            for (int i = 0; i < LevelObj.Count; i++)
            {
                DestroyImmediate(LevelObj[i]);
            }
        }


        if (OutLineObj.Count > 0)
        {
            foreach (GameObject value in OutLineObj.Values)
            {
                DestroyImmediate(value);
            }
        }

        LevelObj.Clear();
        OutLineObj.Clear();
    }

    /// <summary>
    /// Converts a world point to screen space with the main camera, then back to world space with
    /// the UI camera, so the result is where the point appears in the UI camera's space.
    /// </summary>
    Vector3 MapWordToUIPosition(Vector3 point)
    {
        //　先把3D的object坐标转换到屏幕坐标系上
        Vector3 pos = Camera.main.WorldToScreenPoint(point);
        //然后把屏幕坐标系上的物体再转换3D,获得新的坐标系
        Vector3 hud_pos = UICamera.currentCamera.ScreenToWorldPoint(pos);
        return hud_pos;
    }

    /// <summary>
    /// Reads the level's camera-path percentage, marks the path as initializing, seeks it, and
    /// starts StartDrag to begin dragging once the seek has landed.
    /// </summary>
    public void SetInitPosition(int levelid)
    {
        float percentage = ioo.protoManager.ProtoInstanceEffectMgrTable.get(levelid).camerapath;
        if (ioo.cameraController.camPath.GetDragCameraPath() != null)
        {
            ioo.cameraController.camPath.GetDragCameraPath().GetSetInitialize = true;
            ioo.cameraController.camPath.GetDragCameraPath().Seek(percentage);
        }
        StartCoroutine("StartDrag", percentage);
    }

    /// <summary>
    /// Waits one frame, then compares the path percentage with the target by exact float equality.
    /// If they differ it starts a new copy of itself, so polling repeats every frame until they
    /// match or the path becomes null. For example, with a target of 0.25 and a current value of
    /// 0.2, it checks again next frame.
    /// </summary>
    IEnumerator StartDrag(float Topercentage)
    {
        yield return 0;
        if (ioo.cameraController.camPath.GetDragCameraPath() != null)
        {
            var curpercentage = ioo.cameraController.camPath.GetDragCameraPath().percentage;
            if (curpercentage == Topercentage)
            {
                ioo.cameraController.camPath.BeginDrog(valuef, 0f, 0f, false, true);
            }
            else
            {
                StartCoroutine("StartDrag", Topercentage);
            }
        }
    }

    /// <summary>
    /// Polls the same way as StartDrag; once the path sits at the target it resets the horizontal
    /// drag offset and turns horizontal dragging back on.
    /// </summary>
    IEnumerator StartHorizontal(float Topercentage)
    {
        yield return 0;
        if (ioo.cameraController.camPath.GetDragCameraPath() != null)
        {
            var curpercentage = ioo.cameraController.camPath.GetDragCameraPath().percentage;
            if (curpercentage == Topercentage)
            {
                ioo.cameraController.camPath.InitHorizontalDragOffset();
                ioo.cameraController.camPath.GetSetHorizontal = true;
            }
            else
            {
                StartCoroutine("StartHorizontal", Topercentage);
            }
        }
    }

    /// <summary>
    /// Finds the marker named after levelid. If an effect already exists it is moved under that
    /// marker; otherwise one is instantiated from the effect manager by EffectName. Unit local
    /// scale and zero local position make the effect sit at the marker's origin.
    /// </summary>
    private void CreatePitchOnEffect(int levelid)
    {
        foreach (GameObject obj in LevelObj)
        {
            if (obj.name.Equals(levelid.ToString()))
            {
                CurrentLevlid = levelid;
                if (CurrentEffect != null)
                {
                    CurrentEffect.transform.parent = obj.transform;
                    CurrentEffect.transform.localScale = Vector3.one;
                    CurrentEffect.transform.localPosition = Vector3.zero;
                }
                else
                {
                    GameObject effect = ioo.efectManager.Get(EffectName);
                    if (effect != null)
                    {
                        CurrentEffect = Instantiate(effect) as GameObject;
                        CurrentEffect.transform.parent = obj.transform;
                        CurrentEffect.transform.localScale = Vector3.one;
                        CurrentEffect.transform.localPosition = Vector3.zero;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns horizontal dragging off while the path seeks to the level's percentage, and
    /// StartHorizontal turns it back on afterwards.
    /// </summary>
    public void MoveToCenter(int levelid)
    {
        float percentage = ioo.protoManager.ProtoInstanceEffectMgrTable.get(levelid).camerapath;
        if (ioo.cameraController.camPath.GetDragCameraPath() != null)
        {
            ioo.cameraController.camPath.GetSetHorizontal = false;
            ioo.cameraController.camPath.GetDragCameraPath().Seek(percentage);
        }
        StartCoroutine("StartHorizontal", percentage);
    }

    private string EffectName;
    private int CurrentLevlid;
    private GameObject CurrentEffect;
    /// <summary>
    /// Gate for PitchOnMove; while false, that method returns at once.
    /// </summary>
    private bool isPitchOnMove;
    private Vector3 PitchOnMoveTarget;
    private Vector3 PitchOnMoveInit;
    /// <summary>
    /// Each frame it closes a fixed fraction chapterinfo.pitchonspeed of the remaining gap, not
    /// scaled by frame time, and stops once within 0.002. For example, with a speed of 0.2 and a
    /// gap of 1, the gap shrinks to 0.8, then 0.64.
    /// </summary>
    private void PitchOnMove()
    {
        if (!isPitchOnMove)
        {
            return;
        }
        if (Vector3.Distance(targetObj.transform.localPosition, PitchOnMoveTarget) > 0.002f)
        {
            targetObj.transform.localPosition = Vector3.Lerp(targetObj.transform.localPosition, PitchOnMoveTarget, chapterinfo.pitchonspeed);
        }
        else
        {
            isPitchOnMove = false;
        }
    }

    /// <summary>
    /// Destroys the previous markers, then for each level creates an empty object under
    /// effectParent, using the position, rotation and scale from that level's instance-effect row.
    /// </summary>
    public void CreatEffect(List<NewLevelInfo> infos)
    {
        DestroyObj();
        for (int i = 0; i < infos.Count; i++)
        {
            Protoinstanceeffect instanceeffect = ioo.protoManager.ProtoInstanceEffectMgrTable.get(infos[i].ordinary.id);


            GameObject objbase = new GameObject();
            objbase.transform.parent = effectParent;
            objbase.transform.localPosition = instanceeffect.effectposition;
            objbase.transform.localRotation = Quaternion.Euler(instanceeffect.effectrotation);
            objbase.transform.localScale = instanceeffect.effectscal;
            objbase.name = instanceeffect.id.ToString();
            LevelObj.Add(objbase);
        }
    }

    /// <summary>
    /// Instantiates the row's line effect under outlineParent with the row's transform and records
    /// it by id; nothing is created if the effect manager returns null.
    /// </summary>
    private void CreateOutLineEffect(Protoinstanceeffect instanceeffect)
    {
        GameObject effect = ioo.efectManager.Get(instanceeffect.lineeffect);
        if (effect != null)
        {
            GameObject go = Instantiate(effect) as GameObject;
            go.transform.parent = outlineParent;
            go.transform.localPosition = instanceeffect.lineposition;
            go.transform.localRotation = Quaternion.Euler(instanceeffect.linerotation);
            go.transform.localScale = instanceeffect.linescal;
            OutLineObj.Add(instanceeffect.id, go);
        }
    }

    /// <summary>
    /// While true, MoveTo returns at once. It is set by touch down, by a swipe starting over UI, or
    /// by a multi-finger swipe, and cleared by a single-finger swipe start.
    /// </summary>
    private bool isStop;

    /// <summary>
    /// Touching freezes movement and cancels any momentum from the previous swipe.
    /// </summary>
    private void OnTouchDown(Gesture gesture)
    {
        isStop = true;
        isTouchDown = true;

        isMove = false;
    }

    /// <summary>
    /// Compares the release x with lastpos, the swipe x that MoveTo copies each frame. For example,
    /// a lastpos of 300 and a release at 310 differ by 10, which is more than 2, so easing toward
    /// distance continues.
    /// </summary>
    private void OnTouchUp(Gesture gesture)
    {
        isTouchDown = false;
        if (Mathf.Abs(gesture.position.x - lastpos) > 2f)
        {
            isMove = true;
        }
        else
        {
            isMove = false;
        }
    }


    /// <summary>
    /// Only a single-finger swipe that does not start over UI unfreezes movement; it also resets
    /// lastpos and cancels PitchOnMove.
    /// </summary>
    private void On_SwipeStart(Gesture gesture)
    {
        if (UICamera.isOverUI)
        {
            isStop = true;
            return;
        }
        if (gesture.touchCount == 1)
        {
            lastpos = 0;
            isStop = false;
            isPitchOnMove = false;
        }
        else
        {
            isStop = true;
        }
    }

    /// <summary>
    /// The target is the current z plus the horizontal delta divided by 60, clamped to the range.
    /// For example, a z of 158.2 and a delta of 30 give 158.7, which clamps down to max.
    /// </summary>
    private void On_Swipe(Gesture gesture)
    {
        distance = targetObj.transform.localPosition.z + gesture.deltaPosition.x / 60f;
        if (gesture.swipe == EasyTouch.SwipeType.Left)
        {
            isRight = false;
        }
        else if (gesture.swipe == EasyTouch.SwipeType.Right)
        {
            isRight = true;
        }
        if (distance < min)
        {
            distance = min;
        }
        if (distance > max)
        {
            distance = max;
        }
        // Saved so MoveTo can copy it into lastpos for the touch-up comparison.
        curpos = gesture.position.x;
    }

    /// <summary>
    /// A release with positive swipe speed switches to momentum mode, aiming from the current z by
    /// one capped step.
    /// </summary>
    private void On_SwipeEnd(Gesture gesture)
    {
        // This local hides the speed field inside this method.
        float speed = Mathf.Abs(gesture.deltaPosition.x) / gesture.deltaTime;
        if (speed > 0)
        {
            isTouchDown = false;
            isMove = true;
            NGUIDebug.Log(isMove);

            float temp;
            // One fling step is capped at a third of the non-4:3 range. For example, with limits
            // 150 and 159, the cap is 9 × 0.33 = 2.97. Deltas in both directions are capped.
            if (gesture.deltaPosition.x / 60f > (chapterinfo.maxlimit - chapterinfo.minlimit) * 0.33f)
            {
                temp = (chapterinfo.maxlimit - chapterinfo.minlimit) * 0.33f;
            }
            else
            {
                temp = Mathf.Max(gesture.deltaPosition.x / 60f, -(chapterinfo.maxlimit - chapterinfo.minlimit) * 0.33f);
            }

            // The capped step is measured from the current z and then clamped to the active
            // limits, which may be the 4:3 pair.
            distance = targetObj.transform.localPosition.z + temp;
            if (distance < min)
            {
                distance = min;
            }
            if (distance > max)
            {
                distance = max;
            }
        }
    }
    private Vector3 oldPostion;
    /// <summary>
    /// Target local z that MoveTo eases toward; gesture handlers keep it within min and max.
    /// </summary>
    private float distance;
    private Vector3 curPosition;
    private bool isMove;
    private bool isTouchDown;
    private float c;

    /// <summary>
    /// Active limits set by SetChapterId; they stay zero until it runs.
    /// </summary>
    private float min;
    private float max;

    private bool isRight;
    private float curpos;
    private float lastpos;
    /// <summary>
    /// Runs after Update so this frame's gesture state is already applied before the transform
    /// moves.
    /// </summary>
    private void LateUpdate()
    {
        if (targetObj == null)
            return;
        PitchOnMove();
        MoveTo();
    }

    /// <summary>
    /// In momentum mode, z lerps with t = deltaTime × movespeed × 2 until within 0.1. While
    /// touching, t is speed × deltaTime divided by the gap, so each frame moves about speed ×
    /// deltaTime units. For example, a gap of 2, a speed of 4 and a deltaTime of 0.02 give t =
    /// 0.04, a step of 0.08.
    /// </summary>
    private void MoveTo()
    {
        if (isStop)
        {
            return;
        }

        if (isMove)
        {
            Vector3 scrPos = targetObj.gameObject.transform.localPosition;
            Vector3 destPos = new Vector3(targetObj.transform.localPosition.x, targetObj.transform.localPosition.y, distance);
            if (Vector3.Distance(scrPos, destPos) > 0.1f)
            {
                targetObj.transform.localPosition = Vector3.Lerp(scrPos, destPos, Time.deltaTime * chapterinfo.movespeed * 2);
            }
        }
        else if (isTouchDown)
        {
            Vector3 scrPos = targetObj.gameObject.transform.localPosition;
            Vector3 destPos = new Vector3(targetObj.transform.localPosition.x, targetObj.transform.localPosition.y, distance);
            targetObj.transform.localPosition = Vector3.Lerp(scrPos, destPos, 1.0f / ((scrPos - destPos).magnitude) * chapterinfo.speed * Time.deltaTime);
        }
        // Skipped while isStop is set, so lastpos keeps the value from before the freeze.
        lastpos = curpos;
    }

    /// <summary>
    /// When frozen it copies the current z into distance so later movement starts from rest;
    /// otherwise it eases toward distance much like MoveTo, with a 0.02 threshold.
    /// </summary>
    private void MoveScreen()
    {
        if (isStop)
        {
            distance = targetObj.transform.localPosition.z;
            return;
        }
        Vector3 scrPos = targetObj.gameObject.transform.localPosition;
        Vector3 destPos = new Vector3(targetObj.transform.localPosition.x, targetObj.transform.localPosition.y, distance);

        if (isTouchDown)
        {
            if (Vector3.Distance(scrPos, destPos) > 0.02f)
            {
                targetObj.transform.localPosition = Vector3.Lerp(scrPos, destPos, 1.0f / ((scrPos - destPos).magnitude) * chapterinfo.speed * Time.deltaTime);
            }
            else
            {
                distance = targetObj.transform.localPosition.z;
            }
        }
        else if (isMove)
        {
            if (Vector3.Distance(scrPos, destPos) > 0.02f)
            {
                distance = distance / 10f;
                destPos = new Vector3(targetObj.transform.localPosition.x, targetObj.transform.localPosition.y, distance);
                targetObj.transform.localPosition = Vector3.Slerp(scrPos, destPos, Time.deltaTime * chapterinfo.movespeed);
            }
            else
            {
                distance = targetObj.transform.localPosition.z;
            }
        }
    }
}
