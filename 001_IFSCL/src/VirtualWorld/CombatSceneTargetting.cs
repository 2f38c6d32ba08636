/*
 * Picks the action and the targets for each fighter's turn in a turn-based combat scene, reading
 * and writing the combat scene held in csLink. OnEngaging fills the potential enemy and ally lists
 * from the scene's attackers and opponents. For AI fighters, ChooseActionTypeFromIA returns an
 * action, and TargetFromIA resolves it into battleG_Targets. Player card clicks go through
 * TargetFromCardClick. Both TargetFromIA and TargetFromCardClick finish by calling
 * csLink.TourEtape0, and the lists are reset by OnNewTurnClear, OnRaz or OnBattleEnds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class CombatSceneTargetting : MonoBehaviour
    {
        /// <summary>
        /// Candidate targets for the current fighter, filled by OnEngaging. Several targeting
        /// helpers assign this list object itself to battleG_Targets, so the two fields can then
        /// refer to the same list.
        /// </summary>
        public List<BattleGuide> battleG_potentialEnemyTarget = new List<BattleGuide>();
        public List<BattleGuide> battleG_potentialAllyTarget = new List<BattleGuide>();
        /// <summary>
        /// Final targets of the selected action, read by the combat scene once TourEtape0 runs.
        /// </summary>
        public List<BattleGuide> battleG_Targets = new List<BattleGuide>();

        public CombatScene csLink;
        /// <summary>
        /// When set, CheckOvervIsTarget may redirect a single target to the vehicle it rides. The
        /// flag is reset on every CheckOvervIsTarget call, and by the supersmoke and screech cases.
        /// </summary>
        public bool overvCanBeTarget = false;

        #region IA
        /// <summary>
        /// Checks rules in priority order and returns on the first match: a pending future flash,
        /// then the XANA-only special cases (supersmoke, the medusa's skills, the Black Manta
        /// summon, sparing Aelita), then the rekin/kongre charge chance, then an already stored
        /// charge, and last the default attack from RefLyokoLife.
        /// </summary>
        public BattleAction ChooseActionTypeFromIA(BattleGuide _currentBattleGuide)
        {
            if (_currentBattleGuide.linkedGuide.battleProfile.underFutureFlash)
            {
                // Stores futureFlash as the charge and returns its chargedOrigin action for this
                // turn. On a later turn the isCharging branch further down returns the stored
                // futureFlash.
                _currentBattleGuide.SetIsCharging(BattleAction.futureFlash, true);
                _currentBattleGuide.SetForceChargingNextTurn(false);
                return BattleActionREF.GetByEnum(BattleAction.futureFlash).chargedOrigin;
            }

            BattleAction actionToDo;
            if (_currentBattleGuide.camp == Camp.XANA)
            {
                // A match needs both the name and a false recyclable flag. The enemy list is
                // checked for Aelita and the ally list for William.
                bool aelitaIsAlive_NotOnOwnSide = battleG_potentialEnemyTarget.Any(bg => (bg.nom == CharacterBase.aelita.ToString() && !bg.recyclable));
                bool williamIsAlive_NotRecyclable = battleG_potentialAllyTarget.Any(bg => (bg.nom == CharacterBase.william.ToString() && !bg.recyclable));

                if (_currentBattleGuide.camp == Camp.XANA)
                {
                    // Used only when at most one enemy remains and the acting fighter is a
                    // LyokoGuerrier.
                    if (TaldalorFonctions.IsAliveAndHidden() && aelitaIsAlive_NotOnOwnSide && _currentBattleGuide.lgType == LgTypes.LyokoGuerrier && battleG_potentialEnemyTarget.Count <= 1)
                    {
                        return BattleAction.supersmokeOnAelita;
                    }
                    //meduse suck xana data !
                    if (_currentBattleGuide.nom == "meduse" && battleG_potentialEnemyTarget.Count == 1)
                    {
                        // A skill mode that is already set makes the medusa fall back to a basic
                        // attack, using the translated variant when the fight is translated.
                        if (VarG.meduseFonction.skillMode != ScyphozoaSkill.None)
                        {
                            return csLink.translatedFight ? BattleAction.t_basicAttack : BattleAction.basicAttack;
                        }
                        // The single remaining enemy's linkedGuide decides whether the medusa
                        // tries to steal, tries to xanafy, or attacks normally.
                        switch (VarG.meduseFonction.TryChooseActionOn(battleG_potentialEnemyTarget[0].linkedGuide))
                        {
                            case ScyphozoaSkill.VolAdn:
                                return BattleAction.scyphozoaTrySteal;
                            case ScyphozoaSkill.Xanatifier:
                                return BattleAction.scyphozoaTryXanafie;
                            default:
                                return csLink.translatedFight ? BattleAction.t_basicAttack : BattleAction.basicAttack;
                        }
                    }

                    //rescue guerriers
                    if (LyokoGuerrier.GetByName(_currentBattleGuide.nom) != null
                        && battleG_potentialAllyTarget.Count < 1
                        && LyokoGuerrier.GetByName(_currentBattleGuide.nom).controle == XanaControlStatus.Definitive
                        && LyokoGuerrier.GetByName(_currentBattleGuide.nom).xanafiedFunction.allyCalledOncePerVirt == false
                        && _currentBattleGuide.HasEnoughAP(BattleAction.summonBlackManta))
                    {
                            return BattleAction.summonBlackManta;
                    }

                    if (TaldalorFonctions.IsAliveAndHidden() && aelitaIsAlive_NotOnOwnSide && williamIsAlive_NotRecyclable)
                    {
                        // When Aelita is the only enemy, the fighter defends instead of attacking
                        // her.
                        if (battleG_potentialEnemyTarget.Count == 1)
                        {
                            return BattleAction.donotAttackAelitaAndDefendXanaW;
                        }

                        // Removes the first enemy named Aelita from the potential enemy list so
                        // that later targeting cannot pick her. The removal lasts until the lists
                        // are cleared at the next turn.
                        for (int i = 0; i < battleG_potentialEnemyTarget.Count; i++)
                        {
                            if (battleG_potentialEnemyTarget[i].nom == CharacterBase.aelita.ToString())
                            {
                                battleG_potentialEnemyTarget.RemoveAt(i);
                                break;
                            }
                        }
                        return BattleAction.attackAnybodyElseThanAelita;
                    }
                }
            }

            
            // Computed for every fighter, but only the rekin/kongre branch below uses it.
            actionToDo = RefLyokoLife.Get(_currentBattleGuide.nom).GetFirstChargingAttack(_currentBattleGuide.behavior, csLink.translatedFight);

            switch (_currentBattleGuide.nom)
            {
                case "rekin":
                case "kongre":
                    //these may charge their attack, ready to launch it later
                    if (_currentBattleGuide.forceChargingNextTurn || UnityEngine.Random.Range(0, 10) < 2)
                    {
                        if (_currentBattleGuide.camp == Camp.XANA
                            && _currentBattleGuide.isCharging == BattleAction.none
                            && actionToDo != BattleAction.none
                            && _currentBattleGuide.HasEnoughAP(actionToDo))
                        {
                            // Stores the attack as a pending charge and returns its chargedOrigin
                            // this turn. The next call then takes the isCharging branch and
                            // releases the stored attack.
                            _currentBattleGuide.SetIsCharging(actionToDo, false);
                            _currentBattleGuide.SetForceChargingNextTurn(false);
                            return BattleActionREF.GetByEnum(actionToDo).chargedOrigin;
                        }
                    }
                    break;
            }
            if (_currentBattleGuide.isCharging != BattleAction.none)
            {
                BattleAction ac = _currentBattleGuide.isCharging;
                // Clears the stored charge before returning it, so each charge is released exactly
                // once.
                _currentBattleGuide.SetIsCharging(BattleAction.none, true); //the charge is cancelled even if not actually used
                return ac;
            }


            return RefLyokoLife.Get(_currentBattleGuide.nom).GetFirstDefaultAttack(_currentBattleGuide.behavior, csLink.translatedFight);
        }
        #endregion

        public void PrintPotentialAllies()
        {
            Debug.Log(GetPotentialAlliesCount_BeforeEngaging(false));
        }

        /// <summary>
        /// Counts the existing attackers other than the current fighter. When the flag is set, the
        /// count also skips paralysed fighters, and Aelita while aelitaEarthCodeNeeded_hasNoDNA is
        /// false. For example, with three other attackers where one has paralysieReste 2, the
        /// result is 3 without the flag and 2 with it.
        /// </summary>
        public int GetPotentialAlliesCount_BeforeEngaging(bool excludeThoseWhoCannotAttack = false)
        {
            List<BattleGuide> bgtmp = new List<BattleGuide>();
            foreach (BattleGuide item in csLink.battleG_Attaquants)
            {
                if (item.DoExists() && item != csLink.currentBattleGuide)
                {
                    if (excludeThoseWhoCannotAttack && ((item.nom == CharacterBase.aelita.ToString() && !LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA) || item.paralysieReste > 0))
                        continue;
                    bgtmp.Add(item);
                }
            }
            return bgtmp.Count;
        }

        #region Xana lw
        /// <summary>
        /// Targets the first existing LyokoGuerrier among the potential allies, falling back to the
        /// first potential ally when there is none. A fighter already in the targets is not added
        /// twice.
        /// </summary>
        public void TargetAlliedXanaLw()
        {
            DebugLogList.LogBattleSystem(">>>>>>>TargetAlliedXanaLw");
            foreach (BattleGuide xanaW in battleG_potentialAllyTarget)
            {
                if (xanaW.DoExists() && LyokoGuerrier.IsLyokoGuerrier(xanaW.nom))
                {
                    if (!battleG_Targets.Contains(xanaW))
                    {
                        battleG_Targets.Add(xanaW);
                    }
                    return;
                }
            }
            if (!battleG_Targets.Contains(battleG_potentialAllyTarget[0]))
            {
                battleG_Targets.Add(battleG_potentialAllyTarget[0]);
            }
        }
        #endregion
        public void TargetAlliedAelita()
        {
            DebugLogList.LogBattleSystem(">>>>>>>TargetAlliedAelita");
            // Adds the first existing Aelita and stops there. This path has no duplicate check,
            // unlike the fallback below.
            foreach (BattleGuide aelita in battleG_potentialAllyTarget.Where(bg => (bg.DoExists() && bg.nom == CharacterBase.aelita.ToString())))
            {
                battleG_Targets.Add(aelita);
                return;
            }
            if (!battleG_Targets.Contains(battleG_potentialAllyTarget[0]))
            {
                battleG_Targets.Add(battleG_potentialAllyTarget[0]);
            }
        }
        public void TargetAllEnemies()
        {
            DebugLogList.LogBattleSystem(">>>>>>>TargetAllEnemies");
            // Assigns the enemy list object itself rather than a copy.
            battleG_Targets = battleG_potentialEnemyTarget;
        }
        public void TargetEnemyAelita()
        {
            DebugLogList.LogBattleSystem(">>>>>>>TargetAlliedAelita");
            // Looks for an existing Aelita among the potential enemies and falls back to the first
            // enemy.
            foreach (BattleGuide aelita in battleG_potentialEnemyTarget)
            {
                if (aelita.DoExists() && aelita.nom == CharacterBase.aelita.ToString())
                {
                    if (!battleG_Targets.Contains(aelita))
                    {
                        battleG_Targets.Add(aelita);
                    }
                    return;
                }
            }
            if (!battleG_Targets.Contains(battleG_potentialEnemyTarget[0]))
            {
                battleG_Targets.Add(battleG_potentialEnemyTarget[0]);
            }
        }
        #region TargetMostPowerfulEnemy
        /// <summary>
        /// Scores each enemy as ATT*50 + DEF*50 + PV and keeps the highest. Ties keep the earlier
        /// enemy because the comparison is strict. For example, ATT 3, DEF 2, PV 100 scores 350 and
        /// loses to ATT 1, DEF 1, PV 300, which scores 400.
        /// </summary>
        private void TargetMostPowerfulEnemy()
        {
            DebugLogList.LogBattleSystem(">>>>>>>TargetMostPowerful");
            int num = 0;
            BattleGuide battleGuide = null;
            foreach (BattleGuide item in battleG_potentialEnemyTarget)
            {
                if (num == 0)
                {
                    battleGuide = item;
                }
                else if (item.ATT * 50f + item.DEF * 50f + item.PV > battleGuide.ATT * 50f + battleGuide.DEF * 50f + battleGuide.PV)
                {
                    battleGuide = item;
                }
                num++;
            }
            if (!battleG_Targets.Contains(battleGuide))
            {
                battleG_Targets.Add(battleGuide);
            }
        }
        #endregion

        /// <summary>
        /// Appends to the lists without clearing them. OnNewTurnClear and OnRaz empty them, and the
        /// current fighter is left out of its own allies.
        /// </summary>
        public void OnEngaging()
        {
            foreach (BattleGuide opp in csLink.battleG_Opposants.Where(bg => bg.DoExists()))
            {
                battleG_potentialEnemyTarget.Add(opp);
            }
            foreach (BattleGuide ally in csLink.battleG_Attaquants.Where(bg => (bg.DoExists() && bg != csLink.currentBattleGuide)))
            {
                battleG_potentialAllyTarget.Add(ally);
            }
        }

        public bool IsLwInTargets(string _nom)
        {
            // True only when a target has that name and the warrior with that name is currently
            // virtualized.
            return battleG_Targets.Any(bg => bg.nom == _nom && LyokoGuerrier.GetByName(_nom).IsVirt());
        }

        public void CheckOvervIsTarget(int tourCompletTotal)
        {
            // Redirects only when exactly one target is set, the XANA camp is attacking, the
            // target has a current vehicle, and enough complete turns have passed for the current
            // difficulty.
            if (overvCanBeTarget && tourCompletTotal >= DifficultyManager.GetCompleteTurn_BeforeAtkVehicule() && battleG_Targets.Count == 1 && csLink.GetCurrentAttacker() == Camp.XANA && battleG_Targets[0].linkedGuide.vehicleProfile.current)
            {
                foreach (BattleGuide bg in csLink.overVBattleGuides)
                {
                    // Swaps the target for the overVBattleGuides entry whose linkedGuide is that
                    // vehicle. When none matches, the target stays unchanged.
                    if (bg.linkedGuide == battleG_Targets[0].linkedGuide.vehicleProfile.current)
                    {
                        battleG_Targets[0] = bg;
                        break;
                    }
                }
            }
            overvCanBeTarget = false;
        }

        #region SubMethods
        private void TargetAnyEnemy()
        {
            DebugLogList.LogBattleSystem(">>>>>>>TargetAnyEnemy");
            battleG_Targets.Clear();
            if (battleG_potentialEnemyTarget.Count > 1)
            {
                // Walks backwards and removes at most one enemy with fallbackPosReste above zero,
                // never the last remaining one. For example, with 3 enemies where the last has
                // fallbackPosReste 1, that enemy is removed and the random pick is between the
                // other 2.
                for (int i = battleG_potentialEnemyTarget.Count - 1; i >= 0 && battleG_potentialEnemyTarget.Count > 1; i--)
                {
                    if (battleG_potentialEnemyTarget[i].fallbackPosReste > 0)
                    {
                        DebugLogList.LogBattleSystem(">>>>>>>RemoveTarget " + battleG_potentialEnemyTarget[i].nom + " that has fallbackPos");
                        battleG_potentialEnemyTarget.Remove(battleG_potentialEnemyTarget[i]);
                        if (battleG_potentialEnemyTarget.Count > 1)
                        {
                            break;
                        }
                    }
                }
            }
            battleG_Targets.Add(battleG_potentialEnemyTarget[UnityEngine.Random.Range(0, battleG_potentialEnemyTarget.Count)]);
        }
        /// <summary>
        /// Collects the eligible allies into battleG_Targets and then keeps one entry at random.
        /// Entries already in the list are part of that draw, and overv-type allies and the current
        /// fighter are excluded.
        /// </summary>
        private void TargetAnyAlly()
        {
            DebugLogList.LogBattleSystem(">>>>>>>TargetAnyAlly");
            foreach (BattleGuide ally in battleG_potentialAllyTarget)
            {
                if (ally.DoExists() && ally.lgType != LgTypes.Overv && ally != csLink.currentBattleGuide && !battleG_Targets.Contains(ally))
                {
                    battleG_Targets.Add(ally);
                }
            }
            if (battleG_Targets.Count > 0)
            {
                BattleGuide rb = battleG_Targets[UnityEngine.Random.Range(0, battleG_Targets.Count)];
                battleG_Targets.Clear();
                battleG_Targets.Add(rb);
            }
            else
            {
                battleG_Targets.Clear();
            }
        }
        #endregion
        public void OnRaz()
        {
            // Assigning new lists breaks any sharing between battleG_Targets and the enemy list,
            // and leaves the old list objects untouched.
            battleG_Targets = new List<BattleGuide> { };
            battleG_potentialEnemyTarget = new List<BattleGuide> { };
            battleG_potentialAllyTarget = new List<BattleGuide> { };
        }
        #region TargetFromIA
        /// <summary>
        /// Records the AI's action on the combat scene and fills battleG_Targets for it. Actions
        /// whose name contains "combo", in any case, are handled separately. Every path that
        /// reaches the end calls TourEtape0.
        /// </summary>
        public void TargetFromIA(BattleAction _newCombatAction, string _battleGuideName)
        {
            DebugLogList.LogBattleSystem("TargetFromIA " + _newCombatAction.ToString());
            csLink.battleActionSelected = _newCombatAction;
            csLink.currentBattleGuideCombo = null;
            if (_newCombatAction.ToString().ToLower().Contains("combo"))
            {
                // Finds the partner warrior (nom2) among the attackers. If the partner is no
                // longer there, the method logs and returns without calling TourEtape0.
                Combo combo = Combo.GetByAction(_newCombatAction, _battleGuideName);
                foreach (BattleGuide get in csLink.battleG_Attaquants)
                {
                    if (get.nom == combo.nom2)
                    {
                        csLink.currentBattleGuideCombo = get;
                        break;
                    }
                }
                if (csLink.currentBattleGuideCombo == null)
                {
                    Debug.LogError("action cancelled, combo other warrior cannot be found - not in battle anymore?");
                    return;
                }
                battleG_Targets.Clear();
                foreach (BattleGuide item in battleG_potentialEnemyTarget)
                {
                    // A combo against a LyokoGuerrier-type monster targets every enemy warrior.
                    // Otherwise it targets every enemy whose name contains the combo's monster
                    // name.
                    if (combo.IsMonster_LgXana())
                    {
                        if (item.lgType == LgTypes.LyokoGuerrier)
                        {
                            battleG_Targets.Add(item);
                        }
                    }
                    else if (item.nom.Contains(combo.nomMonstre))
                    {
                        battleG_Targets.Add(item);
                    }
                }
                csLink.TourEtape0();
            }
            else
            {
                switch (csLink.battleActionSelected)
                {
                    case BattleAction.supersmokeOnAelita:
                        foreach (BattleGuide item in battleG_potentialEnemyTarget)
                        {
                            if (item.nom == CharacterBase.aelita.ToString())
                            {
                                if (!battleG_Targets.Contains(item))
                                {
                                    battleG_Targets.Add(item);
                                }
                                overvCanBeTarget = false;
                                break;
                            }
                        }
                        break;
                    case BattleAction.suicideScreechAttack:
                    case BattleAction.t_suicideScreechAttack:
                        // The break inside the loop means only the first potential enemy is added.
                        foreach (BattleGuide item in battleG_potentialEnemyTarget)
                        {
                            if (!battleG_Targets.Contains(item))
                            {
                                battleG_Targets.Add(item);
                            }
                            overvCanBeTarget = false;
                            break;
                        }
                        break;
                    default:
                        switch (BattleActionREF.GetByEnum(csLink.battleActionSelected).targetType)
                        {
                            // TargetItself adds no target, so battleG_Targets keeps whatever it
                            // already holds.
                            case TargetType.itself:
                                TargetItself();
                                break;
                            case TargetType.anyEnemyButAelita:
                                TargetAnyEnemyButAelita();
                                break;
                            case TargetType.anyEnemy:
                                // Both overallStrongest and highestHP use the same combined
                                // ATT/DEF/PV score.
                                if (BattleActionREF.GetByEnum(csLink.battleActionSelected).targetDetail == TargetDetail.overallStrongest || BattleActionREF.GetByEnum(csLink.battleActionSelected).targetDetail == TargetDetail.highestHP)
                                {
                                    TargetMostPowerfulEnemy();
                                }
                                else
                                {
                                    TargetAnyEnemy();
                                }
                                break;
                            case TargetType.enemiesX3:
                            case TargetType.allEnemies_IA:
                                TargetAllEnemies();
                                break;
                            case TargetType.allButItself:
                                TargetAllButItself();
                                break;
                            case TargetType.anyAlly:
                                TargetAnyAlly();
                                break;
                            case TargetType.skid:
                                TargetSkid();
                                break;
                            case TargetType.alliesX3:
                            case TargetType.allAllies:
                                TargetAllAllies();
                                break;
                            case TargetType.xanaLwAllied:
                                TargetAlliedXanaLw();
                                break;
                            case TargetType.aelitaEnemy:
                                TargetAlliedAelita();
                                break;
                            case TargetType.aelitaAllied:
                                TargetEnemyAelita();
                                break;
                            default:
                                Debug.LogError("auto targetType " + BattleActionREF.GetByEnum(csLink.battleActionSelected).targetType + " by IA of action " + csLink.battleActionSelected + " isn't yet supported");
                                break;
                        }
                        break;
                }
                csLink.TourEtape0();
            }
        }
        #endregion

        #region TargetFromAllyCardConfirm
        /// <summary>
        /// Adds every existing ally except overv types and the current fighter, skipping
        /// duplicates.
        /// </summary>
        private void TargetAllAllies()
        {
            DebugLogList.LogBattleSystem(">>>>>>>TargetAllAllies");
            foreach (BattleGuide ally in battleG_potentialAllyTarget)
            {
                if (ally.DoExists() && ally.lgType != LgTypes.Overv && ally != csLink.currentBattleGuide && !battleG_Targets.Contains(ally))
                {
                    battleG_Targets.Add(ally);
                }
            }
        }
        private void TargetItself()
        {
            DebugLogList.LogBattleSystem(">>>>>>>TargetItself");
        }
        #endregion

        #region TargetFromAllEnnemyCardConfirm
        private void TargetAnyEnemyButAelita()
        {
            DebugLogList.LogBattleSystem(">>>>>>>TargetAnyEnemyButAelita");
            // Assigns the enemy list object itself, so no enemy is filtered out here.
            battleG_Targets = battleG_potentialEnemyTarget;
        }
        public void TargetAllButItself()
        {
            DebugLogList.LogBattleSystem(">>>>>>>TargetAllButItself");
            // Because this shares the enemy list object, the allies appended below also appear in
            // battleG_potentialEnemyTarget until the lists are replaced or cleared.
            battleG_Targets = battleG_potentialEnemyTarget;
            foreach (BattleGuide ally in battleG_potentialAllyTarget)
            {
                if (!battleG_Targets.Contains(ally))
                {
                    battleG_Targets.Add(ally);
                }
            }
        }
        #endregion
        /// <summary>
        /// Adds the clicked guide without duplicates, then advances the turn through TourEtape0.
        /// </summary>
        public void TargetFromCardClick(BattleGuide _battleGuide)
        {
            DebugLogList.LogBattleSystem("TargetFromComCard");
            if (!battleG_Targets.Contains(_battleGuide))
            {
                battleG_Targets.Add(_battleGuide);
            }
            csLink.TourEtape0();
        }
        public void TargetSkid()
        {
            DebugLogList.LogBattleSystem(">>>>>>>TargetSkid");
            // Adds the first existing ally named skidbladnir, or nothing if there is none.
            foreach (BattleGuide item in battleG_potentialAllyTarget.Where(bg => (bg.DoExists() && bg.nom == "skidbladnir")))
            {
                battleG_Targets.Add(item);
                break;
            }
        }

        public void OnNewTurnClear()
        {
            // Clearing before replacing also empties any list that battleG_Targets shares. The new
            // list then stops battleG_Targets sharing an object with the enemy list.
            battleG_Targets.Clear();
            battleG_Targets = new List<BattleGuide> { };
            battleG_potentialEnemyTarget.Clear();
            battleG_potentialAllyTarget.Clear();
        }
        public void OnBattleEnds() //CurrentBattleGuide is already null by then
        {
            // Clears in place, so a list shared with the enemy list is emptied through either
            // field.
            battleG_Targets.Clear();
            battleG_potentialAllyTarget.Clear();
            battleG_potentialEnemyTarget.Clear();
        }
    }

}
