/*
 * Each frame, drives the bound VideoPlayer3D from this timeline track's diary clips: it tells the
 * player to enter the diary file of the heaviest-weighted clip, and to exit when the empty part of
 * the blend outweighs every clip. A static field shared by all mixer instances tracks the leading
 * diary file.
 */
using PlayableDiaryBehaviour = IFSCL.Cutscenes.PlayableDiaryBehaviour;
using IFSCL.AbstractWorld;
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL
{
	public class PlayableDiaryMixerBehaviour : PlayableBehaviour
	{
		static VideoDiaryFile latest;
		VideoPlayer3D m_TrackBinding;
		string m_DefaultText;
		bool m_FirstFrameHappened;

		public override void OnPlayableDestroy(Playable playable)
		{
			m_FirstFrameHappened = false;
			if (m_TrackBinding == null)
				return;
		}

		public override void ProcessFrame(Playable playable, FrameData info, object playerData)
		{
			m_TrackBinding = playerData as VideoPlayer3D;

			if (m_TrackBinding == null)
				return;

			if (!m_FirstFrameHappened)
				m_FirstFrameHappened = true;

			int inputCount = playable.GetInputCount();

			float blendedTotal = 0f;
			float highestWeight = 0f;
			int nulls = 0;

			for (int i = 0; i < inputCount; i++)
			{
				float inputWeight = playable.GetInputWeight(i);
				ScriptPlayable<PlayableDiaryBehaviour> inputPlayable = (ScriptPlayable<PlayableDiaryBehaviour>)playable.GetInput(i);
				PlayableDiaryBehaviour input = inputPlayable.GetBehaviour();
				
				blendedTotal += inputWeight;
				
				if (inputWeight > highestWeight)
				{
					if(latest != input.diaryFile)
					{
						latest = input.diaryFile;
					}
					highestWeight = inputWeight;
					// This runs each time an input beats the running maximum, so one frame can
					// enter several files, ending with the heaviest.
					m_TrackBinding.OnEnteringDiaryFile(input.diaryFile);
				}
				else if(latest == input.diaryFile)
					latest = null;
				
				if (!Mathf.Approximately (inputWeight, 0f))
					nulls++;
			}

			// With weights 0.2 and 0.1, the gap of 0.7 beats 0.2 and two weights are non-zero, so
			// the player exits; a lone clip at 0.3 does not.
			if (nulls != 1 && 1f - blendedTotal > highestWeight)
			{
				m_TrackBinding.OnExitingDiaryFile();
			}
		}
	}
}
