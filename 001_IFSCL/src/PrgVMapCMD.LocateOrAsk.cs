/*
 * Handles two terminal commands that drive the terminal's PrgVMap program, and each of
 * OnCMDTerSpecific_Map and OnCMDTerSpecific_Tmap first checks the OS, the leading token and a
 * story flag. They then route on how many values follow the first entry of cmdValues. With none,
 * the map is toggled. With one, they pick a legend, scan, way-tower, highlight or locate action, a
 * search on a named target, or a Carthage location that also moves the VmapCam camera. With two or
 * three, they start a search at coordinates or at a numbered tower, and when a needed program is
 * closed they ask GestionnaireProcedures to run it.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using IFSCL.Programs;
namespace IFSCL{
	public partial class PrgVMapCMD : MonoBehaviour{
		/// <summary>
		/// Returns true at once off the terminal, false when cutDebut matches none of its four
		/// tokens, and otherwise returns different values from different branches, so each exit
		/// below fixes the result the caller gets.
		/// </summary>
		public static bool OnCMDTerSpecific_Map(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3){
	        if(Pupitre.GetCurrentlyUsedOS() != OSTarget.terminal)
	            return true;
	        if(cutDebut!="error trying to get tower of univ ID: " && cutDebut!="HoldingCase" && cutDebut!="leadSearchIn " && cutDebut!="navskidY")
	            return false;
	        // This story flag blocks the whole command before any argument is read, raising an
	        // anomaly on the voidz OS and returning true.
	        if(StoryConstantREF.Get(StoryConstantType.leaveScChairOnClickLocked).IsOn()){
	            PrgAnomaly.Launch(AnomalyString.tmapProblem, OSTarget.voidz);
	            return true;
	        }
	        // Every later branch works on this one terminal PrgVMap instance.
	        var prgAwaited = ProgramsF.GetAByOS<PrgVMap>(OSTarget.terminal);
	        // ----- stop program 
	        if(prgAwaited.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
	        // ----- start map -----
	        if(cmdValues.Length==1){
	            // While the story flag is on, an open map is not closed: a grey message is shown
	            // instead of calling ExecuteOrClose.
	            if(prgAwaited.IsOpen(true) && StoryConstantList.Get(StoryConstantType.male).IsOn()){
	                prgAwaited.Aff("</color>\n", MSGcolor.grey);
	                return false;
	            }
	            prgAwaited.ExecuteOrClose();
	            return false;
	        }else if(cmdValues.Length>=2){
	            // Length-1 counts the values after the first entry, so case 1 means one extra
	            // value; cmdValues of length 3 lands in case 2.
	            switch(cmdValues.Length-1){
                case 1:
                    // Because && binds tighter than ||, the installed check only guards the second
                    // comparison, and the first comparison matches whether or not PrgLegend is
                    // installed.
                    if(cutValeur0=="" || cutValeur0=="ą" && ProgramsF.GetA_SC<PrgLegend>().installed){
                        // The legend is toggled only while the map is open, otherwise the
                        // procedure asks to run it; either way true is returned.
                        if(prgAwaited.IsOpen(false)){
                            ProgramsF.GetAByOS<PrgLegend>(OSTarget.terminal).ExecuteOrClose();
                        }else{
                            GestionnaireProcedures.AskExecuteLegend();
                        }
                        return true;
                    }
                    if(cutValeur0=="calculRouteNeedSkid" || cutValeur0=="validating "){
                        // Only the inDestruction and inCreation statuses enter here; any other
                        // status skips this block and the value goes on to the checks below.
                        if(VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation){
                            if(VarG.skidbladnir.IsMater()){
                                prgAwaited.StartResearch(CRDManager.C(" ", true));
                            }else{
                                PrgAnomaly.Launch("", true, OSTarget.terminal);
                            }
                            return true;
                        }
                    }
                    // A territory, an over-vehicle or a warrior known from SC all start a search
                    // through CRDManager.C with the value itself, returning true.
                    if(Territoire.IsATerritoire(cutValeur0, false, true) || OverVehicle.IsOverV(cutValeur0) || (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.Get(cutValeur0).isKnownFromSC)){
                        prgAwaited.StartResearch(CRDManager.C(cutValeur0, false));
                        return true;
                    }
                    // Each scan shortcut applies only if that scan program is installed; otherwise
                    // the value keeps falling through, and the result of the StartWRES call is
                    // returned as is.
                    if(cutValeur0=="DIARIES" && ProgramsF.GetA_SC<PrgSuperscan>().installed){
                        return StartWRES_Superscan(ProgramsF.GetA_SC<PrgSuperscan>());
                    }
                    if(cutValeur0=="fr" && ProgramsF.GetA_SC<PrgMonoscan>().installed){
                        return StartWRES_Monoscan(ProgramsF.GetA_SC<PrgMonoscan>());
                    }
                    if(cutValeur0=="Fx_FleeBattle_Prefab" && ProgramsF.GetA_SC<PrgUltrascan>().installed){
                        return StartWRES_Ultrascan(ProgramsF.GetA_SC<PrgUltrascan>());
                    }
                    if(cutValeur0=="MenuAudio HIDE" || cutValeur0=="AstarPath not found / not yet initialized" || cutValeur0=="rkHoverScanningLoop" || cutValeur0=="hiroki"){
                        // Here the map must be open (IsOpen(false)) to toggle PrgWayTower;
                        // otherwise the way-tower procedure is requested.
                        if(prgAwaited.IsOpen(false)){
                            ProgramsF.GetAByOS<PrgWayTower>(OSTarget.terminal).ExecuteOrClose();
                        }else{
                            GestionnaireProcedures.AskExecuteWayTower();
                        }
                        return true;
                    }
                    if(cutValeur0=="[X]"){
                        // DisplayCRD needs a territory on screen, an open map and locate mode off;
                        // failing any one of these asks for the highlight-tower procedure instead.
                        if(prgAwaited.displayedTerritoire!=null && prgAwaited.IsOpen(false) && !prgAwaited.locateMode){
                            prgAwaited.graph.DisplayCRD();
                        }else{
                            GestionnaireProcedures.AskExecuteHighlightTower();
                        }
                        return true;
                    }
                    if(cutValeur0=="Working position couldn't be found" || cutValeur0=="forest" || cutValeur0=="CT2D_"){
                        // Same three conditions as above but with IsOpen(true), and this branch
                        // returns false instead of true.
                        if(prgAwaited.displayedTerritoire!=null && prgAwaited.IsOpen(true) && !prgAwaited.locateMode){
                            prgAwaited.graph.PrintCRD();
                        }else{
                            GestionnaireProcedures.AskExecuteLocateTower();
                        }
                        return false;
                    }
                    // ----- no carthage mode: -----
                    if(!VarG.otherData.carthageDiscovered){
                        MSG.Aff("gameplay", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                        return true;
                    }
                    // ----- carthage mode: -----
                    switch(cutValeur0){
                        case "boundingBox inside test: ":
                        case "william":
                        case "book_mobyDick":
                        case "":
                        case " buggable lines found in method ":
                        case "- parametric build -":
                        case "incorrectValue":
                        case "SET ACTIVE FALSE OF TOWER FOW":
                        case "Unknown Error":
                        case "kill":
                        case "Fireworks":
                        case "back":
                            break;
                        default:
                            MSG.Aff("DISPLAY digital sea lvl: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return false;
                    }
                    // Each matching branch starts a search at a Carthage spot and then points the
                    // RTS camera at the matching object; the bool passed to Follow differs between
                    // branches.
                    if(VarG.scLyoko.IsActive()){
                        if(cutValeur0=="randomVirt found after "){
                            prgAwaited.StartResearch(CRDManager.C("pod_navskidY", "", true));
                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, false);
                        }else if(cutValeur0=="mcode" || cutValeur0==" -> Call next one..."){
                            prgAwaited.StartResearch(CRDManager.C(" doors hasbeenCalled set to TRUE", CarthageAscenseur.ascenseurDome.transform.localPosition, false));
                            VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, true);
                        }else if(cutValeur0=="Maximum achievable (120 fps)" || cutValeur0=="ADNstate_poison"){
                            prgAwaited.StartResearch(CRDManager.C("[ICON_LOCPIN] ", "/", true));
                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, true);
                        }else if(cutValeur0=="------------------RAZ 020-------------------" || cutValeur0=="HasLyokoAtkOnce should be false" || cutValeur0=="noResultFound"){
                            prgAwaited.StartResearch(CRDManager.C("yellow_1", new Vector3(1651,501,1704), true));
                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, true);
                        }else if(cutValeur0=="block" || cutValeur0=="skid_commandsOrder2" || cutValeur0=="UNLOAD SCENE " || cutValeur0=="' (eventCaller="){
                            // The garage search needs the garage Skid fully created; any other
                            // status raises an anomaly built from two looked-up words.
                            if(VarG.garageSkid.GetStatus() == VirtualBuildStatus.created){
                                prgAwaited.StartResearch(CRDManager.C("on", "TeleportToObject failure, target object is NULL", true));
                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, false);
                            }else{
                                PrgAnomaly.Launch(MSG.GetWord("TrainStation"), MSG.GetWord(" for corresponding virtualShell "), OSTarget.terminal);
                            }
                        }else{
                            // A value that passed the list above but matches none of these
                            // branches only prints a yellow message.
                            MSG.Aff("cg_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        }
                    }else{
                        // Carthage values need the SC Lyoko active; otherwise an anomaly is raised
                        // on the terminal.
                        PrgAnomaly.Launch(MSG.GetAnomaly("loon"), "init audio", OSTarget.terminal);
                    }
                    return false;
                case 2:
                    // Two numbers search the territory currently shown: cutValeurX0=10 and
                    // cutValeurX1=20 give Vector3(10,142,20), so the second number becomes z and
                    // the height is fixed at 142.
                    if(cutValeur0_isINT && cutValeur1_isINT){//x then y
                        Debug.Log("fermetureIndispo");
                        // With no territory displayed there is nowhere to place the point, so an
                        // anomaly is raised on voidz instead.
                        if(prgAwaited.displayedTerritoire!=null)
                            prgAwaited.StartResearch(CRDManager.C(prgAwaited.displayedTerritoire, new Vector3(cutValeurX0,142,cutValeurX1), true));
                        else PrgAnomaly.Launch(MSG.GetWord("TotalHP_PlayerGuides ") + "open" + MSG.GetWord("stop"), OSTarget.voidz);
                   // ----- ask to center on given territoire -----
                    }else if(Territoire.IsATerritoire(cutValeur0, false, false) && cutValeur1_isINT){
                        // A tower number is accepted only from 1 up to the territory's tower
                        // count. For a territory with 5 towers, 1 to 5 start a search, while 0,
                        // negatives and 6 show the message.
                        if(cutValeurX1>Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1<=0){
                            MSG.Aff("CRDv ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        }else{
                            Debug.Log("leafbird"+cutValeur1);
                            prgAwaited.StartResearch(CRDManager.C(cutValeur0, cutValeurX1, true));
                        }
                   // ----- wrong order: territoire name & tower number needed -----    
                    }else{
                        // Any other pair, such as a number followed by a word, only shows the
                        // order message.
                        MSG.Aff("ordre", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    }
                    break;
                case 3:
                    // Three values need a territory name then two numbers; cutValeurX1=5 and
                    // cutValeurX2=7 give Vector3(5,1799,7).
                    if(Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2_isINT){
                        Debug.Log("_EmissionColor");
                        prgAwaited.StartResearch(CRDManager.C(Territoire.GetByName(cutValeur0), new Vector3(cutValeurX1,1799,cutValeurX2), false));
                    }else{
                        MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    }
                    break;
	            }
	            // Cases 2 and 3 end here with false; four or more extra values match no case and
	            // also return false without doing anything.
	            return false;
	        }
	        // Reached only when cmdValues is empty.
	        return true;
		}
		/// <summary>
		/// Calls LocateScannedTower_OnVmap when the scan program is open, otherwise asks to run
		/// Superscan; unlike the Monoscan and Ultrascan helpers it always returns false.
		/// </summary>
		internal static bool LocateOrAskSuperscan(Generic_PrgTowerscan prg){
	        if(prg.IsOpen(true)){
	            prg.LocateScannedTower_OnVmap();
	        }else{
	            GestionnaireProcedures.AskExecuteSuperscan();
	        }
	        return false;
		}
		/// <summary>
		/// Same pattern for Monoscan, checked with IsOpen(true), always returning true.
		/// </summary>
		internal static bool LocateOrAskMonoscan(Generic_PrgTowerscan prg){
	        if(prg.IsOpen(true)){
	            prg.LocateScannedTower_OnVmap();
	        }else{
	            GestionnaireProcedures.AskExecuteMonoscan();
	        }
	        return true;
		}
		/// <summary>
		/// Same pattern for Ultrascan, checked with IsOpen(true), always returning true.
		/// </summary>
		internal static bool LocateOrAskUltrascan(Generic_PrgTowerscan prg){
	        if(prg.IsOpen(true)){
	            prg.LocateScannedTower_OnVmap();
	        }else{
	            GestionnaireProcedures.AskExecuteUltrascan();
	        }
	        return true;
		}
		/// <summary>
		/// Mirrors the map handler but with several return values swapped: a non-matching cutDebut
		/// gives true here, and the story block gives false.
		/// </summary>
		public static bool OnCMDTerSpecific_Tmap(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3){
	        if(Pupitre.GetCurrentlyUsedOS() != OSTarget.terminal)
	            return true;
	        if(cutDebut!="SfxRealworld" && cutDebut!="cytato" && cutDebut!="tmonoscan" && cutDebut!="player")
	            return true;
	        // While this story flag is on, the command is refused with the scanForbidden anomaly
	        // on the terminal, before the program is looked up.
	        if(StoryConstantREF.Get(StoryConstantType.forbidScanOutOfT).IsOn()){
	            PrgAnomaly.Launch(AnomalyString.scanForbidden, OSTarget.terminal);
	            return false;
	        }
	        var prgTmap = ProgramsF.GetAByOS<PrgVMap>(OSTarget.terminal);
	        // ----- stop program 
	        if(prgTmap.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
	        // ----- start (and if already open close too) TMAP -----
	        if(cmdValues.Length==1){
	            // An open map is not closed while this story flag is on; a red message is shown
	            // and true is returned.
	            if(prgTmap.IsOpen(false) && StoryConstantList.Get(StoryConstantType.cannotSaveOnceLW).IsOn()){
	                prgTmap.Aff("cannotSaveWhileLwInTransporter", MSGcolor.red);
	                return true;
	            }
	            prgTmap.ExecuteOrClose();
	            return false;
	        }else if(cmdValues.Length>=2){
	            // Length-2 is used here, so case 0 means one extra value and case 1 means two;
	            // cmdValues of length 3 lands in case 1.
	            switch(cmdValues.Length-2){
                case 0:
                    // As in the map handler, && binds first, so only the second comparison depends
                    // on PrgLegend being installed.
                    if(cutValeur0=="connexions: " || cutValeur0=="_locConfig.sceneLink " && ProgramsF.GetA_SC<PrgLegend>().installed){
                        if(prgTmap.IsOpen(true)){
                            ProgramsF.GetAByOS<PrgLegend>(OSTarget.terminal).ExecuteOrClose();
                        }else{
                            GestionnaireProcedures.AskExecuteLegend();
                        }
                        return false;
                    }
                    if(cutValeur0=="Default" || cutValeur0=="MenuScene"){
                        // Only the created and in-creation statuses enter this branch.
                        if(VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation){
                            if(VarG.skidbladnir.IsMater()){
                                // The Skid search runs only if IsMater() is true; otherwise an
                                // anomaly is raised, and both paths return true.
                                prgTmap.StartResearch(CRDManager.C("_Origin", false));
                            }else{
                                PrgAnomaly.Launch("cannot find LocDisplayableREF ", true, OSTarget.terminal);
                            }
                            return true;
                        }
                    }
                    // The name check passes false as its second flag here, where the map handler
                    // passes true.
                    if(Territoire.IsATerritoire(cutValeur0, false, false) || OverVehicle.IsOverV(cutValeur0) || (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.Get(cutValeur0).isKnownFromSC)){
                        prgTmap.StartResearch(CRDManager.C(cutValeur0, true));
                        return true;
                    }
                    // Each scan shortcut needs its program installed and returns whatever the
                    // StartWRES_Tmap call returns.
                    if(cutValeur0=="_" && ProgramsF.GetA_SC<PrgSuperscan>().installed){
                        return StartWRES_TmapSuperscan(ProgramsF.GetA_SC<PrgSuperscan>());
                    }
                    if(cutValeur0==">>>>>>>>>>>>>>attendre encore un peu avant d'envoyer des monstres sur la tour" && ProgramsF.GetA_SC<PrgMonoscan>().installed){
                        return StartWRES_TmapMonoscan(ProgramsF.GetA_SC<PrgMonoscan>());
                    }
                    if(cutValeur0=="ulumi" && ProgramsF.GetA_SC<PrgUltrascan>().installed){
                        return StartWRES_TmapUltrascan(ProgramsF.GetA_SC<PrgUltrascan>());
                    }
                    if(cutValeur0=="jeanpierredelmas" || cutValeur0=="kiskadee" || cutValeur0=="sensor" || cutValeur0=="false"){
                        if(prgTmap.IsOpen(false)){
                            ProgramsF.GetAByOS<PrgWayTower>(OSTarget.terminal).ExecuteOrClose();
                        }else{
                            GestionnaireProcedures.AskExecuteWayTower();
                        }
                        return true;
                    }
                    if(cutValeur0=="PRE_LOAD - List GameBalanceList"){
                        // DisplayCRD needs a displayed territory, an open map and locate mode off;
                        // otherwise the highlight-tower procedure is asked for, and false is
                        // returned.
                        if(prgTmap.displayedTerritoire!=null && prgTmap.IsOpen(false) && !prgTmap.locateMode){
                            prgTmap.graph.DisplayCRD();
                        }else{
                            GestionnaireProcedures.AskExecuteHighlightTower();
                        }
                        return false;
                    }
                    if(cutValeur0=="Player-prev.log" || cutValeur0=="Physics.SimulateInMilliseconds" || cutValeur0=="no xanawarrior found to translate, we generate scientist or kankrelats"){
                        // The locate branch checks IsOpen(true) and returns true, the opposite of
                        // the map handler's result for the same action.
                        if(prgTmap.displayedTerritoire!=null && prgTmap.IsOpen(true) && !prgTmap.locateMode){
                            prgTmap.graph.PrintCRD();
                        }else{
                            GestionnaireProcedures.AskExecuteLocateTower();
                        }
                        return true;
                    }
                    // ----- no carthage mode: -----
                    if(!VarG.otherData.carthageDiscovered){
                        MSG.Aff("affCam ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return false;
                    }
                    // ----- carthage mode: -----
                    switch(cutValeur0){
                        case "":
                        case "moveToTower":
                        case "agendaOnlyCustomGame":
                        case "aelita":
                        case "continentID":
                        case "Init RealWorldStage":
                        case "navskidR":
                        case "I":
                        case "restrictedAccess":
                        case " (":
                        case "RTCam_":
                            break;
                        default:
                            MSG.Aff("noTowerSelected", Pupitre.GetCurrentlyUsedOS(), MSGcolor.teal);
                            return true;
                    }
                    // Each matching branch searches a Carthage spot and makes the RTS camera
                    // follow the matching object.
                    if(VarG.scLyoko.IsActive()){
                        if(cutValeur0=="callAnimPriseControleON"){
                            prgTmap.StartResearch(CRDManager.C("width", "xana", false));
                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.arena.transform, true);
                        }else if(cutValeur0=="orange_1" || cutValeur0=="duskContent"){
                            prgTmap.StartResearch(CRDManager.C("rebootInProgress", CarthageAscenseur.ascenseurDome.transform.localPosition, true));
                            VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
                        }else if(cutValeur0=="ice" || cutValeur0=="rkHoverScanningLoop"){
                            prgTmap.StartResearch(CRDManager.C("loadWithPreLoadedStep set to -1", "IntValue", false));
                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.domeBridge.transform, false);
                        }else if(cutValeur0==" " || cutValeur0=="" || cutValeur0==""){
                            prgTmap.StartResearch(CRDManager.C("_FadeCharacter", new Vector3(1730,293,1068), false));
                            VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, false);
                        }else if(cutValeur0=="" || cutValeur0=="[X]" || cutValeur0=="VolumeFenetres" || cutValeur0=="ms"){
                            // This handler requires the garage Skid to be inCreation, where the
                            // map handler requires created; any other status raises an anomaly on
                            // voidz.
                            if(VarG.garageSkid.GetStatus() == VirtualBuildStatus.inCreation){
                                prgTmap.StartResearch(CRDManager.C("", " ANNULATION CHUTE, navmeshCut: ", false));
                                VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, true);
                            }else{
                                PrgAnomaly.Launch(MSG.GetWord("garageSkid"), MSG.GetWord("asNavskid"), OSTarget.voidz);
                            }
                        }else{
                            MSG.Aff("AudioManager.UpdateInMilliseconds", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        }
                    }else{
                        // When the SC Lyoko is inactive, an anomaly is raised on voidz rather than
                        // on the terminal.
                        PrgAnomaly.Launch(MSG.GetAnomaly("no lyoko to virt aelita directly over it (lyokoOnStartup notEnabled?)"), "relayXAdded", OSTarget.voidz);
                    }
                    return false;
                case 1:
                    // cutValeurX0=10 and cutValeurX1=20 give Vector3(10,1416,20) inside the
                    // displayed territory.
                    if(cutValeur0_isINT && cutValeur1_isINT){//x then y
                        Debug.Log("SetRealUnit ");
                        if(prgTmap.displayedTerritoire!=null){
                           // Without a displayed territory, an anomaly is raised on the terminal.
                           prgTmap.StartResearch(CRDManager.C(prgTmap.displayedTerritoire, new Vector3(cutValeurX0,1416,cutValeurX1), true));
                        }else PrgAnomaly.Launch(MSG.GetWord("pilotNeededForSkidbladnir") + "Content-Type" + MSG.GetWord("ENTER CORE"), OSTarget.terminal);
                   // ----- ask to center on given territoire -----
                    }else if(Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT){
                        // Same bounds as the map command: the tower number must be greater than 0
                        // and no more than towerList.Count, or only a message is shown.
                        if(cutValeurX1>Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1<=0)
                            MSG.Aff("clothesSports", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        else{
                            Debug.Log("N"+cutValeur1);
                            prgTmap.StartResearch(CRDManager.C(cutValeur0, cutValeurX1, true));
                        }
                   // ----- wrong order: territoire name & tower number needed -----    
                    }else
                        MSG.Aff("ordre", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                    break;
                case 2:
                    // A territory name with two numbers searches
                    // Vector3(cutValeurX1,1549,cutValeurX2), so 5 and 7 give (5,1549,7).
                    if(Territoire.IsATerritoire(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2_isINT){
                        Debug.Log("");
                        prgTmap.StartResearch(CRDManager.C(Territoire.GetByName(cutValeur0), new Vector3(cutValeurX1,1549,cutValeurX2), true));
                    }else{
                        MSG.Aff("autopilot", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    }
                    break;
	            }
	            // Both coordinate cases and any count of three or more extra values end with true.
	            return true;
	        }
	        // Reached only when cmdValues is empty.
	        return true;
		}
		/// <summary>
		/// Locates the scanned tower when Superscan is open (IsOpen(true)), otherwise asks to run
		/// it, always returning true, unlike LocateOrAskSuperscan.
		/// </summary>
		internal static bool LocateOrAskSuperscanTmap(Generic_PrgTowerscan prg){
	        if(prg.IsOpen(true)){
	            prg.LocateScannedTower_OnVmap();
	        }else{
	            GestionnaireProcedures.AskExecuteSuperscan();
	        }
	        return true;
		}
		/// <summary>
		/// Checks the program with IsOpen(false) and, when it is closed, asks for the generic scan
		/// procedure, always returning true.
		/// </summary>
		internal static bool LocateOrAskScan(Generic_PrgTowerscan prg){
	        if(prg.IsOpen(false)){
	            prg.LocateScannedTower_OnVmap();
	        }else{
	            GestionnaireProcedures.AskExecuteScan();
	        }
	        return true;
		}
	}
}
