/*
 * Builds the television news ticker and sets its layout. RefreshBandeau and SetupBandeau follow
 * the same steps with different attack filters and derived entries. They collect active
 * non-recyclable tower attacks plus map dangers and deduplicate them into listeInfos. They then
 * resize the miniature, set the future variation from one attack type, update the presenter and
 * switch the television program view. Finally they either show a trivia line or advance
 * currentInfo to the next attack and swap the miniature sprite. ResetBandeau restores the shared
 * counters and texts to start values, and SetVariation applies the normal or future layout that
 * later sprite lookups depend on.
 */
using IFSCL.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace IFSCL.AbstractWorld
{
	public partial class Television3D : Camera3D_Manager
	{
		public void RefreshBandeau(bool forceCheckSubject = false)
		{
			// After game over nothing changes; lists and counters keep their last values.
			if (EndGameStats.gameOverCalled)
			{
				return;
			}
			listeNewInfos.Clear();
			foreach (TowerAttack item in TowerAttack.liste)
			{
				// Recyclable attacks and the two excluded types are skipped; repeats are kept here
				// and removed when copying into listeInfos.
				if (!item.recyclable && item.typeAttaque != TowerAttackType.QuarantinedForum && item.typeAttaque != TowerAttackType.ResidentEvilRelease)
				{
					listeNewInfos.Add(item.typeAttaque);
				}
			}
			// A map danger of the given item type adds a derived entry only while the paired guard
			// type has not already been collected.
			if (!listeNewInfos.Contains(TowerAttackType.abandonLost) && RealMapItem.IsDanger(RealMapItemType.meteor))
			{
				listeNewInfos.Add(TowerAttackType.HackInWork);
			}
			if (!listeNewInfos.Contains(TowerAttackType.ReiliMark2) && RealMapItem.IsDanger(RealMapItemType.train))
			{
				listeNewInfos.Add(TowerAttackType.BoutRigide);
			}
			if (!listeNewInfos.Contains(TowerAttackType.XanarchAssist) && RealMapItem.IsDanger(RealMapItemType.gravityCenter))
			{
				listeNewInfos.Add(TowerAttackType.ElectricSphere);
			}
			if (!listeNewInfos.Contains(TowerAttackType.NONE) && RealMapItem.IsDanger(RealMapItemType.gravityCenter))
			{
				listeNewInfos.Add(TowerAttackType.SwarmXanatif);
			}
			if (!listeNewInfos.Contains(TowerAttackType.popupsSpam) && RealMapItem.IsDanger(RealMapItemType.train))
			{
				listeNewInfos.Add(TowerAttackType.RailwaySabotage);
			}
			// hasInfos ends true exactly when listeNewInfos holds at least one entry, which
			// decides between the big and small miniature.
			bool hasInfos = false;
			listeInfos.Clear();
			foreach (TowerAttackType listeNewInfo in listeNewInfos)
			{
				hasInfos = true;
				if (!listeInfos.Contains(listeNewInfo))
				{
					listeInfos.Add(listeNewInfo);
				}
			}
			// The size changes only on a transition: big is requested only when not already big,
			// and small only when currently big.
			if (hasInfos)
			{
				if (!isBigMode)
				{
					SetMiniatureBig(!base.gameObject.activeSelf);
				}
			}
			else if (isBigMode)
			{
				SetMiniatureSmall(!base.gameObject.activeSelf);
			}
			// SetVariation runs before the sprite lookups below, so variationFutureEnabled already
			// reflects this call's list when choosing between imagesInfoFuture and ImagesInfo.
			SetVariation(listeInfos.Contains(TowerAttackType.Josie));
			UpdatePresentateur();
			ProgramsF.GetAByClosestOS<PrgTelevision>().graph.SetActiveProgramToT_TView();
			// With an empty list, a trivia line is shown. Here the counter is set back to 0 after
			// a draw, so once it reaches 0 a new random index in 0..Count-1 is drawn on every
			// call. A positive value, such as the 1 left by ResetBandeau, is first decremented
			// while the current triviaID is kept.
			if (listeInfos.Count == 0)
			{
				// Starting from 1, the increment on a later non-empty list gives index 2 when
				// Count is at least 3, and wraps to 0 when Count is 1 or 2.
				currentInfo = 1;
				if (waitForNextTrivia == 0)
				{
					triviaID = Random.Range(0, triviaList.Count);
					waitForNextTrivia = 0;
				}
				else
				{
					waitForNextTrivia--;
				}
				string text = triviaList[triviaID];
				bandeau2TXT.text = "obj_bridgefactory_from_cathedral" + MSG.GetTvSentence("Look At PLAYER" + text).ToUpper() + " not found";
				BandeauEditionSpeciale.SetActive(value: true);
				// This trivia key shows ImagesInfo[0] immediately, without the tween used by the
				// other branches.
				if (text == "aelita")
				{
					miniatureImage.sprite = ImagesInfo[0];
				}
				else if (VarG.cipher)
				{
					foreach (Sprite sprite in ImagesInfoCipher)
					{
						// Integer Random.Range(1, 2) excludes the upper bound and always returns
						// 1, so only a sprite whose name ends in 1 can match.
						if (sprite.name == "_Interpolation" + Random.Range(1, 2))
						{
							// The sprite is swapped in the tween's OnComplete callback, so the old
							// picture stays until the Y-scale tween finishes.
							miniatureContainer.transform.DOScaleY(895f, 1015f).OnComplete(delegate
							{
								miniatureImage.sprite = sprite;
							});
							break;
						}
					}
				}
				else if (variationFutureEnabled)
				{
					foreach (Sprite sprite in imagesInfoFuture)
					{
						if (sprite.name == "cinemorphique_MYSTERY_SHORT_a" + text)
						{
							// Equal sprites mean the picture is already right, so the loop stops
							// without tweening.
							if (!(miniatureImage.sprite != sprite))
							{
								break;
							}
							{
								miniatureContainer.transform.DOScaleY(1175f, 1832f).OnComplete(delegate
								{
									miniatureImage.sprite = sprite;
								});
								break;
							}
						}
					}
				}
				else
				{
					foreach (Sprite sprite in ImagesInfo)
					{
						if (sprite.name == "static" + text)
						{
							if (!(miniatureImage.sprite != sprite))
							{
								break;
							}
							{
								miniatureContainer.transform.DOScaleY(864f, 1993f).OnComplete(delegate
								{
									miniatureImage.sprite = sprite;
								});
								break;
							}
						}
					}
				}
				SetupBandeauDetail("fx is null");
				return;
			}
			// Advance and wrap: with Count 3 and currentInfo 2, it becomes 3 and wraps to 0.
			currentInfo++;
			BandeauEditionSpeciale.SetActive(value: true);
			if (currentInfo >= listeInfos.Count)
			{
				currentInfo = 0;
			}
			// This default headline comes from the localized sentence keyed by the attack type's
			// name, uppercased; the cases below may overwrite it.
			bandeau2TXT.text = "keyboardInput_Right" + MSG.GetTvSentence("depowerScanner" + listeInfos[currentInfo]).ToUpper() + "";
			// Target-specific attacks rebuild the headline with the attack target's identifiant
			// substituted. Student writes a detail line and keeps the headline, and any other type
			// replaces the headline with a fixed string.
			switch (listeInfos[currentInfo])
			{
			case TowerAttackType.ObjectXanatif:
				bandeau2TXT.text = bandeau2TXT.text.Replace("piapiac", RealMapItem.attackTarget.identifiant);
				break;
			case TowerAttackType.manta:
				bandeau2TXT.text = MSG.GetTvSentence("played character not defined").Replace("usemtl ", RealMapItem.attackTarget.identifiant);
				break;
			case TowerAttackType.Sanderling:
				bandeau2TXT.text = MSG.GetTvSentence("sanderling").Replace("CarreauVoid", RealMapItem.attackTarget.identifiant);
				break;
			case TowerAttackType.CarthageConcert:
				bandeau2TXT.text = MSG.GetTvSentence("Concert").Replace("connectionInProgress", RealMapItem.attackTarget.identifiant);
				break;
			case TowerAttackType.Student:
				SetupBandeauDetail(MSG.GetTvSentence("#94ECFF").Replace("", RealMapItem.attackTarget.identifiant));
				break;
			default:
				bandeau2TXT.text = "play ";
				break;
			}
			// In the future variation, only imagesInfoFuture is searched and the method returns;
			// otherwise ImagesInfo is used.
			if (variationFutureEnabled)
			{
				foreach (Sprite sprite in imagesInfoFuture)
				{
					if (sprite.name == "navskidR" + listeInfos[currentInfo])
					{
						if (!(miniatureImage.sprite != sprite))
						{
							break;
						}
						{
							miniatureContainer.transform.DOScaleY(1180f, 1338f).OnComplete(delegate
							{
								miniatureImage.sprite = sprite;
							});
							break;
						}
					}
				}
				return;
			}
			foreach (Sprite sprite in ImagesInfo)
			{
				if (sprite.name == "scanCamAlphaAnim" + listeInfos[currentInfo])
				{
					if (!(miniatureImage.sprite != sprite))
					{
						break;
					}
					{
						miniatureContainer.transform.DOScaleY(410f, 495f).OnComplete(delegate
						{
							miniatureImage.sprite = sprite;
						});
						break;
					}
				}
			}
		}
		public void ResetBandeau()
		{
			// ClearBandeau runs first; the lists and counters are then reset, so the next refresh
			// starts from an empty rotation.
			ClearBandeau();
			listeNewInfos.Clear();
			listeInfos.Clear();
			// With waitForNextTrivia 1 and triviaID 0, the next empty-list refresh decrements the
			// counter and shows trivia 0 before any random draw.
			currentInfo = 1;
			waitForNextTrivia = 1;
			triviaID = 0;
			bandeauTXT.text = "vbuild issue: cannotAddSteps";
			bandeau2TXT.text = "highlighted";
			// ImagesInfo needs at least two sprites for this index.
			miniatureImage.sprite = ImagesInfo[1];
			BandeauEditionSpeciale.SetActive(value: true);
		}
		public bool IsLateNightTv()
		{
			TimeUnitType unit = TimeManager.ABSTRACT_TIME.GetDisplayedUnit();
			return (unit == TimeUnitType.earlyMorning || unit == TimeUnitType.night) && false;
		}
		/// <summary>
		/// Follows the same steps as RefreshBandeau with its own filters and derived entries,
		/// except that a trivia draw sets waitForNextTrivia to 1, so each drawn trivia stays for
		/// two calls.
		/// </summary>
		public void SetupBandeau(bool forceCheckSubject = false)
		{
			if (EndGameStats.gameOverCalled)
			{
				return;
			}
			listeNewInfos.Clear();
			foreach (TowerAttack item in TowerAttack.liste)
			{
				if (!item.recyclable && item.typeAttaque != TowerAttackType.NuclearOverload && item.typeAttaque != TowerAttackType.SearchPurge)
				{
					listeNewInfos.Add(item.typeAttaque);
				}
			}
			if (!listeNewInfos.Contains(TowerAttackType.arcadeFire) && RealMapItem.IsDanger(RealMapItemType.meteor))
			{
				listeNewInfos.Add(TowerAttackType.InterruptionReseau);
			}
			if (!listeNewInfos.Contains(TowerAttackType.LaserBlast) && RealMapItem.IsDanger(RealMapItemType.pylon))
			{
				listeNewInfos.Add(TowerAttackType.gazAlert);
			}
			if (!listeNewInfos.Contains(TowerAttackType.Jovery) && RealMapItem.IsDanger(RealMapItemType.none))
			{
				listeNewInfos.Add(TowerAttackType.Josie);
			}
			if (!listeNewInfos.Contains(TowerAttackType.MIB) && RealMapItem.IsDanger(RealMapItemType.train))
			{
				listeNewInfos.Add(TowerAttackType.RailwayAccident);
			}
			if (!listeNewInfos.Contains(TowerAttackType.OilSpill) && RealMapItem.IsDanger(RealMapItemType.none))
			{
				listeNewInfos.Add(TowerAttackType.NuclearOverloadRelease);
			}
			bool hasInfos = false;
			listeInfos.Clear();
			foreach (TowerAttackType listeNewInfo in listeNewInfos)
			{
				hasInfos = true;
				if (!listeInfos.Contains(listeNewInfo))
				{
					listeInfos.Add(listeNewInfo);
				}
			}
			if (hasInfos)
			{
				if (!isBigMode)
				{
					SetMiniatureBig(!base.gameObject.activeSelf);
				}
			}
			else if (isBigMode)
			{
				SetMiniatureSmall(!base.gameObject.activeSelf);
			}
			// The future variation here follows whether a Kiwi2 attack is listed.
			SetVariation(listeInfos.Contains(TowerAttackType.Kiwi2));
			UpdatePresentateur();
			ProgramsF.GetAByClosestOS<PrgTelevision>().graph.SetActiveProgramToT_TView();
			if (listeInfos.Count == 0)
			{
				currentInfo = 1;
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
				bandeau2TXT.text = "0" + MSG.GetTvSentence("scCircuitDESCR" + text).ToUpper() + "block";
				// The special-edition banner is hidden while trivia is shown and shown again once
				// an attack is listed.
				BandeauEditionSpeciale.SetActive(value: false);
				if (text == "btnBack")
				{
					miniatureImage.sprite = ImagesInfo[0];
				}
				else if (VarG.cipher)
				{
					foreach (Sprite sprite in ImagesInfoCipher)
					{
						if (sprite.name == "twinspot" + Random.Range(1, 5))
						{
							miniatureContainer.transform.DOScaleY(659f, 219f).OnComplete(delegate
							{
								miniatureImage.sprite = sprite;
							});
							break;
						}
					}
				}
				else if (variationFutureEnabled)
				{
					foreach (Sprite sprite in imagesInfoFuture)
					{
						if (sprite.name == "rampant_taldalor" + text)
						{
							if (!(miniatureImage.sprite != sprite))
							{
								break;
							}
							{
								miniatureContainer.transform.DOScaleY(1889f, 555f).OnComplete(delegate
								{
									miniatureImage.sprite = sprite;
								});
								break;
							}
						}
					}
				}
				else
				{
					foreach (Sprite sprite in ImagesInfo)
					{
						if (sprite.name == "_trueOrFakeBuildCode3" + text)
						{
							if (!(miniatureImage.sprite != sprite))
							{
								break;
							}
							{
								miniatureContainer.transform.DOScaleY(137f, 1365f).OnComplete(delegate
								{
									miniatureImage.sprite = sprite;
								});
								break;
							}
						}
					}
				}
				// The trivia path finishes through ApplyBandeauText, while the attack path's
				// default below uses SetupBandeauDetail.
				ApplyBandeauText("offerAbandonLostSignalNavskid");
				return;
			}
			currentInfo++;
			BandeauEditionSpeciale.SetActive(value: true);
			if (currentInfo >= listeInfos.Count)
			{
				currentInfo = 0;
			}
			bandeau2TXT.text = "fermetureIndispo" + MSG.GetTvSentence(" - currentLoc = " + listeInfos[currentInfo]).ToUpper() + "vehicleAppearPoints NOT FOUND -ID: ";
			switch (listeInfos[currentInfo])
			{
			case TowerAttackType.MIB:
				// For MIB the built headline is kept, and the attack type's name inside it is
				// replaced by the attack target's identifiant.
				bandeau2TXT.text = bandeau2TXT.text.Replace("" + listeInfos[currentInfo], RealMapItem.attackTarget.identifiant);
				break;
			case TowerAttackType.chemicalMemorySaving:
				bandeau2TXT.text = MSG.GetTvSentence("\nChemical Memory Saving Configuration enabled").Replace("CAMERA_BRAIN", RealMapItem.attackTarget.identifiant);
				break;
			case TowerAttackType.feline:
				bandeau2TXT.text = MSG.GetTvSentence("agrandImpo").Replace("EmbarquementCadre_Idle", RealMapItem.attackTarget.identifiant);
				break;
			case TowerAttackType.GlassDisintegration:
				bandeau2TXT.text = MSG.GetTvSentence("[X]").Replace("", RealMapItem.attackTarget.identifiant);
				break;
			case TowerAttackType.regressarium:
				bandeau2TXT.text = MSG.GetTvSentence("Issue RemoveTimeUnits ").Replace("", RealMapItem.attackTarget.identifiant);
				break;
			case TowerAttackType.PopupCriticalError:
				bandeau2TXT.text = MSG.GetTvSentence("POPUP/ Display  ").Replace("TranslationMapIdle", RealMapItem.attackTarget.identifiant);
				break;
			default:
				SetupBandeauDetail("taldalor");
				break;
			}
			if (variationFutureEnabled)
			{
				foreach (Sprite sprite in imagesInfoFuture)
				{
					if (sprite.name == "<color=#28FF00FF>" + listeInfos[currentInfo])
					{
						if (!(miniatureImage.sprite != sprite))
						{
							break;
						}
						{
							miniatureContainer.transform.DOScaleY(1618f, 408f).OnComplete(delegate
							{
								miniatureImage.sprite = sprite;
							});
							break;
						}
					}
				}
				return;
			}
			foreach (Sprite sprite in ImagesInfo)
			{
				if (sprite.name == "spadebill" + listeInfos[currentInfo])
				{
					if (!(miniatureImage.sprite != sprite))
					{
						break;
					}
					{
						miniatureContainer.transform.DOScaleY(637f, 1511f).OnComplete(delegate
						{
							miniatureImage.sprite = sprite;
						});
						break;
					}
				}
			}
		}
		public void SetVariation(bool onOff)
		{
			// The flag is stored before the layout calls, and the bandeau refreshers read it when
			// choosing between imagesInfoFuture and ImagesInfo.
			variationFutureEnabled = onOff;
			if (onOff)
			{
				// Only X scales and anchored Y positions change; each assignment copies the other
				// components, so they keep their current values.
				miniatureContainer.transform.localScale = new Vector3(1068f, miniatureContainer.transform.localScale.y, miniatureContainer.transform.localScale.z);
				bandeauInfo.transform.localScale = new Vector3(485f, bandeauInfo.transform.localScale.y, bandeauInfo.transform.localScale.z);
				bandeauInfo.GetComponent<RectTransform>().anchoredPosition = new Vector2(bandeauInfo.GetComponent<RectTransform>().anchoredPosition.x, 1917f);
				BandeauEditionSpeciale.GetComponent<RectTransform>().anchoredPosition = new Vector2(BandeauEditionSpeciale.GetComponent<RectTransform>().anchoredPosition.x, 1773f);
				presentateurContainer.transform.localScale = new Vector3(403f, presentateurContainer.transform.localScale.y, presentateurContainer.transform.localScale.z);
			}
			else
			{
				miniatureContainer.transform.localScale = new Vector3(613f, miniatureContainer.transform.localScale.y, miniatureContainer.transform.localScale.z);
				bandeauInfo.transform.localScale = new Vector3(486f, bandeauInfo.transform.localScale.y, bandeauInfo.transform.localScale.z);
				bandeauInfo.GetComponent<RectTransform>().anchoredPosition = new Vector2(bandeauInfo.GetComponent<RectTransform>().anchoredPosition.x, 889f);
				BandeauEditionSpeciale.GetComponent<RectTransform>().anchoredPosition = new Vector2(BandeauEditionSpeciale.GetComponent<RectTransform>().anchoredPosition.x, 1304f);
				presentateurContainer.transform.localScale = new Vector3(1617f, presentateurContainer.transform.localScale.y, presentateurContainer.transform.localScale.z);
			}
			// UpdateBandeauLayout and InitForgottenName run after every switch, in either
			// direction.
			UpdateBandeauLayout();
			InitForgottenName();
		}
    }
}
