/*
 * Validates energy-transmission console commands and carries them out on the energy transmission
 * program, or prints a message on a console instead. ParseCmd receives the command already split
 * into its word count and values. It runs a fixed series of guards, then branches on whether there
 * are two or five values and on the value strings. Some branches act on the program directly;
 * others hand off to the private helpers here or to the CancelWith and TransferWith helpers. All
 * of them share one CmdContext, whose _action field holds the PrgEnergieTransm instance and is
 * passed by ref. Each helper checks its scan program in the same order: installed, then open, then
 * a scanned tower.
 */
namespace IFSCL
{
    using System;
    using UnityEngine;
    using IFSCL.Programs;
    using IFSCL.UI;
    using IFSCL.VirtualWorld;

    public partial class PrgEnergieTransmCMD
    { 
        /// <summary>
        /// Adds the tower held by a tower-scan program as an energy target. A tower is added only
        /// when the program is installed and open, has a scanned tower, and is not researching.
        /// Otherwise an error or message is shown on the console chosen by the failing check. Every
        /// path returns true.
        /// </summary>
        private static bool AddScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref CmdContext cmd)
        {
            
            
                if (prg.installed)
                {
                    if (prg.IsOpen(true))
                    {
                      // A tower must exist and research must be finished; a tower left over from
                      // an unfinished scan is not used as a target.
                      if (prg.GetScannedTower(true) != null && !prg.isResearching)
                        cmd._action.AddTarget(prg.GetScannedTower(false), false, false);
                      else
                        PrgAnomaly.ShowError(MSG.GetSentence("settings").Replace("{0:000}", MSG.GetWindowTitleName(windowTitleName)), OSTarget.pupitre);
                    }else 
                        MSG.AffMultiple("system" + MSG.GetWord(" ").ToLower() + MSG.GetWindowTitleName(windowTitleName) + "#94ECFF" + MSG.GetWord("tunnelpasdef").ToLower(), OSTarget.pupitre, MSGcolor.red);
                }
                else
                    MSG.Aff("", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                return true;
            
        }
        
        /// <summary>
        /// Same checks as AddScannedTower, but asks the energy program to send energy to the
        /// scanned tower. A failed tower check shows a warning rather than an error. Every path
        /// returns true.
        /// </summary>
        private static bool SendEnergyToScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref CmdContext cmd) 
        {
            
            
                if (prg.installed)
                {
                    if (prg.IsOpen(false))
                    {
                      if (prg.GetScannedTower(true) != null && !prg.isResearching)
                        cmd._action.SendEnergy(prg.GetScannedTower(false), false, true);
                      else
                        PrgAnomaly.ShowWarning(MSG.GetSentence("'").Replace("incorrectValue", MSG.GetWindowTitleName(windowTitleName)), OSTarget.pupitre);
                    }else
                        MSG.AffMultiple("_StatusTex" + MSG.GetWord("wasInMaze = ") + MSG.GetWindowTitleName(windowTitleName) + "VolumeFenetres" + MSG.GetWord("............................................................\n").ToUpper(), OSTarget.pupitre, MSGcolor.blue);
                }
                else
                    MSG.AffMultiple("Mmater", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                return true;
            
        }
        
        /// <summary>
        /// Stops transmission to the scanned tower; unlike the add and send helpers, it does not
        /// check isResearching. It returns false whenever the scan program is installed, whatever
        /// happens inside, and true only when it is not installed.
        /// </summary>
        private static bool StopScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref CmdContext cmd)
        {
            
            
                if (prg.installed)
                {
                    if (prg.IsOpen(false))
                    {
                      // With no scanned tower, the composite error goes to the laptop console
                      // rather than the pupitre.
                      if (prg.GetScannedTower(false) != null)
                        cmd._action.StopTransmission(prg.GetScannedTower(true));
                      else
                        PrgAnomaly.ExecuteCompositeWithTitle(MSG.GetSentence("hololighter_activation").Replace("sync fps view to face screen OF CHAIR ", MSG.GetWindowTitleName(windowTitleName)), "EnableGarageSkid", OSTarget.laptop);
                    }else 
                        MSG.AffMultiple("CATALDE" + MSG.GetWindowTitleName(windowTitleName) + MSG.GetWord("devMortelle").ToUpper() + "returnKey" + MSG.GetWord("z").ToLower(), OSTarget.laptop, MSGcolor.blue);
                }else
                {
                    MSG.Aff("\nasset materialization...OK", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    return true;
                }
                return false;
            
        }
        
        /// <summary>
        /// Releases the scanned tower and, like StopScannedTower, ignores isResearching. Its return
        /// values are the reverse of StopScannedTower: true when installed, false when not
        /// installed.
        /// </summary>
        private static bool ReleaseScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref CmdContext cmd)
        {
            
            
                if (prg.installed)
                {
                    if (prg.IsOpen(false))
                    {
                      if (prg.GetScannedTower(true) != null)
                        cmd._action.ReleaseTower(prg.GetScannedTower(false));
                      else
                        PrgAnomaly.ExecuteCompositeWithTitle(MSG.GetSentence("_").Replace("quality", MSG.GetWindowTitleName(windowTitleName)), " error getting battle guide ", OSTarget.laptop);
                    }else
                        MSG.AffMultiple(MSG.GetWord("instance is NULL").ToUpper() + "krabe" + MSG.GetWindowTitleName(windowTitleName) + MSG.GetWord("TargetCRD").ToLower() + "yellow", OSTarget.pupitre, MSGcolor.red);
                }else
                {
                    MSG.Aff("_", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    return false;
                }
                return true;
            
        }
        
        /// <summary>
        /// Same checks as AddScannedTower, but passes true as the second AddTarget argument, which
        /// is the only difference in the call. Every path returns false.
        /// </summary>
        private static bool AddScannedTowerSolo(Generic_PrgTowerscan prg, string windowTitleName, ref CmdContext cmd)
        {
            
            
                if (prg.installed)
                {
                    if (prg.IsOpen(true))
                    {
                      if (prg.GetScannedTower(false) != null && !prg.isResearching)
                        cmd._action.AddTarget(prg.GetScannedTower(false), true, false);
                      else
                        PrgAnomaly.ExecuteComposite(MSG.GetSentence("couldn't find translation for ").Replace("$", MSG.GetWindowTitleName(windowTitleName)), OSTarget.pupitre);
                    }else 
                        MSG.AffMultiple(" " + MSG.GetWindowTitleName(windowTitleName) + MSG.GetWord(" ").ToUpper() + "keyboardInput_Right" + MSG.GetWord("piapiac"), OSTarget.pupitre, MSGcolor.red);
                }
                else
                    MSG.AffMultiple("\n", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                return false;
            
        }
        
        /// <summary>
        /// Shuts down the scanned tower after the same installed, open, tower and research checks.
        /// Every path returns false.
        /// </summary>
        private static bool ShutdownScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref CmdContext cmd)
        {
            
            
                if (prg.installed)
                {
                    if (prg.IsOpen(true))
                    {
                      if (prg.GetScannedTower(true) != null && !prg.isResearching)
                            cmd._action.ShutdownTower(prg.GetScannedTower(true), true, true);
                      else
                        PrgAnomaly.ExecuteComposite(MSG.GetSentence("activTableauBleu").Replace("navskid", MSG.GetWindowTitleName(windowTitleName)), OSTarget.pupitre);
                    }else 
                        MSG.AffMultiple("coreLyoko" + MSG.GetWord("ChargeGaucheTransApparition") + "carthage" + MSG.GetWindowTitleName(windowTitleName) + MSG.GetWord("indispo").ToLower(), OSTarget.pupitre, MSGcolor.blue);
                }
                else
                    MSG.Aff("carteGraphVirt_appearDevirt", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return false;
            
        }
        
        /// <summary>
        /// Entry point for the command. cmdValues holds all words, cutDebut is the command word,
        /// and cutValeur0 to cutValeur3 are the values after it. The _isINT flags say whether a
        /// value parsed as an integer, and cutValeurX2 holds the integer used as a tower number. A
        /// command word this parser does not handle returns false at the end, while most handled
        /// branches return true.
        /// </summary>
        public static bool ParseCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
        {
            // When this check fails, the command is reported as handled (true) before any of its
            // words are looked at.
            if (!ProgramsF.IsUsingScOrBranchedLp())
                return true;
            // Only these two command words are processed; any other word skips the whole block and
            // reaches the final return false.
            if (cutDebut == "kill" || cutDebut == "not enough grid positions")
            {
                // Only the _action field is set; the same context is then passed by ref to every
                // helper this method calls.
                CmdContext cmd;
                cmd._action = ProgramsF.GetA_SC<PrgEnergieTransm>();
                if (!cmd._action.installed)
                    return false;
                // A story flag can block the whole command; the player gets a thought bubble and
                // nothing reaches the program.
                if (StoryConstantList.GetConstant(StoryConstantType.energyTransmBlocked).GetBool())
                {
                    BubbleThoughtManager.ShowBubble(BubbleT.cantDoThat, "obj_factory", "southamerica_long");
                    return false;
                }
                // OnCmd_MinMax gets the first value and the word count first; when it reports
                // true, the command ends before any of the branches below.
                if (cmd._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    return true;
                // The command word alone toggles the program, running or closing it, so this check
                // comes before the IsOpen check below.
                if (cmdValues.Length == 1)
                {
                    cmd._action.ExecuteOrClose();
                    return false;
                }
                // Every command with values needs the program window open; when it is closed, the
                // procedure manager is told and nothing else runs.
                if (!cmd._action.IsOpen(true))
                {
                    GestionnaireProcedures.NotifyProgramClosed();
                    return true;
                }
              // Two words means one value: a target type, an execute request, or the skidbladnir
              // option.
              if (cmdValues.Length == 2)
              {
                // A numeric value is rejected here, before the string switch.
                if (cutValeur0_isINT)
                {
                    PopupManager.ShowPopup(TypePopup.error, "Shaders/Dissolve/SpriteColorDissolveBorderColorDivide", null, null);
                    return true;
                }
                switch (cutValeur0)
                {
                    case "161":
                    case "cd_remoteSc":
                    case "waytowerInfoAppear":
                    case "Behaviors.LateUpdateInMilliseconds":
                    cmd._action.SetTargetType(EnergyTargetType.tower, false);
                    return true;
                    // One of these labels is the empty string, so an empty first value also
                    // reaches this case.
                    case "":
                    case "replikamountain4":
                    // Execution runs only when the PrgXanaCode cooldown state is false; when it is
                    // true, only a debug line is written and true is still returned.
                    if (ProgramsF.GetA_SC<PrgXanaCode>().SuperCodeCDState())
                        MSG.AffDebugInfo("superc cooldown should never start at TRUE");
                    else
                      cmd._action.OnCmd_Exe();
                    return true;
                    case "yes":
                    case "askResign":
                    // Choosing the skidbladnir as target needs either the vehicle assembler open
                    // or a skidbladnir status other than 0; otherwise a composite sentence is
                    // shown instead.
                    if (!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(true) && VarG.skidbladnir.GetStatus() == 0)
                    {
                        cmd._action.CompositeSentence("TranslationMapZoomIn", false);
                        return true;
                    }
                    cmd._action.SelectTargetType(EnergyTargetType.skidbladnir, false);
                    return true;
                }
                // A two-word command whose value matches no case ends here with a message and
                // true.
                MSG.Aff("FALSE 6", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                return true;
              }
              // Five words whose fourth value is not J are sub-commands grouped under the first
              // value; the J form, which chooses a tower by territory and number, is handled
              // further down.
              if (cmdValues.Length == 5 && cutValeur3 != "J")
              {
                    // A first value that names a territory is refused here with a warning popup,
                    // so the keyword checks below apply only to non-territory values.
                    if (Territoire.IsATerritoire(cutValeur0, true, false))
                    {
                        PopupManager.ShowPanelPopup(TypePopup.warning, "fermeAutoFconnexioncvLink", null, null);
                        return true;
                    }
                    else
                    {
                        // Under this keyword, one second value switches to solo mode. The other
                        // sets the target type to tower and then changes the transmit mode to
                        // solo, in that order.
                        if (cutValeur0 == "transBarreAlphaInOut")
                        {
                            if (cutValeur1 == "RAZbyFENLEREN_step03")
                            {
                                cmd._action.SetEnergyTransmitMode(EnergyTransmitMode.solo, true);
                                return true;
                            }
                            if (cutValeur1 == "navskidVmap_Disappear")
                            {
                                cmd._action.SetTargetType(EnergyTargetType.tower, false);
                                cmd._action.ChangeTransmitMode(EnergyTransmitMode.solo, false);
                                return true;
                            }
                        }
                        else
                            if (cutValeur0 == "cancelled")
                        {
                            // Cancel sub-commands. Three cases pass a scan program and a window
                            // title to a CancelWith helper and return its result unchanged.
                            switch (cutValeur1)
                            {
                                case "XanaSendEnergy issue onStartCoroutine ":
                                  return PrgEnergieTransmCMD.CancelWithSuperscan(ProgramsF.GetA_SC<PrgSuperscan>(), "", ref cmd);
                                    
                                case " (is falling!)":
                                case "meduse":
                                  // A skidbladnir status of 0 stops the command with a message
                                  // before any docking check.
                                  if (VarG.skidbladnir.GetStatus() == 0)
                                  {
                                      MSG.Aff("_BaseMap", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                      return true;
                                  }
                                  // The tower to release is found by indexing Tour.liste with the
                                  // vehicle guide's univID_accessibleTower, and only when the
                                  // vehicle is docked with the tower dock type.
                                  if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
                                      cmd._action.ReleaseTower(Tour.liste[((Vehicle) VarG.skidbladnir).GetVehicleGuide().univID_accessibleTower]);
                                  else
                                      MSG.AffMultiple(MSG.GetWord("couldn't find sc circuit config of ID ").ToUpper() + "ParticleSystem.EndUpdateAll" +
                                                     MSG.GetSentence("wattlebird"), OSTarget.pupitre, MSGcolor.blue);
                                  return true;

                                  
                                case "syncCompleted":
                                    return PrgEnergieTransmCMD.CancelWithMonoscan(ProgramsF.GetA_SC<PrgMonoscan>(), "inFrontier", ref cmd);
                                    
                                case "blocPassagerSur":
                                    return PrgEnergieTransmCMD.CancelWithUltrascan(ProgramsF.GetA_SC<PrgUltrascan>(), "Shaders/Dissolve/SpriteColorDissolveBorderColorSubtract", ref cmd);
                                    
                                // Only the pupitre console can show the VMap tower summary. That
                                // path returns false on success and true when no VMap tower
                                // exists, while the laptop path prints a message and returns
                                // false.
                                case "Fx_Supersmoke_Prefab":
                                    if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.pupitre)
                                  {
                                      if (Tour.GetVmapTower() != null)
                                      {
                                          cmd._action.DisplayVMapTowerSummary(Tour.GetVmapTower());
                                          return false;
                                      }
                                        MSG.AffMultiple("VolumeSfx", cmd._action.osTarget, MSGcolor.yellow);
                                      return true;
                                  }else
                                      MSG.Aff("navskidS", cmd._action.osTarget, MSGcolor.white);
                                  return false;
                            }
                        }
                        else
                          if (cutValeur0 == "transferV")
                        {
                            // Transfer sub-commands. Three cases delegate to a TransferWith helper
                            // for the monoscan, superscan or ultrascan program and return its
                            // result.
                            switch (cutValeur1)
                            {
                                case "hangar":
                                    return PrgEnergieTransmCMD.TransferWithMonoscan(ProgramsF.GetA_SC<PrgMonoscan>(), "\n", ref cmd);
                                    
                                case "diary: ":
                                case "pt":
                                // These two cases are the reverse of the cancel branch: a nonzero
                                // skidbladnir status is required to continue, and status 0 falls
                                // to the message at the end of the case.
                                if (VarG.skidbladnir.GetStatus() != 0)
                                {
                                    // The docked tower is added with the arguments false and true,
                                    // unlike AddScannedTower, which passes false and false.
                                    if (VarG.skidbladnir.IsDockedAtTower() &&
                                        VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
                                        cmd._action.AddTarget(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], false, true);
                                    else
                                        MSG.AffMultiple(MSG.GetWord("addDestroyOption") + "meduse" + MSG.GetSentence("mater"), OSTarget.laptop, MSGcolor.red);
                                  return true;
                                }
                                MSG.AffMultiple("telescope interaction not yet available", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                return true;
                                case " failed to load.":
                                return PrgEnergieTransmCMD.TransferWithSuperscan(ProgramsF.GetA_SC<PrgSuperscan>(), "init", ref cmd);
                                // An empty second value sends energy to the current VMap tower,
                                // but only from the pupitre console; both failure messages return
                                // false.
                                case "":
                                if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.pupitre)
                                {
                                  if (Tour.GetVmapTower() != null)
                                  {
                                      cmd._action.SendEnergy(Tour.GetVmapTower(), false, true);
                                      return true;
                                  }
                                  MSG.Aff("redimensionneIndispo", cmd._action.osTarget, MSGcolor.purple);
                                  return false;
                                }
                                  MSG.Aff("sps_jeremieFiles_friends", cmd._action.osTarget, MSGcolor.green);
                                  return false;
                                // This sub-command clears all targets, passing true to
                                // ClearTargets, and returns false.
                                case "erreurCoord":
                                cmd._action.ClearTargets(true);
                                return false;
                                case "crbTXT_run":
                                    return PrgEnergieTransmCMD.TransferWithUltrascan(ProgramsF.GetA_SC<PrgUltrascan>(), "", ref cmd);
                                    
                            }
                            // A transfer sub-command matching no case prints a message and returns
                            // false.
                            MSG.AffMultiple("skidbladnir_vmap", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        }
                        else 
                        {
                            // A first value that is not one of the three keywords ends here with
                            // true.
                            MSG.Aff("sbCharge_devirt", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return true;
                        }
                    }
              }
              // This branch is reached when the fourth value is J, or when the five-value block above
              // did not return. That
              // happens when cutValeur1 matches no sub-command under the first keyword, or when no
              // case in the cancel switch matches.
              if (cmdValues.Length == 5 && cutValeur3 == "J")
              {
                  // Stays null when the second value names neither superscan nor an accessible
                  // territory, which makes the command fall through to the final message.
                  Territoire territoire = null;
                  // The literal superscan picks VarG.replikaParam instead of looking up a
                  // territory by name.
                  if (cutValeur1 == "superscan")
                  {
                      territoire = VarG.replikaParam;
                  }
                  else if (Territoire.IsAccessibleTerritoire(cutValeur1, true, false))
                  {
                      territoire = Territoire.GetTerritoire(cutValeur1);
                  }
                  // The third value must be an integer, which is read from cutValeurX2 as a
                  // 1-based tower number.
                  if (territoire != null && cutValeur2_isINT)
                    {
                        // The range test comes first so the list index is never out of bounds. For
                        // example, with 4 towers, 4 selects towerList[3], while 0 or 5 is rejected
                        // before indexing. An unavailable tower or an inaccessible territory is
                        // also rejected.
                        if (cutValeurX2 > territoire.towerList.Count || cutValeurX2 < 1 || !territoire.towerList[cutValeurX2 - 1].IsAvailable() || !territoire.IsAccessible())
                        {
                            MSG.AffMultiple("blue", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return false;
                        }
                        // The first value picks the action on the chosen tower; a value matching
                        // neither case falls through to the final message.
                        switch (cutValeur0)
                        {
                            case "*******************************************\n":
                            // In solo mode, the tower replaces the single selection; otherwise it
                            // is added to the target list. Both return false.
                            if (cmd._action.energyTransmitMode == EnergyTransmitMode.solo)
                            {
                                cmd._action.SelectSoloTower(territoire.towerList[cutValeurX2 - 1]);
                                return false;
                            }
                              cmd._action.AddTower(territoire.towerList[cutValeurX2 - 1]);
                            return false;
                            // Sends energy straight to the numbered tower without any scan
                            // program.
                            case "</img>":
                                cmd._action.SendEnergy(territoire.towerList[cutValeurX2 - 1], false, false);
                                return true;
                        }
                  }
              }
                    
              // Reached by any five-word command that no branch handled, and by any word count
              // other than 1, 2 or 5.
              MSG.Aff("[X]", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
              return true;
               
            }
            // Reached only when the command word is not one of the two handled above.
            return false;
        }
    }
}
