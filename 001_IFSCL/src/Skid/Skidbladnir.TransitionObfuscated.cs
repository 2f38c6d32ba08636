/*
 * Starts a Skidbladnir movement phase for the linked guide when the requested phase differs from
 * the current one. It records the phase, kills the guide's running tweens, and uses a switch to
 * pick a speed, turn modules on or off, fire map and sea effects and compute a world-space target.
 * A phase whose precondition fails resets the guide's transition to none or surface and returns at
 * once. A zero target ends the call after the skid control buttons are refreshed. Otherwise
 * DOTween moves the guide to the target with a per-phase ease and callback, and the target is
 * stored in latestTargetPos.
 */
using System;
using System.Security.Cryptography;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Skid
{
	public partial class Skidbladnir : SeaVehicle
	{
        public
            void StartSkidTransition(LgTransitions skidTransition)
        {
            // Fallback speed from the propulsors. A transition that has no case in the switch
            // keeps this speed and also a zero target, so it stops at the zero-target check after
            // the switch.
            float speed = this.propulsors.__BB_OBFUSCATOR_4();
            // Asking for the current transition again skips everything down to the lock refresh at
            // the end. The tween is not restarted and no module or map call is made a second time.
            if (this.linkedLGuide.lgTransition != skidTransition)
            {
                // The new transition is stored before the switch, so the failure branches below
                // must overwrite it (with surface or none). Otherwise the guide would report a
                // phase that never started.
                this.linkedLGuide.lgTransition = skidTransition;
                // Default delay given to SetDelay on every move tween below, which DOTween reads
                // as seconds. Only supersmokedOverSea replaces it.
                float delay = 104f;
                // DOKill without its complete flag stops any move or rotation left from the
                // previous phase and does not run that tween's OnComplete. An old callback
                // therefore cannot fire after the new phase is set.
                this.linkedLGuide.transform.DOKill();
                // Zero acts as the no-move marker. Any case that leaves it unset ends at the zero
                // check after the switch.
                Vector3 target = Vector3.zero;
                DebugLogList.LogSkid(":" + skidTransition.ToString());
                switch (skidTransition)
                {
                    case LgTransitions.skidEmergeSea:
                        speed = this.propulsors.__BB_OBFUSCATOR_22();
                        this.__BB_OBFUSCATOR_20(this.propulsors, true);
                        // Target and latestTargetPos come from two calls on the tower's crdUtils.
                        // Once the tween has been set up, latestTargetPos is overwritten with
                        // target.
                        target = this.towerTarget.crdUtils.__BB_OBFUSCATOR_7();
                        this.latestTargetPos = this.towerTarget.crdUtils.__BB_OBFUSCATOR_7();
                        break;
                    case LgTransitions.navskidDrifting:
                        speed = SkidPropulsors.maneuverSpeed;
                        this.UseModule(this.propulsors, true);
                        // Drifting heads for the garage-exit anchor from the global Carthage
                        // parameters. skidLeavingTower and skidLeavingHub use the same anchor.
                        target = VarG.carthageParam.outGarageSkidAnchor.transform.position;
                        break;
                    case LgTransitions.skidCompleteDive:
                        // A dive can only complete when the garage skid reports
                        // VirtualBuildStatus.created. Otherwise the phase goes back to none, and
                        // the method returns before any module change, tween or lock refresh.
                        if (VarG.garageSkid.__BB_OBFUSCATOR_5() != VirtualBuildStatus.created)
                        {
                            linkedLGuide.lgTransition = LgTransitions.none;
                            return;
                        }
                        speed = SkidPropulsors.maneuverSpeed;
                        this.__BB_OBFUSCATOR_20(this.propulsors, false);
                        target = VarG.carthageParam.skidbladnirAnchor.transform.position;
                        break;
                    
                    // Both leaving cases share this body. It clears the profile's insideTunnel and
                    // this tunnelTarget, so skidLeavingWorld and skidWaitInBetween, which read
                    // tunnelTarget, need it assigned again before they run.
                    case LgTransitions.skidLeavingTower:
                    case LgTransitions.skidLeavingHub:
                        speed = this.propulsors.__BB_OBFUSCATOR_9();
                        this.linkedLGuide.carthageProfile.insideTunnel = null;
                        
                        this.tunnelTarget = null;
               
                        this.__BB_OBFUSCATOR_20(this.propulsors, true);
                        target = VarG.carthageParam.outGarageSkidAnchor.transform.position;
                        break;
                    
                    case LgTransitions.skidLeavingWorld:
                        speed = this.propulsors.__BB_OBFUSCATOR_3();
                        this.UseModule(this.propulsors, true);
                        // The target lies 156 units straight above the tunnel exit. For example,
                        // an exit at (4, 10, -2) gives (4, 166, -2).
                        target = tunnelTarget.exit.transform.position + Vector3.up * 156f;
                        break;
                    
                    case LgTransitions.skidWaitInBetween:
                        speed = this.propulsors.__BB_OBFUSCATOR_7() * 588f;
                        this.__BB_OBFUSCATOR_20(this.propulsors, true);
                        this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().__BB_OBFUSCATOR_44(true, 1834f, 1460f);
                        target = this.tunnelTarget.exitEnd.transform.position;
                        break;
                    
                    case LgTransitions.skidRebalance:
                        speed = this.propulsors.__BB_OBFUSCATOR_15() * 601f;
                        this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().__BB_OBFUSCATOR_44(false, 240f, 1784f);
                        speed = SkidPropulsors.maneuverSpeed;
                        this.UseModule(this.propulsors, default(bool));
                        this.linkedLGuide.__BB_OBFUSCATOR_78().corePassage.__BB_OBFUSCATOR_20();
                        // Rebalance heads for the enter target of the territory's core passage.
                        // The passage call on the previous line has already run when this position
                        // is read.
                        target = this.linkedLGuide.GetTerritoire().corePassage.GetTransform_EnterTarget().position;
                        break;
                    case LgTransitions.enterTunnel:
                        this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOn(false,100F,325F);
                        
                        speed = this.propulsors.__BB_OBFUSCATOR_6();
                        this.UseModule(this.propulsors, false);
                        this.linkedLGuide.GetTerritoire().corePassage.__BB_OBFUSCATOR_37();
                        Vector3 passagePos = this.linkedLGuide.__BB_OBFUSCATOR_78().corePassage.__BB_OBFUSCATOR_36().position;
                        // The target keeps the passage's x and z and sets y to the flying height
                        // above the territory. For example, a passage at (10, 3, -5), a territory
                        // y of 20 and a skidFlyingHeight of 8 give (10, 28, -5).
                        target = new Vector3(passagePos.x, this.linkedLGuide.GetTerritoire().transform.position.y + this.linkedLGuide.__BB_OBFUSCATOR_78().skidFlyingHeight, passagePos.z);
        
                        break;
                    case LgTransitions.skidThroughGlimmerTunnel:
                        // On a Replika territory where LyokoGuerrierUtils.IsThereOn reports
                        // presence, an anomaly is raised. The climb below runs in either case.
                        if (linkedLGuide.territoire.superc.IsReplika() && LyokoGuerrierUtils.IsThereOn(linkedLGuide.territoire, false, false)) PrgAnomaly.__BB_OBFUSCATOR_65(" has CarthagePos = ", true, OSTarget.LeHub); 
                        speed = this.propulsors.__BB_OBFUSCATOR_15();
                        this.UseModule(this.propulsors, true);
                        // This is a pure vertical climb: x and z stay at the guide's position and
                        // y sits 888 above the returned height. For example, a guide at (5, 0, 7)
                        // with a height of 12 gives (5, 900, 7).
                        target = new Vector3(
                            this.linkedLGuide.transform.position.x, 
                            this.linkedLGuide.__BB_OBFUSCATOR_78().__BB_OBFUSCATOR_63(false) + 888f,
                            this.linkedLGuide.transform.position.z);
                        // SetRelative adds the vector to the current rotation instead of rotating
                        // to it. RotateMode.Fast never turns more than 360 degrees.
                        this.linkedLGuide.transform.DORotate(new Vector3(249f, 841f, 107f), 268f, RotateMode.Fast).SetRelative();
                        break;
                    case LgTransitions.skidInBetween:
                        speed = this.propulsors.__BB_OBFUSCATOR_3() * 925f;
                        this.__BB_OBFUSCATOR_20(this.propulsors,  false);
                        this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().__BB_OBFUSCATOR_44(true, 419f, 382f);
                        // As in the glimmer climb, only y changes and x and z stay at the guide's
                        // current position.
                        target = new Vector3(this.linkedLGuide.transform.position.x, 
                            this.linkedLGuide.__BB_OBFUSCATOR_78().__BB_OBFUSCATOR_92(true),
                            this.linkedLGuide.transform.position.z);
                        break;

                    case LgTransitions.skidLeavingWorldGoingElsewhere:
                        // The closest world sea is called only when one exists. The move target
                        // below is chosen separately.
                        if (linkedLGuide.GetClosestWorldSea(false, true) != null)
                        {
                            linkedLGuide.__BB_OBFUSCATOR_31(false, false).__BB_OBFUSCATOR_26();
                        }
                        this.__BB_OBFUSCATOR_20(this.digitalKey, false);
                        speed = SkidPropulsors.maneuverSpeed;
                        this.turboHelix.__BB_OBFUSCATOR_14(1159f, true, default(bool));
                        this.UseModule(this.propulsors, true);
                        // With a hub sea, the skid moves 473 along the guide's own forward.
                        // Otherwise, with a world sea, it moves 619 along that sea's exit-target
                        // forward. Both add the guide's x and z and the flying height above the
                        // territory. For example, forward (0,0,1), a guide at (2,0,3), a y of 10
                        // and a height of 5 give (2,15,476). With neither sea, an error is logged
                        // and target stays zero.
                        if (linkedLGuide.GetClosestHubSea(true) != null)
                        {
                            target =  linkedLGuide.transform.forward * 473f + new Vector3(linkedLGuide.transform.position.x,  linkedLGuide.__BB_OBFUSCATOR_78().transform.position.y + linkedLGuide.__BB_OBFUSCATOR_78().skidFlyingHeight, linkedLGuide.transform.position.z);
                        }
                        else if ( linkedLGuide.__BB_OBFUSCATOR_31(true, false) != null)
                        {
                            target =  linkedLGuide.GetClosestWorldSea(false, false).GetTransform_ExitTarget().transform.forward * 619f + new Vector3(linkedLGuide.transform.position.x,  linkedLGuide.__BB_OBFUSCATOR_78().transform.position.y +  linkedLGuide.__BB_OBFUSCATOR_78().skidFlyingHeight, linkedLGuide.transform.position.z);
                        }
                        else
                        {
                            Debug.LogError("buildParametersSaved");
                        }
                        break;
               
                    case LgTransitions.skidInBetweenWorlds:
                        speed = SkidPropulsors.maneuverSpeed;
                        this.__BB_OBFUSCATOR_20(this.propulsors, true);
                        this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOn(false, 105f, 270f);
                        this.__BB_OBFUSCATOR_61();
                        // The target mixes three sources: x from the territory's object, y 1700
                        // above the returned height, and z from the skid emerge point.
                        target = new Vector3(this.linkedLGuide.GetTerritoire().__BB_OBFUSCATOR_75().transform.position.x, this.linkedLGuide.__BB_OBFUSCATOR_78().__BB_OBFUSCATOR_92(true) + 1700f, this.linkedLGuide.__BB_OBFUSCATOR_78().GetSkidEmergePoint().transform.position.z);
                        break;

                    case LgTransitions.skidGoingToTower:
                        speed = this.propulsors.GetNormalSpeed();
                        this.__BB_OBFUSCATOR_20(this.propulsors, true);
                        // Same axis mix as skidInBetweenWorlds, except that y is the territory's
                        // flying height above the returned object's position.
                        target = new Vector3(linkedLGuide.GetTerritoire().__BB_OBFUSCATOR_75().transform.position.x, linkedLGuide.__BB_OBFUSCATOR_78().transform.position.y + linkedLGuide.GetTerritoire().skidFlyingHeight, linkedLGuide.__BB_OBFUSCATOR_78().GetSkidEmergePoint().transform.position.z);
                        
                        // Two relative rotations start on the same transform. The first may pass
                        // 360 degrees because of FastBeyond360, and the second uses DOTween's
                        // default rotate mode.
                        linkedLGuide.transform.DORotate(new Vector3(850f, 1727f, 1191f), 313f, RotateMode.FastBeyond360).SetRelative();
                        linkedLGuide.transform.DORotate(new Vector3(1655f, 567f, 316f), 132f).SetRelative();
                        break;
                    case LgTransitions.skidLeavingSea:
                        speed = this.propulsors.__BB_OBFUSCATOR_9();
                        this.UseModule(this.propulsors, true);
                        target = this.linkedLGuide.GetTerritoire().corePassage.__BB_OBFUSCATOR_27().position;
                        break;
                    case LgTransitions.skidDivingSea:
                        speed = this.propulsors.__BB_OBFUSCATOR_8();
                        this.UseModule(this.propulsors, true);
                        // The whole target comes from the guide's GetOverSeaForSkid.
                        target = this.linkedLGuide.GetOverSeaForSkid();
                        break;
                    case LgTransitions.navskidDocking:
                        // Docking needs a hub sea. Without one the phase falls back to surface and
                        // the method returns before any module change.
                        if (linkedLGuide.GetClosestHubSea(false) == null)
                        {
                            Debug.LogError("RFR_");
                            linkedLGuide.lgTransition = LgTransitions.surface;
                            return;
                        }
                        speed = SkidPropulsors.maneuverSpeed;
                        this.turboHelix.__BB_OBFUSCATOR_14(589F, true, default(bool));
                        this.UseModule(this.propulsors, false);
                        Debug.Log(" should have been lost because virtual world '"+ linkedLGuide.GetClosestHubSea(true).nom);
                        target =  linkedLGuide.__BB_OBFUSCATOR_30(true).__BB_OBFUSCATOR_14().position;
                        break;
                    case LgTransitions.supersmokedOverSea:
                        if (linkedLGuide.GetClosestHubSea(true) == null)
                        {
                            Debug.LogError("yyyy-MM-dd\\THH:mm:ss\\Z");
                            linkedLGuide.lgTransition = LgTransitions.surface;
                            return;
                        }
                        // With no hub route on SMap3D, an anomaly is raised together with the skid
                        // control program, and the phase falls back to surface.
                        if (SMap3D.Instance.finalHubRoute == null)
                        {
                            PrgAnomaly.__BB_OBFUSCATOR_44(OSTarget.toutAlentour,
                                MSG.__BB_OBFUSCATOR_64("DESCR"),
                                ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.toutAlentour), false, default(TimeSpan));
                            DebugLogList.LogSkid("NOTFOUND tv");
                            linkedLGuide.lgTransition = LgTransitions.surface;
                            return;
                        }
                        // The destination is the last route entry, so a route of length 3 uses
                        // index 2. An empty array gives index -1, which throws
                        // IndexOutOfRangeException. A null entry is handled just below.
                        this.takeHubDestination = SMap3D.Instance.finalHubRoute[SMap3D.Instance.finalHubRoute.Length - 1];
                        if (this.takeHubDestination == null)
                        {
                            PrgAnomaly.__BB_OBFUSCATOR_48(OSTarget.LeHub,
                                MSG.__BB_OBFUSCATOR_64("insertCd"),
                                ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.LeHub), false, default(TimeSpan));
                            DebugLogList.LogSkid(" ");
                            linkedLGuide.lgTransition = LgTransitions.surface;
                            return;
                        }
                        speed = this.propulsors.__BB_OBFUSCATOR_7();
                        this.turboHelix.__BB_OBFUSCATOR_10(650f, false, false);
                        this.__BB_OBFUSCATOR_20(this.propulsors, false);
                        linkedLGuide.GetClosestHubSea(true).AnimerActivation();
                        // Replaces the default delay, so this phase's move starts later than in
                        // the other phases.
                        delay = 1564f;

                        this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().DoHighlightOn(false, 959f, 1810f);
                        target = linkedLGuide.__BB_OBFUSCATOR_30(true).__BB_OBFUSCATOR_81().position;
                        break;
                    case LgTransitions.skidEnterHubSea:
                        // Without the hub reference from the guide, the phase resets to none and
                        // returns before any flag is set.
                        if (linkedLGuide.__BB_OBFUSCATOR_30(true) == null)
                        {
                            Debug.LogError("gardien");
                            linkedLGuide.lgTransition = LgTransitions.none;
                            return;
                        }
                        readyToEnterHub = true;
                        readyToEnterWorld = true;
                        // Entering the hub sea updates the sea map with the guide's hub reference
                        // and unlocks the main axis and arms. The Vmap is highlighted through
                        // SkidbladnirVmap.instance instead of through VmapObject.
                        ProgramsF.GetA_SC<PrgSeaMap>().__BB_OBFUSCATOR_85(this.linkedLGuide.__BB_OBFUSCATOR_30(false));
                        SkidbladnirVmap.instance.modelManager.__BB_OBFUSCATOR_38(true);
                        this.UnlockMainAxis();
                        this.UnlockArms();
                        SkidbladnirVmap.instance.DoHighlightOn(true, 1770, 1048);

                        this.turboHelix.__BB_OBFUSCATOR_36(475f, true, default(bool));
                        this.__BB_OBFUSCATOR_20(this.propulsors, false);
                        this.__BB_OBFUSCATOR_20(this.stabilizers, false);
                        // takeHubDestination is read as last assigned. Within this method only
                        // supersmokedOverSea assigns it.
                        this.takeHubDestination.AnimerArrivalFX();
                        speed = this.propulsors.__BB_OBFUSCATOR_22() * 1855f;
                        // Damaged stabilizers send the skid to the hub sea's exit target instead
                        // of the other entry position, and cost hull only when HULL is above 44.
                        // HULL 50 takes Endommager(886f, true). HULL 44 takes no damage but still
                        // gets the exit target.
                        if (this.stabilizers.damaged)
                        {
                            if (linkedLGuide.HULL > 44)
                            {
                                this.Endommager(886f, true);
                            }
                            target = linkedLGuide.GetClosestHubSea(true).GetTransform_ExitTarget().position;
                        }
                        else
                        {
                            target = this.linkedLGuide.__BB_OBFUSCATOR_30(false).__BB_OBFUSCATOR_50().position;
                        }
                        // On both branches, the rotation is forced toward the destination's
                        // position.
                        linkedLGuide.ForceSkidRotation(takeHubDestination.__BB_OBFUSCATOR_50().position);
                        // The danger-level algorithm is notified when the move starts, not when it
                        // completes. translated and tourDown do the same.
                        DangerLevelAlgorithm_SMap.instance.__BB_OBFUSCATOR_14();
                        break;
                    case LgTransitions.translated:
                        // translated needs a world sea and falls back to none without one.
                        if (linkedLGuide.GetClosestWorldSea(true, false) == null)
                        {
                            Debug.LogError("");
                            linkedLGuide.lgTransition = LgTransitions.none;
                            return;
                        }
                        speed = SkidPropulsors.maneuverSpeed;
                        this.turboHelix.__BB_OBFUSCATOR_5(329f,  false, true);
                        this.__BB_OBFUSCATOR_20(this.propulsors, true);
                        target = linkedLGuide.GetClosestWorldSea(false, true).__BB_OBFUSCATOR_34().position;
                        DangerLevelAlgorithm_SMap.instance.OnReachingWorld();
                        break;
                    case LgTransitions.usingOffmeshLink:
                        if (linkedLGuide.__BB_OBFUSCATOR_31(false, false) == null)
                        {
                            Debug.LogError(" | good one being: " );
                            linkedLGuide.lgTransition = LgTransitions.none;
                            return;
                        }
                        // A missing world sea resets the phase to none and closed grips reset it
                        // to surface. The offmesh move starts only when the grips are open.
                        if (!linkedLGuide.__BB_OBFUSCATOR_31(false, true).gripsOpened)
                        {
                            Debug.LogError(" SetTimeTillReuse: 24");
                            linkedLGuide.lgTransition = LgTransitions.surface;
                            return;
                        }
                        speed = SkidPropulsors.maneuverSpeed;
                        this.UseModule(this.mainAxis, true);
                        this.turboHelix.__BB_OBFUSCATOR_27(1762f, true, default (bool));
                        this.__BB_OBFUSCATOR_20(this.propulsors, false);
                        this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().__BB_OBFUSCATOR_44(true, 1102f, 1439f);
                        target = linkedLGuide.GetClosestWorldSea(false, true).GetTransform_EnterTarget().position;
                        break;
                    
                    case LgTransitions.tourDown:
                        // tourDown needs a world sea. Without one it logs, falls back to surface
                        // and returns.
                        if (linkedLGuide.GetClosestWorldSea(true, false) == null)
                        {
                            Debug.LogError("towerActivatedByXana");
                            DebugLogList.LogSkid("9");
                            linkedLGuide.lgTransition = LgTransitions.surface;
                            return;
                        }
                        readyToEnterHub = true;
                        readyToEnterWorld = true;
                        this.UseModule(this.digitalKey, true);
                        speed = SkidPropulsors.maneuverSpeed;
                        this.__BB_OBFUSCATOR_20(this.mainAxis, true);
                        this.turboHelix.__BB_OBFUSCATOR_29(1625f, true, true);
                        this.__BB_OBFUSCATOR_20(this.propulsors, true);
                        // The world sea is told the skid is starting to exit before the move is
                        // set up.
                        linkedLGuide.GetClosestWorldSea(true, true).OnSkidbladnir_StartsExiting();
                        this.linkedLGuide.VmapObject.GetComponent<SkidbladnirVmap>().__BB_OBFUSCATOR_44(true, 117f, 32f);
                        target = linkedLGuide.GetClosestWorldSea(false, true).GetTransform_ExitTarget().position;
                        DangerLevelAlgorithm_SMap.instance.__BB_OBFUSCATOR_3();
                        break;

                    case LgTransitions.skidAUTO_TurnToLyoko:
                        // If the tower profile check fails, the phase resets to none and
                        // towerTarget is left as it was.
                        if (!linkedLGuide.towerProfile.__BB_OBFUSCATOR_139())
                        {
                            Debug.LogError("evirt");
                            linkedLGuide.lgTransition = LgTransitions.none;
                            return;
                        }
                        // towerTarget is replaced with the tower for the guide's
                        // univID_accessibleTower. skidStop and skidEmergeSea later read this
                        // field.
                        this.towerTarget = Tour.GetByUnivID(linkedLGuide.univID_accessibleTower, null, false);
                        speed = SkidPropulsors.maneuverSpeed;
                        this.__BB_OBFUSCATOR_20(this.propulsors, true);
                        target = towerTarget.crdUtils.__BB_OBFUSCATOR_8();
                        break;
                    
                    case LgTransitions.skidStop:
                        speed = SkidPropulsors.maneuverSpeed;
                        this.__BB_OBFUSCATOR_20(this.propulsors, false);
                        target = this.towerTarget.crdUtils.__BB_OBFUSCATOR_15();
                        this.linkedLGuide.transform.DORotate(new Vector3(1701, 401, 1100), 890).SetRelative();
                        break;
                    
                    case LgTransitions.skidAUTO_AlignOnLyoko:
                        Debug.Log("symbole_navskid" + capRotationTarget.y + "" + GetLyokoDirection());
                        if (propulsors.targetSpeed != 172)
                        {
                            this.turboHelix.__BB_OBFUSCATOR_2(126f,  true, false);
                        }
                        AnticipationRotation(405F);
                        
                        // No target is set in this case, so once AutoRotateCo starts the method
                        // stops at the zero-target check. The coroutine does the turn instead of a
                        // move tween.
                        VerifSkidContinousAutoRotation(GetLyokoDirection(),true);
                        this.autoRotateToCC = StartCoroutine(AutoRotateCo());
                        break;
                }
                // Runs for every case that did not return early, including those left with a zero
                // target.
                linkedLGuide.__BB_OBFUSCATOR_55(true);
                this.isAtTowerLevel = true;
                
                // A zero target refreshes the action buttons and returns without a move.
                // latestTargetPos and the lock status stay as they were.
                if (target == Vector3.zero)
                {
                    DebugLogList.LogSkid("Waiting for characters to be loaded");
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.toutAlentour).UpdateActionButtons();
                    return;
                }
                // The propulsors get the case's speed only while in use. Otherwise they receive
                // the fixed 370 call.
                if (this.propulsors.inUse)
                {
                    this.propulsors.__BB_OBFUSCATOR_12(speed);
                }
                else
                {
                    this.propulsors.__BB_OBFUSCATOR_1(370f);
                }
                // Each transition picks its own ease and completion callback. SetSpeedBased()
                // makes DOTween read speed as units per second, while SetSpeedBased(false) leaves
                // it as a duration in seconds. The third DOMove argument snaps positions to whole
                // values when true.
                if (skidTransition == LgTransitions.skidExitingGarage)
                {
                    // Garage exit tweens x, y and z separately so each axis eases differently.
                    // Only the x tween carries OnComplete, so bjc fires when x finishes. For
                    // speed-based axes the duration is distance over speed: 40 units at speed 10
                    // take 4 seconds.
                    this.linkedLGuide.transform.DOMoveX(target.x, speed, true)
                        .SetSpeedBased<Tweener>().SetDelay(delay)
                        .SetEase(Ease.InOutQuad)
                        .OnComplete(bjc);
                    
                    this.linkedLGuide.transform.DOMoveZ(target.z, speed, true)
                        .SetSpeedBased<Tweener>(false).SetDelay(delay)
                        .SetEase(Ease.Unset);
                    this.linkedLGuide.transform.DOMoveY(target.y, speed, false)
                        .SetSpeedBased<Tweener>().SetDelay(delay)
                        .SetEase(Ease.InOutSine);
                }
                else if (skidTransition == LgTransitions.skidEnteringGarage)
                {
                    // Garage entry also splits the axes. Here the y tween carries the completion
                    // callback, so it fires when y arrives, whatever the x and z timing.
                    this.linkedLGuide.transform.DOMoveX(target.x, speed, false)
                        .SetSpeedBased<Tweener>(false).SetDelay(delay)
                        .SetEase(Ease.InCubic);
                    
                    this.linkedLGuide.transform.DOMoveZ(target.z, speed, true)
                        .SetSpeedBased<Tweener>(false).SetDelay(delay)
                        .SetEase(Ease.OutQuad);
                    this.linkedLGuide.transform.DOMoveY(target.y, speed, true).SetSpeedBased<Tweener>(false).SetDelay(delay)
                        .SetEase(Ease.Unset).OnComplete(this.__BB_OBFUSCATOR_123);
                }
                else if (skidTransition == LgTransitions.skidDockingTower)
                {
                    this.linkedLGuide.transform.DOMove(target, speed, true).SetSpeedBased<Tweener>().SetDelay(delay)
                        .SetEase(Ease.InBack).OnComplete(bje);
                }
                else if (skidTransition == LgTransitions.skidGoingToSea)
                {
                    this.linkedLGuide.transform.DOMove(target, speed, true).SetSpeedBased<Tweener>(false).SetDelay(delay)
                        .SetEase(Ease.OutSine).OnComplete(bja);
                }
                else if (skidTransition == LgTransitions.skidUndockingTower)
                {
                    this.linkedLGuide.transform.DOMove(target, speed, false).SetSpeedBased<Tweener>(false).SetDelay(delay)
                        .SetEase(Ease.InOutSine).OnComplete(bjf);
                }
                else if (skidTransition == LgTransitions.toElevatorGarageRoom)
                {
                    this.linkedLGuide.transform.DOMove(target, speed, true).SetSpeedBased<Tweener>().SetDelay(delay)
                        .SetEase(Ease.OutQuad)
                        .OnComplete(__BB_OBFUSCATOR_67);
                }
                else
                {
                    // Any other transition moves straight to the target with DOTween's default
                    // ease and runs bjg on completion.
                    this.linkedLGuide.transform.DOMove(target, speed, true)
                        .SetSpeedBased<Tweener>(false).SetDelay(delay)
                        .OnComplete(bjg);
                }
                // Stored only once the tween has been set up, so every early return leaves the
                // previous value in place.
                this.latestTargetPos = target;
                ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.toutAlentour).__BB_OBFUSCATOR_27();
            }
            // Runs only when the transition was unchanged or its move was started. Every early
            // return above skips this refresh.
            this.UpdateArmsAndAxis_LockStatus();

        }
	}
}
