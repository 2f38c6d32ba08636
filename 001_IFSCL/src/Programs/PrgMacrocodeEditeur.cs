using DG.Tweening;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using LyokoAPI;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.Programs {
    /// <summary>
    /// Program Macrocode editeur graphic user interface
    /// </summary>
    public class PrgMacrocodeEditeur : ProgramsF {
        public FMacrocodeEditeurPrefab graph;
        public ConfigConsole configConsole = ConfigConsole.PROGRAMMING;

        public PrgMacrocodeEditeur(params object[] args) : base(args) { }

        #region State Machine
        #region Rendering
        public override void Initialisation(FContentPrefab fenetreGameObject) {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FMacrocodeEditeurPrefab>();
            graph.OnInit(this);
        }
        #endregion

        #region Input
        /// <summary>
        /// On raccourcis clavier : space or tab focus change
        /// </summary>
        public override void OnKeyboardShortcuts(){
            if (IsOpen(true)){
                graph.OnKeyboardShortcuts();
            }
        }

        public override void OnCmd_Exe() {
            if (graph.software == null) {
                MSG.AffDebugInfo("TODO 45X_BETA display warning there's no software");
            }
            // The simulation still runs when no software is loaded; the null check above only logs
            // debug info.
            graph.SimulateBlockCode();
        }
        #endregion

        #region Modality (misc: ex OS.EditeurDeCode)
        public override void OnOpenCall() {
            // Mute the compile loop when the window is called open.
            graph.compileLoop.mute = true;
        }
        
        public override void OnGiveKeyboardFocus() {
            graph.SelectInputField();
            graph.CheckInputField();

            base.OnGiveKeyboardFocus();
        }

        public override void KeepKeyboardFocus() {
            // Focus is handed back only when the input field has lost it, so each frame does not
            // reselect it.
            if (!graph.IsInputFieldFocused()) {
                OnGiveKeyboardFocus();
            }
        }

        public override void OnKillKeyboardFocus() {

            graph.CheckInputField();

            base.OnKillKeyboardFocus();
        }
        #endregion

        #endregion

        #region Others

        #region Lecteur
        public override void OnOpenFinished() {
            base.OnOpenFinished();

            // An empty drive leaves the editor as it is; nothing is loaded.
            if (IFSCL.RealWorld.Pupitre.GetByOS(osTarget).lecteurFd.currentItem==null){
                return;
            }

            //So sometimes this would cause the fd to be installed twice in the client (because maybe it'd be in a opening & closed status at the same time, the condition must be stricter)
            if (IFSCL.RealWorld.Pupitre.GetByOS(osTarget).lecteurFd.interactiveElement.openCloseStatus == OpenCloseStatus.Closed) {
                graph.Configurer(IFSCL.RealWorld.Pupitre.GetByOS(osTarget).lecteurFd.currentItem.GetSoftwareCode(false), null, -1);
            }
        }

        /*The fd closed FINISHED*/
        public override void OnCloseFinished() {
            // Clear the editor before the base close so no software stays loaded after the window
            // has closed.
            graph.Configurer(null, null, -1);

            base.OnCloseFinished();
        }

        /// <summary>
        /// Event trigger when we start opening the fd
        /// </summary>
        /*The peripheral hardware has begun an openning sequence. It may or may be an openning or closing*/
        public override void OnOpenStarted() {
            graph.OnOpenStarted();

            if (osTarget == OSTarget.ORDICODE && configConsole==ConfigConsole.PROGRAMMING){
                MSG.AffDebugInfo("not for programming, only for debugging installed or used programs");    
            }
        }

        /// <summary>
        /// Event trigger when we start closing the fd
        /// </summary>
        /*The peripheral hardware has begun an closing sequence. It may or may be an openning or closing*/
        public override void OnCloseStarted(bool direct=false) {
            //RAZ restart PATCH
            if (RAZ.restarting){
                // While RAZ is restarting, nothing else runs here: the editor is not notified and
                // the compiler window is not closed.
                return;
            }
            
            graph.OnCloseStarted();

            // The compiler window closes together with the editor, and the direct flag is passed
            // on to it unchanged.
            if (direct){
                GetAByOS<PrgMacrocodeCompiler>(osTarget).CloseWin(true);
            } else {
                GetAByOS<PrgMacrocodeCompiler>(osTarget).CloseWin(false);
            }
        }

        //we discard it and consider the console empty, no direct access to the fd
        public void OnFdRemoved() {
            // The window only closes when software is loaded; with no software it stays open.
            if (graph.software != null) {
                CloseWin(false);
            }
        }

        #endregion

        #region Compiler (complex access hide place)
        /// <summary>
        /// No sense to have a method like this for the editor
        /// </summary>
        /// <param name="_programCodeType"></param>
        public void Configurer(CdContentType _programCodeType) {
            // The lookup is given true here, while disk items are read with false.
            graph.Configurer(SoftwareCode.GetByEnum(_programCodeType, true), null, -1);
        }

        public void Configurer(InventoryItemInstance _disquette_Or_Usb) {
            graph.Configurer(_disquette_Or_Usb.GetSoftwareCode(false), null, -1);
        }

        public void SyncToCd(){
            // The CD reader is the one of this window's own console.
            GetAByOS<PrgLecteurCD>(osTarget).AskSyncInfoFrom(SyncInfoOrigin.macroeditor);
        }
        #endregion
        #endregion
    }
}
