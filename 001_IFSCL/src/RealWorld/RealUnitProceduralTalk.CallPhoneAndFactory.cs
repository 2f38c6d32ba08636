/*
 * Decides what happens when the player phones a real-world unit, with one handler per phone
 * contact and small callbacks acting on the first inventory item that needs revision. Each handler
 * runs the same pipeline: a unit that already has a linkedCEX plays it at once; otherwise the unit
 * is resolved to a LyokoGuerrier by its character name and run through a chain of guard checks.
 * Each guard shows a thought bubble or a dedicated talk sequence and returns, so the first
 * matching check decides the result. A call that clears every guard builds a list of QuestionTypes
 * from inventory, XANA attacks, map dangers and location, and hands it to
 * DynamicTalkSequence.CallCEX.
 */
using System.Collections.Generic;
using IFSCL.Cutscenes;
using IFSCL.Cutscenes.OutPupitreSequence;
using IFSCL.Programs;
using IFSCL.RealWorld.Inventory;
using UnityEngine;

namespace IFSCL.RealWorld
{
	public partial class RealUnitProceduralTalk
	{
		/// <summary>
		/// Walks the guard chain top to bottom and stops at the first match, so moving a check
		/// changes which message wins when several conditions hold at once.
		/// </summary>
		public static void CallPhoneKeeper(RealUnit _r)
		{
			LyokoGuerrier _lg;
			// A unit with a linkedCEX skips every later check, including the mission and location
			// guards.
			if (_r.linkedCEX != null)
			{
				// When the unit's guide is AI-driven, its AI is switched off and its model turned
				// to face the player before the talk starts, and cEXsam is passed as the third
				// argument; a guide without active AI gets null there.
				if (_r.GetRealGuide().AI.enabled)
				{
					_r.GetRealGuide().DisableAI();
					_r.GetRealGuide().GetComponentInChildren<CharacterModel>().DoLookAtPlayer();
					DynamicTalkSequence.CallCEX(_r, _r.linkedCEX, cEXsam);
				}
				else
				{
					DynamicTalkSequence.CallCEX(_r, _r.linkedCEX, null);
				}
				return;
			}
			// The lookup key is the character enum rendered as a string; a unit with no matching
			// LyokoGuerrier gets a bubble and nothing else runs.
			_lg = LyokoGuerrier.GetByName(_r.character.ToString());
			if (_lg == null)
			{
				BubbleThoughtManager.Call(BubbleT.UI, " ", "shortcut7");
				return;
			}
			// Before a mission starts, the question list is never built: only a guide of this one
			// character, with at least one item awaiting revision, gets the c3 talk sequence;
			// every other case falls back to a bubble.
			if (!MissionManager.started)
			{
				if (_r.GetRealGuide().realUnit.character == CharacterBase.yumi && InventoryManager.GetFirstNeedRevisionItem() != null)
				{
					DynamicTalkSequence.CallCEX(_lg, "shag", c3);
				}
				else
				{
					BubbleThoughtManager.Call(BubbleT.generic, "ź", "clothesSports");
				}
				return;
			}
			// Calls are refused while PrgFenleren runs, unless isRttpFreezed is set, and whenever
			// whiteOn is true.
			if ((PrgFenleren.IsRunning() && !VarG.otherData.isRttpFreezed) || FenlerenCore.instance.whiteOn)
			{
				BubbleThoughtManager.Call(BubbleT.GAENRIC, "CALL delegateUnselect ", "--");
				return;
			}
			// Only a guerrier whose GetWorld() is WorldType.none gets past this point; any other
			// world stops the call with a UI bubble.
			if (_lg.GetWorld() != WorldType.none)
			{
				BubbleThoughtManager.Call(BubbleT.UI, "location is NONE", "towerBeingActivatedByXana");
				return;
			}
			// Scanner checks run in a fixed order: the unit stuck in a scanner, then the unit
			// inside a closed scanner, then the guerrier's own scan state.
			if (_lg.GetLocation() == LocationProperty.scanners)
			{
				if (_r.IsStuckInScanner())
				{
					// The talk key is a fixed prefix plus the first seven letters of the
					// lowercased character name, so a nine-letter name contributes only its first
					// seven letters.
					DynamicTalkSequence.CallCEX(_lg, " on " + _r.character.ToString().ToLower().Substring(0, 7), null);
					return;
				}
				if (_r.IsInsideClosedScanner())
				{
					DynamicTalkSequence.CallCEX(_lg, "update SupercalculateurHUB y generation value" + _r.character.ToString().ToLower().Substring(0, 2), null);
					return;
				}
				if (_lg.IsInScanner())
				{
					// A health scan wins over a destabilized one; by the time the next check runs,
					// IsHealthScan is already known to be false.
					if (_lg.IsHealthScan())
					{
						BubbleThoughtManager.Call(BubbleT.UI_w, "\n", MSG.GetWord(_r.character.ToString()));
						return;
					}
					if (!_lg.IsHealthScan() && _lg.dnaProtocols.destabilizedHealth)
					{
						BubbleThoughtManager.Call(BubbleT.UI_b, "visual_unstableMovement", "");
						return;
					}
					// A guerrier in a scanner that is neither health-scanning nor destabilized
					// gets a talk keyed by prefix plus four name letters.
					DynamicTalkSequence.CallCEX(_lg, "Missing prefab for inventory item " + _r.character.ToString().ToLower().Substring(0, 4), null);
					return;
				}
			}
			// The three blocking checks all need a closed-off location and an elevator that is
			// locked or under XANA pressure or hack; they differ in which location is tested and
			// which passage must be electrified: the ladder to the lab here, the hatch to the
			// scanners next, and none for the lab case.
			if ((LocManager.GetInLoadedList(_lg.GetLocation(getReal: true)).IsClosedOff() && _lg.GetLocation() == LocationProperty.scanners && (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)) && ScannerLocManager.Instance.ladderToLab.IsElectrified())
			{
				BubbleThoughtManager.Call(BubbleT.UI, "close scanographe ", " SetObjectif NULL | alternatif: ");
				return;
			}
			if ((LocManager.GetInLoadedList(_lg.GetLocation(), getReal: true).IsClosedOff() && _lg.GetLocation(getReal: true) == LocationProperty.scanners && (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)) && LabLocManager.instance.hatchToScanners.IsElectrified())
			{
				BubbleThoughtManager.Call(BubbleT.UI_b, "START UPDATING", "{0:0}");
				return;
			}
			if (LocManager.GetInLoadedList(_lg.GetLocation()).IsClosedOff() && _lg.GetLocation() == LocationProperty.lab && (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack))
			{
				BubbleThoughtManager.Call(BubbleT.UI_w, "failedOperation", "towerAnim_inIdle");
				return;
			}
			// A guide in the middle of a scanner transition ends the call silently, with no
			// bubble.
			if (_lg.realGuide.transition == TransitionFG.scanner)
			{
				return;
			}
			// The player being in the elevator, or the guide moving by goods lift, blocks the
			// call.
			if (RealPlayerParametersV2.instance.isInsideElevator || _lg.realGuide.transition == TransitionFG.monteCharge)
			{
				BubbleThoughtManager.Call(BubbleT.UI_h, "gardien", "ZoomedMode");
				return;
			}
			// Story chapter 1 with this character under storyLock_virt gets one fixed talk instead
			// of the question list.
			if (VarG.gameMode == GameMode.Story && ChapterManager.currentChapter.id == 1 && _lg.character == CharacterBase.william && VarG.odd.storyLock_virt)
			{
				DynamicTalkSequence.CallCEX(_lg, "no", null);
				return;
			}
			// Order of additions is the order the questions reach CallCEX.
			List<QuestionTypes> tmp = new List<QuestionTypes>();
			// Attack-driven questions are considered only while this inventory item is held.
			if (InventoryManager.IsItemInstancePossessed("shortcut8"))
			{
				if (MissionManager.IsActionRequired_hack())
				{
					// Any one of the five listed tower attack types is enough to add the phone
					// question, but only while a hack action is required.
					if (Camps.xana.utils.HasAttackOfType(TowerAttackType.Tower) || Camps.xana.utils.HasAttackOfType(TowerAttackType.SearchAndLoot) || Camps.xana.utils.HasAttackOfType(TowerAttackType.Print) || Camps.xana.utils.HasAttackOfType(TowerAttackType.Teacher) || Camps.xana.utils.HasAttackOfType(TowerAttackType.Student))
					{
						tmp.Add(QuestionTypes.phone);
					}
				}
				// The danger question is added only if the attack check above did not already add
				// phone; for example a required hack with a Tower attack yields just phone, even
				// if a meteor danger is also active.
				if (!tmp.Contains(QuestionTypes.phone) && (RealMapItem.IsDanger(RealMapItemType.meteor) || RealMapItem.IsDanger(RealMapItemType.gravityCenter)))
				{
					tmp.Add(QuestionTypes.computer);
				}
			}
			// A guerrier ordered to plug the laptop adds the computer question only while the
			// named item is not held, so the list can carry computer twice when a map danger also
			// added it.
			if (!InventoryManager.IsItemInstancePossessed("endAnimAppearText ") && _lg == LyokoGuerrier.hasOrderToPlugLaptop)
			{
				tmp.Add(QuestionTypes.computer);
			}
			// Location branches are exclusive: real location VIRTUAL first, then factory, then
			// real world Forest; a guerrier matching none adds nothing here.
			if (_lg.GetLocation(getReal: true) == LocationProperty.VIRTUAL)
			{
				tmp.Add(QuestionTypes.phone);
			}
			else if (_lg.GetLocation() == LocationProperty.factory)
			{
				// Extra factory questions need the guerrier to be known from SC and either not
				// revirted or revirted by super scan; agent is added in every factory case.
				if (_lg.isKnownFromSC && (_lg.revirtStatus == RevirtStatus.none || _lg.revirtStatus == RevirtStatus.revirtedBySuperScan))
				{
					tmp.AddMany(QuestionTypes.info, QuestionTypes.disguise);
				}
				tmp.Add(QuestionTypes.agent);
			}
			else if (_lg.GetWorld(getReal: true) == WorldType.Forest)
			{
				if (_lg.isKnownFromSC && (_lg.revirtStatus == RevirtStatus.none || _lg.revirtStatus == RevirtStatus.revirtedBySuperScan))
				{
					tmp.Add(QuestionTypes.infoChapter);
				}
				else
				{
					tmp.Add(QuestionTypes.wrongInfo);
				}
			}
			// An empty list is still passed on when no rule added a question.
			DynamicTalkSequence.CallCEX(_lg, tmp, null);
		}

