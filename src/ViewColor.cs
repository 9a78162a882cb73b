/*
 * Screen tint pulse. Play waits delay seconds, then moves power along a half sine from 0 up to
 * maxPower and back over time seconds of unscaled time, blitting with the material only while the
 * pulse runs. Calling Play again stops the running pulse and starts a new one.
 */
using UnityEngine;
using System.Collections;

public class ViewColor : MonoBehaviour {
	public	Material mat;
	public float delay;
	[Range(0f, 1f)]
	public float power;
	public float maxPower;
	public float time;
	public Color mainColor;

	bool begin = false;
	Coroutine setPower;
	void Start() 
	{
		// The component stays enabled if Play started a pulse before Start ran.
		if (setPower == null)
			this.enabled = false;
	}
	
	void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture) 
    {
		if (begin && mat != null)
		{
			if ( mat != null)
			{
				mat.SetFloat("_Power", power);
				mat.SetColor("_Color", mainColor);
			}
			
			Graphics.Blit(sourceTexture, destTexture, mat);
		}
		else
		{
			Graphics.Blit(sourceTexture, destTexture);
		}
    }

	public void Play()
	{
		this.enabled = true;
		if (setPower != null)
			StopCoroutine(setPower);		
		setPower = StartCoroutine(SetPower(mainColor,time,delay));
	}

	public void Play(Color color,float time,float maxPower,float delay)
	{
		this.maxPower = maxPower;
		this.enabled = true;
		if (setPower != null)
			StopCoroutine(setPower);	
		setPower = StartCoroutine(SetPower(color,time,delay));
	}
	IEnumerator SetPower(Color color,float time,float delay)
	{
		yield return new WaitForSeconds(delay);
		float timer = 0;
		mainColor = color;
		begin = true;
		while (timer < time)
		{
			// 3.14f approximates pi, so at the midpoint, for example timer 0.5 with time 1, power
			// is about maxPower.
			power = maxPower * Mathf.Sin(timer / time * 3.14f);
			timer += Time.unscaledDeltaTime;
			yield return 0;
		}	
		begin = false;
		power = 0;
		this.enabled = false;
	}
}
