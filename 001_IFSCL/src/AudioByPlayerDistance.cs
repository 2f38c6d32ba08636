/*
 * Fades an audio source as the player moves away from this object. The volume is recomputed every
 * half second while the component is enabled and a player instance exists.
 */
using UnityEngine;
using IFSCL.RealWorld;
using System.Collections;

namespace IFSCL {

public class AudioByPlayerDistance: MonoBehaviour {

    public float minDistance = 1.5f;

    public float distanceInfluence =  1.5f;

    public AudioSource _audioSource;

    IEnumerator UpdateByDistance() {
    
        while (enabled && (bool) RealPlayerParametersV2.instance ) {
            // For a distance of 2: 1 - (2 - 1.5) * 1.5 = 0.25.
            _audioSource.volume = 1 -  ((Vector3.Distance( transform.position, RealPlayerParametersV2.instance.transform.position) - minDistance) * distanceInfluence);
            yield return new WaitForSeconds( 0.5f );
        }

    }

    void OnEnable() {
        StartCoroutine( UpdateByDistance() );

    }

}

}
