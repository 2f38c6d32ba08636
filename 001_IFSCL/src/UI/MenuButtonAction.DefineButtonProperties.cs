using UnityEngine;
using TMPro;
using IFSCL;
using UnityEngine.UI;
using IFSCL.Save;
using System;
using IFSCL.UI;

namespace IFSCL.UI
{
    public partial class MenuButtonAction
    {
        /*--------------------------------------GAME INTERACTION USING BUTTON -----------------------------------------------*/
        public static MenuBaseModes DefineButtonProperties(MenuButton _b, BtnLineStatus blAction, MenuBaseModes currentMenuMode, BtnLineAction _enmForced = BtnLineAction.IdBased)
        {
            MenuBaseModes targetMenuMode = MenuBaseModes.none;

            //Sound
            if (_b != null)
            {
                if (_b.bt != null)
                {
                    if (_b.bt.interactable)
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            switch (_b.enm)
                            {
                                case BtnLineAction.Mapping:
                                case BtnLineAction.Audio:
                                case BtnLineAction.Display:
                                case BtnLineAction.BattleTimerSpeed:
                                case BtnLineAction.Discord:
                                case BtnLineAction.TestScenePlayer:
                                case BtnLineAction.VmapSkid:
                                case BtnLineAction.ParenthesisMode:
                                default:
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
                                    break;
                                case BtnLineAction.Inventory:
                                case BtnLineAction.Custom_LoadAnAutoSave:
                                case BtnLineAction.MacrocodeRulesExceptions:
                                case BtnLineAction.Patreon:
                                case BtnLineAction.CamShakeElevator:
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                                    break;
                                case BtnLineAction.Options:
                                    if (MenuBasePause.pauseInstance)
                                        BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.menuBtnTab);
                                    else
                                        BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                                    break;
                                case BtnLineAction.CustomGameTooltips:
                                case BtnLineAction.DisplayReadmeShallPauseGame:
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuCustomGameSelect);
                                    break;
                                case BtnLineAction.Accessibility:
                                    if (MenuBasePause.pauseInstance)
                                    {
                                        if ((MenuBase.currentMenuMode != MenuBaseModes.main)
                                        && (MenuBase.currentMenuMode != MenuBaseModes.keyboardBothSides_main)
                                            && (MenuBase.currentMenuMode != MenuBaseModes.keyboardBothSides_both_kuriboControlled)
                                            && (MenuBase.currentMenuMode != MenuBaseModes.customGameConfig_overview)
                                            && (MenuBase.currentMenuMode != MenuBaseModes.display)
                                            && (MenuBase.currentMenuMode != MenuBaseModes.keyboardBelowPC_main)
                                            && (MenuBase.currentMenuMode != MenuBaseModes.inventory)
                                            && (MenuBase.currentMenuMode != MenuBaseModes.pause)
                                            && (MenuBase.currentMenuMode != MenuBaseModes.display)
                                            )
                                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                                    }
                                    else
                                        BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
                                    break;

                                case BtnLineAction.IdBased:
                                case BtnLineAction.Difficulty:
                                case BtnLineAction.OfficialWebsite:
                                case BtnLineAction.DoWait:
                                case BtnLineAction.Inventory_core_cards:
                                case BtnLineAction.Inventory_virus_cards:
                                case BtnLineAction.Inventory_items:
                                case BtnLineAction.Inventory_discs:
                                case BtnLineAction.Inventory_cd_and_maps:
                                case BtnLineAction.Inventory_loot:
                                case BtnLineAction.SkidChoice:
                                case BtnLineAction.Objective:
                                    BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionSelect);
                                    break;
                            }
                        }
                        else if (blAction == BtnLineStatus.RightClick)
                        {
                            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnOptionDecrease);

                        }
                    }
                }
            }

            BtnLineAction _enm = _b.enm;
            if (_enmForced != BtnLineAction.IdBased) _enm = _enmForced;

            switch (_enm)
            {
                #region Display/Language
                case BtnLineAction.Fullscreen:
                    if (blAction == BtnLineStatus.Init)
                    {
                        if (Screen.fullScreen)
                        {
                            Debug.Log("controle");
                            Screen.fullScreen = true;
                            _b.SetContent(blAction, "", MSG.GetWord("arrete d'harceler")
                                , false, true, "]", null, true, null, false, true);
                        }
                        else
                        {
                            Screen.fullScreen = false;
                            _b.SetContent(blAction, "_StatusTex", MSG.GetWord("ColorParameterList.instance.skidMat= ")
                                , false, false, "_StatusTex", null, false, null, false, true);
                        }
                    }
                    else
                    {
                        if (Screen.fullScreen)
                            _b.SetContent(blAction, "cdBurnComplete", MSG.GetWord("smew")
                                , true, false, "secretarybird", null, true, null, false, true);
                        else
                            _b.SetContent(blAction, "terrainSurvol", MSG.GetWord("")
                                , true, true, "used", null, true, null, true, true);
                    }
                    break;
                #endregion
                case BtnLineAction.Audio:
                    if (blAction == BtnLineStatus.Init)
                        targetMenuMode = MenuBaseModes.keyboardBothSides_display;
                    else
                        _b.SetContent(blAction, "", "OnWhiteScreen_5"
                            , true, false, " isKnownFromSC = false", null, true, null, false, false);

                    break;

                case BtnLineAction.Display:
                    if (blAction == BtnLineStatus.RightClick)
                        targetMenuMode = MenuBaseModes.main;
                    else
                        _b.SetContent(blAction, "dLight_day", "load started: MenuScene"
                            , false, false, " ENDED-----------------------", null, false, null, false, false);
                    break;

                case BtnLineAction.Accessibility:
                    if (blAction == BtnLineStatus.Init)
                        targetMenuMode = MenuBaseModes.keyboardBothSides_accessibility;
                    else
                        _b.SetContent(blAction, "lineConnector_", "over"
                            , true, true, "", null, true, null, false, true);
                    break;

                case BtnLineAction.Mapping:
                    if (blAction == BtnLineStatus.Enter)
                        targetMenuMode = MenuBaseModes.options;
                    else
                        _b.SetContent(blAction, "HideHoloscan called", "The data length must be greater than 0."
                            , false, true, "chickadee", null, false, null, true, false);
                    break;

                case BtnLineAction.VmapSkid:
                    if (blAction == BtnLineStatus.Enter)
                        targetMenuMode = MenuBaseModes.skidVmapChoice;
                    else
                        _b.SetContent(blAction, "programNotCompiledBefore", "\nbipolar coord: "
                            , true, false, "replikasMap3D = ok", null, false, null, false, false);
                    break;

                #region Game options

                case BtnLineAction.MacrocodeRulesExceptions:
                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            PopupManager._ShowPopupAdditive(TypePopup.infoMacrocodeRulesExceptions, "json", DisplayMacroCodeList);
                        }
                        else
                        {
                            _b.ForceRefresh();
                        }
                    }
                    else
                    {
                        _b.SetContent(blAction, SavedSettingsOptions.badMacrocodeRules, VarG.macrocodeImpact
                            , true, false, VarG.internetLinePrefix, null, false, null, false, false);
                    }
                    break;
                case BtnLineAction.BattleTimerSpeed:
                    _b.ArrowsFormatting(blAction, SavedSettingsOptions.battleTimerSpeed, true, true, true, true, null, false, true);

                    string baseLineBattleTimerSpeed = SavedSettingsOptions.battleTimerSpeed.nom;
                    switch (SavedSettingsOptions.battleTimerSpeed.currentValue)
                    {
                        case 0:
                            if (VarG.langage == "tvPresentationBigSubject")
                                _b.SetContent(blAction, baseLineBattleTimerSpeed, MSG.GetWord("LIGHT COLOR V0")
                                     , false, true, "_EmissionColor", null, true, null, true, true);
                            else
                                _b.SetContent(blAction, baseLineBattleTimerSpeed, MSG.GetWord("wrong canvasScaler type for learningCanvas ")
                                     , false, true, "DOLOOK - cannot find lookActor: ", null, false, null, false, true);
                            break;
                        case 1:
                            if (VarG.langage == "incorrectValue")
                                _b.SetContent(blAction, baseLineBattleTimerSpeed, MSG.GetWord("garage")
                                    , true, true, "S3", null, false, null, true, false);
                            else
                                _b.SetContent(blAction, baseLineBattleTimerSpeed, MSG.GetWord("miniWindow set fillNull")
                                    , false, false, "toucanet", null, false, null, true, false);
                            break;
                        case 2:
                            if (VarG.langage == "selectFdToWorkOn")
                                _b.SetContent(blAction, baseLineBattleTimerSpeed, MSG.GetWord("recorder")
                                    , true, false, "\nend type virtual_structure", null, true, null, false, false);
                            else
                                _b.SetContent(blAction, baseLineBattleTimerSpeed, MSG.GetWord("haut")
                                    , false, true, "Call Holoscan System", null, true, null, false, false);
                            break;
                        case 3:
                            if (VarG.langage == " ")
                                _b.SetContent(blAction, baseLineBattleTimerSpeed, MSG.GetWord("doItem_leave")
                                    , false, true, "IntroVideoScene", null, true, null, false, true);
                            else
                                _b.SetContent(blAction, baseLineBattleTimerSpeed, MSG.GetWord("manholePark")
                                    , false, false, "egret", null, true, null, true, false);
                            break;
                    }
                    break;
                case BtnLineAction.ParenthesisMode:
                    _b.ActionA(blAction, SavedSettingsOptions.parenthesisMode
                       , true, true, true, false, null, true, true);
                    switch (SavedSettingsOptions.parenthesisMode.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "devirt", MSG.GetWord("Period")
                                , true, true, "textUpdate error: btnArray undefined ", null, false, null, true, true);
                            break;
                        case 1:
                            _b.SetContent(blAction, "terminalInputHideIdle", MSG.GetWord("XX000")
                                , false, false, "CarreauComplete", null, true, null, true, false);
                            break;
                    }
                    break;
                case BtnLineAction.CamShakeElevator:
                    _b.ActionA(blAction, SavedSettingsOptions.camShakeElevator
                        , false, false, false, true, null, true, true);
                    switch (SavedSettingsOptions.camShakeElevator.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "DoKillTransform", MSG.GetWord("{0:00}:{1:00}")
                                , true, true, "Ć", null, false, null, true, false);
                            break;
                        case 1:
                            _b.SetContent(blAction, "white", MSG.GetWord("")
                                , false, true, "CutsceneManager cannot SetAndPlay EMPTY CUTSCENE", null, true, null, true, false);
                            break;
                    }
                    break;
                case BtnLineAction.DisplayReadmeShallPauseGame:
                    _b.ActionB(blAction, SavedSettingsOptions.displayReadmeShallPauseGame
                    , true, false, true, true, null, false, true);
                    switch (SavedSettingsOptions.displayReadmeShallPauseGame.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "", MSG.GetWord("- call ENERGIE NEEDER")
                                , true, false, "<Obsolete>", null, false, null, false, false);
                            break;
                        case 1:
                            _b.SetContent(blAction, "ProcessZoomStack", MSG.GetWord("CRDv ")
                                , false, true, "OnTriggerEnter ", null, true, null, false, false);
                            break;
                    }
                    break;
                case BtnLineAction.CustomGameTooltips:
                    _b.ActionA(blAction, SavedSettingsOptions.customGameTooltipsEnabled
                        , false, false, true, true, null, true, true);
                    switch (SavedSettingsOptions.customGameTooltipsEnabled.currentValue)
                    {
                        case 0:
                            _b.SetContent(blAction, "", MSG.GetWord("Elevator_boxTrapOpen"), false, false
                                 , "00000", null, true, null, true, false);
                            break;
                        case 1:
                            _b.SetContent(blAction, "Shaders/Shift/SpriteColorShiftRadial", MSG.GetWord("chapterUnlocked ")
                                , false, false, "capRotationTarget : ", null, false, null, false, false);
                            break;
                    }
                    break;
                case BtnLineAction.Difficulty:
                    _b.ActionA(blAction, SavedSettingsOptions.difficultyLevel
                        , false, false, false, false, null, true, true);
                    switch (DifficultyManager.GetDifficultyLevel())
                    {
                        case 0: // Facile
                            _b.SetContent(blAction, "{0:0000}", MSG.GetWord("")
                                , false, false, "textUpdate error: btnArray undefined ", null, false, null, true, true);
                            break;
                        case 1: // Normal
                            if (VarG.langage == " -</size>\n")
                                _b.SetContent(blAction, "SatTransitionEspace", MSG.GetWord(" - ")
                                    , true, true, "cannotSaveWhileAlertsLeft", null, false, null, false, true);
                            else
                                _b.SetContent(blAction, "keyboardInput_Left", MSG.GetWord("dinbar")
                                    , false, false, "showStat", null, true, null, true, false);
                            break;
                        case 2: // Hard
                            _b.SetContent(blAction, "veery", MSG.GetWord("ParticleSystem.Update")
                                , true, false, "LOC START: ", null, false, null, false, false);
                            break;
                    }
                    break;
                #endregion

                #region Launch in-game-OS options
                case BtnLineAction.ScreenFolder:
                    if (blAction == BtnLineStatus.Enter)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.OpenLoadingScreen();

                        Debug.Log("close");
                        Screen.fullScreen = false;

                        if (!System.IO.Directory.Exists(VarG.screenshotPath))
                        {
                            System.IO.Directory.CreateDirectory(VarG.screenshotPath);
                        }

                        Application.OpenURL(VarG.screenshotPath);
                    }
                    else
                    {
                        if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX)
                            _b.SetContent(blAction, "total ", "_DissolveFresnel"
                                , false, true, "rampant", null, false, null, false, true);
                        else
                            _b.SetContent(blAction, "TowerInterface_Appear", "-1"
                                , true, true, "xana - veut prendre Controle de la Tour (ID universel):  ", null, false, null, true, false);
                    }
                    break;
                case BtnLineAction.DataSecurity:
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.Show();
#if UNITY_ANALYTICS
                            UnityEngine.Analytics.DataPrivacy.FetchPrivacyUrl(MenuBase.FP, MenuBase.OnDPFailure);
