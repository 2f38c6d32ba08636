/*
 * Handles the virtual builder window's build queue: it blocks the simulation and restore commands
 * while the queue is empty or busy, resets build state, and updates the progress indicators and a
 * text summary. FillersUpdate walks VirtualBuild.buildsCalled in step with the step indicator
 * images. When a build's end timer stops, it marks that build ready, can advance
 * latestBuildModified and calls RefreshResume. RefreshResume rebuilds the name slots and summary
 * text from buildsCalled, latestBuildModified, isBuilding and waitForFinalConfirm. ResetBuild
 * clears these flags and the static queue together.
 */
using System.Linq;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilder : ProgramsF
    {

        /// <summary>
        /// Calls graph.StopCR, which pairs with the StartCR call in RefreshResume, and drops the
        /// building flag before the base close logic runs; the queued builds in buildsCalled are
        /// kept.
        /// </summary>
        public override void OnCloseFinished()
        {
            graph.StopCR();
            isBuilding = false;
            base.OnCloseFinished();
        }

        public void SimulateValues()
        {
            // If the SC simulation scanner is already open, this returns without a message, so a
            // second request does not restart it.
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.SC).IsOpen(false)) return;

            // An empty queue gets the "missingBuildCodes" notice and a running or
            // confirmation-pending build gets "buildInProgress"; the simulation starts only when
            // neither applies.
            if (VirtualBuild.buildsCalled.Count == 0)
            {
                CompositeDetailled(VarG.twoPointsIndispo
                                   + MSG.GetWord(
                                       "missingBuildCodes"), this);
                return;
            }
            else if (isBuilding || waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord(
                        "buildInProgress"),
                    this);
                return;
            }

            graph.animator.Play("virtualBuilder_Sim");
            // The scanner's graph is linked back to this program before Execution is called, so
            // the link is set when the scanner runs.
            PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.SC).graph
                .SetLinkedAction(this, true);
            PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.SC).Execution(true, false);
        }

        public virtual void SetReadyToCompile()
        {
            graph.animator.Play("open");
            // The result of AreBuildsCorrect(true) decides readiness after the "open" animation is
            // played.
            SetReadyToCompile(AreBuildsCorrect(true));
        }

        /// <summary>
        /// This clears the queue and the latest-build pointer together, so the resume never points
        /// at a build that is no longer queued. It sets waitStoppedBeforeFinalConfirm_Once and
        /// clears isBuilding.
        /// </summary>
        public virtual void ResetBuild()
        {
            // The building loop sound is stopped first, and readiness is switched off before the
            // queue is emptied.
            graph.audioSourceBuildingLoop.Stop();
            waitForFinalConfirm = false;
            waitStoppedBeforeFinalConfirm_Once = true;
            latestBuildModified = null;
            SetReadyToCompile(false);
            VirtualBuild.buildsCalled.Clear();
            isBuilding = false;
        }

        public virtual void AwaitClickToContinue()
        {
            graph.animator.Play("EnableClickToContinue");
            SetReadyToCompile(!AreBuildsCorrect(true));
        }

        public void RestoreBuildParameters()
        {
            if (isBuilding || waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord(
                        "buildInProgress"),
                    this);
                return;
            }

            if (waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo
                                   + MSG
                                       .GetSentence(
                                           "waitingForCompilationConfirm"), this);
                return;
            }

            // Each saved build is resubmitted by name with its overallValue. Only when
            // TrySubmitValue succeeds are its submitted fields restored and the summary refreshed;
            // a rejected build is skipped and the loop goes on.
            if (VirtualBuild.buildsCalled_Save.Count > 0)
            {
                foreach (VirtualBuild v in VirtualBuild.buildsCalled_Save)
                {
                    if (TrySubmitValue(v.GetNom(), v.overallValue, "", ""))
                    {
                        AffSentence("buildParametersSaved", MSGcolor.blue);
                        v.RestoreSubmits();
                        RefreshResume();
                    }
                }

                // This message and the scanner-on sound follow whenever the saved list is
                // non-empty, even if no resubmission succeeded.
                AffSentence("buildParametersRestored", MSGcolor.blue);
                PlayOneShot(BanqueSonore.instance.data.sonScannerON);
                return;
            }

            // This is reached only when buildsCalled_Save is empty.
            AffSentence("buildParametersNotFound", MSGcolor.grey);
            PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
        }

        public void FillersUpdate()
        {
            // i indexes buildsCalled and infiniteWaitBarSeparated in step with the indicator
            // images. Images past the queue length are hidden; for example, 3 images and 2 builds
            // enable images 0 and 1 and disable image 2.
            int i = 0;

            foreach (Image img in graph.buildStepIndicator)
            {
                img.enabled = VirtualBuild.buildsCalled.Count > i;
                if (img.enabled)
                {
                    // A build counts as finished when it has an end timer that is no longer
                    // running; a missing timer or one still running shows the "added" sprite.
                    if (VirtualBuild.buildsCalled[i].time_BuildEnds != null
                        && !VirtualBuild.buildsCalled[i].time_BuildEnds.IsRUNNING())
                    {
                        // The sprite check makes the finish handling run once per build: the beep,
                        // the bar end and the refresh happen on the first update after the timer
                        // stops, not on every later call.
                        if (img.sprite != graph.indicatorReady)
                        {
                            ASF_PlayOneShot(BanqueSonore.instance.data.cryptoBip, 1f);
                            img.sprite = graph.indicatorReady;
                            graph.infiniteWaitBarSeparated[i].EndAll(true);

                            // latestBuildModified moves to build i only when another build follows
                            // it; when the last queued build finishes, a log line is written
                            // instead. With 2 builds, finishing build 0 sets it to build 0, and
                            // finishing build 1 only logs.
                            if (VirtualBuild.buildsCalled.Count > i + 1)
                            {
                                latestBuildModified = VirtualBuild.buildsCalled[i];
                            }
                            else
                            {
                                global::DebugLogList.LogVBuild(
                                    ">>>>>>>>>> VIRTUAL builds finished");
                            }

                            RefreshResume();
                        }
                    }
                    else
                    {
                        img.sprite = graph.indicatorAdded;
                    }
                }

                i++;
            }
        }

        public void RefreshResume()
        {
            graph.StartCR();
            // Each name slot shows the matching queued build's translated name, and slots beyond
            // the queue length get a fixed placeholder string.
            for (int i = 0; i < graph.namesTXT.Length; i++)
            {
                if (VirtualBuild.buildsCalled.Count > i)
                {
                    graph.namesTXT[i].text =
                        VirtualBuild.buildsCalled[i].GetTranslatedName();
                }
                else
                {
                    graph.namesTXT[i].text = "incorrectValue";
                }
            }

            // With no latest build, the summary gets "..." and a single line. Otherwise the
            // building state is checked first, then the confirmation-pending state, and last the
            // idle summary of the latest build's submitted values.
            if (latestBuildModified == null)
            {
                graph.currentBuildTxt.text = "...";
                graph.AddLine(" (PL = ");
            }
            else
            {
                VirtualBuild latest = latestBuildModified;

                if (isBuilding)
                {
                    graph.currentBuildTxt.text = "navskidR" + latest.GetTranslatedName();
                    graph.AddLine("</color>");
                    graph.AddLine("hopper3D_sphere");
                    graph.AddLine("stop forcing door, it's now opened");
                    graph.AddLine("interrupting costume loading '");
                    graph.AddLine("obj_");
                    graph.AddLine("");
                }
                else if (waitForFinalConfirm)
                {
                    graph.currentBuildTxt.text = "montagne";
                    graph.AddLine("orange_1");
                }
                else
                {
                    graph.currentBuildTxt.text = "split" + latest.GetTranslatedName();
                    graph.AddLine("SAVEGAME (storyInfo) LOAD ENDED");

                    // Exact type comparison is used, so only these three classes take this branch,
                    // and their values are read from the component that GetComponent<Territoire>
                    // returns.
                    if (latest.GetType() == typeof(Territoire)
                        || latest.GetType() == typeof(TerritoireCarthage)
                        || latest.GetType() == typeof(TerritoireReplika))
                    {
                        Territoire territoire = latest.GetComponent<Territoire>();
                        graph.AddLine("tour" + territoire.submittedBuildCode);
                        global::DebugLogList.LogVBuild("\n" + territoire.submittedSeaLevel);
                        graph.AddLine("indispo" + territoire.submittedSeaLevel);

                        // Two extra submitted values are listed for every territory type except
                        // surface.
                        if (territoire.tType != TerritoireType.surface)
                        {
                            graph.AddLine("etat2Spectre" + territoire.submittedWayTowerRoad);
                            graph.AddLine("OnBehaviourPause/Exit" + territoire.submittedWayTowerAccess);
                        }

                        // Index 1 of the bipolar coordinates is written before index 0.
                        graph.AddLine("carthage"
                                          + territoire.submittedBipolarCoordinates[1]
                                          + "confirmed Attack on "
                                          + territoire.submittedBipolarCoordinates[0]);
                        graph.AddLine("\n[W2]********simulating block code structure*********"
                                            + territoire.submittedEnergy);
                    }

                    if (latest.GetType() == typeof(GarageSkidState))
                    {
                        // Garage values come from VarG.garageSkid, not from the latest build
                        // object itself.
                        graph.AddLine("APIS" + VarG.garageSkid.submittedBuildCode);
                        graph.AddLine("cg_"
                                           + VarG.garageSkid.submittedBipolarCoordinates[1]
                                           + "rekin"
                                           + VarG.garageSkid.submittedBipolarCoordinates[1]);
                        graph.AddLine(" was waiting outside core (battle occured ?), he's sent back in the core"
                                          + VarG.garageSkid.submittedEnergy);
                    }

                    if (latest.GetType() == typeof(Navskid))
                    {
                        // The Navskid build code is looked up through GetNavskidByName using the
                        // latest build's nom.
                        graph.AddLine("grillesConnexionAnim"
                                           + Navskid.GetNavskidByName(latest.nom, false).submittedBuildCode);
                    }

                    if (latest.GetType() == typeof(Skidbladnir))
                    {
                        // Skidbladnir values come from VarG.skidbladnir and end with its total
                        // ordered command count.
                        graph.AddLine("EXPAND details" + VarG.skidbladnir.submittedBuildCode);
                        graph.AddLine("Set Binding with CharacterSpawn "
                                         + VarG.skidbladnir.submittedBipolarCoordinates[0]
                                         + "<color=magenta>ON DISABLE "
                                         + VarG.skidbladnir.submittedBipolarCoordinates[0]);
                        graph.AddLine("</color>" + VarG.skidbladnir.submittedEnergy);
                        graph.AddLine("endMissionTuto"
                                          + VarG.skidbladnir.GetTotalCommandsOrdered());
                    }
                }
            }

            // UpdateSize runs after all lines are added, whichever branch was taken.
            graph.UpdateSize();
        }

        // windowParameter_function
        public void SetReady(Territoire t,
            global::VirtualBuildValue vbv = global::VirtualBuildValue.structure,
            string _value = "", string _value2 = "")
        {
            // Any parameter change from the window clears readiness, so SetReadyToCompile must be
            // reached again before compiling.
            SetReadyToCompile(false);
        }

    }
}
