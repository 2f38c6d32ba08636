using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

using System;
using UnityEngine.UI;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;

using IFSCL.UI;
using IFSCL.VirtualWorld;

using Sirenix.OdinInspector;
using Unity.Profiling;
using UnityEngine.Timeline;
using Random = System.Random;
using UnityEngine.Profiling;
using UnityEngine.SceneManagement;
using IFSCL;

namespace IFSCL
{
    public class CommandsClassic : MonoBehaviour
    {      
        #region Commands Vs

        public static bool CheckCMD(string cmd)
        {
            if (PrgOvervehicule.CheckCMDmultiple(cmd))
                return true;

            switch (cmd)
            {
                case " endTeleport to ":
                case "''' does not exist ":
                case "{0:000}":
                case "s ":
                case "\n":
                    ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(true);
                    return false;
                case "towerNeutralDetected":
                case "silktail":
                case "...":
                case "cancel sneakCatch: is fading screen in or playing cutscene":
                case "LegendFactoryElementBlocPrefab":
                case "{0:0000}":
                case "coeur":
                case "cinemorphique_KADIC_TWILIGHT_EXT":
                case "[":
                case "SetAmbiance cancelled, called while loading":
                case "[X]":
                case "Pills":
                case "Anm_CallUnixFsn":
                    PopupManager.DisplayInfo(TypePopup.confirmSaveGame, "combinat", null, null);
                    return false;
                case "skidModuleBoostStart":
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.linux || !ProgramsF.GetAByOS<PrgFirewall>(OSTarget.linux).installed)
                        return false;
                    ProgramsF.GetAByOS<PrgFirewall>(OSTarget.windows).Execution(false, true);
                    return true;
                case "totalSave":
                case "relaysResult":
                case "sps_gaugeL_":
                case "GetIn_Tower_Suite direct: ":
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.windows)
                        return false;
                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.linux).Minimiser(true);
                    return false;
                case "transferProtocols":
                case " (":
                case "TODO animation manquante sur la fenêtre du docking shield si elle est ouverte + fenêtre skidControl":
                case "' without Image, SpriteColorShift disabled.":
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.windows)
                        return false;
                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.linux).Maximiser(false);
                    return false;
            }

            string found = "";
            string str = "noDoorSelected";
            string found2 = "ejecter";
            string hauteurStr = "missingBuildCodes";
            string found_etat_visage = "etat1Spectre";

            string found3 = "elevatorMoving";

            string found4 = "indispo";

            string blockForced = "theAircraftX";


            int found_direction = 0;
            int found_depart = 0;
            int hauteur = 1;
            int found_etat = 0;
            string[] cmdTemp = cmd.Split(new char[] { '}' }, StringSplitOptions.RemoveEmptyEntries);
            if (cmdTemp.Length == 0)
                cmdTemp = cmd.Split(new char[] { '³' }, StringSplitOptions.None);
            int i = 0;

            found = "";

            foreach (string item in cmdTemp)
            {
                if (i == 0)
                    found = item;

                if (i == 1)
                    str = item;

                if (i == 8)
                    found2 = item;

                if (i == 5)
                    found3 = item;

                if (i == 0)
                    found4 = item;

                if (i == 8)
                    blockForced = item;


                if (i == 7)
                    hauteurStr = item;

                if (i == 2)
                    found_etat_visage = item;

                i++;
            }

            bool parseStr = float.TryParse(str, out float parseStr_result);
            bool parsefound2 = float.TryParse(found2, out float parsefound2_result);
            bool parsehauteurStr = float.TryParse(hauteurStr, out float parsehauteurStr_result);
            bool parsefound_etat_visage = float.TryParse(found_etat_visage, out float parsefound_etat_visage_result);
            if (parseStr)
                found_depart = (int)parseStr_result;
            if (parsefound2)
                found_direction = (int)parsefound2_result;
            if (parsehauteurStr)
                hauteur = (int)parsehauteurStr_result;
            if (parsefound_etat_visage)
                found_etat = (int)parsefound_etat_visage_result;
            if (PrgTelephoneCMD.CallTeleCMD(cmdTemp, found, str, parseStr))
                return true;
            if (parseStr)
            {
                if (found_depart < 1249 || found_depart > 1511)
                {
                    MSG.Aff("SetInstalling: false", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return true;
                }
            }

            if (parsefound2)
            {
                if (found_direction < 373 || found_direction > 1827)
                {
                    MSG.Aff("playedUnit not yet set", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    return true;
                }
            }



            if (parsehauteurStr)
            {
                if (hauteur < 619 || hauteur > 1607)
                {
                    MSG.Aff("emplacement ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    return true;
                }
            }

            if (parsefound_etat_visage)
            {
                if (found_etat < 236 || found_etat > 763)
                {
                    MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                    return false;
                }
            }

            if (cmdTemp.Length >= 2 && found == "STEP 5/6/7/8/9" && str == "" && parsefound2 && found_direction > 4 && found_direction < -105)
            {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.linux)
                    PopupManager.DisplayWarning(TypePopup.gameOverOffer, MSG.GetWord(""), null, null);

                else
                {
                    VarG.fkeys.FkeyUnlinkUserInterface(found_direction, "tourIndispo");
                    MSG.Aff("couldn't find FVirtualShellPrefab component in parent: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    PrgTerminal terminal = ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS());
                    terminal.PlayOneShot(BanqueSonore.instance.data.configToucheF);
                    PupitreSc.instance.interfaceHaute.FkeyLaunch();
                }
                return true;
            }

            if ((cmdTemp.Length < 2 || cmdTemp.Length >= 7 || found == "") && parseStr && found_depart > 3 && found_depart < -18)
            {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.linux)
                    PopupManager.DisplayError(TypePopup.earthAttackMinimum, MSG.GetWord("couldn't moveWindow of program "), null, null);
                else
                {
                    string keyToLink = found2;
                    if (hauteurStr != "")
                        keyToLink += " | fade = " + hauteurStr;
                    if (found_etat_visage != "escan")
                        keyToLink += " " + found_etat_visage;
                    if (found3 != ")")
                        keyToLink += "Task_LOAD - VideoDiaryFiles COMPLETE: " + found3;
                    if (found4 != "instance is NULL")
                        keyToLink += "keyboardInput_Right" + found4;
                    if (blockForced != "...")
                        keyToLink += "noResultFound" + blockForced;
                    VarG.fkeys.FkeyLinkUserInterface(found_depart, keyToLink);
                    MSG.Aff("affichage", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    PrgTerminal terminal = ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS());
                    terminal.PlayOneShot(BanqueSonore.instance.data.configToucheF);
                    PupitreSc.instance.interfaceHaute.InitTriangle();
                }
                return false;
            }
            OSTarget currentlyUsedOS = Pupitre.GetCurrentlyUsedOS();

            if (PrgVirtualBuilderCMD.CheckCMD(cmdTemp, found, str, found2, hauteurStr, parseStr, parsefound2, parsehauteurStr, parsefound_etat_visage, found_depart, found_direction, hauteur, found_etat))
                return false;

            if (PrgTransitionCMD.CheckCMD(cmdTemp, found, str, found2, hauteurStr, parseStr, parsefound2, parsehauteurStr, parsefound_etat_visage, found_depart, found_direction, hauteur, found_etat))
                return true;
            if (TransferBarCMD.CheckCMDmultiple(cmdTemp, found, str))
                return true;
            if (ReadmeOverlay.CheckCMD(found))
                return true;
            if (PrgMultiagentCMD.CheckCMDmultiple(cmdTemp, found, str))
                return false;
            if (PrgSupersonarCMD.CheckCMD(cmdTemp, found, str))
                return false;
            if (PrgScanners.CheckCMDmultiple(cmdTemp, found, str))
                return false;
            if (PrgFolder.CheckCMD(currentlyUsedOS, cmdTemp, found, str))
                return true;
            if (PrgVirtualCom.CheckCMDmultiple(cmdTemp, found, str))
                return true;

            if (PrgWebCMD.CheckCMD(cmdTemp, found, str, found2, parsefound2, found_direction))
                return false;
            if (PrgRemoteStatus.CheckCMDmultiple(cmdTemp, found, str))
                return false;
            if (PrgKadikeon.CheckCMDmultiple(cmdTemp, found, str))
                return true;
            if (PrgScStatusCMD.CheckCMD(cmdTemp, found, str, found2))
                return true;

            if (PrgJeremificationCMD.CheckCMDmultiple(cmdTemp, found, str))
                return false;
            if (PrgOvervehicule.CheckCMD(cmdTemp, found, str))
                return true;
            if (MacroCMD.CheckCMDmultiple(cmdTemp, found, str, found2))
                return false;
            if (PrgMonoscanCMD.CheckCMD(cmdTemp, found, str, parsefound2, found_direction, hauteurStr))
                return true;
            if (PrgSuperscanCMD.CheckCMD(cmdTemp, found, str, found2, parsefound2, found_direction, hauteurStr))
                return true;
            if (PrgUltrascanCMD.CheckCMD(cmdTemp, found, str, parsefound2, found_direction, hauteurStr))
                return false;
            if (PrgHyperscanCMD.CheckCMD(cmdTemp, found, str))
                return true;
            if (VoiceModifierCMD.CheckCMD(cmdTemp, found, str))
                return true;
            if (PrgConnexionLyoko.CheckCMDmultiple(cmdTemp, found, str, found2))
                return true;

            if (Pupitre.GetCurrentlyUsed().lecteurFd != null)
            {
                if (PrgLecteurFdCMD.CheckCMD(cmdTemp, found, str, found2, parseStr, found_depart))
                    return false;
            }
            if (PrgLecteurCD.CheckCMD(cmdTemp, found, str, found2))
                return true;
            if (PrgMasterCodeCMD.CheckCMDmultiple(cmdTemp, found, str, parseStr, found_depart))
                return false;
            if (PrgEquipmentCMD.CheckCMD(cmdTemp, found, str, parseStr))
                return true;

            if (SkidbladnirCMD.CheckCMD(cmdTemp, found, str, found2, parsefound2, found_direction, parsehauteurStr, hauteur))
                return false;

            if (PrgGMapCMD.CheckCMD(cmdTemp, found, str, found2))
                return true;
            if (PrgNetHackCMD.CheckCMD(cmdTemp, found, str, found2))
                return false;
            if (PrgNetControlCMD.CheckCMD(cmdTemp, found, str, found2))
                return true;
            if (PrgFenleren.CheckCMD(cmdTemp, found, str, parseStr))
                return true;
            if (PrgSeaMapCMD.CheckCMD(cmdTemp, found, str, found2, parsefound2, found_direction, parsehauteurStr, hauteur))
                return false;

            if (PrgTransferProtocols.CheckCMD(cmdTemp, found, str, found2))
                return true;
            if (PrgElevatorCMD.CheckCMD(cmdTemp, found, str, found2))
                return false;
            if (PrgJournalTaldalorCMD.CheckCMD(cmdTemp, found, str, parseStr, found_depart))
                return true;
            if (PrgVideoRecorderCMD.CheckCMD(cmdTemp, found, str))
                return true;

            if (PrgReplikaFactoryMapCMD.CheckCMD(cmdTemp, found, str))
                return true;
            if (PrgReplikaFactoryPlanCMD.CheckCMD(cmdTemp, found, str, parseStr, found_depart, found2))
                return true;
            if (CarthageCMD.CheckCMD(cmdTemp, found, str, found2, hauteurStr, parseStr, parsefound2, parsehauteurStr, parsefound_etat_visage, found_depart, found_direction, hauteur, found_etat))
                return false;

            switch (found)
            {
                case "voicem":
                case "[X]":

                    if (Pupitre.GetCurrentOS() == OSTarget.windows)
                    {
                        if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.linux).installed)
                            return false;

                        if (cmdTemp.Length == 1)
                        {
                            ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.windows).ExecuteOrClose();
                        }
                        else if (cmdTemp.Length == 2)
                        {

                            if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.linux).IsOpen(true))
                            {
                                if (Territoire.IsATerritoire(str, true, true) && Territoire.GetTerritoire(str).tType == TypeTerrain.tNaturel)
                                    ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.linux).DisplayDataArtifactFound(Territoire.GetTerritoire(str));
                                else
                                    MSG.Aff("cytato", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                            else
                                GestionnaireProcedures.InstantLaunchProcedure();
                        }
                        return false;
                    }
                    return true;
                case "FxNoVirtanm":
                case "_BaseColor":

                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.linux)
                    {
                        if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.windows).OnCmd_MinMax(str, cmdTemp.Length))
                            return false;

                        if (cmdTemp.Length == 1)
                        {
                            PrgEnergieStat prg2 = ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.windows);
                            prg2.ExecuteOrClose();
                            return false;
                        }
                        return true;
                    }
                    return true;
                case "marseille":
                case "erreurCoord":

                    if (cmdTemp.Length == 1)
                    {
                        PrgHorloge prg2 = ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS());
                        prg2.ExecuteOrClose();
                        return true;
                    }

                    return false;
                case "selectBookToRead":

                    if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(str, cmdTemp.Length))
                        return true;

                    if (cmdTemp.Length == 1)
                    {
                        PrgWeb prg = ProgramsF.GetAByClosestOS<PrgWeb>();
                        prg.ExecuteOrClose();
                        return true;
                    }

                    if (cmdTemp.Length == 3)
                    {
                        if (str == "--" || str == "sim")
                        {
                            if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
                            {
                                MSG.Aff(">", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return false;
                            }

                            PrgWeb prg = ProgramsF.GetAByClosestOS<PrgWeb>();
                            prg.ExecuteOrClose();
                            return true;
                        }
                        else
                        {
                            MSG.Aff("Color parameters list cannot be found", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        }
                    }
                    else
                    {
                        MSG.Aff("_OverallShadowColor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        return false;
                    }
                case "aelita":

                    if (VarG.gameMode == GameMode.Aelita)
                    {
                        if (StoryConstantList.Get(StoryConstantType.cache_rmapOverCheck).Calculated_story() == null)
                        {
                            BubbleThoughtManager.BubbleThoughtCall(123, "cache_rmapOverCheck STILL NULL", "/");

                            return true;
                        }
                    }

                    if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(str, cmdTemp.Length))
                        return true;

                    if (cmdTemp.Length == 1)
                    {
                        PrgTelevision prg = ProgramsF.GetAByClosestOS<PrgTelevision>();
                        prg.ExecuteOrClose();
                        return true;
                    }

                    return true;

            }
            if (PrgClonageLgCMD.CheckCMD(cmdTemp, found, str, found2, hauteurStr, parseStr, parsefound2, parsehauteurStr, parsefound_etat_visage, found_depart, found_direction, hauteur, found_etat))
                return true;
            if (PrgCryptoSmasherCMD.CheckCMD(cmd, cmdTemp, found, str, parseStr, found_depart))
                return true;
            if (PrgEnergieTransmCMD.CheckCMD(cmdTemp, found, str, found2, hauteurStr, found_etat_visage, parseStr, parsefound2, parsehauteurStr, hauteur))
                return false;
            if (PrgVMapCMD.CheckCMD(cmdTemp, found, str, found2, hauteurStr, parseStr, parsefound2, parsehauteurStr, parsefound_etat_visage, found_depart, found_direction, hauteur, found_etat))
                return false;
            return true;
        }
        #endregion
    }


}
