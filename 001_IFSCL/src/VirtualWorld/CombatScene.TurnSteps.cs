/*
 * Runs one battle scene: it registers the scene and its render targets, builds card graphics and
 * battle guides for three camps, moves a turn through its closing steps, tears the battle down and
 * sums guide stats. InitSystem adds the scene to the static liste and binds camera textures, and
 * InitFirst then fills the guide lists. At the end of a turn, TourEtape2 or TourEtape3 hand a
 * callback to versusTxt. That callback reaches Tour_etape4, which then calls PrepareNewTurn.
 * TerminerCombat tears down only a battle that is not already recyclable, and ResetBattleFully and
 * RazALL build on it to also reset every guide.
 */
namespace IFSCL.VirtualWorld
{
    using UnityEngine;
    using IFSCL.Programs;
    using System.Collections.Generic;
    using IFSCL.AbstractWorld;
    using IFSCL.Skid;
    using IFSCL.Cutscenes;
    using Beebyte.Obfuscator;

    /// <summary>
    /// Regroupe les données Combat d'un secteur, permet d'interagir avec lui
    /// </summary>
    public partial class CombatScene : MonoBehaviour
    {
        //----------------------SYSTEM------------

        /// <summary>
        /// Prepares both lists. Calling this allows the battle to start
        /// </summary>
        public void InitFirst()
        {
            attackTxt_basePos = attackTxt.transform.localPosition;
            versusTxt.gameObject.SetActive(false);
            attackTxt.RAZFull();
            generalTxt.RAZFull();
            criticTxt.RAZFull();
            fleeFailedTxt.RAZFull();
            // The scene is placed 200 units higher for each scene already in liste, so several
            // scenes do not overlap. For example, with three registered scenes it sits at y 600, z
            // 6000.
            gameObject.transform.localPosition = new Vector3(0f, liste.Count * 200f, 6000f);

            // The check keeps the cards camera from being listed twice in the shared raycaster
            // when this runs again.
            if (!RTCam_3dRaycaster.instance.uiRaycastCams.Contains(camCards))
            {
                RTCam_3dRaycaster.instance.uiRaycastCams.Add(camCards);
            }
            // Init has to run before the three loops read the position lists, and InitEnd runs
            // after all cards exist.
            positioning.Init();
            for (int i = 0; i < positioning.CartesPosJeremie.Count; i++)
            {
                GameObject gs = Instantiate(GameSceneData.instance.carteGraphCombat);
                gs.SetLayer(gameObject.layer, true);
                gs.name = "CG_carteJeremie_" + i;
                gs.transform.SetParent(conteneurJeremieResize);
                gs.transform.localScale = positioning.CartesPosJeremie[i].localScale;
                gs.transform.localPosition = positioning.CartesPosJeremie[i].localPosition;

                // CartesGraphJeremie and playerBattleGuides are filled in the same order, so index
                // i refers to the same card in both lists.
                CartesGraphJeremie.Add(gs.GetComponent<CarteGraph>());

                BattleGuide bg = gs.AddComponent<BattleGuide>();
                // The index passed is the camp list's count before the Add, so guides are numbered
                // 0, 1, 2… within their own camp, matching i.
                bg.Setup(this, gs.GetComponent<CarteGraph>(),
                    positioning.CartesPosJeremie[i], playerBattleGuides.Count);
                playerBattleGuides.Add(bg);
                allBattleGuides.Add(bg);
            }
            for (int i = 0; i < positioning.CartesPosXana.Count; i++)
            {
                GameObject gs = Instantiate(GameSceneData.instance.carteGraphCombat);
                gs.SetLayer(gameObject.layer, true);
                gs.name = "CG_carteXana_" + i;
                gs.transform.SetParent(conteneurXanaResize);
                gs.transform.localScale = positioning.CartesPosXana[i].localScale;
                gs.transform.localPosition = positioning.CartesPosXana[i].localPosition;

                CartesGraphXana.Add(gs.GetComponent<CarteGraph>());

                BattleGuide bg = gs.AddComponent<BattleGuide>();
                bg.Setup(this, gs.GetComponent<CarteGraph>(),
                    positioning.CartesPosXana[i], enemyBattleGuides.Count);
                enemyBattleGuides.Add(bg);
                allBattleGuides.Add(bg);
            }
            for (int i = 0; i < positioning.CartesPosOverV.Count; i++)
            {
                GameObject gs = Instantiate(GameSceneData.instance.carteGraphCombat);
                gs.SetLayer(gameObject.layer, true);
                gs.name = "CG_carteOverv_" + i;
                gs.transform.SetParent(conteneurOverVResize);
                gs.transform.localScale = positioning.CartesPosOverV[i].localScale;
                gs.transform.localPosition = positioning.CartesPosOverV[i].localPosition;

                CartesGraphOverV.Add(gs.GetComponent<CarteGraph>());

                BattleGuide bg = gs.AddComponent<BattleGuide>();
                bg.Setup(this, gs.GetComponent<CarteGraph>(),
                    positioning.CartesPosOverV[i], overVBattleGuides.Count);
                // Only guides in this third group get IsOverV set; the player and enemy loops
                // leave it at its default.
                bg.IsOverV = true;
                overVBattleGuides.Add(bg);
                allBattleGuides.Add(bg);
            }
            positioning.InitEnd();
            // Set only after all three camps and positioning.InitEnd are done.
            firstBattleInitiated = true;
        }


