/*
 * Shows a low-memory warning whose text fills in the device's memory size and a fixed threshold,
 * then locks the OK button for five seconds while counting down on its label.
 */
using UnityEngine;
using System.Collections;

public class panelUseLowAssetsHint : MonoBehaviour
{
    public UILabel Content;
    private const float _COUNT_DOWN_TIME_CANT_CLICK_OK = 5f;//一开始不能点击确认的时间
    private bool _bCanClickOK;
    void Start()
    {
        int memSystemValue = 0;
        memSystemValue = 1100;


        string text = Content.text;
        // Every "self" and "num" in the label text is replaced. For example, a device with 2048 MB
        // shows 2048M in place of "self".
        text = text.Replace("self", SystemInfo.systemMemorySize.ToString("f0") + "M");
        text = text.Replace("num", memSystemValue.ToString() + "M");
        Content.text = text;

        ShowTime = this.gameObject.transform.Find("Anchor/Type1/ButtonOK1/SongtiOK").GetComponent<UILabel>();
        _bCanClickOK = false;
        StartCoroutine(ShowNum());
    }

    IEnumerator countTime()
    {
        yield return new WaitForSeconds(_COUNT_DOWN_TIME_CANT_CLICK_OK);
            _bCanClickOK = true;
    }

    private UILabel ShowTime;

    /// <summary>
    /// Each label change waits one second, so OK becomes clickable about five seconds after Start,
    /// matching _COUNT_DOWN_TIME_CANT_CLICK_OK.
    /// </summary>
    IEnumerator ShowNum()
    {
        ShowTime.text = "5";
        yield return new WaitForSeconds(1f);
        ShowTime.text = "4";
        yield return new WaitForSeconds(1f);
        ShowTime.text = "3";
        yield return new WaitForSeconds(1f);
        ShowTime.text = "2";
        yield return new WaitForSeconds(1f);
        ShowTime.text = "1";
        yield return new WaitForSeconds(1f);
        ShowTime.text = "确定";
        _bCanClickOK = true;
    }
    

    public void ClickOK()
    {
        // Clicks before the countdown ends are ignored.
        if (!_bCanClickOK)
            return;
        ioo.uiManager.DestroyUIPanel("panelUseLowAssetsHint");
    }
}
