/*
 * Timeline track that holds ClassExchangeSwitcherClip clips, binds to a ClassSubtitleBanner, and
 * is drawn in a red tint.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
	[Serializable()]
	[TrackBindingType(typeof(ClassSubtitleBanner))]
	[TrackClipType(typeof(ClassExchangeSwitcherClip))]
	[TrackColor(1f, 0.1f, 0.300000011920929f)]
	public class ClassExchangeSwitcherTrack : TrackAsset
	{
		public string RECAP = "";

		/// <summary>
		/// Collects only what the base track gathers.
		/// </summary>
		public override void GatherProperties(PlayableDirector director, IPropertyCollector driver) {
			base.GatherProperties(director, driver);
		}
	}
}
