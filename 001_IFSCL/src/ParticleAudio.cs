/*
 * Periodically restarts the particle system together with a randomly picked audio source from the
 * same object, then picks a new random wait.
 */
using UnityEngine;
using Random = UnityEngine.Random;

[RequireComponent(typeof(ParticleSystem)), RequireComponent(typeof(AudioSource))]
public class ParticleAudio : MonoBehaviour
{
	public float interpolationPeriod = 1f;

	float time = 0f;

	ParticleSystem pSystem;
	AudioSource[] audioSource;

	public bool pitchVariation;

  public ulong delay=0;

  void Awake()
	{
		pSystem = GetComponent<ParticleSystem>();
		audioSource = GetComponents<AudioSource>();

	}

	void FixedUpdate()
	{
		time += Time.deltaTime;

		if (time >= interpolationPeriod)
		{
			time = 0f;
			
			int random = Random.Range(0, audioSource.Length);
			audioSource[random].PlayDelayed (delay);

			if (pitchVariation)
			{
				// The pitch is set after PlayDelayed is called.
				audioSource[random].pitch = Random.Range(0.9f, 1.5f);
			}

			pSystem.Play();
			// The integer Range overload excludes its upper bound, so the next wait is 4 to 9
			// whole seconds.
			interpolationPeriod = Random.Range(4,10);
		}
	}
}
