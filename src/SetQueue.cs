/*
 * After waiting one frame, writes queueValue into the render queue of every particle renderer's
 * material and of every material on every renderer beneath this object, inactive ones included.
 */
using UnityEngine;
using System.Collections;

public class SetQueue : MonoBehaviour {
    public int queueValue = 2000;

    private IEnumerator Start()
    {
        yield return 0;

		ParticleSystem[] eff = this.GetComponentsInChildren<ParticleSystem>(true);
		for(int i =0;i<eff.Length;i++)
		{
			eff[i].renderer.material.renderQueue = queueValue;
		}

        Renderer[] renderlist = this.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderlist.Length; i++)
        {
            for (int j = 0; j < renderlist[i].materials.Length; j++)
            {
                renderlist[i].materials[j].renderQueue = queueValue;
            }
        }
        
    }
}
