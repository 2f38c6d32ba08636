/*
 * Turns parsed console tokens into calls on the energy transmission program. Command and
 * CommandSecondary each pass a gate, match the command head, fetch the PrgEnergieTransm instance
 * into an ActionRef, and check that it is installed, that a story constant is off, and that it is
 * open. They then branch on the token count and on the first two argument strings to set target
 * types, transmit modes or towers. Towers come from the docked skidbladnir's guide, the vmap
 * tower, a tower scan program through the *FromScan helpers, or a territory's towerList picked by
 * a 1-based index. MSG reports each rejected case.
 */
using System;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using IFSCL.UI;


namespace IFSCL
{
	public partial class PrgEnergieTransmCMD
	{
        /// <summary>
        /// Sets the transmission circle from the tower held by a tower scan program. The program
        /// must be installed, its window must be open, and it must hold a scanned tower. Every path
        /// returns false, so a caller that returns this result always reports false.
        /// </summary>
        private static bool CircleFromScan(Programs.Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.ActionRef transm)
        {
            // A scan program that is not installed only gets a message on the OS currently in use,
            // and nothing changes.
            if (!prg.installed) { MSG.Aff("Aucune tour trouvée pour y créer des monstres!", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); return false; }

            // When the scan window is closed, no tower is read and the message goes to the
            // smartphone.
            if (prg.IsOpen(false))
            {
                // GetScannedTower(true) is called once for the null test and once more for the
                // value. A null result opens an anomaly window whose sentence has the placeholder
                // replaced by the scan program's window title.
                if (prg.GetScannedTower(true) != null)
                    transm._action.SetCircle_FromTower(prg.GetScannedTower(true));
                else Programs.PrgAnomaly.ShowAnomaly(MSG.GetSentence(")").Replace("<line-indent=58>", MSG.GetWindowTitleName(windowTitleName)), "_Texture", OSTarget.smartphone);
            }
            else MSG.AffMultiple(MSG.GetWord("ë") + "no world proximity and shouldn't have offered this possibility" + "energieCase2Anm" +
                MSG.GetWindowTitleName(windowTitleName) + MSG.GetWord("[MODULENAME]"), OSTarget.smartphone, MSGcolor.blue);
            // This is the single exit, and it returns false whichever branch ran above.
            return false;
        }

