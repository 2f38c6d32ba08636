using IFSCL.Programs;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    /// <summary>
    /// Plain version of the sea map's marker for one supercomputer. SMapWorld.cs is the obfuscated
    /// build's copy (overrides and calls of __BB_OBFUSCATOR_n members that no file defines) and
    /// stays out of the build; this holds the members its callers use (Supercalculateur, SMap3D,
    /// FSeaMapPrefab), with the bodies of that file's plain members.
    /// </summary>
    public class SMapWorld : SMapElement
    {
        public Supercalculateur sc;
        /// <summary>
        /// True while the destroying clip plays; only OnDestroyingAnimComplete clears it.
        /// </summary>
        public bool animateDestruction = false;
        /// <summary>
        /// True from OnCoreSectorDestructionStarted until destruction completes or the marker is hidden.
        /// </summary>
        public bool animateInDestruction = false;

        /// <summary>
        /// Like SMapHub.Setup: names and places the marker, shown when the computer is discovered
        /// and exists (Supercalculateur sets notCreated when its core sector is destroyed).
        /// </summary>
        public void Setup(Supercalculateur _sc)
        {
            sc = _sc;
            name = "rk_mapWorld_" + sc.GetNom() + "_" + sc.cryptocode;
            transform.localPosition = sc.coordinatesRmap;
            gameObject.SetActive(sc.IsDiscovered() && sc.GetStatus() != VirtualBuildStatus.notCreated);
        }

        /// <summary>
        /// Like SMapHub.OnDiscovered: only a hidden marker is discovered; the sea map hears of it
        /// even when a computer that does not exist keeps the marker hidden.
        /// </summary>
        public override void OnDiscovered(bool silent = false)
        {
            if (!gameObject.activeSelf)
            {
                if (sc.GetStatus() != VirtualBuildStatus.notCreated)
                {
                    gameObject.SetActive(true);
                }
                ProgramsF.GetA_SC<PrgSeaMap>().OnScDiscovered(silent);
            }
        }

        public void OnCoreSectorDestructionStarted()
        {
            this.GetComponent<Animator>().Play("sMapWorld_InDestruction");
            animateInDestruction = true;
        }

        /// <summary>
        /// A hidden marker or immediat skips the clip and goes straight to the end state.
        /// </summary>
        public void OnCoreSectorDestructionCompleted(bool immediat = false)
        {
            animateInDestruction = false;
            Debug.Log("OnCoreSectorDestructionCompleted this.gameObject.activeSelf = " + this.gameObject.activeSelf + " | immediat=" + immediat);
            if (this.gameObject.activeSelf && !immediat)
            {
                if (!animateDestruction)
                {
                    this.GetComponent<Animator>().Play("sMapWorld_Destroying");
                    animateDestruction = true;
                }
            }
            else
            {
                OnDestroyingAnimComplete();
            }
        }

        /// <summary>
        /// End of destruction (end of the destroying clip, or directly): hidden, both flags cleared.
        /// </summary>
        public void OnDestroyingAnimComplete()
        {
            this.gameObject.SetActive(false);
            animateDestruction = false;
            animateInDestruction = false;
        }
    }
}
