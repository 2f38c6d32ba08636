/*
 * Pauses and mutes one atmosphere AudioSource while the game is paused and resumes it afterwards,
 * through a static instance the component sets in Awake.
 */
using UnityEngine;

namespace IFSCL
{
public class SfxAtmosphere : MonoBehaviour
{
	public static SfxAtmosphere instance;

	public AudioSource audioSource;

	public void Awake()
	{
		// The static pause handlers use this reference, so Awake must run before either is called.
		instance = this;
		audioSource = base.GetComponent<AudioSource>();

	}
	public static void Raz_FromRestart()
	{
	}
	public static void OnPauseEnabled()
	{
		DebugLogList.LogAudio("SfxAtmosphere OnPauseEnabled");
		instance.audioSource.Pause();
		instance.audioSource.mute=true;
	}
	public static void OnPauseDisabled()
	{
		DebugLogList.LogAudio("SfxAtmosphere OnPauseDisabled");
		instance.audioSource.UnPause();
		instance.audioSource.mute=false;
	}
}
}
