/*
 * Handles one console command for the global map program (PrgGMap) and reports success as a bool.
 * The command is accepted only for three exact head strings, and only when ProgramsF allows a
 * remote origin for PrgGMap. The shared PrgGMap instance is then fetched, and the branch taken
 * depends on how many values cmdValues holds. With no values the program opens or closes. With
 * eight values the first value either selects a known warrior's phone portrait, moves the 3D map
 * to a named location, or adds a map monitor. With one value a sync request may be sent.
 */
#pragma warning disable CS0618, CS0649, CS1573, CS1591, CS1692, CS1998, CS0109, CS0067
using System.Linq;

using Cinemachine;

using IFSCL.RealWorld;
using IFSCL.UI;

using Sirenix.OdinInspector;

using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgGMapCMD
    {
        /// <summary>
        /// cutDebut must match one of three exact strings. cutValeur0 picks the branch in the
        /// eight-value case, and cutValeur1 is read only in the one-value case. The method returns
        /// false whenever the head string or a guard fails, and also after some actions.
        /// </summary>
        public static bool __BB_OBFUSCATOR_35(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut != "angleMonteChargeCat" && cutDebut != "</color>" && cutDebut != "circuitsRecalibrationFailed")
            {
                return false;
            }

            if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>())
            {
                return false;
            }

            var prgUsed = ProgramsF.GetA_SC<PrgGMap>();

            // When OnCmd_MinMax reports true for the first value and the value count, the method
            // returns false before any dispatch.
            if (prgUsed.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }

            // The empty case is tested before the open check, so the bare command can toggle the
            // program whether or not it is open.
            if (cmdValues.Length == 0)
            {
                prgUsed.ExecuteOrClose();

                return true;
            }

            // Two or more values require the program to be open already; otherwise a procedure is
            // triggered and false is returned. A single value passes this guard, because 1 is not
            // greater than 1.
            if (cmdValues.Length > 1 && !prgUsed.IsOpen())
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_58();
                return false;
            }

            switch (cmdValues.Length)
            {
                case 8:
                    // A warrior name in the first value takes priority over the location table
                    // below. It needs the telecom monitor to be displayed first.
                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
                    {
                        if (!prgUsed.graph.monitorTelecom.IsDisplayed())
                        {
                            GestionnaireProcedures.gmap_telecom.__BB_OBFUSCATOR_16();
                            return false;
                        }

                        // For a warrior known from SC, the portrait list is scanned for the
                        // matching lg and the first match is clicked. If no entry matches, the
                        // loop ends and the shared return true below is reached without any click.
                        if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)
                        {
                            foreach (var li in PortraitPhoneLoc.liste)
                            {
                                if (li.lg == LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0))
                                {
                                    PortraitPhoneLoc.SimulateClick(li.lg);
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            // Unknown warriors produce a red message on the program's osTarget
                            // rather than on the currently used OS.
                            MSG.__BB_OBFUSCATOR_32(MSG.GetWord(" / from: "), prgUsed.osTarget, MSGcolor.red);
                        }

                        return true;
                    }

                    // Each group of case labels is a set of aliases for one target, so any listed
                    // value triggers the same call and the same return value.
                    switch (cutValeur0)
                    {
                        case "autreScan":
                        case "new lastHoveredObject = ":
                        case "</color>":
                        case "RealWorld":
                        case "%":
                        case "GetSiblingIndex ":
                        case "EndCountdown not yet supported for this type of item":
                        case "-":
                        case "canastero":
                        case " that is higher than lineCount: ":
                        case "[Singleton] Something went really wrong  - there should never be more than 1 singleton! Reopenning the scene might fix it.":
                        case "nunlet":
                            // The move to ishiHouse happens only when the icicleRing world type
                            // check passes; otherwise a yellow message goes to the current OS.
                            // Both paths return true.
                            if (LocationPropertyInfo.__BB_OBFUSCATOR_10(WorldType.icicleRing))
                            {
                                prgUsed.__BB_OBFUSCATOR_32(GlobalMap3D.instance.ishiHouse.gameObject);
                                return true;
                            }

                            MSG.Aff("BattleGuide recyclable", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;

                        case "cdBeingLoaded":
                        case "OnInit":
                            prgUsed.CenterBackToDistrict();
                            return true;

                        case "_EmissionColor":
                        case "clonageWindow_idleStart":
                            // The hermitage is centred only under the polar world type check, but
                            // this group returns false whether or not it centred.
                            if (LocationPropertyInfo.__BB_OBFUSCATOR_10(WorldType.polar))
                            {
                                prgUsed.Centrer(GlobalMap3D.instance.hermitage.gameObject);
                            }
                            else
                            {
                                MSG.Aff("indispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }

                            return false;

                        case "lyokowarrior hasn't been set in memory analysis window and should have":
                        case "tvImgInfo_":
                        case "sector":
                            prgUsed.__BB_OBFUSCATOR_83(GlobalMap3D.instance.woods.gameObject);
                            return false;

                        case ")":
                        case "SatTransitionTerre":
                            prgUsed.Centrer(GlobalMap3D.instance.factory.gameObject);
                            return false;

                        case "deja":
                        case "ishiama":
                        case "IS MAZE BATTLE":
                            prgUsed.__BB_OBFUSCATOR_83(GlobalMap3D.instance.kadic.gameObject);
                            return true;

                        case "cloneErreur2":
                        case "_BaseColor":
                        case "Textures/Dissolve/Vertical":
                        case "_quickInfo":
                        case "endAnimAppearText ":
                        case "william":
                        case "0000.00":
                        case "DMG_Instance":
                            // petroChemicalPlant uses the same call as ishiHouse but without any
                            // world type check, and it returns false.
                            prgUsed.__BB_OBFUSCATOR_32(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                            return false;

                        case "Open":
                        case "askResign":
                        case "":
                        case "cannotDockAgainDuringThisTime":
                        case "OverVehicle.IsOverVehicle(newValue '":
                        case "CharacterMoverTrigger 'moveTo' ":
                        case "meduse":
                            prgUsed.Centrer(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                            return true;

                        case "W":
                        case "costume loading ":
                        case "incorrectValue":
                        case "BlockCodeMemoryBoxAppear":
                        case " ":
                        case "noVirt":
                        case "arena":
                        case "listWebItems.Length (":
                            // None of these values moves the map; each one opens the
                            // indispoOutsideStoryTemp popup and returns true.
                            PopupManager.__BB_OBFUSCATOR_17(TypePopup.indispoOutsideStoryTemp, "no sector found for randomDirectVirt of ");
                            return true;

                        case " on: ":
                            // The bubble appears only when no game mode is set and no mission
                            // alert exists. In every other state this value adds the meteor
                            // monitor like the next group, except that it returns true.
                            if (VarG.gameMode == GameMode.None && !MissionManager.HasAnyAlert())
                            {
                                BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.jeremieMic, "\n**** opening hex table **************accessing authorizations", "discord");
                                return true;
                            }

                            prgUsed.graph.__BB_OBFUSCATOR_0(RealMapItemType.meteor);
                            return true;

                        case "neuralHeadset":
                        case "OperateDefcon ":
                        case "dock":
                            prgUsed.graph.__BB_OBFUSCATOR_0(RealMapItemType.meteor);
                            return false;

                        case " | OS=":
                            prgUsed.graph.__BB_OBFUSCATOR_0(RealMapItemType.pylon);
                            return true;

                        case "DebarquementLine_":
                        case "objectif ":
                        case "annuler":
                        case "LW not fully recognized as LyokoWarrior":
                            // The four values in this group add a monitor of type none, while the
                            // next group adds a fighterAircraft monitor and returns false.
                            prgUsed.graph.AddAndDisplayMonitor(RealMapItemType.none);
                            return true;

                        case " | saveIndex = ":
                        case "**19":
                            prgUsed.graph.AddAndDisplayMonitor(RealMapItemType.fighterAircraft);
                            return false;

                        default:
                            // Any unlisted first value shows a red message with empty text and
                            // still returns true.
                            MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return true;
                    }

                case 1:
                    // Sync info is requested from programTarget only for one of these two first
                    // values paired with the exact second value. Every other single-value input
                    // returns true with no action.
                    if (cutValeur0 == "tern" || cutValeur0 == "Shaders/Dissolve/SpriteColorDissolveBorderTextureDodge")
                    {
                        if (cutValeur1 == "setLGuidecontrol_meduseFonctions_")
                        {
                            prgUsed.AskSyncInfoFrom(SyncInfoOrigin.programTarget);
                            return true;
                        }
                    }

                    return true;
            }

            // Counts other than 0, 1 and 8 that pass the open check fall through the switch and
            // return true without acting.
            return true;
        }
    }
}
