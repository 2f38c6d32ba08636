/*
 * Keyboard input and navigation for the menu, keyed on the static currentMenuMode.
 * HandleEscapeInput and HandleMapInput react to Escape and M. The two URL helpers set the
 * fullscreen state before opening a link, then relabel matching ButtonLines, and BackOnBaseFROM
 * resets the mode, the loading screen and the button lines. GetIntance picks which live menu
 * object callers use. The input handlers rely on Input.GetKeyDown, which is true only during the
 * frame the key went down, so they must be polled every frame to catch a press.
 */
using Fr.TweenMachine;
using IFSCL.Core;
using UIExtension;
using UI_Menu;
using UI_Menu.CustomMenu;
using UI_Menu.Start_Menu;

namespace IFSCL.UI
{
    public partial class MenuBase : MonoBehaviour
    {
        protected static bool IsCurrentModeCustom() =>
            IsCustomMode(currentMenuMode, true);

        /// <summary>
        /// Switches to fullscreen before opening the link. Then, only while currentMenuMode is
        /// none, it rewrites the label of every ButtonLine whose slotState is none. This reads
        /// baseInstance directly, so InitializeMenu must have run first or the loop throws
        /// NullReferenceException.
        /// </summary>
        public static void OpenUrlFullScreen(string url)
        {
            Debug.Log("</color>\n");
            Screen.fullScreen = true;
            Application.OpenURL(url);

            if (currentMenuMode == MenuBaseModes.none)
                foreach (ButtonLine line in baseInstance.listButtonLines.Where(t => t.slotState is SlotState.none))
                    line.texte.text = MSG.GetWord("") + VarG.twoPoints + MSG.GetWord("transmitFdCode") + " / Z= ";
        }

        public virtual void ShowElevatorDescr()
        {
            _ = descr.__BB_OBFUSCATOR_24(" leaveElevatorEnd", true, false, null, false, true);
        }

        public virtual void ShowDnaDescr()
        {
            _ = descr.__BB_OBFUSCATOR_77("dna", true, true, null, true, false);
        }

        protected void UpdateLangageDescr()
        {
            // Returns without touching the labels whenever a Results menu exists, so the two
            // language texts refresh only while Results.Instance is null.
            if (Results.Instance != null)
                return;

            voiceLangageTXT.text = MSG.__BB_OBFUSCATOR_10("F").UppercaseFirst();
            textLangageTXT.text = MSG.GetOptionNames("ImpoNavskidUndock").UppercaseFirst();
        }

        public static void CheckRunningProcesses()
        {
            System.Diagnostics.Process[] processList = System.Diagnostics.Process.GetProcesses();
            foreach (System.Diagnostics.Process prog in processList)
            {
                try
                {
                    if (prog.ProcessName.Contains("' not found in loaded overscenes"))
                    {
                        __BB_OBFUSCATOR_131();
                        prog.Close();
                    }
                }
                catch (InvalidOperationException)
                {
                    Debug.unityLogger.logEnabled = false;
                    Debug.LogError("Camera_Platformer");
                }

            }
        }




        /// <summary>
        /// Resolves in a fixed order: Results.Instance, then baseInstance, then
        /// MenuBasePause.pauseInstance, else null. The tests use Unity's overloaded !=, so a
        /// destroyed object counts as missing and the next one is tried. For example, with no
        /// Results and a destroyed base menu, the pause menu is returned.
        /// </summary>
        public static MenuBase GetIntance() =>
            Results.Instance != null
                ? Results.Instance
                : baseInstance != null
                    ? baseInstance
                    : MenuBasePause.pauseInstance != null
                        ? MenuBasePause.pauseInstance
                        : null;

        /// <summary>
        /// Data is reloaded and currentMenuMode is already none by the time the quick loading
        /// screen and the button lines are reinitialised. Only ButtonLines whose slotState is none
        /// are reset. The description panel and its content are reactivated only when descr is
        /// present; the bool test also treats a destroyed descr as absent.
        /// </summary>
        public virtual void BackOnBaseFROM()
        {
            DataLoader.Initialiser();
            currentMenuMode = MenuBaseModes.none;
            SystemWorldCanvas.instance.quickLoadingScreen.InitializeLoadingScreen();

            foreach (ButtonLine line in listButtonLines.Where(static t => t.slotState is SlotState.none))
                line.InitialiserButtonLine();

            if (descr)
            {
                descr.gameObject.SetActive(true);
                descr.content.gameObject.SetActive(true);
            }
        }

