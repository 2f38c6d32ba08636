/*
 * Handles a builder console command, but only under the XANA OS and only once the builder program
 * is installed. When cutDebut names a known buildable, a switch on cutValeur0 picks a branch. Each
 * branch checks whether the builder window is open and how many values came in, then submits,
 * queues or sends the value, or prints a message; if the window is shut, a GestionnaireProcedures
 * routine runs instead. Otherwise, only two fixed cutDebut values go on, through a story-constant
 * guard, a no-value toggle, an open-window check and OnCmd_MinMax, to a second switch for exactly
 * five values. Each path returns its own fixed true or false.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
  public partial class PrgVirtualBuilderCMD
  {
    public static bool OnCommand(
      string[] cmdValues,
      string cutDebut,
      string cutValeur0,
      string cutValeur1,
      string cutValeur2,
      bool cutValeur0_isINT,
      bool cutValeur1_isINT,
      bool cutValeur2_isINT,
      bool cutValeur3_isINT,
      int cutValeurX0,
      int cutValeurX1,
      int cutValeurX2,
      int cutValeurX3)
    {
      // Under any other OS this returns false at once, so nothing below runs.
      if (Pupitre.GetCurrentlyUsedOS() != OSTarget.XANA)
        return false;
      // This one instance is shared by every branch of the first switch; the later checks fetch
      // the builder again through the same call.
      PrgVirtualBuilder vCommandEqual = ProgramsF.GetA_SC<PrgVirtualBuilder>();
      // If the builder is not installed, the method returns true without reaching either dispatch.
      if (!vCommandEqual.installed)
        return true;
      // The first dispatch runs only if VirtualBuild finds a buildable named cutDebut. A
      // sub-command that matches no case drops through to the checks after this block.
      if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 0)
      {
        switch (cutValeur0)
        {
          case "COMMAND NOT FOUND ":
          case "etransf":
          case "\ndo j = 1, chunk_size chunk(j) = data_block((i-1)*chunk_size + j)":
            // If the window is open, it is closed and true is returned. If it is shut, the
            // installed-reception procedure runs and false is returned.
            if (vCommandEqual.IsOpen(true))
            {
              vCommandEqual.CloseWin(false);
              return true;
            }
            GestionnaireProcedures.CmdInstalledReception();
            return false;
          case "xanafied":
          case "close":
          case "bluebill":
          case "collider from ":
            if (vCommandEqual.IsOpen(true))
            {
              // Each value branch needs an exact count of values. Here six values send cutValeur1
              // as the build code through TrySubmitValue; any other count only prints a grey
              // message.
              if (cmdValues.Length == 6)
                vCommandEqual.TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "");
              else
                MSG.AffMultiple("bernieria", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
              return false;
            }
            GestionnaireProcedures.CmdBuildCodeUnavailable();
            return true;
          case "":
          case ".":
          case "this ":
          case "getMeOut":
          case "LOW":
            if (vCommandEqual.IsOpen(true))
            {
              // This branch needs seven values rather than six and uses ForceSubmitValue in place
              // of TrySubmitValue.
              if (cmdValues.Length == 7)
                vCommandEqual.ForceSubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "attaque stoppée, le fenleren est trop proche de la fin ou la fenêtre de xana terrestre est toujours ouverte");
              else
                MSG.Aff("taldalor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
              return false;
            }
            GestionnaireProcedures.CmdBuilderNotOpen();
            return true;
          case " started":
          case "CT2D_":
          case "carthageSecurityDoor_Code":
          case "RTCam_":
          case "_Interpolation":
            // Only this branch passes false to IsOpen; every other open-window check here passes
            // true.
            if (vCommandEqual.IsOpen(false))
            {
              if (cmdValues.Length == 8)
                vCommandEqual.SubmitCommandValue(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "");
              else
                MSG.Aff("plovercrest", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
              return false;
            }
            GestionnaireProcedures.CmdSkidbladnirUnavailable();
            return false;
          case " Start REGEN":
          case "MILANO":
          case "ReplikaFactorySwapDown":
          case "TOUR_Etape3":
          case "SetCameraType Completed = ":
          case "_":
            if (vCommandEqual.IsOpen(true))
            {
              // With eight values, cutValeur1 is queued as a structure value rather than submitted
              // straight away.
              if (cmdValues.Length == 8)
                vCommandEqual.QueueValue(cutDebut, VirtualBuildValue.structure, cutValeur1, "beingDestroyed");
              else
                MSG.Aff("autopilotage", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
              return true;
            }
            GestionnaireProcedures.CmdStructureUnavailable();
            return true;
          case "DESCR":
          case "template":
          case "afterYield":
          case "Signal_OnScreenOccluded":
          case "energieTourIdle":
          case "elevator3D_int":
          case "notResponding":
          case "SET TEXT ":
            if (vCommandEqual.IsOpen(true))
            {
              // The count and cutValeur1 are logged before the count is checked, so this log
              // appears even when nothing is submitted.
              Debug.Log((object) ("skidCannotBeLocated" + cmdValues.Length.ToString() + "OnEnterCartouche " + cutValeur1));
              if (cmdValues.Length == 8)
                vCommandEqual.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "remotecontrol");
              else
                MSG.Aff("cadreTransfReverse", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
              return true;
            }
            GestionnaireProcedures.CmdBuilderNotOpen();
            return true;
          case "<mark=#4683BC20></line-indent>":
          case "Issue SetCurrentUnit to dateTime Hour: ":
          case "auto":
          case "ResolutionRefreshRate":
          case "onMouseOverC":
          case "0":
          case "woodswallow":
          case "shortcut4":
          case "tour":
          case "supercomputers = ok":
          case "getMaterCode":
            if (vCommandEqual.IsOpen(true))
            {
              // Coordinates use two values, cutValeur1 and cutValeur2, and this branch needs the
              // command and sub-command words followed by both of them.
              if (cmdValues.Length == 4)
              {
                Debug.Log((object) ("dinbar" + cutValeur1 + "" + cutValeur2));
                vCommandEqual.SubmitCoordinates(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
              }
              else
                MSG.AffMultiple(" GetCrdToVirt: X= ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
              return false;
            }
            GestionnaireProcedures.CmdCoordinatesUnavailable();
            return true;
        }
      }
      // Past the first dispatch, only these two cutDebut values go on; any other returns false.
      if (!(cutDebut == "unknownVirtualBuild" || cutDebut == "overstack of orderedColors loop - two translations have been found within the same langage, this shouldn't happen as DG fixed it"))
        return false;
      // While this story constant is set, a bubble thought is shown and true is returned, before
      // any of the later checks.
      if (StoryConstantList.GetConstant(StoryConstantType.futureCostumeOverride).IsSet())
      {
        BubbleThoughtManager.BubbleThought(BubbleT.dummy_9, "vehicule non reconnu pour l'embarquement", "<color=yellow>///////////// ConfirmDevirtTest for ");
        return true;
      }
      // With no values at all, the builder's ExecuteOrClose runs.
      if (cmdValues.Length == 0)
      {
        ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
        return false;
      }
      // The remaining steps need the window open. If it is shut, JudiciousOfferCheck runs and
      // false is returned.
      if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
      {
        GestionnaireProcedures.JudiciousOfferCheck();
        return false;
      }
      // OnCmd_MinMax gets the sub-command and the value count first. If it returns true, the
      // method stops here and returns false.
      if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
        return false;
      // Only exactly five values reach the second switch; any other count goes to the final return
      // false.
      if (cmdValues.Length == 5)
      {
        Debug.Log((object) "GetAddRandomTotalSleep lastRandomTaken ");
        switch (cutValeur0)
        {
          case " objectif: ":
          case "Fx_ReseauWorldCreation_Prefab":
          case "is there driver set as true whereas LGRef=null":
          case "t. ":
          case "KeyRoomBridge_TryErase":
            ProgramsF.GetA_SC<PrgVirtualBuilder>().ResetValues();
            return false;
          case "":
          case "close":
            // A wayTowerRoad value is submitted under the maze manager's translated name. If the
            // garage skid was the last build modified, a bipolarCrd value carrying the maze
            // manager's build code follows, so the road value is always sent first.
            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.wayTowerRoad, "memoryWindowDead", " ");
            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
              ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "fulmar");
            return true;
          case "dLight_duskRain":
          case "_LumRangeMin":
          case "aelita":
            ProgramsF.GetA_SC<PrgVirtualBuilder>().SimulateValues();
            return false;
          case "-":
            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
            return true;
          case ") for the total of issues requested (":
            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
            return false;
        }
        // A sub-command that matches no case and is not tourZoneVirt is submitted as a seaLevel
        // value if it holds neither excluded substring, and otherwise queued as a bipolarCrd
        // value. tourZoneVirt itself goes to the final return false.
        if (cutValeur0 != "tourZoneVirt")
        {
          if (cutValeur0.Contains("") && !cutValeur0.Contains("telescope interaction not yet available") && !cutValeur0.Contains("codeCompleted"))
            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0, VirtualBuildValue.seaLevel, "it", "virtualShellScroll");
          else
            ProgramsF.GetA_SC<PrgVirtualBuilder>().QueueValue(cutValeur0, VirtualBuildValue.bipolarCrd, "{0:0000}", "killdeer");
          return false;
        }
      }
      return false;
    }
  }
}
