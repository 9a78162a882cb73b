/*
 * Plays a story slideshow over a texture, with three labels and skip and next buttons. BeginPlay
 * picks a starting picture by role type and fades everything in, and button clicks count only in
 * the play state. Next fades the picture to maskColor and the labels out. Once that fade ends,
 * Update loads the next picture and caption, or calls Skip when the role's picture count is
 * reached. Skip fades to maskColor, then Update fades the texture's alpha to zero and finally
 * hides the texture, the buttons and the main label.
 */
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using System;

public class StoryMask : MonoBehaviour
{
    [Serializable]
    public class StoryMaskModle
    {
        public Texture2D m_picture;
    }

    [SerializeField]
    public UITexture texture;
    [SerializeField]
    public GameObject skipButton;
    [SerializeField]
    public GameObject nextButton;
    public Color maskColor = Color.black;
    public Color srcColor = Color.white;
    public GameObject LableText;
    public GameObject Lable1Text;
    public GameObject Lable2Text;
    /// <summary>
    /// States read by Update each frame: play waits for a click, next waits for the fade-out before
    /// loading the next picture, skip and skipEnd run the closing fade, and none does nothing.
    /// </summary>
    [Serializable]
    public enum PlayType
    {
        none = 0,
        skip = 1,
        skipEnd = 2,
        next = 3,
        play = 4,
    } 
    PlayType playType;
    private UITweener currentTween;
    private UITweener lableTween;
    [SerializeField]
    public List<StoryMaskModle> storyPicture = new List<StoryMaskModle>();
    /// <summary>
    /// Index of the next picture to load. It is raised right after a picture is assigned, so while
    /// a picture shows it points one past it.
    /// </summary>
    int playIndex;
    /// <summary>
    /// Base caption ID. The caption for picture i is LanguageID + i, read before playIndex is
    /// raised so that text and picture stay paired.
    /// </summary>
    private int LanguageID = 40893;
    public PlayType GetPlayType { get { return playType; } }
    void Start()
    {
        ioo.uiManager.AddHeitiFont(gameObject);
    }
    void OnEnable()
    {
        if (skipButton)
        {
            UIEventListener.Get(skipButton).onClick += OnClickHandle;
        }

        if (nextButton)
        {
            UIEventListener.Get(nextButton).onClick += OnClickHandle;
        }
    }

    void OnDisable()
    {
        if (skipButton)
        {
            UIEventListener.Get(skipButton).onClick -= OnClickHandle;
        }

        if (nextButton)
        {
            UIEventListener.Get(nextButton).onClick -= OnClickHandle;
        }
    }
    void OnClickHandle(GameObject go)
    {
        // Clicks during a running next or skip sequence are ignored, so a second click cannot
        // advance a picture twice.
        if (playType == PlayType.play)
        {
            if (go.Equals(skipButton))
            {
                Skip();
            }
            else if (go.Equals(nextButton))
            {
                Next();
            }
        }
    }


    public void BeginPlay()
    {
        // Role type 2 starts at picture 4 and every other role at 0. For role 2 the caption is
        // LanguageID + 4, and playIndex ends at 5 if the list holds more than four pictures.
        if (Singleton<UnitManager>.instance.roleTypeId == 2)
        {
            playIndex = 4;
        }
        else
        {
            playIndex = 0;//从零开始播
        }
        UILabel eeeeeeee = LableText.gameObject.GetComponent<UILabel>();
        int id = LanguageID + playIndex;
        eeeeeeee.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(id).character;

        UILabel eee = Lable1Text.gameObject.GetComponent<UILabel>();
        eee.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(40901).character;

        UILabel ee = Lable2Text.gameObject.GetComponent<UILabel>();
        ee.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(40902).character;

        playType = PlayType.play;
        if (!texture)
        {
            texture = GetComponent<UITexture>();
        }

        texture.gameObject.SetActive(true);
        skipButton.gameObject.SetActive(true);
        nextButton.gameObject.SetActive(true);

        LableText.gameObject.SetActive(true);
        Lable1Text.gameObject.SetActive(true);
        Lable2Text.gameObject.SetActive(true);

        if (texture)
        {
            // When the start index is past the end of the list, the texture keeps its current
            // image and playIndex is not raised.
            if (playIndex < storyPicture.Count)
            {
                texture.mainTexture = storyPicture[playIndex++].m_picture;
                
            }
        }

        lableTween = TweenAlpha.Begin(Lable1Text.gameObject, 0.5f, 1f);
        lableTween = TweenAlpha.Begin(Lable2Text.gameObject, 0.5f, 1f);
        lableTween = TweenAlpha.Begin(LableText.gameObject, 0.5f, 1f);

        // The colour tween overwrites the alpha tween in currentTween, so Next sees a running
        // TweenColor and refuses clicks for this first half second.
        currentTween = TweenAlpha.Begin(texture.gameObject, 0.5f, 1f);
        currentTween = TweenColor.Begin(texture.gameObject, 0.5f, srcColor);
    
    }

   

