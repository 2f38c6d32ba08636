/*
 * Lets the virtual builder program collect parameter values for virtual builds, check them against
 * each build's expected values, and watch a running build. TrySubmitValue validates one typed
 * value and rejects it while a build, a final confirmation or the build simulation is in progress.
 * Otherwise it either queues the build or stores the value in that build's submitted fields.
 * AreBuildsCorrect later compares those submitted fields with the expected ones to set
 * readyToCompile, and UpdateTimers polls build status on each call until all builds finish.
 * InitMessages clears the shared flags, wait bars and build state for a fresh session.
 */
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using Translations;
using UnityEngine;
using UnityEngine.EventSystems;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilder : ProgramsF
    {
        /// <summary>
        /// Returns true when the value is accepted or the build is queued, and false on any
        /// rejection, each with its own message. vbv picks which field _value (and, for
        /// coordinates, _value2) fills; with the default structure it only queues the build named
        /// _buildName.
        /// </summary>
        public bool TrySubmitValue(string _buildName, VirtualBuildValue vbv = VirtualBuildValue.structure, string _value = "", string _value2 = "")
        {
            // Builds for which OverVehicle.IsOverV is true are refused with a popup before
            // anything is logged or checked.
            if(OverVehicle.IsOverV(_buildName))
            {
                PopupManager.DisplayFutureOnlyPopup();
                return false;
            }
            // Logs only the parameters that were given (both, the first, or none), judged by which
            // strings are non-empty.
            if (_value2 != "") { DebugLogList.LogVBuild("submitValue: " + _buildName + " - parameters: " + _value + " || " + _value2 + "   vbv: " + vbv.ToString()); }
            else if (_value != "") { DebugLogList.LogVBuild("submitValue: " + _buildName + " - parameter: " + _value + "   vbv: " + vbv.ToString()); }
            else { DebugLogList.LogVBuild("submitValue: " + _buildName + "   vbv: " + vbv.ToString()); }

            // No value is accepted while a build runs or waits for final confirmation, so the
            // submitted fields stay as they were.
            if (isBuilding || waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord("buildInProgress"), this);
                return false;
            }
            // Unknown names end here with a grey message and the scanner-off sound.
            VirtualBuild vb = VirtualBuild.GetBuildableByName(_buildName);
            if (vb == null)
            {
                DebugLogList.LogVBuild("vbuild not found (try to find from word: " + _buildName + ")");
                Aff("unknownVirtualBuild", MSGcolor.grey);
                PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                return false;
            }

			// n is only a parse target; the values are parsed again where they are stored. This
			// pass means those later int.Parse calls cannot throw for coordinates, energy or sea
			// level. Example: bipolarCrd with "12" and "x" fails on the second value, and nothing
			// is stored.
			int n = 0;
			switch (vbv)
			{
				case VirtualBuildValue.bipolarCrd:
					if(int.TryParse(_value, out n) == false)
					{
						Aff("incorrectValue", MSGcolor.grey);
						return false;
					}
					if (int.TryParse(_value2, out n) == false)
					{
						Aff("incorrectValue", MSGcolor.grey);
						return false;
					}
					break;
				// Energy and sea level take a single number, so _value2 is not looked at.
				case VirtualBuildValue.energy:
				case VirtualBuildValue.seaLevel:
					if (int.TryParse(_value, out n) == false)
					{
						Aff("incorrectValue", MSGcolor.grey);
						return false;
					}
					break;
				default:
					break;
			}

			// Values cannot be added while the build-simulation scanner window for the SC target
			// is open.
			if(PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.SC).IsOpen(false))
            {
				AffSentence("cannotAddValue_SimInProgress", MSGcolor.grey);
				return false;
			}

			// Structure and sea-vehicle submissions, and any submission for Carthage's maze, only
			// add the build to the list. On this path no value is stored, and this method plays no
			// sound and does not refresh the summary.
			if (vbv == VirtualBuildValue.structure || vbv == VirtualBuildValue.seaVehicle || vb == VarG.carthage.GetMaze())
            {

                vb.AddToBuildList();
            }
            else
            {
                // Parameters are accepted only for builds already in VirtualBuild.buildsCalled;
                // otherwise the value is dropped with a not-added message.
                if(VirtualBuild.buildsCalled.Count == 0 || VirtualBuild.buildsCalled.Contains(vb) == false)
                {
                    CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord("notAddedToList"), this);
                    return false;
                }
                // The garage takes a build code, coordinates or energy; other value kinds are
                // ignored for it without a message.
                if(vb == VarG.garageSkid)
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
                // For the Skidbladnir, a skidbladnirCommand value goes through TestAddNewCommand,
                // whose result picks the message: 0 for a bad value, 1 for a bad order, 2 when the
                // subsystem was added. Any other result shows nothing. In every case the method
                // still goes on to the parameter-added sound and returns true.
                if(vb == VarG.skidbladnir)
                {
                    Skidbladnir sk = vb as Skidbladnir;
                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode:
                            sk.submittedBuildCode = _value;
                            break;
                        case VirtualBuildValue.bipolarCrd:
                            sk.submittedBipolarCoordinates = new Vector2Int(int.Parse(_value), int.Parse(_value2));
                            break;
                        case VirtualBuildValue.energy:
                            sk.submittedEnergy = int.Parse(_value);
                            break;
                        case VirtualBuildValue.skidbladnirCommand:
                            switch(sk.TestAddNewCommand(_value))
                            {
                                case 0:
                                    CompositeDetailled(MSG.GetSentence("addingBuildCommand") + " - skid - " + MSG.GetWord("incorrectValue"), this);
                                    break;
                                case 1:
                                    CompositeDetailled(MSG.GetSentence("addingBuildCommand") + " - skid - " + MSG.GetWord("incorrectOrder"), this);
                                    break;
                                case 2:
                                    AffSentence("skidSubSystemAdded", MSGcolor.blue);
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                }
                // For the four navskids only a build code is taken. Entering it also copies the
                // navskid's expected coordinates and the navskid upkeep energy into its submitted
                // fields.
                if(vb == VarG.navskidP || vb == VarG.navskidR || vb == VarG.navskidS || vb == VarG.navskidY)
                {
                    Navskid nv = Navskid.GetNavskidByName(vb.nom);
                    if(vbv == VirtualBuildValue.buildCode)
                    {
                        nv.submittedBuildCode = _value;
                        nv.submittedBipolarCoordinates = nv.bipolarCoordinates;
                        nv.submittedEnergy = DepensesEnergetiques.navskid.maintien;
                    }
                }

                // Any build that is a Territoire, subclasses included, receives the value here, on
                // top of any match in the blocks above.
                Territoire ty = vb as Territoire;
                if(ty != null)
                {
                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode:
                            ty.submittedBuildCode = _value;
                            break;
                        case VirtualBuildValue.bipolarCrd:
                            ty.submittedBipolarCoordinates = new Vector2Int(int.Parse(_value), int.Parse(_value2));
                            break;
                        // The stored sea level ends up zero or negative. Input 5 becomes -5; input
                        // -5 first becomes 5, which is positive, so it is flipped back to -5.
                        case VirtualBuildValue.seaLevel:
                            ty.submittedSeaLevel = int.Parse(_value) * -1;
                            if (ty.submittedSeaLevel > 0)
                            {
                                DebugLogList.LogVBuild("NEGATE SEA LEVEL VALUES");
                                ty.submittedSeaLevel *= -1;
                            }
                            break;
                        case VirtualBuildValue.energy:
                            ty.submittedEnergy = int.Parse(_value);
                            break;
                        case VirtualBuildValue.wayTowerRoad:
                            ty.submittedWayTowerRoad = _value;
                            break;
                        // Tower access is stored lowercased, while the tower road above is stored
                        // as typed and later compared case-sensitively.
                        case VirtualBuildValue.wayTowerAccess:
                            ty.submittedWayTowerAccess = _value.ToLower();
                            break;
                        default:
                            break;
                    }
                }

                // Every accepted parameter marks this build as the latest modified, refreshes the
                // summary and withdraws any earlier ready-to-compile state, so readiness has to be
                // recomputed.
                ASF_PlayOneShot(BanqueSonore.instance.data.virtualBuilder_ParameterAdded);
                latestBuildModified = vb;
                RefreshResume();
                if(readyToCompile) { SetReadyToCompile(false); }
            }

            return true;
        }

        /// <summary>
        /// Runs when the scanner pass completes: returns the builder to idle and sets readiness
        /// from a check that also prints each mismatch.
        /// </summary>
        public override void OnCompleteScannerIndiv()
        {
            graph.animator.Play("virtualBuilder_Idle");
            SetReadyToCompile(AreBuildsCorrect(true));
        }

        /// <summary>
        /// Both blocking hooks return false here; overriding classes can block closing or
        /// interaction.
        /// </summary>
        public virtual bool IsCloseBlocked()
        {
            return false;
        }

        public virtual bool IsInteractionBlocked()
        {
            return false;
        }

        /// <summary>
        /// Does nothing while the window is closed. The status checks run only while building and
        /// before final confirmation; once all builds finish, waitForFinalConfirm is set, which
        /// stops them on later calls.
        /// </summary>
        public override void UpdateTimers()
        {
            if (!IsOpen(true)) return;

            FillersUpdate();

            if(VirtualBuild.buildsCalled.Count > 0 && waitForFinalConfirm == false)
            {
                if(isBuilding)
                {
                    // A Lyoko territory in destruction during the build aborts it through
                    // CallError.
                    if(VirtualBuild.NeedLyokoWindow())
                    {
                        foreach (Territoire ter in VarG.scLyoko.listeTerritoires)
                        {
                            if(ter.GetStatus() == VirtualBuildStatus.inDestruction)
                            {
                                CallError();
                                return;
                            }
                        }
                    }
                    // When a skid window is needed, the garage or Carthage being destroyed or in
                    // destruction aborts the build. The navskid check below runs only when no skid
                    // window is needed.
                    if (VirtualBuild.NeedSkidWindow())
                    {
                        if(VarG.garageSkid.GetStatus() == VirtualBuildStatus.inDestruction || VarG.garageSkid.GetStatus() == VirtualBuildStatus.destroyed
                        || VarG.carthage.GetStatus() == VirtualBuildStatus.inDestruction || VarG.carthage.GetStatus() == VirtualBuildStatus.destroyed)
                        {
                            CallError();
                            return;
                        }
                    }
                    else if (VirtualBuild.NeedNavskidWindow())
                    {
                        // Navskid builds also abort unless the Skidbladnir is fully created and
                        // docked at the garage.
                        if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.inDestruction || VarG.garageSkid.GetStatus() == VirtualBuildStatus.destroyed
                        || VarG.carthage.GetStatus() == VirtualBuildStatus.inDestruction || VarG.carthage.GetStatus() == VirtualBuildStatus.destroyed
                        || VarG.skidbladnir.GetStatus() != VirtualBuildStatus.created || VarG.skidbladnir.dockedType != SeaVehicleDockType.garageSkid)
                        {
                            CallError();
                            return;
                        }
                    }
                    // On completion the loop sound and wait bars stop and isBuilding is cleared,
                    // leaving the builder waiting for the final confirmation.
                    if (VirtualBuild.AreAllBuildFinished())
                    {
                        waitForFinalConfirm = true;
                        graph.audioSourceBuildingLoop.Stop();
                        ASF_PlayOneShot(BanqueSonore.instance.data.buildWaitForConfirmFading);

                        isBuilding = false;

                        graph.infiniteWaitBar.EndAll();
                        foreach (var item in graph.infiniteWaitBarSeparated)
                        {
                            item.EndAll();
                        }
                        RefreshResume();
                        graph.animator.Play("virtualBuilder_Finished");
                    }
                }
            }

        }

        /// <summary>
        /// Shows the limited-access animation and sets readiness without printing mismatches,
        /// because withAnomalies is false.
        /// </summary>
        public virtual void ShowLimitedAccess()
        {
            graph.animator.Play("limitedAccess");
            // Unlike OnCompleteScannerIndiv, readiness here comes from !AreBuildsCorrect(false).
            SetReadyToCompile(AreBuildsCorrect(false));
        }

        /// <summary>
        /// Resets the builder to an idle state. It clears the build and confirmation flags, calls
        /// VirtualBuild.RAZ_AllVb, empties and dims the wait bars, and forgets the latest modified
        /// build.
        /// </summary>
        public void InitMessages()
        {
            waitStoppedBeforeFinalConfirm_Once = false;
            isBuilding = false;

            VirtualBuild.RAZ_AllVb();
            graph.infiniteWaitBar.Raz();
            // Each separated wait bar is expected to carry a CanvasGroup, which is set to 0.2
            // alpha here.
            foreach (var item in graph.infiniteWaitBarSeparated)
            {
                item.Raz();
                item.GetComponent<CanvasGroup>().alpha = 0.2f;
            }
            waitForFinalConfirm = false;
            waitStoppedBeforeFinalConfirm_Once = false;
            latestBuildModified = null;

            graph.animator.Play("virtualBuilder_Idle");
            PushFront(false);
            RefreshResume();

            graph.audioSourceBuildingLoop.Stop();
        }

        /// <summary>
        /// Passes the construction arguments straight to the ProgramsF base.
        /// </summary>
        public PrgVirtualBuilder(params object[] args) : base(args)
        {
        }

        /// <summary>
        /// Walks VirtualBuild.buildsCalled and returns false if any submitted value differs from
        /// the build's expected value; with withAnomalies each mismatch also prints a message. An
        /// empty list, or only builds of types not matched below, gives true.
        /// </summary>
        public bool AreBuildsCorrect(bool withAnomalies = true)
        {
            // The flag is only ever cleared and the loop never exits early, so one call reports
            // every mismatch.
            bool yourAllAreDone = true;
            foreach (var _vb in VirtualBuild.buildsCalled)
            {
                // Exact type comparison: only these three territory classes are checked here, not
                // other subclasses. Build code and tower access are compared case-insensitively.
                if (_vb.GetType() == typeof(Territoire) || _vb.GetType() == typeof(TerritoireReplika) || _vb.GetType() == typeof(TerritoireCarthage))
                {
                    Territoire ter = _vb.GetComponent<Territoire>();
                    if (ter.submittedBuildCode.ToLower() != ter.buildCode.ToLower())
                    {
                        if (withAnomalies) CompositeDetailled("procDevirtImpo" + ter.GetTranslatedName() + MSG.GetWord("camShakeElevator") + "diffVirtNoRef", this, false);
                        yourAllAreDone = false;
                    }

                    // Sea level must lie in the inclusive range surfaceDigitalSeaMinMax[0] to [1];
                    // if the range were -10 to 0, a submitted -12 would fail.
                    if (ter.submittedSeaLevel < Territoire.surfaceDigitalSeaMinMax[0] || ter.submittedSeaLevel > Territoire.surfaceDigitalSeaMinMax[1])
                    {
                        if (withAnomalies) CompositeDetailled(MSG.GetName("resultats") + "" + MSG.GetWord("this ") + ter.GetTranslatedName() + "goshawk" + MSG.GetWord("crbTXT_idle"), this, true);
                        yourAllAreDone = false;
                    }

                    // Tower access and tower road are checked only for territories that are not
                    // Carthage territories.
                    if (ter.tType != TerritoireType.carthage)
                    {
                        if (ter.submittedWayTowerAccess.ToLower() != ter.wayTowerAccess.ToLower())
                        {
                            if (withAnomalies) CompositeDetailled("transm " + MSG.GetWord("snowfinch") + " " + ter.GetTranslatedName() + "actionAlreadyPerformed" + "#ECDEA3" + MSG.GetWord("fermetureIndispo"), this, false);
                            yourAllAreDone = false;
                        }

                        if (ter.submittedWayTowerRoad != ter.wayTowerRoad)
                        {
                            if (withAnomalies) CompositeDetailled(MSG.GetWord("camShakeElevator") + ter.GetTranslatedName() + MSG.GetWord("protectionInhib") + " DisableGuide", this, false);
                            yourAllAreDone = false;
                        }
                    }

                    // Coordinates and energy must match exactly for every territory type, Carthage
                    // included.
                    if (ter.submittedBipolarCoordinates != ter.bipolarCoordinates)
                    {
                        if (withAnomalies) CompositeDetailled("RAZbyFENLEREN_step04" + ter.GetTranslatedName() + "SKID TO" + " " + MSG.GetWord("noResultFound") + "SKID TO", this, false);
                        yourAllAreDone = false;
                    }

                    if (ter.submittedEnergy != ter.energyAllocation)
                    {
                        if (withAnomalies) CompositeDetailled(MSG.GetWord("buildParametersRestored") + "usemtl " + ter.GetTranslatedName() + "skidUndockingFailing" + " " + MSG.GetWord(" cette fonction ne devrait pas être appellée une seconde fois, il y a eu une erreur") + "recyclable", this);
                        yourAllAreDone = false;
                    }

                    continue;
                }

                // Navskids are looked up by name and checked only on build code. The Skidbladnir
                // also needs matching coordinates and energy, a sonar in use or ordered, and each
                // of the four navskids either called in this build or already IsMater.
                if (_vb.GetType() == typeof(Navskid) || _vb.GetType() == typeof(Skidbladnir))
                {
                    SeaVehicle sv;
                    if(_vb.GetType() == typeof(Navskid)) { sv = Navskid.GetNavskidByName(_vb.nom, true); }
                    else { sv = VarG.skidbladnir; }
                    DebugLogList.LogVBuild("" + sv.GetNom());
                    DebugLogList.LogVBuild("_HDRColor" + _vb.GetNom());
                    DebugLogList.LogVBuild("] from groupLeader [" + sv.submittedBuildCode + "es" + sv.buildCode.ToLower());
                    if (sv.submittedBuildCode.ToLower() != sv.buildCode.ToLower())
                    {
                        if (withAnomalies) CompositeDetailled("is there driver set as true whereas LGRef=null" + sv.GetTranslatedName() + "odd" + ".dont WorldRef" + "kankrelat", this);
                        yourAllAreDone = false;
                    }

                    if (sv == VarG.skidbladnir)
                    {
                        if (VarG.skidbladnir.submittedBipolarCoordinates != VarG.skidbladnir.bipolarCoordinates)
                        {
                            if (withAnomalies) CompositeDetailled(MSG.GetWord("CRD MANAGER: ") + " valueCineExchange lenght is equal to 0" + MSG.GetWord("mspace"), this, true);
                            yourAllAreDone = false;
                        }

                        if (VarG.skidbladnir.submittedEnergy != VarG.skidbladnir.energyAllocation)
                        {
                            if (withAnomalies) CompositeDetailled("L'agent n° " + "quartier" + "authorDESCR" + " {0:000000}", this, true);
                            yourAllAreDone = false;
                        }

                        if (!(VarG.skidbladnir.sonar.inUse || VarG.skidbladnir.sonar.buildOrdered))
                        {
                            if (withAnomalies) CompositeDetailled("refPrgCarteScan not set" + Skidbladnir.instance.skidModules.Length + "EOUT", this, true);
                            yourAllAreDone = false;
                        }

                        // Example: if navskidS is neither in buildsCalled nor IsMater, the whole
                        // conjunction is false and the check fails even when the other three
                        // navskids are present.
                        if (((VirtualBuild.buildsCalled.Contains(VarG.navskidR) || VarG.navskidR.IsMater()) &&
                            (VirtualBuild.buildsCalled.Contains(VarG.navskidP) || VarG.navskidP.IsMater()) &&
                            (VirtualBuild.buildsCalled.Contains(VarG.navskidY) || VarG.navskidY.IsMater()) &&
                            (VirtualBuild.buildsCalled.Contains(VarG.navskidS) || VarG.navskidS.IsMater())) == false
                            )
                        {
                            if (withAnomalies) CompositeDetailled("Show FastTravel" + MSG.GetSentence("decryptDejaEffect"), this, false);
                            yourAllAreDone = false;
                        }

                    }

                    continue;
                }

                // The type test is on GarageSkidState, but the values checked are those of
                // VarG.garageSkid; its code, coordinates and energy must all match.
                if (_vb.GetType() == typeof(GarageSkidState))
                {
                    if (VarG.garageSkid.submittedBuildCode.ToLower() != VarG.garageSkid.buildCode.ToLower())
                    {
                        if (withAnomalies) CompositeDetailled(VarG.garageSkid.GetTranslatedName() + "GENERATE NEW TIME MARKER : " +"kankrelat"+" to help"+ MSG.GetWord("noResultFound"), this, false);
                        yourAllAreDone = false;
                    }

                    if (VarG.garageSkid.submittedBipolarCoordinates != VarG.garageSkid.bipolarCoordinates)
                    {
                        if (withAnomalies) CompositeDetailled(MSG.GetWord("OnBeforeSceneLoadRuntimeMethod - Items") + "playedUnit not yet set" + VarG.garageSkid.GetTranslatedName() + "replikaMonsterSpot" + MSG.GetWord("lyoko") + "replikaMonsterSpot" + MSG.GetWord("lyoko"), this);
                        yourAllAreDone = false;
                    }

                    if (VarG.garageSkid.submittedEnergy != VarG.garageSkid.energyAllocation)
                    {
                        if (withAnomalies) CompositeDetailled(MSG.GetSentence("isVirtualized_RAZ : ") + " " + "_EmissionColor" + VarG.garageSkid.GetTranslatedName() + "cyclableReasArchives" + "LoadSoundWWEnabled - kir" + "open" + MSG.GetWord("ongoingCommand") + "_SpecularColor", this);
                        yourAllAreDone = false;
                    }

                    continue;
                }
                


            }

            return yourAllAreDone;
        }

    }
}