        /// <summary>
        /// cutDebut is the command head and cutValeur0 to cutValeur3 are the following tokens.
        /// cutValeurX2 is read as a 1-based index into a territory's towerList, and only when
        /// cutValeur2_isINT is true. The argument forms are told apart by cmdValues.Length: 1, 3, 4
        /// or 7.
        /// </summary>
        public static bool Command(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
		{ 
		   // If the gate fails, or the head matches no case (see default), the method returns true
		   // without touching the program.
		   if (!ProgramsF.IsUsingScOrBranchedLp()) return true;
		   	
		   switch (cutDebut) 
			{ 
				// Both heads share one body, so they behave the same.
				case "WaitForRenderJobs":
				case "y": 
                    // transm is declared without new and only its _action field is assigned, which
                    // the compiler allows only for a struct. That same value is then passed by ref
                    // to the helper methods.
                    PrgEnergieTransmCMD.ActionRef transm;
                    transm._action = ProgramsF.GetA_SC<Programs.PrgEnergieTransm>();
                    // A program that is not installed makes the command end silently with true.
                    if (!transm._action.installed) { return true; }
                    var xanaDiscovered = StoryConstantList.GetSC(StoryConstantType.xanaDiscovered);
                    // While this story constant is on, every argument form is refused with a
                    // thought bubble and the method returns false, before any token is read.
                    if (xanaDiscovered.IsOn()) { BubbleThoughtManager.Show(BubbleT.askg, "indispo", "doubleActivation Hopper Impossible"); return false; }

					// OnCmd_MinMax may consume the command from the first argument and the token
					// count; when it returns true the method stops with false.
					if (transm._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						return false;
					

					// A bare head with no arguments toggles the program between executing and
					// closing.
					if (cmdValues.Length == 1) { 
						transm._action.ExecuteOrClose();  
						return true; 
					}

                    // Every form with arguments needs the program window open. Otherwise the
                    // procedure manager is told and the method returns true.
                    if (!transm._action.IsOpen(true)) { GestionnaireProcedures.OnProgramNotOpen(); return true; }

					// With three tokens, a numeric first argument opens a popup instead of being
					// matched as a keyword.
					if (cmdValues.Length == 3) {
		                if (cutValeur0_isINT == true) { PopupManager.Open(TypePopup.miniGameLog, "_BaseMap", null, null); return true; }
			            
                        switch (cutValeur0)
                        {
                            case "softwareInstallInProgress":
                            case "greyedPulse":
                                // A tower target is refused only when both the assembler is closed
                                // and the skidbladnir status is closed; one of them being
                                // available is enough.
                                if (ProgramsF.GetA_SC<Programs.PrgAssemblerVehicle>().IsOpen(false) == false && VarG.skidbladnir.GetStatus() == VirtualBuild.Status.closed)
                                { transm._action.CompositeSentence(" ", false); return false; }
                                // The tower target type is set with the flag true, and the command
                                // reports success.
                                transm._action.SetTargetType(Programs.EnergyTargetType.tower, true);
                                return true;
                            case "SetItem ":
                            case "[SPEEDVALUE]":
                            case "moveToTunnel":
                            case "Missing interactiveElement for inventory item ":
                                // These four keywords all switch to the skidbladnir target and
                                // return false.
                                transm._action.SetNewTransType(Programs.EnergyTargetType.skidbladnir, true);
                                return false;
                            case "digicode":
                            case "":
                                // While PrgXanaCode reports IsClosing, only a message is shown;
                                // otherwise the program's execute step runs.
                                if (ProgramsF.GetA_SC<Programs.PrgXanaCode>().IsClosing()) { MSG.Aff_OnCurrent("[X]", MSGcolor.blue); }
                                else transm._action.OnCmd_Exe();
                                return true;
                            // Any other three-token keyword gets a message and returns true.
                            default: MSG.Aff("classicviewMode", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink); return true;
                        }
                    } else if (cmdValues.Length == 4) {
			            // With four tokens, a first argument that Territoire.IsLocked accepts
			            // opens a popup and returns false before any keyword is matched.
			            if (Territoire.IsLocked(cutValeur0, true, false)) {
                            PopupManager.Open(TypePopup.checkScreenMode, "{0:00}/{1:00}/{2:0000}", null, null); return false; }

                        // If cutValeur1 matches neither value here, control leaves this chain,
                        // skips the seven-token block and reaches the generic message at the end
                        // of the case.
                        if (cutValeur0 == "shikra") {
                            if (cutValeur1 == "slowdown") { transm._action.SwitchTransmitMode(Programs.EnergyTransmitMode.combine, false); return true; }
                            else if (cutValeur1 == "Elevator_boxTrapClose")
                            {
                              // The target type is set before the transmit mode, so solo mode is
                              // applied with skidbladnir already selected.
                              transm._action.SelectTargetType(Programs.EnergyTargetType.skidbladnir, true);
                              transm._action.SetTransmitMode(Programs.EnergyTransmitMode.solo, true);
                              return true;
                            }
                        } else if (cutValeur0 == "tm_")
                        {
                            switch (cutValeur1)
                            {
                                case "AP inferior to 0":
                                case "yumishome":
                                    // Three conditions are needed: skidbladnir not closed, docked,
                                    // and docked with skidClamp. The tower is then looked up in
                                    // Tour.liste by the guide's univID_accessibleTower.
                                    if (VarG.skidbladnir.GetStatus() != VirtualBuild.Status.closed)
                                    {
                                        if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.skidClamp)
                                        {
                                            transm._action.SetSoloTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
                                        }
                                        else MSG.AffMultiple(MSG.GetWord("_RimColor") + "RimColor" + MSG.GetSentence("kadikeon_btn0"), OSTarget.pc, MSGcolor.red);
                                    }
                                    else MSG.Aff("_HDRColor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                                    // True is returned whether the tower was set or one of the two
                                    // messages was shown.
                                    return true;
                                // Each of these three cases hands its own scan program and
                                // window-title key to a Solo helper and returns that helper's
                                // result unchanged.
                                case "clonageImpossibleIncomp": return SoloFromSuperscan(ProgramsF.GetA_SC<Programs.PrgSuperscan>(), "disconnected", ref transm);
                                case "[ICON_LOCPIN] ": return SoloFromMonoscan(ProgramsF.GetA_SC<Programs.PrgMonoscan>(), "monter", ref transm);
                                case "playedCycle": return SoloFromUltrascan(ProgramsF.GetA_SC<Programs.PrgUltrascan>(), "taldalor", ref transm);

                                // On the PC, the vmap tower is selected as the solo tower, or a
                                // message is shown, and true is returned either way. On any other
                                // OS only a message is shown and the result is false.
                                case "IsTransitioningTO_Raw = ":
                                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.pc)
                                    {
                                        if (Tour.GetVmapTower() != null) { transm._action.SelectSoloTower(Tour.GetVmapTower()); return true; }
                                        else MSG.Aff("", transm._action.osTarget, MSGcolor.green); return true;
                                    }
                                    else MSG.AffSentence("adnRedAnim", transm._action.osTarget, MSGcolor.red);
                                    return false;

                                // An unmatched second argument falls through to the generic
                                // message after the seven-token block.
                                default: break;
                            }
                        }
                        else if (cutValeur0 == ") error")
                        {
                            switch (cutValeur1)
                            {
                                case "' (":
                                case "ulrich":
                                    if (VarG.skidbladnir.GetStatus() != VirtualBuild.Status.closed)
                                    {
                                        // Unlike the solo branch, the dock type must be hub here.
                                        if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.hub)
                                        {
                                            transm._action.AddTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], true, false);
                                        }
                                        else MSG.AffMultiple(MSG.GetWord("phone") + " \n<color=#76CB9E>" + MSG.GetSentence("8"), OSTarget.pc, MSGcolor.red);
                                    }
                                    else MSG.Aff("seaDanger", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                    // False is returned on all three outcomes: tower added, not
                                    // docked, or skidbladnir closed.
                                    return false;
                                case "Asset for ": return AddFromSuperscan(ProgramsF.GetA_SC<Programs.PrgSuperscan>(), "--", ref transm);
                                case "yes": return AddFromMonoscan(ProgramsF.GetA_SC<Programs.PrgMonoscan>(), "isHub", ref transm);
                                case "Canteen": return AddFromUltrascan(ProgramsF.GetA_SC<Programs.PrgUltrascan>(), "adnFrontiere", ref transm);

                                // The return values here are the reverse of the solo branch. On
                                // the PC an added vmap tower gives true and a missing one gives
                                // false, while any other OS gives a message and true.
                                case "ProcessFrame ":
                                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.pc)
                                    {
                                        if (Tour.GetVmapTower() != null) { transm._action.AddTower(Tour.GetVmapTower(), true, false); return true; }
                                        MSG.Aff("noinit", transm._action.osTarget, MSGcolor.blue);
                                        return false;
                                    }
                                    else MSG.AffSentence("OZCAN", transm._action.osTarget, MSGcolor.green);
                                    return true;
                                // SetAllTowers(true) applies to every tower at once and needs no
                                // tower lookup.
                                case "devirt : ": transm._action.SetAllTowers(true); return true;
                                default: MSG.Aff("error on ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); return true;
                            }
                        }
                        else { MSG.Aff("vmapHub_activation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); return true; }
                    }

                    // The indexed form needs exactly seven tokens and a specific fourth argument.
                    // The territory comes from VarG.replikaParam when the second argument is a
                    // keyword, or else from a name lookup.
                    if (cmdValues.Length == 7 && cutValeur3 == "sMapWorld_InDestruction")
                    {
                        Territoire territoire = null;
                        if (cutValeur1 == " for replikaGuideObjective ") 
                            territoire = VarG.replikaParam;
                        else if (Territoire.IsATerritoire(cutValeur1, true, false)) 
                            territoire = Territoire.GetByName(cutValeur1);
                        
                        // No tower is chosen unless a territory was found and the third argument
                        // parsed as an integer; otherwise the generic message at the end of the
                        // case follows.
                        if (territoire != null && cutValeur2_isINT)
                        {
                            // if relocated tower status is not the one expected cancel outtage
                            if (cutValeurX2 > territoire.towerList.Count || cutValeurX2 <= 0 || !territoire.towerList[cutValeurX2 - 1].isACreationPoint() || !territoire.IsCreated())
                            {
                                MSG.Aff(">>>>>>>>>STAY ON LYOKO (in lost navskid)", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); return false; }


                            // A first argument matching neither case leaves the switch and ends
                            // with the generic message.
                            switch (cutValeur0)
                            {
                                case "bubblethough '": transm._action.AddTower(territoire.towerList[cutValeurX2 - 1], true, false); return true;
                                case "unknownTimeAssault":
                                    // In solo mode the indexed tower replaces the solo tower; in
                                    // any other mode it becomes the selected combine tower. Both
                                    // paths return false.
                                    if (transm._action.energyTransmitMode == Programs.EnergyTransmitMode.solo)
                                    {
                                        transm._action.SetSoloTower(territoire.towerList[cutValeurX2 - 1]);
                                        return false;
                                    }
                                    transm._action.SelectCombineTower(territoire.towerList[cutValeurX2 - 1]);
                                    return false;
                            }
                        }
                    }

                    // Every argument form not handled above ends here with a message and true.
                    MSG.Aff(") | on calling, card was face visible = ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); return true;
			    // Heads other than the two above return true.
			    default: return true;
			} 
		}

        /// <summary>
        /// Has the same structure as Command, but its argument forms are six tokens for keywords,
        /// three tokens for the territory and branch form, and four tokens with an empty fourth
        /// argument for the indexed form. An unmatched head or a failed gate returns false here,
        /// where Command returns true.
        /// </summary>
        public static bool CommandSecondary(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
		{ 
		   if (!ProgramsF.IsUsingScOrBranchedLp()) return false;
		   	
		   switch (cutDebut) 
			{ 
				case "SetCircles: ":
				case "incorrectValue": 
					PrgEnergieTransmCMD.ActionRef transm;
                    transm._action = ProgramsF.GetA_SC<Programs.PrgEnergieTransm>();
                    if (!transm._action.installed) { return true; }
                    // This checks a different story constant from Command, and it blocks with a
                    // thought bubble but returns true.
                    var xanaAsleep = StoryConstantList.GetStoryConstant(StoryConstantType.xanaAsleep);
                    
                    if (xanaAsleep.IsOn()) { BubbleThoughtManager.ShowThought(BubbleT.qmdwn, "connexionLyokoNeeded", "="); return true; }

                    // Here a command consumed by OnCmd_MinMax returns true, whereas Command
                    // returns false.
                    if (transm._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						return true;


					// A bare head toggles between executing and closing, as in Command.
					if (cmdValues.Length == 1) { 
						transm._action.ExecuteOrClose();  
						return true; 
					}

                    // A closed program calls OnProgramClosed and returns false.
                    if (!transm._action.IsOpen(true)) {
                        GestionnaireProcedures.OnProgramClosed();
                            return false;
                        }

					// With six tokens, a numeric first argument opens a popup before any keyword
					// is matched.
					if (cmdValues.Length == 6) {
					    if (cutValeur0_isINT == true) { PopupManager.OpenPopup(TypePopup.sendToLab, "_content", null, null); return true; }
                        switch (cutValeur0)
                        {
                            case "lgXana":
                            case "":
                                // The gate is the same as in Command, but passing it sets the
                                // skidbladnir target, and a refusal returns true.
                                if (ProgramsF.GetA_SC<Programs.PrgAssemblerVehicle>().IsOpen(false) == false && VarG.skidbladnir.GetStatus() == VirtualBuild.Status.closed)
                                { transm._action.CompositeSentence("sps_AelitaPapers_france", true); return true; }
                                transm._action.SetEnergyTargetType(Programs.EnergyTargetType.skidbladnir, true);
                                return true;
                            case "noResult":
                            case "returnKey":
                            case "[X]":
                            case "Install through remote installed program in SC on ":
                                // These keywords switch to the tower target and return false.
                                transm._action.UpdateTargetType(Programs.EnergyTargetType.tower, true);
                                return false;
                            case "_":
                                // Here the test is IsActive on PrgXanaCode, not IsClosing.
                                if (ProgramsF.GetA_SC<Programs.PrgXanaCode>().IsActive()) { MSG.AffSentence_OnCurrent("eject", MSGcolor.orange); }
                                else transm._action.OnCmd_Exe();
                                return true;
                            // Any unknown six-token keyword shows a message and returns true.
                            default: MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return true; }

                    } else if (cmdValues.Length == 3) {
					
						// A first argument accepted by Territoire.IsKnown opens a popup and
						// returns true, so such a name never reaches the keyword branches below.
						if (Territoire.IsKnown(cutValeur0, true, false)) {
                                PopupManager.ShowPopup(TypePopup.offerAbandonUnit, "recomp", null, null); return true; }


						if (cutValeur0 == "_MainColor") {
						    // An unmatched second argument leaves this chain and falls to the
						    // final message of the case.
						    if (cutValeur1 == "thanksHereSoon")
							{ transm._action.ToggleTransmitMode(Programs.EnergyTransmitMode.combine, true); return false; }
							else if (cutValeur1 == "en" ) 
							{ transm._action.SetNewTransType(Programs.EnergyTargetType.tower, true);
							 transm._action.SetEnergyTransmitMode(Programs.EnergyTransmitMode.combine, true);
							  return true; }
						}
						else if (cutValeur0 == "_")
                            switch (cutValeur1)
                            {
                                // The switch is the unbraced body of this branch, so the following
                                // else-if belongs to the same if chain. For these two keywords a
                                // closed skidbladnir is rejected first; otherwise it must be
                                // docked at a tower, and the tower is taken from Tour.liste by the
                                // guide's index.
                                case "RTCam_":
                                case "VERY LOW":
                                    if (VarG.skidbladnir.GetStatus() == VirtualBuild.Status.closed) { MSG.Aff("DoFxExit", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); return false; }
                                    if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
                                    { transm._action.SetCircleTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]); }
                                    else MSG.AffMultiple(MSG.GetWord("_SelectableColor") + "elevator2D_unlocking" + MSG.GetSentence("UserReportingClient.UpdateOnEndOfFrame"), OSTarget.smartphone, MSGcolor.blue);
                                    // All three outcomes return false, including the successful
                                    // one.
                                    return false;
                                // These cases pass a scan program and a window-title key to the
                                // Circle helpers and return their result.
                                case "splash": return CircleFromSuperscan(ProgramsF.GetA_SC<Programs.PrgSuperscan>(), "nanterre", ref transm);
                                case "FULL SCREEN TO FALSE": return CircleFromMonoscan(ProgramsF.GetA_SC<Programs.PrgMonoscan>(), "EnableMaze: ", ref transm);
                                case "\n": return CircleFromUltrascan(ProgramsF.GetA_SC<Programs.PrgUltrascan>(), " - ", ref transm);

                                // This case works only on the smartphone. Only a vmap tower set as
                                // the circle returns true, and every other path returns false.
                                case "relaysResult": if (Pupitre.GetCurrentlyUsedOS() == OSTarget.smartphone)
                                    {
                                        if (Tour.GetVmapTower() != null) { transm._action.SetCircle_FromTower(Tour.GetVmapTower()); return true; }
                                        else MSG.Aff("APPEAR ", transm._action.osTarget, MSGcolor.purple);
                                    }
                                    else MSG.AffSentence("aracari", transm._action.osTarget, MSGcolor.yellow);
                                    return false;
                                // An unmatched second argument falls to the final message of the
                                // case.
                                default: break;
                            }
		               else if (cutValeur0 == "debussy")
                            switch (cutValeur1)
                            {
                                // This branch selects a tower through SelectTower with both flags
                                // false. It requires a tower dock type, the same as the circle
                                // branch.
                                case "devirt on closeTunnel GUIDECheck ":
                                case "EmbarquementCadre_Disabled":
                                    if (VarG.skidbladnir.GetStatus() != VirtualBuild.Status.closed)
                                    {
                                        if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
                                        {
                                            transm._action.SelectTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], false, false);
                                        }
                                        else MSG.AffMultiple(MSG.GetWord("asource is null in ") + "..." + MSG.GetSentence("carthage"), OSTarget.smartphone, MSGcolor.red);
                                    }
                                    else MSG.Aff("...", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                    return false;
                                // These delegate to the Select helpers with their scan programs
                                // and return the helper's result.
                                case "--": return SelectFromSuperscan(ProgramsF.GetA_SC<Programs.PrgSuperscan>(), "xanaRetrieving", ref transm);
                                case " ": return SelectFromMonoscan(ProgramsF.GetA_SC<Programs.PrgMonoscan>(), "limite de renforcemenent de l'activation de la tour atteinte", ref transm);
                                case "recapPanelsVisible": return SelectFromUltrascan(ProgramsF.GetA_SC<Programs.PrgUltrascan>(), "", ref transm);
                                
                                // On the smartphone the vmap tower is selected with both flags
                                // true. Every path here returns true, even when no tower exists or
                                // the OS differs.
                                case "playableAsset ": if (Pupitre.GetCurrentlyUsedOS() == OSTarget.smartphone)
                                {
                                    if (Tour.GetVmapTower() != null)
                                    {
                                        transm._action.SelectTower(Tour.GetVmapTower(), true, true); return true;
                                    }
                                    else MSG.Aff("piclet", transm._action.osTarget, MSGcolor.orange);
                                }
                                else MSG.Aff("dLight_day", transm._action.osTarget, MSGcolor.white);
                                    return true;
                                // SetAllTowers is called with false here, unlike the true passed
                                // in Command.
                                case "incorrectValue": transm._action.SetAllTowers(false); return true;

                                default: MSG.Aff("trying to fetch line num: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return true;
                            }
                        else { MSG.Aff("dive", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return false; }
                    }

					// The indexed form needs exactly four tokens and an empty fourth argument. The
					// territory comes from VarG.replikaParam for a keyword, or else from
					// FindByName after IsKnown.
					if (cmdValues.Length == 4 && cutValeur3 == "") {

                        Territoire territoire = null;

                        if (cutValeur1 == "attaque coeur empêchée: pas assez de chances: ")
                            territoire = VarG.replikaParam;
                        else if (Territoire.IsKnown(cutValeur1, true, true)) territoire = Territoire.FindByName(cutValeur1);

                        // The range check again runs before indexing; for example, cutValeurX2 = 1
                        // with a one-tower list reads towerList[0]. Here the tower must pass
                        // IsAvailable and the territory must pass HasOneActiveTowerReactor.
                        if (territoire != null && cutValeur2_isINT)
                        {
                            // if relocated tower status is not the one expected cancel outtage
                            if (cutValeurX2 > territoire.towerList.Count || cutValeurX2 <= 0 || !territoire.towerList[cutValeurX2 - 1].IsAvailable() || !territoire.HasOneActiveTowerReactor())
                            {
                                MSG.Aff("scanners", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink); return false;
                            }

                            // A first argument that matches no case ends with the message below.
                            switch (cutValeur0)
                            {
                                case "BitmapContent/Spritesheet/sps_AelitaPapers": transm._action.AddCombineTower(territoire.towerList[cutValeurX2 - 1], true, false); return true;
                                case "Creating user report.":
                                    // Solo mode sets the circle tower, and any other mode sets the
                                    // combine tower. Both paths return true.
                                    if (transm._action.energyTransmitMode == Programs.EnergyTransmitMode.solo)
                                    {
                                        transm._action.SetCircleTower(territoire.towerList[cutValeurX2 - 1]);
                                        return true;
                                    }
                                    transm._action.SetCombineTower(territoire.towerList[cutValeurX2 - 1]);
                                    return true;
                            }
                        }
                    }
                    // All remaining argument forms get this message and return true.
                    MSG.Aff("PushBoxAction / islocked: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); return true;
                // Heads other than the two above return false.
                default: return false;
			} 
		}


        /// <summary>
        /// Works like CircleFromScan, but it sets new tower circles and returns true on every path.
        /// Its messages and anomaly text use their own keys.
        /// </summary>
        private static bool NewCirclesFromScan(Programs.Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.ActionRef transm)
        {
            // A scan program that is not installed gets a message, and true is returned.
            if (!prg.installed) { MSG.Aff("replikaMonsterSpot", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); return true; }

            if (prg.IsOpen(false))
            {
                // The null test passes false to GetScannedTower, and the value used passes true. A
                // null result shows an anomaly window that names the scan program's window title.
                if (prg.GetScannedTower(false) != null)
                    transm._action.SetNewTowerCircles(prg.GetScannedTower(true));
                else Programs.PrgAnomaly.ShowAnomaly(MSG.GetSentence("reloadAP").Replace("[ICON_STARTMISSION]", MSG.GetWindowTitleName(windowTitleName)), "lyokoOnStartup = false: initialisation de la destruction", OSTarget.smartphone);
            }
            else MSG.AffMultiple(MSG.GetWord("</color> | ") + "aelitaPapers_sp" + MSG.GetWindowTitleName(windowTitleName) + "main" +
                MSG.GetWord("/9"), OSTarget.smartphone, MSGcolor.red);
            // This is the single exit, and it reports true whichever branch ran.
            return true;
        }
	}
}