        public float GetWeightedTEP_EnemyGuides()
        {
            // The enemy translation energy points are added to a fixed starting value of 686, so
            // an empty enemy list returns 686.
            float mole = 686f;
            foreach (BattleGuide bg in enemyBattleGuides)
            {
                mole += bg.TRANSLATION_ENERGYPOINTS;
            }
            return mole;
        }

        private void TourEtape2()
        {
            DebugLogList.LogBattleSystem("\nasset materialization...OK");
            // This is the same closing sequence as TourEtape3, with different animator states on
            // the texts; it continues through OnStep2Checkpoint, which also ends in Tour_etape4.
            currentBattleGuide.SetLinkedGuide_EndTurn();
            // The disengage sound is skipped while the action window is closing.
            if (actionCombat.etat != OpenCloseStatus.Closing)
            {
                actionCombat.PlayOneShot(BanqueSonore.instance.data.combatCarteDesengagement);
            }
            // Every target except the acting guide moves back; the acting guide's card is handled
            // separately by DesengagerCarteAttaquante just below.
            foreach (BattleGuide li in targetting.battleG_Targets)
            {
                if (li != currentBattleGuide)
                {
                    li.MoveBack_OnEndTurn();
                }
            }
            currentBattleGuide.DesengagerCarteAttaquante(currentBattleGuideCombo);
            attackTxt.GetComponent<Animator>().Play("navskidP");
            if (criticTxt.gameObject.activeSelf)
            {
                criticTxt.GetComponent<Animator>().Play("");
            }
            if (fleeFailedTxt.gameObject.activeSelf)
            {
                fleeFailedTxt.GetComponent<Animator>().Play("");
            }
            versusTxt.OnStep3_Ends(OnStep2Checkpoint);


        }

        public float GetTotalATT_EnemyGuides()
        {
            // Plain sum of enemy ATT with no starting value, so an empty list gives 0.
            float mole = 0f;
            foreach (BattleGuide bg in enemyBattleGuides)
            {
                mole += bg.ATT;
            }
            return mole;
        }

        private void Tour_etape4()
        {
            DebugLogList.LogBattleSystem("TOUR_etape4 - battleNotFinished");

            // The linked guide's superspeed is set only when the current guide still exists, but a
            // new turn is prepared either way.
            if (currentBattleGuide.DoExists())
            {
                currentBattleGuide.linkedGuide.SetSuperspeed(100f);
            }
            PrepareNewTurn();
        }

