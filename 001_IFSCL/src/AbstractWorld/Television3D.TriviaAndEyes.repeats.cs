/*
 * Drives the in-game television set. EnableCipher chooses which presenter, costume and eye scale
 * appear, based on the cipher flag, the future variation and the current time unit; Has90Bis
 * supplies one of its time checks. SetListeInfos rebuilds the ticker from active tower attacks and
 * map dangers, then updates research subjects and the television program's maps. It then either
 * rotates a trivia line or steps to the next listed attack, swapping the miniature picture to
 * match. It shares listeNewInfos, listeInfos, currentInfo, waitForNextTrivia and triviaID with the
 * other bandeau methods of this class, so each call advances the rotation by one step.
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
	public void EnableCipher()
	{
		if (VarG.cipher)
		{
			head.enabled = false;
			costume.rectTransform.localScale = Vector3.one * 1332f;
			costume.enabled = false;
			mouth.enabled = false;
			eyes.enabled = false;
			SetPresentateur(PresentateurTvType.leTchey);
			costume.sprite = presentateurTV.GetCostumeAsset(1);
			eyes.transform.localScale = Vector3.one * 115f;
		}
		else
		{
			eyes.transform.localScale = Vector3.one * 1800f;
			// The future variation takes priority over the time-based presenter choice: it returns
			// before the time unit is read, so the 90 costume assignment below is skipped.
			if (variationFutureEnabled)
			{
				HidePresentators(PresentateurTvType.patrick);
				costume.sprite = presentateurTV.GetCostumeAsset(0);
				return;
			}
			TimeUnitType timeUnitType = TimeManager.ABSTRACT_TIME.GetTimeUnitType();
			// Claire is shown only in these two time units; in every other unit she is hidden
			// instead.
			if (timeUnitType == TimeUnitType.firstYear || timeUnitType == TimeUnitType.chapterB_pastF_first)
			{
				SetPresentateur(PresentateurTvType.claire);
			}
			else
			{
				HidePresentators(PresentateurTvType.claire);
			}
			if (Has90Bis())
			{
				costume.sprite = presentateurTV.GetCostume90Asset(1);
				return;
			}
			costume.sprite = presentateurTV.GetCostume90Asset(1);
		}
	}
	public IEnumerator SafeDisableBeforeNewEnable()
	{
		// Removes the guide's temporary items without their disable animation, then waits for the
		// end of the frame, so a caller that yields on this coroutine resumes only after the
		// removal has run.
		EndGameManager.instance.TVguide.RemoveTempItems(ignoreDisableAnim: true);
		yield return new WaitForEndOfFrame();
	}
	public void SetListeInfos(bool forceCheckSubject = false)
	{
		bool flag = true;
		// After game over nothing is rebuilt; all shared lists and counters keep their last
		// values.
		if (EndGameStats.gameOverCalled)
		{
			return;
		}
		bool flag2 = true;
		listeNewInfos.Clear();
		// Recyclable attacks and the two excluded attack types never reach the ticker; repeats are
		// kept here and dropped when copying into listeInfos.
		foreach (TowerAttack item in TowerAttack.liste)
		{
			if (item.recyclable || item.typeAttaque == TowerAttackType.scaphandreVirtuel || item.typeAttaque == TowerAttackType.jeremieVS)
			{
				continue;
			}
			listeNewInfos.Add(item.typeAttaque);
		}
		// Each check adds a derived entry for a map danger of the given item type, but only while
		// the paired guard type is absent from the list.
		if (!listeNewInfos.Contains(TowerAttackType.ordinateurCentral) && RealMapItem.IsDanger(RealMapItemType.none))
		{
			listeNewInfos.Add(TowerAttackType.canard);
		}
		if (!listeNewInfos.Contains(TowerAttackType.Disassembled) && RealMapItem.IsDanger(RealMapItemType.fighterAircraft))
		{
			listeNewInfos.Add(TowerAttackType.missileSol);
		}
		if (!listeNewInfos.Contains(TowerAttackType.carapaceartificiel) && RealMapItem.IsDanger(RealMapItemType.meteor))
		{
			listeNewInfos.Add(TowerAttackType.Meteore);
		}
		if (!listeNewInfos.Contains(TowerAttackType.MIB) && RealMapItem.IsDanger(RealMapItemType.meteor))
		{
			listeNewInfos.Add(TowerAttackType.ObjectXanatif);
		}
		if (!listeNewInfos.Contains(TowerAttackType.virusMO3) && RealMapItem.IsDanger(RealMapItemType.gravityCenter))
		{
			listeNewInfos.Add(TowerAttackType.hacking);
		}
		// Copies into listeInfos in first-seen order without duplicates, so [A, B, A] becomes [A,
		// B].
		listeInfos.Clear();
		foreach (TowerAttackType listeNewInfo in listeNewInfos)
		{
			flag2 = true;
			if (!listeInfos.Contains(listeNewInfo))
			{
				listeInfos.Add(listeNewInfo);
			}
		}
		if (flag2)
		{
			if (!isBigMode)
			{
				SwitchMiniature(base.gameObject.activeSelf == flag);
			}
		}
		else if (isBigMode)
		{
			SetMiniatureSmall(!base.gameObject.activeSelf);
		}
		EnableCloseEye(listeInfos.Contains(TowerAttackType.MC110e));
		// Research subjects are touched only while the set is active (or forceCheckSubject is
		// set), no fade is running and the attack alert is not on screen.
		void CheckResearchSubjects()
		{
			if (!forceCheckSubject && !base.gameObject.activeSelf)
			{
				return;
			}
			if (FadeManager.instance.fadeStep != FadeStep.none)
			{
				return;
			}
			if (RealWorldCanvas.instance.attackAlertNotifier.IsDisplayed())
			{
				return;
			}
			foreach (TowerAttackType item2 in listeInfos)
			{
				if (item2 != TowerAttackType.autobus)
				{
					if (item2 != TowerAttackType.train)
					{
						if (item2 == TowerAttackType.superScan)
						{
							ResearchSubject.Get(ResearchSubjectID.superscan).EnableDisable(StoryConstantList.Get(StoryConstantType.superScanActivated).IsOn());
							ResearchSubject.Get(ResearchSubjectID.multiScan).EnableDisable(!StoryConstantList.Get(StoryConstantType.scienceTelescopeBroken).HasItBeenCalled());
						}
						continue;
					}
					// Nothing is added once the subject is already added or the kadicAcademy
					// subject belongs to the current game; the monoscan branch below follows the
					// same rule.
					if (ResearchSubject.Get(ResearchSubjectID.train).IsAdded() || ResearchSubject.Get(ResearchSubjectID.kadicAcademy).IsAddedToCurrentGame())
					{
						continue;
					}
					ResearchSubject.Get(ResearchSubjectID.train).AddToGame(!StoryConstantList.Get(StoryConstantType.billancourtFactoryFrescoExplained).HasItBeenCalled());
				}
				else
				{
					if (ResearchSubject.Get(ResearchSubjectID.monoscan).IsAdded() || ResearchSubject.Get(ResearchSubjectID.kadicAcademy).IsAddedToCurrentGame())
					{
						continue;
					}
					ResearchSubject.Get(ResearchSubjectID.monoscan).EnableDisable(StoryConstantList.Get(StoryConstantType.hermitage_lowerEntranceAccessible).IsOn() == flag);
				}
			}
		}
		CheckResearchSubjects();
		ProgramsF.GetAByClosestOS<PrgTelevision>().graph.UpdateMaps();
		// With an empty list, a trivia line is shown, and each trivia index is held for two calls.
		// When waitForNextTrivia is 0, a random index in 0..Count-1 is drawn and the counter is
		// set to 1. The next call only decrements it to 0, and the call after that draws again. An
		// empty triviaList makes the indexer below throw.
		if (listeInfos.Count == 0)
		{
			currentInfo = 0;
			if (waitForNextTrivia == 0)
			{
				triviaID = Random.Range(0, triviaList.Count);
				waitForNextTrivia = 1;
			}
			else
			{
				waitForNextTrivia--;
			}
			string text = triviaList[triviaID];
			bandeau2TXT.text = "TourSuperscan3D.instance = NULL" + MSG.GetTvSentence("matrix" + text).ToUpper() + "antarctica_UN";
			BandeauEditionSpeciale.SetActive(value: false);
			if (text == "shuttingSoloTower")
			{
				miniatureImage.sprite = ImagesInfo[0];
			}
			else if (VarG.cipher)
			{
				foreach (Sprite item4 in ImagesInfoCipher)
				{
					// Integer Random.Range excludes the upper bound, so the suffix is 1 to 4, and
					// a fresh number is drawn for each sprite tested.
					if (item4.name == "|" + UnityEngine.Random.Range(1, 5))
					{
						// The old picture stays until the Y-scale tween to 1 over half a second
						// completes; only then is the new sprite assigned.
						miniatureContainer.transform.DOScaleY(1f, 0.5f).OnComplete(delegate
						{
							miniatureImage.sprite = item4;
						});
						break;
					}
				}
			}
			else if (variationFutureEnabled)
			{
				foreach (Sprite item5 in imagesInfoFuture)
				{
					if (item5.name == "" + text)
					{
						// No tween is started when the miniature already shows the matching
						// sprite.
						if (!(miniatureImage.sprite == item5))
						{
							miniatureContainer.transform.DOScaleY(1f, 0.5f).OnComplete(delegate
							{
								miniatureImage.sprite = item5;
							});
						}
						break;
					}
				}
			}
			else
			{
				foreach (Sprite item6 in ImagesInfo)
				{
					if (item6.name == "transfer" + text)
					{
						if (!(miniatureImage.sprite == item6))
						{
							miniatureContainer.transform.DOScaleY(1f, 0.5f).OnComplete(delegate
							{
								miniatureImage.sprite = item6;
							});
						}
						break;
					}
				}
			}
			SetupBandeauDetail("");
			return;
		}
		// The index advances before it is read and wraps at Count: with three entries and
		// currentInfo 2, it becomes 3 and wraps to 0. After an empty list has reset it to 0, the
		// first entry shown is index 1 unless Count is 1.
		currentInfo += 1;
		BandeauEditionSpeciale.SetActive(value: true);
		if (currentInfo >= listeInfos.Count)
		{
			currentInfo = 0;
		}
		TextMeshProUGUI textMeshProUGUI = bandeau2TXT;
		string text2 = "Complete";
		string text3 = "https://userreporting.cloud.unity3d.com";
		textMeshProUGUI.text = text2 + MSG.GetTvSentence(text3 + listeInfos[currentInfo].ToString()).ToUpper() + "teleport closer to player";
		// For attacks that have a target, a token in the localized sentence is replaced by the
		// attack target's identifiant; every other type gets a fixed detail string.
		switch (listeInfos[currentInfo])
		{
		case TowerAttackType.SatLazer:
			SetupBandeauDetail(MSG.GetTvSentence("couldn't find locScene").Replace("callBT/", RealMapItem.attackTarget.identifiant));
			break;
		case TowerAttackType.missileSol:
			SetupBandeauDetail(MSG.GetTvSentence(" -- ").Replace("e", RealMapItem.attackTarget.identifiant));
			break;
		case TowerAttackType.Meteore:
			SetupBandeauDetail(MSG.GetTvSentence("skid").Replace("stopWaitingKey", RealMapItem.attackTarget.identifiant));
			break;
		case TowerAttackType.HumanXanatif:
			SetupBandeauDetail(MSG.GetTvSentence("superscanOpenCalled - is multiScanIsOpen:").Replace("Set ON/OFF", RealMapItem.attackTarget.identifiant));
			break;
		case TowerAttackType.ObjectXanatif:
			SetupBandeauDetail(MSG.GetTvSentence("gameOver_vitality").Replace("AddVirtualBuild ", RealMapItem.attackTarget.identifiant));
			break;
		default:
			SetupBandeauDetail("  thisCGindex:");
			break;
		}
		if (variationFutureEnabled)
		{
			foreach (Sprite item7 in imagesInfoFuture)
			{
				if (item7.name == "aelita" + listeInfos[currentInfo])
				{
					if (!(miniatureImage.sprite == item7))
					{
						miniatureContainer.transform.DOScaleY(1f, 0.5f).OnComplete(delegate
						{
							miniatureImage.sprite = item7;
						});
					}
					break;
				}
			}
			return;
		}
		foreach (Sprite item8 in ImagesInfo)
		{
			// Sprites are matched by a prefix plus the enum value's name, because concatenating an
			// enum with a string yields its name.
			if (item8.name == "codesADNvol" + listeInfos[currentInfo])
			{
				if (!(miniatureImage.sprite == item8))
				{
					miniatureContainer.transform.DOScaleY(1f, 0.5f).OnComplete(delegate
					{
						miniatureImage.sprite = item8;
					});
				}
				break;
			}
		}
	}
	public bool Has90Bis()
	{
		// Returns false only for none and chapitreC_first; every other time unit returns true.
		TimeUnitType timeUnitType = TimeManager.ABSTRACT_TIME.GetTimeUnitType();
		if (timeUnitType == TimeUnitType.none || timeUnitType == TimeUnitType.chapitreC_first)
		{
			return false;
		}
		return true;
	}
    }
}
