/*
 * Decides what happens when the player talks to a real-world unit. Each of the three public entry
 * points first plays the unit's linked cutscene (CEX) if it has one. Otherwise it resolves the
 * matching LyokoGuerrier and runs a fixed chain of guard checks; most of them show a bubble
 * thought and return, so each later check may assume every earlier one failed. Only when no guard
 * fires does it build a list of question types and hand it to DynamicTalkSequence. A TalkClosure
 * is created per call to hold the unit and guide, and its methods serve as completion callbacks
 * that carry the revision talk forward.
 */
using IFSCL.Cutscenes;
using IFSCL.RealWorld.Inventory;
using System.Collections.Generic;
using UnityEngine;
using ListExtenstions = global::ListExtenstions;
namespace IFSCL.RealWorld
{
	public partial class RealUnitProceduralTalk
	{
		/// <summary>
		/// Entry point for a talk. The first matching case wins and returns; the question list at
		/// the end is reached only when every earlier check falls through.
		/// </summary>
		public static void TalkToUnit(RealUnit _r)
		{
			// A fresh closure per call, so callbacks fired later by the talk sequence see this
			// unit and guide, not those of a later talk.
			TalkClosure closure = new TalkClosure();
			closure._r = _r;
			// A linked cutscene overrides every other check, including whether a mission has
			// started.
			if (closure._r.linkedCEX != null)
			{
				// With its AI active, the guide is stopped before the cutscene starts.
				// OnCEXFinished then gets control back when the cutscene ends. The other branch
				// passes null, so nothing runs on completion.
				if (closure._r.GetRealGuide().AI.enabled)
				{
					closure._r.GetRealGuide().DisableAI();
					closure._r.GetRealGuide().GetComponentInChildren<CharacterModel>().StopMoving();
					DynamicTalkSequence.CallCEX(closure._r, closure._r.linkedCEX, closure.OnCEXFinished);
				}
				else
				{
					DynamicTalkSequence.PlayCEX(closure._r, closure._r.linkedCEX, null);
				}
				return;
			}
			// The guide is looked up by the character enum's name. A unit with no matching guide
			// only gets a bubble thought, and _lg stays null.
			closure._lg = LyokoGuerrier.FindByName(closure._r.character.ToString());
			if (closure._lg == null)
			{
				BubbleThoughtManager.ShowThought(BubbleT.dxxvSceneResume, "iora", "shrike");
				return;
			}
			// Before a mission starts, only odd with an item awaiting revision starts a talk;
			// OnRevisionRequested continues it. Every other unit shows a thought.
			if (!MissionManager.started)
			{
				if (closure._r.GetRealGuide().realUnit.character == CharacterBase.odd && InventoryManager.GetFirstNeedRevisionItem() != null)
				{
					DynamicTalkSequence.StartTalk(closure._lg, "obj_none", closure.OnRevisionRequested);
				}
				else
				{
					BubbleThoughtManager.Think(BubbleT.x3DScenePause, "\n", "SittingChair");
				}
				return;
			}
			// A running PrgFenleren that is not frozen, or a white screen from FenlerenCore, blocks any
			// talk.
			if ((IFSCL.Programs.PrgFenleren.IsActive() && !VarG.otherData.isRttpFreezed) || FenlerenCore.instance.whiteOn)
			{
				BubbleThoughtManager.Think(BubbleT.unlockZone, " is overv, we shouldn't transit to pod in the first place", "inventory");
				return;
			}
			// Every case below requires the guide's world to be lyoko.
			if (closure._lg.GetWorld(true) != WorldType.lyoko)
			{
				BubbleThoughtManager.PopThought(BubbleT.dataFilesEnd, "Offer adds ", "\n -");
				return;
			}
			// Inside scanners there are three cases, tried in this order: the unit stuck in a
			// scanner, the unit inside a closed scanner, then the guide inside a scanner.
			if (closure._lg.GetLocation() == LocationProperty.scanners)
			{
				if (closure._r.IsStuckInScanner())
				{
					// The name is lowercased and cut to at most 6 letters from index 1, so
					// shorter character names pass through whole.
					DynamicTalkSequence.CallCEX(closure._lg, "\n#[W1]TESTING DATA*****************" + CutName(closure._r.character.ToString().ToLower(), 1, 6), null);
					return;
				}
				if (closure._r.IsInsideClosedScanner())
				{
					// The name is cut to at most its first 6 letters.
					DynamicTalkSequence.PlayTalk(closure._lg, "{0:0000}" + CutName(closure._r.character.ToString().ToLower(), 0, 6), null);
					return;
				}
				if (closure._lg.IsInsideScanner())
				{
					// A health scan shows the character's word from MSG. Next comes a
					// destabilized-health thought. A plain talk is used only when neither applies.
					if (closure._lg.IsHealthScan())
					{
						BubbleThoughtManager.PopThought(BubbleT.io_StreamError, "TERRITOIRE FOUND = ", MSG.GetWord(closure._r.character.ToString()));
					}
					else if (!closure._lg.IsHealthScan() && closure._lg.dnaProtocols.destabilizedHealth)
					{
						BubbleThoughtManager.DisplayThought(BubbleT.rummageFinished, "ferry", "");
					}
					else
					{
						// Substring(0, 0) returns an empty string for any name, so the key sent is
						// the literal prefix alone.
						DynamicTalkSequence.LaunchTalk(closure._lg, "eject" + closure._r.character.ToString().ToLower().Substring(0, 0), null);
					}
					return;
				}
			}
			// The next three blocks each need a location state from LocManager plus one of three
			// Elevator3D conditions: locked, under pressure, or hacked. The first two also need a
			// specific passage to be in use.
			if (LocManager.GetInLoadedList(closure._lg.GetLocation(), true).IsClosedOff() && closure._lg.GetLocation(true) == LocationProperty.scanners)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					if (ScannerLocManager.Instance.ladderToLab.IsUsed())
					{
						BubbleThoughtManager.ShowBubble(BubbleT.selfknowledge_gameStart, "BlockCodeMemoryBoxAppear", " ");
						return;
					}
				}
			}
			if (LocManager.GetInLoadedList(closure._lg.GetLocation(), true).IsExplored() && closure._lg.GetLocation(true) == LocationProperty.localLab)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					if (LabLocManager.instance.hatchToScanners.IsUsed())
					{
						BubbleThoughtManager.DisplayThought(BubbleT.history_GetThread, "time_InstallEnds UNIT = ", "GetOutNavskid");
						return;
					}
				}
			}
			// Unlike the two blocks above, this one returns whenever the elevator condition holds,
			// with no passage check.
			if (LocManager.GetInLoadedList(closure._lg.GetLocation(true), true).IsExplored() && closure._lg.GetLocation() == LocationProperty.none)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					BubbleThoughtManager.Think(BubbleT.DYMOjump_d, "' not found", " | currentPlayerLocation: ");
					return;
				}
			}
			// A guide in a scanner transition gets no response at all: no thought and no talk.
			if (closure._lg.realGuide.transition == TransitionFG.scanner)
			{
				return;
			}
			// This check fires either when the player is in the elevator or when the guide is in
			// an elevator transition.
			if (RealPlayerParametersV2.instance.isInsideElevator || closure._lg.realGuide.transition == TransitionFG.elevator)
			{
				BubbleThoughtManager.PopThought(BubbleT.OcononicMode_ST, "_ColorNew", "Scale of BBOX of ");
				return;
			}
			// A story lock for one guide in one chapter forces a single talk in place of the
			// question list.
			if (VarG.gameMode == GameMode.Story && ChapterManager.currentChapter.id == 6 && closure._lg.character == CharacterBase.aelita && VarG.odd.storyLock_virt)
			{
				DynamicTalkSequence.ForceTalk(closure._lg, "EndAnimVirt ERROR => LW Hasn't been found but should have", null);
				return;
			}
			// Entries can repeat. If the attack check and the danger check both hold,
			// Aelita_Xana16sMedium is added twice, because List keeps duplicates.
			List<QuestionTypes> list = new List<QuestionTypes>();
			if (InventoryManager.IsItemInstancePossessed("terminerInterface"))
			{
				if (MissionManager.HasAnyCampOrAttack())
				{
					if (Camps.xana.utils.HasActiveAttackOfType(TowerAttackType.paramsBadFrequency) || Camps.xana.utils.HasPendingAttackOfType(TowerAttackType.outgoingMessageEmpty) || Camps.xana.utils.CodeExists(TowerAttackType.mouseOverZoneFail) || Camps.xana.utils.HasCampOfType(TowerAttackType.SwarmXanatif) || Camps.xana.utils.CodeExists(TowerAttackType.SwarmXanatif))
					{
						list.Add(QuestionTypes.Aelita_Xana16sMedium);
					}
				}
				if (!list.Contains(QuestionTypes.Aelita_QuestionQuality))
				{
					if (RealMapItem.IsDanger(RealMapItemType.meteor) || RealMapItem.IsDanger(RealMapItemType.militarySat))
					{
						list.Add(QuestionTypes.Aelita_Xana16sMedium);
					}
				}
			}
			// hasOrderToPlugLaptop is compared to the guide by reference, so only the guide
			// holding that order qualifies.
			if (!InventoryManager.IsItemInstancePossessed("player") && closure._lg == LyokoGuerrier.hasOrderToPlugLaptop)
			{
				list.Add(QuestionTypes.Aelita_story22CREU);
			}
			// Only one location entry is added. The tests run in order: guide location lyoko, then
			// the location from GetLocation(true), then the world.
			if (closure._lg.GetLocation() == LocationProperty.lyoko)
			{
				list.Add(QuestionTypes.Aelita_story2MBMagazine);
			}
			else if (closure._lg.GetLocation(true) == LocationProperty.localLab)
			{
				if (closure._lg.isKnownFromSC)
				{
					if (closure._lg.revirtStatus == RevirtStatus.disabled || closure._lg.revirtStatus == RevirtStatus.none)
					{
						// The revirt entry goes before story3KevinBossCodes, which is added for
						// this location whatever the revirt state.
						list.AddMany(new QuestionTypes[]{ QuestionTypes.Aelita_story1ULFilters });
					}
				}
				list.Add(QuestionTypes.Aelita_story3KevinBossCodes);
			}
			else if (closure._lg.GetWorld() == WorldType.localLab)
			{
				if (closure._lg.isKnownFromSC && (closure._lg.revirtStatus == RevirtStatus.disabled || closure._lg.revirtStatus == RevirtStatus.busy))
				{
					list.Add(QuestionTypes.Aelita_story3KevinBossCodes);
				}
				else
				{
					list.Add(QuestionTypes.Aelita_story2MBMagazine);
				}
			}
			// The list may be empty if no condition added anything; it is passed on as is.
			DynamicTalkSequence.AskQuestions(closure._lg, list, null);
		}
		/// <summary>
		/// Same chain of checks as TalkToUnit, with different conditions and talk calls. Examples:
		/// the world must be localLab, the scanner cases run when the location is factory, and the
		/// revision talk is for dalrenor.
		/// </summary>
		public static void TalkToUnitSecondary(RealUnit _r)
		{
			TalkClosure closure = new TalkClosure();
			closure._r = _r;
			if (closure._r.linkedCEX != null)
			{
				if (closure._r.GetRealGuide().AI.enabled)
				{
					closure._r.GetRealGuide().DisableAI();
					closure._r.GetRealGuide().GetComponentInChildren<CharacterModel>().StopMoving();
					// OnCEXDone is the completion callback when the AI was stopped; RunCEX gets
					// none.
					DynamicTalkSequence.StartCEX(closure._r, closure._r.linkedCEX, closure.OnCEXDone);
				}
				else
				{
					DynamicTalkSequence.RunCEX(closure._r, closure._r.linkedCEX, null);
				}
				return;
			}
			// GetByName is used here in place of FindByName. A null result ends the talk after a
			// thought.
			closure._lg = LyokoGuerrier.GetByName(closure._r.character.ToString());
			if (closure._lg == null)
			{
				BubbleThoughtManager.DisplayThought(BubbleT.PandoraStorageBox_rf, "unload started: LoadingScene", "Ƶ");
				return;
			}
			if (!MissionManager.started)
			{
				if (closure._r.GetRealGuide().realUnit.character == CharacterBase.dalrenor && InventoryManager.GetFirstNeedRevisionItem() != null)
				{
					// OnRevisionTalkStart continues this talk once it finishes.
					DynamicTalkSequence.BeginTalk(closure._lg, "navskid", closure.OnRevisionTalkStart);
				}
				else
				{
					BubbleThoughtManager.Call(BubbleT.XanaIceEffect_ST, "procedure", "trail");
				}
				return;
			}
			// The running check here is IsRunning rather than IsActive. An unfrozen Fenleren
			// program or a white screen blocks the talk.
			if ((IFSCL.Programs.PrgFenleren.IsRunning() && !VarG.otherData.isRttpFreezed) || FenlerenCore.instance.whiteOn)
			{
				BubbleThoughtManager.DisplayThought(BubbleT.ScreenManager_gs_sm, "Current parent of SkidMCard is ", "'");
				return;
			}
			if (closure._lg.GetWorld() != WorldType.localLab)
			{
				BubbleThoughtManager.Think(BubbleT.FreeEject_st, "GameScene", "TALDALOR DO REGAIN");
				return;
			}
			// The scanner cases are tested only when the guide's location from GetLocation(true)
			// is factory.
			if (closure._lg.GetLocation(true) == LocationProperty.factory)
			{
				if (closure._r.IsStuckInScanner())
				{
					// Names are cut to at most 6 letters; shorter ones pass through whole.
					DynamicTalkSequence.OpenTalk(closure._lg, " is found crd" + CutName(closure._r.character.ToString().ToLower(), 0, 6), null);
					return;
				}
				if (closure._r.IsInsideClosedScanner())
				{
					DynamicTalkSequence.ShowTalk(closure._lg, "Create Replika Atk: " + CutName(closure._r.character.ToString().ToLower(), 1, 6), null);
					return;
				}
				if (closure._lg.IsInsideScanner())
				{
					if (closure._lg.IsHealthScan())
					{
						BubbleThoughtManager.PopThought(BubbleT.Checking_RR, "</line-indent>", MSG.GetWord(closure._r.character.ToString()));
					}
					else if (!closure._lg.IsHealthScan() && closure._lg.dnaProtocols.destabilizedHealth)
					{
						BubbleThoughtManager.Think(BubbleT.AND_st, "storyMode", "risk of screen to view frustrum error");
					}
					else
					{
						// Substring(1, 2) needs a name of at least 3 letters and throws on shorter
						// ones. For "ulrich" it gives "lr".
						DynamicTalkSequence.RunTalk(closure._lg, "transBarreFill" + closure._r.character.ToString().ToLower().Substring(1, 2), null);
					}
					return;
				}
			}
			// Two blocks follow, both tied to scanners. The first compares the location from
			// GetLocation(true) and tests whether the ladder is used. The second compares the
			// plain location and tests whether the hatch is blocked.
			if (LocManager.GetInLoadedList(closure._lg.GetLocation(), true).IsExplored() && closure._lg.GetLocation(true) == LocationProperty.scanners)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					if (ScannerLocManager.Instance.ladderToLab.IsUsed())
					{
						BubbleThoughtManager.PopThought(BubbleT.supplementary_StreamError, " as virt in sector ", "play ");
						return;
					}
				}
			}
			if (LocManager.GetInLoadedList(closure._lg.GetLocation(), true).IsExplored() && closure._lg.GetLocation() == LocationProperty.scanners)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					if (LabLocManager.instance.hatchToScanners.IsBlocked())
					{
						BubbleThoughtManager.PopThought(BubbleT.supplementary_GetThread, "SEA POINT FOUND FOR THE SKID at ", "SearchGlyph ");
						return;
					}
				}
			}
			// In a closed elevator under any of the three elevator conditions, the talk ends
			// without a passage check.
			if (LocManager.GetInLoadedList(closure._lg.GetLocation(), true).IsExplored() && closure._lg.GetLocation() == LocationProperty.closedElevator)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					BubbleThoughtManager.Call(BubbleT.SYNCscitonspawner_stop, "codebuild", "clear");
					return;
				}
			}
			if (closure._lg.realGuide.transition == TransitionFG.scanner)
			{
				return;
			}
			if (RealPlayerParametersV2.instance.isInsideElevator || closure._lg.realGuide.transition == TransitionFG.elevator)
			{
				BubbleThoughtManager.DisplayThought(BubbleT.Utility_Path1, "TryFollow ", "clothesSportsDESCR");
				return;
			}
			// The story lock here matches GameMode.None, chapter 4 and ulrich.
			if (VarG.gameMode == GameMode.None && ChapterManager.currentChapter.id == 4 && closure._lg.character == CharacterBase.ulrich && VarG.odd.storyLock_virt)
			{
				DynamicTalkSequence.StartTalk(closure._lg, "calculationInProgress", null);
				return;
			}
			// Aelita_story3KevinBossCodes can be added twice, once from the attack check and once
			// from the danger check.
			List<QuestionTypes> list = new List<QuestionTypes>();
			if (InventoryManager.IsItemInstancePossessed("SET delegateIfConfirm"))
			{
				if (MissionManager.HasAnyCampOrAttack())
				{
					if (Camps.xana.utils.HasAttackOfType(TowerAttackType.DRLText) || Camps.xana.utils.HasCampOfType(TowerAttackType.medicalResponsible) || Camps.xana.utils.IsAttackRunning(TowerAttackType.AndroidROC4) || Camps.xana.utils.IsAttackPlanned(TowerAttackType.FriendFoe) || Camps.xana.utils.HasPendingAttackOfType(TowerAttackType.Criminal))
					{
						list.Add(QuestionTypes.Aelita_story3KevinBossCodes);
					}
				}
				if (!list.Contains(QuestionTypes.Aelita_story1ULFilters))
				{
					if (RealMapItem.IsDanger(RealMapItemType.none) || RealMapItem.IsDanger(RealMapItemType.autobus))
					{
						list.Add(QuestionTypes.Aelita_story3KevinBossCodes);
					}
				}
			}
			if (!InventoryManager.IsItemInstancePossessed("LockHoloscanPanel") && closure._lg == LyokoGuerrier.hasOrderToPlugLaptop)
			{
				list.Add(QuestionTypes.Aelita_story2MBMagazine);
			}
			// The three location branches are exclusive. The last one tests GetWorld(true) against
			// lyokoFactory.
			if (closure._lg.GetLocation() == LocationProperty.lyoko)
			{
				list.Add(QuestionTypes.Aelita_story22CREU);
			}
			else if (closure._lg.GetLocation(true) == LocationProperty.localLab)
			{
				if (closure._lg.isKnownFromSC)
				{
					if (closure._lg.revirtStatus == RevirtStatus.disabled || closure._lg.revirtStatus == RevirtStatus.recovering)
					{
						list.AddMany(new QuestionTypes[]{ QuestionTypes.Aelita_story22CREU });
					}
				}
				list.Add(QuestionTypes.Aelita_Xana16sMedium);
			}
			else if (closure._lg.GetWorld(true) == WorldType.lyokoFactory)
			{
				if (closure._lg.isKnownFromSC && (closure._lg.revirtStatus == RevirtStatus.disabled || closure._lg.revirtStatus == RevirtStatus.tired))
				{
					list.Add(QuestionTypes.Ulrich_story3KevinBossCodes);
				}
				else
				{
					list.Add(QuestionTypes.Ulrich_story2MBMagazine);
				}
			}
			// The list, possibly empty, goes to OfferQuestions with no completion callback.
			DynamicTalkSequence.OfferQuestions(closure._lg, list, null);
		}
		/// <summary>
		/// A third version of the same flow. Here a guide moving through a scanner returns
		/// silently before the elevator check.
		/// </summary>
		public static void TalkToUnitTertiary(RealUnit _r)
		{
			// The third variant differs in several ways. It calls DisableAI(true) and Freeze. The
			// scanner cases run at location lyoko. The location blocks call GetInLoadedList with
			// false. The elevator test checks the monteCharge transition.
			TalkClosure closure = new TalkClosure();
			closure._r = _r;
			if (closure._r.linkedCEX != null)
			{
				if (closure._r.GetRealGuide().AI.enabled)
				{
					closure._r.GetRealGuide().DisableAI(true);
					closure._r.GetRealGuide().GetComponentInChildren<CharacterModel>().Freeze();
					// OnCEXComplete resumes the guide when the cutscene finishes.
					DynamicTalkSequence.RunCEX(closure._r, closure._r.linkedCEX, closure.OnCEXComplete);
				}
				else
				{
					DynamicTalkSequence.CallCEX(closure._r, closure._r.linkedCEX, null);
				}
				return;
			}
			closure._lg = LyokoGuerrier.GetByName(closure._r.character.ToString());
			if (closure._lg == null)
			{
				BubbleThoughtManager.Think(BubbleT.Pandora_Logestor_kill, "-1", "enterGroup");
				return;
			}
			if (!MissionManager.started)
			{
				if (closure._r.GetRealGuide().realUnit.character == CharacterBase.aelita && InventoryManager.GetFirstNeedRevisionItem() != null)
				{
					// For aelita with an item awaiting revision, a talk with an empty key opens
					// and OnRevisionTalkDone continues it.
					DynamicTalkSequence.OpenTalk(closure._lg, "", closure.OnRevisionTalkDone);
				}
				else
				{
					BubbleThoughtManager.Think(BubbleT.ElasticResourceManagerView_st, "RandomDirectVirtRemembered at tower", "QualityLevel");
				}
				return;
			}
			if ((IFSCL.Programs.PrgFenleren.IsActive() && !VarG.otherData.isRttpFreezed) || FenlerenCore.instance.whiteOn)
			{
				BubbleThoughtManager.Think(BubbleT.SYNCdead_GetThread, "diaryjeremy", "{0} {1:0000}");
				return;
			}
			if (closure._lg.GetWorld() != WorldType.localLab)
			{
				BubbleThoughtManager.Call(BubbleT.SPA_UN_LoadOnlineMode, ">>>>>>>TargetAnyEnemy", "");
				return;
			}
			if (closure._lg.GetLocation() == LocationProperty.lyoko)
			{
				if (closure._r.IsStuckInScanner())
				{
					// Names are cut to at most 6 or 5 letters from index 1, and Substring(1, 0)
					// needs at least 1 letter and gives an empty string.
					DynamicTalkSequence.RunTalk(closure._lg, "desaffichageMenu " + CutName(closure._r.character.ToString().ToLower(), 1, 6), null);
					return;
				}
				if (closure._r.IsInsideClosedScanner())
				{
					// With a start of 1 and length 0, the suffix is always empty, but the name
					// must have at least one letter.
					DynamicTalkSequence.PlayTalk(closure._lg, "VolumeMusicGroup_Safe" + closure._r.character.ToString().ToLower().Substring(1, 0), null);
					return;
				}
				if (closure._lg.IsInScanner())
				{
					if (closure._lg.IsHealthScan())
					{
						BubbleThoughtManager.PopThought(BubbleT.powerQJTup, "quality", MSG.GetWord(closure._r.character.ToString()));
					}
					else if (!closure._lg.IsHealthScan() && closure._lg.dnaProtocols.destabilizedHealth)
					{
						BubbleThoughtManager.PopThought(BubbleT.Pandora_Logestor, "{0:0000} | {1:0000}", "");
					}
					else
					{
						// Here the cut is at most 5 letters from index 1. For "jeremie" it gives
						// "eremi".
						DynamicTalkSequence.ShowTalk(closure._lg, "." + CutName(closure._r.character.ToString().ToLower(), 1, 5), null);
					}
					return;
				}
			}
			// The first block tests whether the ladder is electrified. The second tests whether
			// the hatch is an electrified platform. The third returns on the elevator condition
			// alone.
			if (LocManager.GetInLoadedList(closure._lg.GetLocation(), false).IsExplored() && closure._lg.GetLocation() == LocationProperty.none)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					if (ScannerLocManager.Instance.ladderToLab.IsElectrified())
					{
						BubbleThoughtManager.ShowBubble(BubbleT.Moozine_rt, "taldalor", "FleeingDelay");
						return;
					}
				}
			}
			if (LocManager.GetInLoadedList(closure._lg.GetLocation(true), false).IsClosedOff() && closure._lg.GetLocation() == LocationProperty.scanners)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					if (LabLocManager.instance.hatchToScanners.IsElectrifiedPlatform())
					{
						BubbleThoughtManager.PopThought(BubbleT.XanaIceEffect, "Screenshot.ReadPixels", "skidbladnir");
						return;
					}
				}
			}
			if (LocManager.GetInLoadedList(closure._lg.GetLocation(), false).IsClosedOff() && closure._lg.GetLocation() == LocationProperty.factory)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					BubbleThoughtManager.ShowThought(BubbleT.SPA_UN_LoadOnlineMode, "cannot find REF ", "_trueOrFakeBuildCode2");
					return;
				}
			}
			if (closure._lg.realGuide.transition == TransitionFG.scanner)
			{
				return;
			}
			if (RealPlayerParametersV2.instance.isInsideElevator || closure._lg.realGuide.transition == TransitionFG.monteCharge)
			{
				BubbleThoughtManager.Call(BubbleT.SPA_UN_LyokoUpCharacterBoost, "meduse", " already tagged as skipped");
				return;
			}
			// The story lock here matches GameMode.Custom, chapter 7 and jeremie.
			if (VarG.gameMode == GameMode.Custom && ChapterManager.currentChapter.id == 7 && closure._lg.character == CharacterBase.jeremie && VarG.odd.storyLock_virt)
			{
				DynamicTalkSequence.ForceTalk(closure._lg, "NOTFOUND character", null);
				return;
			}
			// The attack check and the danger check add different entries here, so one pass adds
			// each of them at most once.
			List<QuestionTypes> list = new List<QuestionTypes>();
			if (InventoryManager.IsItemInstancePossessed("ResolveMazeKey"))
			{
				if (MissionManager.HasAnyCampOrAttack())
				{
					if (Camps.xana.utils.HasAttackOfType(TowerAttackType.WeatherDisaster) || Camps.xana.utils.IsAttackRunning(TowerAttackType.WeatherDisaster) || Camps.xana.utils.CodeExists(TowerAttackType.DSTText) || Camps.xana.utils.HasActiveAttackOfType(TowerAttackType.ElectricalFailure) || Camps.xana.utils.IsAttackPlanned(TowerAttackType.RailwayAccident))
					{
						list.Add(QuestionTypes.Aelita_story2MBMagazine);
					}
				}
				if (!list.Contains(QuestionTypes.Ulrich_story3KevinBossCodes))
				{
					if (RealMapItem.IsDanger(RealMapItemType.none) || RealMapItem.IsDanger(RealMapItemType.autobus))
					{
						list.Add(QuestionTypes.Aelita_story3KevinBossCodes);
					}
				}
			}
			if (!InventoryManager.IsItemInstancePossessed("\ninteger ::id") && closure._lg == LyokoGuerrier.hasOrderToPlugLaptop)
			{
				list.Add(QuestionTypes.Ulrich_story3KevinBossCodes);
			}
			if (closure._lg.GetLocation() == LocationProperty.lyoko)
			{
				list.Add(QuestionTypes.Aelita_Xana16sMedium);
			}
			else if (closure._lg.GetLocation(true) == LocationProperty.localLab)
			{
				if (closure._lg.isKnownFromSC)
				{
					if (closure._lg.revirtStatus == RevirtStatus.disabled || closure._lg.revirtStatus == RevirtStatus.tired)
					{
						list.AddMany(new QuestionTypes[]{ QuestionTypes.Aelita_story1ULFilters });
					}
				}
				list.Add(QuestionTypes.Jeremy_story3KevinBossCodes);
			}
			else if (closure._lg.GetWorld() == WorldType.realWorld)
			{
				if (closure._lg.isKnownFromSC && (closure._lg.revirtStatus == RevirtStatus.disabled || closure._lg.revirtStatus == RevirtStatus.recover))
				{
					list.Add(QuestionTypes.Aelita_story22CREU);
				}
				else
				{
					list.Add(QuestionTypes.Aelita_QuestionQuality);
				}
			}
			// The collected list goes to ShowQuestions with no completion callback.
			DynamicTalkSequence.ShowQuestions(closure._lg, list, null);
		}
		/// <summary>
		/// Returns at most _length characters from _start, clamped to the string's end. For
		/// "aelita" with (1, 6): Min(6, 5) = 5, giving "elita". A start at or past the end,
		/// including any start on an empty string, returns "". Callers pass non-negative numbers,
		/// which Substring requires.
		/// </summary>
		private static string CutName(string _s, int _start, int _length)
		{
			if (_start >= _s.Length)
			{
				return "";
			}
			return _s.Substring(_start, Mathf.Min(_length, _s.Length - _start));
		}
		private sealed partial class TalkClosure
		{
			/// <summary>
			/// _r is set as soon as the closure is made. _lg is set only after the guide lookup, so
			/// it stays null on the cutscene path.
			/// </summary>
			public RealUnit _r;
			public LyokoGuerrier _lg;
			/// <summary>
			/// This reads the first item awaiting revision again and uses the result directly, so
			/// it relies on such an item still existing when it runs. The talk key and callback
			/// depend on whether the item's code type is returnToPast.
			/// </summary>
			internal void AnnounceRevisionItem()
			{
				if (InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode(false).codeType == CdContentType.returnToPast)
				{
					// Each branch's callback is cached lazily in its static field and reused on
					// later calls; the other talks create their own end handler.
					DynamicTalkSequence.QueueTalk(_lg, "", CachedCallbacks.matchCallback ?? (CachedCallbacks.matchCallback = new OutPupitreSequence.CompleteAction(CachedCallbacks.Instance.OnMatchTalkEnd)));
					return;
				}
				DynamicTalkSequence.BeginTalk(_lg, ".", CachedCallbacks.otherCallback ?? (CachedCallbacks.otherCallback = new OutPupitreSequence.CompleteAction(CachedCallbacks.Instance.OnOtherTalkEnd)));
			}
			/// <summary>
			/// The completion callback given by TalkToUnitSecondary; it hands over to
			/// DiscussRevision.
			/// </summary>
			internal void OnRevisionTalkStart()
			{
				DiscussRevision();
			}
			/// <summary>
			/// Shares matchCallback with AnnounceRevisionItem, so whichever runs first creates the
			/// delegate both reuse. The non-materialization branch allocates a new delegate each
			/// time.
			/// </summary>
			internal void DescribeRevisionItem()
			{
				if (InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode(true).codeType == CdContentType.materialization)
				{
					DynamicTalkSequence.RunTalk(_lg, "uploadingFd", CachedCallbacks.matchCallback ?? (CachedCallbacks.matchCallback = new OutPupitreSequence.CompleteAction(CachedCallbacks.Instance.OnMatchTalkEnd)));
					return;
				}
				DynamicTalkSequence.PlayTalk(_lg, "BuildGUID", new OutPupitreSequence.CompleteAction(CachedCallbacks.Instance.OnBuildTalkEnd));
			}
			internal void OnReviewRequested()
			{
				ReviewRevision();
			}
			/// <summary>
			/// Asks GetSoftwareCode(false) and tests for devirtualization. Each branch builds its
			/// own callback delegate on every call.
			/// </summary>
			internal void ExplainRevisionItem()
			{
				if (InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode(false).codeType == CdContentType.devirtualization)
				{
					DynamicTalkSequence.LaunchTalk(_lg, " / groundDistance ", new OutPupitreSequence.CompleteAction(CachedCallbacks.Instance.OnDistanceTalkEnd));
					return;
				}
				DynamicTalkSequence.TriggerTalk(_lg, "_DissolveDistance", new OutPupitreSequence.CompleteAction(CachedCallbacks.Instance.OnDissolveTalkEnd));
			}
			internal void OnCheckRequested()
			{
				CheckRevision();
			}
			internal void OnInspectRequested()
			{
				InspectRevision();
			}
			/// <summary>
			/// With GetSoftwareCode(true), an antiXana item gets the arena talk. Any other type
			/// falls to the default talk ending in OnDefaultTalkEnd.
			/// </summary>
			internal void CommentRevisionItem()
			{
				if (InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode(true).codeType == CdContentType.antiXana)
				{
					DynamicTalkSequence.StartTalk(_lg, "arena", new OutPupitreSequence.CompleteAction(CachedCallbacks.Instance.OnArenaTalkEnd));
					return;
				}
				DynamicTalkSequence.RunTalk(_lg, "textUpdate error: btnArray undefined ", new OutPupitreSequence.CompleteAction(CachedCallbacks.Instance.OnDefaultTalkEnd));
			}
			internal void OnExamineRequested()
			{
				ExamineRevision();
			}
			/// <summary>
			/// The completion callback given by TalkToUnitTertiary after it froze the guide; it
			/// hands back to ResumeGuide.
			/// </summary>
			internal void OnCEXComplete()
			{
				ResumeGuide();
			}
			/// <summary>
			/// OnDefaultTalkEnd is also the fallback used by CommentRevisionItem, so both end the
			/// same way for an item that isn't antiXanaMk2.
			/// </summary>
			internal void PresentRevisionItem()
			{
				if (InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode(true).codeType == CdContentType.antiXanaMk2)
				{
					DynamicTalkSequence.PlayTalk(_lg, "transfert", new OutPupitreSequence.CompleteAction(CachedCallbacks.Instance.OnTransferTalkEnd));
					return;
				}
				DynamicTalkSequence.LaunchTalk(_lg, "isMoving", new OutPupitreSequence.CompleteAction(CachedCallbacks.Instance.OnDefaultTalkEnd));
			}
			/// <summary>
			/// A scanProgram item queues a talk. Any other item starts a CEX on the guide rather
			/// than on the unit.
			/// </summary>
			internal void ReportRevisionItem()
			{
				if (InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode(false).codeType == CdContentType.scanProgram)
				{
					DynamicTalkSequence.QueueTalk(_lg, "reseau", new OutPupitreSequence.CompleteAction(CachedCallbacks.Instance.OnNetworkTalkEnd));
					return;
				}
				DynamicTalkSequence.CallCEX(_lg, "Wait for charactersSpawning", new OutPupitreSequence.CompleteAction(CachedCallbacks.Instance.OnSpawnTalkEnd));
			}
			/// <summary>
			/// The completion callback given by TalkToUnit for odd's revision talk; it hands over
			/// to TalkAboutRevision.
			/// </summary>
			internal void OnRevisionRequested()
			{
				TalkAboutRevision();
			}
		}
	}
}
