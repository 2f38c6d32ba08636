/*
 * Collects parameter values typed for virtual builds (territories, sea vehicles and the garage
 * skid), stores them as submitted values on each build, and compares them with the expected values
 * before a compile. Initialisation caches the window's graph component and calls RAZ_AllVb(true).
 * SubmitValue validates input, rejects it while a build is running or awaiting final confirmation,
 * and writes the submitted fields. CheckBuildParameters then walks the static
 * VirtualBuild.buildsCalled list and reports every mismatch. The flags isBuilding,
 * waitForFinalConfirm and readyToCompile are shared across these methods, and the compile ends
 * through the animator callback.
 */
namespace IFSCL.Programs
{
    using System;
    using System.Collections.Generic;
    using IFSCL.Skid;
    using IFSCL.VirtualWorld;
    using IFSCL.UI;
    using UnityEngine;

    public partial class PrgVirtualBuilder : ProgramsF
    {
        /// <summary>
        /// Static, so one progression object built from the vbuild config name is shared by every
        /// instance of this program.
        /// </summary>
        public static CodeStudyProgression study = new CodeStudyProgression(StudyConfigName.vbuild);

        /// <summary>
        /// Taken from the window prefab in Initialisation; SetReadyToCompile and
        /// AnimatorCallBack_VBFinishedCompile play animator states on it, so Initialisation must
        /// run before either of them.
        /// </summary>
        public FVirtualBuilderPrefab graph;

        /// <summary>
        /// While this is true, SubmitValue refuses every value; AnimatorCallBack_VBFinishedCompile
        /// clears it when the compile animation ends.
        /// </summary>
        public bool isBuilding = false;
        /// <summary>
        /// Blocks SubmitValue the same way as isBuilding; OnCloseStarted clears it so a reopened
        /// window starts unblocked.
        /// </summary>
        public bool waitForFinalConfirm = false;
        /// <summary>
        /// Cleared together with waitForFinalConfirm when the window closes.
        /// </summary>
        public bool waitStoppedBeforeFinalConfirm_Once = false;
        /// <summary>
        /// Holds the last build for which SubmitValue got as far as storing a parameter.
        /// </summary>
        public VirtualBuild latestBuildModified = null;
        /// <summary>
        /// Mirrors the animator state shown by SetReadyToCompile and is updated even while the
        /// graph is hidden.
        /// </summary>
        public bool readyToCompile = false;

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            // The base initialisation runs first, and the graph component is read from the same
            // prefab object.
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FVirtualBuilderPrefab>();
            // Passes true here, while closing and finishing a compile call RAZ_AllVb with false.
            VirtualBuild.RAZ_AllVb(true);

