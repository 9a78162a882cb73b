/*
 * Destroys the PanelTask panel on the second SuccessTaskFinish call; the first call only sets
 * Successclose.
 */
using UnityEngine;


public class CloseTask : MonoBehaviour
{
    private bool Successclose;
 
    public void SuccessTaskFinish()
    {
        if (Successclose == false)
        {
            Successclose = true;
            return;
        }
        ioo.uiManager.DestroyImmediateUIPanel("PanelTask");
    }
}
