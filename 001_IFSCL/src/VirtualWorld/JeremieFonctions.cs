/*
 * Runs the Jérémie sphere's guide. It keeps the current guide, replays a saved order, and runs a
 * loop that hands out new orders once a second whenever the guide is idle. It also tears the
 * sphere down on dematerialization. The coroutine handles are kept so OnGuideDemater can stop
 * them. DelayedStartAction starts the loop after 2 seconds unless a restart is under way. A manual
 * dematerialization plays an effect and destroys the sphere. Any other kind marks the sphere as
 * lost and, in Story mode, ends the game as a failure.
 */
using DG.Tweening;
using IFSCL.Programs;
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace IFSCL.VirtualWorld
{

    //-------------------------Jérémie---------------------


    public class JeremieFonctions : MonoBehaviour
    {

        /// <summary>
        /// Name used with GameObject.Find to locate the sphere in OnGuideDemater.
        /// </summary>
        public static string spawnedName = "sphereJeremie";
        /// <summary>
        /// Its string form is what goes into VarG.perdusliste.
        /// </summary>
        public static Lex lexRef = Lex.carthage;
        public LyokoGuide currentGuide;
        private Coroutine ordersLoopCC;
        private Coroutine delayedStartActionCC;

        public void SetGuide(LyokoGuide _lg)
        {
            currentGuide = _lg;
        }

        public void ResumeActivity()
        {
            // A saved order of doNothing or none leaves the guide as it is. Anything else resumes
            // its tweens with DOPlay.
            LyokoOrder resumedOrder = currentGuide.orderProfile.savedOrder;
            if (resumedOrder == LyokoOrder.doNothing || resumedOrder == LyokoOrder.none)
                return;
            currentGuide.DOPlay();
        }
        IEnumerator DelayedStartAction()

        {
            yield return new WaitForSeconds(2f);

            if (RAZ.restarting) yield break;

            ordersLoopCC = StartCoroutine(MovementCoroutine());
        }
        /// <summary>
        /// Compares distances on the XZ plane only. Unless evenDestroyedTower is set, only created
        /// towers that are not KO count. Returns the nearest tower under maxDistance, or null. For
        /// example, towers at 30 and 120 return the one at 30, and only one at 120 returns null.
        /// </summary>
        private Tour GetClosestTowerFromTower(Tour fromTower, System.Collections.Generic.List<Tour> _liste, bool evenDestroyedTower, float maxDistance = 100f)
        {
            Vector3 origPos = new Vector3(fromTower.transform.position.x, 0f, fromTower.transform.position.z);
            Tour closest = null;
            float tempDist = 9999f;
            foreach (var t in _liste)
            {
                if ((evenDestroyedTower || (t.status == VirtualBuildStatus.created && !t.IsKo())))
                {
                    float dist = Vector3.Distance(origPos, new Vector3(t.transform.position.x, 0f, t.transform.position.z));
                    if (dist < maxDistance)
                        if (closest != null)
                        {
                            if (dist < tempDist)
                            {
                                closest = t;
                                tempDist = dist;
                            }
                        }
                        else
                        {
                            closest = t;
                            tempDist = dist;
                        }
                }
            }
            return closest;
        }
        public IEnumerator MovementCoroutine()
        {
            
            // Stops once the guide is null or a restart begins. Each pass waits one second before
            // checking orders.
            while (currentGuide != null && !RAZ.restarting)
            {
                
                yield return new WaitForSeconds(1f);

                // An idle guide is given a destroy-from-inside order for each XANA-activated
                // created tower in its territory, in list order.
                if (currentGuide.orderProfile.savedOrder == LyokoOrder.doNothing)
                {
                    var territoireTourListXanavore = currentGuide.GetTerritoire().towerList.Where((Tour t) => t.IsActivatedBy(Camp.XANA) && t.status == VirtualBuildStatus.created).ToList();
                    foreach (var tx in territoireTourListXanavore)
                    {
                        currentGuide.orderProfile.SetOrderDestroyTowerFromInside(tx);
                    }
                    

                   }
                
                // If the order is still doNothing after that, the guide heads for the frontier
                // through its closest tower.
                if (currentGuide.orderProfile.savedOrder == LyokoOrder.doNothing && currentGuide.orderProfile.savedOrder != LyokoOrder.goFrontierThroughTower)
                {
                    currentGuide.orderProfile.SetOrderGoFrontierThroughTower(currentGuide.GetClosestTower());
                }

            }
        }

        public void OnGuideDemater(DematerOriginType _dt, Territoire t)
        {
            Debug.Log("JeremieFonctions " + _dt.ToString());
            if (ordersLoopCC != null)
            {
                StopCoroutine(ordersLoopCC);
            }
            if (delayedStartActionCC != null)
            {
                StopCoroutine(delayedStartActionCC);
            }
            // The sphere is looked up by name, so both branches below expect an active object
            // called spawnedName.
            var sph = GameObject.Find(spawnedName);

            if (_dt == DematerOriginType.MANUAL)
            {
                Debug.Log("g " + sph.name);
                // A failed effect is reported through AffCriticalInfo and does not stop the sphere
                // being destroyed.
                try
                {
                    VmapVfx.Create(FxType.towerLeave, sph.transform.position, t, sph.layer, parent: "");

                }
                catch (Exception ex)
                {
                    MSG.AffCriticalInfo(ex.ToString());

                }
                Destroy(sph);


            }
            else
            {
                // The sphere moves up to its grandparent before the disappear animation plays.
                sph.transform.SetParent(sph.transform.parent.parent);
                sph.GetComponent<Animator>().Play("sphereDisappear");
                // The lex name is added once, and SetWorld runs only on that first addition.
                if (!VarG.perdusliste.Contains(lexRef.ToString()))
                {
                    VarG.perdusliste.Add(lexRef.ToString());
                    VarG.jeremie.SetWorld(WorldType.world, true);
                }
                if (VarG.gameMode == GameMode.Story)
                {
                    Results.CallGameEnded("gameOver_jeremie", true, ResultType.Fail);

                }
            }

            // Both branches end here, clearing Jérémie's guide and removing him from the
            // virtualized list.
            VarG.jeremie.SetGuide(null);
            VarG.virtliste.Remove(CharacterBase.jeremie);
        }
    }
}
