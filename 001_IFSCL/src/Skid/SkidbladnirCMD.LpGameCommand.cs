/*
 * Interprets one typed console command for the Skidbladnir vehicle and its transfer program, and
 * returns a bool to the caller. It first checks that SC or a branched LP is in use and that the
 * skid control program is installed on SCos, then switches on the command's first token. One token
 * group drives the vehicle directly through VarG.skidbladnir and the SC programs, branching on
 * word count (one, two, three or five words) and on vehicle status. The other group fetches
 * PrgSkidTrans from LPos and falls through to the passenger and boarding-mode section after the
 * switch. Unknown first tokens return true at once.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using System;
using UnityEngine.SceneManagement;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using DG.Tweening;
using Cinemachine;

namespace IFSCL.Skid
{
  public partial class SkidbladnirCMD
  {
    /// <summary>
    /// cmdValues is only read for its Length; the words arrive pre-split as cutValeur0 and
    /// cutValeur1, and cutValeurX1 and cutValeurX2 are read only when the matching _isINT flag is
    /// set.
    /// </summary>
    public static bool LP_GameCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
    {
      // Returns true before any other check when neither SC nor a branched LP is in use, so the
      // installation test below is skipped in that case.
      if (!ProgramsF.IsUsingScOrBranchedLp())
        return true;
      // Without PrgSkidControl installed on SCos, every command that gets past the first check
      // returns false.
      if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SCos).installed)
        return false;
      // Assigned only by the first case group; every other case returns inside the switch, so the
      // code after the switch always works on the LPos transfer program.
      PrgSkidTrans programSafe;
      switch (cutDebut)
      {
        case "<":
        case "TryOpenCommunication for navskid of ":
          programSafe = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.LPos);
          // OnCmd_MinMax gets the first word and the word count; when it returns true the method
          // returns false without reaching the passenger section.
          if (programSafe.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            return false;
          break;
        case "overboard":
        case "redimensionneIndispo":
          // Single-word form: if the control window is already open, it closes both that window
          // and the docking field and returns true; otherwise it acts on vehicle status and
          // returns false whatever happens.
          if (cmdValues.Length == 1)
          {
            if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
            {
              ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
              ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
              return true;
            }
            // A linked vehicle opens the control window and runs the docking field only when the
            // control graph is anomaly-free; otherwise it raises an anomaly query whose key
            // depends on whether the last registered sector's superc is an Aelita sector.
            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.linked)
            {
              if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsAnomalyFree())
              {
                ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                ProgramsF.GetA_SC<PrgSkidDockingField>().Run();
              }
              else if (VarG.skidbladnir.lastRegisteredSector.superc.IsAelitaSector())
                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery(":");
              else
                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("backUpVehicle");
            }
            else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
            {
              // When the vehicle is not created, only the docking field is toggled, and only if
              // the control graph reports it can be opened; any other status prints a red message
              // on LPos.
              if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
              {
                ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
              }
              else
              {
                if (VarG.skidbladnir.lastRegisteredSector.superc.IsAelitaSector())
                  ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("finished");
                else
                  ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("_trueOrFakeBuildCodeNum");
              }
            }
            else
              MSG.AffMultiple(MSG.GetWord("arriveMinutes"), OSTarget.LPos, MSGcolor.red);
            return false;
          }
          if (cmdValues.Length >= 0)
          {
            // A first word that names a module by name or shortcut is toggled on the panel only in
            // the two-word form; with other word counts nothing happens and the method ends at the
            // final return false.
            if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
            {
              SkidModule skidModule = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
              if (cmdValues.Length == 2)
                SkidPanelManager.instance.ToggleModule(skidModule);
            }
            else
            {
              // The five-word form acts only while the vehicle is in creation and its linked guide
              // has no transition under way; first words other than the two listed do nothing, and
              // a transition under way prints a message on SCos.
              if (cmdValues.Length == 5)
              {
                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                {
                  if (VarG.skidbladnir.linkedLGuide.lgTransition == LGtransitionState.none)
                  {
                    switch (cutValeur0)
                    {
                      case "tunnelSector":
                        VarG.skidbladnir.Devirtualiser(DematerOriginType.RTTP);
                        break;
                      case "navskidP":
                        VarG.skidbladnir.DoOverallCheckup();
                        break;
                    }
                    return false;
                  }
                  MSG.AffMultiple(MSG.GetWord("red") + "indispo" + MSG.GetSentence("ONDESTROY pauseInstance"), OSTarget.SCos, MSGcolor.blue);
                  return false;
                }
                return false;
              }
              // The two-word form needs the vehicle virtualized with raw power working; the first
              // word then selects autopilot, speed, docking, current, tunnel or destination
              // handling, tested in this order.
              if (cmdValues.Length == 2)
              {
                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.virtualized && VarG.skidbladnir.rawPowerState == RawPowerState.working)
                {
                  if (cutValeur0 == "cg_" || cutValeur0 == "cannot find close core passage for skid")
                  {
                    if (cutValeur1 == "oilbird")
                    {
                      // Engages only when autopilot is off and CanEngageAutopilot allows it; if
                      // autopilot is already on, nothing happens, and true is returned either way.
                      if (!VarG.skidbladnir.autopilot)
                      {
                        if (!VarG.skidbladnir.CanEngageAutopilot())
                          MSG.AffMultiple("7", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        else
                          Skidbladnir.instance.TryNavSkidStar(false);
                      }
                      return true;
                    }
                  }
                  if (cutValeur0 == "red" || cutValeur0 == "HideHoloscan called")
                  {
                    if (cutValeur1 == " - TryFastConnexion FAILED")
                    {
                      // Mirrors the branch above: TryNavSkidStar(false) is called only if
                      // autopilot is on.
                      if (VarG.skidbladnir.autopilot)
                        Skidbladnir.instance.TryNavSkidStar(false);
                      return true;
                    }
                  }
                  if (cutValeur0 == "seaV ne devrait pas utiliser SetInTunnel" && cutValeur1_isINT)
                  {
                    // Speed changes are refused during a battle, while a battle is starting, or
                    // when there is no driver aboard.
                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                    {
                      MSG.Aff("indispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                      return false;
                    }
                    // The accepted range is -2 to 162 inclusive, so 162 reaches TryChangeSpeed
                    // while 163 or -3 print the red message instead.
                    if (cutValeurX1 < -2 || cutValeurX1 > 162)
                      MSG.Aff(MSG.GetWord("StartCC "), Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    else
                      VarG.skidbladnir.TryChangeSpeed(cutValeurX1, false);
                    return false;
                  }
                  // This integer test must stay ahead of the empty-word block below, which also
                  // matches an empty first word and would otherwise take numeric second words as
                  // well.
                  if (cutValeur0 == "" && cutValeur1_isINT)
                  {
                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                    {
                      MSG.Aff(" is lower or equal to damageRange of module: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                      return true;
                    }
                    // Float division scales the typed number against 923: 0 sets speed 0, 923 sets
                    // SkidTurbohelix.maxTargetSpeed, and 461 gives just under half of it.
                    VarG.skidbladnir.turboHelix.SetEnginesSpeed(cutValeurX1 / 923f * SkidTurbohelix.maxTargetSpeed, true, false);
                    return true;
                  }
                  if (cutValeur0 == "")
                  {
                    // A battle blocks docking and dispatching, but a missing driver does not; the
                    // driver check applies only to the current maneuvers in the default branch.
                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                    {
                      MSG.Aff("limite", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                      return true;
                    }
                    switch (cutValeur1)
                    {
                      case "cannot find charaBaseString from ":
                      case " - ":
                      case "book_mobyDick":
                        if (!VarG.skidbladnir.TryDock())
                          MSG.Aff("openInv", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        return true;
                      case "init game parameters":
                      case "central":
                      case "dsmap":
                        // ForceDispatching receives four fixed flags; when it returns false an
                        // orange message is shown, and this branch returns false where docking
                        // returns true.
                        if (!VarG.skidbladnir.ForceDispatching(false, false, true, true))
                          MSG.Aff("gardien", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                        return false;
                      default:
                        if (!VarG.skidbladnir.IsThereDriver())
                        {
                          MSG.Aff(" on OS ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                          return true;
                        }
                        // Enter, leave, align and dive each print a message only when their Try
                        // call fails; unmatched words return false silently.
                        switch (cutValeur1)
                        {
                          case "hyperscanCannotLocateUntilReset":
                          case "researchXInProgress":
                            if (!VarG.skidbladnir.TryEnterCurrent())
                              MSG.Aff("</c>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;
                          case "cloneErreur2":
                          case "baseCollider not found for ":
                            if (!VarG.skidbladnir.TryLeaveCurrent())
                              MSG.Aff("SupersmokeAelita", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return false;
                          case "Turn to InvisibleCursor":
                          case "\n":
                            if (!VarG.skidbladnir.TryAlignCurrent())
                              MSG.Aff(" ENDED-----------------------", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            return false;
                          case "[NAME]":
                          case "<img>":
                            if (!VarG.skidbladnir.TryDive())
                              MSG.Aff("ms", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            return true;
                          default:
                            return false;
                        }
                    }
                  }
                  // From here on, only the first word listed here is handled; any other two-word
                  // command returns false.
                  if (cutValeur0 != "...")
                    return false;
                  if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                  {
                    MSG.Aff("Hospital", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    return true;
                  }
                  Debug.Log("Sprite ");
                  // A numeric second word is passed as a tunnel number to TryGoToTunnel; named
                  // destinations follow.
                  if (cutValeur1_isINT)
                  {
                    if (!VarG.skidbladnir.TryGoToTunnel(cutValeurX1))
                      MSG.Aff("\nend type virtual_structure", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                    return false;
                  }
                  // A territory name is used only if VarG.scLyoko controls it, and VarG.carthage
                  // goes through TryGoToPassage instead of a tunnel; a territory with any other
                  // controller falls through to the word switch below.
                  Territoire territoire = Territoire.GetTerritoire(cutValeur1);
                  if ((UnityEngine.Object) territoire != (UnityEngine.Object) null && (UnityEngine.Object) territoire.GetControler() == (UnityEngine.Object) VarG.scLyoko)
                  {
                    if ((UnityEngine.Object) territoire == (UnityEngine.Object) VarG.carthage)
                      VarG.skidbladnir.TryGoToPassage();
                    else
                      VarG.skidbladnir.TryGoToTunnel(Territoire.GetTerritoire(cutValeur1));
                    return false;
                  }
                  // These moves ignore the results of their Try calls and return true, and
                  // unmatched words also return true.
                  switch (cutValeur1)
                  {
                    case "NOTFOUND":
                      VarG.skidbladnir.TryReachCloser();
                      return true;
                    case ") in ":
                    case "dLight_red":
                      VarG.skidbladnir.TryGoToPassage();
                      return true;
                    case "":
                    case " not yet supported by compiler":
                      VarG.skidbladnir.TryGoToDigitalSea();
                      return true;
                    default:
                      return true;
                  }
                }
                // Reached when the vehicle is not virtualized or its power is not working: these
                // first words pass cutDebut and the second word to PrgVirtualBuilder as an energy
                // value.
                if (cutValeur0 == "<cb>" || cutValeur0 == "leftKey")
                {
                  ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutDebut, VirtualBuildValue.energy, cutValeur1, "<line-indent=29>matrixinfinite</line-indent>\n");
                  return false;
                }
                return false;
              }
              // This matches the three-word form, and it then needs the vehicle
              // in destruction with power idle. It uses the third word's integer, not the
              // second's.
              if (cmdValues.Length == 3)
              {
                Debug.Log(cutValeur0 + "  " + cutValeur1 + "  " + cutValeur2_isINT + "descendreVehiculeWasInTour");
                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction && VarG.skidbladnir.rawPowerState == RawPowerState.idle)
                {
                  // Passes when the first word differs from the literal checked here or the second
                  // word is one of the three listed values, and in both cases the third word must
                  // parse as an integer.
                  if ((cutValeur0 != "hideOverlay" || cutValeur1 == "_AlbedoColor" || cutValeur1 == "<color=orange>Disconnect Virtual Shell: " || cutValeur1 == MSG.GetWord("VolumeMusique")) && cutValeur2_isINT)
                  {
                    // Besides a battle, an empty vehicle (IsFullyEmpty) blocks the tunnel move
                    // here, whereas the two-word route checks for a driver instead.
                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                    {
                      MSG.Aff("close", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                      return false;
                    }
                    if (!VarG.skidbladnir.TryGoToTunnel(cutValeurX2))
                      MSG.AffMultiple("replikasMap3D = ok", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                    return false;
                  }
                  // A failed word test returns true, while a status mismatch falls through to the
                  // return false below.
                  return true;
                }
              }
              else
                return false;
            }
          }
          return false;
        default:
          return true;
      }
      // Zero words toggles the transfer program and returns false before the open-program, mission
      // and word checks apply.
      if (cmdValues.Length == 0)
      {
        programSafe.ExecuteOrClose();
        return false;
      }
      // Every later form needs the program open and a mission started, checked in that order with
      // a separate message for each.
      if (!programSafe.IsOpen(false))
      {
        GestionnaireProcedures.ErrorProgramClosed();
        return true;
      }
      if (!MissionManager.started)
      {
        MSG.Aff_OnCurrent("LOOSE MATER CODES", MSGcolor.orange);
        return true;
      }
      if (cmdValues.Length == 1)
      {
        if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
        {
          // A passenger must be known from SC and available in game, and may be neither
          // VarG.jeremie nor VarG.taldalor. Failing any of these prints one generic message.
          if (LyokoGuerrier.FindByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.FindByName(cutValeur0) != VarG.taldalor)
          {
            // While embarquement mode is active, naming a warrior only shows a sentence; the
            // passenger is neither added nor refused.
            if (programSafe.skidTransMode == SkidTransMode.embarquement)
              programSafe.AffSentence("silktail", MSGcolor.cyan);
            else if (programSafe.CanAddPassenger(LyokoGuerrier.GetByName(cutValeur0)))
            {
              programSafe.AddPassenger(LyokoGuerrier.GetByNameOrAlias(cutValeur0));
              // The sentence's placeholder token is replaced by the warrior's nomTraduit before
              // display.
              programSafe.AffMultiple(MSG.GetSentence("AUDIO: Started").Replace("Base Layer", LyokoGuerrier.GetByNameOrAlias(cutValeur0).nomTraduit), MSGcolor.blue);
            }
            else
            {
              // The program is told about the refused warrior, and a sentence with the warrior's
              // nomTraduit substituted is printed in red.
              programSafe.RefusePassenger(LyokoGuerrier.GetByName(cutValeur0));
              programSafe.AffMultiple(MSG.GetSentence("notAvailableViaRemote").Replace("dowitcher", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
            }
            return false;
          }
          MSG.Aff("lyokoGuide_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
          return false;
        }
        // The other single words drive the transfer mode: cancel, confirm, execute, ask, reset,
        // and boarding or unboarding.
        switch (cutValeur0)
        {
          case "</c>":
          case "diaryfranz":
            // With no mode active there is nothing to cancel, so a sentence is shown; otherwise
            // CancelMode runs.
            if (programSafe.skidTransMode == SkidTransMode.nothing)
              programSafe.AffSentence("fr", MSGcolor.orange);
            else
              programSafe.CancelMode();
            return false;
          case "{0}: {1}%":
            // Confirming needs an active mode, and both outcomes return true.
            if (programSafe.skidTransMode != SkidTransMode.nothing)
            {
              programSafe.ConfirmMode();
              return true;
            }
            programSafe.AffSentence("_Color", MSGcolor.yellow);
            return true;
          case "elevatorDoor_AlreadyInUse":
            programSafe.OnCmd_Exe();
            return false;
          case "SET SELECTED METEOR = ":
          case "dLight_night":
          case "ok":
          case "incorrectValue":
            Debug.Log("_DissolveFresnel");
            // Asks for embarquement through AskMode, whereas the Replika-gated words below call
            // TrySetMode.
            programSafe.AskMode(SkidTransMode.embarquement, false);
            return false;
          case "illadopsis":
          case "loaded LG REF LIFES : ":
          case "":
          case "ConsoleCodeAnm":
            // Resets the mode to nothing, passing true as the second argument.
            programSafe.SetMode(SkidTransMode.nothing, true);
            return false;
          case "a":
          case "engage":
          case "currentBattleGuide is NULL":
          case "navskidS":
            // Boarding and unboarding are allowed only while the vehicle is in Replika; outside
            // it, an anomaly naming the mode is raised instead.
            if (VarG.skidbladnir.IsInReplika())
              programSafe.TrySetMode(SkidTransMode.embarquement, false);
            else
              programSafe.CompositeAnomaly(AnomalyString.embarquementOutOfReplika);
            return true;
          case "vehicle is virted inside digital sea (below sea line), so the lyokowarrior cannot go on it":
          case "#D46D43":
          case "skidbladnir":
          case ": ":
          case "profile":
            if (VarG.skidbladnir.IsInReplika())
              programSafe.SetMode(SkidTransMode.debarquement, true);
            else
              programSafe.CompositeAnomaly(AnomalyString.debarquementOutOfReplika);
            return false;
          default:
            // Unknown single words print a message and return false.
            MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
            return false;
        }
      }
      // Two or more words in the transfer section do nothing and return true.
      return true;
    }
  }
}
