/*
 * Plays a one-shot radial blur. Play enables the component and starts a coroutine that feeds curve
 * values into the material's _fSampleDist over time seconds, then disables the component so
 * OnRenderImage stops.
 */
using UnityEngine;
using System.Collections;

public class RadialBlur : MonoBehaviour {
	public Material material;
	public AnimationCurve curve;
	public float time = 1;
	void Start () 
	{
		if (material)
		{
			material.SetFloat("_fSampleDist", 0);
		}
		this.enabled = false;
	}

	public void Play()
	{
		this.enabled = true;
		StartCoroutine(BeginPlay());
	}
	IEnumerator BeginPlay()
	{
		float timer = 0;
		float progress = 0;
		// Progress is updated after sampling, so each frame shows the previous frame's progress.
		// curve(1) is applied once the loop ends.
		while (progress < 1)
		{
			material.SetFloat("_fSampleDist", curve.Evaluate(progress));
			progress = timer / time;
			timer += Time.deltaTime;
			yield return 0;
		}
		material.SetFloat("_fSampleDist", curve.Evaluate(1));
		this.enabled = false;
	}

	void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture) 
	{	
		if (material != null)
		{
			Graphics.Blit(sourceTexture, destTexture, material);
		}
		else
		{
			Graphics.Blit(sourceTexture, destTexture);
		}
	}
	void Update () 
	{
		
	}
}
