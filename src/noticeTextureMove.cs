/*
 * Runs a carousel of notice images with one indicator dot per image. After NotSort, the end of any
 * image tween re-arms a timer. Four seconds later Update slides the current image out to the left,
 * brings the previous index in from the right and highlights its dot. A drag that starts on an
 * object named Go, or with a name starting Go-, and ends more than 150 units to the side steps the
 * carousel by hand through AnimLeft or AnimRight. FoMove blocks further manual steps until a tween
 * finish calls onFinish.
 */
using System.Collections.Generic;
using UnityEngine;





public class noticeTextureMove : MonoBehaviour
{
    /// <summary>
    /// 小点点的对象集合
    /// </summary>
    public List<GameObject> TRANSList = new List<GameObject>();

    /// <summary>
    /// 点击的开始位置
    /// </summary>
    private Vector3 presspos;

    /// <summary>
    /// 这个集合是所有的预支体对象 同场景预支体
    /// </summary>
    public List<GameObject> ALLTexture = new List<GameObject>();
    /// <summary>
    /// 4秒换一次图
    /// </summary>  
    int T = 4;      //4秒换一次图
    /// <summary>
    /// 换图的时间
    /// </summary>
    private float Nexttime = 4f;
    /// <summary>
    /// 循环播放的时间
    /// </summary> 
    private float Times;

    /// <summary>
    /// 判断是不是跳转
    /// </summary>
    bool boolean;

    /// <summary>
    /// 小点点
    /// </summary>
    public GameObject TRANS;

    void Start()
    {
        UICamera.onPress += PressEvent;
        UICamera.onDragEnd += DragendEvent;
    }

    public void OnDestroy()
    {
        UICamera.onPress -= PressEvent;
        UICamera.onDragEnd -= DragendEvent;
    }
    
    /// <summary>
    /// Images and dots must be added before NotSort, which hooks the image tweens and sets T from
    /// their count.
    /// </summary>
    public void addALLTextureObj(GameObject obj)
    {
        ALLTexture.Add(obj);
    }


    public void addDotObj(GameObject go)
    {
        TRANSList.Add(go);
    }

    void Update()
    {
        if (boolean)
        {
            Times += Time.deltaTime;
            // Times restarts at 0 after each automatic slide and after each manual step.
            if (Times > Nexttime)
            {
                // Example with 3 images: T 2 slides image 2 out and brings image 1 in; T 0 becomes
                // 3, then 2, so the carousel wraps from the first image to the last.
                if (T>=0)
                {
                    TweenPosition.Begin(ALLTexture[T].gameObject, 0.8f, new Vector3(-620, -2, 0));//移除一张图片
                    if (T==0)
                {
                    T = ALLTexture.Count;
                }
                T--;

                //修改位置  播放动画
                ALLTexture[T].transform.localPosition = new Vector3(620, 0, 0);
                TweenPosition.Begin(ALLTexture[T].gameObject, 0.8f, new Vector3(0, -2, 0));
                //小点点的切换
                for (int i = 0; i < TRANSList.Count; i++)
                {
                    // The dot whose index equals T gets Main_Btn_fen2 and all other dots get
                    // Main_Btn_fen1, so TRANSList indices must line up with ALLTexture indices.
                    if (i == T)
                    {
                        TRANSList[T].GetComponent<UISprite>().spriteName = "Main_Btn_fen2";
                    }
                    else
                    {
                        TRANSList[i].GetComponent<UISprite>().spriteName = "Main_Btn_fen1";
                    }
                }
                }
                Times = 0;
                // Counting stops until a tween finish sets boolean again in onFinish.
                boolean = false;             //用来停止update
            }
        }
    }
    /// <summary>
    /// 重启
    /// </summary>
    public void NotSort()
    {
        // With no images the dot group is hidden. With one image the method returns before boolean
        // is set, so nothing ever slides.
        if (ALLTexture.Count == 0)
        {
            TRANS.SetActive(false);
            return;
        }
        if (ALLTexture.Count == 1)
        {
            return;
        }
        for (int i = 0; i < ALLTexture.Count; i++)
        {
            // Every image's tween finish calls onFinish, so the timer and manual stepping are
            // re-armed after each slide.
            EventDelegate.Add(ALLTexture[i].GetComponent<TweenPosition>().onFinished, onFinish);
        }
        boolean = true;
        // T starts at the last image, which the first automatic slide moves out.
        T = ALLTexture.Count - 1;
        // Surplus dots are removed from the front. Example: 5 dots and 3 images give num 2, so the
        // first two dots are hidden and removed, and the remaining three map to images 0 to 2.
        int num = TRANSList.Count - ALLTexture.Count;

        if (num > 0)
        {
            for (int i = 0; i < num; i++)
            {
                TRANSList[0].SetActive(false);
                TRANSList.RemoveAt(0);
            }
        }
    }
	
    
    bool Move;
    
    
    private void PressEvent(GameObject obj, bool press)
    {
        // Names are split at '-', and only the first part is compared.
        string[] name = obj.name.Split('-');
       
        if (name[0] == "Go")
        {
            Move = true;
            // The press point is stored in this object's local space, so DragendEvent measures the
            // drag in the same units.
            Vector3 pos = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
            Vector3 Itweenpos = transform.InverseTransformPoint(pos);
            presspos = Itweenpos;
        }
        else if(name[0] == "CameraRotation")
        {
            Move = false;
            return;
        }
    }

