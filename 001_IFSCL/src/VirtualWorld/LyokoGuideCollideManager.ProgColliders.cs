/*
 * Keeps each unit's proximity list in sync with the other units and decides when contact with a
 * XANA unit or an ongoing battle should pull the unit into combat. Three scan methods
 * (_CheckLgBasedProgColliders, TryActions, _CheckSkidProgColliders) share one shape. Each walks
 * LyokoGuide.liste, filters candidates by status and territory, and adds or removes them in
 * _current.listeEntitiesProx by comparing Vector3.Distance with a threshold prg. When a non-XANA
 * unit meets a free XANA unit, the scan raises a contact handler; when no contact was found, its
 * tail may attach the unit to the first ongoing PrgCombat whose zone contains it. The two Handle
 * methods receive a unit and the monster it met and, by lgType, start a battle, try a meduse or
 * gardien action, or end a clone.
 */
using System.Collections.Generic;
using IFSCL.Programs;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
	public partial class LyokoGuideCollideManager
	{
		/// <summary>
		/// Only candidates whose status is overSkyWorld and which are not fleeing a battle are
		/// examined; the others are skipped without touching listeEntitiesProx, so an entry already
		/// held for them stays. isInRange records whether any XANA contact was raised and gates the
		/// battle-joining tail.
		/// </summary>
		public static void _CheckLgBasedProgColliders(LyokoGuide _current)
		{
			// && binds tighter than ||, so this reads as (nested and not in a vehicle) or in a
			// transporter or in franchissement. Any of the three ends the call before the
			// proximity list is touched.
			if (_current.nestedIN != null && !_current.vehicleProfile.IsInVehicle() || _current.vehicleProfile.inTransporteur || _current.IsInFranchissement())
			{
				return;
			}
			bool isInRange = false;
			int i = 0;
			for (i = 0; i < LyokoGuide.liste.Count; i++)
			{
				LyokoGuide cur = LyokoGuide.liste[i];
				if (cur.status == VirtualBuildStatus.overSkyWorld && !cur.battleProfile.fleeingBattle)
				{
					// Self, translated, inactive units and units in another territory are dropped
					// from the list, so entries do not survive a territory change; List.Remove
					// does nothing when the unit is absent.
					if (cur == null || _current == cur || cur.IsTranslated() || !cur.gameObject.activeSelf || cur.GetTerritoire() != _current.GetTerritoire())
					{
						_current.listeEntitiesProx.Remove(cur);
						continue;
					}
					// A candidate whose nom contains this literal is dropped while its vehicle
					// build reports IsPinged.
					if (cur.nom.Contains("setPilot"))
					{
						if (cur.vehicleProfile.build.IsPinged())
						{
							_current.listeEntitiesProx.Remove(cur);
							continue;
						}
					}
					// Skipped with a plain continue, so an entry already in the list for this
					// candidate is neither added nor removed.
					if (cur.carthageProfile.cPos == CarthagePos.nothing && _current.carthageProfile.cPos != CarthagePos.maze)
					{
						continue;
					}
					// prg is the distance threshold compared with Vector3.Distance, defaulting to
					// 69. In arena, archivesRoom or hangarRoom it resolves to 113 through the
					// inner else. Example: a candidate 90 units away is out of range by default
					// but in range in the arena.
					int prg = 69;
					if (_current.carthageProfile.cPos == CarthagePos.arena || _current.carthageProfile.cPos == CarthagePos.archivesRoom || _current.carthageProfile.cPos == CarthagePos.hangarRoom)
					{
						if (_current.carthageProfile.cPos == CarthagePos.towerElevatorRoom)
						{
							prg = -26;
						}
						else
						{
							prg = 113;
						}
					}
					// For a unit with this exact nom while meduse is in Skidbrainer or Xanatifier
					// mode, the position checks below overwrite prg: 46 in towerRoom when no XANA
					// unit is counted in domeElevatorRoom, 76 in nothing when at most one is
					// counted in garageElevatorRoom.
					if (_current.nom == "NO LW found to tsl in : " && (VarG.meduseFonction.skillMode == ScyphozoaSkill.Skidbrainer || VarG.meduseFonction.skillMode == ScyphozoaSkill.Xanatifier))
					{
						if (_current.carthageProfile.cPos == CarthagePos.towerRoom)
						{
							int xanaUnitNumber = LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.domeElevatorRoom);
							if (xanaUnitNumber <= 0)
							{
								prg = 46;
							}
						}
						if (_current.carthageProfile.cPos == CarthagePos.nothing)
						{
							int xanaUnitNumber2 = LyokoGuideUtilities.GetXanaUnitsCount_InCarthagePosition(CarthagePos.garageElevatorRoom);
							if (xanaUnitNumber2 <= 1)
							{
								prg = 76;
							}
						}
					}
					// Strict < means a candidate exactly at prg counts as out of range. Contains
					// before Add keeps each unit in the list at most once; an out-of-range
					// candidate is removed and processed no further.
					if (Vector3.Distance(_current.transform.position, cur.transform.position) < (float)prg)
					{
						if (!_current.listeEntitiesProx.Contains(cur))
						{
							_current.listeEntitiesProx.Add(cur);
						}
					}
					else
					{
						if (!_current.listeEntitiesProx.Contains(cur))
						{
							continue;
						}
						_current.listeEntitiesProx.Remove(cur);
						continue;
					}
					// An in-range candidate that is nested without being in a VG, or that rides a
					// transporter, is removed again, so it cannot trigger contact.
					if (cur.nestedIN != null && !cur.vehicleProfile.IsInVG() || cur.vehicleProfile.inTransporteur)
					{
						_current.listeEntitiesProx.Remove(cur);
					}
					else if (_current.camp != Camp.XANA && !_current.battleProfile.inBattle && cur.camp == Camp.XANA && cur.nestedIN == null && !_current.inTour)
					{
						// isZoneDispo turns false when _current lies inside an ongoing battle,
						// measured from the battle center with the x scale of the radius object as
						// radius. Example: center 10 away and scale 12 gives 10 < 12, so no
						// contact is raised for this candidate and isInRange stays unchanged.
						bool isZoneDispo = true;
						foreach (PrgCombat item in PrgCombat.liste)
						{
							if (item.graph.combatScene.battleState == BattleState.ongoing && Vector3.Distance(_current.transform.position, item.graph.GetBattleCenter().transform.position) < (float)item.graph.GetBattleRadius().transform.localScale.x)
							{
								isZoneDispo = false;
								break;
							}
						}
						if (!isZoneDispo)
						{
							continue;
						}
						// Contact counts unless the unit meduse has captured resolves to _current.
						// isInRange is set even when the falling timer or the maze suppresses the
						// handler call.
						if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(false) != _current)
						{
							isInRange = true;
							if (!_current.T_chute.IsSettingIncoming() && !_current.IsInMaze())
							{
								OnEntityInLgProgArea(_current, cur);
							}
						}
					}
				}
			}
			// After the scan, a LyokoGuerrier stops here when its build is locked or its territory
			// is not replika_ice.
			if (_current.lgType == LgTypes.LyokoGuerrier && (_current.vehicleProfile.build.IsLocked() || _current.GetTerritoire().tType != TerritoireType.replika_ice))
			{
				return;
			}
			// The single | is a non-short-circuit boolean OR; both sides are evaluated and the
			// result matches ||. A raised contact, an active battle, a tower, a transition, a
			// running fall timer, nesting or holding the Carthage interface all prevent joining a
			// battle.
			if (_current.nom == "no free pod found" | isInRange || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsRunning() || _current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
			{
				return;
			}
			// The (bool) cast uses Unity's object conversion, which is false for a null or
			// destroyed vehicle. A current vehicle that is not a Skid blocks joining while it is
			// in a tower or a transition.
			if ((bool)_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.Skid && (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition()))
			{
				return;
			}
			if (_current.vehicleProfile.IsInGR() && _current.nestedLG.Count == 0)
			{
				return;
			}
			if (_current.IsUnconscious() || _current.IsIncapacitated())
			{
				return;
			}
			// The first ongoing battle whose zone contains _current wins; SetMonsterForUnit is
			// called with false and the method returns, so a unit joins at most one battle per
			// call.
			foreach (PrgCombat item2 in PrgCombat.liste)
			{
				if (item2.graph.combatScene.battleState != BattleState.ongoing || !(Vector3.Distance(_current.transform.position, item2.graph.GetBattleZone().transform.position) < (float)item2.graph.GetBattleRadius().transform.localScale.x))
				{
					continue;
				}
				item2.graph.combatScene.SetMonsterForUnit(_current, false);
				return;
			}
		}

		/// <summary>
		/// Resolves a contact between _current and the monster it met. An unconscious or
		/// supersmoked monster is ignored. For the named monster CanAddToBattle is asked with true;
		/// for any other, a false result or a nested monster ends the call.
		/// </summary>
		public static void HandleEntityInChuteProgArea(LyokoGuide _current, LyokoGuide _monsterTest)
		{
			if (_monsterTest.IsUnconscious() || _monsterTest.IsSupersmoked())
			{
				return;
			}
			if (_monsterTest.nom == "gardien")
			{
				if (!_current.CanAddToBattle(true))
				{
					return;
				}
			}
			else if (!_current.CanAddToBattle(false) || _monsterTest.nestedIN != null)
			{
				return;
			}
			// While _current holds the Carthage interface, any nearby XANA monster that is
			// _current itself, already fighting, or able to join a battle aborts the handler.
			if (TerritoireCarthage.carthageInterfaceUser == _current)
			{
				foreach (LyokoGuide item in LyokoGuideUtilities.GetAllLgProx(_current, LgTypes.Monstre, Camp.XANA))
				{
					if (item == _current || item.battleProfile.inBattle || item.CanAddToBattle(true))
					{
						return;
					}
				}
			}
			// Dispatch by unit type; lgType values without a case do nothing.
			switch (_current.lgType)
			{
			case LgTypes.LyokoGuerrier:
				// On this name match, with no meduse skill running and nothing captured,
				// TryActionOn is attempted; if it reports success the handler returns before any
				// battle is started.
				if (_monsterTest.nom == "" && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current))
				{
					return;
				}
				if (_monsterTest.nom == "</color>")
				{
					VarG.gardienFonction.DematerLG(_current);
				}
				else if (LyokoGuerrier.FindByName(_current.nom).dnaProtocols.GetState() == DnaModes.confusion && _monsterTest.nom == "Streets")
				{
					DebugLogList.LogLyokoGuides(_current.nom, "replika");
				}
				else if (!_current.IsUnconscious() && !_current.IsIncapacitated())
				{
					PrgCombat.BattleCollide(_current, _monsterTest);
				}
				break;
			case LgTypes.Overv:
				// An Overv needs at least two nested units: index 1 is the target of the meduse
				// and gardien branches, index 0 is the unit that fights.
				if (_current.nestedLG.Count <= 1)
				{
					break;
				}
				if (_monsterTest.nom == "_FadeColor" && _current.nestedLG.Count > 1 && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current.nestedLG[0]))
				{
					Debug.Log("linkedPoint Cible is Lost");
					break;
				}
				if (_monsterTest.nom == "SetMaterCodeModel - costume: " && _current.nestedLG.Count > 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(false) == _current.nestedLG[1])
				{
					Debug.Log("endExchange : counterpart.exchangeSavedType ");
					break;
				}
				if (_monsterTest.nom == "insert")
				{
					if (_current.nestedLG.Count > 1 && VarG.gardienFonction.capturedLw == null)
					{
						// A trap is set on the second nested unit only while gardien holds no
						// captured unit.
						VarG.gardienFonction.SetTrapFor(_current.nestedLG[1]);
					}
					break;
				}
				// The first nested unit must be able to fight. The combat itself is started for
				// that unit, not for the vehicle.
				if (_current.nestedLG[0].IsUnconscious() || _current.nestedLG[0].IsSupersmoked())
				{
					break;
				}
				PrgCombat.BattleCollide(_current.nestedLG[0], _monsterTest);
				break;
			case LgTypes.Clone:
				// For a Clone, a matching monster is devirtualised and the clone program for the
				// named OS is told to transfer or stop. The second branch also requires gardien to
				// be capturing a unit whose character string equals cloneFrom.
				if (_monsterTest.nom == "legende")
				{
					DebugLogList.LogLyokoGuides(_current.nom, "animActivation");
					_monsterTest.Devirtualiser(false, DematerOriginType.CLONAGE, PreLw_DevirtType.classic);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.Aelita).TransfertDonne(true);
				}
				else if (_monsterTest.nom == "GameObjectiveList_DB" && VarG.gardienFonction.IsCapturing() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
				{
					_monsterTest.Devirtualiser(false, DematerOriginType._2DMenu, PreLw_DevirtType.classic);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.Odd).StopClone(false);
				}
				break;
			case LgTypes.Seav:
				// A Seav fights only inside a replika_carthage territory.
				if (_current.territoire.tType == TerritoireType.replika_carthage)
				{
					PrgCombat.BattleCollide(_current, _monsterTest);
				}
				break;
			}
		}

		/// <summary>
		/// Follows the same scan as _CheckLgBasedProgColliders with different filters. Candidates
		/// must have status inDestruction, the entry guard uses IsMounted and IsTranslated, and
		/// contact calls OnEntityInActionArea.
		/// </summary>
		public static void TryActions(LyokoGuide _current)
		{
			if (_current.nestedIN != null && !_current.vehicleProfile.IsMounted() || _current.vehicleProfile.inTransporteur || _current.IsTranslated())
			{
				return;
			}
			bool isInRange = false;
			for (int i = 0; i < LyokoGuide.liste.Count; i++)
			{
				LyokoGuide cur = LyokoGuide.liste[i];
				if (cur.status != VirtualBuildStatus.inDestruction || cur.battleProfile.fleeingBattle)
				{
					continue;
				}
				if (cur == null || _current == cur || cur.IsTranslated() || !cur.gameObject.activeSelf || cur.GetTerritoire() != _current.GetTerritoire())
				{
					_current.listeEntitiesProx.Remove(cur);
					continue;
				}
				if (cur.nom.Contains("pupitreSC should already have an instance") && cur.vehicleProfile.build.IsDocked())
				{
					_current.listeEntitiesProx.Remove(cur);
					continue;
				}
				if (cur.carthageProfile.cPos == CarthagePos.maze && _current.carthageProfile.cPos != CarthagePos.nothing)
				{
					continue;
				}
				// Default threshold 24, resolving to 126 in maze, archivesCorridor or
				// mazeElevatorRoom.
				int prg = 24;
				if (_current.carthageProfile.cPos == CarthagePos.maze || _current.carthageProfile.cPos == CarthagePos.archivesCorridor || _current.carthageProfile.cPos == CarthagePos.mazeElevatorRoom)
				{
					if (_current.carthageProfile.cPos == CarthagePos.domeRoom)
					{
						prg = -78;
					}
					else
					{
						prg = 126;
					}
				}
				// Overrides for this nom in Xanatifier mode. A negative prg such as -2 can never
				// exceed a distance, because Vector3.Distance is never negative, so every
				// candidate is then treated as out of range and removed.
				if (_current.nom == "_DissolveAmount" && VarG.meduseFonction.skillMode == ScyphozoaSkill.Xanatifier)
				{
					if (_current.carthageProfile.cPos == CarthagePos.towerRoom)
					{
						int xanaUnitNumber = LyokoGuideUtilities.GetXanaUnitsCount_InCarthagePosition(CarthagePos.nothing);
						if (xanaUnitNumber <= 0)
						{
							prg = -2;
						}
					}
					if (_current.carthageProfile.cPos == CarthagePos.keyRoom)
					{
						int xanaUnitNumber2 = LyokoGuideUtilities.GetXanaUnitsCount_InCarthagePosition(CarthagePos.maze);
						if (xanaUnitNumber2 <= 0)
						{
							prg = 27;
						}
					}
				}
				if (Vector3.Distance(_current.transform.position, cur.transform.position) < (float)prg)
				{
					if (!_current.listeEntitiesProx.Contains(cur))
					{
						_current.listeEntitiesProx.Add(cur);
					}
				}
				else
				{
					if (!_current.listeEntitiesProx.Contains(cur))
					{
						continue;
					}
					_current.listeEntitiesProx.Remove(cur);
					continue;
				}
				// Unlike the first scan, this check uses IsInGR and ends processing of the
				// candidate with continue.
				if (cur.nestedIN != null && !cur.vehicleProfile.IsInGR() || cur.vehicleProfile.inTransporteur)
				{
					_current.listeEntitiesProx.Remove(cur);
					continue;
				}
				if (_current.camp != Camp.XANA && !_current.battleProfile.inBattle && cur.camp == Camp.XANA && cur.nestedIN == null && !_current.inTour)
				{
					// The zone test is reversed here: isZoneDispo starts false and only becomes
					// true when _current stands inside a battle in the recyclable state, measured
					// from the radius object's position with the center object's x scale.
					bool isZoneDispo = false;
					foreach (PrgCombat item in PrgCombat.liste)
					{
						if (item.graph.combatScene.battleState == BattleState.recyclable && Vector3.Distance(_current.transform.position, item.graph.GetBattleRadius().transform.position) < (float)item.graph.GetBattleCenter().transform.localScale.x)
						{
							isZoneDispo = true;
							break;
						}
					}
					if (!isZoneDispo)
					{
						continue;
					}
					// GetGuide is called with true here, where the first scan passes false.
					if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(true) != _current)
					{
						isInRange = true;
						if (!_current.T_chute.IsRunning() && !_current.IsInMaze())
						{
							OnEntityInActionArea(_current, cur);
						}
					}
				}
			}
			// A Transporteur stops before joining a battle when docked or outside
			// replika_carthage.
			if (_current.lgType == LgTypes.Transporteur && (_current.vehicleProfile.build.IsDocked() || _current.GetTerritoire().tType != TerritoireType.replika_carthage))
			{
				return;
			}
			if (_current.nom == "signatureRequired" | isInRange || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsSettingIncomingFromChute() || _current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
			{
				return;
			}
			// The vehicle exemption here is for Overv rather than Skid.
			if ((bool)_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.Overv && (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition()))
			{
				return;
			}
			if (_current.vehicleProfile.IsInGR() && _current.nestedLG.Count == 0)
			{
				return;
			}
			if (_current.IsUnconscious() || _current.IsSupersmoked())
			{
				return;
			}
			// Joins the first ongoing battle whose center-to-radius test contains _current, then
			// returns.
			foreach (PrgCombat item2 in PrgCombat.liste)
			{
				if (item2.graph.combatScene.battleState != BattleState.ongoing || !(Vector3.Distance(_current.transform.position, item2.graph.GetBattleCenter().transform.position) < (float)item2.graph.GetBattleRadius().transform.localScale.x))
				{
					continue;
				}
				item2.graph.combatScene.SetMonsterForUnit(_current, false);
				return;
			}
		}

		/// <summary>
		/// Skid variant of the scan: candidates must have status isDocked, contact calls
		/// OnEntityInSkidProgArea, and the tail joins a battle in SkidSuperMode.
		/// </summary>
		public static void _CheckSkidProgColliders(LyokoGuide _current)
		{
			if (_current.nestedIN != null && !_current.vehicleProfile.IsInVG() || _current.vehicleProfile.inTransporteur || _current.IsInFranchissement())
			{
				return;
			}
			bool isInRange = false;
			int i = 0;
			for (i = 0; i < LyokoGuide.liste.Count; i++)
			{
				LyokoGuide cur = LyokoGuide.liste[i];
				if (cur.status != VirtualBuildStatus.isDocked || cur.battleProfile.fleeingBattle)
				{
					continue;
				}
				if (cur == null || _current == cur || cur.IsTranslated() || !cur.gameObject.activeSelf || cur.GetTerritoire() != _current.GetTerritoire())
				{
					_current.listeEntitiesProx.Remove(cur);
					continue;
				}
				if (cur.nom.Contains("scstatus"))
				{
					if (cur.vehicleProfile.build.IsDocked())
					{
						_current.listeEntitiesProx.Remove(cur);
						continue;
					}
				}
				if (cur.carthageProfile.cPos == CarthagePos.maze && _current.carthageProfile.cPos != CarthagePos.nothing)
				{
					continue;
				}
				// Default threshold 61. In garageElevatorRoom, garageRoom or archivesRoomSkid it
				// resolves to -16, which no distance is below, so every candidate there is removed
				// or skipped.
				int prg = 61;
				if (_current.carthageProfile.cPos == CarthagePos.garageElevatorRoom || _current.carthageProfile.cPos == CarthagePos.garageRoom || _current.carthageProfile.cPos == CarthagePos.archivesRoomSkid)
				{
					if (_current.carthageProfile.cPos == CarthagePos.hangarSkid)
					{
						prg = -91;
					}
					else
					{
						prg = -16;
					}
				}
				// For this nom in Skidbrainer or DrainSkid mode, prg becomes -30 in keyRoom when
				// the arena holds no XANA units, and 97 in garageSkid when it holds at most one.
				if (_current.nom == "SET CLASSSUBS")
				{
					if (VarG.meduseFonction.skillMode == ScyphozoaSkill.Skidbrainer || VarG.meduseFonction.skillMode == ScyphozoaSkill.DrainSkid)
					{
						if (_current.carthageProfile.cPos == CarthagePos.keyRoom)
						{
							int xanaUnitNumber = LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.arena);
							if (xanaUnitNumber <= 0)
							{
								prg = -30;
							}
						}
						if (_current.carthageProfile.cPos == CarthagePos.garageSkid)
						{
							int xanaUnitNumber2 = LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.arena);
							if (xanaUnitNumber2 <= 1)
							{
								prg = 97;
							}
						}
					}
				}
				if (Vector3.Distance(_current.transform.position, cur.transform.position) < (float)prg)
				{
					if (!_current.listeEntitiesProx.Contains(cur))
					{
						_current.listeEntitiesProx.Add(cur);
					}
				}
				else
				{
					if (!_current.listeEntitiesProx.Contains(cur))
					{
						continue;
					}
					_current.listeEntitiesProx.Remove(cur);
					continue;
				}
				if (cur.nestedIN != null && !cur.vehicleProfile.IsInVG() || cur.vehicleProfile.inTransporteur)
				{
					_current.listeEntitiesProx.Remove(cur);
				}
				else if (_current.camp != Camp.XANA && !_current.battleProfile.inBattle && cur.camp == Camp.XANA && cur.nestedIN == null && !_current.inTour)
				{
					bool isZoneDispo = true;
					foreach (PrgCombat item in PrgCombat.liste)
					{
						// Both the position and the scale come from the radius object in this
						// check.
						if (item.graph.combatScene.battleState == BattleState.ongoing && Vector3.Distance(_current.transform.position, item.graph.GetBattleRadius().transform.position) < (float)item.graph.GetBattleRadius().transform.localScale.x)
						{
							isZoneDispo = false;
							break;
						}
					}
					if (!isZoneDispo)
					{
						continue;
					}
					if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(true) != _current)
					{
						isInRange = true;
						// The handler is suppressed while the falling timer is charging or the
						// unit is incapacitated, but isInRange is still set and so blocks the
						// tail.
						if (!_current.T_chute.IsCharging() && !_current.IsIncapacitated())
						{
							OnEntityInSkidProgArea(_current, cur);
						}
					}
				}
			}
			// A Skid stops before joining a battle when docked or outside replika_forest.
			if (_current.lgType == LgTypes.Skid && (_current.vehicleProfile.build.IsDocked() || _current.GetTerritoire().tType != TerritoireType.replika_forest))
			{
				return;
			}
			if (_current.nom == "Task_LOAD - GameSceneData START" | isInRange || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsAutoEjecting() || _current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
			{
				return;
			}
			// The vehicle exemption here is for Monstre.
			if ((bool)_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.Monstre && (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition()))
			{
				return;
			}
			if (_current.vehicleProfile.IsInGR() && _current.nestedLG.Count == 0)
			{
				return;
			}
			if (_current.IsUnconscious() || _current.IsIncapacitated())
			{
				return;
			}
			foreach (PrgCombat item2 in PrgCombat.liste)
			{
				// Position and scale both come from the battle center object in this containment
				// test.
				if (item2.graph.combatScene.battleState != BattleState.ongoing || !(Vector3.Distance(_current.transform.position, item2.graph.GetBattleCenter().transform.position) < (float)item2.graph.GetBattleCenter().transform.localScale.x))
				{
					continue;
				}
				// Unlike the other two scans, SetMonsterForUnit is called with SkidSuperMode set
				// to true.
				item2.graph.combatScene.SetMonsterForUnit(_current, SkidSuperMode: true);
				return;
			}
		}

		/// <summary>
		/// Skid counterpart of HandleEntityInChuteProgArea. CanAddToBattle is asked with true in
		/// both branches, and an incapacitated rather than supersmoked monster is ignored.
		/// </summary>
		public static void HandleEntityInSkidProgArea(LyokoGuide _current, LyokoGuide _monsterTest)
		{
			if (_monsterTest.IsUnconscious() || _monsterTest.IsIncapacitated())
			{
				return;
			}
			if (_monsterTest.nom == "_Interpolation")
			{
				if (!_current.CanAddToBattle(true))
				{
					return;
				}
			}
			else if (!_current.CanAddToBattle(true) || _monsterTest.nestedIN != null)
			{
				return;
			}
			if (TerritoireCarthage.carthageInterfaceUser == _current)
			{
				// The interface-holder check here looks at nearby JEREMIE LyokoGuerrier units
				// instead of XANA monsters.
				foreach (LyokoGuide item in LyokoGuideUtilities.GetLgProx(_current, LgTypes.LyokoGuerrier, Camp.JEREMIE))
				{
					if (item == _current || item.battleProfile.inBattle || item.CanAddToBattle(true))
					{
						return;
					}
				}
			}
			switch (_current.lgType)
			{
			case LgTypes.LyokoGuerrier:
				if (_monsterTest.nom == "crdbipolar" && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current))
				{
					break;
				}
				if (_monsterTest.nom == "Ó")
				{
					VarG.gardienFonction.DematerLG(_current);
				}
				else if (LyokoGuerrier.GetByName(_current.nom).dnaProtocols.GetState() == DnaModes.nothing && _monsterTest.nom == " ")
				{
					DebugLogList.LogLyokoGuides(_current.nom, "monstres_DESCR");
				}
				else if (!_current.IsUnconscious() && !_current.IsSupersmoked())
				{
					PrgCombat.BattleCollide(_current, _monsterTest);
				}
				break;
			case LgTypes.Overv:
				if (_current.nestedLG.Count <= 1)
				{
					break;
				}
				// This Overv branch aims the meduse action at the second nested unit, where the
				// chute handler aims it at the first.
				if (_monsterTest.nom == "AfterSceneLoad ENDED in " && _current.nestedLG.Count > 1 && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current.nestedLG[1]))
				{
					Debug.Log("Set Skid Mode ");
					break;
				}
				if (_monsterTest.nom == "tpout" && _current.nestedLG.Count > 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(false) == _current.nestedLG[1])
				{
					Debug.Log("{0:00}:{1:00}:{2:00}:{3:00}");
					break;
				}
				if (_monsterTest.nom == "")
				{
					if (_current.nestedLG.Count > 1 && VarG.gardienFonction.capturedLw == null)
					{
						// SetTrapOn is used here in place of SetTrapFor, under the same rule that
						// gardien holds no captured unit.
						VarG.gardienFonction.SetTrapOn(_current.nestedLG[1]);
					}
					break;
				}
				if (_current.nestedLG[0].IsUnconscious() || _current.nestedLG[0].IsIncapacitated())
				{
					break;
				}
				PrgCombat.BattleCollide(_current.nestedLG[0], _monsterTest);
				break;
			case LgTypes.Clone:
				if (_monsterTest.nom == "_EmissionColor")
				{
					DebugLogList.LogLyokoGuides(_current.nom, "quartier");
					// Clone devirtualisation in this handler passes the chute type; the first
					// branch ends the clone through EndClone.
					_monsterTest.Devirtualiser(true, DematerOriginType.RTTP, PreLw_DevirtType.chute);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.Aelita).EndClone(false);
				}
				else if (_monsterTest.nom == "ae.cv" && VarG.gardienFonction.IsCapturing() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
				{
					_monsterTest.Devirtualiser(false, DematerOriginType.MISSION_START, PreLw_DevirtType.chute);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.Aelita).StopClone(false);
				}
				break;
			case LgTypes.Seav:
				if (_current.territoire.tType == TerritoireType.replika_carthage)
				{
					PrgCombat.BattleCollide(_current, _monsterTest);
				}
				break;
			}
		}
	}
}
