/*
 * Shows server messages from the ServeRest queue on a scrolling label. Update takes a queued
 * message on each frame that has one, sets it as the label text and tweens the label for 18
 * seconds to minus the sum of its x and width. Finish moves the label back to x 950, y 35 and
 * tweens it again, or disables the TweenPosition when the queue is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class importantInfoBroad : MonoBehaviour
{
    public static importantInfoBroad Instance = null;
    public UILabel ShowUILabel;
    public Queue<string> ServeRest = new Queue<string>();

    void Awake()
    {

    }

    void Start()
    {
        ShowUILabel = ShowUILabel.GetComponent<UILabel>();
    }
    bool showNext;
    void Update()
    {
        // Several messages queued at once are taken on consecutive frames, and each replaces the
        // one before.
        if (ServeRest.Count > 0)
        {
            ShowUILabel.text = ServeRest.Dequeue();
            ShowUILabel.MakePixelPerfect();
            float labelWidth = ShowUILabel.localSize.x;
            float startX = ShowUILabel.gameObject.transform.localPosition.x;
            float to = startX + labelWidth;
            TweenPosition.Begin(ShowUILabel.gameObject, 18f, new Vector3(-to, ShowUILabel.gameObject.transform.localPosition.y, 0));
            showNext = false;
        }
    }

    public void Finish()
    {
        ShowUILabel.gameObject.transform.localPosition = new Vector3(950, 35f, 0);
        ShowUILabel.MakePixelPerfect();
        float labelWidth = ShowUILabel.localSize.x;
        float startX = ShowUILabel.gameObject.transform.localPosition.x;
        float to = startX + labelWidth;
        TweenPosition.Begin(ShowUILabel.gameObject, 18f, new Vector3( -to,  ShowUILabel.gameObject.transform.localPosition.y, 0));

        if (ServeRest.Count > 0)
        {
            showNext = true;
        }
        else if (ServeRest.Count <= 0)
        {
            ShowUILabel.GetComponent<TweenPosition>().enabled = false;
        }
    }
}