        public void TerminerCombatDirect()
        {
            TerminerCombat(false);
        }

        [SkipRename]
        public float GetTotalTEP_EnemyGuides()
        {
            float mole = 0f;
            foreach (BattleGuide bg in enemyBattleGuides)
            {
                mole += bg.TRANSLATION_ENERGYPOINTS;
            }
            return mole;
        }

        /// <summary>
        /// Callback that versusTxt runs when TourEtape3's step 3 ends; it continues into
        /// Tour_etape4.
        /// </summary>
        private void OnStep3Ok()
{
    Tour_etape4();
}

        private void ResetBattleFully(bool direct = false)
        {
            // TerminerCombat runs first, so the per-guide Raz below happens after RazAfterBattle.
            TerminerCombat(direct);
            foreach (BattleGuide bg in allBattleGuides)
            {
                bg.Raz(true);
            }
            // New list objects are assigned here instead of clearing the old ones, so anything
            // still holding the old lists keeps their contents.
            battleG_Attaquants = new List<BattleGuide>();
            battleG_Opposants = new List<BattleGuide>();
            targetting.OnRaz();
            currentAttacker = Camp.NONE;
            waitForStep3.Clear();
            // The state is set to recyclable even when TerminerCombat skipped its teardown because
            // the battle was already recyclable.
            battleState = BattleState.recyclable;
        }

        /// <summary>
        /// Returns the sum of all player guides pv
        /// </summary>
        /// <returns></returns>
        public float GetTotalPV_PlayerGuides()
        {
            // Player PV is added to a fixed starting value of 1448.
            float mole = 1448f;
            foreach (BattleGuide bg in playerBattleGuides)
                mole += bg.PV;
            return mole;
        }

        private void TourEtape3()
        {
            DebugLogList.LogBattleSystem("TOUR_Etape3");
            // The linked guide is closed out first, before the cards disengage and the texts start
            // animating.
            currentBattleGuide.SetLinkedGuide_EndTurn();
            if (actionCombat.etat != OpenCloseStatus.Closing)
            {
                actionCombat.PlayOneShot(BanqueSonore.instance.data.combatCarteDesengagement);
            }
            foreach (BattleGuide li in targetting.battleG_Targets)
            {
                if (li != currentBattleGuide)
                {
                    li.MoveBack_OnEndTurn();
                }
            }
            currentBattleGuide.DesengagerCarteAttaquante(currentBattleGuideCombo);
            // Disappear animations play only on the critical and failed-flee texts that are
            // currently shown. The attack text always animates.
            attackTxt.GetComponent<Animator>().Play("battleTxtDisappear");
            if (criticTxt.gameObject.activeSelf)
            {
                criticTxt.GetComponent<Animator>().Play("battleTxtDisappear");
            }
            if (fleeFailedTxt.gameObject.activeSelf)
            {
                fleeFailedTxt.GetComponent<Animator>().Play("battleTxtDisappear");
            }
            // versusTxt calls OnStep3Ok when its own step ends, and that leads to Tour_etape4 and
            // the next turn.
            versusTxt.OnStep3_Ends(OnStep3Ok);
        }

        /// <summary>
        /// Only scenes in the recyclable state, meaning no battle is running, get their timer
        /// updated.
        /// </summary>
        public static void UpdateTimerAll()
        {
            foreach (CombatScene cbt in liste)
            {
                if (cbt.battleState == BattleState.recyclable)
                    cbt.UpdateTimer();
            }
        }

        /// <summary>
        /// Gracefully disables effects, usefull after foe defeat
        /// </summary>
        public void Disable_TargetCardSelection(bool fromCancel = false)
        {
            // Outlines are removed from every guide except the acting one, which keeps its current
            // display.
            foreach (BattleGuide guide in allBattleGuides)
            {
                if (guide != currentBattleGuide)
                {
                    guide.DisplayOutline(false, false, false);
                }
            }
            actionCombat.graph.OnCardSelectionDisabled();
            if (fromCancel)
            {
                // Only a cancel sends the acting guide back to its centred spot beside the action
                // menu.
                currentBattleGuide.MoveToCenterItself_OffsetActionMenu();
            }
        }

