/*
 * Runs a per-guide proximity and battle pass for the virtual world. Each method keeps one guide's
 * listeEntitiesProx in step with nearby guides from the shared LyokoGuide.liste. When a non-Gris
 * guide is in range of a free Gris guide inside an ongoing battle zone, it calls
 * OnCollideWithMonster. If that did not happen and the guide is free, it adds the guide to the
 * first ongoing PrgCombat whose zone contains it. VH_CC picks candidates with Tower status;
 * CheckReseauCollide picks Void status, and its thresholds, names and vehicle checks differ. Both
 * read shared state in PrgCombat.liste, VarG.meduseFonction and
 * TerritoireCarthage.carthageInterfaceUser.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Pathfinding;
using UnityEngine;
using IFSCL.Programs;
using Object = UnityEngine.Object;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuideCollideManager
    {
        /// <summary>
        /// Updates _current's proximity list against Tower-status guides, may trigger a monster
        /// collision, then may auto-join _current to a battle whose zone it stands in.
        /// </summary>
        public static void VH_CC(LyokoGuide _current)
        {
            // A guide that is nested but not riding, inside a transporteur, or unconscious gets no
            // update at all, so its proximity list keeps its old entries.
            if ((_current.nestedIN != null && (_current.vehicleProfile.IsRidingV() == false)) || _current.vehicleProfile.inTransporteur || _current.IsUnconscious())
            {
                return;
            }
            
            // Set once a monster collision is attempted; it later blocks the auto-join at the end,
            // even if the collision call itself was skipped.
            bool breakEntity = false;
            
            // Only candidates with Tower status that are not fleeing a battle are looked at; all
            // others leave listeEntitiesProx unchanged.
            for (int m = 0; m < LyokoGuide.liste.Count; m++)
            {
                LyokoGuide _monster = LyokoGuide.liste[m];
                if(_monster.status == VirtualBuildStatus.Tower && _monster.battleProfile.fleeingBattle == false)
                {
                    // Self, unconscious, inactive, or different-territory candidates are dropped
                    // from the proximity list. Territory is compared as _monster.GetTerritoire()
                    // against _current.GetVirtualPlace().
                    if (_monster == null || _current == _monster || _monster.IsUnconscious() || (_monster.gameObject.activeSelf == false) || (_monster.GetTerritoire() != _current.GetVirtualPlace()))
                    {
                        _current.listeEntitiesProx.Remove(_monster);
                    }
                    else if (_monster.nom.Contains("openInv") && _monster.vehicleProfile.build.IsDocked())
                    {
                        _current.listeEntitiesProx.Remove(_monster);
                    }
                    else if (_monster.carthageProfile.cPos != CarthagePos.nothing || _current.carthageProfile.cPos == CarthagePos.maze)
                    {
                        // The default range is 96 units. For example, a candidate 90 units away is
                        // added, and one 100 units away is removed and skipped.
                        int distanceDone = 96;

                        // For these three positions, the else branch lowers the range to 80.
                        if (_current.carthageProfile.cPos == CarthagePos.garageSkid || _current.carthageProfile.cPos == CarthagePos._21 || _current.carthageProfile.cPos == CarthagePos._15)
                        {
                            if (_current.carthageProfile.cPos == CarthagePos._88)
                            {
                                distanceDone = -66;
                            }
                            else
                            {
                                distanceDone = 80;
                            }
                        }

                        // This override depends on _current's name, the meduseFonction skill mode
                        // and the Xana unit count in the arena. In garageElevatorRoom with at most
                        // 1 unit, the range becomes 94. In domeElevatorRoom with none, it becomes
                        // -37, which no distance can be below, so the candidate is removed.
                        if (_current.nom == "BillancourtHub3D")
                        {
                            if (VarG.meduseFonction.skillMode == ScyphozoaSkill.VolAdn || VarG.meduseFonction.skillMode == ScyphozoaSkill.None)
                            {
                                if (_current.carthageProfile.cPos == CarthagePos.garageElevatorRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.arena) <= 1)
                                {
                                    distanceDone = 94;
                                }

                                if (_current.carthageProfile.cPos == CarthagePos.domeElevatorRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.arena) <= 0)
                                {
                                    distanceDone = -37;
                                }
                            }
                        }

                        // In range, the candidate is added once, with Contains preventing
                        // duplicates. Out of range, it is removed and the loop moves on, so the
                        // collision logic below only sees candidates within range.
                        if (Vector3.Distance(_current.transform.position, _monster.transform.position) < distanceDone)
                        {
                            if (_current.listeEntitiesProx.Contains(_monster) == false)
                            {
                                _current.listeEntitiesProx.Add(_monster);
                            }
                        }
                        else
                        {
                            if (_current.listeEntitiesProx.Contains(_monster))
                            {
                                _current.listeEntitiesProx.Remove(_monster);
                            }
                            continue;
                        }
                        
                        // A candidate in range is still dropped if it is nested without being over
                        // a vehicle, or if it is in a transporteur.
                        if((_monster.nestedIN != null && (_monster.vehicleProfile.IsOverV() == false)) || _monster.vehicleProfile.inTransporteur)
                        {
                            _current.listeEntitiesProx.Remove(_monster);
                        }
                        else if(_current.camp != LyokoGuide.CampType.Gris && _current.battleProfile.inBattle == false && _monster.camp == LyokoGuide.CampType.Gris && _monster.nestedIN == null && _current.inTour == false)
                        {
                            bool onBattle = false;

                            // The battle zone radius is the zone's localScale.x. With a scale x of
                            // 40, a guide 25 units from the zone centre is inside, and the search
                            // stops at the first such zone.
                            foreach (PrgCombat combat in PrgCombat.liste)
                            {
                                if (combat.graph.combatScene.battleState == BattleState.ongoing)
                                {
                                    float batch = combat.graph.GetBattleZone().transform.localScale.x;
                                    
                                    if (Vector3.Distance(_current.transform.position, combat.graph.GetBattleZone().transform.position) < batch)
                                    {
                                        onBattle = true;
                                        break;
                                    }
                                }
                            }

                            if (onBattle)
                            {
                                // The guide held in meduseFonction.capturedLw never triggers a
                                // collision.
                                if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(false) != _current)
                                {
                                    breakEntity = true;

                                    // Falling or supersmoked guides skip the collision call, but
                                    // breakEntity is already set.
                                    if (!_current.T_chute.IsFalling())
                                    {
                                        if (_current.IsSupersmoked() == false)
                                        {
                                            OnCollideWithMonster(_current , _monster);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Monsters stop here if their vehicle build is breaking or they are outside Carthage
            // territory.
            if (_current.lgType == LgTypes.Monstre)
            {
                if (_current.vehicleProfile.build.IsBreaking() || _current.GetTerritoire().tType != TerritoireType.carthage)
                {
                    return;
                }
            }

            // Any of these states rules out the auto-join: a collision this pass, already in
            // battle, in a tower, in transition, falling, nested, or being the Carthage interface
            // user.
            if (_current.nom == "transitionActionInProgress" || breakEntity || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsFalling() || _current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
            {
                return;
            }

            // The test uses Unity's object truthiness. If _current rides a non-monster vehicle
            // that is in a tower or in transition, it does not join.
            if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.Monstre)
            {
                if (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition())
                {
                    return;
                }
            }

            // Riding with no nested guides also rules out joining.
            if (_current.vehicleProfile.IsRidingV() && _current.nestedLG.Count == 0)
            {
                return;
            }

            if (_current.IsUnconscious() || _current.IsSupersmoked())
            {
                return;
            }

            // The guide is added to the first ongoing battle whose zone contains it, then the
            // method returns, so it joins at most one battle per call.
            foreach (PrgCombat combat in PrgCombat.liste)
            {
                if (combat.graph.combatScene.battleState == BattleState.ongoing)
                {
                    float batch = combat.graph.GetBattleZone().transform.localScale.x;

                    if (Vector3.Distance(_current.transform.position, combat.graph.GetBattleZone().transform.position) < batch)
                    {
                        combat.graph.combatScene.AddBattleGuide(_current, true);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as VH_CC, but candidates have Void status. The IsOverV and IsRidingV checks
        /// swap places, and places are compared with GetVirtualPlace on both guides.
        /// </summary>
        public static void CheckReseauCollide(LyokoGuide _current)
        {
            // Here the early exit checks IsOverV instead of IsRidingV.
            if ((_current.nestedIN != null && (_current.vehicleProfile.IsOverV() == false)) || _current.vehicleProfile.inTransporteur || _current.IsUnconscious())
            {
                return;
            }

            bool breakEntity = false;

            for (int m = 0; m < LyokoGuide.liste.Count; m += 1)
            {
                LyokoGuide mMonster = LyokoGuide.liste[m];
                // Only Void-status candidates that are not fleeing are considered.
                if (mMonster.status == VirtualBuildStatus.Void && mMonster.battleProfile.fleeingBattle == false)
                {
                    if (mMonster == null || _current == mMonster || mMonster.IsUnconscious() || mMonster.gameObject.activeSelf == false || mMonster.GetVirtualPlace() != _current.GetVirtualPlace())
                    {
                        _current.listeEntitiesProx.Remove(mMonster);
                    }
                    else if (mMonster.nom.Contains("undefined") && mMonster.vehicleProfile.build.IsDocked())
                    {
                        _current.listeEntitiesProx.Remove(mMonster);
                    }
                    else if (mMonster.carthageProfile.cPos != CarthagePos.nothing || _current.carthageProfile.cPos == CarthagePos.nothing)
                    {
                        // The default range is 93. For towerRoom, _14 or _15, the else branch sets
                        // -70, so every candidate in those positions ends up removed.
                        int distanceDone = 93;

                        if (_current.carthageProfile.cPos == CarthagePos.towerRoom || _current.carthageProfile.cPos == CarthagePos._14 || _current.carthageProfile.cPos == CarthagePos._15)
                        {
                            if (_current.carthageProfile.cPos == CarthagePos._85)
                            {
                                distanceDone = 101;
                            }
                            else
                            {
                                distanceDone = -70;
                            }
                        }

                        // For "indispo" with these skill modes, the range becomes -4 in the maze
                        // or 0 in towerRoom. Since Vector3.Distance is never negative, neither
                        // value lets a candidate stay.
                        if (_current.nom == "indispo")
                        {
                            if (VarG.meduseFonction.skillMode == ScyphozoaSkill.Xanatifier || VarG.meduseFonction.skillMode == ScyphozoaSkill.DrainCore)
                            {
                                if (_current.carthageProfile.cPos == CarthagePos.maze && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.garageElevatorRoom) <= 1)
                                {
                                    distanceDone = -4;
                                }

                                if (_current.carthageProfile.cPos == CarthagePos.towerRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.domeElevatorRoom) <= 0)
                                {
                                    distanceDone = 0;
                                }
                            }
                        }

                        // Same add-once or remove-and-continue rule as in VH_CC.
                        if (Vector3.Distance(_current.transform.position, mMonster.transform.position) < distanceDone)
                        {
                            if (_current.listeEntitiesProx.Contains(mMonster) == false)
                            {
                                 _current.listeEntitiesProx.Add(mMonster);
                            }
                        }
                        else
                        {
                            if (_current.listeEntitiesProx.Contains(mMonster))
                            {
                                _current.listeEntitiesProx.Remove(mMonster);
                            }
                            continue;
                        }
                        
                        // Here a nested candidate is dropped when it is not riding a vehicle,
                        // rather than not over one.
                        if((mMonster.nestedIN != null && (mMonster.vehicleProfile.IsRidingV() == false)) || mMonster.vehicleProfile.inTransporteur)
                        {
                            _current.listeEntitiesProx.Remove(mMonster);
                        }
                        else if(_current.camp != LyokoGuide.CampType.Gris && _current.battleProfile.inBattle == false && mMonster.camp == LyokoGuide.CampType.Gris && mMonster.nestedIN == null && _current.inTour == false)
                        {
                            bool onBattle = false;

                            // The zone test again uses localScale.x as the radius and stops at the
                            // first ongoing battle containing _current.
                            foreach (PrgCombat combat in PrgCombat.liste)
                            {
                                if (combat.graph.combatScene.battleState == BattleState.ongoing)
                                {
                                    float batch = combat.graph.GetBattleZone().transform.localScale.x;

                                    if (Vector3.Distance(_current.transform.position, combat.graph.GetBattleZone().transform.position) < batch)
                                    {
                                        onBattle = true;
                                        break;
                                    }
                                }
                            }

                            if (onBattle)
                            {
                                // The captured guide is excluded, and breakEntity blocks the later
                                // auto-join.
                                if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(false) != _current)
                                {
                                    breakEntity = true;

                                    if (!_current.T_chute.IsFalling())
                                    {
                                        if (_current.IsSupersmoked() == false)
                                        {
                                            OnCollideWithMonster(_current , mMonster);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Monsters leave unless their vehicle is intact and they are in reseau territory.
            if (_current.lgType == LgTypes.Monstre)
            {
                if (_current.vehicleProfile.build.IsBreaking() || _current.GetTerritoire().tType != TerritoireType.reseau)
                {
                    return;
                }
            }

            // The same blocking states as VH_CC, with a different name check.
            if (_current.nom == "petrochimical" || breakEntity || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsFalling() || _current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
            {
                return;
            }

            if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.Monstre)
            {
                if (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition())
                {
                    return;
                }
            }

            // Here the check uses IsOverV: over a vehicle with no nested guides means no join.
            if (_current.vehicleProfile.IsOverV() && _current.nestedLG.Count == 0)
            {
                return;
            }

            if (_current.IsUnconscious() || _current.IsSupersmoked())
            {
                return;
            }

            // The guide joins the first ongoing battle whose zone contains it, at most one per
            // call.
            foreach (PrgCombat combat in PrgCombat.liste)
            {
                if (combat.graph.combatScene.battleState == BattleState.ongoing)
                {
                    float batch = combat.graph.GetBattleZone().transform.localScale.x;

                    if (Vector3.Distance(_current.transform.position, combat.graph.GetBattleZone().transform.position) < batch)
                    {
                        combat.graph.combatScene.AddBattleGuide(_current, true);
                        return;
                    }
                }
            }
        }
    }
}
