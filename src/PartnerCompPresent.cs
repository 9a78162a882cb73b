/*
 * Holds the partner's presentation components. Awake runs init, which does the base setup and then
 * caches the Animator and first child SkinnedMeshRenderer when anim is not set yet. OnDestroy
 * destroys the mesh object of each non-null weapon trail in effectWeaponTarilList.
 */
using UnityEngine;

public class PartnerCompPresent : CompPresentRoot 
{
	private PartnerController _controller;
	public SkinnedMeshRenderer render;
	private Xft.XWeaponTrail[] effectWeaponTarilList;
	
	public PartnerController controller
	{
		get { return _controller; }
		set { _controller = value; }
	}
	
	
	void Awake() 
	{
		init();
	}
	
	void Start () 
	{
	}
	
	public override void init()
	{
		base.init();
		// render is fetched only together with anim, so a repeated init leaves both unchanged.
		if (this.anim == null)
		{
			this.anim = base.GetComponent<Animator>();
			this.render = base.GetComponentInChildren<SkinnedMeshRenderer>();
		}
	}
	
	void OnDestroy() 
	{
        if (effectWeaponTarilList != null)
        {
            foreach (Xft.XWeaponTrail awt in effectWeaponTarilList)
            {
                if (awt != null)
                {
                    Destroy(awt.mMeshObj);
                }
            }
        }
	}
	
	
}
