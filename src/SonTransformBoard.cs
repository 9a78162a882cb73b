/*
 * Tile of a TransformBoard, added to each child collider at run time. When the main player with
 * Profession 2 enters while the tile is enabled, it notifies TransformBoard through
 * OnSonTriggerEnter, marks itself triggered and destroys its own child objects. TransformBoard
 * drives its material and effects through SetMaterial, SetEffect and Clear.
 */
using UnityEngine;

public class SonTransformBoard : MyOrgan, IOrgan 
{
    public bool isTri;

    public override void _Awake()
    {
        currObj = this;
    }
    public override void Initial()
    {
        if (_isInitial) return;
        base.Initial();
        enabled = true;
    }
    public override void Restore()
    {
        enabled = false;
        base.Restore();
    }
    public void SetMaterial(Material targetMaterial)
    {
        if (this.renderer != null && targetMaterial != null)
        {
            this.renderer.material = targetMaterial;
        }
    }
    /// <summary>
    /// 脱离效果
    /// </summary>
    public void Clear()
    {
        ClearEffect();
    }
    public void Clear(string effectName)
    {
        ClearEffect(effectName);
    }
    /// <summary>
    /// 播放特效
    /// </summary>
    public void SetEffect(string e)
    {
        // The effect is moved onto the board's position after it is created.
        GameObject eff = InsEffet(e,true,false);
        eff.transform.position = this.gameObject.transform.position;
    }
    void OnTriggerEnter(Collider coll)
    {
        if (!this.enabled) return;
        if (coll.tag == "Player" && Singleton<UnitManager>.instance.mainPlayer.Profession == 2)
        {
            // The message goes out before isTri is set, so the parent sees the first entry as
            // untriggered and counts it exactly once.
            this.SendMessageUpwards("OnSonTriggerEnter", this);
            isTri = true;
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                Destroy(gameObject.transform.GetChild(i).gameObject);
            }
        }
    }

    public int m_ID
    { get; set; }
}
