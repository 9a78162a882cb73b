/*
 * Once Play is called, raises the material's _Power from 0 to at least 1 at speed per second,
 * which takes about half a second at the default speed of 2. It blits through the material only
 * while power is above zero, then resets power and disables itself.
 */
using UnityEngine;  
using System.Collections;  


public class UVScale : MonoBehaviour
{
	public	Material mat;  
	private float power;
    public float speed = 2;
    void Start() 
	{
		this.enabled = false;
	}
	
	void Update () 
	{
	
	}

	public void Play()
	{
		this.enabled = true;
		StartCoroutine(SetPower());
	}

	IEnumerator SetPower()
	{
		while (power < 1)
		{
			power += Time.deltaTime * speed;
			yield return 0;
		}
		power = 0;
		this.enabled = false;
	}

	void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture) 
    {
        if ( mat != null)
        {
			mat.SetFloat("_Power", power);
        }
       
        if(power > 0)
		{
        	Graphics.Blit(sourceTexture, destTexture, mat);
		}
		else
		{
			Graphics.Blit(sourceTexture, destTexture);
		}
    }
}  
