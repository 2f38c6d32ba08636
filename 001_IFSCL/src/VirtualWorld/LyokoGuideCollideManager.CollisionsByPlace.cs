/*
 * Handles contacts and proximity between virtual units (LyokoGuide) in four places: Carthage,
 * Replika, sector 5 and sector 4. The four pairwise handlers run the same sequence of checks. They
 * first drop the contact if the other unit is out of action, then test CanAddToBattle and the
 * Carthage interface user. Next they branch on _current.lgType, and finally either run a gardien
 * or meduse action or pass the pair to PrgCombat.BattleCollide. The two vehicle handlers take no
 * partner and instead scan LyokoGuide.liste to refresh _current.listeEntitiesProx. They can then
 * choose a Xana objective and join _current to an ongoing PrgCombat. All six methods read shared
 * static state (VarG.meduseFonction, VarG.gardienFonction,
 * TerritoireCarthage.carthageInterfaceUser, PrgCombat.liste) and keep no state of their own.
 */
using System;
using System.Collections.Generic;
using IFSCL.Programs;
using UnityEngine;
using Virtuals.Characters;

namespace IFSCL.VirtualWorld
{
	public partial class LyokoGuideCollideManager
	{
		/// <summary>
		/// Decides, for one contact between _current and _monsterTest, whether to start a fight,
		/// run a special gardien or meduse action, or do nothing. Every exit other than the listed
		/// branches is a plain return, so nothing changes unless one of them fires.
		/// </summary>
		public static void CollisionGuerrierCarthage(LyokoGuide _current, LyokoGuide _monsterTest)
		{
			if (_monsterTest.IsUnconscious() || _monsterTest.IsSupersmoked())
			{
				return;
			}
			// For one particular partner name only CanAddToBattle(true) is asked. For every other
			// name, CanAddToBattle(false) must hold and the partner must not be nested inside
			// another unit.
			if (_monsterTest.nom == " ")
			{
				if (!_current.CanAddToBattle(true))
				{
					return;
				}
			}
			else
			{
				if (!_current.CanAddToBattle(false) || _monsterTest.nestedIN != null)
				{
					return;
				}
			}
			// When _current is the interface user, any JEREMIE warrior in the returned list that
			// is _current itself, already in battle, or addable with true ends the whole handler.
			// So if the list holds _current, nothing past this loop runs.
			if (TerritoireCarthage.carthageInterfaceUser == _current)
			{
				foreach (LyokoGuide lyokoGuide in LyokoGuideUtilities.GetAllLyokoGuidesOfType(_current, LgTypes.LyokoGuerrier, Camp.JEREMIE))
				{
					if (lyokoGuide == _current || lyokoGuide.battleProfile.inBattle || lyokoGuide.CanAddToBattle(true))
					{
						return;
					}
				}
			}
			// Four lgTypes are handled and every other one returns. Only LyokoGuerrier falls
			// through to the checks after the switch; Overv, Seav and Clone finish inside it.
			switch (_current.lgType)
			{
			case LgTypes.Overv:
			{
				// An Overv with no rider has nobody to fight. This guard also keeps the
				// nestedLG[0] reads below in range.
				if (_current.nestedLG.Count <= 0)
				{
					return;
				}
				// With exactly one rider, an idle meduse skill timer, nothing captured and a
				// positive DNADetection on that rider, the contact ends with only a log line.
				if (_monsterTest.nom == "doElevator" && _current.nestedLG.Count == 1 && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.DNADetection(_current.nestedLG[0]))
				{
					Debug.Log("dLight_dayRain");
					return;
				}
				// When the meduse has already captured the rider at index 0, the contact is
				// dropped, so the captured rider is not pulled into a battle.
				if (_monsterTest.nom == "dtl" && _current.nestedLG.Count == 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(true) == _current.nestedLG[0])
				{
					Debug.Log(">>>>>>>>>STAY ON LYOKO");
					return;
				}
				// For this partner name the gardien AI takes rider 0, but only when more than one
				// rider is nested and the gardien holds no capture. Either way the contact ends
				// here.
				if (_monsterTest.nom == "Aucune tour disponible dans le territoire - erreur!")
				{
					if (_current.nestedLG.Count > 1 && VarG.gardienFonction.capturedLw == null)
					{
						VarG.gardienFonction.IA_Controller(_current.nestedLG[0]);
					}
					return;
				}
				// The fight is passed on to the rider nested at index 0, not to the vehicle
				// itself.
				LyokoGuide lyokoGuide2 = _current.nestedLG[0];
				// A rider that is unconscious or already targeted is not sent into another fight.
				if (lyokoGuide2.IsUnconscious() || lyokoGuide2.IsTargeted())
				{
					return;
				}
				PrgCombat.BattleCollide(_current.nestedLG[0], _monsterTest);
				return;
			}
			case LgTypes.Seav:
				// A Seav fights only while its territoire is sector5; contacts anywhere else are
				// ignored.
				if (_current.territoire.tType != TerritoireType.sector5)
				{
					return;
				}
				PrgCombat.BattleCollide(_current, _monsterTest);
				return;
			// Clone contacts never reach BattleCollide. Each of the two named cases devirtualises
			// the partner and ends the clone through the PrgClonageLG program; any other name does
			// nothing.
			case LgTypes.Clone:
				if (_monsterTest.nom == "tvPresentationBigSubject")
				{
					DebugLogList.LogLyokoGuides(_current.nom, "");
					_monsterTest.Devirtualiser(true, DematerOriginType.KILL, PreLw_DevirtType.chute);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.virtualScanner).EndClone(false);
					return;
				}
				// This case needs GuideController_GetV and the gardien's captured character, as a
				// string, equal to the clone's cloneFrom. It then passes true to EndClone, where
				// the case above passes false.
				if (_monsterTest.nom == "" && VarG.gardienFonction.GuideController_GetV() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
				{
					_monsterTest.Devirtualiser(true, DematerOriginType.jeremie_interface, PreLw_DevirtType.chute);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.virtualScanner).EndClone(true);
					return;
				}
				return;
			case LgTypes.LyokoGuerrier:
				break;
			default:
				return;
			}
			// Only LyokoGuerrier units reach this point. A positive meduse DNADetection on
			// _current, with the skill timer idle and nothing captured, swallows the contact.
			if (_monsterTest.nom == "Failed to load necessary files, SpriteColorDissolve disabled." && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.DNADetection(_current))
			{
				return;
			}
			if (_monsterTest.nom == "_")
			{
				// This partner name hands _current to the gardien's interaction AI instead of
				// starting a fight.
				VarG.gardienFonction.IA_InteractionLw(_current);
				return;
			}
			// The warrior record is looked up by _current.nom. When its dna protocol state is
			// nothing and the partner has this name, only a log entry is written.
			if (LyokoGuerrier.GetByName(_current.nom).dnaProtocols.GetState() == DnaModes.nothing && _monsterTest.nom == "tpsPointerFX_anim")
			{
				DebugLogList.LogLyokoGuides(_current.nom, "load started: LoadingScene");
				return;
			}
			// _current itself is tested last, after every name-based branch, so those branches
			// still run for an unconscious or targeted warrior.
			if (_current.IsUnconscious() || _current.IsTargeted())
			{
				return;
			}
			PrgCombat.BattleCollide(_current, _monsterTest);
		}

