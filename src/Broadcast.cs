/*
 * Scrolls one NGUI label of broadcast text from right to left. It takes text from the static
 * showContent queue first, and otherwise picks a random playable row from the ProtoBroad table.
 * Start and init both place the label at x 950 and tween it for 18 seconds to minus the sum of its
 * start x and its width, so the whole text leaves past the left edge. Finish starts the same
 * scroll again, then either sets showNext so Update swaps in the next queued string, or calls init
 * to pick another table row. Instance is assigned only in Start, so it stays null until then.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;





public class Broadcast : MonoBehaviour
{
    public static Broadcast Instance;
    
    public static Queue<string> showContent = new Queue<string>();

    void Start()
    {
        Instance = this;
        ShowUILabel = this.gameObject.GetComponent<UILabel>();

        // Queued text is shown and scrolled from x 950 in the same way init does.
        if (Broadcast.showContent.Count > 0)
        {
            ShowUILabel.text = Broadcast.showContent.Dequeue();
            ShowUILabel.MakePixelPerfect();
            this.gameObject.transform.localPosition = new Vector3(950f, BroadcastHight, 0f);
            float to = this.gameObject.transform.localPosition.x + this.ShowUILabel.localSize.x;
            TweenPosition.Begin(this.gameObject, 18f, new Vector3(-to, this.gameObject.transform.localPosition.y, 0f));
        }
        else
        {
            init();
        }
    }

    void init()
    {
        ProtoBroad = ioo.protoManager.ProtoBroad.get();
        foreach (var row in ProtoBroad.Values)
        {
            if (row.canplay == 1)
            {
                canplay.Add(row.id);
            }
        }
        if (canplay.Count > 0)
        {
            // With int arguments Random.Range leaves out the upper bound, so pick lies between 0
            // and canplay.Count - 1.
            int pick = UnityEngine.Random.Range(0, canplay.Count);
            this.ShowUILabel.text = ioo.protoManager.ProtoBroad.get(canplay[pick]).charstr;
            this.ShowUILabel.MakePixelPerfect();
            this.gameObject.transform.localPosition = new Vector3(950f, BroadcastHight, 0f);
            float labelWidth = this.ShowUILabel.localSize.x;
            float startX = this.gameObject.transform.localPosition.x;
            // Example: a start x of 950 and a label 300 wide give to = 1250, so the tween ends at
            // x -1250.
            float to = startX + labelWidth;
            TweenPosition.Begin(this.gameObject, 18f, new Vector3(-to,  this.gameObject.transform.localPosition.y, 0f));
        }
    }

    /// <summary>
    /// Table rows keyed by id, replaced on each init call.
    /// </summary>
    private Dictionary<int, Protobroadcast> ProtoBroad = new Dictionary<int, Protobroadcast>();
    private List<int> canplay = new List<int>();
    bool showNext;
    UILabel ShowUILabel;
    /// <summary>
    /// The y used every time the label is put back to its start position.
    /// </summary>
    int BroadcastHight;

    void Update()
    {
        // Any queued string, including the last one, is dequeued here.
        if (showNext && Broadcast.showContent.Count > 0)
        {
            // Only the text changes here, because Finish has already reset the position and
            // started the tween before it set showNext.
            ShowUILabel.text = showContent.Dequeue();
            showNext = false;
        }
    }
    
    public void SetString()
    {
    }
 
    /// <summary>
    /// Finish resets the label to x 950 and scrolls again. It relies on Count &gt; 0 in the
    /// same way Update does.
    /// </summary>
    public void Finish()
    {
        this.gameObject.transform.localPosition = new Vector3( 950f, BroadcastHight, 0 );
        this.ShowUILabel.MakePixelPerfect();
        float labelWidth = this.ShowUILabel.localSize.x;
        float startX = this.gameObject.transform.localPosition.x;
        float to = startX + labelWidth;
        TweenPosition.Begin(this.gameObject, 18f, new Vector3( -to, gameObject.transform.localPosition.y, 0 ));
        // When the queue is empty, init picks a random table row and also resets the position and
        // starts a tween.
        if (Broadcast.showContent.Count > 0)
        {
            showNext = true;
        }
        else
        {
            init();
        }
    }

    private int T = 0;
}
