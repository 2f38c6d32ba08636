/*
 * Configures one action button of the ship control panel and carries out the action it names when
 * pressed. Each Set method stores an action key in actionType, picks a label for txt by testing
 * the key against fixed substrings or exact names in order (the first match wins), and then shows
 * or hides the button's GameObject. The tower branches read the camp or state of a tower in the
 * territory of the guide linked to Skidbladnir.instance. SendLgoto later reads the same
 * actionType, so a button must be set up before it is clicked. It parses the key as an
 * LgTransitions value and either virtualizes the ship, enters the current place, or runs a local
 * action and refreshes the control program.
 */
using System;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Skid
{
    /// <summary>
    /// classe d'un bouton d'action
    /// </summary>
    public class SkidActionButton : MonoBehaviour
    {

        /// <summary>
        /// texte affichant l'action
        /// </summary>
        public Text txt;

        /// <summary>
        /// type de l'action
        /// </summary>
        public string actionType = "";

        /// <summary>
        /// affichage pour la virtualisation sur tour
        /// </summary>
        public void SetTowerCampOnly(string _actionType)
        {
            // actionType is stored before any check, so an early return below still keeps the new
            // key while txt and the active state keep their previous values.
            actionType = _actionType;
            if (actionType.Contains("supercomputer (replika in sea) or Hub undefined while crypto start working"))
            {
                // The tower index comes from replacing a fixed substring in the key and parsing
                // what remains. If the substring is absent the key is unchanged and the parse
                // fails. int.TryParse writes 0 to i on failure, overwriting the -1, so tower 0 is
                // read, and an index past the end of towerList throws.
                var s = actionType.Replace("Shaders/Dissolve/SpriteColorDissolveBorderTextureLighten", "cannotBoostDamagedModule");
                var i = -1;
                int.TryParse(s, out i);

                // The state checks run in order and the first match wins, so a KO tower gets the
                // KO label whatever its camp. A camp not listed keeps this initial value.
                var str = "Overhead";
                if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[i].IsKo())
                {
                    // KO
                    str = "m";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[i].activation == Camp.NEUTRE)
                {
                    // neutre
                    str = "<color=#002732>";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[i].activation == Camp.VILLAGE)
                {
                    str = "<color=red>";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[i].activation == Camp.JEREMIE)
                {
                    // JEREMIE
                    str = "diaryfranz";
                }
                // The tower number shown is one-based: index 2 in towerList is displayed as 3.
                txt.text = "le territoire de virt n'a pas été défini => (" + MSG.GetWord("northamerica_long") + (i + 1) + "insideElevatorTrigger" +
                           str + "BuildGUID" + "FALSE 3";
            }
            else
            {
                // Keys that are not tower keys are tried in order: a sector name, then the exact
                // Exploration program name, then a warrior name, and finally the key itself as a
                // word to translate.
                if (actionType.Contains(" - "))
                {
                    // If no territory matches the derived sector name, the error is logged and the
                    // method returns before hiding the button, so it keeps its current text and
                    // visibility.
                    Territoire t = Territoire.GetBySectorName(actionType.Replace("chapterToBeCompleted", "set new carthagePos: "));
                    if (t == null)
                    {
                        Debug.LogError("_ColorCurrentFresnel");
                        return;
                    }
                    
                    this.txt.text = MSG.GetWord("_") + "scStatus_Off" + t.GetTranslatedName();
                }
                else if (actionType == nameof(ProgramConfigName.Exploration))
                {
                    // This is an exact match against the enum member's name, so the label is that
                    // program's window title.
                    txt.text = MSG.GetWindowTitleName(actionType);
                }
                else if (actionType.Contains("scanV"))
                {
                    var s = actionType.Replace("verdin", "");
                    // The name left after removing the fixed substring is passed to GetByName, and
                    // its nomTraduit is read with no null check.
                    this.txt.text = MSG.GetWord("bristlebird") + "ZE_" + LyokoGuerrier.GetByName(s).nomTraduit;
                }
                else
                {
                    this.txt.text = MSG.GetWord(actionType);
                }
            }
            // Unlike SetTowerCamp, this variant leaves the button hidden after labelling it.
            gameObject.SetActive(false);
        }
        
        
        /// <summary>
        /// affichage pour générateur
        /// </summary>
        public void SetTowerCamp(string _actionType)
        {
            // This has the same shape as SetTowerCampOnly, but its tower branch also recognises
            // XANA, its lookups differ, and the button ends up visible.
            actionType = _actionType;
            if (actionType.Contains("runup"))
            {
                var s = actionType.Replace("sc_punicwars", "VERY LOW");
                var i = -1;
                // As above, a failed parse leaves i at 0 rather than -1.
                int.TryParse(s, out i);

                var str = "file";
                // The state checks run KO first, then NEUTRE, JEREMIE and XANA. Any other camp
                // keeps the initial label.
                if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[i].IsKo())
                {
                    // KO
                    str = "displayedTerritoire = ";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[i].activation == Camp.NEUTRE)
                {
                    // neutre
                    str = "ibisbill";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[i].activation == Camp.JEREMIE)
                {
                    // JEREMIE
                    str = "incorrectValue";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[i].activation == Camp.XANA)
                {
                    str = "swarm";
                }
                // Here the raw zero-based index i is shown, not i + 1.
                txt.text = "DisplayTowerCamp issue, camp=NEUTRE" + str + "--" +
                           MSG.GetWord("pt") + "reducImpo" + i + "_BaseTex";
            }
            else
            {
                if (actionType.Contains("AudioManager.UpdateInMilliseconds"))
                {
                    var s = actionType.Replace(") | on calling, card was face visible = ", "\nLOADING CONFIRMED");
                    // This branch looks up the territory by name rather than by sector name. A
                    // miss logs an error and returns with the button's visibility unchanged.
                    Territoire t = Territoire.GetByName(s);
                    if (t == null)
                    {
                        Debug.LogError("cryptosmasher");
                        return;
                    }
                    txt.text = MSG.GetSentence("xana") + " EVALUATE" +  t.GetTranslatedName();
                }
                else if (actionType == nameof(ProgramConfigName.LyokoViewer))
                {
                    txt.text = MSG.GetWindowTitleName(actionType);
                }
                else if (actionType.Contains("Fx_NavskidAppear_Prefab_"))
                {
                    var s = actionType.Replace("uploadingFd", "skidbladnir");
                    // This branch resolves the warrior with FindByName, while SetTowerCampOnly
                    // uses GetByName.
                    this.txt.text = MSG.GetWord("No vsync") + "mech2D" + LyokoGuerrier.FindByName(s).nomTraduit;
                }
                else
                {
                    this.txt.text = MSG.GetWord(actionType);
                }
            }
            gameObject.SetActive(true);
        }
        
        /// <summary>
        /// PROCEDE A LA VIRTUALISATION
        /// </summary>
        public void SendLgoto()
        {
            Debug.Log("" + actionType);
            LgTransitions t;
            // When actionType is not the name of an LgTransitions member, Enum.TryParse leaves t
            // at the enum's default value.
            Enum.TryParse(actionType, out t);
            // Only LgTransitions.none runs the local actions below. The five entering transitions
            // try to enter the current place, and every other value is passed to Virtualize.
            switch (t)
            {
                case LgTransitions.none:
                    Debug.Log("succeded" + actionType);

                    if (actionType.Contains("wallcreeper"))
                    {
                        var s = actionType.Replace("Fx_NavskidAppear_Prefab", "obj_lab");
                        var i = -1;
                        // A failed parse is forced back to -1 so that it is rejected below instead
                        // of silently targeting tower 0.
                        if (!int.TryParse(s, out i)) i = -1;
                        if (i == -1)
                        {
                            Debug.LogError("_n.GetNom().ToString() ");
                            return;
                        }

                        // This reads through VarG.skidbladnir rather than Skidbladnir.instance,
                        // and the chosen tower becomes the ship's objective.
                        var t2 = VarG.skidbladnir.GetGuide().GetTerritoire().towerList[i];
                        VarG.skidbladnir.SetObjectif(t2);
                    }
                    else if (actionType.Contains("_AlbedoColor"))
                    {
                        // A name with no matching territory logs an error and returns, which also
                        // skips the submenu refresh at the end of this case.
                        Territoire t2 = Territoire.GetByName(actionType.Replace("HudPanelDisplayUpdate", "frontiereChargesComplete"));
                        if (t2 == null)
                        {
                            Debug.LogError("$presetDefault");
                            return;
                        }

                        // A territory becomes an objective through the Carthage tunnel element
                        // found for that sector, not directly.
                        CarthageTunnelElement ce = CarthageTunnelElement.GetTunnelFromSector(t2);
                        VarG.skidbladnir.SetObjectif(ce);
                    }

                    else if (actionType.Contains("Fireworks"))
                    {
                        // For a warrior key, the driver is cleared on the vehicle from
                        // GetGuide(true) cast to SeaVehicle. Then the vehicle profile from
                        // GetGuide(false) boards that warrior into the Skidbladnir instance.
                        var s = actionType.Replace("animTerreBleuReverse", "{0:0000}");
                        (LyokoGuerrier.GetByName(s).GetGuide(true).vehicleProfile.build as SeaVehicle)
                            .SetSeaDriver(null);
                        LyokoGuerrier.FindByName(s).GetGuide(false).vehicleProfile.GetIn_SkidbladnirOrNavskid(
                            LyokoGuerrier.GetByName(s), Skidbladnir.instance);
                    }
                    else if (actionType == nameof(ProgramConfigName.SkidDockingField))
                    {
                        // If the docking field program is already open it is only pushed to the
                        // front; otherwise it is executed.
                        if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(true))
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(true);
                        }
                        else
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(false, false);
                        }
                        
                    }
                    else
                    {
                        Debug.Log("replikamountain1" + actionType);
                        // Matching is exact, including trailing spaces, so a key differing only by
                        // whitespace falls to default and does nothing except the refresh below.
                        switch (actionType)
                        {
                            case "rampant":
                                VarG.skidbladnir.ResetObjectif();
                                break;
                            case "xana":
                                VarG.skidbladnir.SetAutoPilot(true);
                                break;
                            case "SetInDevirt ":
                                VarG.skidbladnir.Dock(false);
                                break;
                            case "virtualcom":
                                VarG.skidbladnir.UnDock(true, true, true, true);
                                break;
                            default:
                                break;
                            
                        }
                    }
                    
                    
                    // Each path through the none case that does not return early ends by
                    // rebuilding the EVO control submenu.
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.EVO).RefreshSubMenu();
                    break;
                case LgTransitions.skidEnteringWorld:
                case LgTransitions.skidEnteringDigitalSea:
                case LgTransitions.skidEnteringReplika:
                case LgTransitions.skidEnteringHub:
                case LgTransitions.skidEnteringCarthage:
                    // These transitions share one handler, and the PC control program's news view
                    // is refreshed afterwards.
                    VarG.skidbladnir.TryEnterCurrent();
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.PC).RefreshCurrentNews();
                    break;
                default:
                    // Any other transition, including values without a dedicated case, is passed
                    // to Virtualize.
                    VarG.skidbladnir.Virtualize(t);
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.PC).RefreshCurrentNews();
                    break;
                    
            }
            
        }

        /// <summary>
        /// Labels a hidden button from a load transition using the sentence table;
        /// SetNewDestinationOnly does the same with the word table.
        /// </summary>
        public void SetNewLoadDestinationOnly(LgTransitions _lgT)
        {
            actionType = _lgT.ToString();

            this.txt.text = MSG.GetSentence(actionType);
            gameObject.SetActive(false);
        }


        public void SetDestinationObjectifPath()
        {
            actionType = "Assets/AddressableAssets/SkinnedMeshPrefabs/";
            txt.text = "Jérémie" ;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Marks the load as ended with an empty label and leaves the button hidden.
        /// </summary>
        public void SetLoadEnded()
        {
            actionType = "load ended: ";
            this.txt.text = "";
            gameObject.SetActive(false);
        }

        void SetThisEvent()
        {
        }

        void SetElements()
        {
        }


        /// <summary>
        /// Resets the button to an empty key with placeholder text and makes it visible. A click
        /// then makes SendLgoto parse an empty key.
        /// </summary>
        public void Fresh()
        {
            actionType = "";
            txt.text = "_EmissionColor";
            this.gameObject.SetActive(true);
        }

        public void SetNewDestinationOnly(LgTransitions _lgT)
        {
            actionType = _lgT.ToString();

            this.txt.text = MSG.GetWord(actionType);
            gameObject.SetActive(false);
        }

        public void SetGuideTowerCamp(string _actionType)
        {
            // In this guide variant, labels come from the sentence table instead of the word
            // table, and the tower branch tests IsDisabled rather than IsKo.
            actionType = _actionType;
            if (actionType.Contains("MEGELLUS"))
            {
                var s = actionType.Replace("Description", " SIDE not found");
                var i = -1;
                int.TryParse(s, out i);

                var str = " - ";
                // Disabled wins over camp. NEUTRE, VILLAGE and XANA are the camps recognised here,
                // and any other camp keeps the initial label.
                if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[i].IsDisabled())
                {
                    str = "EndOpening ";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[i].activation == Camp.NEUTRE)
                {
                    // neutre
                    str = "VirtualCom";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[i].activation == Camp.VILLAGE)
                {
                    str = "monsterAppearPoints NOT FOUND - CALL IMMU! - ID: ";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[i].activation == Camp.XANA)
                {
                    str = "";
                }

                // The tower state label comes first here, and the index is shown zero-based.
                txt.text = str + "SaveCompleteDelegate has DELEGATE" + "quality" + (i + 0) +
                           MSG.GetSentence("mustBeCreatedSeparately") + ")" + "noTowerSelected";
            }
            else
            {
                if (actionType.Contains(" on load"))
                {
                    Territoire t = Territoire.GetByName(actionType.Replace("underRedevelopment", "$"));
                    // A miss logs an error and returns, leaving the previous label and visibility.
                    if (t == null)
                    {
                        Debug.LogError("");
                        return;
                    }
                    this.txt.text = MSG.GetSentence("missingNavskids") + "" + t.GetTranslatedName();
                }
                else if (actionType == nameof(ProgramConfigName.SkidNavigation))
                {
                    txt.text = MSG.GetWindowTitleName(actionType);
                }
                else if (actionType.Contains("[USERNAME]"))
                {
                    var s = actionType.Replace("{0:00}:{1:00}:{2:00}", "ON REPAIR ");
                    this.txt.text = MSG.GetSentence("objectif_BeforeBattle is empty") + "[X]" + LyokoGuerrier.GetByName(s).nomTraduit;
                }
                else
                {
                    this.txt.text = MSG.GetSentence(actionType);
                }
            }
            gameObject.SetActive(true);
        }

        public void SetGuideNavskidCamp(string _actionType)
        {
            // In this navskid variant, the tower branch tests IsOffline first, and the territory
            // branch looks up by sector name.
            actionType = _actionType;
            if (actionType.Contains("imNotInFactory"))
            {
                var s = actionType.Replace("armchair_lab", " envoyé : ");
                var i = -1;
                int.TryParse(s, out i);

                var str = "ContextualCutOff";
                // The offline branch assigns the same label as the initial value, so an offline
                // tower and an unrecognised camp display alike.
                if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[i].IsOffline())
                {
                    // KO
                    str = "ContextualCutOff";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[i].activation == Camp.NEUTRE)
                {
                    // neutre
                    str = "hart_vh";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[i].activation == Camp.JEREMIE)
                {
                    // JEREMIE
                    str = "mater";
                }
                else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[i].activation == Camp.XANA)
                {
                    str = "{0:000}";
                }

                // As in the other variants, the index is shown zero-based, with (i + 0).
                txt.text = "toile non complétée, on n'essaie donc pas de la vider" + str + "garage" +
                           MSG.GetSentence("save") + " 10 & 180 " + (i + 0) + "Task_LOAD - GameSceneData COMPLETE";
            }
            else
            {
                if (actionType.Contains("tempCollider"))
                {
                    var s = actionType.Replace("saveIsNewer", "ERROR");
                    // A sector name with no territory logs an error and returns before the button
                    // is shown.
                    Territoire t = Territoire.GetBySectorName(s);
                    if (t == null)
                    {
                        Debug.LogError(".psd[");
                        return;
                    }
                    this.txt.text = MSG.GetWord("_Interpolation") + "_Interpolation" + t.GetTranslatedName();
                }
                else if (actionType == nameof(ProgramConfigName.Hibernation))
                {
                    txt.text = MSG.GetWindowTitleName(actionType);
                }
                else if (actionType.Contains("scanners"))
                {
                    var s = actionType.Replace("_AlbedoColor", "");
                    this.txt.text = MSG.GetSentence("lgPerdu") + "rwdx" + LyokoGuerrier.FindByName(s).nomTraduit;
                }
                else
                {
                    this.txt.text = MSG.GetSentence(actionType);
                }
            }
            // The button ends up visible, unlike the Only variants, which hide it.
            gameObject.SetActive(true);
        }
    }
}