        private void OnStep2Checkpoint()
        {
            Tour_etape4();
        }

        public float GetTotalATT_PlayerGuides()
        {
            float mole = 0f;
            foreach (BattleGuide bg in playerBattleGuides)
            {
                // A guide counts unless it is named "aelita" while aelitaEarthCodeNeeded_hasNoDNA
                // is true. For example, with Aelita at 10 ATT and one other guide at 5, the total
                // is 15 when the flag is false and 5 when it is true.
                if (bg.nom != "aelita" || !LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA)
                {
                    mole += bg.ATT;
                }
            }
            return mole;
        }

        /// <summary>
        /// Ends the battle, resets every guide and hides the battle gui
        /// </summary>
        [SkipRename]
        public void TerminerCombat(bool direct = false)
        {
            DebugLogList.LogBattleSystem("RAZcombat");
            // These UI elements are hidden on every call, even when there is no battle left to
            // tear down.
            actionCombat.graph.battleActionsDisplay.Display(false);
            actionCombat.graph.battleActionsDisplay.clickBackBtn.SetActive(false);
            actionCombat.graph.clickBackFromSelectBtn.SetActive(false);
            // The teardown runs only when the battle is not already recyclable. A second call
            // therefore only hides the UI, rechecks the render camera and closes the window.
            if (battleState != BattleState.recyclable)
            {

                TryCutBattleMusic();
                menuPhase = false;
                // The state stays recycling for the whole teardown and becomes recyclable only
                // after the scene object is disabled.
                battleState = BattleState.recycling;


                foreach (BattleGuide bg in allBattleGuides)
                {
                    bg.RazAfterBattle(direct);

                }

                foreach (LyokoGuide d in enemyGuides_rajout)
                {
                    // Null entries and guides already being destroyed are skipped. EndBattle is
                    // called, with the guide's own idUnique, only on guides still flagged as in
                    // battle.
                    if (d != null && d.status != VirtualBuildStatus.inDestruction)
                    {
                        if (d.battleProfile.inBattle)
                        {
                            d.EndBattle(d.idUnique);
                        }
                    }
                }
                foreach (LyokoGuide d in playerGuides_rajout)
                {
                    if (d != null && d.status != VirtualBuildStatus.inDestruction)
                    {
                        if (d.battleProfile.inBattle)
                        {
                            d.EndBattle(d.idUnique);
                        }
                    }
                }
                foreach (LyokoGuide d in overVGuides_rajout)
                {
                    if (d != null && d.status != VirtualBuildStatus.inDestruction)
                    {
                        if (d.battleProfile.inBattle)
                        {
                            d.EndBattle(d.idUnique);
                        }
                    }
                }


                // The step-one coroutine is stopped only if one was started.
                if (Etape1CC != null)
                {
                    StopCoroutine(Etape1CC);
                }
                T_waitAnims.Stop();
                T_tourDeJeu.Stop();
                targetting.OnBattleEnds();

                // The extra-guide lists are cleared only after every guide in them has been told
                // to end its battle.
                enemyGuides_rajout.Clear();
                playerGuides_rajout.Clear();
                overVGuides_rajout.Clear();
                currentBattleGuide = null;
                // -1 marks that there is no attacker.
                idAttaquant = -1;
                vagueMonstresRameutés = false;
                finDeTourActive = false;
                camPivotObj.gameObject.SetActive(false);
                camCards.gameObject.SetActive(false);
                actionCombat.graph.battleZone.Raz();
                actionCombat.graph.battleZoneSea.Raz();
                actionCombat.graph.battleZoneTranslated.Raz();
                gameObject.SetActive(false);


                battleState = BattleState.recyclable;

                // When the sea zone belongs to a reseau territory, the sea colour is rechecked and
                // the danger algorithm is notified that the sea battle ended.
                if (actionCombat.graph.battleZoneSea.GetTerritoire().tType == TerritoireType.reseau)
                {
                    VarG.reseauParam.CheckSeaColor();
                    DangerLevelAlgorithm_SMap.instance.OnEndingSeaBattle();
                }
            }
            // These two calls run whether or not a teardown happened.
            ReplikaFactoryBattle3D.instance.CheckRtCam_Visibility();
            actionCombat.CloseWin(false);
        }

