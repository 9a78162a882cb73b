/*
 * Shows queued notice strings one by one in the Table label. While again is set, PlayTime counts
 * to PlayNextTime (1 s); then the next notice is dequeued from ioo.noticeManager.instancyGame and
 * shown, and control switches to playClose. While playClose is set, time counts to nexttime (5 s),
 * the label is hidden if more notices wait, and again is set. A round of again that finds the
 * queue empty destroys the panelSystem panel.
 */
using UnityEngine;

public class SystemImportant : MonoBehaviour
{
    public UILabel Table;
    
    private float time = 0f;
    private float PlayTime = 0f;
    private bool again = false;
    private float nexttime = 5f;
    private float PlayNextTime = 1.0f;
	
	public bool playClose =false;
    // Use this for initialization
    void Start()
    {
        again = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (playClose)
        {
            time += Time.deltaTime;
            if (time >= nexttime)
            {
                if (ioo.noticeManager.instancyGame.Count > 0)
                {
                    Table.gameObject.SetActive(false);
                    
                }
                else
                {
                    again = false;
					playClose = false;
                }

                // Whichever branch ran, the round ends with playClose off and again on.
                time = 0.0f;
				playClose = false;
                again = true;
            }
        }
        if (again)
        {
            PlayTime += Time.deltaTime;
            if (PlayTime >= PlayNextTime)
            {
                if (ioo.noticeManager.instancyGame.Count > 0)
                {
                    Table.text = ioo.noticeManager.instancyGame.Dequeue();
                    Table.gameObject.SetActive(true);
                    
                
                    PlayTime = 0.0f;
                    playClose = true;
                
                    again = false;

                }
                else
                {
                    ioo.uiManager.DestroyUIPanel("panelSystem");
                    PlayTime = 0.0f;
                    playClose = false;
                    again = false;
                }
            }

        }
    }
    public void StartPlay()
    {
        // While a notice is on show the call does nothing, since that round sets again itself.
        if (!playClose)
            again = true;
       
    }
}
