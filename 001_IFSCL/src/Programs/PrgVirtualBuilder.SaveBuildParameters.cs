/*
 * Snapshots the called virtual builds into a saved list, marks the graph ready to compile, and
 * returns the build graph to idle by clearing builds, wait bars, confirmation flags and the last
 * modified build before replaying the connection animation.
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
    public partial class PrgVirtualBuilder : ProgramsF
    {

        public void SaveBuildParameters()
        {
            // With no called builds nothing happens, so the earlier saved list stays as it was.
            if (VirtualBuild.buildsCalled.Count > 0)
            {
                // Clearing first makes the saved list mirror the current calls rather than
                // accumulate earlier ones.
                VirtualBuild.buildsCalled_Save.Clear();
                foreach (VirtualBuild b in VirtualBuild.buildsCalled) { VirtualBuild.buildsCalled_Save.Add(b); b.SaveSubmits(); }
                AffSentence("buildParametersSaved", MSGcolor.blue);
            }
        }

        public void CompileGraph()
        {
            SetReadyToCompile(true);
        }

        public void ResetGraph()
        {
            waitStoppedBeforeFinalConfirm_Once = true;
            isBuilding = false;
            VirtualBuild.RAZ_AllVb(true);
            graph.infiniteWaitBar.Raz();
            // Starting at index 1 leaves the first separated wait bar untouched.
            for (int i = 1; i < graph.infiniteWaitBarSeparated.Length; i++) { InfiniteWaitBar iwb = graph.infiniteWaitBarSeparated[i]; iwb.Raz(); iwb.GetComponent<CanvasGroup>().alpha = 445f; }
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
