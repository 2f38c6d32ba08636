/*
 * Refreshes one guide's list of nearby factory elements and guides, then starts or joins a combat
 * based on who is near. DoCollide_Start first walks the factory element registry, dropping
 * unusable or distant elements from listeEntitiesProx and noting the newest element in range as
 * lastRkCollided. It then walks ReplikaGuide.liste, adding guides in range and removing those out
 * of range. When a non-XANA guide that is out of battle meets a XANA guide outside any ongoing
 * battle zone, PrgCombat.BattleCollide starts a fight; otherwise the guide may join an ongoing
 * battle whose zone covers it.
 */
using System;

namespace IFSCL.AbstractWorld
{
    public class ReplikaGuideCollideManager
    {
        /// <summary>
        /// Forwards both guides' lg objects to PrgCombat.BattleCollide, which receives the guide
        /// that triggered the meeting first.
        /// </summary>
        private static void OnCollideWithMonster(ReplikaGuide current, ReplikaGuide monsterTest)
        {
            IFSCL.Programs.PrgCombat.BattleCollide(current.lg, monsterTest.lg);
        }

        public static void DoCollide_Start(ReplikaGuide current)
        {
            // Only JEREMIE group leaders run these checks, so a JEREMIE follower returns here with
            // its proximity list unchanged.
            if (current.camp == Camp.JEREMIE && !current.IsGroupLeader()) {
                return;
            }

            // Set once this call starts a battle, so the method stops after the current guide
            // instead of also joining an ongoing one.
            bool hasPrincipalCombatAlreadyStarted = false;

            foreach (ReplikaFactoryElement element in ReplikaFactoryAsset.instance.listeEmplacements) {
                // An element is excluded if it is null, inactive, or on another factory level; if
                // it is an aggregator door that is not locked; or if it is any other element whose
                // related room door is locked.
                if (element == null || !element.gameObject.activeSelf || element.factoryLevel != current.factoryLevel ||
                    element.elementType == ElementTypes.aggregatorDoor && !element.GetComponent<ReplikaFactoryDoor>().locked ||
                    element.elementType != ElementTypes.aggregatorDoor && element.cached_relatedRoomDoor != null && element.cached_relatedRoomDoor.IsLocked()) {
                    current.listeEntitiesProx.Remove(element);

                    // An excluded element that was the last one entered gets OnExitProximity, so
                    // it learns the guide has left.
                    if (element != null && current.lastRkCollided == element) {
                        current.lastRkCollided.OnExitProximity(current);
                    }

                    continue;
                }

                // The comparison is strict, so an element at exactly interactMaxDistance counts as
                // out of range.
                if (UnityEngine.Vector3.Distance(current.transform.position, element.transform.position) < ReplikaFactoryElement.interactMaxDistance) {
                    if (!current.listeEntitiesProx.Contains(element)) {
                        current.listeEntitiesProx.Add(element);
                        // Only newly entered elements update lastRkCollided, so when several enter
                        // in one pass, the one latest in the registry wins.
                        current.lastRkCollided = element;
                    }
                }
                else if (current.listeEntitiesProx.Contains(element)) {
                    current.listeEntitiesProx.Remove(element);
                    if (current.lastRkCollided == element) {
                        current.lastRkCollided.OnExitProximity(current);
                    }
                }
            }

            for (int index = 0; index < ReplikaGuide.liste.Count; index++) {
                ReplikaGuide monsterTest = ReplikaGuide.liste[index];
                // JEREMIE followers are never treated as targets; only leaders and guides of other
                // camps are tested.
                if (monsterTest.camp != Camp.JEREMIE || monsterTest.IsGroupLeader()) {
                    if (monsterTest == null || current == monsterTest || !monsterTest.gameObject.activeSelf) {
                        current.listeEntitiesProx.Remove(monsterTest);
                        continue;
                    }

                    if (UnityEngine.Vector3.Distance(current.transform.position, monsterTest.transform.position) < ReplikaFactoryElement.interactMaxDistance) {
                        if (!current.listeEntitiesProx.Contains(monsterTest)) {
                            current.listeEntitiesProx.Add(monsterTest);
                        }

                        // A battle starts only for a non-XANA guide that is not already in battle
                        // meeting a XANA guide.
                        if (current.camp != Camp.XANA && !current.lg.battleProfile.inBattle && monsterTest.camp == Camp.XANA) {
                            bool noBattleNearby = true;

                            foreach (IFSCL.Programs.PrgCombat prgCombat in IFSCL.Programs.PrgCombat.liste) {
                                // A battle zone's radius is its transform's localScale.x, so with
                                // a scale of 10, a guide 8 units from the zone centre counts as
                                // inside.
                                if (prgCombat.graph.combatScene.battleState == IFSCL.BattleState.ongoing &&
                                    UnityEngine.Vector3.Distance(current.transform.position, prgCombat.graph.GetBattleZone().transform.position) < prgCombat.graph.GetBattleZone().transform.localScale.x) {
                                    noBattleNearby = false;
                                    break;
                                }
                            }

                            if (noBattleNearby) {
                                hasPrincipalCombatAlreadyStarted = true;
                                OnCollideWithMonster(current, monsterTest);
                            }
                        }
                    }
                    else {
                        if (current.listeEntitiesProx.Contains(monsterTest)) {
                            current.listeEntitiesProx.Remove(monsterTest);
                        }
                        continue;
                    }

                    // This is reached only for a guide in range, and it ends the whole scan once
                    // this guide is fighting.
                    if (hasPrincipalCombatAlreadyStarted || current.lg.battleProfile.inBattle) {
                        return;
                    }

                    // The guide joins only the first ongoing battle whose zone covers it, and only
                    // if it is not in a locked room.
                    foreach (IFSCL.Programs.PrgCombat prgCombat in IFSCL.Programs.PrgCombat.liste) {
                        if (prgCombat.graph.combatScene.battleState == IFSCL.BattleState.ongoing &&
                            UnityEngine.Vector3.Distance(current.transform.position, prgCombat.graph.GetBattleZone().transform.position) < prgCombat.graph.GetBattleZone().transform.localScale.x &&
                            !current.IsInLockedRoom()) {
                            prgCombat.graph.combatScene.AddBattleGuide(current.lg, true);
                            return;
                        }
                    }
                }
            }
        }
    }
}
