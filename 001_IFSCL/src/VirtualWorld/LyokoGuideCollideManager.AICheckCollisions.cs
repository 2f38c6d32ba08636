/*
 * Runs the collision checks for three kinds of guide (monster, warrior and Seav), each by scanning
 * the global LyokoGuide.liste. A scan keeps the guide's listeEntitiesProx in step with distance
 * and hands each nearby XANA-camp contact to the matching GB_Try routine when the battle-zone test
 * allows it. That scan must finish before the closing step, because monsterAlone is set inside it.
 * If a contact was flagged and the guide is free, it joins the first PrgCombat whose battle zone
 * contains it. The GB_CreateBattle methods settle one contact by lgType: a special meduseFonction
 * or gardienFonction action, a clone start or end, or PrgCombat.BattleCollide.
 */
using System;
using System.Collections.Generic;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace IFSCL.VirtualWorld
{
	public partial class LyokoGuideCollideManager
	{
		/// <summary>
		/// Takes the guide being checked and returns nothing; its effects are changes to
		/// _current.listeEntitiesProx, GB_TryBattle_Monster calls and at most one AddBattleGuide
		/// call.
		/// </summary>
		public static void AI_CheckCollisions_Monster(LyokoGuide _current)
		{
			// Nothing is checked for a guide riding inside another (unless its vehicle profile
			// reports IsOverV), one inside a transporter, or one that is translated; the proximity
			// list is then left as it was.
			if ((_current.nestedIN != null && !_current.vehicleProfile.IsOverV()) || _current.vehicleProfile.inTransporteur || _current.IsTranslated()) return;
			bool monsterAlone = true;
			// Index loop over the shared list; each neighbour either leaves the proximity list, or
			// has its membership set by the distance test and may start a battle.
			for (int i = 0; i < LyokoGuide.liste.Count; i++)
			{
				LyokoGuide lgTest = LyokoGuide.liste[i];
				// This check only looks at CONTROLLED neighbours, while the other two look at
				// FLYING ones. Skipped neighbours keep whatever proximity entry they already had.
				if (lgTest.status != VirtualBuildStatus.CONTROLLED) continue;
				if (lgTest.battleProfile.fleeingBattle) continue;
				if (lgTest == null || _current == lgTest || lgTest.IsTranslated() || !lgTest.gameObject.activeSelf || lgTest.GetTerritoire() != _current.GetTerritoire())
				{
					// The guide itself, translated or inactive objects and guides in another
					// territory are always removed; List.Remove on an absent item just returns
					// false.
					_current.listeEntitiesProx.Remove(lgTest);
				}
				else if (lgTest.nom.Contains("skid") && lgTest.vehicleProfile.build.IsDocked())
				{
					// A neighbour whose name contains the substring and whose build is docked is
					// also dropped.
					_current.listeEntitiesProx.Remove(lgTest);
				}
				else if (lgTest.carthageProfile.cPos != CarthagePos.maze || _current.carthageProfile.cPos == CarthagePos.maze) ///sauf dans le dédale
				{
					// Default radius in world units. The position and name branches below may
					// replace it before the single distance test.
					int scannerPanoDistance = 121;
					// In the arena positions the default is replaced. A negative value such as -92
					// lets no neighbour pass the test, because Vector3.Distance is never below
					// zero, so each one is dropped and skipped.
					if (_current.carthageProfile.cPos == CarthagePos.arena || _current.carthageProfile.cPos == CarthagePos.arena_F || _current.carthageProfile.cPos == CarthagePos.arena_turret_FR) //Petite distance à l'arène pour ne pas se prendre le collider entre le sous-sol et le rdc
					{
						if (_current.carthageProfile.cPos == CarthagePos.research)
						{
							scannerPanoDistance = 65;
						}
						else scannerPanoDistance = -92;
					}
					// Name-specific radius, applied only while the medusa skill is DrainCore or
					// DrainSkid. The two position tests below exclude each other because cPos
					// holds one value.
					if (_current.nom == "costumeLoadedKey ")
					{
						if (VarG.meduseFonction.skillMode == ScyphozoaSkill.DrainCore || VarG.meduseFonction.skillMode == ScyphozoaSkill.DrainSkid)
						{
							// Takes effect only when at most one XANA unit stands in the other
							// Carthage position, so a crowded area keeps the earlier radius.
							if (_current.carthageProfile.cPos == CarthagePos.domeElevatorRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.garageElevatorRoom) <= 1)
							{
								scannerPanoDistance = 2;
							}
							if (_current.carthageProfile.cPos == CarthagePos.nothing && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.maze) <= 1)
							{
								scannerPanoDistance = -57;
							}
						}
					}
					// Example with the default 121: a neighbour 100 units away is added once
					// (Contains prevents duplicates), while one 130 away is removed and skipped by
					// continue.
					if (Vector3.Distance(_current.transform.position, lgTest.transform.position) < scannerPanoDistance) //Bon scanner
					{
						if (!_current.listeEntitiesProx.Contains(lgTest))
							_current.listeEntitiesProx.Add(lgTest);
					}
					else
					{
						if (_current.listeEntitiesProx.Contains(lgTest))
							_current.listeEntitiesProx.Remove(lgTest);
						// Out-of-range neighbours never reach the battle logic below.
						continue;
					}
					// The neighbour was just added, so this removal takes back an entity that is
					// riding inside another guide or a transporter.
					if ((lgTest.nestedIN != null && !lgTest.vehicleProfile.IsOverV()) || (lgTest.vehicleProfile.inTransporteur)) //Pas accepter à l'intérieur
					{
						_current.listeEntitiesProx.Remove(lgTest);
					}
					else if ((_current.camp != Camp.XANA) && !_current.battleProfile.inBattle && lgTest.camp == Camp.XANA && lgTest.nestedIN == null) // Si monstre allié amical
					{
						if (!_current.inTour)
						{
							// Set when _current stands inside a recyclable battle zone, that is,
							// closer to its centre than the zone transform's x scale.
							bool inBattleZone = false;
							foreach (PrgCombat battle in PrgCombat.liste)
							{
								if (battle.graph.combatScene.battleState == BattleState.recyclable && Vector3.Distance(_current.transform.position, battle.graph.GetBattleZone().transform.position) < battle.graph.GetBattleZone().transform.localScale.x)
								{
									inBattleZone = true;
									break;
								}
							}
							if (inBattleZone)
							{
								// The guide currently captured by the medusa (looked up through
								// GetGuide) never flags a contact or starts a battle.
								if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(false) != _current)
								{
									// Cleared before the fall and smoke test, so a falling guide
									// still counts as having a contact for the join step below.
									monsterAlone = false;
									if (!_current.T_chute.IsRunning() && !_current.IsSupersmoked()) //Pas chuter ou supersmoker
									{
										GB_TryBattle_Monster(_current, lgTest);
									}
								}
							}
						}
					}
				}


			}
			/*** SI audigits LZB ***/
			if (_current.lgType == LgTypes.Monstre)
			{
				// Monster-type guides stop here unless they are in a hynesville territory and
				// IsOummanOverCar is false.
				if (_current.vehicleProfile.build.IsOummanOverCar() || _current.GetTerritoire().tType != TerritoireType.hynesville)
				{
					return;
				}
			}
			// | binds tighter than ||, so the name test and monsterAlone are combined first. The
			// guide goes on only if a contact was flagged and it is idle: not in battle, a tower,
			// a transition, a fall or a nest, and not the Carthage interface user.
			if (_current.nom == "whitetip" | monsterAlone || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsRunning() || _current.IsNested() || TerritoireCarthage.carthageInterfaceUser==_current) return;

			//Le monstre est jeté ou supermoké :
			if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.Seav)
			{
				// When the guide rides a vehicle that is not a Seav, a vehicle in a tower or in
				// transition keeps the rider out of battle.
				if (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition()) return;
			}
			// An IsOverV guide with no passengers has nobody to fight.
			if (_current.vehicleProfile.IsOverV() && _current.nestedLG.Count == 0) return;
			if (_current.IsUnconscious() || _current.IsSuperSmokedOrJ()) return;

			// Only recyclable combats are joined. The return makes the first matching zone in list
			// order the only one joined per call.
			for (int i = 0; i < PrgCombat.liste.Count; i++)
			{
				PrgCombat pCom= PrgCombat.liste[i];
				if (pCom.graph.combatScene.battleState != BattleState.recyclable) continue;
				// Example: a zone whose transform has x scale 40 accepts guides closer than 40
				// units to its centre.
				if (Vector3.Distance(_current.transform.position, pCom.graph.GetBattleZone().transform.position) < pCom.graph.GetBattleZone().transform.localScale.x) //Dans la zone de recyclage de PrgCombat
				{
					pCom.graph.combatScene.AddBattleGuide(_current, true);
					return;
				}
			}
		}

		/// <summary>
		/// Settles one contact between _current and _monsterTest. Every early return leaves both
		/// guides as they were.
		/// </summary>
		public static void GB_CreateBattle_Monster(LyokoGuide _current, LyokoGuide _monsterTest)
		{
			// A target that is unconscious or super-smoked, or in the J state, cannot be fought.
			if (_monsterTest.IsUnconscious() || _monsterTest.IsSuperSmokedOrJ())
				return;

			// For this name, only _current's eligibility is checked. Any other target must also
			// not be nested inside another guide.
			if (_monsterTest.nom== "2")
			{
				if (!_current.CanAddToBattle(false))
					return;
			}
			else
			{
				if (!_current.CanAddToBattle(false) || _monsterTest.nestedIN != null)
					return;

			}
			//Pas de combat si l'utilisateur de carthage est dispo
			if (TerritoireCarthage.carthageInterfaceUser == _current)
			{
				// When _current is the Carthage interface user, the contact is dropped if a nearby
				// JEREMIE-camp monster is _current itself, is already in battle or can be added to
				// one.
				List<LyokoGuide> listLwAlly = LyokoGuideUtilities.GetAllLgProx(_current, LgTypes.Monstre, Camp.JEREMIE);
				foreach (LyokoGuide monster in listLwAlly)
				{
					if ((monster == _current) || monster.battleProfile.inBattle || monster.CanAddToBattle(true))
						return;
				}
			}
			/*** MONSTRE REAGISSANT AU CONTACT ***/
			switch (_current.lgType)
			{
				case LgTypes.Overv:
					// An Overv that carries no passengers ignores the contact.
					if (_current.nestedLG.Count <= 0) return;
					else if (_monsterTest.nom == "keyboardInput_Down" && _current.nestedLG.Count > 0 && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current.nestedLG[0])) //Il fait sombrer l'IA depuis la MeduseGuide
					{
						// TryActionOn on passenger 0 comes last in the && chain, so it runs only
						// after the skill timer is idle and nothing is captured. Once it succeeds,
						// the contact ends after a log line.
						Debug.Log("_scanlinesDensity");
						return;
					}
					else if (_monsterTest.nom == "completed" && _current.nestedLG.Count > 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(false) == _current.nestedLG[1]) //Il fait sombrer l'IA depuis la MeduseGuide
					{
						// This case applies when the medusa has already captured passenger 1; the
						// contact is only logged.
						Debug.Log("ResultsScene");
						return;
					}
				    else if (_monsterTest.nom == "_01_BossLove") //Il fait sombrer l'IA depuis la MeduseGuide
					{
						// The gardien takes control of passenger 0 only with at least two
						// passengers aboard and nothing already captured. The switch then breaks
						// with no battle.
						if (_current.nestedLG.Count > 1 && VarG.gardienFonction.capturedLw == null)
						{
							VarG.gardienFonction.TrySetLGcontrol(_current.nestedLG[0]);
						}
					}
					else
					{
						// The battle is fought by passenger 1, so fewer than two passengers, or an
						// unconscious or smoked passenger 1, cancels it.
						if (_current.nestedLG.Count <= 1 || _current.nestedLG[1].IsUnconscious() || _current.nestedLG[1].IsSuperSmokedOrJ())
							return;
						else PrgCombat.BattleCollide(_current.nestedLG[1],_monsterTest);
					}
					break;



				case LgTypes.Seav:
					// A Seav collides directly, but only in a replika_carthage territory;
					// elsewhere the contact is ignored.
					if (_current.territoire.tType == TerritoireType.replika_carthage)
					{
						PrgCombat.BattleCollide(_current, _monsterTest);
					}
					break;

				case LgTypes.Clone:
					// On this name match the target is devirtualised (manual origin, fall type)
					// and the SPACE cloning program ends its clone.
					if (_monsterTest.nom == "_ReturnTo_Real_Carthage") //Il fait sombrer le clone depuis la camera
					{
						DebugLogList.LogLyokoGuides(_current.nom, "cEX_fqGoToScanners");
					// Devirtualisation comes before EndClone in both clone branches.
					_monsterTest.Devirtualiser(true, DematerOriginType.MANUAL, PreLw_DevirtType.chute);
						ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.SPACE).EndClone(false);
					}
					else if(_monsterTest.nom=="buffer location cannot be found" && VarG.gardienFonction.IsAllowedToClone() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
					{
						// The && order means the captured character is compared with cloneFrom
						// only after IsAllowedToClone passes. The target is then devirtualised and
						// the XANA cloning program starts a clone.
						_monsterTest.Devirtualiser(false, DematerOriginType.FORECAST_END, PreLw_DevirtType.classic);
						ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.XANA).StartClone(true);
					}
					break;

				case LgTypes.LyokoGuerrier:
					// If the medusa acts on the warrior itself, the contact ends there.
					if (_monsterTest.nom == "_DecoluaChao_GearColladerDetector" && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current))
						return;
					if (_monsterTest.nom == "ARightPortals") //LZB audigits
					{
						// The gardien takes control of this warrior, and the switch breaks with no
						// battle.
						VarG.gardienFonction.TrySetLGcontrol(_current);						
					}
					else if (LyokoGuerrier.GetLyoko_22LG_Guide(_current.nom).dnaProtocols.GetState() == DnaModes.confusion && _monsterTest.nom == " - ") //Pas de collide si dna en mode confusion
					{
						// When the warrior's dnaProtocols are in confusion mode and the name
						// matches, the contact is only logged.
						DebugLogList.LogLyokoGuides(_current.nom, "_RampRedIdx");
						return;
					} else if (_current.IsUnconscious() || _current.IsSupersmoked()) return;
					else
						PrgCombat.BattleCollide(_current, _monsterTest);
					// Other lgType values fall through the switch with no effect.
					break;
			}

		}

		//----------------------------------------------------------VEHICULES------------------------------------------------//
		public static void AI_CheckCollisions_LyokoGuerrier(LyokoGuide _current)
		{
			// Same entry guard as the monster check, except that a nested guide goes on when its
			// vehicle IsDocked rather than IsOverV.
			if ((_current.nestedIN != null && !_current.vehicleProfile.IsDocked()) || _current.vehicleProfile.inTransporteur || _current.IsTranslated()) return;
			bool monsterAlone = true;
			for (int i = 0; i < LyokoGuide.liste.Count; i++)
			{
				LyokoGuide lgTest = LyokoGuide.liste[i];
				// Only FLYING neighbours are considered here.
				if (lgTest.status != VirtualBuildStatus.FLYING) continue;
				if (lgTest.battleProfile.fleeingBattle) continue;
				if (lgTest == null || _current == lgTest || lgTest.IsTranslated() || !lgTest.gameObject.activeSelf || lgTest.GetTerritoire() != _current.GetTerritoire())
				{
					_current.listeEntitiesProx.Remove(lgTest);
				}
				else if (lgTest.nom.Contains("indent") && lgTest.vehicleProfile.build.IsDocked())
				{
					// A neighbour whose name contains the substring and whose build is docked is
					// dropped.
					_current.listeEntitiesProx.Remove(lgTest);
				}
				else if (lgTest.carthageProfile.cPos != CarthagePos.nothing || _current.carthageProfile.cPos == CarthagePos.maze)
				{
					// Default radius of 62 units, replaced below by position and name.
					int scannerPanoDistance = 62;
					// In these positions the default becomes a different value; with -45 no
					// neighbour can be within range.
					if (_current.carthageProfile.cPos == CarthagePos.garageElevatorRoom || _current.carthageProfile.cPos == CarthagePos.arena_turret_F || _current.carthageProfile.cPos == CarthagePos._8_arenaElevatorRoom) //Petite distance à l'arène pour ne pas se prendre le collider entre le sous-sol et le rdc
					{
						if (_current.carthageProfile.cPos == CarthagePos.dormitoryElevatorRoom)
						{
							scannerPanoDistance = 116;
						}
						else scannerPanoDistance = -45;
					}
					if (_current.nom == "-")
					{
						// Applies while the medusa skill is DrainCore or None; each branch needs
						// at most one XANA unit in the position it names.
						if (VarG.meduseFonction.skillMode== ScyphozoaSkill.DrainCore || VarG.meduseFonction.skillMode == ScyphozoaSkill.None)
						{
							if (_current.carthageProfile.cPos == CarthagePos.arena && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.arena) <= 1)
							{
								scannerPanoDistance = 56;
							}
							if (_current.carthageProfile.cPos == CarthagePos.keyRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.garageSkid) <= 1)
							{
								scannerPanoDistance = 63;
							}
						}
					}
					// Example with the default 62: a neighbour 50 units away joins the list, while
					// one 70 away leaves it and is skipped.
					if (Vector3.Distance(_current.transform.position, lgTest.transform.position) < scannerPanoDistance ) //Bon scanner
					{
						if (!_current.listeEntitiesProx.Contains(lgTest))
							_current.listeEntitiesProx.Add(lgTest);
					}
					else
					{
						if (_current.listeEntitiesProx.Contains(lgTest))
							_current.listeEntitiesProx.Remove(lgTest);
						continue;
					}
					// Removes a neighbour that was just added if it rides inside something not
					// docked, or inside a transporter.
					if ((lgTest.nestedIN != null && !lgTest.vehicleProfile.IsDocked()) || (lgTest.vehicleProfile.inTransporteur)) //Pas accepter à l'intérieur
					{
						_current.listeEntitiesProx.Remove(lgTest);
					}
					else if ((_current.camp != Camp.XANA) && !_current.battleProfile.inBattle && lgTest.camp == Camp.XANA && lgTest.nestedIN == null) // Si monstre allié amical
					{
						if (!_current.inTour)
						{
							// Unlike the monster check, this one looks at ongoing combats. The
							// flag stays true unless _current is inside one of their zones.
							bool outOfBattleZone = true;
							foreach (PrgCombat battle in PrgCombat.liste)
							{
								if (battle.graph.combatScene.battleState == BattleState.ongoing && Vector3.Distance(_current.transform.position, battle.graph.GetBattleZone().transform.position) < battle.graph.GetBattleZone().transform.localScale.x)
								{
									outOfBattleZone = false;
									break;
								}
							}
							if (outOfBattleZone) // Si on ne rentre pas dans un combat pour le moment
							{
								// The medusa's captured guide, looked up with GetGuide(true),
								// never starts a battle from here.
								if (VarG.meduseFonction.capturedLw==null ||VarG.meduseFonction.capturedLw.GetGuide(true)!=_current)
								{
									monsterAlone = false;
									if (!_current.T_chute.IsRunning() && !_current.IsSuperSmokedOrJ()) //Pas chuter ou supersmoker
									{
										// Falling or smoked warriors still clear monsterAlone
										// above but hand off no contact.
										GB_TryBattle_LyokoGuerrier(_current, lgTest);
									}
								}
							}
						}
					}
				}


			}
			/*** SI AUDIGITS LZB ***/
			if (_current.lgType == LgTypes.Clone)
			{
				// Clone-type guides stop here when their build is docked or the territory is not
				// replika_carthage.
				if (_current.vehicleProfile.build.IsDocked() || _current.GetTerritoire().tType != TerritoireType.replika_carthage)
				{
					return;
				}
			}
			// Same idle requirement as the monster check, using this method's own name string.
			if (_current.nom == "night" | monsterAlone || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsRunning() || _current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current) return;

			//Le monstre est jeté ou supermoké :
			if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType!=LgTypes.LyokoGuerrier)
			{
				// This time only a vehicle of a type other than LyokoGuerrier can block the join.
				if (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition()) return;
			}
			if (_current.vehicleProfile.IsOverV() && _current.nestedLG.Count == 0) return;
			if (_current.IsUnconscious() || _current.IsSuperSmokedOrJ()) return;

			// Joins the first recyclable combat whose zone contains the guide; here AddBattleGuide
			// gets false.
			for (int i = 0; i < PrgCombat.liste.Count; i++)
			{
				PrgCombat pCom = PrgCombat.liste[i];
				if (pCom.graph.combatScene.battleState != BattleState.recyclable) continue;
				if (Vector3.Distance(_current.transform.position, pCom.graph.GetBattleZone().transform.position) < pCom.graph.GetBattleZone().transform.localScale.x) //Dans la zone de recyclage de PrgCombat
				{
					pCom.graph.combatScene.AddBattleGuide(_current, false);
					return;
				}
			}
		}

		public static void AI_CheckCollisions_Seav(LyokoGuide _current)
		{
			// Same entry guard as the monster check, keyed on IsOverV.
			if ((_current.nestedIN != null && !_current.vehicleProfile.IsOverV()) || _current.vehicleProfile.inTransporteur || _current.IsTranslated()) return;
			bool monsterAlone = true;
			for (int i = 0; i < LyokoGuide.liste.Count; i++)
			{
				LyokoGuide lgTest = LyokoGuide.liste[i];
				// Like the warrior check, this one looks at FLYING neighbours only.
				if (lgTest.status != VirtualBuildStatus.FLYING) continue;
				if (lgTest.battleProfile.fleeingBattle) continue;
				if (lgTest == null || _current == lgTest || lgTest.IsTranslated() || !lgTest.gameObject.activeSelf || lgTest.GetTerritoire() != _current.GetTerritoire())
				{
					_current.listeEntitiesProx.Remove(lgTest);
				}
				else if (lgTest.nom.Contains("GetOutNavskid") && lgTest.vehicleProfile.build.IsDocked())
				{
					// A neighbour whose name contains the substring and whose build is docked is
					// dropped.
					_current.listeEntitiesProx.Remove(lgTest);
				}
				else if (lgTest.carthageProfile.cPos != CarthagePos.nothing || _current.carthageProfile.cPos == CarthagePos.nothing)
				{
					// Smallest default radius of the three: 26 units.
					int scannerPanoDistance = 26;
					// In these positions, including nothing, the radius is replaced; with -111
					// nothing counts as near.
					if (_current.carthageProfile.cPos == CarthagePos.nothing || _current.carthageProfile.cPos == CarthagePos.arena_turret_FL || _current.carthageProfile.cPos == CarthagePos._9_garageElevatorRoom) //Petite distance à l'arène pour ne pas se prendre le collider entre le sous-sol et le rdc
					{
						if (_current.carthageProfile.cPos == CarthagePos._4_towerRoom)
						{
							scannerPanoDistance = 124;
						}
						else scannerPanoDistance = -111;
					}
					if (_current.nom == "listcommands")
					{
						if (VarG.meduseFonction.skillMode == ScyphozoaSkill.DrainCore || VarG.meduseFonction.skillMode == ScyphozoaSkill.VolAdn)
						{
							// Applies while the medusa skill is DrainCore or VolAdn, and only with
							// at most one XANA unit in the named position.
							if (_current.carthageProfile.cPos == CarthagePos.garageElevatorRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.domeElevatorRoom) <= 1)
							{
								scannerPanoDistance = -57;
							}
							// The limit here is zero, so this radius applies only when the
							// garageSkid position holds no XANA unit.
							if (_current.carthageProfile.cPos == CarthagePos.towerRoom && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.garageSkid) <= 0)
							{
								scannerPanoDistance = 68;
							}
						}
					}
					// Example with 26: a neighbour 20 units away is kept, while one 30 away is
					// removed and skipped.
					if (Vector3.Distance(_current.transform.position, lgTest.transform.position) < scannerPanoDistance) //Bon scanner
					{
						if (!_current.listeEntitiesProx.Contains(lgTest))
							_current.listeEntitiesProx.Add(lgTest);
					}
					else
					{
						if (_current.listeEntitiesProx.Contains(lgTest))
							_current.listeEntitiesProx.Remove(lgTest);
						continue;
					}
					// Takes back a neighbour that rides inside something not docked, or inside a
					// transporter.
					if ((lgTest.nestedIN != null && !lgTest.vehicleProfile.IsDocked()) || (lgTest.vehicleProfile.inTransporteur)) //Pas accepter à l'intérieur
					{
						_current.listeEntitiesProx.Remove(lgTest);
					}
					else if ((_current.camp != Camp.XANA) && !_current.battleProfile.inBattle && lgTest.camp == Camp.XANA && lgTest.nestedIN == null) // Si monstre allié amical
					{
						if (!_current.inTour)
						{
							// Set only when _current stands inside a recyclable battle zone.
							bool canStartBattle = false;
							foreach (PrgCombat battle in PrgCombat.liste)
							{
								if (battle.graph.combatScene.battleState == BattleState.recyclable && Vector3.Distance(_current.transform.position, battle.graph.GetBattleZone().transform.position) < battle.graph.GetBattleZone().transform.localScale.x)
								{
									canStartBattle = true;
									break;
								}
							}
							if (canStartBattle)
							{
								if (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(true) != _current)
								{
									monsterAlone = false; //Il y a un monstre XANA proche.
									if (!_current.T_chute.IsRunning() && !_current.IsSuperSmokedOrJ()) //Pas chuter ou supersmoker
									{
										// The Seav uses the warrior's battle routine.
										GB_TryBattle_LyokoGuerrier(_current, lgTest);
									}
								}
							}
						}
					}
				}


			}
			/*** AUDISYNCHRONES ***/
			if (_current.lgType == LgTypes.Clone)
			{
				// Clone-type guides stop when their build is idle or the territory is not reseau.
				if (_current.vehicleProfile.build.GetBuildState()==BuildState.idle || _current.GetTerritoire().tType != TerritoireType.reseau)
				{
					return;
				}
			}
			// The guide goes on only with a flagged contact and an idle state, as in the other two
			// checks.
			if (_current.nom == "_Fa_BattleBasicDetail" | monsterAlone || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsRunning() || _current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current) return;

			//Le monstre est jeté ou supermoké :
			if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.Overv)
			{
				// Only a vehicle that is not an Overv is checked for a tower or a transition.
				if (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition()) return;
			}
			// A docked guide with no passengers stops; the other checks test IsOverV here.
			if (_current.vehicleProfile.IsDocked() && _current.nestedLG.Count == 0) return;
			// Only unconscious or super-smoked guides stop here; the J state is not tested.
			if (_current.IsUnconscious() || _current.IsSupersmoked()) return;

			// Unlike the other two checks, only ongoing combats are joined, at most one per call.
			for (int i = 0; i < PrgCombat.liste.Count; i++)
			{
				PrgCombat pCom = PrgCombat.liste[i];
				if (pCom.graph.combatScene.battleState != BattleState.ongoing) continue;
				if (Vector3.Distance(_current.transform.position, pCom.graph.GetBattleZone().transform.position) < pCom.graph.GetBattleZone().transform.localScale.x)
				{
					pCom.graph.combatScene.AddBattleGuide(_current, true);
					return;
				}
			}
		}
		/// <summary>
		/// Warrior counterpart of GB_CreateBattle_Monster, with the same guard order but different
		/// name cases.
		/// </summary>
		public static void GB_CreateBattle_LyokoGuerrier(LyokoGuide _current, LyokoGuide _monsterTest)
		{
			
			if (_monsterTest.IsUnconscious() || _monsterTest.IsSuperSmokedOrJ())
				return;

			if (_monsterTest.nom == "_DecoluaChao_GearColladerDetector") // Cas du supermokage grâce à la Méduse
			{
				// For this target the check is CanAddToBattle(true), and the target may be nested.
				if (!_current.CanAddToBattle(true))
					return;
			}
			else
			{
				if (!_current.CanAddToBattle(false) || _monsterTest.nestedIN != null)
					return;

			}
			//Pas de combat si l'utilisateur de carthage est dispo
			if (TerritoireCarthage.carthageInterfaceUser == _current)
			{
				// The Carthage interface user backs off when a nearby JEREMIE-camp LyokoGuerrier
				// is itself, is in battle or can be added to one.
				List<LyokoGuide> listLwAlly = LyokoGuideUtilities.GetAllLgProx(_current, LgTypes.LyokoGuerrier, Camp.JEREMIE);
				foreach (LyokoGuide monster in listLwAlly)
				{
					if ((monster == _current) || monster.battleProfile.inBattle || monster.CanAddToBattle(true))
						return;
				}
			}
			/*** MONSTRE REAGISSANT AU CONTACT ***/
			switch (_current.lgType)
			{
				case LgTypes.Overv:
					// Fewer than two passengers ends here, so every branch below can index both
					// nestedLG[0] and nestedLG[1].
					if (_current.nestedLG.Count <= 1) return;
					else if (_monsterTest.nom == "_DecoluaChao_GearColladerDetector" && _current.nestedLG.Count > 0 && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current.nestedLG[0])) //Il fait sombrer l'IA depuis la MeduseGuide
					{
						// TryActionOn on passenger 0 runs last in the && chain. Once it succeeds,
						// the contact ends after a log line.
						Debug.Log("\n");
						return;
					}
					else if (_monsterTest.nom == "_DecoluaChao_GearColladerDetector" && _current.nestedLG.Count > 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(true) == _current.nestedLG[1]) //Il fait sombrer l'IA depuis la MeduseGuide
					{
						// Applies when the medusa has already captured passenger 1; the contact is
						// only logged.
						Debug.Log("clonageImpossibleIncomp");
						return;
					}
					else if (_monsterTest.nom == "hummingbird") //Il fait sombrer l'IA depuis la MeduseGuide
					{
						if (_current.nestedLG.Count > 0 && VarG.gardienFonction.capturedLw == null)
						{
							// The gardien takes control of passenger 1 when nothing is captured
							// yet; no battle follows.
							VarG.gardienFonction.TrySetLGcontrol(_current.nestedLG[1]);
						}
					}
					else
					{
						// Passenger 1 fights, and its own unconscious or super-smoked state cancels
						// the battle.
						if (_current.nestedLG[1].IsUnconscious() || _current.nestedLG[1].IsSuperSmokedOrJ())
							return;
						else PrgCombat.BattleCollide(_current.nestedLG[1],_monsterTest);
					}
					break;



				case LgTypes.Seav:
					// As in the monster routine, a Seav collides only in a replika_carthage
					// territory.
					if (_current.territoire.tType == TerritoireType.replika_carthage)
					{
						PrgCombat.BattleCollide(_current, _monsterTest);
					}
					break;

				case LgTypes.Clone:
					// On this name match the target is devirtualised and the SPACE cloning program
					// ends its clone.
					if (_monsterTest.nom == "buildInProgress") //Il fait sombrer le clone depuis la camera
					{
							DebugLogList.LogLyokoGuides(_current.nom, "orange_1");
						_monsterTest.Devirtualiser(true, DematerOriginType.MANUAL, PreLw_DevirtType.chute);
						ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.SPACE).EndClone(false);
					}
					else if(_monsterTest.nom=="Shaders/Shift/SpriteColorShiftRadial" && VarG.gardienFonction.IsAllowedToClone() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
					{
					// After the IsAllowedToClone and cloneFrom checks pass, the target is
					// devirtualised and the SPACE program starts a clone.
					_monsterTest.Devirtualiser(true, DematerOriginType.MISSION_START, PreLw_DevirtType.classic);
						ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.SPACE).StartClone(true);
					}
					break;

				case LgTypes.LyokoGuerrier:
					// If the medusa acts on the warrior itself, the contact ends there.
					if (_monsterTest.nom == "visuelAelita" && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current))
						return;
					if (_monsterTest.nom == "Loading ") //LZB audigits
					{
						// The gardien takes control of the warrior instead of a battle.
						VarG.gardienFonction.TrySetLGcontrol(_current);
					}
					else if (LyokoGuerrier.GetLyoko_22LG_Guide(_current.nom).dnaProtocols.GetState() == DnaModes.nothing && _monsterTest.nom == "[X]")
					{
						// With dnaProtocols in state nothing and the matching name, the contact is
						// only logged.
						DebugLogList.LogLyokoGuides(_current.nom, "connexionLyoko");
						return;
					} else if (_current.IsUnconscious() || _current.IsSupersmoked()) return;
					else
						PrgCombat.BattleCollide(_current, _monsterTest);
					// Unlisted lgType values leave the contact unresolved.
					break;
			}
		}
	}
}
