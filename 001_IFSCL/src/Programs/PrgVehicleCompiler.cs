/*
 * Runs the vehicle assembly window. It shows the shared SkidAssemble3D view while open and
 * refreshes all skid models on each timer tick. ExecuteForNavskid and ExecuteForSkid set the
 * animator's asNavskid flag and the matching 3D setup, then execute the compiler registered for
 * the SkidAssemble target. Closing is refused with a message while VirtualBuild still needs the
 * window, and the Fenleren close path never closes it.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.AbstractWorld;
using IFSCL.Programs.SkidContent;

namespace IFSCL.Programs {
    public class PrgVehicleCompiler : ProgramsF {
        public FVehicleCompilerPrefab graph;

        //------------------------
        //init functions
        public PrgVehicleCompiler (params object[] args) : base (args) { }
        public override void Initialisation (FContentPrefab fenetreGameObject) {
            base.Initialisation (fenetreGameObject);

            //Specifications
            graph = fenetreGameObject.GetComponent<FVehicleCompilerPrefab> ();
        }
        //---------------
        public override void OnOpenStarted () {
            SkidAssemble3D.Instance.Show(false);
            graph.OnOpenStarted();

            graph.animator.Play("AssembleVehicle_Appear", 0, -1f);//normalisedTime -1f, layer 0
            ASF_PlayOneShot(BanqueSonore.instance.data.vehicleAssemblerAppear);
        }
        public void ExecuteForNavskid(){
            graph.animator.SetBool("asNavskid", true);
            SkidAssemble3D.Instance.SetupForNavskid();
            // Runs the instance registered for the SkidAssemble target, which may differ from this
            // one, with Execution(true).
            ProgramsF compiler = ProgramsF.GetAByOS<PrgVehicleCompiler>(OSTarget.SkidAssemble);
            compiler.Execution(true);
        }
        public void ExecuteForSkid(){
            graph.animator.SetBool("asNavskid", false);
            SkidAssemble3D.Instance.SetupForSkid();
            ProgramsF compiler = ProgramsF.GetAByOS<PrgVehicleCompiler>(OSTarget.SkidAssemble);
            compiler.Execution(true);
        }

        public override void UpdateTimers(){
            // Models are refreshed only while the window is open.
            if(IsOpen(false))
                SkidModelManager.UpdateAllModels();
        }
        public override void OnCloseFinished(){
            SkidAssemble3D.Instance.Hide(false);
            // Hides the 3D view, then sets "finished" on the Animator of the prefab's own object
            // before the base close completes.
            graph.GetComponent<Animator>().SetBool("finished", true);
            base.OnCloseFinished();
        }
        public override void CloseWinOnCondition()//spécialiser la fonction pour le cas du compileur pour empêcher de le fermer quand on navigue dans l'assembler
        {
            // Shows the "fermetureIndispo" message instead of closing; otherwise the window closes
            // with CloseWin(false).
            if(VirtualBuild.NeedSkidWindow())
                Aff("fermetureIndispo", MSGcolor.yellow);
            else
                CloseWin(false);
        }
        public override bool CanCloseOnFenleren(){
            // Never closed by the Fenleren path, so assembly is not cut short.
            return false;
        }
    }
}