    public void Skip()
    {
        playType = PlayType.skip;
        LableText.gameObject.SetActive(false);
        Lable1Text.gameObject.SetActive(false);
        Lable2Text.gameObject.SetActive(false);
        currentTween = TweenColor.Begin(texture.gameObject, 0.5f, maskColor);
       
    }

    public void Next()
    {
        // Accepts the step when no tween exists, when the current tween has finished, or when it
        // is not a colour tween; only an unfinished TweenColor blocks it.
        if (currentTween == null ||(currentTween != null && currentTween.tweenFactor >= 1f)
            || (currentTween != null && !(currentTween is TweenColor)))
        {
            playType = PlayType.next;
            currentTween = TweenColor.Begin(texture.gameObject, 0.5f, maskColor);
            lableTween = TweenAlpha.Begin(Lable1Text.gameObject, 0.5f, 0f);
            lableTween = TweenAlpha.Begin(Lable2Text.gameObject, 0.5f, 0f);
            lableTween = TweenAlpha.Begin(LableText.gameObject, 0.5f, 0f);
        }

    }

    void Update()
    {
        switch (playType)
        {
            case PlayType.none:
                break;

            case PlayType.skip:
                if (currentTween && currentTween.tweenFactor >= 1f)
                {
                    // After the fade to maskColor completes, the texture's alpha fades to 0 over
                    // one second, starting after a further one-second delay.
                    currentTween = TweenAlpha.Begin(texture.gameObject, 1f, 0f);
                    currentTween.delay = 1f;
                    playType = PlayType.skipEnd;
                }
                break;

            case PlayType.skipEnd:
                if (currentTween && currentTween.tweenFactor >= 1f)
                {
                    texture.gameObject.SetActive(false);
                    skipButton.gameObject.SetActive(false);
                    nextButton.gameObject.SetActive(false);
                    LableText.gameObject.SetActive(false);
                }
                break;

            case PlayType.next:
                // When the labels' fade-out completes they are faded back in; lableTween holds
                // only the last of the three tweens started.
                if (lableTween && lableTween.tweenFactor >= 1f)
                {
                    lableTween = TweenAlpha.Begin(Lable1Text.gameObject, 0.5f, 1f);
                    lableTween = TweenAlpha.Begin(Lable2Text.gameObject, 0.5f, 1f);
                    lableTween = TweenAlpha.Begin(LableText.gameObject, 0.5f, 1f);
                }
                if (currentTween && currentTween.tweenFactor >= 1f)
                {
                    // Role type 1 stops after four pictures, while other roles run to the end of
                    // the list. Example: role 1 with playIndex 4 calls Skip instead of loading
                    // picture 4.
                    int size = 0;
                    if (Singleton<UnitManager>.instance.roleTypeId == 1)
                    {
                        size = 4; //剑客剧情比较少
                    }
                    else
                    {
                        size = storyPicture.Count;
                    }

                    if (playIndex >= size)
                    {
                        Skip();
                        
                    }
                    else
                    {
                        // Fades the picture back to srcColor and loads picture playIndex with
                        // caption LanguageID + playIndex. It then raises playIndex and returns to
                        // play for the next click.
                        currentTween = TweenColor.Begin(texture.gameObject, 0.5f, srcColor);
                        if (texture)
                        {
                            if (playIndex < storyPicture.Count)
                            {
                                UILabel eeeeeeee = LableText.gameObject.GetComponent<UILabel>();
                                int id = LanguageID + playIndex;
                                eeeeeeee.text = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(id).character;
                                texture.mainTexture = storyPicture[playIndex++].m_picture;
                            }
                        }
                        playType = PlayType.play;
                    }
                }
                break;

            default:
                break;
        }
    }



}
