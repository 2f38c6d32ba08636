/*
 * Timeline clip asset of fixed length whose playable is built from the serialized template
 * behaviour; its other fields are hidden from the default inspector.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
	[Serializable()]
	[ExecuteInEditMode()]
	public class ClassExchangeSwitcherClip : PlayableAsset
	{
		[HideInInspector()]
		public CineExchange cineExchange;
		
		[HideInInspector()]
		public int sentenceID;

		[HideInInspector()]
		public int sentenceIDMax;

		[HideInInspector()]
		public bool IDmaxEqualsTotalLines;

		[HideInInspector()]
		public bool playAsOne;

		[HideInInspector()]
		public bool doNotStopAtDialog;

		public ClassExchangeSwitcherBehaviour template = new ClassExchangeSwitcherBehaviour();

		public override double duration {
			// The double nearest to the float 1.2f, so about 1.2 seconds.
			get { return 1.2000000476837158d; }
		}

		public override Playable CreatePlayable(PlayableGraph graph, GameObject owner) {
			// Create clones the template into the new playable, which has no inputs.
			return ScriptPlayable<ClassExchangeSwitcherBehaviour>.Create(graph, template, 0);
		}
	}
}
