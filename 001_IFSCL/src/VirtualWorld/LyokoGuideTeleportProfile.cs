/*
 * Moves a LyokoGuide instantly to another territory or world position instead of letting it travel
 * there, and Setup must bind the guide before any other call. ToSurfaceDirect and ToPosDirect
 * follow the same pattern. Each clears the objective, transporter, action, pod, transition and
 * Carthage state, sets the territory and places the guide through ToPos. It then reparents the
 * guide under the territory graph on that graph's layer, calls ChangerTerritoireEnd and refreshes
 * the com card. ToPosDirect also handles tower entry and exit, Skidbladnir anchors and restarting
 * VMap tracking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using IFSCL.Programs;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class LyokoGuideTeleportProfile: MonoBehaviour
    {
        /// <summary>
        /// Guide this profile acts on; it stays null until Setup runs.
        /// </summary>
        protected LyokoGuide lg;

        public void Setup(LyokoGuide _lg)
        {
            lg = _lg;
        }

        #region TP DIRECT

        /// <summary>
        /// Moves the guide into a territory without tower handling. Only carthage, surface and
        /// replika types are placed at v3; any other type changes territory and parent but keeps
        /// the current world position.
        /// </summary>
        public void ToSurfaceDirect(Territoire _territoire,Vector3 v3,bool killTransition = true)
        {
            lg.DeleteObjectif();
            // The transporter is left before the territory changes and is given the destination
            // territory.
            if (lg.vehicleProfile.inTransporteur)
                lg.vehicleProfile.GetOut_Transporteur(_territoire);
            
            lg.currentActionInterface = ActionInterface.none;
            lg.skidPodProfile.SetCurrentPod(null);
            // With killTransition false, a running transition is left as it is.
            if(killTransition)
                lg.SetTransition(LgTransitions.none);

            lg.carthageProfile.SetPos(CarthagePos.nothing);
            lg.carthageProfile.UpdateCarthageObjective(null);
            lg.carthageProfile.insideTunnel = null;
            
            // A selected guide makes the VMap stop centring on its old position.
            if (lg.IsSelected())
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).StopCentrage();

            lg.SetTerritoire(_territoire);
            switch (_territoire.tType)
            {
                case TerritoireType.carthage:
                case TerritoireType.surface:
                case TerritoireType.replika:
                    // Passing false assigns the transform directly instead of using the AI
                    // teleport.
                    ToPos(v3,false);
                    break;
            }
            // This runs after positioning, and SetParent keeps the world position by default, so
            // only the hierarchy and layer change.
            transform.SetParent(_territoire.graph.transform);
            gameObject.layer = _territoire.graph.layer;
            lg.ChangerTerritoireEnd();
            
            if(lg.HasComCard())
                PrgComCarte.GetCCByID(lg.numero_Ca).DisplayMainMenuIfNoBloc();
        }
        
        


        /// <summary>
        /// Full teleport for network, Carthage, surface and replika destinations. When tourArrivee
        /// is given it sets the arrival point and universe ID, and enterTower decides whether the
        /// guide ends inside that tower.
        /// </summary>
        public void ToPosDirect(Territoire _territoire, Tour tourArrivee = null, Vector3 reseauWorldPos = new Vector3(), bool killTransition = true, bool enterTower = true)   //TELEPORT DIRECTEMENT
        {
            // A guide nested inside another guide is refused with a critical message, and nothing
            // is changed.
            if (lg.IsNested())
            {
                MSG.AffCriticalInfo("Trying to posDirect guide "+lg.nom+ " but is NESTED inside another guide");
                return;
            }

            // With enterTower false, the guide first leaves any tower it is in.
            if (!enterTower)
                lg.towerProfile.GetOut_Tower(true, false);
            
            
            
            DebugLogList.LogSkid("DirectTeleport | killTransition= "+killTransition);
            // Skidbladnir's coroutines are reset only when the transition is killed as well.
            if (killTransition && lg.IsNamed(Lex.skidbladnir))
                VarG.skidbladnir.RazCoroutines();
            
            if(lg.vehicleProfile.inTransporteur)
                lg.vehicleProfile.GetOut_Transporteur(_territoire);

            
            lg.DisableAI();
            
            // The arrival tower's universe ID is stored both as the current ID and in
            // tempSave_univID.
            if (tourArrivee != null)
            {
                lg.towerProfile.SetUnivID(tourArrivee.inUniverseID);
                lg.towerProfile.tempSave_univID = tourArrivee.inUniverseID;
            }
            lg.towerProfile.upTour = false;
            lg.skidPodProfile.SetCurrentPod(null);

            lg.DeleteObjectif();
            
            lg.currentActionInterface = ActionInterface.none;
            if(killTransition)
            {
                // Killing DOTween tweens on the transform stops any unfinished tween from moving
                // the guide after the jump.
                transform.DOKill();
                lg.SetTransition(LgTransitions.none);
            }

            lg.carthageProfile.SetPos(CarthagePos.nothing);
            lg.carthageProfile.UpdateCarthageObjective(null);
            lg.carthageProfile.insideTunnel = null;



            // Records that the guide was selected. After the move, the VMap restarts research on
            // the new coordinates for a JEREMIE guide, or shows trackLost for any other camp.
            bool tsReady = false;
            if (lg.IsSelected())
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).StopCentrage();
                tsReady = true;
            }
            
            
            // A network destination uses reseauWorldPos as given.
            if(_territoire == VarG.reseau)      //Reseau
            {
                lg.SetTerritoire(_territoire);
                ToPos(reseauWorldPos,false);
            }
            else if (_territoire == VarG.carthage)      //Arene
            {
                lg.towerProfile.GetOut_Tower(true,true);
                lg.SetTerritoire(_territoire);
                
                if (lg.IsNamed(Lex.skidbladnir))
                {
                    if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.created)
                    {
                        ToPos(VarG.carthageParam.skidbladnirAnchor.transform.position, false);
                        lg.carthageProfile.SetPos(CarthagePos.garageSkid);
                            
                    }
                    else
                    {
                        ToPos(VarG.carthageParam.outGarageSkidAnchor.transform.position, false);
                        lg.carthageProfile.SetPos(CarthagePos.domeVoid);           
                    }
                }
                else
                {
                    lg.AI.SetDestination(VarG.carthageParam.arena.transform);
                    ToPos(VarG.carthageParam.arena.transform.position,true);
                    lg.carthageProfile.SetPos(CarthagePos.arena);      
                }
            }
            else
            {
                switch (_territoire.tType)
                {
                    case TerritoireType.surface:   //LYOKOA
                    case TerritoireType.replika:
                        
                        lg.SetTerritoire(_territoire);

                        // With an arrival tower, Skidbladnir goes to the tower's docking point.
                        // Other guides go to the tower position when entering, or to its
                        // virtualisation point when not.
                        if (tourArrivee != null)    //use tour crd, if no tour to tp to, has to be outside LYOKO/CARTHAGE, passed reseauPosition is used
                        {
                            lg.DebugLyokoGuide("tourArrivee localPos="+tourArrivee.transform.localPosition+ "| univID= "+tourArrivee.inUniverseID);
                            if (lg.IsNamed(Lex.skidbladnir)){
                                ToPos(tourArrivee.crdUtils.GetWorldCrdForDockingSkid(), false);
                            }
                            else if (enterTower == true)
                                ToPos(tourArrivee.transform.position, false);
                            else
                                ToPos(tourArrivee.crdUtils.GetCrdToVirt(true),false);
                        }
                        else
                        {
                            if (lg.IsNamed(Lex.skidbladnir))
                            {
                                // Skidbladnir without a tower appears above the emerge point at
                                // the territory's flying height. The break only leaves the switch,
                                // so reparenting and the closing steps still run.
                                ToPos(new Vector3(_territoire.GetSkidEmergePoint().transform.position.x,_territoire.skidFlyingHeight,_territoire.GetSkidEmergePoint().transform.position.z));
                                break;
                            }
                            
                            // A zero vector is read as "no network position given", so a real
                            // position exactly at the world origin is treated the same way.
                            if (reseauWorldPos != new Vector3()) //USE reseau position passed in parameter
                            {
                                lg.towerProfile.SetInTourFalse();
                                ToPos(reseauWorldPos,false);
                            }
                            else if (_territoire.GetSuperc() == VarG.scLyoko)   //default TP extremity
                            {
                                lg.towerProfile.SetInTourFalse();
                                ToPos(_territoire.GetExtremity().transform.position,false);
                            }
                            else
                                ToPos(_territoire.towerList[0].GetCrdToVirt(true));
                        }
                        
                        break;
                
                    // replika_carthage only sets the territory; the guide is not moved.
                    case TerritoireType.replika_carthage:
                        lg.SetTerritoire(_territoire);
                        Debug.Log("TODO");
                        break;
                }
            }
            
            transform.SetParent(_territoire.graph.transform);
            gameObject.layer = _territoire.graph.layer;
                
            // Tower entry comes after reparenting and happens only when an arrival tower was
            // given.
            if(enterTower && tourArrivee != null)
                lg.towerProfile.GetIn_Tower(true);
            
            if(tsReady)
            {
                if(lg.camp == Camp.JEREMIE)
                    ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).StartResearch(CRDManager.C(lg.nom));
                else
                    MSG.Aff("trackLost",OSTarget.SC,MSGcolor.blue);
            }
            
            lg.ChangerTerritoireEnd();
            if(lg.HasComCard())
                PrgComCarte.GetCCByID(lg.numero_Ca).DisplayMainMenuIfNoBloc();

            // Refreshes Skidbladnir's arms and axis lock status for its new location.
            if (lg.IsNamed(Lex.skidbladnir))
                VarG.skidbladnir.UpdateArmsAndAxis_LockStatus();
        }
        
        /// <summary>
        /// Both AI previous positions are set to the target first, so no position from before the
        /// jump remains. The guide is then moved either through the AI teleport or by plain
        /// transform assignment, and its flying mode is chosen for the new spot.
        /// </summary>
        public void ToPos(Vector3 worldPosition, bool withAI_ClampCorrection = true)
        {
            lg.DisablePotentialSeaFall();
            lg.AI.SetPrevPosition1(worldPosition);
            lg.AI.SetPrevPosition2(worldPosition);
            
            if(withAI_ClampCorrection)
                lg.AI.Teleport(worldPosition);
            else
                transform.position = worldPosition;
            
            lg.AutoSetFlyingMode();

            lg.DebugLyokoGuide("[WORLDpos] AFTER TeleportToPos (WORLD: "+worldPosition+ " | LOCAL: "+transform.localPosition+"), clamp = "+withAI_ClampCorrection);
        }
        #endregion
    }
}
