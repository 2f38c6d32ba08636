using UnityEngine;
using UnityEngine.UI;
using IFSCL.Save;
using DG.Tweening;

namespace IFSCL.Programs
{
	public partial class PrgCarthageCountdown : ProgramsF
	{

		public FCarthageCountdownPrefab graph;
		public bool variationActive;

		public PrgCarthageCountdown(params object[] args) : base(args){}

		#region Animations
		/// <summary>
		/// Stops audio source 0 before the parent completes maximising.
		/// </summary>
		public override void OnMaximizedComplete()
		{
			// When the window finishes maximising while the countdown is stopped, the last-seconds
			// audio is cut, so no music remains from an earlier run.
			if(!VarG.scLyoko.mazeManager.countdownUnit.IsRunning()){graph.audioSources[0].Stop();}//si le cpt ne tourne pas, on coupe la musique
			base.OnMaximizedComplete();
		}

		/////////////ouverture

        #region 6.30
        public override void OnOpenStarted()
        {
            // The parent open logic runs first; the countdown audio and bar are adjusted
            // afterwards.
            base.OnOpenStarted();//appel de la methode parent
            // A running countdown is launched again and audio source 0 plays. A stopped countdown
            // silences source 0 and hides the yellow bar, so the bar is only visible while the
            // timer runs.
            if(VarG.scLyoko.mazeManager.countdownUnit.IsRunning()){//si le cpt tourne
                VarG.scLyoko.mazeManager.countdownUnit.Launch();
                graph.audioSources[0].Play();//on joue le son "cpt des dernieres secondes"
                graph.GetBarretteJaune().SetActive(true);
            }
            else{ //si le cpt ne tourne pas
                graph.audioSources[0].Stop();//on stop les audios
                graph.GetBarretteJaune().SetActive(false);
            }
        }
        #endregion

        #region 7.20
        /// <summary>
        /// Only forwards to the parent open-finished step.
        /// </summary>
        public virtual  void OnOpenFinishedBase() {
            base.OnOpenFinished();//appel de la methode parent
		}
        /// <summary>
        /// No extra work once opening finishes; the audio and bar state are already set when
        /// opening starts.
        /// </summary>
        public override void OnOpenFinished()
        {
            base.OnOpenFinished();//appel de la methode parent

		}
        #endregion
        #region 7.30
        /// <summary>
        /// Only forwards to the parent open-finished step.
        /// </summary>
        public virtual  void OnOpenFinishedDefault() {
            base.OnOpenFinished();//appel de la methode parent
        }
        #endregion

        #region 1.17.26
        /// <summary>
        /// Sets the reference window size before opening: 700x400 for the variation design and
        /// 512x300 for the basic design. The graph is then moved to (0;0) and sized like the active
        /// ensemble, so the layout follows the design chosen at initialisation.
        /// </summary>
        public override void OnOpenCall()
        {
            if(variationActive){
                ChangerTailleOriginelle(700f, 400f, false, true);//on set la taille de reference pour la fenetre
            }
            else{
                ChangerTailleOriginelle(512, 300, false, true);//on set la taille de reference pour la fenetre
            }


            //on deplace tlm en (0;0)
            if(variationActive){
                this.graph.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
                this.graph.GetComponent<RectTransform>().sizeDelta = graph.ensemble_variation.GetComponent<RectTransform>().rect.size;
                //on modifie le sprite :
                graph.UpdateCountdownPosToVariation(true);
            }
            else{
                this.graph.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
                this.graph.GetComponent<RectTransform>().sizeDelta = graph.ensemble_basic.GetComponent<RectTransform>().rect.size;
                //on modifie le sprite :
                graph.UpdateCountdownPosToVariation(false);
            }
        }
        #endregion

        #region 2.5
        /// <summary>
        /// Runs on window creation. It binds the graph and fixes the design for this window
        /// instance. The choice between designs is read once here from the saved settings, so a
        /// later change of the setting does not take effect until the window is created again.
        /// </summary>
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject); //appel de la methode parent

            // Must come before any use of graph. Every other method reads graph.audioSources and
            // the ensembles, so calling them first would dereference an unset field.
            this.graph = fenetreGameObject.GetComponent<FCarthageCountdownPrefab>();//recupere la reference vers le graph

            //On check si la variation est active :
            variationActive = SavedSettingsOptions.countdownDesign.currentValue == 1;

