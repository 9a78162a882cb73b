/*
 * Keeps a particle effect advancing during a pause by simulating it with unscaled time, if
 * timeScale was zero at Awake.
 */
using UnityEngine;

public class EffectPause : MonoBehaviour
{
    [HideInInspector]
    public bool bPause;
    public ParticleSystem Effect;

    void Awake()
    {
        if (Time.timeScale == 0)
        {
            bPause = true;
        }
        else
        {
            bPause = false;
        }
    }

    void Update()
    {
        if (bPause)
        {
            Effect.Simulate(Time.unscaledDeltaTime, true, false);
        }
    }
}
