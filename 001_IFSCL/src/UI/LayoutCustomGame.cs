/*
 * Drives the custom-game settings screen. It shows the presets panel and the tab strip according
 * to the menu mode, and each frame it reacts to keyboard shortcuts. Tab switches between the
 * current settings tab and the overview, and saves that tab in previousCustomGameConfig so it can
 * be restored later. Control toggles the display of upcoming options and reinitialises the current
 * mode. The menu polls UpdateFromMenu, which handles the preset-rename keys and colours tab labels
 * red when their settings block the start.
 */
using UnityEngine;


using UnityEngine.UI;

using DG.Tweening;
using TMPro;

using IFSCL.UI;

namespace IFSCL.UI {
    /// <summary>
    /// Layout des parametres de la partie custom
    /// </summary>

    public class LayoutCustomGame : MonoBehaviour {


        /// <summary>
        /// Parent of the tab buttons. Init collects every ButtonLine under it, inactive ones
        /// included, and Display hides it in overview mode.
        /// </summary>
        public GameObject layoutTabs;
        public TextMeshProUGUI tabStartupTXT;
        public TextMeshProUGUI tabGeneralTXT;
        public TextMeshProUGUI tabXanaEarthTXT;
        public TextMeshProUGUI tabXanaLyokoTXT;

        public LayoutCustomPresets layoutCustomPresets;

        public LayoutChallenges layoutChallenges;
        /// <summary>
        /// Anchored positions for the challenges layout. OnInitRecall uses the overview one when
        /// asOverviewMode is true and the base one otherwise.
        /// </summary>
        public Vector2 layoutChallengePosBase;
        public Vector2 layoutChallengePosOverview;


        public GameObject customTabShortcut;
        public TMPro.TextMeshProUGUI customTabShortcutTXT;

        public GameObject optionsFutureShortcut;
        public TMPro.TextMeshProUGUI optionsFutureShortcutTXT;

        /// <summary>
        /// Filled only by Init, so Init must run before InitTabs or InitButtons iterate it.
        /// </summary>
        ButtonLine[] listeButtonTabs;
        /// <summary>
        /// Tab restored when leaving overview with Tab. It stays on the general tab until a Tab
        /// press from a settings tab overwrites it.
        /// </summary>
        public MenuBaseModes previousCustomGameConfig = MenuBaseModes.customGameConfig_general;

        public void Init() {
            listeButtonTabs = layoutTabs.GetComponentsInChildren<ButtonLine>(true);  // tous les boutons
        }

        /// <summary>
        /// Called after every mode change or option toggle so the shortcut labels match the current
        /// state.
        /// </summary>
        private void UpdateShortcutButtons() {
            //activer / désactiver les options à venir
            this.optionsFutureShortcutTXT.text = MenuBaseMain.showFutureCustomOptions ? MSG.GetOptionNames("hideOptionsInStudy") : MSG.GetOptionNames("showOptionsInStudy");

            // Alors on a décidé de faire que quand t'es dans l'overview t'as le mode carte
            // dans le mode carte tu peux acceder au mode overview
            // donc
            if (MenuBase.currentMenuMode == MenuBaseModes.customGameConfig_overview) {
                this.customTabShortcutTXT.text = MSG.GetOptionNames("classicviewMode");
                // Overview hides the description panel and empties its text.
                MenuBase.baseInstance.descr.content.SetActive(false);
                MenuBase.baseInstance.descr.mainTXT.text = "";
            } else {
                this.customTabShortcutTXT.text = MSG.GetOptionNames("overviewMode");
            }
        }

        /// <summary>
        /// Used to flag tabs whose settings prevent the game from starting, with red from
        /// ColorParameterList and white otherwise.
        /// </summary>
        public static void SetTextColorRed(TextMeshProUGUI _txt, bool onOff) {
            if (onOff) {
                _txt.color = ColorParameterList.instance.menuBlocRed;
            } else {
                _txt.color = Color.white;
            }
        }

        public void OnInitRecall(bool asOverviewMode) {
            this.layoutChallenges.GetComponent<RectTransform>().anchoredPosition = asOverviewMode ? this.layoutChallengePosOverview : this.layoutChallengePosBase;
        }

