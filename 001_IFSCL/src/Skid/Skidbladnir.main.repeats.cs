/*
 * Decides when the Skidbladnir may set a tower as its move target or be driven remotely, and docks
 * it at an anchor by creating a LyokoGuide trip. ProceedMoveToTower and IsRemoteControllable only
 * read the linked guide's territory and transition state. DockToAnchor asks for energy first, then
 * resets charging, sector and arm state before it starts the trip.
 */
using System;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.Rendering;

namespace IFSCL.Skid
{
    public partial class Skidbladnir : SeaVehicle
    {
        public bool ProceedMoveToTower(int towerID)
        {
            // Rejects IDs at or below 1, and IDs where towerID - 1 reaches the tower count.
            if (towerID - 1 >= linkedLGuide.GetTerritoire().towerList.Count || towerID <= 1)
            {
                return false;
            }
            // A target is set only when the ship is off tower level and not docked, sits in a
            // sousMonde or reseau territory, and its accessible tower differs from the requested
            // one.
            if (!isAtTowerLevel && !IsDocked() && (linkedLGuide.GetTerritoire().tType == TerritoireType.sousMonde || linkedLGuide.GetTerritoire().tType == TerritoireType.reseau) && linkedLGuide.univID_accessibleTower != linkedLGuide.GetTerritoire().towerList[towerID].inUniverseID)
            {
                if (!linkedLGuide.IsInTransition() || (linkedLGuide.IsInTransition() && linkedLGuide.lgTransition == LgTransitions.surface))
                {
                    SetObjectif(linkedLGuide.GetTerritoire().towerList[towerID]);
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// When direct is set, the rock and garage are stabilized and the ship is marked
        /// materialized before the trip. _t and _localPos fall back to the carthage anchor.
        /// </summary>
        public void DockToAnchor(bool direct = false, Territoire _t = null, Vector3 _localPos = default(Vector3))
        {
            if (direct)
            {
                VarG.carthage.StabilizeRockAndGarage(false);
            }
            // If the energy request fails, the method returns before any state changes, so
            // charging, sector and arm state stay as they were.
            if (!AskForEnergyAndSEND(false))
            {
                return;
            }
            ProceedCharging(null);
            lastRegisteredSector_FromLYOKO = null;
            LockArms();
            isAtTowerLevel = false;
            dontLocate_OnMaterFinished = direct;
            if (direct)
            {
                SetStatus(VirtualBuildStatus.materialized);
            }
            DebugLogList.LogSkid("");
            if (_t == null)
            {
                _t = VarG.carthage;
            }
            // default(Vector3) is the zero vector, so passing the origin as a position is the same
            // as passing none, and the anchor position is used instead.
            if (_localPos == default(Vector3))
            {
                _localPos = VarG.carthageParam.skidbladnirAnchor.transform.localPosition;
            }
            LyokoGuide.CreateTrip("rkHoverScanningLoop", CRDManager.C(_t, _localPos, false), 1, false, direct, true, null, null);
            dontLocate_OnMaterFinished = false;
        }

        public bool IsRemoteControllable()
        {
            // Remote control needs the ship unanchored and off tower level, and the guide must be
            // in none of the seven skidAUTO_TurnTo transitions or in trainDISTURBED.
            if (!((Vehicle)this).IsAnchored() && !isAtTowerLevel && linkedLGuide.lgTransition != LgTransitions.skidAUTO_TurnToLyoko && linkedLGuide.lgTransition != LgTransitions.skidAUTO_TurnToFrigost && linkedLGuide.lgTransition != LgTransitions.skidAUTO_TurnToSuboceanValley && linkedLGuide.lgTransition != LgTransitions.skidAUTO_TurnToCenter && linkedLGuide.lgTransition != LgTransitions.skidAUTO_TurnToDesert && linkedLGuide.lgTransition != LgTransitions.skidAUTO_TurnToIceCaveAbove && linkedLGuide.lgTransition != LgTransitions.skidAUTO_TurnToHub)
            {
                return linkedLGuide.lgTransition != LgTransitions.trainDISTURBED;
            }
            return false;
        }

    }
}
