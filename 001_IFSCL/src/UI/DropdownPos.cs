/*
 * Drives one TextMeshPro dropdown and its arrow image. The SetupDropdown family shows or hides the
 * dropdown and, when resetOptionsNeeded allows, rebuilds its options. A character found at a given
 * entry of VarG.skidbladnir.utilisateurListe gets an empty list with a fixed caption; anyone else
 * gets the names of sea vehicles that pass a docked, driverless filter. The Paint methods only
 * recolour the background, caption and arrow, while the ShowCaption methods recolour background
 * and arrow, reset the selected index silently and overwrite the caption. The Log methods send the
 * current index and option to MSG, and the rebuild flag is the only state carried from one call to
 * the next.
 */
using System.Collections.Generic;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    /// <summary>
    /// Component on a dropdown in the scene that keeps no vehicle list of its own. It reads
    /// SeaVehicle.listeSeaVehicles and VarG.skidbladnir only while rebuilding, so the options
    /// reflect game state at the last rebuild and not afterwards.
    /// </summary>
    public class DropdownPos : MonoBehaviour
    {
        /// <summary>
        /// Gate for the option rebuild in every Setup method, starting true so the first call
        /// builds a list. SetupDropdown and variants 1, 7, 8, 11, 13 and 14 clear it after
        /// building, so their later calls only toggle visibility until something sets it true
        /// again. Variants 2, 3, 4, 5, 6, 9, 10 and 12 leave it true, so each of their calls clears
        /// and rebuilds the options.
        /// </summary>
        public bool resetOptionsNeeded = true;

        /// <summary>
        /// The dropdown whose options, selected index, caption text and colours the methods change.
        /// Its own GameObject must carry the Image that the Paint and ShowCaption methods colour,
        /// as they fetch it with GetComponent on every call.
        /// </summary>
        public TMP_Dropdown dp;
        /// <summary>
        /// Arrow graphic recoloured together with the dropdown by every Paint and ShowCaption
        /// method; it must be assigned before any of them runs.
        /// </summary>
        public Image dropdownArrow;

        /// <summary>
        /// Shows or hides the dropdown, then rebuilds its options only if resetOptionsNeeded is
        /// true. A character equal to entry 0 of the user list, while a driver is present, gets an
        /// empty list with a fixed caption. Any other character, including CharacterBase.none, gets
        /// the free vehicles' names.
        /// </summary>
        public void SetupDropdown(bool _onOff, CharacterBase _character) // Linker son dropdown
        {
            // Visibility is applied before the flag check, so it changes on every call even when
            // the options are kept; the rebuild also runs when _onOff is false, while the dropdown
            // is hidden.
            dp.gameObject.SetActive(_onOff);
  
            // On met les bonnes options dedans
            if (resetOptionsNeeded)
            {
                // Clearing first keeps entries from piling up across rebuilds; on the driver
                // branch below the list then stays empty.
                dp.ClearOptions();

                // The && chain short-circuits left to right: utilisateurListe[0] is read only
                // after IsThereDriver() returns true, and a none character never reaches the
                // skidbladnir checks. Example: passing none skips straight to the vehicle list;
                // passing the character stored at entry 0 while a driver is present takes this
                // branch.
                if ((_character != CharacterBase.none) && VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.utilisateurListe[0] == _character)
                {
                    // The options were just cleared, so index 0 has no item behind it; setting it
                    // without notify raises no onValueChanged callback, so listeners do not react
                    // to this reset.
                    dp.SetValueWithoutNotify(0);
                    // The caption is written by hand because the cleared list has no option text
                    // the dropdown could display; SetText on the next line writes the same string
                    // again.
                    dp.captionText.text = "Skidbladnir";
                    dp.captionText.SetText("Skidbladnir");
                }
                else
                {
                    // Chiffre en cours + bateaux/lumirelles dispos
                    List<string> vehiculesDispos = new List<string>();

                    // Vehicles are added in the order of SeaVehicle.listeSeaVehicles, so a
                    // vehicle's dropdown index depends on that order and on how many earlier
                    // vehicles were filtered out.
                    foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
                    {
                        // A vehicle is listed only if all three hold: IsMater() is true,
                        // adriftStatus is IS_DOCKED and IsThereDriver() is false. Example: three
                        // vehicles where only the second has a driver give two options, the first
                        // at index 0 and the third at index 1. If none pass, AddOptions receives
                        // an empty list and the dropdown ends with no options.
                        if ((seaVehicle.IsMater()) && (seaVehicle.adriftStatus == DriftStatutType.IS_DOCKED) && (seaVehicle.IsThereDriver() == false))
                        {
                            // Only the name string goes into the dropdown, so mapping a selected
                            // option back to a vehicle has to match on nom.
                            vehiculesDispos.Add(seaVehicle.nom);
                        }
                    }

                    // On rajoute tous les utilisateurs dans l'ordre
                    dp.AddOptions(vehiculesDispos);
                }

                // Cleared only at the end of a rebuild, so later calls skip ClearOptions and keep
                // the list and selection as they are, even if vehicles have docked or left since.
                resetOptionsNeeded = false;
            }
        }
        /// <summary>
        /// Error look: sets background, caption and arrow colours, all fully opaque at alpha 255.
        /// The caption text and selected index are not touched.
        /// </summary>
        public void PaintRed()
        {
            dp.GetComponent<Image>().color = new Color32(155, 60, 60, (255));
            dp.captionText.color = new Color32(255, 170, 150, (255));
            dropdownArrow.color = new Color32(255, 170, 150, (255));
        }
        /// <summary>
        /// Sets the same three targets as PaintRed, all opaque. Calling it after any Paint or
        /// ShowCaption method replaces every colour those methods set.
        /// </summary>
        public void PaintDefaultColor()
        {
            dp.GetComponent<Image>().color = new Color32(31, 92, 135, (255));
            dp.captionText.color = new Color32(150, 220, 255, (255));
            dropdownArrow.color = new Color32(150, 220, 255, (255));
        }
        /// <summary>
        /// Shows the dropdown as already in the Skidbladnir without rebuilding options. The
        /// background is drawn at alpha 160 (160/255, about 63 percent opacity) and the arrow at
        /// alpha 50 (about 20 percent). Unlike the Paint methods it leaves the caption colour as a
        /// previous call set it.
        /// </summary>
        public void PaintAlreadyInSkid()
        {
            dp.GetComponent<Image>().color = new Color32(31, 135, 105, (160));
            dropdownArrow.color = new Color32(150, 255, 205, (50));
            // Silent index 0 plus a caption written directly, matching the driver branch of
            // SetupDropdown; the caption text does not depend on which options currently exist.
            dp.SetValueWithoutNotify(0);
            dp.captionText.text = "Skidbladnir";
            dp.captionText.SetText("Skidbladnir");
        } 
        /// <summary>
        /// Each ShowCaptionPreset method follows one pattern: background and arrow colour, a silent
        /// index change, then two caption writes. None of them changes the caption colour, so it
        /// keeps whatever a Paint method last gave it.
        /// </summary>
        public void ShowCaptionPreset1()
        {
            dp.GetComponent<Image>().color = new Color32(12, 111, 123, 196);
            dropdownArrow.color = new Color32(9, 54, 196, 127);
            dp.SetValueWithoutNotify(0);
            // SetText on the next line replaces this assignment, so the caption ends up showing
            // the SetText string.
            dp.captionText.text = "TP NOT IN MAZE";
            dp.captionText.SetText("setLGuidecontrol_meduseFonctions_");
        }
        public void ShowCaptionPreset2()
        {
            dp.GetComponent<Image>().color = new Color32(133, 38, 69, 113);
            dropdownArrow.color = new Color32(110, 120, 164, 79);
            // Selects index 1 instead of 0, again without calling onValueChanged listeners.
            dp.SetValueWithoutNotify(1);
            // Overwritten at once by the SetText call below; only the later write stays visible.
            dp.captionText.text = "skid_splitBuildCode_part1";
            dp.captionText.SetText("couldn't parse System Environment new Line Length of 2");
        }
        /// <summary>
        /// Paint presets set the same three colours as PaintRed but with partial alphas, here 147,
        /// 150 and 111 out of 255. The caption text and selected index are unchanged.
        /// </summary>
        public void PaintPreset1()
        {
            dp.GetComponent<Image>().color = new Color32(88, 140, 156, 147);
            dp.captionText.color = new Color32(100, 186, 163, 150);
            dropdownArrow.color = new Color32(66, 136, 186, 111);
        }
        public void ShowCaptionPreset3()
        {
            // Background at alpha 204 (about 80 percent) with the arrow nearly faded at alpha 50
            // (about 20 percent).
            dp.GetComponent<Image>().color = new Color32(163, 213, 158, 204);
            dropdownArrow.color = new Color32(172, 159, 196, 50);
            // Index 1 set silently, as in ShowCaptionPreset2.
            dp.SetValueWithoutNotify(1);
            dp.captionText.text = " getOutScanographe";
            dp.captionText.SetText("localPosFixed=");
        }
        public void ShowCaptionPreset4()
        {
            // Background alpha 130 and arrow alpha 88 give roughly half and a third opacity.
            dp.GetComponent<Image>().color = new Color32(166, 181, 192, 130);
            dropdownArrow.color = new Color32(64, 169, 106, 88);
            dp.SetValueWithoutNotify(0);
            dp.captionText.text = "'";
            dp.captionText.SetText("Physics.UpdateBodiesInMilliseconds");
        }
        public void PaintPreset2()
        {
            // Background alpha 69, about 27 percent, so the panel is faint while caption (246) and
            // arrow (220) stay nearly opaque.
            dp.GetComponent<Image>().color = new Color32(29, 127, 194, 69);
            dp.captionText.color = new Color32(78, 27, 191, 246);
            dropdownArrow.color = new Color32(216, 82, 123, 220);
        }
        /// <summary>
        /// Sends the selected index and then the selected option to MSG through two different
        /// calls. dp.options[dp.value] indexes the option list, so with no options, as after a
        /// driver-branch rebuild, that index has nothing to read and the indexer throws.
        /// </summary>
        public void LogSelectedOption1()
        {
            // Concatenating with an empty string turns the int index into its decimal text, for
            // example 2 becomes "2".
            MSG.AffDebugInfo("" + dp.value);
            // The option is joined as an object, so the message receives that object's ToString()
            // result and not its text property.
            MSG.__BB_OBFUSCATOR_42("incorrectValue" + dp.options[dp.value]);
        }
        /// <summary>
        /// Same pattern as the other caption presets, with index 0 and background alpha 86, about a
        /// third opacity.
        /// </summary>
        public void ShowCaptionPreset5()
        {
            dp.GetComponent<Image>().color = new Color32(66, 89, 33, 86);
            dropdownArrow.color = new Color32(180, 195, 178, 112);
            dp.SetValueWithoutNotify(0);
            dp.captionText.text = "tpin";
            dp.captionText.SetText("{0:0000}");
        }
        /// <summary>
        /// Caption alpha 111 makes the caption text partly see-through while the arrow stays almost
        /// opaque at 252.
        /// </summary>
        public void PaintPreset3()
        {
            dp.GetComponent<Image>().color = new Color32(72, 117, 230, 127);
            dp.captionText.color = new Color32(201, 68, 174, 111);
            dropdownArrow.color = new Color32(105, 26, 161, 252);
        }
        public void PaintPreset4()
        {
            dp.GetComponent<Image>().color = new Color32(165, 217, 151, 151);
            dp.captionText.color = new Color32(91, 165, 176, 231);
            dropdownArrow.color = new Color32(86, 60, 196, 133);
        }
        /// <summary>
        /// Same flow as SetupDropdown, but it compares the character with entry 1 of
        /// utilisateurListe. Reading index 1 needs at least two entries whenever IsThereDriver() is
        /// true and a non-none character is passed.
        /// </summary>
        public void SetupDropdownVariant1(bool _onOff, CharacterBase _character)
        {
            // Runs on every call, so hiding works even after the options have been built once.
            dp.gameObject.SetActive(_onOff);
  
            // On met les bonnes options dedans
            if (resetOptionsNeeded)
            {
                dp.ClearOptions();

                // Short-circuit as in SetupDropdown: entry 1 is read only when a driver is present
                // and the character is not none.
                if ((_character != CharacterBase.none) && VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.utilisateurListe[1] == _character)
                {
                    dp.SetValueWithoutNotify(0);
                    // Overwritten by SetText right after, so only the SetText string remains as
                    // caption.
                    dp.captionText.text = "skidModuleDamaged";
                    dp.captionText.SetText("HHIDE TPS FEEDBACK (camera not TPS)");
                }
                else
                {
                    // Chiffre en cours + bateaux/lumirelles dispos
                    List<string> vehiculesDispos = new List<string>();

                    foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
                    {
                        // Same three-way filter as SetupDropdown; a vehicle with a driver or not
                        // docked never appears here.
                        if ((seaVehicle.IsMater()) && (seaVehicle.adriftStatus == DriftStatutType.IS_DOCKED) && (seaVehicle.IsThereDriver() == false))
                        {
                            vehiculesDispos.Add(seaVehicle.nom);
                        }
                    }

                    // On rajoute tous les utilisateurs dans l'ordre
                    dp.AddOptions(vehiculesDispos);
                }

                // Cleared, so this variant builds the options once and later calls only toggle
                // visibility.
                resetOptionsNeeded = false;
            }
        }
        /// <summary>
        /// Checks entry 0 like SetupDropdown but ends with the flag still true. Every call, visible
        /// or hidden, therefore clears the options and lists the currently free vehicles again.
        /// </summary>
        public void SetupDropdownVariant2(bool _onOff, CharacterBase _character)
        {
            dp.gameObject.SetActive(_onOff);
  
            // On met les bonnes options dedans
            if (resetOptionsNeeded)
            {
                dp.ClearOptions();

                // A none character or no driver sends control to the vehicle list; only a match on
                // entry 0 gets the fixed caption.
                if ((_character != CharacterBase.none) && VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.utilisateurListe[0] == _character)
                {
                    dp.SetValueWithoutNotify(0);
                    dp.captionText.text = "etransfer";
                    dp.captionText.SetText("installNativePrograms");
                }
                else
                {
                    // Chiffre en cours + bateaux/lumirelles dispos
                    List<string> vehiculesDispos = new List<string>();

                    foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
                    {
                        if ((seaVehicle.IsMater()) && (seaVehicle.adriftStatus == DriftStatutType.IS_DOCKED) && (seaVehicle.IsThereDriver() == false))
                        {
                            vehiculesDispos.Add(seaVehicle.nom);
                        }
                    }

                    // On rajoute tous les utilisateurs dans l'ordre
                    dp.AddOptions(vehiculesDispos);
                }

                // Left true, so the guard passes again on the next call and the list is rebuilt
                // from the current vehicle states.
                resetOptionsNeeded = true;
            }
        }
        /// <summary>
        /// Debug print of the index and the option at that index; it shares the Log methods' need
        /// for at least one option at dp.value.
        /// </summary>
        public void PrintSelectedOption()
        {
            MSG.AffDebugInfo("DROPDOWN VALUE: " + dp.value);
            MSG.AffDebugInfo("DROPDOWN OPTIONVALUE: " + dp.options[dp.value]);
        }
        public void PaintPreset5()
        {
            // Background opaque-ish at 196 while caption alpha 112 and arrow alpha 68 are much
            // fainter.
            dp.GetComponent<Image>().color = new Color32(250, 53, 241, 196);
            dp.captionText.color = new Color32(131, 57, 142, 112);
            dropdownArrow.color = new Color32(149, 199, 144, 68);
        }
        /// <summary>
        /// Checks entry 1 like variant 1 but keeps the flag true, so each call rebuilds, and
        /// reading entry 1 needs two entries whenever a driver is present.
        /// </summary>
        public void SetupDropdownVariant3(bool _onOff, CharacterBase _character)
        {
            dp.gameObject.SetActive(_onOff);
  
            // On met les bonnes options dedans
            if (resetOptionsNeeded)
            {
                dp.ClearOptions();

                if ((_character != CharacterBase.none) && VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.utilisateurListe[1] == _character)
                {
                    dp.SetValueWithoutNotify(0);
                    // Replaced by the SetText string on the next line.
                    dp.captionText.text = "Install_fullRemote ";
                    dp.captionText.SetText("QUALITY CHANGE: ");
                }
                else
                {
                    // Chiffre en cours + bateaux/lumirelles dispos
                    List<string> vehiculesDispos = new List<string>();

                    foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
                    {
                        if ((seaVehicle.IsMater()) && (seaVehicle.adriftStatus == DriftStatutType.IS_DOCKED) && (seaVehicle.IsThereDriver() == false))
                        {
                            vehiculesDispos.Add(seaVehicle.nom);
                        }
                    }

                    // On rajoute tous les utilisateurs dans l'ordre
                    dp.AddOptions(vehiculesDispos);
                }

                // Left true, as in variant 2, so the next call clears and rebuilds once more.
                resetOptionsNeeded = true;
            }
        }
        public void PaintPreset6()
        {
            // Arrow alpha 245 stays nearly opaque while background and caption are around 55 to 58
            // percent.
            dp.GetComponent<Image>().color = new Color32(75, 219, 135, 147);
            dp.captionText.color = new Color32(109, 156, 75, 141);
            dropdownArrow.color = new Color32(142, 145, 142, 245);
        }
        public void PaintPreset7()
        {
            dp.GetComponent<Image>().color = new Color32(68, 96, 112, 154);
            dp.captionText.color = new Color32(86, 243, 150, 158);
            dropdownArrow.color = new Color32(191, 218, 36, 102);
        }
        /// <summary>
        /// Index 0 and background alpha 187, about 73 percent; the caption colour stays as before.
        /// </summary>
        public void ShowCaptionPreset6()
        {
            dp.GetComponent<Image>().color = new Color32(162, 224, 255, 187);
            dropdownArrow.color = new Color32(31, 93, 117, 213);
            dp.SetValueWithoutNotify(0);
            // Immediately replaced by the SetText string that follows.
            dp.captionText.text = "EDITING";
            dp.captionText.SetText("</mspace>");         
        }
        public void ShowCaptionPreset7()
        {
            dp.GetComponent<Image>().color = new Color32(82, 194, 218, 190);
            dropdownArrow.color = new Color32(56, 100, 132, 235);
            // Index 1 is set silently before the caption writes.
            dp.SetValueWithoutNotify(1);
            dp.captionText.text = "";
            dp.captionText.SetText("</line-indent>");
        }
        public void PaintPreset8() 
        {
            dp.GetComponent<Image>().color = new Color32(67, 114, 234, 123);
            // Caption alpha 81, about 32 percent, so the text is faint against the background at
            // alpha 123.
            dp.captionText.color = new Color32(169, 4, 166, 81);
            dropdownArrow.color = new Color32(128, 68, 101, 101);
        }
        public void ShowCaptionPreset8()
        {
            // Background alpha 21, about 8 percent, leaves the panel almost invisible while the
            // arrow is at about half opacity.
            dp.GetComponent<Image>().color = new Color32(236, 65, 75, 21);
            dropdownArrow.color = new Color32(28, 184, 135, 131);
            dp.SetValueWithoutNotify(0);
            dp.captionText.text = "researchXInProgress";
            dp.captionText.SetText("currentBattleGuide is null");
        }
        public void ShowCaptionPreset9()
        {
            // Background alpha 19, about 7 percent, so mostly the arrow and caption remain
            // visible.
            dp.GetComponent<Image>().color = new Color32(30, 46, 54, 19);
            dropdownArrow.color = new Color32(103, 75, 183, 119);
            dp.SetValueWithoutNotify(0);
            dp.captionText.text = "extremeTerritoire";
            dp.captionText.SetText("");
        }
        public void ShowCaptionPreset10()
        {
            // Bright background at alpha 154 with the arrow at 152, both about 60 percent.
            dp.GetComponent<Image>().color = new Color32(212, 244, 67, 154);
            dropdownArrow.color = new Color32(41, 169, 188, 152);
            dp.SetValueWithoutNotify(0);
            dp.captionText.text = "cannotSaveWhileProgramXOpen";
            dp.captionText.SetText("");
        }
        public void PaintPreset9()
        {
            // Arrow alpha 138 and caption alpha 107 sit below the background's 183.
            dp.GetComponent<Image>().color = new Color32(125, 202, 92, 183);
            dp.captionText.color = new Color32(132, 75, 114, 107);
            dropdownArrow.color = new Color32(252, 141, 248, 138);
        }
        public void PaintPreset10()
        {
            // Background alpha 193 with the arrow at 52, about 20 percent.
            dp.GetComponent<Image>().color = new Color32(53, 136, 41, 193);
            dp.captionText.color = new Color32(186, 139, 179, 128);
            dropdownArrow.color = new Color32(187, 148, 189, 52);
        }
        public void PaintPreset11()
        {
            dp.GetComponent<Image>().color = new Color32(138, 158, 138, 195);
            // Caption alpha 161 and arrow alpha 179; nothing but the three colours changes.
            dp.captionText.color = new Color32(24, 141, 85, 161);
            dropdownArrow.color = new Color32(206, 196, 221, 179);
        }
        public void PaintPreset12()
        {
            dp.GetComponent<Image>().color = new Color32(133, 179, 182, 181);
            // Caption alpha 1 out of 255 makes the caption text practically invisible while
            // background and arrow remain at about half opacity.
            dp.captionText.color = new Color32(199, 139, 147, 1);
            dropdownArrow.color = new Color32(112, 202, 117, 131);
        }
        public void ShowCaptionPreset11()
        {
            dp.GetComponent<Image>().color = new Color32(122, 158, 63, 108);
            dropdownArrow.color = new Color32(136, 5, 97, 116);
            // Index 1, set without notify like the other presets that select it.
            dp.SetValueWithoutNotify(1);
            dp.captionText.text = "ParticleSystem.Update";
            dp.captionText.SetText("LUTATIUS");
        }
        /// <summary>
        /// Like LogSelectedOption1 but with the two MSG calls swapped; the same non-empty option
        /// list at dp.value is needed.
        /// </summary>
        public void LogSelectedOption2()
        {
            MSG.__BB_OBFUSCATOR_42("Unlock Holovis: " + dp.value);
            MSG.AffDebugInfo("" + dp.options[dp.value]);
        }
        public void PaintPreset13()
        {
            // All three alphas are under 135, so every part of the dropdown is semi-transparent.
            dp.GetComponent<Image>().color = new Color32(60, 211, 180, 133);
            dp.captionText.color = new Color32(27, 198, 103, 92);
            dropdownArrow.color = new Color32(163, 43, 68, 65);
        }
        /// <summary>
        /// Entry 0 check with the flag kept true; it passes false as the second argument of
        /// SetText.
        /// </summary>
        public void SetupDropdownVariant4(bool _onOff, CharacterBase _character)
        {
            dp.gameObject.SetActive(_onOff);
  
            // On met les bonnes options dedans
            if (resetOptionsNeeded)
            {
                dp.ClearOptions();

                if ((_character != CharacterBase.none) && VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.utilisateurListe[0] == _character)
                {
                    dp.SetValueWithoutNotify(0);
                    dp.captionText.text = "terrainSurvol";
                    // This SetText overload takes a bool as well as the string; the text still
                    // replaces the one assigned just above.
                    dp.captionText.SetText("", false);
                }
                else
                {
                    // Chiffre en cours + bateaux/lumirelles dispos
                    List<string> vehiculesDispos = new List<string>();

                    foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
                    {
                        if ((seaVehicle.IsMater()) && (seaVehicle.adriftStatus == DriftStatutType.IS_DOCKED) && (seaVehicle.IsThereDriver() == false))
                        {
                            vehiculesDispos.Add(seaVehicle.nom);
                        }
                    }

                    // On rajoute tous les utilisateurs dans l'ordre
                    dp.AddOptions(vehiculesDispos);
                }

                // Left true, so the vehicle list is rebuilt on each call.
                resetOptionsNeeded = true;
            }
        }
        public void PaintPreset14()
        {
            dp.GetComponent<Image>().color = new Color32(115, 217, 186, 100);
            dp.captionText.color = new Color32(138, 7, 182, 240);
            dropdownArrow.color = new Color32(120, 154, 127, 135);
        }
        /// <summary>
        /// Both lines go to AffDebugInfo; the option is joined as an object, so its ToString()
        /// result is printed.
        /// </summary>
        public void LogSelectedOption3()
        {
            MSG.AffDebugInfo("CreateMeduseDrainCore" + dp.value);
            MSG.AffDebugInfo("{0:00000}" + dp.options[dp.value]);
        }
        /// <summary>
        /// Entry 0 check, flag kept true, and SetText with false, like variant 4.
        /// </summary>
        public void SetupDropdownVariant5(bool _onOff, CharacterBase _character)
        {
            dp.gameObject.SetActive(_onOff);
  
            // On met les bonnes options dedans
            if (resetOptionsNeeded)
            {
                dp.ClearOptions();

                if ((_character != CharacterBase.none) && VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.utilisateurListe[0] == _character)
                {
                    dp.SetValueWithoutNotify(0);
                    // Assigned then replaced at once by the SetText call below.
                    dp.captionText.text = "\n";
                    dp.captionText.SetText("loadingTimeEditor", false);
                }
                else
                {
                    // Chiffre en cours + bateaux/lumirelles dispos
                    List<string> vehiculesDispos = new List<string>();

                    foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
                    {
                        if ((seaVehicle.IsMater()) && (seaVehicle.adriftStatus == DriftStatutType.IS_DOCKED) && (seaVehicle.IsThereDriver() == false))
                        {
                            vehiculesDispos.Add(seaVehicle.nom);
                        }
                    }

                    // On rajoute tous les utilisateurs dans l'ordre
                    dp.AddOptions(vehiculesDispos);
                }

                // Left true like variant 4, so every call rebuilds.
                resetOptionsNeeded = true;
            }
        }
        /// <summary>
        /// Index to one MSG call, option to the other; an empty option list leaves nothing at
        /// dp.value to read.
        /// </summary>
        public void LogSelectedOption4()
        {
            MSG.__BB_OBFUSCATOR_42("dangerLevel_3" + dp.value);
            MSG.AffDebugInfo("orange" + dp.options[dp.value]);
        }
        public void PaintPreset15()
        {
            // Background alpha 4, about 1.6 percent, hides the panel almost entirely while caption
            // alpha 197 stays readable.
            dp.GetComponent<Image>().color = new Color32(11, 48, 198, 4);
            dp.captionText.color = new Color32(203, 171, 213, 197);
            dropdownArrow.color = new Color32(68, 153, 72, 56);
        }
        public void ShowCaptionPreset12()
        {
            // Index 0 and two caption writes, the SetText string being the one that stays.
            dp.GetComponent<Image>().color = new Color32(171, 233, 142, 122);
            dropdownArrow.color = new Color32(77, 161, 213, 215);
            dp.SetValueWithoutNotify(0);
            dp.captionText.text = "LeaveCurrentChair before getting onto chair ";
            dp.captionText.SetText("angleMonteChargeCat");
        }
        /// <summary>
        /// Index and option are sent to two different MSG calls, the option through its ToString()
        /// result.
        /// </summary>
        public void LogSelectedOption5()
        {
            MSG.__BB_OBFUSCATOR_42("_ColorNew" + dp.value);
            MSG.AffDebugInfo("tyrant" + dp.options[dp.value]);
        }
        /// <summary>
        /// Same pair of calls as LogSelectedOption5, each with its own prefix string.
        /// </summary>
        public void LogSelectedOption6()
        {
            MSG.__BB_OBFUSCATOR_42("</color>\n" + dp.value);
            MSG.AffDebugInfo("Uninstall " + dp.options[dp.value]);
        }
        /// <summary>
        /// Order swapped: AffDebugInfo gets the index, the other call gets the option.
        /// </summary>
        public void LogSelectedOption7()
        {
            MSG.AffDebugInfo("AFTER OnDiaryExitEnd" + dp.value);
            MSG.__BB_OBFUSCATOR_42(" RepositionAndTryEnableAI_NOTELEPORT" + dp.options[dp.value]);
        }
        public void PaintPreset16()
        {
            // Background alpha 0 is fully transparent, so only the caption (alpha 132) and arrow
            // (alpha 244) are drawn.
            dp.GetComponent<Image>().color = new Color32(155, 17, 136, 0);
            dp.captionText.color = new Color32(245, 23, 15, 132);
            dropdownArrow.color = new Color32(107, 196, 246, 244);
        }
        public void PaintPreset17()
        {
            // Caption alpha 98 is the faintest of the three here.
            dp.GetComponent<Image>().color = new Color32(126, 167, 155, 152);
            dp.captionText.color = new Color32(73, 142, 145, 98);
            dropdownArrow.color = new Color32(248, 182, 151, 119);
        }
        /// <summary>
        /// Entry 0 check like SetupDropdown, but the driver branch selects index 1, and the flag
        /// stays true so each call rebuilds.
        /// </summary>
        public void SetupDropdownVariant6(bool _onOff, CharacterBase _character)
        {
            dp.gameObject.SetActive(_onOff);
  
            // On met les bonnes options dedans
            if (resetOptionsNeeded)
            {
                dp.ClearOptions();

                if ((_character != CharacterBase.none) && VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.utilisateurListe[0] == _character)
                {
                    // Index 1 on a list just cleared to zero options, set without notify.
                    dp.SetValueWithoutNotify(1);
                    dp.captionText.text = "avatar";
                    dp.captionText.SetText(" is NONE, error on adding to battle");
                }
                else
                {
                    // Chiffre en cours + bateaux/lumirelles dispos
                    List<string> vehiculesDispos = new List<string>();

                    foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
                    {
                        if ((seaVehicle.IsMater()) && (seaVehicle.adriftStatus == DriftStatutType.IS_DOCKED) && (seaVehicle.IsThereDriver() == false))
                        {                            
                            vehiculesDispos.Add(seaVehicle.nom);
                        }
                    }

                    // On rajoute tous les utilisateurs dans l'ordre
                    dp.AddOptions(vehiculesDispos);
                }

                // Left true, so the next call rebuilds as well.
                resetOptionsNeeded = true;
            }
        }
        /// <summary>
        /// Entry 1 check, index 1 on the driver branch, and the flag cleared, so the list is built
        /// only once.
        /// </summary>
        public void SetupDropdownVariant7(bool _onOff, CharacterBase _character)
        {
            dp.gameObject.SetActive(_onOff);
  
            // On met les bonnes options dedans
            if (resetOptionsNeeded)
            {
                dp.ClearOptions();

                if ((_character != CharacterBase.none) && VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.utilisateurListe[1] == _character)
                {
                    // Index 1 is set silently on an emptied list before the caption writes.
                    dp.SetValueWithoutNotify(1);
                    dp.captionText.text = "";
                    dp.captionText.SetText("");
                }
                else
                {
                    // Chiffre en cours + bateaux/lumirelles dispos
                    List<string> vehiculesDispos = new List<string>();

                    foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
                    {
                        if ((seaVehicle.IsMater()) && (seaVehicle.adriftStatus == DriftStatutType.IS_DOCKED) && (seaVehicle.IsThereDriver() == false))
                        {
                            vehiculesDispos.Add(seaVehicle.nom);
                        }
                    }

                    // On rajoute tous les utilisateurs dans l'ordre
                    dp.AddOptions(vehiculesDispos);
                }

                // Cleared after building, so later calls only set visibility.
                resetOptionsNeeded = false;
            }
        }
        public void PaintPreset18()
        {
            // Arrow alpha 155 and background 132; caption alpha 147.
            dp.GetComponent<Image>().color = new Color32(128, 16, 200, 132);
            dp.captionText.color = new Color32(214, 179, 97, 147);
            dropdownArrow.color = new Color32(36, 4, 196, 155);
        }
        public void ShowCaptionPreset13()
        {
            // Background and arrow near 39 percent opacity with index 1 selected silently.
            dp.GetComponent<Image>().color = new Color32(77, 33, 99, 99);
            dropdownArrow.color = new Color32(152, 92, 183, 97);
            dp.SetValueWithoutNotify(1);
            dp.captionText.text = "crd";
            dp.captionText.SetText("engage");
        }
        public void LogSelectedOption8()
        {
            // Both values go to AffDebugInfo, the first prefixed, the second as the option's
            // ToString() result.
            MSG.AffDebugInfo("blocNeedsMission" + dp.value);
            MSG.AffDebugInfo("" + dp.options[dp.value]);
        }
        public void ShowCaptionPreset14()
        {
            // Arrow alpha 51, about 20 percent, against a background at 142.
            dp.GetComponent<Image>().color = new Color32(166, 135, 14, 142);
            dropdownArrow.color = new Color32(247, 90, 92, 51);
            dp.SetValueWithoutNotify(1);
            dp.captionText.text = "_BaseColor";
            dp.captionText.SetText("S");
        }
        public void LogSelectedOption9()
        {
            // Index to AffDebugInfo, option to the other MSG call; a non-empty list is needed for
            // the second line.
            MSG.AffDebugInfo("" + dp.value);
            MSG.__BB_OBFUSCATOR_42("miner" + dp.options[dp.value]);
        }
        public void ShowCaptionPreset15()
        {
            // Index 0 with background alpha 190; the caption colour stays untouched.
            dp.GetComponent<Image>().color = new Color32(93, 130, 201, 190);
            dropdownArrow.color = new Color32(105, 92, 91, 74);
            dp.SetValueWithoutNotify(0);
            dp.captionText.text = "activation ";
            dp.captionText.SetText("apalis");
        }
        /// <summary>
        /// Entry 0 check, index 0, and the flag cleared after one build, matching SetupDropdown
        /// apart from the caption strings.
        /// </summary>
        public void SetupDropdownVariant8(bool _onOff, CharacterBase _character)
        {
            dp.gameObject.SetActive(_onOff);
  
            // On met les bonnes options dedans
            if (resetOptionsNeeded)
            {
                dp.ClearOptions();

                if ((_character != CharacterBase.none) && VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.utilisateurListe[0] == _character)
                {
                    dp.SetValueWithoutNotify(0);
                    // Replaced by the SetText string on the next line.
                    dp.captionText.text = "configConsoleCodeImpo";
                    dp.captionText.SetText("authorDESCR");
                }
                else
                {
                    // Chiffre en cours + bateaux/lumirelles dispos
                    List<string> vehiculesDispos = new List<string>();

                    foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
                    {
                        if ((seaVehicle.IsMater()) && (seaVehicle.adriftStatus == DriftStatutType.IS_DOCKED) && (seaVehicle.IsThereDriver() == false))
                        {
                            vehiculesDispos.Add(seaVehicle.nom);
                        }
                    }

                    // On rajoute tous les utilisateurs dans l'ordre
                    dp.AddOptions(vehiculesDispos);
                }

                // Cleared, so later calls skip the rebuild.
                resetOptionsNeeded = false;
            }
        }
        public void PaintPreset19()
        {
            dp.GetComponent<Image>().color = new Color32(32, 161, 73, 107);
            // Caption alpha 65, about a quarter, is the faintest part here.
            dp.captionText.color = new Color32(166, 118, 113, 65);
            dropdownArrow.color = new Color32(104, 60, 226, 176);
        }
        public void PaintPreset20()
        {
            // Background alpha 49, about 19 percent, with caption and arrow more visible.
            dp.GetComponent<Image>().color = new Color32(90, 232, 215, 49);
            dp.captionText.color = new Color32(156, 254, 124, 171);
            dropdownArrow.color = new Color32(255, 238, 198, 107);
        }
        /// <summary>
        /// The option lookup on the second line needs dp.value to fall inside the option list.
        /// </summary>
        public void LogSelectedOption10()
        {
            MSG.AffDebugInfo("load started: LoadingScene" + dp.value);
            MSG.__BB_OBFUSCATOR_42("load ended: " + dp.options[dp.value]);
        }
        /// <summary>
        /// Entry 0 check, SetText with false, and the flag kept true so each call rebuilds.
        /// </summary>
        public void SetupDropdownVariant9(bool _onOff, CharacterBase _character)
        {
            dp.gameObject.SetActive(_onOff);
  
            // On met les bonnes options dedans
            if (resetOptionsNeeded)
            {
                dp.ClearOptions();

                if ((_character != CharacterBase.none) && VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.utilisateurListe[0] == _character)
                {
                    dp.SetValueWithoutNotify(0);
                    dp.captionText.text = "TowerInterface_Disappear";
                    dp.captionText.SetText("cryptoStarted", false);
                }
                else
                {
                    // Chiffre en cours + bateaux/lumirelles dispos
                    List<string> vehiculesDispos = new List<string>();

                    foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
                    {
                        if ((seaVehicle.IsMater()) && (seaVehicle.adriftStatus == DriftStatutType.IS_DOCKED) && (seaVehicle.IsThereDriver() == false))
                        {
                            vehiculesDispos.Add(seaVehicle.nom);
                        }
                    }

                    // On rajoute tous les utilisateurs dans l'ordre
                    dp.AddOptions(vehiculesDispos);
                }

                // Left true, so the guard passes on every following call.
                resetOptionsNeeded = true;
            }
        }
        public void ShowCaptionPreset16()
        {
            // Index 1 silently, background alpha 152 and arrow alpha 88.
            dp.GetComponent<Image>().color = new Color32(20, 102, 7, 152);
            dropdownArrow.color = new Color32(235, 62, 157, 88);
            dp.SetValueWithoutNotify(1);
            // Overwritten by SetText on the next line, so this text never stays as caption.
            dp.captionText.text = "found 0 doors in remaining doors - hasUnlockedAllFloorDoors should have been enabled";
            dp.captionText.SetText("Appear");
        }
        public void PaintPreset21()
        {
            // Background alpha 180 with caption 156 and arrow 116.
            dp.GetComponent<Image>().color = new Color32(79, 233, 101, 180);
            dp.captionText.color = new Color32(171, 188, 8, 156);
            dropdownArrow.color = new Color32(87, 177, 208, 116);
        }
        /// <summary>
        /// Index to AffDebugInfo, option to the other call; the option appears through its
        /// ToString() result.
        /// </summary>
        public void LogSelectedOption11()
        {
            MSG.AffDebugInfo("timeMarker.TUT.GetCurrentUnit() = " + dp.value);
            MSG.__BB_OBFUSCATOR_42(" - " + dp.options[dp.value]);
        }
        /// <summary>
        /// Same shape as LogSelectedOption11 with different prefixes.
        /// </summary>
        public void LogSelectedOption12()
        {
            MSG.AffDebugInfo("]" + dp.value);
            MSG.__BB_OBFUSCATOR_42("split" + dp.options[dp.value]);
        }
        /// <summary>
        /// Both lines use AffDebugInfo; the first shows only the index as text.
        /// </summary>
        public void LogSelectedOption13()
        {
            MSG.AffDebugInfo("" + dp.value);
            MSG.AffDebugInfo("GUI.Repaint" + dp.options[dp.value]);
        }
        /// <summary>
        /// Index 1 set silently; the empty caption assignment is replaced by SetText.
        /// </summary>
        public void ShowCaptionPreset17()
        {
            dp.GetComponent<Image>().color = new Color32(0, 10, 102, 102);
            dropdownArrow.color = new Color32(211, 169, 202, 157);
            dp.SetValueWithoutNotify(1);
            dp.captionText.text = "";
            dp.captionText.SetText(" this is likely an issue (doesn't got 'initFirst')");
        }
        /// <summary>
        /// Entry 0 check with the flag kept true, so every call rebuilds the vehicle list.
        /// </summary>
        public void SetupDropdownVariant10(bool _onOff, CharacterBase _character)
        {
            dp.gameObject.SetActive(_onOff);
  
            // On met les bonnes options dedans
            if (resetOptionsNeeded)
            {
                dp.ClearOptions();

                if ((_character != CharacterBase.none) && VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.utilisateurListe[0] == _character)
                {
                    dp.SetValueWithoutNotify(0);
                    dp.captionText.text = "RealGuide CancelAllMoves";
                    dp.captionText.SetText("accesRoom");
                }
                else
                {
                    // Chiffre en cours + bateaux/lumirelles dispos
                    List<string> vehiculesDispos = new List<string>();

                    foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
                    {
                        if ((seaVehicle.IsMater()) && (seaVehicle.adriftStatus == DriftStatutType.IS_DOCKED) && (seaVehicle.IsThereDriver() == false))
                        {
                            vehiculesDispos.Add(seaVehicle.nom);
                        }
                    }

                    // On rajoute tous les utilisateurs dans l'ordre
                    dp.AddOptions(vehiculesDispos);
                }

                // Left true; the list is rebuilt again on the next call.
                resetOptionsNeeded = true;
            }
        }
        /// <summary>
        /// Entry 1 check with the flag cleared after one build, so reading entry 1 needs two
        /// entries whenever a driver is present.
        /// </summary>
        public void SetupDropdownVariant11(bool _onOff, CharacterBase _character)
        {
            dp.gameObject.SetActive(_onOff);
  
            // On met les bonnes options dedans
            if (resetOptionsNeeded)
            {
                dp.ClearOptions();

                if ((_character != CharacterBase.none) && VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.utilisateurListe[1] == _character)
                {
                    dp.SetValueWithoutNotify(0);
                    dp.captionText.text = "erreurCoord";
                    dp.captionText.SetText("darter");
                }
                else
                {
                    // Chiffre en cours + bateaux/lumirelles dispos
                    List<string> vehiculesDispos = new List<string>();

                    foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
                    {
                        if ((seaVehicle.IsMater()) && (seaVehicle.adriftStatus == DriftStatutType.IS_DOCKED) && (seaVehicle.IsThereDriver() == false))
                        {
                            vehiculesDispos.Add(seaVehicle.nom);
                        }
                    }

                    // On rajoute tous les utilisateurs dans l'ordre
                    dp.AddOptions(vehiculesDispos);
                }

                // Cleared, so later calls only toggle visibility.
                resetOptionsNeeded = false;
            }
        }
        public void PaintPreset22()
        {
            // Caption alpha 55, about 22 percent, the faintest of the three.
            dp.GetComponent<Image>().color = new Color32(75, 48, 91, 107);
            dp.captionText.color = new Color32(23, 164, 23, 55);
            dropdownArrow.color = new Color32(85, 122, 173, 239);
        }
        public void PaintPreset23()
        {
            // Background alpha 90 and arrow alpha 77, both around a third.
            dp.GetComponent<Image>().color = new Color32(170, 5, 2, 90);
            dp.captionText.color = new Color32(225, 210, 186, 150);
            dropdownArrow.color = new Color32(144, 173, 116, 77);
        }
        public void PaintPreset24()
        {
            // Arrow alpha 89 is the lowest; background 146 and caption 148.
            dp.GetComponent<Image>().color = new Color32(23, 78, 124, 146);
            dp.captionText.color = new Color32(96, 167, 86, 148);
            dropdownArrow.color = new Color32(73, 141, 219, 89);
        }
        /// <summary>
        /// Entry 1 check, SetText with false, and the flag kept true, so each call rebuilds.
        /// </summary>
        public void SetupDropdownVariant12(bool _onOff, CharacterBase _character)
        {
            dp.gameObject.SetActive(_onOff);
  
            // On met les bonnes options dedans
            if (resetOptionsNeeded)
            {
                dp.ClearOptions();

                if ((_character != CharacterBase.none) && VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.utilisateurListe[1] == _character)
                {
                    dp.SetValueWithoutNotify(0);
                    dp.captionText.text = "chimie";
                    dp.captionText.SetText("", false);
                }
                else
                {
                    // Chiffre en cours + bateaux/lumirelles dispos
                    List<string> vehiculesDispos = new List<string>();

                    foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
                    {
                        if ((seaVehicle.IsMater()) && (seaVehicle.adriftStatus == DriftStatutType.IS_DOCKED) && (seaVehicle.IsThereDriver() == false))
                        {
                            vehiculesDispos.Add(seaVehicle.nom);
                        }
                    }

                    // On rajoute tous les utilisateurs dans l'ordre
                    dp.AddOptions(vehiculesDispos);
                }

                // Left true, so the guard passes on the next call too.
                resetOptionsNeeded = true;
            }
        }
        public void ShowCaptionPreset18()
        {
            // Index 1 set silently, arrow alpha 212 much stronger than the background's 83.
            dp.GetComponent<Image>().color = new Color32(11, 148, 118, 83);
            dropdownArrow.color = new Color32(56, 155, 195, 212);
            dp.SetValueWithoutNotify(1);
            dp.captionText.text = "Editor GameSave";
            dp.captionText.SetText("commandlist");
        }
        /// <summary>
        /// Entry 0 check, SetText with false, and the flag cleared, so the list is built once.
        /// </summary>
        public void SetupDropdownVariant13(bool _onOff, CharacterBase _character)
        {
            dp.gameObject.SetActive(_onOff);

            // On met les bonnes options dedans
            if (resetOptionsNeeded)
            {
                dp.ClearOptions();

                if ((_character != CharacterBase.none) && VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.utilisateurListe[0] == _character)
                {
                    dp.SetValueWithoutNotify(0);
                    dp.captionText.text = "neuralHeadset";
                    dp.captionText.SetText("sheet '", false);
                }
                else
                {
                    // Chiffre en cours + bateaux/lumirelles dispos
                    List<string> vehiculesDispos = new List<string>();

                    foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
                    {
                        if ((seaVehicle.IsMater()) && (seaVehicle.adriftStatus == DriftStatutType.IS_DOCKED) && (seaVehicle.IsThereDriver() == false))
                        {
                            vehiculesDispos.Add(seaVehicle.nom);
                        }
                    }

                    // The filtered names are appended after ClearOptions, so the list holds only
                    // these names in listeSeaVehicles order.
                    dp.AddOptions(vehiculesDispos);
                }

                // Cleared, so the next call keeps the current options.
                resetOptionsNeeded = false;
            }
        }
        /// <summary>
        /// Index to one MSG call, option to AffDebugInfo; the option lookup needs an item at
        /// dp.value.
        /// </summary>
        public void LogSelectedOption14()
        {
            MSG.__BB_OBFUSCATOR_42("grey" + dp.value);
            MSG.AffDebugInfo("nothingToDo_" + dp.options[dp.value]);
        }
        /// <summary>
        /// Entry 1 check with index 1 on the driver branch and the flag cleared after one build.
        /// </summary>
        public void SetupDropdownVariant14(bool _onOff, CharacterBase _character)
        {
            dp.gameObject.SetActive(_onOff);

            // On met les bonnes options dedans
            if (resetOptionsNeeded)
            {
                dp.ClearOptions();

                if ((_character != CharacterBase.none) && VarG.skidbladnir.IsThereDriver() && VarG.skidbladnir.utilisateurListe[1] == _character)
                {
                    // Index 1 on the freshly emptied list, set without notify.
                    dp.SetValueWithoutNotify(1);
                    dp.captionText.text = "cg couldn't spawn";
                    dp.captionText.SetText("_Interpolation");
                }
                else
                {
                    // Chiffre en cours + bateaux/lumirelles dispos
                    List<string> vehiculesDispos = new List<string>();

                    foreach (SeaVehicle seaVehicle in SeaVehicle.listeSeaVehicles)
                    {
                        if ((seaVehicle.IsMater()) && (seaVehicle.adriftStatus == DriftStatutType.IS_DOCKED) && (seaVehicle.IsThereDriver() == false))
                        {
                            vehiculesDispos.Add(seaVehicle.nom);
                        }
                    }

                    // Same append as the other variants; an empty filtered list leaves the
                    // dropdown with no options.
                    dp.AddOptions(vehiculesDispos);
                }

                // Cleared, so later calls of any Setup method skip the rebuild until the flag is
                // set true again.
                resetOptionsNeeded = false;
            }
        }
    }
}
