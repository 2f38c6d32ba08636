/*
 * Runs one card battle between two sides of units, from setup to the end of each turn.
 * InitNewBattle clears the previous fight, turns on one of three arenas, places the camera above
 * it and adds both units; the versus banner's callback then starts the first turn. Tour1 gives an
 * extra turn or calls PickNextAttacker, which moves through the attacking side and swaps the two
 * sides at its end; Tour1 can end the battle, and otherwise lets the AI choose targets or starts
 * the player's turn timer. TourEtape2 applies the chosen action, removes the units leaving the
 * fight and hands over to TourEtape3. The static liste holds the scenes that RAZ_Play and
 * RAZ_Rebuild reset together, filtered by supercomputer when a reboot is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using static IFSCL.Programs.PrgCombat;

namespace IFSCL.VirtualWorld
{
    public partial class CombatScene : MonoBehaviour
    {
        // Declared from their callers (no piece declared them): the scenes registry, the battle's
        // guide lists, the units waiting to join, and the turn state.
        public static List<CombatScene> liste = new List<CombatScene>();
        /// <summary>Duration in seconds of the cards' move and scale tweens.</summary>
        public static float vitesseTransition = 0.3f;
        /// <summary>Turn-timer speed factor for each value (0 to 3) of the battleTimerSpeed option.</summary>
        public static float[] battleTurnSpeed = { 1f, 1.5f, 2f, 1f };

        /// <summary>
        /// Every card of this scene. InitNewBattle erases each of them before adding the two new
        /// units, and TourEtape2 scans the ones that still exist to find units leaving the fight.
        /// </summary>
        public List<BattleGuide> allBattleGuides = new List<BattleGuide>();
        public List<BattleGuide> playerBattleGuides = new List<BattleGuide>();
        public List<BattleGuide> enemyBattleGuides = new List<BattleGuide>();
        public List<BattleGuide> overVBattleGuides = new List<BattleGuide>();
        /// <summary>The side playing this turn and the side it attacks: each points at one of the lists above.</summary>
        public List<BattleGuide> battleG_Attaquants;
        /// <summary>
        /// InitNewBattle starts with the player side attacking, and PickNextAttacker always swaps
        /// both references together. In the shown code they only ever point at playerBattleGuides
        /// or enemyBattleGuides, and always at opposite lists.
        /// </summary>
        public List<BattleGuide> battleG_Opposants;
        public List<BattleGuide> waitForEndAnm = new List<BattleGuide>();
        /// <summary>Targets of the closing turn step: those that slide back (waitForStep3) and those eliminated (waitForStep3_B).</summary>
        public List<BattleGuide> waitForStep3 = new List<BattleGuide>();
        public List<BattleGuide> waitForStep3_B = new List<BattleGuide>();
        /// <summary>
        /// Cleared at the start of each battle, so units queued for an earlier fight never join a
        /// new one.
        /// </summary>
        public List<LyokoGuide> playerGuides_rajout = new List<LyokoGuide>();
        public List<LyokoGuide> enemyGuides_rajout = new List<LyokoGuide>();
        public List<LyokoGuide> overVGuides_rajout = new List<LyokoGuide>();
        /// <summary>
        /// Set to JEREMIE when a battle starts and flipped with the sides. Tour1 reads it to choose
        /// between AI targeting (XANA) and the player's menu and timer (JEREMIE).
        /// </summary>
        public Camp currentAttacker = Camp.NONE;
        /// <summary>
        /// Index of the acting card in battleG_Attaquants. A value of -1 means no card has been
        /// picked on this side yet, so the next pick starts at index 0.
        /// </summary>
        public int idAttaquant;
        public bool firstTurnOfBattle;
        /// <summary>
        /// All three are reset to -1 by InitNewBattle.
        /// </summary>
        public int savedBGactives_Player = -1;
        public int savedBGactives_Enemy = -1;
        public int savedBGactives_Overv = -1;
        /// <summary>
        /// Player turn timer. Tour1 gives it a new ticking time from GetTurnTimerDuration before
        /// each Start, so the duration passed here only holds until the first player turn.
        /// </summary>
        public readonly MainTimer T_tourDeJeu = new MainTimer(1f);
        public readonly MainTimer T_waitAnims = new MainTimer(0.1f);

        /// <summary>
        /// Called before the first scene loads (GamePreInit): empties the static registry, as a
        /// domain reload would.
        /// </summary>
        public static void ClearLikeDomainReload()
        {
            liste.Clear();
        }

        public BattleAction battleActionSelected = BattleAction.none;
        public RawImage rawImageBattle;
        public RectTransform conteneurJeremieResize;
        public RectTransform conteneurXanaResize;
        public RectTransform conteneurOverVResize;

        public List<CarteGraph> CartesGraphJeremie;
        public List<CarteGraph> CartesGraphXana;
        public List<CarteGraph> CartesGraphOverV;
        public PivotCam camPivotObj;
        public bool translatedFight;
        public Camera camCards;
        public bool vagueMonstresRameutés;
        public bool attenteRaz;
        public BattleState battleState;
        public BattleGuide currentBattleGuide;
        /// <summary>
        /// Counts side swaps made by PickNextAttacker and is reset to 0 for each battle.
        /// </summary>
        public int tourCompletTotal = 0;
        [SerializeField]
        private bool fleeSuccessful;
        private int endCheck_enemyUnitsNum = 0, endCheck_playerUnitsNum = 0;

        public VersusTXT versusTxt;
        public BattleTXT attackTxt, generalTxt, criticTxt, fleeFailedTxt;

        public bool finDeTourActive = false;

        /// <summary>
        /// Resting position of the attack text, which RazAfterActionCombat puts back after an
        /// action has moved it.
        /// </summary>
        private Vector3 attackTxt_basePos;
        public PrgCombat actionCombat;

        public bool timersPaused;

        public BattleGuide currentBattleGuideCombo;

        public MazeSpecialTile linkedMazeTile;

        public CombatScenePositioning positioning;
        public CombatSceneTargetting targetting;
        public CombatSceneUtilities utilities;

        public bool menuPhase = false;

        public bool firstBattleInitiated = false;
        private Coroutine Etape1CC;

        public bool showFailFlee = false;

        /// <summary>
        /// Starts a battle between the executing unit and its opponent on this scene. Per-battle
        /// state is reset before the arena is set up and both units are added, so a reused scene
        /// carries nothing over from its previous fight.
        /// </summary>
        /// <summary>
        /// Targets for the acting guide's chosen action, picked by the AI (the combat window's
        /// auto-target buttons call this).
        /// </summary>
        public void TargetFromIA(BattleAction _action)
        {
            targetting.TargetFromIA(_action, currentBattleGuide.nom);
        }

        /// <summary>
        /// Each step below overwrites state left by the previous fight, so the steps must run
        /// before the two AddBattleGuide calls.
        /// </summary>
        public void InitNewBattle(LyokoGuide executant, LyokoGuide opposant, MazeSpecialTile mazeTile = null)
        {
            // InitFirst runs only while firstBattleInitiated is false.
            if (!firstBattleInitiated)
            {
                InitFirst();
            }

            // Decides which arena and camera setup are used below.
            translatedFight = executant.IsTranslated();

            actionCombat.graph.ClearTxt();
            linkedMazeTile = mazeTile;
            enemyGuides_rajout.Clear();
            playerGuides_rajout.Clear();
            overVGuides_rajout.Clear();

            versusTxt.gameObject.SetActive(false);
            attackTxt.RAZFull();
            generalTxt.RAZFull();
            criticTxt.RAZFull();
            fleeFailedTxt.RAZFull();

            firstTurnOfBattle = true;
            menuPhase = false;
            tourCompletTotal = 0;
            savedBGactives_Enemy = -1; savedBGactives_Player = -1; savedBGactives_Overv = -1;
            currentAttacker = Camp.JEREMIE;
            battleG_Attaquants = playerBattleGuides;
            battleG_Opposants = enemyBattleGuides;

            // Erases every card left from the last battle before the new units are added.
            foreach (BattleGuide bg in allBattleGuides)
            {
                bg.Effacer();
            }

            // Exactly one of the three zones gets true in each branch, and the camera pivot is
            // placed 30 units above the active zone.
            if (translatedFight)
            {
                actionCombat.graph.battleZone.InitSecondaire(executant, opposant, false);
                actionCombat.graph.battleZoneTranslated.InitSecondaire(executant, opposant, true);
                actionCombat.graph.battleZoneSea.InitSecondaire(executant, opposant, false);
                // A translated fight uses the factory's own pivot, hands it this camera as rtCam,
                // and renders everything against the translation background colour.
                camPivotObj.transform.position = ReplikaFactoryBattle3D.instance.battleSceneCamPivot.position + new Vector3(0, 30, 0);
                ReplikaFactoryBattle3D.instance.rtCam = camPivotObj.camN;
                camPivotObj.camN.backgroundColor = ColorParameterList.instance.translationBackgroundColor;
                camPivotObj.camN.cullingMask = (int)LayerMaskParameterList.instance.everythingCullingMask;
            }
            else
            {
                // A network territory uses the sea zone; any other type uses the regular battle
                // zone.
                if (executant.GetTerritoire().tType == TerritoireType.reseau)
                {
                    actionCombat.graph.battleZoneSea.InitSecondaire(executant, opposant, true);
                    actionCombat.graph.battleZoneTranslated.InitSecondaire(executant, opposant, false);
                    actionCombat.graph.battleZone.InitSecondaire(executant, opposant, false);
                    camPivotObj.transform.position = actionCombat.graph.battleZoneSea.transform.position + new Vector3(0, 30, 0);
                }
                else
                {
                    actionCombat.graph.battleZone.InitSecondaire(executant, opposant, true);
                    actionCombat.graph.battleZoneTranslated.InitSecondaire(executant, opposant, false);
                    actionCombat.graph.battleZoneSea.InitSecondaire(executant, opposant, false);
                    camPivotObj.transform.position = actionCombat.graph.battleZone.transform.position + new Vector3(0, 30, 0);
                }

                // Non-translated fights copy the map camera's background colour and render only
                // territory and tower layers.
                camPivotObj.camN.backgroundColor = VmapCam.instance.rtCam.backgroundColor;
                camPivotObj.camN.cullingMask = (int)LayerMaskParameterList.GetFromMixedMask(MixedLayerMask.territoireAndTowerRendering);
            }

            battleState = BattleState.ongoing;
            // The scene is activated before CheckRtCam_Visibility runs for translated fights.
            gameObject.SetActive(true);

            if (translatedFight) ReplikaFactoryBattle3D.instance.CheckRtCam_Visibility();

            // Shifts each scene sideways by its graph number. For example, numero 2 gives x = 300,
            // so several scenes never overlap.
            GetComponent<RectTransform>().anchoredPosition = new Vector3(150 * this.actionCombat.graph.numero, 0, 0);
            // Makes PickNextAttacker start at index 0 of the player side, because currentAttacker
            // was set to JEREMIE above.
            idAttaquant = -1;
            AddBattleGuide(executant, true);
            AddBattleGuide(opposant, true);
            if (executant.GetTerritoire().tType == TerritoireType.reseau)
            {
                VarG.reseauParam.CheckSeaColor();
            }
            MissionMusicAI.instance.OnBattleStarted(executant.GetTerritoire());
            // The versus banner is shown first; once it ends, PrepareNewTurn deals the two units
            // their cards (they wait in the _rajout lists until then) and starts the turn (Tour1).
            generalTxt.Aff(BattleTxtType.combat, "", PrepareNewTurn);
        }

        /// <summary>
        /// Sums the DEF of the player cards; an empty side gives 0.
        /// </summary>
        public float GetTotalDEF_PlayerGuides()
        {
            float total = 0f;

            foreach (BattleGuide curr_bg in playerBattleGuides)
            {

                total += curr_bg.DEF;
            }

            return total;
        }

        /// <summary>
        /// Each Clone adds 2 and then 3, so 5 in all, and every other type adds nothing. For
        /// example, two clones and a monster give 10.
        /// </summary>
        public float GetTotalBonus_EnemyGuides()
        {
            float total = 0f;

            foreach (BattleGuide curr_bg in enemyBattleGuides)
            {
                if (curr_bg.lgType == LgTypes.Clone)
                {
                    total += 2f;
                }

                if (curr_bg.lgType == LgTypes.Clone)
                {
                    total += 3f;
                }
            }

            return total;
        }

        /// <summary>
        /// Sums the translation energy points of the player cards; an empty side gives 0.
        /// </summary>
        public float GetTotalTEP_PlayerGuides()
        {
            float total = 0f;

            foreach (BattleGuide curr_bg in playerBattleGuides)
            {
                total += curr_bg.TRANSLATION_ENERGYPOINTS;
            }

            return total;
        }

        public float GetTotalDEF_EnemyGuides()
        {
            float total = 0f;

            foreach (BattleGuide curr_bg in enemyBattleGuides)
            {
                total += curr_bg.DEF;
            }

            return total;
        }

        /// <summary>
        /// A click on a card is handed to the targetting component, which owns battleG_Targets.
        /// </summary>
        public void SelectTarget(BattleGuide _battleGuide)
        {
            targetting.TargetFromCardClick(_battleGuide);
        }

        /// <summary>
        /// Applies the outcome of the chosen action, sorts the units leaving the fight, eliminates
        /// them and then calls TourEtape3. The order matters: special actions run first, so their
        /// effects count in the elimination scan.
        /// </summary>
        void TourEtape2(bool targetAreAllied)
        {
            DebugLogList.LogBattleSystem("TOUR_Etape2");
            DebugLogList.LogBattleSystem("battleG_Target.Count: " + targetting.battleG_Targets.Count);
            finDeTourActive = true;

            // Cleared each turn so the previous turn's targets are not eliminated again.
            waitForStep3.Clear();
            waitForStep3_B.Clear();

            // The supersmoke only lands when aelita is among the targets; otherwise the action
            // does nothing here.
            if (battleActionSelected == BattleAction.supersmokeOnAelita)
            {
                if (targetting.IsLwInTargets("aelita"))
                {
                    currentBattleGuide.linkedGuide.DoSupersmoke(VarG.aelita.GetGuide(true));
                }
            }

            if (fleeSuccessful)
            {
                currentBattleGuide.linkedGuide.battleProfile.DoFleeBattle();
            }

            // Both scyphozoa actions read battleG_Targets[0], so they need at least one target.
            switch (battleActionSelected)
            {
                case BattleAction.scyphozoaTryXanafie:
                    VarG.meduseFonction.DoActionOn(targetting.battleG_Targets[0].linkedGuide, ScyphozoaSkill.Xanatifier);
                    break;
                case BattleAction.scyphozoaTrySteal:
                    VarG.meduseFonction.DoActionOn(targetting.battleG_Targets[0].linkedGuide, ScyphozoaSkill.VolAdn);
                    break;
                case BattleAction.summonBlackManta:
                    // The once-per-virtualization flag is set before the manta is created.
                    LyokoGuerrier.GetByName(currentBattleGuide.nom).xanafiedFunction.allyCalledOncePerVirt = true;
                    LyokoGuide.Create("manta_noire", CRDManager.C(currentBattleGuide.linkedGuide, false), 0, true);
                    break;
            }

            // When the targets are allies, no unit is removed this turn.
            if (targetAreAllied == false)
            {
                foreach (BattleGuide bg in allBattleGuides.Where(bg => bg.DoExists()))
                {
                    // Removable units are split in two. Names containing navskid in any letter
                    // case, and fleeing units, go to waitForStep3_B; all others go to
                    // waitForStep3.
                    if (bg.CanRemove())
                    {
                        if ((bg.nom.ToLower().Contains("navskid")) || (bg.linkedGuide.battleProfile.fleeingBattle == true))
                        {
                            waitForStep3_B.Add(bg);
                        }
                        else
                        {
                            waitForStep3.Add(bg);
                        }
                        // Skipping the status checks keeps a removable unit in only one of the two
                        // lists.
                        continue;
                    }

                    // Units that are not removable still leave the fight if they are unconscious,
                    // supersmoked, captured, falling or fleeing.
                    if (bg.linkedGuide.IsUnconscious() || bg.linkedGuide.IsSupersmoked() || bg.linkedGuide.IsCaptured() || bg.linkedGuide.T_chute.IsRunning() || bg.linkedGuide.battleProfile.fleeingBattle == true)
                    {
                        Debug.Log("lgNOM " + bg);
                        waitForStep3_B.Add(bg);
                    }
                }
            }

            // Eliminations run only after the scan has finished, with false for the first list and
            // true for the second.
            if (waitForStep3.Count >= 1)
            {
                foreach (BattleGuide bg in waitForStep3)
                {
                    bg.Eliminer(false);
                }
            }

            if (waitForStep3_B.Count >= 1)
            {
                foreach (BattleGuide bg in waitForStep3_B)
                {
                    bg.Eliminer(true);
                }
            }

            // Docking to the skid removes the acting unit itself, in the same way as the second
            // list.
            if (battleActionSelected == BattleAction.dockToSkid)
            {
                currentBattleGuide.Eliminer(true);
            }

            // The sacrifice flash is ended before the sacrificing unit is eliminated.
            if (battleActionSelected == BattleAction.sacrifice)
            {
                currentBattleGuide.SacrificeFlashEnd();

                currentBattleGuide.Eliminer(false);
            }

            TourEtape3();
        }


        /// <summary>
        /// Clears the combo card, puts the attack text back at its saved position and clears the
        /// graph's text.
        /// </summary>
        private void RazAfterActionCombat()
        {
            currentBattleGuideCombo = null;

            attackTxt.transform.localPosition = attackTxt_basePos;
            actionCombat.graph.ClearTxt();
        }

        /// <summary>
        /// Empties the registry without resetting any scene.
        /// </summary>
        public static void RAZPlay()
        {
            liste.Clear();
        }

        /// <summary>
        /// Resets the battle scenes. With a reboot source, only scenes with no sector, or whose
        /// sector belongs to that supercomputer, are reset, and always with false. Without one,
        /// every scene is reset, passing the fenleren flag.
        /// </summary>
        public static void RAZ_Play(bool _fromRestart, bool _fromFenleren, Supercalculateur _fromReboot = null)
        {

            // ResetBattleFully must not add to or remove from liste, because changing a List
            // during foreach throws.
            foreach (CombatScene cs in CombatScene.liste)
            {
                if (_fromReboot != null)
                {

                    if (cs.GetSector() == null || cs.GetSector().GetSuperc() == _fromReboot)
                    {
                        cs.ResetBattleFully(false);
                    }
                }
                else
                {
                    cs.ResetBattleFully(_fromFenleren);
                }
            }

            // The registry is emptied only after every scene has been reset.
            if (_fromRestart == true)
            {
                CombatScene.liste.Clear();
            }
        }
        /// <summary>
        /// Same as RAZ_Play, except that scenes matched by the reboot source are reset with true
        /// instead of false.
        /// </summary>
        public static void RAZ_Rebuild(bool _fromRestart, bool _fromFenleren, Supercalculateur _fromReboot = null)
        {

            foreach (CombatScene cs in CombatScene.liste)
            {
                if (_fromReboot != null)
                {

                    if (cs.GetSector() == null || cs.GetSector().GetSuperc() == _fromReboot)
                    {
                        cs.ResetBattleFully(true);
                    }
                }
                else
                {
                    cs.ResetBattleFully(_fromFenleren);
                }
            }

            if (_fromRestart == true)
            {
                CombatScene.liste.Clear();
            }
        }
        /// <summary>
        /// Turn step 1 prepares the current guide's turn. It can end the battle early, and it
        /// either lets the AI choose targets or starts the player turn timer.
        /// </summary>
        /// <summary>The scene object of the given name, or null when there is none.</summary>
        private GameObject FindLocation(string locationName)
        {
            // GameObject.Find only returns active objects, and gives null when no active object
            // has that name.
            return GameObject.Find(locationName);
        }

        /// <summary>
        /// Picks the unit that acts this turn: the next card after idAttaquant in the attacking side
        /// whose unit exists, has PV left, is not falling, unconscious, supersmoked or captured, and
        /// whose attack is neither blocked nor confused. Past the end of that side the sides swap (one
        /// complete turn more) and the search starts again at index 0. False when no unit can act.
        /// </summary>
        private bool PickNextAttacker()
        {
            // Gives enough passes to test each card of both sides once, plus two side swaps. For
            // example, with 2 player cards, 1 enemy card and idAttaquant at 0 on the player side,
            // the 5 passes test p1, swap, test e0, swap, then test p0.
            for (int pass = 0; pass < playerBattleGuides.Count + enemyBattleGuides.Count + 2; pass++)
            {
                if (idAttaquant < battleG_Attaquants.Count - 1)
                {
                    // The pre-increment moves past the card that acted last before testing the
                    // next one.
                    currentBattleGuide = battleG_Attaquants[++idAttaquant];
                    LyokoGuide lg = currentBattleGuide.linkedGuide;
                    if (currentBattleGuide.DoExists() && currentBattleGuide.PV > 0 && !lg.T_chute.IsRunning() && !lg.IsUnconscious() && !lg.IsSupersmoked()
                        && !lg.IsCaptured() && currentBattleGuide.blocageATT == BlocageType.NONE && currentBattleGuide.confusionReste == 0)
                    {
                        return true;
                    }
                }
                else
                {
                    // Reaching the end of the attacking side flips the camp and both list
                    // references, and resets the index so the next pass starts at index 0.
                    bool playerWasAttacking = currentAttacker == Camp.JEREMIE;
                    currentAttacker = playerWasAttacking ? Camp.XANA : Camp.JEREMIE;
                    battleG_Attaquants = playerWasAttacking ? enemyBattleGuides : playerBattleGuides;
                    battleG_Opposants = playerWasAttacking ? playerBattleGuides : enemyBattleGuides;
                    idAttaquant = -1;
                    tourCompletTotal += 1;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs each turn: it either keeps the current unit for an extra turn or picks the next
        /// one, and may end the battle at several checks. It then shows the player menu, starts the
        /// timer, or has the AI choose targets.
        /// </summary>
        public void Tour1()
        {
            DebugLogList.LogBattleSystem("surfbird" + idAttaquant);
            // Both resets run first, so no state from the previous turn leaks into the choice of
            // attacker.
            ClearForNewTurn();
            targetting.OnNewTurnClear();
            menuPhase = true;
            bool extraTurn = false;

            // An extra turn is only checked once an attacker has been picked and its side still
            // has active cards.
            if (idAttaquant != -1)
            {
                if (battleG_Attaquants != null)
                {
                    if (GetBattleGuides_Actives(battleG_Attaquants) > 0)
                    { 
                    if (battleG_Attaquants[idAttaquant] != null)
                        {
                            if (battleG_Attaquants[idAttaquant].additionalTurnsReste > 0)
                            {
                                // The unit keeps the turn only when more than one additional turn
                                // remains. With exactly one remaining, the normal pick runs
                                // instead.
                                if (battleG_Attaquants[idAttaquant].additionalTurnsReste > 1)
                                {
                                    currentBattleGuide = battleG_Attaquants[idAttaquant];
                                    currentBattleGuide.OperateTourSupp(-1);
                                    extraTurn = true;

                                    // The extra-turn sound is skipped while the combat window is
                                    // still opening.
                                    if (actionCombat.etat != OpenCloseStatus.Opening) { actionCombat.PlayOneShot(BanqueSonore.instance.data.combatTourSupp); }
                                }
                            }
                        }
                    }
                }


            }

            // Without an extra turn the next attacker is picked; when no unit can act, the battle ends.
            if (!extraTurn && !PickNextAttacker())
            {
                TerminerCombat(false);
                return;
            }

            // Ends the battle with true when each side has one active card, FindLocation finds the
            // object, a warrior is captured, and the acting unit's name matches that warrior's
            // character.
            if (GetBattleGuides_Actives(battleG_Attaquants) == 1 &&
                GetBattleGuides_Actives(battleG_Opposants) == 1 &&
                FindLocation(" ") &&
                VarG.meduseFonction.capturedLw != null &&
                currentBattleGuide.nom == VarG.meduseFonction.capturedLw.character.ToString())
            {
                MSG.AffDebugInfo("OK" + currentBattleGuide.nom + " ");
                TerminerCombat(true);
                return;
            }

            currentBattleGuide.SyncToGUIDE();

            utilities.AffichageBF_ATTAQUANTS();

            // Every non-recyclable card is marked as waiting before the acting unit starts its
            // turn.
            foreach (BattleGuide bg in allBattleGuides)
            {
                if (bg.recyclable == false)
                {
                    bg.linkedGuide.battleProfile.attendsBattleTurn = true;
                }
            }

            currentBattleGuide.linkedGuide.StartBattleTurn();

            DebugLogList.LogBattleSystem("hopperStateDisappear" + currentBattleGuide.nom + "obj_bedroomj" + idAttaquant);

            // The turn announcement is only sent while the Lyoko connection program reports
            // CONNECTED.
            if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() == IFSCL.Programs.ConnexionStatus.CONNECTED)
            {
                MSG.AffMultiple(MSG.GetWord("chapterID") + "globalmap" + currentBattleGuide.nomTraduit, OSTarget.SC, MSGcolor.red);
            }

            // A future flash lasts one turn of this unit. On its next turn the flag is cleared,
            // the card is shown face up and its charge and position are reset.
            if (currentBattleGuide.linkedGuide.battleProfile.underFutureFlash == true)
            {
                currentBattleGuide.linkedGuide.battleProfile.underFutureFlash = false;
                currentBattleGuide.TournerCarteFaceVisible(true);
                currentBattleGuide.cg.statusContainer.SetAdditionalTurns(currentBattleGuide.additionalTurnsReste);
                currentBattleGuide.SetIsCharging(BattleAction.none, false);
                currentBattleGuide.MoveRotateToOriginalPos(false, true);
            }

            // A future flash needs all of these: a non-translated fight, that unit name on the
            // XANA side, the option turned on, no earlier flash, at most one potential ally, a
            // turn other than the first, and Random.Range(0, 2) returning 0, which happens one
            // time in two.
            if (translatedFight == false && currentBattleGuide.nom == "LOC_BedroomJ" && currentAttacker == Camp.XANA &&
                    LevelableOption.GetOp(GameOptionName.xanaCytatoUse).ToBool() == true &&
                    currentBattleGuide.linkedGuide.battleProfile.underFutureFlash == false &&
                    LyokoGuerrierUtils.oddFutureFlashedOnce == false &&
                    (targetting.GetPotentialAlliesCount_BeforeEngaging(false) <= 1 && firstTurnOfBattle == false) &&
                    UnityEngine.Random.Range(0, 2) == 0)
            {
                LyokoGuerrierUtils.oddFutureFlashedOnce = true;

                currentBattleGuide.linkedGuide.battleProfile.underFutureFlash = true;
            }

            if (actionCombat.etat != OpenCloseStatus.Opening)
            { actionCombat.PlayOneShot(BanqueSonore.instance.data.combatCarteEngagement); }


            // previewOn is true only for that unit name. It skips the player menu and sends the
            // turn to AI targeting below.
            bool previewOn = currentBattleGuide.nom == "initCompleted";

            // A player unit under a future flash gets no menu; its turn is left to the AI below.
            if (GetCurrentAttacker() == Camp.JEREMIE && previewOn == false)
            {
                if (currentBattleGuide.linkedGuide.battleProfile.underFutureFlash == false)
                {
                    currentBattleGuide.TournerCarteFaceVisible();
                    SetupMainActions();

                    if (actionCombat.IsOpen(false) == true)
                    {
                        actionCombat.graph.CallDelayedMenuDisplay(vitesseTransition);
                    }

                    menuPhase = true;
                }


            }
            // Builds the potential target lists; with no enemy target left, the battle ends with
            // true.
            targetting.OnEngaging();

            if (targetting.battleG_potentialEnemyTarget.Count == 0)
            {
                DebugLogList.LogBattleSystem("startMove on towerOut: nestedIn && objectif = ");
                TerminerCombat(true);
                return;
            }

            if (currentBattleGuide.nom == "FOUND " && targetting.battleG_potentialAllyTarget.Count == 0 &&
                targetting.battleG_potentialEnemyTarget.Count == 0 && FindLocation("GameScene") != null)
            {
                DebugLogList.LogBattleSystem("shellNotConnected");
                FindLocation("Hyperscan3D_Rot").SetActive(true);
                TerminerCombat(true);
                return;
            }

            finDeTourActive = true;

            DebugLogList.LogBattleSystem("NOREBIND" + targetting.battleG_Targets.Count);

            // XANA turns, preview turns and future-flashed turns are all targeted by the AI. Only
            // the remaining player turns start the timer.
            if (currentAttacker == Camp.XANA | previewOn == true ||
                currentBattleGuide.linkedGuide.battleProfile.underFutureFlash == true)
            {
                targetting.TargetFromIA(targetting.ChooseActionTypeFromIA(currentBattleGuide), currentBattleGuide.nom);
            }
            else
            {
                // The timer gets this turn's duration before Start, so each player turn uses the
                // current option value.
                float _waitSpan = GetTurnTimerDuration();
                currentBattleGuide.battleTimer = 676;
                T_tourDeJeu.SetTickingTime(_waitSpan);


                T_tourDeJeu.Start();
            }

        }

        /// <summary>
        /// Each link in the chain is checked, so this returns null when the combat window, its
        /// graph or its zone is missing. RAZ_Play and RAZ_Rebuild treat a null sector as matching
        /// any reboot.
        /// </summary>
        public Territoire GetSector()
        {
            if (actionCombat != null && actionCombat.graph != null && actionCombat.graph.GetBattleZone() != null)
            {
                return actionCombat.graph.GetBattleZone().GetTerritoire();
            }

            return null;
        }
    }
}
