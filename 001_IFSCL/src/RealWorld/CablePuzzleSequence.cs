/*
 * Shows a cable puzzle overlay in the real-world scene. Start stores the component as the static
 * instance and hides the content. Call, or CallInstance through that instance, hides the pointer
 * and player model, enables input and fades out of dark. EndSequence undoes these steps and hides
 * the content again.
 */
using IFSCL.Cutscenes;
using UnityEngine;
using IFSCL.UI;

namespace IFSCL.RealWorld
{
	public class CablePuzzleSequence : SequenceTemplate
	{
		public static CablePuzzleSequence instance;

		public GameObject content;

		public GameObject selectFeedback;

		public GameObject overHookFeedback;

		public PuzzleMovableLimits limites;

		public void Start()
		{
			// CallInstance only warns and returns until a Start has stored an instance here.
			instance = this;
			content.gameObject.SetActive(false);
			overHookFeedback.SetActive(false);
		}

		public static void CallInstance()
		{
			if (instance == null)
			{
				Debug.LogWarning("couldn't find puzzleSequence in the scene");
				return;
			}
			instance.Call();
		}

		public void Call()
		{
			RealWorldCanvas.instance.TempHideTpsPointer();
			content.gameObject.SetActive(true);
			RealPlayerParametersV2.instance.HideModel();
			// The inputAvailable flag is inherited from SequenceTemplate.
			inputAvailable = true;
			FadeManager.instance.DoFadeOut(FadeType.Dark, 1f, null, 0f);
		}

		public override void Update()
		{
			if ((bool)FadeManager.instance && FadeManager.instance.fadeStep == 0 && inputAvailable && Input.anyKeyDown)
			{
			}
		}

		public override void EndSequence()
		{
			base.EndSequence();
			CutsceneManager.GetPlayerC().SetDirector(null);
			// Restores the pointer that Call hid with TempHideTpsPointer.
			RealWorldCanvas.instance.CheckTpsPointerVisibility();
			RealPlayerParametersV2.instance.OnWakeUpOutClick();
			content.gameObject.SetActive(false);
		}
	}
}
