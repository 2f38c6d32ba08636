using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL.VirtualWorld;

namespace IFSCL.UI
{
	/// <summary>
	/// Mission-creation portrait whose selection state drives two position dropdowns. The static
	/// painters repaint every portrait listed in CreateMissionOverlay.instance.allPortraits, so a
	/// change on one portrait must trigger a repaint of all of them.
	/// </summary>
	public class LgPortrait_MissionCreation : LgPortrait_Base   // inherited from lgportrait
	{
		public TextMeshProUGUI			status;
		public Image					phoneIcon;
		public Image					scannerIcon;
		public GameObject 				profileCross;
		public GameObject 				selectHighlight;

		public bool 					isSelected;

		public DropdownPos				skidPos_Dropdown;
		public DropdownPos				factoryPos_Dropdown;

		/// <summary>
		/// Gates OnClickSelect. SetLG clears it when the portrait is hidden or lg.controle is
		/// nonzero. In the IsPerdu and recover/exhausted cases it stays true, and the disabled
		/// button blocks clicks instead.
		/// </summary>
		public bool						canBeSelected;

		public Button					btn;


		/// <summary>
		/// All four conditions must hold: selected, neither recovering nor exhausted, the caller's
		/// team-start flag set, and the mission not yet started.
		/// </summary>
		public bool CanShowDropdown(bool specificTeamStartSelected) { // to show dropdown
			return ((isSelected && !IsRecoverOrExhausted()) && specificTeamStartSelected && !MissionManager.started); //if is selected && is either recover or exhaust then cant show dropdown
		}

        /// <summary>
        /// Refreshes the overlay's button and warning first, then repaints skid clashes across all
        /// portraits.
        /// </summary>
        public void OnDropdownValueChanged()
        {
			CreateMissionOverlay.instance.UpdateBtnAndWarning();
			UpdateSkidDropdownColor();
        }

        public bool IsRecoverOrExhausted() {
            return (lg.revirtStatus is RevirtStatus.recover || lg.revirtStatus is RevirtStatus.exhausted);
        }

		/// <summary>
		/// Only resets every factory dropdown to its default color; it makes no conflict check.
		/// </summary>
		public static void UpdateLabDropdownColor()
		{
			foreach (LgPortrait_MissionCreation port in CreateMissionOverlay.instance.allPortraits)
			{
				port.factoryPos_Dropdown.PaintDefaultColor();
			}
		}

		/// <summary>
		/// A portrait in the cockpit gets the in-skid paint. A selected portrait turns red when
		/// another selected, non-cockpit portrait picks the same dropdown index. Example: A and B
		/// selected with value 1 turn red, while an unselected C with value 1 stays default and
		/// never counts as a clash.
		/// </summary>
		public static void UpdateSkidDropdownColor()
		{
            foreach (LgPortrait_MissionCreation port in CreateMissionOverlay.instance.allPortraits)
            {
				// Reset for each portrait, so an earlier clash does not leak into the next one.
				bool isAlreadyAssigned = false;
				if (port.IsAlreadyInCockpit())
				{
					port.skidPos_Dropdown.PaintAlreadyInSkid();
				}
				else
				{
					if (port.isSelected)
					{
                        foreach (LgPortrait_MissionCreation port2 in CreateMissionOverlay.instance.allPortraits)
                        {
							if (
								port != port2
								&& !port2.IsAlreadyInCockpit()	// not to paint only if not already in a cockpit
								&& port2.isSelected == true
								&& port.skidPos_Dropdown.dp.value == port2.skidPos_Dropdown.dp.value
								)
							{
								port.skidPos_Dropdown.PaintRed();
								isAlreadyAssigned = true;
								break;
							}
						}
					}
					if (!isAlreadyAssigned)
					{
						port.skidPos_Dropdown.PaintDefaultColor();
					}
				}
			}
		}

		private void Update()
		{
			// Skips the per-frame refresh while RAZ.restarting is set.
			if (RAZ.restarting) return;
			
			if (lg != null)
				UpdateLG();
		}

