/*
 * Runs the supersonar program window. Opening shows the 3D supersonar view, plays the zoom sound
 * and tells the Skidbladnir map and controls, and closing undoes those calls and hides the view.
 * Energy is handed back when closing starts. A search needs a target from SetTarget, an undamaged
 * sonar and granted energy; the square animation then loops until Stop, Reset or
 * dematerialisation. Every display call goes through the FSupersonarPrefab taken in
 * Initialisation, so Initialisation must run first.
 */
using System;
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;
using IFSCL.Skid;
using UnityEngine;

namespace IFSCL.Programs
{
    [Serializable]
    public class PrgSupersonar : ProgramsF, IProgramResearch
    {
        public FSupersonarPrefab graph;

        public PrgSupersonar(params object[] args) : base(args) { }

        public void SetTarget(VirtualBuild _vb)
        {
            if (_vb != null)
                AffMultiple(MSG.GetSentence("supersonarSetToX").Replace("[X]", _vb.GetTranslatedName()), MSGcolor.blue);
            graph.target = _vb;
            graph.UpdateTargetTXT();
        }

        /// <summary>
        /// Clears the last found build, pauses the first audio source and stops the square loop.
        /// The target is dropped unless clearMode is false, which LaunchResearch passes so a search
        /// keeps its target. onOpening is not read.
        /// </summary>
        public void Raz(bool onOpening, bool clearMode = true)
        {
            graph.lastFoundVb = null;
            graph.audioSources[0].Pause();
            graph.LoopSquare(false);
            if (clearMode)
                SetTarget(null);
        }

        public void ClearInfoFromSMap()
        {
            graph.lastFoundVb = null;
            CloseWin(false);
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FSupersonarPrefab>();
            energyProfile = new EnergieNeeder(DepensesEnergetiques.metascan, 0, "supersonar");
        }


        public override void OnOpenStarted()
        {
            AbstractWorld.Supersonar3D.instance.Show(true);
            Raz(true, true);
            audioSourceFenetre.clip = BanqueSonore.instance.data.smapZoomInSimple;
            audioSourceFenetre.PlayDelayed(0.4f);
            AbstractWorld.Supersonar3D.instance.StartMoveZoom(0.4f);
            if (SkidbladnirVmap.instance != null)
                SkidbladnirVmap.instance.OnSupersonarOpens();
            SkidControl3D.instance.OnSupersonarOpens();
            base.OnOpenStarted();
        }

        public void LaunchResearch()
        {
            if (Skidbladnir.instance.sonar.damaged) { CompositeAnomaly(AnomalyString.sonarDamaged); return; }
            Raz(false, false);
            // When energy is refused, this returns before the square loops, but the earlier Raz
            // has already cleared the last result.
            if (!AskForEnergyAndSEND(true)) return;
            graph.LoopSquare(true);

            AffMultiple(MSG.GetSentence("XLaunched").Replace("[X]", GetFenetre_TranslatedName()), MSGcolor.blue);
        }
        public void DBG_LaunchResearchOn(VirtualBuild vb)
        {
            SetTarget(vb);
        }

        public override void OnCmd_Exe()
        {
            if (!IsOpen(false)) return;
            // With no target, this asks for a virtual build code instead of starting a search.
            if (graph.target == null)
            {
                CompositeAnomalyQuery("query_VirtualBuild_Code");
                return;
            }
            LaunchResearch();
        }

        public override void OnCmd_Stop()
        {
            if (!IsOpen(false)) return;

            graph.SetNoSquare(true);
            graph.LoopSquare(false);
        }
        /// <summary>
        /// clearMode defaults to true, so Reset also clears the target.
        /// </summary>
        public override void OnCmd_Reset() { Raz(false); }

        public override void OnSkidDemater()
        {
            if (!IsOpen(false))
                return;
            OnCmd_Stop();

            // Stop alone keeps the target, so it is cleared here before the window closes.
            Raz(false, true);
            CloseWin(false);
        }

        public override void OnCloseFinished()
        {
            if (SkidbladnirVmap.instance != null)
                SkidbladnirVmap.instance.OnSupersonarCloses();
            SkidControl3D.instance.OnSupersonarCloses();
            Supersonar3D.instance.Hide(true);
        }

        public override void OnCloseStarted(bool direct = false)
        {
            energyProfile.RendreEnergie(true, true);
        }
    }
}
