/*
 * Drives the visible state of the main menu. Pointer and completion handlers show or hide the
 * story and custom option panels and their buttons. A family of style methods stores a GameEdition
 * in gameEdition and uses it to choose which of CF_render and Lyoko_render is shown, the
 * background material, the credit button's normal color and the edition label. Update recolors the
 * startup line each frame according to whether a custom game can start, and the camera method
 * tweens vcamContainer between posStart and posCustom.
 */
using DG.Tweening;
using IFSCL.Save;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Image = UnityEngine.UI.Image;

namespace IFSCL.UI
{
    public partial class MenuBaseMain : MenuBase
    {
        [HideInInspector] public static Sprite[] cerclePicture_sp;
        [HideInInspector] public static Sprite[] cercleMiniaturesGames_sp;
        public TextMeshProUGUI startupLineTXT;

        /// <summary>
        /// Static handle to the menu; the InitMenu variants assign it first, so it points at
        /// whichever instance was initialised most recently.
        /// </summary>
        public static MenuBaseMain MainInstance;
        public MenuCredits graphCreditsLoad;
        public CustomGameEstimator customGameEstimator;
        public GameObject storyNewBtn;
        public GameObject storyContinueBtn;

        public ButtonBloc[] listeButtonBlocsCustom;
        public ButtonLine[] listeButtonMainTiles;
        public LayoutOverviewHelper layoutOverviewHelper;
        public GameObject layoutMainTiles;
        public GameObject layoutBlocsCustom;
        public GameObject layoutOverview_container;

        public LayoutCustomGame layoutCustomGame;
        public LayoutStoryGame layoutStoryGame;
        public LayoutGamesaves layoutGamesaves;

        public GameObject storyModeOptions;
        public GameObject customModeOptions;
        public GameObject storyButton;
        public GameObject customButton;

        public GameObject MainMenu3D;
        public SaveType selectedSaveType;

        public GameObject holidayIconContainer;
        public GameObject testSceneDBG;
        public GameObject vcamContainer;
        public Vector3 posStart;
        public Vector3 posCustom;
        public BtnCapsule startCapsule;
        public BtnCapsule backCapsule;

        public GameObject CF_render;
        public GameObject Lyoko_render;
        public SpriteRenderer backgroundMR;
        public Material backgroundMat_CF;
        public GameEdition gameEdition;
        /// <summary>
        /// Passed to DOMove as the tween duration in seconds, so a larger value makes the camera
        /// move slower.
        /// </summary>
        public float vcamMoveSpeed = 1f;
        public TextMeshProUGUI gameEditionTXT;
        public TextMeshProUGUI createdByTXT;
        public Color32 createdBy_Classic;
        public Color32 createdBy_CF;
        public bool holidayMode;








        /// <summary>
        /// The new-game button is shown only while chapter 0 is not in the completed list, and
        /// continue copies the new button's activeSelf. Both therefore appear or hide together:
        /// with chapter 0 completed, both are hidden.
        /// </summary>
        public void UpdateStoryOptions()
        {
            bool canHaveNewGame = !SavedProfileOptions.IsChInCompletedList(0);

            storyButton.SetActive(true);
            storyModeOptions.SetActive(true);

            storyNewBtn.gameObject.SetActive(canHaveNewGame);
            // activeSelf already reflects the SetActive call just above, so this line copies the
            // value set on the line before it.
            storyContinueBtn.gameObject.SetActive(storyNewBtn.activeSelf);
        }

        /// <summary>
        /// Opposite rule to UpdateStoryOptions: new-game shows only once chapter 0 is completed,
        /// and continue takes the negation, so exactly one of the two buttons is visible.
        /// </summary>
        public void UpdateStoryOptions_Completed()
        {
            bool isCompleted = SavedProfileOptions.IsChInCompletedList(0);

            storyButton.SetActive(true);
            storyModeOptions.SetActive(true);

            storyNewBtn.gameObject.SetActive(isCompleted);
            storyContinueBtn.gameObject.SetActive(!storyNewBtn.activeSelf);
        }

        /// <summary>
        /// Collapses the options panel but keeps the story button. Both inner buttons follow the
        /// completion flag, so they are hidden or shown together.
        /// </summary>
        public void HideStoryOptions()
        {
            bool isCompleted = SavedProfileOptions.IsChInCompletedList(0);

            storyButton.SetActive(true);
            storyModeOptions.SetActive(false);

            storyNewBtn.gameObject.SetActive(isCompleted);
            storyContinueBtn.gameObject.SetActive(storyNewBtn.activeSelf);
        }

        public void StoryOptions_OnPointerExit()
        {
            storyButton.SetActive(true);
            storyModeOptions.SetActive(false);
        }

        /// <summary>
        /// Enter and exit swap the custom button and its options panel, so only one of the two is
        /// visible at a time.
        /// </summary>
        public void CustomOptions_OnPointerEnter()
        {
            customButton.SetActive(false);
            customModeOptions.SetActive(true);
        }

        public void CustomOptions_OnPointerExit()
        {
            customButton.SetActive(true);
            customModeOptions.SetActive(false);
        }




