/*
 * Sorts the particle systems under this object into rain-trail and splash arrays by name when the
 * scene starts, replacing any arrays set in the Inspector.
 */
using System.Collections.Generic;
using UnityEngine;

public class RainModule : MonoBehaviour
{
    public ParticleSystem[] rainTrailParticles;
    public ParticleSystem[] splashesParticles;

    private void Start()
    {
        var tmpTrail = new List<ParticleSystem>();
        var tmpSplash = new List<ParticleSystem>();
        foreach (ParticleSystem tmpLoopParticle in transform.GetComponentsInChildren<ParticleSystem>())
        {
            if (tmpLoopParticle.gameObject.name.ToLower().Contains("trail"))
            {
                tmpTrail.Add(tmpLoopParticle);
            }
            // Not an else, so a name containing both words lands in both arrays.
            if (tmpLoopParticle.gameObject.name.ToLower().Contains("splash"))
            {
                tmpSplash.Add(tmpLoopParticle);
            }
        }
        rainTrailParticles = tmpTrail.ToArray();
        splashesParticles = tmpSplash.ToArray();
    }
}
