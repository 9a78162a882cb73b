/*
 * Shows the state of a charge request with five labels and closes the "panelCharge1" panel. Awake
 * publishes the instance through the static accessor. Update counts elapsed time and destroys the
 * panel after 120 seconds without a new state. SetShowContent resets that count and shows exactly
 * one label. Types 3 to 5 are final results and close the panel after a 1.5 second delay. Other
 * types leave the labels unchanged.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class panelCharge : MonoBehaviour {

	//新增变量----------
	 private  static panelCharge  _instance;

    /// <summary>
    /// Seconds a final result stays visible before the panel is destroyed.
    /// </summary>
    const float _DELAY_TIME = 1.5f;
    /// <summary>
    /// Timeout in seconds; it restarts on every SetShowContent call.
    /// </summary>
    const float _MAX_WAITING_TIME = 120f;

    public GameObject LabelSend;
    public GameObject LabelSending;
    public GameObject LabelSuccess;
    public GameObject LabelFailed;
    public GameObject LabelError;

    float _timeCounter;
    /// <summary>
    /// True by default, so the timeout starts on the first frame.
    /// </summary>
    bool _bStartCountTime = true;
	
	public static panelCharge instance
	{
		get{ return _instance;}
		
	}
	
	void Awake(){
		
		_instance = this;
		
	}
    // Use this for initialization
    void Start()
    {
        _bStartCountTime = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (_bStartCountTime)
        {
            _timeCounter += Time.deltaTime;
            if (_timeCounter > _MAX_WAITING_TIME)
            {
                // Cleared on timeout so the destroy request is made only once.
                _bStartCountTime = false;
                ioo.uiManager.DestroyUIPanel("panelCharge1");
            }
        }
    }

    public void SetShowContent(int showType)
    {
        // For example, a call at 100 seconds restarts the full 120 second window.
        _timeCounter = 0f;
        //1.请求类型
        //2.请求服务器中
        //3.请求结果成功
        //4.请求结果失败
        //5.请求结果错误
        switch (showType)
        {
            case 1:
                {
                    LabelSend.SetActive(true);
                    LabelSending.SetActive(false);
                    LabelSuccess.SetActive(false);
                    LabelFailed.SetActive(false);
                    LabelError.SetActive(false);
                }
                break;
            case 2:
                {
                    LabelSend.SetActive(false);
                    LabelSending.SetActive(true);
                    LabelSuccess.SetActive(false);
                    LabelFailed.SetActive(false);
                    LabelError.SetActive(false);
                }
                break;
            case 3:
                {
                    LabelSend.SetActive(false);
                    LabelSending.SetActive(false);
                    LabelSuccess.SetActive(true);
                    LabelFailed.SetActive(false);
                    LabelError.SetActive(false);

                    destroyPanel();
                }
                break;
            case 4:
                {
                    LabelSend.SetActive(false);
                    LabelSending.SetActive(false);
                    LabelSuccess.SetActive(false);
                    LabelFailed.SetActive(true);
                    LabelError.SetActive(false);

                    destroyPanel();
                }
                break;
            case 5:
                {
                    LabelSend.SetActive(false);
                    LabelSending.SetActive(false);
                    LabelSuccess.SetActive(false);
                    LabelFailed.SetActive(false);
                    LabelError.SetActive(true);

                    destroyPanel();
                }
                break;
            default:
                break;
        }
    }

    void destroyPanel()
    {
        // Stopping earlier coroutines makes a repeated final result restart the 1.5 second delay
        // instead of adding another one; the timeout in Update keeps running alongside it.
        StopAllCoroutines();
        StartCoroutine(countDown());
    }

    IEnumerator countDown()
    {
        yield return new WaitForSeconds(_DELAY_TIME);

        ioo.uiManager.DestroyUIPanel("panelCharge1");
    }
}
