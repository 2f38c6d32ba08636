/*
 * Moves the Skidbladnir from one navigation stage to the next. DoSkidTransition takes a requested
 * LgTransitions value and stores it on the linked guide. It then chooses a travel speed, the
 * modules to switch, side effects on map, sea, hub, world or tower objects, and a world-space
 * target point. The guide's transform is moved there with DOTween speed-based tweens whose
 * completion calls CompleteSkidTransition. Fields shared with the rest of the class, such as
 * towerTarget, tunnelTarget, takeHubDestination and latestTargetPos, are read or written here, so
 * some transitions depend on an earlier one having set them.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using IFSCL.VirtualWorld;
using IFSCL;
using IFSCL.Programs;

namespace IFSCL.Skid
{
    public partial class Skidbladnir : SeaVehicle
    {
        /// <summary>
        /// When the requested transition equals the stored one, only the lock status refresh at the
        /// end runs, so repeating a request does not restart a move in flight. Otherwise the order
        /// is: store, kill tweens, pick speed and target in the switch, then tween. A NEWposition
        /// left at Vector3.zero means no movement. That is how none, skidAUTO_TurnToLyoko and an
        /// unresolved skidRebalance end without a tween.
        /// </summary>
        public void DoSkidTransition(LgTransitions skidTransition)
        {
            // Default speed, which every moving branch overwrites. Only none and
            // skidAUTO_TurnToLyoko leave it unset, and both return at the zero-target check before
            // the speed is used.
            float NEWspeed = propulsors.GetNormalSpeed();

            if (linkedLGuide.lgTransition != skidTransition)
            {
                // The transition is stored before any validation. Each rejecting branch below
                // writes none back before returning, so a refused request leaves no transition
                // recorded instead of restoring the previous one.
                linkedLGuide.lgTransition = skidTransition;
                // Only skidEnteringHub raises this, to 2 seconds; every other move starts at once.
                float delay = 0;
                // DOKill removes every tween targeting the guide's transform, earlier rotations
                // included, so a new transition cancels the previous move before its
                // CompleteSkidTransition callback. It runs before the switch, so even a request
                // that is then rejected stops the current movement.
                DG.Tweening.ShortcutExtensions.DOKill(linkedLGuide.transform);

                // Vector3.zero doubles as the "no target" marker that is checked after the switch.
                Vector3 NEWposition = Vector3.zero;

                DebugLogList.LogSkid($"DoSkidTransition {skidTransition.ToString()}");

                switch (skidTransition)
                {
                    case LgTransitions.none:
                        // none sets no target, so it ends at the zero check after the running
                        // tweens were killed, leaving the guide where it stopped.
                        break;

                    //----------------- GOING TO ... / LEAVING ... / ENTERING ... ---------------

                    case LgTransitions.skidGoingToTower:
                        {
                            NEWspeed = propulsors.GetNormalSpeed();
                            UseModule(propulsors, true);
                            // The point comes from towerTarget, which in this method is assigned
                            // only by skidReachingTower. latestTargetPos is set here and again, to
                            // the same point, once the tween is queued.
                            NEWposition = towerTarget.crdUtils.GetWorldCrdForSkid();
                            latestTargetPos = towerTarget.crdUtils.GetWorldCrdForSkid();
                        }
                        break;

                    case LgTransitions.skidLeavingGarage:
                        {
                            // Leaving uses maneuverSpeed, while skidGoingToGarage heads for the
                            // same outGarageSkidAnchor at normal speed.
                            NEWspeed = SkidPropulsors.maneuverSpeed;
                            UseModule(propulsors, true);
                            NEWposition = VarG.carthageParam.outGarageSkidAnchor.transform.position;
                        }
                        break;

                    case LgTransitions.skidEnteringGarage:
                        {
                            // The garage must be fully created before docking. On this early
                            // return the stored move is undone so it can be requested again, and
                            // the panel is not refreshed.
                            if (VarG.garageSkid.GetStatus() != VirtualBuildStatus.created)
                            {
                                linkedLGuide.lgTransition = LgTransitions.none;
                                return;
                            }

                            NEWspeed = SkidPropulsors.maneuverSpeed;
                            UseModule(propulsors, true);
                            NEWposition = VarG.carthageParam.skidbladnirAnchor.transform.position;
                        }
                        break;

                    case LgTransitions.skidGoingToGarage:
                    case LgTransitions.skidGoingToGarageOnEnter:
                        {
                            NEWspeed = propulsors.GetNormalSpeed();
                            // Clearing both tunnel references means skidGoingToTunnel and
                            // skidEnteringTunnel, which both dereference tunnelTarget, need it set
                            // again before they are requested.
                            linkedLGuide.carthageProfile.insideTunnel = null;
                            tunnelTarget = null;
                            UseModule(propulsors, true);
                            NEWposition = VarG.carthageParam.outGarageSkidAnchor.transform.position;
                        }
                        break;
                    case LgTransitions.skidGoingToTunnel:
                        {
                            NEWspeed = propulsors.GetNormalSpeed();
                            UseModule(propulsors, true);
                            // Aims 75 units above the tunnel exit; an exit at (200, 10, -40) gives
                            // a target of (200, 85, -40).
                            NEWposition = tunnelTarget.exit.transform.position + Vector3.up * 75;
                        }
                        break;
                    case LgTransitions.skidEnteringTunnel:
                        {
                            // SetSpeedBased below makes the speed argument units per second. With
                            // a normal speed of 40, this 1.5 factor gives a 60 units per second
                            // move.
                            NEWspeed = propulsors.GetNormalSpeed() * 1.5f;
                            UseModule(propulsors, true);

                            SkidbladnirVmap vmap = linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>();
                            vmap.DoHighlightOn(false, 2, 4);
                            NEWposition = tunnelTarget.exitEnd.transform.position;
                        }
                        break;
                    case LgTransitions.skidEnteringPassage:
                        {
                            NEWspeed = propulsors.GetNormalSpeed() * 1.5f;
                            SkidbladnirVmap vmap = linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>();
                            vmap.DoHighlightOn(false, 2, 2);
                            // This overwrites the 1.5 factor set above, so entering the passage
                            // runs at maneuverSpeed.
                            NEWspeed = SkidPropulsors.maneuverSpeed;
                            UseModule(propulsors, true);

                            // corePassage.Display() is called before its enter target is read.
                            linkedLGuide.GetTerritoire().corePassage.Display();
                            NEWposition = linkedLGuide.GetTerritoire().corePassage.GetTransform_EnterTarget().position;

                        }
                        break;
                    case LgTransitions.skidLeavingPassage:
                        {
                            SkidbladnirVmap vmap = linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>();
                            vmap.DoHighlightOn(true, 0, 0.5f);
                            NEWspeed = propulsors.GetNormalSpeed();
                            UseModule(propulsors, true);
                            linkedLGuide.GetTerritoire().corePassage.Display();
                            Vector3 vec3 = linkedLGuide.GetTerritoire().corePassage.GetTransform_ExitTarget().position;
                            // Keeps the exit target's x and z but replaces its height with the
                            // territory's base height plus skidFlyingHeight. A territory at y 100
                            // with a flying height of 30 gives y 130.
                            NEWposition = new Vector3(vec3.x, linkedLGuide.GetTerritoire().transform.position.y + linkedLGuide.GetTerritoire().skidFlyingHeight, vec3.z);
                        }
                        break;
                    case LgTransitions.skidDivingSea:
                        {
                            // When superc.IsReplika() is true and LyokoGuerrierUtils.IsThereOn
                            // reports someone on the territory, an anomaly sentence is raised. The
                            // dive still goes ahead.
                            if (linkedLGuide.territoire.superc.IsReplika() && VirtualWorld.LyokoGuerrierUtils.IsThereOn(linkedLGuide.territoire, true, true) == true)
                            {
                                IFSCL.Programs.PrgAnomaly.ExecutionSentence("lwWillBeLostOnLeavingReplika", false, OSTarget.SC);
                            }

                            NEWspeed = propulsors.GetNormalSpeed();
                            UseModule(propulsors, true);
                            // Goes straight down from the current x and z to 15 units above the
                            // digital sea level; sea level 0 gives y 15. skidCompleteDive covers
                            // the last 15 units.
                            NEWposition = new Vector3(linkedLGuide.transform.position.x, linkedLGuide.GetTerritoire().GetDigitalSeaLevel(true) + 15, linkedLGuide.transform.position.z);
                            // Relative 540-degree yaw over 4.5 seconds, running alongside the move
                            // tween. The DOKill of the next transition stops it too.
                            linkedLGuide.transform.DORotate(new Vector3(0, 540, 0), 4.5f, RotateMode.Fast).SetRelative();
                        }
                        break;
                    case LgTransitions.skidCompleteDive:
                        {
                            // Twice normal speed with the InExpo ease below, ending exactly at sea
                            // level under the current x and z.
                            NEWspeed = propulsors.GetNormalSpeed() * 2;
                            UseModule(propulsors, true);
                            SkidbladnirVmap vmap = linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>();
                            vmap.DoHighlightOn(false, 0, 0.5f);
                            NEWposition = new Vector3(linkedLGuide.transform.position.x, linkedLGuide.GetTerritoire().GetDigitalSeaLevel(true), linkedLGuide.transform.position.z);
                        }
                        break;
                    case LgTransitions.skidRebalance:
                        {
                            //eteindre HoverJets WorldSea closest
                            if (linkedLGuide.GetClosestWorldSea(true, false) != null) linkedLGuide.GetClosestWorldSea(true, false).OnSkidbladnir_BackToFlyingHeight();

                            // The digital key module is switched off before the guide climbs back
                            // to flying height.
                            UseModule(digitalKey, false);

                            NEWspeed = SkidPropulsors.maneuverSpeed;
                            // As in the hub and world branches, the turbo helix speed target is
                            // set to 0 before maneuvering.
                            turboHelix.SetSpeedTarget(0, false, false);
                            UseModule(propulsors, true);
                            // With a hub nearby, the target is 100 units ahead along the guide's
                            // forward, at flying height. A guide at (10, y, 20) facing +Z, on a
                            // territory at y 0 with flying height 50, gets (10, 50, 120). With
                            // only a world nearby, the 100-unit offset follows that world's exit
                            // target forward instead.
                            if (linkedLGuide.GetClosestHubSea(true) != null)
                            {
                                //avance vers le hub
                                NEWposition = (linkedLGuide.transform.forward * 100) + new Vector3(linkedLGuide.transform.position.x, linkedLGuide.GetTerritoire().transform.position.y + linkedLGuide.GetTerritoire().skidFlyingHeight, linkedLGuide.transform.position.z);
                            }
                            else if (linkedLGuide.GetClosestWorldSea(true, false) != null)
                            {
                                //repositionne vers la fin de la prox de world
                                NEWposition = (linkedLGuide.GetClosestWorldSea(true, false).GetTransform_ExitTarget().forward * 100) + new Vector3(linkedLGuide.transform.position.x, linkedLGuide.GetTerritoire().transform.position.y + linkedLGuide.GetTerritoire().skidFlyingHeight, linkedLGuide.transform.position.z);

                            }
                            else
                            {
                                // With neither found, NEWposition stays zero and the method
                                // returns at the zero check without moving. The stored transition
                                // remains skidRebalance, so another skidRebalance request is
                                // ignored until a different transition is stored.
                                Debug.LogError("should have found a hub or a world close to skid");
                            }
                        }
                        break;
                    case LgTransitions.skidEmergeSea:
                        {
                            NEWspeed = SkidPropulsors.maneuverSpeed;
                            UseModule(propulsors, true);
                            SkidbladnirVmap vmap = linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>();
                            vmap.DoHighlightOn(true, 0, 0.5f);
                            // OnSkidEntersWorld runs when the emerge starts, before the move is
                            // queued.
                            OnSkidEntersWorld();
                            // Rises to 50 units above sea level at the emerge point's x and z.
                            // skidLeavingSea uses the same x and z with flying height instead.
                            NEWposition = new Vector3(linkedLGuide.GetTerritoire().GetSkidEmergePoint().transform.position.x, linkedLGuide.GetTerritoire().GetDigitalSeaLevel(true) + 50, linkedLGuide.GetTerritoire().GetSkidEmergePoint().transform.position.z);
                        }
                        break;

                    case LgTransitions.skidLeavingSea:
                        {
                            NEWspeed = propulsors.GetNormalSpeed();
                            UseModule(propulsors, true);
                            NEWposition = new Vector3(linkedLGuide.GetTerritoire().GetSkidEmergePoint().transform.position.x, linkedLGuide.GetTerritoire().transform.position.y + linkedLGuide.GetTerritoire().skidFlyingHeight, linkedLGuide.GetTerritoire().GetSkidEmergePoint().transform.position.z);
                            linkedLGuide.transform.DORotate(new Vector3(0, 360, 0), 3, RotateMode.Fast).SetRelative();
                            linkedLGuide.transform.DORotate(new Vector3(0, 540, 0), 4f, RotateMode.Fast).SetRelative();
                        }
                        break;
                    case LgTransitions.skidGoingToPassage:
                        {
                            NEWspeed = propulsors.GetNormalSpeed();
                            UseModule(propulsors, true);
                            // Heads for the passage's enter origin; skidEnteringPassage then
                            // targets its enter target.
                            NEWposition = linkedLGuide.GetTerritoire().corePassage.GetTransform_EnterOrigin().position;
                        }
                        break;
                    case LgTransitions.skidGoingToSea:
                        {
                            NEWspeed = propulsors.GetNormalSpeed();
                            UseModule(propulsors, true);
                            NEWposition = linkedLGuide.GetOverSeaForSkid();
                        }
                        break;
                    case LgTransitions.skidReachingHub:
                        {
                            // Hub proximity is rechecked here even though the option should only
                            // be offered near a hub; on failure the request is dropped.
                            if (linkedLGuide.GetClosestHubSea(true) == null)
                            {
                                Debug.LogError("no hub proximity and shouldn't have offered this possibility");
                                linkedLGuide.lgTransition = LgTransitions.none;
                                return;
                            }

                            NEWspeed = SkidPropulsors.maneuverSpeed;
                            turboHelix.SetSpeedTarget(0, false, false);
                            UseModule(propulsors, true);
                            Debug.Log("linkedLGuide.GetClosestHubSea(true) = " + linkedLGuide.GetClosestHubSea(true).nom);
                            // GetClosestHubSea(true) is looked up again for each use rather than
                            // kept in a local.
                            NEWposition = linkedLGuide.GetClosestHubSea(true).GetTransform_EnterOrigin().position;
                        }
                        break;
                    case LgTransitions.skidEnteringHub:
                        {
                            if (linkedLGuide.GetClosestHubSea(true) == null)
                            {
                                Debug.LogError("no hub in proximity and shouldn't have offered this possibility");
                                linkedLGuide.lgTransition = LgTransitions.none;
                                return;
                            }
                            // SMap3D must hold a hub route before entering. Without one, an
                            // anomaly is shown through PrgSkidControl and the request is dropped.
                            if (SMap3D.Instance.finalHubRoute == null)
                            {
                                PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("undefinedHubRoute"), ProgramsF.GetA_SC<PrgSkidControl>());
                                DebugLogList.LogSkid("SET TRANSITION NONE");
                                linkedLGuide.lgTransition = LgTransitions.none;
                                return;
                            }
                            // The destination is the last element of finalHubRoute, so a route of
                            // three hubs gives index 2. skidLeavingHub reads takeHubDestination,
                            // and in this method only this branch assigns it.
                            takeHubDestination = SMap3D.Instance.finalHubRoute[SMap3D.Instance.finalHubRoute.Length - 1];
                            if (takeHubDestination == null)
                            {
                                PrgAnomaly.ExecuteDetailled(OSTarget.SC, MSG.GetSentence("undefinedHubDestination"), ProgramsF.GetA_SC<PrgSkidControl>());
                                DebugLogList.LogSkid("SET TRANSITION NONE");
                                linkedLGuide.lgTransition = LgTransitions.none;
                                return;
                            }
                            NEWspeed = propulsors.GetNormalSpeed();
                            turboHelix.SetSpeedTarget(0, false, false);
                            UseModule(propulsors, true);
                            // The closest hub's AnimerActivation is called first. The 2-second
                            // delay then holds the move tween back, so the guide starts entering
                            // two seconds later.
                            linkedLGuide.GetClosestHubSea(true).AnimerActivation();
                            delay = 2;
                            SkidbladnirVmap vmap = linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>();
                            vmap.DoHighlightOn(false, 1, 0.5f);
                            NEWposition = linkedLGuide.GetClosestHubSea(true).GetTransform_EnterTarget().position;
                        }
                        break;
                    case LgTransitions.skidLeavingHub:
                        {
                            if (linkedLGuide.GetClosestHubSea(true) == null)
                            {
                                Debug.LogError("no hub proximity and shouldn't have offered this possibility");
                                linkedLGuide.lgTransition = LgTransitions.none;
                                return;
                            }
                            // Both ready flags are cleared on leaving, as in skidLeavingWorld.
                            readyToEnterHub = false;
                            readyToEnterWorld = false;
                            ProgramsF.GetA_SC<PrgSeaMap>().OnSkidTakingRouteEnded(linkedLGuide.GetClosestHubSea(true));
                            SkidbladnirVmap.instance.modelManager.SetDirect(true);
                            UnlockMainAxis();
                            UnlockArms();
                            SkidbladnirVmap.instance.DoHighlightOn(true, 0, 0.5f);
                            turboHelix.SetSpeedTarget(0, false, false);
                            // Propulsors go off and stabilizers on here, unlike the other moving
                            // branches. After the switch, the value given to SetCurrentSpeed
                            // depends on propulsors.inUse, but the tween still travels at
                            // NEWspeed.
                            UseModule(propulsors, false);
                            UseModule(stabilizers, true);
                            takeHubDestination.AnimerArrivalFX();
                            // Six times normal speed; a normal speed of 40 gives 240 units per
                            // second, with the OutQuint ease below.
                            NEWspeed = propulsors.GetNormalSpeed() * 6;
                            // Damaged stabilizers cost hull: Endommager(10, true) is called only
                            // when HULL is above 50, so HULL 80 triggers it and HULL 50 does not.
                            // Both branches use the same target.
                            if (stabilizers.damaged)
                            {
                                if (linkedLGuide.HULL > 50)
                                {
                                    Endommager(10, true);
                                }
                                NEWposition = linkedLGuide.GetClosestHubSea(true).GetTransform_ExitTarget().position;
                            }
                            else
                            {
                                NEWposition = linkedLGuide.GetClosestHubSea(true).GetTransform_ExitTarget().position;
                            }
                            // The guide is turned toward takeHubDestination's exit target, not
                            // toward the closest hub's exit target used for the move.
                            linkedLGuide.ForceSkidRotation(takeHubDestination.GetTransform_ExitTarget().position);
                            DangerLevelAlgorithm_SMap.instance.OnExitingHub();
                        }
                        break;
                    case LgTransitions.skidReachingWorld:
                        {
                            // Proximity is tested with GetClosestWorldSea(true, true), while the
                            // target below is read through GetClosestWorldSea(false, true).
                            if (linkedLGuide.GetClosestWorldSea(true, true) == null)
                            {
                                Debug.LogError("no world proximity and shouldn't have offered this possibility");
                                linkedLGuide.lgTransition = LgTransitions.none;
                                return;
                            }
                            NEWspeed = SkidPropulsors.maneuverSpeed;
                            turboHelix.SetSpeedTarget(0, false, false);
                            UseModule(propulsors, true);
                            NEWposition = linkedLGuide.GetClosestWorldSea(false, true).GetTransform_EnterOrigin().position;
                            DangerLevelAlgorithm_SMap.instance.OnReachingWorld();
                        }
                        break;
                    case LgTransitions.skidEnteringWorld:
                        {
                            if (linkedLGuide.GetClosestWorldSea(true, true) == null)
                            {
                                Debug.LogError("no world proximity and shouldn't have offered this possibility");
                                linkedLGuide.lgTransition = LgTransitions.none;
                                return;
                            }
                            // Entry also requires the world's gripsOpened flag; otherwise the
                            // request is dropped.
                            if (linkedLGuide.GetClosestWorldSea(true, true).gripsOpened == false)
                            {
                                Debug.LogError("cannot enter the world, grips aren't opened and shouldn't have offered this possibility");
                                linkedLGuide.lgTransition = LgTransitions.none;
                                return;
                            }
                            NEWspeed = SkidPropulsors.maneuverSpeed;
                            // mainAxis is engaged both when entering and when leaving a world.
                            UseModule(mainAxis, true);
                            turboHelix.SetSpeedTarget(0, false, false);
                            UseModule(propulsors, true);
                            SkidbladnirVmap vmap = linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>();
                            vmap.DoHighlightOn(false, 0, 0.5f);
                            NEWposition = linkedLGuide.GetClosestWorldSea(false, true).GetTransform_EnterTarget().position;
                        }
                        break;
                    case LgTransitions.skidLeavingWorld:
                        {
                            if (linkedLGuide.GetClosestWorldSea(true, false) == null)
                            {
                                Debug.LogError("no world proximity");
                                // When no world is in range, this only logs whether a farther one
                                // exists; the request is still dropped.
                                if (linkedLGuide.GetClosestWorldSea(false, false) != null)
                                {
                                    Debug.Log("at least there was this one, but too far:");
                                }
                                DebugLogList.LogSkid("SET TRANSITION NONE");
                                linkedLGuide.lgTransition = LgTransitions.none;
                                return;
                            }
                            readyToEnterHub = false;
                            readyToEnterWorld = false;
                            UseModule(digitalKey, false);
                            NEWspeed = SkidPropulsors.maneuverSpeed;
                            UseModule(mainAxis, true);
                            turboHelix.SetSpeedTarget(0, false, false);
                            UseModule(propulsors, true);
                            // OnSkidbladnir_StartsExiting goes to the in-range world, while the
                            // exit target below comes from GetClosestWorldSea(false, false).
                            linkedLGuide.GetClosestWorldSea(true, false).OnSkidbladnir_StartsExiting();
                            SkidbladnirVmap vmap = linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>();
                            vmap.DoHighlightOn(true, 0, 0.5f);
                            NEWposition = linkedLGuide.GetClosestWorldSea(false, false).GetTransform_ExitTarget().position;
                            DangerLevelAlgorithm_SMap.instance.OnExitingWorld();
                        }
                        break;
                    case LgTransitions.skidReachingTower:
                        {
                            if (linkedLGuide.towerProfile.HasTowerProximity() == false)
                            {
                                Debug.LogError("no tower proximity and shouldn't have offered this possibility");
                                linkedLGuide.lgTransition = LgTransitions.none;
                                return;
                            }
                            // towerTarget is taken from the guide's univID_accessibleTower;
                            // skidGoingToTower and skidLeavingTower read it later.
                            towerTarget = Tour.GetByUnivID(linkedLGuide.univID_accessibleTower);
                            NEWspeed = SkidPropulsors.maneuverSpeed;
                            UseModule(propulsors, true);
                            NEWposition = towerTarget.crdUtils.GetWorldCrdForDockingSkid();
                        }
                        break;
                    case LgTransitions.skidLeavingTower:
                        {
                            NEWspeed = SkidPropulsors.maneuverSpeed;
                            UseModule(propulsors, true);
                            NEWposition = towerTarget.crdUtils.GetWorldCrdForSkid();
                            // A relative 180-degree yaw over 3 seconds runs alongside the move to
                            // the tower's GetWorldCrdForSkid point.
                            linkedLGuide.transform.DORotate(new Vector3(0, 180, 0), 3, RotateMode.Fast).SetRelative();
                        }
                        break;

                    //----------------- AUTO PILOT ---------------
                    case LgTransitions.skidAUTO_TurnToLyoko:
                        {
                            Debug.Log("skid needs to turn first because capRotationTarget.y: " + this.capRotationTarget.y.ToString() + "!= GetLyokoDirection().y: " + this.GetLyokoDirection().ToString());
                            // A non-zero propulsor target speed is cut through the turbo helix
                            // before the turn.
                            if (this.propulsors.targetSpeed != 0)
                            {
                                this.turboHelix.SetSpeedTarget(0, false, true);
                            }
                            this.SetAdditiveCapSlider(0f);
                            this.SetCapTarget(this.GetLyokoDirection(), false);
                            // The turn is handed to the AutoPilot_RotateTo coroutine, kept in
                            // autoRotateToCC. No target point is set, so the method leaves at the
                            // zero check without a move tween.
                            this.autoRotateToCC = StartCoroutine(AutoPilot_RotateTo());
                        }
                        break;



                }
                // Runs for every new transition that passed its checks, including those without a
                // target.
                linkedLGuide.UpdateVmapObject(false);
                isAtTowerLevel = false;

                // A zero target means no move: the action buttons are refreshed and the method
                // returns. This skips the speed update, the tween, OnSkidTransitionCalled and the
                // lock status refresh at the end.
                if (NEWposition == Vector3.zero)
                {
                    DebugLogList.LogSkid("isTargetAt 0"); ProgramsF.GetA_SC<PrgSkidControl>().UpdateActionButtons();
                    return;
                }

                // Only the value given to SetCurrentSpeed depends on inUse; every tween below uses
                // NEWspeed.
                if (propulsors.inUse)
                {
                    propulsors.SetCurrentSpeed(NEWspeed);
                }
                else
                {
                    propulsors.SetCurrentSpeed(0);
                }


                //case LgTransitions.skidAUTO_TurnToLyoko: aucun mouvement :D
                if (skidTransition == LgTransitions.skidGoingToGarage)
                {
                    // The move is split per axis so Y can ease differently from X and Z. With
                    // SetSpeedBased, each axis tween lasts its own distance divided by NEWspeed,
                    // and only the X tween carries CompleteSkidTransition.
                    // skidGoingToGarageOnEnter shares this target but takes the generic DOMove
                    // branch.
                    linkedLGuide.transform.DOMoveX(NEWposition.x, NEWspeed).SetSpeedBased(true).SetDelay(delay).SetEase(Ease.InOutQuad).OnComplete(CompleteSkidTransition);
                    linkedLGuide.transform.DOMoveZ(NEWposition.z, NEWspeed).SetSpeedBased(true).SetDelay(delay).SetEase(Ease.InOutQuad);
                    linkedLGuide.transform.DOMoveY(NEWposition.y, NEWspeed).SetSpeedBased(true).SetDelay(delay).SetEase(Ease.OutQuad);

                }
                else if (skidTransition == LgTransitions.skidGoingToTunnel)
                {
                    // Here the Y tween, eased InQuad, carries the completion callback, while X and
                    // Z use OutQuad.
                    linkedLGuide.transform.DOMoveX(NEWposition.x, NEWspeed).SetSpeedBased(true).SetDelay(delay).SetEase(Ease.OutQuad);
                    linkedLGuide.transform.DOMoveZ(NEWposition.z, NEWspeed).SetSpeedBased(true).SetDelay(delay).SetEase(Ease.OutQuad);
                    linkedLGuide.transform.DOMoveY(NEWposition.y, NEWspeed).SetSpeedBased(true).SetDelay(delay).SetEase(Ease.InQuad).OnComplete(CompleteSkidTransition);

                }
                else if (skidTransition == LgTransitions.skidLeavingHub)
                {
                    linkedLGuide.transform.DOMove(NEWposition, NEWspeed).SetSpeedBased(true).SetDelay(delay).SetEase(Ease.OutQuint).OnComplete(CompleteSkidTransition);
                }
                else if (skidTransition == LgTransitions.skidLeavingPassage)
                {
                    linkedLGuide.transform.DOMove(NEWposition, NEWspeed).SetSpeedBased(true).SetDelay(delay).SetEase(Ease.OutQuint).OnComplete(CompleteSkidTransition);

                }
                else if (skidTransition == LgTransitions.skidEnteringPassage)
                {
                    // Same single tween as the generic case, but eased InSine.
                    linkedLGuide.transform.DOMove(NEWposition, NEWspeed).SetSpeedBased(true).SetDelay(delay).SetEase(Ease.InSine).OnComplete(CompleteSkidTransition);

                }
                else if (skidTransition == LgTransitions.skidCompleteDive)
                {
                    linkedLGuide.transform.DOMove(NEWposition, NEWspeed).SetSpeedBased(true).SetDelay(delay).SetEase(Ease.InExpo).OnComplete(CompleteSkidTransition);

                }
                else
                {
                    // Generic case: a straight DOMove at NEWspeed units per second with DOTween's
                    // default ease.
                    linkedLGuide.transform.DOMove(NEWposition, NEWspeed).SetSpeedBased(true).SetDelay(delay).OnComplete(CompleteSkidTransition);
                }
                // Records the last target a tween was actually started toward.
                latestTargetPos = NEWposition;

                // PrgSkidControl is told that a transition started only after the tween is queued.
                ProgramsF.GetA_SC<PrgSkidControl>().OnSkidTransitionCalled();
            }
            // Runs both when the request matched the current transition and after a new move is
            // queued, but not after any early return.
            UpdateArmsAndAxis_LockStatus();
        }
    }
}
