/*
 * Holds one story flag as an integer tied to a StoryConstantType and reacts each time it is
 * written. Set(int) stores any integer, while Set(bool) and the private SetTrue/SetFalse store 1
 * or 0. Every write path ends in OnValueSet, which matches the flag type and pushes the new state
 * to terminals, the Xana AI, radial menu buttons, the holomap, UI meters or the mirror-world
 * camera. The color helpers choose editor display colors from play mode and the flag name.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using System;
using UnityEngine;

namespace IFSCL
{
    [Serializable]
	public class StoryConstantREF
	{
		[SerializeField]
		public StoryConstantType obj;

		public int baseValue;

		public int runtimeValue;

		private void SetFalseDirect()
		{
			SetFalse(direct: true);
		}

		private void SetTrue(bool direct = true)
		{
			// Logs only in the editor and only on a real change, but OnValueSet still runs even
			// when the value was already 1.
			if (runtimeValue != 1 && Application.isEditor)
			{
				Debug.Log("setStoryConstant TRUE " + obj);
			}
			runtimeValue = 1;
			OnValueSet(direct);
		}

		public void Setup(StoryConstantType _obj)
		{
			obj = _obj;
		}

		private void SetTrueDirect()
		{
			SetTrue(direct: true);
		}

		public static StoryConstantREF GetByEnum(StoryConstantType _enum)
		{
			return StoryConstantList.GetREF(_enum);
		}

		private void SetFalse(bool direct = true)
		{
			if (runtimeValue != 0 && Application.isEditor)
			{
				Debug.Log("setStoryConstant FALSE " + obj);
			}
			runtimeValue = 0;
			OnValueSet(direct);
		}

		public Color GetGUIColor2()
		{
			if (Application.isPlaying)
			{
				return Color.green;
			}
			return Color.grey;
		}

		public Color GetGUIColor()
		{
			// Any flag whose enum name contains "none" is shown in red.
			if (obj.ToString().Contains("none"))
			{
				return Color.red;
			}
			return Color.white;
		}

		/// <summary>
		/// The current value, as Set(int) stored it (helper real, from ConditionalDisplayableBase).
		/// </summary>
		public int GetRuntimeValue()
		{
			return runtimeValue;
		}

		public bool IsOn()
		{
			// Only exactly 1 counts as on, so a 2 stored through Set(int) makes every reaction in
			// OnValueSet behave as for 0.
			return runtimeValue == 1;
		}

		public Color GetGUIColor1()
		{
			if (Application.isPlaying)
			{
				return Color.grey;
			}
			return Color.white;
		}

		private void OnValueSet(bool _direct)
		{
			// Terminals are notified only after scene init ends and all programs are loaded; a
			// change made earlier is not replayed to them here.
			if (obj == StoryConstantType.terminalsInputLocked && GameScene.initEnd && ProgramsF.allPrgLoaded)
			{
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.SC).OnStoryConstantChanged();
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.PC_J).OnStoryConstantChanged();
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.LP).OnStoryConstantChanged();
			}
			if (obj == StoryConstantType.xanaIADisabled)
			{
				if (IsOn())
				{
					Camps.xana.DisableXana(false, false);
				}
				else
				{
					Camps.xana.EnableXana();
				}
			}
			if (obj == StoryConstantType.kingRealityWorld)
			{
				KingRealitySwapper.UpdateAll();
			}
			if (obj == StoryConstantType.mirrorWorld)
			{
				LyokoGuerrier.mirrorCast = IsOn();
			}
			if (obj == StoryConstantType.menuAgendaLocked)
			{
				if (IsOn())
				{
					RadialMenuV2.DisableButton(RadialButton.agenda);
				}
				else
				{
					RadialMenuV2.EnableButton(RadialButton.agenda);
				}
			}
			if (obj == StoryConstantType.menuFastTravelLocked)
			{
				if (IsOn())
				{
					RadialMenuV2.DisableButton(RadialButton.fastTravel);
				}
				else
				{
					RadialMenuV2.EnableButton(RadialButton.fastTravel);
				}
			}
			if (obj == StoryConstantType.menuInventoryLocked)
			{
				if (IsOn())
				{
					RadialMenuV2.DisableButton(RadialButton.inventory);
				}
				else
				{
					RadialMenuV2.EnableButton(RadialButton.inventory);
				}
			}
			if (obj == StoryConstantType.holomapLocked)
			{
				if (IsOn())
				{
					// _direct reaches only the holomap calls; all other reactions ignore it.
					LabLocManager.instance.holoManager.DesactiverHolomap(_direct);
				}
				else
				{
					LabLocManager.instance.holoManager.ActiverHolomap(_direct);
				}
			}
			if (obj == StoryConstantType.menuCreateMissionLocked)
			{
				if (IsOn())
				{
					RadialMenuV2.DisableButton(RadialButton.createMission);
				}
				else
				{
					RadialMenuV2.EnableButton(RadialButton.createMission);
				}
			}
			if (obj == StoryConstantType.playerInspirationLocked)
			{
				UiMeterManager.UpdateMenuVisibility(UiMeterType.Inspiration, !IsOn());
			}
			if (obj == StoryConstantType.playerVitalityLocked)
			{
				UiMeterManager.UpdateMenuVisibility(UiMeterType.Vitality, !IsOn());
			}
			if (obj == StoryConstantType.playerDiscretionLocked)
			{
				UiMeterManager.UpdateMenuVisibility(UiMeterType.Discretion, !IsOn());
			}
			// mirrorWorld is handled twice: the cast flag above and the camera effect here, both
			// from the same IsOn result.
			if (obj == StoryConstantType.mirrorWorld)
			{
				CameraBrain.instance.DisplayPP_MirrorWorld(IsOn());
			}
		}

		/// <summary>
		/// No range check; Set(1) acts like Set(true) except that it skips the editor log.
		/// </summary>
		public void Set(int value, bool direct = true)
		{
			runtimeValue = value;
			OnValueSet(direct);
		}

		public void Set(bool onOff, bool direct = true)
		{
			if (onOff)
			{
				SetTrue(direct);
			}
			else
			{
				SetFalse(direct);
			}
		}
	}
}
