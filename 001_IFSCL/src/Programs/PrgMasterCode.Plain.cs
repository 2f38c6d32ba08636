using System;

namespace IFSCL.Programs
{
    /// <summary>
    /// Plain PrgMasterCode, written from its callers (PrgMasterCodeCMD, FLecteurCDPrefab,
    /// TimeSkipCondition, GameSceneTime, ProgramsFLister); the only other copy, PrgMasterCode.cs, is
    /// from an obfuscated build and stays out of the build. The master-code window: the work is
    /// done by its FMasterCodePrefab (glyph search, code check).
    /// </summary>
    public class PrgMasterCode : ProgramsF
    {
        public FMasterCodePrefab graph;

        /// <summary>
        /// Called when the code check succeeds; set by whoever opens the window for a check.
        /// </summary>
        public Action onComplete;

        public PrgMasterCode(params object[] args)
            : base(args)
        {
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FMasterCodePrefab>();
        }

        public override void OnOpenStarted()
        {
            graph.OnOpenStarted();
        }

        public override void OnCloseStarted(bool direct = false)
        {
            graph.OnCloseStarted();
        }

        /// <summary>
        /// Opens the window for a code check whose success calls _onComplete.
        /// </summary>
        public void SetupToExecute(Action _onComplete)
        {
            onComplete = _onComplete;
            Execution(false, false);
        }

        /// <summary>
        /// Time may pass unless a glyph search runs in the open window.
        /// </summary>
        public bool CanTimeSkip()
        {
            return !graph.isResearching || !IsOpen(false);
        }

        public void SearchGlyph(int glyphIndex)
        {
            graph.StartGlyphSearch(glyphIndex);
        }

        public override void OnCmd_Exe()
        {
            graph.StartCheckingCode(onComplete);
        }

        public override void OnCmd_Reset()
        {
            graph.RAZ();
        }

        public void OnCmd_Erase()
        {
            graph.EraseLatest();
        }
    }
}
