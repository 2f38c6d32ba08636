/*
 * Shows one sea vehicle's boarding circle on the skid transfer screen; the vehicle is found from
 * the GameObject name. SetLw stores the chosen warrior in lgRef and drives the body image and the
 * animator's hasLW flag. The embark and disembark handlers read lgRef to decide between the
 * occupied feedback and the send or appear animations. UpdateColor tints the circle from the
 * vehicle's driver and dock state.
 */
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public class SkTransCircle : MonoBehaviour
	{

		[SerializeField]
		public LyokoGuerrier lgRef;
		public Image lgBody;
		public Animator animator;
		public Color occupiedColor;
		public Color occupiedLineColor;
		public Color disabledColor;
		public Color disabledLineColor;
		public Color enabledColor;
		public Color enabledLineColor;
		public Image circle;
		public Image circleLine;
		public Image crossDisabled;
		/// <summary>
		/// Nothing happens unless both the argument and lgRef are set. The pod check uses lgRef's
		/// current vehicle, not _LG's.
		/// </summary>
		public void AnimDebarquer(LyokoGuerrier _LG = null)
		{
			if (_LG != null && lgRef != null)
			{
				if (!VarG.carthageParam.IsPodEmpty(lgRef.GetCurrentSeaV().nom))
				{
					PrgAnomaly.ExecuteComposite("podOccupied", OSTarget.SC);
				}
				else if (_LG.IsVirt() && _LG.GetGuide(true).skidPodProfile.HasCurrentPod())
				{
					SetLw(_LG);
					animator.Play("EmbarquementCircle_Appear", -1, 0f);
				}
				else
				{
					animator.Play("EmbarquementCircle_Occupied", -1, 0f);
				}
			}
		}
		public void AnimEmbarquer()
		{
			if (lgRef != null)
			{
				// Embarking is refused if the vehicle already has a driver or CanEmbark fails. On
				// success hasLW is cleared before the send trigger, and lgRef is released.
				if (GetLinkedVehicle().seaDriver != null || !LyokoGuideUtilities.CanEmbark(lgRef, true))
				{
					PrgAnomaly.ExecuteComposite("podOccupied", OSTarget.SC);
					animator.Play("EmbarquementCircle_Occupied", -1, 0f);
				}
				else
				{
					animator.SetBool("hasLW", false);
					animator.SetTrigger("send");
					lgRef = null;
				}
			}
		}
		public SeaVehicle GetLinkedVehicle()
		{
			// The lookup relies on the naming convention, e.g. "circle_X" resolves vehicle "X".
			return SeaVehicle.GetByName(this.name.Replace("circle_", ""));
		}
		private void Start()
		{
			SetLw(null);
		}
		public void SetLw(LyokoGuerrier _LG = null)
		{
			// A warrior can only be placed on a materialized vehicle. Otherwise the call repeats
			// with null, which clears the circle; the repeat cannot loop because null skips this
			// branch.
			if (_LG != null && !GetLinkedVehicle().IsMater())
			{
				Debug.Log("cannot set " + _LG.nomTraduit + " on " + this.GetLinkedVehicle() + " it is dematerialized or already occupied");
				SetLw();
			}
			else
			{
				lgRef = _LG;
				if (_LG == null)
				{
					DebugLogList.LogSkTrans(this.name + " setLW to NULL");
					lgBody.gameObject.SetActive(false);
					lgBody.sprite = null;
					lgBody.enabled = false;
					if (animator.isActiveAndEnabled)
					{
						// The occupied animation plays only when a warrior was shown before
						// clearing.
						if (animator.GetBool("hasLW"))
						{
							animator.Play("EmbarquementCircle_Occupied", -1, 0f);
						}
						animator.SetBool("hasLW", false);
					}
				}
				else
				{
					DebugLogList.LogSkTrans(this.name + " setLW " + _LG.nomTraduit);
					lgBody.gameObject.SetActive(true);
					lgBody.sprite = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.SC).graph.GetLwCircleMiniature(_LG);
					lgBody.enabled = true;
					if (animator.isActiveAndEnabled)
					{
						animator.SetBool("hasLW", true);
					}
				}
			}
		}
		public void UpdateColor()
		{
			// These name checks are not exclusive; a name matching both runs both blocks, and the
			// navskid block runs last.
			if (this.name.Contains("skidbladnir"))
			{
				if (VarG.skidbladnir.seaDriver != null)
				{
					circle.color = occupiedColor;
					circleLine.color = occupiedLineColor;
				}
				else
				{
					circle.color = enabledColor;
					circleLine.color = enabledLineColor;
				}
			}
			if (this.name.Contains("navskid"))
			{
				if (SeaVehicle.GetByName(this.name.Replace("circle_", "")).IsDocked())
				{
					circle.enabled = true;
					if (SeaVehicle.GetByName(this.name.Replace("circle_", "")).seaDriver != null)
					{
						circle.color = occupiedColor;
						circleLine.color = occupiedLineColor;
					}
					else
					{
						circle.color = enabledColor;
						circleLine.color = enabledLineColor;
					}
				}
				else
				{
					// An undocked navskid gets the disabled colors and its circle image is hidden.
					circle.color = disabledColor;
					circleLine.color = disabledLineColor;
					circle.enabled = false;
				}
			}
		}
		public void SetAutoLw_EBQ()
		{
			// All four SetAutoLw variants do the same thing: they reload the warrior set on the
			// linked vehicle's pod.
			SetLw(LyokoGuerrierUtils.GetLwSetOnPod(GetLinkedVehicle()));
		}
		public void SetAutoLw_DBQ()
		{
			SetLw(LyokoGuerrierUtils.GetLwSetOnPod(GetLinkedVehicle()));
		}
		public void SetAutoLw_DTL()
		{
			SetLw(LyokoGuerrierUtils.GetLwSetOnPod(GetLinkedVehicle()));
		}
		public void SetAutoLw_TLS()
		{
			SetLw(LyokoGuerrierUtils.GetLwSetOnPod(GetLinkedVehicle()));
		}
	}
}
