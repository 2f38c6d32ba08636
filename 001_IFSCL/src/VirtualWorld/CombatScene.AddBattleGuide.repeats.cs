/*
 * Resolves the end of an action turn and finds opponents by name. TourEtape3 reads fields shared
 * across CombatScene: battleActionSelected, targetting, currentBattleGuide, fleeSuccessful and
 * allBattleGuides. It applies effects that belong to the chosen action, then sorts the targettable
 * guides into two lists. One list gets StatusAlterationSlideMove(true) and the other gets
 * Eliminer(). DoRemoveBattleGuide runs last.
 */
using DG.Tweening;
using IFSCL.Skid;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.VirtualWorld
{
    public partial class CombatScene : MonoBehaviour
    {
        /// <summary>
        /// When targetAreAllied is true, no guide is sorted, so only the action-specific effects
        /// and the final removal run.
        /// </summary>
        void TourEtape3(bool targetAreAllied)
        {
            DebugLogList.LogBattleSystem(" set TiredStatus from missionEnd");

            DebugLogList.LogBattleSystem("ResolutionWidth" + targetting.battleG_Targets.Count);

            // This clears the end-of-turn flag that RebootEnd sets just before the attack starts.
            finDeTourActive = false;

            // Both lists are reused from turn to turn. Clearing them keeps guides from an earlier
            // turn from being moved or eliminated again.
            waitForStep3.Clear();
            waitForStep3_B.Clear();

            if (battleActionSelected == BattleAction.sacrifice && targetting.IsTargettingAthena("TowerInterface_RetrieveData"))
            {
                currentBattleGuide.linkedGuide.DoSupersmoke(VarG.aelita.GetGuide());
            }

            if (fleeSuccessful)
            {
                currentBattleGuide.linkedGuide.battleProfile.DoSuccessfulFlee();
            }

            switch (battleActionSelected)
            {
                case BattleAction.speShadaxLazerBeam:
                    // Reads the second target, so this action assumes targetting.battleG_Targets
                    // holds at least two entries.
                    VarG.meduseFonction.TryAddPersistFoam(targetting.battleG_Targets[1].linkedGuide, ScyphozoaSkill.VolAdn);
                    break;

                case BattleAction.t_lazerBeam:
                    // Reads the first target, so at least one target must be present.
                    VarG.meduseFonction.PlayLazerBeam(targetting.battleG_Targets[0].linkedGuide, ScyphozoaSkill.None);
                    break;

                case BattleAction.comboMenu:
                    // Finds the warrior by the acting guide's name and marks that its ally has
                    // been called once during this virtualisation.
                    LyokoGuerrier.GetByName(currentBattleGuide.nom).xanafiedFunction.allyCalledOncePerVirt = true;
                    LyokoGuide.PopUpHordeAndAjdSelfDj(" - ", CRDManager.GetUltimateSkillForAnim(currentBattleGuide.linkedGuide), 1, true, false);
                    break;

                default:
                    break;
            }

            if(targetAreAllied == false)
            {
                // Only targettable guides are considered. Fleeing combatants go to the elimination
                // list, and other combatants go to the slide list. Non-combatants go to the
                // elimination list only if they are unconscious, supersmoked, captured, falling
                // (T_chute running) or fleeing; otherwise they stay out of both lists.
                foreach (var item in allBattleGuides.Where(x => x.targettable))
                {
                    if (item.IsCombattant())
                    {
                        if (item.nom.ToLower().Contains("StartPower ") || item.linkedGuide.battleProfile.fleeingBattle)
                        {
                            waitForStep3_B.Add(item);
                        }
                        else
                        {
                            waitForStep3.Add(item);
                        }
                    }
                    else if (item.linkedGuide.IsUnconscious() || item.linkedGuide.IsSupersmoked() || item.linkedGuide.IsCaptured()
                        || item.linkedGuide.T_chute.IsRunning() || item.linkedGuide.battleProfile.fleeingBattle)
                    {
                        Debug.Log("_MainTex" + item);
                        waitForStep3_B.Add(item);
                    }
                }

            }

            if(waitForStep3.Count >= 0)
            {
                foreach (var item in waitForStep3)
                {
                    item.StatusAlterationSlideMove(true);
                }
            }

            // Every guide sorted into the second list is eliminated.
            if(waitForStep3_B.Count >= 1)
            {
                foreach (var item in waitForStep3_B)
                {
                    item.Eliminer();
                }
            }

            // For these two actions the acting guide also gets the slide move. For massiveAttack,
            // its sacrifice flash is ended first.
            if (battleActionSelected == BattleAction.scyphozoa_float)
            {
                currentBattleGuide.StatusAlterationSlideMove(true);
            }

            if (battleActionSelected == BattleAction.massiveAttack)
            {
                currentBattleGuide.SacrificeFlashEnd();
                currentBattleGuide.StatusAlterationSlideMove(true);
            }

                // Runs after both lists have been handled.
                DoRemoveBattleGuide();
        }

        /// <summary>
        /// Returns the first opponent whose own name, or whose linked guide's envelope name, equals
        /// the argument. A guide named "camarade animal" is never returned, and the result is null
        /// when nothing matches. RebootEnd uses this mainly as a presence test against null.
        /// </summary>
        public BattleGuide GetBattleGuide_InOpposants(string battleGuide_Nom)
        {
            return battleG_Opposants.FirstOrDefault(bgopp =>
            ((bgopp.nom == battleGuide_Nom || bgopp.linkedGuide.enveloppe.nom == battleGuide_Nom) && bgopp.nom != "camarade animal"));
        }
    }
}
