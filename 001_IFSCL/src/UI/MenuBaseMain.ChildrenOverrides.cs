/*
 * Lays out the menu for each menu mode and launches story mode from it. Three override hooks,
 * SimpleInit_children, On_newMenuMode_children and Refresh_children, each react to a new
 * MenuBaseModes value in the same order: camera and container visibility, a per-mode switch over
 * layouts, buttons and start/back capsules, then background, button bloc re-initialisation, choice
 * of selectedSaveType and the main tile lines. Awake and ResetMenu set the shared statics
 * (MainInstance, MenuBase.isPauseMenu, baseInstance, VarG.modePause) and gather button lists
 * before calling base.Awake. Update recolours the startup line by comparing custom options with
 * defaults. LaunchScene is a coroutine that resets story progress to the first episode, saves, and
 * loads the story scene after a real-time wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SceneManager = UnityEngine.SceneManagement.SceneManager;
using TMPro;
using DG.Tweening;

using IFSCL.Save;

namespace IFSCL.UI
{
    // --------------------------------------------
    // MenuBaseMain (Pause Menu)
    // --------------------------------------------
    public partial class MenuBaseMain : MenuBase
    {
        /// <summary>
        /// Passed as the duration argument of DOMove in MoveCam, so it is a time in seconds, not a
        /// speed: a value of 2 makes the camera move take twice as long as 1.
        /// </summary>
        public float vcamMoveSpeed = 1f;

        // ------------------------------------------------------
        // runtime
        // ------------------------------------------------------
        public override void Update()
        {
            // Returns before base.Update as well, so none of the base menu's per-frame logic runs
            // while this object is inactive in the hierarchy or disabled.
            if (!isActiveAndEnabled) return;


            // Only the component's enabled flag is toggled here; UpdateStyle separately sets
            // whether its GameObject is active, so the label is visible only in cartoonFair
            // edition and main mode together.
            gameEditionTXT.enabled = currentMenuMode == MenuBaseModes.main;

            // custom
            if (canLaunchCustom && layoutCustomGame.IsDifficultyModeSelected())
            {
                // This early return also skips the estimator reset and base.Update for every frame
                // in which a difficulty mode is selected.
                return;
            }
            else if (canLaunchCustom)
            {
                // The startup line turns white when IsDefaultPARAM(false) reports default settings
                // and menuBlocRed when any custom option differs.
                if (CustomOptionsComparer.IsDefaultPARAM(false))
                {
                    startupLineTXT.color = Color.white;
                }
                else
                {
                    startupLineTXT.color = ColorParameterList.instance.menuBlocRed;
                }
            }
            else
            {
                // With custom launching unavailable, the line stays white whatever the custom
                // options hold.
                startupLineTXT.color = Color.white;
            }


            // Runs on every frame that reaches this point, so the counter is reset and the
            // estimator is hidden again before base.Update, even if other code activated it since
            // the last frame.
            if (customGameEstimator != null)
            {
                CustomGameEstimator.ResetCounter();
                customGameEstimator.gameObject.SetActive(false);
            }

            base.Update();
        }



        // ------------------------------------------------------
        // switch theme
        // ------------------------------------------------------

        public void UpdateStyle(GameEdition _edition)
        {
            // Stored in the field so that Awake and ResetMenu, which pass gameEdition back in,
            // reapply the same edition.
            gameEdition = _edition;
            CF_render.gameObject.SetActive(gameEdition == GameEdition.cartoonFair);
            Lyoko_render.gameObject.SetActive(gameEdition == GameEdition.cartoonFair);

            // Button.colors is a ColorBlock struct, so this is a copy; editing cl changes nothing
            // until it is assigned back to the button below.
            var cl = createdByTXT.GetComponent<Button>().colors;
            if (gameEdition == GameEdition.cartoonFair)
            {
                backgroundMR.material = backgroundMat_CF;
                cl.normalColor = createdBy_CF;
            }
            else
            {
                backgroundMR.material = backgroundMat;
                cl.normalColor = createdBy_Classic;
            }
            createdByTXT.GetComponent<Button>().colors = cl;

            // Activates the edition label's GameObject only for cartoonFair; Update then decides
            // per frame whether the label's component is enabled.
            gameEditionTXT.gameObject.SetActive(gameEdition == GameEdition.cartoonFair);
        }

        private void Shuffle_OnSelectDifficultParam()
        {
            base.Shuffle_OnSelectDifficultParam();
        }

        // ------------------------------------------------------
        // Awake
        // ------------------------------------------------------
        public override void Awake()
        {
            // Startup path used as the pause menu: statics are set first, then child layouts are
            // prepared, then base.Awake runs.
            MainInstance = this;

            // Set before base.Awake, so the flag already holds during that call.
            MenuBase.isPauseMenu = true;

            UpdateStyle(gameEdition);


            // Passing true includes inactive children, so blocs and tile lines hidden at startup
            // are still in the lists the Initialiser loops walk through later.
            listeButtonBlocsCustom = layoutBlocsCustom.GetComponentsInChildren<ButtonBloc>(true);
            layoutOverviewHelper.Awake();
            listeButtonMainTiles = layoutMainTiles.GetComponentsInChildren<ButtonLine>(true);

            layoutCustomGame.Awake();

            layoutStoryGame.Awake();

            // Starts with lines and both option panels hidden and both mode buttons shown; later
            // mode changes overwrite these states.
            layoutLines.SetActive(false);

            storyModeOptions.SetActive(false);
            storyButton.SetActive(true);

            customModeOptions.SetActive(false);
            customButton.SetActive(true);

            descr.content.SetActive(true);

            startCapsule.Hide(false);
            backCapsule.Hide(false);

            base.Awake();
            // baseInstance is assigned only after base.Awake returns, so during that call it still
            // holds its earlier value.
            baseInstance = this;

            // Awake marks pause mode on; ResetMenu sets it off.
            VarG.modePause = true;

            // The estimator is optional; without one every estimator step here and in Update is
            // skipped.
            if (customGameEstimator != null)
            {
                customGameEstimator.Awake();
            }
        }

        /// <summary>
        /// Mirrors Awake for the non-pause case: isPauseMenu and VarG.modePause become false,
        /// layoutCustomGame gets Init instead of Awake, lines and both option panels start visible,
        /// and the custom button starts hidden.
        /// </summary>
        public override void ResetMenu()
        {
            MainInstance = this;

            MenuBase.isPauseMenu = false;

            UpdateStyle(gameEdition);


            // Passing false collects only children active at this moment, so any bloc or tile line
            // hidden now is left out of the lists until they are rebuilt.
            listeButtonBlocsCustom = layoutBlocsCustom.GetComponentsInChildren<ButtonBloc>(false);
            layoutOverviewHelper.Awake();
            listeButtonMainTiles = layoutMainTiles.GetComponentsInChildren<ButtonLine>(false);

            layoutCustomGame.Init();

            layoutStoryGame.Awake();

            layoutLines.SetActive(true);

            storyModeOptions.SetActive(true);
            storyButton.SetActive(true);

            customModeOptions.SetActive(true);
            customButton.SetActive(false);

            descr.content.SetActive(true);

            startCapsule.Hide(false);
            backCapsule.Hide(false);

            // base.Awake is called here too, so resetting repeats the base startup work.
            base.Awake();
            baseInstance = this;

            VarG.modePause = false;

            if (customGameEstimator != null)
            {
                customGameEstimator.Awake();
            }
        }


        // ------------------------------------------------------
        // extended Init
        // ------------------------------------------------------

        /// <summary>
        /// Init children
        /// </summary>
        /// <param name="newMainMenuMode"></param>
        /// <param name="simpleReset"></param>
        protected override void SimpleInit_children(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            // With simpleReset true this whole layout block is skipped, but the background, bloc
            // initialisation, save-type selection, tile lines and text refresh below still run.
            if (!simpleReset)
            {
                // extended Init
                // MENU PAUSE sp?cifique

                SMoveMenuCam(newMainMenuMode);

                // parent
                layoutOverview_container.SetActive(newMainMenuMode == MenuBaseModes.overview);

                // The container is keyed on overview, while the helper is told whether the mode is
                // overview_portrait.
                layoutOverviewHelper.Init(newMainMenuMode == MenuBaseModes.overview_portrait);

                // Uses IsCustomMode with its default second argument, while the custom blocs right
                // below pass true.
                layoutCustomGame.Display(IsCustomMode(newMainMenuMode), newMainMenuMode);
                // pour empecher les action menu custom comme un layout de plus de cot? (ne pas faire de classe d?di?e a ?a ^^)

                layoutBlocsCustom.SetActive(IsCustomMode(newMainMenuMode, true));

                // In this hook the main tiles are visible only in main mode.
                layoutMainTiles.SetActive(newMainMenuMode == MenuBaseModes.main);

                // Without holidayMode the icon container is never touched here and keeps whatever
                // state it had.
                if (holidayMode)
                    holidayIconContainer.gameObject.SetActive(newMainMenuMode == MenuBaseModes.none);

                // Modes listed just above default share its branch with any unlisted mode, so
                // options, credits and an unknown mode all get the same layout.
                switch (newMainMenuMode)
                {
                    case MenuBaseModes.loadStoryGame:
                    case MenuBaseModes.loadCustomGame:
                    case MenuBaseModes.timeline:
                    case MenuBaseModes.agenda:
                        layoutGamesaves.Hide();
                        layoutStoryGame.Display(true, MenuBaseModes.main);
                        layoutLines.SetActive(true);

                        customButton.SetActive(true);
                        storyButton.SetActive(true);

                        storyModeOptions.SetActive(true);
                        customModeOptions.SetActive(true);

                        // Runs after storyButton and storyModeOptions were set active just above
                        // and turns both off again, so for these modes both end up hidden.
                        On_mainPAGE();

                        startCapsule.Hide(true);
                        backCapsule.Hide();

                        break;
                    case MenuBaseModes.main:
                        layoutGamesaves.Show();
                        layoutStoryGame.Display(false, MenuBaseModes.main);
                        layoutLines.SetActive(true);

                        startCapsule.Hide(false);
                        backCapsule.Hide(true);
                        break;
                    case MenuBaseModes.customGameConfig_startup:
                    case MenuBaseModes.customGameConfig_general:
                    case MenuBaseModes.customGameConfig_xanaLyoko:
                    case MenuBaseModes.customGameConfig_xanaEarth:
                        layoutGamesaves.Init();
                        layoutStoryGame.Display(true, MenuBaseModes.main);
                        layoutLines.SetActive(true);

                        customButton.SetActive(false);
                        customModeOptions.SetActive(false);

                        startCapsule.Hide();
                        backCapsule.Hide();
                        break;
                    case MenuBaseModes.storyMain:
                    case MenuBaseModes.trombinoscope:
                    case MenuBaseModes.vmapSkid:
                        layoutGamesaves.Hide();
                        layoutStoryGame.Display(true, MenuBaseModes.none);
                        layoutLines.SetActive(true);

                        customButton.SetActive(true);
                        storyButton.SetActive(false);

                        storyModeOptions.SetActive(true);
                        customModeOptions.SetActive(true);

                        // On_storyPAGE leaves storyButton hidden and re-activates
                        // storyModeOptions, which already holds true here.
                        On_storyPAGE();

                        startCapsule.Hide(true);
                        backCapsule.Hide();

                        break;
                    case MenuBaseModes.phone:
                        layoutGamesaves.Show();
                        layoutStoryGame.Display(false, MenuBaseModes.main);
                        layoutLines.SetActive(false);

                        customButton.SetActive(true);
                        customModeOptions.SetActive(false);

                        startCapsule.Hide();
                        backCapsule.Show();
                        break;

                    case MenuBaseModes.shuffleOptions:
                    case MenuBaseModes.options:
                    case MenuBaseModes.display:
                    case MenuBaseModes.mapping:
                    case MenuBaseModes.credits:
                    case MenuBaseModes.audio:
                    case MenuBaseModes.inventory:
                    default:
                        layoutGamesaves.Hide();
                        layoutStoryGame.Display(true, MenuBaseModes.none);
                        layoutLines.SetActive(false);

                        startCapsule.Hide(true);
                        backCapsule.Show();

                        break;
                }
            }

            // Runs on both full and simple resets, after the layout switch has settled.
            SetBackgroundPrevmenu_player(newMainMenuMode, simpleReset);


            // The overview mode only calls the helper's OnInit; every other mode re-initialises
            // each custom bloc, with the shared static ButtonBloc.idb reset to 0 first.
            if (newMainMenuMode == MenuBaseModes.overview)
                layoutOverviewHelper.OnInit();
            else
            {
                ButtonBloc.idb = 0;
                foreach (ButtonBloc bb in listeButtonBlocsCustom)
                {
                    bb.Initialiser(true);
                }
            }

            // The editor is shown in general mode only, and the challenge title is set for every
            // mode IsCustomMode(mode, true) accepts.
            if (IsCustomMode(newMainMenuMode, true))
            {
                layoutCustomGame.ShowCustomEditor(newMainMenuMode == MenuBaseModes.customGameConfig_general);
                layoutCustomGame.layoutChallenges.SetConfigTitle();
            }


            // ButtonBloc.idb is a static shared by all blocs and lines, so it is set to 1 here and
            // set again before the tile loop.
            ButtonBloc.idb = 1;
            if (newMainMenuMode == MenuBaseModes.storySaves || newMainMenuMode == MenuBaseModes.options || newMainMenuMode == MenuBaseModes.shuffle_2)
            {
                layoutStoryGame.RefreshButtonsIdle(newMainMenuMode);
            }
            // custom games
            else if (newMainMenuMode == MenuBaseModes.customGameConfig_saves
                     || newMainMenuMode == MenuBaseModes.loadCustomGame
                     || newMainMenuMode == MenuBaseModes.shuffle_1
                     || newMainMenuMode == MenuBaseModes.defi)
            {
                // shuffle_1 maps to custom_shuffle, defi to custom_challenge, and
                // customGameConfig_saves or loadCustomGame to custom_normal; the field keeps this
                // value into later calls.
                if (newMainMenuMode == MenuBaseModes.shuffle_1) selectedSaveType = SaveType.custom_shuffle;
                if (newMainMenuMode == MenuBaseModes.defi) selectedSaveType = SaveType.custom_challenge;
                // normal
                if (newMainMenuMode == MenuBaseModes.customGameConfig_saves) selectedSaveType = SaveType.custom_normal;
                if (newMainMenuMode == MenuBaseModes.loadCustomGame) selectedSaveType = SaveType.custom_normal;

                layoutGamesaves.InitButtons(selectedSaveType);
            }

            if (!simpleReset)
            {
                // Only on full init; the flags container is visible in display mode only.
                flagsContainer.SetActive(newMainMenuMode == MenuBaseModes.display);

                On_DisplayNewMenuMode(newMainMenuMode);
            }

            // Every main tile line is re-initialised with idb set to 1.
            ButtonBloc.idb = 1;
            foreach (ButtonLine bl in listeButtonMainTiles)
            {
                bl.Initialiser(true);
            }


            // Text settings of both layouts are refreshed last, after modes and save type are in
            // place.
            layoutCustomGame.RefreshTextSettings();
            layoutStoryGame.RefreshTextSettings();
        }

        public void MoveCam(MenuBaseModes _menuMod)
        {
            // Stops any running tween on the camera container first, so a quick second mode change
            // does not leave two moves fighting; the new move starts from wherever the camera
            // currently is.
            vcamContainer.transform.DOKill();
            if (_menuMod == MenuBaseModes.loadCustomGameAuto)
            {
                // Only loadCustomGameAuto goes to posCustom; every other mode goes to posStart,
                // and that move has snapping on, which rounds positions to whole units.
                vcamContainer.transform.DOMove(posCustom, vcamMoveSpeed);
            }
            else
            {
                vcamContainer.transform.DOMove(posStart, vcamMoveSpeed, true);
            }

        }

        // ------------------------------------------------------
        // reset
        // ------------------------------------------------------
        public void ResetWithPlaySound()
        {
            // Re-applies the current mode with simpleReset true, which skips the layout switches
            // in the child hooks.
            SimpleInit(currentMenuMode, true);
        }

        public void RefreshMenuMode()
        {
            // Re-triggers the current mode as a simple reset.
            On_newMenuMode(currentMenuMode, true);
        }

        public static void FauxCrash()
        {
            // The flag is set to 1 right after the popup is launched, so later calls show nothing
            // while it stays set.
            if (!SavedProfileOptions.crashWarning2_DisplayedOnce.ToBool())
            {
                PopupManager.On_LaunchPopup(TypePopup.error_menu, "dmap");
                SavedProfileOptions.crashWarning2_DisplayedOnce.SetValue(1);
            }
        }

        // ------------------------------------------------------
        // extended Init
        // ------------------------------------------------------

        /// <summary>
        /// Init children
        /// </summary>
        /// <param name="newMainMenuMode"></param>
        /// <param name="simpleReset"></param>
        protected override void On_newMenuMode_children(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            // extended Init
            // MENU PAUSE sp?cifique
            if (!simpleReset)
            {
                // In this hook the overview container follows portrait_overview and the helper is
                // told whether the mode is portrait_overview_hold.
                MoveCam(newMainMenuMode);

                // parent
                layoutOverview_container.SetActive(newMainMenuMode == MenuBaseModes.portrait_overview);

                layoutOverviewHelper.On_NewMenuMode(newMainMenuMode == MenuBaseModes.portrait_overview_hold);

                layoutCustomGame.Display(IsCustomMode(newMainMenuMode, false), newMainMenuMode);
                // pour empecher les action menu custom comme un layout de plus de cot? (ne pas faire de classe d?di?e a ?a ^^)


                layoutBlocsCustom.SetActive(IsCustomMode(newMainMenuMode, true));

                // Here the main tiles are visible only in mode none, and below the holiday icon is
                // visible only in main.
                layoutMainTiles.SetActive(newMainMenuMode == MenuBaseModes.none);

                if (holidayMode)
                    holidayIconContainer.gameObject.SetActive(newMainMenuMode == MenuBaseModes.main);

                switch (newMainMenuMode)
                {
                    case MenuBaseModes.loadStoryGame:
                    case MenuBaseModes.loadCustomGame:
                    case MenuBaseModes.timeline:
                    case MenuBaseModes.agenda:
                        // Save layouts use the mobile initialisation in this hook, and start
                        // capsules use Show instead of Hide.
                        layoutGamesaves.InitMobile();
                        layoutStoryGame.Display(true, MenuBaseModes.main);
                        layoutLines.SetActive(true);

                        customButton.SetActive(false);
                        storyButton.SetActive(false);

                        storyModeOptions.SetActive(false);
                        customModeOptions.SetActive(true);

                        // On_mainPAGE sets storyButton and storyModeOptions inactive, which
                        // matches what was set just above.
                        On_mainPAGE();

                        startCapsule.Show(true);
                        backCapsule.Hide();
                        break;
                    case MenuBaseModes.main:
                        layoutGamesaves.Show();
                        layoutStoryGame.Display(false, MenuBaseModes.none);
                        layoutLines.SetActive(true);

                        startCapsule.Hide(true);
                        backCapsule.Show(true);
                        break;
                    case MenuBaseModes.customGameConfig_startup:
                    case MenuBaseModes.customGameConfig_general:
                    case MenuBaseModes.customGameConfig_xanaLyoko:
                    case MenuBaseModes.customGameConfig_xanaEarth:
                        layoutGamesaves.InitMobile();
                        layoutStoryGame.Display(true, MenuBaseModes.main);
                        layoutLines.SetActive(true);

                        customButton.SetActive(true);
                        customModeOptions.SetActive(true);

                        startCapsule.Show();
                        backCapsule.Hide();
                        break;
                    case MenuBaseModes.storyMain:
                    case MenuBaseModes.trombinoscope:
                    case MenuBaseModes.vmapSkid:
                        layoutGamesaves.Hide();
                        layoutStoryGame.Display(true, MenuBaseModes.none);
                        layoutLines.SetActive(false);

                        customButton.SetActive(false);
                        storyButton.SetActive(true);

                        storyModeOptions.SetActive(false);
                        customModeOptions.SetActive(true);

                        // On_storyPAGE hides storyButton again and activates storyModeOptions,
                        // overriding the values set a few lines above.
                        On_storyPAGE();

                        startCapsule.Show(false);
                        backCapsule.Hide();
                        break;
                    case MenuBaseModes.phone:
                        layoutGamesaves.Show();
                        layoutStoryGame.Display(true, MenuBaseModes.main);
                        layoutLines.SetActive(false);

                        customButton.SetActive(true);

                        customModeOptions.SetActive(true);

                        startCapsule.Hide();
                        backCapsule.Show();
                        break;
                    case MenuBaseModes.shuffleOptions:
                    case MenuBaseModes.options:
                    case MenuBaseModes.display:
                    case MenuBaseModes.mapping:
                    case MenuBaseModes.credits:
                    case MenuBaseModes.audio:
                    case MenuBaseModes.inventory:
                    default:
                        layoutGamesaves.Hide();
                        layoutStoryGame.Display(false, MenuBaseModes.none);
                        layoutLines.SetActive(true);

                        startCapsule.Hide(true);
                        backCapsule.Hide();
                        break;
                }
            }
            // parent
            SetBackgroundAnimationFree_player(newMainMenuMode, simpleReset);


            // Overview check uses portrait_overview; otherwise custom blocs are initialised with
            // idb set to 1, the reverse of SimpleInit_children.
            if (newMainMenuMode == MenuBaseModes.portrait_overview)
                layoutOverviewHelper.OnInit();
            else
            {
                ButtonBloc.idb = 1;
                foreach (ButtonBloc bb in listeButtonBlocsCustom)
                {
                    bb.Initialiser(true);
                }
            }

            if (IsCustomMode(newMainMenuMode, true))
            {
                layoutCustomGame.ShowCustomEditor(newMainMenuMode == MenuBaseModes.customGameConfig_general);
                layoutCustomGame.layoutChallenges.SetConfigTitle();
            }


            // idb is 0 for the story refresh, save-type selection and tile lines below.
            ButtonBloc.idb = 0;
            // main, storyMain and loadStoryGame refresh the story layout's buttons; the else
            // branch below handles save lists.
            if (newMainMenuMode == MenuBaseModes.storyMain || newMainMenuMode == MenuBaseModes.main || newMainMenuMode == MenuBaseModes.loadStoryGame)
            {
                layoutStoryGame.OnButtonActiveUpdated(newMainMenuMode);
            }
            // Saves
            else if (newMainMenuMode == MenuBaseModes.loadCustomGame
                     || newMainMenuMode == MenuBaseModes.none
                     || newMainMenuMode == MenuBaseModes.storySaves
                     || newMainMenuMode == MenuBaseModes.loadStoryGameAuto)
            {
                // normal
                if (newMainMenuMode == MenuBaseModes.loadCustomGame) selectedSaveType = SaveType.custom_normal;
                if (newMainMenuMode == MenuBaseModes.storySaves) selectedSaveType = SaveType.story_save;
                if (newMainMenuMode == MenuBaseModes.loadStoryGame) selectedSaveType = SaveType.story_save;
                if (newMainMenuMode == MenuBaseModes.storySaves) selectedSaveType = SaveType.story_new;

                // loadCustomGame yields custom_normal; for storySaves the last matching assignment
                // wins and leaves story_new; none and loadStoryGameAuto keep the previous
                // selectedSaveType.
                layoutGamesaves.InitButtonsMobile(selectedSaveType);
            }

            if (!simpleReset)
            {
                // Flags container is shown only in options mode in this hook.
                flagsContainer.SetActive(newMainMenuMode == MenuBaseModes.options);

                On_DisplayNewMenuMode(newMainMenuMode);
            }

            ButtonBloc.idb = 0;
            foreach (ButtonLine bl in listeButtonMainTiles)
            {
                // Tile lines are initialised with false here, where the other two hooks pass true.
                bl.Initialiser(false);
            }


            // Button states of both layouts are updated after modes and save type are settled.
            layoutCustomGame.OnButtonActiveUpdated();
            layoutStoryGame.OnButtonActiveUpdated();
            // MENU PAUSE
        }

        /// <summary>
        /// Same sequence as the other two hooks but with its own mode-to-layout table, with
        /// IsCustomMode(mode, false) for the custom blocs, and with the story layout's tabs
        /// re-initialised at the end.
        /// </summary>
        protected override void Refresh_children(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            if (!simpleReset)
            {
                // Camera move happens first, before any visibility changes.
                MoveCam(newMainMenuMode);

                // parent
                layoutOverview_container.SetActive(newMainMenuMode == MenuBaseModes.overview);

                layoutOverviewHelper.Init(newMainMenuMode == MenuBaseModes.overview_portrait);

                layoutCustomGame.Display(IsCustomMode(newMainMenuMode, false), newMainMenuMode);

                // Blocs here use IsCustomMode(mode, false), while the editor check further down
                // uses true.
                layoutBlocsCustom.SetActive(IsCustomMode(newMainMenuMode, false));

                layoutMainTiles.SetActive(newMainMenuMode == MenuBaseModes.none);

                if (holidayMode)
                    holidayIconContainer.gameObject.SetActive(newMainMenuMode == MenuBaseModes.none);

                switch (newMainMenuMode)
                {
                    case MenuBaseModes.loadStoryGame:
                    case MenuBaseModes.loadCustomGame:
                    case MenuBaseModes.timeline:
                    case MenuBaseModes.agenda:
                        layoutGamesaves.Show();
                        layoutStoryGame.Display(false, MenuBaseModes.main);
                        layoutLines.SetActive(false);

                        customButton.SetActive(true);
                        storyButton.SetActive(false);

                        storyModeOptions.SetActive(true);
                        customModeOptions.SetActive(false);

                        On_mainPAGE();

                        startCapsule.Show(false);
                        backCapsule.Hide();
                        break;
                    case MenuBaseModes.main:
                        layoutGamesaves.Show();
                        layoutStoryGame.Display(false, MenuBaseModes.none);
                        layoutLines.SetActive(false);

                        startCapsule.Hide(false);
                        backCapsule.Show(true);
                        break;
                    case MenuBaseModes.customGameConfig_startup:
                    case MenuBaseModes.customGameConfig_general:
                    case MenuBaseModes.customGameConfig_xanaLyoko:
                    case MenuBaseModes.customGameConfig_xanaEarth:
                        layoutGamesaves.InitMobile();
                        layoutStoryGame.Display(true, MenuBaseModes.none);
                        layoutLines.SetActive(false);

                        customButton.SetActive(false);
                        customModeOptions.SetActive(false);

                        startCapsule.Hide();
                        backCapsule.Hide();
                        break;
                    case MenuBaseModes.storyMain:
                    case MenuBaseModes.trombinoscope:
                    case MenuBaseModes.vmapSkid:
                        layoutGamesaves.Hide();
                        layoutStoryGame.Display(true, MenuBaseModes.main);
                        layoutLines.SetActive(true);

                        customButton.SetActive(true);
                        storyButton.SetActive(true);

                        storyModeOptions.SetActive(true);
                        customModeOptions.SetActive(false);

                        // Calls BackOnBaseDESCR instead of On_storyPAGE, so storyButton and
                        // storyModeOptions keep the true values set just above.
                        BackOnBaseDESCR();

                        startCapsule.Hide(true);
                        backCapsule.Hide();
                        break;
                    case MenuBaseModes.phone:
                        layoutGamesaves.Hide();
                        layoutStoryGame.Display(false, MenuBaseModes.none);
                        layoutLines.SetActive(false);

                        customButton.SetActive(true);
                        customModeOptions.SetActive(false);

                        startCapsule.Hide();
                        backCapsule.Show();
                        break;
                    case MenuBaseModes.shuffleOptions:
                    case MenuBaseModes.options:
                    case MenuBaseModes.display:
                    case MenuBaseModes.mapping:
                    case MenuBaseModes.credits:
                    case MenuBaseModes.audio:
                    case MenuBaseModes.inventory:
                    default:
                        layoutGamesaves.Hide();
                        layoutStoryGame.Display(false, MenuBaseModes.main);
                        layoutLines.SetActive(false);

                        startCapsule.Hide(true);
                        backCapsule.Show();
                        break;
                }
            }
            // parent
            SetBackgroundPrevmenu_player(newMainMenuMode, simpleReset);


            // idb is 0 for bloc initialisation here and 1 for the save selection below.
            if (newMainMenuMode == MenuBaseModes.portrait_overview)
                layoutOverviewHelper.OnInit();
            else
            {
                ButtonBloc.idb = 0;
                foreach (ButtonBloc bb in listeButtonBlocsCustom)
                {
                    bb.Initialiser(true);
                }
            }

            if (IsCustomMode(newMainMenuMode, true))
            {
                layoutCustomGame.ShowCustomEditor(newMainMenuMode == MenuBaseModes.customGameConfig_general);
                layoutCustomGame.layoutChallenges.SetConfigTitle();
            }


            ButtonBloc.idb = 1;
            // storyMain, shuffleOptions and loadStoryGame refresh idle story buttons instead of
            // changing the save type.
            if (newMainMenuMode == MenuBaseModes.storyMain || newMainMenuMode == MenuBaseModes.shuffleOptions || newMainMenuMode == MenuBaseModes.loadStoryGame)
            {
                layoutStoryGame.RefreshButtonsIdle(newMainMenuMode);
            }
            // Saves
            else if (newMainMenuMode == MenuBaseModes.loadCustomGame
                     || newMainMenuMode == MenuBaseModes.none
                     || newMainMenuMode == MenuBaseModes.storySaves
                     || newMainMenuMode == MenuBaseModes.loadStoryGameAuto)
            {
                if (newMainMenuMode == MenuBaseModes.loadCustomGame) selectedSaveType = SaveType.custom_normal;
                if (newMainMenuMode == MenuBaseModes.none) selectedSaveType = SaveType.custom_normal;
                if (newMainMenuMode == MenuBaseModes.none) selectedSaveType = SaveType.story_save;
                if (newMainMenuMode == MenuBaseModes.storySaves) selectedSaveType = SaveType.custom_normal;

                // Tracing the assignments: loadCustomGame and storySaves give custom_normal, none
                // ends as story_save because the later assignment wins, and loadStoryGameAuto
                // keeps the previous value.
                layoutGamesaves.InitButtons(selectedSaveType);
            }

            if (!simpleReset)
            {
                // Here the flags container is shown only in customGameConfig_general.
                flagsContainer.SetActive(newMainMenuMode == MenuBaseModes.customGameConfig_general);

                On_DisplayNewMenuMode(newMainMenuMode);
            }

            ButtonBloc.idb = 0;
            foreach (ButtonLine bl in listeButtonMainTiles)
            {
                bl.Initialiser(true);
            }


            layoutCustomGame.RefreshTextSettings();
            // Tabs are re-initialised here instead of refreshing story text settings.
            layoutStoryGame.InitTabs();
        }

        public void On_mainPAGE()
        {
            storyButton.SetActive(false);
            storyModeOptions.SetActive(false);
            bool _b = true;
            // activeSelf is read right after SetActive, so the continue button copies the new
            // button: both are shown while chapter 1 is not in the completed list and both are
            // hidden once it is.
            storyNewBtn.gameObject.SetActive(!SavedProfileOptions.IsChInCompletedList(1));
            storyContinueBtn.gameObject.SetActive(storyNewBtn.activeSelf == _b);
        }

        public void On_storyPAGE()
        {
            storyButton.SetActive(false);
            storyModeOptions.SetActive(true);
            bool _b = true;
            // The new button is shown once chapter 1 is completed and the continue button takes
            // the opposite state, so exactly one of them is visible.
            storyNewBtn.gameObject.SetActive(SavedProfileOptions.IsChInCompletedList(1) == _b);
            storyContinueBtn.gameObject.SetActive(!storyNewBtn.activeSelf);

        }

        public void On_storyNewPAGE()
        {
            storyButton.SetActive(false);
            storyModeOptions.SetActive(true);
            bool _b = true;
            // Same button logic as On_mainPAGE, but story options stay visible.
            storyNewBtn.gameObject.SetActive(!SavedProfileOptions.IsChInCompletedList(1));
            storyContinueBtn.gameObject.SetActive(storyNewBtn.activeSelf == _b);
        }

        public void ShowCustomButton()
        {
            // Shows the custom button together with its options panel.
            customButton.SetActive(true);
            customModeOptions.SetActive(true);
        }

        public void ShowStoryButton()
        {
            storyButton.SetActive(true);
            storyModeOptions.SetActive(true);
        }

        //------------
        // ON LAUNCH STORY
        // loader
        public IEnumerator LaunchScene()
            {
            // Opens the loader before any state is changed, so the setup below happens behind it.
            LoaderManager.On_FireLoader(true);

            // Current and last scene are both set to episode_1 before InitSavableData runs.
            VarG.currentLY = (int)chap.episode_1;
            VarG.idLastScene = (int)chap.episode_1;
            VarG.InitSavableData();
            // Active player and vehicle profiles come from the story-mode profile options.
            DataPlayer.playerSwap = SavedProfileOptions.storyModePO_playerActive.profile;
            DataPlayerVehicule.playerVehiculeSwap = SavedProfileOptions.storyModePO_playerVehiculeActive.profile;
            DataProfilDressing.On_Init_AccordingToMana();
            ZoneCLSetter.On_SetDataClPlayer(); // ZONE SetMana Start scene


            // The profile is looked up by the active save data type, and its catalog id is written
            // into the current options.
            SavedProfile _sp = SavingManager.GetSaveFromData(SavedProfileOptions.storyModePO_activeSaveDataType);

            GameAssets.currentOptions = _sp.storyModePO;
            // USEFUL WHEN loading another save

            SavedProfileOptions.currentSavedOptions.table.idSaveCatalog = (int)SavedProfileOptions.storyModePO_activeSaveDataType;

            // Flags a story start before the chapter fields are rewritten.
            VarG.startStoryMode = 1;

            {
                // The previous active chapter is stored as done before chapterActive is reset;
                // swapping these lines would record episode_1 as done instead.
                _sp.storyModePO.chapterDone = _sp.storyModePO.chapterActive;

                _sp.storyModePO.chapterActive = (int)chap.episode_1;
                _sp.storyModePO.chapterLaunched = (int)chap.episode_1;

                _sp.storyModePO.idLastScene = (int)chap.episode_1;

                // All three unlock ids are zeroed and then passed on, so unlock data starts from
                // zero.
                GameAssets.currentOptions.unlockIdKadt = 0;
                GameAssets.currentOptions.unlockIdDevice = 0;
                GameAssets.currentOptions.unlockIdZone = 0;
                // DATA UNLOCK
                UnlockData.On_InitUnlockDatasActive(GameAssets.currentOptions.unlockIdKadt, GameAssets.currentOptions.unlockIdDevice, GameAssets.currentOptions.unlockIdZone);

                // durancy
                _sp.storyModePO.story_credit = VarG.defaultCredit;
                // initialized receives chapterDone, which now holds the chapter active before this
                // launch.
                SavedProfileOptions.currentSavedOptions.table.initialized.SetValue(_sp.storyModePO.chapterDone);

            }
            // saving
            if (SavedProfileOptions.currentSavedOptions.table.creatable == 1)
            {
                // Saves only when the creatable flag equals 1; otherwise the reset state is not
                // written.
                ProfileHelper.SaveProfile(VarG.allowAutoSaveStory);
            }

            // Hands BattleController.instance to the auto-assign step before the wait.
            On_AutoAssignScriptableEditor(BattleController.instance);

            // wait some time
            yield return new WaitForSecondsRealtime(2f);

            // WaitForSecondsRealtime ignores Time.timeScale, so the two-second wait above still
            // ends while the game is paused; the pause is lifted only afterwards, right before the
            // scene load.
            GameSceneManager.TogglePauseGame(false);

            GameSceneManager.LoadStoryScene(chap.episode_1, false, true);
            // Waits one frame after requesting the load, then the coroutine ends.
            yield return null;
        }
        // /ON Lauch STORY
        //--------------------


        private void On_backAny()
        {
            base.On_backAny();
        }
    }
}
