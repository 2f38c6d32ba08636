/*
 * Drives a 3D video player from a timeline track of diary clips: each frame it sums the clip
 * weights, tells the player to enter the diary file of each clip that beats the highest weight so
 * far, and tells it to exit when no clip is dominant.
 */
using Beebyte.Obfuscator;
using IFSCL.AbstractWorld;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

[ObfuscateLiterals]
public class PlayableDiaryXMixerBehaviour : PlayableBehaviour
{
	/// <summary>
	/// Static, so every instance of this mixer shares it.
	/// </summary>
	static IFSCL.VideoDiaryFile latest;

	private IFSCL.AbstractWorld.VideoPlayer3D trackBinding;
	public TrackAsset track;
	
	public override void ProcessFrame(Playable playable, FrameData info, object playerData)
	{
		trackBinding = playerData as VideoPlayer3D;

		if (track.muted)
			return;
		
		if (!trackBinding)
			return;
		
		int inputCount = playable.GetInputCount();

		float highestWeight = 0f;
		float foldupWeight = 0f;

		int activeClips = 0;

		for (int i = 0; i < inputCount; i++)
		{
			float inputWeight = playable.GetInputWeight(i);
			var inputPlayable = (ScriptPlayable<PlayableDiaryXBehaviour>)playable.GetInput(i);
			PlayableDiaryXBehaviour input = inputPlayable.GetBehaviour();
			
			foldupWeight += inputWeight;

			// Input order matters: with weights 0.3 then 0.7, both clips trigger entry; a zero
			// weight never does.
			if (inputWeight > highestWeight)
			{
				latest = input.diaryFile;
				highestWeight = inputWeight;
				
				trackBinding.OnEnteringDiaryFile(
					input.diaryFile
				);
			}
			
			else if (latest == input.diaryFile)
			{
				latest = null;
			}

			if (!Mathf.Approximately(inputWeight, 0f))
				activeClips++;
		}

		// One clip at 0.3 gives 1 - 0.3 = 0.7 > 0.3, but one active clip blocks exit; with no
		// active clips, 1 > 0 exits.
		if (activeClips != 1 && 1f - foldupWeight > highestWeight)
		{	
			trackBinding.OnExitingDiaryFile();
		}
	}

}
