/*
 * Playable behaviour that only carries a VideoDiaryFile reference and does nothing on creation.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

[Serializable]
public class PlayableDiaryXBehaviour : PlayableBehaviour
{
	public IFSCL.VideoDiaryFile diaryFile;

	public override void OnPlayableCreate(Playable playable) {}
}
