using System.Collections.Generic;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    /// <summary>
    /// Plain copy of the members that LgPortrait_MissionCreation and assembleTeamPortrait call
    /// (dp, SetupDropdown, PaintRed, PaintDefaultColor, PaintAlreadyInSkid), taken from
    /// DropdownPos.cs, whose other members (ShowCaptionPreset*, PaintPreset*, SetupDropdownVariant*)
    /// are an obfuscated build's and keep that file out of the build.
    /// Drives one TMP_Dropdown of docked, driverless sea vehicles for a character. When that
    /// character already drives the Skidbladnir, the list is left empty and only the caption is
    /// set. The Paint methods recolour the box, caption and arrow. The ShowCaption methods recolour
    /// the box and arrow only, so the caption keeps the colour from the last Paint call.
    /// </summary>
    public class DropdownPos : MonoBehaviour
    {
        /// <summary>
        /// Options are rebuilt only while this is true. A setup method that clears it turns later
        /// calls into plain show/hide until something sets it back to true. The variants that set
        /// it to true again rebuild on every call.
        /// </summary>
        public bool resetOptionsNeeded = true;

        public TMP_Dropdown dp;
        public Image dropdownArrow;

        /// <summary>
        /// Shows or hides the dropdown, then fills it once for the given character. Visibility is
        /// applied on every call, even when the options are not rebuilt.
        /// </summary>
        public void SetupDropdown(bool _onOff, CharacterBase _character) // Linker son dropdown
        {
            // This runs before the rebuild check, so hiding or showing never depends on the flag.
            dp.gameObject.SetActive(_onOff);
  
            // On met les bonnes options dedans
            if (resetOptionsNeeded)
            {
                // Every previous option is removed here. In the flagship branch nothing is added
                // back, so the list stays empty.
                dp.ClearOptions();

                // The && chain short-circuits, so the list is indexed only after IsThereDriver()
                // returns true. A character of NONE always falls through to the vehicle list.
                if ((_character != CharacterBase.none) && VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.utilisateurListe[0] == _character)
                {
                    // The value is set without notify so that no onValueChanged listener fires
                    // while the caption is forced.
                    dp.SetValueWithoutNotify(0);
                    dp.captionText.text = "Skidbladnir";
                    // The caption is written twice in a row. Whichever call comes last is what
                    // TextMeshPro displays.
                    dp.captionText.SetText("Skidbladnir");
                }
                else
                {
                    // Chiffre en cours + bateaux/lumirelles dispos
                    List<string> vehiculesDispos = new List<string>();

                    // Options keep the order of SeaVehicle.listeSeaVehicles, so an option index
                    // matches the position in the filtered subset, not the position in the full
                    // list. For example, if vehicles 0 and 2 qualify, option 1 is vehicle 2.
                    foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
                    {
                        // A vehicle is offered only when all three hold: IsMater() is true, it is
                        // docked, and it has no driver. If none qualify, the dropdown ends up with
                        // zero options.
                        if ((seaVehicle.IsMater()) && (seaVehicle.IsDocked()) && (seaVehicle.IsThereDriver() == false))
                        {
                            vehiculesDispos.Add(seaVehicle.nom);
                        }
                    }

                    // On rajoute tous les utilisateurs dans l'ordre
                    dp.AddOptions(vehiculesDispos);
                }

                // From here on, calls to this method only toggle visibility until the flag is set
                // to true again elsewhere.
                resetOptionsNeeded = false;
            }
        }
        public void PaintRed()
        {
            // Color32 channels are bytes from 0 to 255. An alpha of 255 makes the box fully
            // opaque.
            dp.GetComponent<Image>().color = new Color32(155, 60, 60, (255));
            dp.captionText.color = new Color32(255, 170, 150, (255));
            dropdownArrow.color = new Color32(255, 170, 150, (255));
        }
        public void PaintDefaultColor()
        {
            dp.GetComponent<Image>().color = new Color32(31, 92, 135, (255));
            dp.captionText.color = new Color32(150, 220, 255, (255));
            dropdownArrow.color = new Color32(150, 220, 255, (255));
        }
        /// <summary>
        /// The box is drawn semi-transparent (alpha 160 of 255) and the arrow faint (alpha 50). The
        /// caption colour is not touched. The value and caption are forced the same way as in the
        /// flagship branch of SetupDropdown.
        /// </summary>
        public void PaintAlreadyInSkid()
        {
            dp.GetComponent<Image>().color = new Color32(31, 135, 105, (160));
            dropdownArrow.color = new Color32(150, 255, 205, (50));
            // The value is set without notify so that no selection listener runs.
            dp.SetValueWithoutNotify(0);
            dp.captionText.text = "Skidbladnir";
            dp.captionText.SetText("Skidbladnir");
        }
    }
}