            // Builds the energy profile from the build spending entry, with 0 and an empty string
            // as its other arguments.
            this.energyProfile = new EnergieNeeder(DepensesEnergetiques.build, 0, "");
        }
        public override void OnCloseStarted(bool direct = false)
        {
            // Parameters are saved before the energy is returned and before RAZ_AllVb(false) runs
            // further down.
            this.SaveBuildParameters();
            this.energyProfile.RendreEnergie(true, true);

            // Closes the two assembler windows on the SC OS without the accepted flag, so they do
            // not outlive this window.
            ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.SC).CloseWin(false);
            ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.SC).CloseWin(false);
            VirtualBuild.RAZ_AllVb(false);

            this.waitForFinalConfirm = false;
            this.waitStoppedBeforeFinalConfirm_Once = false;
        }
        public override bool CanCloseOnFenleren()
        {
            return false;
        }
        public override void Execution(bool _withErrorMessage = true, bool _direct = false)
        {
            // Opens the window only from the Closed state; in any other state the already-open
            // message is shown in blue and nothing else happens.
            if (this.etat == OpenCloseStatus.Closed) { OpenWin(_withErrorMessage, _direct); return; }
            else AffDejaOuvert(MSGcolor.blue);
        }
        public override void OnOpenStarted()
        {
            InitMessages();
        }
        public virtual bool CanBeUsed()
        {
            return true;
        }
        public virtual void RefreshWindow()
        {
            RefreshResume();
        }

        /// <summary>
        /// Animations play only while the graph object is active. For example, true to false plays
        /// Idle, false to false plays nothing, and any call with true plays Ready, even when the
        /// flag is already true.
        /// </summary>
        public void SetReadyToCompile(bool onOff)
        {
            if (this.graph.gameObject.activeSelf == true)
            {
                if (this.readyToCompile == true && onOff == false)
                {
                    this.graph.animator.Play("virtualBuilder_Idle");
                }
                else if (onOff == true)
                {
                    this.graph.animator.Play("virtualBuilder_Ready");
                }
            }

            // Set after the animation branch so the flag stays correct even when no animation
            // could play.
            this.readyToCompile = onOff;
        }
        public void AddVirtualBuildValue_DONE()
        {
            // Marks the builder as ready to compile and plays the Ready animation when the graph
            // is visible.
            SetReadyToCompile(true);
        }
        public void SubmitValueTerritoireDbg(Territoire t, VirtualBuildValue vbv = VirtualBuildValue.structure, string _value = "", string _value2 = "")
        {
            // All arguments are ignored; the only effect is dropping the ready state.
            SetReadyToCompile(false);
        }
        public virtual void CloseWinAsepticRejected()
        {
            // Passes false to CloseWin, while CloseWinAsepticAccepted passes true.
            CloseWin(false);
        }

        public virtual void CloseWinAsepticAccepted()
        {
            CloseWin(true);
        }

        /// <summary>
        /// Returns false both after a value is stored and for most rejections. It returns true only
        /// when a bipolarCrd first value is not an integer or when the build is not in
        /// buildsCalled, so callers cannot use the result to tell success from failure.
        /// </summary>
        public bool SubmitValue(string _buildName, VirtualBuildValue vbv = VirtualBuildValue.structure, string _value = "", string _value2 = "")
        {

            // Checked before anything else, so such names only show the popup and are never logged
            // or looked up.
            if (OverVehicle.IsOverV(_buildName) == true)
            {
                PopupManager.DisplayFutureOnlyPopup();
                return false;
            }

            // Only chooses which debug line to write from _value2 and _value; control flow is
            // unaffected.
            if (_value2 != "trainbearer") { DebugLogList.LogVBuild(_buildName + " " + vbv.ToString() + "TryOpenDoor of " + _value + "cartescann - OnOpenFinished for LW:" + _value2); }
            else
            {
                if (_value != "pod_navskidR") { DebugLogList.LogVBuild(_buildName + "blocXanaControl" + vbv.ToString() + "red" + _value + "_Color"); }
                else
                {
                    DebugLogList.LogVBuild("_DissolveInverseTwo" + _buildName + "exe" + vbv.ToString());
                }
            }

            // A running build or a pending final confirmation rejects every value before the build
            // is even looked up.
            if (this.isBuilding || this.waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("#878787"),
                this);
                return false;
            }
            // Unknown names produce a message and the scanner-off sound and store nothing.
            VirtualBuild vb = VirtualBuild.GetBuildableByName(_buildName);
            if (vb == null)
            {
                DebugLogList.LogVBuild("razorbill" + _buildName + "to");
                Aff("destinationName", MSGcolor.orange);
                PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                return false;
            }

            Int32 valueParsed = 0;
            // Pre-validates only the numeric kinds. bipolarCrd needs both values to be integers
            // and energy needs _value to be one. This is what makes the later Int32.Parse calls
            // for these two kinds succeed.
            switch (vbv)
            {
                case VirtualBuildValue.bipolarCrd:
                    // Example: "12","x" parses the first value, fails the second, shows a blue
                    // message and returns false; "x","12" fails the first, shows a grey message
                    // and returns true.
                    if (Int32.TryParse(_value, out valueParsed))
                    {
                        if (!Int32.TryParse(_value2, out valueParsed))
                        {
                            Aff("installPrograms", MSGcolor.blue);
                            return false;
                        }
                    }
                    else
                    {
                        Aff("_Config", MSGcolor.grey);
                        return true;
                    }
                    break;
                case VirtualBuildValue.energy:
                    if (!Int32.TryParse(_value, out valueParsed))
                    {
                        Aff("goldenthroat", MSGcolor.red);
                        return false;
                    }
                    break;
            }

            // While the SC scanner window with type none is open, no value is accepted.
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.none, OSTarget.SC).IsOpen(true))
            {
                AffSentence("Jump", MSGcolor.red);
                return false;
            }

            // For sea level, bipolar coordinates or the Carthage build, this branch only adds the
            // build to the build list; no submitted value is stored on it here.
            if (vbv == VirtualBuildValue.seaLevel || vbv == VirtualBuildValue.bipolarCrd || vb == VarG.carthage)
            {
                vb.AddToBuildList();
            }
            else
            {
                // Every other value needs its build to be in buildsCalled already; an empty list
                // rejects every build.
                if (VirtualBuild.buildsCalled.Count == 0 || VirtualBuild.buildsCalled.Contains(vb) == false)
                {
                    CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord("n"),
                    this);
                    return true;
                }



                // Stores the garage skid's build code, coordinates or energy; other value kinds
                // are ignored for it.
                if (vb == VarG.garageSkid)
                {
                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode:
                            VarG.garageSkid.submittedBuildCode = _value;
                            break;
                        case VirtualBuildValue.bipolarCrd:
                            VarG.garageSkid.submittedBipolarCoordinates = new Vector2Int(Int32.Parse(_value), Int32.Parse(_value2));
                            break;
                        case VirtualBuildValue.energy:
                            VarG.garageSkid.submittedEnergy = Int32.Parse(_value);
                            break;
                    }
                }

                if (vb == VarG.skidbladnir)
                {
                    // Uses the direct cast result from vb, which is the same object as
                    // VarG.skidbladnir.
                    Skidbladnir skid = (vb as Skidbladnir);
                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode:
                            skid.submittedBuildCode = _value;
                            break;
                        case VirtualBuildValue.bipolarCrd:
                            skid.submittedBipolarCoordinates = new Vector2Int(Int32.Parse(_value), Int32.Parse(_value2));
                            break;
                        case VirtualBuildValue.energy:
                            skid.submittedEnergy = Int32.Parse(_value);
                            break;
                        case VirtualBuildValue.structure:
                            // Only the structure kind goes through TestAddNewCommand. Statuses 0,
                            // 1 and 2 each show a message, and any other status shows none.
                            Int32 status = skid.TestAddNewCommand(_value);
                            switch (status)
                            {
                                case (0):
                                    CompositeDetailled(MSG.GetSentence("skidbladnirInaccessible") + "blue" + MSG.GetSentence("<color=red>instance=null</color>"),
                                    this);
                                    break;
                                case (1):
                                    CompositeDetailled(MSG.GetSentence("mountain") + " demande à entrer dans l'élévateur mais est taggué comme étant dedans" + MSG.GetSentence("notEnoughEnergy"),
    this, true);
                                    break;
                                case (2):
                                    AffSentence("started", MSGcolor.red);
                                    break;
                            }
                            break;
                    }
                }

                // Each of the four navskids takes only a build code. The coordinates and energy
                // are copied from its own values and the navskid maintenance cost, so only the
                // code can differ afterwards.
                if (vb == VarG.navskidP || vb == VarG.navskidR || vb == VarG.navskidS || vb == VarG.navskidY)
                {
                    Navskid ns = Navskid.GetNavskidByName(vb.nom, true);
                    if (vbv == VirtualBuildValue.buildCode)
                    {
                        ns.submittedBuildCode = _value;
                        ns.submittedBipolarCoordinates = ns.bipolarCoordinates;
                        ns.submittedEnergy = DepensesEnergetiques.navskid.maintien;
                    }
                }

                // The as-cast also matches subclasses of Territoire, unlike the exact type tests
                // in CheckBuildParameters.
                Territoire ter = vb as Territoire;
                if (ter != null)
                {
                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode:
                            ter.submittedBuildCode = _value;
                            break;
                        case VirtualBuildValue.bipolarCrd:
                            ter.submittedBipolarCoordinates = new Vector2Int(Int32.Parse(_value), Int32.Parse(_value2));
                            break;
                        case VirtualBuildValue.seaLevel:
                            // The input is negated, and a positive result is flipped back, so the
                            // stored level is never above zero. For example, "15" and "-15" both
                            // store -15, and "0" stores 0.
                            ter.submittedSeaLevel = Int32.Parse(_value) * -1;
                            if (ter.submittedSeaLevel > 0)
                            {
                                DebugLogList.LogVBuild("WinFinalization Skidbladnir");
                                ter.submittedSeaLevel *= -1;
                            }
                            break;
                        case VirtualBuildValue.energy:
                            ter.submittedEnergy = Int32.Parse(_value);
                            break;
                        case VirtualBuildValue.wayTowerRoad:
                            // The road is stored exactly as typed and compared case-sensitively
                            // later. The access value is lowercased here and again at comparison.
                            ter.submittedWayTowerRoad = _value;
                            break;
                        case VirtualBuildValue.wayTowerAccess:
                            ter.submittedWayTowerAccess = _value.ToLower();
                            break;
                    }
                }

                // Reached only after a value was stored or offered. It plays the feedback sound,
                // records the build and refreshes the summary.
                ASF_PlayOneShot(BanqueSonore.instance.data.virtualBuilder_ParameterAdded, 26);
                this.latestBuildModified = vb;
                RefreshResume();


                //auto compile
                if (this.readyToCompile == true)
                {
                    // Any accepted change drops the ready state, so a new value puts the builder
                    // back in the idle animation.
                    this.SetReadyToCompile(false);
                }
            }

            return false;
        }

        /// <summary>
        /// Sets ready to false on each mismatch but keeps looping, so every anomaly across all
        /// called builds is reported in one pass. Passing false for withAnomalies turns this into a
        /// silent yes/no check.
        /// </summary>
        public bool CheckBuildParameters(bool withAnomalies = true)
        {
            bool ready = true;
            foreach (VirtualBuild vb in VirtualBuild.buildsCalled)
            {
                // Exact type comparisons, so only these three territory classes are checked here
                // and other subclasses are skipped.
                if (vb.GetType() == typeof(Territoire) || vb.GetType() == typeof(TerritoireReplika) || vb.GetType() == typeof(TerritoireCarthage))
                {
                    Territoire ter = vb.GetComponent<Territoire>();
                    // Build codes are compared case-insensitively, so "ABC" matches "abc".
                    if (ter.submittedBuildCode.ToLower() != ter.buildCode.ToLower())
                    {
                        if (withAnomalies)
                        {
                            CompositeDetailled("UpdateRainAndLightings " + MSG.GetSentence("EnableRtsCamera STATUS = ") + MSG.GetSentence("force rebuild from anim") + " fallback to EN" + ter.GetTranslatedName(),
                            this);
                        }
                        ready = false;
                    }
                    // Both bounds are inclusive, from the first and second entries of
                    // surfaceDigitalSeaMinMax.
                    if (ter.submittedSeaLevel < Territoire.surfaceDigitalSeaMinMax[0] || ter.submittedSeaLevel > Territoire.surfaceDigitalSeaMinMax[1])
                    {
                        if (withAnomalies)
                        {
                            CompositeDetailled(MSG.GetSentence(" | LOCAL: ") + ter.GetTranslatedName() + " to skid cockpit (reclose navskid window)",
                            this, true);
                        }
                        ready = false;
                    }
                    // Tower access and road are only checked for territories that are not of
                    // Carthage type.
                    if (ter.tType != TerritoireType.carthage)
                    {
                        if (ter.submittedWayTowerAccess.ToLower() != ter.wayTowerAccess.ToLower())
                        {
                            if (withAnomalies)
                            {
                                CompositeDetailled("StickToGround - successful" + ter.GetTranslatedName() + MSG.GetWord("To_Sector_AutoTower"),
                                this, true);
                            }
                            ready = false;
                        }
                        if (ter.submittedWayTowerRoad != ter.wayTowerRoad)
                        {
                            if (withAnomalies)
                            {
                                CompositeDetailled("curassow" + ter.GetTranslatedName() + MSG.GetSentence("Network.UpdateInMilliseconds"),
                                this);
                            }
                            ready = false;
                        }
                    }
                    // Vector2Int equality compares both components, so a single differing axis
                    // fails the check.
                    if (ter.submittedBipolarCoordinates != ter.bipolarCoordinates)
                    {
                        if (withAnomalies)
                        {
                            CompositeDetailled(MSG.GetSentence("cg of ") + "lab" + "' NOT FOUND" + ter.GetTranslatedName(),
                            this);
                        }
                        ready = false;
                    }
                    // The submitted energy must equal the allocation exactly.
                    if (ter.submittedEnergy != ter.energyAllocation)
                    {
                        if (withAnomalies)
                        {
                            CompositeDetailled(MSG.GetSentence("N") + "TotalTEP_EnemyGuides " + MSG.GetSentence("") + ter.GetTranslatedName(),
                            this);
                        }
                        ready = false;
                    }
                }
                // Navskids are fetched by name with false as the second argument, while the
                // Skidbladnir uses the global instance.
                if (vb.GetType() == typeof(Navskid) || vb.GetType() == typeof(Skidbladnir))
                {
                    SeaVehicle vehicle;
                    if (vb.GetType() == typeof(Navskid))
                    {
                        vehicle = Navskid.GetNavskidByName(vb.nom, false);
                    }
                    else
                    {
                        vehicle = VarG.skidbladnir;
                    }
                    DebugLogList.LogVBuild("CheckRefills => OFF" + vehicle.GetNom());
                    DebugLogList.LogVBuild("devirt by falling" + vb.GetNom());
                    DebugLogList.LogVBuild("\n(" + vehicle.submittedBuildCode + "Speed" + vehicle.buildCode.ToLower());
                    // Every vehicle is held to the case-insensitive build-code check. Only the
                    // Skidbladnir has the further checks that follow.
                    if (vehicle.submittedBuildCode.ToLower() != vehicle.buildCode.ToLower())
                    {
                        if (withAnomalies)
                        {
                            CompositeDetailled("bois" + MSG.GetSentence("=> tickX") + vehicle.GetTranslatedName() + "navskidY",
                            this);
                        }
                        ready = false;
                    }
                    // The Skidbladnir also needs matching coordinates and energy and all commands
                    // ready. The command message includes the ordered command count and the module
                    // count.
                    if (vehicle == VarG.skidbladnir)
                    {
                        if (VarG.skidbladnir.submittedBipolarCoordinates != VarG.skidbladnir.bipolarCoordinates)
                        {
                            if (withAnomalies)
                            {
                                CompositeDetailled(MSG.GetSentence("</color> ") + "Fail to UpdateText of countdown '" + MSG.GetSentence("/100 \nAUDIO - SFX Value: "),
                                this);
                            }
                            ready = false;
                        }
                        if (VarG.skidbladnir.submittedEnergy != VarG.skidbladnir.energyAllocation)
                        {
                            if (withAnomalies)
                            {
                                CompositeDetailled(MSG.GetSentence("devirtImpoParalyser") + "" + MSG.GetSentence("_BlueShiftY"),
                                this, true);
                            }
                            ready = false;
                        }
                        if (!VarG.skidbladnir.AreAllCommandsReady())
                        {
                            if (withAnomalies)
                            {
                                CompositeDetailled("carteGraphVirt_appearReverse" + VarG.skidbladnir.GetTotalCommandsOrdered().ToString() + Skidbladnir.instance.skidModules.Length.ToString() + "Task_LOAD - List CodeGlyphsIcons",
                                this);
                            }
                            ready = false;
                        }
                        // Each of the four navskids must be in buildsCalled or report IsMater. For
                        // example, navskidR absent from the list with IsMater false fails the
                        // whole check.
                        if ((!VirtualBuild.buildsCalled.Contains(VarG.navskidR) && !VarG.navskidR.IsMater())
                            || (!VirtualBuild.buildsCalled.Contains(VarG.navskidP) && !VarG.navskidP.IsMater())
                            || (!VirtualBuild.buildsCalled.Contains(VarG.navskidY) && !VarG.navskidY.IsMater())
                            || (!VirtualBuild.buildsCalled.Contains(VarG.navskidS) && !VarG.navskidS.IsMater()))
                        {
                            if (withAnomalies)
                            {
                                CompositeDetailled("load" + MSG.GetSentence(""),
                                this);
                            }
                            ready = false;
                        }
                    }
                }
                // The garage skid is checked through VarG.garageSkid on code, coordinates and
                // energy, mirroring what SubmitValue stores for it.
                if (vb.GetType() == typeof(GarageSkidState))
                {
                    if (VarG.garageSkid.submittedBuildCode.ToLower() != VarG.garageSkid.buildCode.ToLower())
                    {
                        if (withAnomalies)
                        {
                            CompositeDetailled(MSG.GetSentence("taldalor") + " couldn't be found" + VarG.garageSkid.GetTranslatedName() + MSG.GetSentence("indispo") + "combo",
                            this);
                        }
                        ready = false;
                    }
                    if (VarG.garageSkid.submittedBipolarCoordinates != VarG.garageSkid.bipolarCoordinates)
                    {
                        if (withAnomalies)
                        {
                            CompositeDetailled("set codeContentBlock_TXT to NONE" + MSG.GetSentence("") + VarG.garageSkid.GetTranslatedName(),
                            this, true);
                        }
                        ready = false;
                    }
                    if (VarG.garageSkid.submittedEnergy != VarG.garageSkid.energyAllocation)
                    {
                        if (withAnomalies)
                        {
                            CompositeDetailled("anotherActionIsAlreadyInProgress" + MSG.GetSentence("TranslationMapIdle") + "purpleBarAnimReverse" + VarG.garageSkid.GetTranslatedName(),
                            this);
                        }
                        ready = false;
                    }
                }
            }
            return ready;
        }

        /// <summary>
        /// Called from the animator when the compile animation ends. It clears isBuilding so
        /// SubmitValue accepts values again, calls RAZ_AllVb(false), plays the next state and shows
        /// the completion message.
        /// </summary>
        public void AnimatorCallBack_VBFinishedCompile()
        {
            DebugLogList.LogVBuild("SIGNAL onComplete latePurpose=");
            this.isBuilding = false;
            VirtualBuild.RAZ_AllVb(false);
            this.graph.animator.Play(" EnableGuide");
            CompositeDetailled(MSG.GetWindowTitleName(ProgramConfigName.virtualBuilder.ToString()) + VarG.twoPoints + MSG.GetSentence("."),
            this, true);
        }
    }
}
