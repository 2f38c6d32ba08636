/*
 * Drives the Skidbladnir's autopilot. Setup switches it on or off, first asking the player when
 * switching on would leave warriors inside a Replika. It then refreshes the skid control display
 * and the vmap colors, and runs CallAutoPilotAI. CallAutoPilotAI looks at where the skid is and
 * what kind of territory it is in, and starts at most one transition per call, sometimes along
 * with a speed change. CheckAutoPilot switches the autopilot off once the skid can no longer use
 * it. All three read isEnabled.
 */
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
    public class SkidAutopilot
    {
        /// <summary>
        /// Changed only inside Setup's confirmed callback. CallAutoPilotAI does nothing while it is
        /// false.
        /// </summary>
        public bool isEnabled;
        private readonly Skidbladnir _skidbladnir;

        //* ════════════════════════════════════════════════════════════════════════════════
        //* MAIN
        //* ════════════════════════════════════════════════════════════════════════════════       

        public SkidAutopilot(Skidbladnir skidbladnir)
        {
            _skidbladnir = skidbladnir;
        }
        //* ════════════════════════════════════════════════════════════════════════════════
        //* INIT
        //* ════════════════════════════════════════════════════════════════════════════════

        //&  This method is called from Vmap "clickField"s and Skidbladnir "RetroBrakes" module
        public void Setup(bool _onOff)
        {
            // All state changes live in this local function. It runs at once, or is handed to the
            // yes/no popup as its callback, so the same steps apply whichever path is taken.
            void confirmedCallback()
            {
                DebugLogList.LogSkid("SetAutoPilot : " + _onOff);
                // Checked inside the callback rather than before the popup. Asking again for the
                // current state changes nothing and does not re-run the AI.
                if (isEnabled == _onOff) return;

                // When switching off during the autopilot's turn toward Lyoko, or while the
                // turbohelix still has a nonzero target, the sea movement is stopped before the
                // flag is cleared.
                if (!_onOff && (_skidbladnir.linkedLGuide.lgTransition ==
                                LgTransitions.skidAUTO_TurnToLyoko ||
                                _skidbladnir.turboHelix.targetSpeed != 0f))
                {
                    _skidbladnir.StopAutoPilot_SeaMove();
                }

                isEnabled = _onOff;

                // update prgSkidControl graph
                if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen())
                {
                    ProgramsF.GetA_SC<Programs.PrgSkidControl>()
                        .graph.menu.UpdateAutoPilotDisplay();
                }

                // update vmap models
                if (SkidbladnirVmap.instance)
                {
                    SkidbladnirVmap.instance.UpdateVmapModel_Colors(false);
                }

                // Runs after isEnabled is set. On enable it picks the first move; on disable it
                // returns at once because isEnabled is now false.
                CallAutoPilotAI();
            }

            // Confirmation is asked only when enabling from a Replika sector while
            // LyokoGuerrierUtils reports warriors in that sector's supercalculator. Disabling
            // never asks.
            if (_onOff && _skidbladnir.lastRegisteredSector.superc.IsReplika() &&
                LyokoGuerrierUtils.IsThereInVirtualWorld(false, true,
                    _skidbladnir.lastRegisteredSector.GetSuperc(), true, false, true))
            {
                PopupManager.DisplayYesNo(TypePopup.simpleYesNo, "abandonLW_replika",
                    confirmedCallback);
            }
            else
            {
                confirmedCallback();
            }
        }

        //* ════════════════════════════════════════════════════════════════════════════════
        //* IS AVAILABLE STUFF
        //* ════════════════════════════════════════════════════════════════════════════════

        public void CheckAutoPilot(Skidbladnir skidbladnir) // from Skideladnir update
        {
            // Can only force the autopilot off, never on. Setup(false) skips the popup because the
            // popup condition requires _onOff to be true.
            if (!skidbladnir.CanAutoPilot() && isEnabled)
            {
                Setup(false);
            }
        }

        //* ════════════════════════════════════════════════════════════════════════════════
        //* OTHER
        //* ════════════════════════════════════════════════════════════════════════════════

        //| This method is called from Lyoko Guide
        public void CallAutoPilotAI()
        {
            // No new move starts while the Lyoko Guide is already in a transition, so two
            // transitions never overlap.
            if (!isEnabled || _skidbladnir.linkedLGuide.IsInTransition()) return;

            // Being docked ends the trip, so the autopilot turns itself off.
            if (_skidbladnir.IsDocked())
            {
                Setup(false);
            }
            else if (_skidbladnir.isAtTowerLevel)
            {
                // At tower level the first step is always to leave the tower, whatever the sector
                // type.
                _skidbladnir.DoSkidTransition(LgTransitions.skidLeavingTower);
            }
            else
            {
                // The sector type decides the route. The replika_carthage case starts nothing.
                switch (_skidbladnir.lastRegisteredSector.tType)
                {
                    case TerritoireType.replika:
                        // With walkable ground underneath, the skid goes to the sea. Otherwise it
                        // dives.
                        if (_skidbladnir.linkedLGuide.HasWalkablePathUnderneath(true))
                            _skidbladnir.DoSkidTransition(LgTransitions.skidGoingToSea);
                        else _skidbladnir.DoSkidTransition(
                            LgTransitions.skidDivingSea);
                        break;
                    case TerritoireType.reseau: // lyoko

                        // A skid aligned to a hub rebalances before any other move.
                        if (_skidbladnir.alignState == SkidAlignState.hub)
                        {
                            _skidbladnir.DoSkidTransition(LgTransitions.skidRebalance);
                        }
                        else if (_skidbladnir.linkedLGuide.GetClosestWorldSea(true, false) ==
                                 VarG.scLyoko)
                        {
                            if (_skidbladnir.propulsors.targetSpeed != 0)
                            {
                                _skidbladnir.turboHelix
                                    .SetSpeedTarget(
                                        0, false, true); //* by default, when no closest Lyoko sea is detected, it will try to reach "VarG.scLyoko" which is bugged and will return a null. Thus we need for this condition
                            }

                            // If the Lyoko build is not created, nothing starts. A later call
                            // checks again.
                            if (VarG.scLyoko.GetStatus() == VirtualBuildStatus.created)
                            {
                                // Already aligned to the world, the skid enters it directly;
                                // otherwise it first moves to reach it.
                                if (_skidbladnir.alignState == SkidAlignState.world)
                                {
                                    _skidbladnir.DoSkidTransition(
                                        LgTransitions.skidEnteringWorld);
                                }
                                else
                                {
                                    _skidbladnir.DoSkidTransition(
                                        LgTransitions.skidReachingWorld);
                                }
                            }
                        }
                        else
                        {
                            // too far from lyoko, we need to go closer before we can enter the world
                            if (_skidbladnir.alignState == SkidAlignState.world)
                            {
                                // this is in the case the player triggered a SkidReachingWorld transition while Skid is very close to the world, so he does a SkidEnteringWorld
                                if (_skidbladnir.propulsors.targetSpeed != 0)
                                {
                                    _skidbladnir.turboHelix.SetSpeedTarget(0, false, true); //* by default, when no closest Lyoko sea is detected, it will try to reach "VarG.scLyoko" which is bugged and will return a null. Thus we need for this condition
                                }

                                _skidbladnir.DoSkidTransition(
                                    LgTransitions.skidLeavingWorld);
                            }
                            else
                            {
                                // The heading counts as right only when the target yaw equals
                                // GetLyokoDirection exactly. The speed target is set to 1 only
                                // when it differs, so repeated calls don't reset it.
                                if (_skidbladnir.capRotationTarget.y ==
                                    _skidbladnir.GetLyokoDirection())
                                {
                                    Debug.Log("skid is in the right direction (" +
                                              _skidbladnir.capRotationTarget.y +
                                              "), " +
                                              "it can now propulsate in the right direction. helixSpeedTarget =" +
                                              _skidbladnir.turboHelix
                                                  .targetSpeed);
                                    if (_skidbladnir.turboHelix.targetSpeed !=
                                        1)
                                        _skidbladnir.turboHelix
                                            .SetSpeedTarget(1, false, false);
                                }
                                else
                                {
                                    // if it's not in the correct direction, it will first try to align with the 0 or 90 or 180 or 270 angles, which aren't dangerous for propulsion
                                    _skidbladnir.DoSkidTransition(LgTransitions
                                        .skidAUTO_TurnToLyoko);
                                }
                            }
                        }

                        break;
                    case TerritoireType.surface:
                        // On the surface the skid enters the core passage when close enough;
                        // otherwise it travels toward the passage.
                        if (_skidbladnir.linkedLGuide.carthageProfile
                            .HasCorePassageProximity())
                        {
                            _skidbladnir.DoSkidTransition(
                                LgTransitions.skidEnteringPassage);
                        }
                        else
                        {
                            _skidbladnir.DoSkidTransition(
                                LgTransitions.skidGoingToPassage);
                        }

                        break;
                    case TerritoireType.replika_carthage:
                        break;
                    case TerritoireType.carthage:
                        // In Carthage the skid tries to dock right away first, then to enter from
                        // the outer garage anchor, and otherwise travels to the garage.
                        if (_skidbladnir.CanDockRightAway())
                        {
                            _skidbladnir.DockToGarageSkid();
                        }
                        else if (_skidbladnir.linkedLGuide.carthageProfile
                            .IsAtOutGarageAnchor())
                        {
                            _skidbladnir.DoSkidTransition(LgTransitions.skidEnteringGarage);
                        }
                        else
                        {
                            _skidbladnir.DoSkidTransition(LgTransitions
                                .skidGoingToGarageOnEnter);
                        }

                        break;
                }
            }
        }
    }
}
