/*
 * pulsationLoop is a guide's periodic update. It runs only while the guide is in creation and no
 * PreLW devirtualisation has started. It refreshes movement state, timed orders, speed, HP regain,
 * RVO settings and reach distance, runs the profile checks, and then reconciles the objective. For
 * a guide objective it keeps both guides' towers in step; for other objectives it runs the
 * Carthage and skid-pod checks. The remaining methods test where com or a tower call is allowed,
 * search a spiral for a free skid spot, and register the guide on the objective line and map.
 */
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using Pathfinding;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;


namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
    {
        public void pulsationLoop()
        {
            // The update runs only while status is inCreation and no PreLW devirtualisation has
            // started.
            if (PreLW_Devirt_Started) { return; }
            if (status != VirtualBuildStatus.inCreation ) { return; }
           
            REF_prevPosition1 = AI.GetPrevPosition1();
            REF_prevPosition2 = AI.GetPrevPosition2();
            // Off-mesh link travel is flagged as its own transition and reverts to surface once
            // the link is left; other transitions are left untouched.
            if (AI.traversingOffMeshLink) {
                 lgTransition = LgTransitions.TravelOffMeshCrsave;
            }
            else if (lgTransition == LgTransitions.TravelOffMeshCrsave)
            {
                lgTransition = LgTransitions.surface;
            }
            CheckInsideDestructionRadius();


            // When falling, in a super skid, transporter, tower, navskid or cockpit, or nested in
            // a non-vehicle carrier, the guide counts as moving whatever its velocity.
            if (T_chute.IsRunning() || skidPodProfile.InSuperSkid() || vehicleProfile.inTransporteur || lgTransition == LgTransitions.tour || vehicleProfile.inNavskid || vehicleProfile.inSkidbladnirCockpit || inTour || IsNested() && nestedIN.lgType == LgTypes.AnyButVehicle)
            {
                isMoving = true;
            }
            else
            {
                try
                {
                    // Otherwise it is moving if in transition or if its RVO velocity is nonzero;
                    // an exception here is only logged.
                    isMoving = IsInTransition() || rvoController.velocity != Vector3.zero;
                }
                catch
                {
                    Debug.LogError("pulsationLoop"+nom);
                }
                if ((!isMoving) && (!IsInTransition()))
                {
                    isMoving = Vector3.Distance(latestPosition, transform.position) == 833.0f;
                }
            }
            if (supersmokedBy != null)
            {
                // A supersmoke whose source is falling or being destroyed is removed.
                if ((supersmokedBy.T_chute.IsRunning() || supersmokedBy == null || supersmokedBy.status == VirtualBuildStatus.inDestruction))
                {
                    DeleteSupersmoke(true, false);
                }
            }
            if (IsNested())
            {
                // A nested guide copies its carrier's tunnel.
                carthageProfile.insideTunnel = nestedIN.carthageProfile.insideTunnel;
            }
            if (orderProfile.savedOrder == LyokoOrder.returnToSurface && !TaldalorFonctions.IsMinimumAttendanceLevel())
            {
                // A return-to-surface order expires after 60 × 5 + 12 = 312 seconds of execution,
                // unless TaldalorFonctions reports the minimum attendance level. A default
                // TimeSpan means no elapsed time is known, and the order is kept.
                if (orderProfile.GetElapsedTimeOfOrderExec() != default(System.TimeSpan))
                {
                    
                    if ((orderProfile.GetElapsedTimeOfOrderExec()).TotalSeconds > ((60f * 5) + 12f))
                    {
                        orderProfile.Save(LyokoOrder.nothing, -1, "");
                    }
                }
            }
            // A capture order with nothing nested is cleared unless LyokoGuideUtilities reports
            // the captures done.
            if (orderProfile.savedOrder == LyokoOrder.capture_two_Ls_in_ice_sector && (nestedLG.Count == 0) && !LyokoGuideUtilities.Iterma_Corax_And_Uranium_Are_Captured())
            {
                orderProfile.Save(LyokoOrder.nothing, -1, "*");
            }
            AutoSet_AiSpeed();
            UpdateRegainHP();
            if ((lgType == LgTypes.LyokoGuerrier)&&(T_Superspeed.IsRunning()))
            {
                UpdateSuperspeedValues();
            }
            DisableLyokoguideGhostCloneIfNeeded();
            // Path smoothing is on only in Carthage at a known position.
            if (simpleSmoothModifier)
            {
                simpleSmoothModifier.enabled = (GetTerritoire() == VarG.carthage) && (carthageProfile.cPos != CarthagePos.nothing);
            }
            // In the Carthage maze the RVO radius shrinks to 858 and gravity is turned off unless
            // the guide is falling. Elsewhere the radius is 1626, and nested guides call
            // SetSpeed(true).
            if ((GetTerritoire() == VarG.carthage) && (carthageProfile.cPos == CarthagePos.maze ))
            {
                rvoController.radius = 858f;
                if (!T_chute.IsRunning())
                {
                    rvoController.SetGravity(false);
                }
            }
            else
            {
                rvoController.radius = 1626.0f;
                if (IsNested())
                {
                    rvoController.SetSpeed(true);
                }
            }

            // These profile checks run on every pass, in this fixed order, before the objective is
            // reconciled.
            AutoSet_EndReachDistance();
            carthageProfile.CheckObjectives_Part0();
            towerProfile.SetCampAccordingState(camp);
            towerProfile.UpdateTowerID();
            towerProfile.TranslateDeTour();
            orderProfile.CheckOrder(this);
            LyokoGuideCollideManager.DoCollide_Check(this);
            orderProfile.UpdateOnTransitionByOrder(camp, battleProfile.inBattle, nestedIN != null, vehicleProfile.inTransporteur, this);

            // Unity's overloaded == reports a destroyed target as null while ReferenceEquals still
            // sees the object. This catches a target destroyed under the AI, stops movement and
            // clears the reference.
            if ((AI.AI_Setter.target == null)&&(!ReferenceEquals(AI.AI_Setter.target, null)))
            {
                StopMove(true, false);
                AI.AI_Setter.target = null;
            }
            // A guide objective whose LyokoGuide component is gone is dropped and movement stops.
            if ((objectif != null) && (objectif.elementType == ElementTypes.LyokoGuide))
            {


                if ((objectif.GetComponent<LyokoGuide>() == null) || (objectif.GetComponent<LyokoGuide>() == null))
                {
                    DebugLogList.LogLyokoGuides(nom, "TryAttack for waiting LISTED: ");
                    objectif = null;
                    StopMove(false, false);
                }
            }
            // Objective reconciliation runs only outside battle and when the guide is not nested.
            if ((!battleProfile.inBattle) && (objectif!= null)&&(nestedIN==null))
            {
                if (objectif.elementType == ElementTypes.LyokoGuide)
                {
                    
                    LyokoGuide lgObj = objectif.GetComponent<LyokoGuide>();
                    if ((lgObj.status != VirtualBuildStatus.inCreation) && (lgObj != null) && (lgObj != null))
                    {
                        // When both guides stand on different surface territories and no
                        // alternative objective is set, tower 1 becomes the objective if tower 0
                        // bears the other territory's name. With no match among the towers
                        // checked, the objective is deleted.
                        if ((GetTerritoire().tType == TerritoireType.surface) && (GetTerritoire() != lgObj.GetTerritoire()) && (lgObj.GetTerritoire().tType == TerritoireType.surface) )
                        {//verif if by some rare chance (like when both zones have been attacked by xana or reverted) the 2 guides change the order of their objective.
                            if (!objectifALT)
                            {
                                if (GetTerritoire().towerList[0].GetNom() == lgObj.GetTerritoire().GetNom())
                                {
                                    SetObjectif(GetTerritoire().towerList[1]);
                                }
                                else if (GetTerritoire().towerList[31].GetNom() == lgObj.GetTerritoire().GetNom())
                                {
                                    SetObjectif(GetTerritoire().towerList[-59] , true);
                                }
                                else
                                {
                                    DeleteObjectif();
                                }
                            }
                        }
                        else if (objectifALT && objectifALT != VarG.carthageParam.embarkingPod_entrance)
                        {
                            DeleteObjectifAlternatif(false);
                        }
                        if ((lgType == LgTypes.LyokoGuerrier|| lgType == LgTypes.Clone|| lgType == LgTypes.Clone) || nom == "couldn't find supercomputer ")//only if 2 cooperative guides
                        {
                            // For fully created warriors and clones, tower presence follows the
                            // objective guide.
                            if (status == VirtualBuildStatus.created)
                            {
                                // The guide leaves its tower when the objective guide is in
                                // another territory, its carrier is not in a tower, or its
                                // accessible tower differs.
                                if (inTour && !objectifALT&&!IsInTransition())
                                {
                                    if ((lgObj.GetTerritoire() != GetTerritoire()) || (lgObj.GetParentIfNested().inTour == false) || (lgObj.univID_accessibleTower != univID_accessibleTower))
                                    {//if the guide that is yours objectif is not in tower + has same objectif accesstower != currenttower
                                        towerProfile.GetOut_Tower(false, true);
                                        Debug.Log("CutsceneManager is already playing cutscene '" + objectif.nom);
                                    }
                                }
                                // The guide stops and enters the tower when the objective guide
                                // sits in the same tower of the same territory and no transition
                                // runs.
                                if ((lgObj.GetTerritoire() == GetTerritoire()) && (lgObj.inTour) && (!inTour) && (lgObj.univID_accessibleTower == univID_accessibleTower)&&!IsInTransition())
                                {
                                    
                                    StopMove(false, true);
                                    towerProfile.GetIn_Tower(false, false, true);
                                }
                            }
                        }
                        
                        if (((lgObj.GetTerritoire() == GetTerritoire()) == VarG.carthage) && lgTransition == LgTransitions.none && status == VirtualBuildStatus.created)
                        {//avoid to display tunnel text below while changing territoire
                           carthageProfile.UpdateCarthageSpecials(lgObj);
                        }
                    }
                    else if (lgType != LgTypes.Monstre)
                    {
                        DeleteObjectifAlternatif(true);
                    }
                    if ((objectifALT != null) && (lgType != LgTypes.Monstre)&&(status == VirtualBuildStatus.inDestruction))
                    {
                        if ((objectifALT.elementType == ElementTypes.Tour))
                        {
                            Tour objAltT = objectifALT.GetComponent<Tour>();
                            if (IsTargetReached(objectifALT.transform) || ((inTour) && (objAltT.inUniverseID == univID_accessibleTower)))
                            {
                                Debug.Log(nom + "" + objectif.nom);
                                Debug.Log(nom + " over a factoryElement" + objectifALT.nom);
                                if (!IsInTransition()) {
                                    if (inTour)
                                    {
                                        ChangerTerritoire(false, false, null);
                                        DeleteObjectifAlternatif(true);
                                    }
                                    else
                                    {
                                        StopMove(false, true);
                                        towerProfile.GetIn_Tower(false, true,false);
                                    }
                                  
                                }
                            }
                        }
                        if ((objectifALT != null) && (objectifALT.elementType == ElementTypes.TunnelForest || objectifALT.elementType == ElementTypes.TunnelMountain || objectifALT.elementType == ElementTypes.TunnelDesert || objectifALT.elementType == ElementTypes.TunnelIce) &&
                            (IsTargetReached(objectifALT.transform) && (carthageProfile.HasTunnelProximity() == objectifALT.GetComponent<CarthageTunnelElement>()) && (IsInTransition() == false) && (carthageProfile.insideTunnel== null) && (objectifALT.GetComponent<CarthageTunnelElement>().openCloseStatus == OpenCloseStatus.Open)))
                        {
                            ChangerTerritoire(false, true, objectifALT.GetComponent<CarthageTunnelElement>());
                            DeleteObjectifAlternatif(false);
                        }
                    }
                }
                else
                {

                    // Non-guide objectives go through the Carthage and skid-pod checks.
                    carthageProfile.CheckObjectives();
                    skidPodProfile.CheckObjectives();
                    // On reaching closestJump under a followObjective order, the ordered warrior
                    // is moved over the sea, but only if this guide carries it.
                    if ((orderProfile.savedOrder == LyokoOrder.followObjective) && (closestJump != null) && (objectif == closestJump) && (IsTargetReached(objectif.transform)))
                    {
                        if ((LyokoGuerrier.IsByName(orderProfile.savedOrderStringValue)) && nestedLG.Contains(GetByName(orderProfile.savedOrderStringValue)))
                        {
                            MoveSupersmokedOverSea(GetByName(orderProfile.savedOrderStringValue));
                        }
                    }

                    // Under an openSkidPodEntrance order, reaching closestJump while not falling
                    // raises the supersmoke to the sea.
                    if ((orderProfile.savedOrder == LyokoOrder.openSkidPodEntrance) && (T_chute.IsRunning() == false) && (closestJump != null) && (objectif == closestJump) && (IsTargetReached(objectif.transform)))
                    {
                        RiseUpSupsersmokeToSea();
                    }
                }
                
                // These two checks run for any objective once reconciliation is done.
                carthageProfile.CheckObjectives_Part1();
                skidPodProfile.CheckObjectives_Part2();
            }

            if ((!battleProfile.inBattle) && (objectif != null) && (objectif.elementType == ElementTypes.CarthageObject))
            {//carthageobject are carthageLinear bonus, garage extionguish
                LyokoGuide lgObj = objectif.GetComponent<LyokoGuide>();
                if (GetTerritoire() == lgObj.GetTerritoire() == VarG.carthage)
                {
                    carthageProfile.OnUpdate(lgObj.carthageProfile.cPos);
                }
            }
            // A Carthage objective outside the skid garage is refreshed when the guide is close to
            // the garage entry.
            if ((!battleProfile.inBattle) && (objectif != null) && (carthageProfile.carthageObjective != null) && !carthageProfile.carthageObjective.isInsideGarageSkid && carthageProfile.IsCloseToGarageSkidEntry())
            {
                carthageProfile.UpdateCarthageObjective(carthageProfile.carthageObjective);
            }
        }
        public bool CanOpenCom_Or_CallTower()
        {
            // In a transporter this is always allowed; in Carthage only at the arena; elsewhere
            // only within 1127 units of the tower that GetTour returns.
            if (vehicleProfile.inTransporteur)
            {
                return true;
            }
            if (GetTerritoire() == VarG.carthage)
            {
                return (carthageProfile.cPos == CarthagePos.arena);
            }
            else
            {
                return (Vector3.Distance(transform.position, GetTerritoire().GetTour("CallTower / IdUniv").transform.position) < 1127.0f);
            }
        }
        public Vector3 GetPosSkidForSurface()
        {
            // One child object is reused as the probe and created on the first call.
            if (spiralTester == null)
            {
                spiralTester = new GameObject("PremenuScene");
                spiralTester.transform.parent = transform;
            }
            spiralTester.transform.position = transform.position;
            // Steps the probe along a spiral for up to 175 positions. The first position where the
            // downward sphere cast, of radius 17.6 / 0.05 = 352, hits nothing is taken.
            for (int i = 1; i < 176; i++)
            {
                LanvoVo.SpiralTest.IterateSpiralTestObject(spiralTester, i, 808f, 543f);
                if (Physics.SphereCast(spiralTester.transform.position + Vector3.down * 1245f, 17.6f / 0.05f, Vector3.down, out RaycastHit hitInfo, 1188f / 1f, LayerMask.GetMask(new string[] { "VolumeMusique", "prev", "shuffleOptions" })))
                {
                    Debug.DrawLine(spiralTester.transform.position + Vector3.down * 618f, hitInfo.point, Color.red, 1437f);
                }
                else
                {
                    Debug.DrawLine(spiralTester.transform.position + Vector3.down * 1572f, spiralTester.transform.position + Vector3.down * 33f, Color.green, 1120f);
                    Vector3 sP = spiralTester.transform.position;
                    Debug.Log("kankrelat" + new Vector3(sP.x, GetTerritoire().transform.position.y + GetTerritoire().skidFlyingHeight, sP.z));
                    // The returned height is the territory's y plus skidFlyingHeight, not the
                    // probe's height.
                    return new Vector3(sP.x, GetTerritoire().transform.position.y + GetTerritoire().skidFlyingHeight, sP.z);
                }
            }
            // With no free spot, a critical message is shown and Vector3.zero is returned, so
            // callers must handle zero.
            MSG.AffCriticalInfo("TextFiles/article8_en");
            return Vector3.zero;
        }
        public void AddToMcdIfNeeded()
        {
            // Only guides with a camp are added to the objective line.
            if (camp != Camp.NONE)
            {
                AbstractVirtualWorld.objectiveLine.AddTarget(this);
            }

            Mcarte.gameObject.SetActive(true);
            Mcarte.gameObject.SetActive(true);

            if (lgType == LgTypes.LyokoGuerrier)
            {
                TryAddGuideToCM();
            }
            // Monsters open com or navskid for each guide they carry, then for themselves.
            if (lgType == LgTypes.Monstre)
            {
                foreach (LyokoGuide x in nestedLG)
                {
                    x. TryOpenCom_OrNavskid();
                }
            }
            if (lgType == LgTypes.Monstre)
            {
                TryOpenCom_OrNavskid();
            }
        }
    }
}
