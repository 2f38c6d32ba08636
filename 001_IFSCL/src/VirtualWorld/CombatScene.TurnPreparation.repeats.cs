/*
 * Outlines the guides that can be targeted once a battle action is chosen. BattleActionREF gives
 * the action's target type. That type decides whether the allies (other than the acting guide),
 * the enemies, or both get an outline. The size of each side sets the second DisplayOutline
 * argument. Once the outlines are shown, the action graph is told that card selection is enabled.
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
        /// The other cards are hidden first, so only the outlines described below respond to the
        /// hovered action.
        /// </summary>
        public void SetSelectedBattleAction(BattleAction _typeCbSelection)
        {
            currentBattleGuide.HideOtherCardsOnActionHover();

            TargetType targetType = BattleActionREF.GetByEnum(_typeCbSelection).targetType;
            switch (targetType)
            {
                case TargetType.anyAlly:
                case TargetType.alliesX3:
                    foreach (BattleGuide _a in battleG_Attaquants)
                    {
                        if (_a != currentBattleGuide)
                        {
                            // The second argument is true only for large groups. For example, with
                            // six attackers it is true (6 > 5), and with five it is false.
                            _a.DisplayOutline(true, (battleG_Attaquants.Count > 5), true);
                        }
                    }
                    break;

                case TargetType.anyEnemy:
                    foreach (BattleGuide _e in battleG_Opposants)
                    {
                        // The third argument says whether this enemy takes extra damage from the
                        // acting guide.
                        _e.DisplayOutline(false, (battleG_Opposants.Count > 7), _e.HasExtraDamages(currentBattleGuide));
                    }
                    break;
                case TargetType.enemiesX3:
                    foreach (BattleGuide _e in battleG_Opposants)
                    {
                        _e.DisplayOutline(false, (battleG_Opposants.Count > 2), true);
                    }
                    break;
                // default ou allEnemies / all but itself
                default:
                    // Every other case, such as all enemies or all but the acting guide, outlines
                    // both sides.
                    foreach (BattleGuide _a in battleG_Attaquants)
                    {
                        if (_a != currentBattleGuide)
                        {
                            _a.DisplayOutline(false, (battleG_Attaquants.Count > 2));
                        }
                    }
                    foreach (BattleGuide _e in battleG_Opposants)
                    {
                        // With two or more opponents, each is outlined with the extra flag set. A
                        // single opponent takes the other branch with its first argument true; its
                        // second argument is also true, because 1 > 0.
                        if (battleG_Opposants.Count > 1)
                        {
                            _e.DisplayOutline(false, (battleG_Opposants.Count > 4), true);
                        }
                        else
                        {
                            _e.DisplayOutline(true, (battleG_Opposants.Count > 0), _e.HasExtraDamages(currentBattleGuide));
                        }
                    }

                    break;
            }
            // Runs after the outlines for every target type.
            actionCombat.graph.OnCardSelectionEnabled();
        }
    }
}