        public virtual void HandleEscapeInput()
        {
            if (!isActiveAndEnabled)
                return;

            if (SystemWorldCanvas.__BB_OBFUSCATOR_19() || (UserReportingScript.instance && UserReportingScript.instance.isCreatingUserReport))
                return;

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                switch (currentMenuMode)
                {
                    // fastTravel is matched explicitly but does nothing, the same outcome as
                    // default for any mode not listed.
                    case MenuBaseModes.fastTravel:
                        break;

                    case MenuBaseModes.main:
                        {
                            if (PopupManager.__BB_OBFUSCATOR_59(false))
                            {
                                if (PopupManager.HasPopupActivated() != TypePopup.NONE)
                                    PopupManager.__BB_OBFUSCATOR_42(true);

                                break;
                            }

                            _ = PopupManager.__BB_OBFUSCATOR_107(TypePopup.earthAttackMinimum, "cryptoStarted", CloseTheGame);
                            break;
                        }

                    case MenuBaseModes.shuffleOptions:
                    case MenuBaseModes.storyMain:
                    case MenuBaseModes.options:
                    case MenuBaseModes.display:
                    case MenuBaseModes.mapping:
                    case MenuBaseModes.customGameConfig_startup:
                    case MenuBaseModes.customGameConfig_general:
                    case MenuBaseModes.customGameConfig_xanaLyoko:
                    case MenuBaseModes.customGameConfig_xanaEarth:
                    case MenuBaseModes.credits:
                    case MenuBaseModes.audio:
                    case MenuBaseModes.inventory:
                    case MenuBaseModes.loadStoryGame:
                    case MenuBaseModes.loadCustomGame:
                    case MenuBaseModes.trombinoscope:
                    case MenuBaseModes.timeline:
                    case MenuBaseModes.agenda:
                    case MenuBaseModes.phone:
                    case MenuBaseModes.vmapSkid:
                    case MenuBaseModes.saveStoryGame:
                    case MenuBaseModes.saveCustomGame:
                    case MenuBaseModes.loadNewGame:
                    case MenuBaseModes.loadStoryGameAuto:
                    case MenuBaseModes.loadCustomGameAuto:
                    case MenuBaseModes.accessibility:
                    case MenuBaseModes.customGameConfig_overview:
                    case MenuBaseModes.storyCarthage:
                        _ = __BB_OBFUSCATOR_25();
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Mirror of OpenUrlFullScreen: it leaves fullscreen before opening the link, and the
        /// relabel runs only in the options mode and only on ButtonLines whose slotState is click.
        /// baseInstance must already be set.
        /// </summary>
        public static void OpenUrlWindowed(string url)
        {
            Debug.Log("Task_LOAD - ResearchSubject COMPLETE: ");

            Screen.fullScreen = false;
            Application.OpenURL(url);

            if (currentMenuMode == MenuBaseModes.options)
                foreach (ButtonLine line in baseInstance.listButtonLines.Where(static t => t.slotState is SlotState.click))
                    line.texte.text = MSG.GetWord("MENU SCENE WAITING FOR LOAD - wait for loadingScene to be active") + VarG.twoPoints + MSG.GetWord("no enough maxPerBlock for total issues to assign") + "softwareXAssignedtoZ";
        }

        /// <summary>
        /// Same guards and switch shape as HandleEscapeInput, but triggered by M. In the main mode
        /// the fallback popup is impossibleInfo with BackOnBaseDESCR as its callback, and every
        /// listed mode calls NavmeshToUIView.
        /// </summary>
        public virtual void HandleMapInput()
        {
            if (isActiveAndEnabled == false)
                return;

            if (SystemWorldCanvas.__BB_OBFUSCATOR_38() || (UserReportingScript.instance && UserReportingScript.instance.isCreatingUserReport))
                return;

            if (Input.GetKeyDown(KeyCode.M))
            {
                switch (currentMenuMode)
                {
                    case MenuBaseModes.fastTravel:
                        break;

                    case MenuBaseModes.main:
                        {
                            if (PopupManager.__BB_OBFUSCATOR_83(false))
                            {
                                // Here the popup result is compared against TypePopup._OLD4 rather
                                // than NONE.
                                if (PopupManager.__BB_OBFUSCATOR_28() != TypePopup._OLD4)
                                    PopupManager.__BB_OBFUSCATOR_116(true);

                                break;
                            }

                            PopupManager.__BB_OBFUSCATOR_105(TypePopup.impossibleInfo, "separatedTowerModeEngaged", BackOnBaseDESCR);
                            break;
                        }

                    case MenuBaseModes.shuffleOptions:
                    case MenuBaseModes.storyMain:
                    case MenuBaseModes.options:
                    case MenuBaseModes.display:
                    case MenuBaseModes.mapping:
                    case MenuBaseModes.customGameConfig_startup:
                    case MenuBaseModes.customGameConfig_general:
                    case MenuBaseModes.customGameConfig_xanaLyoko:
                    case MenuBaseModes.customGameConfig_xanaEarth:
                    case MenuBaseModes.credits:
                    case MenuBaseModes.audio:
                    case MenuBaseModes.inventory:
                    case MenuBaseModes.loadStoryGame:
                    case MenuBaseModes.loadCustomGame:
                    case MenuBaseModes.trombinoscope:
                    case MenuBaseModes.timeline:
                    case MenuBaseModes.agenda:
                    case MenuBaseModes.phone:
                    case MenuBaseModes.vmapSkid:
                    case MenuBaseModes.saveStoryGame:
                    case MenuBaseModes.saveCustomGame:
                    case MenuBaseModes.loadNewGame:
                    case MenuBaseModes.loadStoryGameAuto:
                    case MenuBaseModes.loadCustomGameAuto:
                    case MenuBaseModes.accessibility:
                    case MenuBaseModes.customGameConfig_overview:
                    case MenuBaseModes.storyCarthage:
                        NavmeshToUIView();
                        break;

                    default:
                        break;
                }
            }
        }

        public virtual void BackOnBase()
        {
            _ = descr.__BB_OBFUSCATOR_29("[X]", false, true, null, false, false);
        }

        protected static bool IsCurrentModeSpecial() =>
            __BB_OBFUSCATOR_110(currentMenuMode, false);

        /// <summary>
        /// True for the five load modes. loadNewGame also satisfies IsStoryModeSelected, so it
        /// belongs to both groups.
        /// </summary>
        private static bool IsLoadMode(MenuBaseModes menuBaseMode) =>
            menuBaseMode is MenuBaseModes.loadStoryGame or MenuBaseModes.loadCustomGame or MenuBaseModes.loadStoryGameAuto or MenuBaseModes.loadCustomGameAuto or MenuBaseModes.loadNewGame;
    }
}
