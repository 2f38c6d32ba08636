/*
 * Teleports a guide at once: to the Carthage arena, into a Carthage tunnel, or to a random created
 * tower of a supercomputer. The first two follow the same sequence. They drop the objective, tower
 * and pod state and the action interface, stop the map centring when the guide is selected, and
 * set the new territory. Then they move the guide, reparent it under that territory's graph with
 * the graph's layer, and finish with ChangerTerritoireEnd and the com card's main menu.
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
        /// Forces flying mode and clears the dissolve radius flag, and cancels any fall only after
        /// the territory change is complete.
        /// </summary>
        public void ToCarthageArenaDirect()
        {
            lg.inDestructionDissolveRadius = false;
            lg.SetFlyingMode(true);
            lg.towerProfile.SetInside_False();
            lg.skidPodProfile.SetCurrentPod(null);
            
            lg.DeleteObjectif();
            
            lg.currentActionInterface = ActionInterface.none;
            lg.SetTransition(LgTransitions.none);
            
            // The arena position is set and the Carthage objective and tunnel are cleared before
            // the territory changes.
            lg.carthageProfile.SetPos(CarthagePos.arena);
            lg.carthageProfile.UpdateCarthageObjective(null);
            lg.carthageProfile.insideTunnel = null;

            if (lg.IsSelected())
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).StopCentrage();
            
            lg.SetTerritoire(VarG.carthage);
            ToPos(VarG.carthageParam.arena.transform.position,true);
            transform.SetParent(VarG.carthage.graph.transform);
            // The layer is copied from the graph so that layer-based checks treat the guide as
            // part of Carthage.
            gameObject.layer = VarG.carthage.graph.layer;
                
            lg.ChangerTerritoireEnd();
            if(lg.HasComCard())
                PrgComCarte.GetCCByID(lg.numero_Ca).DisplayMainMenuIfNoBloc();

            lg.CancelChute();
        }
        public void ToCarthageTunnelDirect(Territoire _territoire, CarthageTunnelElement _tunnel, bool killTransition = true)   //TELEPORT DIRECTEMENT - dans un tunnel carthagien
        {
            lg.DeleteObjectif();
            lg.towerProfile.SetInside_False();
            lg.skidPodProfile.SetCurrentPod(null);
            
            lg.currentActionInterface = ActionInterface.none;
            // With killTransition false, the running transition is kept.
            if(killTransition)
                lg.SetTransition(LgTransitions.none);
            
            lg.carthageProfile.SetPos(CarthagePos.domeVoid);
            lg.carthageProfile.UpdateCarthageObjective(null);
            // The tunnel is stored first because the position below is read from its exitEnd, so
            // _tunnel must not be null.
            lg.carthageProfile.insideTunnel = _tunnel;
            

            if (lg.IsSelected())
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).StopCentrage();
            
            
            
            lg.SetTerritoire(_territoire);
            ToPos(lg.carthageProfile.insideTunnel.exitEnd.transform.position,false);
            transform.SetParent(_territoire.graph.transform);
            gameObject.layer = _territoire.graph.layer;
                
                
            lg.ChangerTerritoireEnd();
            if(lg.HasComCard())
                PrgComCarte.GetCCByID(lg.numero_Ca).DisplayMainMenuIfNoBloc();
        }
        public void ToRandomTowerDirect(Supercalculateur _supercalculateur,bool excludeCarthage)    //TELEPORT DIRECTEMENT - vers une tour random
        {
            // The guide leaves its tower before the search, even when no tower is found.
            lg.towerProfile.GetOutside();
            // Candidates must belong to the given supercomputer and sit in a created territory;
            // Carthage towers are skipped when excludeCarthage is set.
            List<Tour> vbList = new List<Tour>();
            foreach(Tour vb in Tour.liste)
            {
                if(vb.GetSuperc() == _supercalculateur)
                {
                    if(excludeCarthage == false || (vb.GetTerritoire().tType != TerritoireType.carthage))
                    {
                        if(vb.GetTerritoire().GetStatus() == VirtualBuildStatus.created)
                            vbList.Add(vb);
                    }
                }
            }

            if(vbList.Count > 0)
            {
                // The int overload of Random.Range excludes its maximum, so three candidates give
                // an index of 0, 1 or 2.
                Tour _tower = vbList[UnityEngine.Random.Range(0,vbList.Count)];
                _tower.GetCrdToVirt();
                ToPosDirect(_tower.GetTerritoire(),_tower, _tower.crdUtils.GetCrdToVirt(true), true, false);   
            }
            else
                Debug.LogWarning("couldn't find tower to teleport to for guardian");
        }
    }
}
