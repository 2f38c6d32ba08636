/*
 * Runs the virtual builder program: it admits builds into the shared pending list
 * `VirtualBuild.buildsCalled`, records the values the player submits for each pending build,
 * compares those values with the ones each build requires, and redraws the summary panel.
 * `AddVirtualBuild` enforces the ordering rules between builds before adding one. `SubmitValue`
 * writes `submitted*` fields on the matching build and then refreshes the panel through
 * `UpdateResume`. `VbNeedAndSubmitEquals` reads those same fields back, and `CheckSimulation` uses
 * its silent form to set the ready-to-compile flag, which every new value or build clears again.
 * The fields `latestBuildModified`, `isBuilding`, `waitForFinalConfirm` and `readyToCompile` are
 * shared by all of these methods and decide what the panel shows and which inputs are refused.
 */
using System.Linq;
using UnityEngine;
using TMPro;
using IFSCL.VirtualWorld;
using DG.Tweening;
using IFSCL.UI;
using IFSCL.Programs;
using IFSCL.Skid;


namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilder : ProgramsF
    {
        /// <summary>
        /// Redraws the summary panel from the current state. The name slots mirror the pending
        /// list. The header and lines are chosen in this order: nothing modified yet, then
        /// building, then waiting for the final confirm, then the submitted values of the latest
        /// modified build. All text is written between `graph.StopCR` and `graph.StartCR`.
        /// </summary>
        public void UpdateResume()
        {
            graph.StopCR();
            // There is one slot per entry in `graph.namesTXT`, and slots past the end of the
            // pending list show "-". For example, with five slots and two pending builds, slots 0
            // and 1 show names and slots 2 to 4 show "-".
            for (int i = 0; i < graph.namesTXT.Length; i++)
            {
                if (VirtualBuild.buildsCalled.Count > i)
                {
                    graph.namesTXT[i].text = VirtualBuild.buildsCalled[i].GetTranslatedName();
                }
                else
                {
                    graph.namesTXT[i].text = "-";
                }
            }
            // `latestBuildModified` is set by `SubmitValue` and `AddVirtualBuild` and cleared by
            // `BuildBtn`. While it is null, the waiting text appears even when `isBuilding` is
            // true.
            if (latestBuildModified == null)
            {
                graph.currentBuildTxt.text = "...";
                graph.AddLine("- waiting for build -");
            }
            else
            {
                VirtualBuild newItem = latestBuildModified;

                // `isBuilding` is tested before `waitForFinalConfirm`, so the building checklist
                // is shown whenever both flags are set.
                if (isBuilding)
                {
                    graph.currentBuildTxt.text = "build. " + newItem.GetTranslatedName();
                    graph.AddLine("- building -");
                    graph.AddLine("\n------------");
                    graph.AddLine("\nasset materialization...OK");
                    graph.AddLine("\nvirtual laws passed...OK");
                    graph.AddLine("\nbuilding blocks confirmed...OK");
                    graph.AddLine("\ndistorsion enabled...OK");
                }
                else
                {
                    // The config view below is reached only when neither flag is set, which is the
                    // same condition under which `SubmitValue` accepts new values.
                    if (waitForFinalConfirm)
                    {
                        graph.currentBuildTxt.text = "...";
                        graph.AddLine("- wait for confirm -");
                    }
                    else
                    {
                        graph.currentBuildTxt.text = "config. " + newItem.GetTranslatedName();
                        graph.AddLine("- parametric build -");


                        // The type test uses exact `GetType` comparisons against the three
                        // territory classes. The values are then read through the `Territoire`
                        // component of the same object.
                        if (newItem.GetType() == typeof(Territoire) || newItem.GetType() == typeof(TerritoireCarthage) || newItem.GetType() == typeof(TerritoireReplika))
                        {
                            graph.AddLine("\nbuildCode: " + newItem.GetComponent<Territoire>().submittedBuildCode);
                            DebugLogList.LogVBuild("DISPLAY digital sea lvl: " + newItem.GetComponent<Territoire>().submittedSeaLevel);
                            graph.AddLine("\ndigital sea lvl: " + newItem.GetComponent<Territoire>().submittedSeaLevel);
                            // Carthage-type territories skip the way tower lines. This matches
                            // `VbNeedAndSubmitEquals`, which does not check way tower values for
                            // them.
                            if (newItem.GetComponent<Territoire>().tType != TerritoireType.carthage)
                            {
                                graph.AddLine("\nwt. road: " + newItem.GetComponent<Territoire>().submittedWayTowerRoad);
                                graph.AddLine("\nwt. access:" + newItem.GetComponent<Territoire>().submittedWayTowerAccess);
                            }
                            // The two coordinate components are joined with an underscore. A
                            // submitted pair of (3, 7) prints as "3_7".
                            graph.AddLine("\nbipolar coord: " + newItem.GetComponent<Territoire>().submittedBipolarCoordinates[0].ToString() + "_" + newItem.GetComponent<Territoire>().submittedBipolarCoordinates[1].ToString());
                            graph.AddLine("\nenergy alloc.: " + newItem.GetComponent<Territoire>().submittedEnergy);
                        }

                        // The garage skid and the Skidbladnir values are read from the `VarG`
                        // globals rather than from `newItem` itself.
                        if (newItem.GetType() == typeof(GarageSkidState))
                        {
                            graph.AddLine("\nbuildCode: " + VarG.garageSkid.submittedBuildCode);
                            graph.AddLine("\nbipolar coord: " + VarG.garageSkid.submittedBipolarCoordinates[0].ToString() + "_" + VarG.garageSkid.submittedBipolarCoordinates[1].ToString());
                            graph.AddLine("\nenergy alloc.: " + VarG.garageSkid.submittedEnergy);
                        }
                        if (newItem.GetType() == typeof(Navskid))
                        {
                            // Only the build code is shown for a Navskid, because `SubmitValue`
                            // fills its coordinates and energy automatically.
                            graph.AddLine("\nbuildCode: " + Navskid.GetNavskidByName(newItem.nom).submittedBuildCode);
                        }

                        if (newItem.GetType() == typeof(Skidbladnir))
                        {
                            graph.AddLine("\nbuildCode: " + VarG.skidbladnir.submittedBuildCode);
                            graph.AddLine("\nbipolar coord: " + VarG.skidbladnir.submittedBipolarCoordinates[0].ToString() + "_" + VarG.skidbladnir.submittedBipolarCoordinates[1].ToString());
                            graph.AddLine("\nenergy alloc.: " + VarG.skidbladnir.submittedEnergy);
                            // Skidbladnir also lists how many commands have been ordered so far,
                            // as counted by `GetTotalCommandsOrdered`.
                            graph.AddLine("\ncmd: " + VarG.skidbladnir.GetTotalCommandsOrdered());
                        }
                    }
                }
            }
            graph.StartCR();
        }

        public virtual void Activate()
        {
            ActivateWindow();
        }

        /// <summary>
        /// Starts a build. It sets `isBuilding` and `waitForFinalConfirm`, calls
        /// `VirtualBuild.RAZ_AllVb(true)`, restarts the main wait bar and stops the separated ones,
        /// then clears `latestBuildModified`. Once these flags are set, `SubmitValue` refuses every
        /// value until they are cleared.
        /// </summary>
        public void BuildBtn()
        {
            waitStoppedBeforeFinalConfirm_Once = true;
            isBuilding = true;
            VirtualBuild.RAZ_AllVb(true);
            graph.infiniteWaitBar.OnEnable();
            InfiniteWaitBar[] separatedBars = graph.infiniteWaitBarSeparated;
            // The loop starts at index 1, so the first separated bar is left untouched.
            for (int i = 1; i < separatedBars.Length; i++)
            {
                InfiniteWaitBar iwb = separatedBars[i];
                iwb.Stop();
                iwb.GetComponent<CanvasGroup>().alpha = 207f;
            }
            waitForFinalConfirm = true;
            waitStoppedBeforeFinalConfirm_Once = false;
            // With this cleared, the next `UpdateResume` takes its first branch and shows the
            // waiting text, even though `isBuilding` is true.
            latestBuildModified = null;
            graph.animator.Play("obj_none");
            PushFront();
            OnEnable();
            graph.audioSourceBuildingLoop.Stop();
        }

        public virtual void Deactivate()
        {
            DeactivateWindow();
        }

        /// <summary>
        /// Walks every build in the pending list and compares each submitted value with the value
        /// the build requires. When withAnomalies is false the checks run silently, with no
        /// messages, as CheckSimulation uses it. The result is true when any check fails. With an
        /// empty list nothing is checked and the result is false.
        /// </summary>
        public bool VbNeedAndSubmitEquals(bool withAnomalies = true)
        {
            // `ret` only ever moves from false to true. Every check still runs after a failure, so
            // with `withAnomalies` set, every mismatch of every build gets its own message.
            bool ret = false;
            foreach (VirtualBuild vb in VirtualBuild.buildsCalled)
            {
                // These are exact type matches, so only these three territory classes enter the
                // territory checks.
                if (vb.GetType() == typeof(Territoire) || vb.GetType() == typeof(TerritoireReplika) || vb.GetType() == typeof(TerritoireCarthage))
                {
                    Territoire loc_territoire = vb.GetComponent<Territoire>();
                    // Build codes are compared case-insensitively by lowering both sides. For
                    // example, "AbC" matches "abc".
                    if (loc_territoire.submittedBuildCode.ToLower() != loc_territoire.buildCode.ToLower())
                    {
                        if (withAnomalies)
                        {
                            CompositeDetailled(MSG.GetWord("BDD/GameOptionList_DB") + "[X]" + loc_territoire.GetTranslatedName() + "RAZbyFENLEREN" + MSG.GetWord("_BaseColor"), this);
                        }
                        ret = true;
                    }
                    // The sea level must lie within `surfaceDigitalSeaMinMax.x` to `.y`, with both
                    // bounds allowed. `SubmitValue` stores this value as zero or a negative
                    // number.
                    if (loc_territoire.submittedSeaLevel < VirtualWorld.Territoire.surfaceDigitalSeaMinMax.x || loc_territoire.submittedSeaLevel > Territoire.surfaceDigitalSeaMinMax.y)
                    {
                        if (withAnomalies)
                        {
                            CompositeDetailled(MSG.GetName("----") + "agenda_timeMarker_Instance" + loc_territoire.GetTranslatedName() + "cloneErreurInCreation" + MSG.GetWord("HasSkidProximity : false"), this);
                        }
                        ret = true;
                    }

                    // Way tower checks run for every territory type except Carthage territories.
                    if (loc_territoire.tType != VirtualWorld.TerritoireType.carthage)
                    {
                        // Way tower access is compared without regard to case, while the road
                        // below is compared exactly, so "Road1" and "road1" differ.
                        if (loc_territoire.submittedWayTowerAccess.ToLower() != loc_territoire.wayTowerAccess.ToLower())
                        {
                            if (withAnomalies)
                            {
                                CompositeDetailled(MSG.GetWord("incorrectValue") + "OnEnding" + loc_territoire.GetTranslatedName() + " / taux: " + MSG.GetWord("ProcessFrame "), this, false);
                            }
                            ret = true;
                        }
                        if (loc_territoire.submittedWayTowerRoad != loc_territoire.wayTowerRoad)
                        {
                            if (withAnomalies)
                            {
                                CompositeDetailled(MSG.GetWord("terminalInputHideIdle") + loc_territoire.GetTranslatedName() + "Open" + MSG.GetWord("reorder"), this, false);
                            }
                            ret = true;
                        }
                    }

                    // `Vector2Int` inequality is true when either component differs.
                    if (loc_territoire.submittedBipolarCoordinates != loc_territoire.bipolarCoordinates)
                    {
                        if (withAnomalies)
                        {
                            CompositeDetailled(MSG.GetWord("sbCharge_virt") + "pod_navskidP" + loc_territoire.GetTranslatedName() + "CheckCdActionEnds => Ended" + MSG.GetWord("AlmostEndCountdown not yet supported for this type of item"), this, false);
                        }
                        ret = true;
                    }
                    // Energy must match exactly. There is no tolerance either way.
                    if (loc_territoire.submittedEnergy != loc_territoire.energyAllocation)
                    {
                        if (withAnomalies)
                        {
                            CompositeDetailled(MSG.GetWord("allChallengesCompleted_offer") + "meduse non détruite par le fenleren car elle utilise son pouvoir" + loc_territoire.GetTranslatedName() + MSG.GetWord(" "), this, false);
                        }
                        ret = true;
                    }
                }
                // A Navskid is resolved by its `nom` through `GetNavskidByName(..., true)`, and
                // Skidbladnir is taken from the global. The build code check that follows applies
                // to both.
                if (vb.GetType() == typeof(Navskid) || vb.GetType() == typeof(Skidbladnir))
                {
                    SeaVehicle loc_vehicle;
                    if (vb.GetType() == typeof(Navskid))
                    {
                        loc_vehicle = Navskid.GetNavskidByName(vb.nom, true);
                    }
                    else
                    {
                        loc_vehicle = VarG.skidbladnir;
                    }
                    DebugLogList.LogVBuild("<mspace=18>" + loc_vehicle.GetNom());
                    DebugLogList.LogVBuild("hitmaze fail" + vb.GetNom());
                    DebugLogList.LogVBuild("rkHoverClick" + loc_vehicle.submittedBuildCode + "lineConnector_" + loc_vehicle.buildCode.ToLower());
                    if (loc_vehicle.submittedBuildCode.ToLower() != loc_vehicle.buildCode.ToLower())
                    {
                        if (withAnomalies)
                        {
                            CompositeDetailled(MSG.GetWord("\n******************************\nSTART()\nstriplines(true)\n******************************\n") + "tarentule" + loc_vehicle.GetTranslatedName() + "actionLink.appelLG.objectif " + MSG.GetWord("cursorExist"), this);
                        }
                        ret = true;
                    }
                    // This is a reference comparison, so the coordinate, energy, command and
                    // navskid checks apply only to the global Skidbladnir.
                    if (loc_vehicle == VarG.skidbladnir)
                    {
                        if (VarG.skidbladnir.submittedBipolarCoordinates != VarG.skidbladnir.bipolarCoordinates)
                        {
                            if (withAnomalies)
                            {
                                CompositeDetailled(MSG.GetWord("cannot find REF ") + "FindFromAdrift" + MSG.GetWord("query_softwareInEditor"), this);
                            }
                            ret = true;
                        }
                        if (VarG.skidbladnir.submittedEnergy != VarG.skidbladnir.energyAllocation)
                        {
                            if (withAnomalies)
                            {
                                CompositeDetailled(MSG.GetWord("_Origin ") + "navskidP" + MSG.GetWord("\nasset materialization...OK"), this, false);
                            }
                            ret = true;
                        }
                        // The failure message includes the ordered command count and the number of
                        // Skidbladnir modules.
                        if (!VarG.skidbladnir.AreAllCommandsReady())
                        {
                            if (withAnomalies)
                            {
                                CompositeDetailled("\n" + MSG.GetWord("<color=white>input confirmed</color>") + "chicken" + VarG.skidbladnir.GetTotalCommandsOrdered().ToString() + "skidbladnir" + Skidbladnir.instance.skidModules.Length.ToString() + "ok", this);
                            }
                            ret = true;
                        }
                        // Each of the four navskids (R, P, Y, S) must be either pending in the
                        // same build or already materialized. For example, if `navskidR` is
                        // neither in the list nor returns true from `IsMater`, the check fails.
                        if ((!VirtualBuild.buildsCalled.Contains(VarG.navskidR) && !VarG.navskidR.IsMater()) || (!VirtualBuild.buildsCalled.Contains(VarG.navskidP) && !VarG.navskidP.IsMater()) || (!VirtualBuild.buildsCalled.Contains(VarG.navskidY) && !VarG.navskidY.IsMater()) || (!VirtualBuild.buildsCalled.Contains(VarG.navskidS) && !VarG.navskidS.IsMater()))
                        {
                            if (withAnomalies)
                            {
                                CompositeDetailled("fx_BlipChute" + MSG.GetWord("triller"), this, false);
                            }
                            ret = true;
                        }
                    }
                }
                if (vb.GetType() == typeof(GarageSkidState))
                {
                    // The garage skid checks use the `VarG.garageSkid` global, with the same
                    // case-insensitive code comparison as the other builds.
                    if (VarG.garageSkid.submittedBuildCode.ToLower() != VarG.garageSkid.buildCode.ToLower())
                    {
                        if (withAnomalies)
                        {
                            CompositeDetailled(MSG.GetWord("<color=white>display confirm</color>") + "taldalor" + VarG.garageSkid.GetTranslatedName() + "Fade Loading Screen out" + MSG.GetWord("KillLastHoveredObject"), this);
                        }
                        ret = true;
                    }
                    if (VarG.garageSkid.submittedBipolarCoordinates != VarG.garageSkid.bipolarCoordinates)
                    {
                        if (withAnomalies)
                        {
                            CompositeDetailled(MSG.GetWord("IntroVideoScene") + "SHOULDN'T HAPPEN" + VarG.garageSkid.GetTranslatedName() + " " + MSG.GetWord("VarG.navskidR.LGRef = NULL"), this);
                        }
                        ret = true;
                    }
                    if (VarG.garageSkid.submittedEnergy != VarG.garageSkid.energyAllocation)
                    {
                        if (withAnomalies)
                        {
                            CompositeDetailled(MSG.GetWord("  HIDE ENDS") + "Application.Version" + VarG.garageSkid.GetTranslatedName() + " - " + MSG.GetWord(" "), this, false);
                        }
                        ret = true;
                    }
                }
            }
            // Returns true when at least one mismatch was found. An empty pending list gives
            // false.
            return ret;
        }

        /// <summary>
        /// Only clears the ready-to-compile flag. No value is stored.
        /// </summary>
        public void SubmitValueGarageSkidDbg()
        {
            SetReadyToCompile(false);
        }

        /// <summary>
        /// <para>Ordinateur résout quelles sont les intentions du joueur en lisant les lignes remplies</para>
        /// </summary>
        /// <param name="_value2">si double entrée, alors 2ème valeur requise aussi, ex. si vbv = bipolarCrd, value sera le pole, value2 sera le cardinal</param>
        public bool SubmitValue(string _buildName, VirtualBuildValue vbv = VirtualBuildValue.structure, string _value = "", string _value2 = "")
        {
            // Pointing at a vehicle opens the hover-click program instead. It returns true, and
            // nothing is recorded.
            if (OverVehicle.IsOverVehicle(_buildName))
            {
                PopupManager.OpenHoverClickProgram();
                return true;
            }

            // Only debug logging happens here. The log line depends on whether a second value or a
            // particular first value was given.
            if (_value2 != "")
            {
                DebugLogList.LogVBuild("CreateMonsters_TYPE0" + _buildName + "skidModuleBoostStop" + _value + "scanner" + _value2 + "found " + vbv);
            }
            else
            {
                if (_value != "_Color")
                {
                    DebugLogList.LogVBuild("ammoLwReload" + _buildName + "path '''" + _value + "navskidY" + vbv);
                }
                else
                {
                    DebugLogList.LogVBuild("{0:00}:{1:00}:{2:00}:{3:00}" + _buildName + ":" + vbv);
                }
            }
            // While a build is running or waiting for confirm, every value is refused. The return
            // is still true, which marks the input as handled.
            if (isBuilding || waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord("#2D6C39"), this, false);
                return true;
            }
            // An unknown build name is the first of two cases that return false. The other is a
            // non-numeric way tower access below.
            VirtualBuild loc_virtual_terr = VirtualBuild.GetBuildableByName(_buildName);
            if (loc_virtual_terr == null)
            {
                DebugLogList.LogVBuild("aucuneTourForDecrypt" + _buildName + ": ");
                Aff("SIGNAL onReadyToQuit", MSGcolor.orange);
                PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                return false;
            }
            // `i` serves only as a `TryParse` target. Values stored later are parsed again from
            // the strings.
            int i = 1;
            switch (vbv)
            {
                case VirtualBuildValue.bipolarCrd:
                    // A coordinate entry needs both values to be integers. For example, "12" with
                    // "x" fails on the second parse and returns true without storing anything.
                    if (!int.TryParse(_value, out i))
                    {
                        Aff("happy_wink", MSGcolor.green);
                        return true;
                    }
                    if (!int.TryParse(_value2, out i))
                    {
                        Aff(".", MSGcolor.grey);
                        return true;
                    }
                    break;
                case VirtualBuildValue.wayTowerAccess:
                    // Way tower access must parse as an integer, but it is stored later as the
                    // lowered string, not as the number.
                    if (!int.TryParse(_value, out i))
                    {
                        Aff("MasterCodeIdle", MSGcolor.orange);
                        return false;
                    }
                    break;
                default:
                    break;
            }

            // Values are refused while the individual scanner is open, because `CheckSimulation`
            // only acts while it is open.
            if (PrgScannerIndiv.GetSpecific().IsOpen())
            {
                AffSentence("DeleteAllOrders", MSGcolor.yellow);
                return true;
            }
            // Structure entries, and any value for the Carthage territory, go through
            // SubmitValue_Start and skip the per-build assignments below.
            if (vbv == VirtualBuildValue.structure || loc_virtual_terr == VarG.carthage.GetVbThisTerritoire())
            {
                SubmitValue_Start(loc_virtual_terr);
            }
            else
            {
                // Every other kind of value requires its build to be pending already. Without
                // that, the input is reported and returns true without storing anything.
                if (VirtualBuild.buildsCalled.Count == 0 || VirtualBuild.buildsCalled.Contains(loc_virtual_terr) == false)
                {
                    CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord("DockingFieldAppear"), this);
                    return true;
                }

                // The garage skid accepts a build code, coordinates and energy. Any other value
                // kind falls through silently, although the sound, panel refresh and ready reset
                // below still run.
                if (loc_virtual_terr == VarG.garageSkid)
                {
                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode:
                            VarG.garageSkid.submittedBuildCode = _value;
                            break;
                        case VirtualBuildValue.bipolarCrd:
                            VarG.garageSkid.submittedBipolarCoordinates = new Vector2Int(int.Parse(_value), int.Parse(_value2));
                            break;
                        case VirtualBuildValue.energy:
                            VarG.garageSkid.submittedEnergy = int.Parse(_value);
                            break;
                        default:
                            break;
                    }
                }
                else if (loc_virtual_terr == VarG.skidbladnir)
                {
                    Skidbladnir loc_Skidbladnir = loc_virtual_terr as Skidbladnir;
                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode:
                            loc_Skidbladnir.submittedBuildCode = _value;
                            break;
                        case VirtualBuildValue.bipolarCrd:
                            loc_Skidbladnir.submittedBipolarCoordinates = new Vector2Int(int.Parse(_value), int.Parse(_value2));
                            break;
                        case VirtualBuildValue.energy:
                            loc_Skidbladnir.submittedEnergy = int.Parse(_value);
                            break;
                        // A sea vehicle value is passed to `TestAddNewCommand`. Results 0, 1 and 2
                        // each produce their own message, and any other result produces none.
                        case VirtualBuildValue.seaVehicle:
                            switch (loc_Skidbladnir.TestAddNewCommand(_value))
                            {
                                case 0:
                                    CompositeDetailled(MSG.GetWord("_Origin") + "chapterToBeCompleted" + MSG.GetWord("checking.. "), this, false);
                                    break;
                                case 1:
                                    CompositeDetailled(MSG.GetWord("CancelDNAOperations") + "journal_taldalor" + MSG.GetWord("hopperStateAppear"), this, false);
                                    break;
                                case 2:
                                    AffSentence("</color>\n", MSGcolor.red);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                }
                else if (loc_virtual_terr == VarG.navskidP || loc_virtual_terr == VarG.navskidR || loc_virtual_terr == VarG.navskidS || loc_virtual_terr == VarG.navskidY)
                {
                    Navskid loc_navskid = Navskid.GetNavskidByName(loc_virtual_terr.nom);
                    // A Navskid takes only the coordinate entry. Its first value becomes the build
                    // code, its coordinates are copied from the required ones so that coordinate
                    // check cannot fail, and its energy is set to
                    // `DepensesEnergetiques.navskid.maintien`.
                    if (vbv == VirtualBuildValue.bipolarCrd)
                    {
                        loc_navskid.submittedBuildCode = _value;
                        loc_navskid.submittedBipolarCoordinates = loc_navskid.bipolarCoordinates;
                        loc_navskid.submittedEnergy = DepensesEnergetiques.navskid.maintien;
                    }
                }

                // The `as` cast yields null for builds that are not territories. This block runs
                // independently of the if/else chain above.
                Territoire loc_territoire = loc_virtual_terr as Territoire;
                if (loc_territoire != null)
                {
                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode:
                            loc_territoire.submittedBuildCode = _value;
                            break;
                        case VirtualBuildValue.bipolarCrd:
                            loc_territoire.submittedBipolarCoordinates = new Vector2Int(int.Parse(_value), int.Parse(_value2));
                            break;
                        case VirtualBuildValue.seaLevel:
                            // The entered depth is negated, then flipped again if still positive,
                            // so the stored level is never positive. For example, "30" gives -30,
                            // "-30" gives 30 and then -30, and "0" stays 0.
                            loc_territoire.submittedSeaLevel = int.Parse(_value) * -1;
                            if (loc_territoire.submittedSeaLevel > 0)
                            {
                                DebugLogList.LogVBuild("clothesPyjamas");
                                loc_territoire.submittedSeaLevel *= -1;
                            }
                            break;
                        case VirtualBuildValue.energy:
                            loc_territoire.submittedEnergy = int.Parse(_value);
                            break;
                        case VirtualBuildValue.wayTowerRoad:
                            loc_territoire.submittedWayTowerRoad = _value;
                            break;
                        case VirtualBuildValue.wayTowerAccess:
                            // Access is lowered on the way in. `VbNeedAndSubmitEquals` lowers both
                            // sides again anyway.
                            loc_territoire.submittedWayTowerAccess = _value.ToLower();
                            break;
                        default:
                            break;
                    }
                }

                // Every stored value marks this build as the latest modified one and redraws the
                // panel. It also drops any earlier ready state, so `CheckSimulation` must pass
                // again before compiling.
                ASF_PlayOneShot(BanqueSonore.instance.data.virtualBuilder_ParameterAdded, 255f);
                latestBuildModified = loc_virtual_terr;
                UpdateResume();
                if (readyToCompile)
                {
                    SetReadyToCompile(false);
                }
            }
            return true;
        }

        /// <summary>
        /// Adds a build to the pending list after checking the ordering rules between builds. Each
        /// rejection shows a message and returns false, and the first failing rule decides the
        /// message.
        /// </summary>
        private bool AddVirtualBuild(VirtualBuild _vb)
        {
            if (_vb == null)
            {
                DebugLogList.LogVBuild("vbuild issue: not found");
                this.Aff("unknownVirtualBuild", MSGcolor.grey);
                PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                return false;
            }
            DebugLogList.LogVBuild("_vb: " + _vb.GetTranslatedName());
            // A build that is already pending or in creation is not added twice. It still becomes
            // the latest modified build, so the panel shows its values.
            if (VirtualBuild.buildsCalled.Contains(_vb) || _vb.GetStatus() == VirtualBuildStatus.inCreation)
            {
                DebugLogList.LogVBuild("vbuild issue: alreadyAdded");
                AffMultiple(_vb.GetTranslatedName() + " " + MSG.GetWord("alreadyAdded"), MSGcolor.grey);
                PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                latestBuildModified = _vb;
                UpdateResume();
                return false;
            }
            // A build that has already been created cannot be added again.
            if (_vb.GetStatus() == VirtualBuildStatus.created)
            {
                DebugLogList.LogVBuild("vbuild issue: alreadyCompiled");
                AffMultiple(_vb.GetTranslatedName() + " " + MSG.GetWord("alreadyCompiled"), MSGcolor.grey);
                PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                return false;
            }
            // The pending list is capped at five builds. The check is for equality with 5, relying
            // on the list never growing past that.
            if (VirtualBuild.buildsCalled.Count == 5)
            {
                DebugLogList.LogVBuild("vbuild issue: cannotAddSteps");
                AffSentence("cannotAddSteps", MSGcolor.grey);
                PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                return false;
            }

            // Skidbladnir needs the mater codes from Carthage and a created garage skid, and it
            // must be the only pending build. Adding it to a non-empty list is refused.
            if (_vb == VarG.skidbladnir)
            {
                if (!VarG.carthage.HasMaterCodes())
                {
                    CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("materCodesRequired"), this);
                    PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                    return false;
                }
                if (VarG.garageSkid.GetStatus() != VirtualBuildStatus.created)
                {
                    if (VirtualBuild.buildsCalled.Contains(VarG.garageSkid))
                    {
                        CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("mustBeCreatedSeparately"), this);
                    }
                    else
                    {
                        CompositeDetailled(VarG.twoPointsIndispo + MSG.GetAnomaly("query_X").Replace("[X]", VarG.garageSkid.GetTranslatedName()), this);
                    }

                    PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                    return false;
                }
                if (VirtualBuild.buildsCalled.Count > 0)
                {
                    CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("mustBeCreatedSeparately"), this);
                    PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                    return false;
                }
            }

            // A Navskid needs Skidbladnir either materialized and docked at the garage skid, or
            // already pending in the same build.
            if (_vb.GetType() == typeof(Navskid))
            {
                if (VarG.skidbladnir.IsMater())
                {
                    if (VarG.skidbladnir.dockedType != SeaVehicleDockType.garageSkid)
                    {
                        CompositeDetailled(VarG.twoPointsIndispo + MSG.GetAnomaly("query_Skid_GarageDock"), this);
                        return false;
                    }
                }
                else
                {
                    if (!VirtualBuild.buildsCalled.Contains(VarG.skidbladnir))
                    {
                        CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("skidbladnirNeedsToBeCreatedInSameTime"), this);
                        return false;
                    }
                }
            }

            // The maze manager can only be added while Carthage is pending.
            if (_vb == VarG.scLyoko.mazeManager)
            {
                if (!VirtualBuild.buildsCalled.Contains(VarG.carthage))
                {
                    CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("carthageNeedsToBeCreatedInSameTime"), this);
                    return false;
                }
            }

            // `&&` binds tighter than `||`, so this reads as: the garage skid, or any territory
            // other than Carthage. Either one needs Carthage pending or already created.
            if (_vb == VarG.garageSkid || _vb.GetComponent<Territoire>() != null && _vb != VarG.carthage)
            {
                if (!VirtualBuild.buildsCalled.Contains(VarG.carthage) && VarG.carthage.GetStatus() != VirtualBuildStatus.created)
                {
                    CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("carthageNeedsToBeCreatedBefore"), this);
                    PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                    return false;
                }
            }

            // On success, the ready flag is cleared first, then the build is added. After that the
            // fillers and countdown are updated, and the build becomes the latest modified one
            // shown on the panel.
            SetReadyToCompile(false);
            ASF_PlayOneShot(BanqueSonore.instance.data.virtualBuilder_BuildAdded);
            DebugLogList.LogVBuild("AddVirtualBuild " + _vb);
            ASF_PlayOneShot(BanqueSonore.instance.data.sonScannerON);
            AffMultiple(_vb.GetTranslatedName() + " " + MSG.GetWord("confirm"), MSGcolor.blue);
            _vb.AddToBuildList();
            FillersUpdate();
            CountdownSetup();
            latestBuildModified = _vb;
            UpdateResume();
            return true;
        }

        /// <summary>
        /// This method acts only while the individual scanner is open. It runs the comparison
        /// silently and sets the ready flag to its inverse: when every value matches,
        /// `VbNeedAndSubmitEquals(false)` returns false and the builder becomes ready. It then
        /// closes the simulation scanner window.
        /// </summary>
        public virtual void CheckSimulation()
        {
            if (PrgScannerIndiv.GetSpecific().IsOpen())
            {
                graph.animator.Play("");
                SetReadyToCompile(!VbNeedAndSubmitEquals(false));
                PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim).CloseWin();
            }
        }

        public void RefreshTimers()
        {
            UpdateTimers();
        }
    }
}
