/*
 * Stops a looping particle effect effectDuration seconds after each enable, and disables any
 * CFX3_Demo_Translate on the same object.
 */
using UnityEngine;

[RequireComponent (typeof(ParticleSystem))]
public class CFX3_AutoStopLoopedEffect : MonoBehaviour
{
    public float effectDuration = 2.5f;

    private float d;

    void OnEnable()
    {
        d = effectDuration;
    }

    void Update()
    {
        // After the stop, d stays at or below 0, so the stop runs only once per enable.
        if(d > 0)
        {
            d -= Time.deltaTime;

            if(d <= 0)
            {
                GetComponent<ParticleSystem>().Stop(true);
                CFX3_Demo_Translate c = gameObject.GetComponent<CFX3_Demo_Translate>();
                if(c != null)
                    c.enabled = false;
            }
        }
    }
}
