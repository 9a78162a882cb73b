/*
 * Drives Bezier camera-path animators for scene intros and for touch dragging. When a scene ends,
 * GetCameraPath loads the animators under the "CameraPath"-tagged object into a name-keyed
 * dictionary and picks a current one. After one second that path plays, and Update then walks its
 * nextAnimation chain, setting isPlayOver at the end. Separately, BeginDrog binds a
 * "DragCameraPath" animator. Swipe events move target offsets, and Update eases the path's
 * percentage or position toward them. Scene and swipe handlers are subscribed in OnEnable and
 * removed in OnDisable, and SceneClear resets the per-scene state.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CameraPathController : MonoBehaviour {

    /// <summary>
    /// Animator used for touch dragging. It is found lazily by the "DragCameraPath" tag, and while
    /// isDrag is set its animationTarget is this transform.
    /// </summary>
    CameraPathBezierAnimator dragCameraPath;
    bool isDrag;
    /// <summary>
    /// Set by the last swipe direction: true after Up or Down, false after Left or Right. Update
    /// uses it to choose between moving the path and seeking along it.
    /// </summary>
    bool isVertical;
    public bool GetSetHorizontal
    {
        get
        {
            return isHorizontal; 
        }
        set
        {
            isHorizontal = value;
        }
    }
    /// <summary>
    /// Resynchronises the horizontal target with the path's current percentage, so the next Update
    /// does not ease back to an older target.
    /// </summary>
    public void InitHorizontalDragOffset()
    {
        if (dragCameraPath != null)
        {
            horizontalDragOffset = dragCameraPath.percentage;

        }
    }

    bool isHorizontal;
    float forward;
    float back;
    float speed;
    /// <summary>
    /// Target percentage along the drag path. Update lerps toward it and clamps the result to 0..1.
    /// </summary>
    float horizontalDragOffset;
    /// <summary>
    /// Offset along world forward from srcPos. Swipes bound it below by back and above by forward,
    /// and BeginDrog does not reset it.
    /// </summary>
    float verticalDragOffset;
    Vector3 srcPos = Vector3.zero;
    bool isDragVertical = true;
    /// <summary>
    /// Lazy lookup by tag. The animator found is also pointed at this transform, so it starts
    /// moving this object once it plays or seeks.
    /// </summary>
    public CameraPathBezierAnimator GetDragCameraPath()
    {
        if (dragCameraPath == null)
        {
            GameObject obj = GameObject.FindGameObjectWithTag("DragCameraPath");
            if (obj != null)
            {
                dragCameraPath = obj.GetComponent<CameraPathBezierAnimator>();
                dragCameraPath.animationTarget = this.transform;
            }
        }
        return dragCameraPath;
    }
    /// <summary>
    /// Bubble-sorts the array in place by the number after the last underscore in each name. For
    /// example, "p_10", "p_2" and "p_x" become "p_x" (-1), "p_2", "p_10".
    /// </summary>
    void Short(ref CameraPathBezierAnimator[] ps)
    {
        for (int i = ps.Length; i > 0; i--)
        {
            for (int j = 0; j < i - 1; j++)
            {

                int min = StringToInt(ps[j].name);
                int next = StringToInt(ps[j+1].name);
                if (min > next)
                {
                    CameraPathBezierAnimator vul = ps[j + 1];
                    ps[j + 1] = ps[j];
                    ps[j] = vul;
                }
            }

        }
    }
    /// <summary>
    /// Returns the trailing number after the last '_'. For "cam_path_12" this is 12; for "cam",
    /// TryParse fails on "cam" and -1 is returned.
    /// </summary>
    int StringToInt(string name)
    {
        string[] conmands = name.Split('_');
        if (conmands.Length == 0)
        {
            return -1;
        }

        int order = 0;
        if(!int.TryParse(conmands[conmands.Length-1],out order))
        {
            return -1;
        }
        return order;
    }
    /// <summary>
    /// _currCameraPath must be non-null because it is stopped and rewound to 0 first. Callers pass
    /// _currCameraPath itself, so in practice this restarts the current path from its beginning.
    /// </summary>
    public void PlayCameraPathAnimator(CameraPathBezierAnimator camPath)
    {
        CameraPathBezierAnimator curCamera = camPath;
        if (curCamera == null)
        {
            return;
        }
        curCamera.enabled = true;
        curCamera.animationTarget = this.transform;
        _currCameraPath.Stop();
        _currCameraPath.Seek(0f);
        curCamera.Play();
    }
    /// <summary>
    /// Stops the current path, then walks nextAnimation to the last path in the chain, which
    /// becomes _currCameraPath. That last path is seeked to Percentage and played. With no current
    /// path, the loop is skipped and only isPlayOver is set.
    /// </summary>
    public void ClosCameraPath(float Percentage)
    {
        StopPlayCameraPath();
   
       
        CameraPathBezierAnimator vlu = _currCameraPath;
        while (vlu != null)
        {
            
            vlu = _currCameraPath.nextAnimation;
            if (vlu == null)
            {
                _currCameraPath.Seek(Percentage);
                _currCameraPath.Play();
            }
             
            if (vlu != null)
            {
                _currCameraPath = vlu;
            }
        }

        isPlayOver = true;
        
    }
  


    [HideInInspector]
    public CameraPathBezierAnimator _currCameraPath;
    /// <summary>
    /// Keys are animator GameObject names. GetCameraPath adds them with Dictionary.Add, which
    /// throws on a duplicate name.
    /// </summary>
    Dictionary<string, CameraPathBezierAnimator> _camerapaths = new Dictionary<string, CameraPathBezierAnimator>();
    Dictionary<string, CameraPathBezierAnimator> _mainSceneCameraPath = new Dictionary<string, CameraPathBezierAnimator>();
    /// <summary>
    /// An unknown name is ignored and the current path is left unchanged.
    /// </summary>
    public void Play(string name, CameraPathBezierAnimator.modes camerPathModle)
    {
        if (_camerapaths.ContainsKey(name))
        {
            _currCameraPath = _camerapaths[name];
            PlayCurrentCameraPath(camerPathModle);
        }
    }
    /// <summary>
    /// The stored speed scales each swipe step as Time.deltaTime * speed.
    /// </summary>
    public float SetSpeed(float sp)
    {
        speed = sp;
        return speed;
    }
    /// <summary>
    /// With no current path, the first non-null value in dictionary enumeration order is used. If
    /// there is none, the dictionary is cleared and rebuilt from the scene. A path found this way
    /// is seeked to its end (1) whatever the mode; otherwise reverse starts at 1 and other modes at
    /// 0.
    /// </summary>
    public void PlayCurrentCameraPath(CameraPathBezierAnimator.modes camerPathModle)
    {
        if (_currCameraPath == null)
        {
            foreach (KeyValuePair<string, CameraPathBezierAnimator> key in _camerapaths)
            {
                _currCameraPath = key.Value;
                if (_currCameraPath != null)
                {
                    break;
                }
            }
            if (_currCameraPath == null)
            {
                // The dictionary is cleared before rebuilding because GetCameraPath uses Add,
                // which would throw on names that are already present.
                _camerapaths.Clear();
                GetCameraPath(ioo.sceneManager.currentChunkId);
            }

            if(_currCameraPath == null)
            {
                return;
            }
            _currCameraPath.Seek(1);

            

        }
        else if (camerPathModle == CameraPathBezierAnimator.modes.reverse)
        {
            _currCameraPath.Seek(1);
        }
        else
        {
            _currCameraPath.Seek(0);
        }
       
        _currCameraPath.mode = camerPathModle;
        _currCameraPath.animationTarget = this.transform;
        _currCameraPath.enabled = true;
        _currCameraPath.gameObject.SetActive(true);
        _currCameraPath.Play();
    }
    /// <summary>
    /// In one specific scene id, every path in _mainSceneCameraPath is also stopped.
    /// </summary>
    public void StopPlayCameraPath()
    {
        if (_currCameraPath == null)
        {
            return;
        }
        _currCameraPath.Stop();
        if (Singleton<SceneManager>.instance.currentSceneId == 90101)
        {
            foreach (KeyValuePair<string, CameraPathBezierAnimator> key in _mainSceneCameraPath)
            {
                key.Value.Stop();
            }
        }
    }
    public bool IsPlay()
    {
        if (_currCameraPath != null)
        {
            return _currCameraPath.isPlaying;
        }
        return false;
    }
    /// <summary>
    /// Unlike the other play methods, this targets Camera.main and does not seek, so playback
    /// continues from the path's current percentage. The int is cast directly to the modes enum.
    /// </summary>
    public void PlayCameraPathInCurrentScene(string cameraPathName, int camerPathModle)
    {
        if (_camerapaths.ContainsKey(cameraPathName))
        {
            CameraPathBezierAnimator camerapath = _camerapaths[cameraPathName];
            camerapath.animationTarget = Camera.main.transform;
            camerapath.mode = (CameraPathBezierAnimator.modes)camerPathModle;
            camerapath.Play();
            _currCameraPath = camerapath;
        }

    }




    /// <summary>
    /// If the tagged root has no animators, the root is destroyed and null is returned. Otherwise
    /// each animator is registered. The last one tagged "Finish" becomes current, or the first
    /// child if none is tagged. The chunkid argument is not read.
    /// </summary>
    public GameObject GetCameraPath(int chunkid)
    {
        GameObject trm = GameObject.FindWithTag("CameraPath");
        if (trm == null)
        {
            return null;
        }
        GameObject obj = trm;
        CameraPathBezierAnimator[] animators = obj.GetComponentsInChildren<CameraPathBezierAnimator>();
        if (animators.Length == 0)
        {
            Destroy(trm);
            return null;
        }
        bool isFind = false;
        for (int i = 0; i < animators.Length; i++)
        {
           
            _camerapaths.Add(animators[i].name, animators[i]);
            if(animators[i].gameObject.tag == "Finish")
            {
                isFind = true;
                _currCameraPath = animators[i];
            }
        }

        if(!isFind)
        {
            _currCameraPath = animators[0];
        }
        return obj;
    }
    /// <summary>
    /// Set when a chain finishes, by ClosCameraPath, or in Update when there is no path and the
    /// level's story_trigger_id is 0.
    /// </summary>
    public bool isPlayOver;
    /// <summary>
    /// Ensures SceneOver starts the intro only once per scene. SceneClear resets it.
    /// </summary>
    public bool isSceneLoad;

  

    /// <summary>
    /// The PlayMakerGUI object is destroyed before the isSceneLoad guard, so this happens on every
    /// call. isSceneLoad is set only if a camera-path root was found.
    /// </summary>
    public void SceneOver(int sceneid, int chunkid)
    {
        if(GameObject.Find("PlayMakerGUI"))
        {
            Destroy(GameObject.Find("PlayMakerGUI"));
        }
        if (isSceneLoad)
        {
            return;
        }
        GameObject obj = GetCameraPath(ioo.sceneManager.currentChunkId);
        if (obj == null)
        {
            return;
        }

        StartCoroutine(PlayCameraPathAndBorn());
        isSceneLoad = true;
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so a timeScale of 0 holds the intro. In one specific scene
    /// id, the main player's AI is also switched to its Born state.
    /// </summary>
    IEnumerator PlayCameraPathAndBorn()
    {
        yield return new WaitForSeconds(1f);
        PlayCameraPathAnimator(_currCameraPath);
        if (Singleton<UnitManager>.instance._mainPlayer != null)
        {
            if (Singleton<SceneManager>.instance.currentSceneId == 101011)
            {
                Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>().ChangeState(PlayerFightState.PlayerFightState_Born);
            }
        }
    }
    public void SceneCreate(int sceneid, int chunkid)
    {
        if (_currCameraPath != null)
        {
            _currCameraPath.animationTarget = this.transform;
        }
    }

    /// <summary>
    /// Both branches do the same setup. If no "DragCameraPath" object exists yet, nothing is set
    /// and isDrag stays false, so swipes and Update do nothing. back is the lower and forward the
    /// upper bound for verticalDragOffset.
    /// </summary>
    public void BeginDrog(float speed, float forward, float back,bool isDragVertical = true, bool isDragHorizontal = true)
    {
        this.speed = speed;

        if (dragCameraPath == null)
        {
            GameObject obj = GameObject.FindGameObjectWithTag("DragCameraPath");
            if (obj != null)
            {
                dragCameraPath = obj.GetComponent<CameraPathBezierAnimator>();
                srcPos = dragCameraPath.transform.position;
                horizontalDragOffset = dragCameraPath.percentage;
                this.isDrag = true;
                this.isDragVertical = isDragVertical;
                this.isHorizontal = isDragHorizontal;
                dragCameraPath.animationTarget = this.transform;
                this.forward = forward;
                this.back = back;
            }
        }
        else
        {
            srcPos = dragCameraPath.transform.position;
            horizontalDragOffset = dragCameraPath.percentage;
            this.isDrag = true;
            this.isDragVertical = isDragVertical;
            this.isHorizontal = isDragHorizontal;
            dragCameraPath.animationTarget = this.transform;
            this.forward = forward;
            this.back = back;
        }
    }
    /// <summary>
    /// Clearing animationTarget stops the drag animator from moving this transform.
    /// </summary>
    public void EndDrog()
    {
        isDrag = false;
        if (dragCameraPath != null)
        {
            dragCameraPath.animationTarget = null;
        }

    }
    private void SceneClear(int sceneid, int chunkid)
    {
        isSceneLoad = false;
        isPlayOver = false;
        _currCameraPath = null;
        // A fresh dictionary replaces the old one, so the next GetCameraPath can Add the same
        // names again.
        _camerapaths = new Dictionary<string, CameraPathBezierAnimator>();
    }

    void Start()
    {
    }
    void OnEnable()
    {
        SceneManager.onSceneOver += SceneOver;
        SceneManager.onSceneClear += SceneClear;
        SceneManager.onSceneCreate += SceneCreate;
        EasyTouch.On_Swipe += EasyTouch_On_Swipe;
    }

    /// <summary>
    /// Swipes over UI are ignored. Each swipe event moves a target by one frame's step: with speed
    /// 0.5 and deltaTime 0.02, the step is 0.01. Right lowers the percentage target and Left raises
    /// it; Up lowers the vertical offset to no less than back, and Down raises it to no more than
    /// forward.
    /// </summary>
    void EasyTouch_On_Swipe(Gesture gesture)
    {
        if (UICamera.isOverUI)
        {
            return;
        }
        if (isDrag)
        {
            horizontalDragOffset = dragCameraPath.percentage;
            switch (gesture.swipe)
            {
                case EasyTouch.SwipeType.Right:
                    isVertical = false;
                    horizontalDragOffset = dragCameraPath.percentage - Time.deltaTime * speed;

                    break;
                case EasyTouch.SwipeType.Left:
                    isVertical = false;
                    horizontalDragOffset = dragCameraPath.percentage + Time.deltaTime * speed;
                    break;
                case EasyTouch.SwipeType.Up:
                    isVertical = true;
                    verticalDragOffset -= Time.deltaTime * speed;
                    verticalDragOffset = Mathf.Max(verticalDragOffset, back);
                    break;
                case EasyTouch.SwipeType.Down:
                    isVertical = true;
                    verticalDragOffset += Time.deltaTime * speed;
                    verticalDragOffset = Mathf.Min(verticalDragOffset, forward);
                    break;
            }
        }
    }
    void OnDisable()
    {
        SceneManager.onSceneOver -= SceneOver;
        SceneManager.onSceneClear -= SceneClear;
        SceneManager.onSceneCreate -= SceneCreate;
        EasyTouch.On_Swipe -= EasyTouch_On_Swipe;
    }
    public bool run = true;

    /// <summary>
    /// Update eases the drag path toward the targets with factor Time.unscaledDeltaTime, so
    /// dragging still works when timeScale is 0.
    /// </summary>
    void Update()
    {

        if (isDrag)
        {
            if (isVertical && isDragVertical)
            {


                // Moves the path object itself toward srcPos plus the vertical offset. Seeking the
                // unchanged percentage then reapplies the path pose at the new position.
                dragCameraPath.transform.position = Vector3.Lerp(dragCameraPath.transform.position, 
                    srcPos+Vector3.forward * verticalDragOffset, Time.unscaledDeltaTime);
                dragCameraPath.Seek(dragCameraPath.percentage);           
            }
            else if(isHorizontal)
            {
                // Example: percentage 0.4, target 0.5, unscaledDeltaTime 0.02 gives 0.402. The
                // clamp keeps unclamped swipe targets within 0..1.
                dragCameraPath.Seek(Mathf.Clamp01(Mathf.Lerp(dragCameraPath.percentage, horizontalDragOffset, Time.unscaledDeltaTime)));
            }
        }

        Protoinstance_level vic;
        // No SceneManager, or scene id 0, ends Update before any playback bookkeeping.
        if (Singleton<SceneManager>.instance != null)
        {
            if( Singleton<SceneManager>.instance.currentSceneId == 0)
            {
                return;
            }
            vic = Singleton<ProtoManager>.instance.Protoinstance_levelMgrTable.get(Singleton<SceneManager>.instance.currentSceneId);
                
        }
        else
        {
            return;
        }


        // With no path loaded, isPlayOver is set from the level table: true only when
        // story_trigger_id is 0.
        if (_currCameraPath == null)
        {
            if (vic.story_trigger_id == 0)
            {
                isPlayOver = true;
            }
            else
            {
                isPlayOver = false;
            }
        }
        else if(_currCameraPath.isPlaying || _currCameraPath.nextAnimation!=null)
        {
            // Playback counts as finished at 99% (1% in reverse mode), because the animator may
            // never report exactly 1 or 0. The next chained path then starts, or the whole
            // sequence is marked over.
            bool reachedEnd = _currCameraPath.mode == CameraPathBezierAnimator.modes.reverse
                ? _currCameraPath.percentage <= 0.01f
                : _currCameraPath.percentage >= 0.99f;
            if (reachedEnd)
            {
               
                // The chained path becomes current and is restarted from 0 by
                // PlayCameraPathAnimator. A path that has stopped and has no next path is not
                // checked here.
                if (_currCameraPath.nextAnimation != null)
                {
                    _currCameraPath = _currCameraPath.nextAnimation;
                    PlayCameraPathAnimator(_currCameraPath);
                }
                else
                {
                    isPlayOver = true;
                }
            }
        }
    }

    
   
}
