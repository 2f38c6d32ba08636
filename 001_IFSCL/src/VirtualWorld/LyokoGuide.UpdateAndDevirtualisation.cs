/*
 * Runs the per-tick behaviour, trigger-collider rules, teardown and fall start of one Lyoko guide.
 * UpdateTimer is the per-tick entry point. It refreshes movement state first, then RVO and path
 * settings, then the tower, order and Carthage profiles. Last it handles the current objective,
 * which can send the guide into towers, through tunnels or toward the sea. Devirtualiser sets
 * status to inDestruction before any teardown, so status-gated code such as UpdateTimer skips the
 * guide while it is being torn down, and it ends by destroying the GameObject. DropDive and
 * ConfirmerChute start a fall through T_chute, which many checks here read through IsRunning().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beebyte.Obfuscator;
using IFSCL.Programs;
using IFSCL.Skid;
using JetBrains.Annotations;
using UnityEngine;
using Random = System.Random;
using DG.Tweening;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
    {
        #region update

        /// <summary>
        /// Returns at once during a PreLW devirt cutscene or while status is anything but created.
        /// The later steps depend on their order: movement flags come before speed and RVO tuning,
        /// and both come before the order and objective logic that reads them.
        /// </summary>
        public void UpdateTimer()
        {
            //tempStop for cutscene
            if (PreLW_Devirt_Started)
                return;

            //do not use timer if lyoko guide is beeing created/destroyed
            if (status != VirtualBuildStatus.created)
                return;


            // Caches the AI's last two positions in the REF fields each tick, so other code reads
            // the current values.
            REF_prevPosition1 = AI.GetPrevPosition1();
            REF_prevPosition2 = AI.GetPrevPosition2();


            // Only a transition that was set to usingOffmeshLink is reset to none when the link
            // ends. Other transitions, such as tower or elevator states, are left untouched.
            if (AI.traversingOffMeshLink)
                lgTransition = LgTransitions.usingOffmeshLink;
            else if (lgTransition == LgTransitions.usingOffmeshLink)
                lgTransition = LgTransitions.none;


            CheckInsideDestructionRadius();


            // Falling, riding a pod, transporteur, navskid or Skidbladnir cockpit, waiting in an
            // elevator, being in a tower, or being nested inside an Overv all force isMoving to
            // false, whatever the velocity.
            if (T_chute.IsRunning() || skidPodProfile.HasCurrentPod() ||
                vehicleProfile.inTransporteur ||
                lgTransition == LgTransitions.waitInElevator ||
                vehicleProfile.inNavskid ||
                vehicleProfile.inSkidbladnirCockpit ||
                inTour ||
                
                (IsNested() && nestedIN.lgType == LgTypes.Overv))
            {
                isMoving = false;
            }
            else
            {
                //moving is set by RVOOController = smother than 'agent.velocity'
                try
                {
                    //check if is transition before -> because of activated gravity
                    isMoving = IsInTransition() || rvoController.velocity != Vector3.zero;
                }
                catch
                {
                    // If reading the RVO velocity throws, isMoving keeps its value from the
                    // previous tick and only an error naming the guide is logged.
                    Debug.LogError("cannot find transform of " + nom);
                }


                // Fallback when the velocity is zero and there is no transition: any change of
                // position since latestPosition counts as movement. The comparison is exact, so a
                // shift of 0.001 units already sets isMoving to true.
                if (isMoving == false && !IsInTransition())
                    isMoving = !(Vector3.Distance(latestPosition, this.transform.position) == 0f);
                // this check see if destination is too close to from, preventing movement
            }

            // The supersmoke link to another guide is deleted once that guide starts falling or
            // enters destruction.
            if (supersmokedBy != null)
            {
                if (supersmokedBy.T_chute.IsRunning() ||
                    supersmokedBy == null ||
                    supersmokedBy.status == VirtualBuildStatus.inDestruction)
                {
                    DeleteSupersmoke(false, true);
                }
            }


            if (IsNested())
            {
                // A nested guide copies its carrier's insideTunnel every tick, so tunnel state
                // follows the guide that holds it.
                carthageProfile.insideTunnel = nestedIN.carthageProfile.insideTunnel;
            }


            //si le lg veut creer un portail, mais aucun guerrier n'est la pour le faire
            if (orderProfile.savedOrder == LyokoOrder.waitForHopperToAppear &&
                !TaldalorFonctions.IsAliveAndHasGuide())
            {
                //lg does not stay one frame in this order => rarely cast => guard leave

                //Can be set to waitForHopperToAppear again just after, an empty time span can happen in this context
                System.TimeSpan tmpTimeSpan = orderProfile.GetTimeSpanSinceLastOrder();
                // A zero TimeSpan means no measurable time since the last order, which can happen
                // right after the order is re-saved, so nothing is reset. Otherwise the
                // waitForHopperToAppear order falls back to nothing after more than 60 s with no
                // living warrior holding a guide. For example, 61 s resets the order and 30 s
                // keeps it.
                if (tmpTimeSpan != new System.TimeSpan())
                {
                    if (orderProfile.GetTimeSpanSinceLastOrder().TotalSeconds > 60)
                        orderProfile.Save(LyokoOrder.nothing);
                }
            }

            // A throwLG order is cleared when this guide carries no nested guides and no
            // supersmoked guide exists anywhere.
            if (orderProfile.savedOrder == LyokoOrder.throwLG &&
                nestedLG.Count == 0 && !LyokoGuideUtilities.IsThereSupersmoked())
                orderProfile.Save(LyokoOrder.nothing);


            AutoSet_AiSpeed();

            UpdateRegainHP();
            // Superspeed values refresh only for warriors, and only on ticks where
            // T_Superspeed.IncrementReach returns true.
            if (lgType == LgTypes.LyokoGuerrier)
                if (T_Superspeed.IncrementReach())
                    UpdateSuperspeedValues();


            // Destroyed entries leave the proximity list before the profile checks further down
            // run.
            ClearNullInProximityList();


            // Path smoothing is off in the Carthage maze and on everywhere else, when a smoother
            // is attached.
            if (simpleSmoothModifier)
                simpleSmoothModifier.enabled = !(GetTerritoire() == VarG.carthage && carthageProfile.cPos == CarthagePos.maze);

            //fix a bug which can sometime occur: ITS A MAJOR BUG A6 EMISSION => need big makeover of maze collision
            if (GetTerritoire() == VarG.carthage && carthageProfile.cPos == CarthagePos.maze)
            {
                // In the maze the RVO radius drops from 1.1 to 0.05, and gravity is turned off
                // unless a fall is running. Outside the maze the radius goes back to 1.1, and
                // gravity is forced on only for nested guides.
                rvoController.radius = 0.05f;
                if (!T_chute.IsRunning())
                    rvoController.SetGravity(false);
            }
            else
            {
                rvoController.radius = 1.1f;
                if (IsNested())
                    rvoController.SetGravity(true);
            }

            AutoSet_EndReachDistance();


            carthageProfile.CheckObjectives_Part0();


            towerProfile.CheckTowerFowInteraction(camp);
            towerProfile.UpdateTowerID();
            towerProfile.CheckAutoEnterTower();


            orderProfile.OnUpdate(this);


            //user option triggers and collider
            LyokoGuideCollideManager.DoCollide_Start(this);


            // UpdateCheck receives this tick's camp, battle, nested and transporteur flags, which
            // are computed just above.
            orderProfile.UpdateCheck(camp, battleProfile.inBattle,
                nestedIN != null, vehicleProfile.inTransporteur, this);


            //to make sure any mvt action cannot change the target => this is not required but cleaner
#pragma warning disable CS0252 // Possible unintended reference comparison; left hand side needs cast
            if (AI.AI_Setter.target == null && AI.AI_Setter.target != null)
#pragma warning restore CS0252 // Possible unintended reference comparison; left hand side needs cast
            {
                StopMove(true, false);
                AI.AI_Setter.target = null;
            }


            // An objective tagged as a guide that has lost its LyokoGuide component is dropped and
            // movement stops. The branch below can then call GetComponent<LyokoGuide> on an
            // objective that keeps the component.
            if (objectif != null && objectif.elementType == ElementTypes.LyokoGuide)
            {
                if (objectif.GetComponent<LyokoGuide>() == null)
                {
                    DebugLogList.LogLyokoGuides(nom, "deleteCurrentObjectif");
                    objectif = null;
                    StopMove(true, false);
                }
            }


            // Objective logic runs only outside battle, with an objective set, and when this guide
            // is not nested.
            if (!battleProfile.inBattle && objectif != null && nestedIN == null)
            {
                if (objectif.elementType == ElementTypes.LyokoGuide)
                {
                    var lg = objectif.GetComponent<LyokoGuide>();
                    if (lg.status != VirtualBuildStatus.inDestruction && lg != null)
                    {
                        // Cross-surface pursuit applies when both guides are on surface
                        // territories but on different ones and no alternative objective is set.
                        // The guide then heads to tower 0 or tower 9 of its own territory,
                        // whichever passage name equals the target's territory name; with no match
                        // the objective is deleted. For example, if the target is on territory "X"
                        // and towerList[9].GetPassageNom() returns "X", tower 9 becomes the
                        // alternative objective.
                        if (GetTerritoire().tType == TerritoireType.surface &&
                            lg.GetTerritoire() != GetTerritoire() &&
                            lg.GetTerritoire().tType == TerritoireType.surface)
                        {
                            if (objectifALT == false)
                            {
                                if (GetTerritoire().towerList[0].GetPassageNom() == lg.GetTerritoire().GetNom())
                                    SetObjectif(GetTerritoire().towerList[0], true);
                                else if (GetTerritoire().towerList[9].GetPassageNom() == lg.GetTerritoire().GetNom())
                                    SetObjectif(GetTerritoire().towerList[9], true);
                                else
                                    DeleteObjectif();
                            }
                        }
                        else if (objectifALT &&
                                 objectifALT != VarG.carthageParam.embarkingPod_entrance)
                        {
                            // Otherwise any alternative objective is dropped, except the Carthage
                            // embarking-pod entrance.
                            DeleteObjectifAlternatif(true);
                        } //en cours de cours de guerrier:     supprime objectif alternatif si en transition et meme territoire que la cible ==> bug, en env normal normalement c est impossible


                        // Tower following applies to warriors, clones, Overv guides and the guide
                        // named "gardien".
                        if (lgType == LgTypes.LyokoGuerrier || lgType == LgTypes.Clone || lgType == LgTypes.Overv ||
                            nom == "gardien")
                        {
                            if (status == VirtualBuildStatus.created)
                            {
                                // A guide inside a tower leaves it unless the target is on the
                                // same territory, the target or its carrier is in a tower, and
                                // both share univID_accessibleTower.
                                if (inTour && objectifALT == false &&
                                    !IsInTransition())
                                {
                                    if (!(lg.GetTerritoire() == GetTerritoire() &&
                                          lg.GetParentIfNested().inTour &&
                                          lg.univID_accessibleTower == univID_accessibleTower))
                                    {
                                        towerProfile.GetOut_Tower();
                                        Debug.Log("objectif " + objectif.nom);
                                    }
                                }

                                // The guide enters the tower when the target is already inside the
                                // same accessible tower on the same territory.
                                if (lg.GetTerritoire() == GetTerritoire() && lg.inTour && !inTour &&
                                    lg.univID_accessibleTower == univID_accessibleTower && !IsInTransition())
                                {
                                    StopMove(false, false);
                                    towerProfile.GetIn_Tower();
                                }
                            }
                        }

                        if ((lg.GetTerritoire() == GetTerritoire()) == (VarG.carthage != null) &&
                            lgTransition == LgTransitions.none && status == VirtualBuildStatus.created)
                        {
                            carthageProfile.UpdateCarthageSpecials(lg);
                        }
                    }
                    else if (lgType != LgTypes.Monstre)
                    {
                        // Reached when the target guide is in destruction or null; non-monsters
                        // then drop their alternative objective.
                        DeleteObjectifAlternatif(false);
                    }


                    // Tower and tunnel alternative objectives are resolved only for non-monsters
                    // that are fully created.
                    if (objectifALT != null &&
                        lgType != LgTypes.Monstre &&
                        status == VirtualBuildStatus.created)
                    {
                        if (objectifALT.elementType == ElementTypes.Tour)
                        {
                            var t = objectifALT.GetComponent<Tour>();
                            // A tower counts as reached by distance, or by already being inside a
                            // tower whose inUniverseID equals univID_accessibleTower. Inside, the
                            // guide changes territory through the tower and drops the alternative
                            // objective. Outside, it stops and enters the tower. Nothing happens
                            // while a transition is running.
                            if (IsTargetReached(objectifALT.transform) ||
                                inTour && t.inUniverseID == univID_accessibleTower)
                            {
                                Debug.Log(nom + " targetReached " + objectif.nom);
                                Debug.Log(nom + " targetAlternatifReached " + objectifALT.nom);
                                if (!IsInTransition())
                                {
                                    if (inTour)
                                    {
                                        ChangerTerritoire(false, false, null);
                                        //change la tour de destination
                                        DeleteObjectifAlternatif(true);
                                    }
                                    else
                                    {
                                        StopMove(false, false);
                                        towerProfile.GetIn_Tower();
                                    }
                                }
                            }
                        }


                        // A tunnel objective is taken only when all of these hold: the guide has
                        // reached it, the nearest tunnel is that same element, no transition is
                        // running, the guide is not already inside a tunnel, and the tunnel is
                        // Open. The tunnel element is then passed to ChangerTerritoire.
                        if (objectifALT != null && (objectifALT.elementType == ElementTypes.TunnelForest
                                                   || objectifALT.elementType == ElementTypes.TunnelMountain
                                                   || objectifALT.elementType == ElementTypes.TunnelDesert
                                                   || objectifALT.elementType == ElementTypes.TunnelIce)
                                                   &&
                                                   (IsTargetReached(objectifALT.transform)
                                                    && carthageProfile.HasTunnelProximity() ==
                                                    objectifALT.GetComponent<CarthageTunnelElement>() &&
                                                    !IsInTransition() && carthageProfile.insideTunnel == null) &&
                                                   objectifALT.GetComponent<CarthageTunnelElement>().openCloseStatus ==
                                                   OpenCloseStatus.Open)
                        {
                            ChangerTerritoire(false, false, objectifALT.GetComponent<CarthageTunnelElement>());
                            DeleteObjectifAlternatif(true);
                        }
                    }
                }
                else //objectif.elementType!=LG
                {
                    // For non-guide objectives, Carthage and skid-pod objective checks run first.
                    carthageProfile.CheckObjectives();
                    skidPodProfile.CheckObjectives();

                    //thrower idle if no targets are close
                    if (orderProfile.savedOrder == LyokoOrder.throwLG &&
                        closestJump != null && objectif == closestJump &&
                        IsTargetReached(objectif.transform) &&
                        LyokoGuerrier.IsLyokoGuerrier(orderProfile.savedOrderStringValue) &&
                        nestedLG.Contains(GetByName(orderProfile.savedOrderStringValue)))
                    {
                        MoveSupersmokedOverSea(GetByName(orderProfile.savedOrderStringValue));
                    }

                    // At the same jump point, a throwItself order throws this guide into the sea,
                    // provided it is not already falling.
                    if (orderProfile.savedOrder == LyokoOrder.throwItself &&
                        !T_chute.IsRunning() &&
                        closestJump != null && objectif == closestJump &&
                        IsTargetReached(objectif.transform)
                        )
                    {
                        ThrowToSea();
                    }
                }

                // The Part2 checks run whether the objective is a guide or not.
                carthageProfile.CheckObjectives_Part2();
                skidPodProfile.CheckObjectives_Part2();
            }


            if (!battleProfile.inBattle && objectif != null && objectif.elementType == ElementTypes.LyokoGuide)
            {
                LyokoGuide objectifLg = objectif.GetComponent<LyokoGuide>();
                // The Carthage position of the target guide is passed on whenever the
                // same-territory test equals whether VarG.carthage is set.
                if ((GetTerritoire() == objectifLg.GetTerritoire()) == (VarG.carthage != null))
                    carthageProfile.OnUpdate(objectifLg.carthageProfile.cPos);
            }


            // The Carthage objective is refreshed only when it is outside the garage skid and this
            // guide is close to the garage skid entry.
            if (!battleProfile.inBattle && objectif != null && carthageProfile.carthageObjective != null &&
                carthageProfile.carthageObjective.isInsideGarageSkid == false &&
                carthageProfile.IsCloseToGarageSkidEntry())
            {
                carthageProfile.UpdateCarthageObjective(carthageProfile.carthageObjective);
            }
        }

        #endregion

        /// <summary>
        /// The first rule that matches decides and returns. Hidden by fog of war, a monster on a
        /// reseau territory, or a tower, south-pole, territory, level or tunnel transition all
        /// disable the trigger collider; in every other case it is enabled.
        /// </summary>
        public void CheckTriggerCollider()
        {
            if (hiddenByFOW)
            {
                triggerCollider.enabled = false;
                return;
            }

            if (lgType == LgTypes.Monstre && GetTerritoire().tType == TerritoireType.reseau)
            {
                triggerCollider.enabled = false;
                return;
            }

            //plateforme
            if ((inTour && lgTransition == LgTransitions.tour) ||
                (
                    lgTransition == LgTransitions.toSouthPole ||
                    lgTransition == LgTransitions.territoire ||
                    lgTransition == LgTransitions.changeLevel ||
                    lgTransition == LgTransitions.enterTunnel
                )
            )
            {
                if (lgTransition != LgTransitions.surface)
                {
                    triggerCollider.enabled = false;
                    return;
                }
            }

            triggerCollider.enabled = true;
        }
        
        


        /// <summary>
        /// Static and does nothing on a null guide. It clears the landing-unconscious flag and the
        /// transition. For a guide not in destruction, it also re-enables RVO and calls
        /// SetUnconscious(0, 10, false) on the warrior found by the guide's nom.
        /// </summary>
        private static void EndFakeFall(LyokoGuide lg)
        {
            if (lg != null)
            {
                DebugLogList.LogLyokoGuides(lg.nom, "EndFakeFall");

                lg.unconscious_OnLanding = false;
                lg.lgTransition = LgTransitions.none;

                if (lg.status != VirtualBuildStatus.inDestruction)
                {
                    lg.EnableRvoController(true);
                    LyokoGuerrier.GetByName(lg.nom).SetUnconscious(0, 10, false);
                }
            }
        }

        //used on LyokoGuideLG.devirtulaise + updateCheck
        public void StartMove()
        {
            // Any one of these states refuses the move silently: nested, unconscious, supersmoked,
            // paralysed mid-air or in battle. Only when none applies is the RVO controller
            // unlocked.
            if (nestedIN != null)
                return;
            if (IsUnconscious())
                return;
            if (IsSupersmoked())
                return;
            if (midAirParalysis)
                return;
            if (battleProfile.inBattle)
                return;


            rvoController.locked = false;

            DebugLyokoGuide("START MOVE");
        }

        #region transitions

        /// <summary>
        /// Returns without touching the AI when the guide is nested, in destruction or in a tower.
        /// Sea vehicles, and Carthage guides whose profile forbids it, have their AI forced off.
        /// Otherwise a disabled AI is enabled, and it searches a path only if the guide is
        /// conscious and not supersmoked; an AI that is already enabled is left as it is.
        /// </summary>
        public void TryEnableAI()
        {
            if (IsNested() || status == VirtualBuildStatus.inDestruction || inTour)
                return;
            if (lgType == LgTypes.Seav)
            {
                AI.enabled = false;
                return;
            }

            if (territoire != null && territoire.tType == TerritoireType.carthage && carthageProfile.CantEnableAI())
            {
                AI.enabled = false;
                return;
            }

            if (AI.enabled == false)
            {
                DebugLyokoGuide("EnableAI");

                AI.enabled = true;
                if (!IsUnconscious() && !IsSupersmoked())
                {
                    AI.SearchPath();
                }
            }
        }
        #endregion


        /// <summary>
        /// For the navskid, hull plus sea shield must exceed Navskid.minimumHullToAdrift; for
        /// example, HULL 3 plus SEA_SHIELD 2 gives 5, which is compared against that minimum. Other
        /// sea vehicles need HULL &gt; 0, translated guides need PV &gt; 0 and a positive replika
        /// tep, and all other guides need PV &gt; 0.
        /// </summary>
        public bool HasEnoughLifeToStartBattle()
        {
            if (vehicleProfile.IsSeaV())
            {
                if (nom.ToLower().Contains("navskid"))
                    return HULL + SEA_SHIELD >
                           Skid.Navskid.minimumHullToAdrift; //because this is a bug with navSkid controller
                else
                    return HULL > 0;
            }
            else if (IsTranslated())
            {
                return PV > 0 && ReplikaGuide.GetByLGuide(this).tep > 0;
            }
            else
            {
                return PV > 0;
            }
        }

        /// <summary>
        /// True only for "meduse" or "gardien" while their function object reports the power as in
        /// use.
        /// </summary>
        public bool IsMeduseGardienOccuper()
        {
            return (nom == "meduse" && VarG.meduseFonction.IsUsingItsPower()) ||
                   (nom == "gardien" && VarG.gardienFonction.IsUsingItsPower());
        }

        #region devirtualization

        //o attention : si un lg est invulnerable un devirt sera bug => a voir quand il y aura plus d'un guerrier invulnerable => normalement plus possible depuis q on a mit un status inDestruction sur le LG
        public void Devirtualiser(bool confirmForLyokoGuerrier = false,
            DematerOriginType dt = DematerOriginType.KILL, PreLw_DevirtType _devirtType = PreLw_DevirtType.classic)
        {
            // A translated monster is detranslated and its devirtualisation ends there.
            if (IsTranslated() && lgType == LgTypes.Monstre)
            {
                DetranslateAsMonster();
                return;
            }

            Debug.Log("devirtStep0 " + nom + ": " + DateTime.Now.Second + "s " + DateTime.Now.Millisecond + "ms");
            LyokoGuerrier lg = null;

            waitForUnReboot = false;

            // Counters rise per guide type. Warriors also look up their LyokoGuerrier, which later
            // steps use. Overv and sea-vehicle guides pass the origin dt to their vehicle, and sea
            // vehicles kill their transform tweens first.
            if (lgType == LgTypes.LyokoGuerrier)
            {
#pragma warning disable CS0618 // 'ResultManager' is obsolete: 'use new'
                Results.totalDevirtualisationLG++; 
                lg = LyokoGuerrier.GetByName(nom);
#pragma warning restore CS0618 // 'ResultManager' is obsolete: 'use new'
            }
            else if (lgType == LgTypes.Monstre)
            {
                Results.totalDevirtualisationMonstres++;
            }
            else if (lgType == LgTypes.Overv)
            {
                Debug.Log("devirtStepOV0 " + nom + ": " + DateTime.Now.Second + "s " + DateTime.Now.Millisecond + "ms");
                OverVehicle.GetByName(nom).OnGuideDemater(dt);
                Debug.Log("devirtStepOV1 " + nom + ": " + DateTime.Now.Second + "s " + DateTime.Now.Millisecond + "ms");
            }
            else if (lgType == LgTypes.Seav)
            {
                base.transform.DOKill();
                SeaVehicle.GetByName(nom).OnGuideDemater(dt);
            }

            if (nom == "aelita")
                ProgramsF.GetAByOS<PrgVisuelUHD>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).SetVisual(false, false, true);

            // Status becomes inDestruction right after these logs and before any teardown, so
            // UpdateTimer and other status-gated code ignore this guide from here on.
            Debug.Log("devirtStep1 " + nom + ": " + DateTime.Now.Second + "s " + DateTime.Now.Millisecond + "ms");
            //use this to track breaked guide behaviour
            DebugLyokoGuide("call_devirtualisation | origin = " + dt);

            //disabling possibility to run corotuine and anything on this object
            //else it become inactive but can still run corouting or be acted
            this.status = VirtualBuildStatus.inDestruction;

            //this is a security but overkill
            if (lg != null && !confirmForLyokoGuerrier && nom != "taldalor")
            {
                // A warrior devirtualised without confirmForLyokoGuerrier, other than taldalor,
                // only gets this error logged; the teardown still continues.
                Debug.LogError(
                    "devirtualisation appelée direct par un LG impossible. Passe par une fonction de type PreLW_Devirt(); ou LyokoGuerrierName.SetInDevirt(false, false, false);");
            }
            //end of security

            foreach (LyokoGuide l in liste)
            {
                // Every guide that this one supersmokes is released. The next call then releases
                // this guide's own supersmoke link.
                if (l != null && l?.supersmokedBy == this)
                {
                    Debug.Log(l.nom + " is supersmoked By  => " + l.supersmokedBy +
                              " so supersmoke will be deleted");
                    l.DeleteSupersmoke(false, true);
                }
            }

            DeleteSupersmoke(false, false); //if is supersmokedBy somebodyElse and distance to far or LG became inactive

            battleProfile.DeleteFleeBattle();

            if (IsSelected())
            {
                //is removed from interface if IsSelected() on onDestroy + keep selected unit alive
                VmapCam.instance.rtsCam.EndFollow();
            }

            if (lg != null)
            {
                // Taldalor gets a tween kill and its own demater hook. Other warriors report PV
                // and AP to OnDevirt and are forced out of any vehicle.
                if (nom == "taldalor")
                {
                    transform.DOKill();
                    VarG.taldalorFonction.OnGuideDemater(dt);
                }
                else
                {
                    lg.OnDevirt(PV, battleProfile.AP);
                    if (vehicleProfile.current != null)
                        vehicleProfile.GetOut_Vehicle(true, true, true);
                }

                //fantom force destroy must remove all to prevent null when frame is paused
                //& sequence rules won't end up
                if (diffVirtInfo_lastVirt.Contains(this))
                    diffVirtInfo_lastVirt.Remove(this);
            }

            if (_devirtType == PreLw_DevirtType.chute ||
                _devirtType == PreLw_DevirtType.tunnel)
            {
                // For chute or tunnel devirts, the nested guides are copied before Degrouper runs,
                // so the loop does not read nestedLG afterwards. Each copied guide then goes
                // through the same kind of devirt: warriors through PreLW_Devirt, the others
                // recursively through Devirtualiser with KILL.
                var lgList = new List<LyokoGuide>();
                foreach (var v in nestedLG)
                {
                    lgList.Add(v);
                }
                
                Grouping.Degrouper(this, true);

                foreach (var vv in lgList)
                {
                    if (vv.lgType == LgTypes.LyokoGuerrier)
                        vv.PreLW_Devirt(_devirtType);
                    else
                        vv.Devirtualiser(false, DematerOriginType.KILL, _devirtType);
                }
            }
            else
            {
               Grouping.Degrouper(this, true);
            }

            // Timers stop, the proximity list is cleared and all DOTween tweens targeting this
            // object are killed before the GameObject is deactivated.
            T_Superspeed
                .Stop(); //superspeed time is different from simple idle battle/patrol time (vehicleSPeedStop is only targeted to mvt speed like map starter)
            T_regainPV.Stop(); //if user remat car travel time is not agreagate from 0 invuln to 100% HP
            listeEntitiesProx.Clear();

            DOTween.Kill(this);

            if (!RAZ.restarting && status == VirtualBuildStatus.notCreated)
                MSG.AffCriticalInfo(
                    "devirt called twice on " + nomTraduit +
                    ", its build status is already 'not created' - something has been bypassed");

            if (nom == "gardien" && !T_chute.IsRunning())
            {
                // Unless it is falling, the gardien's Vmap object moves up one level in the
                // hierarchy and plays the disappear animation.
                VmapObject.transform.SetParent(VmapObject.transform.parent.parent);
                VmapObject.GetComponent<Animator>().Play("sphereGuardian_Disappear");
            }

            // The disappearance coroutine starts only while the object is active, and any previous
            // run of it is stopped first.
            if (gameObject.activeSelf)
            {
                if (animDisparitionCC != null)
                    StopCoroutine(animDisparitionCC);
                animDisparitionCC = StartCoroutine(CoroutineAnimDisparition());
            }


            //reset pos for gardian : fix a gardian bug (remanence of shift position of its main object)
            gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);

            gameObject.SetActive(false);

            OnMouseExitRaycast();

            // Gravity is switched off, any fall is cancelled and superspeed goes back to 100 after
            // deactivation, so no fall or speed state outlives the guide.
            rvoController
                .SetGravity(false); //for some lg (a3,etching,blocks) guide don't go to guide status = create -> break
            CancelChute();

            SetSuperspeed(100f);


            // Map centring on this object stops, and its com card window closes if it has one.
            ProgramsF.GetAByOS<PrgVMap>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).StopCentrageFor(gameObject);
            if (HasComCard())
                Programs.PrgComCarte.GetCCByID(Programs.PrgComCarte.Identifier(nom)).CloseWin();


            // The meduse capture state resets when this guide is the warrior that meduse has
            // captured.
            if (VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw == LyokoGuerrier.GetByName(nom))
                VarG.meduseFonction.RAZ();


            // Each special guide resets its shared function object, and meduse also destroys its
            // child NoVirtZone. For a clone, the cloning program window closes.
            if (nom == "meduse")
            {
                VarG.meduseFonction.RAZ();
                if (GetComponentInChildren<NoVirtZone>(true))
                    Destroy(GetComponentInChildren<NoVirtZone>(true).gameObject);
            }
            else if (nom == "gardien")
            {
                VarG.gardienFonction.RAZ();
            }
            else if (nom == "kolosse")
            {
                VarG.kolosseFonction.RAZ();
            }
            else if (nom == "cytato")
            {
                VarG.cytatoFonction.RAZ();
            }
            else if (nom == "clone")
            {
                ProgramsF.GetAByOS<Programs.PrgClonageLG>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).CloseWin();
            }

            // The guide is removed from every CombatScene and from the global liste before its
            // battle ends.
            foreach (CombatScene b in CombatScene.liste)
            {
                b.utilities.FixRemove(this);
            }

            liste.Remove(this);


            polymorphisme = "";
            cloneFrom = "";

            midAirParalysis = false;

            EndBattle(idUnique);


            skidPodProfile.OnDevirt();

            if (TerritoireCarthage.carthageInterfaceUser == this)
                TerritoireCarthage.carthageInterfaceUser = null;

            // The fall timer stops, and an attackTower order is stopped as well.
            T_chute.Stop();
            //si à la fin de sa chute il doit detruire une tour, il le fait et passe sa order à nothing
            orderProfile.StopOrder(LyokoOrder.attackTower);


            if (carthageProfile.mazeTarget != null)
            {
                Destroy(carthageProfile.mazeTarget);
            }


            DeleteChildFx(FxType.none, true);

            if (lg != null)
            {
                ProgramsF.GetA_SC<Programs.PrgTransition>().OnLwGuideDestroyed(lg);
            }

            // notCreated is set only after every cleanup step. The AI is then frozen before the
            // GameObject is destroyed.
            status = VirtualBuildStatus.notCreated;

            AI.canMove = false;
            AI.canSearch = false;

            DebugLyokoGuide("devirt_ended");


            //end virt
            Destroy(gameObject);
        }

        #endregion

        /// <summary>
        /// Restores ground physics before starting the fall: RVO is back on, flying mode is off and
        /// gravity is on. The transition is reset to none first, because ConfirmerChute refuses to
        /// start while IsInTransition() is true.
        /// </summary>
        public void DropDive()
        {
            DebugLyokoGuide("DropDive");

            EnableRvoController(true);
            SetFlyingMode(false);

            rvoController.SetGravity(true);

            lgTransition = LgTransitions.none;

            ConfirmerChute();
        }

        /// <summary>
        /// Iterates backwards so that removing an entry does not shift entries still to be visited.
        /// For example, in [a, null, b] index 1 is removed and index 0 is checked next.
        /// </summary>
        private void ClearNullInProximityList()
        {
            if (listeEntitiesProx.Count > 0)
            {
                for (int i = listeEntitiesProx.Count - 1; i >= 0; i--)
                {
                    if (listeEntitiesProx[i] == null)
                    {
                        listeEntitiesProx.Remove(listeEntitiesProx[i]);
                    }
                }
            }
        }

        #region falling and chute

        /// <summary>
        /// Starts a fall. It is refused while carried, nested, in transition, already falling,
        /// during draining or landing orders, for taldalor, or while the guide is unconscious on
        /// landing.
        /// </summary>
        public void ConfirmerChute()
        {
            if (
                vehicleProfile.inTransporteur ||
                T_chute.IsRunning() ||
                nestedIN != null ||
                IsInTransition() ||
                orderProfile.savedOrder == LyokoOrder.drainCore ||
                orderProfile.savedOrder == LyokoOrder.drainSkidInGarage ||
                orderProfile.savedOrder == LyokoOrder.landNested ||
                nom == "taldalor" ||
                unconscious_OnLanding
            )
            {
                return; //cause too freaking lot of bug and cinematic lost control of guide
            }


            DebugLyokoGuide("try confirm fall");


            // If the camera follows this guide, the objective line is cleared.
            if (VmapCam.instance.rtsCam.FollowTarget == transform)
                AbstractVirtualWorld.objectiveLine.SetNull();


            StopMove(false, false);

            if (nom == "meduse")
                VarG.meduseFonction.StopPower();

            // The fall FX is handled only for warriors that have a fall FX object, and any pending
            // FX coroutine is stopped before a new one starts.
            if (lgType == LgTypes.LyokoGuerrier && fx_BlipChute != null)
            {
                if (FallFXMadeVisibleCC != null)
                    StopCoroutine(FallFXMadeVisibleCC);
                // No fall FX when walkable ground lies underneath outside Carthage, or for taldalor.
                // Otherwise the FX is hidden and shown after a 1.5 s delay.
                if (nom == "taldalor" || (GetTerritoire() != VarG.carthage && HasWalkablePathUnderneath(true)))
                {
                    if (fx_BlipChute.activeSelf)
                        fx_BlipChute.SetActive(false);

                    DebugLogList.LogLyokoGuides(nom,
                        " chute sans FX - active " + fx_BlipChute.activeSelf + " / groundDistance " +
                        rvoController.GetFloorDistance());
                }

                else
                {
                    fx_BlipChute.SetActive(false);
                    FallFXMadeVisibleCC = StartCoroutine(FallFXMadeVisible(1.5f));
                    DebugLogList.LogLyokoGuides(nom, " chute avec FX - active " + fx_BlipChute.activeSelf +
                                                     " / groundDistance " + rvoController.GetFloorDistance() +
                                                     " / fx appearence delayed of 1s");
                }
            }


            // The fall timer starts before the AI is disabled. T_chute.IsRunning() is what
            // UpdateTimer, EndFakeFall's callers and the objective checks read as "falling".
            T_chute.Start();


            DisableAI();
        }

        #endregion
        
        /// <summary>
        /// Read-only pass-through to towerProfile.
        /// </summary>
        public int univID_accessibleTower
        {
            get { return towerProfile.univID_accessibleTower; }
        }



        /// <summary>
        /// True only when Skidbladnir is materialised and its guide lies within 50 units. dbgMsg
        /// only adds logs and never changes the result. For example, a distance of 49.9 returns
        /// true and 50 returns false.
        /// </summary>
        public bool HasSkidProximity(bool dbgMsg = false)
        {
            if (dbgMsg && !Skidbladnir.instance.IsMater())
                Debug.Log("HasSkidProximity : false");
            if (!Skidbladnir.instance.IsMater())
                return false;
            if (dbgMsg)
            {
                if (Vector3.Distance(this.transform.position, Skidbladnir.instance.GetGuide().transform.position) < 50f)
                    Debug.Log("HasSkidProximity : true");
                else
                {
                    Debug.Log("HasSkidProximity : false");
                }
            }

            return Vector3.Distance(this.transform.position, Skidbladnir.instance.GetGuide().transform.position) < 50;
        }
    }
}
