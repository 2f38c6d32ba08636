/*
 * Runs a holographic file viewer as a timeline cutscene with a single shared instance. The static
 * entry point loads the instance from Resources if needed, lists the unlocked files, starts the
 * timeline and binds its tracks, then shows the requested file's title, text and a 3D model that
 * scales in, and calls FreezeTime. Choosing another file in the list swaps the model with a
 * shrink-then-grow tween that runs on unscaled time. Escape or the exit button hides the UI and
 * jumps the timeline to its END marker. The ending path restores speed, audio, canvas and cursor
 * state, clears the loaded file and raises the exit event.
 */
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.UI;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.RealWorld
{
    public class HolovisSequence : HoloSequence
    {
        /// <summary>
        /// Set in Awake and read by every static helper; CallInstance instantiates the prefab only
        /// when this is null.
        /// </summary>
        public static HolovisSequence instance;

        public delegate void OnExitDelegate();
        /// <summary>
        /// Raised as the last step of OnEndingSequence, after all viewer state has been reset.
        /// </summary>
        public static event OnExitDelegate ExitDelegate;

        public TextMeshProUGUI contentTXT;
        public TextMeshProUGUI subjectTXT;

        public GameObject UIContent;

        public GameObject content;
        /// <summary>
        /// Non-null while a file is on display; Update, OnClickActionA and OnClickExit act only
        /// when it is set, and OnEndingSequence clears it.
        /// </summary>
        public HolovisFile loadedFile;
        public TimelineAsset timelineAsset;
        public ButtonLister buttonLister_files;


        /// <summary>
        /// Current model instance under spawnerContent; Show replaces it and OnEndingSequence
        /// shrinks and destroys it.
        /// </summary>
        public GameObject spawnObj;
        public GameObject buttonA;
        public TextMeshProUGUI buttonA_TXT;

        public override void Awake()
        {
            Debug.Log("Awake");

            content.SetActive(false);
            instance = this;
            loadedFile = null;
            isQuitting = false;

            base.Awake();
        }



        public override void OnEndingSequence()
        {
            GameSpeedControl.ResetSpeed();

            if (spawnObj != null)
            {
                spawnObj.transform.DOKill();
                // SetUpdate(true) runs the 0.3 s shrink on unscaled time, so it completes even
                // with a frozen timescale; clz destroys the model when it finishes.
                spawnObj.transform.DOScale(0, 0.3f).SetUpdate(true).OnComplete(clz);
            }
            base.OnEndingSequence();

            spawnerContent.GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().ignoreTimescale = false;

            LabLocManager.instance.holoManager.OnHolovisEnded();

            // Null entries in the door list are skipped instead of throwing.
            foreach (FactoryDoorController door in RealWorldStage.instance.factoryDoorsList)
            {
                if (door != null) door.GetComponent<AudioSource>().UnPause();
            }

            Elevator3D.Instance.audioSource.UnPause();
            Debug.Log("HideHolovis called");
            loadedFile = null;
            Debug.Log("Hide");
            content.SetActive(false);
            RealWorldCanvas.instance.OnHolovisSequenceCompleted();
            CursorManager.Check();

            isQuitting = false;

            ExitDelegate?.Invoke();
        }

        private void Show(HolovisFile _file)
        {
            // A null file logs an error and returns before any state or UI is touched.
            if (_file == null)
            {
                Debug.LogError("cannot find HolovisFile");
                return;
            }

            isQuitting = false;
            _file.AddToReadOnce();

            container.SetActive(true);
            CursorManager.Check();
            Debug.Log("Show");

            BubbleThoughtManager.Kill();

            content.SetActive(true);
            DisplayUI(true);

            loadedFile = _file;
            SetupActionA();

            subjectTXT.text = _file.GetNom();
            contentTXT.text = _file.GetDescr();


            // DOKill cancels a pending shrink without running its callback, so after rapid clicks
            // only the latest file replaces the model. With an existing model the new one appears
            // after the 0.3 s shrink; otherwise it is created at once. Both paths grow from scale
            // 0 to 1 over 0.5 s and turn off shadows on every child renderer.
            if (spawnObj != null)
            {
                spawnObj.transform.DOKill();
                spawnObj.transform.DOScale(0, 0.3f).SetUpdate(true).OnComplete(() =>
                {
                    DestroyImmediate(spawnObj);

                    spawnObj = Instantiate(_file.prefab3D, spawnerContent.transform);
                    spawnObj.transform.localScale = Vector3.zero;
                    spawnObj.transform.DOScale(1f, 0.5f).SetUpdate(true);
                    Renderer[] rends = spawnObj.GetComponentsInChildren<Renderer>();
                    for (int iRend = 0; iRend < rends.Length; iRend++)
                    {
                        rends[iRend].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    }
                });
            }
            else
            {
                spawnObj = Instantiate(_file.prefab3D, spawnerContent.transform);
                spawnObj.transform.localScale = Vector3.zero;
                spawnObj.transform.DOScale(1f, 0.5f).SetUpdate(true);
                foreach (Renderer rend in spawnObj.GetComponentsInChildren<Renderer>())
                {
                    rend.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                }
            }
        }

        /// <summary>
        /// Click handler given to the file list: resolves the file from the button's enum, shows
        /// it, then refreshes the button's read state.
        /// </summary>
        public void DoShow(ButtonListerObject btl)
        {
            Show(HolovisFile.GetByEnum(btl.holoVisType));
            btl.UpdateReadOnce();
        }

        public void Update()
        {
            // GetKey stays true while Escape is held; the isQuitting check stops OnClickExit from
            // repeating each frame.
            if (loadedFile != null && isQuitting == false)
            {
                if (Input.GetKey(KeyCode.Escape)) OnClickExit();
            }

            if (loadedFile != null)
            {
                // The wireframe material receives unscaled time every frame, so its value keeps
                // advancing while the game timescale is changed.
                LabLocManager.instance.holoManager.wireframeMat.SetFloat("_ManualTimescale", Time.unscaledTime);
            }
        }

        public void OnClickActionA()
        {
            // Only the lyoko file reacts: it flips the model Animator's "overview" bool on each
            // click.
            if (loadedFile != null && isQuitting == false && loadedFile.identifiant == HolovisType.lyoko)
            {
                spawnObj.GetComponent<Animator>().SetBool("overview", !spawnObj.GetComponent<Animator>().GetBool("overview"));
            }
        }
        public void OnClickExit()
        {
            if (loadedFile != null && isQuitting == false)
            {
                // Set before anything else, so further clicks or Escape presses are ignored until
                // OnEndingSequence resets it.
                isQuitting = true;

                GameSpeedControl.ResetSpeed();

                DisplayUI(false);

                CutsceneManager.JumpToDestinationMarker("END");
            }
        }


        private void clz()
        {
            DestroyImmediate(spawnObj);
        }

        public void DisplayUI(bool onOff)
        {
            UIContent.SetActive(onOff);
        }

        /// <summary>
        /// False when no instance exists; otherwise it reports whether the content root is active.
        /// </summary>
        public static bool IsPlaying() { return instance ? instance.content.activeSelf : false; }

        public static void CallInstance(HolovisFile _file, CompleteAction _delegateOnComplete = null)
        {
            if (!instance)
            {
                instance = Instantiate(Resources.Load("Sequences/HolovisSequence") as GameObject).GetComponent<HolovisSequence>();
            }

            instance.Call(_file, _delegateOnComplete);
        }

        public void Call(HolovisFile _file, CompleteAction _delegateOnComplete = null)
        {
            Debug.Log("Call Holovis Sequence");

            // If another cutscene is playing, it reports it, asks the manager to skip or end it,
            // and returns without showing anything; the caller must call again.
            if (CutsceneManager.IsPlayingCutscene())
            {
                MSG.AffCriticalInfo("CutsceneManager is already playing cutscene '" + CutsceneManager.cutscenePlayer.GetFullName() + "', cannot play HolovisSequence");
                CutsceneManager.SkipOrEndCurrent(false, false, true);
                return;
            }

            ///Ready
            buttonLister_files.Setup(BtnListerType.unique, BtnListerObjectType.holovisFiles);
            // Only files with locked == false are listed, and DoShow handles their clicks.
            buttonLister_files.Populate(HolovisFile.liste.Where(x => { return x.locked == false; }).ToArray(), DoShow, null);

            delegateComplete = _delegateOnComplete;

            // C'est là qu'on assoc le contenu d'un asset à un player timeline
            cutsceneContainer.linkedDirector.playableAsset = timelineAsset;

            PrepareCam(true, false, false, false);
            CutsceneManager.SetAndPlayCutscene(timelineAsset, DirectorWrapMode.None, true, cutsceneContainer, false);

            RealPlayerParametersV2.instance.OnStartDynamicTalk_OrCutscene(wasOnChair, wasInPupitre, BaseAnimPauses.Pc);

            CutsceneTrackManager.AssignBindings(CutsceneManager.cutscenePlayer.GetDirector(false), CutsceneManager.cutscenePlayer.GetDirector_TimelineAsset(), false);
            // C'est la qu'on insert la bonne data dans chacun des slots d'assets du timeline
            Show(_file);

            FreezeTime();
        }

        public static bool IsDisplayed() { return instance != null ? instance.content.activeSelf == true : false; }

        /// <summary>
        /// This handler and the four after it all end the viewer through EndThis when an instance
        /// exists.
        /// </summary>
        public static void OnHolomapDeactivating()
        {
            if (instance != null)
            {
                instance.EndThis();
            }
        }
        public static void OnCutsceneEnded()
        {
            if (instance != null)
            {
                instance.EndThis();
            }
        }
        public static void OnDisplayAttackAlert()
        {
            if (instance != null)
            {
                instance.EndThis();
            }
        }
        public static void OnDisplayInteractionOverlay()
        {
            if (instance != null)
            {
                instance.EndThis();
            }
        }
        public static void OnDisplayGainOverlay()
        {
            if (instance != null)
            {
                instance.EndThis();
            }
        }

        /// <summary>
        /// Button A is hidden for every file; the computed flag does not change that.
        /// </summary>
        public void SetupActionA()
        {
            bool isLocked = loadedFile != null;

            buttonA.gameObject.SetActive(false);
        }

        public void EndThis()
        {
            // Ends only while the director still has a playable asset assigned; otherwise the call
            // does nothing.
            if (cutsceneContainer.linkedDirector.playableAsset != null)
            {
                OnEndingSequence();
            }
        }
    }
} // namespace IFSCL.RealWorld
