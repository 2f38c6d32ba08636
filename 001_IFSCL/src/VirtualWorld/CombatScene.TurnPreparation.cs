/*
 * Sets up a combat scene's render targets and card slots, then handles the step between turns.
 * Guides queued in the rajout lists are placed into free BattleGuide slots, and a side's container
 * is rescaled only when its active count passes the saved high-water mark. The next turn starts
 * through Tour1 after the slide-in wait. Setup comes before InitFirstBattle, which builds the
 * player, enemy and OverV BattleGuide lists that later methods read. Static helpers scan the
 * shared liste of scenes. TourEtape0 stages the chosen action and chains tour_Etape1 once the
 * versus banner ends.
 */
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.Save;
using IFSCL.Skid;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.VirtualWorld
{
    public partial class CombatScene : MonoBehaviour
    {

        /// <summary>
        /// Registers the scene in the static liste and binds it to texture slot _numero, so the
        /// index must be valid in both targetTextureBattleCARDSCam and targetTextureBattleCam. The
        /// pivot camera renders into the same texture that rawImageBattle shows, which is how the
        /// battle view reaches this scene's UI image.
        /// </summary>
        public void Setup(PrgCombat AC, PivotCam pivotCam, int _numero)
        {
            Debug.Log("Network.Update" + _numero);
            liste.Add(this);
            actionCombat = AC;
            camPivotObj = pivotCam;

            camCards.targetTexture = GameScene.targetTextureBattleCARDSCam[_numero];
            camPivotObj.camN.targetTexture = GameScene.targetTextureBattleCam[_numero];


            rawImageBattle.texture = GameScene.targetTextureBattleCam[_numero];

        }

        public void InitFirstBattle()
        {
            // The attack text's starting position is cached here so that ClearForNewTurn can
            // restore it and TourEtape0 can offset from it. Both of those read this value, so this
            // line must run first.
            attackTxt_basePos = attackTxt.transform.localPosition;
            versusTxt.gameObject.SetActive(true);
            attackTxt.RAZFull();
            generalTxt.RAZFull();
            criticTxt.RAZFull();
            fleeFailedTxt.RAZFull();
            // Scenes are stacked vertically by the number registered in liste. With two scenes
            // registered, y is 2 * -127 = -254, so a later scene sits lower than an earlier one.
            transform.localPosition = new Vector3(730f, liste.Count * -127, 1352f);

            // The Contains check stops the card camera from being added to the raycaster list a
            // second time if this method runs again.
            if (!RTCam_3dRaycaster.instance.uiRaycastCams.Contains(camCards))
            {
                RTCam_3dRaycaster.instance.uiRaycastCams.Add(camCards);
            }

            // Init and InitEnd bracket the creation of every card slot in the three loops below.
            positioning.Init();

            // Builds one card per Jeremie position and gives it the scene's layer recursively. Its
            // BattleGuide index is playerBattleGuides.Count taken before the Add, so the indices
            // run 0, 1, 2 and match the list order.
            for (int i = 0; i < positioning.CartesPosJeremie.Count; i++)
            {
                GameObject carte = Instantiate(GameSceneData.instance.carteGraphCombat);
                carte.SetLayer(gameObject.layer, true);
                carte.name = " as virt in sector " + i;
                carte.transform.SetParent(conteneurJeremieResize);
                carte.transform.localScale = positioning.CartesPosJeremie[i].localScale;
                carte.transform.localPosition = positioning.CartesPosJeremie[i].localPosition;
                CartesGraphJeremie.Add(carte.GetComponent<CarteGraph>());

                BattleGuide battleGuide = carte.AddComponent<BattleGuide>();
                battleGuide.Setup(this, carte.GetComponent<CarteGraph>(), positioning.CartesPosJeremie[i], playerBattleGuides.Count);
                playerBattleGuides.Add(battleGuide);
                allBattleGuides.Add(battleGuide);
            }

            // Builds the enemy side the same way, with indices taken from enemyBattleGuides.
            for (int i = 0; i < positioning.CartesPosXana.Count; i++)
            {
                GameObject carte = Instantiate(GameSceneData.instance.carteGraphCombat);
                carte.SetLayer(gameObject.layer, true);
                carte.name = "elevator" + i;
                carte.transform.SetParent(conteneurXanaResize);
                carte.transform.localScale = positioning.CartesPosXana[i].localScale;
                carte.transform.localPosition = positioning.CartesPosXana[i].localPosition;
                CartesGraphXana.Add(carte.GetComponent<CarteGraph>());

                BattleGuide battleGuide = carte.AddComponent<BattleGuide>();
                battleGuide.Setup(this, carte.GetComponent<CarteGraph>(), positioning.CartesPosXana[i], enemyBattleGuides.Count);
                enemyBattleGuides.Add(battleGuide);
                allBattleGuides.Add(battleGuide);
            }

            // OverV slots are built the same way, then flagged with IsOverV after Setup. When
            // guides are assigned to them later, a null list is passed instead of a side list.
            for (int i = 0; i < positioning.CartesPosOverV.Count; i++)
            {
                GameObject carte = Instantiate(GameSceneData.instance.carteGraphCombat);
                carte.SetLayer(gameObject.layer, true);
                carte.name = "holovisEntry" + i;
                carte.transform.SetParent(conteneurOverVResize);
                carte.transform.localScale = positioning.CartesPosOverV[i].localScale;
                carte.transform.localPosition = positioning.CartesPosOverV[i].localPosition;
                CartesGraphOverV.Add(carte.GetComponent<CarteGraph>());

                BattleGuide battleGuide = carte.AddComponent<BattleGuide>();
                battleGuide.Setup(this, carte.GetComponent<CarteGraph>(), positioning.CartesPosOverV[i], overVBattleGuides.Count);
                battleGuide.IsOverV = true;
                overVBattleGuides.Add(battleGuide);
                allBattleGuides.Add(battleGuide);
            }

            positioning.InitEnd();
            // Marks that the card slots exist, so the slot building is not repeated.
            firstBattleInitiated = true;
        }

        /// <summary>
        /// Fills the action menu from currentBattleGuide, which must already be set. Ally
        /// availability is passed twice: first as a flag that is true when at least one potential
        /// ally exists, then as the count computed with the argument true.
        /// </summary>
        public void SetupMainActions()
        {
            actionCombat.graph.battleActionsDisplay.Setup(
                false,
                currentBattleGuide.GetBattleActions(),
                currentBattleGuide.AP,
                currentBattleGuide.TORPEDOS,
                currentBattleGuide.SEA_SHIELD,
                currentBattleGuide.nom,
                (this.targetting.GetPotentialAlliesCount_BeforeEngaging() >= 1),
                targetting.GetPotentialAlliesCount_BeforeEngaging(true),
                currentBattleGuide.TRANSLATION_ENERGYPOINTS,
                currentBattleGuide.actionsUsedOnce,
                currentBattleGuide.linkedGuide.GetTotalAlliesInSector(LgTypes.AnyButVehicle),
                currentBattleGuide.HasDevirtMortelle()
            );
        }

        /// <summary>
        /// Counts active player slots plus guides still queued to join. For example, 2 active and 1
        /// queued gives 3, which reaches the cap of 3 and returns true.
        /// </summary>
        public bool HasReachedMaxJeremyUnits()
        {
            return GetBattleGuides_Actives(playerBattleGuides) + playerGuides_rajout.Count >= 3;
        }


        /// <summary>
        /// Centres the acting card, then outlines the cards that can be picked for the action's
        /// target type. The second DisplayOutline argument is true when that side has more than 3
        /// guides. The acting guide is never outlined among the attackers.
        /// </summary>
        public void Enable_TargetCardSelection(BattleAction _typeCbSelection)
        {
            currentBattleGuide.MoveToCenterItself();

            TargetType targetType = BattleActionREF.GetByEnum(_typeCbSelection).targetType;
            switch (targetType)
            {
                case TargetType.anyAlly:
                case TargetType.alliesX3:
                    foreach (BattleGuide _a in battleG_Attaquants)
                    {
                        if (_a != currentBattleGuide)
                        {
                            _a.DisplayOutline(true, (battleG_Attaquants.Count > 3), false);
                        }
                    }
                    break;

                // Only single-enemy targeting always asks each opponent whether it takes extra
                // damage from the acting guide.
                case TargetType.anyEnemy:
                    foreach (BattleGuide _e in battleG_Opposants)
                    {
                        _e.DisplayOutline(true, (battleG_Opposants.Count > 3), _e.HasExtraDamages(currentBattleGuide));
                    }
                    break;
                case TargetType.enemiesX3:
                    foreach (BattleGuide _e in battleG_Opposants)
                    {
                        _e.DisplayOutline(true, (battleG_Opposants.Count > 3), false);
                    }
                    break;
                // default ou allEnemies
                default:
                    foreach (BattleGuide _a in battleG_Attaquants)
                    {
                        if (_a != currentBattleGuide)
                        {
                            _a.DisplayOutline(true, (battleG_Attaquants.Count > 3), false);
                        }
                    }
                    foreach (BattleGuide _e in battleG_Opposants)
                    {
                        if (battleG_Opposants.Count > 1)
                        {
                            _e.DisplayOutline(true, (battleG_Opposants.Count > 3), false);
                        }
                        else
                        {
                            _e.DisplayOutline(true, (battleG_Opposants.Count > 3), _e.HasExtraDamages(currentBattleGuide));
                        }
                    }

                    break;
            }
            // The graph is told about card selection only after every outline has been set.
            actionCombat.graph.OnCardSelectionEnabled();
        }

        /// <summary>
        /// Applies the same damage to each non-null target, with currentBattleGuide as the source.
        /// Walking the list from the end keeps the remaining indices valid if an entry is removed
        /// during the loop.
        /// </summary>
        public void DealTargetDamages(BattleAction _ba, float degats)
        {
            for (int i = targetting.battleG_Targets.Count - 1; i >= 0; i--)
            {
                if (targetting.battleG_Targets[i] != null)
                {
                    targetting.battleG_Targets[i].DealDamage(_ba, degats, currentBattleGuide);
                }
            }
        }

        /// <summary>
        /// The scene passes itself as exclude, so the music stops only when no other scene is still
        /// ongoing.
        /// </summary>
        public void TryCutBattleMusic()
        {
            if (!CombatScene.IsThereAnyBattleOngoing(this))
            {
                MissionMusicAI.instance.OnAllBattlesEnded();
            }
        }
        /// <summary>
        /// A guide counts as active if it exists or is engaging. For example, three slots where one
        /// exists, one is engaging and one is empty give 2. An empty list gives 0.
        /// </summary>
        public int GetBattleGuides_Actives(List<BattleGuide> bgL)
        {
            int activeCount = 0;
            foreach (BattleGuide guide in bgL)
            {
                if (guide.DoExists() || guide.engagement)
                {
                    activeCount++;
                }
            }
            return activeCount;
        }

        /// <summary>
        /// Waits for the cards added to the battle to slide in (skipped when direct), then starts
        /// the turn as the versus banner does (Tour1).
        /// </summary>
        private System.Collections.IEnumerator WaitSlideThenStartTurn(bool direct, float waitTimeSlideOut)
        {
            // The wait is skipped when direct is true or when the time is zero or less.
            if (!direct && waitTimeSlideOut > 0f)
            {
                yield return new WaitForSeconds(waitTimeSlideOut);
            }
            // The waiting list is cleared before Tour1, so it only tracks the slides made for this
            // start.
            waitForEndAnm.Clear();
            Tour1();
        }

        /// <summary>
        /// Works like PrepareNewTurn, with these differences: menuPhase is set to true, the wait
        /// starts from a fixed value instead of 0, the player rescale passes 1 as its last
        /// argument, and queued enemy and OverV guides are dropped when they are inCreation rather
        /// than inDestruction.
        /// </summary>
        public void PrepareEndTurn()
        {
            fleeSuccessful = false;
            menuPhase = true;

            // A move longer than this starting value replaces it, so the final wait is the larger
            // of this value and the longest move.
            float waitTimeSlideOut = 1876f;

            // The loop runs backwards so that removing an entry does not skip the one after it.
            for (int j = playerGuides_rajout.Count - 1; j >= 0; j--)
            {
                LyokoGuide lyokoGuide = playerGuides_rajout[j];
                if (lyokoGuide != null)
                {
                    DebugLogList.LogBattleSystem("bobwhite" + lyokoGuide.nom + "chaffinch" + lyokoGuide.status);
                }
                // At the end of a turn, queued player guides whose status is inDestruction or inCreation
                // are dropped rather than assigned.
                if (lyokoGuide == null || lyokoGuide.status == VirtualBuildStatus.inDestruction || lyokoGuide.status == VirtualBuildStatus.inCreation)
                {
                    playerGuides_rajout.Remove(lyokoGuide);
                }
                else
                {
                    if (lyokoGuide.battleProfile.Should_EliminateFromBattle())
                    {
                        playerGuides_rajout.Remove(lyokoGuide);
                    }
                    else
                    {
                        // Each assigned slot is added to waitForEndAnm. Assign returns how long
                        // its move takes, and the longest one is kept. For example, durations of
                        // 0.4 and 0.9 starting from 0 leave 0.9.
                        BattleGuide battleGuide = BattleGuide.GetFreeBattleGuide(playerBattleGuides);
                        waitForEndAnm.Add(battleGuide);
                        float moveDuration = battleGuide.Assign(lyokoGuide, playerBattleGuides);
                        if (moveDuration > waitTimeSlideOut)
                        {
                            waitTimeSlideOut = moveDuration;
                        }
                    }
                }
            }
            // Queued enemies have no Should_EliminateFromBattle check; only null or inCreation
            // entries are dropped.
            for (int j = enemyGuides_rajout.Count - 1; j >= 0; j--)
            {
                LyokoGuide lyokoGuide = enemyGuides_rajout[j];
                if (lyokoGuide == null || lyokoGuide.status == VirtualBuildStatus.inCreation)
                {
                    enemyGuides_rajout.Remove(lyokoGuide);
                }
                else
                {
                    BattleGuide battleGuide = BattleGuide.GetFreeBattleGuide(enemyBattleGuides);
                    waitForEndAnm.Add(battleGuide);
                    float moveDuration = battleGuide.Assign(lyokoGuide, enemyBattleGuides);
                    if (moveDuration > waitTimeSlideOut)
                    {
                        waitTimeSlideOut = moveDuration;
                    }
                }
            }
            
            for (int j = overVGuides_rajout.Count - 1; j >= 0; j--)
            {
                LyokoGuide lyokoGuide = overVGuides_rajout[j];
                if (lyokoGuide == null || lyokoGuide.status == VirtualBuildStatus.inCreation)
                {
                    overVGuides_rajout.Remove(lyokoGuide);
                }
                else
                {
                    BattleGuide battleGuide = BattleGuide.GetFreeBattleGuide(overVBattleGuides);
                    waitForEndAnm.Add(battleGuide);
                    // OverV guides are assigned with null in place of a side list.
                    float moveDuration = battleGuide.Assign(lyokoGuide, null);
                    if (moveDuration > waitTimeSlideOut)
                    {
                        waitTimeSlideOut = moveDuration;
                    }
                }
            }

            // Assigned guides are still in the queues after the loops, so clearing the queues here
            // stops them from being assigned again on the next preparation.
            enemyGuides_rajout.Clear();
            playerGuides_rajout.Clear();
            overVGuides_rajout.Clear();

            // The savedBGactives values are high-water marks. For example, with 2 saved and 3
            // active now, the side is rescaled for 3. If the count falls to 1, nothing is rescaled
            // and 2 stays saved.
            if (GetBattleGuides_Actives(playerBattleGuides) > savedBGactives_Player)
            {
                savedBGactives_Player = GetBattleGuides_Actives(playerBattleGuides);
                positioning.Rescale(firstTurnOfBattle, savedBGactives_Player, conteneurJeremieResize, null, 1);
            }
            if (GetBattleGuides_Actives(overVBattleGuides) > savedBGactives_Overv)
            {
                savedBGactives_Overv = GetBattleGuides_Actives(overVBattleGuides);
                // The OverV rescale receives the Jeremie container and the player count, so it
                // must run after the player mark above has been updated.
                positioning.Rescale(firstTurnOfBattle, savedBGactives_Overv, conteneurOverVResize, conteneurJeremieResize, savedBGactives_Player);
            }
            // When the enemy side grows, the turn start waits from the rescale callback and the early
            // return stops a second start. Otherwise it starts directly, so it starts exactly once
            // either way.
            if (GetBattleGuides_Actives(enemyBattleGuides) > savedBGactives_Enemy)
            {
                savedBGactives_Enemy = GetBattleGuides_Actives(enemyBattleGuides);
                // The turn start is handed to the rescale callback, so it begins only after the
                // enemy container has finished resizing.
                positioning.Rescale(firstTurnOfBattle, savedBGactives_Enemy, conteneurXanaResize, null, 0, delegate
                {
                    StartCoroutine(WaitSlideThenStartTurn(false, waitTimeSlideOut));
                });
                return;
            }
            StartCoroutine(WaitSlideThenStartTurn(false, waitTimeSlideOut));
        }

        /// <summary>
        /// Uses the battle timer speed setting as an index into battleTurnSpeed, so the setting
        /// must stay inside that array's range. GetTurnTimerDuration returns the same value.
        /// </summary>
        public static float GetBattleTurnSpeed()
        {
            return CombatScene.battleTurnSpeed[SavedSettingsOptions.battleTimerSpeed.currentValue];
        }

        /// <summary>
        /// Clears the combo partner and restores the attack text position and graph text that
        /// TourEtape0 changes.
        /// </summary>
        private void ClearForNewTurn()
        {
            currentBattleGuideCombo = null;
            attackTxt.transform.localPosition = attackTxt_basePos;
            actionCombat.graph.ClearTxt();
        }

        /// <summary>
        /// Stops at the first ongoing scene found. It returns false when no scene qualifies.
        /// </summary>
        public static bool IsThereAnyBattleOngoing(CombatScene exclude = null)
        {
            bool result = false;

            foreach (CombatScene scene in CombatScene.liste)
            {
                // This reduces to scene != exclude, so a null exclude checks every scene.
                // Returns false when liste is empty.
                if ((exclude != null && scene != exclude) || exclude == null)
                {
                    if (scene.battleState == BattleState.ongoing)
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Follows the same scan, but looks for the recyclable state instead of ongoing.
        /// </summary>
        public static bool IsThereAnyBattleToRecycle(CombatScene exclude = null)
        {
            bool result = false;

            foreach (CombatScene scene in CombatScene.liste)
            {
                if ((exclude != null && scene != exclude) || exclude == null)
                {
                    if (scene.battleState == BattleState.recyclable)
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Sums PV over every enemy slot with no activity check, so the total includes unassigned
        /// slots.
        /// </summary>
        public float GetTotalHP_EnemyGuides()
        {
            float result = 0;

            foreach (BattleGuide tmp in enemyBattleGuides)
            {
                result += tmp.PV;
            }

            return result;
        }

        /// <summary>
        /// Sums PV over every player slot in the same way, with no activity check.
        /// </summary>
        public float GetTotalHP_PlayerGuides()
        {
            float result = 0;

            foreach (BattleGuide tmp in playerBattleGuides)
            {
                result += tmp.PV;
            }

            return result;
        }

        /// <summary>
        /// Sets menuPhase to false and starts the slide wait from 0, so the wait equals the longest
        /// move of any guide assigned here.
        /// </summary>
        public void PrepareNewTurn()
        {
            fleeSuccessful = false;
            menuPhase = false;

            float waitTimeSlideOut = 0f;

            for (int j = playerGuides_rajout.Count - 1; j >= 0; j--)
            {
                LyokoGuide lyokoGuide = playerGuides_rajout[j];
                if(lyokoGuide != null)
                {
                    DebugLogList.LogBattleSystem("ADD CHECK : " + lyokoGuide.nom + " status: " + lyokoGuide.status);
                }
                if (lyokoGuide == null || lyokoGuide.status == VirtualBuildStatus.inDestruction || lyokoGuide.status == VirtualBuildStatus.inCreation)
                {
                    playerGuides_rajout.Remove(lyokoGuide);
                }
                else
                {
                    if (lyokoGuide.battleProfile.Should_EliminateFromBattle())
                    {
                        playerGuides_rajout.Remove(lyokoGuide);
                    }
                    else
                    {
                        BattleGuide battleGuide = BattleGuide.GetFreeBattleGuide(playerBattleGuides);
                        waitForEndAnm.Add(battleGuide);
                        float moveDuration = battleGuide.Assign(lyokoGuide, playerBattleGuides);
                        if (moveDuration > waitTimeSlideOut)
                        {
                            waitTimeSlideOut = moveDuration;
                        }
                    }
                }
            }
            for (int j = enemyGuides_rajout.Count - 1; j >= 0; j--)
            {
                LyokoGuide lyokoGuide = enemyGuides_rajout[j];
                // In this method, queued enemy and OverV guides are dropped when they are
                // inDestruction, and inCreation ones are kept. PrepareEndTurn does the opposite.
                if (lyokoGuide == null || lyokoGuide.status == VirtualBuildStatus.inDestruction)
                {
                    enemyGuides_rajout.Remove(lyokoGuide);
                }
                else
                {
                    BattleGuide battleGuide = BattleGuide.GetFreeBattleGuide(enemyBattleGuides);
                    waitForEndAnm.Add(battleGuide);
                    float moveDuration = battleGuide.Assign(lyokoGuide, enemyBattleGuides);
                    if (moveDuration > waitTimeSlideOut)
                    {
                        waitTimeSlideOut = moveDuration;
                    }
                }
            }

            for (int j = overVGuides_rajout.Count - 1; j >= 0; j--)
            {
                LyokoGuide lyokoGuide = overVGuides_rajout[j];
                if (lyokoGuide == null || lyokoGuide.status == VirtualBuildStatus.inDestruction)
                {
                    overVGuides_rajout.Remove(lyokoGuide);
                }
                else
                {
                    BattleGuide battleGuide = BattleGuide.GetFreeBattleGuide(overVBattleGuides);
                    waitForEndAnm.Add(battleGuide);
                    float moveDuration = battleGuide.Assign(lyokoGuide, null);
                    if (moveDuration > waitTimeSlideOut)
                    {
                        waitTimeSlideOut = moveDuration;
                    }
                }
            }

            enemyGuides_rajout.Clear();
            playerGuides_rajout.Clear();
            overVGuides_rajout.Clear();

            if (GetBattleGuides_Actives(playerBattleGuides) > savedBGactives_Player)
            {
                savedBGactives_Player = GetBattleGuides_Actives(playerBattleGuides);
                // The player rescale passes 0 as its last argument here, where PrepareEndTurn
                // passes 1.
                positioning.Rescale(firstTurnOfBattle, savedBGactives_Player, conteneurJeremieResize, null, 0);
            }
            if (GetBattleGuides_Actives(overVBattleGuides) > savedBGactives_Overv)
            {
                savedBGactives_Overv = GetBattleGuides_Actives(overVBattleGuides);
                positioning.Rescale(firstTurnOfBattle, savedBGactives_Overv, conteneurOverVResize, conteneurJeremieResize, savedBGactives_Player);
            }
            // The turn start runs once, either after the enemy rescale finishes or at once when the
            // enemy side did not grow.
            if (GetBattleGuides_Actives(enemyBattleGuides) > savedBGactives_Enemy)
            {
                savedBGactives_Enemy = GetBattleGuides_Actives(enemyBattleGuides);
                positioning.Rescale(firstTurnOfBattle, savedBGactives_Enemy, conteneurXanaResize, null, 0, delegate
                {
                    StartCoroutine(WaitSlideThenStartTurn(false, waitTimeSlideOut));
                });
                return;
            }
            StartCoroutine(WaitSlideThenStartTurn(false, waitTimeSlideOut));
        }




        public static float GetTurnTimerDuration()
        {
            return CombatScene.battleTurnSpeed[SavedSettingsOptions.battleTimerSpeed.currentValue];
        }

        /// <summary>
        /// Only scenes in the ongoing state have their timers advanced.
        /// </summary>
        public static void UpdateClockOfAllBattles()
        {
            foreach (CombatScene scene in CombatScene.liste)
            {
                if (scene.battleState == BattleState.ongoing)
                {
                    scene.UpdateTimer();
                }
            }
        }

        /// <summary>
        /// Advances the turn timer by one frame while timers may tick; each full tick runs
        /// T_tourDeJeu_Passed.
        /// </summary>
        public void UpdateTimer()
        {
            // Because of short-circuiting, IncrementReach is called only when TimersCanTick is
            // true, so the timer does not advance while ticking is blocked.
            if (TimersCanTick() && T_tourDeJeu.IncrementReach())
            {
                T_tourDeJeu_Passed();
            }
        }

        /// <summary>
        /// For a Jeremie guide, sets superspeed on its linked guide before running the end-of-turn
        /// preparation again.
        /// </summary>
        private void RedoMenu()
        {
            DebugLogList.LogBattleSystem("manta");
            if (currentBattleGuide.camp == Camp.JEREMIE)
            {
                currentBattleGuide.linkedGuide.SetSuperspeed(781f);
            }
            PrepareEndTurn();
        }

        /// <summary>
        /// Unless the story constant is on, Random.Range(0, 7) returns an integer from 0 to 6, and
        /// the flee succeeds only on 1, a 1 in 7 chance. A failed flee costs the given AP and sets
        /// showFailFlee.
        /// </summary>
        private void TryToSetHasFled(int cost)
        {
            if ((StoryConstantREF.GetByEnum(StoryConstantType.fleeAlwaysSucceeds).IsOn() == false && UnityEngine.Random.Range(0, 7) != 1))
            {
                currentBattleGuide.OperateAP(-cost);
                fleeSuccessful = false;
                showFailFlee = true;
                Debug.Log("PLAY BATTLE MUSIC");
                return;
            }
            // A successful flee takes 64 AP, not its cost, which empties the guide's AP.
            currentBattleGuide.OperateAP(-64);
            fleeSuccessful = true;
            Debug.Log("Can't find RefLyokoLife of ");
        }

        public Camp GetCurrentAttacker()
        {
            return currentAttacker;
        }

        /// <summary>
        /// Stops the turn timer and hides card selection before staging the action. The target type
        /// is sorted into allied (allAllies, alliesX3, anyAlly, aelitaAllied), itself, or
        /// allButItself. Allied and self actions move the attack text 90 units down.
        /// </summary>
        public void TourEtape0()
        {
            menuPhase = false;
            T_tourDeJeu.Stop();
            Disable_TargetCardSelection(false);
            DebugLogList.LogBattleSystem("TOUR_Etape0");


            BattleActionREF ba = BattleActionREF.GetByEnum(battleActionSelected);
            bool targetAreAllied = (ba.targetType == TargetType.allAllies || ba.targetType == TargetType.alliesX3 || ba.targetType == TargetType.anyAlly || ba.targetType == TargetType.aelitaAllied);
            bool targetIsAll = (ba.targetType == TargetType.allButItself);
            if (targetAreAllied || ba.targetType == TargetType.itself)
            {
                attackTxt.transform.localPosition = attackTxt_basePos + new Vector3(0, -90, 0);
            }
            targetting.CheckOvervIsTarget(tourCompletTotal);

            currentBattleGuide.linkedGuide.battleProfile.isAttacking = true;
            // A combo is detected by its enum name containing "combo". Both guides then move, so
            // currentBattleGuideCombo must be set at this point.
            if (battleActionSelected.ToString().Contains("combo"))
            {
                currentBattleGuide.MoveToCombo(false);
                currentBattleGuideCombo.MoveToCombo(true);
            }
            else
            {
                // Allied, self and allButItself actions keep the acting card centred. Every other
                // action tells the graph and moves the card into a duel.
                if (targetAreAllied || ba.targetType == TargetType.itself || ba.targetType == TargetType.allButItself)
                {
                    currentBattleGuide.MoveToCenterItself();
                }
                else
                {
                    actionCombat.graph.OnAllyCard_RemovedToCenter();
                    currentBattleGuide.MoveToDuel();
                }
            }

            // Checks that no target appears twice. The count resets for each outer entry, so a
            // guide listed twice logs the error twice, once for each of its entries.
            foreach (BattleGuide searchedG in targetting.battleG_Targets)
            {
                int count = 0;
                foreach (BattleGuide checkedG in targetting.battleG_Targets)
                {
                    if (checkedG == searchedG)
                    {
                        count++;
                        if (count == 2)
                        {
                            Debug.LogError("multiple target instances found for " + checkedG.nom + " there should be one only");
                        }
                    }
                }
            }

            // The first MoveBig argument picks the side. For allButItself it is the target's own
            // camp. For allied actions it is true when Jeremie attacks. For other actions it is
            // the reverse, so a Jeremie attack on an enemy calls MoveBig(false, count).
            for (int j = 0; j < targetting.battleG_Targets.Count; j++)
            {
                BattleGuide battleGuide = targetting.battleG_Targets[j];

                if (targetIsAll)
                {
                    battleGuide.MoveBig(battleGuide.camp == Camp.JEREMIE, targetting.battleG_Targets.Count);
                }
                else
                {
                    if (targetAreAllied)
                    {
                        if (targetting.battleG_Targets.Count > 0)
                        {
                            if (GetCurrentAttacker() == Camp.JEREMIE)
                            {
                                battleGuide.MoveBig(true, targetting.battleG_Targets.Count);
                            }
                            else if (GetCurrentAttacker() == Camp.XANA)
                            {
                                battleGuide.MoveBig(false, targetting.battleG_Targets.Count);
                            }
                        }
                    }
                    else if (this.targetting.battleG_Targets.Count > 0)
                    {
                        if (GetCurrentAttacker() == Camp.JEREMIE)
                        {
                            battleGuide.MoveBig(false, targetting.battleG_Targets.Count);
                        }
                        else if (GetCurrentAttacker() == Camp.XANA)
                        {
                            battleGuide.MoveBig(true, targetting.battleG_Targets.Count);
                        }
                    }
                    else
                    {
                        battleGuide.MoveToDuel();
                    }
                }
                // Plays the engagement sound once per target, but only while the combat window is
                // not closing.
                if (actionCombat.etat != OpenCloseStatus.Closing)
                {
                    this.actionCombat.PlayOneShot(BanqueSonore.instance.data.combatCarteEngagement);
                }
            }
            // A sacrifice spins the card 540 degrees and flashes it. Any other self-targeted
            // action spins it 360 degrees.
            if (battleActionSelected == BattleAction.sacrifice)
            {
                currentBattleGuide.DoRotate540();
                currentBattleGuide.SacrificeFlash();
            }
            else if (BattleActionREF.GetByEnum(battleActionSelected).targetType == TargetType.itself)
            {
                currentBattleGuide.DoRotate360();
            }
                
            // isDuel is true for every action that is neither allied nor self-targeted,
            // allButItself included.
            bool isDuel = !targetAreAllied && ba.targetType != TargetType.itself;
            actionCombat.graph.ClearTxt();
            attackTxt.DisplayAttackName(battleActionSelected, currentBattleGuide.nom, currentBattleGuide.behavior, null, translatedFight);
            // tour_Etape1 starts only from the versus banner's callback, and its coroutine is kept
            // in Etape1CC.
            versusTxt.OnStep0_Ends(isDuel, delegate
            {
                Etape1CC = StartCoroutine(tour_Etape1(targetAreAllied));
            });
        }

        #region BattleTimerSpeed
        /// <summary>
        /// Each time the turn timer completes, the current guide's battle timer goes down by one
        /// step.
        /// </summary>
        private void T_tourDeJeu_Passed()
        {
            currentBattleGuide.DecrementBattleTimer();
        }
        #endregion
    }
}
