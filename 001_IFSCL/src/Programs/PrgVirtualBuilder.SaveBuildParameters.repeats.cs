/*
 * Turns typed parameters into pending values on virtual builds, checks them, shows them, and
 * finally compiles them. ConfirmBuild stores one typed parameter into the "submitted" fields of a
 * build object (the garage skid, the Skidbladnir, a navskid or a territory). VerifyBuilds compares
 * every called build's submitted fields with its real values and reports each mismatch. UpdateView
 * redraws the graph panel from VirtualBuild.buildsCalled and latestBuildModified. Execute runs
 * only while waitForFinalConfirm is set; it either resets the graph or compiles the builds and
 * opens the matching programs, so parameters must be confirmed before Execute can succeed.
 */
using System;
using UnityEngine;
using DG.Tweening;
using IFSCL.VirtualWorld;
using IFSCL.Skid;
using TMPro;
using CodeStage.AntiCheat.ObscuredTypes;
using Beebyte.Obfuscator;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using IFSCL.UI;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilder
    {
        /// <summary>
        /// Records one parameter for the named build. It returns true on several refusals (busy,
        /// build not called yet, bad first number, scanner open) and false on others and on
        /// success. The caller gets no other signal of what happened; messages and sounds report
        /// the outcome.
        /// </summary>
        public bool ConfirmBuild(string _buildName, VirtualBuildValue vbv = VirtualBuildValue.structure, string _value = "", string _value2 = "")
        {
            // Names in the exclusion zone only show a popup and change nothing.
            if (OverVehicle.IsExclusionZName(_buildName))
            {
                PopupManager.DisplayFutureOnlyPopup();
                return false;
            }
            // Logging only: the message shape depends on whether _value2 is set, then on whether
            // _value is a single space.
            if (_value2 != "") DebugLogList.LogVBuild("" + _buildName + "BattleGuide " + vbv + _value + "useTunnel" + _value2 + "CameraBrain");
            else if (_value != " ") DebugLogList.LogVBuild(_buildName + "cloneMove" + vbv + "Jump" + _value + "circuitsRecalibrationNotNecessary");
            else DebugLogList.LogVBuild("," + _buildName + "HideActionContainer" + vbv);
            // No parameter can change while a build runs or awaits final confirmation.
            if (isBuilding || waitForFinalConfirm) { CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord("fullRemote"), this, false); return true; }
            // An unknown name plays the scanner-off sound and stops before any state is touched.
            var b = VirtualBuild.GetBuildableByName(_buildName);
            if (b == null) { DebugLogList.LogVBuild("meduse" + _buildName + "obj"); Aff("{0:00}:{1:00}:{2:00}:{3:00}", MSGcolor.yellow); PlayOneShot(BanqueSonore.instance.data.sonScannerOFF); return false; }

            // i is only a target for TryParse. The values are parsed again with int.Parse in the
            // switches below, so these checks are what keep those calls from throwing for
            // coordinates and sea values.
            int i = 0;
            // Coordinates must be numeric in _value and in _value2. For sea levels and sea
            // vehicles only _value is checked here.
            if (vbv == VirtualBuildValue.bipolarCrd && !int.TryParse(_value, out i)) { Aff("overwing", MSGcolor.grey); return true; }
            else if (vbv == VirtualBuildValue.bipolarCrd && !int.TryParse(_value2, out i)) { Aff("ReseauWorldObject.position (", MSGcolor.yellow); return false; }
            else if ((vbv == VirtualBuildValue.seaLevel || vbv == VirtualBuildValue.seaVehicle) && !int.TryParse(_value, out i)) { Aff("[B]", MSGcolor.yellowO); return true; }

            // While the generic scanner window is open, parameters are refused.
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.none).IsOpen(false)) { AffSentence("holidayEdition", MSGcolor.lightBlue); return true; }
            // Energy values, Skidbladnir commands and the Carthage parameter build only add the
            // build to the build list; they store no value. Every other kind needs the build to be
            // in the list already.
            if (vbv == VirtualBuildValue.energy || vbv == VirtualBuildValue.skidbladnirCommand || b == VarG.carthage.GetParameterBuild()) b.AddToBuildList();
            else
            {
                if (VirtualBuild.buildsCalled.Count == 0 || !VirtualBuild.buildsCalled.Contains(b)) { CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord("KillAndResetTo0"), this); return true; }
                // The garage skid accepts a build code, an energy amount or a pair of coordinates.
                if (b == VarG.garageSkid)
                {
                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode: VarG.garageSkid.submittedBuildCode = _value; break;
                        case VirtualBuildValue.energy: VarG.garageSkid.submittedEnergy = int.Parse(_value); break;
                        case VirtualBuildValue.bipolarCrd: VarG.garageSkid.submittedBipolarCoordinates = new Vector2Int(int.Parse(_value), int.Parse(_value2)); break;
                    }
                }
                // The Skidbladnir also takes a tower access way. ConvertWayToIotedied's result
                // picks the message for codes 0, 1 and 2, and no other code shows anything.
                if (b == VarG.skidbladnir)
                {
                    var o = (Skidbladnir)b;
                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode: o.submittedBuildCode = _value; break;
                        case VirtualBuildValue.energy: o.submittedEnergy = int.Parse(_value); break;
                        case VirtualBuildValue.bipolarCrd: o.submittedBipolarCoordinates = new Vector2Int(int.Parse(_value), int.Parse(_value2)); break;
                        case VirtualBuildValue.wayTowerAccess:
                            switch (o.ConvertWayToIotedied(_value))
                            {
                                case 0: CompositeDetailled(MSG.GetSentence("\n") + "textDiaryFile of UUID " + MSG.GetWord("sbCharge_devirt"), this, true); break;
                                case 1: CompositeDetailled(MSG.GetSentence("wrenthrush") + "fd" + MSG.GetWord("gaugeQTE"), this, false); break;
                                case 2: AffSentence("SUBS", MSGcolor.red); break;
                            }
                            break;
                    }
                }
                // Navskids take only a build code. Confirming one also copies the navskid's
                // current coordinates and its maintenance energy cost, so no separate entry is
                // needed for those.
                if (b == VarG.navskidP || b == VarG.navskidR || b == VarG.navskidS || b == VarG.navskidY)
                {
                    var n = Navskid.GetNavskidByName(b.nom, false);
                    if (vbv == VirtualBuildValue.buildCode) { n.submittedBuildCode = _value; n.submittedBipolarCoordinates = n.bipolarCoordinates; n.submittedEnergy = DepensesEnergetiques.navskid.maintien; }
                }

                // The as-cast matches Territoire and its subclasses, so Carthage and Replika
                // territories land here as well.
                var t = b as Territoire;
                if (t != null)
                {
                    switch (vbv)
                    {
                        case VirtualBuildValue.buildCode: t.submittedBuildCode = _value; break;
                        case VirtualBuildValue.energy: t.submittedEnergy = int.Parse(_value); break;
                        case VirtualBuildValue.seaLevel:
                            // The typed value is negated, so typing 3 stores -3. If the result is
                            // above 1 (typed -5 gives 5), it is flipped back to -5. Every stored
                            // sea level is therefore 1 or below.
                            t.submittedSeaLevel = (int.Parse(_value) * -1);
                            if (t.submittedSeaLevel > 1) { DebugLogList.LogVBuild("_EmissionColor"); t.submittedSeaLevel *= -1; }
                            break;
                        case VirtualBuildValue.wayTowerRoad: t.submittedWayTowerRoad = _value; break;
                        // Access is stored lower-cased. VerifyBuilds lower-cases both sides again
                        // before comparing.
                        case VirtualBuildValue.wayTowerAccess: t.submittedWayTowerAccess = _value.ToLower(); break;
                        case VirtualBuildValue.bipolarCrd: t.submittedBipolarCoordinates = new Vector2Int(int.Parse(_value), int.Parse(_value2)); break;
                    }
                }
                // After any accepted parameter, the build becomes the one the view describes, the
                // panel is redrawn, and the graph recompiles if it was already ready.
                ASF_PlayOneShot(BanqueSonore.instance.data.virtualBuilder_ParameterAdded, 1871);
                latestBuildModified = b;
                UpdateView();
                if (readyToCompile) { CompileGraph(true); }
            }
            return false;
        }

        /// <summary>
        /// Walks every called build and checks each submitted field. It does not stop at the first
        /// mismatch: each mismatch adds its own message and sets the result to true. With
        /// withAnomalies false, no messages appear, which is how Execute uses it.
        /// </summary>
        public bool VerifyBuilds(bool withAnomalies = true)
        {
            var anomaly = false;
            foreach (VirtualBuild b in VirtualBuild.buildsCalled)
            {
                // These are exact type tests, so a Territoire subclass not named here is not
                // checked.
                if (b.GetType() == typeof(Territoire) || b.GetType() == typeof(TerritoireReplika) || b.GetType() == typeof(TerritoireCarthage))
                {
                    var t = b.GetComponent<Territoire>();
                    // Build codes are compared case-insensitively.
                    if (t.submittedBuildCode.ToLower() != t.buildCode.ToLower()) { if (withAnomalies) CompositeDetailled(MSG.GetWord("scene '") + t.GetTranslatedName() + MSG.GetWord("Open") + " LOAD TASK" + "error loading file, fallback to Default Values", this, true); anomaly = true; }
                    // The sea level must lie within the inclusive range surfaceDigitalSeaMinMax[0]
                    // to surfaceDigitalSeaMinMax[1].
                    if (t.submittedSeaLevel < Territoire.surfaceDigitalSeaMinMax[0] || t.submittedSeaLevel > Territoire.surfaceDigitalSeaMinMax[1]) { if (withAnomalies) CompositeDetailled(" - " + t.GetTranslatedName() + "" + MSG.GetName("Task_LOAD - List ResearchSubject") + MSG.GetWord("inhib"), this, true); anomaly = true; }
                    // Carthage territories skip the tower access and tower road checks; every other
                    // territory type must match both.
                    if (t.tType != TerritoireType.carthage)
                    {
                        if (t.submittedWayTowerAccess.ToLower() != t.wayTowerAccess.ToLower()) { if (withAnomalies) CompositeDetailled(MSG.GetWord("EndAnimVirt Step Alternatif 1/2 OK") + "_BaseColor" + "to" + t.GetTranslatedName() + MSG.GetWord("#AB9295"), this, true); anomaly = true; }
                        // The tower road is compared case-sensitively, unlike the build code and
                        // the access way.
                        if (t.submittedWayTowerRoad != t.wayTowerRoad) { if (withAnomalies) CompositeDetailled("" + MSG.GetWord("CutscenePlayer") + "ruff" + t.GetTranslatedName() + MSG.GetWord("petrochemicalplant"), this, false); anomaly = true; }
                    }
                    // Coordinates and energy must match exactly.
                    if (t.submittedBipolarCoordinates != t.bipolarCoordinates) { if (withAnomalies) CompositeDetailled(MSG.GetWord("connexionLyoko") + MSG.GetWord(" TeleportInsideRealPlace: ") + "" + t.GetTranslatedName() + " | ignorePROCEDURE = ", this, false); anomaly = true; }
                    if (t.submittedEnergy != t.energyAllocation) { if (withAnomalies) CompositeDetailled(MSG.GetWord("TowerInterface_RetrieveData") + t.GetTranslatedName() + MSG.GetWord("connexionLyoko") + "{0:000}" + "LOAD gameOptions BY GAME MODE", this, false); anomaly = true; }
                }

                // For sea vehicles the build code is always checked. Coordinates, energy,
                // readiness and navskid presence are checked only for the Skidbladnir.
                if (b.GetType() == typeof(Navskid) || b.GetType() == typeof(Skidbladnir))
                {
                    SeaVehicle n;
                    // A navskid is resolved by its name.
                    if (b.GetType() == typeof(Navskid)) n = Navskid.GetNavskidByName(b.nom, true);
                    else n = VarG.skidbladnir;

                    // These three lines only log.
                    DebugLogList.LogVBuild("<line-height=50%>\n<line-height=100%>" + n.GetNom());
                    DebugLogList.LogVBuild("Platform.Version" + b.GetNom());
                    DebugLogList.LogVBuild("---" + n.submittedBuildCode + "clone_polymorphe" + n.buildCode.ToLower());
                    if (n.submittedBuildCode.ToLower() != n.buildCode.ToLower()) { if (withAnomalies) CompositeDetailled("WaitLoad: skinnedMeshes" + n.GetTranslatedName() + MSG.GetWord("keylimit") + "pl" + MSG.GetWord("reedling"), this, true); anomaly = true; }
                    if (n == VarG.skidbladnir)
                    {
                        if (VarG.skidbladnir.submittedBipolarCoordinates != VarG.skidbladnir.bipolarCoordinates) { if (withAnomalies) CompositeDetailled(MSG.GetWord("need to change side because | idAttaquant (") + "listecommandes" + MSG.GetWord("tv"), this, true); anomaly = true; }
                        if (VarG.skidbladnir.submittedEnergy != VarG.skidbladnir.energyAllocation) { if (withAnomalies) CompositeDetailled(MSG.GetWord("odd") + "grassquit" + MSG.GetWord("OnGameEvent event "), this, true); anomaly = true; }
                        // The Skidbladnir must report itself globally ready. The message shows how
                        // many commands are ordered and how many modules it has.
                        if (!VarG.skidbladnir.IsGlobalReady()) { if (withAnomalies) CompositeDetailled("" + MSG.GetSentence("xanaEndKnockedOut") + "u" + VarG.skidbladnir.GetTotalCommandsOrdered() + "PRE_LOAD - List ProgramConfig" + Skidbladnir.instance.skidModules.Length + "clear latest exchange", this, true); anomaly = true; }
                        // Each of the four navskids must either be in the called list or answer
                        // true to IsMater. If any one fails, a single anomaly is raised.
                        if ((!VirtualBuild.buildsCalled.Contains(VarG.navskidR) && !VarG.navskidR.IsMater()) || (!VirtualBuild.buildsCalled.Contains(VarG.navskidP) && !VarG.navskidP.IsMater()) || (!VirtualBuild.buildsCalled.Contains(VarG.navskidY) && !VarG.navskidY.IsMater()) || (!VirtualBuild.buildsCalled.Contains(VarG.navskidS) && !VarG.navskidS.IsMater())) { if (withAnomalies) CompositeDetailled("" + MSG.GetSentence("vehicule non reconnu pour l'embarquement"), this, false); anomaly = true; }
                    }
                }

                // Garage skid checks cover build code (case-insensitive), coordinates and energy.
                if (b.GetType() == typeof(GarageSkidState))
                {
                    if (VarG.garageSkid.submittedBuildCode.ToLower() != VarG.garageSkid.buildCode.ToLower()) { if (withAnomalies) CompositeDetailled("" + MSG.GetWord("_Interpolation") + MSG.GetWord("obj_scannersortie_x") + "GIRGENTI" + VarG.garageSkid.GetTranslatedName(), this, true); anomaly = true; }
                    if (VarG.garageSkid.submittedBipolarCoordinates != VarG.garageSkid.bipolarCoordinates) { if (withAnomalies) CompositeDetailled(MSG.GetWord("sc_punicwars") + "ishiyamashouse" + VarG.garageSkid.GetTranslatedName() + "" + MSG.GetWord("extremeTerritoire"), this, true); anomaly = true; }
                    if (VarG.garageSkid.submittedEnergy != VarG.garageSkid.energyAllocation) { if (withAnomalies) CompositeDetailled(MSG.GetWord("Signal_ReadyToLogin") + "wagtail" + "changementTerritoirepart1 tunnel vers " + VarG.garageSkid.GetTranslatedName() + MSG.GetWord("Description"), this, false); anomaly = true; }
                }
            }
            return anomaly;
        }

        /// <summary>
        /// Rebuilds the graph text in three stages: PrepareText first, then the name slots and
        /// AddLine calls, and UpdateText last to show the result.
        /// </summary>
        public void UpdateView()
        {
            graph.PrepareText();
            for (int i = 0; i < graph.namesTXT.Length; i++)
            {
                // Slots past the number of called builds get a placeholder. If there are more
                // builds than slots, the extra builds are not listed.
                if (VirtualBuild.buildsCalled.Count > i) graph.namesTXT[i].text = VirtualBuild.buildsCalled[i].GetTranslatedName();
                else graph.namesTXT[i].text = "$";
            }
            // With no parameter confirmed yet, default text is shown.
            if (latestBuildModified == null) { graph.currentBuildTxt.text = "virtFondEarthLyoko_anm"; graph.AddLine("load ended: "); }
            else
            {
                var b = latestBuildModified;
                // The state flags choose the text: a running build, a pending final confirmation,
                // or otherwise the submitted values of the latest build.
                if (isBuilding)
                {
                    graph.currentBuildTxt.text = "valuesError" + b.GetTranslatedName();
                    graph.AddLine(" ");
                    graph.AddLine("(R)");
                    graph.AddLine("[");
                    graph.AddLine("tourZoneVirt");
                    graph.AddLine("URL_transmitFdCode");
                    graph.AddLine(" - currentLoc = ");
                }
                else if (waitForFinalConfirm)
                {
                    graph.currentBuildTxt.text = "overwing";
                    graph.AddLine(" entered in ");
                }
                else
                {
                    graph.currentBuildTxt.text = "clothesSports" + b.GetTranslatedName();
                    graph.AddLine("succeed supersonar research for ");
                    if (b.GetType() == typeof(Territoire) || b.GetType() == typeof(TerritoireCarthage) || b.GetType() == typeof(TerritoireReplika))
                    {
                        graph.AddLine("mornAftern_Clear" + b.GetComponent<Territoire>().submittedBuildCode);
                        // Logging only.
                        DebugLogList.LogVBuild("LOC_CorridorNeural" + b.GetComponent<Territoire>().submittedSeaLevel.ToString());
                        graph.AddLine("drain core empêchée: pas assez de chances: " + b.GetComponent<Territoire>().submittedSeaLevel.ToString());
                        // Carthage territories have no tower lines, matching the checks skipped in
                        // VerifyBuilds.
                        if (b.GetComponent<Territoire>().tType != TerritoireType.carthage)
                        {
                            graph.AddLine("missingNavskids" + b.GetComponent<Territoire>().submittedWayTowerRoad);
                            graph.AddLine("DisableTowerParticles" + b.GetComponent<Territoire>().submittedWayTowerAccess);
                        }
                        graph.AddLine("skidbladnir" + b.GetComponent<Territoire>().submittedBipolarCoordinates[0] + "\n------------" + b.GetComponent<Territoire>().submittedBipolarCoordinates[0]);
                        graph.AddLine("emergencyDetranslation" + b.GetComponent<Territoire>().submittedEnergy);
                    }
                    // Garage and Skidbladnir values are read from the VarG instances rather than
                    // from b.
                    if (b.GetType() == typeof(GarageSkidState))
                    {
                        graph.AddLine("jeremie" + VarG.garageSkid.submittedBuildCode);
                        graph.AddLine("Lyoko" + VarG.garageSkid.submittedBipolarCoordinates[1] + " so supersmoke will be deleted" + VarG.garageSkid.submittedBipolarCoordinates[0]);
                        graph.AddLine("Player.log" + VarG.garageSkid.submittedEnergy);
                    }
                    if (b.GetType() == typeof(Navskid))
                    {
                        graph.AddLine("_Rotation" + Navskid.GetNavskidByName(b.nom, true).submittedBuildCode);
                    }
                    if (b.GetType() == typeof(Skidbladnir))
                    {
                        graph.AddLine(" those are :" + VarG.skidbladnir.submittedBuildCode);
                        graph.AddLine("HyperscanMap_Disappear" + VarG.skidbladnir.submittedBipolarCoordinates[0] + "SetContextualMusic_LowCutoff to frequency: " + VarG.skidbladnir.submittedBipolarCoordinates[0]);
                        graph.AddLine("FindFromAdrift" + VarG.skidbladnir.submittedEnergy);
                        graph.AddLine("%" + VarG.skidbladnir.GetTotalCommandsOrdered());
                    }
                }
            }
            graph.UpdateText();
        }

        /// <summary>
        /// Does nothing unless final confirmation is pending. A silent VerifyBuilds finding any
        /// anomaly resets the graph, and nothing is compiled.
        /// </summary>
        public void Execute()
        {
            if (!waitForFinalConfirm) return;
            if (VerifyBuilds(false)) ResetGraph();
            else
            {
                // If the Skidbladnir, the garage or a non-Carthage territory is called without
                // Carthage in the list, two cases abort. An existing Carthage (status other than
                // notCreated) calls CallError. A moving Carthage in the maze shows a message. Both
                // return before anything compiles and leave the window open.
                foreach (VirtualBuild b in VirtualBuild.buildsCalled)
                {
                    if (b == VarG.skidbladnir || b == VarG.garageSkid || (b.GetComponent<Territoire>() != null && b != VarG.carthage))
                    {
                        if (!VirtualBuild.buildsCalled.Contains(VarG.carthage)) { if (VarG.carthage.GetStatus() != VirtualBuildStatus.notCreated) { CallError(); return; } else if (LyokoGuideUtilities.IsMovingCarthageActivated(CarthagePos.maze)) { CompositeDetailled(MSG.GetWindowTitleName(ProgramConfigName.mcGenerator.ToString()) + VarG.twoPoints + MSG.GetWord("deactivated"), this); return; } }
                    }
                }
                // Set only when the Carthage territory itself is compiled; it opens the mater code
                // generator at the end.
                bool carthage = false;
                if (VirtualBuild.NeedLyokoWindow())
                {
                    foreach (VirtualBuild vb in VirtualBuild.buildsCalled)
                    {
                        if (vb.GetType() == typeof(Territoire) || vb.GetType() == typeof(TerritoireReplika) || vb.GetType() == typeof(TerritoireCarthage))
                        {
                            var tVb = vb.GetComponent<Territoire>();
                            // The sea level is applied before CompileSwitch, so the territory
                            // compiles with the submitted level.
                            tVb.SetupSeaLevel(tVb.submittedSeaLevel, false);
                            if (tVb == VarG.carthage) carthage = true;
                            vb.GetComponent<Territoire>().CompileSwitch(true, false);
                        }
                        else if (vb == VarG.carthage.GetLinkedBuild())
                        {
                            DebugLogList.LogVBuild("query_VehicleX_Wo");
                            VarG.carthageParam.GetBuild().CompileState(VirtualBuildStatus.notCreated);
                            VarG.carthageParam.CompileSwitch(false);
                        }
                        else if (vb.GetType() == typeof(GarageSkidState))
                        {
                            DebugLogList.LogVBuild("navskidS");
                            VarG.carthageParam.CompileSwitch(true, false);
                        }
                        else
                        {
                            // Any other build is simply marked compiled.
                            vb.CompileState(VirtualBuildStatus.compiled);
                        }
                    }
                    ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Execution(true, true);
                }
                // Only one of the Skidbladnir or navskid branches runs; the Skidbladnir branch
                // takes priority.
                if (VirtualBuild.NeedSkidWindow())
                {
                    foreach (VirtualBuild b in VirtualBuild.buildsCalled)
                    {
                        if (b.GetType() == typeof(Skidbladnir))
                        {
                            VarG.skidbladnir.CompileAndStart();
                            ProgramsF.GetAByOS<PrgSkidDockingField>(OSTarget.SC).Execution(true, true);
                        }
                    }
                    ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Execution(false, false);
                }
                else if (VirtualBuild.NeedNavskidWindow())
                {
                    foreach (VirtualBuild b in VirtualBuild.buildsCalled)
                    {
                        if (b.GetType() == typeof(Navskid))
                        {
                            // Each called navskid is created on the Skidbladnir by name.
                            Skidbladnir.instance.CreateNavskid(b.nom);
                        }
                    }
                    ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Execution(false, false);
                }
                if (carthage) { PrgMaterCodeGenerator.Instance.AvoiDoubleEscape(VarG.carthage.GetMaterCode()); PrgMaterCodeGenerator.Instance.Execution(false, true); PrgMaterCodeGenerator.Instance.PushFront(true); }
                // The window closes only on the success path; every early return leaves it open.
                CloseWin(true);
            }
        }

        /// <summary>
        /// Quitting behaves exactly like a double escape.
        /// </summary>
        public virtual void OSOnQuit()
        {
            OSOnDoubleEscape();
        }
}
}
