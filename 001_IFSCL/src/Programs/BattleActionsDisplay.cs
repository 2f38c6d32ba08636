/*
 * Shows and hides the combat panel of battle action buttons. Setup fills each button from an
 * action list plus the player's resources, and OnClick passes a pressed action on to the combat
 * prefab with a click sound. Display plays the show or hide animation. isHiding is shared between
 * Display and AnmOnHideComplete: a hide sets it, and AnmOnHideComplete clears it once the panel is
 * switched off.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
    public class BattleActionsDisplay : MonoBehaviour
    {
        public BattleActionButton[] actionButtons;
        public FCombatPrefab combatPrefab;
        public GameObject clickBackBtn;

        /// <summary>
        /// True from the start of the hide animation until AnmOnHideComplete runs, so Display(true)
        /// can replay the show animation on a panel that is still active but fading out.
        /// </summary>
        public bool isHiding;

        /// <summary>
        /// Returns from a sub-menu: the combat scene puts the main actions back and the panel is
        /// shown again.
        /// </summary>
        public void OnClickBack()
        {
            clickBackBtn.SetActive(false);
            combatPrefab.combatScene.SetupMainActions();
            combatPrefab.PlayOneShot(BanqueSonore.instance.data.combatClickCancel);
            Display(true);
        }

        public void OnClick(BattleAction _combatAction, bool _greyed)
        {
            combatPrefab.OnBattleActionClick(_combatAction, _greyed);
            combatPrefab.PlayOneShot(BanqueSonore.instance.data.combatClickButton);
        } 

        public void Setup(bool _withBackBtn, BattleAction[] combatActions, int _AP, int _TORPEDOS, int _SHIELD, string _bgName, bool _hasAlly, int _totalAlliesWhichCanFight, int _TEP, List<BattleAction> _actionsUsedOnce, int _totalAlliesInSector, bool _hasDevirtMortelle)
        {
            if (_withBackBtn)
            {
                combatPrefab.descriptionTXT.text = "";
                combatPrefab.descriptionContainer.SetActive(false);
            }

            // Extra buttons are blanked with BattleAction.none and zero resources, and actions
            // beyond the button count are ignored; with 3 actions and 5 buttons, buttons 3 and 4
            // get none.
            for (int _i = 0; _i < actionButtons.Length; _i++)
            {
                if (_i >= combatActions.Length)
                {
                    actionButtons[_i].SetupFromActions(BattleAction.none, 0, 0, 0, "", false, 0, 0, _actionsUsedOnce, 0, false);
                }
                else
                {
                    actionButtons[_i].SetupFromActions(combatActions[_i], _AP, _TORPEDOS, _SHIELD, _bgName, _hasAlly, _totalAlliesWhichCanFight, _TEP, _actionsUsedOnce, _totalAlliesInSector, _hasDevirtMortelle);
                }
            }

            clickBackBtn.SetActive(_withBackBtn);
        }

        /// <summary>
        /// The panel starts inactive and only appears through Display(true).
        /// </summary>
        public void Awake()
        {
            gameObject.SetActive(false);
            clickBackBtn.SetActive(false);
        }

        #region Do not touch !

        public void AnmOnHideComplete()
        {
            gameObject.SetActive(false);

            clickBackBtn.SetActive(false);

            isHiding = false;
        }

        #endregion

        public void Display(bool _onOff)
        {
            if (_onOff)
            {
                bool _wasHiding = isHiding;
                isHiding = false;
                // Showing an already active panel that is not hiding leaves it as is, so the show
                // sound and animation play only when it actually appears.
                if (!gameObject.activeSelf || _wasHiding)
                {
                    gameObject.SetActive(true);
                    combatPrefab.PlayOneShot(BanqueSonore.instance.data.combatDisplayMenu);
                    GetComponent<Animator>().Play("battleActionDisplay_Show", -1, 0);
                }
            }
            else
            {
                // An object inactive in the hierarchy cannot play the hide animation, so it is
                // switched off directly.
                if (!gameObject.activeInHierarchy)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    // The object stays active until AnmOnHideComplete switches it off and clears
                    // this flag.
                    isHiding = true;
                    GetComponent<Animator>().Play("battleActionDisplay_Hide");
                }
            }
        }
    }
}
