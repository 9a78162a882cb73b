/*
 * Runs the intro as one coroutine in this order: start camera paths, a story phase, second camera
 * paths, an end story phase, then a switch to level selection. Each phase sets currState and
 * raises a static Action that other components subscribe to. The story phases clear isPlay and
 * wait until outside code sets it back to true. Fog is off for the sequence and turned back on at
 * its end. The static HANDNEWGULID sends a guide-progress message and destroys the newbie-guide
 * panel.
 */
using UnityEngine;
using System.Collections;

public class NewcomerGuideAnimation : MonoBehaviour
{
  
    public const int NONE = 0;
    /// <summary>
    /// 镜头移动开始
    /// </summary>
    public const int START = 1;
    /// <summary>
    /// 剧情进入
    /// </summary>
    public const int PLOT = 2;
    /// <summary>
    /// 二段动画播放
    /// </summary>

    public const int PLAYANIMATOR = 3;
    /// <summary>
    /// 动画播放完毕
    /// </summary>
    public const int END = 4;

    /// <summary>
    /// 镜头移动回来结束
    /// </summary>
    public const int ENDANIMATION = 5;
    /// <summary>
    ///  进入动画播放事件
    /// </summary>
    public static System.Action ENTER_ANIMATION;
    /// <summary>
    /// 剧情进入事件
    /// </summary>
    public static System.Action<NewcomerGuideAnimation> PLOT_EVENT = null;
    public static System.Action END_PLAYANIMATION;



    /// <summary>
    /// 动画全部播放完毕后的回调
    /// </summary>
    public static System.Action END_EVENT;
    /// <summary>
    /// 第一段动画播放完毕回调
    /// </summary>
    public static System.Action FIRST_STORY_PLAYOVER;
    /// <summary>
    /// 启动游戏时动画的镜头全部完成
    /// </summary>
    public CameraPathBezierAnimator[] startStateCameraPath;
    /// <summary>
    /// 二段对话镜头全部完成
    /// </summary>
    public CameraPathBezierAnimator[] playaniStateCameraPath;
    /// <summary>
    /// 当前动画如果停止
    /// </summary>
    public static bool _isPlay;

    private int _currState;

    public int currState
    {
        get { return _currState; }
        private set { _currState = value; }
    }

    public bool isPlay
    {
        get { return _isPlay; }
        set 
        {
            _isPlay = value;
        }
    }

    /// <summary>
    /// Set in Awake; with several instances the last one to wake wins.
    /// </summary>
    public static NewcomerGuideAnimation instce;
    void Awake()
    {
        instce = this;
    }
   /// <summary>
    /// 进入开始
   /// </summary>
    public void Initialize()
    {
        isPlay = true;
        // Stopping coroutines first means calling Initialize again restarts the sequence instead
        // of running two at once.
        StopAllCoroutines();
        StartCoroutine(BeginRunAnimation());
    }

    /// <summary>
    /// 开始展示动画
    /// </summary>
    /// <returns></returns>
    IEnumerator BeginRunAnimation()
    {
        RenderSettings.fog = false;
        if (ENTER_ANIMATION != null)
        {
            ENTER_ANIMATION();
        }
        //镜头移动开始
        if (startStateCameraPath != null && startStateCameraPath.Length > 0)
        {
            CameraPathBezierAnimator[] endAni = EnterStart();
            // Waits frame by frame while any path chain's last animator is below percentage 1.
            while (ChnageCameraPathIsPlay(endAni))
            {
                yield return 0; 
            }
        }

        //开始剧情
        EnterPlot();
        // EnterPlot has just cleared isPlay, so this blocks until other code sets it true. If
        // nothing does, the coroutine never ends and fog stays off.
        while (isPlay == false)
        {
            yield return 0;
        }
        //所有对话播放完毕回调
        if (FIRST_STORY_PLAYOVER != null)
        {
            FIRST_STORY_PLAYOVER();
        }
        //进入二段动画
        if (playaniStateCameraPath != null && playaniStateCameraPath.Length > 0)
        {
            CameraPathBezierAnimator[] endAni = EnterPlayAnimator();   
            while (ChnageCameraPathIsPlay(endAni))
            {
                yield return 0;
            }
            EnterEndAnimation();
            while(isPlay == false)
            {
                yield return 0;
            }
            EnterEnd();
        }
        RenderSettings.fog = true;
    }



