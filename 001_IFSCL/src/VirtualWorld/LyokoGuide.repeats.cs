/*
 * Runs a Lyoko guide's interface actions and its per-frame update. DoInterfaceAction first handles
 * the actions that apply to the accessible tower while the guide is inside it, and sends every
 * other code to a second switch that covers data retrieval and Carthage data flux requests.
 * RealTimeCallback refreshes the guide's motion state and supersmoke link, then runs the profile
 * checks, the order checks and the objective-following logic that moves the guide between towers,
 * territories and Carthage tunnels. SetSupersmoker records who supersmokes this guide and updates
 * the grouping links and the shared supersmoke flag.
 */
using System;
using System.Collections.Generic;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using Pathfinding.RVO;
using UnityEngine;
using UnityEngine.UI;
using Pathfinding;
using DG.Tweening;
using JetBrains.Annotations;
using UnityEngine.Rendering.Universal;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace IFSCL.VirtualWorld
{
    /// <summary>
    ///     Gestion des LyokoGuides
    /// </summary>
    public partial class LyokoGuide : LyokoElement
    {
        /// <summary>
        /// Each branch inside a tower returns early, so only codes the tower switch does not list
        /// (for example retrieveData) reach the generic switch below, which sets
        /// currentActionInterface before it branches.
        /// </summary>
        public void DoInterfaceAction(ActionInterface code)
        {
            if (inTour)
            {
                if (univID_accessibleTower == -1) Debug.LogError("shutdown");
                // The accessible tower is looked up by its universe ID; if it is blocked, a blue
                // message is shown on the CA OS and no action runs.
                Tour tower = Tour.GetByUniverseID(univID_accessibleTower, null, true);
                if (tower.IsBlocked())
                {
                    MSG.AffMultiple("h", OSTarget.CA, MSGcolor.blue);
                    return;
                }

                switch (code)
                {
                    case ActionInterface.decypherJournal:
                        // Decryption starts only if the CA journal program accepts this tower;
                        // when it does not, currentActionInterface keeps its previous value.
                        if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.CA).CanDecypher(tower))
                        {
                            currentActionInterface = code;
                            TowerInterior3D.Action_startDecyphering();
                        }
                        return;
                    case ActionInterface.earthCode:
                        currentActionInterface = code;
                        tower.SendEarthCode();
                        return;
                    case ActionInterface.codeLyoko:
                        // This guard keeps the code Lyoko sequence from being restarted while it
                        // is already the current action.
                        if (currentActionInterface != ActionInterface.codeLyoko)
                        {
                            currentActionInterface = code;
                            TowerInterior3D.Action_startCodeLyoko();
                        }
                        return;
                    case ActionInterface.activateTower:
                        // Activation checks the guide's own territory type, not the tower's, and
                        // then activates the tower for the XANA camp.
                        if (GetTerritoire().tType == TerritoireType.surface)
                        {
                            currentActionInterface = code;
                            tower.GetTerritoire().ActivateTower(true, tower, Camp.XANA, false);
                        }
                        return;
                }
            }

            // This assignment also runs for codes that fall into the default case, so the field
            // changes even when nothing else happens.
            currentActionInterface = code;
            switch (code)
            {
                default:
                    return;
                case ActionInterface.retrieveData:
                {
                    bool dataRetrieved = false;
                    // Every retrieval path needs the SC transition program to be able to execute;
                    // otherwise the code only updates the current action.
                    if (ProgramsF.GetAByOS<PrgTransition>(OSTarget.SC).CanExecute(true))
                    {
                        // Paths are tried in this order: Carthage interface user, then data being
                        // erased in front of the guide, then the tower holding the data sphere,
                        // and only then the red error message.
                        if (TerritoireCarthage.carthageInterfaceUser == this)
                            ProgramsF.GetAByOS<PrgCarthageDataFlux>(OSTarget.CA).StartFlux(DataFluxConfig.retrieveData);
                        else if (inTour && LyokoGuerrierUtils.IsThereInFrontAndErasing(GetSuperc()))
                            TowerInterior3D.Action_dataErased();
                        else if (inTour && AbstractVirtualWorld.instance.dataSphereTowerID == univID_accessibleTower)
                        {
                            dataRetrieved = true;
                            TowerInterior3D.Action_startDataRetrieval();
                        }
                        else
                            MSG.AffMultiple("isDockedToTower", OSTarget.SC, MSGcolor.red);

                        // The transition program is opened only after a retrieval has actually
                        // started, and only if it is not already open.
                        if (dataRetrieved && !ProgramsF.GetA_SC<PrgTransition>().IsOpen(false))
                            ProgramsF.GetA_SC<PrgTransition>().Execution(false, true);
                    }
                    return;
                }
                // Only the guide registered as the Carthage interface user can start the flux
                // here, and with the same flux configuration as the next case.
                case ActionInterface.getMaterCode:
                    if (TerritoireCarthage.carthageInterfaceUser == this)
                        ProgramsF.GetAByOS<PrgCarthageDataFlux>(OSTarget.CA).StartFlux(DataFluxConfig.increaseVehicleRegen);
                    return;
                case ActionInterface.increaseVehicleRegen:
                    if (TerritoireCarthage.carthageInterfaceUser == this)
                        ProgramsF.GetAByOS<PrgCarthageDataFlux>(OSTarget.CA).StartFlux(DataFluxConfig.increaseVehicleRegen);
                    return;
            }
        }

        #region RealTimeCallback

        public void RealTimeCallback() {
            // The update is skipped during pre-devirtualisation and while the build status is
            // anything other than ok.
            if (PreLW_Devirt_Started) return;
            if (status != VirtualBuildStatus.ok) return;

            REF_prevPosition1 = AI.GetPrevPosition1();
            REF_prevPosition2 = AI.GetPrevPosition2();
            // The jump state is held for as long as the AI crosses an off-mesh link, and is turned
            // back into surface as soon as the link ends.
            if (AI.traversingOffMeshLink) lgTransition = LgTransitions.JumpTransitionConst;
            else if (lgTransition == LgTransitions.JumpTransitionConst)
                lgTransition = LgTransitions.surface;

            CheckInsideDestructionRadius();

            // Because && binds tighter than ||, the last term means "nested inside a Seav"; any of
            // these states forces isMoving to false.
            if (T_chute.IsRunning() || skidPodProfile.HasCurrentPod() || vehicleProfile.inTransporteur ||
                lgTransition == LgTransitions.waitInElevator || vehicleProfile.inNavskid ||
                vehicleProfile.inSkidbladnirCockpit || inTour || IsNested() && nestedIN.lgType == LgTypes.Seav)
                isMoving = false;
            else
            {
                // If reading the RVO velocity throws, an error is logged and isMoving keeps its
                // value from the previous frame.
                try {
                    isMoving = !IsInTransition() && rvoController.velocity != Vector3.zero;
                }
                catch
                {
                    Debug.LogError("softwareInstallInProgress" + nom);
                }
                if (!isMoving && !IsInTransition())
                    isMoving = !(Vector3.Distance(latestPosition, transform.position) == 110);
            }

            if (supersmokedBy != null)
            {
                if (supersmokedBy.T_chute.IsRunning() || supersmokedBy == null || ReferenceEquals(supersmokedBy, null) ||
                    supersmokedBy.status == VirtualBuildStatus.inCreation) DeleteSupersmoke(false, true);
            }

            // A nested guide takes its container's tunnel, so Carthage checks treat both as being
            // in the same place.
            if (IsNested())
                carthageProfile.insideTunnel = nestedIN.carthageProfile.insideTunnel;

            //----------------------------- ORDERS -------------------
            //UNRESOLVED ATTACK ? 
            if (orderProfile.savedOrder == LyokoOrder.attackKey && !TaldalorFonctions.GameIsPaused())
            {
                // A zero time span means no order has been recorded; after more than 1146 seconds
                // (19.1 × 60), the pending attack is saved again with -1 and a new tag.
                if (orderProfile.GetTimeSinceLastOrder() != TimeSpan.Zero && orderProfile.GetTimeSpanSinceLastOrder().TotalSeconds > 19.1 * 60)
                    orderProfile.Save(LyokoOrder.attackKey, -1, "lastAttackNotResolved");
            }

            //ARENE TO MAZE TO ARENA .. TO NEXT FIGHT
            if (orderProfile.savedOrder == LyokoOrder.drainSkidInGarage && nestedLG.Count == 0 &&
                !LyokoGuideUtilities.AreAnySupersmokedAlive()) orderProfile.Save(LyokoOrder.nothing, -1, " MazeToArena");

            // Speed, HP regain, superspeed and visuals are updated before the radius and proximity
            // checks that rely on them.
            AutoSet_AiSpeed();
            UpdateRegainHP();
            if (lgType == LgTypes.LyokoGuerrier && T_Superspeed.IsRunning()) UpdateSuperspeedValues();
            UpdateVisual();
            // Path smoothing is turned off only inside Carthage outside the maze.
            if (simpleSmoothModifier) simpleSmoothModifier.enabled = GetTerritoire() != VarG.carthage || carthageProfile.cPos == CarthagePos.maze;
            if (GetTerritoire() == VarG.carthage && carthageProfile.cPos == CarthagePos.maze)
            {
                // The maze uses a smaller avoidance radius, and gravity is switched off unless a
                // fall is running.
                rvoController.radius = 608;
                if (!T_chute.IsRunning()) rvoController.SetGravity(false);
            }
            else
            {
                // Outside the maze the larger radius applies, and nested guides have gravity
                // switched off.
                rvoController.radius = 1168;
                if (IsNested()) rvoController.SetGravity(false);
            }

            ProximityTest();

            #region CARTHAGE PROFILE INTERACTIONS

            carthageProfile.CheckObjectives_Part0();
            towerProfile.CheckTowerFowInteraction(camp);

            #endregion

            #region TOWER PROFILE INTERACTIONS

            towerProfile.CheckInteractions();

            towerProfile.MergeKeyFragment();

            #endregion

            #region Orders

            // Continuous orders run first, then collisions, then the checks that end an order on
            // arrival, so arrival sees any position or state those steps changed.
            orderProfile.CheckOrdersContinuous(this);

            LyokoGuideCollideManager.DoCollide_Check(this);

            orderProfile.CheckOrdersEndsWhenArrived(camp, battleProfile.inBattle, nestedIN != null,
                vehicleProfile.inTransporteur, this);
            #endregion

            // With Unity objects, == null is true for a destroyed target while ReferenceEquals is
            // not, so this catches a target that was destroyed but is still referenced.
            if (AI.AI_Setter.target == null && !ReferenceEquals(AI.AI_Setter.target, null))
            {
                StopMove(false);
                AI.AI_Setter.target = null;
            }


            // An objective marked as a guide but carrying no LyokoGuide component is dropped and
            // movement stops.
            if (objectif != null && objectif.elementType == ElementTypes.LyokoGuide)
                if (objectif.GetComponent<LyokoGuide>() == null)
                {
                    DebugLogList.LogLyokoGuides(nom,"SENTENCE ID : ");
                    objectif = null;
                    StopMove(false);
                }

			//TERRITORIES CHANGES
			if (!battleProfile.inBattle && objectif != null && nestedIN == null) {
				// The block runs only outside battle, when not nested and with an objective set;
				// guide objectives are followed across territories and towers.
				if (objectif.elementType == ElementTypes.LyokoGuide) {
					LyokoGuide targetGuide = objectif.GetComponent<LyokoGuide>();
					// On two different surface territories, the guide heads for tower 0 or tower
					// 1, whichever has a passage name equal to the target territory's name, or
					// drops the objective if neither does; any other alternate objective except
					// the embarking pod entrance is removed.
					if (targetGuide.status != VirtualBuildStatus.disparu && targetGuide != null) {
						//FOLLOW ON ICEBERG
						if (GetTerritoire().tType == TerritoireType.surface && targetGuide.GetTerritoire() !=
						    GetTerritoire() && targetGuide.GetTerritoire().tType == TerritoireType.surface) {
							//FOLLOW A TRANSITION
							if (objectifALT == null)
								if (GetTerritoire().towerList[0].GetPassageNom() == targetGuide.GetTerritoire().GetNom())
									SetObjectif(GetTerritoire().towerList[0]);
								else if (GetTerritoire().towerList[1].GetPassageNom() == targetGuide.GetTerritoire().GetNom())
									SetObjectif(GetTerritoire().towerList[1]);
								else
									DeleteObjectif();
						}
						else if (objectifALT != null && objectifALT != VarG.carthageParam.embarkingPod_entrance)
							DeleteObjectifAlternatif();

						//FOLLOW A GUIDE IN TOWER
						if (lgType == LgTypes.LyokoGuerrier || lgType == LgTypes.Monstre || lgType == LgTypes.Overv ||
						    nom == "overboard")
							if (status == VirtualBuildStatus.chargement)
							{
								// The guide leaves its tower when the target is in another
								// territory, is not in a tower (checked through its parent if
								// nested), or is in a different tower.
								if ((inTour && objectifALT == null) && !IsInTransition()) //REMOVE TOWER VISIT
									if (targetGuide.GetTerritoire() != GetTerritoire() ||
									    !targetGuide.GetParentIfNested().inTour ||
									    targetGuide.univID_accessibleTower != univID_accessibleTower)
									{
										towerProfile.UseMegaTower_LeaveCurrentPoint_Start(false);
										Debug.Log(" | XYZloc: " + objectif.nom);
									}

								//Start Tour !
								if (targetGuide.GetTerritoire() == GetTerritoire() && targetGuide.inTour && !inTour &&
								    targetGuide.univID_accessibleTower == univID_accessibleTower && !IsInTransition())
								{
									// The guide enters the target's tower only when both are in
									// the same territory with the same tower ID, and this guide is
									// outside it and not in transition.
									StopMove(false, true);
									towerProfile.SetUsingMegaTower(true, false, true);
								}
							}

						//Carthage Extremity Switch
						if (targetGuide.GetTerritoire() == GetTerritoire() == (VarG.carthage != null) &&
						    lgTransition == LgTransitions.territoire && status == VirtualBuildStatus.ok)
							carthageProfile.UpdateCarthageSpecials(targetGuide);
					}
					else if (lgType != LgTypes.LyokoGuerrier) DeleteObjectifAlternatif(true);

					// Monsters skip alternate objective handling; it needs the ok status.
					if (objectifALT != null && lgType != LgTypes.Monstre && status == VirtualBuildStatus.ok)
					{
						if (objectifALT.elementType == ElementTypes.Tour)
						{
							Tour tourAlt = objectifALT.GetComponent<Tour>();
							// A tower counts as reached when its transform is reached or when the
							// guide is already inside it. Inside, the guide changes territory and
							// drops the alternate; outside, it stops and starts using the tower.
							if (IsTargetReached(objectifALT.transform) || inTour && tourAlt.inUniverseID == univID_accessibleTower)
							{
								Debug.Log(nom + " while offer adds " + objectif.nom);
								Debug.Log(nom + " Poursuite AI ALT " + objectifALT.nom);
								if (!IsInTransition())
									if (inTour)
									{
										ChangerTerritoire(true, false);
										DeleteObjectifAlternatif(true);
									}
									else
									{
										StopMove(false);
										towerProfile.SetUsingMegaTower(false);
									}
							}
						}

						//AI TRANSITIONS GENERALE 
						if (objectifALT != null && (objectifALT.elementType == ElementTypes.TunnelForest ||
						                         objectifALT.elementType == ElementTypes.TunnelMountain ||
						                         objectifALT.elementType == ElementTypes.TunnelDesert ||
						                         objectifALT.elementType == ElementTypes.TunnelIce))
							if (IsTargetReached(objectifALT.transform) &&
							    carthageProfile.HasTunnelProximity() == objectifALT.GetComponent<CarthageTunnelElement>() &&
							    !IsInTransition() && carthageProfile.insideTunnel == null &&
							    objectifALT.GetComponent<CarthageTunnelElement>().openCloseStatus ==
							    OpenCloseStatus.maintenanceOperational)
							{
								// A tunnel is taken only when it is reached, is the tunnel the
								// guide is near, the guide is not already in a tunnel or in
								// transition, and the tunnel is operational.
								ChangerTerritoire(false, true, objectifALT.GetComponent<CarthageTunnelElement>());
								DeleteObjectifAlternatif(true);
							}
					}
				}
				else
				{
					//mechanical objective
					carthageProfile.CheckObjectives();
					// A surfer is moved over the sea only once the guide stands at its closest
					// jump point and the warrior named in the order is nested in it.
					skidPodProfile.CheckObjectives();
					if (orderProfile.savedOrder == LyokoOrder.catchSurferMono && closestJump != null
					    && objectif == closestJump && IsTargetReached(objectif.transform)
					    && LyokoGuerrier.IsLyokoGuerrier(orderProfile.savedOrderStringValue)
					    && nestedLG.Contains(GetByName(orderProfile.savedOrderStringValue)))
						MoveSupersmokedOverSea(GetByName(orderProfile.savedOrderStringValue));
					// The dome move uses the same jump point check, but it is skipped while a fall
					// runs.
					if (orderProfile.savedOrder == LyokoOrder.attackDomeVoid && !T_chute.IsRunning() && closestJump != null
					    && objectif == closestJump && IsTargetReached(objectif.transform))
						MoveInHubDome();
				}

				// These updates run for every objective type, guide or not, while the outer
				// conditions hold.
				carthageProfile.UpdateCarthageObjectives();
				skidPodProfile.UpdateCurrentPod();
			}

			//TRANSITIONS CARTHAGE
			if (!battleProfile.inBattle && objectif != null && objectif.elementType == ElementTypes.LyokoGuide)
			{
				// Carthage posture is copied from the followed guide's position.
				LyokoGuide targetGuide = objectif.GetComponent<LyokoGuide>();
				if (GetTerritoire() == targetGuide.GetTerritoire() == (VarG.carthage != null))
					carthageProfile.UpdateCarthagePosture(targetGuide.carthageProfile.cPos);
			}

			// The Carthage objective is refreshed near the garage skid entry only if it is not
			// already inside the garage skid.
			if (!battleProfile.inBattle && objectif != null && carthageProfile.carthageObjective != null &&
			    !carthageProfile.carthageObjective.isInsideGarageSkid && carthageProfile.IsCloseToGarageSkidEntry())
	            carthageProfile.UpdateCarthageObjective(carthageProfile.carthageObjective);
        }

        #endregion

        /// <summary>
        /// The order matters: the field is set before the callback and the grouping link, and the
        /// global supersmoke flag is recomputed last so that it includes this guide.
        /// </summary>
        public void SetSupersmoker(LyokoGuide _guideSupersmoker)
        {
            DebugLogList.LogLyokoGuides(nom,"elevatorDoor_AlreadyInUse");
            supersmokedBy = _guideSupersmoker;
            OnSetSupersmoked();
            Grouping.MapLinkGuides(_guideSupersmoker, this, false);
            LyokoGuideUtilities.UpdateIsThereSupersmoked();
        }

    }
}
