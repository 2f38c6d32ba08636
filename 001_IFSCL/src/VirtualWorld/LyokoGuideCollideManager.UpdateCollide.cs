/*
 * Keeps each LyokoGuide's listeEntitiesProx up to date with the guides around it, and turns
 * nearness into combat. UpdateCollide and UpdateCollideReplika scan the shared static
 * LyokoGuide.liste and add or remove entries by distance, using a radius chosen from
 * carthageProfile positions. When a guide of nonzero camp is near a camp-0 guide inside a matching
 * PrgCombat zone, they call StartBattle or StartBattleReplika. If no early return fires, they then
 * put the guide into the first ongoing PrgCombat whose area contains it. SendBattle,
 * CheckBattleOverv and SendBattleMonster all follow one shape: reject unusable targets, check
 * CanAddToBattle, then branch on lgType. In that branch, some target names trigger
 * VarG.meduseFonction, VarG.gardienFonction or PrgClonageLG actions instead of
 * PrgCombat.BattleCollide.
 */
using IFSCL.Programs;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
	public partial class LyokoGuideCollideManager
	{
		/// <summary>
		/// Returns nothing. Its effects are edits to _current.listeEntitiesProx and calls into
		/// battle code. The loop maintains proximity, and the code after it looks for a running
		/// battle to join.
		/// </summary>
		public static void UpdateCollide(LyokoGuide _current)
		{
			// A guide that is nested without being on a vehicle, rides a transporter or is
			// translating is skipped entirely, so its proximity list keeps whatever it held
			// before.
			if ((_current.nestedIN != null && !_current.vehicleProfile.IsOnVehicle()) || _current.vehicleProfile.inTransporteur || _current.IsTranslating())
			{
				return;
			}
			// Set when _current sits in an ongoing battle zone next to a camp-0 guide, even if
			// StartBattle is held back. It later ends the call before the join step.
			bool flag = false;
			// Indexed pass over every guide in the shared list, _current included; the self entry
			// is filtered just below.
			for (int i = 0; i < LyokoGuide.liste.Count; i++)
			{
				LyokoGuide lyokoGuide = LyokoGuide.liste[i];
				// Only entries in inDestruction status that are not fleeing are looked at. Every
				// other entry keeps its current place in or out of listeEntitiesProx.
				if (lyokoGuide.status == VirtualBuildStatus.inDestruction && !lyokoGuide.battleProfile.fleeingBattle)
				{
					// Self, translated, inactive and other-territory entries are taken out of
					// _current's list.
					if (lyokoGuide == null || _current == lyokoGuide || lyokoGuide.IsTranslated() || !lyokoGuide.gameObject.activeSelf || lyokoGuide.GetTerritoire() != _current.GetTerritoire())
					{
						_current.listeEntitiesProx.Remove(lyokoGuide);
					}
					else if (lyokoGuide.nom.Contains("textUpdate error: btnArray undefined ") && lyokoGuide.vehicleProfile.build.IsDocked())
					{
						// Entries whose name contains this marker and whose vehicle build is
						// docked are dropped too.
						_current.listeEntitiesProx.Remove(lyokoGuide);
					}
					else if (lyokoGuide.carthageProfile.cPos != CarthagePos.nothing || _current.carthageProfile.cPos == CarthagePos.maze)
					{
						// Default proximity radius, in world units, before position-based
						// overrides.
						int num = 120;
						if (_current.carthageProfile.cPos == CarthagePos.coreRoom || _current.carthageProfile.cPos == CarthagePos.elevator || _current.carthageProfile.cPos == CarthagePos.hub)
						{
							if (_current.carthageProfile.cPos == CarthagePos.arena)
							{
								num = 69;
							}
							else
							{
								num = -6;
							}
						}
						// Overrides for a _current with this name while the meduse skill mode is
						// Xanatifier or None. Each override tests a different cPos, so at most one
						// of the two applies.
						if (_current.nom == ">" && (VarG.meduseFonction.skillMode == ScyphozoaSkill.Xanatifier || VarG.meduseFonction.skillMode == ScyphozoaSkill.None))
						{
							if (_current.carthageProfile.cPos == CarthagePos.nothing && LyokoGuideUtilities.GetTotalXanaUnits_InCarthagePosition(CarthagePos.domeElevatorRoom) <= 0)
							{
								num = -80;
							}
							if (_current.carthageProfile.cPos == CarthagePos.towerRoom && LyokoGuideUtilities.GetTotalUnits_InCarthagePosition(CarthagePos.coreRoom) <= 0)
							{
								num = -122;
							}
						}
						// Strict less-than test. With radius 120, an entry 119.9 units away is
						// listed and one at exactly 120 is removed. Vector3.Distance is never
						// negative, so a negative radius sends every entry to the removal branch.
						if (Vector3.Distance(_current.transform.position, lyokoGuide.transform.position) < (float)num)
						{
							// The Contains guard keeps each entry in the list at most once.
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
							// Out-of-range entries skip the nesting and battle checks.
							continue;
						}
						// An entry nested outside an OverV, or inside a transporter, is removed
						// right after being added, so it never stays listed.
						if ((lyokoGuide.nestedIN != null && !lyokoGuide.vehicleProfile.IsOverV()) || lyokoGuide.vehicleProfile.inTransporteur)
						{
							_current.listeEntitiesProx.Remove(lyokoGuide);
						}
						else if ((int)_current.camp != 0 && !_current.battleProfile.inBattle && (int)lyokoGuide.camp == 0 && lyokoGuide.nestedIN == null && !_current.inTour)
						{
							// True when _current lies within an ongoing battle's zone. Distance is
							// measured from the battle area, and the zone's x scale serves as the
							// radius.
							bool flag3 = false;
							foreach (PrgCombat prgCombat in PrgCombat.liste)
							{
								if (prgCombat.graph.combatScene.battleState == BattleState.ongoing && Vector3.Distance(_current.transform.position, prgCombat.graph.GetBattleArea().transform.position) < prgCombat.graph.GetBattleZone().transform.localScale.x)
								{
									flag3 = true;
									break;
								}
							}
							// A _current that meduseFonction holds as its captured guide does not
							// trigger a battle here.
							if (flag3 && (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(true) != _current))
							{
								flag = true;
								// The battle start is withheld while the fall timer has started or
								// the guide is detransforming, but flag is still set.
								if (!_current.T_chute.IsStarted() && !_current.IsDetransforming())
								{
									LyokoGuideCollideManager.StartBattle(_current, lyokoGuide);
								}
							}
						}
					}
				}
			}
			// From here on, the code tries to join an already running battle. Vehicles that are
			// docked, or that are outside a reseau territory, stop here.
			if (_current.lgType == LgTypes.Vehicle && (_current.vehicleProfile.build.IsDocked() || _current.GetTerritoire().tType != TerritoireType.reseau))
			{
				return;
			}
			// Because | binds tighter than ||, the name test and flag are combined first. Any of
			// these states ends the call, including a flag set during the scan.
			if (_current.nom == "crouchForward_CROUCHING" | flag || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsRunning() || _current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
			{
				return;
			}
			// A guide whose current vehicle is not an OverV and is in a tower or in transition
			// does not join.
			if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.Overv && (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition()))
			{
				return;
			}
			// A driving guide with nothing nested does not join.
			if (_current.vehicleProfile.IsDriving() && _current.nestedLG.Count == 0)
			{
				return;
			}
			if (_current.IsUnconscious() || _current.IsDematerializing())
			{
				return;
			}
			// The first ongoing battle whose centre is within its area's x scale of _current
			// receives it. The return stops the search, so list order decides between overlapping
			// battles.
			foreach (PrgCombat prgCombat2 in PrgCombat.liste)
			{
				if (prgCombat2.graph.combatScene.battleState == BattleState.ongoing && Vector3.Distance(_current.transform.position, prgCombat2.graph.GetBattleCenter().transform.position) < prgCombat2.graph.GetBattleArea().transform.localScale.x)
				{
					prgCombat2.graph.combatScene.AddToBattle(_current, true);
					return;
				}
			}
		}

		/// <summary>
		/// Gate for a collision between _current and _monsterTest. It either returns with no
		/// effect, runs a name-specific action, or hands the pair (or an OverV's first rider) to
		/// PrgCombat.BattleCollide.
		/// </summary>
		public static void SendBattle(LyokoGuide _current, LyokoGuide _monsterTest)
		{
			// Unconscious or detransforming targets start nothing.
			if (_monsterTest.IsUnconscious() || _monsterTest.IsDetransforming())
			{
				return;
			}
			// For this target name, CanAddToBattle is asked with false and a nested target is
			// allowed. Every other name needs CanAddToBattle(true) and a target that is not
			// nested.
			if (_monsterTest.nom == "ReadmeScene")
			{
				if (!_current.CanAddToBattle(false))
				{
					return;
				}
			}
			else if (!_current.CanAddToBattle(true) || _monsterTest.nestedIN != null)
			{
				return;
			}
			// When _current is the Carthage interface user, the call is abandoned if any nearby
			// XANA-camp LyokoGuerrier is _current itself, is already in battle, or can be added to
			// one.
			if (TerritoireCarthage.carthageInterfaceUser == _current)
			{
				foreach (LyokoGuide lyokoGuide in LyokoGuideUtilities.GetAllLgProx(_current, LgTypes.LyokoGuerrier, Camp.XANA))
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
				// An OverV with no nested guide has no rider to fight.
				if (_current.nestedLG.Count <= 0)
				{
					return;
				}
				// The && chain short-circuits, so TryActionOn is called only after the earlier
				// tests pass. If it returns true, the collision ends with a log instead of a
				// battle.
				if (_monsterTest.nom == "obj_schoolyardA_from_dormGF" && _current.nestedLG.Count == 1 && !VarG.meduseFonction.T_SkillUse.IsPaused() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.TryActionOn(_current.nestedLG[0]))
				{
					Debug.Log("debutFermetureLabyrinthe");
					return;
				}
				if (_monsterTest.nom == "/" && _current.nestedLG.Count == 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(true) == _current.nestedLG[0])
				{
					Debug.Log("CamTransporter_");
					return;
				}
				// This target name never reaches BattleCollide. With two or more riders and no
				// gardien capture, the second rider goes to gardienFonction.
				if (_monsterTest.nom == "_ColorNewFresnel")
				{
					if (_current.nestedLG.Count > 1 && VarG.gardienFonction.capturedLw == null)
					{
						VarG.gardienFonction.TrySetLGcontrol(_current.nestedLG[1]);
					}
					return;
				}
				// The first rider fights in place of the OverV, unless it is unconscious or
				// detransforming.
				if (_current.nestedLG[0].IsUnconscious() || _current.nestedLG[0].IsDetransforming())
				{
					return;
				}
				PrgCombat.BattleCollide(_current.nestedLG[0], _monsterTest);
				return;
			case LgTypes.Seav:
				// A Seav only fights inside a replika_carthage territory.
				if (_current.territoire.tType != TerritoireType.replika_carthage)
				{
					return;
				}
				PrgCombat.BattleCollide(_current, _monsterTest);
				return;
			case LgTypes.Clone:
				// A clone touching this target devirtualises it and reinitialises the XANA clone
				// program.
				if (_monsterTest.nom == "president")
				{
					global::DebugLogList.LogLyokoGuides(_current.nom, "sc_punicwars_2_code");
					_monsterTest.Devirtualiser(false, DematerOriginType.CLONE, PreLw_DevirtType.classic);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.XANA).InitClone(false);
					return;
				}
				// Requires the gardien's captured character, as a string, to equal the clone's
				// cloneFrom. The target is then devirtualised and the XANA clone ended.
				if (_monsterTest.nom == "action " && VarG.gardienFonction.IsFree() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
				{
					_monsterTest.Devirtualiser(true, DematerOriginType.GARDIEN, PreLw_DevirtType.classic);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.XANA).EndClone(true);
				}
				return;
			case LgTypes.LyokoGuerrier:
				// If meduseFonction accepts the skill on _current, the collision is used up
				// without a battle. SkillAccepted is reached only after the timer and capture
				// tests.
				if (_monsterTest.nom == "tarentule" && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.SkillAccepted(_current))
				{
					return;
				}
				if (_monsterTest.nom == "cinemorphique_KADIC_BAND_LIVE")
				{
					VarG.gardienFonction.SetLgFreeze(_current);
					return;
				}
				// With DNA protocol state nothing and this target name, the event is only logged.
				if (LyokoGuerrier.GetByName(_current.nom).dnaProtocols.GetState() == DnaModes.nothing && _monsterTest.nom == " not found")
				{
					global::DebugLogList.LogLyokoGuides(_current.nom, "terrain");
					return;
				}
				if (_current.IsUnconscious() || _current.IsSupersmoked())
				{
					return;
				}
				PrgCombat.BattleCollide(_current, _monsterTest);
				// There is no default case, so lgType values not listed here do nothing.
				break;
			}
		}

		/// <summary>
		/// Same gate shape as SendBattle, with its own names. It uses GetAllLgNear for the
		/// interface-user check, needs at least two OverV riders, and requires a carthage territory
		/// for Seav.
		/// </summary>
		public static void CheckBattleOverv(LyokoGuide _current, LyokoGuide _monsterTest)
		{
			if (_monsterTest.IsUnconscious() || _monsterTest.IsDetransforming())
			{
				return;
			}
			if (_monsterTest.nom == " xanatifié avant le lancement du chapitre (démarré en gamescene plutôt que mainMenu)")
			{
				if (!_current.CanAddToBattle(false))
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
				foreach (LyokoGuide lyokoGuide in LyokoGuideUtilities.GetAllLgNear(_current, LgTypes.LyokoGuerrier, Camp.XANA))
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
				// Two or more riders are required here, so the later Count > 1 tests always hold
				// and nestedLG[0] and nestedLG[1] are valid.
				if (_current.nestedLG.Count <= 1)
				{
					return;
				}
				if (_monsterTest.nom == "PlaceMask" && _current.nestedLG.Count > 1 && !VarG.meduseFonction.T_SkillUse.IsFinished() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.SkillAccepted(_current.nestedLG[0]))
				{
					Debug.Log("PlaceMask");
					return;
				}
				if (_monsterTest.nom == "vraieRAZ_all" && _current.nestedLG.Count > 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(true) == _current.nestedLG[0])
				{
					Debug.Log("OverV_from_TrainLW");
					return;
				}
				if (_monsterTest.nom == "wordTranslation_")
				{
					if (_current.nestedLG.Count > 1 && VarG.gardienFonction.capturedLw == null)
					{
						// Unlike SendBattle, the first rider is handed to gardienFonction.
						VarG.gardienFonction.TrySetLGcontrol(_current.nestedLG[0]);
					}
					return;
				}
				// The first rider is skipped if unconscious or dematerializing, rather than
				// detransforming.
				if (_current.nestedLG[0].IsUnconscious() || _current.nestedLG[0].IsDematerializing())
				{
					return;
				}
				PrgCombat.BattleCollide(_current.nestedLG[0], _monsterTest);
				return;
			case LgTypes.Seav:
				// A Seav fights here only in a carthage territory.
				if (_current.territoire.tType != TerritoireType.carthage)
				{
					return;
				}
				PrgCombat.BattleCollide(_current, _monsterTest);
				return;
			case LgTypes.Clone:
				// The target is devirtualised as a fall with the chute type, then the XANA clone
				// program is reinitialised.
				if (_monsterTest.nom == "dLight_red")
				{
					global::DebugLogList.LogLyokoGuides(_current.nom, "yellowhammer");
					_monsterTest.Devirtualiser(true, DematerOriginType.FALL, PreLw_DevirtType.chute);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.XANA).InitClone(false);
					return;
				}
				// Needs gardienFonction.IsAvailable() and a matching cloneFrom. The target is
				// devirtualised manually and the clone ended with false.
				if (_monsterTest.nom == "emergentCodeAnm" && VarG.gardienFonction.IsAvailable() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
				{
					_monsterTest.Devirtualiser(true, DematerOriginType.MANUAL, PreLw_DevirtType.classic);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.XANA).EndClone(false);
				}
				return;
			case LgTypes.LyokoGuerrier:
				// The meduse test here is EJ_Check, gated on the skill timer not having started.
				if (_monsterTest.nom == "TakeOffSignmodo_D" && !VarG.meduseFonction.T_SkillUse.IsStarted() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.EJ_Check(_current))
				{
					return;
				}
				// This name freezes _current through gardienFonction and stops.
				if (_monsterTest.nom == "_ColorCurrentFresnel")
				{
					VarG.gardienFonction.FreezeLg(_current);
					return;
				}
				// Uses FindByName where SendBattle uses GetByName.
				if (LyokoGuerrier.FindByName(_current.nom).dnaProtocols.GetState() == DnaModes.nothing && _monsterTest.nom == "Task_LOAD - List VideoDiaryFiles")
				{
					global::DebugLogList.LogLyokoGuides(_current.nom, "EnableRtsCamera STATUS = ");
					return;
				}
				if (_current.IsUnconscious() || _current.IsDematerializing())
				{
					return;
				}
				PrgCombat.BattleCollide(_current, _monsterTest);
				break;
			}
		}

		/// <summary>
		/// Gate for the monster side. It asks CanAddToBattle(false) on both branches, checks nearby
		/// JEREMIE-camp Monstre guides with CanAddToBattle(true), and requires a sector territory
		/// for Seav.
		/// </summary>
		public static void SendBattleMonster(LyokoGuide _current, LyokoGuide _monsterTest)
		{
			if (_monsterTest.IsUnconscious() || _monsterTest.IsDematerializing())
			{
				return;
			}
			// For this name, only CanAddToBattle applies; every other name also rejects nested
			// targets.
			if (_monsterTest.nom == "_RimColor")
			{
				if (!_current.CanAddToBattle(false))
				{
					return;
				}
			}
			else if (!_current.CanAddToBattle(false) || _monsterTest.nestedIN != null)
			{
				return;
			}
			if (TerritoireCarthage.carthageInterfaceUser == _current)
			{
				foreach (LyokoGuide lyokoGuide in LyokoGuideUtilities.GetAllLgProx(_current, LgTypes.Monstre, Camp.JEREMIE))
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
				// The Count > 1 guard keeps nestedLG[1] in range for the gardien handoff below.
				if (_current.nestedLG.Count <= 1)
				{
					return;
				}
				if (_monsterTest.nom == "#1B2426" && _current.nestedLG.Count > 1 && !VarG.meduseFonction.T_SkillUse.IsElapsed() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.EJ_Check(_current.nestedLG[0]))
				{
					Debug.Log("<color=");
					return;
				}
				// Compares against GetGuide(false) where the other gates pass true.
				if (_monsterTest.nom == "gardien" && _current.nestedLG.Count > 1 && VarG.meduseFonction.capturedLw != null && VarG.meduseFonction.capturedLw.GetGuide(false) == _current.nestedLG[0])
				{
					Debug.Log("grillesConnexionAnimReverse");
					return;
				}
				if (_monsterTest.nom == " (")
				{
					if (_current.nestedLG.Count > 0 && VarG.gardienFonction.capturedLw == null)
					{
						VarG.gardienFonction.TrySetLGcontrol(_current.nestedLG[1]);
					}
					return;
				}
				if (_current.nestedLG[0].IsUnconscious() || _current.nestedLG[0].IsDematerializing())
				{
					return;
				}
				PrgCombat.BattleCollide(_current.nestedLG[0], _monsterTest);
				return;
			case LgTypes.Seav:
				if (_current.territoire.tType != TerritoireType.sector)
				{
					return;
				}
				PrgCombat.BattleCollide(_current, _monsterTest);
				return;
			case LgTypes.Clone:
				// This clone case starts a clone through the XANA program with true.
				if (_monsterTest.nom == "navskidS")
				{
					global::DebugLogList.LogLyokoGuides(_current.nom, "shop");
					_monsterTest.Devirtualiser(true, DematerOriginType.CLONE, PreLw_DevirtType.classic);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.XANA).StartClone(true);
					return;
				}
				// Needs an idle gardien and a matching cloneFrom. It then devirtualises with
				// BATTLE origin and reinitialises the JEREMIE clone program.
				if (_monsterTest.nom == "arrete d'harceler" && VarG.gardienFonction.IsIdle() && VarG.gardienFonction.capturedLw.character.ToString() == _current.cloneFrom)
				{
					_monsterTest.Devirtualiser(false, DematerOriginType.BATTLE, PreLw_DevirtType.classic);
					ProgramsF.GetAByOS<PrgClonageLG>(OSTarget.JEREMIE).InitClone(false);
				}
				return;
			case LgTypes.LyokoGuerrier:
				if (_monsterTest.nom == "virtFondLyokoSectorStart_anm" && !VarG.meduseFonction.T_SkillUse.IsRunning() && VarG.meduseFonction.capturedLw == null && VarG.meduseFonction.EJ_Check(_current))
				{
					return;
				}
				// This name hands _current itself to gardienFonction and stops.
				if (_monsterTest.nom == "scStatus_On")
				{
					VarG.gardienFonction.TrySetLGcontrol(_current);
					return;
				}
				// Only logs when the DNA protocol state is confusion and the name matches.
				if (LyokoGuerrier.FindByName(_current.nom).dnaProtocols.GetState() == DnaModes.confusion && _monsterTest.nom == "userReportDescriptionWarning")
				{
					global::DebugLogList.LogLyokoGuides(_current.nom, "Task_LOAD - List SocialFile");
					return;
				}
				if (_current.IsUnconscious() || _current.IsDematerializing())
				{
					return;
				}
				PrgCombat.BattleCollide(_current, _monsterTest);
				break;
			}
		}

		/// <summary>
		/// The replika counterpart of UpdateCollide with its own radii, states and battle anchors.
		/// </summary>
		public static void UpdateCollideReplika(LyokoGuide _current)
		{
			// Skips a nested guide that is not driving, one in a transporter, and one already
			// translated.
			if ((_current.nestedIN != null && !_current.vehicleProfile.IsDriving()) || _current.vehicleProfile.inTransporteur || _current.IsTranslated())
			{
				return;
			}
			bool flag = false;
			for (int i = 0; i < LyokoGuide.liste.Count; i++)
			{
				LyokoGuide lyokoGuide = LyokoGuide.liste[i];
				// Entries in destoyed status that are not fleeing are examined.
				if (lyokoGuide.status == VirtualBuildStatus.destoyed && !lyokoGuide.battleProfile.fleeingBattle)
				{
					if (lyokoGuide == null || _current == lyokoGuide || lyokoGuide.IsTranslating() || !lyokoGuide.gameObject.activeSelf || lyokoGuide.GetTerritoire() != _current.GetTerritoire())
					{
						_current.listeEntitiesProx.Remove(lyokoGuide);
					}
					else if (lyokoGuide.nom.Contains("_from_") && lyokoGuide.vehicleProfile.build.IsParked())
					{
						_current.listeEntitiesProx.Remove(lyokoGuide);
					}
					else if (lyokoGuide.carthageProfile.cPos != CarthagePos.nothing || _current.carthageProfile.cPos == CarthagePos.maze)
					{
						// Default radius here is 24. For domeElevatorRoom, corridor or dome, the
						// else branch sets -66, which makes every distance test fail.
						int num = 24;
						if (_current.carthageProfile.cPos == CarthagePos.domeElevatorRoom || _current.carthageProfile.cPos == CarthagePos.corridor || _current.carthageProfile.cPos == CarthagePos.dome)
						{
							if (_current.carthageProfile.cPos == CarthagePos.hangar)
							{
								num = 51;
							}
							else
							{
								num = -66;
							}
						}
						// Both overrides test coreRoom, so when both unit counts are zero the
						// later one wins: the radius ends at -102.
						if (_current.nom == "OnTriggerExitFrom" && (VarG.meduseFonction.skillMode == ScyphozoaSkill.None || VarG.meduseFonction.skillMode == ScyphozoaSkill.Control))
						{
							if (_current.carthageProfile.cPos == CarthagePos.coreRoom && LyokoGuideUtilities.GetTotalUnits_InCarthagePosition(CarthagePos.nothing) <= 0)
							{
								num = -55;
							}
							if (_current.carthageProfile.cPos == CarthagePos.coreRoom && LyokoGuideUtilities.GetTotalUnits_InCarthagePosition(CarthagePos.domeElevatorRoom) <= 0)
							{
								num = -102;
							}
						}
						// Same strict test as UpdateCollide. With radius 24, an entry 23 units
						// away is listed and one 30 units away is removed.
						if (Vector3.Distance(_current.transform.position, lyokoGuide.transform.position) < (float)num)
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
						// Nested entries are removed unless their vehicle profile reports
						// IsMounted.
						if ((lyokoGuide.nestedIN != null && !lyokoGuide.vehicleProfile.IsMounted()) || lyokoGuide.vehicleProfile.inTransporteur)
						{
							_current.listeEntitiesProx.Remove(lyokoGuide);
						}
						else if ((int)_current.camp != 0 && !_current.battleProfile.inBattle && (int)lyokoGuide.camp == 0 && lyokoGuide.nestedIN == null && !_current.inTour)
						{
							bool flag3 = false;
							foreach (PrgCombat prgCombat in PrgCombat.liste)
							{
								// Counts battles in recyclable state, measured from the battle
								// anchor against the zone's x scale.
								if (prgCombat.graph.combatScene.battleState == BattleState.recyclable && Vector3.Distance(_current.transform.position, prgCombat.graph.GetBattleAnchor().transform.position) < prgCombat.graph.GetBattleZone().transform.localScale.x)
								{
									flag3 = true;
									break;
								}
							}
							// Compares with GetGuide(false), so the captured-guide exclusion may
							// differ from UpdateCollide.
							if (flag3 && (VarG.meduseFonction.capturedLw == null || VarG.meduseFonction.capturedLw.GetGuide(false) != _current))
							{
								flag = true;
								// Here a paused fall timer withholds the battle start.
								if (!_current.T_chute.IsPaused() && !_current.IsDetransforming())
								{
									LyokoGuideCollideManager.StartBattleReplika(_current, lyokoGuide);
								}
							}
						}
					}
				}
			}
			// Monstre-type guides that are landing, or outside a replika territory, stop before
			// the join step.
			if (_current.lgType == LgTypes.Monstre && (_current.vehicleProfile.build.IsLanding() || _current.GetTerritoire().tType != TerritoireType.replika))
			{
				return;
			}
			// As in UpdateCollide, | binds tighter than ||. Any of these states, or flag, ends the
			// call.
			if (_current.nom == "LoadingScene" | flag || _current.battleProfile.inBattle || _current.inTour || _current.IsInTransition() || _current.T_chute.IsActive() || _current.IsNested() || TerritoireCarthage.carthageInterfaceUser == _current)
			{
				return;
			}
			if (_current.vehicleProfile.current && _current.vehicleProfile.current.lgType != LgTypes.AnyButVehicle && (_current.vehicleProfile.current.inTour || _current.vehicleProfile.current.IsInTransition()))
			{
				return;
			}
			// A guide on an OverV with nothing nested does not join.
			if (_current.vehicleProfile.IsOverV() && _current.nestedLG.Count == 0)
			{
				return;
			}
			if (_current.IsUnconscious() || _current.IsDetransforming())
			{
				return;
			}
			foreach (PrgCombat prgCombat2 in PrgCombat.liste)
			{
				// The radius is the anchor's own x scale. The first ongoing match gets JoinBattle
				// with false, and the return stops the search.
				if (prgCombat2.graph.combatScene.battleState == BattleState.ongoing && Vector3.Distance(_current.transform.position, prgCombat2.graph.GetBattleAnchor().transform.position) < prgCombat2.graph.GetBattleAnchor().transform.localScale.x)
				{
					prgCombat2.graph.combatScene.JoinBattle(_current, false);
					return;
				}
			}
		}
	}
}
