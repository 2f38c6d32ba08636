using DG.Tweening;
using IFSCL.Programs;
using UnityEngine;
namespace IFSCL.VirtualWorld
{
    public class TourFOW : MonoBehaviour
    {
        /// <summary>
        /// The tower this overlay belongs to. DoUpdate reads its mesh, renderer, regen effect,
        /// no-virt zone and minimap entry, so it must be assigned before any update.
        /// </summary>
        public Tour t;

        /// <summary>
        /// While set, UpdateFows always hides this overlay, whatever the Superscan setting.
        /// DoUnAnalyze and OnTimeSkip clear it.
        /// </summary>
        public bool analyzedOnce;

        public GameObject onSelected;
        public MeshRenderer meshRenderer;


        /// <summary>
        /// Visits each non-null tower in Tour.liste. Analyzed towers get DoUpdate(false); the
        /// others get true, unless Superscan is installed with auto mode on, in which case every
        /// overlay is hidden.
        /// </summary>
        public static void UpdateFows()
        {
            // Does nothing once the application is quitting.
            if (VarG.isQuittingApplication) return;
            bool onOff = true;
            if (ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.SC) && ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
            {
                onOff = false;
            }
            foreach (Tour tour in Tour.liste)
            {
                if(tour != null)
                {
                    if(tour.fow.analyzedOnce)
                    {
                        tour.fow.DoUpdate(false);
                    }
                    else
                    {
                        tour.fow.DoUpdate(onOff);
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides the overlay and swaps the tower's own rendering to match. When shown, the
        /// overlay copies the tower mesh, the tower and no-virt zone renderers are forced off, and
        /// the regen effect moves to layer 0. When hidden, all of this is restored. Both paths
        /// refresh the minimap entry.
        /// </summary>
        public void DoUpdate(bool onOff)
        {
            if(gameObject.activeSelf && !onOff) Debug.Log("SET ACTIVE FALSE OF TOWER FOW");
            gameObject.SetActive(onOff);
            if(onOff)
            {
                t.CopyTowerMeshTo(GetComponent<MeshFilter>());
                t.meshRenderer.forceRenderingOff = true;
                this.t.regenLgFx.SetLayerRecursively(0);
                this.t.noVirtZone.GetComponentInChildren<MeshRenderer>().forceRenderingOff = true;
            }
            else
            {
                t.meshRenderer.forceRenderingOff = false;
                this.t.regenLgFx.SetLayerRecursively(LayerMaskParameterList.instance.toursVmapLayerID);
                this.t.noVirtZone.GetComponentInChildren<MeshRenderer>().forceRenderingOff = false;
            }
            t.miniCarteT.UpdateArt();
            t.miniCarteT.UpdateInfo();
        }


        /// <summary>
        /// Reads the active flag that DoUpdate sets.
        /// </summary>
        public bool IsFowEnabled()
        {
            return gameObject.activeSelf;
        }

        /// <summary>
        /// Applies the same Superscan auto-mode test as UpdateFows but ignores the analyzed flag.
        /// </summary>
        public bool ShouldFowOnEnteringReplika()
        {
            if (ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.SC) && (ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only the first call has any effect. Later calls are ignored until the flag is cleared.
        /// </summary>
        public void DoAnalyze(bool direct=false)
        {
            if(!analyzedOnce)
            {
                analyzedOnce = true;
                // Captured before DoUpdate changes the active state, so the effect plays only if
                // the overlay was showing.
                var oldActive = gameObject.activeSelf;
                DoUpdate(!analyzedOnce);
                if(!direct && oldActive)
                {
                    var fxv = Fx_Vmap.Create(FxType.towerAnalyzedOn, transform.position,t.GetTerritoire(), gameObject.layer, transform.gameObject);
                    t.CopyTowerMeshTo(fxv.GetComponent<MeshFilter>());
                }
            }
        }

        /// <summary>
        /// Unlike DoAnalyze, this runs even when the tower is not analyzed, and it plays its effect
        /// whenever direct is false.
        /// </summary>
        public void DoUnAnalyze(bool direct=false)
        {
            analyzedOnce = false;
            DoUpdate(!analyzedOnce);
            if(!direct)
            {
                var fxv = Fx_Vmap.Create(FxType.towerAnalyzedOff, transform.position, t.GetTerritoire(), gameObject.layer, transform.gameObject);
                t.CopyTowerMeshTo(fxv.GetComponent<MeshFilter>());
            }
        }

        public void OnSelected()
        {
            onSelected.gameObject.SetActive(true);
        }

        public void OnDeselected()
        {
            onSelected.gameObject.SetActive(false);
        }

        public void Start()
        {
            onSelected.gameObject.SetActive(false);
        }

        public void OnTimeSkip()
        {
            PrgMonoscan monoscan = ProgramsF.GetA_SC<PrgMonoscan>();
            PrgSuperscan superscan = ProgramsF.GetA_SC<PrgSuperscan>();
            // Drops the analyzed flag unless a Camp.JEREMIE unit is in the tower or a scan still
            // covers it. DoUpdate is not called, so the visible state is left unchanged here.
            if (analyzedOnce && !LyokoGuerrierUtils.IsThereInTower(t, Camp.JEREMIE, null) && !IsMonoscanningThisTower() && !IsSuperscanningThisTower() && !IsAutoSuperscanActive())
            {
                analyzedOnce = false;
            }

            // A scan counts only when that program is installed, open and targeting t.
            bool IsMonoscanningThisTower()
            {
                return monoscan.installed && monoscan.IsOpen(false) && monoscan.GetScannedTower(true) == t;
            }

            bool IsSuperscanningThisTower()
            {
                return superscan.installed && superscan.IsOpen(false) && superscan.GetScannedTower(true) == t;
            }

            bool IsAutoSuperscanActive()
            {
                return superscan.installed && superscan.autoSuperscanEnabled;
            }
        }
    }
}
