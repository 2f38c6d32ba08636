/*
 * Shows a tutorial popup that fades in when enabled and fades out when hidden, then optionally
 * opens the next popup in a chain. Show sets the static forceWait flag shared by every instance,
 * and Hide clears it once the fade ends; RadialMenuV2.Check runs after each change. Update checks
 * every frame whether the popup should close and whether its Canvas should draw, based on camera
 * type and cutscene state. For the objectivesBubble type, TXT and mouseIcon are moved onto the
 * first quick-objectives bar while shown and returned to the container on hide.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using IFSCL.RealWorld;

namespace IFSCL.UI
{
	/// <summary>
	/// LearningCanvas execute the prodecural while learning sequence
	/// </summary>
	public class LearningCanvas : Displayable{


		public LearningCanvasType learningType;
		public CanvasGroup canvasGroup;

		//the display of keyUp, keyDown, keyRight, keyLeft, keyRun, keyTab will be linked to these key IDs
		public LearningKey keyUp;
		public LearningKey keyDown;
		public LearningKey keyRight;
		public LearningKey keyLeft;
		public LearningKey keyRun;
		public LearningKey keyTab;

		public bool hideRadialMenuOnRightClick;
		public bool onlyDisplayWithPupitreCam;//only meant to be used once the second cam is available

		public bool forceWaitRightClick = false;//reset rightClick; //currently quickHelp & normalHelp
		public bool forceWaitDisableActivePause = false; 
		/// <summary>
		/// Shared by every LearningCanvas: whichever instance hides with a force-wait option clears
		/// it, whichever instance set it.
		/// </summary>
		public static bool forceWait = false;
		[HideInInspector]
		public GameObject mouseIcon;
		[HideInInspector]
		public GameObject TXT;

		public Displayable nextLearning;

		//released in v0.27 to make the popin learning displacement animation work in game or active pause
		public Vector3 replacementTXT;
		public Vector3 replacementIcon;
		/// <summary>
		/// True while TXT and mouseIcon are parented to the objectives bar, so Hide knows it must
		/// move them back.
		/// </summary>
		private bool setParentDone = false;
		/// <summary>
		/// Stops Hide from running twice, since Update can call it on every frame while a close
		/// condition holds; Show resets it.
		/// </summary>
		private bool hiding = false;

		void Start()
		{
			if (gameObject.GetComponent<CanvasScaler>().uiScaleMode != CanvasScaler.ScaleMode.ScaleWithScreenSize) { Debug.LogError("wrong canvasScaler type for learningCanvas " + gameObject.name); }
		}


		public void OnEnable()
		{			
			// Each enable starts invisible. Right-click popups fade in at once without key setup,
			// and the others go through Wait.
			canvasGroup.alpha = 0f;
			if (!forceWaitRightClick)
			{
				this.StartCoroutine(Wait());	
			}else
			{
				// SetUpdate(true) makes the tween ignore Time.timeScale, so it still plays while
				// the game is paused.
				canvasGroup.DOFade(1, 1).SetUpdate(true);
			}
		}

		/// <summary>
		/// Binds each assigned key display to its configured key, with keyTab always on Tab.
		/// WaitForSeconds then counts one second of scaled time before the unscaled one-second
		/// fade.
		/// </summary>
		public IEnumerator Wait()
		{
			if (keyUp != null) { keyUp.SetupKey(KeyboardInputs.keyUp); }
			if (keyDown != null) { keyDown.SetupKey(KeyboardInputs.keyDown); }
			if (keyRight != null) { keyRight.SetupKey(KeyboardInputs.keyRight); }
			if (keyLeft != null) { keyLeft.SetupKey(KeyboardInputs.keyLeft); }
			if (keyRun != null) { keyRun.SetupKey(KeyboardInputs.keyRun); }
			if (keyTab != null) { keyTab.SetupKey(KeyCode.Tab); }

			yield return new WaitForSeconds(1f);
			canvasGroup.DOFade(1, 1).SetUpdate(true);
		}

		public static bool IsForceWaitDisplayed()
		{
			return forceWait;
		}

		public override void Show()
		{

			// Outside play mode, only the active state changes.
			if (Application.isPlaying)
			{

				SetObjectActive(true);
				hiding = false;

				BubbleThoughtManager.Kill();

				if (hideRadialMenuOnRightClick) { RadialMenuV2.Hide(); }
				// Raises the shared flag and has the radial menu re-check its state against it.
				if (forceWaitRightClick || forceWaitDisableActivePause)//ce truc reset le forcewait      
				{
					forceWait = true;
					RadialMenuV2.Check();
				}

				// Opens the readme overlay in active pause on the active-pause help category.
				if(learningType == LearningCanvasType.helpActivePause)
				{
					ReadmeOverlay.SetActivePause(true);//will force refresh
					ReadmeOverlay.TrySwitchDisplay(ReadmeCallOrigin.sideNotif_toHelp, false);
					ReadmeOverlay.Instance.SelectCategory(ReadmeCat.tutoActivePause_help_active_pause);
				}
				if(learningType == LearningCanvasType.objectivesBubble)
				{
					RealWorldCanvas.instance.quickInfoOverlay.Display();
				}

			}
			else
			{
				SetObjectActive(true);
			}
		}


		public override void Hide()
		{
			if (Application.isPlaying)
			{
				if (hiding) { return; }
				hiding = true;
				// Returns the reparented elements to the container before fading.
				if (learningType == LearningCanvasType.objectivesBubble && setParentDone)
				{
					TXT.transform.SetParent(this.container.transform);
					mouseIcon.transform.SetParent(this.container.transform);
					setParentDone = false;
				}


				if (nextLearning != null)//go to next popin
				{
					// When a popup follows, a short partial fade (0.8 alpha over 0.2 s) hands over
					// quickly before this one deactivates and the next one shows.
					canvasGroup.DOFade(0.8f, 0.2f).OnComplete(() =>
					{
						if (forceWaitDisableActivePause)
						{
							forceWait = false;
							RadialMenuV2.Check();
						}
						if (forceWaitRightClick)
						{
							forceWait = false;
							RadialMenuV2.Check();
						}
						SetObjectActive(false);
						if (nextLearning != null) { nextLearning.Show(); }
					}).SetUpdate(true);
				}
				else//stop diaply sideNotifikoula
				{
					// When this is the last popup, it fades fully out over one second before
					// deactivating.
					canvasGroup.DOFade(0, 1f).SetUpdate(true).OnComplete(() =>
					{
						if (forceWaitDisableActivePause)
						{
							forceWait = false;
							RadialMenuV2.Check();
						}
						if (forceWaitRightClick)
						{
							forceWait = false;
							RadialMenuV2.Check();
						}
						SetObjectActive(false);
						if (nextLearning != null) { nextLearning.Show(); }
					});//finish sideNotifikoula
				}
			}
			else
			{
				SetObjectActive(false);
			}
		}



		public void Update()
		{
			// Nothing is checked while the popup is hidden.
			if (!container.activeSelf) { return; }


			//small UI displacose to fit the new GUI
			if(learningType == LearningCanvasType.objectivesBubble && !hiding)
			{
				if (!setParentDone)
				{
					setParentDone = true;
					// Reparents only once per display. The anchored positions below are reapplied
					// on every frame relative to bars[0].
					TXT.transform.SetParent(QuickObjectivesManager.Instance.bars[0].GetComponent<RectTransform>());
					mouseIcon.transform.SetParent(QuickObjectivesManager.Instance.bars[0].GetComponent<RectTransform>());
				}
				TXT.GetComponent<RectTransform>().anchoredPosition = replacementTXT;
				mouseIcon.GetComponent<RectTransform>().anchoredPosition = replacementIcon;
			}

		

			// An objectivesBubble closes once the readme shows the quest-window category; the
			// other types close on a right mouse button press.
			if (forceWaitRightClick)
			{
				if(learningType == LearningCanvasType.objectivesBubble)
				{
					if(ReadmeOverlay.IsDisplayed() && ReadmeOverlay.Instance.currentCategory == ReadmeCatREF.GetByEnum(ReadmeCat.tutoActivePause_questWindow))
					{
						Hide();
					}
				}
				else
				{
					if (Input.GetKeyDown(KeyCode.Mouse1))
					{
						Hide();
					}
				}
			}



			// Closes as soon as the setting that makes the readme pause the game is 0.
			if (forceWaitDisableActivePause && IFSCL.Save.SavedSettingsOptions.displayReadmeShallPauseGame.currentValue == 0)
			{
				Hide();
			}


			// Popups limited to the pupitre camera draw only with that camera and no cutscene; the
			// others hide only during cutscenes.
			if (onlyDisplayWithPupitreCam)
			{
				if (CameraBrain.instance.realCameraType == RealCameraType.pupitre && !IFSCL.Cutscenes.CutsceneManager.IsPlayingCutscene())
				{
					GetComponent<Canvas>().enabled = true;
				}
				else
				{
					GetComponent<Canvas>().enabled = false;
				}			
			}
			else
			{
				if (IFSCL.Cutscenes.CutsceneManager.IsPlayingCutscene())
				{
					GetComponent<Canvas>().enabled = false;
				}
				else
				{
					GetComponent<Canvas>().enabled = true;
				}
			}
		}
	}

}
