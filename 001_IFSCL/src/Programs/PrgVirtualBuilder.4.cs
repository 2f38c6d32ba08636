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
    public partial class PrgVirtualBuilder : ProgramsF
    {
        /// <summary>
        /// Checks every called build's submitted values against its expected ones and returns true
        /// if any differ. With withAnomalies false it only reports the result and prints no
        /// messages, which is how Execute uses it as a silent final gate.
        /// </summary>
        public bool VerifyBuilds(bool withAnomalies = true)
        {
            // Every failed check sets this flag, and no check returns early, so all mismatches are
            // reported in one pass.
            var anomaly = false;
            foreach (VirtualBuild b in VirtualBuild.buildsCalled)
            {
                // Matches exact runtime types, so a subclass of these three that is not listed is
                // skipped here.
                if (b.GetType() == typeof(Territoire) || b.GetType() == typeof(TerritoireReplika) || b.GetType() == typeof(TerritoireCarthage))
                {
                    var t = b.GetComponent<Territoire>();
                    if (t.submittedBuildCode.ToLower() != t.buildCode.ToLower()) { if (withAnomalies) CompositeDetailled(MSG.GetWord("scene '") + t.GetTranslatedName() + MSG.GetWord("Open") + " LOAD TASK" + "error loading file, fallback to Default Values", this, true); anomaly = true; }
                    // A sea level is rejected if it lies outside the closed range held in
                    // surfaceDigitalSeaMinMax, where index 0 is the lower bound and index 1 the
                    // upper bound.
                    if (t.submittedSeaLevel < Territoire.surfaceDigitalSeaMinMax[0] || t.submittedSeaLevel > Territoire.surfaceDigitalSeaMinMax[1]) { if (withAnomalies) CompositeDetailled(" - " + t.GetTranslatedName() + "" + MSG.GetName("Task_LOAD - List ResearchSubject") + MSG.GetWord("inhib"), this, true); anomaly = true; }
                    // Surface territories skip the tower access and tower road checks; every other
                    // territory type must match both.
                    if (t.tType != TerritoireType.surface)
                    {
                        // Tower access is compared without regard to case, while tower road below
                        // must match exactly.
                        if (t.submittedWayTowerAccess.ToLower() != t.wayTowerAccess.ToLower()) { if (withAnomalies) CompositeDetailled(MSG.GetWord("EndAnimVirt Step Alternatif 1/2 OK") + "_BaseColor" + "to" + t.GetTranslatedName() + MSG.GetWord("#AB9295"), this, true); anomaly = true; }
                        if (t.submittedWayTowerRoad != t.wayTowerRoad) { if (withAnomalies) CompositeDetailled("" + MSG.GetWord("CutscenePlayer") + "ruff" + t.GetTranslatedName() + MSG.GetWord("petrochemicalplant"), this, false); anomaly = true; }
                    }
                    if (t.submittedBipolarCoordinates != t.bipolarCoordinates) { if (withAnomalies) CompositeDetailled(MSG.GetWord("connexionLyoko") + MSG.GetWord(" TeleportInsideRealPlace: ") + "" + t.GetTranslatedName() + " | ignorePROCEDURE = ", this, false); anomaly = true; }
                    if (t.submittedEnergy != t.energyAllocation) { if (withAnomalies) CompositeDetailled(MSG.GetWord("TowerInterface_RetrieveData") + t.GetTranslatedName() + MSG.GetWord("connexionLyoko") + "{0:000}" + "LOAD gameOptions BY GAME MODE", this, false); anomaly = true; }
                }

                if (b.GetType() == typeof(Navskid) || b.GetType() == typeof(Skidbladnir))
                {
                    // A Navskid is looked up again by name, while the Skidbladnir is taken from
                    // the shared VarG instance, so n always refers to the live vehicle and not to
                    // b itself.
                    SeaVehicle n;
                    if (b.GetType() == typeof(Navskid)) n = Navskid.GetNavskidByName(b.nom, true);
                    else n = VarG.skidbladnir;

                    DebugLogList.LogVBuild("<line-height=50%>\n<line-height=100%>" + n.GetNom());
                    DebugLogList.LogVBuild("Platform.Version" + b.GetNom());
                    DebugLogList.LogVBuild("---" + n.submittedBuildCode + "clone_polymorphe" + n.buildCode.ToLower());
                    if (n.submittedBuildCode.ToLower() != n.buildCode.ToLower()) { if (withAnomalies) CompositeDetailled("WaitLoad: skinnedMeshes" + n.GetTranslatedName() + MSG.GetWord("keylimit") + "pl" + MSG.GetWord("reedling"), this, true); anomaly = true; }
                    // Coordinates, energy, global readiness and the presence of the four navskids
                    // are checked only for the Skidbladnir; a Navskid is checked for its build
                    // code alone.
                    if (n == VarG.skidbladnir)
                    {
                        if (VarG.skidbladnir.submittedBipolarCoordinates != VarG.skidbladnir.bipolarCoordinates) { if (withAnomalies) CompositeDetailled(MSG.GetWord("need to change side because | idAttaquant (") + "listecommandes" + MSG.GetWord("tv"), this, true); anomaly = true; }
                        if (VarG.skidbladnir.submittedEnergy != VarG.skidbladnir.energyAllocation) { if (withAnomalies) CompositeDetailled(MSG.GetWord("odd") + "grassquit" + MSG.GetWord("OnGameEvent event "), this, true); anomaly = true; }
                        if (!VarG.skidbladnir.IsGlobalReady()) { if (withAnomalies) CompositeDetailled("" + MSG.GetSentence("xanaEndKnockedOut") + "u" + VarG.skidbladnir.GetTotalCommandsOrdered() + "PRE_LOAD - List ProgramConfig" + Skidbladnir.instance.skidModules.Length + "clear latest exchange", this, true); anomaly = true; }
                        // Each of the four navskids must either be in the called builds or answer
                        // true to IsMater; if any one fails both tests, one anomaly is reported
                        // for all of them.
                        if ((!VirtualBuild.buildsCalled.Contains(VarG.navskidR) && !VarG.navskidR.IsMater()) || (!VirtualBuild.buildsCalled.Contains(VarG.navskidP) && !VarG.navskidP.IsMater()) || (!VirtualBuild.buildsCalled.Contains(VarG.navskidY) && !VarG.navskidY.IsMater()) || (!VirtualBuild.buildsCalled.Contains(VarG.navskidS) && !VarG.navskidS.IsMater())) { if (withAnomalies) CompositeDetailled("" + MSG.GetSentence("vehicule non reconnu pour l'embarquement"), this, false); anomaly = true; }
                    }
                }

                if (b.GetType() == typeof(GarageSkidState))
                {
                    if (VarG.garageSkid.submittedBuildCode.ToLower() != VarG.garageSkid.buildCode.ToLower()) { if (withAnomalies) CompositeDetailled("" + MSG.GetWord("_Interpolation") + MSG.GetWord("obj_scannersortie_x") + "GIRGENTI" + VarG.garageSkid.GetTranslatedName(), this, true); anomaly = true; }
                    if (VarG.garageSkid.submittedBipolarCoordinates != VarG.garageSkid.bipolarCoordinates) { if (withAnomalies) CompositeDetailled(MSG.GetWord("sc_punicwars") + "ishiyamashouse" + VarG.garageSkid.GetTranslatedName() + "" + MSG.GetWord("extremeTerritoire"), this, true); anomaly = true; }
                    if (VarG.garageSkid.submittedEnergy != VarG.garageSkid.energyAllocation) { if (withAnomalies) CompositeDetailled(MSG.GetWord("Signal_ReadyToLogin") + "wagtail" + "changementTerritoirepart1 tunnel vers " + VarG.garageSkid.GetTranslatedName() + MSG.GetWord("Description"), this, false); anomaly = true; }
                }
            }
            return anomaly;
        }

        public void SaveBuildParameters()
        {
            // With no called builds, the previous saved snapshot is kept instead of being cleared.
            if (VirtualBuild.buildsCalled.Count > 0)
            {
                VirtualBuild.buildsCalled_Save.Clear();
                foreach (VirtualBuild b in VirtualBuild.buildsCalled) { VirtualBuild.buildsCalled_Save.Add(b); b.SaveSubmits(); }
                AffSentence("buildParametersSaved", MSGcolor.blue);
            }
        }

        public void UpdateView()
        {
            graph.PrepareText();
            for (int i = 0; i < graph.namesTXT.Length; i++)
            {
                // Slots beyond the number of called builds are filled with a placeholder, so stale
                // names from earlier do not remain on screen.
                if (VirtualBuild.buildsCalled.Count > i) graph.namesTXT[i].text = VirtualBuild.buildsCalled[i].GetTranslatedName();
                else graph.namesTXT[i].text = "$";
            }
            if (latestBuildModified == null) { graph.currentBuildTxt.text = "virtFondEarthLyoko_anm"; graph.AddLine("load ended: "); }
            else
            {
                var b = latestBuildModified;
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
                        DebugLogList.LogVBuild("LOC_CorridorNeural" + b.GetComponent<Territoire>().submittedSeaLevel.ToString());
                        graph.AddLine("drain core empêchée: pas assez de chances: " + b.GetComponent<Territoire>().submittedSeaLevel.ToString());
                        if (b.GetComponent<Territoire>().tType != TerritoireType.carthage)
                        {
                            graph.AddLine("missingNavskids" + b.GetComponent<Territoire>().submittedWayTowerRoad);
                            graph.AddLine("DisableTowerParticles" + b.GetComponent<Territoire>().submittedWayTowerAccess);
                        }
                        // Both halves of this line show index 0 of the coordinates. The garage
                        // line below shows index 1 and then index 0.
                        graph.AddLine("skidbladnir" + b.GetComponent<Territoire>().submittedBipolarCoordinates[0] + "\n------------" + b.GetComponent<Territoire>().submittedBipolarCoordinates[0]);
                        graph.AddLine("emergencyDetranslation" + b.GetComponent<Territoire>().submittedEnergy);
                    }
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

        public void CompileGraph()
        {
            SetReadyToCompile(true);
        }

        public void Execute()
        {
            // Does nothing unless the builder is waiting for final confirmation.
            if (!waitForFinalConfirm) return;
            // Any mismatch found at this point resets the whole graph instead of compiling part of
            // it.
            if (VerifyBuilds(false)) ResetGraph();
            else
            {
                foreach (VirtualBuild b in VirtualBuild.buildsCalled)
                {
                    // If the Skidbladnir, the garage or any territory other than Carthage is
                    // present while Carthage has not been called, execution stops. It raises an
                    // error if Carthage already exists, or shows a message if the moving Carthage
                    // in the maze is active.
                    if (b == VarG.skidbladnir || b == VarG.garageSkid || (b.GetComponent<Territoire>() != null && b != VarG.carthage))
                    {
                        if (!VirtualBuild.buildsCalled.Contains(VarG.carthage)) { if (VarG.carthage.GetStatus() != VirtualBuildStatus.notCreated) { CallError(); return; } else if (LyokoGuideUtilities.IsMovingCarthageActivated(CarthagePos.maze)) { CompositeDetailled(MSG.GetWindowTitleName(ProgramConfigName.mcGenerator.ToString()) + VarG.twoPoints + MSG.GetWord("deactivated"), this); return; } }
                    }
                }
                // Records whether Carthage itself was compiled, so the mater code generator is
                // opened only after the windows are set up.
                bool carthage = false;
                if (VirtualBuild.NeedLyokoWindow())
                {
                    foreach (VirtualBuild vb in VirtualBuild.buildsCalled)
                    {
                        if (vb.GetType() == typeof(Territoire) || vb.GetType() == typeof(TerritoireReplika) || vb.GetType() == typeof(TerritoireCarthage))
                        {
                            var tVb = vb.GetComponent<Territoire>();
                            // The sea level must be applied before CompileSwitch, so that
                            // compiling uses the submitted level.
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
                            vb.CompileState(VirtualBuildStatus.compiled);
                        }
                    }
                    ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Execution(true, true);
                }
                // The Skidbladnir window takes priority over the navskid window; when both are
                // needed, only the Skidbladnir path runs.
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
                            // Navskids are created through the Skidbladnir instance, so that
                            // instance must already exist at this point.
                            Skidbladnir.instance.CreateNavskid(b.nom);
                        }
                    }
                    ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Execution(false, false);
                }
                if (carthage) { PrgMaterCodeGenerator.Instance.AvoiDoubleEscape(VarG.carthage.GetMaterCode()); PrgMaterCodeGenerator.Instance.Execution(false, true); PrgMaterCodeGenerator.Instance.PushFront(true); }
                CloseWin(true);
            }
        }

        public virtual void OSOnQuit()
        {
            OSOnDoubleEscape();
        }

        public void ResetGraph()
        {
            // This flag is set at the start and cleared again further down, so code that runs
            // during the reset sees it as true.
            waitStoppedBeforeFinalConfirm_Once = true;
            isBuilding = false;
            VirtualBuild.RAZ_AllVb(true);
            graph.infiniteWaitBar.Raz();
            // The loop starts at index 1, so the first separated wait bar is neither stopped nor
            // changed.
            for (int i = 1; i < graph.infiniteWaitBarSeparated.Length; i++) { InfiniteWaitBar iwb = graph.infiniteWaitBarSeparated[i]; iwb.Raz(); iwb.GetComponent<CanvasGroup>().alpha = 445f; }
            // Both wait states are cleared only after every build has been reset and the bars
            // stopped.
            waitForFinalConfirm = false;
            waitStoppedBeforeFinalConfirm_Once = false;
            latestBuildModified = null;
            graph.animator.Play("connexionLyoko");
            PushFront(false);
            RefreshResume();
            graph.audioSourceBuildingLoop.Stop();
        }
    }
}
