/*
 * Drives a pair of UI dots for one tower. Dot 0 shows whether the tower is created and, for the
 * scanned tower, its dominant camp colour. Dot 1 turns light green once a scan completes. Both
 * dots turn grey when the tower is not created. The two colour setters stop the stored
 * delayed-clear coroutine so it cannot overwrite a newer colour. OnTowerOut either starts that
 * one-second reset or applies it at once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public partial class DotPair : MonoBehaviour
	{
		public Image dot_0;

		public Image dot_1;

		public Coroutine CC;

		public bool latelyScanned;

		public void UpdateDot(IFSCL.VirtualWorld.Tour _t, IFSCL.VirtualWorld.Tour scannedTower)
		{
			if (_t.status == VirtualBuildStatus.created)
			{
				// Only the scanned tower gets a camp colour; any other created tower falls through
				// to dark green.
				if (scannedTower == _t)
				{
					switch (_t.energyProfile.GetCampDominant())
					{
					// Unlisted camps leave dot 0 unchanged.
					default:
						return;
					case Camp.NEUTRE:
					case Camp.NONE:
						Set_0_Color(ColorParameterList.instance.monoscanDot_Blue);
						return;
					case Camp.HOPPER:
						Set_0_Color(ColorParameterList.instance.monoscanDot_White);
						return;
					case Camp.JEREMIE:
						Set_0_Color(ColorParameterList.instance.monoscanDot_GreenJeremy);
						return;
					case Camp.XANA:
						Set_0_Color(ColorParameterList.instance.monoscanDot_Red);
						return;
					}
				}
				Set_0_Color(ColorParameterList.instance.monoscanDot_DarkGreen);
			}
			else
			{
				Set_0_Color(ColorParameterList.instance.monoscanDot_Grey);
				Set_1_Color(ColorParameterList.instance.monoscanDot_Grey);
			}
		}

		private void StopRoutine()
		{
			if (CC != null)
			{
				StopCoroutine(CC);
			}
		}

		public void Set_1_Color(Color c)
		{
			StopRoutine();
			dot_1.color = c;
		}

		public void OnTowerInComplete()
		{
			dot_0.color = ColorParameterList.instance.monoscanDot_LightGreen;
			dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
		}

		public void Set_0_Color(Color c)
		{
			StopRoutine();
			dot_0.color = c;
		}

		public IEnumerator ClearDotDelay()
		{
			yield return new WaitForSeconds(1f);
			dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
		}

		public void OnScanComplete(IFSCL.VirtualWorld.Tour _t)
		{
			dot_1.color = ColorParameterList.instance.monoscanDot_LightGreen;
			// The tower is passed as its own scanned tower, so dot 0 takes its camp colour; if it
			// isn't created, both dots go grey, overriding the light green.
			UpdateDot(_t, _t);
		}

		public void OnTowerOut(string infoTower)
		{
			// Unity cannot start a coroutine on an inactive object, so the final colours are set
			// directly instead.
			if (!base.gameObject.activeInHierarchy)
			{
				MSG.AffDebugInfo("cannot start OnTowerOut because DotPair of " + infoTower + " is Inactive");
				dot_0.color = ColorParameterList.instance.monoscanDot_DarkGreen;
				dot_1.color = ColorParameterList.instance.monoscanDot_DarkGreen;
			}
			else
			{
				CC = StartCoroutine(ClearDotDelay());
			}
		}
	}
}
