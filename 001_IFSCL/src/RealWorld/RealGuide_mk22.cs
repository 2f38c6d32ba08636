/*
 * Drives a real-world character's path-following agent (an A* AI plus an RVO avoidance controller)
 * and the objective bookkeeping stored on its realUnit. Each update,
 * UpdateLoop_SetSpeedAndDistance picks a speed mode and a reach radius, and
 * UpdateLoop_Objective_Part2 uses that radius to test the main objective, then the alternative
 * one. Reaching either updates objectifLastReached and may clear objectifAlternatif, start
 * elevator use, or teleport the guide. TeleportInsideRealPlace searches for a landing point clear
 * of character models, moves the agent there, and resets the unit's location. Static helpers walk
 * the shared liste of registered guides.
 */
using UnityEngine;
using Pathfinding;
using DG.Tweening;
using Pathfinding.RVO;
using System.Linq;
using IFSCL.Programs;
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using System.Collections.Generic;

namespace IFSCL.RealWorld
{
    public partial class RealGuide : MonoBehaviour
    {

        public int distancePercentageFromObjective = 100;

        public float traverseSpeedDuration = 1.5f;

        /// <summary>
        /// Turns off the RVO avoidance controller when andRvo is true, then the path AI.
        /// RepositionAndTryEnableAI is the matching call that turns them back on.
        /// </summary>
        public void DisableAI(bool andRvo = true)
        {
            if (andRvo) rvoController.enabled = false;
            AI.enabled = false;
        }
        /// <summary>
        /// Teleports the agent to wherever the transform now is, so its internal position matches a
        /// move made outside pathfinding. Toggling enabled off and on runs the component's disable
        /// and enable callbacks even if it was already enabled.
        /// </summary>
        public void RepositionAndTryEnableAI(bool andRvo = true)
        {
            DebugLogList.LogRealGuides(nom + " RepositionAndTryEnableAI");
            if (andRvo) rvoController.enabled = true;
            AI.Teleport(transform.position);
            AI.enabled = false;
            AI.enabled = true;
        }
        /// <summary>
        /// Ends with the AI disabled, and the RVO controller off when andRvo is true.
        /// </summary>
        public void SPHERE_Goanimate(bool andRvo)
        {
            DebugLogList.LogRealGuides(nom + "cannot find MeshRenderer for ");
            if (andRvo) rvoController.enabled = false;
            AI.enabled = true;
            AI.enabled = false;
        }
        /// <summary>
        /// Ends with the AI enabled, and RVO on when andRvo is true. Unlike
        /// RepositionAndTryEnableAI, it does not teleport, so the agent keeps its internal
        /// position.
        /// </summary>
        public void ForceEnableAI(bool andRvo)
        {
            DebugLogList.LogRealGuides(nom + "entityTransferRequired");
            if (andRvo) rvoController.enabled = true;
            AI.enabled = true;
            AI.enabled = true;
        }
        /// <summary>
        /// Hides the 2D elevator marker while the elevator program window is open. The &amp;&amp;
        /// chain short-circuits, so the program is only looked up once programs are loaded, scene
        /// init has ended and no restart is running. In every other case the marker is shown.
        /// </summary>
        public void UpdateElevator2DLifeForm()
        {
            if (elevator2D_lifeForm == null) return;
            if (ProgramsF.allPrgLoaded && GameScene.initEnd && !RAZ.restarting && ProgramsF.GetA_SC<PrgElevator>().IsOpen(true))
            {
                elevator2D_lifeForm.gameObject.SetActive(false);
                return;
            }
            elevator2D_lifeForm.gameObject.SetActive(true);
        }

