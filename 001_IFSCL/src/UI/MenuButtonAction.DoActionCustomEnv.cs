/*
 * Handles one menu-button event in two phases and returns the menu mode to switch to. The first
 * phase plays feedback audio, but only when the button, its Button component and its interactable
 * flag are all present. On Exit the sound depends on the button's action enum; on Init a fixed
 * sound plays. The second phase dispatches on a forced action, or else on the button's own enum.
 * Depending on the status it either picks a next menu mode, opens a popup, changes screen, file or
 * setting state, or rewrites the button's text through its setter methods. Branches read shared
 * static state from MenuBase, VarG, SavedSettingsOptions and several singletons, and every path
 * ends at one return.
 */
using System;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.Analytics;

namespace IFSCL.UI
{
    public partial class MenuButtonAction
    {
        /// <summary>
        /// Takes the button, the status that fired, and the caller's current menu mode. That mode
        /// is used only for the selected/active-state checks further down. With the default IdBased
        /// for _enmForced the button's own enm decides the branch, so _b must be non-null then. The
        /// null guard below protects only the sound phase.
        /// </summary>
        public static MenuBaseModes DoAction(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
        {
            // Stays none unless a branch assigns it, so any status other than a case's trigger
            // status returns none. Cases that only open popups or load scenes also return none.
            MenuBaseModes nextMode = MenuBaseModes.none;

            // A disabled or non-interactable button gets no sound here, but the dispatch switch
            // below still runs for it.
            if (_b != null && _b.bt != null && _b.bt.interactable)
            {
                // Only Exit and Init produce sound; every other status is silent in this phase.
                // Exit is also the trigger status for several dispatch cases below
                // (CustomGameConfig, Settings, Story_LoadSave, Database in custom mode,
                // Story_LoadAutoSave), so those play their sound and act within the same call.
                if (blAction == BtnLineStatus.Exit)
                {
                    switch (_b.enm)
                    {
                        // These three tab-like actions use the one-shot menu channel rather than
                        // PlaySound or PlayUiSound.
                        case BtnLineAction.Inventory:
                        case BtnLineAction.Tutorial:
                        case BtnLineAction.customGame_credits:
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                            break;
                        // The sound depends on whether a pause menu instance exists: the tab sound
                        // inside the pause menu, the option-select sound otherwise.
                        case BtnLineAction.Options:
                            if (MenuBasePause.pauseInstance)
                                BanqueSonore.PlayUiSound(BanqueSonore.instance.data.menuBtnTab);
                            else
                                BanqueSonore.PlayUiSound(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;
                        // Story, save-loading, credits and character-select actions share one
                        // select sound.
                        case BtnLineAction.Story:
                        case BtnLineAction.Story_ContinueGame:
                        case BtnLineAction.Story_LoadSave:
                        case BtnLineAction.Story_CreditsSave:
                        case BtnLineAction.Story_CreditsExit:
                        case BtnLineAction.charaSelect:
                        case BtnLineAction.Tutorial_CreditsSave:
                            BanqueSonore.PlaySound(BanqueSonore.instance.data.sonMenuCustomGameSelect);
                            break;
                        // IdBased also lands here, so a button whose enm was never set to a
                        // specific action gets the option-select sound.
                        case BtnLineAction.IdBased:
                        case BtnLineAction.Difficulty:
                        case BtnLineAction.customGameDetailsOk:
                            BanqueSonore.PlaySound(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                            break;
                        // Outside the pause menu the back sound always plays. Inside it, the sound
                        // plays only when the static MenuBase.currentMenuMode is none of the ten
                        // listed modes. This check reads the static field, not the currentMenuMode
                        // parameter.
                        case BtnLineAction.CreditAgentManagement:
                            if (MenuBasePause.pauseInstance)
                            {
                                if (MenuBase.currentMenuMode != MenuBaseModes.credit && MenuBase.currentMenuMode != MenuBaseModes.fastTravel && MenuBase.currentMenuMode != MenuBaseModes.gameplay && MenuBase.currentMenuMode != MenuBaseModes.audio && MenuBase.currentMenuMode != MenuBaseModes.system_options && MenuBase.currentMenuMode != MenuBaseModes.mapping && MenuBase.currentMenuMode != MenuBaseModes.inventory && MenuBase.currentMenuMode != MenuBaseModes.loadStoryGameAuto && MenuBase.currentMenuMode != MenuBaseModes.customGameConfig_overview && MenuBase.currentMenuMode != MenuBaseModes.display)
                                {
                                    BanqueSonore.PlaySound(BanqueSonore.instance.data.sonMenuBtnRetour);
                                }
                            }
                            else
                            {
                                BanqueSonore.PlaySound(BanqueSonore.instance.data.sonMenuBtnRetour);
                            }
                            break;
                        // Any action not listed above, on Exit, falls back to the generic UI
                        // select sound.
                        default:
                            BanqueSonore.PlayUiSound(BanqueSonore.instance.data.sonMenuBtnSelect);
                            break;
                    }
                }
                else if (blAction == BtnLineStatus.Init)
                {
                    // Init plays the decrease sound for every action. CustomGame_LoadAutoSave also
                    // uses Init as its trigger, so it hears this sound when it returns its load
                    // mode.
                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
                }
            }
            // A non-IdBased _enmForced wins over the button's enm. For example, forcing Audio on a
            // button whose enm is Story runs the Audio branch. Most cases follow one pattern: one
            // trigger status sets nextMode or performs an action, and any other status relabels
            // the button for that status. Enum values without a case fall through with nothing
            // done and none returned.
            switch (_enmForced != BtnLineAction.IdBased ? _enmForced : _b.enm)
            {
                case BtnLineAction.FullscreenToggle:
                    // Toggle flips Screen.fullScreen and writes the label for the new state in the
                    // same step. Any other status only labels the button from the current
                    // fullscreen state, without changing it.
                    if (blAction == BtnLineStatus.Toggle)
                    {
                        if (Screen.fullScreen)
                        {
                            Debug.Log("dLight_dawnRain");
                            Screen.fullScreen = false;
                            _b.SetLabel(blAction, "codeblockSelection", MSG.GetWord("backUpVehicle"), false, false, "buildCode", null, false, null, true, true);
                        }
                        else
                        {
                            Screen.fullScreen = true;
                            _b.SetTitle(blAction, "ADNstate_poison", MSG.GetWord("inconnu"), true, false, "GraphicsDeviceType", null, true, null, false, true);
                        }
                    }
                    else if (Screen.fullScreen)
                    {
                        _b.SetLabel(blAction, "laptop", MSG.GetWord("LegendBlocPrefab"), true, false, "", null, false, null, false, true);
                    }
                    else
                    {
                        _b.SetText(blAction, "Memory.TotalAllocatedMemoryInBytes", MSG.GetWord("z"), false, false, "SetupFirstAttack DayFragments ", null, false, null, true, true);
                    }
                    break;
                case BtnLineAction.Story:
                    // Confirm is the only status that returns the story mode; everything else
                    // refreshes the caption.
                    if (blAction == BtnLineStatus.Confirm)
                    {
                        nextMode = MenuBaseModes.story;
                    }
                    else
                    {
                        _b.SetCaption(blAction, "OperateDefcon ", "whitetip", true, true, " setObjectf ", null, true, null, true, false);
                    }
                    break;
                case BtnLineAction.customGame_credits:
                    // Select on the credits action returns the options mode rather than a credits
                    // mode. That value is what the caller receives.
                    if (blAction == BtnLineStatus.Select)
                    {
                        nextMode = MenuBaseModes.options;
                    }
                    else
                    {
                        _b.SetCaption(blAction, "leafbird", "SwitchPupitreCam of pupitreType '", true, true, "", null, false, null, true, false);
                    }
                    break;
                case BtnLineAction.Gamepads:
                    if (blAction == BtnLineStatus.Select)
                    {
                        nextMode = MenuBaseModes.gamepads;
                    }
                    else
                    {
                        _b.SetDescription(blAction, "laptopOpenClose_Interact", "", false, true, "", null, false, null, false, true);
                    }
                    break;
                case BtnLineAction.Options:
                    // Click opens the display mode; the Exit sound for Options is chosen
                    // separately above.
                    if (blAction == BtnLineStatus.Click)
                        nextMode = MenuBaseModes.display;
                    else
                        _b.SetInfo(blAction, "exe", "skidbladnir", false, false, "open", null, false, null, true, true);
                    break;
                case BtnLineAction.customGame_general:
                    if (blAction == BtnLineStatus.Confirm)
                        nextMode = MenuBaseModes.customGame;
                    else
                        _b.SetText(blAction, "annexeCarteOpen", "panneauCircuitBtnInteract", true, true, "(", null, true, null, true, true);
                    break;
                case BtnLineAction.SelectEnemyTarget:
                    // Inside the pause menu a Click is routed through a confirmation popup before
                    // anything is applied. Outside the pause menu, or for non-Click statuses,
                    // ApplySelectEnemyTarget runs immediately.
                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Click)
                        {
                            // The lambda captures _b and blAction, which is Click here. It is
                            // handed to the popup as its confirm callback, so the target selection
                            // runs in OnSelectEnemyTargetPopup when that callback fires, not in
                            // this call.
                            PopupManager.OpenConfirmPopup(TypePopup.cannotCode, "open", () => OnSelectEnemyTargetPopup(_b, blAction), null);
                        }
                        else
                        {
                            ApplySelectEnemyTarget(_b, blAction);
                        }
                    }
                    else
                    {
                        ApplySelectEnemyTarget(_b, blAction);
                    }
                    break;
                case BtnLineAction.Difficulty:
                    // The button is bound to the battleTimerSpeed setting first, so the
                    // currentValue read below reflects whatever BindSetting did for this status.
                    _b.BindSetting(blAction, SavedSettingsOptions.battleTimerSpeed, false, false, true, false, null, false, true);
                    // The setting's name is the label key for every value. Only the message word
                    // and the setter differ per value.
                    string str = SavedSettingsOptions.battleTimerSpeed.nom;
                    // Values 0 to 3 each have a label. For value 0, a language match uses SetHint
                    // and anything else uses SetDescription. A value outside 0 to 3 leaves the
                    // label as BindSetting left it.
                    switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
                    {
                        case 0:
                            if (VarG.langage == "<color=#28FF00FF>")
                                _b.SetHint(blAction, str, MSG.GetWord("destination"), true, true, "EyeCatchScreenOverriden", null, true, null, false, true);
                            else
                                _b.SetDescription(blAction, str, MSG.GetWord("_RampsTex"), false, false, "IsInsideElevator: ", null, false, null, false, false);
                            break;
                        case 1:
                            if (VarG.langage == "scanPasses")
                                _b.SetContent(blAction, str, MSG.GetWord("parentCanvas.sizeDelta.x "), false, false, "OnEmptyingScanner", null, true, null, false, false);
                            else
                                _b.SetTitle(blAction, str, MSG.GetWord(""), true, true, "taldalor", null, false, null, true, true);
                            break;
                        case 2:
                            if (VarG.langage == "obj_cathedral_from_bridgeFactory")
                                _b.SetHint(blAction, str, MSG.GetWord(" "), false, true, "carthageNeedsToBeCreatedBefore", null, true, null, true, false);
                            else
                                _b.SetContent(blAction, str, MSG.GetWord("{0:000}"), false, true, "transporteurDotToCarthage", null, true, null, false, false);
                            break;
                        case 3:
                            if (VarG.langage == "")
                                _b.SetEntry(blAction, str, MSG.GetWord("Inventory Item Error: '"), false, false, " couldn't be found ", null, true, null, false, false);
                            else
                                _b.SetCaption(blAction, str, MSG.GetWord("LOC START: CRDv "), true, false, ")'", null, true, null, false, true);
                            break;
                    }
                    break;
                case BtnLineAction.charaSelect:
                    // parenthesisMode is handled as a two-state toggle: 0 and 1 each get a label,
                    // and any other value gets no label update.
                    _b.BindToggle(blAction, SavedSettingsOptions.parenthesisMode, false, false, false, false, null, true, true);
                    switch (SavedSettingsOptions.parenthesisMode.currentValue)
                    {
                        case 0:
                            _b.SetText(blAction, "recherche_en_cours TO true", MSG.GetWord("{0:0000}"), false, true, "TAGGING: AERIAN PATHS - ALL", null, false, null, true, false);
                            break;
                        case 1:
                            _b.SetLabel(blAction, "Description", MSG.GetWord(""), true, true, " randomCityremember should never be of location ", null, false, null, false, true);
                            break;
                    }
                    break;
                case BtnLineAction.customGameDetailsOk:
                    // Same bind-then-label pattern, for the camShakeElevator setting with values 0
                    // and 1.
                    _b.BindSwitch(blAction, SavedSettingsOptions.camShakeElevator, false, false, false, false, null, false, true);
                    switch (SavedSettingsOptions.camShakeElevator.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "tm_", MSG.GetWord("Shaders/Dissolve/SpriteColorDissolveBorderColorDivide"), false, true, "Speed", null, true, null, true, false);
                            break;
                        case 1:
                            _b.SetContent(blAction, "RealGuide CancelAllMoves", MSG.GetWord("\n#[W1]UPLOADING DATA*****************"), true, true, "FOUND ", null, false, null, true, true);
                            break;
                    }
                    break;
                case BtnLineAction.customGameDetailSave:
                    // Bound through ActionB rather than a Bind method, then labelled by
                    // displayReadmeShallPauseGame values 0 or 1.
                    _b.ActionB(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, false, false, false, true, null, true, true);
                    switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
                    {
                        case 0:
                            _b.SetEntry(blAction, "\nBuild ", MSG.GetWord("OnListReady"), false, false, "GameBalanceList_DB", null, true, null, false, false);
                            break;
                        case 1:
                            _b.SetText(blAction, "GUI.Repaint", MSG.GetWord("_DissolveWhite"), true, false, "TextFiles/contractCarthage_", null, true, null, false, false);
                            break;
                    }
                    break;
                case BtnLineAction.NewUnitChoice:
                    // Bound to customGameTooltipsEnabled; values 0 and 1 each select a label.
                    _b.BindCheck(blAction, SavedSettingsOptions.customGameTooltipsEnabled, true, false, true, false, null, false, false);
                    switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
                    {
                        case 0:
                            _b.SetEntry(blAction, "missing visual", MSG.GetWord(" | _timeUnit = "), false, true, "B", null, false, null, true, true);
                            break;
                        case 1:
                            _b.SetLabel(blAction, "usernameReport", MSG.GetWord(" = <color=white>"), false, true, "VolumeMusicGroup_NoContextual", null, false, null, false, true);
                            break;
                    }
                    break;
                case BtnLineAction.CustomGame:
                    // The binding uses the difficultyLevel setting, but the label is chosen from
                    // DifficultyManager.GetDifficultyLevel(). The two can differ if the manager
                    // does not mirror the setting. Levels 0 to 2 are labelled, and level 1
                    // additionally branches on language.
                    _b.BindLevel(blAction, SavedSettingsOptions.difficultyLevel, false, false, true, true, null, true, true);
                    switch (DifficultyManager.GetDifficultyLevel())
                    {
                        case 0:
                            _b.SetEntry(blAction, "saveFKeys", MSG.GetWord("purple_1"), true, false, "limite", null, true, null, false, true);
                            break;
                        case 1:
                            if (VarG.langage == "_Color")
                                _b.SetLabel(blAction, "granted", MSG.GetWord("programStandaloneSecured"), true, true, "\n", null, true, null, false, false);
                            else
                                _b.SetInfo(blAction, "_BaseTex", MSG.GetWord("#B3CFD9"), true, true, "MenuScene", null, true, null, true, false);
                            break;
                        case 2:
                            _b.SetCaption(blAction, "lgPerdu", MSG.GetWord(""), true, false, "Failed to load necessary files, SpriteColorShiftRadial disabled.", null, true, null, true, false);
                            break;
                    }
                    break;
                case BtnLineAction.CustomEnv:
                    // Toggle shows the quick loading screen and leaves fullscreen. It then opens
                    // the screenshot folder with Application.OpenURL. Other statuses only relabel,
                    // with different text on macOS.
                    if (blAction == BtnLineStatus.Toggle)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.Show();
                        Debug.Log("openCloseX");
                        Screen.fullScreen = false;
                        // The folder is created first if it does not exist, so OpenURL receives a
                        // path that exists. CreateDirectory does nothing extra when the directory
                        // is already present.
                        if (!System.IO.Directory.Exists(VarG.screenshotPath))
                        {
                            System.IO.Directory.CreateDirectory(VarG.screenshotPath);
                        }
                        Application.OpenURL(VarG.screenshotPath);
                    }
                    else if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX)
                    {
                        _b.SetDescription(blAction, "CarreauComplete", "hertz", false, true, "Destroy ReplikaGuide ", null, false, null, true, false);
                    }
                    else
                    {
                        _b.SetText(blAction, "[X]", " cannot be completed. Already completed", false, true, "cancel sneakCatch: is fading screen in or playing cutscene", null, false, null, true, false);
                    }
                    break;
                case BtnLineAction.CustomEnvGameMap:
                    // This action is inert inside the pause menu: no action and no relabel.
                    // Outside it, Toggle shows a brief loading screen and requests the Unity
                    // Analytics data-privacy URL. The result is delivered later to
                    // MenuBase.OnDPFetch, or to OnDPFailure if the request fails.
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Toggle)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.ShowBrief();
                            DataPrivacy.FetchPrivacyUrl(MenuBase.OnDPFetch, MenuBase.OnDPFailure);
                        }
                        else
                        {
                            _b.SetCaption(blAction, "connexions: ", "", false, true, "| GiveClassicOrder ", null, true, null, false, true);
                        }
                    }
                    break;
                case BtnLineAction.CustomEnvGameMapDetailsBack:
                    // Only outside the pause menu. A RightClick opens an informational popup with
                    // a fixed message, and other statuses relabel through SetLine.
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            PopupManager.OpenInfoPopup(TypePopup.drainCooldown, "drain skid empêché: Meduse deja en utilisation ou doit encore attendre avant d'être réutilisable ou multitransmission en cooldown", null, null);
                        }
                        else
                        {
                            _b.SetLine(blAction, "-1", "h", true, false, "sibia", null, false, null, false, true);
                        }
                    }
                    break;
                case BtnLineAction.charaSelect_exit:
                    // Only outside the pause menu. A Click opens the inventory popup, and other
                    // statuses refresh the caption.
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Click)
                        {
                            PopupManager.OpenPopup(TypePopup.inventoryOpen, "openInv", null, null);
                        }
                        else
                        {
                            _b.SetCaption(blAction, "_", "reedling", false, false, "labyrinthe", null, false, null, true, false);
                        }
                    }
                    break;
                case BtnLineAction.genes_reset:
                    // The reverse of the cases above: this runs only inside the pause menu. Toggle
                    // opens the reset popup, and other statuses relabel.
                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Toggle)
                        {
                            PopupManager.OpenResetPopup(null, null);
                        }
                        else
                        {
                            _b.SetText(blAction, " MazeToArena", " taux actuel : ", false, false, "modifvoix", null, false, null, true, false);
                        }
                    }
                    break;
                case BtnLineAction.CurrentObjective:
                    // Only a Refresh with an active objective updates the entry. The text joins a
                    // localized word, the VarG.twoPoints separator and the current objective's
                    // title. Every other status, or having no active objective, leaves the button
                    // untouched.
                    if (blAction == BtnLineStatus.Refresh && GameObjectiveList.GetActiveObjective() != null)
                    {
                        _b.SetEntry(blAction, MSG.GetWord(" has FadeEnd but it's end hasn't been early enough called by a fade Marker") + VarG.twoPoints + GameObjectiveList.GetCurrentObjective().objectiveRef.GetTitle(), "NO SEA POINT FOUND CLOSE TO SKID", true, false, "RTCam_", null, false, null, false, false);
                    }
                    break;
                case BtnLineAction.Tutorial:
                    // Enter returns the tutorial mode. Otherwise the button is relabelled and
                    // marked selected only while the caller's mode is tutorialList. It is also
                    // forced active, so a hidden tutorial button reappears on any non-Enter
                    // status.
                    if (blAction == BtnLineStatus.Enter)
                    {
                        nextMode = MenuBaseModes.tutorial;
                    }
                    else
                    {
                        _b.SetText(blAction, ": ", "_", true, true, "wrong yearField: ", null, true, null, false, false);
                        _b.SetSelectedState(currentMenuMode == MenuBaseModes.tutorialList);
                        _b.gameObject.SetActive(true);
                    }
                    break;
                case BtnLineAction.CustomGameConfig:
                    // Exit returns the general custom-game config mode. The continuous-select
                    // highlight, true only while in the mapping mode, is applied only inside the
                    // pause menu.
                    if (blAction == BtnLineStatus.Exit)
                    {
                        nextMode = MenuBaseModes.customGameConfig_general;
                    }
                    else
                    {
                        _b.SetTitle(blAction, "<", "hscan", true, false, "tskidbladnir", null, true, null, false, true);
                        if (MenuBase.isPauseMenu)
                        {
                            _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.mapping);
                        }
                    }
                    break;
                case BtnLineAction.Settings:
                    // Exit returns the options mode. The selected state is true only when the
                    // caller passed none as the current mode.
                    if (blAction == BtnLineStatus.Exit)
                    {
                        nextMode = MenuBaseModes.options;
                    }
                    else
                    {
                        _b.SetText(blAction, "head is null", "CameraBrain", true, false, "#962D63", null, false, null, true, true);
                        _b.SetSelectedState(currentMenuMode == MenuBaseModes.none);
                    }
                    break;
                case BtnLineAction.Story_LoadSave:
                    // Exit returns the load-story mode, and other statuses mark the button current
                    // only while in the storyGame mode.
                    if (blAction == BtnLineStatus.Exit)
                    {
                        nextMode = MenuBaseModes.loadStoryGame;
                    }
                    else
                    {
                        _b.SetLine(blAction, " moved LW from ", "memoryCacheStorage", true, false, "", null, true, null, false, true);
                        _b.SetCurrentState(currentMenuMode == MenuBaseModes.storyGame);
                    }
                    break;
                case BtnLineAction.Phone:
                    // LeftClick returns the phone mode; the active state tracks whether the caller
                    // is in resultsHome.
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        nextMode = MenuBaseModes.phone;
                    }
                    else
                    {
                        _b.SetLabel(blAction, "", "[X]", false, false, "{0:00}:{1:00}:{2:00}", null, false, null, true, false);
                        _b.SetActiveState(currentMenuMode == MenuBaseModes.resultsHome);
                    }
                    break;
                case BtnLineAction.Controls:
                    // LeftClick returns the controls mode; the continuous-select highlight is on
                    // while in controlsMapping.
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        nextMode = MenuBaseModes.controls;
                    }
                    else
                    {
                        _b.SetTitle(blAction, "allocate", "drongo", true, true, "skidReplikaAtk blocked: pas assez de chances: ", null, true, null, false, true);
                        _b.SetContinousSelectState(currentMenuMode == MenuBaseModes.controlsMapping);
                    }
                    break;
                case BtnLineAction.Database:
                    // Behaviour splits on game mode. In custom mode, Exit returns inventoryCustom
                    // and other statuses relabel and set the active state from inventoryDetails.
                    // In any other mode, a LeftClick opens the not-available popup and returns
                    // none, and other statuses relabel.
                    if (VarG.gameMode == GameMode.custom)
                    {
                        if (blAction == BtnLineStatus.Exit)
                        {
                            nextMode = MenuBaseModes.inventoryCustom;
                        }
                        else
                        {
                            _b.SetContent(blAction, " not found", "", false, false, "dnaBeingRepaired", null, false, null, true, true);
                            _b.SetActiveState(currentMenuMode == MenuBaseModes.inventoryDetails);
                        }
                    }
                    else if (blAction == BtnLineStatus.LeftClick)
                    {
                        PopupManager.OpenTypedPopup(TypePopup.notAvailable, null, null);
                    }
                    else
                    {
                        _b.SetLine(blAction, "hangar", "titmouse", false, false, " ", null, false, null, false, true);
                    }
                    break;
                case BtnLineAction.Credits:
                    // Click opens the default popup with no callbacks; other statuses refresh the
                    // info text.
                    if (blAction == BtnLineStatus.Click)
                    {
                        PopupManager.OpenDefaultPopup(null, null);
                    }
                    else
                    {
                        _b.SetInfo(blAction, "GetPowerRatioForPlayerSide ", "TryOpenDoor of ", false, true, "GameScene", null, true, null, true, false);
                    }
                    break;
                case BtnLineAction.GameSettings:
                    // Select picks the settings mode by game mode: story returns storySettings,
                    // and every other mode returns gameSettings.
                    if (blAction == BtnLineStatus.Select)
                    {
                        nextMode = VarG.gameMode == GameMode.story ? MenuBaseModes.storySettings : MenuBaseModes.gameSettings;
                    }
                    else
                    {
                        _b.SetEntry(blAction, "wattle-eye", "link", false, true, " on same location", null, false, null, false, true);
                        // The open state is true only when the caller's mode equals settingsList
                        // and is not settingsHome.
                        _b.SetOpenState(currentMenuMode != MenuBaseModes.settingsHome && currentMenuMode == MenuBaseModes.settingsList);
                    }
                    break;
                case BtnLineAction.CustomGame_LoadAutoSave:
                    // Triggered by Init rather than a click status, so initialising this button
                    // both plays the Init sound above and returns loadCustomGameAuto.
                    if (blAction == BtnLineStatus.Init)
                    {
                        nextMode = MenuBaseModes.loadCustomGameAuto;
                    }
                    else
                    {
                        _b.SetInfo(blAction, "ouvertureAnomalie ", "exe", true, false, "signalLost", null, false, null, false, true);
                    }
                    break;
                case BtnLineAction.Audio:
                    // Select opens an action popup whose confirm callback runs
                    // OnAudioPopupConfirmed. No mode change happens in this call.
                    if (blAction == BtnLineStatus.Select)
                        PopupManager.OpenActionPopup(TypePopup.NONE, "ż", () => OnAudioPopupConfirmed(), null);
                    else
                        _b.SetLabel(blAction, " BECAUSE PLAY ON AWAKE ACTIVATED", "Save commonGameData", true, true, " == ", null, false, null, false, false);
                    break;
                case BtnLineAction.Story_ContinueGame:
                    // Select opens a message popup and nothing else; other statuses set the hint.
                    if (blAction == BtnLineStatus.Select)
                        PopupManager.OpenMessagePopup(TypePopup.randomSetup, "RANDOMvirt", null, null);
                    else
                        _b.SetHint(blAction, "clé", "goldfinch", true, false, "", null, true, null, true, true);
                    break;
                case BtnLineAction.Story_LoadAutoSave:
                    // Exit opens the quick loading screen before starting the scene load, so the
                    // screen is up during the transition. nextMode stays none because the scene
                    // change replaces the menu.
                    if (blAction == BtnLineStatus.Exit)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.Open();
                        MenuBase.LoadScene("passage");
                    }
                    else
                    {
                        _b.SetLabel(blAction, "folder", "clickToStart" + "(" + VarG.buildNumber + "", true, true, "cancelled", null, true, null, false, true);
                    }
                    break;
                case BtnLineAction.alpha_backToMenuClout:
                    // LeftClick flashes the loading screen, leaves fullscreen and opens one of two
                    // URLs. A langageID value of exactly 1 picks the first, and every other value
                    // picks the second. Other statuses only retitle the button.
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.ShowFlash();
                        Debug.Log(" ");
                        Screen.fullScreen = false;
                        if (SavedSettingsOptions.langageID.currentValue == 1)
                        {
                            Application.OpenURL(" is loc - on désactive les RT cam des éléments toujours actifs du sc");
                        }
                        else
                        {
                            Application.OpenURL("OnGameInit, call ");
                        }
                    }
                    else
                    {
                        _b.SetTitle(blAction, "Fx_TowerAttacked_Prefab", "dLight_night", true, true, "", null, false, null, false, true);
                    }
                    break;
                case BtnLineAction.Agenda:
                    // Only Confirm does anything: it asks the agenda singleton to try launching.
                    // Other statuses neither act nor relabel.
                    if (blAction == BtnLineStatus.Confirm)
                        AgendaDisplay.instance.TryLaunch();
                    break;
            }
            // The caller gets the mode set by the branch that ran, or none when no branch assigned
            // one.
            return nextMode;
        }
    }
}
