/*
 * Routes each menu button event, a button plus its BtnLineStatus, through ButtonAction and turns
 * it into content updates, side actions or a page change. ButtonAction seeds a target page from
 * the button's own CheckMenuAction, then runs separate checks keyed on currentMenuMode, the
 * button's enm and id, and the story, custom-game and layout-overview predicates. Any check may
 * overwrite that target, so the last write wins. ChangePage is called once at the end, and only
 * when the target differs from the enum's default value. IsMenuInteractive and GetCurrentMenu read
 * the static menu state and instances without changing them.
 */
using IFSCL.Core;
using IFSCL.AI;
using IFSCL.AS;
using IFSCL.Eye;
using IFSCL.Events;
using IFSCL.DEV;
using IFSCL.UI.VIRT;
using IFSCL.VFX;

namespace IFSCL.UI
{
public partial class MenuBase : MonoBehaviour
{
    public void ButtonAction(MenuButton bl, BtnLineStatus blAction)
    {

        // The exact type comparison means subclasses of ButtonItem skip this block. The `as` cast
        // is then checked for null as a second guard. The block does not return, so an item button
        // still goes through every later check.
        if(bl.GetType() == typeof(ButtonItem))
        {
            var _b = bl as ButtonItem;
            if(_b != null)
            {
                // The pause menu's inventory display must exist here, since both the current item
                // tag and the item description are read from it.
                _b.ActionI(blAction, MenuBasePause.pauseInstance.inventoryDisplay.currentItemTag);

                if(blAction == BtnLineStatus.Hover)
                {
                    MenuBasePause.pauseInstance.inventoryDisplay.SetGivenItemDescription(_b.id);

                }

            }

        }




        // This result is the default destination. Branches below may replace it. If none does and
        // it is not the enum's default value, the page still changes at the end.
        MenuBaseModes nextPage = bl.CheckMenuAction(blAction, currentMenuMode);

        if(currentMenuMode == MenuBaseModes.main)
        {
            var tempAction = bl.enm;

            // test1 and test2 are tested outside the else-if chain below, so they get this
            // Validate update and then fall through into the chain as well.
            if(tempAction == BtnLineAction.test1 || tempAction == BtnLineAction.test2)
            {
                if(blAction == BtnLineStatus.Validate)
                {
                    bl.SetContent(blAction, "rampant_taldalor", "superscan", false, false, "towerBeingActivatedByXana", null, false, null, false, false);

                }
            }

            // bl.enm is read again after SetContent, so the chain below works on the button's
            // current value.
            tempAction = bl.enm;

            // Most branches in this chain follow one pattern: a single status triggers the action,
            // and every other status only refreshes the line's content.
            if(tempAction == BtnLineAction.ScreenFolder)
            {
                if(blAction == BtnLineStatus.Exit)
                {
                    MenuBaseMain.MainInstance.OpenScreenFolder();

                }
                else
                {
                    bl.SetContent(blAction, "_Interpolation", "error on calling 'OnCloseStarted' for ", false, true, "\nEXCHANGE = ", null, true, null, true, false);

                }

            }
            else if(tempAction == BtnLineAction.IdBased)
            {
                if(blAction == BtnLineStatus.Hover)
                {
                    nextPage = MenuBaseModes.settings;

                }
                else
                {
                    bl.SetContent(blAction, "insert", "SlowUpdate", false, true, "#B494FF", null, true, null, false, true);

                }

            }
            else if(tempAction == BtnLineAction.DataSecurity)
            {
                if(blAction == BtnLineStatus.Init)
                {
                    // The warning shows only on the first Init, while the flag is not 1 and
                    // chapter 1 is not in the completed list. Setting the flag to 1 before showing
                    // the popup means the next Init takes the else path. Completing chapter 1 also
                    // sends later Inits to mapping.
                    if(SavedProfileOptions.playStoryFirstDisplayed.currentValue != 1 && !SavedProfileOptions.IsChInCompletedList(1))
                    {
                        SavedProfileOptions.playStoryFirstDisplayed.currentValue = 1;
                        PopupManager.DisplayWarning(TypePopup.earthAttackMinimum, "diaryfranz", null, null);
                    }
                    else
                    {
                        nextPage = MenuBaseModes.mapping;
                    }

                }
                else
                {
                    bl.SetContent(blAction, "ejecter", "bridge", false, false, "materCode", null, true, null, true, true);

                }

            }
            else if(tempAction == BtnLineAction.Display)
            {
                if(blAction == BtnLineStatus.Hover)
                {
                    SystemWorldCanvas.instance.quickLoadingScreen.Show();
                    // VisitWebLink also forces full screen and, in the none mode, relabels IdBased
                    // lines, on top of opening the URL.
                    VisitWebLink("BitmapContent/Spritesheet/sps_cercleMainMenuMiniatures");

                }
                else
                {
                    bl.SetContent(blAction, "Hide", "NOTFOUND", true, true, "OpenDCdoor_delayed", null, true, null, true, false);

                }

            }
            else if(tempAction == BtnLineAction.Difficulty)
            {
                if(blAction == BtnLineStatus.Init)
                {
                    bl.SetContent(blAction, MSG.GetWord(bl.enm.ToString().ToLower()), "incorrectValue", true, true, "3", null, false, null, false, true);

                }

            }
            else if(tempAction == BtnLineAction.Credits)
            {
                if(blAction == BtnLineStatus.Init)
                {
                    bl.SetContent(blAction, "sector5", ") /)</line-indent>", true, true, "gallito", null, false, null, true, false);

                }

            }
            else if(tempAction == BtnLineAction.Continue)
            {
                if(blAction == BtnLineStatus.Release)
                {
                    SystemWorldCanvas.instance._loadingScreen.ActivateCustomScreen(TransitionType.continueGame, false, false);

                }
                else
                {
                    // Every status other than Release re-activates the Continue line, including
                    // Init.
                    bl.gameObject.SetActive(true);

                }

            }
            else if(tempAction == BtnLineAction.Quit)
            {
                if(blAction == BtnLineStatus.Exit)
                {
                    SystemWorldCanvas.instance._loadingScreen.ActivateCustomScreen(TransitionType.quitGame, true, false);

                }
                else
                {
                    // The Quit line is deactivated on every status except Exit, including Init.
                    bl.gameObject.SetActive(false);

                }

            }
            else if(tempAction == BtnLineAction.SaveGame)
            {
                if(blAction == BtnLineStatus.LeftClick)
                {
                    SystemWorldCanvas.instance.quickLoadingScreen.Show();
                    // The quick loading screen is shown before the save menu opens, just as in the
                    // Display and FastTravel branches.
                    OpenSaveMenu("worlds");

                }
                else
                {
                    bl.SetContent(blAction, "ColorParameterList.instance.skidMat= ", "pilotbird", false, true, "autopilot", null, false, null, true, true);

                }

            }
            else if(tempAction == BtnLineAction.FastTravel)
            {
                if(blAction == BtnLineStatus.Next)
                {
                    SystemWorldCanvas.instance.quickLoadingScreen.Show();
                    OpenFastTravel("$presetModified");

                }
                else
                {
                    bl.SetContent(blAction, "", "modifvoix", true, false, "seaV ne devrait pas utiliser SetInTunnel", null, false, null, true, false);

                }

            }

        }
        else if(bl.enm == BtnLineAction.HomeONLYBACK)
        {
            if(blAction == BtnLineStatus.Enter)
            {
                // On a top-level pause page, Enter only pauses the scene timer and leaves nextPage
                // unchanged. From a pause sub-page it goes back to pauseMain. Anywhere else it
                // goes to none.
                if(isPauseMenu && !IsSubOption(currentMenuMode))
                {
                    GameSceneTime.SetTimerPause(true);
                }
                else
                {
                    nextPage = IsPauseSubPage(currentMenuMode) ? MenuBaseModes.pauseMain : MenuBaseModes.none;
                }

            }
            else if(isPauseMenu && !IsSubOption(currentMenuMode))
            {
                bl.SetContent(blAction, "forward", "Skid - ClearCentrage_ForFutureLoc, wasSelected= ", true, false, "aelita", null, false, null, false, false);
            }
            else
            {
                bl.SetContent(blAction, "SET TRANSITION WAITINBETWEEN", "VERY HIGH", true, false, "macrocode", null, false, null, false, true);
            }

        }



        ////////


        if(bl.enm == BtnLineAction.ModeSwitch)
        {
            // ModeSwitch is handled in every menu mode. Its state is refreshed on each status, and
            // Release also runs the sound check.
            bl.SetInitStateB(blAction, SavedSettingsOptions.holomapNoise, false, true, false, true, null, false, true);

            if(blAction == BtnLineStatus.Release)
            {
                BanqueSonore.CheckSuperC_noise();
            }

        }

        ////////



        if(IsOptionsPage(currentMenuMode) && bl.GetType() == typeof(ButtonLine))
        {
            // Outside storyMain, the QuitIf_Story line with id 7 is rewritten to IdBased. The
            // IdBased block right below then handles it in this same call, and the new enm stays
            // on the button for later calls.
            if(bl.enm == BtnLineAction.QuitIf_Story && bl.id == 7)
            {
                if(currentMenuMode == MenuBaseModes.storyMain)
                {
                    bl.SetContent(blAction, MenuBaseModes.main);

                }
                else
                {
                    bl.enm = BtnLineAction.IdBased;

                }
            }

            if(bl.enm == BtnLineAction.IdBased)
            {
                switch(currentMenuMode)
                {
                    case MenuBaseModes.none:
                        {

                            // In the none mode each id maps to one setting. The same id means a
                            // different setting in the other modes below.
                            switch(bl.id)
                            {
                                case 0:

                                    switch(blAction)
                                    {
                                        case BtnLineStatus.Init:

                                            // On Init, tempQuality steps back and wraps from 0 to
                                            // 4. For example 3 becomes 2, and 0 becomes 4.
                                            if(tempQuality == 0)
                                            {
                                                tempQuality = 4;
                                            }
                                            else
                                            {
                                                tempQuality -= 1;
                                            }
                                            break;


                                        // Next counts up to 7 and wraps to 0. Starting from 4,
                                        // Next gives 5, which matches no case in the content
                                        // switch, so the line keeps whatever it last showed. A
                                        // following Init steps 5 back to 4.
                                        case BtnLineStatus.Next:
                                            if(tempQuality < 7)
                                            {
                                                tempQuality += 1;
                                            }
                                            else
                                            {
                                                tempQuality = 0;
                                            }
                                            break;

                                    }

                                    // tempQuality lives outside this call, so its value carries
                                    // over between events. Only 0 to 4 have content here.
                                    switch(tempQuality)
                                    {

                                        case 0:
                                            bl.SetContent(blAction, "rewindx", MSG.GetWord("global"), false, true, "Too much scanners!", null, false, null, true, false);
                                            break;

                                        case 1:
                                            bl.SetContent(blAction, "---", MSG.GetWord("fight cancelled, taldalor against scyphozoa, alone, scyphozoa is destroyed"), false, false, "CarteJeuFond_translated", null, false, null, true, false);
                                            break;


                                        case 2:
                                            bl.SetContent(blAction, "", MSG.GetWord("milly"), false, false, "xana", null, false, null, true, false);
                                            break;

                                        case 3:
                                            bl.SetContent(blAction, "terminalInputShow", MSG.GetWord(""), false, false, "Uninstall ", null, true, null, true, true);
                                            break;


                                        case 4:
                                            bl.SetContent(blAction, "clothesPyjamas", MSG.GetWord("confirmed over domeBridge"), false, false, "vehicule non reconnu pour detranslation", null, true, null, true, true);
                                            break;

                                    }


                                    break;


                                case 1:
                                    bl.SetContent(blAction, SavedSettingsOptions.subtitles, true, false, false, true, null, true, false);


                                    break;

                                case 2:
                                    // Changing enm to Asymmetrical is permanent. From then on this
                                    // button no longer enters the IdBased block, and in the none
                                    // mode it can no longer reach this case.
                                    bl.enm = BtnLineAction.Asymmetrical;
                                    bl.SetContent(blAction, MenuBaseModes.main);

                                    break;


                                case 3:
                                    bl.SetContent(blAction, SavedSettingsOptions.timeMarkerNotifs, true, false, true, false, null, false, true);


                                    break;



                                case 4:
                                    // In the pause menu, id 4 does nothing at all, not even on
                                    // Init.
                                    if(!isPauseMenu)
                                        bl.SetContent(blAction, SavedSettingsOptions.countdownDesign, false, true, false, true, null, false, false);


                                    break;

                                case 5:
                                    bl.SetContent(blAction, SavedSettingsOptions.fpsRamCounter, true, true, false, false, null, false, false);


                                    break;

                                case 6:
                                    // Id 6 goes through ActionB instead of the SetContent overload
                                    // used by the other setting lines.
                                    bl.ActionB(blAction, SavedSettingsOptions.customGameTooltipsEnabled, true, false, false, false, null, false, false);
                                    break;


                            }
                        }
                        break;




                    case MenuBaseModes.main:

                        switch(bl.id)
                        {
                            case 0:
                                bl.SetContent(blAction, SavedSettingsOptions.camSensibility, false, true, false, true, null, true, true);


                                break;

                            case 1:

                                if(blAction == BtnLineStatus.Enter)
                                {
                                    // The reset itself lives in the delegate handed to the confirm
                                    // popup. On every other status the line only shows the stored
                                    // PLAYERNAME.
                                    ShowConfirmPopup("\n||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||",
                                        delegate
                                        {

                                            ConsoleManager.AddLogFormated("Deleting common PlayerProfile data....\nPlease wait as the progress affects Lyoko guardian's decoding of the new Id...");

                                            // All settings are deactivated first, then five
                                            // specific options are zeroed. Only after that are the
                                            // error sound, the GradToText flag and the title
                                            // screen load run, in that order.
                                            SavedSettingsOptions.ActivateAll(false);
                                            SavedSettingsOptions.object_DisableDefenseModifications.currentValue = 0;
                                            SavedSettingsOptions.object_EnableIceTowerModifications.currentValue= 0;
                                            SavedSettingsOptions.object_DisableCarthageModifications.currentValue= 0;
                                            SavedSettingsOptions.codeDisplay.currentValue= 0;
                                            SavedSettingsOptions.loadAfterCarthageActivate.currentValue = 0;


                                            BanqueSonore.Play(BanqueSonore.popError);
                                            GradToText.ready = false;
                                            ScenesManager.LoadTitlescreen();


                                        });

                                }
                                else
                                {
                                    bl.SetContent(blAction, "activation_ISTURNING", PlayerPrefs.GetString("PLAYERNAME"), false, true, "IsFullScreen", null, false, null, true, true);
                                }


                                break;

                            case 2:
                                if(blAction == BtnLineStatus.Next)
                                {
                                    // Only Next opens this choice popup. The links are displayed
                                    // from its delegate, not directly.
                                    ShowChoicePopup("-", delegate
                                    {
                                        ScenesManager.DisplayCustomGameUsefulLinks();
                                    });
                                }
                                else
                                {
                                    bl.SetContent(blAction, "RkInteractionList_DB", PlayerPrefs.GetString(">"), true, true, "domeVoid", null, false, null, false, false);
                                }
                                break;

                            case 3:
                                if(blAction == BtnLineStatus.Release)
                                {
                                    ShowConfirmPopup("'(",
                                        delegate
                                        {
                                            ConsoleManager.AddLogFormated("SubqBeginlakfpsl,Al");
                                        });
                                }
                                else
                                {
                                    bl.SetContent(blAction, "common", PlayerPrefs.GetString(">>>>>>>TargetAnyAlly"), true, true, "MONTE SUR", null, false, null, true, true);
                                }


                                break;

                            case 4:

                                if(blAction == BtnLineStatus.Exit)
                                {
                                    // The delegate reads the popup's answer through
                                    // PopupManager.GetLastResult instead of receiving it as a
                                    // parameter.
                                    ShowInputPopup("", delegate
                                    {
                                        string res = PopupManager.GetLastResult();

                                        ConsoleManager.AddLogFormated("Result was " + res);


                                    });


                                }
                                else
                                {
                                    bl.SetContent(blAction, "\n", PlayerPrefs.GetString("0123"), false, false, " on le passe en xanatification définitive ET on dévirtualise", null, false, null, false, false);
                                }


                                break;

                            case 5:
                                if(blAction == BtnLineStatus.Hover)
                                {
                                    // For id 5, Hover is the trigger status, so the confirm popup
                                    // for the earth attack opens as soon as the line is hovered.
                                    ShowConfirmPopup("agentDematerAutomatically", delegate
                                    {
                                        ScenesManager.LaunchEarthAttack();
                                    });
                                }
                                else
                                {
                                    bl.SetContent(blAction, "changementTerritoirepart1 tunnel vers ", PlayerPrefs.GetString("supersonarSetToX"), false, false, "query_ReplikaTower_Dock", null, false, null, true, true);
                                }
                                break;


                        }


                        break;



                    case MenuBaseModes.customGameConfig_gameDifficulty:


                        // This mode has a single setting line. Other ids are ignored.
                        if(bl.id == 0)
                        {
                            bl.SetContent(blAction, SavedSettingsOptions.skidForceLoc_OnExitRK, true, false, true, false, null, false, false);

                        }


                        break;



                    case MenuBaseModes.customGameConfig_options:

                        // Each id hands the whole event to a MenuButtonAction helper, together
                        // with the mode and a fixed BtnLineAction value chosen per id.
                        switch(bl.id)
                        {
                            case 0:
                                MenuButtonAction.generalOptions(bl, blAction, currentMenuMode, BtnLineAction.Mapping);

                                break;

                            case 1:
                                MenuButtonAction.startupSettings(bl, blAction, currentMenuMode, BtnLineAction.SoftReset);

                                break;

                            case 2:
                                MenuButtonAction.activationSettings(bl, blAction, currentMenuMode, BtnLineAction.Story_LoadAGame);
                                break;

                            case 3:
                                MenuButtonAction.characterSettings(bl, blAction, currentMenuMode, BtnLineAction.StoryModeCarthage);

                                break;

                            case 4:
                                MenuButtonAction.quitCustomMultiple(bl, blAction, currentMenuMode, BtnLineAction.CustomPuzzlesMain);

                                break;

                            case 5:
                                MenuButtonAction.puzzleSettings(bl, blAction, currentMenuMode, BtnLineAction.CustomAdvancedMain);

                                break;
                        }


                        break;


                }

            }

        }
        ////////



        if(IsStory())
        {

            // WaitMode and PlayStory share one handler. Validate targets customGameConfig_startup.
            // Any other status refreshes the content and turns continuous selection on only in
            // customGameConfig_general or customGameConfig_gameStart.
            if(bl.enm == BtnLineAction.WaitMode || bl.enm == BtnLineAction.PlayStory)
            {
                if(blAction == BtnLineStatus.Validate)
                {
                    nextPage = MenuBaseModes.customGameConfig_startup;

                }
                else 
                { 
                    bl.SetContent(blAction, "OnBootUpSequence coupée en cours de route", "_EmissionColor", false, true, "", null, true, null, true, false);
                    bl.SetContinousSelectState(currentMenuMode == MenuBaseModes.customGameConfig_general || currentMenuMode == MenuBaseModes.customGameConfig_gameStart);
                }

            }
            else if(bl.enm == BtnLineAction.CarthageSettings)
            {
                // Validate opens the Carthage settings page. Otherwise continuous selection is on
                // only while the menu is in storyMain.
                if(blAction == BtnLineStatus.Validate)
                {
                    nextPage = MenuBaseModes.storyMain_carthageSettings;

                }
                else 
                { 
                    bl.SetContent(blAction, "yes", "', cannot play '", false, false, "buildcode", null, false, null, true, false);
                    bl.SetContinousSelectState(currentMenuMode == MenuBaseModes.storyMain);
                }


            }
        }



        if(IsCustomGameConfig())
        {

            if(bl.enm == BtnLineAction.PlayCustomGame)
            {
                if(blAction == BtnLineStatus.Hover)
                {
                    // If AreOptionsValid fails, Hover does nothing. When the options are valid,
                    // the game mode is set and the options are saved before the initMenu
                    // transition starts. nextPage is left unchanged because the transition handles
                    // what comes next.
                    if(CustomOptionsComparer.AreOptionsValid(true))
                    {
                        VarG.SetGameMode(GameMode.None);

                        SaveGameManager.SaveGameOptions(true, false, 1);

                        SystemWorldCanvas.instance._loadingScreen.ActivateCustomScreen(TransitionType.initMenu, false, false);
                    }

                }
                else
                {
                    bl.SetContent(blAction, "destination", " for ", false, false, "taldalor", null, false, null, false, false);
                }


            }
            else if(bl.enm == BtnLineAction.CustomStartup)
            {
                if(blAction == BtnLineStatus.Release)
                {
                    nextPage = MenuBaseModes.customGameConfig_startup;

                }
                else
                {
                    bl.SetContent(blAction, "activated", "working sequence result : failure", false, false, "#AB9295", null, true, null, true, true);
                    // Continuous selection for this line, and for the back-to-main line below, is
                    // on only in the display mode.
                    bl.SetContinousSelectState(currentMenuMode == MenuBaseModes.display);

                }

            }
            else if(bl.enm == BtnLineAction.GameStartSettingsBackMain)
            {

                if(blAction == BtnLineStatus.Release)
                {
                    nextPage = MenuBaseModes.mapping;

                }
                else
                {
                    bl.SetContent(blAction, "", "colliderName= ", false, true, "wrentit", null, false, null, true, false);
                    bl.SetContinousSelectState(currentMenuMode == MenuBaseModes.display);
                }

            }
            else if(bl.enm == BtnLineAction.SoftReset)
            {
                if(blAction == BtnLineStatus.Enter)
                {
                    nextPage = MenuBaseModes.customGameConfig_puzzleRoomSelect;

                }
                else 
                { 
                    bl.SetContent(blAction, "<color=cyan>Resetting List...</color>", "navskidY", false, false, "foliage-gleaner", null, true, null, false, false);
                    // Continuous selection is on only while customGameConfig_resetList is the
                    // current mode.
                    bl.SetContinousSelectState(currentMenuMode == MenuBaseModes.customGameConfig_resetList);
                }

            }
            else if(bl.enm == BtnLineAction.PuzzleSettings)
            {
                if(blAction == BtnLineStatus.Hover)
                {
                    nextPage = MenuBaseModes.customGameConfig_puzzles;

                }
                else
                {
                    bl.SetContent(blAction, "LOOK ", "<color=magenta>ON DISABLE ", false, false, "annulerV", null, false, null, false, true);
                    bl.SetContinousSelectState(currentMenuMode == MenuBaseModes.customGameConfig_activationSettings);
                }

            }
        }



        // This runs after the options block, so an IdBased line on a page that passes both checks
        // is handled twice in one call.
        if(bl.enm == BtnLineAction.IdBased && IsLayoutOverview())
        {
            LayoutOverviewHelper.SetAction_CustomGameOptions(bl, blAction, currentMenuMode);
        }



        // Comparing with default(MenuBaseModes) means a target equal to the enum's zero value
        // never triggers ChangePage.
        if(nextPage != default(MenuBaseModes))
        {

            ChangePage(nextPage, false);


        }

    }

    /// <summary>
    /// Checked case by case, this returns false only in resultsMaximized. The none and results
    /// modes return true directly, and every other mode returns true through the default branch.
    /// </summary>
    private static bool IsMenuInteractive()
    {
        switch(currentMenuMode)
        {
            case MenuBaseModes.none:
            case MenuBaseModes.results:
                return true;
            default:
                return currentMenuMode != MenuBaseModes.resultsMaximized;
        }
    }

    /// <summary>
    /// Lookup order is the Results instance, then baseInstance, then the pause instance. The first
    /// non-null one wins, and null is returned when none exists.
    /// </summary>
    public static MenuBase GetCurrentMenu()
    {
        if(Results.Instance != null)
        {
            // Returning Results.Instance as a MenuBase means the results screen takes priority
            // even while a base or pause menu also exists.
            return Results.Instance;
        }

        if(baseInstance != null)
        {
            return baseInstance;
        }

        if(MenuBasePause.pauseInstance != null)
        {
            return MenuBasePause.pauseInstance;
        }

        return null;
    }
}
}
