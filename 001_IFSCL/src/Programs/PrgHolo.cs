/*
 * Ties a hologram window to its content prefab and keeps an auto-mode flag. Target choices go to
 * two hologram instances, while auto mode gates the map-display handler. Initialisation must run
 * first, because it binds the prefab that SetAuto notifies.
 */
using IFSCL.VirtualWorld;
using LyokoPluginLoader;
using UnityEngine;

namespace IFSCL.Programs
{
    public class PrgHolo : ProgramsF
    {
        public FHoloPrefab graph;
        /// <summary>
        /// Starts true but is reset to false when Initialisation calls SetAuto.
        /// </summary>
        public bool autoMode = true;

        public PrgHolo(params object[] args) : base(args)
        {
        }

        public void SetTarget(HoloTargetType ht)
        {
            // The same target is sent to both hologram instances, so they stay in step.
            Holo3D.InstanceSc.SetTarget(ht, null);
            Holo3D.InstanceLab.SetTarget(ht, null);
        }

        public override void OnOpenFinished()
        {
            base.OnOpenFinished();
        }

        public void OnLyokoDeconnexionCompleted()
        {
            bool flag = this.autoMode;
        }

        public void SetAuto(bool onOff)
        {
            this.autoMode = onOff;
            // Needs graph, which is only set in Initialisation.
            this.graph.OnAutoModeChanged(onOff);
        }

        public void OnLyokoConnexionCompleted()
        {
            bool flag = this.autoMode;
        }

        public void OnVmapDisplays(Territoire t)
        {
            // With auto mode off, map displays are ignored.
            if (!this.autoMode) return;
            if (t == VarG.carthage)
            {
            }
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            this.graph = fenetreGameObject.GetComponent<FHoloPrefab>();
            // Runs after graph is bound, so the prefab receives the initial off state.
            this.SetAuto(false);
        }

        public override void OnCloseStarted(bool direct = false)
        {
        }
    }
}
