/*
 * Opens a destination wheel for moving around the real world or for planning study, code or
 * research sessions. For movement, Show loads the 3D hub and offers the fixed normal destinations
 * or the sewer exits. For planning, it offers the locations in LocConfig.loaded that allow
 * studying, coding or research. In code sessions, selecting a destination shows which computer is
 * there. Confirming a destination only closes the overlay.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
	public class InsideTravelOverlay : UIOverlay
	{
		public void Init()
		{
			InsideTravelOverlay.instance = this;
			base.gameObject.SetActive(false);
		}

		public void Show(DestinationPurpose _purpose, bool transitionSewer = false, InventoryItem _book_OR_floppyDisc = null, ResearchSubject researchSubject = null)
		{
			// Loads the hub scene only when no instance exists, so reopening the wheel does not
			// load it again.
			void Load3D_Player()
			{
				if (BillancourtHub3D.instance == null)
				{
					Camera3D_Manager.LoadInScene("BillancourtHub3D");
					BillancourtHub3D.instance.Show(true);
				}
			}

			// Outside the editor, Custom mode gets an unavailable popup and the overlay stays
			// closed.
			if (!Application.isEditor && VarG.gameMode == GameMode.Custom)
			{
				PopupManager.DisplayImpossible(TypePopup.indispoOutsideStoryTemp, "", null, null);
				return;
			}
			base.Show();
			this.DisplayComputerInfo(false, PupitreType.undefined);
			List<LocationProperty> locations = new List<LocationProperty>();
			
			// A local function that fills the captured list, then removes the player's cached
			// location so the player is not offered the place they already stand in.
			void AddNormalDestinations()
			{
				locations.Add(LocationProperty.billancourtVillaLocation);
				locations.Add(LocationProperty.aquilluniVillaLocation);
				locations.Add(LocationProperty.scheaPlateauLocation);
				locations.Add(LocationProperty.aquilluniMazeLocation);
				locations.Add(LocationProperty.nokiaBillancourt);
				locations.Add(LocationProperty.carthageLocation);
				locations.Add(LocationProperty.forestLocation);
				locations.Add(LocationProperty.zeroBillancourt);
				locations.Remove(RealPlayer.instance.GetLocationCached());
			}

			this.destinationPurpose = _purpose;
			switch (this.destinationPurpose)
			{
			case DestinationPurpose.destinationChoice:
				Load3D_Player();
				// A sewer transition replaces the normal list with the three sewer exits.
				if (transitionSewer)
				{
					locations.Add(LocationProperty.billancourtSewerExit);
					locations.Add(LocationProperty.aquilluniSewerExit);
					locations.Add(LocationProperty.schebsSewerExit);
				}
				else
				{
					AddNormalDestinations();
				}
				locations.Remove(RealPlayer.instance.GetLocationCached());
				this.destinationWheel.Show(locations, null);
				break;
			case DestinationPurpose.fastTravel:
				Load3D_Player();
				AddNormalDestinations();
				this.destinationWheel.Show(locations, null);
				break;
			case DestinationPurpose.planStudySession:
			case DestinationPurpose.planCodeSession:
				locations = (from x in LocConfig.loaded
				where x.CanStudyOrCodeNow()
				select x.location).ToList<LocationProperty>();
				// Study and code plans pass the book or floppy disc sprite to the wheel, so
				// _book_OR_floppyDisc must not be null for these purposes.
				this.destinationWheel.Show(locations, _book_OR_floppyDisc.itemSprite);
				break;
			case DestinationPurpose.planResearchSession:
				locations = (from x in LocConfig.loaded
				where x.canResearch
				select x.location).ToList<LocationProperty>();
				this.destinationWheel.Show(locations, null);
				break;
			}
			this.agendaRecap.Setup(1);
			this.actionNameTXT.text = MSG.GetWord("choose");
			// The title is the translated purpose on a tinted first line, with a smaller
			// translated locChoice line below it.
			this.titleMenuTXT.text = "<color=#AAC0C8FF>" + MSG.GetWord(_purpose.ToString()) + "</color>\n<size=85%>" + MSG.GetWord("locChoice") + "</size>";
		}

		public void OnDestinationConfirmed(LocationProperty selection)
		{
			this.Hide(false);
		}

		public void OnDestinationUnselected()
		{
			this.DisplayComputerInfo(false, PupitreType.undefined);
		}

		public void OnDestinationSelected()
		{
			// Only code sessions show a computer: carthageLocation shows the supercomputer and
			// fermeKadicLocation the public PC. Any other location returns and leaves the panel as
			// it was.
			if (this.destinationPurpose == DestinationPurpose.planCodeSession)
			{
				LocationProperty location = this.destinationWheel.selectedTarget.location;
				if (location != LocationProperty.carthageLocation)
				{
					if (location == LocationProperty.fermeKadicLocation)
					{
						this.DisplayComputerInfo(true, PupitreType.PCPublic);
						return;
					}
				}
				else
				{
					this.DisplayComputerInfo(true, PupitreType.superCalculator);
				}
				return;
			}
			this.DisplayComputerInfo(false, PupitreType.undefined);
		}

		public void DisplayComputerInfo(bool onOff, PupitreType pupitreType = PupitreType.undefined)
		{
			// At most one icon matches pupitreType, and undefined hides all three.
			this.computerInfo.gameObject.SetActive(onOff);
			this.pcIcon.SetActive(pupitreType == PupitreType.PCPublic);
			this.lpIcon.SetActive(pupitreType == PupitreType.franckLaptop);
			this.scIcon.SetActive(pupitreType == PupitreType.superCalculator);
		}

		
		public static InsideTravelOverlay instance;

		public DestinationWheel destinationWheel;

		public AgendaNextTimeRecap agendaRecap;

		public DestinationPurpose destinationPurpose;

		public TextMeshProUGUI actionNameTXT;

		public TextMeshProUGUI titleMenuTXT;

		public GameObject computerInfo;

		public GameObject pcIcon;

		public GameObject lpIcon;

		public GameObject scIcon;
	}
}
