/*
 * Runs the singleton screen for the echoes social activity, opened from an ActivitySet_Echoes.
 * CallInstance builds the sequence from a scene asset when needed and forwards to Call. Call
 * places the camera at the set, takes over the view from a running social sequence camera when
 * there is one, lists the matching echoes files and starts the sequence timeline through
 * CutsceneManager. Once the timeline starts, a callback picks which camera track to mute, binds
 * the tracks and shows a file. Update handles escape and dims the action button until a selected
 * entry carries a file. OnEndingSequence hides the content, raises ExitDelegate and clears the
 * loaded file and activity.
 */
using System;
using System.Linq;
using Cinemachine;
using IFSCL.Cutscenes;
using IFSCL.UI;
using JetBrains.Annotations;
using TMPro;
using UnityEngine;
using IFSCL.Database;
using UnityEngine.Playables;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace IFSCL.RealWorld
{
    public class EchoesSequence : SocialShopSequence
    {
        /// <summary>
        /// Set in Awake, so the most recently awakened copy wins; RAZ_FromRestart clears it.
        /// </summary>
        public static EchoesSequence instance;

        public GameObject content;

        public EchoesType currentProfileType;
        public GameObjective currentGameObjective;

        public delegate void OnExitDelegate();

        /// <summary>
        /// Static, so subscribers persist across instances until RAZ_FromRestart sets the event to
        /// null; it is raised from OnEndingSequence.
        /// </summary>
        public static event OnExitDelegate ExitDelegate;

        /// <summary>
        /// Set by Call and read later in the timeline start callback to choose the camera track.
        /// </summary>
        public bool startFromSocialCam;
        
        [FormerlySerializedAs("buttonLister_actions")] public ButtonLister buttonLister_files;


        public EchoesFile loadedFile;
        public ActivitySet_Echoes currentActivity;

        public override void Awake()
        {
            Debug.Log("Awake");
            
            // The content is hidden from the start; Show activates it again.
            content.SetActive(false);
            instance = this;
            previousTimeSpeed = 1f;
            ocs = OpenCloseStatus.Closed;
            base.Awake();
            currentActivity = null;
        }

        public static bool IsPlaying()
        {
            // Playing means the content object is active, which Show turns on and OnEndingSequence
            // turns off.
            return instance && instance.content.activeSelf;
        }

		public static void RAZ_FromRestart()
		{
			instance = null;
			ExitDelegate = null;
		}

		public static void CallInstance(ActivitySet_Echoes _set, OutPupitreSequence.CompleteAction _delegateOnComplete = null)
        {
            Debug.Log("CallInstance");
            
            if (instance == null)
            {
                var asset = Instantiate(GameSceneData.instance.GetSequenceAsset(nameof(EchoesSequence)));

                if (asset != null)
                {
                    instance = asset.GetComponent<EchoesSequence>();
                }
            }

            Debug.Log($"Call Echoes Sequence | Profile To Find = {_set.echoType}");
            
            if (instance != null)
            {
                instance.Call(_set, _delegateOnComplete);
            }

        }

        private void Call(ActivitySet_Echoes _set, OutPupitreSequence.CompleteAction _delegateOnComplete = null)
        {
            // Once the echoes have been listened to, the set's completion cutscene plays instead
            // and the screen is not set up at all.
            if (ActivitySet_Echoes.echoesListened)
            {
                _set.completeCT.DirectPlayRuntime();
                return;
            }


            // If another cutscene is running, that cutscene is skipped or ended and this call
            // returns without opening the screen.
            if (CutsceneManager.IsPlayingCutscene())
            {
                MSG.AffCriticalInfo($"CutsceneManager is already playing cutscene '{CutsceneManager.cutscenePlayer.GetFullName()}', cannot play {nameof(EchoesSequence)}");
                CutsceneManager.SkipOrEndCurrent(false);
                return;
            }
            
            PositionTargetAndCam(_set.gameObject, _set.GetCmvTarget().localPosition, _set.cmv);

            CinemachineVirtualCamera cmvSmoothDuplicate = null;
            // When a social sequence with a camera exists and an activity has been played, a copy
            // of its camera is spawned at priority 9998 to hold the view while the social sequence
            // ends. The copy is destroyed once the timeline starts.
            if (ActivitySet_Social.latest != null && SocialSequence.instance != null && SocialSequence.instance.cmv != null)
            {
                cmvSmoothDuplicate = Instantiate(SocialSequence.instance.cmv,
                    SocialSequence.instance.cmv.transform.position, SocialSequence.instance.cmv.transform.rotation);

                cmvSmoothDuplicate.m_Priority = 9998;
                cmvSmoothDuplicate.enabled = true;
                cmvSmoothDuplicate.gameObject.SetActive(true);
                
                SocialSequence.instance.EndThis();
                // Tells the timeline callback to unmute output track 2 and mute track 1.
                startFromSocialCam = true;
            }
            else
            {
                startFromSocialCam = false;
            }
            
            
            currentProfileType = _set.echoType;
            Debug.Log($"Call Echoes Sequence | Profile Found = {_set.echoType}");
            currentActivity = _set;

            SetUiMeter(false);
            SetSubjectAndTitle(MSG.GetSocial(nameof(SocialType.kadicEchoes)), MSG.GetWord("catalogue"));
            
            
            buttonLister_files.Setup(BtnListerType.unique, BtnListerObjectType.echoFiles);
            
            // A story chapter lists only the set's own story file, while other types list every
            // file whose echoType matches.
            if (currentProfileType == EchoesType.storyChapter)
            {
                buttonLister_files.Populate(EchoesFile.liste.Where(x => x == currentActivity.storyFileSet).ToArray(), DoShow, null);
            }
            else
            {
                buttonLister_files.Populate(EchoesFile.liste.Where(x => x.echoType == currentProfileType).ToArray(), DoShow, null);
            }
            
            
            delegateComplete = _delegateOnComplete;

            // Assigned before SetAndPlayCutscene, so the container's director holds this
            // sequence's timeline.
            cutsceneContainer.linkedDirector.playableAsset = timelineAsset;
            
            PrepareCam(true, false, false, false);
            RealPlayer.instance.SetKinematic(true);
            CutsceneManager.SetAndPlayCutscene(timelineAsset, DirectorWrapMode.Hold, true, cutsceneContainer, false,
                () =>
                {
                    // Output tracks 1 and 2 are exclusive: exactly one stays unmuted, depending on
                    // whether the view came from the social camera.
                    if (startFromSocialCam)
                    {
                        MSG.AffDebugInfo("startfromSocialCam");
                        CutsceneManager.cutscenePlayer.GetDirector_TimelineAsset().GetOutputTrack(1).muted = true;
                        CutsceneManager.cutscenePlayer.GetDirector_TimelineAsset().GetOutputTrack(2).muted = false;
                        if (cmvSmoothDuplicate != null)
                        {
                            Destroy(cmvSmoothDuplicate.gameObject);
                        }
                    }
                    else
                    {
                        MSG.AffDebugInfo("do not startfromSocialCam");
                        CutsceneManager.cutscenePlayer.GetDirector_TimelineAsset().GetOutputTrack(1).muted = false;
                        CutsceneManager.cutscenePlayer.GetDirector_TimelineAsset().GetOutputTrack(2).muted = true;
                    }
                    
                    RealPlayer.instance.OnStartDynamicTalk_OrCutscene(wasOnChair, wasInPupitre, BaseAnimPauses.none);
                    RealPlayer.instance.animStates.OnListeningStart();
                    
                    CutsceneTrackBindings.AssignBindings(CutsceneManager.cutscenePlayer.GetDirector(),
                        CutsceneManager.cutscenePlayer.GetDirector_TimelineAsset());

                    // Picks the first file whose echoType equals the current type; First throws
                    // InvalidOperationException when no file matches.
                    Show(EchoesFile.liste.First(x => x.echoType == currentProfileType));
                }
            );

        }

        [UsedImplicitly]
        public void TestOnElement(ActivitySet_Echoes _set)
        {
            // Only positions the sequence and camera on a set; nothing is played.
            PositionTargetAndCam(_set.gameObject, _set.GetCmvTarget().localPosition, _set.cmv);
        }

 

        #region on button selected

        private void DoShow(ButtonListerObject btl)
        {
            // Shows the chosen file, then marks that button as read.
            Show(btl.echoFile);
            btl.UpdateReadOnce();
        }
        

        #endregion

        #region logic ui

        private void Show(EchoesFile _file)
        {
            // Story chapters disable the back button, which also blocks escape through
            // CanCloseFromEscape.
            DoLockManualExit(currentProfileType == EchoesType.storyChapter);

            ocs = OpenCloseStatus.Open;

            container.SetActive(true);
            
            CursorManager.Check();
            BubbleThoughtManager.Kill();

            loadedFile = _file;
            content.SetActive(true);
            
            attributeMeterGroup.UpdateValues();

            actionBtnTXT.text = MSG.GetWord("investigate");

            OutPupitreSequence.current = this;
        }

        private void DoLockManualExit(bool onOff)
        {
            backBtn.interactable = !onOff;
        }

        public void ClearActionInfo()
        {
        }

        #endregion

        #region logiques
        
        public override void OnEndingSequence()
        {
            // The base ending runs first. ExitDelegate fires before loadedFile and currentActivity
            // are cleared, so handlers can still read them.
            base.OnEndingSequence();
            
            Debug.Log("HideEchoes called");
            content.SetActive(false);
            RealWorldCanvas.instance.OnSocialSequenceCompleted();

            CursorManager.Check();

            ocs = OpenCloseStatus.Closed;
            ExitDelegate?.Invoke();
            loadedFile = null;
            currentActivity = null;

            RealPlayerParametersV2.OnSequenceEnd();
        }

        protected override bool CanCloseFromEscape()
        {
            // Escape also needs the back button to be interactable, so a story chapter cannot be
            // closed with escape.
            return base.CanCloseFromEscape() && backBtn.interactable;
        }

        public void Update()
        {
            // When escape closes the screen, the button update is skipped for that frame.
            if (TryCloseFromEscape())
            {
                return;
            }

            if (ocs == OpenCloseStatus.Open)
            {
                // While open, the meter group is hidden every frame. The action button is fully
                // visible and clickable only when a selected entry carries an echoes file;
                // otherwise it sits at 20% alpha and ignores clicks.
                var str = buttonLister_files.objects.FirstOrDefault(btn => btn.IsSelected());
                attributeMeterGroup.SetAllVisibility(false);

                bool canDoAction = str != null && str.echoFile != null;
                actionBtnCanvasGroup.alpha = canDoAction ? 1f : 0.2f;
                actionBtnCanvasGroup.blocksRaycasts = canDoAction;
            }
        }



        #endregion
        

        public float previousTimeSpeed = 1f;

        public override ISequenceFile GetLoadedFile()
        {
            return loadedFile;
        }
    }
}
