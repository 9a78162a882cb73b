/*
 * Plays a two-stage gift effect. ShowEffent spawns a small effect at a fixed world position.
 * ItemAniamFinish later starts a coroutine that spawns a second effect under this object, calls
 * Lua to close the item icon and destroys the small effect, so ShowEffent must run first.
 */
using UnityEngine;
using System.Collections;

public class GiftItemIconAnimation : MonoBehaviour
{

    GameObject SamllEffect;
    bool opan;
    GameObject Gift_Effect;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ShowEffent()
    {
        GameObject effect =  ioo.efectManager.Get("Effect_UI_achieve_icon");
        SamllEffect = Instantiate(effect, new Vector3(1.98f, 4f, 0f), Quaternion.identity) as GameObject;

    }

    public void ItemAniamFinish()
    {
        this.StartCoroutine(WaitEffect(0.5f));
    }

    IEnumerator WaitEffect(float wait)
    {

        yield return new WaitForSeconds(wait);
        GameObject effect = ioo.efectManager.Get("Effect_UI_present");
        // The effect is parented at local origin and unit scale, then kept hidden for 0.2 seconds
        // before it is shown.
        GameObject obj = Instantiate(effect) as GameObject;
        Gift_Effect = obj;
        obj.transform.parent = gameObject.transform;
        obj.transform.localScale = new Vector3(1, 1, 1);
        obj.transform.localPosition = new Vector3(0.00f, 0.00f, 0.00f);
        obj.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        obj.gameObject.SetActive(true);
        LuaManager._instance.CallMethodLua("CloseItemIcon", "panelItemInfo");
        Destroy(SamllEffect.gameObject);
        // Unity's null check turns true once the effect object is destroyed, so the Lua hero move
        // and the panel removal run only after that.
        while (obj != null)
        {
            opan = false;
            yield return 0;
        }
        LuaManager._instance.CallMethodLua("MoveHero_Pos", "panelFormerHoues");
        ioo.uiManager.DestroyUIPanel("panelItemInfo");
    }

}
