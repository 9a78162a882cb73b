/*
 * At Start, gathers every UISprite below this object and adds a UIPanel set to StartAt. Each frame
 * afterwards it writes queueValue into the render queue of every gathered sprite's draw call.
 */
using UnityEngine;
using System.Collections.Generic;

public class SetSpriteQueue : MonoBehaviour {
    public int queueValue = 0;

    private List<UISprite> allSprite = new List<UISprite>();

	void Start () {
        SetQueue(this.gameObject, allSprite);

        this.gameObject.AddComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
	}

    public void SetQueue(GameObject obj, List<UISprite> allSprite)
    {
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            UISprite sprite = obj.transform.GetChild(i).GetComponent<UISprite>();
            if (sprite != null)
            {
                allSprite.Add(sprite);
            }
            // Depth-first recursion over the children. The root's own UISprite is not gathered,
            // and sprites added after Start are never seen.
            SetQueue(obj.transform.GetChild(i).gameObject, allSprite);
        }
    }

    void Update()
    {
        for (int i = 0; i < allSprite.Count; i++)
        {
            // A sprite has no draw call until NGUI builds one, so it is skipped until present and
            // rewritten every frame after that.
            if (allSprite[i].drawCall != null)
            { 
                allSprite[i].drawCall.renderQueue = queueValue;
            }
        }
    }
}
