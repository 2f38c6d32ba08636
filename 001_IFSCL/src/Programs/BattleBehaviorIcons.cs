/*
 * Shows at most one behaviour icon among the BehaviorIcon components under this object, and
 * toggles its highlight. Awake gathers the icons once and starts with everything hidden.
 * UpdateBehaviorIcons shows the icon whose behavior matches and remembers it as the current one,
 * and HighlightCurrent later lights that icon up. HideAll also hides the icons and forgets the
 * current one, while HighlightNone and HighlightOff only switch highlights off.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace IFSCL.Programs
{
    public class BattleBehaviorIcons : MonoBehaviour
    {
        // Référence à toutes les icônes enfants contenues dans ce GameObject
        private List<BehaviorIcon> icons = new List<BehaviorIcon>();

        private BehaviorIcon currentActiveIcon;

        private void Awake()
        {
            icons.Clear();
            // Passing true also collects inactive children, which matters because hidden icons are
            // inactive GameObjects. The list is fixed from here on, so icons added later are not
            // tracked.
            GetComponentsInChildren(true, icons);
            HideAll();
            HighlightNone();
        }

        /// <summary>
        /// Cache toutes les icônes de comportement.
        /// </summary>

        public void HideAll()
        {
            Debug.Log("HideAll", gameObject);

            foreach (BehaviorIcon icon in icons)
            {
                if (icon != null)
                {
                    icon.SetVisible(false);
                    icon.DisplayHlUsing(false);
                }
            }
            currentActiveIcon = null;
        }

        public void HighlightNone()
        {
            foreach (BehaviorIcon icon in icons)
            {
                if (icon != null)
                {
                    icon.DisplayHlUsing(false);
                }
            }
        }

        /// <summary>
        /// Affiche uniquement l'icône correspondant au behavior spécifié.
        /// </summary>
        /// <param name="behavior">Le comportement actuel de l'UnitInBattle.</param>
        public void UpdateBehaviorIcons(VirtualWorld.UnitBehavior behavior)
        {
            // Hiding everything first means only one icon can be visible, and the first matching
            // icon in hierarchy order wins. With None or no match, nothing is shown and
            // currentActiveIcon stays null.
            HideAll();

            if (behavior == VirtualWorld.UnitBehavior.None)
            {
                currentActiveIcon = null;
                return;
            }

            foreach (BehaviorIcon icon in icons)
            {
                if (icon != null && icon.behavior == behavior)
                {
                    Debug.Log("SetVisible", icon.gameObject);
                    icon.SetVisible(true);
                    currentActiveIcon = icon;
                    return;
                }

            }
        }

        public void HighlightCurrent()
        {
            foreach (BehaviorIcon icon in icons)
            {
                if (icon != null)
                {
                    // The activeSelf check keeps a hidden icon from being highlighted even while
                    // it is still the current one.
                    bool active = (icon == currentActiveIcon) && icon.gameObject.activeSelf;
                    icon.DisplayHlUsing(active);
                }
            }
        }

        public void HighlightOff()
        {
            foreach (BehaviorIcon icon in icons)
            {
                if (icon != null)
                {
                    icon.DisplayHlUsing(false);
                }
            }
        }
    }
}
