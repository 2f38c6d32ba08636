/*
 * Drives the TV screen's scrolling trivia text and the presenter's animated eyes. Both reset
 * methods zero triviaID, clear triviaList and refill it with one of two string sets, chosen by
 * variationFutureEnabled. ResetTrivia builds on ResetListeInfosTrivia: it also clears the info
 * lists and sets the counters, banner texts, thumbnail and special-edition banner. EnableTVeyes
 * starts the eye and mouth coroutines, and SetMiniatureInfo swaps the thumbnail with a scale
 * tween.
 */
using System.Collections;
using System.Collections.Generic;
using IFSCL.Programs;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL;

namespace IFSCL.AbstractWorld
{
public partial class Television3D : Camera3D_Manager
{

	public void ResetTrivia()
	{
		// This sets triviaID to 0, and the line further down then sets it to 1, so keep that order
		// or triviaID ends at 0.
		ResetListeInfosTrivia();
		listeNewInfos.Clear();
		listeInfos.Clear();
		currentInfo = 1;
		waitForNextTrivia = 0;
		triviaID = 1;
		bandeauTXT.text = "syncing";
		bandeau2TXT.text = "gardien non détruit par le fenleren car il utilise son pouvoir";
		miniatureImage.sprite = ImagesInfo[1];
		BandeauEditionSpeciale.SetActive(value: true);
	}

	public void SetListeInfosFightFail()
	{
		triviaID = 0;
		triviaList.Clear();
		// The early return keeps the default set from being appended after the variation set.
		if (variationFutureEnabled)
		{
			triviaList.AddMany("Lock", "DiaryFiles assets failed to load.", "stop",
				") allant attaquer ou attaquant le skid sur la surface donc on en créer", "#1B2426");
			return;
		}
		triviaList.AddMany("", "  failed to load.", "lineSelection", "Ż", "A", "tourroad", "_Interpolation",
			"dataSourceRequired", "[X]", "calculRouteNeedHub", ".json", "BattleGuide recyclable", " ", "", "-", "",
			"cg_", "While trying to get chapterScene ", "noinit",
			"trying tower attack on tower of ID -1, targetted LG doesn't have the right univID proximity",
			"LookingAtGameObject", "agrandImpo", "osToolbarScaleUp", "deactivated");
	}


	public void ResetListeInfosTrivia()
	{
		triviaID = 0;
		triviaList.Clear();
		if (variationFutureEnabled)
		{
			triviaList.AddMany("Shrink", "collide with specialTile", " there should be one only", ",", "playedCycle");
			return;
		}
		triviaList.AddMany("streamertail", " ", "CheckCriticalLeft", "[X]", "U", "gameVariety",
			"{0} {1:00}:{2:00}:{3:00}", ".", "{0} {1:00}:{2:00}:{3:00}", "",
			"realXanaAI chara appeared in unreal location: ", "successfulSimMissing", "asNavskid", "margin",
			"aelitaWillTakeCare", "G", "skidModules", "<color=#28FF00FF>", "pilotsMustBeDifferent",
			"virtFondLyokoEarth_anm", "<line-indent=29>fragmentauto</line-indent>\n", ", degats reçus: ",
			"F_Navskid_", "remove Item Instance : ", "reset"
		);
	}



	public void EnableTVeyes()
	{
		// Calling this again starts a second pair of loops and overwrites both stored handles.
		eyesCC = StartCoroutine(PresentatorEyesLoop());
		mouthCC = StartCoroutine(PresentatorMouthLoop());
	}

	public IEnumerator PresentatorEyesLoop()
	{
		yield return new WaitForEndOfFrame();
		while (true)
		{
			// Frames 0 to 4 play forward at 0.1 s each, hold 1.5 to 3 s, play 5 down to 1, then
			// rest on 0. Realtime waits ignore Time.timeScale.
			for (int i = 0; i < 5; i++)
			{
				eyes.sprite = presentateurTV.GetEyesAsset(i);
				yield return new WaitForSecondsRealtime(0.1f);
			}
			yield return new WaitForSecondsRealtime(Random.Range(1.5f, 3f));
			for (int num = 5; num > 0; num--)
			{
				eyes.sprite = presentateurTV.GetEyesAsset(num);
				yield return new WaitForSecondsRealtime(0.1f);
			}
			eyes.sprite = presentateurTV.GetEyesAsset(0);
			yield return new WaitForSecondsRealtime(Random.Range(0.5f, 2f));
		}
	}


	public void SetMiniatureInfo(Sprite sp)
	{
		miniatureImage.sprite = sp;
		// The tween runs from the current Y scale to 1 over 0.5 s.
		miniatureContainer.transform.DOScaleY(1f, 0.5f);
	}
}
}
