/*
 * Defines a Unity Timeline track that holds EventCallerClip clips and creates a mixer playable
 * whose behaviour keeps a reference back to this track.
 */
using UnityEngine;
using UnityEngine.Timeline;
namespace IFSCL
{
	[TrackColor(0.2f, 0.1f, 0.5f)]
	[TrackClipType(typeof(EventCallerClip))]
	public class EventCallerTrack : TrackAsset
	{
	public override void GatherProperties(UnityEngine.Playables.PlayableDirector director, IPropertyCollector driver)
		{
			base.GatherProperties(director, driver);
		}

	public override UnityEngine.Playables.Playable CreateTrackMixer(UnityEngine.Playables.PlayableGraph graph, GameObject go, int inputCount)
		{
			// Timeline passes one input per clip on the track, so the mixer is created with that
			// many input ports.
			var mixer = UnityEngine.Playables.ScriptPlayable<EventCallerMixerBehaviour>.Create(graph, inputCount);
			mixer.GetBehaviour().track = this;
			return mixer;
		}
	}
}