    /// <summary>
    /// 镜头移动开始
    /// </summary>
    private CameraPathBezierAnimator[] EnterStart()
    {
        currState = START;

        CameraPathBezierAnimator[] anis = new CameraPathBezierAnimator[startStateCameraPath.Length];
        for (int i = 0; i < startStateCameraPath.Length; i++)
        {
            // Only the first animator of each chain is played. ForeEachAssignment returns the
            // chain's last animator, and the completion check watches that one.
            anis[i] = ForeEachAssignment(startStateCameraPath[i], Camera.main.transform);
            startStateCameraPath[i].Play();
        }

        return anis;
    }
    /// <summary>
    /// 开始剧情第一个
    /// </summary>
    private void EnterPlot()
    {
        currState = PLOT;
        isPlay = false;
        if (PLOT_EVENT != null)
        {
            PLOT_EVENT(this);
        }
    }


    /// <summary>
    /// 开始动画
    /// </summary>
    private CameraPathBezierAnimator[] EnterPlayAnimator()
    {
        currState = PLAYANIMATOR;

        CameraPathBezierAnimator[] anis = new CameraPathBezierAnimator[playaniStateCameraPath.Length];
        for (int i = 0; i < playaniStateCameraPath.Length; i++)
        {
            CameraPathBezierAnimator pathBezierAnimator = ForeEachAssignment(playaniStateCameraPath[i], Camera.main.transform);
            anis[i] = pathBezierAnimator;
            playaniStateCameraPath[i].Play();
        }
        return anis;
    }
    /// <summary>
    /// 出门后的动画
    /// </summary>
    private void EnterEndAnimation()
    {
        currState = ENDANIMATION;
        _isPlay = false;
        if (END_PLAYANIMATION != null)
        {
            END_PLAYANIMATION();
       
        }
    }
    /// <summary>
    /// 离开界面
    /// </summary>
    private void EnterEnd()
    {
        // The guard lets EnterEnd run its work once until currState changes. END_EVENT fires
        // before the scene switch.
        if (currState == END) return;
        else currState = END;
        if (END_EVENT != null)
        {
            END_EVENT();
        }
        Singleton<MainSceneManager>.instance.Enter("SelectLevel", 1);
        ioo.uiManager.showUIPanel("PanelSelectLevel");
    }




    bool ChnageCameraPathIsPlay(CameraPathBezierAnimator[] anis)
    {
        bool isson = true;
        for (int i = 0; i < anis.Length; i++)
        {
            // The assignment sits inside the condition: isson becomes true at the first animator
            // below 1 and the loop stops. If every animator has reached 1, isson ends false.
            // Callers pass non-empty arrays because they check Length > 0 first.
            if (isson = anis[i].percentage < 1) break;
        }
        if (isson == false) return false;
        else return true;
    }

    /// <summary>
    /// Follows nextAnimation recursively, sets the target only where none is set, and returns the
    /// last link. A cycle in nextAnimation would recurse with no end.
    /// </summary>
    private CameraPathBezierAnimator ForeEachAssignment(CameraPathBezierAnimator cam, Transform value)
    {
        if (cam.animationTarget == null)
        {
            cam.animationTarget = value;
        }
        if (cam.nextAnimation != null)
        {
            return ForeEachAssignment(cam.nextAnimation, value);
        }
        return cam;
    }


    /// <summary>
    /// 当销毁panel的时候执行销毁脚本
    /// </summary>
    public static void HANDNEWGULID()
    {
        // When RightOperationMove(2) returns 0, the LeftOperationMove(2) result is cast to ushort,
        // stored in newhand and sent. The panel is destroyed only if it is currently open.
        if (ioo.roleAttrManager.RightOperationMove(2) == 0)
        {
            msg_class.role_guide_c2s.Data data = new msg_class.role_guide_c2s.Data();
            data.guide = (ushort)ioo.roleAttrManager.LeftOperationMove(2);
            ioo.roleAttrManager.newhand = (ushort)data.guide;
            ioo.networkManager.Send(data.msgid, data);
        }
        if (ioo.uiManager.getUIPanelState("panelNewbieGuide"))
        {
            ioo.uiManager.DestroyUIPanel("panelNewbieGuide");
        }
    }
}
