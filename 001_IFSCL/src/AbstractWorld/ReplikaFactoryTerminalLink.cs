/*
 * Tracks the doors tied to one terminal and whether they are all unlocked. AddDoor registers each
 * door once and links the door back to this terminal. UnlockDoors asks every listed door to
 * unlock. OnDoorUnlocked rechecks the list; once no door is locked, it marks the terminal as
 * unlocked and swaps its plan sprite material. RAZ clears the list and restores the locked
 * material and both flags. Every path that touches the sprite needs a ReplikaFactoryElement on the
 * same GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.Programs;

namespace IFSCL.AbstractWorld
{
    /// <summary>
    /// One per floor or block group, target graph nodes are calculated in function of the floors doors
    /// </summary>
    public class ReplikaFactoryTerminalLink : MonoBehaviour
    {
        #region Fields

        /// <summary>
        /// Doors dependant from this terminal
        /// </summary>
        public List<ReplikaFactoryDoor>
            linkedDoors =
                new List<ReplikaFactoryDoor>();

        /// <summary>
        /// Is this 'terminalland' = all doors are unlocked
        /// </summary>
        public bool hasUnlockedAllFloorDoors;

        /// <summary>
        /// Have we freed the xana warrior or not 
        /// </summary>
        public bool hasFreedXanaWarrior;

        #endregion

        #region Methods

        /// <summary>
        /// We reopen all doors
        /// </summary>
        public void UnlockDoors()
        {
            foreach (var door in linkedDoors)
            {
                door.DoUnlock();
            }
        }

        public void OnDoorUnlocked()
        {
            // An empty door list leaves this false, so a terminal with no doors counts as fully
            // unlocked on the first call.
            bool _stillLocked = false;
            foreach (var m_ReplikaFactoryDoor in this.linkedDoors)
            {
                if (m_ReplikaFactoryDoor.IsLocked())
                {
                    _stillLocked = true;
                    break;
                }
            }

            if (!_stillLocked)
            {
                this.hasUnlockedAllFloorDoors              = true;
                this.GetComponent<ReplikaFactoryElement>().planSprite.material = GameSceneData.instance.replika_unlockedTerminalMat;
            }

            // Door paths are redrawn only when the 3D plan exists and this terminal is selected in
            // it. The target refresh below runs in every case, even while doors are still locked.
            if (ReplikaFactoryPlan3D.instance && this.GetComponent<ReplikaFactoryElement>().IsSelectedInPlan())
            {
                ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.targetArray.DrawDoorsPathsFromTerminal(this);
            }
            
            ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.targetArray.UpdateSelectableTargets();
        }

        public ReplikaFactoryDoor GetRemainingLockedLinkedDoor()
        {
            // Returns the first locked door in list order, or null when every door is unlocked or
            // the list is empty.
            foreach (var m_ReplikaFactoryDoor in this.linkedDoors)
            {
                if (m_ReplikaFactoryDoor.IsLocked())
                {
                    return m_ReplikaFactoryDoor;
                }
            }

            return null;
        }

        public void RAZ()
        {
            this.linkedDoors.Clear();
            // Outside play mode the scene data singleton may not exist yet, so it is preloaded
            // before its locked material is read.
            if (!Application.isPlaying && GameSceneData.instance == null) GameSceneData.PRE_LOAD_NonPlaying();
            
            this.GetComponent<ReplikaFactoryElement>().planSprite.material = GameSceneData.instance.replika_lockedTerminalMat;
            this.hasUnlockedAllFloorDoors = false;
            this.hasFreedXanaWarrior = false;
        }

        public void AddDoor(ReplikaFactoryDoor _d)
        {
            // The Contains check keeps each door listed once, and the door's back-reference is set
            // only on its first add.
            if (!this.linkedDoors.Contains(_d))
            {
                this.linkedDoors.Add(_d);
                _d.linkedTerminal = this;
            }
        }

        #endregion
    }
}
