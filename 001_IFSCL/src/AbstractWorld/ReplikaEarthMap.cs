/*
 * Shows the 3D Earth view as a single shared instance and runs its zoom-in. Awake initializes the
 * earth animator with a callback that grows the globe to scale 4 over one second and tells the
 * graph of the PrgReplikaFactoryMap program to zoom in. Show activates the object and snaps the
 * globe back to unit scale, stopping any scale tween still running.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;


namespace IFSCL.AbstractWorld
{
    //============================================================
    //============================================================
    //============================================================
    public class ReplikaEarthMap : Camera3D_Manager
    {
        public static ReplikaEarthMap Instance;

        public EarthAnimator3D earthAnimator3D;

        //------------------------------------------------
        public override void Awake()
        {
            Instance = this;
            // The animator is initialized before base.Awake, and its completion callback routes to
            // OnSetContinentComplete.
            earthAnimator3D.Init(OnEarthAnimatorInitComplete);
            base.Awake();
        }

        //---------------------------------------------------------------
        #region SCREEN
        //---------------------------------------------------------------
        public override void Show(bool direct = false)
        {
            Instance.gameObject.SetActive(true);

            earthAnimator3D.Show(true);
            // Running tweens are killed without completing them, so a DOScale still in progress
            // cannot overwrite the reset scale below.
            earthAnimator3D.gameObject.transform.DOKill(false);
            earthAnimator3D.gameObject.transform.localScale = Vector3.one;
        }
        #endregion
        //---------------------------------------------------------------

        //---------------------------------------------------------------
        private void OnEarthAnimatorInitComplete()
        {
            OnSetContinentComplete();
        }
        public void OnSetContinentComplete()
        {
            // Clears any earlier scale tween so only one DOScale drives the globe toward 4.
            earthAnimator3D.gameObject.transform.DOKill(false);
            earthAnimator3D.gameObject.transform.DOScale(4, 1);
            ProgramsF.GetA_SC<Programs.PrgReplikaFactoryMap>().graph.DoZoomIn();

        }
    }
}