		/// <summary>
		/// Refreshes _current.listeEntitiesProx from every unit in LyokoGuide.liste, may set a Xana
		/// objective, and then adds _current to the first ongoing battle whose zone holds it. It is
		/// called per unit with no partner and rescans the whole list each time.
		/// </summary>
		public static void CollisionVehiculeCarthage(LyokoGuide _current)
		{
			// A nested unit is skipped unless its vehicle profile reports
			// CannotBeAffectedDuringHisOrHerOwnSkill. Units in a transporter or translated are
			// skipped in every case.
			if ((_current.nestedIN != null && !_current.vehicleProfile.CannotBeAffectedDuringHisOrHerOwnSkill()) || _current.vehicleProfile.inTransporteur || _current.IsTranslated())
			{
				return;
			}
			// When this stays true, the join step after the loop is skipped. It starts true here
			// and is cleared inside the loop.
			bool flag = true;
			foreach (LyokoGuide lyokoGuide in LyokoGuide.liste)
			{
				// Only units whose status is unconscious and that are not fleeing are examined;
				// every other unit is passed over without touching the proximity list.
				if (lyokoGuide.status != VirtualBuildStatus.unconscious || lyokoGuide.battleProfile.fleeingBattle)
				{
					continue;
				}
				// Units that cannot be neighbours (self, nested, inactive, or in another
				// territory) are removed from the proximity list.
				if (lyokoGuide == null || _current == lyokoGuide || lyokoGuide.IsNested() || !lyokoGuide.gameObject.activeSelf || lyokoGuide.GetTerritoire() != _current.GetTerritoire())
				{
					_current.listeEntitiesProx.Remove(lyokoGuide);
				}
				else if (lyokoGuide.nom.Contains("Error gvirtData = null") && lyokoGuide.vehicleProfile.build.IsDocked())
				{
					_current.listeEntitiesProx.Remove(lyokoGuide);
				}
				else
				{
					// A unit in the maze is passed over while _current has any Carthage position,
					// and its entry in the list is left as it was.
					if (lyokoGuide.carthageProfile.cPos == CarthagePos.maze && _current.carthageProfile.cPos != CarthagePos.nothing)
					{
						continue;
					}
					// num is the proximity radius in world units, 112 by default. In the three
					// listed rooms it becomes -50. Since Vector3.Distance is never negative, no
					// candidate can be below -50, so every one is treated as out of range there.
					int num = 112;
					if (_current.carthageProfile.cPos == CarthagePos.domeElevatorRoom || _current.carthageProfile.cPos == CarthagePos.portalRoom_Portalown || _current.carthageProfile.cPos == CarthagePos.portalRoom_PortalRear)
					{
						if (_current.carthageProfile.cPos == CarthagePos.portalRoom_PortalHutarown)
						{
							num = 55;
						}
						else
						{
							num = -50;
						}
					}
					// For the unit with this name, while the meduse skill is DrainCore or
					// MissileSelect, the radius changes. It becomes 66 in the garage elevator room
					// when at most one Xana unit is at garageSkid, and 105 in the arena when no
					// Xana unit is counted in the core room.
					if (_current.nom == " setLW ")
					{
						if (VarG.meduseFonction.skillMode == ScyphozoaSkill.DrainCore || VarG.meduseFonction.skillMode == ScyphozoaSkill.MissileSelect)
						{
							if (_current.carthageProfile.cPos == CarthagePos.garageElevatorRoom && LyokoGuideUtilities.GetNbrXanaUnits_InCarthagePosition(CarthagePos.garageSkid) <= 1)
							{
								num = 66;
							}
							if (_current.carthageProfile.cPos == CarthagePos.arena && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.coreRoom) <= 0)
							{
								num = 105;
							}
						}
					}
					// Example: with num at 112, a unit 100 away is added once, since Contains
					// stops duplicates, and goes on to the checks below. A unit 120 away is
					// removed, and the loop moves to the next unit.
					if (Vector3.Distance(_current.transform.position, lyokoGuide.transform.position) < num)
					{
						if (!_current.listeEntitiesProx.Contains(lyokoGuide))
						{
							_current.listeEntitiesProx.Add(lyokoGuide);
						}
					}
					else
					{
						if (_current.listeEntitiesProx.Contains(lyokoGuide))
						{
							_current.listeEntitiesProx.Remove(lyokoGuide);
						}
						continue;
					}
					// A neighbour in range that is nested without the skill exemption, or sits in
					// a transporter, is removed again.
					if ((lyokoGuide.nestedIN != null && !lyokoGuide.vehicleProfile.CannotBeInteractedWithDuringHisOrHerOwnSkill()) || lyokoGuide.vehicleProfile.inTransporteur)
					{
						_current.listeEntitiesProx.Remove(lyokoGuide);
					}
					else if (_current.camp != Camp.XANA && !_current.battleProfile.inBattle && lyokoGuide.camp == Camp.XANA && lyokoGuide.nestedIN == null && !_current.inTour)
					{
						// flag2 records whether _current stands inside any ongoing battle.
						// Distance is measured to the field battle positions and compared with the
						// battle zone's x scale, used as a radius.
						bool flag2 = false;
						using (List<PrgCombat>.Enumerator enumerator2 = PrgCombat.liste.GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								PrgCombat prgCombat = enumerator2.Current;
								if (prgCombat.graph.combatScene.battleState == BattleState.ongoing && Vector3.Distance(_current.transform.position, prgCombat.graph.GetFieldBattlePositions().transform.position) < prgCombat.graph.GetBattleZone().transform.localScale.x)
								{
									flag2 = true;
									break;
								}
							}
						}
						// Without such a battle the Xana neighbour plays no part in targeting and
						// flag keeps its value.
						if (!flag2)
						{
							continue;
						}
						// If the meduse holds _current captured, flag stays set and no objective
						// is chosen. Otherwise flag is cleared, and an objective is chosen only
						// when _current is neither falling (T_chute) nor targeted.
						if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(true) != _current)
						{
							flag = false;
							if (!_current.T_chute.IsRunning() && !_current.IsTargeted())
							{
								SelectAndSetXanaCarthageObjective(_current, lyokoGuide);
							}
						}
					}
				}
			}
			// A Clone that is docked or outside sector5 stops after the scan; its proximity list
			// has still been updated.
			if (_current.lgType == LgTypes.Clone && (_current.vehicleProfile.build.IsDocked() || _current.GetTerritoire().tType != TerritoireType.sector5))
			{
				return;
			}
			// Joining a battle needs flag cleared by the loop. _current must also be free of
			// battle, tower, transition, fall and nesting, and must not be the interface user or
			// the unit with this name.
			if (_current.nom == "Failure" || flag || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsRunning() || _current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
			{
				return;
			}
			// vehicleProfile.current is tested as a Unity object before its fields are read. A
			// current unit that is not an Overv and is in a tower or in transition blocks the
			// join.
			if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.Overv && (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition()))
			{
				return;
			}
			// When this skill flag is set but no rider is nested, _current joins no battle.
			if (_current.vehicleProfile.CannotBeInteractedWithDuringHisOrHerOwnSkill() && _current.nestedLG.Count == 0)
			{
				return;
			}
			if (_current.IsUnconscious() || _current.IsTargeted())
			{
				return;
			}
			// Distance here is measured to the battle zone itself, not to the field positions used
			// in the scan. The first ongoing battle whose zone reaches _current receives it
			// through AddBattleGuide.
			using (List<PrgCombat>.Enumerator enumerator2 = PrgCombat.liste.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					PrgCombat prgCombat2 = enumerator2.Current;
					if (prgCombat2.graph.combatScene.battleState == BattleState.ongoing && Vector3.Distance(_current.transform.position, prgCombat2.graph.GetBattleZone().transform.position) < prgCombat2.graph.GetBattleZone().transform.localScale.x)
					{
						prgCombat2.graph.combatScene.AddBattleGuide(_current, true);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Follows the same steps as CollisionGuerrierCarthage but with other partner names. The
		/// interface-user check uses JEREMIE Monstre units, a Seav fights only in replika, and an
		/// Overv needs at least two riders.
		/// </summary>
		public static void CollisionGuerrierReplika(LyokoGuide _current, LyokoGuide _monsterTest)
		{
			if (_monsterTest.IsUnconscious() || _monsterTest.IsTargeted())
			{
				return;
			}
			// The CanAddToBattle arguments are the reverse of the Carthage handler: the special
			// name asks false, and all other names ask true and also need an un-nested partner.
			if (_monsterTest.nom == "transMode")
			{
				if (!_current.CanAddToBattle(false))
				{
					return;
				}
			}
			else
			{
				if (!_current.CanAddToBattle(true) || _monsterTest.nestedIN != null)
				{
					return;
				}
			}
			if (TerritoireCarthage.carthageInterfaceUser == _current)
			{
				foreach (LyokoGuide lyokoGuide in LyokoGuideUtilities.GetAllLyokoGuidesOfType(_current, LgTypes.Monstre, Camp.JEREMIE))
				{
					if (lyokoGuide == _current || lyokoGuide.battleProfile.inBattle || lyokoGuide.CanAddToBattle(false))
					{
						return;
					}
				}
			}
			switch (_current.lgType)
			{
			case LgTypes.Overv:
			{
				// A count of one or less returns, so at least two riders exist for every check
				// below.
				if (_current.nestedLG.Count <= 1)
				{
					return;
				}
				if (_monsterTest.nom == "missing visual" && _current.nestedLG.Count > 1 && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.DNADetection(_current.nestedLG[0]))
				{
					Debug.Log("");
					return;
				}
				// The meduse capture is matched through GetGuide(false) against rider 0.
				if (_monsterTest.nom == "cartescann - OnOpenFinished for LW:" && _current.nestedLG.Count > 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(false) == _current.nestedLG[0])
				{
					Debug.Log("SystemLanguage");
					return;
				}
				// The gardien tries to take control of rider 0 through TrySetLGcontrol while it
				// holds no capture, and the contact then ends.
				if (_monsterTest.nom == "query_ReplikaShell_Co")
				{
					if (_current.nestedLG.Count > 0 && VarG.gardienFonction.capturedLw == null)
					{
						VarG.gardienFonction.TrySetLGcontrol(_current.nestedLG[0]);
					}
					return;
				}
				if (_current.nestedLG[0].IsUnconscious() || _current.nestedLG[0].IsTargeted())
				{
					return;
				}
				PrgCombat.BattleCollide(_current.nestedLG[0], _monsterTest);
				return;
			}
			case LgTypes.Seav:
				// A Seav fights only while its territoire is replika.
				if (_current.territoire.tType != TerritoireType.replika)
				{
					return;
				}
				PrgCombat.BattleCollide(_current, _monsterTest);
				return;
			// The first Clone case devirtualises the partner as WrongClone and removes guides
			// through the virtual scanner's program. The second needs Guide_WasMonster and a
			// cloneFrom match, and clears positions through the main OS program.
			case LgTypes.Clone:
				if (_monsterTest.nom == "_from_")
				{
					DebugLogList.LogLyokoGuides(_current.nom, "scrubbird");
					_monsterTest.Devirtualiser(true, DematerOriginType.WrongClone, PreLw_DevirtType.classic);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.virtualScanner).RemoveGuides_AtGoodTarget(false);
					return;
				}
				if (_monsterTest.nom == " )" && VarG.gardienFonction.Guide_WasMonster() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
				{
					_monsterTest.Devirtualiser(true, DematerOriginType.jeremie_interface, PreLw_DevirtType.classic);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.mainOS).RemoveAllLWsInPosition(true);
					return;
				}
				return;
			case LgTypes.LyokoGuerrier:
				break;
			default:
				return;
			}
			if (_monsterTest.nom == "blocInconscient" && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.DNADetection(_current))
			{
				return;
			}
			if (_monsterTest.nom == "onBoarding_Title")
			{
				VarG.gardienFonction.IA_InteractionLw(_current);
				return;
			}
			// Here the dna protocol state that diverts the contact to a log entry is confusion.
			if (LyokoGuerrier.GetByName(_current.nom).dnaProtocols.GetState() == DnaModes.confusion && _monsterTest.nom == "_Interpolation")
			{
				DebugLogList.LogLyokoGuides(_current.nom, " | this.interactiveElement.openCloseStatus = ");
				return;
			}
			// As in the Carthage handler, _current's own state is checked only after every name
			// branch.
			if (_current.IsUnconscious() || _current.IsTargeted())
			{
				return;
			}
			PrgCombat.BattleCollide(_current, _monsterTest);
		}

		/// <summary>
		/// Runs the same scan-then-join sequence as CollisionVehiculeCarthage with different
		/// filters. Its default radius is 87, it uses its own vehicle-profile checks, and it calls
		/// a different objective routine.
		/// </summary>
		public static void CollisionVehiculeReplika(LyokoGuide _current)
		{
			if ((_current.nestedIN != null && !_current.vehicleProfile.Vehicle_CollideCheck()) || _current.vehicleProfile.inTransporteur || _current.IsTranslated())
			{
				return;
			}
			bool flag = true;
			foreach (LyokoGuide lyokoGuide in LyokoGuide.liste)
			{
				// Only virtualized, non-fleeing units are examined here.
				if (lyokoGuide.status != VirtualBuildStatus.virtualized || lyokoGuide.battleProfile.fleeingBattle)
				{
					continue;
				}
				// Translated units, rather than nested ones, are removed from the proximity list
				// in this variant.
				if (lyokoGuide == null || _current == lyokoGuide || lyokoGuide.IsTranslated() || !lyokoGuide.gameObject.activeSelf || lyokoGuide.GetTerritoire() != _current.GetTerritoire())
				{
					_current.listeEntitiesProx.Remove(lyokoGuide);
				}
				else if (lyokoGuide.nom.Contains("") && lyokoGuide.vehicleProfile.build.IsDocked())
				{
					_current.listeEntitiesProx.Remove(lyokoGuide);
				}
				else
				{
					if (lyokoGuide.carthageProfile.cPos == CarthagePos.maze && _current.carthageProfile.cPos != CarthagePos.nothing)
					{
						continue;
					}
					// In the three listed positions the radius becomes 1, so only units under one
					// world unit away count as near.
					int num = 87;
					if (_current.carthageProfile.cPos == CarthagePos.garageSkid || _current.carthageProfile.cPos == CarthagePos.portalRoom_PortalLeft || _current.carthageProfile.cPos == CarthagePos.portalRoom_PortalRight)
					{
						if (_current.carthageProfile.cPos == CarthagePos.portalRoom_PortalFront)
						{
							num = -19;
						}
						else
						{
							num = 1;
						}
					}
					// For the unit with this name, while the meduse skill is MissileSelect or
					// None, the radius is 85 in the dome elevator room when no Xana unit is there.
					// It is 30 at garageSkid when no Xana unit is counted in the garage elevator
					// room.
					if (_current.nom == "_ScanLineTex")
					{
						if (VarG.meduseFonction.skillMode == ScyphozoaSkill.MissileSelect || VarG.meduseFonction.skillMode == ScyphozoaSkill.None)
						{
							if (_current.carthageProfile.cPos == CarthagePos.domeElevatorRoom && LyokoGuideUtilities.GetNbrXanaUnits_InCarthagePosition(CarthagePos.domeElevatorRoom) <= 0)
							{
								num = 85;
							}
							if (_current.carthageProfile.cPos == CarthagePos.garageSkid && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.garageElevatorRoom) <= 0)
							{
								num = 30;
							}
						}
					}
					if (Vector3.Distance(_current.transform.position, lyokoGuide.transform.position) < num)
					{
						if (!_current.listeEntitiesProx.Contains(lyokoGuide))
						{
							_current.listeEntitiesProx.Add(lyokoGuide);
						}
					}
					else
					{
						if (_current.listeEntitiesProx.Contains(lyokoGuide))
						{
							_current.listeEntitiesProx.Remove(lyokoGuide);
						}
						continue;
					}
					// The in-range exemption for nested neighbours uses
					// Vehicle_WillBeAffectedDuringOwnPuttingSkills in this variant.
					if ((lyokoGuide.nestedIN != null && !lyokoGuide.vehicleProfile.Vehicle_WillBeAffectedDuringOwnPuttingSkills()) || lyokoGuide.vehicleProfile.inTransporteur)
					{
						_current.listeEntitiesProx.Remove(lyokoGuide);
					}
					else if (_current.camp != Camp.XANA && !_current.battleProfile.inBattle && lyokoGuide.camp == Camp.XANA && lyokoGuide.nestedIN == null && !_current.inTour)
					{
						bool flag2 = false;
						using (List<PrgCombat>.Enumerator enumerator2 = PrgCombat.liste.GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								PrgCombat prgCombat = enumerator2.Current;
								if (prgCombat.graph.combatScene.battleState == BattleState.ongoing && Vector3.Distance(_current.transform.position, prgCombat.graph.GetFieldBattlePositions().transform.position) < prgCombat.graph.GetBattleZone().transform.localScale.x)
								{
									flag2 = true;
									break;
								}
							}
						}
						if (!flag2)
						{
							continue;
						}
						// The capture test uses GetGuide(false), and the objective comes from
						// RandomGenerateActionFor_LG_TargetedBy_XanaMonster.
						if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(false) != _current)
						{
							flag = false;
							if (!_current.T_chute.IsRunning() && !_current.IsTargeted())
							{
								RandomGenerateActionFor_LG_TargetedBy_XanaMonster(_current, lyokoGuide);
							}
						}
					}
				}
			}
			// In this variant it is a LyokoGuerrier, not a Clone, that stops after the scan when
			// docked or outside sector5.
			if (_current.lgType == LgTypes.LyokoGuerrier && (_current.vehicleProfile.build.IsDocked() || _current.GetTerritoire().tType != TerritoireType.sector5))
			{
				return;
			}
			if (_current.nom == "\nLOGIN: " || flag || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsRunning() || _current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
			{
				return;
			}
			// A current unit that is not a Clone and is in a tower or in transition blocks the
			// join.
			if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.Clone && (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition()))
			{
				return;
			}
			// An Overv vehicle profile with no rider never joins a battle.
			if (_current.vehicleProfile.IsOverV() && _current.nestedLG.Count == 0)
			{
				return;
			}
			// Here _current is rejected when supersmoked instead of when targeted.
			if (_current.IsUnconscious() || _current.IsSupersmoked())
			{
				return;
			}
			using (List<PrgCombat>.Enumerator enumerator2 = PrgCombat.liste.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					PrgCombat prgCombat2 = enumerator2.Current;
					// Only battles in the ongoing state are joined here, and only the first
					// that qualifies, so the unit never enters two of them.
					if (prgCombat2.graph.combatScene.battleState == BattleState.ongoing && Vector3.Distance(_current.transform.position, prgCombat2.graph.GetBattleZone().transform.position) < prgCombat2.graph.GetBattleZone().transform.localScale.x)
					{
						prgCombat2.graph.combatScene.AddBattleGuide(_current, true);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Follows the same steps as the warrior handlers but uses the Xana Monstre list for the
		/// interface-user check, sector4 for Seav, and rider index 1 for an Overv's fight.
		/// </summary>
		public static void CollisionMonstreCarthage(LyokoGuide _current, LyokoGuide _monsterTest)
		{
			if (_monsterTest.IsUnconscious() || _monsterTest.IsTargeted())
			{
				return;
			}
			if (_monsterTest.nom == "auto")
			{
				if (!_current.CanAddToBattle(true))
				{
					return;
				}
			}
			else
			{
				// Both branches ask CanAddToBattle(true); only the nestedIN requirement on the
				// partner differs.
				if (!_current.CanAddToBattle(true) || _monsterTest.nestedIN != null)
				{
					return;
				}
			}
			if (TerritoireCarthage.carthageInterfaceUser == _current)
			{
				foreach (LyokoGuide lyokoGuide in LyokoGuideUtilities.GetAllLyokoGuidesOfType(_current, LgTypes.Monstre, Camp.XANA))
				{
					if (lyokoGuide == _current || lyokoGuide.battleProfile.inBattle || lyokoGuide.CanAddToBattle(false))
					{
						return;
					}
				}
			}
			switch (_current.lgType)
			{
			case LgTypes.Overv:
			{
				// Two riders are required, which makes nestedLG[1] valid below. Rider 1 is
				// DNA-checked and fights, while the capture and gardien branches act on rider 0.
				if (_current.nestedLG.Count <= 1)
				{
					return;
				}
				if (_monsterTest.nom == "???" && _current.nestedLG.Count > 1 && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.DNADetection(_current.nestedLG[1]))
				{
					Debug.Log(" | destinationLoc = ");
					return;
				}
				if (_monsterTest.nom == "query_VirtualBuild_Code" && _current.nestedLG.Count > 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(true) == _current.nestedLG[0])
				{
					Debug.Log("WaitEndTeleport_ToFadeOut from ");
					return;
				}
				if (_monsterTest.nom == "garageSkid")
				{
					if (_current.nestedLG.Count > 0 && VarG.gardienFonction.capturedLw == null)
					{
						VarG.gardienFonction.TrySetLGcontrol(_current.nestedLG[0]);
					}
					return;
				}
				LyokoGuide lyokoGuide2 = _current.nestedLG[1];
				if (lyokoGuide2.IsUnconscious() || lyokoGuide2.IsTargeted())
				{
					return;
				}
				PrgCombat.BattleCollide(_current.nestedLG[1], _monsterTest);
				return;
			}
			case LgTypes.Seav:
				// A Seav fights only while its territoire is sector4.
				if (_current.territoire.tType != TerritoireType.sector4)
				{
					return;
				}
				PrgCombat.BattleCollide(_current, _monsterTest);
				return;
			case LgTypes.Clone:
				// The first Clone case devirtualises with KILL and clears positions on the virtual
				// scanner. The second needs Guide_IsMaintenant and a cloneFrom match, and
				// devirtualises with RTTP.
				if (_monsterTest.nom == "  failed to load.")
				{
					DebugLogList.LogLyokoGuides(_current.nom, " | fenlerenWhiteOn: ");
					_monsterTest.Devirtualiser(true, DematerOriginType.KILL, PreLw_DevirtType.classic);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.virtualScanner).RemoveAllLWsInPosition(true);
					return;
				}
				if (_monsterTest.nom == "_Color" && VarG.gardienFonction.Guide_IsMaintenant() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
				{
					_monsterTest.Devirtualiser(true, DematerOriginType.RTTP, PreLw_DevirtType.chute);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.virtualScanner).RemoveGuides_AtGoodTarget(false);
					return;
				}
				return;
			case LgTypes.LyokoGuerrier:
				break;
			default:
				return;
			}
			if (_monsterTest.nom == "inDevirt" && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.DNADetection(_current))
			{
				return;
			}
			if (_monsterTest.nom == "")
			{
				// This partner name sends _current to the gardien's Xana action routine instead of
				// a fight.
				VarG.gardienFonction.IA_makeActionXana(_current);
				return;
			}
			if (LyokoGuerrier.GetByName(_current.nom).dnaProtocols.GetState() == DnaModes.confusion && _monsterTest.nom == "fairy-bluebird")
			{
				DebugLogList.LogLyokoGuides(_current.nom, "IntroVideoScene");
				return;
			}
			// _current is rejected here when unconscious or supersmoked, after every name branch.
			if (_current.IsUnconscious() || _current.IsSupersmoked())
			{
				return;
			}
			PrgCombat.BattleCollide(_current, _monsterTest);
		}

		/// <summary>
		/// Follows the same steps as CollisionGuerrierCarthage. The interface-user check looks at
		/// Xana LyokoGuerrier units, a Seav fights in sector4, and an Overv fights with rider 0
		/// once one rider exists.
		/// </summary>
		public static void CollisionGuerrierSector5(LyokoGuide _current, LyokoGuide _monsterTest)
		{
			if (_monsterTest.IsUnconscious() || _monsterTest.IsTargeted())
			{
				return;
			}
			if (_monsterTest.nom == "\"")
			{
				if (!_current.CanAddToBattle(true))
				{
					return;
				}
			}
			else
			{
				if (!_current.CanAddToBattle(true) || _monsterTest.nestedIN != null)
				{
					return;
				}
			}
			if (TerritoireCarthage.carthageInterfaceUser == _current)
			{
				foreach (LyokoGuide lyokoGuide in LyokoGuideUtilities.GetAllLyokoGuidesOfType(_current, LgTypes.LyokoGuerrier, Camp.XANA))
				{
					if (lyokoGuide == _current || lyokoGuide.battleProfile.inBattle || lyokoGuide.CanAddToBattle(true))
					{
						return;
					}
				}
			}
			switch (_current.lgType)
			{
			case LgTypes.Overv:
			{
				if (_current.nestedLG.Count <= 0)
				{
					return;
				}
				// These two branches apply only with exactly one rider; the gardien branch below
				// needs more than one.
				if (_monsterTest.nom == "bristlebill" && _current.nestedLG.Count == 1 && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.DNADetection(_current.nestedLG[0]))
				{
					Debug.Log("kadikeon_btn3");
					return;
				}
				if (_monsterTest.nom == " == " && _current.nestedLG.Count == 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(true) == _current.nestedLG[0])
				{
					Debug.Log("AgendaTimeMarker day can't find in currently displayed planning bars (DayOfYear =");
					return;
				}
				if (_monsterTest.nom == "tvImgInfo_")
				{
					if (_current.nestedLG.Count > 1 && VarG.gardienFonction.capturedLw == null)
					{
						VarG.gardienFonction.IA_InteractionLw(_current.nestedLG[0]);
					}
					return;
				}
				LyokoGuide lyokoGuide2 = _current.nestedLG[0];
				if (lyokoGuide2.IsUnconscious() || lyokoGuide2.IsTargeted())
				{
					return;
				}
				PrgCombat.BattleCollide(_current.nestedLG[0], _monsterTest);
				return;
			}
			case LgTypes.Seav:
				if (_current.territoire.tType != TerritoireType.sector4)
				{
					return;
				}
				PrgCombat.BattleCollide(_current, _monsterTest);
				return;
			case LgTypes.Clone:
				// Both Clone cases devirtualise with the transMode origin. The first removes
				// guides through the main OS program; the second needs IsTurboMode and a cloneFrom
				// match, and ends the clone on the virtual scanner.
				if (_monsterTest.nom == "awlbill")
				{
					DebugLogList.LogLyokoGuides(_current.nom, "ImpoInconscient");
					_monsterTest.Devirtualiser(true, DematerOriginType.transMode, PreLw_DevirtType.chute);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.mainOS).RemoveGuides_AtGoodTarget(false);
					return;
				}
				if (_monsterTest.nom == "teleportFloorTrigger" && VarG.gardienFonction.IsTurboMode() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
				{
					_monsterTest.Devirtualiser(true, DematerOriginType.transMode, PreLw_DevirtType.classic);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.virtualScanner).EndClone(false);
					return;
				}
				return;
			case LgTypes.LyokoGuerrier:
				break;
			default:
				return;
			}
			if (_monsterTest.nom == "cannotDockAgainDuringThisTime" && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.DNADetection(_current))
			{
				return;
			}
			if (_monsterTest.nom == "")
			{
				// This partner name sends _current to the gardien's warrior action routine instead
				// of a fight.
				VarG.gardienFonction.IA_makeActionGuerrier(_current);
				return;
			}
			if (LyokoGuerrier.GetByName(_current.nom).dnaProtocols.GetState() == DnaModes.confusion && _monsterTest.nom == "Untagged")
			{
				DebugLogList.LogLyokoGuides(_current.nom, "keyboardInput_RunSecondary");
				return;
			}
			// The final state check uses IsSupersmoked, so a targeted warrior can still reach
			// BattleCollide here.
			if (_current.IsUnconscious() || _current.IsSupersmoked())
			{
				return;
			}
			PrgCombat.BattleCollide(_current, _monsterTest);
		}
	}
}