		/// <summary>
		/// Each of these callbacks dereferences GetFirstNeedRevisionItem() without a null check, so
		/// an item needing revision must exist when they run.
		/// </summary>
		internal static void DpcaFactoryInfo()
		{
			InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode().OnInfoWanted();
		}

		/// <summary>
		/// Unlike the other factory callbacks, this one asks for the software code with onAelita
		/// set and reports it as given.
		/// </summary>
		internal static void  DpcaFactoryGiven()
		{
			InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode(onAelita: true).OnGivenToAelita();
		}

		/// <summary>
		/// This callback and the forest one behave identically: both revert the item's code to its
		/// original at once.
		/// </summary>
		internal static void DpcaFactoryUpdate()
		{
			InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode().InstantRevertToOriginal();
		}

		internal static void DpcaFactoryUpdateInForest()
		{
			InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode().InstantRevertToOriginal();
		}

		/// <summary>
		/// Requests the disguise handling on the first pending item's software code.
		/// </summary>
		internal static void DpcaFactoryDisguise()
		{
			InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode().OnDisguiseWanted();
		}

		/// <summary>
		/// Follows the same guard chain as CallPhoneKeeper, with its own messages, its own world
		/// and location tests and its own question set.
		/// </summary>
		public static void CallPhoneJeremie(RealUnit _r)
		{
			LyokoGuerrier _lg;
			if (_r.linkedCEX != null)
			{
				if (_r.GetRealGuide().AI.enabled)
				{
					_r.GetRealGuide().DisableAI();
					_r.GetRealGuide().GetComponentInChildren<CharacterModel>().DoLookAtPlayer();
					DynamicTalkSequence.CallCEX(_r, _r.linkedCEX, cEXsam);
				}
				else
				{
					DynamicTalkSequence.CallCEX(_r, _r.linkedCEX, null);
				}
				return;
			}
			_lg = LyokoGuerrier.GetByName(_r.character.ToString());
			if (_lg == null)
			{
				BubbleThoughtManager.Call(BubbleT.UI_h, "phoneJeremy", "cannot find REF ");
				return;
			}
			if (!MissionManager.started)
			{
				// Before a mission, only a Jeremie guide with a pending revision item gets the c3
				// talk.
				if (_r.GetRealGuide().realUnit.character == CharacterBase.jeremie && InventoryManager.GetFirstNeedRevisionItem() != null)
				{
					DynamicTalkSequence.CallCEX(_lg, "", c3);
				}
				else
				{
					BubbleThoughtManager.Call(BubbleT.UI_w, "TowerInterface_Appear", "[SKIDMODULENAME]");
				}
				return;
			}
			if ((PrgFenleren.IsRunning() && !VarG.otherData.isRttpFreezed) || FenlerenCore.instance.whiteOn)
			{
				BubbleThoughtManager.Call(BubbleT.Bubbler, "delegateIfConfirm set to null", "");
				return;
			}
			// This handler proceeds only when the guerrier's real world is Polar.
			if (_lg.GetWorld(getReal: true) != WorldType.Polar)
			{
				BubbleThoughtManager.Call(BubbleT.UI, "Sprites/Default", "shouldn't install remoted program (");
				return;
			}
			// Scanner-state checks apply here when the displayed location is SECTOR.
			if (_lg.GetLocation() == LocationProperty.SECTOR)
			{
				if (_r.IsStuckInScanner())
				{
					DynamicTalkSequence.CallCEX(_lg, "sccircuit CALL NOTEBOOK, calibration not matching" + _r.character.ToString().ToLower().Substring(0, 6), null);
					return;
				}
				if (_r.IsInsideClosedScanner())
				{
					DynamicTalkSequence.CallCEX(_lg, "found object to center " + _r.character.ToString().ToLower().Substring(0, 0), null);
					return;
				}
				if (_lg.IsInScanner())
				{
					if (_lg.IsHealthScan())
					{
						BubbleThoughtManager.Call(BubbleT.UI_e, "r", MSG.GetWord(_r.character.ToString()));
						return;
					}
					if (!_lg.IsHealthScan() && _lg.dnaProtocols.destabilizedHealth)
					{
						BubbleThoughtManager.Call(BubbleT.Bubbler, "POPUP/ Display  ", "SetDate");
						return;
					}
					// The key appends only the second letter of the lowercased character name.
					DynamicTalkSequence.CallCEX(_lg, "" + _r.character.ToString().ToLower().Substring(1, 1), null);
					return;
				}
			}
			// The ladder electrification is checked only inside the closed-off lab case; a
			// closed-off lab without it falls through to the next checks.
			if (LocManager.GetInLoadedList(_lg.GetLocation(getReal: true)).IsClosedOff() && _lg.GetLocation(getReal: true) == LocationProperty.lab && (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack))
			{
				if (ScannerLocManager.Instance.ladderToLab.IsElectrified())
				{
					BubbleThoughtManager.Call(BubbleT.UI_runtime, " failed", "s ");
					return;
				}
			}
			if (LocManager.GetInLoadedList(_lg.GetLocation(), getReal: true).IsClosedOff() && _lg.GetLocation() == LocationProperty.factory && (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) && LabLocManager.instance.hatchToScanners.IsElectrified())
			{
				BubbleThoughtManager.Call(BubbleT.ta, "damagesIndispoTV", "green");
				return;
			}
			if (LocManager.GetInLoadedList(_lg.GetLocation(getReal: true), getReal: true).IsClosedOff() && _lg.GetLocation(getReal: true) == LocationProperty.scanners && (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack))
			{
				BubbleThoughtManager.Call(BubbleT.Bubbler, "jeremie", ": \n ");
				return;
			}
			if (_lg.realGuide.transition == TransitionFG.scanner)
			{
				return;
			}
			if (RealPlayerParametersV2.instance.isInsideElevator || _lg.realGuide.transition == TransitionFG.monteCharge)
			{
				BubbleThoughtManager.Call(BubbleT.UI_w, "", "Sprites/Default");
				return;
			}
			// Story lock for chapter 1 applies to Ulrich in this handler.
			if (VarG.gameMode == GameMode.Story && ChapterManager.currentChapter.id == 1 && _lg.character == CharacterBase.ulrich && VarG.odd.storyLock_virt)
			{
				DynamicTalkSequence.CallCEX(_lg, "Pause_AndRealWorldCanvas", null);
				return;
			}
			List<QuestionTypes> tmp = new List<QuestionTypes>();
			// Fight-related attacks here add server; a telecom or meteor danger adds server only
			// if the attack check did not.
			if (InventoryManager.IsItemInstancePossessed("carthage"))
			{
				if (MissionManager.IsActionRequired_fight())
				{
					if (Camps.xana.utils.HasAttackOfType(TowerAttackType.HumanImpostor) || Camps.xana.utils.HasAttackOfType(TowerAttackType.ShieldBreaker) || Camps.xana.utils.HasAttackOfType(TowerAttackType.HumanMini) || Camps.xana.utils.HasAttackOfType(TowerAttackType.AfterShock) || Camps.xana.utils.HasAttackOfType(TowerAttackType.HumanXanatif))
					{
						tmp.Add(QuestionTypes.server);
					}
				}
				if (!tmp.Contains(QuestionTypes.server) && (RealMapItem.IsDanger(RealMapItemType.meteor) || RealMapItem.IsDanger(RealMapItemType.telecom)))
				{
					tmp.Add(QuestionTypes.server);
				}
			}
			// The plug-laptop order adds standby here, while the named item is not held.
			if (!InventoryManager.IsItemInstancePossessed(")") && _lg == LyokoGuerrier.hasOrderToPlugLaptop)
			{
				tmp.Add(QuestionTypes.standby);
			}
			// SHACK adds server again even if the blocks above already did, so the list can hold
			// it twice.
			if (_lg.GetLocation() == LocationProperty.SHACK)
			{
				tmp.Add(QuestionTypes.server);
			}
			else if (_lg.GetLocation() == LocationProperty.SECTOR)
			{
				// Known guerriers that are not revirted or are exhausted get scanner and noJe;
				// scanboat is added in every SECTOR case.
				if (_lg.isKnownFromSC && (_lg.revirtStatus == RevirtStatus.none || _lg.revirtStatus == RevirtStatus.exhausted))
				{
					tmp.AddMany(QuestionTypes.scanner, QuestionTypes.noJe);
				}
				tmp.Add(QuestionTypes.scanboat);
			}
			else if (_lg.GetWorld(getReal: true) == WorldType.Polar)
			{
				// In Polar, the revirt status allowed is spellBound; any other unknown or revirted
				// guerrier gets the aelita question.
				if (_lg.isKnownFromSC && (_lg.revirtStatus == RevirtStatus.none || _lg.revirtStatus == RevirtStatus.spellBound))
				{
					tmp.Add(QuestionTypes.mammouth);
				}
				else
				{
					tmp.Add(QuestionTypes.aelita);
				}
			}
			DynamicTalkSequence.CallCEX(_lg, tmp, null);
		}

