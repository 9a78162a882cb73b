/*
 * Runs a set of UITweeners as one animation. Play resets each tweener to its start and restarts
 * it, Update averages their progress, and once that average reaches 1 after a Play every tweened
 * object is deactivated. While playing with the panelSumFightPowerUp panel open, ShowFight is
 * called once half a second later. Death closes the item and fight panels, showing the next fight
 * entry instead while any remain.
 */
using UnityEngine;
using System.Collections;

public class UitweenController : MonoBehaviour
{

    public UITweener[] tween;

    //0-1 执行的百分比
    [HideInInspector]
    public float tweenFactor = 0;
    [HideInInspector]
    public bool isPlay = false;
    private bool fightShowStarted = false;
    void Start()
    {

    }

    void Update()
    {
        // tweenFactor is the mean of the tweeners' factors, so 0.5 and 1.0 give 0.75.
        if (tween.Length > 0 || tweenFactor < 1)
        {
            float t = 0;

            for (int i = 0; i < tween.Length; i++)
            {
                t += tween[i].tweenFactor;
            }

            tweenFactor = t / tween.Length;
        }

        CheckDeath();
        CheckFight();
    }

    private void CheckDeath()
    {
        // isPlay makes the deactivation happen once per Play.
        if (tweenFactor >= 1 && isPlay)
        {
            for (int i = 0; i < tween.Length; i++)
            {
                tween[i].gameObject.SetActive(false);
            }
            isPlay = false;
        }
    }
    private void CheckFight()
    {
        // While the panel is open and playing, one coroutine starts per play.
        if (ioo.uiManager.getUIPanelState("panelSumFightPowerUp") && isPlay && !fightShowStarted)
        {
            fightShowStarted = true;
            StartCoroutine(CheckFightShow());
        }
        else
        {
            return;
        }
    }
    IEnumerator CheckFightShow()
    {
        yield return new WaitForSeconds(0.5f);
        ioo.roleAttrManager.ShowFight();
    }

    public void Play()
    {
        for (int i = 0; i < tween.Length; i++)
        {
          // Position tweens restart from their from value as a world position; scale tweens
          // restart from theirs as a local scale.
          if (tween[i] is TweenPosition)
            tween[i].transform.position = ((TweenPosition)tween[i]).from;
          else if (tween[i] is TweenScale)
            tween[i].transform.localScale = ((TweenScale)tween[i]).from;
          tween[i].gameObject.SetActive(true);
          tween[i].tweenFactor = 0;
          tween[i].ResetToBeginning();
          tween[i].Play();
        }
        isPlay = true;
        // Cleared so that the next Play can schedule ShowFight again.
        fightShowStarted = false;
    }

    public void Death()
    {
        DestroyObj();
    }

    private void DestroyObj()
    {
        if (ioo.uiManager.getUIPanelState("panelGetItem"))
        {
            ioo.uiManager.DestroyUIPanel("panelGetItem");
        }
        if (ioo.uiManager.getUIPanelState("panelSumFightPowerUp"))
        {
            // While fight entries remain, the panel stays open and the next entry is shown.
            // Otherwise the panel is destroyed, the list is cleared and isShowFight is set.
            if (ioo.roleAttrManager.listFight.Count > 0)
            {
                ioo.roleAttrManager.ShowFight();
            }
            else
            {
                ioo.uiManager.DestroyUIPanel("panelSumFightPowerUp");
                ioo.roleAttrManager.listFight.Clear();
                ioo.roleAttrManager.isShowFight = true;
            }
        }
        if (ioo.uiManager.getUIPanelState("GetItemSuWu"))
        {
            ioo.uiManager.DestroyUIPanel("GetItemSuWu");
        }
        
    }
}
