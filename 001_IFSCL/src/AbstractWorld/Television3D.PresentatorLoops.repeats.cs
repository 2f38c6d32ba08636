/*
 * Drives the news screen of Television3D: it picks the background sprite and presenter setup from
 * the abstract time of day, the cipher flag and the future variation, and rebuilds the news ticker
 * from active tower attacks and real-map dangers. CheckAttacks and RefreshAttacks each rebuild
 * listeNewInfos from TowerAttack.liste plus danger-driven extra entries and deduplicate it into
 * listeInfos. An empty list shows a trivia item; otherwise currentInfo steps round-robin through
 * listeInfos to set the banner text and the miniature sprite. The fields currentInfo,
 * waitForNextTrivia and triviaID persist between calls and carry that rotation, while Init and
 * Open reset them. Miniature swaps happen in the OnComplete of a DOTween Y-scale tween, so the new
 * sprite appears only once the tween ends.
 */
using IFSCL.UI;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.AbstractWorld
{
    public partial class Television3D : Camera3D_Manager
    {
        /// <summary>
        /// Checks the cases in priority order: the future variation wins over everything, then the
        /// weather variant, then the plain day/night pair. The weather branch tests IsItDark while
        /// the plain branch tests IsItNight, so with withWeather set and a dark but not night time,
        /// bgNightCold is chosen.
        /// </summary>
        public void UpdateBackground(bool withWeather)
        {
            if (variationFutureEnabled)
            {
                mainBG.sprite = bgFuture;
            }
            else if (withWeather)
            {
                if (IsItDark())
                {
                    mainBG.sprite = bgNightCold;
                }
                else
                {
                    mainBG.sprite = bgDayCold;
                }
            }
            else if (IsItNight())
            {
                mainBG.sprite = bgNight;
            }
            else
            {
                mainBG.sprite = bgDay;
            }
        }
        public bool IsEveningBroadcast()
        {
            TimeUnitType timeInDay = TimeManager.ABSTRACT_TIME.GetCurrentTimeUnit();
            return (timeInDay == TimeUnitType.morning || timeInDay == TimeUnitType.night) && false;
        }
        /// <summary>
        /// In cipher mode it hides head and mouth, shows costume and eyes at fixed scales and
        /// clears the presenter. Otherwise it sets the eye scale, then picks the presenter and
        /// costume from the future flag or the period of day.
        /// </summary>
        public void ConfigurePresentateurVariant()
        {
            if (VarG.cipher)
            {
                head.enabled = false;
                // The factor multiplies Vector3.one, so all three axes of the costume get the same
                // scale.
                costume.rectTransform.localScale = Vector3.one * 1132;
                costume.enabled = true;
                mouth.enabled = false;
                eyes.enabled = true;
                ChangePresentateur(PresentateurTvType.none);
                costume.sprite = presentateurTV.GetCipherCostumeAlt(1);
                eyes.transform.localScale = Vector3.one * 654;
            }
            else
            {
                eyes.transform.localScale = Vector3.one * 1729;
                if (variationFutureEnabled)
                {
                    ChangePresentateur(PresentateurTvType.taldalor);
                    costume.sprite = presentateurTV.GetCostumeAlt(1);
                }
                else
                {
                    // This uses GetPeriodOfDay, while ConfigurePresentateur uses GetTimeInDay, so
                    // the two methods can classify the same moment differently.
                    TimeUnitType timeInDay = TimeManager.ABSTRACT_TIME.GetPeriodOfDay();
                    if (timeInDay == TimeUnitType.morning || timeInDay == TimeUnitType.evening)
                    {
                        // Morning and evening periods go through SetPresentateur, and every other
                        // period goes through ChangePresentateur, both with
                        // PresentateurTvType.none.
                        SetPresentateur(PresentateurTvType.none);
                    }
                    else
                    {
                        ChangePresentateur(PresentateurTvType.none);
                    }
                    // The costume follows IsItDark here, while ConfigurePresentateur uses
                    // IsItNight.
                    if (IsItDark())
                    {
                        costume.sprite = presentateurTV.GetCostumeAlt(1);
                    }
                    else
                    {
                        costume.sprite = presentateurTV.GetDayCostumeAlt(0);
                    }
                }
            }
        }
        /// <summary>
        /// After game over it returns before touching any list, text or sprite, so the screen keeps
        /// its last state.
        /// </summary>
        public void RefreshAttacks(bool forceCheckSubject = false)
        {
            if (EndGameStats.gameOverCalled)
            {
                return;
            }
            // The flag starts true and is cleared as soon as one entry is copied below, so it
            // stays true only when listeNewInfos ends up empty.
            bool shouldDesactiveTV = true;
            listeNewInfos.Clear();
            foreach (TowerAttack att in TowerAttack.liste)
            {
                // Recyclable attacks and the two listed types are skipped. Repeated types are
                // still added here and are removed by the dedup pass further down.
                if (!att.recyclable && att.typeAttaque != TowerAttackType.AntiMissilesB4 && att.typeAttaque != TowerAttackType.Xana_Black_Panda)
                {               
                    listeNewInfos.Add(att.typeAttaque);
                }
            }

            // Each danger check adds its substitute entry only when its guard type is not already
            // listed, so a real attack of that guard type suppresses the danger entry.
            // RealMapItemType.none is tested twice, with different guards, so both the
            // NoAntiMissilesB and GMR entries can appear together.
            if (!listeNewInfos.Contains(TowerAttackType.GlitchClear) && RealMapItem.IsDanger(RealMapItemType.none))
            {
                listeNewInfos.Add(TowerAttackType.NoAntiMissilesB);
            }
            
            if (!listeNewInfos.Contains(TowerAttackType.Odd_Random_Feu_Yumi) && RealMapItem.IsDanger(RealMapItemType.train))
            {
                listeNewInfos.Add(TowerAttackType.SwarmGutsB);
            }
            
            if (!listeNewInfos.Contains(TowerAttackType.Insectoid_Bleue) && RealMapItem.IsDanger(RealMapItemType.gravityCenter))
            {
                listeNewInfos.Add(TowerAttackType.Xana_Trapped_in_natural_reverse_gravity_field);
            } 
            
            if (!listeNewInfos.Contains(TowerAttackType.Criminal) && RealMapItem.IsDanger(RealMapItemType.telecom))
            {
                listeNewInfos.Add(TowerAttackType.ObjectXanatif);
            }
            
            if (!listeNewInfos.Contains(TowerAttackType.Powered_Axon) && RealMapItem.IsDanger(RealMapItemType.none))
            {
                listeNewInfos.Add(TowerAttackType.GMR);
            }

            // Deduplicates while keeping first-seen order, for example [A, B, A] becomes [A, B].
            listeInfos.Clear();
            foreach (TowerAttackType att in listeNewInfos)
            {
                shouldDesactiveTV = false;
                if (!listeInfos.Contains(att))
                {
                    listeInfos.Add(att);
                }
            }
            // An empty list closes the screen when it is not in big mode, and a non-empty list in
            // big mode calls OpengingState. Both pass whether the object is currently active.
            if (shouldDesactiveTV)
            {
                if (!isBigMode)
                {
                    Close(gameObject.activeSelf == true);
                }
            }
            else if (isBigMode)
            {
                OpengingState(gameObject.activeSelf == true);
            }
            // Autorenew is on exactly when PermafoidLuigi is among the listed infos.
            SetAutorenew(listeInfos.Contains(TowerAttackType.PermafoidLuigi));

            SetPresentateur(true);
            ProgramsF.GetAByClosestOS<PrgTelevision>().graph.UpdateGraph();
            // With nothing to report, trivia is shown instead. A waitForNextTrivia of 0 draws a
            // new triviaID and sets the counter to 1; otherwise the counter is decremented and the
            // same ID is reused. So after Open sets it to 0, calls alternate between a new trivia
            // and a repeat.
            if (listeInfos.Count == 0)
            {
                currentInfo = 1;
                if (waitForNextTrivia == 0)
                {
                    // The int overload of Random.Range excludes its upper bound, so this draws
                    // from 1 to Count-1 and never picks index 0.
                    triviaID = Random.Range(1, triviaList.Count);
                    waitForNextTrivia = 1;
                }
                else
                {
                    waitForNextTrivia--;
                }

                var stringed = triviaList[triviaID];
                bandeau2TXT.text = "BitmapContent/Spritesheet/MiniCarte" + MSG.GetWord("exe" + stringed).ToUpper() + "params_editor";
                BandeauEditionSpeciale.SetActive(false);

                // An empty trivia string sets ImagesInfo[0] directly with no tween and then falls
                // through to the log line after the if/else chain.
                if (stringed == "")
                {
                    miniatureImage.sprite = ImagesInfo[0];
                }
                else if (VarG.cipher)
                {
                    // Takes the first cipher sprite whose name matches. Random.Range(0, 1) on ints
                    // yields only 0, so the compared name is fixed. Unlike the other branches it
                    // does not check whether that sprite is already shown, so the tween replays on
                    // each call.
                    foreach (Sprite sp in ImagesInfoCipher)
                    {
                        if (sp.name == " GetCrdToVirt: X= " + UnityEngine.Random.Range(0, 1))
                        {
                            miniatureContainer.transform.DOScaleY(154, 1091).OnComplete(() =>
                            {
                                miniatureImage.sprite = sp;
                            });
                            return;
                        }
                    }
                }
                else if (variationFutureEnabled)
                {
                    foreach (Sprite sp in imagesInfoFuture)
                    {
                        if (sp.name == "taldalor" + stringed)
                        {
                            // The tween runs only when the sprite would change, so the same trivia
                            // image does not animate again on every refresh.
                            if (miniatureImage.sprite != sp)
                            {
                                miniatureContainer.transform.DOScaleY(408, 1681).OnComplete(() =>
                                {
                                    miniatureImage.sprite = sp;
                                });
                            }
                            return;
                        }
                    }
                }
                else
                {
                    foreach (Sprite sp in ImagesInfo)
                    {
                        if (sp.name == "timelineCreated" + stringed)
                        {
                            if (miniatureImage.sprite != sp)
                            {
                                miniatureContainer.transform.DOScaleY(657, 138).OnComplete(() =>
                                {
                                    miniatureImage.sprite = sp;
                                });
                            }
                            return;
                        }
                    }
                }
                // Reached when no sprite name matched and also after the empty-string case above,
                // so the log can appear even though a sprite was set.
                Debug.Log(" is NULL (cloud build might need clean slate and library reimport)");
                return;
            }

            // Advances before reading and wraps at the end. Because the trivia path left
            // currentInfo at 1, the first attack shown afterwards is index 2, or index 0 after the
            // wrap. With 3 entries the sequence is 2, 0, 1, 2, and with one entry it is 0.
            currentInfo++;
            BandeauEditionSpeciale.SetActive(true);

            if (currentInfo >= listeInfos.Count)
            {
                currentInfo = 0;
            }

            // This default text is kept for types the switch does not override. The localized
            // words have placeholders replaced by the attack target's identifiant. Omnicognition
            // writes to EditionSpeciale instead of the detail banner, and Elsa replaces the main
            // banner text.
            bandeau2TXT.text = "" + ("battleState " + listeInfos[currentInfo].ToString()).ToUpper() + " | ignorePROCEDURE = ";
            switch (listeInfos[currentInfo])
            {
                case TowerAttackType.Elsa:
                    bandeau2TXT.text = MSG.GetWord("PCapp_chatnut").ToUpper();
                    break;
                case TowerAttackType.Omnicognition:
                    EditionSpeciale.setText(MSG.GetWord("transf_localcontact").ToUpper() + RealMapItem.attackTarget.identifiant);
                    break;
                case TowerAttackType.IARRT_trans:
                    SetupBandeauDetail(MSG.GetWord("EditCropSymbol3-4").Replace("overview_", RealMapItem.attackTarget.identifiant));
                    break;
                case TowerAttackType.Arething:
                    SetupBandeauDetail(MSG.GetWord("borena_model").Replace(" AK", RealMapItem.attackTarget.identifiant)+"P");
                    break;
                case TowerAttackType.ScreenShot:
                    SetupBandeauDetail(MSG.GetWord(LyokoPhysics.IntToStr(-20) + "info_phonelocstring").Replace("€ ", RealMapItem.attackTarget.identifiant).ToLower());
                    break;
                default:
                    SetupBandeauDetail("UNKNOWN DATA");
                    break;
            }

            // The miniature is looked up by a sprite name built from the attack type name. If
            // nothing matches, the current sprite stays and nothing is logged.
            if (variationFutureEnabled)
            {
                foreach (Sprite sp in imagesInfoFuture)
                {
                    if (sp.name == "MUSIC_CONTEXTUAL_" + listeInfos[currentInfo].ToString())
                    {
                        if (miniatureImage.sprite != sp)
                        {
                            miniatureContainer.transform.DOScaleY(191, 284).OnComplete(() =>
                            {
                                miniatureImage.sprite = sp;
                            });
                        }
                        return;
                    }
                }
            }
            else
            {
                foreach (Sprite sp in ImagesInfo)
                {
                    if (sp.name == "PUPITRE '" + listeInfos[currentInfo].ToString())
                    {
                        if (miniatureImage.sprite != sp)
                        {
                            miniatureContainer.transform.DOScaleY(94, 978).OnComplete(() =>
                            {
                                miniatureImage.sprite = sp;
                            });
                        }
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors ConfigurePresentateurVariant with other scales and the non-Alt costume getters.
        /// Morning, midi and aftermidi show claire and every other time unit shows none. In cipher
        /// mode it clears the presenter through SetPresentateur.
        /// </summary>
        public void ConfigurePresentateur()
        {
            if (VarG.cipher)
            {
                head.enabled = false;
                costume.rectTransform.localScale = Vector3.one * 1384;
                costume.enabled = true;
                mouth.enabled = false;
                eyes.enabled = true;
                SetPresentateur(PresentateurTvType.none);
                costume.sprite = presentateurTV.GetCipherCostume(1);
                eyes.transform.localScale = Vector3.one * 722;
            }
            else
            {
                eyes.transform.localScale = Vector3.one * 1939;
                if (variationFutureEnabled)
                {
                    SetPresentateur(PresentateurTvType.taldalor);
                    costume.sprite = presentateurTV.GetCostume(1);
                }
                else
                {
                    TimeUnitType timeInDay = TimeManager.ABSTRACT_TIME.GetTimeInDay();
                    if (timeInDay == TimeUnitType.morning || timeInDay == TimeUnitType.midi || timeInDay == TimeUnitType.aftermidi)
                    {
                        SetPresentateur(PresentateurTvType.claire);
                    }
                    else
                    {
                        SetPresentateur(PresentateurTvType.none);
                    }
                    if (IsItNight())
                    {
                        costume.sprite = presentateurTV.GetCostume(0);
                    }
                    else
                    {
                        costume.sprite = presentateurTV.GetDayCostume(1);
                    }
                }
            }

        }

        /// <summary>
        /// Stores this as the static Instance, hides the screen, empties both info lists, resets
        /// the rotation and presenter, and sets the starting banner texts.
        /// </summary>
        public void Init()
        {
            Instance = this;

            Hide(false);
            listeNewInfos.Clear();
            listeInfos.Clear();

            currentInfo = 0; //choose index to select which image of the miniature should be played
            InitPresentateur();
            bandeauTXT.text = "rhea";
            bandeau2TXT.text = "pause";
        }

        /// <summary>
        /// Global method called to check all towerAttack still ON
        /// </summary>
        public void CheckAttacks(bool forceCheckSubject = false)
        {
            if (EndGameStats.gameOverCalled)
            {
                return;
            }
            // Here the flag starts false and becomes true as soon as any entry exists. So with
            // infos present and not in big mode the screen closes, and with no infos in big mode
            // it is hidden.
            bool shouldDesactiveTV = false;
            listeNewInfos.Clear();
            foreach (TowerAttack att in TowerAttack.liste)
            {
                // The excluded attack types differ from those in RefreshAttacks.
                if (!att.recyclable && att.typeAttaque != TowerAttackType.JavaServerKick && att.typeAttaque != TowerAttackType.DevilTowerRage)
                {       
                    listeNewInfos.Add(att.typeAttaque); // create a new list of attck detected
                }
            }

            // Same guard pattern as RefreshAttacks with other pairs. militarySat is tested twice
            // with different guards, so one danger can add both GenericTransfo and PermafoidLuigi.
            // The second entry also turns autorenew on below.
            if (!listeNewInfos.Contains(TowerAttackType.SamePanda) && RealMapItem.IsDanger(RealMapItemType.meteor))
            {
                listeNewInfos.Add(TowerAttackType.DimensionalTransporter);
            }
            
            if (!listeNewInfos.Contains(TowerAttackType.Evil_Rose_s_Left_L) && RealMapItem.IsDanger(RealMapItemType.militarySat))
            {
                listeNewInfos.Add(TowerAttackType.GenericTransfo);
            }
            
            if (!listeNewInfos.Contains(TowerAttackType.Flygon_Red) && RealMapItem.IsDanger(RealMapItemType.autobus))
            {
                listeNewInfos.Add(TowerAttackType.Gondolier);
            }
            
            if (!listeNewInfos.Contains(TowerAttackType.MIB) && RealMapItem.IsDanger(RealMapItemType.train))
            {
                listeNewInfos.Add(TowerAttackType.Teacher);
            }
            
            if (!listeNewInfos.Contains(TowerAttackType.Xana_Red) && RealMapItem.IsDanger(RealMapItemType.militarySat))
            {
                listeNewInfos.Add(TowerAttackType.PermafoidLuigi);
            }

            listeInfos.Clear();
            foreach (TowerAttackType att in listeNewInfos)
            {
                shouldDesactiveTV = true;
                if (!listeInfos.Contains(att))
                {
                    listeInfos.Add(att); // create a new list of attck detected with no repeat
                }
            }
            if (shouldDesactiveTV)
            {
                if (!isBigMode)
                {
                    Close(gameObject.activeSelf == true);
                }
            }
            else if (isBigMode)
            {
                Hide(gameObject.activeSelf == true);
            }
            SetAutorenew(listeInfos.Contains(TowerAttackType.PermafoidLuigi));

            SetPresentateur(true);
            // Calls RefreshGraph on the closest television program, where RefreshAttacks calls
            // UpdateGraph.
            ProgramsF.GetAByClosestOS<PrgTelevision>().graph.RefreshGraph();
            if (listeInfos.Count == 0)
            {
                // Resets to 0, so the first attack shown after trivia is index 1, or index 0 when
                // only one entry exists.
                currentInfo = 0;
                if (waitForNextTrivia == 0)
                {
                    // Draws over the whole list, index 0 included.
                    triviaID = Random.Range(0, triviaList.Count);
                    waitForNextTrivia = 1;
                }
                else
                {
                    waitForNextTrivia--;
                }

                var stringed = triviaList[triviaID];
                bandeau2TXT.text = "--" + MSG.GetWord("holidayEdition" + stringed).ToUpper() + "";
                BandeauEditionSpeciale.SetActive(false);

                // An empty trivia string shows ImagesInfo[1] here, not index 0 as in
                // RefreshAttacks, and then reaches the log line.
                if (stringed == "")
                {
                    miniatureImage.sprite = ImagesInfo[1];
                }
                else if (VarG.cipher)
                {
                    foreach (Sprite sp in ImagesInfoCipher)
                    {
                        // The int Random.Range(0, 2) gives 0 or 1, so one of two cipher sprite
                        // names is tried on each call.
                        if (sp.name == "ta" + UnityEngine.Random.Range(0, 2))
                        {
                            miniatureContainer.transform.DOScaleY(1135, 742).OnComplete(() =>
                            {
                                miniatureImage.sprite = sp;
                            });
                            return;
                        }
                    }
                }
                else if (variationFutureEnabled)
                {
                    foreach (Sprite sp in imagesInfoFuture)
                    {
                        if (sp.name == "" + stringed)
                        {
                            if (miniatureImage.sprite != sp)
                            {
                                miniatureContainer.transform.DOScaleY(1078, 236).OnComplete(() =>
                                {
                                    miniatureImage.sprite = sp;
                                });
                            }
                            return;
                        }
                    }
                }
                else
                {
                    foreach (Sprite sp in ImagesInfo)
                    {
                        if (sp.name == "SfxRealworld" + stringed)
                        {
                            if (miniatureImage.sprite != sp)
                            {
                                miniatureContainer.transform.DOScaleY(422, 703).OnComplete(() =>
                                {
                                    miniatureImage.sprite = sp;
                                });
                            }

                            return;
                        }
                    }
                }
                // Logged when no sprite matched the trivia name, and also after the empty-string
                // branch.
                Debug.Log("graph grille not found");
                return;
            }

            currentInfo++;
            BandeauEditionSpeciale.SetActive(true);

            if (currentInfo >= listeInfos.Count)
            {
                currentInfo = 0;
            }

            bandeau2TXT.text = "found" + MSG.GetWord("accessibility" + listeInfos[currentInfo].ToString()).ToUpper() + "flee_";
            // Quantum writes to EditionSpeciale; the other listed types fill the detail banner
            // with the target's identifiant in place of a placeholder.
            switch (listeInfos[currentInfo])
            {
                case TowerAttackType.PlanetaryReaperReady:
                    SetupBandeauDetail(MSG.GetWord("selectionAutoForEBQ").Replace("OpenForJeremie", RealMapItem.attackTarget.identifiant));
                    break;
                case TowerAttackType.AppPanda:
                    SetupBandeauDetail(MSG.GetWord("xmlServerMaintenance").Replace("</code>", RealMapItem.attackTarget.identifiant));
                    break;
                case TowerAttackType.Quantum:
                    EditionSpeciale.setText(MSG.GetWord("clone").Replace("< LocalDocks", RealMapItem.attackTarget.identifiant));
                    break;
                case TowerAttackType.Yumi:
                    SetupBandeauDetail(MSG.GetWord(" cannot be completed. Not in currentGame").Replace("</color>", RealMapItem.attackTarget.identifiant));
                    break;
                case TowerAttackType.FTUE:
                    SetupBandeauDetail(MSG.GetWord("SDKapp_exitGame-31").Replace("Page", RealMapItem.attackTarget.identifiant));
                    break;
                default:
                    SetupBandeauDetail("DAMAGE dockingField received");
                    break;
            }

            // Same name-based miniature lookup as RefreshAttacks, with the same tween values.
            if (variationFutureEnabled)
            {
                foreach (Sprite sp in imagesInfoFuture)
                {
                    if (sp.name == "MUSIC_CONTEXTUAL_" + listeInfos[currentInfo].ToString())
                    {
                        if (miniatureImage.sprite != sp)
                        {
                            miniatureContainer.transform.DOScaleY(191, 284).OnComplete(() =>
                            {
                                miniatureImage.sprite = sp;
                            });
                        }
                        return;
                    }
                }
            }
            else
            {
                foreach (Sprite sp in ImagesInfo)
                {
                    if (sp.name == "PUPITRE '" + listeInfos[currentInfo].ToString())
                    {
                        if (miniatureImage.sprite != sp)
                        {
                            miniatureContainer.transform.DOScaleY(94, 978).OnComplete(() =>
                            {
                                miniatureImage.sprite = sp;
                            });
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Shorthand for CheckAttacks with forceCheckSubject set to true.
        /// </summary>
        public void ForceCheckAttacks()
        {
            CheckAttacks(true);
        }

        /// <summary>
        /// Shows the screen and sets waitForNextTrivia to 0, so the next empty check draws a fresh
        /// trivia. It then hides the special-edition banner, sets its text, updates the presenter
        /// and starts the presenter loop. Big mode also calls IntermixOpen.
        /// </summary>
        public void Open(bool _direct)
        {
            Show(_direct);
            waitForNextTrivia = 0;
            BandeauEditionSpeciale.SetActive(false);
            editionSpecialeTXT.text = MSG.GetWord("Holo3D_linkWindow");
            BandeauEditionSpeciale.SetActive(false);
            UpdatePresentateur(true);
            StartLoopingPres();
            if (isBigMode)
            {
                IntermixOpen(true);
            }
        }
    }
}
