/*
 * Runs a standalone test scene outside the main game. Awake destroys the object when the active
 * scene is "GameScene" and otherwise switches on its children. Start runs a coroutine that resets
 * loading flags and waits for global preloading and any startLoad objects, then calls
 * CompleteInit, either directly or as the callback of player-parameter initialisation. Each frame,
 * Update advances the realtime countdown clock and routes the Escape, Return and radial-menu keys.
 * The popup handlers pause and mute audio, and set game speed to zero when a popup is displayed.
 */
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using IFSCL.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL
{
    public class QuickScene : BaseGameScene
    {
        public static QuickScene instance;

        public RealCameraType defaultCamType = RealCameraType.tps;

        public LanvoVo.OnStartLoads startLoad;

        #region Awake

        public override void Awake()
        {
            base.Awake();

            instance = this;

            switch (SceneManager.GetActiveScene().name)
            {
                case "GameScene":
                    Destroy(this.gameObject);
                    break;

                default:
                    // GetComponentInChildren<Transform> returns this object's own Transform.
                    // Enumerating a Transform yields its direct children, so only those are
                    // activated, including ones that start inactive.
                    foreach (Transform item in base.GetComponentInChildren<Transform>(true)) item.gameObject.SetActive(true);
                    break;
            }
        }

        #endregion

        public void OnDestroy()
        {
            // RAZ.FromQuickScene receives the scene name only when no GameScene instance exists.
            if (GameScene.Instance == null) RAZ.FromQuickScene(base.gameObject.scene.name);
        }

        private void Start()
        {
            StartCoroutine(Launch());
        }

        #region Update

        void Update()
        {
            // The countdown clock advances by the frame delta before the CanContinueTests check,
            // so it keeps running even on frames that return early.
            TimeManager.REALTIME_countdowns = TimeManager.REALTIME_countdowns.AddSeconds(Time.deltaTime);
            if (!GameScene.CanContinueTests()) return;

            // The keys form an else-if chain, so at most one branch runs per frame. Escape reaches
            // GameSceneInputs only when CutsceneManager.OnKeyEscape returns false.
            if (Input.GetKeyDown(KeyCode.Escape) && !CutsceneManager.OnKeyEscape())
            {
                GameSceneInputs.OnKeyEscape();
            }
            else if (Input.GetKeyDown(KeyCode.Return) && !CutsceneManager.OnSkipKey())
            {
            }
            else if (SceneManager.GetActiveScene().name != "IntroVideoScene" && Input.GetKeyDown(RadialMenuV2.menuKey) && !Input.GetKey(KeyCode.Mouse0))
            {
                // This branch is reached only outside IntroVideoScene and only while the left
                // mouse button is not held. The menu key then toggles the menu's visibility.
                if (RadialMenuV2.IsDisplayed())
                {
                    RadialMenuV2.Hide();
                }
                else
                {
                    RadialMenuV2.Show();
                }
            }
        }

        #endregion

        #region Coroutines

        IEnumerator Launch()
        {
            if (startLoad != null) startLoad.Call();
            ProgramsF.allPrgLoaded = false;
            RAZ.restarting = false;
            RefLyokoLife.Initialiser();
            VarG.InitSavableData();

            // && binds tighter than ||, so the loop keeps waiting while preloading is unfinished,
            // or while startLoad exists and its counts differ. For example, with 2 of 3 objects
            // loaded it waits one more frame and checks again.
            while (!GamePreInit.fullyLoaded || startLoad != null && startLoad.objectsLoaded != startLoad.objectsToLoad.Length)
                yield return new WaitForEndOfFrame();

            if (RealWorld.RealPlayerParametersV2.instance)
            {
                // Here CompleteInit runs only when the player parameters invoke the callback, not
                // immediately.
                RealWorld.RealPlayerParametersV2.instance.Initialisation(() =>
                {
                    QuickScene.CompleteInit();
                });
            }
            else
            {
                QuickScene.CompleteInit();
            }
        }

        #endregion

        #region Init

        /// <summary>
        /// The camera brain, whose initialisation takes its fps camera from the player, and the
        /// player's controller are set up only when RealPlayerParametersV2.instance exists, so it
        /// also runs in scenes without player parameters.
        /// </summary>
        internal static void CompleteInit()
        {
            if (RealWorld.RealPlayerParametersV2.instance != null)
            {
                RealWorld.CameraBrain.instance.Initialisation();
                // The third-person character is enabled only when the last known controller type
                // is tps.
                if (RealWorld.RealPlayerParametersV2.instance.latestKnownControllerType == ControllerType.tps)
                    RealWorld.RealPlayerParametersV2.instance.tpsCharacter.enabled = true;
            }
            RadialMenuV2.instance.Init();
            RadialMenuV2.DisableButton(RadialButton.geniusHelp);
            RadialMenuV2.DisableButton(RadialButton.commandsList);
            StoryConstantREF.GetByEnum(StoryConstantType.menuCreateMissionLocked).Set(true, true);
            StoryConstantREF.GetByEnum(StoryConstantType.menuAgendaLocked).Set(true, true);
            MenuBasePause.pauseInstance.gameObject.SetActive(false);
            KeyboardInputs.Initialiser();
            VarG.OnGameInit();
            RadialMenuV2.Check();
            BanqueSonore.StartAUDIO();
            // initEnd is set only after every setup call above has run.
            GameScene.initEnd = true;
            if (VarG.directCanvas != null)
                VarG.directCanvas.gameObject.SetActive(false);
        }

        #endregion

        #region Popups

        public void OnPopupDisplayed()
        {
            // A speed of 0 freezes gameplay while the popup is shown.
            GameSpeedControl.AdjustSpeedFromCode(0f);
            SfxAtmosphere.OnPauseEnabled();
            BanqueSonore.MuteSfxRealworldViaPause(true);
            BanqueSonore.PauseSfx(true);
            BanqueSonore.MuteCutscene(true);
        }

        /// <summary>
        /// Reverses the four audio calls made in OnPopupDisplayed.
        /// </summary>
        public void OnPopupHidden()
        {
            SfxAtmosphere.OnPauseDisabled();
            BanqueSonore.MuteSfxRealworldViaPause(false);
            BanqueSonore.PauseSfx(false);
            BanqueSonore.MuteCutscene(false);
        }

        #endregion
    }
}
