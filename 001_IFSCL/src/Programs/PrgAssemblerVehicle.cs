/*
 * Runs the window that shows the 3D assembly view: opening shows it and plays the appear animation
 * and sound, and closing hides it and sets the animator's "finished" flag. ExecuteForSkid and
 * ExecuteForNavskid set the animator's "asNavskid" flag and the matching 3D setup, then run the SC
 * instance. While the window is open, each timer update refreshes all Skid models. Closing is
 * refused while the virtual build needs the Skid window.
 */
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public class PrgAssemblerVehicle : ProgramsF
    {
        /// <summary>
        /// Set in Initialisation from the window's prefab, so Initialisation must run before the
        /// open and execute methods use it.
        /// </summary>
        public FAssemblerVehiclePrefab graph;

        public PrgAssemblerVehicle(params object[] args) : base(args)
        {
        }

        public override void OnOpenStarted()
        {
            Assemblage3D.Instance.Show(false);
            graph.OnOpenStarted();
            graph.animator.Play("AssembleVehicle_Appear", 0, -1f);
            ASF_PlayOneShot(BanqueSonore.instance.data.vehicleAssemblerAppear, 1f);
        }

        public override void OnCloseFinished()
        {
            Assemblage3D.Instance.Hide(false);
            graph.GetComponent<Animator>().SetBool("finished", true);
            base.OnCloseFinished();
        }

        public void ExecuteForSkid()
        {
            graph.animator.SetBool("asNavskid", false);
            Assemblage3D.Instance.SetupForSkid();
            // Runs the instance for OSTarget.SC, which need not be this object, after the flag and
            // setup are in place.
            GetAByOS<PrgAssemblerVehicle>(OSTarget.SC).Execution(true, false);
        }

        public void ExecuteForNavskid()
        {
            graph.animator.SetBool("asNavskid", true);
            Assemblage3D.Instance.SetupForNavskid();
            GetAByOS<PrgAssemblerVehicle>(OSTarget.SC).Execution(true, false);
        }

        /// <summary>
        /// Returning false keeps this window open when an Fenleren close is requested.
        /// </summary>
        public override bool CanCloseOnFenleren()
        {
            return false;
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FAssemblerVehiclePrefab>();
        }

        public override void UpdateTimers()
        {
            if (IsOpen(false))
            {
                // Models are refreshed only while the window is open.
                SkidModelManager.UpdateAllModels();
            }
        }

        public override void CloseWinOnCondition()
        {
            // When this holds, the grey "fermetureIndispo" message is shown and the window stays
            // open.
            if (VirtualBuild.NeedSkidWindow())
            {
                Aff("fermetureIndispo", MSGcolor.grey);
                return;
            }

            CloseWin(false);
        }
    }
}
