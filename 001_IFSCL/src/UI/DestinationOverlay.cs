/*
 * Runs a destination-choice overlay. Show builds a list of candidate locations for the requested
 * purpose, hands it to the destination wheel, and fills in the agenda recap and the title text.
 * The wheel's select and unselect callbacks turn the computer-info panel on and off, and
 * confirming a choice hides the overlay. Init must run first so that the static instance is set
 * and the overlay starts inactive.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using TMPro;
using UnityEngine;

namespace IFSCL.UI
{

    public class DestinationOverlay : UIOverlay
    {
        public static DestinationOverlay instance;

        public DestinationWheel destinationWheel;
        public AgendaNextTimeRecap agendaRecap;
        public DestinationPurpose destinationPurpose;



        public TextMeshProUGUI actionNameTXT;
        public TextMeshProUGUI titleMenuTXT;
        public GameObject computerInfo;
        public GameObject pcIcon;
        public GameObject lpIcon;
        public GameObject scIcon;

        /// <summary>
        /// The scene is loaded and shown only when no BillancourtHub3D instance exists yet. Calling
        /// instance.Show straight after loading requires the load to have already assigned that
        /// instance.
        /// </summary>
        static void BackTower_Industrial()
        {
            if(BillancourtHub3D.instance == null)
            {
                Camera3D_Manager.LoadInScene("BillancourtHub3D");
                BillancourtHub3D.instance.Show(true);
            }
        }

        /// <summary>
        /// Appends eight fixed locations to the caller's list, then removes the player's cached
        /// current location. Remove drops only the first match, so the list is unchanged if the
        /// current location is not among them.
        /// </summary>
        static void UpdateArrayDestination(List<LocationProperty> availableLocations)
        {
            availableLocations.Add(LocationProperty.OutsideOnHyperbluAndGrenadier); 
            availableLocations.Add(LocationProperty.CodeLine);
            availableLocations.Add(LocationProperty.Tower);
            availableLocations.Add(LocationProperty.Dispensery);
            availableLocations.Add(LocationProperty.scanners);
            availableLocations.Add(LocationProperty.ICC);
            availableLocations.Add(LocationProperty.VX11);
            availableLocations.Add(LocationProperty.InCode_ReturnChannel);
            availableLocations.Remove(RealPlayerParametersV2.instance.GetLocationCached());
        }

        /// <summary>
        /// Each icon is active only when its pupitre type matches, so passing NONE hides all three
        /// icons even while the panel itself is shown.
        /// </summary>
        public void DisplayComputerInfo(bool onOff, PupitreType pupitreType = PupitreType.NONE)
        {
            computerInfo.gameObject.SetActive(onOff);
            pcIcon.SetActive(pupitreType == PupitreType.pcJeremie);
            lpIcon.SetActive(pupitreType == PupitreType.laptop);
            scIcon.SetActive(pupitreType == PupitreType.supercalculateur);
        }

        public void OnDestinationSelected()
        {

            // For code sessions, ICC shows the supercalculateur icon and bedroomJ shows the
            // pcJeremie one. Any other location falls through the switch and leaves the panel as
            // it was.
            if (destinationPurpose == DestinationPurpose.planCodeSession)
            {
                switch(destinationWheel.selectedTarget.location)
                {
                    case LocationProperty.ICC:
                        DisplayComputerInfo(true, PupitreType.supercalculateur);
                        break;
                    case LocationProperty.bedroomJ:
                        DisplayComputerInfo(true, PupitreType.pcJeremie);
                        break;
                }
            }
            else
                DisplayComputerInfo(false);

        }

        public void OnDestinationUnselected()
        {
            DisplayComputerInfo(false);
        }

        public void OnDestinationConfirmed(LocationProperty selection)
        {
            Hide(false);
        }

        public void Show(DestinationPurpose _purpose, bool transitionSewer = false, InventoryItem _book_OR_floppyDisc = null, ResearchSubject researchSubject = null)
        {
            // Outside the editor, Custom game mode shows a popup and returns before base.Show, so
            // nothing is displayed.
            if (!Application.isEditor && VarG.gameMode == GameMode.Custom)
            {
                PopupManager.DisplayImpossible(TypePopup.indispoOutsideStoryTemp);
                return;
            }

            base.Show();


            // Clears any panel left over from the previous time the overlay was open.
            DisplayComputerInfo(false, PupitreType.NONE);


            var availableLocations = new List<LocationProperty>();

            destinationPurpose = _purpose;
            switch (destinationPurpose)
            {
                case DestinationPurpose.destinationChoice:

                    BackTower_Industrial();

                    // A sewer transition offers only these three locations instead of the standard
                    // set.
                    if (transitionSewer)
                    {
                        availableLocations.Add(LocationProperty.IrisRoom);
                        availableLocations.Add(LocationProperty.DelCounterAccess); //78
                        availableLocations.Add(LocationProperty.DisabledElevatorCapsule);//68
                    }
                    else
                        UpdateArrayDestination(availableLocations);

                    // Removes the current location from the sewer list as well;
                    // UpdateArrayDestination has already removed it from the standard set.
                    availableLocations.Remove(RealPlayerParametersV2.instance.GetLocationCached());

                    destinationWheel.Show(availableLocations);
                    break;
                case DestinationPurpose.fastTravel:

                    BackTower_Industrial();
                    UpdateArrayDestination(availableLocations);

                    destinationWheel.Show(availableLocations);
                    break;
                case DestinationPurpose.planStudySession:
                case DestinationPurpose.planCodeSession:

                    // Study and code sessions offer every loaded location whose CanStudyOrCodeNow
                    // is true. The wheel also reads the item's sprite, so these purposes need a
                    // non-null book or floppy disc.
                    availableLocations = (from x in LocConfig.loaded where x.CanStudyOrCodeNow() select x.location).ToList();

                    destinationWheel.Show(availableLocations, _book_OR_floppyDisc.itemSprite);


                    break;
                case DestinationPurpose.planResearchSession:

                    availableLocations = (from x in LocConfig.loaded where x.canResearch select x.location).ToList();

                    destinationWheel.Show(availableLocations);
                    break;
            }

            agendaRecap.Setup(1);

            actionNameTXT.text = MSG.GetWord("choose");
            // The purpose's enum name is used as a message key and shown in colour, with the
            // location-choice prompt on a second line at 85% size.
            titleMenuTXT.text = "<color=#AAC0C8FF>" + MSG.GetWord(_purpose.ToString()) + "</color>\n<size=85%>" + MSG.GetWord("locChoice") + "</size>";
        }

        public void Init()
        {
            instance = this;
            gameObject.SetActive(false);
        }

    }
}
