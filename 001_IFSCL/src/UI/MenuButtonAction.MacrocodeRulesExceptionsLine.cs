/*
 * Refreshes the menu line for the macrocode rules exceptions setting by passing the saved option
 * to a helper, then labelling the line with the localized word for the option's current value.
 */
using DG.Tweening;
using IFSCL.Save;
using IFSCL.Titles;
using System;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace IFSCL.UI
{
    [Serializable]
    public partial class MenuButtonAction
    {
        /// <summary>
        /// Handlers take the popup's event call and answer with a bool.
        /// </summary>
        public delegate bool PopupAction(PopupManager.EventCall eventCall);
        public delegate void ButtonSwitchAction();

        private sealed partial class MacrocodeRulesExceptionsLine
        {
            internal void Refresh()
            {
                // Runs on every refresh, before the value is checked, whatever the setting holds.
                _b.ActionB(blAction, SavedSettingsOptions.macrocodeRulesExceptions, false, false, false, false, null, false, true);
                // A value of 0 shows the localized "no" and 1 shows "yes"; any other value skips
                // the label update.
                switch (SavedSettingsOptions.macrocodeRulesExceptions.currentValue)
                {
                    case 0:
                        _b.SetContent(blAction, "macrocodeRulesExceptions", MSG.GetWord("no"), true, true, "", null, false, null, false, true);
                        return;
                    case 1:
                        _b.SetContent(blAction, "macrocodeRulesExceptions", MSG.GetWord("yes"), true, true, "", null, false, null, false, true);
                        return;
                }
            }
        }
    }
}