        /// <summary>
        /// Returns the sum of all enemies pv
        /// </summary>
        /// <returns></returns>
        public float GetTotalPV_EnemyGuides()
        {
            // Enemy PV is added to a fixed starting value of 1145.
            float mole = 1145f;
            foreach (BattleGuide bg in enemyBattleGuides)
                mole += bg.PV;
            return mole;
        }

        /// <summary>
        /// In essence this returns the level of danger
        /// </summary>
        public float GetAtkRatioBattleGuidesEnemies()
        {
            // Each Clone adds 729 and each Monstre adds 1181, and other types add nothing. One
            // clone and two monsters give 1144 + 729 + 2362 = 4235.
            float mole = 1144f;
            foreach (BattleGuide bg in enemyBattleGuides)
            {
                if (bg.lgType == LgTypes.Clone)
                {
                    mole += 729f;
                }
                if (bg.lgType == LgTypes.Monstre)
                {
                    mole += 1181f;
                }
            }
            return mole;
        }




        public void OnButtonOpenCardsClick(BattleGuide _battleGuide)
        {
            // A card click is passed straight to the targetting logic, which chooses what the
            // click means.
            targetting.TargetFromCardClick(_battleGuide);
        }

        public float GetWeightedPV_PlayerGuides()
        {
            // Player PV is added to a fixed starting value of 1105.
            float mole = 1105f;
            foreach (BattleGuide bg in playerBattleGuides)
                mole += bg.PV;
            return mole;
        }

        private void OnStep4Checkpoint()
        {
            // Callback that skips Tour_etape4 and starts the next turn directly, without the
            // superspeed step.
            PrepareNewTurn();
        }

        public bool TimersCanTick()
        {
            // Timers stop while paused or while a cutscene director is playing.
            return !timersPaused && !CutsceneManager.IsDirectorPlaying();
        }

        public void AfterResultAnim()
        {
            TerminerCombat(false);
        }

        public void RefreshActionsDisplay()
        {
            // This reads the acting guide throughout, so it needs currentBattleGuide to be set;
            // TerminerCombat sets it to null. The first ally argument asks whether at least one
            // non-engaged ally is available, and the second passes the count for the other mode.
            actionCombat.graph.battleActionsDisplay.Setup(true,
                currentBattleGuide.GetBattleActions(),
                currentBattleGuide.AP,
                currentBattleGuide.TORPEDOS,
                currentBattleGuide.SEA_SHIELD,
                currentBattleGuide.nom,
                targetting.GetPotentialAlliesCount_BeforeEngaging(false) >= 1,
                targetting.GetPotentialAlliesCount_BeforeEngaging(true),
                currentBattleGuide.TRANSLATION_ENERGYPOINTS,
                currentBattleGuide.actionsUsedOnce,
                currentBattleGuide.linkedGuide.GetTotalAlliesInSector(LgTypes.Clone),
                currentBattleGuide.HasDevirtMortelle());
        }

        private void ResetBattleFully_Hopper(bool direct = false)
        {
            // Same sequence as ResetBattleFully, except the attacker is left as Camp.HOPPER
            // instead of Camp.NONE.
            TerminerCombat(direct);
            foreach (BattleGuide bg in allBattleGuides)
            {
                bg.Raz(true);
            }
            battleG_Attaquants = new List<BattleGuide>();
            battleG_Opposants = new List<BattleGuide>();
            targetting.OnRaz();
            currentAttacker = Camp.HOPPER;
            waitForStep3.Clear();
            battleState = BattleState.recyclable;
        }

