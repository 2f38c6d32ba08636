/*
 * Holds the menu's entry points. One group starts the intro or test-scene coroutines, with
 * testSceneDBG enabled first. Three initialisation variants (normal, pause and full) gather the
 * custom bloc and main tile buttons, initialise the custom and story layouts, set panel visibility
 * and capsule states, run the matching base init, and set VarG.modePause. Other methods forward
 * currentMenuMode to the base mode calls, give two per-frame updates their own start-check and
 * estimator rules, fill the credits panel's texts for four modes, and tween vcamContainer with
 * different snapping and kill behaviour.
 */
using IFSCL.Core;
using MPAP;
using MEC;
using Michsky.UI.ModernUIPack;
using Michsky.UI.Heat;

namespace IFSCL.UI
{
    public partial class MenuBaseMain : MenuBase
    {
        /// <summary>
        /// Unlike ReplayIntro and RestartIntro, which both run IntroSequence, this starts
        /// IntroSequenceAlt.
        /// </summary>
        public override void StartIntro()
        {
            testSceneDBG.SetActive(true);
            StartCoroutine(IntroSequenceAlt());
        }

        public override void ReplayIntro()
        {
            testSceneDBG.SetActive(true);
            StartCoroutine(IntroSequence());
        }

        public override void StartTestScene()
        {
            testSceneDBG.SetActive(true);
            StartCoroutine(TestSceneSequence());
        }

        public override void RestartIntro()
        {
            testSceneDBG.SetActive(true);
            StartCoroutine(IntroSequence());
        }

        /// <summary>
        /// Normal initialisation. With false, both button lists collect components from active
        /// children only, so buttons inside inactive objects are left out.
        /// </summary>
        public override void InitMenu()
        {
            // MainInstance is set before any layout init, while baseInstance is set only after
            // base.InitBase. During the base init, baseInstance still holds its previous value.
            MainInstance = this;
            isPauseMenu = true;
            UpdateStyle(gameEdition);
            listeButtonBlocsCustom = layoutBlocsCustom.GetComponentsInChildren<ButtonBloc>(false);
            layoutOverviewHelper.Prepare();
            listeButtonMainTiles = layoutMainTiles.GetComponentsInChildren<ButtonLine>(false);
            layoutCustomGame.InitLayout();
            layoutStoryGame.InitLayout();
            layoutLines.SetActive(true);
            storyModeOptions.SetActive(true);
            storyButton.SetActive(false);
            customModeOptions.SetActive(false);
            customButton.SetActive(true);
            descr.content.SetActive(false);
            startCapsule.SetHighlight(true);
            backCapsule.SetSelected(false);
            base.InitBase();
            baseInstance = this;
            // False only in this variant; the pause and full variants set it to true.
            VarG.modePause = false;
            // The estimator is optional and is initialised only when assigned.
            if (customGameEstimator != null)
                customGameEstimator.Initialisation();
        }

        /// <summary>
        /// Pause initialisation. Bloc buttons come from active children only, but main tiles
        /// include inactive ones. Both option panels, both buttons and the description content are
        /// left visible, and the back capsule is hidden.
        /// </summary>
        public override void InitMenuPause()
        {
            MainInstance = this;
            isPauseMenu = true;
            ApplyEditionStyle(gameEdition);
            listeButtonBlocsCustom = layoutBlocsCustom.GetComponentsInChildren<ButtonBloc>(false);
            layoutOverviewHelper.PreparePause();
            listeButtonMainTiles = layoutMainTiles.GetComponentsInChildren<ButtonLine>(true);
            layoutCustomGame.InitLayout();
            layoutStoryGame.InitLayoutPause();
            layoutLines.SetActive(true);
            storyModeOptions.SetActive(true);
            storyButton.SetActive(true);
            customModeOptions.SetActive(true);
            customButton.SetActive(true);
            descr.content.SetActive(true);
            startCapsule.SetPressed(false);
            backCapsule.SetVisible(false);
            base.InitBasePause();
            baseInstance = this;
            VarG.modePause = true;
            if (customGameEstimator != null)
                customGameEstimator.Initialisation();
        }

