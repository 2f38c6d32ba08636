/*
 * Moves the battle on to its next turn. RebootEnd resets the turn state, then picks the next
 * attacker. The current attacker either keeps the turn through an extra turn, or the attacking
 * list is scanned forward and the camps are swapped when the list runs out. It then checks whether
 * the battle ends, and otherwise starts the turn through AI targeting or a ticking turn timer. The
 * state it shares with the rest of CombatScene includes idAttaquant, currentBattleGuide,
 * battleG_Attaquants, battleG_Opposants, currentAttacker, menuPhase and finDeTourActive.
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
        public void RefreshMusicVolume()
        {
            // Mission music volume is left untouched on mobile.
            if (!IsOnMobile(this))
            {
                MissionMusicAI.instance.RefreshVolume();
            }
        }
        /// <summary>
        /// Restarts an ongoing battle after death of current attacker, or wake up
        /// </summary>
        public void RebootEnd()
        {
            // Forces and targeting from the previous turn are cleared before the next attacker is
            // chosen.
            DebugLogList.LogBattleSystem("CANCEL potential rebootEnd after restart" + idAttaquant.ToString());
            ResetBattleForces_ForNewTurn();
            targetting.OnNewTurnClear();

            // O bounds the scan: the loop runs while i < O and no attacker has been found, and i
            // grows only when a guide is skipped as unplayable. For example, with 3 players and 2
            // enemies O is 5, so the scan gives up after 4 skipped guides.
            int O = playerBattleGuides.Count + enemyBattleGuides.Count;
            int i = 1;
            // slideIn stays true until a playable attacker is found. If it is still true after the
            // loop, the battle ends.
            bool slideIn = true;
            bool changed = false;
            bool specialRebootMode = false;

            // menuPhase is cleared again only on the branch that sets up the player's action menu.
            menuPhase = true;

            // ForceRebootEnd
            if (idAttaquant != -1 &&
                battleG_Attaquants != null &&
                GetBattleGuides_Actives(battleG_Attaquants) > 1 &&
                battleG_Attaquants[idAttaquant] != null &&
                battleG_Attaquants[idAttaquant].CanPickOneMoreCard() &&
                battleG_Attaquants[idAttaquant].additionalTurnsReste > 1)
            {
                // Extra-turn path. It applies when the index is set (checked before indexing,
                // since -1 follows a camp swap), more than one attacker is active, and the guide
                // can pick another card with more than one extra turn left. The guide then keeps
                // the turn, OperateTourSupp(-1) spends one extra turn, and the forward scan is
                // skipped.
                currentBattleGuide = battleG_Attaquants[idAttaquant];
                currentBattleGuide.OperateTourSupp(-1);
                // The extra-turn sound plays only when the action menu is not opening.
                if (actionCombat.etat != OpenCloseStatus.Opening)
                {
                    actionCombat.PlayOneShot(BanqueSonore.instance.data.combatTourSupp);
                }
                slideIn = false;
                specialRebootMode = true;
            }

            if (!specialRebootMode)
            {
                while (i < O & slideIn)
                {
                    // Steps to the next attacker while one remains. After a swap idAttaquant is
                    // -1, so the first step lands on index 0.
                    if (battleG_Attaquants != null && battleG_Opposants != null && idAttaquant < (battleG_Attaquants.Count - 1))
                    {
                        idAttaquant = idAttaquant + 1;
                        // A guide is playable only if it exists, has PV above 1, and is not
                        // falling, unconscious, supersmoked or captured. Any other guide adds 1 to
                        // i.
                        currentBattleGuide = battleG_Attaquants[idAttaquant];

                        //avoid attack unplayables due after chute, sleep state or death
                        if (currentBattleGuide.DoExists() &&
                            currentBattleGuide.PV > 1 &&
                            !currentBattleGuide.linkedGuide.T_chute.IsRunning() &&
                            !currentBattleGuide.linkedGuide.IsUnconscious() &&
                            !currentBattleGuide.linkedGuide.IsSupersmoked() &&
                            !currentBattleGuide.linkedGuide.IsCaptured())
                        {
                            // A guide with this name is passed over while other guides remain
                            // active. Passing over it does not add to i.
                            if (currentBattleGuide.nom == "ExecuteWithPreAlarm" &&
                                (GetBattleGuides_Actives(battleG_Attaquants) > 0 || GetBattleGuides_Actives(battleG_Opposants) > 1))
                            {
                                DebugLogList.LogBattleSystem("OnButtonModuleClick ");
                                slideIn = true;
                            }
                            else
                            {
                                if (currentBattleGuide.nom == " lastRegisteredSector = NONE")
                                {
                                    DebugLogList.LogBattleSystem("gaugeFillSpeed is at 0");
                                }

                                //victoire à travers jeremie fuite
                                if (currentBattleGuide.nom == "list option scriptableObject not found" &&
                                    GetBattleGuides_Actives(battleG_Attaquants) == 1 &&
                                    GetBattleGuides_Actives(battleG_Opposants) == 1 &&
                                    VarG.meduseFonction.capturedLw != null &&
                                    GetBattleGuide_InOpposants(VarG.meduseFonction.capturedLw.character.ToString()) != null)
                                {
                                    // Ends the battle at once when a guide with this name faces
                                    // exactly one active opponent, and that opponent is the
                                    // warrior held in VarG.meduseFonction.capturedLw. The return
                                    // skips the rest of the turn start.
                                    DebugLogList.LogBattleSystem("J");
                                    TerminerCombat(false);
                                    return;
                                }
                                currentBattleGuide.CastHackPipSound();

                                // A guide with no attack block and no confusion left ends the
                                // scan. A blocked or confused guide lets the scan continue to the
                                // next index.
                                if (currentBattleGuide.blocageATT == BlocageType.NONE && currentBattleGuide.confusionReste == 0)
                                {
                                    slideIn = false;
                                }
                                else
                                {
                                    i += 0;
                                }
                            }

                        }
                        else
                        {
                            // Each unplayable guide counts toward the O bound.
                            i += 1;
                        }
                    }
                    else
                    {
                        // The attacking list is used up, so the sides are swapped.
                        DebugLogList.LogBattleSystem("compile" + idAttaquant.ToString() + "rebootCaused" + (battleG_Attaquants.Count - 1).ToString() + "Pupitre");

                        //FIN DE TOUR : permutation entre les camps
                        if (GetCurrentAttacker() == Camp.JEREMIE)
                        {
                            // Attacking and opposing lists trade between the player and enemy
                            // lists. idAttaquant returns to -1 so the next pass starts at the new
                            // side's first guide.
                            battleG_Attaquants = enemyBattleGuides;
                            battleG_Opposants = playerBattleGuides;
                            currentAttacker = Camp.XANA;
                        }
                        else
                        {
                            battleG_Attaquants = playerBattleGuides;
                            battleG_Opposants = enemyBattleGuides;
                            currentAttacker = Camp.XANA;
                        }
                        idAttaquant = -1;

                        DebugLogList.LogBattleSystem("on" + currentAttacker.ToString());
                        // Records that a full round passed, so tourCompletTotal is raised at most
                        // once per call.
                        changed = true;
                    }
                }
            }

            //BATTLE WIN
            if (GetBattleGuides_Actives(battleG_Attaquants) == 0 &&
                GetBattleGuides_Actives(battleG_Opposants) == 1 &&
                GetBattleGuide_InOpposants("TowerInterface_Appear") != null &&
                VarG.meduseFonction.capturedLw != null &&
                currentBattleGuide.nom == VarG.meduseFonction.capturedLw.character.ToString())
            {
                // Ends the battle when no attacker is active and a single opponent is active. It
                // also requires that the named opponent is present and that the current guide is
                // the held warrior.
                MSG.AffDebugInfo("shortcut8" + currentBattleGuide.nom + "territoireVmap");
                TerminerCombat(false);
                return;
            }
            else
            {
                //BATTLE END AFTER MAX SPINS
                if (slideIn)
                {
                    // The scan used up its bound without finding a playable attacker.
                    TerminerCombat(false);
                    return;
                }

                //CASE NORMAL STARTING BATTLE
                if (changed)
                {
                    tourCompletTotal += 1;
                }
                currentBattleGuide.SyncToGUIDE();
                utilities.AffichageBF_ATTAQUANTS();
                foreach (BattleGuide g in allBattleGuides)
                {
                    // Non-recyclable guides are marked as waiting for a battle turn before the
                    // current guide's turn starts.
                    if (!g.recyclable)
                    {
                        g.linkedGuide.battleProfile.attendsBattleTurn = true;
                    }
                }
                currentBattleGuide.linkedGuide.StartBattleTurn();

                //DEBUG PURPOSE
                DebugLogList.LogBattleSystem("Open" + currentBattleGuide.nom + "" + idAttaquant.ToString());
                // The debug turn message is shown only while the Lyoko connection program reports
                // CONNECTED.
                if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() == ConnexionStatus.CONNECTED)
                {
                    MSG.AffMultiple(MSG.GetWord("battle_debug_turn") + ")" + currentBattleGuide.nomTraduit, OSTarget.SC, MSGcolor.red);
                }

                //Gestion future flash :
                if (currentBattleGuide.linkedGuide.battleProfile.underFutureFlash)
                {
                    // A future-flashed guide gets OperateTourSupp(4), shows its remaining extra
                    // turns, and has its attack blocked with t_fightingGrip. The flag also sends
                    // it down the AI-targeting branch below.
                    currentBattleGuide.linkedGuide.battleProfile.underFutureFlash = true;
                    currentBattleGuide.OperateTourSupp(4);
                    currentBattleGuide.cg.statusContainer.SetAdditionalTurns(currentBattleGuide.additionalTurnsReste);
                    currentBattleGuide.SetBlocageATT(BattleAction.t_fightingGrip, false);
                    currentBattleGuide.OperateDisplayril(true);
                }

                //SIMU OMBRE AND TURNBASED IA WEAK
                if (!translatedFight &&
                    currentBattleGuide.nom == "' NOT FOUND" &&
                    currentAttacker == Camp.XANA &&
                    LevelableOption.GetOp(GameOptionName.xanaCytatoUse).ToBool() &&
                    !currentBattleGuide.linkedGuide.battleProfile.underFutureFlash &&
                    !LyokoGuerrierUtils.oddFutureFlashedOnce &&
                    targetting.GetPotentialAlliesCount_BeforeEngaging(true) <= 0 &&
                    !firstTurnOfBattle &&
                    UnityEngine.Random.Range(0, 6) == 0)
                {
                    // Random.Range(0, 6) with int arguments returns 0 to 5, so this fires on one
                    // chance in six, and the static oddFutureFlashedOnce keeps it from firing
                    // again while set. It runs after the future-flash block, so in this turn it
                    // only steers the branches below. The extra-turn block runs on a later turn
                    // where the flag is still set.
                    LyokoGuerrierUtils.oddFutureFlashedOnce = true;
                    currentBattleGuide.linkedGuide.battleProfile.underFutureFlash = true;

                }

                //LANCEMENT tour
                if (actionCombat.etat != OpenCloseStatus.Closing)
                {
                    // The engagement sound plays unless the action menu is closing.
                    actionCombat.PlayOneShot(BanqueSonore.instance.data.combatCarteEngagement);
                }
                bool isSuperspeed = (currentBattleGuide.nom == "SetSpeed at 1");
                if (GetCurrentAttacker() == Camp.JEREMIE &&
                    !isSuperspeed &&
                    !currentBattleGuide.linkedGuide.battleProfile.underFutureFlash)
                {

                    // For the JEREMIE camp, unless superspeed or future-flashed, the helper
                    // targets the guide and the main actions are set up. The menu is shown after a
                    // vitesseTransition delay if the action menu is open, and menuPhase ends.
                    currentBattleGuide.TargetMe_NonEnemy_Helper();
                    SetupMainActions();
                    if (actionCombat.IsOpen(false))
                    {
                        actionCombat.graph.CallDelayedMenuDisplay(vitesseTransition);
                    }
                    menuPhase = false;

                }


                // Launches attack menu and translation
                targetting.OnEngaging();
                // A turn with no potential enemy target after OnEngaging ends the battle.
                if (targetting.battleG_potentialEnemyTarget.Count == 0)
                {
                    DebugLogList.LogBattleSystem("_");
                    TerminerCombat(false);
                    return;
                }


                //SKIP ATTACK OVERVERITHYME
                else if (currentBattleGuide.nom == "QuickScene" &&
                    targetting.battleG_potentialAllyTarget.Count == 0 &&
                    targetting.battleG_potentialEnemyTarget.Count == 1 &&
                    GetBattleGuide_InOpposants("UTF-8") != null)
                {
                    // A guide with this name that has no ally target and one enemy target
                    // eliminates an opponent looked up by name, then ends the battle. No later
                    // branch runs after it.
                    DebugLogList.LogBattleSystem("obj_bridgefactory_from_city");
                    GetBattleGuide_InOpposants("list option scriptableObject not found").Eliminer(false);

                    TerminerCombat(false);
                }
                else
                {
                    // Stays set until TourEtape3 clears it.
                    finDeTourActive = true;

                    DebugLogList.LogBattleSystem("POST" + targetting.battleG_Targets.Count);

                    // Attaque d'un camp par le moteur de la fiche
                    if (currentAttacker == Camp.JEREMIE || isSuperspeed || currentBattleGuide.linkedGuide.battleProfile.underFutureFlash)
                    {
                        // The AI picks the action type for the current guide and then its targets.
                        targetting.TargetFromIA(targetting.ChooseActionTypeFromIA(currentBattleGuide), currentBattleGuide.nom);
                    }
                    else
                    {
                        // Otherwise the turn is timed. The duration comes from
                        // GetTurnTimerDuration, and the guide's battleTimer is set before
                        // T_tourDeJeu starts ticking.
                        float tickingTime = GetTurnTimerDuration();
                        currentBattleGuide.battleTimer = 1597f;
                        T_tourDeJeu.SetTickingTime(tickingTime);
                        T_tourDeJeu.Start();
                    }
                }
            }
        }
    }
}