		/// <summary>
		/// Same pipeline again, gated on the Desert world and story chapter 3.
		/// </summary>
		public static void CallPhoneTaldalor(RealUnit _r)
		{
			LyokoGuerrier _lg;
			if (_r.linkedCEX != null)
			{
				if (_r.GetRealGuide().AI.enabled)
				{
					_r.GetRealGuide().DisableAI();
					_r.GetRealGuide().GetComponentInChildren<CharacterModel>().DoLookAtPlayer();
					DynamicTalkSequence.CallCEX(_r, _r.linkedCEX, cEXsam);
				}
				else
				{
					DynamicTalkSequence.CallCEX(_r, _r.linkedCEX, null);
				}
				return;
			}
			_lg = LyokoGuerrier.GetByName(_r.character.ToString());
			if (_lg == null)
			{
				BubbleThoughtManager.Call(BubbleT.UI_s, "dna_echangeFlecheInvert", "tunnel");
				return;
			}
			if (!MissionManager.started)
			{
				if (_r.GetRealGuide().realUnit.character == CharacterBase.william && InventoryManager.GetFirstNeedRevisionItem() != null)
				{
					DynamicTalkSequence.CallCEX(_lg, "FutureTree", c3);
				}
				else
				{
					BubbleThoughtManager.Call(BubbleT.GAENRIC, "_BaseColor", "item ");
				}
				return;
			}
			// Without parentheses, && binds tighter than ||, so this reads the same as the grouped
			// form in the other handlers.
			if (PrgFenleren.IsRunning() && !VarG.otherData.isRttpFreezed || FenlerenCore.instance.whiteOn)
			{
				BubbleThoughtManager.Call(BubbleT.UI_s, "on teleport player : nearest node not not found", "DoMorph replikaSectorRef: ");
				return;
			}
			// Only a guerrier whose GetWorld() is Desert gets past this point.
			if (_lg.GetWorld() != WorldType.Desert)
			{
				BubbleThoughtManager.Call(BubbleT.UI_h, "pt", "terrainSurvol");
				return;
			}
			// Scanner-state checks here depend on the real location being factory.
			if (_lg.GetLocation(getReal: true) == LocationProperty.factory)
			{
				if (_r.IsStuckInScanner())
				{
					DynamicTalkSequence.CallCEX(_lg, "ronsard" + _r.character.ToString().ToLower().Substring(1, 1), null);
					return;
				}
				if (_r.IsInsideClosedScanner())
				{
					DynamicTalkSequence.CallCEX(_lg, "" + _r.character.ToString().ToLower().Substring(0, 8), null);
					return;
				}
				if (_lg.IsInScanner())
				{
					if (_lg.IsHealthScan())
					{
						BubbleThoughtManager.Call(BubbleT.TR_s, "", MSG.GetWord(_r.character.ToString()));
						return;
					}
					if (!_lg.IsHealthScan() && _lg.dnaProtocols.destabilizedHealth)
					{
						BubbleThoughtManager.Call(BubbleT.UI_s, "incorrectValue", "cannotSaveWhileConnecting");
						return;
					}
					DynamicTalkSequence.CallCEX(_lg, "impoScanInProgress" + _r.character.ToString().ToLower().Substring(0, 3), null);
					return;
				}
			}
			if (LocManager.GetInLoadedList(_lg.GetLocation(getReal: true)).IsClosedOff() && _lg.GetLocation() == LocationProperty.FOREST && (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) && ScannerLocManager.Instance.ladderToLab.IsElectrified())
			{
				BubbleThoughtManager.Call(BubbleT.ta, "jeremie", " !");
				return;
			}
			if (LocManager.GetInLoadedList(_lg.GetLocation(getReal: true), getReal: true).IsClosedOff() && _lg.GetLocation() == LocationProperty.lab && (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) && LabLocManager.instance.hatchToScanners.IsElectrified())
			{
				BubbleThoughtManager.Call(BubbleT.UI_a, "LyokoAPI_UserFile", "catbird");
				return;
			}
			if (LocManager.GetInLoadedList(_lg.GetLocation(getReal: true), getReal: true).IsClosedOff() && _lg.GetLocation(getReal: true) == LocationProperty.scanners && (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack))
			{
				BubbleThoughtManager.Call(BubbleT.UI_s, "incorrectValue", "mainLight Not Found");
				return;
			}
			if (_lg.realGuide.transition == TransitionFG.scanner)
			{
				return;
			}
			if (RealPlayerParametersV2.instance.isInsideElevator || _lg.realGuide.transition == TransitionFG.monteCharge)
			{
				BubbleThoughtManager.Call(BubbleT.ta, "Future", "creation de monstres par Xana annulée: territoire en destruction");
				return;
			}
			if (VarG.gameMode == GameMode.Story && ChapterManager.currentChapter.id == 3 && _lg.character == CharacterBase.taldalor && VarG.odd.storyLock_virt)
			{
				DynamicTalkSequence.CallCEX(_lg, "skidCannotDetranslateLW", null);
				return;
			}
			List<QuestionTypes> tmp = new List<QuestionTypes>();
			// Attack questions require an item found under an empty-string key; the plug-laptop
			// check below tests the same key, so the two blocks need opposite inventory states.
			if (InventoryManager.IsItemInstancePossessed(""))
			{
				if (MissionManager.IsActionRequired_fight())
				{
					if (Camps.xana.utils.HasAttackOfType(TowerAttackType.HumanGuard) || Camps.xana.utils.HasAttackOfType(TowerAttackType.NONE) || Camps.xana.utils.HasAttackOfType(TowerAttackType.Boar) || Camps.xana.utils.HasAttackOfType(TowerAttackType.CarthageTrap) || Camps.xana.utils.HasAttackOfType(TowerAttackType.SwarmXanatif))
					{
						tmp.Add(QuestionTypes.manWar);
					}
				}
				if (!tmp.Contains(QuestionTypes.manWar) && (RealMapItem.IsDanger(RealMapItemType.meteor) || RealMapItem.IsDanger(RealMapItemType.telecom)))
				{
					tmp.Add(QuestionTypes.manWar);
				}
			}
			if (!InventoryManager.IsItemInstancePossessed("") && _lg == LyokoGuerrier.hasOrderToPlugLaptop)
			{
				tmp.Add(QuestionTypes.no);
			}
			// Displayed scanners location adds scanLaunch; a real scanners location with a
			// different displayed one gets the scanner and scanReconfirm questions instead.
			if (_lg.GetLocation() == LocationProperty.scanners)
			{
				tmp.Add(QuestionTypes.scanLaunch);
			}
			else if (_lg.GetLocation(getReal: true) == LocationProperty.scanners)
			{
				if (_lg.isKnownFromSC && (_lg.revirtStatus == RevirtStatus.none || _lg.revirtStatus == RevirtStatus.spellBound))
				{
					tmp.AddMany(QuestionTypes.scanner);
				}
				tmp.Add(QuestionTypes.scanReconfirm);
			}
			else if (_lg.GetWorld(getReal: true) == WorldType.Desert)
			{
				// In Desert, a known guerrier that is not revirted or was revirted by CX search
				// gets rock; every other case gets sand.
				if (_lg.isKnownFromSC && (_lg.revirtStatus == RevirtStatus.none || _lg.revirtStatus == RevirtStatus.revirtedByCxSearch))
				{
					tmp.Add(QuestionTypes.rock);
				}
				else
				{
					tmp.Add(QuestionTypes.sand);
				}
			}
			DynamicTalkSequence.CallCEX(_lg, tmp, null);
		}

		/// <summary>
		/// Both scanner callbacks take the onAelita code of the first pending item, which must
		/// exist, and report it as a graph given or an info request.
		/// </summary>
		internal static void DpsScannerGiven()
		{
			InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode(onAelita: true).OnGraphGiven();
		}

		internal static void DpsScannerUpdateInForest()
		{
			InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode(onAelita: true).OnInfoWanted();
		}
	}
}