    private void DragendEvent(GameObject go)
    {
        if (!Move)
        {
            return;
        }
       
        Vector3 pos = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
        Vector3 Itweenpos = transform.InverseTransformPoint(pos);
        // Example: a press at local x 0 and a release at x 200 gives 200, which is over 150, so
        // AnimLeft runs. A release at -200 runs AnimRight, and anything within 150 does nothing.
        Vector3 inverseTransformPoint = Itweenpos - presspos;
        if (inverseTransformPoint.x > 150)
        {
            AnimLeft();
        }
        else if (inverseTransformPoint.x < -150)
        {
            AnimRight();
        }
    }
    bool FoMove = true;
    public void AnimLeft()
    {
        if (FoMove)
        {
            boolean = false;
            Move = false;
            Times = 0;
            if (ALLTexture.Count <= 1)
            {
                return;
            }
            // The current image moves out to x 620 while the next index comes in from -620,
            // wrapping from the last image to index 0.
            TweenPosition.Begin(ALLTexture[T].gameObject, 0.5f, new Vector3(620, -2, 0));
            if (T==ALLTexture.Count-1)
            {
                T = -1;
            }
            T++;
            ALLTexture[T].transform.localPosition = new Vector3(-620, 0, 0);
            ALLTexture[T].gameObject.SetActive(true);
            TweenPosition.Begin(ALLTexture[T].gameObject, 0.5f, new Vector3(0, -2, 0));
            for (int i = 0; i < TRANSList.Count; i++)
            {
                if (i == T)
                {
                    TRANSList[T].GetComponent<UISprite>().spriteName = "Main_Btn_fen2";
                }
                else
                {
                    TRANSList[i].GetComponent<UISprite>().spriteName = "Main_Btn_fen1";
                }
            }
            FoMove = false;  //动画规定时间之后 显示 true 
        }
    }


    public void AnimRight()
    {
        if (FoMove)
        {
            Move = false;
            boolean = false;
            Times = 0;
            if (ALLTexture.Count <= 1)
            {
                return;
            }
            // The current image moves out to x -630 while the previous index comes in from 630,
            // wrapping from index 0 to the last image.
            TweenPosition.Begin(ALLTexture[T].gameObject, 0.5f, new Vector3(-630, -2, 0));
            if (T==0)
            {
                T = ALLTexture.Count;
            }
            T--;
            ALLTexture[T].transform.localPosition = new Vector3(630, 0, 0);
            ALLTexture[T].gameObject.SetActive(true);
            TweenPosition.Begin(ALLTexture[T].gameObject, 0.5f, new Vector3(0, -2, 0));
            for (int i = 0; i < TRANSList.Count; i++)
            {
                if (i == T)
                {
                    TRANSList[T].GetComponent<UISprite>().spriteName = "Main_Btn_fen2";
                }
                else
                {
                    TRANSList[i].GetComponent<UISprite>().spriteName = "Main_Btn_fen1";
                }
            }
            FoMove = false;   //动画规定时间之后 显示 true
        }
    }

    void onFinish()
    {

        boolean =true;
        FoMove = true;
    }

}
