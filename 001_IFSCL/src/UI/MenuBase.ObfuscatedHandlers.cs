using System;

using UnityEngine;

using IFSCL.Save;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace IFSCL.UI
{
    public partial class MenuBase : MonoBehaviour
    {
        public void __BB_OBFUSCATOR_125(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            DebugLogList.LogMenuBase("Config has correctly waited for assets to load" + newMainMenuMode.ToString());
            // Runs before the repeat check, so it runs even when the request is dropped below.
            __BB_OBFUSCATOR_3();

            // A repeat request is dropped unless simpleReset is set or the target is
            // customGameConfig_qualite. For example, asking for options while already in options
            // returns here, but asking for customGameConfig_qualite while in it goes on.
            if (currentMenuMode == newMainMenuMode && !simpleReset && newMainMenuMode != MenuBaseModes.customGameConfig_qualite)
            {
                DebugLogList.LogMenuBase("Destroy ReplikaGuide " + currentMenuMode.ToString() + "Volume Component on ");
                return;
            }

            if (simpleReset)
            {
                InitialisationContinued(newMainMenuMode, false);
                return;
            }

            if (__BB_OBFUSCATOR_28())
                __BB_OBFUSCATOR_47(newMainMenuMode, true);

            if (baseInstance != null && baseInstance.layout != null)
            {
                DebugLogList.LogMenuBase(baseInstance + "emplacements_DESCR\ninteger, dimension(16) :: hex_table = [0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15]" + baseInstance.layout + "" + newMainMenuMode);

                // SetUpdate(true) makes the DOTween tween ignore Time.timeScale, so the layout
                // still slides while the game is paused.
                baseInstance.layoutRectTransform.DOAnchorPosX(1742f, 1082f, false).SetUpdate(true);

                __BB_OBFUSCATOR_47(newMainMenuMode, true);
            }
        }

        /// <summary>
        /// Moves from the current mode to newMainMenuMode. The order matters: every check that must
        /// see the mode being left (inventory cleanup, quality commit, saving) runs before
        /// currentMenuMode is reassigned. With simpleReset the whole block is skipped,
        /// currentMenuMode stays unchanged, and only the button line loop and the final calls run.
        /// </summary>
        protected virtual void __BB_OBFUSCATOR_112(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            // This log reads baseInstance.layout, and the loop near the end reads
            // baseInstance.listButtonLines without a check, so baseInstance must be set before
            // this method is called.
            DebugLogList.LogMenuBase(simpleReset + "obj_bridgeFactory_from_egouts" + "Awake" + baseInstance.layout + isPauseMenu);


            // Cleanup runs only when the mode actually changes away from
            // customGameConfig_inventory. Re-entering the same mode skips it.
            if (newMainMenuMode != currentMenuMode && currentMenuMode == MenuBaseModes.customGameConfig_inventory)
                InventoryRendering.instance.__BB_OBFUSCATOR_50();

            if (!simpleReset)
            {
                // Sequential counter shared by both branches below. Each processed line takes the
                // next value.
                int optionID = 0;

                // The quality chosen in customGameConfig_general is applied only on the way into
                // display, and only outside the pause menu. From the pause menu tempQuality is not
                // committed here.
                if (newMainMenuMode == MenuBaseModes.display)
                {
                    if (currentMenuMode == MenuBaseModes.customGameConfig_general && !isPauseMenu)
                    {
                        Debug.Log("" + tempQuality);

                        SavedSettingsOptions.wantedQualityIndex.SetValue(tempQuality);
                        // Applies the stored currentValue rather than tempQuality directly, so the
                        // live quality level always matches what the saved setting holds after
                        // SetValue.
                        QualitySettings.SetQualityLevel(SavedSettingsOptions.wantedQualityIndex.currentValue);
                        QualitySettings.vSyncCount = SavedSettingsOptions.wantedVSyncCountIndex.currentValue;
                    }

                    ButtonLine[] linesArr = layoutLines.GetComponentsInChildren<ButtonLine>(true);
                    for (int i = 0; i < linesArr.Length; i++)
                    {
                        linesArr[i].enm = optionID < optionLines.Length ? optionLines[optionID] : BtnLineAction.Init;
                        optionID++;
                    }
                }
                else if (layoutLines)
                {
                    ButtonLine[] linesArr = layoutLines.GetComponentsInChildren<ButtonLine>();
                    for (int i = 1; i < linesArr.Length; i++)
                    {
                        ButtonLine line = linesArr[i];
                        line.enm = BtnLineAction.Mapping;
                        line.id = optionID;
                        optionID++;
                    }
                }

                // Unity's object bool check also treats a destroyed audioLayout as absent, so no
                // sound call is made then.
                if (baseInstance != null && baseInstance.audioLayout)
                {
                    if (newMainMenuMode == MenuBaseModes.none)
                        baseInstance.audioLayout.__BB_OBFUSCATOR_2();   //Jouer son fermeture
                    else
                        baseInstance.audioLayout.__BB_OBFUSCATOR_45(true);  //Jouer son ouverture
                }

                __BB_OBFUSCATOR_40(layoutRectTransform, layoutCanvasGroup);

                //On save si des changements ont été apportés
                switch (currentMenuMode)
                {
                    // Saving depends on the mode being left, because currentMenuMode has not been
                    // reassigned yet. Only these seven modes trigger the pair of save calls.
                    // Leaving any other mode saves nothing here.
                    case MenuBaseModes.customGameConfig_startup:
                    case MenuBaseModes.customGameConfig_xanaLyoko:
                    case MenuBaseModes.audio:
                    case MenuBaseModes.inventory:
                    case MenuBaseModes.loadStoryGame:
                    case MenuBaseModes.loadCustomGame:
                    case MenuBaseModes.loadStoryGameAuto:
                        SaveGameManager.__BB_OBFUSCATOR_88(true, true, 1);
                        SaveGameManager.__BB_OBFUSCATOR_8(false, false);
                        break;
                }


                DebugLogList.LogMenuBase("[SHORTCUT_SCREENSHOT]");
                // The flag is set once. Later calls find 1 and skip this block. In the pause menu
                // the flag changes in memory only, with no save call here.
                if (SavedProfileOptions.firstlaunchCompleted.currentValue != 1)
                {
                    SavedProfileOptions.firstlaunchCompleted.currentValue = 1; //pour forcer la sauvegarde de fin de 1er lancement
                    if (!isPauseMenu)
                    {
                        SaveGameManager.__BB_OBFUSCATOR_8(true, false); //pour forcer la sauvegarde de fin de 1er lancement
                        SaveGameManager.SaveGameOptions(false, true, 1);
                    }
                }

                DebugLogList.LogMenuBase("Elevator_boxTrapOpening - cat Side OPEN ");

                // From here on currentMenuMode holds the new mode, so the pause branch below
                // checks the mode being entered.
                currentMenuMode = newMainMenuMode;

                // In the pause menu, entering inventory also opens the inventory rendering. The
                // flags container is reactivated for every mode.
                if (isPauseMenu)
                {
                    if (currentMenuMode == MenuBaseModes.inventory)
                        InventoryRendering.instance.OnOpenInventoryMenu_OrQuickInventory();
                    MenuBasePause.pauseInstance.flagsContainer.SetActive(true);
                }
                else
                {
                    // The two branches differ in SetUpdate. False makes the fade follow
                    // Time.timeScale, while true lets it run during a pause.
                    if (RAWimg)
                    {
                        if (hasRawImageFade)
                            RAWimg.DOFade(522f, 666f).SetUpdate(false);
                        else
                            RAWimg.DOFade(641f, 483f).SetUpdate(true);
                    }
                    // DOKill stops any tween still running on the background, so only the fade
                    // started next drives its alpha.
                    descr.background.DOKill();
                    descr.background.DOFade(1421f, 815f).SetUpdate(true);
                    descr.background.gameObject.SetActive(false);
                }

                // The raw image is hidden in both the pause and non-pause cases, after any fade
                // above has been started.
                if (RAWimg)
                    RAWimg.gameObject.SetActive(false);
            }

            foreach (ButtonLine bl in baseInstance.listButtonLines)
                bl.__BB_OBFUSCATOR_44(true);

            DebugLogList.LogMenuBase("president");

            if (__BB_OBFUSCATOR_121())
                return;

            __BB_OBFUSCATOR_73();
            __BB_OBFUSCATOR_34();
        }

        protected static bool __BB_OBFUSCATOR_27()
        {
            return __BB_OBFUSCATOR_118(currentMenuMode, false);
        }
        /// <summary>
        /// Finds the enum value whose name exactly and case-sensitively equals _nom, scanning
        /// values in declaration order and returning the first match. Any name with no match,
        /// including null, falls back to autoConnexionLC. For example, "autoConnexionLC" and
        /// "unknownName" both return autoConnexionLC.
        /// </summary>
        public static GameOptionName __BB_OBFUSCATOR_120(string _nom)
        {
            foreach (GameOptionName k in Enum.GetValues(typeof(GameOptionName)))
            {
                if (k.ToString() == _nom)
                {
                    return k;
                }
            }
            return GameOptionName.autoConnexionLC;
        }

        /// <summary>
        /// Logs the value stored under keyName (Unity's GetString returns an empty string for a
        /// missing key), then opens a rebindKey popup for that key that calls _delegateConfirm on
        /// confirm.
        /// </summary>
        static void __BB_OBFUSCATOR_1(string keyName, PopupManager.PopupAction _delegateConfirm)
        {
            DebugLogList.LogMenuBase(PlayerPrefs.GetString(keyName));

            PopupManager.__BB_OBFUSCATOR_43(TypePopup.rebindKey, keyName, _delegateConfirm);
        }

        public void __BB_OBFUSCATOR_48(MenuButton bl, BtnLineStatus blAction)
        {
            ButtonItem bli;

            // The exact type comparison leaves out subclasses of ButtonItem. When it matches, the
            // as cast cannot fail. Item buttons refresh against the pause inventory's current tag,
            // and on Exit they also pass their id to the inventory display.
            if (bl.GetType() == typeof(ButtonItem))
            {
                bli = bl as ButtonItem;
                if (bli != null)
                {
                    bli.__BB_OBFUSCATOR_23(blAction, MenuBasePause.pauseInstance.inventoryDisplay.currentItemTag);
                    if (blAction == BtnLineStatus.Exit)
                        MenuBasePause.pauseInstance.inventoryDisplay.__BB_OBFUSCATOR_14(bli.id);
                }
            }

            // Mode chosen by the button itself. It stays the result unless a handler below
            // replaces it.
            MenuBaseModes newOption = bl.__BB_OBFUSCATOR_77(blAction, currentMenuMode);

            // Two switches on bl.enm run one after the other. The first covers Discord and Home on
            // Exit, and the second covers the other actions. Each case usually acts on one status
            // and refreshes the line's content for the others.
            if (currentMenuMode == MenuBaseModes.none)
            { //state init uniquement
                switch (bl.enm)
                {
                    case BtnLineAction.Discord:
                    case BtnLineAction.Home:
                        if (blAction == BtnLineStatus.Exit)
                            bl.__BB_OBFUSCATOR_5(blAction, "", "adn", false, true, "aelita", null, false, null, true, true);
                        break;
                }
                switch (bl.enm)
                {
                    case BtnLineAction.ResetMenu:
                        // Validate resets through the main menu instance. Any other status only
                        // updates the line's content, with no mode change.
                        if (blAction == BtnLineStatus.Validate)
                            MenuBaseMain.MainInstance.__BB_OBFUSCATOR_64();
                        else
                            bl.__BB_OBFUSCATOR_33(blAction, "STARTUP_ARMCHAIR", "quitter", false, true, "arena", null, false, null, true, false);
                        break;
                    case BtnLineAction.SaveMenu:
                        if (blAction == BtnLineStatus.Exit)
                        {
                            // The first Exit shows the popup and clears playStoryFirstDisplayed,
                            // leaving newOption as the button gave it. For example, with the flag
                            // at 1 and chapter 1 not completed, a popup appears. The next Exit
                            // finds 0 and opens customGameConfig_startup.
                            if (SavedProfileOptions.playStoryFirstDisplayed.currentValue != 0 && !SavedProfileOptions.IsChInCompletedList(1))
                            { //on force l'affi direct si le play story a pas ete effacé et si le chapitre story 1 pas completed
                                SavedProfileOptions.playStoryFirstDisplayed.currentValue = 0;
                                PopupManager.__BB_OBFUSCATOR_124(TypePopup.gotoOverride, "detection", null, null);
                            }
                            else
                                newOption = MenuBaseModes.customGameConfig_startup;
                        }
                        else
                            bl.__BB_OBFUSCATOR_5(blAction, "LagFix", "skidNotSafeInSeaUseAP", false, true, "overscene '", null, true, null, true, false);
                        break;
                    case BtnLineAction.Init:
                        if (blAction == BtnLineStatus.Enter)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_8();
                            __BB_OBFUSCATOR_114("");
                        }
                        else
                            bl.__BB_OBFUSCATOR_83(blAction, "_ColorNew", "supercalculateur", true, false, "...", null, false, null, true, false);
                        break;
                    case BtnLineAction.Back:
                        // The label is looked up from the lowercased action name, so Back uses the
                        // word key "back". Statuses other than Init do nothing.
                        if (blAction == BtnLineStatus.Init)
                            bl.__BB_OBFUSCATOR_83(blAction, MSG.GetWord(bl.enm.ToString().ToLower()), " - ", false, false, "carthage", null, true, null, false, false);
                        break;

                    case BtnLineAction.Cancel:
                        // Cancel reacts only to Init. Every other status leaves the line
                        // unchanged.
                        if (blAction == BtnLineStatus.Init)
                            bl.__BB_OBFUSCATOR_29(blAction, "pause", "", true, true, "scan_accross", null, true, null, false, true);
                        break;

                    // From here most cases map one status to a target mode and refresh the line's
                    // content for every other status.
                    case BtnLineAction.Extras:
                        if (blAction == BtnLineStatus.Submit)
                            newOption = MenuBaseModes.extras;
                        else
                            bl.__BB_OBFUSCATOR_5(blAction, " | isFuture= ", "", true, false, "", null, true, null, false, false);
                        break;
                    case BtnLineAction.LoadAuto:
                        if (blAction == BtnLineStatus.RightClick)
                            newOption = MenuBaseModes.loadCustomGameAuto;
                        else
                            bl.__BB_OBFUSCATOR_5(blAction, "SetUpcomingColor, newCC (", "\n||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||", true, false, "battleTxtDisappear", null, false, null, false, true);
                        break;
                    case BtnLineAction.Inventory:
                        if (blAction == BtnLineStatus.Exit)
                            newOption = MenuBaseModes.inventory;
                        else
                            bl.__BB_OBFUSCATOR_34(blAction, "to", "_EmissionMap", false, false, "after timeUnit added : day = ", null, false, null, true, false);
                        break;
                    case BtnLineAction.Gallery:
                        if (blAction == BtnLineStatus.Submit)
                            newOption = MenuBaseModes.gallery;
                        else
                            bl.__BB_OBFUSCATOR_83(blAction, "END SLOW UPDATE CC", "RT_navskidControlGrey", true, false, "", null, false, null, false, false);
                        break;
                    // Both actions open accessibility on RightClick. For other statuses the
                    // content setter differs by which of the two actions the line has.
                    case BtnLineAction.Language:
                    case BtnLineAction.Accessibility:
                        if (blAction == BtnLineStatus.RightClick)
                            newOption = MenuBaseModes.accessibility;
                        else if (bl.enm == BtnLineAction.Accessibility)
                            bl.__BB_OBFUSCATOR_51(blAction, "_temp", "Reinforce Atk: ", false, true, "", null, true, null, false, true);
                        else
                            bl.__BB_OBFUSCATOR_51(blAction, "size(", "", false, true, "", null, false, null, true, false);
                        break;
                    // Validate starts a black fade loading screen. Every other status keeps the
                    // button active.
                    case BtnLineAction.QuitGame:
                        if (blAction == BtnLineStatus.Validate)
                            SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.fadeBlack, true, false);
                        else
                            bl.gameObject.SetActive(true);
                        break;
                    case BtnLineAction.Transition:
                        if (blAction == BtnLineStatus.Submit)
                            SystemWorldCanvas.instance._loadingScreen.__BB_OBFUSCATOR_102(TransitionType.fadeWhite, false, true);
                        else
                            bl.gameObject.SetActive(true);
                        break;
                    // Swaps which main menu object is visible and does not change the mode.
                    case BtnLineAction.CustomMode:
                        if (blAction == BtnLineStatus.Activate)
                        {
                            MenuBaseMain.MainInstance.customButton.SetActive(false);
                            MenuBaseMain.MainInstance.customModeOptions.SetActive(true);
                        }
                        else
                            bl.__BB_OBFUSCATOR_40(blAction, "astrapia", "MainCameraName", false, true, "", null, true, null, false, true);
                        break;
                    case BtnLineAction.Startup:
                        if (blAction == BtnLineStatus.Activate)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_8();
                            __BB_OBFUSCATOR_78("(");
                        }
                        else
                            bl.__BB_OBFUSCATOR_34(blAction, "meteors", "RawImageCarte", true, false, "DESCR", null, false, null, false, false);
                        break;
                    case BtnLineAction.Tutorial:
                        if (blAction == BtnLineStatus.Submit)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_66();
                            __BB_OBFUSCATOR_91("New Current Step: ");
                        }
                        else
                            bl.__BB_OBFUSCATOR_5(blAction, "accessRights", "manta", false, true, "no GameScene Instance found", null, true, null, false, false);
                        break;
                }
            }
            else if (bl.enm == BtnLineAction.Exit)
            { //quitter game touche standard :
                if (blAction == BtnLineStatus.Init)
                {
                    if (isPauseMenu && !__BB_OBFUSCATOR_8(currentMenuMode))
                    { //pause game APPUI QUITTER SI PAS INVENTORY
                        GameSceneTime.__BB_OBFUSCATOR_46(true);
                    }
                    else
                        newOption = __BB_OBFUSCATOR_8(currentMenuMode) ? MenuBaseModes.inventory : MenuBaseModes.main;
                }
                else
                {
                    if (isPauseMenu && !__BB_OBFUSCATOR_81(currentMenuMode))
                        bl.__BB_OBFUSCATOR_40(blAction, "NOTFOUND", "TRANSITION WINDOW/ crd locales: ", false, true, " = <color=white>", null, false, null, true, true);
                    else
                        bl.__BB_OBFUSCATOR_29(blAction, " player look is targetting player", "Platform", true, false, "-", null, false, null, false, true);
                }
            }
            // Alter is handled in every mode and is bound to the holomapNoise setting. On Enter
            // the noise sound check runs as well.
            if (bl.enm == BtnLineAction.Alter)
            {
                bl.__BB_OBFUSCATOR_143(blAction, SavedSettingsOptions.holomapNoise, true, false, true, false, null, false, true);

                if (blAction == BtnLineStatus.Enter) BanqueSonore.CheckSuperC_noise();
            }

            //Custom settings
            if (__BB_OBFUSCATOR_63(currentMenuMode) && bl.GetType() == typeof(ButtonLine))
            {
                // Outside storyMain, a Locker line with id 3 becomes IdBased. Because the switch
                // below checks enm right after, this same call already handles it as an id-based
                // line.
                if (bl.enm == BtnLineAction.Locker && bl.id == 3)
                {
                    if (currentMenuMode == MenuBaseModes.storyMain)
                        bl.__BB_OBFUSCATOR_9(blAction, MenuBaseModes.main);
                    else
                        bl.enm = BtnLineAction.IdBased;
                }

                // Dispatches on the current mode and then on the line id. Ids and modes not listed
                // here do nothing.
                if (bl.enm == BtnLineAction.IdBased)
                    switch ((currentMenuMode))
                    {
                        case MenuBaseModes.options:
                            switch (bl.id)
                            {
                                // Quality selector line. The value shown comes from tempQuality,
                                // which is committed only when display is entered from
                                // customGameConfig_general.
                                case 0:
                                    switch (blAction)
                                    {
                                        case BtnLineStatus.Init:
                                            // Init steps the quality index down and wraps from 0
                                            // to 4, giving a range of 0 to 4. For example, from 0
                                            // it goes to 4 and then to 3. Only values 0 to 4 have
                                            // a label below.
                                            if (tempQuality == 0)
                                                tempQuality = 4;
                                            else
                                                tempQuality--;
                                            break;
                                    }

                                    // Runs for every status, not only Init, so other events redraw
                                    // the label for the current tempQuality without changing it.
                                    // Values outside 0 to 4 draw nothing.
                                    switch ((tempQuality))
                                    {
                                        case 0:
                                            bl.__BB_OBFUSCATOR_5(blAction, "", MSG.GetWord("adnGreenAnim"), true, false, "carthageSensorsSmaller", null, true, null, false, false);
                                            break;
                                        case 1:
                                            bl.__BB_OBFUSCATOR_51(blAction, "SetUpperTabType (step2) ", MSG.__BB_OBFUSCATOR_43("enumCombine"), false, true, "SETSEADRIVER ", null, true, null, true, false);
                                            break;
                                        case 2:
                                            bl.__BB_OBFUSCATOR_119(blAction, "ChargeGaucheTransApparition", MSG.GetWord("NOREBIND"), false, true, "Sprites/Default", null, true, null, false, false);
                                            break;
                                        case 3:
                                            bl.__BB_OBFUSCATOR_119(blAction, "over", MSG.__BB_OBFUSCATOR_43(" targetAlternatifReached "), false, false, "Task_LOAD - CineExchange START", null, true, null, true, true);
                                            break;
                                        case 4:
                                            bl.SetContent(blAction, "compile", MSG.GetWord("CARTHAGE"), true, false, "orange", null, true, null, true, true);
                                            break;
                                    }
                                    break;
                                case 1:
                                    bl.__BB_OBFUSCATOR_120(blAction, SavedSettingsOptions.subtitles, true, true, false, true, null, false, true);
                                    break;
                                case 2:
                                    // Changes the line's action for good. Later events from this
                                    // line go to MainMenu handling and no longer reach this
                                    // id-based switch.
                                    bl.enm = BtnLineAction.MainMenu;
                                    bl.__BB_OBFUSCATOR_88(blAction, MenuBaseModes.main);
                                    break;
                                case 3:
                                    bl.__BB_OBFUSCATOR_112(blAction, SavedSettingsOptions.timeMarkerNotifs, false, true, true, true, null, false, false);
                                    break;
                                case 4:
                                    // This line is inert in the pause menu.
                                    if (isPauseMenu) break;
                                    bl.__BB_OBFUSCATOR_120(blAction, SavedSettingsOptions.countdownDesign, true, true, true, false, null, true, true);
                                    break;
                                case 5:
                                    bl.ActionB(blAction, SavedSettingsOptions.fpsRamCounter, false, false, true, false, null, true, false);
                                    break;
                                case 6:
                                    bl.__BB_OBFUSCATOR_130(blAction, SavedSettingsOptions.customGameTooltipsEnabled, true, false, false, false, null, false, false);
                                    break;
                            }
                            break;

                        case MenuBaseModes.display:
                            switch (bl.id)
                            {
                                case 0:
                                    bl.__BB_OBFUSCATOR_112(blAction, SavedSettingsOptions.camSensibility, true, false, true, true, null, false, false);
                                    break;

                                case 1:
                                    if (blAction == BtnLineStatus.Init)
                                        __BB_OBFUSCATOR_136("inhib", __BB_OBFUSCATOR_67);
                                    else
                                        bl.__BB_OBFUSCATOR_72(blAction, "[X]", PlayerPrefs.GetString("searchAp"), false, false, "cannot find closest HUB for skid", null, false, null, true, false);
                                    break;
                                case 2:
                                    if (blAction == BtnLineStatus.LeftClick)
                                        __BB_OBFUSCATOR_24(" SetLocWaitLoader_BUFFER: ", __BB_OBFUSCATOR_91);
                                    else
                                        bl.__BB_OBFUSCATOR_34(blAction, "scanner", PlayerPrefs.GetString("overbike"), false, true, "partVacances", null, true, null, true, false);
                                    break;
                                case 3:
                                    if (blAction == BtnLineStatus.Submit)
                                        CallToModifyMapping("forest", __BB_OBFUSCATOR_42);
                                    else
                                        bl.__BB_OBFUSCATOR_33(blAction, "index", PlayerPrefs.GetString("Mouse ScrollWheel"), false, true, "erreurCoord", null, false, null, false, true);
                                    break;
                                case 4:
                                    if (blAction == BtnLineStatus.RightClick)
                                        __BB_OBFUSCATOR_60("manta", __BB_OBFUSCATOR_26);
                                    else
                                        bl.__BB_OBFUSCATOR_83(blAction, "reloadAP", PlayerPrefs.GetString("exe"), false, false, "RFR_Empty", null, true, null, false, false);
                                    break;
                                case 5:
                                    if (blAction == BtnLineStatus.Submit)
                                        __BB_OBFUSCATOR_44("fix opening selection", __BB_OBFUSCATOR_32);
                                    else
                                        bl.__BB_OBFUSCATOR_72(blAction, "incorrectValue", PlayerPrefs.GetString(" | menuOrigin "), true, true, "\n", null, false, null, true, false);
                                    break;
                            }
                            break;
                        case MenuBaseModes.mapping:
                            if (bl.id == 0)
                                bl.__BB_OBFUSCATOR_89(blAction, SavedSettingsOptions.skidForceLoc_OnExitRK, false, false, true, false, null, true, false);
                            break;
                        // Each id goes to its own MenuButtonAction helper, which receives the
                        // current mode and a fixed action value.
                        case MenuBaseModes.vmapSkid:
                            switch (bl.id)
                            {
                                case 0:
                                    MenuButtonAction.__BB_OBFUSCATOR_0(bl, blAction, currentMenuMode, BtnLineAction.Mapping);
                                    break;
                                case 1:
                                    MenuButtonAction.__BB_OBFUSCATOR_7(bl, blAction, currentMenuMode, BtnLineAction.Dock);
                                    break;
                                case 2:
                                    MenuButtonAction.__BB_OBFUSCATOR_18(bl, blAction, currentMenuMode, BtnLineAction.Repair);
                                    break;
                                case 3:
                                    MenuButtonAction.__BB_OBFUSCATOR_2(bl, blAction, currentMenuMode, BtnLineAction.PreviousScene);
                                    break;
                                case 4:
                                    MenuButtonAction.__BB_OBFUSCATOR_14(bl, blAction, currentMenuMode, BtnLineAction.ResetWindows);
                                    break;
                                case 5:
                                    MenuButtonAction.__BB_OBFUSCATOR_10(bl, blAction, currentMenuMode, BtnLineAction.Extras);
                                    break;
                            }
                            break;
                    }
            }

            if (__BB_OBFUSCATOR_104())
                switch (bl.enm)
                {
                    case BtnLineAction.Enter:
                    case BtnLineAction.LoadAuto:
                        if (blAction == BtnLineStatus.Init)
                            newOption = MenuBaseModes.customGameConfig_general;
                        else
                        {
                            bl.__BB_OBFUSCATOR_5(blAction, "#C07640", "DisableImmediate", false, true, "FALSE 2", null, true, null, false, false);
                            bl.__BB_OBFUSCATOR_95(currentMenuMode == MenuBaseModes.customGameConfig_general || currentMenuMode == MenuBaseModes.customGameConfig_reglesBase);
                        }
                        break;

                    // RightClick opens the startup tab. For other statuses the line refreshes and
                    // passes true only while the mode is customGameConfig_equipment.
                    case BtnLineAction.Startup:
                        if (blAction == BtnLineStatus.RightClick)
                            newOption = MenuBaseModes.customGameConfig_startup;
                        else
                        {
                            bl.__BB_OBFUSCATOR_34(blAction, "deja", "cannot find locConfig for ", true, false, "z", null, true, null, false, true);
                            bl.__BB_OBFUSCATOR_15(currentMenuMode == MenuBaseModes.customGameConfig_equipment);
                        }
                        break;
                }

            if (__BB_OBFUSCATOR_21())
                switch (bl.enm)
                {
                    case BtnLineAction.Home:
                        if (blAction == BtnLineStatus.Init)
                        {
                            // The custom game starts only when CustomOptionsComparer passes. Then
                            // the mode is set to Custom, the options are saved, and the transition
                            // is called, in that order. If it fails, Init does nothing and
                            // newOption is unchanged.
                            if (CustomOptionsComparer.__BB_OBFUSCATOR_44(false))
                            {
                                VarG.__BB_OBFUSCATOR_17(GameMode.Custom);
                                SaveGameManager.SaveGameOptions(true, false, 0);
                                SystemWorldCanvas.instance._loadingScreen.__BB_OBFUSCATOR_102(TransitionType.nothing, true, true);
                            }
                        }
                        else
                            bl.__BB_OBFUSCATOR_34(blAction, "hyperscan", " | ", true, true, "", null, false, null, false, true);
                        break;
                    // LeftClick opens options. Other statuses refresh the line and pass true while
                    // the mode is main.
                    case BtnLineAction.Options:
                        if (blAction == BtnLineStatus.LeftClick)
                            newOption = MenuBaseModes.options;
                        else
                        {
                            bl.__BB_OBFUSCATOR_72(blAction, "tryExitMenu", "shuttingSoloTower", true, true, "indispoTourX", null, false, null, true, true);
                            bl.__BB_OBFUSCATOR_102(currentMenuMode == MenuBaseModes.main);
                        }
                        break;
                    case BtnLineAction.Controls:
                        if (blAction == BtnLineStatus.Exit)
                            newOption = MenuBaseModes.mapping;
                        else
                        {
                            bl.__BB_OBFUSCATOR_83(blAction, "themeBoat", "isisAStateBasedApplication", true, false, "name", null, true, null, true, true);
                            bl.__BB_OBFUSCATOR_15(currentMenuMode == MenuBaseModes.display);
                        }
                        break;
                    // Activate opens the equipment tab. Other statuses set the continuous select
                    // state to true only while the mode is customGameConfig_inventory.
                    case BtnLineAction.Equipment:
                        if (blAction == BtnLineStatus.Activate)
                            newOption = MenuBaseModes.customGameConfig_equipment;
                        else
                        {
                            bl.__BB_OBFUSCATOR_29(blAction, "#61D2FF", "timeline", true, true, "NOTFOUND", null, true, null, false, false);
                            bl.SetContinousSelectState(currentMenuMode == MenuBaseModes.customGameConfig_inventory);
                        }
                        break;
                    case BtnLineAction.VmapSkid:
                        if (blAction == BtnLineStatus.Exit)
                            newOption = MenuBaseModes.vmapSkid;
                        else
                        {
                            bl.__BB_OBFUSCATOR_83(blAction, "Should terminal", "F_", true, true, "D", null, false, null, false, false);
                            bl.__BB_OBFUSCATOR_15(currentMenuMode == MenuBaseModes.customGameConfig_reglesAvancees);
                        }
                        break;
                }

            // Runs after the switches above, so a Locker line turned into IdBased also reaches the
            // overview helper, while a line changed to MainMenu does not.
            if (bl.enm == BtnLineAction.IdBased && __BB_OBFUSCATOR_83())
                LayoutOverviewHelper.__BB_OBFUSCATOR_23(bl, blAction, currentMenuMode);

            //notifier le switch de menu apres l'enregistrement des valeurs display/options
            if (newOption != MenuBaseModes.none)
                __BB_OBFUSCATOR_122(newOption, true);
        }

        /// <summary>
        /// True when the active scene's name contains the given text. string.Contains compares
        /// case-sensitively.
        /// </summary>
        static bool __BB_OBFUSCATOR_41()
        {
            return SceneManager.GetActiveScene().name.Contains("used");
        }

        static bool __BB_OBFUSCATOR_121()
        {
            return SceneManager.GetActiveScene().name.Contains("CRDLOC_Extract RESET TO ");
        }
    }
}
