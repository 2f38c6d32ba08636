/*
 * Runs the reboot sequence. Launch checks its blockers and asks for energy, then starts the screen
 * blackout with OnBlackScreenComplete as its callback. That callback starts the reuse timer, ends
 * any dynamic talk, resets combat, mutes window sounds and disconnects, then waits 2 seconds
 * before fading back in. When the main-screen fade ends, OnBlackDisappearEnd restores sound,
 * reconnects if needed, reopens programs and clears the pause flag. The running flag links Launch,
 * IsRunning and CanTimeSkip.
 */
using IFSCL.UI;
using UnityEngine;
using Cinemachine;
using DG.Tweening;

using IFSCL.RealWorld;
using IFSCL.Cutscenes;
using IFSCL.Save;
using IFSCL.VirtualWorld;
using static IFSCL.Cutscenes.CutsceneManager;
using RTS= IFSCL.VirtualWorld.CombatScene;

namespace IFSCL.Programs{
  public class PrgReboot: ProgramsF{
    public FRebootPrefab graph; 
    /// <summary>
    /// While this timer runs, Launch refuses to start; it is restored from the savegame's
    /// timeMegascan value.
    /// </summary>
    public TimeUnitDateManager time_TillReuse = new TimeUnitDateManager();
    /// <summary>
    /// Static reference that Initialisation sets to the most recently initialised instance.
    /// </summary>
    public static PrgReboot singleAction;
    /// <summary>
    /// Window volume read just before muting in OnBlackScreenComplete, then handed back in
    /// OnBlackDisappearEnd.
    /// </summary>
    private float savedVolume = 1;
    bool running=false;
    /// <summary>
    /// Read in Launch before the sequence disconnects, so OnBlackDisappearEnd reconnects only if a
    /// connection existed.
    /// </summary>
    bool wasConnectedBeforeReboot=false;

    public PrgReboot(params object[] args):base(args){

    }

    public override void Initialisation(FContentPrefab fenetreGameObject) {
        base.Initialisation(fenetreGameObject);
        singleAction = this;
        graph = fenetreGameObject.GetComponent<FRebootPrefab>();
        // The energy profile is built before Raz_FromFenleren so the reuse timer starts inactive on
        // every new window.
        energyProfile = new EnergieNeeder(DepensesEnergetiques.reboot, 0, MSG.GetWindowTitleName("fenleren"));
        Raz_FromFenleren();
    }

    public override void Load_Param_FromSavegame(ProgramsFData data) {
        // Null data leaves the timer as it was.
        if (data == null) { return; }
        time_TillReuse.LoadFrom_Savegame(data.timeMegascan);
    }

    public void Launch (){
            // Each blocker shows its message and returns before energy is requested, so a refused
            // launch spends nothing.
            if(time_TillReuse.IsRUNNING()) {CompositeDetailled(MSG.GetAnomaly("programNotCompiledBefore"),this,true);return;}
            if(LyokoGuerrierUtils.IsThereRepairingDNA()) { CompositeDetailled(VarG.twoPointsIndispo+MSG.GetWord("DNA_beingFixed"), this, true); return; }
            if(VarG.scLyoko.IsThereSectorChangingStatus(false)) {CompositeDetailled(VarG.twoPointsIndispo+MSG.GetSentence("sectorIsMutating"),this,true); return; }
            if(PrgFenleren.IsRunning()||FenlerenCore.instance && FenlerenCore.instance.whiteOn) {CompositeDetailled(VarG.twoPointsIndispo+MSG.GetSentence("fenlerenRunningWarning"),this,true); return; }
            // If energy is refused, Launch returns before any reboot state is changed.
            if(!AskForEnergyAndSEND(true)) { return; }
            
            wasConnectedBeforeReboot =GetAByOS<PrgConnexionLyoko>(OSTarget.SC).GetStatus()==ConnexionStatus.CONNECTED;
            
            running=true;
            BanqueSonore.PlayOneShot_Menu( BanqueSonore.instance.data.sonRebootShutdown);
            VarG.modePauseRebootFENLEREN = true;
            
            PupitreSc.instance.lecteurCd.UpdateButtonLight();
            
            Cursor.visible=false;
            VarG.scLyoko.OnRebootStarted();
            
            Debug.Log("REBOOT/ OnStarted");
            // The sequence resumes in OnBlackScreenComplete once the blackout finishes.
            PupitreSc.instance.OnRebootStarted(OnBlackScreenComplete); 
            
            LabLocManager.instance.upperScreen.sharedMaterial.DOFloat(1, "_RebootBlack", 1);
            
            KillAllKeyboardFocus();
            
            // stats
            EndGameStats.localStats.nbReboots +=1;
        }
        