        /// <summary>
        /// Re-runs Initialisation for the mode already current, with false as the second argument,
        /// instead of changing mode.
        /// </summary>
        public void ResetAllStoryOptions()
        {
            Initialisation(currentMenuMode, false);
        }



        
        /// <summary>
        /// Applies the edition look and moves no transform. CF_render and the edition label show
        /// only for cartoonFair, and Lyoko_render only for classic.
        /// </summary>
        public void MoveCamera(GameEdition _edition)
        {
            gameEdition = _edition;
            CF_render.gameObject.SetActive(gameEdition == GameEdition.cartoonFair);
            Lyoko_render.gameObject.SetActive(gameEdition == GameEdition.classic);
            // ColorBlock is a struct, so this is a copy. The edit takes effect only because the
            // copy is assigned back to the Button at the end.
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

        /// <summary>
        /// Both renders follow the same flag: classic shows both, cartoonFair hides both. The
        /// material, credit color and label still follow the edition as in MoveCamera.
        /// </summary>
        public void UpdateStyleClassicRender(GameEdition _edition)
        {
            gameEdition = _edition;
            bool isClassic = gameEdition == GameEdition.classic;
            CF_render.gameObject.SetActive(isClassic);
            Lyoko_render.gameObject.SetActive(isClassic);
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

        /// <summary>
        /// The renders and the edition label are the reverse of MoveCamera, while the material and
        /// credit color still match the edition. For example, classic shows CF_render and the label
        /// and uses backgroundMat with createdBy_Classic.
        /// </summary>
        public void UpdateStyleSwapped(GameEdition _edition)
        {
            gameEdition = _edition;
            CF_render.gameObject.SetActive(gameEdition == GameEdition.classic);
            Lyoko_render.gameObject.SetActive(gameEdition == GameEdition.cartoonFair);
            ColorBlock colors = createdByTXT.GetComponent<Button>().colors;

            bool isCartoonFair = gameEdition == GameEdition.cartoonFair;
            backgroundMR.material = isCartoonFair ? backgroundMat_CF : backgroundMat;
            colors.normalColor = isCartoonFair ? createdBy_CF : createdBy_Classic;

            createdByTXT.GetComponent<Button>().colors = colors;
            gameEditionTXT.gameObject.SetActive(gameEdition == GameEdition.classic);
        }

        /// <summary>
        /// The renders, material and credit color are all reversed, and only the label keeps the
        /// normal rule. For example, classic shows CF_render, uses backgroundMat_CF and
        /// createdBy_CF, and hides the label.
        /// </summary>
        public void UpdateStyleInverted(GameEdition _edition)
        {
            gameEdition = _edition;
            CF_render.gameObject.SetActive(gameEdition == GameEdition.classic);
            Lyoko_render.gameObject.SetActive(gameEdition == GameEdition.cartoonFair);
            ColorBlock colors = createdByTXT.GetComponent<Button>().colors;

            bool isClassic = gameEdition == GameEdition.classic;
            backgroundMR.material = isClassic ? backgroundMat_CF : backgroundMat;
            colors.normalColor = isClassic ? createdBy_CF : createdBy_Classic;

            createdByTXT.GetComponent<Button>().colors = colors;
            gameEditionTXT.gameObject.SetActive(gameEdition == GameEdition.cartoonFair);
        }

        /// <summary>
        /// Does nothing while the component is inactive. If the custom layout's UpdateFromMenu
        /// returns true, the rest of the frame is skipped, including the estimator and base.Update.
        /// </summary>
        public override void Update()
        {
            if (!isActiveAndEnabled)
                return;
            // The edition label stays rendered only in the main menu mode; in any other mode it is
            // disabled rather than deactivated.
            gameEditionTXT.enabled = (currentMenuMode == MenuBaseModes.main);
            if (IsCustomModeSelected())
            {
                if (layoutCustomGame.UpdateFromMenu())
                    return;
            }

            if (IsCustomModeSelected())
            {
                // Red signals that the current custom options fail the start check; outside custom
                // mode the line is always white.
                if (CustomOptionsComparer.CanStartCustomGameCheck(false))
                    startupLineTXT.color = Color.white;
                else
                    startupLineTXT.color = ColorParameterList.instance.menuBlocRed;
            }
            else
            {
                startupLineTXT.color = Color.white;
            }

            if (customGameEstimator != null)
            {
                // The estimate is refreshed through a static call, and then the estimator object
                // is hidden every frame.
                CustomGameEstimator.OnUpdateCustomGameOptions();
                customGameEstimator.gameObject.SetActive(false);
            }

            // Runs last, and only on frames not cut short by the custom layout.
            base.Update();
        }







        /// <summary>
        /// Base setup runs first, then the debug scene is hidden before the GameReset coroutine
        /// starts.
        /// </summary>
        public override void Start()
        {
            base.Start();
            testSceneDBG.SetActive(false);
            StartCoroutine(GameReset());
        }

        public void __T_CameraMove(MenuBaseModes _menuMod)
        {
            // DOKill(true) completes any running tween instantly before the new one starts. In the
            // mapping mode the move to posCustom snaps to integer coordinates.
            vcamContainer.transform.DOKill(true);
            if (_menuMod == MenuBaseModes.mapping)
                vcamContainer.transform.DOMove(posCustom, vcamMoveSpeed, true);
            else
                vcamContainer.transform.DOMove(posStart, vcamMoveSpeed);
        }

        


    }
}