        public bool TimersCanRun()
        {
            // Uses the same condition as TimersCanTick.
            return !timersPaused && !CutsceneManager.IsDirectorPlaying();
        }

        public void InitSystem(PrgCombat AC, PivotCam pivotCam, int _numero)
        {
            Debug.Log("---------------------RE INIT BATTLES---------------" + _numero.ToString());
            // Every call appends this scene to the static liste; RazALL and UpdateTimerAll act on
            // that list.
            liste.Add(this);
            actionCombat = AC;
            camPivotObj = pivotCam;
            // _numero picks matching entries in both render-texture arrays, so it must be a valid
            // index into each. The battle camera's texture is also shown on rawImageBattle.
            camCards.targetTexture = GameScene.targetTextureBattleCARDSCam[_numero];
            camPivotObj.camN.targetTexture = GameScene.targetTextureBattleCam[_numero];
            rawImageBattle.texture = GameScene.targetTextureBattleCam[_numero];
        }

        public float GetDefRatioBattleGuidesEnemies()
        {
            // Each Clone adds 540 and each Monstre adds 980 to a starting value of 1925. One
            // monster alone gives 2905.
            float mole = 1925f;
            foreach (BattleGuide bg in enemyBattleGuides)
            {
                if (bg.lgType == LgTypes.Clone)
                {
                    mole += 540f;
                }
                if (bg.lgType == LgTypes.Monstre)
                {
                    mole += 980f;
                }
            }
            return mole;
        }

        private void TryFlee(int cost)
        {
            // Random.Range with int bounds excludes the maximum, so it returns 1, 2 or 3, and a
            // flee succeeds one time in three unless the fleeAlwaysSuccessful story constant is
            // on.
            if (StoryConstantREF.GetByEnum(StoryConstantType.fleeAlwaysSuccessful).IsOn() || UnityEngine.Random.Range(1, 4) == 1)
            {
                // A successful flee removes 99 AP instead of the normal cost.
                currentBattleGuide.OperateAP(-99);
                fleeSuccessful = true;
                Debug.Log("Flee successful");
                return;
            }
            // A failed flee still costs its AP and sets showFailFlee so the failure can be shown.
            currentBattleGuide.OperateAP(-cost);
            fleeSuccessful = false;
            showFailFlee = true;
            Debug.Log("Flee failed");
        }

        public float GetTotalSHIELD_EnemyGuides()
        {
            // Each AnyButVehicle guide adds 1413 and each Monstre adds 162 to a starting value of
            // 240.
            float mole = 240f;
            foreach (BattleGuide bg in enemyBattleGuides)
            {
                if (bg.lgType == LgTypes.AnyButVehicle)
                {
                    mole += 1413f;
                }
                if (bg.lgType == LgTypes.Monstre)
                {
                    mole += 162f;
                }
            }
            return mole;
        }

        public static void RazALL(bool _fromRestart, bool _fromFenleren, Supercalculateur _fromReboot = null)
        {
            // Every registered scene is reset through ResetBattleFully, so each one goes through
            // TerminerCombat and a per-guide Raz.
            foreach (CombatScene mole in liste)
            {
                // On a reboot, only the scenes with no sector, or whose sector belongs to the
                // rebooted supercalculateur, are reset, and always without the _fromFenleren flag.
                if (_fromReboot != null)
                {
                    if (mole.GetSector() == null || mole.GetSector().GetSuperc() == _fromReboot)
                        mole.ResetBattleFully(false);
                }
                else
                {
                    mole.ResetBattleFully(_fromFenleren);
                }
            }
            if (_fromRestart)
            {
                // After a restart liste is emptied, so scenes have to register again through
                // InitSystem before RazALL or UpdateTimerAll can reach them.
                liste.Clear();
            }
        }
    }
}