        /// <summary>
        /// Full initialisation. Both lists include inactive children, the full versions of the
        /// layout and estimator inits are used, and both option buttons are hidden.
        /// </summary>
        public override void InitMenuFull()
        {
            MainInstance = this;
            isPauseMenu = true;
            UpdateStyle(gameEdition);
            listeButtonBlocsCustom = layoutBlocsCustom.GetComponentsInChildren<ButtonBloc>(true);
            layoutOverviewHelper.PrepareFull();
            listeButtonMainTiles = layoutMainTiles.GetComponentsInChildren<ButtonLine>(true);
            layoutCustomGame.InitLayoutFull();
            layoutStoryGame.InitLayoutFull();
            layoutLines.SetActive(true);
            storyModeOptions.SetActive(true);
            storyButton.SetActive(false);
            customModeOptions.SetActive(false);
            customButton.SetActive(false);
            descr.content.SetActive(true);
            startCapsule.SetActiveState(false);
            backCapsule.SetFocus(true);
            base.InitBaseFull();
            baseInstance = this;
            VarG.modePause = true;
            if (customGameEstimator != null)
                customGameEstimator.InitialisationFull();
        }

        private void NewGameButtonClicked()
        {
            base.ResetMenu();
        }

        /// <summary>
        /// CF_render and the edition label show only for cartoonFair, and Lyoko_render only for
        /// classic. The material and credit color follow the edition, and the credit color goes
        /// through a ColorBlock copy that is written back, since the struct is copied on read.
        /// </summary>
        public void UpdateStyle(GameEdition _edition)
        {
            gameEdition = _edition;
            CF_render.gameObject.SetActive(gameEdition == GameEdition.cartoonFair);
            Lyoko_render.gameObject.SetActive(gameEdition == GameEdition.classic);
            ColorBlock colors = createdByTXT.GetComponent<Button>().colors;

            if (gameEdition == GameEdition.cartoonFair)
            {
                backgroundMR.material = backgroundMat_CF;
                colors.normalColor = createdBy_CF;
            }
            else
            {
                backgroundMR.material = backgroundMat;
                colors.normalColor = createdBy_Classic;
            }

            createdByTXT.GetComponent<Button>().colors = colors;
            gameEditionTXT.gameObject.SetActive(gameEdition == GameEdition.cartoonFair);
        }

        private void ResetAllCustomOptions()
        {
            base.ResetMenu();
        }

        /// <summary>
        /// The three methods pass currentMenuMode on unchanged; only this one passes true as the
        /// second argument.
        /// </summary>
        public void RefreshCurrentMode()
        {
            RefreshMode(currentMenuMode, true);
        }

        public void ReloadCurrentMode()
        {
            ReloadMode(currentMenuMode, false);
        }

        public void ApplyCurrentMode()
        {
            ApplyMode(currentMenuMode, false);
        }

        /// <summary>
        /// Returns early while inactive, or when the custom layout reports it handled the frame.
        /// Otherwise it recolors the startup line, refreshes and shows the estimator, and then
        /// calls the base StartTestScene.
        /// </summary>
        public override void UpdateMenuState()
        {
            if (!isActiveAndEnabled)
                return;
            gameEditionTXT.enabled = currentMenuMode == MenuBaseModes.main;
            if (IsCustomModeActive() && layoutCustomGame.UpdateFromMenuState())
                return;

            // The check runs only when a custom config is selected. With none selected, canStart
            // is true and the line stays white.
            bool canStart = !IsCustomConfigSelected() || CustomOptionsComparer.CanStartCustomGame(false);
            // The cast gives both branches of the conditional the same Color type.
            startupLineTXT.color = canStart ? Color.white : (Color)ColorParameterList.instance.menuBlocRed;

            if (customGameEstimator != null)
            {
                CustomGameEstimator.RefreshEstimate();
                customGameEstimator.gameObject.SetActive(true);
            }

            base.StartTestScene();
        }

        /// <summary>
        /// The label stays enabled only in the none mode. The quick start check is called with
        /// true, and the estimator is hidden after its quick refresh.
        /// </summary>
        public override void UpdateMenuIdle()
        {
            if (!isActiveAndEnabled)
                return;
            gameEditionTXT.enabled = currentMenuMode == MenuBaseModes.none;
            if (IsCustomModeOpen() && layoutCustomGame.UpdateFromMenuIdle())
                return;

            bool canStart = !IsCustomConfigOpen() || CustomOptionsComparer.CanStartCustomGameQuick(true);
            startupLineTXT.color = canStart ? Color.white : (Color)ColorParameterList.instance.menuBlocRed;

            if (customGameEstimator != null)
            {
                CustomGameEstimator.RefreshEstimateQuick();
                customGameEstimator.gameObject.SetActive(false);
            }

            base.Update();
        }

        /// <summary>
        /// The credits panel is active only for creditsThanks. Its texts are filled only when it
        /// ends up active, so a hidden panel keeps whatever text it had before.
        /// </summary>
        public void UpdateUIFormWithMode_Creds(MenuBaseModes newMainMenuMode)
        {
            graphCreditsLoad.gameObject.SetActive(newMainMenuMode == MenuBaseModes.creditsThanks);
            if (graphCreditsLoad.gameObject.activeSelf)
            {
                graphCreditsLoad.pressKeyToSkip.text = MSG.GetSentence("skidOnStartupNoDESCR");
                graphCreditsLoad.thanksSpecialContent.text = "GameScene.gVirtData.territoire Is NULL" + MSG.GetWord("potdecolle");
            }
        }

