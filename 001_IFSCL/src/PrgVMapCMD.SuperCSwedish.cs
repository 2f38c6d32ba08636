/*
 * Two static handlers run the map command, one for the SuperC console and one for the Swedish
 * console. Each checks, in order, the active OS, the prefix token and a story lock. It then gets
 * that OS's PrgVMap instance, gives OnCmd_MinMax first claim on the argument, and handles a bare
 * toggle. Anything left is dispatched on the token count to name focus, panel toggles, scan
 * helpers, location targets, tower selection or coordinate research. The caller passes both the
 * raw token array and pre-split pieces: argument strings, flags saying whether each argument is an
 * integer, and the parsed integers. Panels follow one shared pattern: on an open map they are
 * toggled directly, otherwise a GestionnaireProcedures procedure is started. LocateTowerscan
 * applies the same open-or-procedure pattern to a tower scan program.
 */
namespace IFSCL
{
  using IFSCL.RealWorld;
  using IFSCL.VirtualWorld;
  using UnityEngine;

  public partial class PrgVMapCMD : MonoBehaviour
  {
    /// <summary>
    /// Handles the map command when typed on the SuperC console. It checks, in order: the active
    /// OS, the command prefix, the story lock, the minimise/maximise handling, a bare toggle, and
    /// then the argument forms. Each check returns before the later ones run.
    /// </summary>
    public static bool CmdVMap_SuperC(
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
      int cutValeurX3
    )
    {
      // The OS test comes first so nothing below touches the SuperC map instance while another OS
      // is in use.
      bool flag = Pupitre.GetCurrentlyUsedOS() != OSTarget.SuperC;
      // Each path assigns result exactly once and falls through to the final return. The
      // exceptions are the single-argument branch, which returns its own result from inside the
      // switch, and the vehicle check, which returns false directly.
      bool result;
      if (flag)
      {
        // A foreign OS returns false from this handler. The Swedish handler returns true in the
        // matching case, so callers cannot read the two return values the same way.
        result = false;
      }
      else
      {
        // Any prefix other than these four means the command belongs to some other handler. It
        // returns here without showing a message.
        bool flag2 = cutDebut != "(" && cutDebut != "combo" && cutDebut != "<color=red>sheet '" && cutDebut != "setLGuidecontrol_meduseFonctions_";
        bool flag3 = flag2;
        if (flag3)
        {
          // An unmatched prefix returns true, the same value as a handled command, so the caller
          // cannot tell the two apart from the result.
          result = true;
        }
        else
        {
          // The story lock is tested only after the prefix matches, so locked players see the
          // anomaly only for this command and not for every typed line.
          bool flag4 = StoryConstantREF.GetByType(StoryConstantType.menuInventoryLocked).IsActive();
          bool flag5 = flag4;
          if (flag5)
          {
            // The anomaly is shown on the SuperC screen and the command reports true. The Swedish
            // handler instead shows a blocking anomaly and reports false.
            Programs.PrgAnomaly.ShowAnomaly(AnomalyString.functionLocked, OSTarget.SuperC);
            result = true;
          }
          else
          {
            // Every branch below uses the SuperC map instance, not the Swedish one. The exceptions
            // are the panel toggles that explicitly ask for OSTarget.Swedish.
            Programs.PrgVMap vmapActive = ProgramsF.GetAByOS<Programs.PrgVMap>(OSTarget.SuperC);
            // The minimise/maximise handler gets first say on the argument. When it consumes the
            // command, nothing else runs.
            bool flag6 = vmapActive.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            bool flag7 = flag6;
            if (flag7)
            {
              // When OnCmd_MinMax reports that it handled the argument, this handler returns false
              // and leaves the map untouched.
              result = false;
            }
            else
            {
              // A command with no arguments toggles the map. The only exception is an open map
              // after the circuit panel has broken; then the toggle is refused and a warning is
              // printed instead.
              bool flag8 = cmdValues.Length == 1;
              bool flag9 = flag8;
              if (flag9)
              {
                bool flag10 = vmapActive.IsOpen() && StoryConstantList.FindByType(StoryConstantType.circuitPanelBroken).IsReached();
                bool flag11 = flag10;
                if (flag11)
                {
                  // The warning goes through the map instance's own Aff in orange rather than
                  // through MSG.Aff, and the map stays open.
                  vmapActive.Aff("les components de panneauCircuit ont sauter, probablement ceux des digipad de labo aussi. origine inconnue", MSGcolor.orange);
                  result = false;
                }
                else
                {
                  vmapActive.ExecuteOrClose();
                  // A successful bare toggle reports true.
                  result = true;
                }
              }
              else
              {
                // The multi-argument forms are dispatched on the token count. When the count check
                // fails, the command still returns true without doing anything.
                bool flag12 = cmdValues.Length >= 2;
                bool flag13 = flag12;
                if (flag13)
                {
                  // Subtracting 2 maps token counts to cases: 2 tokens (command plus one argument)
                  // is case 0, 3 tokens is case 1, and 4 tokens is case 2. A count of 5 or more
                  // matches no case and leaves the switch with result true.
                  switch (cmdValues.Length - 2)
                  {
                    // This case returns result from inside its block, so it never reaches the
                    // shared assignment after the switch.
                    case 0:
                      {
                        // An empty argument toggles the legend panel. So does "no", but only when
                        // the legend program is installed. An open map closes the panel directly;
                        // otherwise the procedure that opens it is started.
                        bool flag14 = cutValeur0 == "" || (cutValeur0 == "no" && (ProgramsF.GetA_SC<Programs.PrgLegend>().installed || false));
                        bool flag15 = flag14;
                        if (flag15)
                        {
                          // The map's open state decides between toggling the legend panel
                          // directly and going through the SuperC legend procedure.
                          bool flag16 = vmapActive.IsOpen();
                          bool flag17 = flag16;
                          if (flag17)
                          {
                            // The legend instance is taken from the Swedish OS even though the map
                            // instance belongs to SuperC.
                            ProgramsF.GetAByOS<Programs.PrgLegend>(OSTarget.Swedish).ExecuteOrClose();
                          }
                          else
                          {
                            GestionnaireProcedures.LegendProcedure_SC();
                          }
                          result = true;
                        }
                        else
                        {
                          // These two names are checked against the vehicle build state first. If
                          // the vehicle is not in creation, they continue to the general lookup
                          // below like any other name.
                          bool flag18 = cutValeur0 == "cannotSaveWhileAlertsLeft" || cutValeur0 == "[SUBJECT]";
                          bool flag19 = flag18;
                          if (flag19)
                          {
                            // This is tested before the general name lookup. While the vehicle is
                            // being created, these names return early, so they never reach the
                            // sector/vehicle focus below.
                            bool flag20 = VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation || VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.inCreation;
                            bool flag21 = flag20;
                            if (flag21)
                            {
                              // While the vehicle is in creation, IsMater picks the outcome: true
                              // starts research on a vehicle coordinate, false shows a warning on
                              // the SuperC screen.
                              bool isMater = VarG.skidbladnir.IsMater();
                              bool flag22 = isMater;
                              if (flag22)
                              {
                                vmapActive.StartResearch(CRDManager.CVehicle("NOTFOUND", true));
                              }
                              else
                              {
                                Programs.PrgAnomaly.ShowWarning("confirm", true, OSTarget.SuperC);
                              }

                              // This returns false straight away and skips the result variable and
                              // every later name check.
                              return false;
                            }
                          }

                          // Sectors, overvehicles and known fighters share one lookup. The &&
                          // binds tighter than ||, so isKnownFromSC only restricts fighters, never
                          // sectors or vehicles.
                          bool flag23 = Territoire.Exists(cutValeur0, true, true) || OverVehicle.Exists(cutValeur0) || LyokoGuerrier.Exists(cutValeur0) && LyokoGuerrier.Get(cutValeur0).isKnownFromSC;
                          bool flag24 = flag23;
                          if (flag24)
                          {
                            // The map focuses on the coordinate built from the name itself. No
                            // position is taken from the other arguments.
                            vmapActive.FocusCRD(CRDManager.C(cutValeur0, false));
                            // A successful focus on a known name reports true.
                            result = true;
                          }
                          else
                          {
                            // Each scan program is reachable only when it is installed. An
                            // uninstalled scan falls through to the later name checks and finally
                            // to the error message.
                            bool flag25 = cutValeur0 == "guardian3D_sphere" && (ProgramsF.GetA_SC<Programs.PrgSuperscan>().installed || false);
                            bool flag26 = flag25;
                            if (flag26)
                            {
                              // The scan helper's own return value becomes the handler's return
                              // value, so its outcome decides what the caller sees.
                              result = SuperscanCmd_SC(ProgramsF.GetA_SC<Programs.PrgSuperscan>());
                            }
                            else
                            {
                              bool flag27 = cutValeur0 == "" && (ProgramsF.GetA_SC<Programs.PrgMonoscan>().installed || false);
                              bool flag28 = flag27;
                              if (flag28)
                              {
                                result = MonoscanCmd_SC(ProgramsF.GetA_SC<Programs.PrgMonoscan>());
                              }
                              else
                              {
                                bool flag29 = cutValeur0 == "params_default" && (ProgramsF.GetA_SC<Programs.PrgUltrascan>().installed || false);
                                bool flag30 = flag29;
                                if (flag30)
                                {
                                  result = UltrascanCmd_SC(ProgramsF.GetA_SC<Programs.PrgUltrascan>());
                                }
                                else
                                {
                                  // Any of the four listed names toggles the way-tower panel. The
                                  // open check here passes false to IsOpen, as the paths check
                                  // does.
                                  bool flag31 = cutValeur0 == "devirt by falling" || cutValeur0 == "tmonoscan" || cutValeur0 == "Shaders/Dissolve/SpriteColorDissolveBorderColorHardMix" || cutValeur0 == "keyboardInput_Left";
                                  bool flag32 = flag31;
                                  if (flag32)
                                  {
                                    bool flag33 = vmapActive.IsOpen(false);
                                    bool flag34 = flag33;
                                    if (flag34)
                                    {
                                      // As with the legend, the way-tower panel instance is
                                      // fetched for the Swedish OS.
                                      ProgramsF.GetAByOS<Programs.PrgWayTower>(OSTarget.Swedish).ExecuteOrClose();
                                    }
                                    else
                                    {
                                      GestionnaireProcedures.WayTowerProcedure_SC();
                                    }

                                    // Both the direct toggle and the procedure report true.
                                    result = true;
                                  }
                                  else
                                  {
                                    bool flag35 = cutValeur0 == "memoryCameraDead";
                                    bool flag36 = flag35;
                                    if (flag36)
                                    {
                                      // Paths can only be drawn on an open map showing a sector
                                      // outside locate mode. In any other state the procedure is
                                      // started instead of drawing directly.
                                      bool flag37 = vmapActive.displayedTerritoire != null && vmapActive.IsOpen(false) && !vmapActive.locateMode;
                                      bool flag38 = flag37;
                                      if (flag38)
                                      {
                                        // The graph of the map instance draws the paths onto the
                                        // sector shown.
                                        vmapActive.graph.DisplayPaths();
                                      }
                                      else
                                      {
                                        GestionnaireProcedures.PathsProcedure_SC();
                                      }

                                      // The paths branch reports true whether it drew directly or
                                      // started the procedure.
                                      result = true;
                                    }
                                    else
                                    {
                                      bool flag39 = cutValeur0 == "<line-indent=29>fragmentstart</line-indent>\n" || cutValeur0 == "TeleportOutCable part 3" || cutValeur0 == "couldn't find tab, opening a new one";
                                      bool flag40 = flag39;
                                      if (flag40)
                                      {
                                        // The grid uses the same guard as the paths. Here IsOpen
                                        // is called without the false argument, unlike the paths
                                        // check.
                                        bool flag41 = vmapActive.displayedTerritoire != null && vmapActive.IsOpen() && !vmapActive.locateMode;
                                        bool flag42 = flag41;
                                        if (flag42)
                                        {
                                          vmapActive.graph.DisplayGrid();
                                        }
                                        else
                                        {
                                          GestionnaireProcedures.GridProcedure_SC();
                                        }

                                        // The grid branch reports false on both of its paths,
                                        // while the paths branch above reports true.
                                        result = false;
                                      }
                                      else
                                      {
                                        // Until the location has been discovered, every remaining
                                        // name gets the same refusal message. This keeps
                                        // unlocked-later targets hidden.
                                        bool flag43 = !VarG.otherData.carthageDiscovered;
                                        bool flag44 = flag43;
                                        if (flag44)
                                        {
                                          // The refusal goes to whichever OS is in use, in blue,
                                          // and the command reports false.
                                          MSG.Aff("firecrown", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                          result = false;
                                        }
                                        else
                                        {
                                          // Only the listed names lead into the location targets.
                                          // Any other word is reported as an error and returns
                                          // false.
                                          switch (cutValeur0)
                                          {
                                            // Every listed name shares one body. There, the
                                            // scenario check and a second switch on the same
                                            // string decide what happens.
                                            case "pupitreEvent ":
                                            case "capRotationTarget : ":
                                            case "Elevator_boxTrapClose":
                                            case "codeblockSelection":
                                            case "noSurfaceWarning":
                                            case "open":
                                            case "\n":
                                            case " - ":
                                            case "terminerInterface":
                                            case "virtFondLyokoSectorSet_anm":
                                            case "incorrectValue":

                                              // The location targets also need its scenario to
                                              // have started. Before that, a composite anomaly is
                                              // shown and the command still returns true.
                                              bool flag45 = VarG.scLyoko.IsStarted();
                                              bool flag46 = flag45;
                                              if (flag46)
                                              {
                                                // The inner switch picks a target. Each target case
                                                // sets the map coordinate first and then moves the
                                                // VmapCam camera; unmatched strings print a green
                                                // message.
                                                switch (cutValeur0)
                                                {
                                                  case "engage":
                                                    // Research starts on an element coordinate, and the
                                                    // camera then centres on the arena transform.
                                                    vmapActive.StartResearch(CRDManager.CElement("ë", "KILL focus from ", true));
                                                    // The camera is moved after the map focus is set, so
                                                    // the view ends on the target that was just
                                                    // selected.
                                                    VmapCam.instance.rtsCam.FocusOn(VarG.carthageParam.arena.transform, true);
                                                    break;
                                                  case "\n":
                                                  case "DROPDOWN OPTIONVALUE: ":
                                                    // The focus coordinate is built from the dome
                                                    // elevator's local position, so it moves with that
                                                    // object's placement in its parent.
                                                    vmapActive.FocusCRD(
                                                    CRDManager.CLocal(
                                                    "[METEORNAME]",
                                                    CarthageAscenseur.ascenseurDome.transform.localPosition,
                                                    false
                                                  )
                                                  );
                                                    // The camera follows the element under the dome
                                                    // elevator, not the elevator itself. The map focus
                                                    // uses the elevator's local position.
                                                    VmapCam.instance.rtsCam.Follow(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, false);
                                                    break;
                                                  case "explicit":
                                                  case "crd":
                                                    // The coordinate is pointed at rather than focused
                                                    // or researched, and the camera then centres on the
                                                    // dome bridge.
                                                    vmapActive.PointCRD(
                                                      CRDManager.C(
                                                        "\\.((?>[a-zA-ZÀ-ÿ0-9ñÑ]|[ąćęłńóśźżƶ]|[<\\/>]|[\\[\\]]|[\\-_])+)(\\/|\\.|…|\\ |\\s|$)",
                                                        "tskid",
                                                        true
                                                      )
                                                    );
                                                    VmapCam.instance.rtsCam.FocusOn(VarG.carthageParam.domeBridge.transform, true);
                                                    break;
                                                  case "rockjumper":
                                                  case "TOUR_Etape3":
                                                  case "forwardx":
                                                    // The focus uses a fixed position, and the camera
                                                    // then moves to the core plane with Goto rather than
                                                    // FocusOn.
                                                    vmapActive.FocusCRD(CRDManager.C("peppershrike", new Vector3(1140, 1389, 745), false));
                                                    VmapCam.instance.rtsCam.Goto(VarG.carthageParam.corePlane.transform, true);
                                                    break;
                                                  case "CheckDataSource : has monitor with item -> display blue":
                                                  case "EndOpening ":
                                                  case "confirm":
                                                  case "latestSocialActionSelected shouldn't be null":
                                                    // The garage target is offered only while the
                                                    // vehicle can be built. In any other build state an
                                                    // error is shown on the Swedish screen.
                                                    if (VarG.garageSkid.GetBuildStatus() == VirtualBuildStatus.canBeBuilt)
                                                    {
                                                      // Research is launched on an arena coordinate and
                                                      // the camera goes to the garage transform. Both
                                                      // happen only in the can-be-built state.
                                                      vmapActive.LaunchResearch(CRDManager.C("", "arena", false));
                                                      VmapCam.instance.rtsCam.Goto(VarG.carthageParam.garageSkid.transform, true);
                                                    }
                                                    else
                                                    {
                                                      // The error text is built from two words looked up
                                                      // through MSG.GetWord, and the error is shown on the
                                                      // Swedish screen.
                                                      Programs.PrgAnomaly.ShowError(
                                                      MSG.GetWord("BitmapContent/Spritesheet/carteJeuPortraitSEA"),
                                                      MSG.GetWord(" doesn't have last sector recorded"),
                                                      OSTarget.Swedish
                                                    );
                                                    }

                                                    break;
                                                  default:
                                                    // Strings with no target case here print a message
                                                    // in green and still count as handled.
                                                    MSG.Aff("forest", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                    break;
                                                }

                                                // Every inner outcome reports true, including the
                                                // default message and the garage error.
                                                result = true;
                                              }
                                              else
                                              {
                                                Programs.PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("SUPERC/ lockIris"), "storyMode", OSTarget.SuperC);
                                                result = true;
                                              }

                                              // This break leaves the outer name switch, and the
                                              // block then returns result directly.
                                              break;
                                            default:
                                              // Names outside the listed set print a red message
                                              // and report false.
                                              MSG.Aff("cicadabird", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                              result = false;
                                              break;
                                          }
                                        }
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }

                        // This is the only exit of the single-argument case. It returns whatever
                        // the name chain assigned.
                        return result;
                      }
                    case 1:
                      {
                        // Two integer arguments are read as x and z on the sector currently shown,
                        // with the height fixed at 305. For example, "40 12" points at (40, 305,
                        // 12).
                        bool flag71 = cutValeur0_isINT & cutValeur1_isINT;
                        bool flag72 = flag71;
                        if (flag72)
                        {
                          // Debug.Log only writes to the Unity console and does not change the
                          // command's outcome.
                          UnityEngine.Debug.Log("ulumi");
                          // Without a displayed sector there is no frame for the coordinates, so a
                          // text anomaly is shown instead.
                          bool flag73 = vmapActive.displayedTerritoire != null;
                          bool flag74 = flag73;
                          if (flag74)
                          {
                            // The shown sector is the frame for the coordinate, and the point is
                            // placed without research being started.
                            vmapActive.PointCRD(
                              CRDManager.C(
                                vmapActive.displayedTerritoire,
                                new Vector3(cutValeurX0, 305f, cutValeurX1),
                                true
                              )
                            );
                          }
                          else
                          {
                            // The message is built from two looked-up words joined with an empty
                            // string, and shown on the SuperC screen.
                            Programs.PrgAnomaly.ShowText(MSG.GetWord(": ") + "" + MSG.GetWord("fermetureIndispo"), OSTarget.SuperC);
                          }
                        }
                        else
                        {
                          // A sector name followed by a number selects a tower of that sector. The
                          // index is 1-based.
                          bool flag75 = Territoire.Exists(cutValeur0, true, false) & cutValeur1_isINT;
                          bool flag76 = flag75;
                          if (flag76)
                          {
                            // Valid indices run from 1 to towerList.Count. With 3 towers, 1 to 3
                            // are accepted, while 0 and 4 print the error.
                            bool flag77 = cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0;
                            bool flag78 = flag77;
                            if (flag78)
                            {
                              // An out-of-range index prints a message and starts no research.
                              MSG.Aff(" ", Pupitre.GetCurrentlyUsedOS());
                            }
                            else
                            {
                              UnityEngine.Debug.Log("AutoRepairDirectMelange_OnCounterpartLost for " + cutValeur1);
                              // The 1-based index is passed unchanged to CTower. For example,
                              // "sector 2" requests the second tower.
                              vmapActive.LaunchResearch(CRDManager.CTower(cutValeur0, cutValeurX1, false));
                            }
                          }
                          else
                          {
                            // A first argument that is not a sector falls here whatever the second
                            // argument is.
                            MSG.Aff("noName", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                          }
                        }

                        // Every outcome of this case, error messages included, ends in the shared
                        // result = true after the switch.
                        break;
                      }
                    case 2:
                      {
                        // A sector name followed by two integers launches research at (x, 827, z)
                        // in that sector. The height is fixed and is not taken from the input.
                        bool flag79 = Territoire.IsATerritoire(cutValeur0, true, true) & cutValeur1_isINT & cutValeur2_isINT;
                        bool flag80 = flag79;
                        if (flag80)
                        {
                          UnityEngine.Debug.Log("undock");
                          // LaunchResearch receives the resolved sector and the fixed-height
                          // vector together.
                          vmapActive.LaunchResearch(
                            CRDManager.C(
                              Territoire.Find(cutValeur0),
                              new Vector3(cutValeurX1, 827f, cutValeurX2),
                              false
                            )
                          );
                        }
                        else
                        {
                          // Any other argument shape prints a message and still reports true
                          // through the shared assignment.
                          MSG.Aff("arena", Pupitre.GetCurrentlyUsedOS());
                        }

                        break;
                      }
                  }

                  // Cases 1 and 2, and counts of 5 or more, all arrive here, so they report true
                  // whatever happened inside.
                  result = true;
                }
                else
                {
                  // At this point only an empty token array is left, since 1 is handled above and
                  // 2 or more enters the switch. It reports true.
                  result = true;
                }
              }
            }
          }
        }
      }

      // The single exit for every path that did not return early.
      return result;
    }

    /// <summary>
    /// The Swedish counterpart of the SuperC handler. It follows the same order of checks but uses
    /// its own prefixes, lock constant, messages and map instance.
    /// </summary>
    public static bool CmdVMap_Swedish(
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
      int cutValeurX3
    )
    {
      // It tests for Swedish as the active OS. The map instance it then uses is the Swedish
      // one.
      bool flag = Pupitre.GetCurrentlyUsedOS() != OSTarget.Swedish;
      bool result;
      if (flag)
      {
        // A foreign OS returns true here, while the SuperC handler returns false in the same
        // situation.
        result = true;
      }
      else
      {
        // The Swedish handler accepts its own set of four prefix tokens. Any other prefix returns
        // true without a message.
        bool flag2 = cutDebut != "d" && cutDebut != "[X]" && cutDebut != "functionProtectedByMC" && cutDebut != "memoryBrainGaugeIdle";
        bool flag3 = flag2;
        if (flag3)
        {
          result = true;
        }
        else
        {
          // Here the lock refusal blocks the screen and returns false, unlike the SuperC handler,
          // which returns true.
          bool flag4 = StoryConstantREF.GetByType(StoryConstantType.lyokoOSLocked).IsEnabled();
          bool flag5 = flag4;
          if (flag5)
          {
            // The refusal is shown as a blocking anomaly on the Swedish screen.
            Programs.PrgAnomaly.ShowBlocking(AnomalyString.menuLocked, OSTarget.Swedish);
            result = false;
          }
          else
          {
            // All map operations below use the Swedish instance.
            Programs.PrgVMap vmapActive = ProgramsF.GetAByOS<Programs.PrgVMap>(OSTarget.Swedish);
            // Same as on SuperC: when the minimise/maximise handler consumes the argument, the
            // command reports false.
            bool flag6 = vmapActive.OnCmd_MinMax(cutValeur0, cmdValues.Length);
            bool flag7 = flag6;
            if (flag7)
            {
              result = false;
            }
            else
            {
              bool flag8 = cmdValues.Length == 1;
              bool flag9 = flag8;
              if (flag9)
              {
                // A bare command toggles the map unless it is open and the map-disabled constant
                // is done. In that case an empty line is printed and the toggle is refused.
                bool flag10 = vmapActive.IsOpen() && StoryConstantList.GetByType(StoryConstantType.vmapDisabled).IsDone();
                bool flag11 = flag10;
                if (flag11)
                {
                  // Aff is called with an empty string, so the refusal prints a blank line.
                  vmapActive.Aff("");
                  result = false;
                }
                else
                {
                  // Toggling reports true, as on SuperC.
                  vmapActive.ExecuteOrClose();
                  result = true;
                }
              }
              else
              {
                // Because a length of 1 was handled above, this is true for two or more tokens and
                // false only for an empty array.
                bool flag12 = cmdValues.Length >= 1;
                bool flag13 = flag12;
                if (flag13)
                {
                  // Unlike the SuperC handler, this switches on the raw length and has cases only
                  // for 4, 5 and 6 tokens. Lengths 2, 3 and 7 or more leave the switch untouched
                  // and report true.
                  switch (cmdValues.Length)
                  {
                    // Like the SuperC name case, this block returns its own result and skips the
                    // shared assignment.
                    case 4:
                      {
                        // The installed check goes through GetA_SC, the same lookup the SuperC
                        // handler uses.
                        bool flag14 = cutValeur0 == "Call WorkingSequence suite" || (cutValeur0 == ">>>>>>>TargetMostPowerful" && (ProgramsF.GetA_SC<Programs.PrgLegend>().installed || false));
                        bool flag15 = flag14;
                        if (flag15)
                        {
                          bool flag16 = vmapActive.IsOpen(false);
                          bool flag17 = flag16;
                          if (flag17)
                          {
                            ProgramsF.GetAByOS<Programs.PrgLegend>(OSTarget.Swedish).ExecuteOrClose();
                          }
                          else
                          {
                            // When the map is closed, the non-SC legend procedure is started.
                            GestionnaireProcedures.LegendProcedure();
                          }

                          result = true;
                        }
                        else
                        {
                          // These two names go through the vehicle state check before the general
                          // lookup, like their SuperC counterparts.
                          bool flag18 = cutValeur0 == " " || cutValeur0 == "over";
                          bool flag19 = flag18;
                          if (flag19)
                          {
                            // This checks two statuses of the vehicle, not its build status. If
                            // the vehicle is in either state, the method returns before the
                            // general name lookup.
                            bool flag20 = VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inHell || VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation;
                            bool flag21 = flag20;
                            if (flag21)
                            {
                              bool flag22 = VarG.skidbladnir.IsMater();
                              bool flag23 = flag22;
                              if (flag23)
                              {
                                // For a mater vehicle, research is launched on a local vehicle
                                // coordinate built by CSkidLocal.
                                vmapActive.LaunchResearch(CRDManager.CSkidLocal("VolumeMusicGroup_Contextual", false));
                              }
                              else
                              {
                                Programs.PrgAnomaly.ShowWarning("rk", true, OSTarget.SuperC);
                              }

                              // This returns false directly, so the scan and location checks below
                              // never see these names while the vehicle is in either state.
                              return false;
                            }
                          }

                          // As on SuperC, isKnownFromSC applies only to the fighter part of this
                          // condition. Sectors and vehicles pass on being known.
                          bool flag24 = Territoire.Exists(cutValeur0, false, false) || OverVehicle.IsKnown(cutValeur0) || LyokoGuerrier.IsKnown(cutValeur0) && LyokoGuerrier.Find(cutValeur0).isKnownFromSC;
                          bool flag25 = flag24;
                          if (flag25)
                          {
                            // The focus coordinate is built with true as its second argument,
                            // where SuperC passes false. A successful focus here reports false.
                            vmapActive.FocusCRD(CRDManager.C(cutValeur0, true));
                            result = false;
                          }
                          else
                          {
                            bool flag26 = cutValeur0 == "overvehicles" && (ProgramsF.GetA_SC<Programs.PrgSuperscan>().installed || false);
                            bool flag27 = flag26;
                            if (flag27)
                            {
                              // The Swedish scan helpers without the _SC suffix handle these
                              // commands. Their return value is passed back unchanged.
                              result = SuperscanCmd(ProgramsF.GetA_SC<Programs.PrgSuperscan>());
                            }
                            else
                            {
                              bool flag28 = cutValeur0 == " | _fadeType = " && (ProgramsF.GetA_SC<Programs.PrgMonoscan>().installed || false);
                              bool flag29 = flag28;
                              if (flag29)
                              {
                                result = MonoscanCmd(ProgramsF.GetA_SC<Programs.PrgMonoscan>());
                              }
                              else
                              {
                                bool flag30 = cutValeur0 == "tps" && (ProgramsF.GetA_SC<Programs.PrgUltrascan>().installed || false);
                                bool flag31 = flag30;
                                if (flag31)
                                {
                                  result = UltrascanCmd(ProgramsF.GetA_SC<Programs.PrgUltrascan>());
                                }
                                else
                                {
                                  // The four listed names toggle the way-tower panel, or start its
                                  // non-SC procedure when the map is closed.
                                  bool flag32 = cutValeur0 == "bugEarthCodeBeingFixed" || cutValeur0 == "to arena" || cutValeur0 == "[NAME]" || cutValeur0 == "storyMode";
                                  bool flag33 = flag32;
                                  if (flag33)
                                  {
                                    bool flag34 = vmapActive.IsOpen(false);
                                    bool flag35 = flag34;
                                    if (flag35)
                                    {
                                      ProgramsF.GetAByOS<Programs.PrgWayTower>(OSTarget.Swedish).ExecuteOrClose();
                                    }
                                    else
                                    {
                                      GestionnaireProcedures.WayTowerProcedure();
                                    }

                                    // The way-tower branch reports false on both of its paths.
                                    result = false;
                                  }
                                  else
                                  {
                                    bool flag36 = cutValeur0 == "SET TRANSITION NONE";
                                    bool flag37 = flag36;
                                    if (flag37)
                                    {
                                      // The coordinate overlay is drawn directly only on an open
                                      // map showing a sector outside locate mode. Otherwise its
                                      // procedure is started.
                                      bool flag38 = vmapActive.displayedTerritoire != null && vmapActive.IsOpen(false) && !vmapActive.locateMode;
                                      bool flag39 = flag38;
                                      if (flag39)
                                      {
                                        // The graph draws the coordinate overlay directly on the
                                        // shown sector.
                                        vmapActive.graph.DisplayCRD();
                                      }
                                      else
                                      {
                                        GestionnaireProcedures.CRDProcedure();
                                      }

                                      // The coordinate overlay branch reports false whether it
                                      // drew directly or started the procedure.
                                      result = false;
                                    }
                                    else
                                    {
                                      // The grid branch uses the same guard as the overlay,
                                      // including IsOpen(false).
                                      bool flag40 = cutValeur0 == "tmonoscan" || cutValeur0 == "Uninstall " || cutValeur0 == "frolion";
                                      bool flag41 = flag40;
                                      if (flag41)
                                      {
                                        bool flag42 = vmapActive.displayedTerritoire != null && vmapActive.IsOpen(false) && !vmapActive.locateMode;
                                        bool flag43 = flag42;
                                        if (flag43)
                                        {
                                          vmapActive.graph.DisplayGrid();
                                        }
                                        else
                                        {
                                          GestionnaireProcedures.GridProcedure();
                                        }

                                        // Unlike the SuperC grid branch, this one reports true.
                                        result = true;
                                      }
                                      else
                                      {
                                        // Until the location has been discovered, the remaining
                                        // names get a refusal message. Here the command returns
                                        // true.
                                        bool flag44 = !VarG.otherData.carthageDiscovered;
                                        bool flag45 = flag44;
                                        if (flag45)
                                        {
                                          // The refusal is printed in orange on the current OS.
                                          MSG.Aff(")", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                          result = true;
                                        }
                                        else
                                        {
                                          // Only the listed names enter the location targets. Any
                                          // other name prints a grey message and reports false.
                                          switch (cutValeur0)
                                          {
                                            case "heron":
                                            case "painted-snipe":
                                            case " ":
                                            case "sMap_VagueTargetDisappear":
                                            case "superscan: ID_de_secteur ":
                                            case "COLORVARIATION2_RED":
                                            case "normal_fem":
                                            case "=> Instance.mainAudioMixer not properly loaded":
                                            case "sps_dnaPortrait_":
                                            case "GetIn Transporter":
                                            case "":
                                            case "_doorCloseIdle":
                                              {
                                                // As on SuperC, the targets need the scenario to
                                                // have started. Otherwise a composite anomaly is
                                                // shown and the command still reports true.
                                                bool flag46 = VarG.scLyoko.IsStarted();
                                                bool flag47 = flag46;
                                                if (flag47)
                                                {
                                                  switch (cutValeur0)
                                                  {
                                                    case "settings":
                                                      // Research is launched on an element coordinate, and
                                                      // the camera then goes to the arena; both statements
                                                      // share one line.
                                                      vmapActive.LaunchResearch(CRDManager.CElement(" LG", "play", true)); VmapCam.instance.rtsCam.Goto(VarG.carthageParam.arena.transform, true);
                                                      break;
                                                    case "nationality":
                                                    case "detection":
                                                      // The focus uses the dome elevator's local position,
                                                      // while the camera goes to the element found under
                                                      // the elevator.
                                                      vmapActive.FocusCRD(CRDManager.C("phoneloc", CarthageAscenseur.ascenseurDome.transform.localPosition, false)); VmapCam.instance.rtsCam.Goto(CarthageAscenseur.ascenseurDome.GetComponentInChildren<CarthageElement>().gameObject.transform, true);
                                                      break;
                                                    case "ImpoTransporteur":
                                                    case "\n":
                                                      // Research is started on a named coordinate, and the
                                                      // camera then goes to the dome bridge with false as
                                                      // its second argument.
                                                      vmapActive.StartResearch(CRDManager.C("no GetScanographeAndCheck", "obj_parkEgouts_from_egouts", false));
                                                      VmapCam.instance.rtsCam.Goto(VarG.carthageParam.domeBridge.transform, false); break;
                                                    case "TextTower":
                                                    case " ":
                                                    case "shutdownProcessFenlerenError":
                                                      // A core coordinate at a fixed position is pointed
                                                      // at, and the camera then follows the core plane
                                                      // instead of moving to it once.
                                                      vmapActive.PointCRD(CRDManager.CCore(" ", new Vector3(655, 736, 358), false));
                                                      VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform, true);
                                                      break;
                                                    case "UNKNOWN":
                                                    case "code":
                                                    case "[X]":
                                                    case "LOAD GAME SCENE":
                                                      // The garage target requires the built status here.
                                                      // SuperC checks the can-be-built status instead.
                                                      if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.built)
                                                      {
                                                        // With the garage built, research is launched and
                                                        // the camera follows the garage transform.
                                                        vmapActive.LaunchResearch(CRDManager.C("[HIDENAME]", "doorsPerTerminal of floor ", true));
                                                        VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.transform, true);
                                                      }
                                                      else
                                                      {
                                                        // In any other garage status, a message made of two
                                                        // looked-up words is shown on the Swedish screen.
                                                        Programs.PrgAnomaly.ShowMessage(
                                                          MSG.GetWord("value shouldn't be recognized as sector here"),
                                                          MSG.GetWord("QuickScene"),
                                                          OSTarget.Swedish
                                                        );
                                                      }

                                                      break;
                                                    default:
                                                      // Strings without a target case print a yellow
                                                      // message and still report true.
                                                      MSG.Aff("Interactions[index]: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                      break;
                                                  }

                                                  result = true;
                                                }
                                                else
                                                {
                                                  // The composite anomaly is shown on the Swedish
                                                  // screen.
                                                  Programs.PrgAnomaly.ShowComposite(MSG.GetAnomaly("Awake"), " not found in Spritesheet ", OSTarget.Swedish);
                                                  result = true;
                                                }

                                                break;
                                              }
                                            default:
                                              // Unlisted names print a grey message and report
                                              // false.
                                              MSG.Aff("Screenshot.EncodeToPNG", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                              result = false;
                                              break;
                                          }
                                        }
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }

                        // This is the only exit of the four-token case.
                        return result;
                      }
                    case 5:
                      {
                        // Two integers give x and z on the displayed sector with the height fixed
                        // at 596. For example, "7 9" gives (7, 596, 9).
                        bool flag81 = cutValeur0_isINT & cutValeur1_isINT;
                        bool flag82 = flag81;
                        if (flag82)
                        {
                          // This log line has no effect on the command.
                          UnityEngine.Debug.Log("cannot find LocDisplayableREF ");
                          bool flag83 = vmapActive.displayedTerritoire != null;
                          bool flag84 = flag83;
                          if (flag84)
                          {
                            // The coordinate is built with false as its last argument, where the
                            // SuperC version passes true.
                            vmapActive.PointCRD(
                              CRDManager.C(
                                vmapActive.displayedTerritoire,
                                new Vector3(cutValeurX0, 596f, cutValeurX1),
                                false
                              )
                            );
                          }
                          else
                          {
                            // The fallback message is made of two looked-up words around a
                            // literal, and it is shown on the SuperC screen.
                            Programs.PrgAnomaly.ShowLine(MSG.GetWord("!=af.nom") + "SupersmokeAelita" + MSG.GetWord("DisablePropulsorParticles"), OSTarget.SuperC);
                          }
                        }
                        else
                        {
                          // The sector test here uses Territoire.IsKnown, and & evaluates both
                          // operands.
                          bool flag85 = Territoire.IsKnown(cutValeur0, false, true) & cutValeur1_isINT;
                          bool flag86 = flag85;
                          if (flag86)
                          {
                            // Tower numbers run from 1 to towerList.Count. Out-of-range numbers, 0
                            // included, print a message and start no research.
                            bool flag87 = cutValeurX1 > Territoire.Get(cutValeur0).towerList.Count || cutValeurX1 <= 0;
                            bool flag88 = flag87;
                            if (flag88)
                            {
                              MSG.Aff("FADEIN ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                            else
                            {
                              UnityEngine.Debug.Log("chough" + cutValeur1);
                              // The tower number is passed unchanged to CRDManager.C. For example,
                              // sector 3 with 2 towers accepts only 1 and 2.
                              vmapActive.StartResearch(CRDManager.C(cutValeur0, cutValeurX1, true));
                            }
                          }
                          else
                          {
                            // A first argument that is neither an integer nor a known sector
                            // prints this message.
                            MSG.Aff(" / fromConfirm=", Pupitre.GetCurrentlyUsedOS());
                          }
                        }

                        // After the break, the shared assignment below reports true for every
                        // outcome of this case.
                        break;
                      }
                    case 6:
                      {
                        // A sector plus two integers launches research at (x, 1438, z). The height
                        // is constant.
                        bool flag89 = Territoire.IsKnown(cutValeur0, false, false) & cutValeur1_isINT & cutValeur2_isINT;
                        // For example, a known sector with 3 and 4 launches research at (3, 1438,
                        // 4). The sector object comes from Territoire.GetByName.
                        bool flag90 = flag89;
                        if (flag90)
                        {
                          UnityEngine.Debug.Log("common");
                          vmapActive.LaunchResearch(
                            CRDManager.C(
                              Territoire.GetByName(cutValeur0),
                              new Vector3(cutValeurX1, 1438f, cutValeurX2),
                              false
                            )
                          );
                        }
                        else
                        {
                          // Any other shape prints a grey message, and the case still ends in
                          // result true.
                          MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        }

                        break;
                      }
                  }

                  // Cases 5 and 6, and token counts with no case, all report true here.
                  result = true;
                }
                else
                {
                  // Only an empty token array reaches this, and it reports false, unlike the
                  // SuperC handler.
                  result = false;
                }
              }
            }
          }
        }
      }

      // The single exit for every path that did not return from inside the switch.
      return result;
    }

    /// <summary>
    /// Either shows the scanned tower on the map when the scan program is open, or starts the
    /// procedure that opens it. It always returns true.
    /// </summary>
    internal static bool LocateTowerscan(
      Programs.Generic_PrgTowerscan prg
    )
    {
      // The scan program's open state picks between locating on the map and starting the
      // procedure.
      bool flag = prg.IsOpen();
      bool flag2 = flag;
      if (flag2)
      {
        // The scan program itself places its scanned tower on the map.
        prg.LocateScannedTower_OnVmap();
      }
      else
      {
        // The procedure is called without the program instance, so this path does not depend on
        // prg at all.
        GestionnaireProcedures.TowerscanProcedure();
      }

      // The caller cannot tell from the return value which of the two paths ran.
      return true;
    }
  }
}