        public bool IsRunning()
        {
            return running;
        }

        public bool CanTimeSkip(){
            // Time skips are blocked for the whole sequence, from Launch until running is cleared.
            if(running){return false;}
            return true;
        }

        public override void OnCloseStarted(bool direct = false) {
            // Gives back the energy taken in Launch.
            energyProfile.RendreEnergie(true, true);
        }

        public override void OnCloseFinished() {
            ScCamAnimator.Instance.AnimCamGlitchReboot();

            running = false;
            CursorManager.Check();
            
            ScCamAnimator.Instance.CallRebootWaves();
            
            base.OnCloseFinished();
        }

        public override void OnOpenStarted() {
            graph.MainAnm.speed = 1;
            // Playing from normalized time 0 and then setting speed 0 holds the first frame until
            // OnOpenFinished resumes it.
            graph.MainAnm.Play("RebootAnm", -1, 0);
            graph.MainAnm.speed = 0;
        }

        public override void OnOpenFinished() {
            graph.MainAnm.speed = 1;
            PlayOneShot(BanqueSonore.instance.data.sonRebootCharge);
            base.OnOpenFinished();
        }
        
        void OnBlackScreenComplete() {
            Debug.Log("REBOOT/ OnBlackScreenComplete");
            
            // Starts the reuse timer with a value of 24, which blocks later launches until it
            // stops running.
            time_TillReuse.Set(24, AgendaTimeMarkerType.rebootRecompiled, "");
            
            //Cancel current Dynamic Cutscene if occuring
            if (EVVANO.RealWorld.DynamicTalkSequence.IsPlaying()) {
                SkipOrEndCurrent(false, false, false);
            }
            
            LyokoGuideUtilities.OnReboot(VarG.scLyoko);
            
            //eventually raz
            RTS.RazALL(false, false, VarG.scLyoko);

            savedVolume = BanqueSonore.GetFenetresVolume();
            BanqueSonore.MuteFenetres();

            // Disconnects here, after the connection state was recorded in Launch.
            GetAByOS<PrgConnexionLyoko>(OSTarget.SC).ConnexionFromReboot(false);

            Debug.Log("REBOOT/ StartWait");

            GameSceneTime.instance.StartCoroutine(
                GameSceneTime.instance.DelayedAction(2f,  delegate {
					Debug.Log("REBOOT/ OnWaitEnd");
					BanqueSonore.PlayOneShot_Interface( BanqueSonore.instance.data.sonRebootRelance, osTarget);
					// Only the main-screen fade carries the OnComplete, so OnBlackDisappearEnd
					// fires once, about 4 seconds after this method.
					PupitreSc.instance.filtreRebootMainScreen.DOFade(0f, 2f).OnComplete(OnBlackDisappearEnd); 
					PupitreSc.instance.filtreRebootSideScreens.DOFade(0f, 2f);
					LabLocManager.instance.upperScreen.sharedMaterial.DOFloat(0f, "_RebootBlack", 2f);
                }));
        }
        
        void OnBlackDisappearEnd() {
            Debug.Log("REBOOT/ OnBlackDisappearEnd");
            BanqueSonore.RestoreFenetres(savedVolume);
            PupitreSc.instance.filtreRebootMainScreen.gameObject.SetActive(false);
            PupitreSc.instance.filtreRebootSideScreens.gameObject.SetActive(false);

            if (wasConnectedBeforeReboot) {
                GetAByOS<PrgConnexionLyoko>(OSTarget.SC).ConnexionFromReboot(true);
            }
            ProgramsF.OpenAllByReboot();

            VarG.modePauseRebootFENLEREN = false;
		    // Clearing running here lets time skips and a later Launch through again.
		    running = false;

            PupitreSc.instance.lecteurCd.UpdateButtonLight();

            Execution(true, false);

            PupitreSc.instance.lecteurCd.CallOpen();
        }
        
        #region 3 factorisation
        public override void Raz_FromRestart() {
            VarG.modePauseRebootFENLEREN = false;
            // DOKill drops the fade without completing it, so its OnComplete never calls
            // OnBlackDisappearEnd after a restart.
            if (PupitreSc.instance) { Debug.Log("CANCEL potential rebootEnd after restart");   PupitreSc.instance.filtreRebootMainScreen.DOKill(); }
        }
        
        public override void Raz_FromFenleren() {
            running = false;
            // Stops the reuse timer, so a reboot is available again right away.
            time_TillReuse.DESACTIVER();
        }
        
        public override void OnClockTimeSkip(){
            CloseWin(true);

        }
        #endregion

    }
}
