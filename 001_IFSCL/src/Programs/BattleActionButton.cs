using IFSCL.Skid;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class BattleActionButton : SharedActionButton
    {
        #region fields
        [Header("BattleActionButton")]
        /// <summary>
        /// Current BattleAction associated to the button
        /// </summary>
        public BattleAction battleAction;

        /// <summary>
        /// Icon to show if the Battle Action is a Torpedo cost action.
        /// </summary>
        public Image torpedoIcon;

        /// <summary>
        /// Icon to show if the Battle Action is a Action Point cost action.
        /// </summary>
        public Image apIcon;

        /// <summary>
        /// Icon to show if the Battle Action is a TEP cost action.
        /// </summary>
        public Image tepIcon;

        /// <summary>
        /// Stays at -1 unless set from outside; this class never changes it.
        /// </summary>
        public int id = -1;

        public string prefixNote = "";
        #endregion

        #region events
        /// <summary>
        /// Launches the enter event on the combatPrefab of the game manager.
        /// </summary>
        public void OnEnter() 
        {
            transform.parent.GetComponentInParent<BattleActionsDisplay>().combatPrefab.OnEnterBattleActionBtn(battleAction, prefixNote);
        }

        /// <summary>
        /// Launches the exit event on the combatPrefab of the game manager.
        /// </summary>
        public void OnExit() 
        {
            transform.parent.GetComponentInParent<BattleActionsDisplay>().combatPrefab.OnExitBattleActionBtn();
        }

        /// <summary>
        /// Sends the click on the button to the BattleActionsDisplay, unless the button is inactive or the display is hiding.
        /// </summary>
        public void OnClick()
        {
            // The display is looked up from the parent upward, so the button must sit under a
            // BattleActionsDisplay. Clicks while it hides are dropped.
            if (gameObject.activeSelf && !transform.parent.GetComponentInParent<BattleActionsDisplay>().isHiding)
            {
                // The grey state is passed along rather than blocking the click, so the display
                // decides what a greyed click does.
                transform.parent.GetComponentInParent<BattleActionsDisplay>().OnClick(battleAction, greyed);
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Setup the button from curent battle actions and infos about the battler.<br />
        /// Used in BattleActionsDisplay.ShowActions(...)
        /// </summary>
        /// <param name="_battleAction">Battle Action</param>
        /// <param name="_AP">Action Point</param>
        /// <param name="_TORPEDOS">Torpedos an enemy can use</param>
        /// <param name="_SHIELD">Shield of a battler</param>
        /// <param name="_battlerName">Name of the current battler</param>
        /// <param name="_hasAlly">Check if the character has ally to assist/summon</param>
        /// <param name="_totalAlliesWhichCanFight">Number of allies the player can summon during a combat</param>
        /// <param name="_TEP">TEP of an enemy</param>
        /// <param name="_actionsUsedOnce">List of ActionREF whom can be used one per battle</param>
        /// <param name="_totalAlliesInSector">Allies (npc) in combat sector</param>
        /// <param name="_hasDevirtMortelle">Check if the character has the device to do action mortelle (Action Kill) on virt</param>
        public void SetupFromActions(BattleAction _battleAction, int _AP, int _TORPEDOS, int _SHIELD, string _battlerName, bool _hasAlly, int _totalAlliesWhichCanFight, int _TEP, List<BattleAction> _actionsUsedOnce, int _totalAlliesInSector, bool _hasDevirtMortelle)
        {
            // Reset on every setup so a note from an earlier action never carries over to this
            // one.
            battleAction = _battleAction;
            prefixNote = "";
            // An empty slot hides the button and leaves icons, texts and grey state as they were.
            if (battleAction == BattleAction.none)
            {
                gameObject.SetActive(false);
                return;
            }
            gameObject.SetActive(true);
            BattleActionREF action = BattleActionREF.GetByEnum(_battleAction);
            BattleActionCostType costType = action.GetCostType();
            nameTXT.text = action.GetNameTranslation(_battlerName);
            int cost = action.GetCost();
            // At most one cost icon shows, and none when the cost is 0, which matches the empty
            // cost text.
            torpedoIcon.gameObject.SetActive(cost > 0 && costType == BattleActionCostType.TORPEDO);
            tepIcon.gameObject.SetActive(cost > 0 && costType == BattleActionCostType.TEP);
            apIcon.gameObject.SetActive(cost > 0 && costType == BattleActionCostType.AP);
            if (cost == 0)
            {
                costTXT.text = "";
            }
            else
            {
                costTXT.text = cost.ToString();
            }
            // Special cases come first and replace the generic cost check below, so comboMenu,
            // undockNavskids and shieldShock are greyed without looking at the cost at all.
            if (_battleAction == BattleAction.comboMenu)
            {
                SetGrey(!_hasAlly, costType);
            }
            else if (_battleAction == BattleAction.fleeBattle)
            {
                // Fleeing needs an empty sector, the kill device and enough AP; any one missing
                // greys it.
                SetGrey(_totalAlliesInSector != 0 || !_hasDevirtMortelle || _AP < cost, costType);
            }
            else if (_battleAction == BattleAction.fleeBattleAelita)
            {
                // This flee variant skips the kill-device check but still needs an empty sector
                // and enough AP.
                SetGrey(_totalAlliesInSector != 0 || _AP < cost, costType);
            }
            else if (action.targetType == TargetType.allEnemies_IA && _totalAlliesWhichCanFight > 1 && costType == BattleActionCostType.AP)
            {
                prefixNote = MSG.GetBattleWord("oneFightingAllyMaxRequired");
                SetGrey(true, costType);
            }
            else if (_battleAction == BattleAction.sacrifice && costType == BattleActionCostType.AP)
            {
                SetGrey(!_hasAlly || _AP < cost, costType);
            }
            else if (_battleAction == BattleAction.undockNavskids)
            {
                SetGrey(!Navskid.IsThereDockedWithPilot(), costType);
            }
            else if (battleAction == BattleAction.shieldShock)
            {
                SetGrey(_SHIELD <= 0, costType);
            }
            else if (battleAction == BattleAction.t_transference)
            {
                // Usable once per battle: greyed when the shield is empty or the action is already
                // in the used-once list.
                SetGrey(_SHIELD <= 0 || _actionsUsedOnce.Contains(battleAction), costType);
            }
            else
            {
                // Generic rule: greyed only when the pool matching the cost type is short. With
                // cost 3 and 2 torpedoes it is greyed; a cost of 0, or a cost type with no case,
                // is never greyed here.
                bool gray = false;
                if (cost > 0)
                {
                    switch (costType)
                    {
                        case BattleActionCostType.TORPEDO:
                            if (_TORPEDOS < cost)
                            {
                                gray = true;
                            }
                            break;
                        case BattleActionCostType.TEP:
                            if (_TEP < cost)
                            {
                                gray = true;
                            }
                            break;
                        case BattleActionCostType.AP:
                            if (_AP < cost)
                            {
                                gray = true;
                            }
                            break;
                    }
                }
                SetGrey(gray, costType);
            }
        }
        #endregion

    }
}
