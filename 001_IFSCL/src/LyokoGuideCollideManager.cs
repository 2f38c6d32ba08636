/*
 * Keeps one guide's list of nearby units (listeEntitiesProx) up to date, raises contact with XANA
 * monsters, and otherwise lets the guide join a battle already in progress. DoCollide_Start scans
 * LyokoGuide.liste. Created, non-fleeing units in the same territory are added to or removed from
 * the list according to a distance radius. A non-XANA guide outside battle that gets close to an
 * unnested XANA unit triggers OnCollideWithMonster, but only when it stands outside every ongoing
 * battle zone. If no such contact happened and every guard check passes, the guide is added to the
 * first ongoing PrgCombat whose zone contains it.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.Programs;

namespace IFSCL
{
    namespace VirtualWorld
    {
        public partial class LyokoGuideCollideManager
        {
            public static void DoCollide_Start(LyokoGuide _current)
            {
                // Nested guides not riding over a vehicle, guides in a transporter and translated
                // guides skip the whole scan, so their proximity list is left as it was.
                if (_current.nestedIN != null && !_current.vehicleProfile.IsOverV() || _current.vehicleProfile.inTransporteur || _current.IsTranslated())
                {
                    return;
                }
                // Set when a monster contact qualifies, even if OnCollideWithMonster is then
                // skipped because the guide is falling or supersmoked; it blocks the battle-join
                // step at the end.
                bool test_device = false;
                for (int i = 0; i < LyokoGuide.liste.Count; i++)
                {
                    LyokoGuide monsterTest = LyokoGuide.liste[i];
                    if (monsterTest.status == VirtualBuildStatus.created)
                    {
                        if (!monsterTest.battleProfile.fleeingBattle)
                        {
                            // Removing itself, translated, inactive or other-territory units keeps
                            // the list to live neighbours in the same territory.
                            if (monsterTest == null || _current == monsterTest || monsterTest.IsTranslated() || !monsterTest.gameObject.activeSelf || monsterTest.GetTerritoire() != _current.GetTerritoire())
                                _current.listeEntitiesProx.Remove(monsterTest);
                            else if (monsterTest.nom.Contains("navskid") && monsterTest.vehicleProfile.build.IsDocked())
                                _current.listeEntitiesProx.Remove(monsterTest);
                            else if (monsterTest.carthageProfile.cPos != CarthagePos.maze || _current.carthageProfile.cPos == CarthagePos.maze)
                            {
                                // Reached only when the other unit is outside the maze or this
                                // guide is in the maze too. The radius is 25 by default, widens to
                                // 35 on domeBridge, and stays 25 in coreRoom and domeVoid.
                                int getDist = 25;
                                if (_current.carthageProfile.cPos == CarthagePos.coreRoom || _current.carthageProfile.cPos == CarthagePos.domeBridge || _current.carthageProfile.cPos == CarthagePos.domeVoid)
                                {
                                    if (_current.carthageProfile.cPos == CarthagePos.domeBridge)
                                        getDist = 35;
                                    else
                                        getDist = 25;
                                }
                                if (_current.nom == "meduse")
                                {
                                    // While the meduse drains, its reach grows when the target
                                    // room is nearly empty. From garageSkid it becomes 100 if the
                                    // core room holds at most one XANA unit. From the core room it
                                    // becomes 60 if garageSkid holds at most one.
                                    if (VarG.meduseFonction.skillMode == ScyphozoaSkill.DrainCore || VarG.meduseFonction.skillMode == ScyphozoaSkill.DrainSkid)
                                    {
                                        if (_current.carthageProfile.cPos == CarthagePos.garageSkid && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.coreRoom) <= 1)
                                            getDist = 100;
                                        if (_current.carthageProfile.cPos == CarthagePos.coreRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.garageSkid) <= 1)
                                            getDist = 60;
                                    }
                                }
                                // The comparison is strict, so a unit exactly getDist away counts
                                // as out of range. A unit leaving range is removed and skipped, a
                                // unit never in range is just skipped, and only units in range
                                // reach the contact checks below.
                                if (Vector3.Distance(_current.transform.position, monsterTest.transform.position) < getDist)
                                {
                                    if (!_current.listeEntitiesProx.Contains(monsterTest))
                                        _current.listeEntitiesProx.Add(monsterTest);
                                }
                                else if (_current.listeEntitiesProx.Contains(monsterTest))
                                {
                                    _current.listeEntitiesProx.Remove(monsterTest);
                                    continue;
                                }
                                else
                                {
                                    continue;
                                }
                                // A unit that is nested without riding over a vehicle, or that is
                                // in a transporter, is dropped even when it is within range.
                                if (monsterTest.nestedIN != null && !monsterTest.vehicleProfile.IsOverV() || monsterTest.vehicleProfile.inTransporteur)
                                    _current.listeEntitiesProx.Remove(monsterTest);
                                else if (_current.camp != Camp.XANA && !_current.battleProfile.inBattle && monsterTest.camp == Camp.XANA && monsterTest.nestedIN == null && !_current.inTour)
                                {
                                    // Starts true and becomes false once the guide lies inside any
                                    // ongoing battle zone, where the zone's radius is its
                                    // localScale.x. Contact is therefore raised only for guides
                                    // outside all zones.
                                    bool isInThisBattle = true;
                                    foreach (PrgCombat newBattle in PrgCombat.liste)
                                    {
                                        if (newBattle.graph.combatScene.battleState == BattleState.ongoing)
                                        {
                                            if (Vector3.Distance(_current.transform.position, newBattle.graph.GetBattleZone().transform.position) < newBattle.graph.GetBattleZone().transform.localScale.x)
                                            {
                                                isInThisBattle = false;
                                                break;
                                            }
                                        }
                                    }
                                    if (isInThisBattle)
                                    {
                                        // A guide that belongs to the unit the meduse has captured
                                        // raises no contact.
                                        if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(true) != _current)
                                        {
                                            test_device = true;
                                            if (!_current.T_chute.IsRunning() && !_current.IsSupersmoked())
                                                OnCollideWithMonster(_current, monsterTest);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Seav guides stop here when docked or outside a reseau territory.
                if (_current.lgType == LgTypes.Seav)
                {
                    if (_current.vehicleProfile.build.IsDocked() || _current.GetTerritoire().tType != TerritoireType.reseau)
                        return;
                }
                if (_current.nom == "gardien" || test_device || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsRunning() || _current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
                    return;
                // Also stop when riding a non-Seav vehicle that is in a tower or in transition.
                if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.Seav && (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition()))
                {
                    return;
                }
                // A guide riding over a vehicle only goes on to join a battle if it carries nested
                // guides.
                if (_current.vehicleProfile.IsOverV() && _current.nestedLG.Count == 0)
                    return;
                if (_current.IsUnconscious() || _current.IsSupersmoked())
                    return;
                // The break makes the guide join at most one battle: the first ongoing one in
                // PrgCombat.liste whose zone contains it.
                foreach (PrgCombat newBattle in PrgCombat.liste)
                {
                    if (newBattle.graph.combatScene.battleState == BattleState.ongoing)
                    {
                        if (Vector3.Distance(_current.transform.position, newBattle.graph.GetBattleZone().transform.position) < newBattle.graph.GetBattleZone().transform.localScale.x)
                        {
                            newBattle.graph.combatScene.AddBattleGuide(_current, true);
                            break;
                        }
                    }
                }
            }
        }
    }
}
