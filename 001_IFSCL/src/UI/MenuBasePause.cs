/*
 * Runs the in-game pause menu as a MenuBase subclass with one static instance. Awake registers
 * that instance, trims the footer buttons and deactivates the object. The static OnPauseEnabled
 * and OnPauseDisabled then open and close it, and restore panels from the static currentMenuMode
 * that persists between openings. While the menu is open, Update routes keys to the inventory,
 * trombinoscope and agenda displays. InitialisationContinued wraps the base mode switch, showing
 * the panel that matches the new mode and hiding the others.
 */
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Cutscenes;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace IFSCL.UI
{
    public class MenuBasePause : MenuBase
    {
        [Header("Specifics PauseMenu")]
        public static MenuBasePause pauseInstance;
        public Color32 colorMidi;
        public Color32 colorMinuit;
        public Sprite futurePhone;
        public OptionsDisplay optionsDisplay;
        public InventoryDisplay inventoryDisplay;
        public TrombinoscopeDisplay trombinoscopeDisplay;
        public CommonTooltip commonTooltip;
        public AgendaDisplay agendaDisplay;
        public ContinuityDisplay continuityDisplay;
        public ShuffleOptionsDisplay shuffleOptionsDisplay;
        public CanvasGroup fadeAgenda;
        public GameObject agendaFooterBtn;
        public GameObject bg;
        public GameObject continuityBtn;
        public GameObject trombinoscopeBtn;
        public GameObject shuffleOptionsBtn;
        public GameObject saveBlocker;
        public GameObject saveBlockerTXT;
        public LayoutGamesaves layoutGamesaves;
        public GameObject layoutGamesaveDESCR;
        public GameObject scaler;
        public CanvasGroup titleCG;
        /// <summary>
        /// Taken from layoutFooter in Awake; DisplayFooter does nothing while this is null.
        /// </summary>
        private CanvasGroup footerCG;
        public GameObject layoutFooter;
        /// <summary>
        /// Tab is forwarded only in inventory or trombinoscope mode; every other mode ignores it.
        /// </summary>
        public void OnTabKey()
        {
            if (currentMenuMode == MenuBaseModes.inventory)
            {
                inventoryDisplay.OnTabKey();
            }
            if (currentMenuMode == MenuBaseModes.trombinoscope)
            {
                trombinoscopeDisplay.OnTabKey();
            }
        }
        public void HideAgendaOverlay(bool direct = false)
        {
            agendaDisplay.HideOverlay(direct);
        }
        /// <summary>
        /// With a game or quick scene loaded and the inventory open, the current selection is kept
        /// while its index is below the count possessed for the current tag. With 3 items, index 2
        /// is reselected and the method returns; index 3 clears the selection to -1 and falls back
        /// to the base behaviour.
        /// </summary>
        public override void BackOnBaseDESCR()
        {
            if (GameScene.Instance != null || QuickScene.instance != null)
            {
                if (currentMenuMode == MenuBaseModes.inventory && InventoryManager.GetItemPossessedCount(inventoryDisplay.currentItemTag) > inventoryDisplay.GetSelectedItemID())
                {
                    inventoryDisplay.SelectItem(inventoryDisplay.GetSelectedItemID());
                    return;
                }
            }
            inventoryDisplay.SelectItem(-1);
            base.BackOnBaseDESCR();
        }
        /// <summary>
        /// Treats the argument as a screen position on Camera.main, whereas GetScreenPointToRay
        /// uses the menu camera and the live mouse position.
        /// </summary>
        public Ray GetLocalPointToRay(Vector2 _v2)
        {
            return Camera.main.ScreenPointToRay(_v2);
        }
        /// <summary>
        /// Gives the mouse position relative to the screen centre, so (960,540) on a 1920x1080
        /// screen yields (0,0). The halving is integer division, so an odd width such as 1921 still
        /// centres at 960.
        /// </summary>
        public Vector2 GetScreenToLocalPoint()
        {
            return new Vector2(Input.mousePosition.x - Screen.width / 2, Input.mousePosition.y - Screen.height / 2);
        }
        /// <summary>
        /// Child displays are initialised before the opening mode is chosen, because Initialisation
        /// toggles them. Awake deactivates the object, so this runs on the first activation rather
        /// than at load.
        /// </summary>
        public override void Start()
        {
            base.Start();
            optionsDisplay.Init();
            inventoryDisplay.Init();
            trombinoscopeDisplay.Init();
            // A pending agenda overlay forces agenda mode and shows that overlay at once. Without
            // one, the agenda opens unless it is locked, then the inventory unless it is locked,
            // and otherwise the options.
            DestinationPurpose currentAgendaOverlay = agendaDisplay.currentAgendaOverlay;
            switch (currentAgendaOverlay)
            {
                case DestinationPurpose.none:
                    {
                        if (StoryConstantList.GetREF(StoryConstantType.menuAgendaLocked).IsOn())
                        {
                            if (StoryConstantList.GetREF(StoryConstantType.menuInventoryLocked).IsOn())
                            {
                                Initialisation(MenuBaseModes.options, false);
                            }
                            else
                            {
                                Initialisation(MenuBaseModes.inventory, false);
                            }
                        }
                        else
                        {
                            Initialisation(MenuBaseModes.agenda, false);
                        }
                        break;
                    }
                default:
                    {
                        Initialisation(MenuBaseModes.agenda, false);
                        ShowAgendaOverlay(currentAgendaOverlay, true);
                        break;
                    }
            }
        }
        /// <summary>
        /// An alpha of 0.05 keeps the title faintly visible instead of hiding it; nothing happens
        /// when titleCG is unassigned.
        /// </summary>
        public void DisplayMenuTitle(bool onOff)
        {
            DebugLogList.LogMenuBase("DisplayFooter");
            if (titleCG)
            {
                if (onOff)
                {
                    titleCG.alpha = 1f;
                }
                else
                {
                    titleCG.alpha = 0.05f;
                }
            }
        }
        /// <summary>
        /// Key handling runs after base.Update and only while this component is active and enabled.
        /// Each branch returns, so at most one key action happens per frame.
        /// </summary>
        public override void Update()
        {
            base.Update();
            if (!base.isActiveAndEnabled)
            {
                return;
            }
            // Alt plus Shift on the same side, pressed in either order, or keypad Enter stops the
            // agenda time acceleration and ends the frame's handling.
            if (Input.GetKey(KeyCode.RightAlt) && Input.GetKeyDown(KeyCode.RightShift) || (Input.GetKey(KeyCode.LeftAlt) && Input.GetKeyDown(KeyCode.LeftShift) || (Input.GetKeyDown(KeyCode.RightAlt) && Input.GetKey(KeyCode.RightShift) || (Input.GetKeyDown(KeyCode.LeftAlt) && Input.GetKey(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.KeypadEnter)))))
            {
                agendaDisplay.StopAcceleration(false);
                return;
            }
            if (Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                OnEnterKey();
                return;
            }
            if (Input.GetKeyDown(KeyCode.Tab))
            {
                OnTabKey();
                return;
            }
            if (Input.GetKeyDown(KeyCode.F))
            {
                OnFKey();
            }
        }
        /// <summary>
        /// Sub-displays receive Escape first. While agenda time is accelerating, Escape only stops
        /// the acceleration. Otherwise any tooltip is hidden, an open agenda overlay is closed, and
        /// only when neither applies does control reach GameSceneTime.DisableFreezeTime_Start.
        /// </summary>
        public void OnEscapeKey()
        {
            Debug.Log("updating " + agendaDisplay.isWaitingTime.ToString());
            if (currentMenuMode == MenuBaseModes.inventory)
            {
                inventoryDisplay.OnEscapeKey();
            }
            if (currentMenuMode == MenuBaseModes.trombinoscope)
            {
                trombinoscopeDisplay.OnEscapeKey();
            }
            if (agendaDisplay.isWaitingTime)
            {
                agendaDisplay.StopAcceleration(false);
                return;
            }
            if (currentMenuMode == MenuBaseModes.inventory)
            {
                commonTooltip.Hide(true);
            }
            if (currentMenuMode == MenuBaseModes.agenda)
            {
                commonTooltip.Hide(true);
                if (AgendaDisplay.instance.currentAgendaOverlay != DestinationPurpose.none)
                {
                    HideAgendaOverlay(false);
                    return;
                }
            }
            GameSceneTime.DisableFreezeTime_Start(false);
        }
        /// <summary>
        /// F has an effect only in inventory mode.
        /// </summary>
        public void OnFKey()
        {
            if (currentMenuMode == MenuBaseModes.inventory)
            {
                inventoryDisplay.OnFKey();
            }
        }
        /// <summary>
        /// Unlike Escape, stopping the acceleration here comes after the sub-displays and does not
        /// prevent their handling.
        /// </summary>
        public void OnEnterKey()
        {
            if (currentMenuMode == MenuBaseModes.inventory)
            {
                inventoryDisplay.OnEnterKey();
            }
            if (currentMenuMode == MenuBaseModes.trombinoscope)
            {
                trombinoscopeDisplay.OnEnterKey();
            }
            if (agendaDisplay.isWaitingTime)
            {
                agendaDisplay.StopAcceleration(false);
            }
        }
        /// <summary>
        /// When the menu object is inactive, pause and freeze are enabled and agenda mode is
        /// initialised first, so an overlay can be requested while the pause menu is closed.
        /// </summary>
        public void ShowAgendaOverlay(DestinationPurpose purpose, bool direct = false)
        {
            if (!base.gameObject.activeSelf)
            {
                GameSceneTime.EnablePauseAndFreeze(true);
                Initialisation(MenuBaseModes.agenda, false);
            }
            agendaDisplay.ShowOverlay(purpose, direct);
        }
        /// <summary>
        /// A full reset shows the panels that match newMainMenuMode and hides the rest. A simple
        /// reset leaves panel visibility alone and, for the pause inventory, only reloads the
        /// previews.
        /// </summary>
        protected override void InitialisationContinued(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            // Each switch shows its panel for one mode and hides it for every other, so repeated
            // calls never leave two of these panels visible together.
            if (!simpleReset)
            {
                switch (newMainMenuMode)
                {
                    case MenuBaseModes.agenda:
                        {
                            agendaDisplay.Show();
                            break;
                        }
                    default:
                        {
                            agendaDisplay.Hide(false);
                            break;
                        }
                }
                switch (newMainMenuMode)
                {
                    case MenuBaseModes.timeline:
                        {
                            continuityDisplay.Show();
                            break;
                        }
                    default:
                        {
                            continuityDisplay.Hide(false);
                            break;
                        }
                }
                switch (newMainMenuMode)
                {
                    case MenuBaseModes.saveCustomGame:
                    case MenuBaseModes.saveStoryGame:
                        {
                            layoutGamesaves.Show();
                            layoutGamesaveDESCR.SetActive(true);
                            break;
                        }
                    default:
                        {
                            layoutGamesaves.Hide();
                            layoutGamesaveDESCR.SetActive(false);
                            break;
                        }
                }
                // The line layout is hidden for the inventory, agenda and phone modes and shown
                // for every other mode.
                layoutLines.SetActive(newMainMenuMode != MenuBaseModes.inventory && newMainMenuMode != MenuBaseModes.agenda && newMainMenuMode != MenuBaseModes.phone);
            }
            else
            {
                Debug.Log("SIMPLE RESET");
                if (MenuBase.isPauseMenu && newMainMenuMode == MenuBaseModes.inventory)
                {
                    InventoryRendering.instance.LoadInventoryPreviews(null);
                }
            }
            // Save lists are refilled on both reset paths, before base.InitialisationContinued
            // runs, so they reflect the current save data each time a save mode is entered.
            switch (newMainMenuMode)
            {
                case MenuBaseModes.saveCustomGame:
                    {
                        layoutGamesaves.Fill(SaveType.custom);
                        break;
                    }
            }
            switch (newMainMenuMode)
            {
                case MenuBaseModes.saveStoryGame:
                    {
                        layoutGamesaves.Fill(SaveType.story);
                        break;
                    }
            }
            base.InitialisationContinued(newMainMenuMode, simpleReset);
            // The Display calls run after the base step and only on a full reset; each receives
            // true only for its own mode.
            if (!simpleReset)
            {
                optionsDisplay.Display(newMainMenuMode == MenuBaseModes.options);
                inventoryDisplay.Display(newMainMenuMode == MenuBaseModes.inventory);
                trombinoscopeDisplay.Display(newMainMenuMode == MenuBaseModes.trombinoscope);
                shuffleOptionsDisplay.Display(newMainMenuMode == MenuBaseModes.shuffleOptions);
            }
            // The cursor is re-evaluated after every mode change, including simple resets.
            CursorManager.Check();
        }
        /// <summary>
        /// Disabling dims the footer to alpha 0.05, switches off each Button component and its
        /// Image raycast, and makes the back button non-interactive. Passing true to
        /// GetComponentsInChildren also reaches inactive footer buttons. Every footer Button is
        /// expected to carry an Image, and backBtn a TextMeshProUGUI.
        /// </summary>
        public void DisplayFooter(bool onOff)
        {
            DebugLogList.LogMenuBase("DisplayFooter");
            if (footerCG)
            {
                if (onOff)
                {
                    footerCG.alpha = 1f;
                    Button[] footerButtons = layoutFooter.GetComponentsInChildren<Button>(true);
                    for (int i = 0; i < footerButtons.Length; i++)
                    {
                        Button button = footerButtons[i];
                        button.enabled = true;
                        button.GetComponent<Image>().raycastTarget = true;
                    }
                    if (backBtn)
                    {
                        backBtn.interactable = true;
                        backBtn.GetComponent<TextMeshProUGUI>().raycastTarget = true;
                    }
                }
                else
                {
                    footerCG.alpha = 0.05f;
                    Button[] footerButtons = layoutFooter.GetComponentsInChildren<Button>(true);
                    for (int j = 0; j < footerButtons.Length; j++)
                    {
                        Button button = footerButtons[j];
                        button.enabled = false;
                        button.GetComponent<Image>().raycastTarget = false;
                    }
                    if (backBtn)
                    {
                        backBtn.interactable = false;
                        backBtn.GetComponent<TextMeshProUGUI>().raycastTarget = false;
                    }
                }
            }
        }
        /// <summary>
        /// Hiding closes the impossible popup only while it shows the quality message, so a
        /// different popup in that slot stays open.
        /// </summary>
        public void DisplayQualityChange(bool onOff)
        {
            if (onOff)
            {
                PopupManager.DisplayImpossible(TypePopup.qualityUpdating, "", null, null);
            }
            else
            {
                if (PopupManager.instance.popupImpossible.typePopup == TypePopup.qualityUpdating)
                {
                    PopupManager.instance.popupImpossible.Hide(null, false, false);
                }
            }
        }
        public void CallPopupInfoSaveImport()
        {
            PopupManager.DisplaySimple("saveImportInfo", null, null);
        }
        /// <summary>
        /// The static instance and isPauseMenu are set and the save layouts are hidden before
        /// base.Awake runs. The audio layout, agenda and footer are set up after it.
        /// </summary>
        public override void Awake()
        {
            Debug.Log("AWAKE pauseInstance");
            pauseInstance = this;
            MenuBase.isPauseMenu = true;
            layoutGamesaves.Hide();
            layoutGamesaveDESCR.SetActive(false);
            fadeAgenda.gameObject.SetActive(false);
            base.Awake();
            audioLayout.Hide(true);
            agendaDisplay.Init();
            if (layoutFooter)
            {
                footerCG = layoutFooter.GetComponent<CanvasGroup>();
            }
            if (layoutFooter)
            {
                // Footer ButtonLines join listButtonLines, including those on inactive children.
                listButtonLines.AddMany(layoutFooter.GetComponentsInChildren<ButtonLine>(true));
            }
            // The continuity, trombinoscope and shuffle options buttons are both hidden and
            // removed from listButtonLines, so the list holds only the footer lines still in use.
            pauseInstance.continuityBtn.SetActive(false);
            pauseInstance.listButtonLines.Remove(pauseInstance.continuityBtn.GetComponent<ButtonLine>());
            pauseInstance.trombinoscopeBtn.SetActive(false);
            pauseInstance.listButtonLines.Remove(pauseInstance.trombinoscopeBtn.GetComponent<ButtonLine>());
            pauseInstance.shuffleOptionsBtn.SetActive(false);
            pauseInstance.listButtonLines.Remove(pauseInstance.shuffleOptionsBtn.GetComponent<ButtonLine>());
            // Deactivating here keeps the menu closed until OnPauseEnabled activates it.
            base.gameObject.SetActive(false);
            Debug.Log("AWAKE pauseInstance COMPLETED");
        }
        public void OnDestroy()
        {
            Debug.Log("ONDESTROY pauseInstance");
        }
        /// <summary>
        /// activeSelf ignores the parents, whereas IsDisplayed_InHierarchy is also false when an
        /// ancestor is inactive.
        /// </summary>
        public static bool IsDisplayed()
        {
            return pauseInstance != null && pauseInstance.gameObject.activeSelf;
        }
        public static bool IsDisplayed_InHierarchy()
        {
            return pauseInstance != null && pauseInstance.gameObject.activeInHierarchy;
        }
        /// <summary>
        /// Uses the menu camera, not Camera.main.
        /// </summary>
        public Ray GetScreenPointToRay()
        {
            return mainCamMENU.ScreenPointToRay(Input.mousePosition);
        }
        /// <summary>
        /// Opening reuses the static currentMenuMode left by the previous session, so the menu
        /// reopens on the same panel.
        /// </summary>
        public static void OnPauseEnabled(bool withSound = true)
        {
            if (pauseInstance == null)
            {
                Debug.LogError("pauseInstance couldn't be found");
            }
            MenuColorBlock.InitBlocksAnims();
            // The real-world canvas is shown only when VarG.modePause is false.
            RealWorldCanvas.instance.SetVisible(!VarG.modePause);
            pauseInstance.gameObject.SetActive(true);
            pauseInstance.layoutGamesaves.Hide();
            pauseInstance.layoutGamesaveDESCR.SetActive(false);
            // The menu scales from 0.97 to 1 over 0.2 seconds. SetUpdate(true) runs the tween on
            // unscaled time, so it still plays while game time is frozen.
            pauseInstance.scaler.transform.localScale = Vector3.one * 0.97f;
            pauseInstance.scaler.transform.DOScale(1f, 0.2f).SetUpdate(true);
            // While the agenda is locked, its footer button is both flagged as removed and hidden.
            pauseInstance.agendaFooterBtn.GetComponent<MenuButton>().isRemoved = StoryConstantList.GetREF(StoryConstantType.menuAgendaLocked).IsOn();
            pauseInstance.agendaFooterBtn.SetActive(!StoryConstantList.GetREF(StoryConstantType.menuAgendaLocked).IsOn());
            // Inventory mode is fully reinitialised, save modes refill and show their list, and
            // agenda mode shows the agenda again.
            if (currentMenuMode == MenuBaseModes.inventory)
            {
                pauseInstance.Initialisation(MenuBaseModes.inventory, false);
            }
            if (currentMenuMode == MenuBaseModes.saveCustomGame)
            {
                pauseInstance.layoutGamesaves.Fill(SaveType.custom);
                pauseInstance.layoutGamesaveDESCR.SetActive(true);
                pauseInstance.layoutGamesaves.Show();
            }
            if (currentMenuMode == MenuBaseModes.saveStoryGame)
            {
                pauseInstance.layoutGamesaves.Fill(SaveType.story);
                pauseInstance.layoutGamesaveDESCR.SetActive(true);
                pauseInstance.layoutGamesaves.Show();
            }
            if (currentMenuMode == MenuBaseModes.agenda)
            {
                AgendaDisplay.instance.Show();
            }
            if (withSound)
            {
                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonPauseStart);
            }
            if (ProgramsF.allPrgLoaded && VideoPlayer3D.Instance != null && VideoPlayer3D.Instance != null)
            {
                VideoPlayer3D.Instance.OnPauseEnabled();
            }
        }
        /// <summary>
        /// Time acceleration is stopped before the object is deactivated. The inventory renderer is
        /// closed only when the menu closes on the inventory.
        /// </summary>
        public static void OnPauseDisabled()
        {
            if (pauseInstance == null)
            {
                Debug.LogError("pauseInstance couldn't be found");
            }
            if (pauseInstance.agendaDisplay.IsWaitingTime())
            {
                pauseInstance.agendaDisplay.StopAcceleration(false);
            }
            if (RealWorldCanvas.instance)
            {
                RealWorldCanvas.instance.OnPauseDisabled();
            }
            pauseInstance.gameObject.SetActive(false);
            MenuColorBlock.StopBlocksAnims();
            if (currentMenuMode == MenuBaseModes.inventory)
            {
                InventoryRendering.instance.OnCloseInventoryMenu_OrQuickDisplay();
            }
            // The resume sound plays only once GameScene.initEnd is set.
            if (GameScene.initEnd)
            {
                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonPauseReprise);
            }
            // Subtitles and any 3D video player are notified last, after the menu is hidden.
            SubtitleReference.OnPauseDisabled();
            if (VideoPlayer3D.Instance != null)
            {
                VideoPlayer3D.Instance.OnPauseDisabled();
            }
        }
    }
}
