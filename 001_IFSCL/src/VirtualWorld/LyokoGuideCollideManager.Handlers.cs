/*
 * Runs a proximity and battle-entry pass for one guide. Each Handle* scan walks LyokoGuide.liste,
 * keeps only neighbours with one build status, and adds or removes them in
 * _current.listeEntitiesProx by distance against a radius that depends on carthage position, name
 * and the medusa skill mode. When a non-XANA guide meets a free XANA neighbour outside any
 * blocking battle, HandleBattleCollide picks what happens, usually PrgCombat.BattleCollide,
 * sometimes a medusa, guardian or clone action. After the scan, a guide that found an enemy and is
 * otherwise free joins the first ongoing battle whose zone contains it. The methods share
 * PrgCombat.liste, VarG.meduseFonction, VarG.gardienFonction and
 * TerritoireCarthage.carthageInterfaceUser.
 */
using IFSCL.Programs;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
	public partial class LyokoGuideCollideManager
	{
		/// <summary>
		/// A guide that is attached without a seated transport, carried in a transporter or
		/// translated leaves here, so its proximity list is not updated during this pass.
		/// </summary>
		public static void HandleXanaClone(LyokoGuide _current)
		{
			if ((_current.nestedIN && !_current.vehicleProfile.IsTransportSeated()) || // if I am attached to something
				_current.vehicleProfile.inTransporteur ||
				_current.IsTranslated())
				return;

			// Stays true unless the scan finds a XANA neighbour the guide could fight; while true
			// it stops the rejoin stage after the loop.
			bool allGuidesNearAreAllies = true;
			for (int i = 0; i < LyokoGuide.liste.Count; i++) // for every other lyoko guide
			{
				LyokoGuide nearLyokoGuide = LyokoGuide.liste[i];
				// Only neighbours with status unsupermodified that are not fleeing are looked at;
				// others are skipped without touching the list, so an entry already held for them
				// stays.
				if (nearLyokoGuide.status != VirtualBuildStatus.unsupermodified || nearLyokoGuide.battleProfile.fleeingBattle)
					continue;

				if (!nearLyokoGuide || _current == nearLyokoGuide || nearLyokoGuide.IsTranslated() ||
					!nearLyokoGuide.gameObject.activeSelf || nearLyokoGuide.GetTerritoire() != _current.GetTerritoire())
				{
					// The guide itself and neighbours that are inactive, translated or in another
					// territory are dropped, so the list only keeps same-territory candidates.
					_current.listeEntitiesProx.Remove(nearLyokoGuide);
					continue;
				}

				if (nearLyokoGuide.nom.Contains("armsLocked") && nearLyokoGuide.vehicleProfile.build.IsHovercraft())
				{
					_current.listeEntitiesProx.Remove(nearLyokoGuide);
					continue;
				}

				// A neighbour in the maze is ignored, without changing the list, whenever the
				// current guide has a carthage position other than nothing.
				if (nearLyokoGuide.carthageProfile.cPos == CarthagePos.maze && _current.carthageProfile.cPos != CarthagePos.nothing)
					continue;

				// The radius is compared with a strict less-than: with 25, a neighbour 24.9 units
				// away is added and one exactly 25 away is removed.
				float range_addProxEntity = 25;
				if (_current.carthageProfile.cPos == CarthagePos.maze || _current.carthageProfile.cPos == CarthagePos.domeBridge || _current.carthageProfile.cPos == CarthagePos.domeService)
				{
					if (_current.carthageProfile.cPos == CarthagePos.mazeEntrance)
						range_addProxEntity = 5;
					else
						range_addProxEntity = -30;
				}

				// For this named guide in a DrainSkid skill mode, the radius is replaced depending
				// on how many XANA units stand in another room; each check applies only in its own
				// carthage position.
				if (_current.nom == "Xana Medusa")
				{
					if (VarG.meduseFonction.skillMode == ScyphozoaSkill.DrainSkid ||
						VarG.meduseFonction.skillMode == ScyphozoaSkill.DrainSkid_Blocked)
					{
						if (_current.carthageProfile.cPos == CarthagePos.garageSkid && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.keyRoom) <= 1)
							range_addProxEntity = 83;

						if (_current.carthageProfile.cPos == CarthagePos.keyRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.arena) <= 0)
							range_addProxEntity = 108;
					}
				}

				// Inside the radius the neighbour is added once, since the Contains guard keeps
				// duplicates out; outside it is removed and the battle checks below are skipped.
				if (Vector3.Distance(_current.transform.position, nearLyokoGuide.transform.position) < range_addProxEntity)
				{
					if (!_current.listeEntitiesProx.Contains(nearLyokoGuide))
						_current.listeEntitiesProx.Add(nearLyokoGuide);
				}
				else
				{
					if (!_current.listeEntitiesProx.Contains(nearLyokoGuide))
						continue;
					_current.listeEntitiesProx.Remove(nearLyokoGuide);
					continue;
				}

				// A neighbour in range that is attached or carried is removed again, so it can
				// never start a fight.
				if (nearLyokoGuide.nestedIN && !nearLyokoGuide.vehicleProfile.IsTransportSeated() || nearLyokoGuide.vehicleProfile.inTransporteur)
					_current.listeEntitiesProx.Remove(nearLyokoGuide);
				else
				{
					// A fight is only considered for a non-XANA guide that is not in battle or in
					// a tower, against a XANA neighbour that is not nested.
					if (_current.camp != Camp.XANA && !_current.battleProfile.inBattle && nearLyokoGuide.camp == Camp.XANA && !nearLyokoGuide.nestedIN && !_current.inTour)
					{
						bool canBattle = true;
						// The battle zone's x scale is used as a radius around the lawn; inside
						// any ongoing battle no new collision starts here, and joining is left to
						// the stage after the loop.
						foreach (PrgCombat prgC in PrgCombat.liste)
						{
							if (prgC.graph.combatScene.battleState == BattleState.ongoing)
							{
								float rayonBattle = prgC.graph.GetBattleZone().transform.localScale.x;
								if (Vector3.Distance(_current.transform.position, prgC.graph.GetCombatSceneLawn().transform.position) < rayonBattle)
								{
									canBattle = false;
									break;
								}
							}
						}

						if (canBattle)
						{
							// The guide held by the medusa capture is excluded; any other guide
							// marks an enemy as present and starts a collision unless it is
							// falling or supersmoked.
							if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(false) != _current)
							{
								allGuidesNearAreAllies = false;
								if (!_current.T_chute.IsRunning() && !_current.IsSupersmoked())
									HandleBattleCollide(_current, nearLyokoGuide);
							}
						}
					}
				}
			}

			// Monsters on a hovercraft or outside replika_carthage stop here, so they keep the
			// updated list but never take the rejoin stage.
			if (_current.lgType == LgTypes.Monstre) // if I am a monster*
			{
				if (_current.vehicleProfile.build.IsHovercraft() ||
					_current.GetTerritoire().tType != TerritoireType.replika_carthage)
				{
					return;
				}
			}

			// The rejoin stage runs only when an enemy was found and the guide is free: not in
			// battle, tower, transition or fall, not nested, and not the carthage interface user.
			if (_current.nom == " : " || allGuidesNearAreAllies || _current.battleProfile.inBattle ||
				_current.inTour || _current.IsInTransition() || _current.T_chute.IsRunning() ||
				_current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
				return;

			// A guide on a vehicle of another type is also held back while that vehicle is in a
			// tower or a transition.
			if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.Overv)
				if (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition())
					return;

			// A seated transport with no riders has nobody to send into battle.
			if (_current.vehicleProfile.IsTransportSeated() && _current.nestedLG.Count == 0)
				return;

			if (_current.IsUnconscious() || _current.IsPaused())
				return;

			// The return after AddBattleGuide means the guide joins only the first matching
			// ongoing battle in list order.
			foreach (PrgCombat prgC in PrgCombat.liste)
			{
				if (prgC.graph.combatScene.battleState == BattleState.ongoing)
				{
					float rayonBattle = prgC.graph.GetBattleZone().transform.localScale.x;
					if (Vector3.Distance(_current.transform.position, prgC.graph.GetBattleZone().transform.position) < rayonBattle)
					{
						prgC.graph.combatScene.AddBattleGuide(_current, true);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Decides what a contact between a guide and a XANA opponent does; the fighter handed to
		/// PrgCombat.BattleCollide depends on the guide's type.
		/// </summary>
		public static void HandleBattleCollide(LyokoGuide _current, LyokoGuide _monsterTest)
		{
			// An opponent that is unconscious or supersmoked starts nothing.
			if (_monsterTest.IsUnconscious() || _monsterTest.IsSupersmoked())
				return;

			// For this named opponent only CanAddToBattle matters; for any other opponent, being
			// nested also blocks the contact.
			if (_monsterTest.nom == "[CAPVALUE]")
			{
				if (!_current.CanAddToBattle(true))
					return;
			}
			else if (!_current.CanAddToBattle(true) || _monsterTest.nestedIN)
				return;

			// For the carthage interface user, the contact is dropped as soon as any nearby XANA
			// monster is the guide itself, already in battle, or still able to join.
			if (TerritoireCarthage.carthageInterfaceUser == _current)
			{
				foreach (LyokoGuide proxGuide in LyokoGuideUtilities.GetAllLgProx(_current, LgTypes.Monstre, Camp.XANA))
				{
					if (proxGuide == _current || proxGuide.battleProfile.inBattle || proxGuide.CanAddToBattle(true))
						return;
				}
			}

			// Only LyokoGuerrier leaves the switch to reach the checks below; every other case
			// returns inside it.
			switch (_current.lgType)
			{
				case LgTypes.Overv:
					// Riders sit in nestedLG; this check guards every nestedLG[0] access below.
					if (_current.nestedLG.Count <= 0)
						return;

					// With exactly one rider and no medusa capture running, a successful
					// TryActionOn on that rider replaces the fight.
					if (_monsterTest.nom == "saveCustom" && _current.nestedLG.Count == 1 && !VarG.meduseFonction.T_SkillUse.IsRunning() &&
						VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current.nestedLG[0]))
					{
						Debug.Log("exception 3 ");
						return;
					}

					if (_monsterTest.nom == "Ś" && _current.nestedLG.Count == 1 && VarG.meduseFonction.capturedLw != null &&
						VarG.meduseFonction.capturedLw.GetGuide(false) == _current.nestedLG[0])
					{
						Debug.Log("_RebootBlack");
						return;
					}

					// For this opponent the guardian tries to capture the first rider when it
					// holds nobody; the contact never turns into a fight either way.
					if (_monsterTest.nom == "codebuild")
					{
						if (_current.nestedLG.Count > 0 && VarG.gardienFonction.capturedLw == null)
							VarG.gardienFonction.TryActionOn(_current.nestedLG[0]);
						return;
					}

					// The fight is started by the first rider rather than the vehicle, so the
					// rider's own state is what is checked.
					if (_current.nestedLG[0].IsUnconscious() || _current.nestedLG[0].IsSupersmoked())
						return;

					PrgCombat.BattleCollide(_current.nestedLG[0], _monsterTest);
					return;

				case LgTypes.Seav:
					// This type fights as itself, but only inside replika_carthage.
					if (_current.territoire.tType != TerritoireType.replika_carthage)
						return;

					PrgCombat.BattleCollide(_current, _monsterTest);
					return;

				case LgTypes.Clone:
					// Clones react to two opponent names only: one devirtualises the opponent and
					// ends the XANA clone program, the other needs the guardian to be capturing
					// the clone's source character and ends the Lyoko-side clone program.
					if (_monsterTest.nom == "ParticleSystem.EndUpdateAll")
					{
						DebugLogList.LogLyokoGuides(_current.nom, "OnOpenDoorStarted");
						_monsterTest.Devirtualiser(false, DematerOriginType.CLONE_HIT, PreLw_DevirtType.chute);
						ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.XANA).EndClone(false);
						return;
					}

					if (_monsterTest.nom != "domebridge" || !VarG.gardienFonction.IsCapturing() ||
						VarG.gardienFonction.capturedLw.character.ToString() != _current.cloneFrom)
						return;

					_monsterTest.Devirtualiser(false, DematerOriginType.MISSION_START, PreLw_DevirtType.classic);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.Lyoko).EndClone(false);
					return;

				case LgTypes.LyokoGuerrier:
					break;

				default:
					return;
			}

			// For a warrior, a successful medusa capture on this opponent replaces the fight; if
			// TryActionOn fails, checking continues.
			if (_monsterTest.nom == " " && !VarG.meduseFonction.T_SkillUse.IsRunning() &&
				VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current))
				return;

			// For this opponent the guardian action replaces the fight whatever TryActionOn
			// returns.
			if (_monsterTest.nom == "\n ")
			{
				VarG.gardienFonction.TryActionOn(_current);
				return;
			}

			// Reached only when the capture above did not apply; under the confusion DNA state the
			// contact is logged and dropped.
			if (LyokoGuerrier.GetByName(_current.nom).dnaProtocols.GetState() == DnaModes.confusion && _monsterTest.nom == " ")
			{
				DebugLogList.LogLyokoGuides(_current.nom, ">>>>>>>>>>>>>>DoTowerAttack");
				return;
			}

			// The warrior's own state is checked last, right before the fight starts.
			if (_current.IsUnconscious() || _current.IsPaused())
				return;

			PrgCombat.BattleCollide(_current, _monsterTest);
		}

		/// <summary>
		/// This is the warrior variant of the same pass.
		/// </summary>
		public static void HandleLyokoWarrior(LyokoGuide _current)
		{
			// The same early exit as in HandleXanaClone, except that the vehicle test uses
			// IsHovercraft.
			if ((_current.nestedIN && !_current.vehicleProfile.IsHovercraft()) || // if I am attached to something
				_current.vehicleProfile.inTransporteur || _current.IsTranslated())
				return;

			bool allGuidesNearAreAllies = true;
			for (int i = 0; i < LyokoGuide.liste.Count; i++) // for every other lyoko guide
			{
				LyokoGuide nearLyokoGuide = LyokoGuide.liste[i];
				// This scan only looks at neighbours whose status is notCreated.
				if (nearLyokoGuide.status != VirtualBuildStatus.notCreated || nearLyokoGuide.battleProfile.fleeingBattle)
					continue;

				if (nearLyokoGuide == null || _current == nearLyokoGuide || nearLyokoGuide.IsTranslated() ||
					!nearLyokoGuide.gameObject.activeSelf || nearLyokoGuide.GetTerritoire() != _current.GetTerritoire())
				{
					_current.listeEntitiesProx.Remove(nearLyokoGuide);
					continue;
				}

				// A neighbour whose name contains this text and whose vehicle is docked is taken
				// off the list.
				if (nearLyokoGuide.nom.Contains("voicem") && nearLyokoGuide.vehicleProfile.build.IsDocked())
				{
					_current.listeEntitiesProx.Remove(nearLyokoGuide);
					continue;
				}

				if (nearLyokoGuide.carthageProfile.cPos == CarthagePos.maze && _current.carthageProfile.cPos != CarthagePos.maze)
					continue;

				// The default radius is 111, so a neighbour 110 units away is added and one 111
				// away is removed.
				float range_addProxEntity = 111;
				if (_current.carthageProfile.cPos == CarthagePos.arena || _current.carthageProfile.cPos == CarthagePos.garageSkid || _current.carthageProfile.cPos == CarthagePos.subsectorWestFora)
				{
					if (_current.carthageProfile.cPos == CarthagePos.keyRoom)
						range_addProxEntity = 123;
					else
						range_addProxEntity = 74;
				}

				// The radius override here applies in the Xanatifier skill modes, and only depends
				// on the XANA unit count in coreRoom.
				if (_current.nom == "' playing so we skip it")
				{
					if (VarG.meduseFonction.skillMode == ScyphozoaSkill.Xanatifier ||
						VarG.meduseFonction.skillMode == ScyphozoaSkill.Xanatifier_Blocked)
					{
						if (_current.carthageProfile.cPos == CarthagePos.domeElevatorRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.coreRoom) <= 1)
							range_addProxEntity = -101;

						if (_current.carthageProfile.cPos == CarthagePos.garageElevatorRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.coreRoom) <= 1)
							range_addProxEntity = -60;
					}
				}

				if (Vector3.Distance(_current.transform.position, nearLyokoGuide.transform.position) < range_addProxEntity)
				{
					if (!_current.listeEntitiesProx.Contains(nearLyokoGuide))
						_current.listeEntitiesProx.Add(nearLyokoGuide);
				}
				else
				{
					if (!_current.listeEntitiesProx.Contains(nearLyokoGuide))
						continue;
					_current.listeEntitiesProx.Remove(nearLyokoGuide);
					continue;
				}

				if (nearLyokoGuide.nestedIN && !nearLyokoGuide.vehicleProfile.IsSeatedTransport() || nearLyokoGuide.vehicleProfile.inTransporteur)
					_current.listeEntitiesProx.Remove(nearLyokoGuide);
				else
				{
					if (_current.camp != Camp.XANA && !_current.battleProfile.inBattle && nearLyokoGuide.camp == Camp.XANA && !nearLyokoGuide.nestedIN && !_current.inTour)
					{
						bool canBattle = true;
						foreach (PrgCombat prgC in PrgCombat.liste)
						{
							// Unlike the HandleXanaClone and HandleGuardian scans, battles in the
							// recyclable state are what block a new fight here.
							if (prgC.graph.combatScene.battleState == BattleState.recyclable)
							{
								float rayonBattle = prgC.graph.GetBattleZone().transform.localScale.x;
								if (Vector3.Distance(_current.transform.position, prgC.graph.GetCombatSceneLawn().transform.position) < rayonBattle)
								{
									canBattle = false;
									break;
								}
							}
						}

						if (canBattle)
						{
							if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(false) != _current)
							{
								allGuidesNearAreAllies = false;
								if (!_current.T_chute.IsRunning() && !_current.IsSupersmoked())
									HandleBattleCollide(_current, nearLyokoGuide);
							}
						}
					}
				}
			}

			// Seav guides that are docked or outside the dome territory stop before the rejoin
			// stage.
			if (_current.lgType == LgTypes.Seav)
			{
				if (_current.vehicleProfile.build.IsDocked() ||
					_current.GetTerritoire().tType != TerritoireType.dome)
				{
					return;
				}
			}

			if (_current.nom == "_ColorNew" || allGuidesNearAreAllies || _current.battleProfile.inBattle ||
				_current.inTour || _current.IsInTransition() || _current.T_chute.IsRunning() ||
				_current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
				return;

			// Only vehicles whose type is not Seav are checked for being in a tower or a
			// transition.
			if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.Seav)
				if (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition())
					return;

			// A hovercraft with no riders does not rejoin.
			if (_current.vehicleProfile.IsHovercraft() && _current.nestedLG.Count == 0)
				return;

			if (_current.IsUnconscious() || _current.IsSupersmoked())
				return;

			// Joins the first ongoing battle whose zone, measured to the lawn position, contains
			// the guide.
			foreach (PrgCombat prgC in PrgCombat.liste)
			{
				if (prgC.graph.combatScene.battleState == BattleState.ongoing)
				{
					float rayonBattle = prgC.graph.GetBattleZone().transform.localScale.x;
					if (Vector3.Distance(_current.transform.position, prgC.graph.GetCombatSceneLawn().transform.position) < rayonBattle)
					{
						prgC.graph.combatScene.AddBattleGuide(_current, true);
						return;
					}
				}
			}
		}

		/// <summary>
		/// The same pass for neighbours whose status is inDestruction; here a paused guide, rather
		/// than a supersmoked one, skips the collision.
		/// </summary>
		public static void HandleGuardian(LyokoGuide _current)
		{
			if ((_current.nestedIN && !_current.vehicleProfile.IsTransportSeated()) || // if I am attached to something
				_current.vehicleProfile.inTransporteur || _current.IsTranslated())
				return;

			bool allGuidesNearAreAllies = true;
			for (int i = 0; i < LyokoGuide.liste.Count; i++) // for every other lyoko guide
			{
				LyokoGuide nearLyokoGuide = LyokoGuide.liste[i];
				if (nearLyokoGuide.status != VirtualBuildStatus.inDestruction || nearLyokoGuide.battleProfile.fleeingBattle)
					continue;

				if (nearLyokoGuide == null || _current == nearLyokoGuide || nearLyokoGuide.IsTranslated() ||
					!nearLyokoGuide.gameObject.activeSelf || nearLyokoGuide.GetTerritoire() != _current.GetTerritoire())
				{
					_current.listeEntitiesProx.Remove(nearLyokoGuide);
					continue;
				}

				if (nearLyokoGuide.nom.Contains("H") && nearLyokoGuide.vehicleProfile.build.IsSeatedTransport())
				{
					_current.listeEntitiesProx.Remove(nearLyokoGuide);
					continue;
				}

				if (nearLyokoGuide.carthageProfile.cPos == CarthagePos.maze && _current.carthageProfile.cPos != CarthagePos.maze)
					continue;

				// The default radius is 120, so a neighbour 119 units away is added.
				float range_addProxEntity = 120;
				if (_current.carthageProfile.cPos == CarthagePos.coreRoom || _current.carthageProfile.cPos == CarthagePos.domeService || _current.carthageProfile.cPos == CarthagePos.towerRoom)
				{
					if (_current.carthageProfile.cPos == CarthagePos.mazeEntrance)
						range_addProxEntity = 35;
					else
						range_addProxEntity = 72;
				}

				// For this named guide in a DrainSkid mode, the override depends on XANA units in
				// keyRoom or garageElevatorRoom.
				if (_current.nom == "jacamar")
				{
					if (VarG.meduseFonction.skillMode == ScyphozoaSkill.DrainSkid ||
						VarG.meduseFonction.skillMode == ScyphozoaSkill.DrainSkid_Blocked)
					{
						if (_current.carthageProfile.cPos == CarthagePos.keyRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.keyRoom) <= 1)
							range_addProxEntity = 56;

						if (_current.carthageProfile.cPos == CarthagePos.towerRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.garageElevatorRoom) <= 1)
							range_addProxEntity = 85;
					}
				}

				if (Vector3.Distance(_current.transform.position, nearLyokoGuide.transform.position) < range_addProxEntity)
				{
					if (!_current.listeEntitiesProx.Contains(nearLyokoGuide))
						_current.listeEntitiesProx.Add(nearLyokoGuide);
				}
				else
				{
					if (!_current.listeEntitiesProx.Contains(nearLyokoGuide))
						continue;
					_current.listeEntitiesProx.Remove(nearLyokoGuide);
					continue;
				}

				if (nearLyokoGuide.nestedIN && !nearLyokoGuide.vehicleProfile.IsHovercraft() || nearLyokoGuide.vehicleProfile.inTransporteur)
					_current.listeEntitiesProx.Remove(nearLyokoGuide);
				else
				{
					if (_current.camp != Camp.XANA && !_current.battleProfile.inBattle && nearLyokoGuide.camp == Camp.XANA && !nearLyokoGuide.nestedIN && !_current.inTour)
					{
						bool canBattle = true;
						foreach (PrgCombat prgC in PrgCombat.liste)
						{
							if (prgC.graph.combatScene.battleState == BattleState.ongoing)
							{
								float rayonBattle = prgC.graph.GetBattleZone().transform.localScale.x;
								if (Vector3.Distance(_current.transform.position, prgC.graph.GetCombatSceneLawn().transform.position) < rayonBattle)
								{
									canBattle = false;
									break;
								}
							}
						}

						if (canBattle)
						{
							if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(false) != _current)
							{
								allGuidesNearAreAllies = false;
								if (!_current.T_chute.IsRunning() && !_current.IsPaused())
									HandleBattleCollide(_current, nearLyokoGuide);
							}
						}
					}
				}
			}

			// LyokoGuerrier guides on a hovercraft or outside replika_carthage stop before the
			// rejoin stage.
			if (_current.lgType == LgTypes.LyokoGuerrier)
			{
				if (_current.vehicleProfile.build.IsHovercraft() ||
					_current.GetTerritoire().tType != TerritoireType.replika_carthage)
				{
					return;
				}
			}

			if (_current.nom == "Xana Wing" || allGuidesNearAreAllies || _current.battleProfile.inBattle ||
				_current.inTour || _current.IsInTransition() || _current.T_chute.IsRunning() ||
				_current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
				return;

			// Only vehicles whose type is not Skid are checked for being in a tower or a
			// transition.
			if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.Skid)
				if (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition())
					return;

			if (_current.vehicleProfile.IsHovercraft() && _current.nestedLG.Count == 0)
				return;

			if (_current.IsUnconscious() || _current.IsSupersmoked())
				return;

			// Here the lawn's x scale is the radius, the distance is measured to the battle zone,
			// and AddBattleGuide receives false instead of true.
			foreach (PrgCombat prgC in PrgCombat.liste)
			{
				if (prgC.graph.combatScene.battleState == BattleState.ongoing)
				{
					float rayonBattle = prgC.graph.GetCombatSceneLawn().transform.localScale.x;
					if (Vector3.Distance(_current.transform.position, prgC.graph.GetBattleZone().transform.position) < rayonBattle)
					{
						prgC.graph.combatScene.AddBattleGuide(_current, false);
						return;
					}
				}
			}
		}

		/// <summary>
		/// This is the clone variant. Only jammed guides are examined.
		/// </summary>
		public static void HandleClone(LyokoGuide _current)
		{
			// A guide that is attached without a hovercraft, carried or translated leaves before
			// the scan.
			if ((_current.nestedIN && !_current.vehicleProfile.IsHovercraft()) || // if I am attached to something
				_current.vehicleProfile.inTransporteur || _current.IsTranslated())
				return;

			bool allGuidesNearAreAllies = true;
			for (int i = 0; i < LyokoGuide.liste.Count; i++) // for every other lyoko guide
			{
				LyokoGuide nearLyokoGuide = LyokoGuide.liste[i];
				if (nearLyokoGuide.status != VirtualBuildStatus.jammed || nearLyokoGuide.battleProfile.fleeingBattle)
					continue;

				if (nearLyokoGuide == null || _current == nearLyokoGuide || nearLyokoGuide.IsTranslated() ||
					!nearLyokoGuide.gameObject.activeSelf || nearLyokoGuide.GetTerritoire() != _current.GetTerritoire())
				{
					_current.listeEntitiesProx.Remove(nearLyokoGuide);
					continue;
				}

				if (nearLyokoGuide.nom.Contains("\n") && nearLyokoGuide.vehicleProfile.build.IsDocked())
				{
					_current.listeEntitiesProx.Remove(nearLyokoGuide);
					continue;
				}

				// A neighbour whose carthage position is nothing is ignored when the current guide
				// has any other position.
				if (nearLyokoGuide.carthageProfile.cPos == CarthagePos.nothing && _current.carthageProfile.cPos != CarthagePos.nothing)
					continue;

				// The default radius is 10, so a neighbour 9 units away is added and one 10 away
				// is removed.
				float range_addProxEntity = 10;
				if (_current.carthageProfile.cPos == CarthagePos.towerRoom || _current.carthageProfile.cPos == CarthagePos.mazeEntrance || _current.carthageProfile.cPos == CarthagePos.garageRoom)
				{
					if (_current.carthageProfile.cPos == CarthagePos.subsectorWestFora)
						range_addProxEntity = 55;
					else
						range_addProxEntity = 11;
				}

				if (_current.nom == " setDNAState(SENDER) : ")
				{
					// Both overrides need towerRoom, so when both unit counts qualify the later
					// assignment wins and the radius ends up as 96.
					if (VarG.meduseFonction.skillMode == ScyphozoaSkill.DrainSkid_Blocked ||
						VarG.meduseFonction.skillMode == ScyphozoaSkill.VolAdn)
					{
						if (_current.carthageProfile.cPos == CarthagePos.towerRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.garageElevatorRoom) <= 0)
							range_addProxEntity = -7;

						if (_current.carthageProfile.cPos == CarthagePos.towerRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.nothing) <= 1)
							range_addProxEntity = 96;
					}
				}

				if (Vector3.Distance(_current.transform.position, nearLyokoGuide.transform.position) < range_addProxEntity)
				{
					if (!_current.listeEntitiesProx.Contains(nearLyokoGuide))
						_current.listeEntitiesProx.Add(nearLyokoGuide);
				}
				else
				{
					if (!_current.listeEntitiesProx.Contains(nearLyokoGuide))
						continue;
					_current.listeEntitiesProx.Remove(nearLyokoGuide);
					continue;
				}

				if (nearLyokoGuide.nestedIN && !nearLyokoGuide.vehicleProfile.IsTransportSeated() || nearLyokoGuide.vehicleProfile.inTransporteur)
					_current.listeEntitiesProx.Remove(nearLyokoGuide);
				else
				{
					if (_current.camp != Camp.XANA && !_current.battleProfile.inBattle && nearLyokoGuide.camp == Camp.XANA && !nearLyokoGuide.nestedIN && !_current.inTour)
					{
						bool canBattle = true;
						foreach (PrgCombat prgC in PrgCombat.liste)
						{
							// Battles in the recyclable state block a new fight here, using the
							// lawn's x scale as the radius around the battle zone.
							if (prgC.graph.combatScene.battleState == BattleState.recyclable)
							{
								float rayonBattle = prgC.graph.GetCombatSceneLawn().transform.localScale.x;
								if (Vector3.Distance(_current.transform.position, prgC.graph.GetBattleZone().transform.position) < rayonBattle)
								{
									canBattle = false;
									break;
								}
							}
						}

						if (canBattle)
						{
							if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(false) != _current)
							{
								// The flag is cleared here, so the rejoin block below can run
								// once this pass started a fight.
								allGuidesNearAreAllies = false;
								if (!_current.T_chute.IsRunning() && !_current.IsPaused())
									HandleBattleCollide(_current, nearLyokoGuide);
							}
						}
					}
				}
			}

			// Clone guides that are docked or outside the reseau territory stop before the rejoin
			// stage.
			if (_current.lgType == LgTypes.Clone)
			{
				if (_current.vehicleProfile.build.IsDocked() ||
					_current.GetTerritoire().tType != TerritoireType.reseau)
				{
					return;
				}
			}

			if (_current.nom == "tui" || allGuidesNearAreAllies || _current.battleProfile.inBattle ||
				_current.inTour || _current.IsInTransition() || _current.T_chute.IsRunning() ||
				_current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
				return;

			// Only vehicles whose type is not AnyButVehicle are checked for being in a tower or a
			// transition.
			if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.AnyButVehicle)
				if (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition())
					return;

			// A seated transport with no riders does not rejoin.
			if (_current.vehicleProfile.IsTransportSeated() && _current.nestedLG.Count == 0)
				return;

			if (_current.IsUnconscious() || _current.IsSupersmoked())
				return;

			// Joins the first ongoing battle whose zone contains the guide, passing true to
			// AddBattleGuide.
			foreach (PrgCombat prgC in PrgCombat.liste)
			{
				if (prgC.graph.combatScene.battleState == BattleState.ongoing)
				{
					float rayonBattle = prgC.graph.GetBattleZone().transform.localScale.x;
					if (Vector3.Distance(_current.transform.position, prgC.graph.GetCombatSceneLawn().transform.position) < rayonBattle)
					{
						prgC.graph.combatScene.AddBattleGuide(_current, true);
						return;
					}
				}
			}
		}
	}
}