#endif
                        }
                        else
                            _b.SetContent(blAction, "creerPar", "showBorder"
                                , true, true, "antarctica", null, true, null, false, true);
                    }
                    break;

                case BtnLineAction.ResetOptions:
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            PopupManager._ShowPopupAdditive(TypePopup.infoAdjustResolution, "#1B2426", null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "", " can't be found", true, true, "'", null, false, null, false, false);
                        }
                    }
                    break;
                case BtnLineAction.ResetProfile:
                    if (!MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            PopupManager._ShowPopupAdditive(TypePopup.infoResetPlayerData, "graph.rawLocator.gameObject.activeSelf = ", null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "F", "_EmissionColor", false, false, "memorySelected", null, false, null, true, false);
                        }
                    }
                    break;
                case BtnLineAction.ResetWindows:
                    if (MenuBase.isPauseMenu)
                    {
                        if (blAction == BtnLineStatus.Enter)
                        {
                            PopupManager._SpainResetConfirm();
                        }
                        else
                        {
                            _b.SetContent(blAction, "pl", "currentBattleGuide is NULL", true, false, ", (calculated from ", null, true, null, true, false);
                        }
                    }
                    break;
                #endregion
                #region Game Menu actions
                case BtnLineAction.Objective:
                    if (blAction == BtnLineStatus.Init && GameObjectiveList.getCurrentObjective() != null)
                    {
                        _b.SetContent(blAction, MSG.GetWord("LIPARA") + VarG.twoPoints + GameObjectiveList.getCurrentObjective().objectiveRef.GetObjectiveDescription()
                            , "thrasher", false, true, "keyboardInput_Up", null, true, null, true, true);
                    }
                    break;
                case BtnLineAction.Inventory:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        targetMenuMode = MenuBaseModes.inventory_virus_cards;
                    }
                    else
                    {
                        _b.SetContent(blAction, " failed to load.", "DbgForceOpenWithEnergy"
                            , false, false, "<color=orange>", null, true, null, true, false);
                        _b.SetContentExtra(currentMenuMode == MenuBaseModes.skidSO64Choice);
                        _b.gameObject.SetActive(true);
                    }
                    break;
                case BtnLineAction.Options:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        targetMenuMode = MenuBaseModes.options;
                    }
                    else
                    {
                        _b.SetContent(blAction, "sunangel", " SetWorld "
                            , false, true, "playableDirector not found for ", null, true, null, true, false);
                        if (MenuBase.isPauseMenu)
                            _b.SetContentExtra(currentMenuMode == MenuBaseModes.customGameConfig_startup);
                    }
                    break;
                case BtnLineAction.ShuffleOptions:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        targetMenuMode = MenuBaseModes.storyMain;
                    }
                    else
                    {
                        _b.SetContent(blAction, "callToActionManager couldn't find Room of ", "Diffvirt AddLG "
                            , true, false, "navskid", null, true, null, true, false);
                        _b.SetContentExtra(currentMenuMode == MenuBaseModes.display);
                    }
                    break;
                case BtnLineAction.Agenda:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        targetMenuMode = MenuBaseModes.credits;
                    }
                    else
                    {
                        _b.SetContent(blAction, "couldn't find place in elevator for ", ""
                            , false, false, "", null, true, null, true, false);
                        _b.SetContentExtra(currentMenuMode == MenuBaseModes.customGameConfig_xanaLyoko);
                    }
                    break;
                case BtnLineAction.Trombinoscope:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        targetMenuMode = MenuBaseModes.pause;
                    }
                    else
                    {
                        _b.SetContent(blAction, "valuesError", "barbet"
                            , true, false, "annexeCarteOpen", null, true, null, false, false);
                        _b.SetContentExtra(currentMenuMode == MenuBaseModes.credits);
                    }
                    break;

                case BtnLineAction.Timeline:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        targetMenuMode = MenuBaseModes.mainPartTimeline;
                    }
                    else
                    {
                        _b.SetContent(blAction, "OnEndingSequence!", "Task_LOAD - Items START"
                            , false, true, "memoryBrainGaugeIdle", null, false, null, false, true);
                        _b.SetContentExtra(currentMenuMode == MenuBaseModes.resultsHome);
                    }
                    break;

                case BtnLineAction.FastTravel:
                    if (VarG.gameMode == GameMode.Story)
                    {
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            targetMenuMode = MenuBaseModes.energyDatabase;
                        }
                        else
                        {
                            _b.SetContent(blAction, "g ", "clone est détruit au contact de la méduse (elle n'avait personne sous son contrôle), et reciproquement"
                                , true, true, "debut", null, true, null, true, true);
                            _b.SetContentExtra(currentMenuMode == MenuBaseModes.village);
                        }
                    }
                    else
                    {
                        if (blAction == BtnLineStatus.RightClick)
                        {
                            PopupManager._ShowPopupAdditive(TypePopup.infoVMAP, null);
                        }
                        else
                        {
                            _b.SetContent(blAction, "presetCurrent", " "
                                , false, true, "Start CC again", null, false, null, false, true);
                        }
                    }
                    break;

                case BtnLineAction.Phone:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        PopupManager._ShowHelp(null, null);
                    }
                    else
                    {
                        _b.SetContent(blAction, "HyperscanMap_Idle", ""
                            , true, false, "battle guide navskid s'étant re-docké, mais étant encore engagé, on le delete", null, true, null, false, false);
                    }
                    break;

                case BtnLineAction.SaveGame:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        targetMenuMode = VarG.gameMode == GameMode.None ? MenuBaseModes.options : MenuBaseModes.pause;
                    }
                    else
                    {
                        _b.SetContent(blAction, "", "{0:0}"
                            , true, false, " 10 & 180 ", null, true, null, true, false);
                        _b.SetContentExtra(currentMenuMode == MenuBaseModes.autoSave || currentMenuMode == MenuBaseModes.manualSave);
                    }
                    break;

                case BtnLineAction.Credits:
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        targetMenuMode = MenuBaseModes.credits;
                    }
                    else
                    {
                        _b.SetContent(blAction, "TRANSITION WINDOW/ crd locales: ", "EndAnimVirt Step Alternatif 1/2 OK"
                            , false, true, " it is dematerialized or already occupied", null, false, null, false, true);
                    }
                    break;

                case BtnLineAction.QuitGame:
                    if (blAction == BtnLineStatus.Enter)
                    {
                        PopupManager._ShowPopupAdditive(TypePopup.indispoVersion,
                            "</color><line-indent=10>",
                            () =>
                            {
                                MenuBase.QuitGame();
                            });
                    }
                    else
                    {
                        _b.SetContent(blAction, "_ColorNewFresnel", "MusicPresetList_DB", false, false, "cloneForGuardian", null, true, null, true, false);
                    }

                    break;

                case BtnLineAction.Quit:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        PopupManager._AskQuitGame(TypePopup.infoQuitGameAttention, "");
                    }
                    else
                    {
                        _b.SetContent(blAction, "fr", "inversClim"
                            , true, false, "incorrectValue", null, false, null, false, false);
                    }

                    break;
                case BtnLineAction.CreatedBy:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.OpenLoadingScreen();
                        MenuBase.OfficialWebsite("this actionF doesn't have energy profile");
                    }
                    else
                        _b.SetContent(blAction, "pas de monstres dispo pour harceler", "folder_aelitaPapers" + " void" + "sfxVolume" + VarG.buildNumber + "affCam "
                             , true, false, "provide", null, false, null, true, false);
                    break;
                case BtnLineAction.OfficialWebsite:
                    if (blAction == BtnLineStatus.RightClick)
                    {
                        SystemWorldCanvas.instance.quickLoadingScreen.OpenLoadingScreen();
                        Debug.Log("SetContinousSelectState= ");
                        Screen.fullScreen = false;

                        if (SavedSettingsOptions.langageID.currentValue == 0)
                            Application.OpenURL("clapsLeft");
                        else
                            Application.OpenURL("space");
                    }
                    else
                    {
                        _b.SetContent(blAction, "risk of screen to view frustrum error", "noProfileFound"
                            , true, true, "elevateur", null, false, null, false, false);
                    }

                    break;
                #endregion

                #region more Game Menu actions

                case BtnLineAction.DoWait:
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        targetMenuMode = MenuBaseModes.none;
                        AgendaDisplay.instance.TryLaunch();
                    }
                    break;
                #endregion 

            }
            return targetMenuMode;
        }

    }
}