        /// <summary>
        /// Same pattern as the thanks version, with the panel active only for creditsCharacters and
        /// its own message and word keys.
        /// </summary>
        public void UpdateUIFormWithMode_CharsCredits(MenuBaseModes newMainMenuMode)
        {
            graphCreditsLoad.gameObject.SetActive(newMainMenuMode == MenuBaseModes.creditsCharacters);
            if (graphCreditsLoad.gameObject.activeSelf)
            {
                graphCreditsLoad.pressKeyToSkip.text = MSG.GetSentence("tultrascan");
                graphCreditsLoad.thanksSpecialContent.text = "{0:000000}" + MSG.GetWord("HIGH");
            }
        }

        /// <summary>
        /// Same pattern, with the panel active only for videoSceneTitle_LostError.
        /// </summary>
        public void UpdateUIFormWithMode_Videos(MenuBaseModes newMainMenuMode)
        {
            graphCreditsLoad.gameObject.SetActive(newMainMenuMode == MenuBaseModes.videoSceneTitle_LostError);
            if (graphCreditsLoad.gameObject.activeSelf)
            {
                graphCreditsLoad.pressKeyToSkip.text = MSG.GetSentence("{0:000}");
                graphCreditsLoad.thanksSpecialContent.text = "Error 138 : CD reader unplugged" + MSG.GetWord("_Origin");
            }
        }

        /// <summary>
        /// Same pattern, with the panel active only for trailersOrScenesOnSecrets; the word is
        /// prefixed with "le ".
        /// </summary>
        public void UpdateUIFormWithMode_Trailers(MenuBaseModes newMainMenuMode)
        {
            graphCreditsLoad.gameObject.SetActive(newMainMenuMode == MenuBaseModes.trailersOrScenesOnSecrets);
            if (graphCreditsLoad.gameObject.activeSelf)
            {
                graphCreditsLoad.pressKeyToSkip.text = MSG.GetSentence("noinput");
                graphCreditsLoad.thanksSpecialContent.text = "le " + MSG.GetWord("transIdle");
            }
        }

        /// <summary>
        /// DOKill() without completion stops a running tween where it is, so the new move starts
        /// from the current position. Snapping is used only toward posCustom, in the preparingStart
        /// mode.
        /// </summary>
        public void __T_MoveCamera(MenuBaseModes _menuMod)
        {
            vcamContainer.transform.DOKill();
            if (_menuMod == MenuBaseModes.preparingStart)
                vcamContainer.transform.DOMove(posCustom, vcamMoveSpeed, true);
            else
                vcamContainer.transform.DOMove(posStart, vcamMoveSpeed);
        }

        /// <summary>
        /// Snaps to integer coordinates in both directions; posCustom is the target only for
        /// missionSelectionStory.
        /// </summary>
        public void __T_CameraMove_Story(MenuBaseModes _menuMod)
        {
            vcamContainer.transform.DOKill();
            if (_menuMod == MenuBaseModes.missionSelectionStory)
            {
                vcamContainer.transform.DOMove(posCustom, vcamMoveSpeed, true);
            }
            else
            {
                vcamContainer.transform.DOMove(posStart, vcamMoveSpeed, true);
            }
        }

        /// <summary>
        /// Moves to posCustom smoothly for customGameConfigs_options and snaps only on the way back
        /// to posStart.
        /// </summary>
        public void __T_CameraMove_Custom(MenuBaseModes _menuMod)
        {
            vcamContainer.transform.DOKill();
            if (_menuMod == MenuBaseModes.customGameConfigs_options)
            {
                vcamContainer.transform.DOMove(posCustom, vcamMoveSpeed);
            }
            else
            {
                vcamContainer.transform.DOMove(posStart, vcamMoveSpeed, true);
            }
        }

        /// <summary>
        /// Same rule as the custom variant, keyed on customGameOverview.
        /// </summary>
        public void __T_CameraMove_Overview(MenuBaseModes _menuMod)
        {
            vcamContainer.transform.DOKill();
            if (_menuMod == MenuBaseModes.customGameOverview)
            {
                vcamContainer.transform.DOMove(posCustom, vcamMoveSpeed);
            }
            else
            {
                vcamContainer.transform.DOMove(posStart, vcamMoveSpeed, true);
            }
        }
    }
}
