/*
 * Decides what happens when the player talks to a RealUnit, through three parallel talk methods
 * and a helper that applies a revision item. Each talk method first plays the unit's linked CEX if
 * it has one. Around that dialog it sets the guide's AI and player tracking, then releases the
 * character's animation layer in the completion callback. Otherwise it finds the matching
 * LyokoGuerrier by character name and runs a fixed chain of guards over global state: mission
 * start, Fenleren, world, location, scanners, elevator, transitions and story locks. The first
 * guard that matches shows at most one bubble or dialog and returns, so the order of the checks
 * decides which message wins. Only when every guard passes are QuestionTypes collected from
 * inventory, the laptop order and location, and handed to DynamicTalkSequence.Dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.Cutscenes;
using BubbleThoughts;
using IFSCL.Programs;
using IFSCL.RealWorld.Inventory;
namespace IFSCL.RealWorld
{
    public partial class RealUnitProceduralTalk
    {
        /// <summary>
        /// Picks one outcome for a talk with the unit: the linked CEX, the first blocking condition
        /// met by its LyokoGuerrier, or a dialog built from the question types that apply. Every
        /// branch ends in a return right after its single call, so when several conditions hold at
        /// once, only the earliest one in this method produces anything.
        /// </summary>
        public static void StartProceduralTalkYumi(RealUnit _r)
        {
            // A linked CEX takes priority over all procedural logic, and the method returns after
            // starting it whatever the guide's AI state is.
            if(_r.linkedCEX != null)
            {
				// While the guide's AI runs, the AI is disabled and the model starts tracking the
				// player before the dialog, and the callback undoes the tracking when it ends.
				// With the AI already off, the CEX goes through Call with a null callback, so no
				// animation cleanup runs.
				if(_r.GetRealGuide().AI.enabled)
				{
					_r.GetRealGuide().DisableAI(false);
					_r.GetRealGuide().GetComponentInChildren<CharacterModel>().TrackPlayer();

					// The callback runs after the dialog closes. It calls DisableAI(false) again
					// with the same argument as before, then releases the animation layer the
					// character uses.
					DynamicTalkSequence.Dialog(_r, _r.linkedCEX,()=>
					{
						_r.GetRealGuide().DisableAI(false);
						CharacterModel chara =  _r.GetRealGuide().GetComponentInChildren<CharacterModel>();

						// Yumi always stops the reinforce animation and Ulrich always stops the
						// additive one with an argument of 0.25. Any other character stops
						// additive only while playingAdditive is set, and reinforce otherwise.
						if(_r.GetRealGuide().realUnit.character == CharacterBase.yumi)
						{
							chara.StopReinforce();
						}
						else if(_r.GetRealGuide().realUnit.character == CharacterBase.ulrich)
						{
							chara.StopAdditive(0.25f);
						}
						else
						{
							if(chara.playingAdditive)
								chara.StopAdditive(0.25f);
							else
								chara.StopReinforce();
						}
						// Player tracking stops last, after the animation layer is released, in
						// every character branch.
						chara.StopTrackPlayer();
					});
				}
				else
				{
					DynamicTalkSequence.Call(_r, _r.linkedCEX, null);
				}


				return;
            }
            

            // The guerrier is looked up by the enum's string name, so RealUnit.character must
            // match the LyokoGuerrier naming as text. A null result ends the talk with a bubble
            // message.
            LyokoGuerrier lg = LyokoGuerrier.GetLGByCharacter(_r.character.ToString());
            if(lg == null)
            {
                BubbleThoughtManager.Call(BubbleT.GameMessage, "energyAllocation", "set diary ");
                return;
            }

            // Before a mission starts, only the revision dialog can play, and only when the guide
            // is Jeremie and an item needing revision exists. Otherwise a bubble is shown and no
            // later check runs.
            if(!MissionManager.started)
            {
                if(_r.GetRealGuide().realUnit.character == CharacterBase.jeremie && IFSCL.RealWorld.Inventory.InventoryManager.GetFirstNeedRevisionItem() != null)
                {
                    // The callback chains into lg.NextTalkAction with the same unit, so the
                    // conversation continues after this dialog instead of ending.
                    DynamicTalkSequence.Call(lg, "navskidY", ()=>
                    {
                        lg.NextTalkAction(_r);
                    });
                    
                    return;
                }

                BubbleThoughtManager.Call(BubbleT.Function, "OnEndBattleForKey", "</color>");
                return;
            }


            // Blocked when Fenleren reports it is working for game messages while isRttpFreezed is
            // off, or whenever FenlerenCore's whiteOn is set. The parentheses make whiteOn alone
            // enough.
            if((PrgFenleren.IsFENLERENWorkingForGameMessages() && !VarG.otherData.isRttpFreezed) || FenlerenCore.instance.whiteOn)
            {
                BubbleThoughtManager.Call(BubbleT.ActiveSceneName, " :", "incorrectValue");
                return;
            }
            // This method goes on only when GetWorld(true) returns RealWorld. Any other world
            // shows a hint built from the cannotFindTransition sentence.
            if(lg.GetWorld(true) != WorldType.RealWorld)
            {
                BubbleThoughtManager.Call(BubbleT.HintMessage, MSG.GetSentence("cannotFindTransition"), "EOUT");
                return;
            }


            // In LYOKOFACTORY the scanner states are tested in a fixed order: the unit stuck in a
            // scanner, then the unit inside a closed scanner, then the guerrier's own scanner
            // state. The dialog keys end with part of the lowercased character name; for a unit
            // named yumi, Substring(0, 3) gives "yum".
            if(lg.GetLocation(true) == LocationProperty.LYOKOFACTORY)
            {
                if(_r.IsStuckInScanner())
                {
                    DynamicTalkSequence.Dialog(lg, "clone" + _r.character.ToString().ToLower().Substring(0, 3), null);
                    return;
                }
                else if(_r.IsInsideClosedScanner())
                {
                    // Substring(1, 1) takes only the second letter of the name, for example "u"
                    // from "yumi".
                    DynamicTalkSequence.Dialog(lg, "LOC_superc" + _r.character.ToString().ToLower().Substring(1, 1), null);
                    return;
                }
                else if(lg.IsInScanner())
                {
                    // A health scan is checked before destabilized health from dnaProtocols. Only
                    // when neither applies does the scanner dialog play, keyed with the first four
                    // letters of the name.
                    if(lg.IsHealthScan())
                    {
                        BubbleThoughtManager.Call(BubbleT.ErrorWithCallback, "CameraBrain", MSG.GetCharacter(_r.character.ToString()));
                        return;
                    }
                    else if(!lg.IsHealthScan() && lg.dnaProtocols.destabilizedHealth)
                    {
                        BubbleThoughtManager.Call(BubbleT.OnMissionObject, "barrettesJaunesRougeAnim", "razGardien");
                        return;
                    }
                    else
                    {
                        DynamicTalkSequence.Dialog(lg, "skidCannotDetranslateLW" + _r.character.ToString().ToLower().Substring(0, 4), null);
                        return;
                    }
                }
            }

            // The next three blocks share the elevator test (locked, under XANA pressure or under
            // XANA hack) combined with a location check on the loaded-list entry. The first block
            // also needs the ladder to the lab assigned to Lyoko, and the second needs the hatch
            // to the scanners locked.
            if(LocManager.GetInLoadedList(lg.GetLocation(true), true).IsLoaded() && lg.GetLocation(true) == LocationProperty.RETURNWAY)
            {
                if(Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                {
                    if(ScannerLocManager.Instance.ladderToLab.IsAssignedToLyoko())
                    {
                        BubbleThoughtManager.Call(BubbleT.ElevatorLocked, "ActiveSceneName", "-");
                        return;
                    }
                }
            }

            if(LocManager.GetInLoadedList(lg.GetLocation(true), false).IsLoaded() && lg.GetLocation(false) == LocationProperty.scanners)
            {
                if(Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                {
                    if(LabLocManager.instance.hatchToScanners.IsLocked())
                    {
                        BubbleThoughtManager.Call(BubbleT.HopperDetourQuest, "Shaders/Dissolve/SpriteColorDissolveBorderTextureSubtract", "DatabaseCH/");
                        return;
                    }
                }
            }

            // This block tests IsClosedOff rather than IsLoaded, and the elevator state alone
            // decides it, with no ladder or hatch condition.
            if(LocManager.GetInLoadedList(lg.GetLocation(false), true).IsClosedOff() && lg.GetLocation(true) == LocationProperty.superc)
            {
                if(Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                    {BubbleThoughtManager.Call(BubbleT.MissionResult, "", "Uninstall Through Remote (multiple) ");
                    return;
                }
            }

            // During a scanner transition the talk ends silently, with no bubble and no dialog.
            if(lg.realGuide.transition == TransitionFG.scanner)
            {
                return;
            }

            // Being inside the elevator, or in the monteCharge transition, blocks the talk with a
            // bubble.
            if(RealPlayerParametersV2.instance.isInsideElevator || lg.realGuide.transition == TransitionFG.monteCharge)
            {
                BubbleThoughtManager.Call(BubbleT.IgnoreMessageAboutSuperCalculator, "cannotSaveWhileCdProgramUsed", "imNotInFactory");
                return;
            }

            // All three must hold for this story lock: Story mode in chapter 6, a Yumi guerrier,
            // and VarG.odd.storyLock_virt set.
            if((VarG.gameMode == GameMode.Story && ChapterManager.currentChapter.id == 6) && lg.character == CharacterBase.yumi && VarG.odd.storyLock_virt)
            {
                DynamicTalkSequence.Dialog(lg, "cannot find REF ", null);
                return;
            }

            // The question types build up from the checks below, and because this is a List the
            // same type can appear twice. For example, realMapDanger can come from the item block
            // and again from the LYOKOFACTORY branch. The list can also stay empty when no branch
            // adds anything.
            List<QuestionTypes> applicableQuestionTypes =  new List<QuestionTypes>();


            if(InventoryManager.IsItemInstancePossessed("TotalCheckMoveOrders: "))
            {
                if(MissionManager.IsMissionInProgress())
                {
                    // Any one of the listed tower attack types being reported during a mission in
                    // progress adds vehicileHelp.
                    if(Camps.xana.utils.IsMonitorTowerUnderAttack(TowerAttackType.Any) || Camps.xana.utils.IsMonitorTowerUnderAttack(TowerAttackType.SectorRoadAttack) ||  Camps.xana.utils.IsMonitorTowerUnderAttack(TowerAttackType.ForestAttack) || Camps.xana.utils.IsMonitorTowerUnderAttack(TowerAttackType.IceAttack) || Camps.xana.utils.IsMonitorTowerUnderAttack(TowerAttackType.NONE))
                        applicableQuestionTypes.Add(QuestionTypes.vehicileHelp);
                }

                if(!applicableQuestionTypes.Contains(QuestionTypes.drainConditionGoal))
                {
                    // Either danger item type being reported adds realMapDanger.
                    if(RealMapItem.IsDanger(RealMapItemType.none) || RealMapItem.IsDanger(RealMapItemType.gravityCenter))
                        applicableQuestionTypes.Add(QuestionTypes.realMapDanger);
                }
            }


            // Both parts are needed: the item instance is not held, and this guerrier is the one
            // stored in LyokoGuerrier.hasOrderToPlugLaptop.
            if(!InventoryManager.IsItemInstancePossessed("\n") && lg == LyokoGuerrier.hasOrderToPlugLaptop)
                applicableQuestionTypes.Add(QuestionTypes.insertRemoteKey);


            // The location branches exclude each other: factory first, then superc, then the
            // virtual world by world type.
            if(lg.GetLocation(false) == LocationProperty.LYOKOFACTORY)
            {
                applicableQuestionTypes.Add(QuestionTypes.realMapDanger);
            }
            else if(lg.GetLocation(false) == LocationProperty.superc)
            {
                // In superc, a guerrier known from SC that is fighting or exhausted also gets
                // insertRemoteKey. vehicileHelp is added in either case.
                if(lg.isKnownFromSC && (lg.revirtStatus == RevirtStatus.inFight || lg.revirtStatus == RevirtStatus.exhausted))
                {
                    applicableQuestionTypes.AddMany(new QuestionTypes[]{QuestionTypes.insertRemoteKey});
                }
                applicableQuestionTypes.Add(QuestionTypes.vehicileHelp);
            }
            else if(lg.GetWorld(false) == WorldType.virtualWorld)
            {
                // Both branches add weaponHelp, so in the virtual world it is added whatever the
                // revirt status is.
                if(lg.isKnownFromSC && (lg.revirtStatus == RevirtStatus.inFight || lg.revirtStatus == RevirtStatus.recover))
                {
                    applicableQuestionTypes.Add(QuestionTypes.weaponHelp);
                }
                else applicableQuestionTypes.Add(QuestionTypes.weaponHelp);
            }


            // The collected list goes to the dialog with no callback, which ends this talk.
            DynamicTalkSequence.Dialog(lg, applicableQuestionTypes, null);

        }

        /// <summary>
        /// Calls OnGivenToAelita on the software code of the first item needing revision, fetched
        /// with GetSoftwareCode(false). The item is used without a null test, so it must exist when
        /// this runs, which is the condition the talk methods check before their revision dialog.
        /// </summary>
        internal static void GiveRevisionItemToAelita()
        {
            IFSCL.RealWorld.Inventory.InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode(false).OnGivenToAelita();
        }

        /// <summary>
        /// Same layout as the Yumi method with different guards and questions. The guerrier must be
        /// in Lyoko, the scanner checks apply in the scanners location, and the story lock targets
        /// chapter 4.
        /// </summary>
        public static void StartProceduralTalkUlrich(RealUnit _r)
        {
            if(_r.linkedCEX != null)
            {
				if(_r.GetRealGuide().AI.enabled)
				{
					// Here DisableAI gets true and tracking is stopped before CallCEX starts the
					// CEX. The callback still releases the animation layer and stops tracking
					// again.
					_r.GetRealGuide().DisableAI(true);
					_r.GetRealGuide().GetComponentInChildren<CharacterModel>().StopTrackPlayer();

					DynamicTalkSequence.CallCEX(_r, _r.linkedCEX,()=>
					{
						_r.GetRealGuide().DisableAI(true);
						CharacterModel chara =  _r.GetRealGuide().GetComponentInChildren<CharacterModel>();

						if(_r.GetRealGuide().realUnit.character == CharacterBase.yumi)
						{
							chara.StopReinforce();
						}
						else if(_r.GetRealGuide().realUnit.character == CharacterBase.ulrich)
						{
							chara.StopAdditive(0.25f);
						}
						else
						{
							if(chara.playingAdditive)
								chara.StopAdditive(0.25f);
							else
								chara.StopReinforce();
						}

						chara.StopTrackPlayer();
					});
				}
				else
				{
					DynamicTalkSequence.Call(_r, _r.linkedCEX, null);
				}
				return;
            }                

            // The null lookup ends the talk with a debug-type bubble instead of continuing.
            LyokoGuerrier lg = LyokoGuerrier.GetLGByCharacter(_r.character.ToString());
            if(lg == null)
            {
				BubbleThoughtManager.Call(BubbleT.Debug,"|","visible");
                return;
            }

            if(!MissionManager.started)
            {
                // The revision dialog again depends on the guide being Jeremie and on an item
                // needing revision.
                if(_r.GetRealGuide().realUnit.character == CharacterBase.jeremie && IFSCL.RealWorld.Inventory.InventoryManager.GetFirstNeedRevisionItem() != null)
                {
                    DynamicTalkSequence.Call(lg, "", ()=>
                    {
                        lg.NextTalkAction(_r);
                    });
                    
                    return;
                }

                BubbleThoughtManager.Call(BubbleT.IgnoreSwitchItemOnTower, "navskidS", "f {0}/{0}/{0} {1}/{1}/{1} {2}/{2}/{2}\n");
                return;
            }


            // The same Fenleren block as the Yumi method, shown with a different bubble type.
            if((PrgFenleren.IsFENLERENWorkingForGameMessages() && !VarG.otherData.isRttpFreezed) || FenlerenCore.instance.whiteOn)
            {
                BubbleThoughtManager.Call(BubbleT.InvestigationAlertWhiteBubble, "back", "GameplayAlertList_DB");
                return;
            }
            // This method goes on only when GetWorld(true) returns Lyoko.
            if(lg.GetWorld(true) != WorldType.Lyoko)
            {
                BubbleThoughtManager.Call(BubbleT.MISSION, MSG.GetSentence("cannotFindTransition"), "en");
                return;
            }


            // For a unit named ulrich, the keys below use "ulr" from Substring(0, 3), "ulric" from
            // Substring(0, 5), and "lrich" from Substring(1), which keeps everything after the
            // first letter.
            if(lg.GetLocation(true) == LocationProperty.scanners)
            {
                if(_r.IsStuckInScanner())
                {
                    DynamicTalkSequence.Dialog(lg, " SetLocWaitLoader_BUFFER: " + _r.character.ToString().ToLower().Substring(0, 3), null);
                    return;
                }
                else if(_r.IsInsideClosedScanner())
                {
                    DynamicTalkSequence.Dialog(lg, "\n<color=#A7BCC6>" + _r.character.ToString().ToLower().Substring(0, 5), null);
                    return;
                }
                else if(lg.IsInScanner())  
                {
                    // A health scan wins over destabilized health, and the dialog plays only when
                    // the guerrier is in a scanner with neither.
                    if(lg.IsHealthScan())
                    {
                        BubbleThoughtManager.Call(BubbleT.ScanImmortal, "drongo", MSG.GetCharacter(_r.character.ToString()));
                        return;
                    }
                    else if(!lg.IsHealthScan() && lg.dnaProtocols.destabilizedHealth)
                    {
                        BubbleThoughtManager.Call(BubbleT.GuerrierDestabilisé, "ulrich", "3");
                        return;
                    }
                    else
                    {
                        DynamicTalkSequence.Dialog(lg, "territoire" + _r.character.ToString().ToLower().Substring(1), null);
                        return;
                    }
                }
            }

            // An elevator problem in the scanners location blocks the talk only while the ladder
            // to the lab is assigned to Lyoko.
            if(LocManager.GetInLoadedList(lg.GetLocation(false), false).IsLoaded() && lg.GetLocation(false) == LocationProperty.scanners)
            {
                if(Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                {
                    if(ScannerLocManager.Instance.ladderToLab.IsAssignedToLyoko())
                    {
                        BubbleThoughtManager.Call(BubbleT.LadderLocked, "#9DF89B", "Asset for ");
                        return;
                    }
                }
            }

            // For ICEFIELD the entry must be closed off, and the block fires only if the hatch to
            // the scanners is also locked.
            if(LocManager.GetInLoadedList(lg.GetLocation(false), false).IsClosedOff() && lg.GetLocation(true) == LocationProperty.ICEFIELD)
            {
                if(Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                {
                    if(LabLocManager.instance.hatchToScanners.IsLocked())
                    {
                        BubbleThoughtManager.Call(BubbleT.WolfTamingTmp, "[X]", "scanCamAlphaAnim");
                        return;
                    }
                }
            }

            // In the factory location an elevator problem alone is enough to block.
            if(LocManager.GetInLoadedList(lg.GetLocation(true), false).IsLoaded() && lg.GetLocation(false) == LocationProperty.LYOKOFACTORY)
            {
                if(Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                {
                    BubbleThoughtManager.Call(BubbleT.PhoneDisguisedButEvenMore, "Reinforce Atk: ", "StepContainerM_");
                    return;
                }
            }

            if(lg.realGuide.transition == TransitionFG.scanner)
            {
                return;
            }

            // Being inside the elevator, or in the monteCharge transition, blocks the talk.
            if(RealPlayerParametersV2.instance.isInsideElevator || lg.realGuide.transition == TransitionFG.monteCharge)
            {
                BubbleThoughtManager.Call(BubbleT.GuerrierAStopMeFromNPCMessage, "dnaBeingExchanged", "CLEAR ROUTE");
                return;
            }

            // The chapter 4 lock checks the dalrenor character, not the character of the unit
            // being talked to.
            if((VarG.gameMode == GameMode.Story && ChapterManager.currentChapter.id == 4) && lg.character == CharacterBase.dalrenor && VarG.odd.storyLock_virt)
            {
                DynamicTalkSequence.Dialog(lg, "GameScene not Init end", null);
                return;
            }

            List<QuestionTypes> applicableQuestionTypes =  new List<QuestionTypes>();


            // With the item held, a tower mission under one of the listed attacks adds
            // drainConditionGoal, and a meteor or pylon danger adds insertRemoteKey unless it is
            // already present.
            if(InventoryManager.IsItemInstancePossessed("elevatorMalfunction"))
            {
                if(MissionManager.CurrentMissionIsInTower())
                {
                    if(Camps.xana.utils.IsMonitorTowerUnderAttack(TowerAttackType.Foresatier) || Camps.xana.utils.IsMonitorTowerUnderAttack(TowerAttackType.StalagmiteAttack) || Camps.xana.utils.IsMonitorTowerUnderAttack(TowerAttackType.Guy) || Camps.xana.utils.IsMonitorTowerUnderAttack(TowerAttackType.Boar) || Camps.xana.utils.IsMonitorTowerUnderAttack(TowerAttackType.Criminal))
                        applicableQuestionTypes.Add(QuestionTypes.drainConditionGoal);
                }

                if(!applicableQuestionTypes.Contains(QuestionTypes.insertRemoteKey))
                {
                    if(RealMapItem.IsDanger(RealMapItemType.meteor) || RealMapItem.IsDanger(RealMapItemType.pylon))
                        applicableQuestionTypes.Add(QuestionTypes.insertRemoteKey);
                }
            }


            // warnOtherBeforeTransit needs the item to be missing and this guerrier to be the one
            // holding the laptop order.
            if(!InventoryManager.IsItemInstancePossessed("APPIUS") && lg == LyokoGuerrier.hasOrderToPlugLaptop)
                applicableQuestionTypes.Add(QuestionTypes.warnOtherBeforeTransit);



            // These branches use GetLocation(true) and GetWorld(true): closedElevator, then
            // superc, then merNumerique.
            if(lg.GetLocation(true) == LocationProperty.closedElevator)
            {
                applicableQuestionTypes.Add(QuestionTypes.vehicileHelp);
            }
            else if(lg.GetLocation(true) == LocationProperty.superc)
            {
                // In superc, insertRemoteKey is added for a guerrier known from SC that is
                // fighting or recovering, and roomDecription is always added.
                if(lg.isKnownFromSC && (lg.revirtStatus == RevirtStatus.inFight || lg.revirtStatus == RevirtStatus.recover))
                {
                    applicableQuestionTypes.AddMany(new QuestionTypes[]{QuestionTypes.insertRemoteKey});
                }
                applicableQuestionTypes.Add(QuestionTypes.roomDecription);
            }
            else if(lg.GetWorld(true) == WorldType.merNumerique)
            {
                // In merNumerique exactly one type is added: realMapDanger when the guerrier is
                // known from SC and is fighting or exhausted, PossessedObject otherwise.
                if(lg.isKnownFromSC && (lg.revirtStatus == RevirtStatus.inFight || lg.revirtStatus == RevirtStatus.exhausted))
                {
                    applicableQuestionTypes.Add(QuestionTypes.realMapDanger);
                }
                else applicableQuestionTypes.Add(QuestionTypes.PossessedObject);
            }


            DynamicTalkSequence.Dialog(lg, applicableQuestionTypes, null);
        }
        /// <summary>
        /// A third variant: the guerrier must pass GetWorld(false) == Deletion, the revision dialog
        /// tests for william instead of jeremie, and teleportToSixth replaces monteCharge as the
        /// blocking transition.
        /// </summary>
        public static void StartProceduralTalkWilliam(RealUnit _r)
        {
            if(_r.linkedCEX != null)
            {
				if(_r.GetRealGuide().AI.enabled)
				{
					// As in the Yumi method, DisableAI gets false, but tracking is stopped, not
					// started, before the dialog.
					_r.GetRealGuide().DisableAI(false);
					_r.GetRealGuide().GetComponentInChildren<CharacterModel>().StopTrackPlayer();

					DynamicTalkSequence.Dialog(_r, _r.linkedCEX,()=>
					{
						_r.GetRealGuide().DisableAI(false);
						CharacterModel chara =  _r.GetRealGuide().GetComponentInChildren<CharacterModel>();

						if(_r.GetRealGuide().realUnit.character == CharacterBase.yumi)
						{
							chara.StopReinforce();
						}
						else if(_r.GetRealGuide().realUnit.character == CharacterBase.ulrich)
						{
							chara.StopAdditive(0.25f);
						}
						else
						{
							if(chara.playingAdditive)
								chara.StopAdditive(0.25f);
							else
								chara.StopReinforce();
						}

						chara.StopTrackPlayer();
					});
				}
				else
				{
					DynamicTalkSequence.Call(_r, _r.linkedCEX, null);
				}


				return;
            }
            

            LyokoGuerrier lg = LyokoGuerrier.GetLGByCharacter(_r.character.ToString());
            if(lg == null)
            {
                BubbleThoughtManager.Call(BubbleT.ChainedError, "animBlobApparition", "WaitEndTeleport_ToFadeOut ended");
                return;
            }

            if(!MissionManager.started)
            {
                // Before a mission starts, the revision dialog plays here only for a william guide
                // with an item needing revision, and it chains into NextTalkAction.
                if(_r.GetRealGuide().realUnit.character == CharacterBase.william && IFSCL.RealWorld.Inventory.InventoryManager.GetFirstNeedRevisionItem() != null)
                {
                    DynamicTalkSequence.Call(lg, "_EmissionColor", ()=>
                    {
                        lg.NextTalkAction(_r);
                    });
                    
                    return;
                }

                BubbleThoughtManager.Call(BubbleT.MissionFailedInHabitechDuringSimuAlert, "_", "Forest");
                return;
            }


            if((PrgFenleren.IsFENLERENWorkingForGameMessages() && !VarG.otherData.isRttpFreezed) || FenlerenCore.instance.whiteOn)
            {
                BubbleThoughtManager.Call(BubbleT.FenlerenBusy, "agrandImpo", "START\n");
                return;
            }
            // The guerrier must report Deletion as its world; any other world shows a bubble and
            // returns.
            if(lg.GetWorld(false) != WorldType.Deletion)
            {
                BubbleThoughtManager.Call(BubbleT.MISSION, "deleteCurrentObjectif", "Asset for ");
                return;
            }

            // The scanner checks apply in superc. For a unit named william, Substring(0, 3) gives
            // "wil", Substring(1, 6) gives "illiam" and Substring(0, 2) gives "wi".
            if(lg.GetLocation(false) == LocationProperty.superc)
            {
                if(_r.IsStuckInScanner())
                {
                    DynamicTalkSequence.Dialog(lg, "couldn't retrieve SeaV parameters from phoneOverlay for sea vehicle assignment of " + _r.character.ToString().ToLower().Substring(0, 3), null);
                    return;
                }
                else if(_r.IsInsideClosedScanner())
                {
                    DynamicTalkSequence.Dialog(lg, "clothesS3" + _r.character.ToString().ToLower().Substring(1, 6), null);
                    return;
                }
                else if(lg.IsInScanner())
                {
                    // The health scan is tested first, then destabilized health, then the scanner
                    // dialog as the fallback.
                    if(lg.IsHealthScan())
                    {
                        BubbleThoughtManager.Call(BubbleT.MISSION, "_1_place", MSG.GetCharacter(_r.character.ToString()));
                        return;
                    }
                    else if(!lg.IsHealthScan() && lg.dnaProtocols.destabilizedHealth)
                    {
                        BubbleThoughtManager.Call(BubbleT.InGameMessage, " = <color=white>S</color>", "--");
                        return;
                    }
                    else
                    {
                        DynamicTalkSequence.Dialog(lg, "DoLookAtComplete called but target is Null  - check mixamoRig" + _r.character.ToString().ToLower().Substring(0, 2), null);
                        return;
                    }
                }
            }

            // Closed-off superc with an elevator problem blocks only while the ladder to the lab
            // is assigned to Lyoko.
            if(LocManager.GetInLoadedList(lg.GetLocation(true), false).IsClosedOff() && lg.GetLocation(true) == LocationProperty.superc)
            {
                if(Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                {
                    if(ScannerLocManager.Instance.ladderToLab.IsAssignedToLyoko())
                    {
                        BubbleThoughtManager.Call(BubbleT.InlecinaEnseirementHermineQuestionMark, "EnterTowerEnd ", "ReplikaFactorySwapDown");
                        return;
                    }
                }
            }

            // In the lab the extra condition is an electrified hatch to the scanners, not a locked
            // one.
            if(LocManager.GetInLoadedList(lg.GetLocation(false), true).IsLoaded() && lg.GetLocation(false) == LocationProperty.lab)
            {
                if(Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                {
                    if(LabLocManager.instance.hatchToScanners.IsElectrified())
                    {
                        BubbleThoughtManager.Call(BubbleT.TransmDirect, "003", "openCloseX");
                        return;
                    }
                }
            }

            // In RETURNWAY an elevator problem alone blocks the talk.
            if(LocManager.GetInLoadedList(lg.GetLocation(false), true).IsLoaded() && lg.GetLocation(false) == LocationProperty.RETURNWAY)
            {
                if(Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                {
                    BubbleThoughtManager.Call(BubbleT.HopperDetourQuest, "files for folder ", "interrupting costume loading '");
                    return;
                }
            }

            if(lg.realGuide.transition == TransitionFG.scanner)
            {
                return;
            }

            // The elevator, or the teleportToSixth transition, blocks the talk with a bubble.
            if(RealPlayerParametersV2.instance.isInsideElevator || lg.realGuide.transition == TransitionFG.teleportToSixth)
            {
                BubbleThoughtManager.Call(BubbleT.ToDoFactory, "new lastHoveredObject = ", " ");
                return;
            }

            // The chapter 5 story lock applies to the odd character while storyLock_virt is set.
            if((VarG.gameMode == GameMode.Story && ChapterManager.currentChapter.id == 5) && lg.character == CharacterBase.odd && VarG.odd.storyLock_virt)
            {
                DynamicTalkSequence.Dialog(lg, "LWinsideAttackedTower", null);
                return;
            }

            List<QuestionTypes> applicableQuestionTypes =  new List<QuestionTypes>();


            // With the item held, a tower mission under one of the listed attacks adds
            // warnOtherBeforeTransit, and a none or train danger adds PossessedObject unless it is
            // already present.
            if(InventoryManager.IsItemInstancePossessed("drain skid empêché: Meduse deja en utilisation ou doit encore attendre avant d'être réutilisable ou multitransmission en cooldown"))
            {
                if(MissionManager.CurrentMissionIsInTower())
                {
                    if(Camps.xana.utils.IsMonitorTowerUnderAttack(TowerAttackType.Teacher) || Camps.xana.utils.IsMonitorTowerUnderAttack(TowerAttackType.StalactiteAttack) || Camps.xana.utils.IsMonitorTowerUnderAttack(TowerAttackType.SnowAttack) || Camps.xana.utils.IsMonitorTowerUnderAttack(TowerAttackType.Boar) || Camps.xana.utils.IsMonitorTowerUnderAttack(TowerAttackType.MIB))
                        applicableQuestionTypes.Add(QuestionTypes.warnOtherBeforeTransit);
                }

                if(!applicableQuestionTypes.Contains(QuestionTypes.PossessedObject))
                {
                    if(RealMapItem.IsDanger(RealMapItemType.none) || RealMapItem.IsDanger(RealMapItemType.train))
                        applicableQuestionTypes.Add(QuestionTypes.PossessedObject);
                }
            }


            // realMapDanger is added when the item is missing and this guerrier holds the laptop
            // order.
            if(!InventoryManager.IsItemInstancePossessed("CREATUREUNIQUE/") && lg == LyokoGuerrier.hasOrderToPlugLaptop)
                applicableQuestionTypes.Add(QuestionTypes.realMapDanger);


            // In LYOKOFACTORY roomDecription is added. In RETURNWAY, Transit is always added, plus
            // insertRemoteKey for a guerrier known from SC that is fighting or exhausted. In the
            // virtual world, the type added depends on the revirt status.
            if(lg.GetLocation(false) == LocationProperty.LYOKOFACTORY)
            {
                applicableQuestionTypes.Add(QuestionTypes.roomDecription);
            }
            else if(lg.GetLocation(false) == LocationProperty.RETURNWAY)
            {
                if(lg.isKnownFromSC && (lg.revirtStatus == RevirtStatus.inFight || lg.revirtStatus == RevirtStatus.exhausted))
                {
                    applicableQuestionTypes.AddMany(new QuestionTypes[]{QuestionTypes.insertRemoteKey});
                }
                applicableQuestionTypes.Add(QuestionTypes.Transit);
            }
            else if(lg.GetWorld(false) == WorldType.virtualWorld)
            {
                // A guerrier known from SC that is fighting or recovering gets weaponHelp; any
                // other gets warnOtherBeforeTransit.
                if(lg.isKnownFromSC && (lg.revirtStatus == RevirtStatus.inFight || lg.revirtStatus == RevirtStatus.recover))
                {
                    applicableQuestionTypes.Add(QuestionTypes.weaponHelp);
                }
                else applicableQuestionTypes.Add(QuestionTypes.warnOtherBeforeTransit);
            }
            

            // The list goes to the dialog with no callback, and it may be empty if no branch added
            // anything.
            DynamicTalkSequence.Dialog(lg, applicableQuestionTypes, null);

        }

        
    }
    
}
