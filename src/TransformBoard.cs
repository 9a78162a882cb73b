/*
 * Puzzle floor whose tiles must all be stepped on to activate targetObj. _Awake stores the static
 * ins reference and puts targetObj into its restored, non-running state. Initial turns every
 * collider under this object into a raised trigger tile carrying a SonTransformBoard with the
 * start material. Each first touch a tile reports through OnSonTriggerEnter swaps its material and
 * plays the transform effect. When the count reaches the number of tiles, Restore gives every tile
 * the end material and effect, schedules clearing of their effects and disables the board, and
 * then targetObj is initialized.
 */
using UnityEngine;

public class TransformBoard : MyOrgan, IOrgan 
{
    public static TransformBoard ins = null;
    public MyOrgan targetObj;
    public Material startM;
    public Material transformM;
    public Material endM;
    public string transformEffect;
    public string endEffect;
    public string fixedEffect = "Effect_A03_button01";
    public float clearEffectTime = 1.5f;
    System.Collections.Generic.List<SonTransformBoard> son = new System.Collections.Generic.List<SonTransformBoard>();
    private Collider[] sonPlansTransform;
    [HideInInspector]
    public int count;
    public override void Initial()
    {
        this.enabled = true;
        IsRun = true;
        try
        {
            // GetComponentsInChildren also returns colliders on this object itself, and each
            // collider found becomes a tile.
            sonPlansTransform = this.GetComponentsInChildren<Collider>();
        }
        catch (System.Exception)
        { }
        if (sonPlansTransform != null && sonPlansTransform.Length > 0)
        {
            // Every collider must be a BoxCollider, since the cast below throws for any other
            // type; each tile's collider center is raised one unit.
            for (int i = 0; i < sonPlansTransform.Length; i++)
            {
                ((BoxCollider)sonPlansTransform[i]).center = Vector3.up;
                sonPlansTransform[i].isTrigger = true;
                son.Add(sonPlansTransform[i].gameObject.AddComponent<SonTransformBoard>());
                son[i].SetMaterial(startM);
            }
        }
    }
    void OnSonTriggerEnter(object s)
    {
        if (s != null)
        {
            SonTransformBoard ss = s as SonTransformBoard;
            // Tiles that have already been triggered are not counted again.
            if (!ss.isTri)
            {
                ss.SetEffect(transformEffect);
                ss.SetMaterial(transformM);
                count++;
            }
            if (count == son.Count)
            {
                Restore();
                if (targetObj != null)
                {
                    targetObj.Initial();
                }
                count = 0;
            }
        }
    }

    public override void Restore()
    {
        for (int i = 0; i < son.Count; i++)
        {
            son[i].Clear(transformEffect);
            son[i].SetMaterial(endM);
            son[i].SetEffect(endEffect);
            son[i].Restore();
        }
        // End effects stay visible for clearEffectTime seconds before ClearAllSonEffect removes
        // them.
        Invoke("ClearAllSonEffect", clearEffectTime);
        enabled = false;
        base.Restore();
    }
    private void ClearAllSonEffect()
    {
        for (int i = 0; i < son.Count; i++)
        {
            son[i].Clear();
        }
    }
    public override void _Awake()
    {
        currObj = this;
        ins = this;
        if (targetObj != null)
        {
            targetObj.IsRun = false;
            targetObj.Restore();
        }
    }
    public override void _Update()
    {
    }
    public int m_ID
    { get; set; }
}
