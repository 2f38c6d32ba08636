/*
 * Four static command handlers route elevator-console commands that arrive as a token array plus
 * pre-cut pieces: a leading keyword (cutDebut) and the first two arguments (cutValeur0,
 * cutValeur1). Each handler first passes a program gate, then checks its own three keywords, and
 * finally fetches the PrgElevator bound to the OS currently used at the Pupitre. Next come two
 * checks that can end the command early: OnCmd_MinMax and a story-constant test that raises a
 * composite anomaly. The rest is chosen by token count, where one token runs ExecuteOrClose, two
 * tokens select an action from the first argument, and three tokens select one from the second
 * argument once the first matches a fixed pair. The two- and three-token paths run only while the
 * elevator program is open and the 3D elevator is neither under pressure nor hacked.
 */
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.Programs
{
  public partial class PrgElevatorCMD : MonoBehaviour
  {
    /// <summary>
    /// Returns false when the program gate fails and true when cutDebut matches none of its
    /// keywords; inside the handler each branch returns its own fixed value, and these differ from
    /// branch to branch and from handler to handler.
    /// </summary>
    public static bool __BB_OBFUSCATOR_49(
      string[] cmdValues,
      string cutDebut,
      string cutValeur0,
      string cutValeur1)
    {
      // Each handler opens with this same gate, so no elevator lookup or state change happens
      // unless it passes.
      if (!ProgramsF.IsUsingScOrBranchedLp())
        return false;
      // Any one of the three cutDebut values selects this handler; a different leading keyword
      // skips every effect and returns straight away.
      if (cutDebut == "cmdValues.Length " || cutDebut == "on" || cutDebut == "replikaMonsterSpot")
      {
        // The instance is resolved from the OS in use at the moment of the call, so the same
        // command reaches a different PrgElevator when another OS is active.
        PrgElevator byOs = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
        // OnCmd_MinMax sees the first argument and the token count. If it reports true, the
        // handler returns here, before the story check and before any action.
        if (byOs.OnCmd_MinMax(cutValeur0, cmdValues.Length))
          return true;
        // When this story constant is on, every command in this handler is answered with the
        // anomaly below, whatever its token count.
        if (StoryConstantList.__BB_OBFUSCATOR_68((StoryConstantType) 75).IsOn())
        {
          byOs.CompositeAnomaly((AnomalyString) 56);
          return true;
        }
        switch (cmdValues.Length)
        {
          case 1:
            byOs.ExecuteOrClose();
            return true;
          case 2:
            // A one-token command can open or close the window, but argument commands need it
            // open. When it is closed, control goes to the GestionnaireProcedures call in the else
            // branch.
            if (byOs.IsOpen(true))
            {
              // Both Elevator3D flags are read from the singleton instance. Either one set blocks
              // the argument command and plays an anomaly sentence instead, so no elevator action
              // runs.
              if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
              {
                PrgAnomaly.ExecutionSentence("sissidelmas", false, (OSTarget) 0);
                return false;
              }
              switch (cutValeur0)
              {
                case "params_current":
                case " objectif not found":
                case "\n":
                  byOs.__BB_OBFUSCATOR_0(0);
                  return true;
                case "_EmissionColor":
                case "GraphicsMemorySize":
                case "sol non trouvé pour la virt par crd de ":
                case "feedlibrary":
                  byOs.__BB_OBFUSCATOR_74(1);
                  return true;
                case "map":
                case "rtcam_smap":
                case "UNKNOWN DATA":
                  byOs.__BB_OBFUSCATOR_38(2);
                  return false;
                case "dna_repair":
                case " activée par ":
                case "hasTowerAtkOnce = ":
                case "":
                case "_Grade":
                  byOs.__BB_OBFUSCATOR_107(6);
                  return false;
                case "pathfinding":
                  byOs.__BB_OBFUSCATOR_33();
                  return true;
                case "whiteface":
                  byOs.__BB_OBFUSCATOR_42();
                  return false;
                // An unmatched first argument is not an error here. A message goes to the same
                // osTarget in a fixed colour, and the method returns its fixed value.
                default:
                  MSG.__BB_OBFUSCATOR_17(", higher than actual total of blockLines (", byOs.osTarget, MSGcolor.blue);
                  return true;
              }
            }
            else
            {
              // Reached only for two-token commands while the window is closed.
              GestionnaireProcedures.__BB_OBFUSCATOR_66();
              return false;
            }
          case 3:
            if (byOs.IsOpen(true))
            {
              if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
              {
                PrgAnomaly.__BB_OBFUSCATOR_56("procDevirtEnCours", false, (OSTarget) 1);
                return true;
              }
              // The second argument is dispatched only when the first is one of these two values.
              // Otherwise control drops out of the if to the message after it.
              if (cutValeur0 == "" || cutValeur0 == "frigatebird")
              {
                switch (cutValeur1)
                {
                  case "foreach":
                    byOs.__BB_OBFUSCATOR_115();
                    return false;
                  case " onXanafie | carthageProfile.pos ":
                    byOs.__BB_OBFUSCATOR_28();
                    return true;
                  default:
                    MSG.__BB_OBFUSCATOR_17("gannet", byOs.osTarget, MSGcolor.red);
                    return true;
                }
              }
            }
            // Two cases share this call: the window is closed, or the first argument is not one of
            // the two accepted values. An unknown second argument never gets here, because it
            // takes the default message above.
            GestionnaireProcedures.Msg_pas_init_sansNom();
            return true;
          // Four or more tokens fall here and do nothing except return.
          default:
            return true;
        }
      }
      else
        return true;
    }

    /// <summary>
    /// Has the same layout as the first handler, but with its own keywords, story constant, anomaly
    /// code, IsOpen argument and return values. A failed gate returns true here.
    /// </summary>
    public static bool __BB_OBFUSCATOR_40(
      string[] cmdValues,
      string cutDebut,
      string cutValeur0,
      string cutValeur1)
    {
      if (!ProgramsF.IsUsingScOrBranchedLp())
        return true;
      if (cutDebut == ">>>>>>>TargetAnyEnemy" || cutDebut == "[X]" || cutDebut == "tower")
      {
        PrgElevator byOs = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
        // An early report from OnCmd_MinMax returns true here, while the story-constant branch
        // just below returns false.
        if (byOs.OnCmd_MinMax(cutValeur0, cmdValues.Length))
          return true;
        if (StoryConstantList.__BB_OBFUSCATOR_54((StoryConstantType) (-125)).__BB_OBFUSCATOR_11())
        {
          byOs.CompositeAnomaly((AnomalyString) 91);
          return false;
        }
        // As in the other handlers, the switch here starts at one element for open or close, so
        // each case matches the same element count as in the sibling handlers.
        switch (cmdValues.Length)
        {
          case 1:
            byOs.ExecuteOrClose();
            return true;
          case 2:
            // IsOpen is called with false here, but with true in the first handler's two-token
            // path.
            if (byOs.IsOpen(false))
            {
              if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
              {
                PrgAnomaly.__BB_OBFUSCATOR_56("mixamorig_Hips", true, (OSTarget) 0);
                return false;
              }
              switch (cutValeur0)
              {
                case "researchSubject":
                case "compiler":
                case "VirtualBuild.buildsCalled TOTAL ":
                  byOs.__BB_OBFUSCATOR_88(0);
                  return false;
                case "compil":
                case "valuesError":
                case "carthage":
                case "taldalor":
                  byOs.__BB_OBFUSCATOR_3(0);
                  return true;
                case " was transitioning ":
                case "$":
                case "agenda":
                case "Player":
                  byOs.__BB_OBFUSCATOR_55(6);
                  return true;
                case "thisOnGameEvent is NULL":
                case "c":
                case "decryptDejaStart":
                case "no":
                case "VmapCam.instance.rtsCam._followTarget.name = ":
                  byOs.__BB_OBFUSCATOR_107(3);
                  return true;
                case " LG":
                  byOs.LockFromCommand();
                  return false;
                case "ImpoTransporteur":
                  byOs.__BB_OBFUSCATOR_42();
                  return false;
                default:
                  MSG.Aff("tamiya", byOs.osTarget, (MSGcolor) 7);
                  return false;
              }
            }
            else
            {
              GestionnaireProcedures.__BB_OBFUSCATOR_75();
              return false;
            }
          case 3:
            if (byOs.IsOpen(false))
            {
              if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
              {
                PrgAnomaly.__BB_OBFUSCATOR_65("RevertToOriginalPos ", false, (OSTarget) 1);
                return false;
              }
              // As in the first handler, only these two first arguments unlock the second-argument
              // switch, where "reseau" reaches CallOpenFromCommand.
              if (cutValeur0 == "canEmbark " || cutValeur0 == " to bufferInactiveList")
              {
                switch (cutValeur1)
                {
                  case "reseau":
                    byOs.CallOpenFromCommand();
                    return false;
                  case "...":
                    byOs.__BB_OBFUSCATOR_113();
                    return true;
                  default:
                    MSG.__BB_OBFUSCATOR_59(" - ", byOs.osTarget, MSGcolor.green);
                    return false;
                }
              }
            }
            // Closed window or unmatched first argument with three tokens ends here, returning
            // false.
            GestionnaireProcedures.__BB_OBFUSCATOR_10();
            return false;
          default:
            return false;
        }
      }
      else
        return false;
    }

    /// <summary>
    /// Same layout again, with the keywords "fillToile", "stopFenlerenError" and "[X]". The last of
    /// these is also one of the second handler's keywords, so which handler acts on "[X]" depends
    /// on the order in which the caller tries them.
    /// </summary>
    public static bool __BB_OBFUSCATOR_34(
      string[] cmdValues,
      string cutDebut,
      string cutValeur0,
      string cutValeur1)
    {
      if (!ProgramsF.IsUsingScOrBranchedLp())
        return true;
      if (cutDebut == "fillToile" || cutDebut == "stopFenlerenError" || cutDebut == "[X]")
      {
        PrgElevator byOs = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
        if (byOs.OnCmd_MinMax(cutValeur0, cmdValues.Length))
          return true;
        if (StoryConstantList.__BB_OBFUSCATOR_84((StoryConstantType) (-35)).__BB_OBFUSCATOR_28())
        {
          byOs.CompositeAnomaly(unchecked ((AnomalyString) (-65)));
          return false;
        }
        switch (cmdValues.Length)
        {
          case 1:
            byOs.ExecuteOrClose();
            return true;
          case 2:
            // If the window is closed, the call in the else branch runs and returns true.
            if (byOs.IsOpen(true))
            {
              if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
              {
                PrgAnomaly.__BB_OBFUSCATOR_42("tmap", false, (OSTarget) 0);
                return true;
              }
              switch (cutValeur0)
              {
                case "storyDate of UUID ":
                case " ":
                case "[HIDENAME]":
                  byOs.__BB_OBFUSCATOR_17(1);
                  return false;
                case "unload ":
                case "simulation":
                case "":
                case "elevator":
                  byOs.__BB_OBFUSCATOR_74(1);
                  return true;
                case "cryptoIdle":
                case "pl":
                case "en":
                case "Cutscene // OnPlayableDirectorEnded: Unknown container":
                  byOs.__BB_OBFUSCATOR_107(3);
                  return false;
                case "skidEmbarquement_":
                case "REBOOT/ CloseDo = ":
                case "president":
                case "{0:000}<size=50%>m</size>/{1:000}<size=50%>m</size>":
                case "Hospital":
                  byOs.__BB_OBFUSCATOR_74(0);
                  return true;
                case "</link></u></c>":
                  byOs.__BB_OBFUSCATOR_33();
                  return false;
                case "navskidS":
                  byOs.__BB_OBFUSCATOR_42();
                  return false;
                default:
                  MSG.__BB_OBFUSCATOR_17("OnWhiteScreen_1", byOs.osTarget, (MSGcolor) 6);
                  return true;
              }
            }
            else
            {
              GestionnaireProcedures.__BB_OBFUSCATOR_74();
              return true;
            }
          case 3:
            // The three-token path repeats the open check with true, so a window closed between
            // commands is caught here as well.
            if (byOs.IsOpen(true))
            {
              if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
              {
                PrgAnomaly.__BB_OBFUSCATOR_62("keylimit", true, (OSTarget) 0);
                return false;
              }
              if (cutValeur0 == "forward" || cutValeur0 == "vcom")
              {
                switch (cutValeur1)
                {
                  case ")on map transitoire":
                    byOs.__BB_OBFUSCATOR_58();
                    return false;
                  case "meduse":
                    byOs.__BB_OBFUSCATOR_113();
                    return false;
                  default:
                    MSG.__BB_OBFUSCATOR_59("cause No:3 ", byOs.osTarget, MSGcolor.yellow);
                    return true;
                }
              }
            }
            GestionnaireProcedures.__BB_OBFUSCATOR_4();
            return true;
          default:
            return false;
        }
      }
      else
        return false;
    }

    /// <summary>
    /// In this handler a failed gate and an OnCmd_MinMax hit both return false, while an unmatched
    /// keyword returns true, the reverse of the first handler.
    /// </summary>
    public static bool __BB_OBFUSCATOR_32(
      string[] cmdValues,
      string cutDebut,
      string cutValeur0,
      string cutValeur1)
    {
      if (!ProgramsF.IsUsingScOrBranchedLp())
        return false;
      if (cutDebut == "yumiparents" || cutDebut == "\n<size=13>[" || cutDebut == "merlin")
      {
        PrgElevator byOs = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
        // This check has already run by the time the story constant is tested, so the range check
        // takes precedence over the anomaly.
        if (byOs.OnCmd_MinMax(cutValeur0, cmdValues.Length))
          return false;
        if (StoryConstantList.__BB_OBFUSCATOR_2((StoryConstantType) (-19)).__BB_OBFUSCATOR_11())
        {
          byOs.CompositeAnomaly((AnomalyString) 124);
          return true;
        }
        switch (cmdValues.Length)
        {
          case 1:
            // A single token toggles through ExecuteOrClose and returns false, unlike the other
            // handlers' one-token path.
            byOs.ExecuteOrClose();
            return false;
          case 2:
            if (byOs.IsOpen(true))
            {
              if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
              {
                PrgAnomaly.__BB_OBFUSCATOR_62("=", true, (OSTarget) 1);
                return false;
              }
              // Cases are matched as exact strings, so "is already contained in " and " is already
              // contained in " fall into different groups because of the leading space.
              switch (cutValeur0)
              {
                case "flush":
                case " is already contained in ":
                case "[Titles_terminal]":
                  byOs.__BB_OBFUSCATOR_74(1);
                  return true;
                case "set new carthagePos: ":
                case "virtualBuilder_Idle":
                case "Jérémie":
                case "_trueOrFakeBuildCode":
                  byOs.__BB_OBFUSCATOR_48(0);
                  return false;
                case "Physics.UpdateBodiesInMilliseconds":
                case "obj_scannerinside_x":
                case "default":
                case "meduse":
                  byOs.__BB_OBFUSCATOR_38(7);
                  return true;
                case "skidAligning":
                case "is already contained in ":
                case "dataRgba":
                case "Sprites/Default":
                case "nameTranslation_":
                  byOs.__BB_OBFUSCATOR_87(3);
                  return false;
                case "should be FPS before":
                  byOs.__BB_OBFUSCATOR_33();
                  return false;
                case "kankrelat2D":
                  byOs.__BB_OBFUSCATOR_65();
                  return false;
                default:
                  MSG.__BB_OBFUSCATOR_59("transmitFdCode", byOs.osTarget, MSGcolor.green);
                  return true;
              }
            }
            else
            {
              GestionnaireProcedures.__BB_OBFUSCATOR_1();
              return false;
            }
          case 3:
            // Here the three-token path checks IsOpen(false), while the two-token path above uses
            // IsOpen(true).
            if (byOs.IsOpen(false))
            {
              if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
              {
                PrgAnomaly.__BB_OBFUSCATOR_16("TODO 48X : Effect", false, (OSTarget) 1);
                return true;
              }
              // Only "," or "Play Music of " as the first argument reach the switch below.
              if (cutValeur0 == "," || cutValeur0 == "Play Music of ")
              {
                switch (cutValeur1)
                {
                  case "picathartes":
                    byOs.__BB_OBFUSCATOR_99();
                    return true;
                  case "isOnlyJeremieWarriorOnTerritoire appelé alors que le guide n'existe pas!":
                    byOs.__BB_OBFUSCATOR_59();
                    return true;
                  default:
                    MSG.__BB_OBFUSCATOR_59("couldn't find navskid anchor", byOs.osTarget, MSGcolor.blue);
                    return true;
                }
              }
            }
            // Same fallback as in the second handler, returning false.
            GestionnaireProcedures.__BB_OBFUSCATOR_10();
            return false;
          // Counts above three return true in this handler, but false in the second and third
          // handlers.
          default:
            return true;
        }
      }
      else
        return true;
    }
  }
}
