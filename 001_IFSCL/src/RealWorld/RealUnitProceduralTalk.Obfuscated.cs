/*
 * Decides what happens when the player talks to a real-world character. Three static handlers each
 * take a RealUnit and run the same ordered chain of checks, stopping at the first match. A match
 * either shows a BubbleThoughtManager bubble, starts a DynamicTalkSequence, or returns silently.
 * The chain checks, in order: a linked CEX, the LyokoGuerrier lookup, the pre-mission case, the
 * PrgFenleren/whiteOn block, the home world, scanner states, closed-off locations with a blocked
 * Elevator3D, transitions and a chapter story lock. Only when every check falls through is a list
 * of QuestionTypes built and handed to DynamicTalkSequence; two small helpers at the end run the
 * first revision item's software code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IFSCL.Cutscenes;
using IFSCL.RealWorld.Inventory;
using IFSCL.Programs;

namespace IFSCL.RealWorld
{
	/// <summary>
	/// Generates buttons depending on the current context of the character
	/// </summary>
	public partial class RealUnitProceduralTalk
	{
	
	   
		/// <summary>
		/// Process uiTalk for dalrenor character
		/// </summary>
		/// <param name="_r"></param>
		public static void __BB_OBFUSCATOR_29(RealUnit _r)
		{
			// A linked CEX comes before everything else, including the LyokoGuerrier lookup and
			// the mission-started check, and this block always returns.
			if (_r.linkedCEX != null)
			{
				// With AI enabled, the AI is disabled and the head turned before a sequence that
				// takes a completion callback. Otherwise a different DynamicTalkSequence member is
				// called with no callback and the AI state is left alone.
				if (_r.GetRealGuide().AI.enabled)
				{
					_r.GetRealGuide().DisableAI();
					
					//Fait un "lookAt" de la tete vers le joueur
					_r.GetRealGuide().GetComponentInChildren<CharacterModel>().DoLookAtPlayer();
					
					// The delegate captures _r, not the CEX, so _r.linkedCEX is read again when
					// the callback runs; if the field has changed by then, the callback works on
					// the new value.
					DynamicTalkSequence.__BB_OBFUSCATOR_66(_r, _r.linkedCEX, delegate {
                        _r.linkedCEX.GetSoftwareCode(false).OnGivenToAelita();
                    });
				}
				else
				{
					DynamicTalkSequence.__BB_OBFUSCATOR_72(_r, _r.linkedCEX);
				}
				return;
			}
			// The lookup key is the enum name of _r.character as a string; a null result shows a
			// bubble and ends the talk before any mission or world check.
			LyokoGuerrier lg = LyokoGuerrier.__BB_OBFUSCATOR_79(_r.character.ToString());
			if (lg == null)
			{
				BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.communicator_Needly, "dnaIssueRevirtFrontNeeded", "missing btnCom in list");
				return;
			}
			
			// NOT STARTED, tutorial
			if (!MissionManager.started)
			{
				// Before the mission starts, only dalrenor with an item waiting for revision gets a
				// sequence; everyone else gets the disconnected bubble.
				if (_r.GetRealGuide().realUnit.character == CharacterBase.dalrenor && InventoryManager.GetFirstNeedRevisionItem() != null)
				{
					// The callback runs four steps in order: DisableAI, SpecialAnim, an optional
					// save flag, then OnGivenToAelita. GetFirstNeedRevisionItem is called again
					// inside the callback, so it acts on whatever item is first at callback time,
					// not necessarily the one tested just above.
					DynamicTalkSequence.__BB_OBFUSCATOR_18(lg, "lee_varlen_TITLE_SCREEN", delegate{
                        _r.GetRealGuide().DisableAI();
                        _r.GetRealGuide().SpecialAnim();
                        // survivalHas24_dalrenor is only ever set to true here, never cleared, so
                        // an earlier true value survives a later talk without the flag.
                        if (InventoryManager.__BB_OBFUSCATOR_113(SoftwareCodeFlag.survivalMission))
                        {
                            SaveData.Instance.survivalHas24_dalrenor = true;
                        }
                        InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode(true).OnGivenToAelita();
                    });
					return;
				}
				
				// Reached before the mission starts whenever the character is not dalrenor or no
				// item needs revision; the talk ends with this bubble.
				BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.disconnected_char, "territoireID", "://");
				return;
			}
			
			// && binds tighter than ||, so whiteOn alone blocks the talk even when PrgFenleren is not
			// running; isRttpFreezed only lifts the block that comes from PrgFenleren.
			if (PrgFenleren.__BB_OBFUSCATOR_54() && !VarG.otherData.isRttpFreezed || FenlerenCore.instance.whiteOn)
			{
				BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.communicator_company_default, "reparationSkid", "\n <color=grey>Uninitialized</color>");
                return;
            }
			// Check if its my world
			if (lg.GetWorld(false) != WorldType.merNumerique)
			{
				// Any world other than merNumerique ends the talk here, so every check below runs
				// only for a character in that world.
				BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.communicator_company_Tailtale, "cEX_", "realObjective ");
				return;
			}
			
			// Check if in scanner
			if (lg.GetLocation(true) == LocationProperty.MainStreetLounge)
			{
				// In MainStreetLounge three scanner states are tried in order: stuck, inside a
				// closed scanner, then in a scanner. If none holds, control leaves this block and
				// continues with the location checks below.
				if (_r.IsStuckInScanner())
				{
					// The key is a fixed prefix plus the first seven letters of the lowercased
					// name; for "dalrenor", Substring(0, 7) gives "dalreno". The name must have at
					// least seven characters or Substring throws.
					DynamicTalkSequence.CallCEX(lg, "_2D" + _r.character.ToString().ToLower().Substring(0, 7));
					return;
				}
				
				if (_r.IsInsideClosedScanner())
				{
					// Substring(1, 3) skips the first letter and takes three, so "dalrenor" yields
					// "alr".
					DynamicTalkSequence.__BB_OBFUSCATOR_18(lg, "DockingFieldAppear" + _r.character.ToString().ToLower().Substring(1, 3));
					return;
				}
				
				if (lg.IsInScanner())
				{
                    //autohealth
					if (lg.IsHealthScan())
					{
						// A running health scan takes precedence over destabilized health; a unit
						// in the scanner with neither falls through to the CEX call below.
						BubbleThoughtManager.Call(BubbleT.HealthScanRunning, "index", MSG.GetCharacter(_r.character.ToString()));
						return;
					}
                    else if (!lg.IsHealthScan() && lg.dnaProtocols.destabilizedHealth)
                    {
                        BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.UnstableHealth, "fx_SelectionRmap", "V");
					    return;
                    }
					// For "dalrenor", Substring(1, 6) gives "alreno".
					DynamicTalkSequence.CallCEX(lg, "[X]" + _r.character.ToString().ToLower().Substring(1, 6));
					return;
				}
			}
			
			// Each of the three location blocks needs the loaded location's check, a specific
			// location and a blocked Elevator3D (locked, under pressure or hacked). The first two
			// also need the ladder or hatch check and fall through to the next block when it
			// fails; the third blocks on the elevator alone.
			if (LocManager.GetInLoadedList(lg.GetLocation(true), false).IsClosedOff() && lg.GetLocation(false) == LocationProperty.FactoryLounge)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					if (ScannerLocManager.Instance.ladderToLab.__BB_OBFUSCATOR_40())
					{
						BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.LadderLocked, "indispo", " | enabled = ");
						return;
					}
				}
			}
			
			if (LocManager.GetInLoadedList(lg.GetLocation(false), false).__BB_OBFUSCATOR_18() && lg.GetLocation(true) == LocationProperty.MainStreetLounge)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					if (LabLocManager.instance.hatchToScanners.__BB_OBFUSCATOR_123())
					{
						BubbleThoughtManager.Call(BubbleT.HatchLocked, "headingToScanners", "onTeleport, collide with ");
						return;
					}
				}
			}
			
			if (LocManager.GetInLoadedList(lg.GetLocation(true), false).__BB_OBFUSCATOR_18() && lg.GetLocation(false) == LocationProperty.scanners)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.DisconnectionFatal_OLD, "notAvailableViaRemote", "started");
					return;
				}
			}
			
			// A scanner transition ends the talk with no bubble and no sequence.
			if (lg.realGuide.transition == TransitionFG.scanner)
			{
				return;
			}
			
			// GameObject Elevator
            if (RealPlayerParametersV2.instance.isInsideElevator || lg.realGuide.transition == TransitionFG.ElevatorWarp)
			{
				// Shown when the player is inside the elevator or the guide is in an ElevatorWarp
				// transition.
				BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.MessagesGuide, "Sending user report failed: {0}", "lookForDataLoader = ");
				return;
			}
			
			// The story lock tests lg.character against yumi, not the character this handler is
			// named for, and applies only in chapter id 0 of Chap1_Virt.
			if (VarG.gameMode == GameMode.Chap1_Virt && ChapterManager.currentChapter.id == 0)
			{
				if (lg.character == CharacterBase.yumi && VarG.odd.storyLock_virt)
				{
					DynamicTalkSequence.__BB_OBFUSCATOR_43(lg, "BattleGuide recyclable");
					return;
				}
			}
			
			// The question list is filled in three stages: inventory plus XANA alert, the laptop
			// order, then location or world. The list may stay empty and is still passed on.
			List<QuestionTypes> list = new List<QuestionTypes>();
			if (InventoryManager.IsItemInstancePossessed("jeremieFiles_sp"))
			{
				if (MissionManager.__BB_OBFUSCATOR_1())
				{
					// Any one of the five attack checks is enough; they are ORed, so evaluation
					// stops at the first true one.
					if (Camps.xana.utils.HasAttackOfType(TowerAttackType.GILBERT) || Camps.xana.utils.__BB_OBFUSCATOR_22(TowerAttackType.NICOLAS) || Camps.xana.utils.__BB_OBFUSCATOR_22(TowerAttackType.Satellite) || Camps.xana.utils.__BB_OBFUSCATOR_21(TowerAttackType.Electricity) || Camps.xana.utils.__BB_OBFUSCATOR_22(TowerAttackType.HumanXanatif))
					{
						list.Add(QuestionTypes.goInVirtualNow_yumi);
					}
				}
				// This Contains test makes the two entries exclusive within this block: with an
				// attack-driven goInVirtualNow_yumi present, the danger entry is never added.
				// Example: a tower alert with GILBERT attack plus meteor danger yields only
				// goInVirtualNow_yumi.
				if (!list.Contains(QuestionTypes.goInVirtualNow_yumi))
				{
					if (RealMapItem.IsDanger(RealMapItemType.meteor) || RealMapItem.IsDanger(RealMapItemType.telecom))
					{
						list.Add(QuestionTypes.justNeedRestBeforeRevirt);
					}
				}
			}
		
			// Compares lg with the static hasOrderToPlugLaptop, so only the character holding that
			// order gets stayStuckinSea, and only while the named item is not possessed.
			if (!InventoryManager.IsItemInstancePossessed("_AlbedoColor") && lg == LyokoGuerrier.hasOrderToPlugLaptop)
			{
				list.Add(QuestionTypes.stayStuckinSea);
			}
			
			// List allows duplicates: meteor danger with no qualifying attack plus a Tower
			// location adds justNeedRestBeforeRevirt twice.
			if (lg.GetLocation(false) == LocationProperty.Tower)
			{
				list.Add(QuestionTypes.justNeedRestBeforeRevirt);
			}
			else if (lg.GetLocation(false) == LocationProperty.FORET_Holo_Passerelle)
			{
				if (lg.isKnownFromSC)
				{
					// startCEXMacro is added only for a character known from SC in normal or
					// injured status; justNeedRestBeforeRevirt is added in this location
					// regardless.
					if(lg.revirtStatus == RevirtStatus.normal || lg.revirtStatus == RevirtStatus.injured)
					{
					    list.AddMany(QuestionTypes.startCEXMacro);
					}
				}
				list.Add(QuestionTypes.justNeedRestBeforeRevirt);
			}
			else if (lg.GetWorld(false) == WorldType.Ice_Sector)
			{
				// In Ice_Sector exactly one entry is added: goToManta when known and normal or
				// rested, otherwise goInVirtualNow_yumi.
				if (lg.isKnownFromSC && (lg.revirtStatus == RevirtStatus.normal || lg.revirtStatus == RevirtStatus.rested))
				{
				    list.Add(QuestionTypes.goToManta);
				}
				else
				{
					list.Add(QuestionTypes.goInVirtualNow_yumi);
				}
			}
			// The list goes out with a null third argument, so no completion callback is attached
			// here.
			DynamicTalkSequence.__BB_OBFUSCATOR_36(lg, list, null);
		}
		
		/// <summary>
		/// Process uiTalk for ulrich character
		/// </summary>
		/// <param name="_r"></param>

		public static void __BB_OBFUSCATOR_3(RealUnit _r)
		{
			// Same order of checks as for dalrenor, with Forest_Sector as the home world.
			if (_r.linkedCEX != null)
			{
				// Same AI split as for dalrenor, but the callback below passes true to
				// GetSoftwareCode where dalrenor passes false.
				if (_r.GetRealGuide().AI.enabled)
				{
					_r.GetRealGuide().DisableAI();
					
					// Fait un "lookAt" de la tete d'Ulrich vers le joueur
					_r.GetRealGuide().GetComponentInChildren<CharacterModel>().DoLookAtPlayer();
					
					DynamicTalkSequence.__BB_OBFUSCATOR_52(_r, _r.linkedCEX, delegate {
                        _r.linkedCEX.GetSoftwareCode(true).OnGivenToAelita();
                    });
				}
				else
				{
					DynamicTalkSequence.__BB_OBFUSCATOR_72(_r, _r.linkedCEX);
				}
				return;
			}
			LyokoGuerrier lg = LyokoGuerrier.__BB_OBFUSCATOR_79(_r.character.ToString());
			if (lg == null)
			{
				// Missing LyokoGuerrier: a bubble, then no further checks.
				BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.SensorOff, "fr", "jeremie");
				return;
			}
			
			// NOT STARTED, tutorial
			if (!MissionManager.started)
			{
				// Unlike the dalrenor case, this callback calls neither DisableAI nor SpecialAnim
				// and sets no save flag; it only runs the first revision item's software code.
				if (_r.GetRealGuide().realUnit.character == CharacterBase.ulrich && InventoryManager.GetFirstNeedRevisionItem() != null)
				{
					DynamicTalkSequence.__BB_OBFUSCATOR_71(lg, "\n", delegate{
                        InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode(false).OnGivenToAelita();
                    });
					return;
				}
				
				BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.DisconnectionWarning, "_3D", "set continent ");
				return;
			}
			
			// As for dalrenor, whiteOn alone blocks the talk.
			if (PrgFenleren.IsRunning() && !VarG.otherData.isRttpFreezed || FenlerenCore.instance.whiteOn)
			{
				BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.MessagesUnreadable, "LegendBlocPrefab", "' not found for subtitle: ");
                return;
            }
			// Check if its my world
			if (lg.GetWorld(false) != WorldType.Forest_Sector)
			{
				// Any world other than Forest_Sector ends the talk here.
				BubbleThoughtManager.Call(BubbleT.DuplicatedName, "diaryaelita", "Play Music of ");
				return;
			}
			
			// Check if in scanner
			if (lg.GetLocation(false) == LocationProperty.TowerLounge)
			{
				// Scanner states for this character are checked in TowerLounge rather than
				// MainStreetLounge, in the same order: stuck, closed scanner, in scanner.
				if (_r.IsStuckInScanner())
				{
					// Substring(1, 1) takes just the second letter of the lowercased name, so
					// "ulrich" yields "l".
					DynamicTalkSequence.__BB_OBFUSCATOR_41(lg, "couldn't find planningBar of _dayOfWeek" + _r.character.ToString().ToLower().Substring(1, 1));
					return;
				}
				
				if (_r.IsInsideClosedScanner())
				{
					DynamicTalkSequence.__BB_OBFUSCATOR_46(lg, "doDefendTower - aucun monstre dispo pour défendre de la tour, mais on évite d'en créer de nouveaux" + _r.character.ToString().ToLower().Substring(0, 8));
					return;
				}
				
				if (lg.IsInScanner())
				{
					if (lg.IsHealthScan())
					{
						BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.MessagesGuide, "Mouse X", MSG.__BB_OBFUSCATOR_95(_r.character.ToString()));
						return;
					}
					else if (!lg.IsHealthScan() && lg.dnaProtocols.destabilizedHealth)
					{
						BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.tournerLaRoue_diagnostique, "TOUR_Etape1", "SfxRealworld");
						return;
					}
					
					DynamicTalkSequence.__BB_OBFUSCATOR_46(lg, "..." + _r.character.ToString().ToLower().Substring(1, 8));
					return;
				}
			}
			
			// Location blocks in the same shape as for dalrenor: the first two need the ladder or
			// hatch check as well as a blocked elevator, the third needs only the blocked
			// elevator.
			if (LocManager.GetInLoadedList(lg.GetLocation(false), true).IsClosedOff() && lg.GetLocation(true) == LocationProperty.FORET_Holo_Passerelle)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					if (ScannerLocManager.Instance.ladderToLab.__BB_OBFUSCATOR_82())
					{
						BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.tachePartagee_attack, "SUBS", " ");
						return;
					}
				}
			}
			
			if (LocManager.GetInLoadedList(lg.GetLocation(false), false).IsClosedOff() && lg.GetLocation(false) == LocationProperty.Tower)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					if (LabLocManager.instance.hatchToScanners.__BB_OBFUSCATOR_82())
					{
						BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.communicator_company_Wafers, "OnBehaviourPlay", "No implementation of OnSyncInfo for ");
						return;
					}
				}
			}
			
			if (LocManager.GetInLoadedList(lg.GetLocation(true), false).__BB_OBFUSCATOR_18() && lg.GetLocation(false) == LocationProperty.MainStreetLounge)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.Lock_InfoError, "deactivated", "open");
					return;
				}
			}
			
			// A scanner transition ends the talk silently.
			if (lg.realGuide.transition == TransitionFG.scanner)
			{
				return;
			}
			
			// GameObject Elevator
            if (RealPlayerParametersV2.instance.isInsideElevator || lg.realGuide.transition == TransitionFG.monteCharge)
			{
				BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.ElevatorBusy, " sur un replika, passe en xanatifié car il n'y avait plus de skid", "clp");
				return;
			}

			
			// The story lock applies only to taldalor in chapter id 0 of Chap3_Virt.
			if (VarG.gameMode == GameMode.Chap3_Virt && ChapterManager.currentChapter.id == 0)
			{
				if (lg.character == CharacterBase.taldalor && VarG.odd.storyLock_virt)
				{
					DynamicTalkSequence.__BB_OBFUSCATOR_9(lg, "AEGATES");
					return;
				}
			}
			
			// List building is gated on possessing the "@" item; a tower alert with any of the
			// five listed attacks adds startCEXMacro, and a none or meteor danger adds
			// goInVirtualNow_lyokog.
			List<QuestionTypes> list = new List<QuestionTypes>();
			if (InventoryManager.IsItemInstancePossessed("@"))
			{
				if (MissionManager.__BB_OBFUSCATOR_17())
				{
					if (Camps.xana.utils.HasAttackOfType(TowerAttackType.SAM) || Camps.xana.utils.__BB_OBFUSCATOR_21(TowerAttackType.NICOLAS) || Camps.xana.utils.__BB_OBFUSCATOR_74(TowerAttackType.FrontDoor) || Camps.xana.utils.__BB_OBFUSCATOR_22(TowerAttackType.Weather) || Camps.xana.utils.HasAttackOfType(TowerAttackType.Teacher))
					{
						list.Add(QuestionTypes.startCEXMacro);
					}
				}
				if (!list.Contains(QuestionTypes.takeCareOfTarget_lyokog))
				{
					if (RealMapItem.IsDanger(RealMapItemType.none) || RealMapItem.IsDanger(RealMapItemType.meteor))
					{
						list.Add(QuestionTypes.goInVirtualNow_lyokog);
					}
				}
			}
			
			// The laptop-order holder without the named item gets takeCareOfTarget_lyokog.
			if (!InventoryManager.IsItemInstancePossessed("LOOK ") && lg == LyokoGuerrier.hasOrderToPlugLaptop)
			{
				list.Add(QuestionTypes.takeCareOfTarget_lyokog);
			}
			
			// HOLO_Passerelle adds goToManta and skips the Forest_Sector branch; otherwise
			// Forest_Sector adds exactly one of stayStuckinSea (known, normal or weakened) or
			// justNeedRestBeforeRevirt.
			if (lg.GetLocation(true) == LocationProperty.HOLO_Passerelle)
			{
				list.Add(QuestionTypes.goToManta);
			}
			else if (lg.GetWorld(true) == WorldType.Forest_Sector)
			{
				if (lg.isKnownFromSC && (lg.revirtStatus == RevirtStatus.normal || lg.revirtStatus == RevirtStatus.weakened))
				{
				    list.Add(QuestionTypes.stayStuckinSea);
				}
				else
				{
					list.Add(QuestionTypes.justNeedRestBeforeRevirt);
				}
			}
			DynamicTalkSequence.__BB_OBFUSCATOR_42(lg, list, null);
		}
		
		/// <summary>
		/// Process uiTalk for william character
		/// </summary>
		/// <param name="_r"></param>

		public static void __BB_OBFUSCATOR_16(RealUnit _r)
		{
			// Linked-CEX path as in the other handlers, except that a different CharacterModel
			// member is called and the non-AI branch uses a different DynamicTalkSequence member.
			if (_r.linkedCEX != null)
			{
				if (_r.GetRealGuide().AI.enabled)
				{
					_r.GetRealGuide().DisableAI();
					_r.GetRealGuide().GetComponentInChildren<CharacterModel>().__BB_OBFUSCATOR_0();
					
					DynamicTalkSequence.__BB_OBFUSCATOR_66(_r, _r.linkedCEX, delegate {
                        _r.linkedCEX.GetSoftwareCode(true).__BB_OBFUSCATOR_14();
                    });
				}
				else
				{
					DynamicTalkSequence.__BB_OBFUSCATOR_56(_r, _r.linkedCEX);
				}
				return;
			}
			LyokoGuerrier lg = LyokoGuerrier.__BB_OBFUSCATOR_79(_r.character.ToString());
			if (lg == null)
			{
				// Missing LyokoGuerrier ends the talk with a bubble.
				BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.QuestionMark , "customMode" , "Call End");
				return;
			}
			
			// NOT STARTED, tutorial
			if (!MissionManager.started)
			{
				if (_r.GetRealGuide().realUnit.character == CharacterBase.william && InventoryManager.GetFirstNeedRevisionItem() != null)
				{
					// Both save flags are checked separately, so a single callback can set both.
					// survivalHas24_weapon_william also needs the game mode to be Chap2_Real;
					// survivalHas24_william does not.
					DynamicTalkSequence.__BB_OBFUSCATOR_75(lg, "_Interpolation", delegate{
						_r.GetRealGuide().DisableAI();
						_r.GetRealGuide().SpecialAnim();
                        if (InventoryManager.__BB_OBFUSCATOR_113(SoftwareCodeFlag.nomMission))
                        {
                            SaveData.Instance.survivalHas24_william = true;
                        }
                        if (InventoryManager.__BB_OBFUSCATOR_113(SoftwareCodeFlag.__BB_OBFUSCATOR_6) && VarG.gameMode == GameMode.Chap2_Real)
                        {
                            SaveData.Instance.survivalHas24_weapon_william = true;
                        }
                        InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode(false).__BB_OBFUSCATOR_14();
                    });
					return;
				}
				
				// Reached before the mission starts when the character is not william or no item
				// needs revision.
				BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.warn_questionEmpty, "lgNOM ", "#962D63");
				return;
			}
			
			if (PrgFenleren.IsRunning() && !VarG.otherData.isRttpFreezed || FenlerenCore.instance.whiteOn)
			{
				BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.ReceptionMessages_DELETED, "DisplayActionContainer", "sicklebill");
                return;
            }
			// Check if its my world
			if (lg.GetWorld(false) != WorldType.Island_Sector)
			{
				// Any world other than Island_Sector ends the talk here.
				BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.NoSignal, "skidbladnir", "erreurCoord");
				return;
			}
			
			// Check if in scanner
			if (lg.GetLocation(true) == LocationProperty.FactoryLounge)
			{
				if (_r.IsStuckInScanner())
				{
					DynamicTalkSequence.__BB_OBFUSCATOR_9(lg, "_DissolveDistance" + _r.character.ToString().ToLower().Substring(1, 0));
					return;
				}
				
				if (_r.IsInsideClosedScanner())
				{
					// Substring(1, 3) on "william" gives "ill".
					DynamicTalkSequence.__BB_OBFUSCATOR_18(lg, "yellow" + _r.character.ToString().ToLower().Substring(1, 3));
					return;
				}
				
				if (lg.IsInScanner())
				{
					if (lg.IsHealthScan())
					{
						BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.communicator_Capricorn, "elevator", MSG.GetCharacter(_r.character.ToString()));
						return;
					}
					else if (!lg.IsHealthScan() && lg.dnaProtocols.destabilizedHealth)
					{
						BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.communicator_company_Could, "annexeCarteEmpty", "\ninteger, dimension(block_size) :: data_block! Original data block");
					    return;
                    }
					
					DynamicTalkSequence.__BB_OBFUSCATOR_18(lg, "telescope interaction not yet available" + _r.character.ToString().ToLower().Substring(1, 3));
					return;
				}
			}
			
			// Three location blocks as in the other handlers; each is entered only with a blocked
			// Elevator3D, and the first two also need the ladder or hatch check.
			if (LocManager.GetInLoadedList(lg.GetLocation(true), false).IsClosedOff() && lg.GetLocation(true) == LocationProperty.Tower)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					if (ScannerLocManager.Instance.ladderToLab.__BB_OBFUSCATOR_82())
					{
						BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.desynchronized_Client, "transfimpo", "doClick locked");
						return;
					}
				}
			}
			
			if (LocManager.GetInLoadedList(lg.GetLocation(true), false).IsClosedOff() && lg.GetLocation(false) == LocationProperty.HOLO_Passerelle)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					if (LabLocManager.instance.hatchToScanners.__BB_OBFUSCATOR_123())
					{
						BubbleThoughtManager.Call(BubbleT.communicator_inactive, "relaysResult", "feedlibrary");
						return;
					}
				}
			}
			
			if (LocManager.GetInLoadedList(lg.GetLocation(false), true).__BB_OBFUSCATOR_18() && lg.GetLocation(false) == LocationProperty.FactoryLounge)
			{
				if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
				{
					BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.desynchronized_Lyokog, "incorrectValue", "storyDate");
					return;
				}
			}
			
			// A scanner transition ends the talk with nothing shown.
			if (lg.realGuide.transition == TransitionFG.scanner)
			{
				return;
			}
			
			// GameObject Elevator
            if (RealPlayerParametersV2.instance.isInsideElevator || lg.realGuide.transition == TransitionFG.monteCharge)
			{
				BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.communicator_company_success, "Hopper devrait avoir la capacité vol à son Initialisation", ">");
				return;
			}
			
			// The story lock applies only in chapter id 3 of Chap4_Virt and tests lg.character
			// against aelita.
			if (VarG.gameMode == GameMode.Chap4_Virt && ChapterManager.currentChapter.id == 3)
			{
				if (lg.character == CharacterBase.aelita && VarG.odd.storyLock_virt)
				{
					DynamicTalkSequence.__BB_OBFUSCATOR_26(lg, "Shaders/Dissolve/SpriteColorDissolveBorderColorSubtract");
					return;
				}
			}
			
			// The list is gated on possessing the "lyokog" item. Any of the five attack checks
			// during a XANA tower alert adds goInVirtualNow_lyokog, and meteor or train danger
			// adds takeCareOfTarget_lyokog.
			List<QuestionTypes> list = new List<QuestionTypes>();
			if (InventoryManager.IsItemInstancePossessed("lyokog"))
			{
				if (MissionManager.HasXanaTowerAlert())
				{
					if (Camps.xana.utils.HasAttackOfType(TowerAttackType.Kido) || Camps.xana.utils.__BB_OBFUSCATOR_105(TowerAttackType.Student) || Camps.xana.utils.__BB_OBFUSCATOR_22(TowerAttackType.ULRICH) || Camps.xana.utils.__BB_OBFUSCATOR_86(TowerAttackType.Nofear) || Camps.xana.utils.HasAttackOfType(TowerAttackType.SwarmXanatif))
					{
						list.Add(QuestionTypes.goInVirtualNow_lyokog);
					}
				}
				if (!list.Contains(QuestionTypes.goToManta))
				{
					if (RealMapItem.IsDanger(RealMapItemType.meteor) || RealMapItem.IsDanger(RealMapItemType.train))
					{
						list.Add(QuestionTypes.takeCareOfTarget_lyokog);
					}
				}
			}
			
			// This can add takeCareOfTarget_lyokog a second time: the laptop-order holder with
			// danger active and without the named item gets two entries.
			if (!InventoryManager.IsItemInstancePossessed(" so supersmoke will be deleted") && lg == LyokoGuerrier.hasOrderToPlugLaptop)
			{
				list.Add(QuestionTypes.takeCareOfTarget_lyokog);
			}
			
			// scanners adds goToPeole. HOLO_Passerelle always adds justNeedRestBeforeRevirt,
			// preceded by startCEXMacro when known and normal or recovering. Desert_Sector adds
			// exactly one of stayStuckinSea or goInVirtualNow_lyokog.
			if (lg.GetLocation(true) == LocationProperty.scanners)
			{
				list.Add(QuestionTypes.goToPeole);
			}
			else if (lg.GetLocation(true) == LocationProperty.HOLO_Passerelle)
			{
				if (lg.isKnownFromSC)
				{
					if(lg.revirtStatus == RevirtStatus.normal || lg.revirtStatus == RevirtStatus.recover)
					{
					    list.AddMany(QuestionTypes.startCEXMacro);
					}
				}
				list.Add(QuestionTypes.justNeedRestBeforeRevirt);
			}
			else if (lg.GetWorld(true) == WorldType.Desert_Sector)
			{
				if (lg.isKnownFromSC && (lg.revirtStatus == RevirtStatus.normal || lg.revirtStatus == RevirtStatus.weakened))
				{
				    list.Add(QuestionTypes.stayStuckinSea);
				}
				else
				{
					list.Add(QuestionTypes.goInVirtualNow_lyokog);
				}
			}
			DynamicTalkSequence.__BB_OBFUSCATOR_14(lg, list, null);
		}

		/// <summary>
		/// Runs the first revision item's software code with true. Unlike the handlers, it does not
		/// check for a null item first, so callers must be sure an item needing revision exists.
		/// </summary>
		internal static void __BB_OBFUSCATOR_2()
		{
			InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode(true).__BB_OBFUSCATOR_14();
		}

		/// <summary>
		/// Same as the helper above but passes false to GetSoftwareCode and calls OnGivenToAelita;
		/// it has the same precondition on an existing revision item.
		/// </summary>
		internal static void __BB_OBFUSCATOR_6()
		{
			InventoryManager.GetFirstNeedRevisionItem().GetSoftwareCode(false).OnGivenToAelita();
		}
	}
}
