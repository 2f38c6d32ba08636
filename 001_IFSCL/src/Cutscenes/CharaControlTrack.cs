using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
	[TrackClipType(typeof(CharaControlClip))]
	[TrackColor(0.9215686f, 0.4677516f, 0.2745098f)]
	[TrackBindingType(typeof(RealWorld.CharacterModel))]
	[Serializable]
	public class CharaControlTrack : TrackAsset
	{
		public bool isPlayer;

		public string trackAssign = "";

		public Transform toTransform;

		public CharacterBase trackCharaAssign;

		public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
		{
			ScriptPlayable<CharaControlBehaviour> scriptPlayable = ScriptPlayable<CharaControlBehaviour>.Create(graph, inputCount);
			// Hands the mixer behaviour a reference back to this track, giving it access to the
			// assignment fields.
			scriptPlayable.GetBehaviour().track = this;
			return scriptPlayable;
		}

		/// <summary>
		/// Turns the picked toTransform into a stored assignment, then clears it. The first
		/// CharacterBase value whose name appears in the object name, ignoring case, wins, so enum
		/// order decides overlaps. With no match, the transform's name goes into trackAssign
		/// instead.
		/// </summary>
		public void AssignFromTransformName()
		{
			if (!(toTransform == null))
			{
				Array values = Enum.GetValues(typeof(CharacterBase));
				foreach (CharacterBase characterBase in values)
				{
					if (toTransform.gameObject.name.ToLower().Contains(characterBase.ToString().ToLower()))
					{
						trackCharaAssign = characterBase;
						trackAssign = "";
						toTransform = null;
						return;
					}
				}
				trackCharaAssign = CharacterBase.none;
				if (toTransform != null)
				{
					trackAssign = toTransform.name;
				}
				toTransform = null;
			}
		}

		/// <summary>
		/// Any one of the three assignment forms is enough.
		/// </summary>
		public bool HasAllParams()
		{
			if (isPlayer)
			{
				return true;
			}
			if (trackAssign != "")
			{
				return true;
			}
			if (trackCharaAssign != CharacterBase.none)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// An enum assignment takes precedence over the stored name. With neither set, this returns
		/// trackAssign's empty default.
		/// </summary>
		public string GetStringValue()
		{
			if (trackCharaAssign != CharacterBase.none)
			{
				return trackCharaAssign.ToString();
			}
			return trackAssign;
		}

		/// <summary>
		/// Clears every assignment field, after which HasAllParams returns false.
		/// </summary>
		public void DeleteTo()
		{
			isPlayer = false;
			trackAssign = "";
			toTransform = null;
			trackCharaAssign = CharacterBase.none;
		}
	}
}