        public void Update() {

            // The shortcuts are ignored while the object is inactive, a popup is open, or the
            // rename overlay is up, so typing a preset name cannot trigger Tab or Control.
            if (!this.isActiveAndEnabled || PopupManager.IsTherePopupActivated(false)) return;
            if (this.layoutCustomPresets.bgRaycastRename.activeSelf) return;

            if (Input.GetKeyDown(KeyCode.Tab)) {
                // With excludeOverview true, this is true on a settings tab. From such a tab, Tab
                // saves it and opens the overview. From anywhere else, Tab goes back to the saved
                // tab.
                if (MenuBase.IsCustomMode(MenuBase.currentMenuMode, true)) {
                    this.previousCustomGameConfig = MenuBase.currentMenuMode;
                    MenuBaseMain.MainInstance.Initialisation(MenuBaseModes.customGameConfig_overview, false);
                } else {
                    MenuBaseMain.MainInstance.Initialisation(this.previousCustomGameConfig, false);
                }

                this.UpdateShortcutButtons();
                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                // Returning here keeps a Control press in the same frame from also being handled.
                return;
            }



            if (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl)) {
                MenuBaseMain.showFutureCustomOptions = (MenuBaseMain.showFutureCustomOptions == true) ? false : true;
                // The current mode is reinitialised with true as second argument, so the option
                // list reflects the flipped flag.
                MenuBaseMain.MainInstance.Initialisation(MenuBase.currentMenuMode, true);
                this.UpdateShortcutButtons();
                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
            }

        }

        /// <summary>
        /// The presets panel follows IsCustomMode with overview counted, and the tab strip follows
        /// it with overview excluded.
        /// </summary>
        public void Display(bool onOff, MenuBaseModes newMainMenuMode = MenuBaseModes.none) {

            if (onOff) {
                if (this.IsCustomMode(newMainMenuMode, false)) {
                    this.layoutCustomPresets.Display();
                }
                else {
                    this.layoutCustomPresets.Hide();
                }
                this.gameObject.SetActive(true);
                this.UpdateShortcutButtons();
                this.layoutTabs.SetActive(IsCustomMode(newMainMenuMode, true));
            }
            else {
                this.gameObject.SetActive(false);
            }
        }

        public void InitTabs() {
            foreach (ButtonLine btn in listeButtonTabs)
            {
                btn.Initialiser(false);
            }
        }

        public void InitButtons() {
            foreach (ButtonLine btn in listeButtonTabs)
            {
                btn.InitFirst();
            }
        }

        /// <summary>
        /// Returns true when the frame's input was used by the rename overlay, so the caller can
        /// skip its own handling.
        /// </summary>
        public bool UpdateFromMenu() {

            if (layoutCustomPresets.bgRaycastRename.activeSelf) {
                if (Input.GetKeyDown(KeyCode.Escape)) {
                    this.layoutCustomPresets.OnEscapeKeyWhileRename();
                }
                if (Input.GetKeyDown(KeyCode.Return)) {
                    this.layoutCustomPresets.OnReturnKeyWhileRename();
                }
                return true;
            }
            else {
                // A tab label turns red if any of its checks reports the game can't start. The
                // Earth tab depends on one check and the startup tab on eight, combined with OR.
                // The general and Lyoko tab labels are not recoloured here.
                SetTextColorRed(this.tabXanaEarthTXT, CustomOptionsComparer.CantStartCheck(CustomGameComparer.minEarthAttack));
                SetTextColorRed(this.tabStartupTXT, CustomOptionsComparer.CantStartCheck(CustomGameComparer.hopperAelita) || CustomOptionsComparer.CantStartCheck(CustomGameComparer.startAttackNoConnexion) || CustomOptionsComparer.CantStartCheck(CustomGameComparer.aelitaMonoscan) || CustomOptionsComparer.CantStartCheck(CustomGameComparer.aelitaLyoko) || CustomOptionsComparer.CantStartCheck(CustomGameComparer.lyokoChallengeBuild) || CustomOptionsComparer.CantStartCheck(CustomGameComparer.skidChallengeBuild) || CustomOptionsComparer.CantStartCheck(CustomGameComparer.decypherDiaryChallenge) || CustomOptionsComparer.CantStartCheck(CustomGameComparer.skidMaterCodes));
                return false;
            }
        }


        public bool IsCustomMode(MenuBaseModes _mode, bool excludeOverview) {
            return MenuBase.IsCustomMode(_mode, excludeOverview);
        }

        /// <summary>
        /// Runs the start check with its flag set to true when the warning button is clicked.
        /// </summary>
        public void OnWarningBtnClick() {
            CustomOptionsComparer.CanStartCustomGameCheck(true);
        }
    }
}
