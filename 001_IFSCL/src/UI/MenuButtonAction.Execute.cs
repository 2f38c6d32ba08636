/*
 * Turns one interaction with a menu button into sound, on-screen content and a possible menu
 * change. Execute first plays a click sound chosen by the button's kind, but only for an
 * interactable button on LeftClick or Init. It then settles the action kind, which is the button's
 * own kind unless a forced kind overrides it, and switches on that kind. Depending on the status,
 * each case either picks a new MenuBaseModes to return, opens a popup, window or URL, or refreshes
 * the button through SetContent and SetHighlighted. Option kinds call SetOption on a
 * SavedSettingsOptions entry first, then choose content from its currentValue.
 */
using System.IO;

using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using TMPro;

using IFSCL.Save;

namespace IFSCL.UI
{
    public partial class MenuButtonAction
    {
        /// <summary>
        /// Execute when a specifi MenuButton is trigger by clic and keyboard enter/Z and right click :
        /// XXX Action Excecute when { Init Enter Exit LeftClick RightClick }
        /// and the case BtnLineAction.XXX
        /// </summary>
        public static MenuBaseModes Execute(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
        {
            // The result starts as main and stays main on every path that assigns nothing else.
            // Refreshing content, showing popups and changing screen mode never touch it, so a
            // Phone right click or any Fullscreen status returns main.
            MenuBaseModes _newMenu = MenuBaseModes.main;

            // Gates only the sound feedback. A null button, a button without bt or a
            // non-interactable one plays nothing here, yet the action switch below still runs for
            // it.
            if (_b != null && _b.bt != null && _b.bt.interactable)
            {
                // On LeftClick the sound depends on the button's own kind (_b.enm), not on
                // _enmForced, so a forced kind changes the action but not the click sound.
                if (blAction == BtnLineStatus.LeftClick)
                {
                    switch (_b.enm)
                    {
                        // Kinds that cycle a stored option value, plus plain IdBased buttons,
                        // share the option-select sound.
                        case BtnLineAction.IdBased:
                        case BtnLineAction.Difficulty:
                        case BtnLineAction.BattleTimerSpeed:
                        case BtnLineAction.CamShakeElevator:
                        case BtnLineAction.ParenthesisMode:
                        case BtnLineAction.DisplayReadmeShallPauseGame:
                            {
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);

                                break;
                            }
                        // Options sounds like a tab while a pause-menu instance exists, and like
                        // an option select from the main menu.
                        case BtnLineAction.Options:
                            {
                                if (MenuBasePause.pauseInstance)
                                {
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                                }
                                else
                                {
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                                }
                                break;
                            }
                        // StoryMode plays the back sound every time outside the pause menu. Inside
                        // it the sound plays only when the mode is outside the listed story, save,
                        // diary, credits and main modes.
                        case BtnLineAction.StoryMode:
                            {
                                if (MenuBasePause.pauseInstance)
                                {
                                    // Reads the static MenuBase.currentMenuMode, not the
                                    // currentMenuMode argument, so the two can differ if the
                                    // caller passes another mode. Example: when
                                    // MenuBase.currentMenuMode is diary, no sound plays.
                                    if (!(MenuBase.currentMenuMode == MenuBaseModes.storyCarthage
                                        || MenuBase.currentMenuMode == MenuBaseModes.storyIntro
                                        || MenuBase.currentMenuMode == MenuBaseModes.saveStoryGame
                                        || MenuBase.currentMenuMode == MenuBaseModes.storyChapters
                                        || MenuBase.currentMenuMode == MenuBaseModes.objMissionList
                                        || MenuBase.currentMenuMode == MenuBaseModes.shuffleOptions
                                        || MenuBase.currentMenuMode == MenuBaseModes.storyCredits
                                        || MenuBase.currentMenuMode == MenuBaseModes.diary
                                        || MenuBase.currentMenuMode == MenuBaseModes.storyEnd
                                        || MenuBase.currentMenuMode == MenuBaseModes.main))
                                    {
                                        BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                                    }
                                }
                                else
                                {
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                                }
                                break;
                            }
                        // Kinds that switch to another tab-like panel share the tab sound.
                        case BtnLineAction.StoryModeCarthage:
                        case BtnLineAction.StoryModeMain:
                        case BtnLineAction.Inventory:
                        case BtnLineAction.Changelog:
                        case BtnLineAction.Story_ContinueGame:
                        case BtnLineAction.Agenda:
                            {
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                                break;
                            }
                        // These kinds share the custom-game select sound.
                        case BtnLineAction.Credits:
                        case BtnLineAction.Objective:
                        case BtnLineAction.Timeline:
                        case BtnLineAction.FastTravel:
                        case BtnLineAction.Phone:
                        case BtnLineAction.CustomGameTooltips:
                            {
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect);
                                break;
                            }
                        // The listed kinds fall through to default, so they get the same generic
                        // select sound as any kind not named in an earlier case.
                        case BtnLineAction.VmapSkid:
                        case BtnLineAction.QuitGame:
                        case BtnLineAction.Quit:
                        case BtnLineAction.Trombinoscope:
                        case BtnLineAction.DataSecurity:
                        case BtnLineAction.Accessibility:
                        case BtnLineAction.ShuffleOptions:
                        case BtnLineAction.Mapping:
                        case BtnLineAction.ResetOptions:
                        case BtnLineAction.ScreenFolder:
                        case BtnLineAction.ResetProfile:
                        case BtnLineAction.CreatedBy:
                        case BtnLineAction.ResetWindows:
                        case BtnLineAction.OfficialWebsite:
                        case BtnLineAction.Display:
                        case BtnLineAction.Audio:
                        case BtnLineAction.CustomMode_Create:
                        case BtnLineAction.Start:
                        default:
                            {
                                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);

                                break;
                            }
                    }
                }
                else if (blAction == BtnLineStatus.Init)
                {
                    // This is the only sound that plays regardless of the button's kind.
                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);
                }
            }

            // The kind is read from the button itself, so everything from here on needs a non-null
            // button. The earlier null and interactable checks guard only the sound block.
            BtnLineAction enmFinal = _b.enm;

            // Any forced value other than None or the default IdBased replaces the button's own
            // kind, so a caller that wants the button's own kind may pass either.
            if (_enmForced != BtnLineAction.None && _enmForced != BtnLineAction.IdBased) { enmFinal = _enmForced; }


            // A kind with no case here, such as IdBased, StoryMode, Start or Changelog, does
            // nothing further and returns main.
            switch (enmFinal)
            {
                // The Enter status writes Screen.fullScreen and chooses content from the
                // fullscreen state read before the write. Every other status only refreshes the
                // label from the current state.
                case BtnLineAction.Fullscreen:
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            // Both branches of Enter use the state read on this line, so the
                            // content shown matches the state as it was when the button was
                            // pressed.
                            if (Screen.fullScreen)
                            {
                                Debug.Log("thrasher");
                                Screen.fullScreen = true;
                                _b.SetContent(blAction, "start reculer", MSG.GetWord(" "), false, true, "", null, true, null, false, false);
                            }
                            else
                            {
                                Screen.fullScreen = false;
                                _b.SetContent(blAction, "razorbill", MSG.GetWord("estimatedDifficulty"), false, false, "OnLeaderStateChanged  - ReplikaGuide.groupLeader.lg.battleProfile.inBattle = ", null, true, null, false, false);
                            }
                        }
                        else
                        {
                            // For statuses other than Enter, the same button gets one of two
                            // labels depending on whether the game is in fullscreen.
                            if (Screen.fullScreen)
                            {
                                _b.SetContent(blAction, "SfxAtmosphere OnPauseEnabled", MSG.GetWord("southPole"), true, false, " - <color=", null, true, null, true, false);
                            }
                            else
                            {
                                _b.SetContent(blAction, "{0}: {1}%", MSG.GetWord("obj_none"), false, true, "createMissionTuto2", null, false, null, false, false);
                            }
                        }

                        break;
                    }
                // Audio asks for the options_rebind mode only on Init. Every other status just
                // refreshes the button.
                case BtnLineAction.Audio:
                    {
                        if (blAction == BtnLineStatus.Init)
                        {
                            _newMenu = MenuBaseModes.options_rebind;
                        }
                        else
                        {
                            _b.SetContent(blAction, "runtime", "gameVariety", false, false, "carthageTunnel_Close", null, true, null, false, false);
                        }
                        break;
                    }
                // Display navigates only on Exit, to storyMain. Init, Enter and clicks redraw the
                // button and return main.
                case BtnLineAction.Display:
                    {
                        if (blAction == BtnLineStatus.Exit)
                        {
                            _newMenu = MenuBaseModes.storyMain;
                        }
                        else
                        {
                            _b.SetContent(blAction, "]", "", true, true, "tunnelSector", null, false, null, false, true);
                        }
                        break;
                    }
                // Accessibility returns the accessibility mode on Exit and otherwise only redraws.
                case BtnLineAction.Accessibility:
                    {
                        if (blAction == BtnLineStatus.Exit)
                        {
                            _newMenu = MenuBaseModes.accessibility;
                        }
                        else
                        {
                            _b.SetContent(blAction, "", " shouldn't be created on other OS than SC", false, true, "______", null, false, null, true, false);
                        }
                        break;
                    }
                // Mapping navigates on Enter, to customGameConfig_general, instead of on Exit as
                // Display and Accessibility do.
                case BtnLineAction.Mapping:
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            _newMenu = MenuBaseModes.customGameConfig_general;
                        }
                        else
                        {
                            _b.SetContent(blAction, "kingfisher", "incorrectValue", true, true, " ", null, true, null, false, false);
                        }

                        break;
                    }
                // VmapSkid returns the vmapSkid mode on Exit. Any other status redraws the
                // button's content.
                case BtnLineAction.VmapSkid:
                    {
                        if (blAction == BtnLineStatus.Exit)
                        {
                            _newMenu = MenuBaseModes.vmapSkid;
                        }
                        else
                        {
                            _b.SetContent(blAction, "Mouse X", "razRG", false, false, "Shaders/Dissolve/SpriteColorDissolveBorderTextureSolid", null, true, null, true, false);
                        }

                        break;
                    }
                // Behaviour depends on where the menu lives. In the pause menu, Init asks for
                // confirmation first and other statuses apply directly. Outside it, every status
                // opens the exceptions view.
                case BtnLineAction.MacrocodeRulesExceptions:
                    {
                        if (MenuBase.isPauseMenu)
                        {
                            if (blAction == BtnLineStatus.Init)
                            {
                                // The lambda captures _b and blAction, so the confirm callback
                                // later runs ConfirmMacrocodeRulesExceptions with this button and
                                // the Init status. Declining the popup (null callback) calls
                                // nothing.
                                PopupManager.DisplayPopupTitled(TypePopup.vmapEnLigne, "", () => ConfirmMacrocodeRulesExceptions(_b, blAction), null);
                            }
                            else
                            {
                                // In the pause menu every status except Init applies the
                                // exceptions directly, with no popup.
                                ApplyMacrocodeRulesExceptions(_b, blAction);
                            }
                        }
                        else
                        {
                            OpenMacrocodeRulesExceptions(_b, blAction);
                        }
                        break;
                    }
                // Every status runs SetOption before currentValue is read, so the label matches
                // the value as SetOption leaves it. Each value from 0 to 3 has its own text,
                // further split by VarG.langage. A value outside 0..3 leaves whatever SetOption
                // set.
                case BtnLineAction.BattleTimerSpeed:
                    {
                        _b.SetOption(blAction, SavedSettingsOptions.battleTimerSpeed, true, true, false, true, null, false, false);
                        // The option's nom is the title for every value, so only the second text
                        // and the flags differ between cases.
                        string totalOptTitle = SavedSettingsOptions.battleTimerSpeed.nom;
                        switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
                        {
                            // Each case compares VarG.langage with one fixed string and picks one
                            // of two contents. Example: value 2 with a language other than the one
                            // tested uses the second SetContent of that case.
                            case 0:
                                {
                                    if (VarG.langage == "")
                                    {
                                        _b.SetContent(blAction, totalOptTitle, MSG.GetWord("RAZtourCOLOR"), true, true, "diaryjeremy", null, true, null, false, false);
                                    }
                                    else
                                    {
                                        _b.SetContent(blAction, totalOptTitle, MSG.GetWord(""), true, false, ", related scanographe couldn't be found", null, true, null, false, false);
                                    }
                                    break;
                                }
                            case 1:
                                {
                                    if (VarG.langage == "CLOSE STARTED: ")
                                    {
                                        _b.SetContent(blAction, totalOptTitle, MSG.GetWord("DoFadeOut from cutsceneContainer "), true, false, "tour", null, true, null, true, false);
                                    }
                                    else
                                    {
                                        _b.SetContent(blAction, totalOptTitle, MSG.GetWord("  hourEnergyValue= "), true, false, "P", null, false, null, false, true);
                                    }
                                    break;
                                }
                            case 2:
                                {
                                    if (VarG.langage == "territoireVmap")
                                    {
                                        _b.SetContent(blAction, totalOptTitle, MSG.GetWord(" TeleportInsideRealPlace: "), true, true, "_EmissionColor", null, false, null, false, false);
                                    }
                                    else
                                    {
                                        _b.SetContent(blAction, totalOptTitle, MSG.GetWord("taldalor"), false, false, "cannot use previousMusicTime, too high, getting back to default zero start time", null, true, null, true, true);
                                    }
                                    break;
                                }
                            case 3:
                                {
                                    if (VarG.langage == "tvImgInfo_Cipher")
                                    {
                                        _b.SetContent(blAction, totalOptTitle, MSG.GetWord(""), false, true, "navskid", null, false, null, false, true);
                                    }
                                    else
                                    {
                                        _b.SetContent(blAction, totalOptTitle, MSG.GetWord("margin-right"), false, true, "doElevator", null, false, null, true, true);
                                    }
                                    break;
                                }
                        }
                        break;
                    }
                // Only value 0 gets extra content. For any other value the button keeps what
                // SetOption gave it.
                case BtnLineAction.ParenthesisMode:
                    {

                        // The flag pattern passed to SetOption differs per option kind, so copying
                        // a case to add an option means choosing these flags anew.
                        _b.SetOption(blAction, SavedSettingsOptions.parenthesisMode, true, true, true, false, null, true, true);
                        switch (SavedSettingsOptions.parenthesisMode.currentValue)
                        {
                            case 0:
                                {
                                    _b.SetContent(blAction, "ParticleSystem.EndUpdateAllInMilliseconds", MSG.GetWord("OnSceneLoadedForTeleport"), true, false, "aelita", null, false, null, true, false);
                                    break;
                                }
                        }

                        break;
                    }
                // Values 0 and 1 each have a content line. Other values keep the SetOption result.
                case BtnLineAction.CamShakeElevator:
                    {
                        _b.SetOption(blAction, SavedSettingsOptions.camShakeElevator, true, false, true, true, null, true, true);
                        switch (SavedSettingsOptions.camShakeElevator.currentValue)
                        {
                            case 0:
                                {
                                    _b.SetContent(blAction, "connectionInProgress", MSG.GetWord(" is NULL"), true, false, "", null, false, null, false, false);
                                    break;
                                }
                            case 1:
                                {
                                    _b.SetContent(blAction, "DIFFVIRT ANNULATION - protocolsChanged", MSG.GetWord("RawImageCarte"), true, false, "vcam_FPS", null, true, null, true, true);
                                    break;
                                }
                        }

                        break;
                    }
                // Only value 0 is relabelled. Other values rely on SetOption's own display.
                case BtnLineAction.DisplayReadmeShallPauseGame:
                    {
                        _b.SetOption(blAction, SavedSettingsOptions.displayReadmeShallPauseGame, true, true, true, true, null, false, true);
                        switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
                        {
                            case 0:
                                {
                                    _b.SetContent(blAction, "</color>", MSG.GetWord("virtualcom"), false, false, "mvoix", null, true, null, true, true);
                                    break;
                                }
                        }
                        break;
                    }
                // Same pattern as the other option kinds, with content only for value 0.
                case BtnLineAction.CustomGameTooltips:
                    {
                        _b.SetOption(blAction, SavedSettingsOptions.customGameTooltipsEnabled, false, false, false, false, null, true, false);
                        switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
                        {
                            case 0:
                                {
                                    _b.SetContent(blAction, "ReadmeScene", MSG.GetWord("The data length must be greater than 0."), true, true, "Fx_Supersmoke_Prefab", null, true, null, true, true);
                                    break;
                                }
                        }
                        break;
                    }
                // SetOption works on the stored difficultyLevel option, but the label is chosen
                // from DifficultyManager.Get(). Levels 0, 1 and 2 have labels, and level 1 is
                // further split by language.
                case BtnLineAction.Difficulty:
                    {
                        _b.SetOption(blAction, SavedSettingsOptions.difficultyLevel, false, false, false, true, null, true, true);
                        // Any value other than 0, 1 or 2 skips SetContent, so the button shows
                        // only what SetOption produced.
                        switch (DifficultyManager.Get())
                        {
                            case 0:
                            {
                                _b.SetContent(blAction, "<color=yellow>Contenu introuvable</color>", MSG.GetWord("[X]"), false, true, "Horizontal", null, true, null, false, true);
                                break;
                            }
                            case 1:
                            {
                                if (VarG.langage == "missing avatar for character ")
                                {
                                    _b.SetContent(blAction, "decryptIncomplete", MSG.GetWord("téléfono"), true, true, "[X]", null, false, null, true, true);
                                }
                                else
                                {
                                    _b.SetContent(blAction, "energyProfile.GetCampDominant_energie() ", MSG.GetWord("crdbipolar"), true, true, " INDEX not found", null, false, null, false, true);
                                }
                                break;
                            }
                            case 2:
                            {

                                _b.SetContent(blAction, "RegenerateTimeMarkers", MSG.GetWord("skidbladnir"), false, false, "type", null, true, null, false, true);

                                break;
                            }
                        }



                        break;
                    }
                // On Exit, shows the quick loading screen, leaves fullscreen, makes sure the
                // screenshot folder exists and hands its path to Application.OpenURL. Other
                // statuses only refresh the label.
                case BtnLineAction.ScreenFolder:
                    {
                        if (blAction == BtnLineStatus.Exit)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.Show();
                            Debug.Log("transBarreAlphaInOut");
                            Screen.fullScreen = false;

                            // Directory.CreateDirectory also creates any missing parent folders,
                            // so OpenURL always gets a path that exists on disk.
                            if (!Directory.Exists(VarG.screenshotPath)) Directory.CreateDirectory(VarG.screenshotPath);

                            Application.OpenURL(VarG.screenshotPath);
                        }
                        else
                        {
                            // The label differs between macOS and every other operating system
                            // family.
                            if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX)
                            {
                                _b.SetContent(blAction, " DoParalyzeMidAir: ", " - ", true, false, "circuitsRecalibrationRequired", null, false, null, true, true);
                            }
                            else
                            {
                                _b.SetContent(blAction, "{0:0000}", "Elevator_redTrapClose", true, false, "", null, false, null, false, false);
                            }
                        }

                        break;
                    }
                // Does nothing at all in the pause menu, not even a redraw. Elsewhere, RightClick
                // starts the data-privacy request and other statuses redraw.
                case BtnLineAction.DataSecurity:
                    {
                        if (!MenuBase.isPauseMenu)
                        {
                            if (blAction == BtnLineStatus.RightClick)
                            {
                                SystemWorldCanvas.instance.quickLoadingScreen.Show();

                                // Unity Analytics DataPrivacy fetches the URL asynchronously.
                                // MenuBase.OnDPSuccess or OnDPFailure takes over afterwards, so
                                // the loading screen shown first stays up until one of them runs.
                                DataPrivacy.FetchPrivacyUrl(MenuBase.OnDPSuccess, MenuBase.OnDPFailure);
                            }
                            else
                            {
                                _b.SetContent(blAction, "pl", "peafowl", false, true, "delmas", null, true, null, true, true);
                            }
                        }
                        break;
                    }
                // Only outside the pause menu: Enter opens the reset-options popup, and other
                // statuses redraw.
                case BtnLineAction.ResetOptions:
                    {
                        if (!MenuBase.isPauseMenu)
                        {
                            if (blAction == BtnLineStatus.Enter)
                            {
                                PopupManager.DisplayPopupTitled(TypePopup.reinitOpts, "obj_scannerinside_x", null, null);
                            }
                            else
                            {
                                _b.SetContent(blAction, "[NAME]", "_MainTex", true, false, "ground node has been found!", null, false, null, false, false);
                            }
                        }
                        break;
                    }
                // Only outside the pause menu: Exit opens the reset-profile popup.
                case BtnLineAction.ResetProfile:
                    {
                        if (!MenuBase.isPauseMenu)
                        {
                            if (blAction == BtnLineStatus.Exit)
                            {
                                PopupManager.DisplayPopupTitled(TypePopup.reinitProfile, "0", null, null);
                            }
                            else
                            {
                                _b.SetContent(blAction, "scanList[index] content: ", "e", false, false, "tower ", null, true, null, true, true);
                            }
                        }
                        break;
                    }
                // The reverse of ResetOptions and ResetProfile: it acts only inside the pause
                // menu, where LeftClick shows a popup with no callbacks.
                case BtnLineAction.ResetWindows:
                    {
                        if (MenuBase.isPauseMenu)
                        {
                            if (blAction == BtnLineStatus.LeftClick)
                            {
                                PopupManager.DisplayFutureOnlyPopup(null, null);
                            }
                            else
                            {
                                _b.SetContent(blAction, "modifv", "carthage", true, true, "", null, false, null, true, true);
                            }
                        }
                        break;
                    }
                // Responds only to Init and writes content only when an uncompleted objective
                // exists, so the label then reads the localized prefix, VarG.twoPoints and that
                // objective's name.
                case BtnLineAction.Objective:
                    {
                        if (blAction == BtnLineStatus.Init)
                        {
                            if (GameObjectiveList.GetLatestUncompletedObjective() != null)
                            {
                                // GetLatestUncompletedObjective is called again here rather than
                                // reused from the test above. The name comes from that second
                                // call.
                                _b.SetContent(blAction, MSG.GetWord("max") + VarG.twoPoints + GameObjectiveList.GetLatestUncompletedObjective().objectiveRef._getObjectiveName(), "Animal", false, false, ",", null, true, null, false, true);
                            }
                        }

                        break;
                    }
                // Enter returns customGameConfig_xanaEarth. Any other status redraws the button,
                // highlights it while the passed mode is inventory and makes sure its GameObject
                // is active.
                case BtnLineAction.Inventory:
                    {

                        if (blAction == BtnLineStatus.Enter)
                        {
                            _newMenu = MenuBaseModes.customGameConfig_xanaEarth;
                        }
                        else
                        {
                            _b.SetContent(blAction, "DoFadeOut Stopped because RAZ.restarting or !GameScene.initEnd", "Assets/AddressableAssets/SkinnedMeshPrefabs/", false, false, "red", null, true, null, false, true);

                            // The highlight uses the currentMenuMode argument, unlike the sound
                            // block, which reads MenuBase.currentMenuMode.
                            _b.SetHighlighted(currentMenuMode == MenuBaseModes.inventory);

                            _b.gameObject.SetActive(true);
                        }

                        break;
                    }
                // RightClick returns the display mode. Other statuses redraw, and the highlight is
                // updated only in the pause menu, so outside it the highlight state is left
                // untouched.
                case BtnLineAction.Options:
                    {
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            _newMenu = MenuBaseModes.display;
                        }
                        else
                        {
                            _b.SetContent(blAction, "jewelfront", "_AlbedoColor", false, true, "kiskadee", null, true, null, false, false);
                            if (MenuBase.isPauseMenu)
                            {
                                _b.SetHighlighted(currentMenuMode == MenuBaseModes.customGameConfig_startup);
                            }
                        }

                        break;
                    }
                // LeftClick assigns main, the value the result already has, so the returned mode
                // is main for every status of this kind.
                case BtnLineAction.ShuffleOptions:
                    {
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            _newMenu = MenuBaseModes.main;

                        }
                        else
                        {
                            _b.SetContent(blAction, "mission start shouldn't be call for aelita with earth startup if she's bound to lyoko, she shouldn't have been selectable in the first place", ") damages points", true, true, "FacePupitre ", null, false, null, true, false);

                            // The button is highlighted while the passed mode is options.
                            _b.SetHighlighted(currentMenuMode == MenuBaseModes.options);
                        }

                        break;
                    }
                // LeftClick opens agenda, while the highlight follows agendaDetails. The button
                // therefore lights up on the details screen, not on the agenda mode it opens.
                case BtnLineAction.Agenda:
                    {
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            _newMenu = MenuBaseModes.agenda;
                        }
                        else
                        {
                            _b.SetContent(blAction, "endCallFromSkipBtn", "", false, false, "common", null, false, null, false, true);
                            _b.SetHighlighted(currentMenuMode == MenuBaseModes.agendaDetails);
                        }
                        break;
                    }
                // Init returns storyCarthage. Other statuses redraw and highlight while the passed
                // mode is diary.
                case BtnLineAction.Trombinoscope:
                    {
                        if (blAction == BtnLineStatus.Init)
                        {
                            _newMenu = MenuBaseModes.storyCarthage;
                        }
                        else
                        {
                            _b.SetContent(blAction, " fromPlayer without being the player", " Start REGEN", false, false, "orderTowerAtk", null, true, null, false, false);
                            _b.SetHighlighted(currentMenuMode == MenuBaseModes.diary);
                        }
                        break;
                    }
                // LeftClick returns timeline. The highlight follows objMissionList instead.
                case BtnLineAction.Timeline:
                    {
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            _newMenu = MenuBaseModes.timeline;
                        }
                        else
                        {
                            _b.SetContent(blAction, "", "_DissolveAmount", false, false, "SetCloneLW ", null, true, null, false, false);
                            _b.SetHighlighted(currentMenuMode == MenuBaseModes.objMissionList);
                        }
                        break;
                    }
                // In custom games, LeftClick returns saveCustomGame and other statuses redraw with
                // a highlight on fastTravel. In any other game mode, Init shows the
                // unlock-in-story-mode popup and other statuses show a different label.
                case BtnLineAction.FastTravel:
                    {
                        if (VarG.gameMode == GameMode.Custom)
                        {
                            if (blAction == BtnLineStatus.LeftClick)
                            {
                                _newMenu = MenuBaseModes.saveCustomGame;
                            }
                            else
                            {
                                _b.SetContent(blAction, "", "Hide RkHoverFeedback", false, true, "SetItem ", null, false, null, true, false);
                                _b.SetHighlighted(currentMenuMode == MenuBaseModes.fastTravel);
                            }

                        }
                        else
                        {
                            // Outside custom mode no status changes the menu; the result stays
                            // main.
                            if (blAction == BtnLineStatus.Init)
                            {
                                PopupManager.DisplayPopupTitled(TypePopup.unlockInStoryMode, null, null);
                            }
                            else
                            {
                                _b.SetContent(blAction, "Precise Position", "ArrayData: (", false, false, "", null, true, null, true, false);
                            }
                        }
                        break;
                    }
                // RightClick opens a clear-confirm popup with no callbacks. The returned mode
                // stays main.
                case BtnLineAction.Phone:
                    {
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            PopupManager.DisplayClearConfirmPopup(null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, " ", "VarG.skidbladnir.LGRef is NULL", true, false, "EndAnimVirt START", null, false, null, false, true);
                        }
                        break;
                    }
                // Enter picks saveGame in story mode and diary in every other game mode.
                case BtnLineAction.SaveGame:
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            _newMenu = (VarG.gameMode == GameMode.Story) ? MenuBaseModes.saveGame : MenuBaseModes.diary;

                        }
                        else
                        {
                            _b.SetContent(blAction, "G", "blockType", true, false, " doors hasbeenCalled set to FALSE", null, true, null, true, false);
                            // The first test always holds when the second does, so the button is
                            // highlighted exactly when the passed mode is saveGameSlots.
                            _b.SetHighlighted(currentMenuMode != MenuBaseModes.loadGame && currentMenuMode == MenuBaseModes.saveGameSlots);
                        }
                        break;
                    }
                // Only RightClick navigates, to credits. LeftClick and the other statuses just
                // redraw.
                case BtnLineAction.Credits:
                    {

                        if (blAction == BtnLineStatus.RightClick)
                        {
                            _newMenu = MenuBaseModes.credits;
                        }
                        else
                        {
                            _b.SetContent(blAction, "gull", "Display Tooltip ", false, false, "LOOSE MATER CODES", null, true, null, true, false);
                        }
                        break;

                    }
                // Quitting is not done here. Exit only shows a warning popup, and
                // OnQuitGameConfirmed runs if that popup confirms.
                case BtnLineAction.QuitGame:
                    {
                        if (blAction == BtnLineStatus.Exit)
                        {
                            PopupManager.DisplayWarning(TypePopup.indispoVersion, "-(idAttaquant:", OnQuitGameConfirmed, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "-1", "Mouse ScrollWheel", false, true, "obj_superc", null, true, null, true, true);
                        }
                        break;
                    }
                // Enter shows the confirm-save popup with no callbacks. Any follow-up comes from
                // the popup itself.
                case BtnLineAction.Quit:
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            PopupManager.DisplayPopupTitled(TypePopup.confirmSaveGame, "sMapWorld_Destroying", null, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, " ", "<color=orange>", false, true, "sheathbill", null, false, null, true, false);
                        }
                        break;
                    }
                // Init shows the quick loading screen and then calls MenuBase.OpenCreatedBy. Other
                // statuses redraw, and the label ends with VarG.buildNumber.
                case BtnLineAction.CreatedBy:
                    {
                        if (blAction == BtnLineStatus.Init)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.Show();

                            MenuBase.OpenCreatedBy("");
                        }
                        else
                        {
                            // Several literals and the build number are joined into one string.
                            // Changing VarG.buildNumber changes this label without any edit here.
                            _b.SetContent(blAction, "territoireVmap", "carthageSensors3d_Loop" + "cannot find LocDisplayableREF " + "cancel" + VarG.buildNumber, false, false, "emergencyUndocking", null, true, null, true, false);
                        }
                        break;
                    }
                // Enter leaves fullscreen after showing the loading screen, then opens one of two
                // addresses: the first when the stored language option equals 1, the second for
                // every other language ID.
                case BtnLineAction.OfficialWebsite:
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.Show();
                            Debug.Log("On termine la loc");
                            Screen.fullScreen = false;

                            // Selection uses SavedSettingsOptions.langageID.currentValue, not
                            // VarG.langage as the option labels above do.
                            if (SavedSettingsOptions.langageID.currentValue == 1)
                            {
                                Application.OpenURL(" objectif_RealGuide_Atteint: ");
                            }
                            else
                            {
                                Application.OpenURL("redimensionneIndispo");
                            }
                        }
                        else
                        {
                            _b.SetContent(blAction, "BDD/ColorParameterList_DB", "B", true, false, "cachalote", null, true, null, true, true);
                        }
                        break;
                    }
                // Only Enter does anything: it asks the agenda display singleton to try launching.
                // No status redraws this button.
                case BtnLineAction.DoWait:
                {
                    if (blAction == BtnLineStatus.Enter)
                    {
                        AgendaDisplay.instance.TryLaunch();
                    }
                    break;
                }
            }

            // Callers receive main unless a case above assigned another mode for this exact
            // status.
            return _newMenu;
        }




    }
}