        public override void SetLG(LyokoGuerrier _lg, bool forceHide = false)
		{
			// Reads lg before base.SetLG runs, so selection is auto-set only when the portrait had
			// no lg. A reassignment keeps the user's choice unless a branch below clears it.
			if (lg is null)
				isSelected = (_lg != null); //if previously no lg, set isSelected = true

			base.SetLG(_lg, forceHide);
			profileCross.SetActive(false);
			// A null, unknown or force-hidden portrait is blanked, made unselectable and has its
			// button disabled.
			if ((_lg is null || _lg.isKnownFromSC is false) || forceHide)
			{
				face.enabled = false;
				isSelected = false;
				status.text = "";
				canBeSelected = false;
				phoneIcon.enabled = false;
				scannerIcon.enabled = false;
				lyokoIcon.enabled = false;
				skidPos_Dropdown.gameObject.SetActive(false);
				btn.interactable = false;
			}
			else
			{
				skidPos_Dropdown.gameObject.SetActive(true);
				face.enabled = true;
				canBeSelected = true;
				phoneIcon.enabled = false;
				scannerIcon.enabled = false;
				lyokoIcon.enabled = false;
				// Any nonzero controle overrides the other states: the status is red, the portrait
				// can't be selected, yet the button stays interactable.
				if (lg.controle != 0)
				{
					status.colorGradientPreset = ColorParameterList.instance.TMP_red;
					lyokoIcon.enabled = true;
					status.text = MSG.GetWord("xanafied").UppercaseFirst(); //will bug w/ if missing word!
					profileCross.SetActive(false);
					btn.interactable = true;
					canBeSelected = false;
					isSelected = false;
				}
				else
				{
					if (lg.IsPerdu())
					{
						status.colorGradientPreset = ColorParameterList.instance.TMP_light;
						profileCross.SetActive(true);
						btn.interactable = false;
						status.text = MSG.GetWord("Mperdu").UppercaseFirst();
						isSelected = false;
					}
					else
					{
						// For other statuses the tooltip key is the enum name plus "Period", e.g.
						// recover gives "recoverPeriod".
						if (lg.revirtStatus is RevirtStatus.none)
							status.text = MSG.GetWord("dispo").UppercaseFirst(); //will bug w/ if missing word!
						else
							status.text = MSG.GetTooltip(lg.revirtStatus.ToString() + "Period"); //will bug w/ if missing word!
						status.colorGradientPreset = ColorParameterList.instance.TMP_light;

						//phone / virtual icon display
						if (lg.IsVirt() || lg.IsFront())
						{
							lyokoIcon.enabled = true;
						}
						else if (lg.IsInScanner() || (lg.GetLocation() == LocationProperty.sousMarin))
						{
							scannerIcon.enabled = true;
						}
						else
						{
							phoneIcon.enabled = true; //else phoneIcon
						}
						// Recovering or exhausted portraits are crossed out, deselected and
						// disabled.
						if (IsRecoverOrExhausted())
						{
							profileCross.SetActive(true);
							isSelected = false;
							btn.interactable = false;
						}
						else
						{
							profileCross.SetActive(false);
							btn.interactable = true;
						}
					}
				}
			}
			
			// Runs after every branch, so the highlight always matches the final isSelected.
			selectHighlight.SetActive(isSelected);
		}
		
		/// <summary>
		/// Looks up the vehicle by the text of the selected option rather than by its index,
		/// returning null when the dropdown has no options.
		/// </summary>
		public IFSCL.VirtualWorld.SeaVehicle GetSeaV() {
			if (skidPos_Dropdown.dp.options.Count == 0) {
				return null;
			}
			return IFSCL.VirtualWorld.SeaVehicle.GetByName(skidPos_Dropdown.dp.options[skidPos_Dropdown.dp.value].text);
		}

        public void OnClickSelect() {

            if (canBeSelected is false)
                return;

            // sound
            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.missionPortraitSelect);


            // The toggle must come before the dropdown rebuild and repaints, which read
            // isSelected.
            isSelected = !isSelected;
            selectHighlight.SetActive(isSelected);
            CreateMissionOverlay.instance.UpdatePortraitsDropdown();


            UpdateSkidDropdownColor();

            UpdateLabDropdownColor(); //for painting or unpainting all red

            CreateMissionOverlay.instance.UpdateBtnAndWarning();
        }

        /// <summary>
        /// True only when the skidbladnir has a driver and the first entry of utilisateurListe is
        /// this portrait's character.
        /// </summary>
        public bool IsAlreadyInCockpit()
        {
            return (VarG.skidbladnir.IsThereDriver()) && (VarG.skidbladnir.utilisateurListe[0] == lg.character);
        }
    }
}