            //on desactive les barres de temps :
            graph.ensemble_basic.SetActive(!variationActive);
            // Exactly one of the two ensembles is active at a time: the basic design when the
            // setting is not 1, and the variation design when it is 1.
            graph.ensemble_variation.SetActive(variationActive);
        }
        /// <summary>
        /// Same setup as Initialisation, kept as a separate overridable entry point.
        /// </summary>
        public virtual  void InitialiseGraph(FContentPrefab fenetreGameObject) {
            base.Initialisation(fenetreGameObject); //appel de la methode parent

            this.graph = fenetreGameObject.GetComponent<FCarthageCountdownPrefab>();//recupere la reference vers le graph

            //On check si la variation est active :
            variationActive = SavedSettingsOptions.countdownDesign.currentValue == 1;

            //on desactive les barres de temps :
            graph.ensemble_basic.SetActive(!variationActive);
            graph.ensemble_variation.SetActive(variationActive);

        }
        /// <summary>
        /// Same setup as Initialisation, with the design read from the saved settings.
        /// </summary>
        public virtual  void InitialiseGraphFromSettings(FContentPrefab fenetreGameObject) {
            base.Initialisation(fenetreGameObject); //appel de la methode parent

            this.graph = fenetreGameObject.GetComponent<FCarthageCountdownPrefab>();//recupere la reference vers le graph

            //On check si la variation est active :
            variationActive = SavedSettingsOptions.countdownDesign.currentValue == 1;

            //on desactive les barres de temps :
            graph.ensemble_basic.SetActive(!variationActive);
            graph.ensemble_variation.SetActive(variationActive);

        }
        /// <summary>
        /// The test here is inverted: variationActive becomes true when the saved design value is
        /// 0. Since a is true, both ensembles receive the same active state, so both are shown or
        /// both are hidden.
        /// </summary>
        public virtual  void InitialiseGraphInverted(FContentPrefab fenetreGameObject) {
            bool a;
            base.Initialisation(fenetreGameObject); //appel de la methode parent

            this.graph = fenetreGameObject.GetComponent<FCarthageCountdownPrefab>();//recupere la reference vers le graph

            //On check si la variation est active :
            variationActive = SavedSettingsOptions.countdownDesign.currentValue == 0;
            a = true;

            //on desactive les barres de temps :
            graph.ensemble_basic.SetActive(variationActive == a);
            graph.ensemble_variation.SetActive(variationActive);

        }
        /// <summary>
        /// Same setup as Initialisation.
        /// </summary>
        public virtual  void InitialiseGraphAndDesign(FContentPrefab fenetreGameObject) {
            base.Initialisation(fenetreGameObject); //appel de la methode parent

            this.graph = fenetreGameObject.GetComponent<FCarthageCountdownPrefab>();//recupere la reference vers le graph

            //On check si la variation est active :
            variationActive = SavedSettingsOptions.countdownDesign.currentValue == 1;

            //on desactive les barres de temps :
            graph.ensemble_basic.SetActive(!variationActive);
            graph.ensemble_variation.SetActive(variationActive);

        }
        #endregion

        #region 3.0 (call)
        /// <summary>
        /// Entry point when the program is called. A closed window opens only while a shell
        /// connection is active; otherwise an anomaly message is shown and the window stays closed.
        /// An already open window is not reopened: the countdown state is re-read and the yellow
        /// bar is shown or hidden to match.
        /// </summary>
        public override void Execution(bool _withErrorMessage = true, bool _direct = false)
        {
            if (etat == OpenCloseStatus.Closed)
            {
                if (VarG.scLyoko.IsShellConnected())
                {
                    this.OpenWin(_withErrorMessage, _direct);
                }
                else
                {
                    CompositeDetailled(MSG.GetAnomaly("shellNotConnected"), this, true);
                }
            }//s il s'ouvre, on active ou desactive la barre jaune selon si le cpt drepart est lance
            else
            {
                // Whether the countdown is running decides everything in this branch: running
                // means relaunch the unit, play the last-seconds audio and show the yellow bar;
                // stopped means reset the unit and hide the bar.
                if(VarG.scLyoko.mazeManager.countdownUnit.IsRunning()){//si le cpt tourne
                    VarG.scLyoko.mazeManager.countdownUnit.Launch();
                    graph.audioSources[0].Play();//on joue le son "cpt des dernieres secondes"
                    graph.GetBarretteJaune().SetActive(true);
                }
                else{ //si le cpt ne tourne pas
                    VarG.scLyoko.mazeManager.countdownUnit.Reset();
                    graph.GetBarretteJaune().SetActive(false);
                }
            }
        }
        /// <summary>
        /// Intentionally empty hook, so a close request triggers nothing here.
        /// </summary>
        public virtual  void OnCloseRequested(bool direct = false) {
        }
        /// <summary>
        /// Intentionally empty hook for a cancelled close.
        /// </summary>
        public virtual  void OnCloseCancelled(bool direct = false) {
        }
        /// <summary>
        /// Overrides the close start with an empty body, so the parent close-start logic is not run
        /// here.
        /// </summary>
        public override void OnCloseStarted(bool direct = false) {
        }
        #endregion

        #region 4.1
        ////////////fermeture
        public virtual  void StopLongCountdownAudio() {
            // Cuts the long countdown audio (source 1) only when the timer is stopped, then
            // completes maximising through the parent.
            if(!VarG.scLyoko.mazeManager.countdownUnit.IsRunning()){graph.audioSources[1].Stop();}//si le cpt ne tourne pas, on coupe la musique
            base.OnMaximizedComplete();
        }
        #endregion


        #region 7.51
        /// <summary>
        /// Same as StopLongCountdownAudio: source 1 stops only when the countdown is not running.
        /// </summary>
        public virtual  void StopLongCountdownAudioOnMaximize() {
			if(!VarG.scLyoko.mazeManager.countdownUnit.IsRunning()){graph.audioSources[1].Stop();}//si le cpt ne tourne pas, on coupe la musique
            base.OnMaximizedComplete();
		}
        #endregion

        #region 10.24
        /// <summary>
        /// Same rule again: the long countdown audio stops only when the countdown is not running,
        /// before the parent step.
        /// </summary>
        public virtual  void OnMaximizedStopLongAudio() {
			if(!VarG.scLyoko.mazeManager.countdownUnit.IsRunning()){graph.audioSources[1].Stop();}//si le cpt ne tourne pas, on stop la musique

			base.OnMaximizedComplete();//appel de la methode parent
		}
        #endregion
        #endregion
    }


}
