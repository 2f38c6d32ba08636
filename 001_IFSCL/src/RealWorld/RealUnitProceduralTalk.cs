/*
 * Picks what a real-world unit says when the player talks to it, with one handler per world:
 * TalkInDesert, TalkInForest and TalkInReplika follow the same pattern. A unit with a linked CEX
 * just plays it, stopping the guide's AI first when it is running. Otherwise the unit's character
 * name is resolved to a LyokoGuerrier, and a fixed chain of checks runs in order; each check ends
 * the call with a BubbleThoughtManager thought or a DynamicTalkSequence scene. Every check
 * returns, so the first match wins and reordering the checks changes what the player gets. When no
 * check fires, a QuestionTypes list is built from inventory, Xana alerts, map dangers and the
 * guerrier's location and status, then handed to DynamicTalkSequence; crm serves as the completion
 * callback of the pre-mission scene.
 */
using IFSCL.Cutscenes;
using IFSCL.RealWorld.Inventory;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class RealUnitProceduralTalk
    {
        /// <summary>
        /// Completion callback for the pre-mission scene: it looks up the first inventory item
        /// needing revision at the moment it runs, gets its software code with
        /// GetSoftwareCode(false) and calls OnGivenToAelita on it.
        /// </summary>
        internal static void crm()
        {
            // The chain has no null test of its own; each caller checks that
            // GetFirstNeedRevisionItem is non-null before scheduling this callback.
            InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode(false).OnGivenToAelita();
        }


        /// <summary>
        /// Handles talk with a unit in the desert world. Checks run top to bottom and the first
        /// match returns, so the question list at the end is reached only when none of them fired.
        /// </summary>
        public static void TalkInDesert(RealUnit _r)
        {
            // A linked CEX takes priority over every other check, including whether the unit maps
            // to a LyokoGuerrier at all.
            if(_r.linkedCEX != null)
            {
                // The guide's AI state picks the DynamicTalkSequence call: with AI enabled, AI is
                // disabled first and a completion callback is attached; with AI already off, the
                // scene plays with a null callback.
                if (_r.GetRealGuide().AI.enabled)
                {
                    _r.GetRealGuide().DisableAI(false);
                    // Turns the guide's character model toward the player before the scene starts.
                    _r.GetRealGuide().GetComponentInChildren<CharacterModel>().DoLookAtPlayer();
                    // The lambda runs once the sequence completes. It starts a coroutine through
                    // QK.instance rather than on the guide, and that coroutine calls
                    // DisableAI(false) on the guide after its wait.
                    DynamicTalkSequence.__BB_OBFUSCATOR_66(_r, _r.linkedCEX, () =>
                    {
                        // Local iterator that captures _r, so GetRealGuide() is looked up again
                        // when the three seconds of scaled game time have passed, not when the
                        // scene started.
                        IEnumerator DelayEnableAI()
                        {
                            yield return new WaitForSeconds(3f);
                            _r.GetRealGuide().DisableAI(false);
                        }
                        QK.instance.StartCoroutine(DelayEnableAI());
                    });
                }
                else DynamicTalkSequence.__BB_OBFUSCATOR_56(_r, _r.linkedCEX, null);
                // A unit with a linked CEX never reaches the guerrier lookup below.
                return;
            }
            // The lookup key is the enum name of the unit's character, for example
            // CharacterBase.yumi gives "yumi"; a null result is handled next.
            LyokoGuerrier _lg = LyokoGuerrier.GetByName(_r.character.ToString());

            // A unit with no matching guerrier gets only a bubble thought, since every later step
            // needs _lg.
            if (_lg == null)
            {
                BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.___UnknownHauntedZoneLocation, "virtFondEarthLyokoReverse_anm", "legende");
                return;
            }

            // Before a mission starts there are only two outcomes: the revision-item scene or a
            // bubble thought.
            if (!MissionManager.started)
            {
                // Reads the character from the guide's realUnit, not from _r directly. Only yumi,
                // and only while an item needing revision exists, gets the scene whose callback
                // runs crm.
                if (_r.GetRealGuide().realUnit.character == CharacterBase.yumi && IFSCL.RealWorld.Inventory.InventoryManager.GetFirstNeedRevisionItem() != null)
                {
                    DynamicTalkSequence.CallCEX(_lg, "ieOverride in list is NULL ", () =>
                    {
                        crm();
                    });
                }
                else BubbleThoughtManager.Call(BubbleT.___AllAbyssalProcessing, "", "cryptoCompleted");
                return;
            }
            // Blocks talk while the Fenleren program runs without the rttp freeze, or whenever
            // FenlerenCore's whiteOn is set, whatever the freeze flag.
            if ((Programs.PrgFenleren.IsRunning() && !VarG.otherData.isRttpFreezed) || FenlerenCore.instance.whiteOn)
            {
                BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.___GuardianNeedSystem, "key-in", "Version");
                return;
            }

            // A guerrier outside the desert gets a bubble thought. GetWorld gets true here, where
            // the forest and replika handlers pass false.
            if (_lg.GetWorld(true) != WorldType.desert)
            {
                BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.___GuardianNeedRefill, "", "white");
                return;
            }

            // The scanner cases apply only when the guerrier's location is lyoko1. They are tested
            // in order: stuck in the scanner, inside a closed scanner, then the guerrier's own
            // scanner state.
            if (_lg.GetLocation(true) == LocationProperty.lyoko1)
            {
                if (_r.IsStuckInScanner())
                {
                    // The scene key is a fixed prefix plus Substring(1, 5) of the lowercased
                    // character name, five characters starting at the second.
                    DynamicTalkSequence.__BB_OBFUSCATOR_50(_lg, " | isFuture= " + _r.character.ToString().ToLower().Substring(1, 5), null);
                    return;
                }
                if (_r.IsInsideClosedScanner())
                {
                    // Appends only the second character of the lowercased name, so "yumi" gives
                    // "u".
                    DynamicTalkSequence.__BB_OBFUSCATOR_18(_lg, "onMouseOverC" + _r.character.ToString().ToLower().Substring(1, 1), null);
                    return;
                }
                // Every path inside this branch returns, so a guerrier that passes this test never
                // reaches the elevator or question logic.
                if (_lg.__BB_OBFUSCATOR_28())
                {
                    if (_lg.IsHealthScan())
                    {
                        // A health scan takes precedence over destabilized health; the character
                        // name reaches the thought through MSG.
                        BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.___lastLocatorWarning, "FocusNew: ", MSG.__BB_OBFUSCATOR_86(_r.character.ToString()));
                    }
                    else if (!_lg.IsHealthScan() && _lg.dnaProtocols.destabilizedHealth)
                    {
                        // Reached only when no health scan runs and dnaProtocols reports
                        // destabilized health.
                        BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.___lastLocatorWarning, "cannotSaveWhileSneaking", ")");
                    }
                    else
                    {
                        // Otherwise a scene plays whose key ends in the first letter of the
                        // lowercased name, for example "dalrenor" gives "d".
                        DynamicTalkSequence.__BB_OBFUSCATOR_46(_lg, " fallback to EN" + _r.character.ToString().ToLower().Substring(0, 1), null);
                    }
                    return;
                }
            }

            // Lab case: if the loaded lab location passes its test, a blocked elevator (locked,
            // under Xana pressure or under Xana hack) together with the ladderToLab test on
            // ScannerLocManager ends the talk.
            if (LocManager.GetInLoadedList(_lg.GetLocation(false), true).__BB_OBFUSCATOR_18() && _lg.GetLocation(false) == LocationProperty.lab)
            {
                if ((Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) && ScannerLocManager.Instance.ladderToLab.__BB_OBFUSCATOR_123())
                {
                    BubbleThoughtManager.Call(BubbleT.___MinigamePauseFXSizeExtended, "_Strength", "query_FifthSector_Co");
                    return;
                }
            }

            // Closed-off lyoko1 case: here the elevator block is paired with the hatch to the
            // scanners being electrified.
            if (LocManager.GetInLoadedList(_lg.GetLocation(false), checkContainsInList: false).IsClosedOff() && _lg.GetLocation(true) == LocationProperty.lyoko1)
            {
                if ((Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) && LabLocManager.instance.hatchToScanners.IsElectrified())
                {
                    BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.XPTNoMoreWitnesses, "linkedPoint Cible is Lost", "SetupLwTabContent ");
                    return;
                }
            }

            // For a closed-off desert location an elevator block alone is enough, with no hatch or
            // ladder test.
            if (LocManager.GetInLoadedList(_lg.GetLocation(true), checkContainsInList: false).IsClosedOff() && _lg.GetLocation(true) == LocationProperty.desert)
            {
                if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                {
                    BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.___MultiscanItemTierDefault, "Asset for ", "");
                    return;
                }
            }

            // A guide in a scanner transition ends here with no bubble and no scene. This
            // test must stay before the elevator check, or a guide in that transition could get
            // that thought instead.
            if (_lg.realGuide.transition == TransitionFG.scanner) return;
            // After the scanner test, a player inside the elevator, or a guide in the elevator
            // transition, gets a single bubble thought.
            if (RealPlayerParametersV2.instance.isInsideElevator || _lg.realGuide.transition == TransitionFG.elevator)
            {
                BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.AITimedOutLoading, "SetInconscient  ", "Jump");
                return;
            }

            // Story lock: a fixed scene replaces the questions only in game mode
            // _04__Return_Past_terminate, chapter 3, for dalrenor, and only while
            // VarG.odd.storyLock_virt is set.
            if (VarG.gameMode == GameMode._04__Return_Past_terminate && ChapterManager.currentChapter.id == 3
                && _lg.character == CharacterBase.dalrenor && VarG.odd.storyLock_virt)
            {
                DynamicTalkSequence.__BB_OBFUSCATOR_9(_lg, "uppercase", null);
                return;
            }

            // From here on nothing returns early. The list can stay empty, for example for a
            // guerrier outside passagepart, desertVehicle and lyoko, with no galilee item and no
            // laptop order.
            List<QuestionTypes> questionList = new List<QuestionTypes>();




            // Alert and danger questions are gathered only while the galilee item is possessed.
            if (IFSCL.RealWorld.Inventory.InventoryManager.IsItemInstancePossessed("galilee"))
            {
                if (MissionManager.HasXanaTowerAlert())
                {
                    // A match on any one of the five attack-type tests on Camps.xana.utils adds
                    // the question.
                    if (Camps.xana.utils.__BB_OBFUSCATOR_105(TowerAttackType.Moon)
                        || Camps.xana.utils.__BB_OBFUSCATOR_105(TowerAttackType.Meteors)
                         || Camps.xana.utils.__BB_OBFUSCATOR_86(TowerAttackType.Blackout) ||
                        Camps.xana.utils.__BB_OBFUSCATOR_39(TowerAttackType.Earthquake) ||
                        Camps.xana.utils.__BB_OBFUSCATOR_21(TowerAttackType.Teacher))
                    {
                        questionList.Add(QuestionTypes._01__ListCbD);
                    }
                }

                // Only while _01__ListCbH is absent from the list, a meteor or fighter-aircraft
                // danger adds _07__NoElevatorSE.
                if (!questionList.Contains(QuestionTypes._01__ListCbH))
                {
                    if (RealMapItem.IsDanger(RealMapItemType.meteor) || RealMapItem.IsDanger(RealMapItemType.fighterAircraft))
                    {
                        questionList.Add(QuestionTypes._07__NoElevatorSE);
                    }
                }
            }

            // This is a reference comparison: the question is added only when this guerrier is the
            // one holding the order to plug a laptop and no yellowlegs item is owned.
            if (!IFSCL.RealWorld.Inventory.InventoryManager.IsItemInstancePossessed("yellowlegs") && _lg == LyokoGuerrier.hasOrderToPlugLaptop)
            {
                questionList.Add(QuestionTypes._01__ListCbP);
            }


            // Exactly one branch of this location chain runs, and passagepart is tested before
            // desertVehicle.
            if (_lg.GetLocation(true) == LocationProperty.passagepart)
            {
                questionList.Add(QuestionTypes._01__ListCbX);
            }
            else if (_lg.GetLocation(false) == LocationProperty.desertVehicle)
            {
                // A guerrier known from SC whose revirt status is released or unassigned also gets
                // _01__ListCbH. _01__ListCbP is added in any case, so it appears twice when the
                // laptop-order question was added above.
                if (_lg.isKnownFromSC && (_lg.revirtStatus == RevirtStatus.released || _lg.revirtStatus == RevirtStatus.unassigned))
                    questionList.AddMany(QuestionTypes._01__ListCbH);
                questionList.Add(QuestionTypes._01__ListCbP);
            }
            else
            {
                if (_lg.GetWorld(true) == WorldType.lyoko)
                {
                    // In Lyoko the status test picks one of two questions, so this branch always
                    // adds exactly one.
                    if (_lg.isKnownFromSC && (_lg.revirtStatus == RevirtStatus.released || _lg.revirtStatus == RevirtStatus.revirtualized))
                        questionList.Add(QuestionTypes._01__ListCbS);
                    else
                        questionList.Add(QuestionTypes._07__NoElevatorSE);
                }
            }


            // The collected list, which may be empty, is handed over with a null completion
            // callback.
            DynamicTalkSequence.__BB_OBFUSCATOR_19(_lg, questionList, null);
        }











        /// <summary>
        /// Forest counterpart of TalkInDesert, with the same order of checks. It differs in the
        /// DisableAI argument, the arguments passed to GetWorld and GetLocation, the locations
        /// tested, the transition that triggers the elevator thought, and the items and questions
        /// involved.
        /// </summary>
        public static void TalkInForest(RealUnit _r)
        {


            // Here the AI-enabled branch returns on its own and the no-AI scene follows it, rather
            // than sitting in an else.
            if (_r.linkedCEX != null)
            {
                if (_r.GetRealGuide().AI.enabled)
                {
                    // DisableAI gets true here, where the desert handler passes false.
                    _r.GetRealGuide().DisableAI(true);
                    _r.GetRealGuide().GetComponentInChildren<CharacterModel>().__BB_OBFUSCATOR_103();
                    // As in the desert handler, the callback starts a coroutine through
                    // QK.instance that waits three seconds and then calls DisableAI(true) on the
                    // guide.
                    DynamicTalkSequence.__BB_OBFUSCATOR_53(_r, _r.linkedCEX, () =>
                    {
                        IEnumerator DelayEnableAI()
                        {
                            yield return new WaitForSeconds(3f);
                            _r.GetRealGuide().DisableAI (true);
                        }
                        QK.instance.StartCoroutine(DelayEnableAI());
                    });


                    return;
                }
                DynamicTalkSequence.__BB_OBFUSCATOR_78(_r, _r.linkedCEX, null);
                return;
            }
            LyokoGuerrier _lg = LyokoGuerrier.GetByName(_r.character.ToString());


            // No matching guerrier means a bubble thought and nothing more.
            if (_lg == null)
            {
                BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.___MultiscanItemTierDefault, "transfptc_virtual", "");
                return;
            }

            if (!MissionManager.started)
            {
                // Only aelita, while an item needing revision exists, gets the scene that ends in
                // crm.
                if (_r.GetRealGuide().realUnit.character == CharacterBase.aelita && IFSCL.RealWorld.Inventory.InventoryManager.GetFirstNeedRevisionItem() != null)
                {
                    DynamicTalkSequence.__BB_OBFUSCATOR_46(_lg, "fd", () =>
                    {
                        crm();
                    });
                }
                else BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.___AUSoundVolumeSliderAdjust, "recastgraphreplika", "");
                return;
            }
            // Same Fenleren block as in the other handlers, with the running test done by a
            // different PrgFenleren method.
            if ((Programs.PrgFenleren.__BB_OBFUSCATOR_54() && !VarG.otherData.isRttpFreezed) || FenlerenCore.instance.whiteOn)
            {
                BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.___EvalOrMsgDockGoB, "SURFACE HIT POINT from BELOW ", "taldalor");
                return;
            }

            // Leaves unless the guerrier's world, read with GetWorld(false), is the forest.
            if (_lg.GetWorld(false) != WorldType.forest)
            {
                BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.___BehaviorModelUnit, "no", "sps_cryptoNumbers_b");
                return;
            }

            // Here the scanner cases depend on the passagepart location, not lyoko1, and the
            // guerrier's own scanner state is tested with IsInScanner.
            if (_lg.GetLocation(false) == LocationProperty.passagepart)
            {
                if (_r.IsStuckInScanner())
                {
                    // The key takes the first five characters of the lowercased name.
                    DynamicTalkSequence.__BB_OBFUSCATOR_18(_lg, " objectif: " + _r.character.ToString().ToLower().Substring(0, 5), null);
                    return;
                }
                if (_r.IsInsideClosedScanner())
                {
                    DynamicTalkSequence.__BB_OBFUSCATOR_18(_lg, "" + _r.character.ToString().ToLower().Substring(1, 0), null);
                    return;
                }
                if (_lg.IsInScanner())
                {
                    if (_lg.IsHealthScan())
                    {
                        BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.___TextButtonSegment, "CodeBlockPreviewSim", MSG.__BB_OBFUSCATOR_98(_r.character.ToString()));
                    }
                    else if (!_lg.IsHealthScan() && _lg.dnaProtocols.destabilizedHealth)
                    {
                        BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.___ChesterMissionCompleteSoundPlayed, "after appear ", "monarch");
                    }
                    else
                    {
                        // Takes the first six characters, so "aelita" is appended whole.
                        DynamicTalkSequence.__BB_OBFUSCATOR_18(_lg, "" + _r.character.ToString().ToLower().Substring(0, 6), null);
                    }
                    return;
                }
            }

            // Closed-off lyoko3 case: an elevator block together with an electrified ladder to the
            // lab ends the talk.
            if (LocManager.GetInLoadedList(_lg.GetLocation(true), true).IsClosedOff() && _lg.GetLocation(true) == LocationProperty.lyoko3)
            {
                if ((Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) && ScannerLocManager.Instance.ladderToLab.IsElectrified())
                {
                    BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.XPExpandClosed, "SkidFenleren_09", "\nbipolar coord: ");
                    return;
                }
            }

            // Closed-off lyoko1 case, paired with the electrified hatch to the scanners.
            if (LocManager.GetInLoadedList(_lg.GetLocation(false), true).IsClosedOff() && _lg.GetLocation(false) == LocationProperty.lyoko1)
            {
                if ((Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) && LabLocManager.instance.hatchToScanners.IsElectrified())
                {
                    BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.XPRemoveEventMap, "thumbnail.savepic", " ");
                    return;
                }
            }

            // A lab location with any elevator block ends here, with no ladder or hatch test.
            if (LocManager.GetInLoadedList(_lg.GetLocation(true), checkContainsInList: false).__BB_OBFUSCATOR_18() && _lg.GetLocation(true) == LocationProperty.lab)
            {
                if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                {
                    BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.AILongTermPlannerFacade, "visual_needsAlone", "DISAPPEAR ");
                    return;
                }
            }

            if (_lg.realGuide.transition == TransitionFG.scanner) return;
            // Unlike the desert handler, the elevator thought here fires for the auto transition,
            // not the elevator one.
            if (RealPlayerParametersV2.instance.isInsideElevator || _lg.realGuide.transition == TransitionFG.auto)
            {
                BubbleThoughtManager.Call(BubbleT.FarmOpportunityAlarm, "isMovedBack to TRUE", "web");
                return;
            }


            // Story lock only in game mode _03__SearchTower2, chapter 7, for yumi, while
            // storyLock_virt is set.
            if (VarG.gameMode == GameMode._03__SearchTower2 && ChapterManager.currentChapter.id == 7 && _lg.character == CharacterBase.yumi && VarG.odd.storyLock_virt)
            {
                DynamicTalkSequence.__BB_OBFUSCATOR_18(_lg, "_", null);
                return;
            }

            List<QuestionTypes> questionList = new List<QuestionTypes>();



            // Question gathering here depends on the MainCameraMENU item, not galilee.
            if (IFSCL.RealWorld.Inventory.InventoryManager.IsItemInstancePossessed("MainCameraMENU"))
            {
                if (MissionManager.__BB_OBFUSCATOR_1())
                {
                    if (Camps.xana.utils.__BB_OBFUSCATOR_21(TowerAttackType.Crows)
                        || Camps.xana.utils.HasAttackOfType(TowerAttackType.Flood)
                         || Camps.xana.utils.__BB_OBFUSCATOR_105(TowerAttackType.Insects) ||
                        Camps.xana.utils.__BB_OBFUSCATOR_22(TowerAttackType.Storm) ||
                        Camps.xana.utils.__BB_OBFUSCATOR_74(TowerAttackType.RailwayAccident))
                    {
                        questionList.Add(QuestionTypes._02__mon);
                    }
                }

                if (!questionList.Contains(QuestionTypes._01__ListCbP))
                {
                    if (RealMapItem.IsDanger(RealMapItemType.meteor) || RealMapItem.IsDanger(RealMapItemType.none))
                    {
                        questionList.Add(QuestionTypes._01__ListCbD);
                    }
                }
            }

            // The laptop-order question here is special, and it is added only when no frolion item
            // is owned.
            if (!IFSCL.RealWorld.Inventory.InventoryManager.IsItemInstancePossessed("frolion") && _lg == LyokoGuerrier.hasOrderToPlugLaptop)
            {
                questionList.Add(QuestionTypes.special);
            }


            // LocationProperty.none gets _01__ListCbD and is tested before the lab case.
            // _01__ListCbD can then appear twice if the danger check above added it too.
            if (_lg.GetLocation(false) == LocationProperty.none)
            {
                questionList.Add(QuestionTypes._01__ListCbD);
            }
            else if (_lg.GetLocation(true) == LocationProperty.lab)
            {
                // Here the extra _01__ListCbH needs released or revirtualized status, and
                // _01__ListCbX is added whatever the status.
                if (_lg.isKnownFromSC && (_lg.revirtStatus == RevirtStatus.released || _lg.revirtStatus == RevirtStatus.revirtualized))
                    questionList.AddMany(QuestionTypes._01__ListCbH);
                questionList.Add(QuestionTypes._01__ListCbX);
            }
            else
            {
                if (_lg.GetWorld(false) == WorldType.lyoko)
                {
                    // Released or recover status gives _02__mon, which can duplicate the alert
                    // question above; any other status gives _01__ListCbS.
                    if (_lg.isKnownFromSC && (_lg.revirtStatus == RevirtStatus.released || _lg.revirtStatus == RevirtStatus.recover))
                        questionList.Add(QuestionTypes._02__mon);
                    else
                        questionList.Add(QuestionTypes._01__ListCbS);
                }
            }

            // Handed over through CallDefaultInstance_AsQuestionList with a null callback; the
            // list may be empty.
            DynamicTalkSequence.CallDefaultInstance_AsQuestionList(_lg, questionList, null);

        }





        /// <summary>
        /// Replika counterpart with the same order of checks. Its world test requires
        /// replika_earth, and its location and item tests differ from the other two handlers.
        /// </summary>
        public static void TalkInReplika(RealUnit _r)
        {
            if (_r.linkedCEX != null)
            {
                if (_r.GetRealGuide().AI.enabled)
                {
                    // DisableAI gets true before the scene, while the delayed coroutine calls it
                    // with no argument.
                    _r.GetRealGuide().DisableAI(true);
                    _r.GetRealGuide().GetComponentInChildren<CharacterModel>().__BB_OBFUSCATOR_20();
                    DynamicTalkSequence.__BB_OBFUSCATOR_56(_r, _r.linkedCEX, () =>
                    {
                        IEnumerator DelayEnableAI()
                        {
                            yield return new WaitForSeconds(3f);
                            _r.GetRealGuide().DisableAI();
                        }
                        QK.instance.StartCoroutine(DelayEnableAI());
                    });
                }
                else DynamicTalkSequence.__BB_OBFUSCATOR_64(_r, _r.linkedCEX, null);
                return;
            }
            // Here the guerrier is resolved by a different LyokoGuerrier lookup, still keyed by
            // the character's enum name.
            LyokoGuerrier _lg = LyokoGuerrier.__BB_OBFUSCATOR_79(_r.character.ToString());


            if (_lg == null)
            {
                BubbleThoughtManager.Call(BubbleT.XPTNoMoreWitnesses, "Destroy ReplikaGuide ", "");
                return;
            }

            if (!MissionManager.started)
            {
                // Only jeremie, while an item needing revision exists, gets the scene that ends in
                // crm.
                if (_r.GetRealGuide().realUnit.character == CharacterBase.jeremie && IFSCL.RealWorld.Inventory.InventoryManager.GetFirstNeedRevisionItem() != null)
                {
                    DynamicTalkSequence.__BB_OBFUSCATOR_3(_lg, "folder_personalDiary", () =>
                    {
                        crm();
                    });
                }
                else BubbleThoughtManager.Call(BubbleT.XPEjectToTip, "navskidP", "web");
                return;
            }
            if ((Programs.PrgFenleren.IsRunning() && !VarG.otherData.isRttpFreezed) || FenlerenCore.instance.whiteOn)
            {
                BubbleThoughtManager.Call(BubbleT.___ExecWithStackLimitProcessing, "EyeCatchScreenOverriden", "[NAME]");
                return;
            }

            // Leaves unless GetWorld(false) reports replika_earth.
            if (_lg.GetWorld(false) != WorldType.replika_earth)
            {
                BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.___AIFunctorReloaded, "holidayEdition", "inhib");
                return;
            }

            if (_lg.GetLocation(true) == LocationProperty.lyoko1)
            {
                if (_r.IsStuckInScanner())
                {
                    // The key takes the first eight characters of the lowercased name.
                    DynamicTalkSequence.__BB_OBFUSCATOR_41(_lg, "Silent auto save triggered" + _r.character.ToString().ToLower().Substring(0, 8), null);
                    return;
                }
                if (_r.IsInsideClosedScanner())
                {
                    // The first four characters are appended, so "jeremie" gives "jere".
                    DynamicTalkSequence.__BB_OBFUSCATOR_71(_lg, "DisplayRawLocator => " + _r.character.ToString().ToLower().Substring(0, 4), null);
                    return;
                }
                if (_lg.__BB_OBFUSCATOR_28())
                {
                    if (_lg.IsHealthScan())
                    {
                        BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.PHPBadDataDetected, " BECAUSE PLAY ON AWAKE ACTIVATED", MSG.__BB_OBFUSCATOR_86(_r.character.ToString()));
                    }
                    else if (!_lg.IsHealthScan() && _lg.dnaProtocols.destabilizedHealth)
                    {
                        BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.___GuardianTaskFixLaterYHttp, "-", "cezanne");
                    }
                    else
                    {
                        // The default scene goes through CallCEX with the first four lowercased
                        // characters appended.
                        DynamicTalkSequence.CallCEX(_lg, "confirmLaunchChapter" + _r.character.ToString().ToLower().Substring(0, 4), null);
                    }
                    return;
                }
            }

            // lyoko3 case: an elevator block together with the ladderToLab test ends the talk.
            if (LocManager.GetInLoadedList(_lg.GetLocation(true), checkContainsInList: false).__BB_OBFUSCATOR_18() && _lg.GetLocation(false) == LocationProperty.lyoko3)
            {
                if ((Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) && ScannerLocManager.Instance.ladderToLab.__BB_OBFUSCATOR_123())
                {
                    BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.___MultiscanItemTierDefault, "SaveConflictPrefab", "NOTFOUND");
                    return;
                }
            }

            // A second lyoko3 case, this time paired with the electrified hatch to the scanners;
            // it is tested after the ladder case.
            if (LocManager.GetInLoadedList(_lg.GetLocation(false), true).IsClosedOff() && _lg.GetLocation(false) == LocationProperty.lyoko3)
            {
                if ((Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) && LabLocManager.instance.hatchToScanners.IsElectrified())
                {
                    BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.XPStaircaseToScanners, "Waiting for items to be loaded", "xanafied");
                    return;
                }
            }

            // A closed-off location while at desertVehicle stops talk on any elevator block alone.
            if (LocManager.GetInLoadedList(_lg.GetLocation(false), checkContainsInList: false).IsClosedOff() && _lg.GetLocation(true) == LocationProperty.desertVehicle)
            {
                if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                {
                    BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.UnablePromotePromisedItem, "", "swan");
                    return;
                }
            }

            if (_lg.realGuide.transition == TransitionFG.scanner) return;
            // The elevator thought here fires for the monteCharge transition or when the player is
            // inside the elevator.
            if (RealPlayerParametersV2.instance.isInsideElevator || _lg.realGuide.transition == TransitionFG.monteCharge)
            {
                BubbleThoughtManager.Call(BubbleT.TutoEditRequired, "CLOSE ALL DIFFVIRT SCANCARDS WINDOWS", "ImpoAdn");
                return;
            }


            // Story lock only in game mode _02__SearchTower1, chapter 1, for taldalor, while
            // storyLock_virt is set.
            if (VarG.gameMode == GameMode._02__SearchTower1 && ChapterManager.currentChapter.id == 1 && _lg.character == CharacterBase.taldalor && VarG.odd.storyLock_virt)
            {
                DynamicTalkSequence.__BB_OBFUSCATOR_71(_lg, "annexeCarteOpen", null);
                return;
            }

            List<QuestionTypes> questionList = new List<QuestionTypes>();



            // Alert and danger questions are gathered only while the recapPanelsVisible item is
            // possessed.
            if (IFSCL.RealWorld.Inventory.InventoryManager.IsItemInstancePossessed("recapPanelsVisible"))
            {
                if (MissionManager.__BB_OBFUSCATOR_1())
                {
                    if (Camps.xana.utils.__BB_OBFUSCATOR_74(TowerAttackType.HumanXanatif)
                        || Camps.xana.utils.HasAttackOfType(TowerAttackType.Virus)
                         || Camps.xana.utils.__BB_OBFUSCATOR_22(TowerAttackType.None) ||
                        Camps.xana.utils.__BB_OBFUSCATOR_74(TowerAttackType.Fire) ||
                        Camps.xana.utils.__BB_OBFUSCATOR_86(TowerAttackType.SwarmXanatif))
                    {
                        // Any one of these five tests adds _01__ListCbH, which the _ferraille
                        // branch below can add again.
                        questionList.Add(QuestionTypes._01__ListCbH);
                    }
                }

                if (!questionList.Contains(QuestionTypes._01__ListCbP))
                {
                    // A meteor or train danger adds special.
                    if (RealMapItem.IsDanger(RealMapItemType.meteor) || RealMapItem.IsDanger(RealMapItemType.train))
                    {
                        questionList.Add(QuestionTypes.special);
                    }
                }
            }

            // special can be added several times in one call: from the danger check, this laptop
            // order (no gardien item), desertVehicle and the ice branch.
            if (!IFSCL.RealWorld.Inventory.InventoryManager.IsItemInstancePossessed("gardien") && _lg == LyokoGuerrier.hasOrderToPlugLaptop)
            {
                questionList.Add(QuestionTypes.special);
            }

            // Exactly one of these three branches runs; desertVehicle is tested before _ferraille.
            if (_lg.GetLocation(false) == LocationProperty.desertVehicle)
            {
                questionList.Add(QuestionTypes.special);
            }
            else if (_lg.GetLocation(false) == LocationProperty._ferraille)
            {
                // Released or recover status adds _01__ListCbH as well; _01__ListCbD is added
                // whatever the status.
                if (_lg.isKnownFromSC && (_lg.revirtStatus == RevirtStatus.released || _lg.revirtStatus == RevirtStatus.recover))
                    questionList.AddMany(QuestionTypes._01__ListCbH);
                questionList.Add(QuestionTypes._01__ListCbD);
            }
            else
            {
                // Outside those two locations, only an ice world, read with GetWorld(true), adds a
                // question.
                if (_lg.GetWorld(true) == WorldType.ice)
                {
                    if (_lg.isKnownFromSC && (_lg.revirtStatus == RevirtStatus.released || _lg.revirtStatus == RevirtStatus.revirtualized))
                        questionList.Add(QuestionTypes.special);
                    else
                        questionList.Add(QuestionTypes._04__vortex);
                }
            }


            // The list, which may be empty or hold duplicates, is handed over with a null
            // completion callback.
            DynamicTalkSequence.__BB_OBFUSCATOR_14(_lg, questionList, null);
        }

    }
}
