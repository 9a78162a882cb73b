/*
 * Destroys the PanelSeniority panel on the second ScoreRankFinish call; the first call only sets
 * ScoreRank.
 */
using UnityEngine;


public class RankAnimation : MonoBehaviour
{
    private bool ScoreRank;
 
    public void ScoreRankFinish()
    {
        if (ScoreRank == false)
        {
            ScoreRank = true;
            return;
        }
        ioo.uiManager.DestroyImmediateUIPanel("PanelSeniority");
    }
}
