/*
 * Awake registers the single instance, hides the supersonar cockpit and selection feedback, and
 * initialises the panel manager before the base setup; the open and close handlers then toggle the
 * supersonar cockpit.
 */
using Beebyte.Obfuscator;

using IFSCL.Skid;

using UnityEngine;



namespace IFSCL.AbstractWorld
{
    public class SkidControl3D : Camera3D_Manager
    {
        #region Singleton
        public static SkidControl3D instance;
        #endregion

        public GameObject cockpitSupersonar;
        public SkidModelManager modelManager;
        public SkidPanelManager skidPanelManager;

        public GameObject selectionFeedback; // GameObject node for selection feedback


        [Skip] public override void Awake()
        {
            instance = this;
            cockpitSupersonar.SetActive(false);
            // Runs before base.Awake, so the panel setup comes ahead of the base manager's own
            // setup.
            skidPanelManager.Init_SubManager();
            selectionFeedback.SetActive(false);
            base.Awake();
        }
        public void OnSupersonarOpens()
        {
            cockpitSupersonar.SetActive(true);
        }

        public void OnSupersonarCloses()
        {
            cockpitSupersonar.SetActive(false);
        }
    }
}
