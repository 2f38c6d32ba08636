/*
 * Runs a social-activity screen as a timeline cutscene: a lazily created singleton takes a
 * SocialFile, fills an action list, starts the timeline and shows the UI. While a file is loaded
 * and no quit is under way, Update adds up the selected actions' inspiration, discretion and
 * vitality into the meter gauges and enables the start button. Escape or the exit button jumps the
 * cutscene to its "END" marker. EndThis runs OnEndingSequence, which clears the file, hides the UI
 * and raises ExitDelegate.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using System.Linq;
using TMPro;
using Cinemachine;
using IFSCL.Cutscenes;
using IFSCL.UI;

namespace IFSCL.RealWorld
{
	public class SocialSequence : OutPupitreSequence
	{
		/// <summary>
		/// Set by Awake and again by CallInstance; the static overlay hooks do nothing while it is
		/// null.
		/// </summary>
		public static SocialSequence instance;

		public TextMeshProUGUI subjectTXT;
		public GameObject UIContent;

		public SocialFile loadedFile;

		public TimelineAsset timelineAsset;

		public ButtonLister buttonLister_actions;

		// boolean pour gérer si le player quitte l'UI
		public bool isQuitting = false;

		public UiMeterGroup uiMeterGroup;

		public CinemachineVirtualCamera vcam;

		public CanvasGroup startBtnCG;

		public delegate void OnExitDelegate();
		/// <summary>
		/// Raised last in OnEndingSequence, after the file is cleared and the UI hidden.
		/// </summary>
		public static event OnExitDelegate ExitDelegate;

		/// <summary>
		/// try to calls or play
		/// </summary>
		public static void CallInstance(SocialFile _file, OutPupitreSequence.CompleteAction _delegateOnComplete = null, GameObject cameraTarget = null)
		{
			// The prefab is loaded from Resources only when no instance exists yet, so later calls
			// reuse the same object.
			if (instance == null)
			{
				GameObject tmpPrefab = Instantiate(Resources.Load("Sequences/SocialSequence")) as GameObject;
				if (tmpPrefab != null)
				{
					instance = tmpPrefab.GetComponent<SocialSequence>();
				}
			}

			// If the prefab has no SocialSequence component, instance stays null and the request
			// is dropped.
			if (instance != null)
			{
				instance.Call(_file, _delegateOnComplete, cameraTarget);
			}
		}

		public override void Awake()
		{
			Debug.Log("Awake");
			// The container starts hidden; Show turns it on, and IsDisplayed and IsPlaying read
			// its state.
			container.SetActive(false);
			instance = this;
			loadedFile = null;
			isQuitting = false;
			base.Awake();
		}

		public override void OnEndingSequence()
		{
			base.OnEndingSequence();
			Debug.Log("HideSocial called");

			// Clearing loadedFile stops Update's work and makes OnClickExit and OnClickActionA do
			// nothing.
			loadedFile = null;

			Debug.Log("Hide");
			RealWorldCanvas.instance.OnSocialSequenceCompleted();
			CursorManager.Check();
			isQuitting = false;
			DisplayUI(false);

            ExitDelegate?.Invoke();
        }

		public void Call(SocialFile _file, OutPupitreSequence.CompleteAction _delegateOnComplete = null, GameObject cameraTarget = null)
		{
			Debug.Log("Call Social Sequence");

            // While another cutscene plays, that cutscene is ended and this request is abandoned,
            // leaving loadedFile and the UI unchanged.
            if (CutsceneManager.IsPlayingCutscene())
            {
				MSG.AffCriticalInfo("CutsceneManager is already playing cutscene '" + CutsceneManager.cutscenePlayer.GetFullName() + "', cannot play SocialSequence");
				CutsceneManager.SkipOrEndCurrent(false, false, true);
				return;
            }

			loadedFile = _file;

			// Meters and the action list are reset before the timeline starts, so Update sums only
			// this file's actions.
			uiMeterGroup.ResetToDefault();
			buttonLister_actions.Setup(BtnListerType.unique, BtnListerObjectType.socialActions);
			buttonLister_actions.Populate(_file.actions, DoSelectAction, DoDeselectAction);

			if (cameraTarget != null)
				vcam.LookAt = cameraTarget.transform;

			delegateComplete = _delegateOnComplete;


			// EndThis checks that this asset is set before it ends the sequence.
			cutsceneContainer.linkedDirector.playableAsset = timelineAsset;
			PrepareCam(true, false, false, false);

			CutsceneManager.SetAndPlayCutscene(timelineAsset, DirectorWrapMode.None, true, cutsceneContainer, false);

			RealPlayerParametersV2.instance.OnStartDynamicTalk_OrCutscene(wasOnChair, wasInPupitre, BaseAnimPauses.EnterDoor);
			CutsceneTrackManager.AssignBindings(CutsceneManager.cutscenePlayer.GetDirector(false), CutsceneManager.cutscenePlayer.GetDirector_TimelineAsset(), false);

			Show(_file);
		}

		public static void DoSelectAction(ButtonListerObject btl)
		{
			btl.UpdateReadOnce();
		}

		public static void DoDeselectAction(ButtonListerObject btl)
		{

		}


		private void Show(SocialFile _file)
		{
			if (_file == null)
			{
				Debug.LogError("cannot find SocialFile");
				return;
			}

			// A null file returns above, before isQuitting or the UI change.
			isQuitting = false;

			_file.AddToReadOnce();

			container.SetActive(true);
			CursorManager.Check();

			Debug.Log("Show");
			BubbleThoughtManager.Kill();

			container.SetActive(true);
			DisplayUI(true);

			loadedFile = _file;

			subjectTXT.text = _file.GetNom();

			uiMeterGroup.UpdateValues();
		}

		public void EndThis()
        {
			// Ending runs only when the director holds a playable asset.
			if (cutsceneContainer.linkedDirector.playableAsset != null)
			{
				OnEndingSequence();
			}
		}

		public static void OnDisplayInteractionOverlay()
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

		public static void OnDisplayGainOverlay()
		{
			if (instance != null)
			{
				instance.EndThis();
			}
		}

		public static bool IsDisplayed() { return instance != null && instance.container.activeSelf == true; }
		/// <summary>
		/// Same test as IsDisplayed: both only check that the container is active.
		/// </summary>
		public static bool IsPlaying() { return instance != null && instance.container.activeSelf == true; }

		public void Update() // UI MGMT
		{
			if (loadedFile != null && !isQuitting)
			{
				int inspiration = 0;
				int discretion = 0;
				int vitality = 0;

				foreach (ButtonListerObject btn in buttonLister_actions.objects)
				{
					if (btn.IsSelected())
					{
						inspiration += SocialActionREF.GetByEnum(btn.socialActionType).inspiration;
						discretion += SocialActionREF.GetByEnum(btn.socialActionType).discretion;
						vitality += SocialActionREF.GetByEnum(btn.socialActionType).vitality;
					}
				}

				// The start button is fully visible and clickable only with at least one
				// selection; otherwise it is dimmed to 0.2 and ignores clicks.
				switch (buttonLister_actions.GetTotalSelected())
				{
					case > 0:
						startBtnCG.alpha = 1;
						startBtnCG.blocksRaycasts = true;
						break;
					default:
						startBtnCG.alpha = 0.2f;
						startBtnCG.blocksRaycasts = false;
						break;
				}

				// Each total is divided by 8 for the gauge, and a negative total sets the second
				// flag: selected inspirations 3 and -5 give -2, so -0.25 with the flag true.
				uiMeterGroup.inspirationMeter.gauge.ShowOrHideRequest((float)inspiration / 8, (inspiration < 0));
				uiMeterGroup.discretionMeter.gauge.ShowOrHideRequest((float)discretion / 8, (discretion < 0));
				uiMeterGroup.vitalityMeter.gauge.ShowOrHideRequest((float)vitality / 8, (vitality < 0));

				// GetKey is true on every frame the key is held, but setting isQuitting stops
				// later frames from jumping again.
				if (Input.GetKey(KeyCode.Escape))
				{
					isQuitting = true;

					CutsceneManager.JumpToDestinationMarker("END");
				}
			}
		}

		public void OnClickExit()
		{
			if (loadedFile != null && !isQuitting)
			{
				isQuitting = true;
				CutsceneManager.JumpToDestinationMarker("END");
			}
		}

		public void OnClickActionA()
		{
			if (loadedFile != null && !isQuitting)
			{
				// Only the soccerMatch file reacts; for other types the click does nothing.
				if (loadedFile.identifiant == SocialType.soccerMatch)
				{
					// on quitte direct avec les actions selectionnées
					EndThis();
					// Passes every listed action whose type is not none, whether selected or not,
					// after EndThis has run.
					ActivitySet.PlayLatestActivity(buttonLister_actions.objects.Where(btn => btn.socialActionType != SocialActionType.none).Select(btn => btn.socialActionType).ToArray());
				}
			}
		}

		public void DisplayUI(bool onOff)
		{
			UIContent.SetActive(onOff);
		}
	}

}
