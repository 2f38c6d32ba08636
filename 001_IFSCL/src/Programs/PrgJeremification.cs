/*
 * Backs the jeremification program window. Running the command first does the base program's
 * execute step, then calls Jeremifier on the object returned by
 * LyokoGuerrierUtils.GetRandomLW_ToJeremify. Initialisation binds the window's
 * FJeremificationPrefab into graph. Each CloneInitialisationN repeats Initialisation's two steps,
 * and each CloneExe_X repeats the execute steps, differing only in the text written to the Unity
 * console. The study field is static and shared by all instances.
 */
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgJeremification : ProgramsF
    {
        /// <summary>
        /// Static, so one CodeStudyProgression built from StudyConfigName.jeremification is created
        /// when the class is first used and shared by every PrgJeremification instance, not created
        /// per window.
        /// </summary>
        public static CodeStudyProgression study = new CodeStudyProgression(StudyConfigName.jeremification);
        
        /// <summary>
        /// Set by Initialisation or any CloneInitialisationN from the window passed in. It stays
        /// null until one of them runs, and Unity's GetComponent also leaves it null when that
        /// window carries no FJeremificationPrefab.
        /// </summary>
        public FJeremificationPrefab graph;




        /// <summary>
        /// Runs the base execute logic before jeremifying, so the base step's effects have already
        /// happened if the target lookup or Jeremifier throws.
        /// </summary>
        public override void OnCmd_Exe()
        {
            base.OnCmd_Exe();
            // The target is fetched on each call and kept in no field, so nothing carries over
            // from one execution to the next.
            LyokoGuerrierUtils.GetRandomLW_ToJeremify().Jeremifier(); //SPECIFIQUE
            Debug.Log("en bonus, test de clonage pour la future fenêtre clonageLG_TERRE");
        }

        /// <summary>
        /// Base initialisation runs before graph is looked up, so the base setup on
        /// fenetreGameObject is in place first. graph is overwritten on every call, keeping only
        /// the latest window's component.
        /// </summary>
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FJeremificationPrefab>();
        }



        /// <summary>
        /// Each CloneExe_X calls base.OnCmd_Exe directly rather than this class's OnCmd_Exe, so the
        /// override's extra console line is skipped. After that it does the same jeremify step and
        /// logs its own fixed text. Being virtual, each can be overridden separately.
        /// </summary>
        public virtual void CloneExe_Monitor() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().Jeremifier(); Debug.Log("monitor"); }
        public virtual void CloneExe_Trp() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().Jeremifier(); Debug.Log("trp"); }
        public virtual void CloneExe_KeyboardInputRight() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().Jeremifier(); Debug.Log("keyboardInput_Right"); }
        public virtual void CloneExe_DestroyedReplikas() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().Jeremifier(); Debug.Log("destroyedReplikas"); }
        public virtual void CloneExe_TowerAnimOut() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().Jeremifier(); Debug.Log("towerAnim_out"); }
        public virtual void CloneExe_NewUrl() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().Jeremifier(); Debug.Log("newURL.gouv"); }


        public virtual void CloneExe_VolumeMusique() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().Jeremifier(); Debug.Log("VolumeMusique"); }

        
        public virtual void CloneExe_XanaDisabled() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().Jeremifier(); Debug.Log("xana fully disabled"); }
        public virtual void CloneExe_Color() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().Jeremifier(); Debug.Log("#1B2426"); }


        #region clonage




        /// <summary>
        /// Each CloneInitialisationN matches Initialisation step for step: base setup on the given
        /// window, then graph rebinding. Calling several in a row leaves graph pointing at the last
        /// window passed.
        /// </summary>
        public virtual void CloneInitialisation1(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }
        public virtual void CloneInitialisation2(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }
        public virtual void CloneInitialisation3(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }
        public virtual void CloneInitialisation4(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }
        /// <summary>
        /// Same steps as the single-line CloneExe_X methods, with a one-space string as its console
        /// output.
        /// </summary>
        public virtual void CloneExe_Space()
        {
            base.OnCmd_Exe();
            LyokoGuerrierUtils.GetRandomLW_ToJeremify().Jeremifier();
            Debug.Log(" ");
        }
        public virtual void CloneInitialisation5(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }
        public virtual void CloneInitialisation6(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }

        public virtual void CloneInitialisation7(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }


        public virtual void CloneInitialisation8(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }

        public virtual void CloneInitialisation9(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }

        public virtual void CloneInitialisation10(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }
        public virtual void CloneInitialisation11(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }
        public virtual void CloneInitialisation12(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }

        public virtual void CloneInitialisation13(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }

        public virtual void CloneInitialisation14(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }
        public virtual void CloneInitialisation15(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }
        public virtual void CloneInitialisation16(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }
        public virtual void CloneInitialisation17(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }
        public virtual void CloneInitialisation18(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }
        public virtual void CloneInitialisation19(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }
        public virtual void CloneInitialisation20(FContentPrefab fenetreGameObject) { base.Initialisation(fenetreGameObject); graph = fenetreGameObject.GetComponent<FJeremificationPrefab>(); }

        public virtual void CloneExe_Missing() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().Jeremifier(); Debug.Log("missing"); }
        public virtual void CloneExe_Meduse() { base.OnCmd_Exe();/*SPECIFIQUE*/LyokoGuerrierUtils.GetRandomLW_ToJeremify().Jeremifier(); Debug.Log("meduse"); }

        /// <summary>
        /// Passes whatever arguments it receives unchanged to the ProgramsF constructor and adds no
        /// per-instance state of its own.
        /// </summary>
        public PrgJeremification(params object[] args) : base(args)
        {
        }
        #endregion
    }
}