        /// <summary>
        /// Stops any running MoveForwardCC coroutine and registers this guide in the static liste
        /// that the static helpers iterate.
        /// </summary>
        void Start()
        {
            if (MoveForwardCC != null)
                StopCoroutine(MoveForwardCC);
            liste.Add(this);
        }
        /// <summary>
        /// Does the same two steps as Start.
        /// </summary>
        void RegisterGuide()
        {
            if (MoveForwardCC != null)
                StopCoroutine(MoveForwardCC);
            liste.Add(this);
        }
        /// <summary>
        /// Records the alternative objective as the last one reached, and logs only when that value
        /// changes. If the alternative is an elevator, elevator use is confirmed and the
        /// alternative is cleared, so callers must re-check it for null.
        /// </summary>
        public void CheckKillAlternativeObj()
        {
            if(realUnit.objectifLastReached != realUnit.objectifAlternatif)
            {
                DebugLogList.LogRealGuides(nom + " objectif_RealGuide_AlternatifAtteint: " + realUnit.objectifAlternatif.nom);
            }
            realUnit.objectifLastReached = realUnit.objectifAlternatif;
            if (realUnit.objectifAlternatif.IsAscenseur())
            {
                DebugLogList.LogRealGuides(nom + " Ascenseurteleport");
                ConfirmUseElevator_OrChangeDestination(IsOnXanaSide());
                KillObjectifAlternatif();
            }
        }
        /// <summary>
        /// Sets waitAscenseur in both branches. If the elevator is locked or under Xana pressure,
        /// it also sets prioPath_stairs.
        /// </summary>
        public void ConfirmUseElevator_OrChangeDestination(bool callFromXana)
        {
            if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure)
            {
                prioPath_stairs = true;
                waitAscenseur = true;
            }
            else
            {
                waitAscenseur = true;
            }
        }
        /// <summary>
        /// Tests the main objective first and only tests the alternative when the main one is out
        /// of range. baseDistance comes from UpdateLoop_SetSpeedAndDistance. Example: in the city
        /// the radius is 6, so a distance of 5.9 truncates to 5 and counts as reached, while 6.4
        /// truncates to 6 and does not.
        /// </summary>
        void UpdateLoop_Objective_Part2(float baseDistance)
        {
            if (IsCK_Reached(baseDistance))
            {
                if (realUnit.objectifLastReached != realUnit.objectif)
                {
                    DebugLogList.LogRealGuides(nom + " objectif_RealGuide_Atteint: " + realUnit.objectif.nom);
                }
                realUnit.objectifLastReached = realUnit.objectif;

                // Elevator confirmation on reaching the main objective happens only in the factory
                // world.
                if(realUnit.GetWorld(false) == WorldType.factory && realUnit.objectif != null && realUnit.objectif.IsAscenseur())
                {
                    ConfirmUseElevator_OrChangeDestination(IsOnXanaSide());
                }

                // Reaching the main objective also drops any alternative objective.
                if (realUnit.objectifLastReached == realUnit.objectif)
                {
                    KillObjectifAlternatif();
                }
            }
            else
            {
                if (IsCKA_Reached(baseDistance))
                {
                    CheckKillAlternativeObj();
                    // CheckKillAlternativeObj may just have cleared the alternative in the
                    // elevator case, so processing stops there.
                    if (realUnit.objectifAlternatif == null) return;
                    // Names are matched exactly and case-sensitively against these literals.
                    switch (realUnit.objectifAlternatif.nom)
                    {
                        // Places the guide on the city side of the factory bridge and clears the
                        // alternative. Unless the main objective is already at
                        // bridge_fromCathedral, it then retargets to the cathedral-side bridge.
                        case "obj_factory":
                            TeleportInsideRealPlace("obj_bridgeFactory_from_city");
                            KillObjectifAlternatif();
                            if (realUnit.objectif.location == LocationProperty.bridge_fromCathedral)
                                break;
                            realUnit.SetObjectif(RealObjectif.GetByName("obj_bridgeFactory_from_cathedral"));
                            break;
                        case "obj_bridgefactory_from_cathedral":
                            TeleportInsideRealPlace("obj_cathedral_from_bridgeFactory");
                            KillObjectifAlternatif();
                            break;
                        // Teleports into the factory. If a main objective exists, it is retargeted
                        // to "obj_" plus its world type name; for example, worldType factory gives
                        // "obj_factory".
                        case "obj_bridgefactory_from_city":
                            realUnit.RealTeleport("obj_factory");
                            if (realUnit.objectif)
                                realUnit.SetObjectif(RealObjectif.GetByName("obj_" + realUnit.objectif.worldType.ToString()));
                            break;
                        // Teleports to the main objective's location through
                        // RealTeleport_LocOrBuffer, then clears the alternative.
                        case "obj_kadic":
                            realUnit.RealTeleport_LocOrBuffer(realUnit.objectif.location);
                            KillObjectifAlternatif();
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the reach radius used by the objective checks: 6 in the city world and 40
        /// elsewhere. It also sets the speed mode: city mode in the city, jog for the unit
        /// currently ordered to plug the laptop, and basic otherwise.
        /// </summary>
        float UpdateLoop_SetSpeedAndDistance()
        {
            float baseDistance = 40;

            if (realUnit.GetWorld(false) == WorldType.city)
            {
                SetCitySpeedMode();
                baseDistance = 6;
            }
            else
            {
                // The null test comes first so that a missing order is never matched against this
                // unit.
                if (LyokoGuerrier.hasOrderToPlugLaptop != null && realUnit == LyokoGuerrier.hasOrderToPlugLaptop)
                {
                    SetJogSpeedMode();
                }
                else
                {
                    SetBasicSpeedMode();
                }
            }

            return baseDistance;
        }
        /// <summary>
        /// Truncates the distance to int before comparing, so with a radius of 40, a distance of
        /// 39.9 becomes 39 and counts as reached. A null objective always returns false.
        /// </summary>
        bool IsCK_Reached(float baseDistance)
        {
            return realUnit.objectif != null && (int)Vector3.Distance(realUnit.objectif.transform.position, transform.position) < baseDistance;
        }
        bool IsObjectiveWithin(float baseDistance)
        {
            return realUnit.objectif != null && (int)Vector3.Distance(realUnit.objectif.transform.position, transform.position) < baseDistance;
        }
        /// <summary>
        /// Clears and logs only when an alternative is set, so repeated calls do nothing.
        /// </summary>
        void KillObjectifAlternatif()
        {
            if (realUnit.objectifAlternatif != null)
            {
                DebugLogList.LogRealGuides("objectifAlternatif " + "'" + realUnit.objectifAlternatif + "'" + " Turned to NULL");
                realUnit.objectifAlternatif = null;
            }
        }
        /// <summary>
        /// Kills active tweens first so that no tween keeps moving the transform after the AI is
        /// re-synced to it at the end. The last reached objective is derived from the unit's
        /// current location. With no match, the location becomes none in the real world.
        /// </summary>
        public void ConfirmInRealMap()
        {
            transform.DOKill();
            realUnit.objectifLastReached = RealObjectif.GetByLocation(realUnit.GetLocation());
            if (realUnit.objectifLastReached == null)
            {
                SetLocationProperty(LocationProperty.none, WorldType.real);
            }
            else
            {
                SetLocationProperty(realUnit.objectifLastReached.location, realUnit.objectifLastReached.worldType);
            }
            DebugLogList.LogRealGuides(nom + " ConfirmInRealPlace " +
                "( " + realUnit.GetLocation(false) + " | " + realUnit.GetWorld(false) + " )");
            EnableGuide();
            RepositionAndTryEnableAI(true);
        }
        /// <summary>
        /// Hides the 2D elevator marker of every registered guide. The != null test also skips
        /// destroyed Unity objects left in liste.
        /// </summary>
        public static void _____ROUTINE_VISUALINIT()
        {
            foreach (RealGuide self in liste.Where(_ru => _ru != null && _ru.elevator2D_lifeForm != null))
            {
                self.elevator2D_lifeForm.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Same pass as _____ROUTINE_VISUALINIT, run when the elevator window closes.
        /// </summary>
        public static void OnElevatorWindowCloses()
        {
            foreach (RealGuide self in liste.Where(_ru => _ru != null && _ru.elevator2D_lifeForm != null))
            {
                self.elevator2D_lifeForm.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// The three Xana creature kinds get the monster animator controller, and every other
        /// character gets the human one.
        /// </summary>
        public static RuntimeAnimatorController GetGuideController(CharacterBase character)
        {
            if (character == CharacterBase.xana_krabe || character == CharacterBase.xana_swarm || character == CharacterBase.xana_sphere)
                return GameSceneData.instance.realGuideControllerMonster;
            return GameSceneData.instance.realGuideControllerHuman;
        }
        /// <summary>
        /// Teleports the guide to the RealObjectif named _a. In order, it cancels an unfinished
        /// scan or transfer, empties matching scanners in quick devirt mode, swaps an occupied
        /// shaft destination for the closed elevator, finds a landing point, teleports the agent,
        /// and resets last reached, alternative and location.
        /// </summary>
        public void TeleportInsideRealPlace(string _a)
        {
            if (realUnit.IsScan() || realUnit.IsTransf())
            {
                // A scan or transfer is cancelled only when no Lyoko guide exists for this name or
                // its build status is none. The character is then removed from both the scan and
                // transfer lists.
                if (LyokoGuide.GetByName(nom) == null || LyokoGuide.GetByName(nom).status == VirtualBuildStatus.none)//si ça c'est pas passé par la VR
                {
                    BarreTransfert.OnCutsceneInterruption();
                    ProgramsF.GetA_SC<PrgTransition>().OnCutsceneInterruption();
                    VarG.scanliste.Remove(realUnit.character);
                    VarG.transfertliste.Remove(realUnit.character);
                    MSG.AffDebugInfo(realUnit.nomTraduit
                        + " teleported while scan/transf, warning: only restart | cutscene | transf or scan cancelled should be able to do so");
                }
            }

            // In quick devirt mode, every scanner whose id_int equals this character is emptied.
            if (VarG.quickCT_DevirtMode)
                foreach (Scanner self in Scanner.liste.Where(c => c.id_int == realUnit.character))
                {
                    self.Vider(ScannerEnergyAction.none, false);
                }

            // && binds tighter than ||, so each shaft name is paired with its own floor: lab with
            // 1, scanners with 2, superc with 3.
            if (_a == "obj_lab_shaft" && Elevator3D.Instance.IsAt(1)
                || _a == "obj_scanners_shaft" && Elevator3D.Instance.IsAt(2)
                || _a == "obj_superc_shaft" && Elevator3D.Instance.IsAt(3))
            //pour éviter un ai pathing qui tente d'interagir avec la vielle position de l'ascenseur, la position d'arrivée est visuellement fermée
            {
                _a = "obj_closedElevator";
            }
            // Lowercasing means either casing of the closed elevator name sets isInsideElevator.
            isInsideElevator = _a.ToLower() == "obj_closedelevator";

            DebugLogList.LogRealGuides(nom + " TeleportInsideRealPlace: " + _a + " started");

            // A mismatch between the guide name and the unit's character is only logged, and the
            // teleport still goes ahead.
            if (nom != realUnit.character.ToString())
            {
                Debug.LogError("real guide ( " + nom + " ) non concordant avec l'unit ( " + realUnit.character.ToString() + " )");
            }
            DebugLogList.LogRealGuides(nom + " TeleportInsideRealPlace: " + _a + " beforeCheck");
            // _a must name an existing RealObjectif, since its transform is read without a null
            // check.
            Vector3 npos = RealObjectif.GetByName(_a).transform.position;

            bool hasteToDetletePosition = false;

            // Casts a ray from 9 units above the candidate point down 9 units, against LGModeles
            // and then PlayerModele. A clear cast ends the search and keeps the candidate.
            for (int i = 0; i < 10; i++)
            {
                RaycastHit rayCHit;
                if (Physics.Raycast(npos + Vector3.up * 9, Vector3.down, out rayCHit, 9, UnityEngine.LayerMask.GetMask("LGModeles")))
                {
                    DebugLogList.LogRealGuides("onTeleport, collide with " + rayCHit.transform.gameObject.name);
                    hasteToDetletePosition = true;
                }
                else
                {
                    RaycastHit rayCHit_2;
                    if (Physics.Raycast(npos + Vector3.up * 9, Vector3.down, out rayCHit_2, 9, UnityEngine.LayerMask.GetMask("PlayerModele")))
                    {
                        DebugLogList.LogRealGuides("onTeleport, collide with " + rayCHit_2.transform.gameObject.name);
                        hasteToDetletePosition = true;
                    }
                    else
                    {
                        Debug.DrawLine(npos + Vector3.up * 9, npos + Vector3.down * 9, Color.cyan, 2);
                        break;
                    }
                }
                // After a hit, a new candidate is drawn around the objective using integer offsets
                // from -4 to 3 on x and z, because the int overload of Random.Range excludes its
                // maximum. On the tenth hit the search gives up and keeps the last candidate.
                if (i < 9)
                {
                    npos = RealObjectif.GetByName(_a).transform.position + new Vector3(Random.Range(-4, 4), 0, Random.Range(-4, 4));
                }
                else
                {
                    Debug.DrawLine(npos + Vector3.up * 9, npos + Vector3.down * 9, Color.red, 2);
                    Debug.LogError(name + " tried 10xtimes to find a pos without characterColision but cannot be found");
                    break;
                }
            }
            // The flag stays set even when a later candidate was clear, so any hit during the
            // search snaps the point to the nearest walkable graph node. If no node is found, or
            // the node is not walkable, the point is left unchanged and a warning is logged.
            if (hasteToDetletePosition)
            {
                Pathfinding.GraphNode nearestWalkable = AstarPath.active.GetNearest(npos, NNConstraint.Default).node;

                if (nearestWalkable == null)
                {
                    Debug.LogWarning("on teleport " + nom + " to " + _a + ": nearest node not not found");
                }
                else
                {
                    if (nearestWalkable.Walkable)
                    {
                        npos = (Vector3)nearestWalkable.position;
                    }
                    else
                    {
                        Debug.LogWarning("on teleport " + nom + " to " + _a + ": node has been found but it's not walkable");
                    }
                }
            }

            DebugLogList.LogRealGuides(nom + " TeleportInsideRealPlace: " + _a + " afterCheck");
            AI.Teleport(npos);
            // "obj_none" leaves objectifLastReached null, which the next step maps to location
            // none in the real world. The alternative is cleared directly, without the log from
            // KillObjectifAlternatif.
            realUnit.objectifLastReached = _a == "obj_none" ? null : RealObjectif.GetByName(_a);
            realUnit.objectifAlternatif = null;

            if (realUnit.objectifLastReached == null)
            {
                SetLocationProperty(LocationProperty.none, WorldType.real);
                DebugLogList.LogRealGuides(nom + " TeleportInsideRealPlace: " + _a + " ended (realUnit.locWaitLoader_BUFFER = " + realUnit.locWaitLoader_BUFFER + ")");
            }
            else
            {
                SetLocationProperty(realUnit.objectifLastReached.location, realUnit.objectifLastReached.worldType);
                DebugLogList.LogRealGuides(nom + " TeleportInsideRealPlace: " + _a + " ended (realUnit.objectifLastReached = " + realUnit.objectifLastReached + ")");
            }
        }

        public void GetIn_scanographeSuite()
        {
            GetIn_scanographeEnd();
        }
        /// <summary>
        /// Reuses an existing RealXanaIA component or adds one, initializes it with the attack and
        /// this guide, then updates the TPS zone.
        /// </summary>
        public void TurnToXanaAI(TowerAttack _atk)
        {
            xanaAI = GetComponent<RealXanaIA>();
            if (xanaAI == null)
                xanaAI = gameObject.AddComponent<RealXanaIA>();
            xanaAI.Initialize(_atk, this);
            DebugLogList.LogRealGuides(name + " turned to XanaAI");

            UpdateTPSzoneActive();
        }
        /// <summary>
        /// Same setup as TurnToXanaAI, but finishes with RefreshTpsZone.
        /// </summary>
        public void MakeXanaControlled(TowerAttack _atk)
        {
            xanaAI = GetComponent<RealXanaIA>();
            if (xanaAI == null)
                xanaAI = gameObject.AddComponent<RealXanaIA>();
            xanaAI.Initialize(_atk, this);
            DebugLogList.LogRealGuides(name + "tour");

            RefreshTpsZone();
        }

        /// <summary>
        /// The animator flag is reset only while the object is active. The coroutine is started
        /// only when the object is active in the hierarchy, because Unity refuses to start
        /// coroutines on inactive objects; otherwise the TPS zone is updated directly.
        /// </summary>
        public void ReactivateGuide()
        {
            if (gameObject.activeSelf)
                animator.SetBool("Relou?", false);

            RepositionAndTryEnableAI(true);

            if (tpsZone)
            {
                tpsZone.overrideDefaultPointerOnHover = IFSCL.UI.PointerStyle.Talk;
                StopCoroutine(LateTpsReactive());
                if (gameObject.activeSelf && gameObject.activeInHierarchy)
                {
                    StartCoroutine(LateTpsReactive());
                }
                else
                {
                    UpdateTPSzoneActive();
                }
            }
        }


        /// <summary>
        /// Calls SetMaxSpeed only when the speed differs, which avoids redundant updates.
        /// </summary>
        public void SetWalkMode()
        {
            if (AI.maxSpeed != 2.5f)
                AI.SetMaxSpeed(2.5f);
        }
        public void SetFastMode()
        {
            if (AI.maxSpeed != 1094f)
                AI.SetMaxSpeed(1392f);
        }
        public void RefreshCanMove()
        {
            if (transition == TransitionFG.scanner)
            {
                AI.canMove = true;
            }
            else
            {
                if (realUnit.GetWorld(true) == WorldType.real && CutsceneManager.IsPlayingCutscene())
                {
                    AI.canMove = true;
                }
                else
                {
                    AI.canMove = true;
                }
            }
        }
        /// <summary>
        /// A switch to scanner from any transition other than nothing adds the root-motion script.
        /// Any other non-nothing transition starting from nothing removes it, and everything else
        /// only stores the value. Example: nothing to scanner fails the first test and passes the
        /// second, so the script is removed.
        /// </summary>
        public void ApplyTransition(TransitionFG newTransition)
        {
            if (newTransition == TransitionFG.scanner && transition != TransitionFG.nothing)
            {
                transition = newTransition;
                AddRootMotionScript();
            }
            else if (newTransition != TransitionFG.nothing && transition == TransitionFG.nothing)
            {
                transition = newTransition;
                RemoveRootMotionScript();
            }
            else
            {
                transition = newTransition;
            }
        }
        /// <summary>
        /// Maps level indexes 0 to 3 to locations. Any other value, including negatives, falls back
        /// to city.
        /// </summary>
        public static LocationProperty GetLocationFromLevel(int a)
        {
            switch (a)
            {
                case 0:
                    return LocationProperty.city;
                case 1:
                    return LocationProperty.factory;
                case 2:
                    return LocationProperty.kadic_digitalSea;
                case 3:
                    return LocationProperty.lab;
                default:
                    return LocationProperty.city;
            }
        }

    }
}
