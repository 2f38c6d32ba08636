/*
 * Spawns XANA monsters, starts tower attacks and reshapes Lyoko for the story chapter given by
 * ChapterManager.currentChapter.id. Every branch is chosen by that id and, in Call, also by an
 * optional preciseCall string. CallMonsters and Call are separate entry points. Call first picks a
 * tower into its local a, then uses it as a spawn anchor, an attack target or the source of a
 * territory. Chapters without a case do nothing. The guardian helpers both resolve to
 * VarG.banquise and return the world position of its extremity.
 */
using System;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using JetBrains.Annotations;
using Random = UnityEngine.Random;

namespace IFSCL {
	public static class ChapterAtk {
		//CALL MONSTERS
		public static void CallMonsters () {
			switch (ChapterManager.currentChapter.id)
			{
				case 1:
					// The zone event's extra target is moved under Aelita's current territory
					// before its localPosition is read, so the spawn point is measured relative to
					// that territory and not to its former parent. SetParent keeps the world
					// position, so only the local coordinates change.
					var ch01_monster_target = OnZoneEventVirtual.GetByUUID("CH01_MONSTER_DOT").additionalTarget;
					ch01_monster_target.transform.SetParent(VarG.aelita.GetGuide().GetTerritoire().transform);
					LyokoGuide.Create (Lex.bluegiant,VirtOrigin.SC,VarG.aelita.GetGuide().GetTerritoire().C(ch01_monster_target.transform.localPosition),2);
					break;
				case 2:
					// Chapter 2 places one kankrelat and one bluegiant on Aelita's position. The
					// bluegiant call leaves Create's last argument at its default.
					LyokoGuide.Create (Lex.kankrelat,VirtOrigin.SC,VarG.aelita.C(), 1);
					LyokoGuide.Create (Lex.bluegiant,VirtOrigin.SC,VarG.aelita.C());
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// An empty preciseCall means the chapter's default setup. Chapters 5 and 6 also branch on
		/// named values such as "monstersForGuardian" or "removeTowers", while chapters 2 to 4 only
		/// log it.
		/// </summary>
		public static void Call (string preciseCall = "") {
			// a holds the tower the chapter works with. It stays null for chapter 2 and for
			// chapter 6's "firstMonsters" and "removeTowers" calls.
			Tour a = null;
			Debug.Log("Call ChapterAtk preciseCall="+preciseCall+" | ChapterID = "+ChapterManager.currentChapter.id);
			switch (ChapterManager.currentChapter.id) {
				case 2:
					LyokoGuide.Create (Lex.kankrelat, VirtOrigin.SC, VarG.foret.towerList[2].C());
					break;
				case 3:
					a = VarG.montagne.towerList[1];
					// The value is assigned before the tower is activated with DestabilizeHealth,
					// so it is already set when ActiverTourFinal runs.
					TowerAttack.nextHealthDestabilize = Lex.odd.ToString();
					Camps.xana.EnableXana();
					Camps.xana.ActiverTourFinal(a,preciseCall: TowerAttackType.DestabilizeHealth);

					// Both monsters go to towers 0 and 9 of the territory of Ch03_Steps.towerN,
					// which need not be the territory of a.
					LyokoGuide.Create (Lex.bluegiant,VirtOrigin.SC,Ch03_Steps.towerN.GetTerritoire().towerList[0].C(), 1);
					LyokoGuide.Create (Lex.kankrelat, VirtOrigin.SC, Ch03_Steps.towerN.GetTerritoire().towerList[9].C());

                    ProgramsF.GetA_SC<PrgMonoscan>().DisplayTower(a, false, global::Camp.XANA);
                    // Any exception while fetching scanner 1 or opening its scanographe is caught
                    // and reported with MSG.AffCriticalInfo. The rest of the chapter 3 setup has
                    // already run by then, and Call returns normally.
                    try	{
						Scanner.GetScanner (1).scanographe.Open (true);
					} catch {
						MSG.AffCriticalInfo ("couldn't find scanographe 1");
					}
					break;
				case 4:
					a = VarG.desert.towerList[9];
					LyokoGuide.CreateOrTp (Lex.skid, a.C());
					LyokoGuide.Create (Lex.bluegiant, VirtOrigin.SC, a.GetTerritoire().towerList[1].C(), 1);
					LyokoGuide.Create (Lex.kankrelat, VirtOrigin.SC, a.GetTerritoire().towerList[6].C(), 1);
					// The attack part runs only while XANA has no activated tower in VarG.scLyoko.
					// A later call therefore adds the skid and monsters again, but it does not
					// teleport Aelita or start a second attack.
					if (!Camps.xana.HasActivatedTower_In(VarG.scLyoko))
					{
						VarG.aelita.GetGuide().teleportProfile.ToPosDirect(VarG.desert, a);
						LyokoGuide.Create(Lex.kankrelat, VirtOrigin.SC, a.C(), 1);
						// The attacking tower is tower 2 of a's territory, while a itself is where
						// Aelita, the skid and the kankrelat are placed.
						Camps.xana.ActiverTourFinal(a.GetTerritoire().towerList[2],preciseCall: TowerAttackType.SuicideAutobus);
						VarG.odd.LinkToRealMapItem (RealMapItem.attackTarget);
						VarG.ulrich.LinkToRealMapItem (RealMapItem.attackTarget);
					}
					break;
				case 5:
					// Before step 4 the chapter works around forest tower 9. From step 4 on it
					// uses forest tower 5, so step 3 gives towerList[9] and step 4 gives
					// towerList[5].
					if (ChapterManager.currentStep < 4)
					{
						a = VarG.foret.towerList[9];
					}
					else
					{
						a = VarG.foret.towerList[5];
					}

					// The default setup runs only for an empty preciseCall. The switch below then
					// reaches its default case and adds nothing.
					if (preciseCall == "")
					{
						if (ChapterManager.currentStep < 4)
						{
							LyokoGuide.CreateOrTp (Lex.skid, a.C());
							XanaMonsterCreator.CreateSuite (VarG.aelita.GetGuide().C(), Lex.megasaurus, 0, LyokoOrder.persecuteLW, Lex.skid);
						}
						else
						{
							// From step 4, the next assault time is forced to 4 before the
							// SwarmRats attack starts on a.
							TowerAttack.ForceNextAssaultTimeTo(4);
							LyokoGuide.CreateOrTp (Lex.skid, VarG.montagne.towerList[8].C());
							Camps.xana.ActiverTourFinal(a,preciseCall: TowerAttackType.SwarmRats);
							XanaMonsterCreator.CreateSuite (VarG.foret.towerList[6].C(), Lex.bluegiant, 3);
							XanaMonsterCreator.CreateSuite (VarG.foret.towerList[3].C(), Lex.manta, 1, LyokoOrder.persecuteLW, Lex.skid);
						}
					}

					switch (preciseCall)
					{
						case "accueilUlrich":
							LyokoGuide.Create (Lex.hornet, VirtOrigin.SC, VarG.ulrich.GetGuide().C(),2);
							break;
						case "monstersForGuardian":
							if (VarG.aelita.IsVirt())
							{
								// Spawning waits for the callback of the path search. If no tower
								// is found, the error is logged and no monster is created. Both
								// suites use the closest tower's position, converted through
								// Aelita's territory at the moment the callback runs.
								VarG.aelita.GetGuide().GetClosestTowerByPath(
									closestTower => {
					                if (closestTower == null) {
					                    Debug.LogError("couldn't find closestTower for monster spawn");
					                    return;
					                }
                					XanaMonsterCreator.CreateSuite (VarG.aelita.GetGuide().GetTerritoire().C(closestTower.transform.position), Lex.bluegiant, 2);
									XanaMonsterCreator.CreateSuite (VarG.aelita.GetGuide().GetTerritoire().C(closestTower.transform.position), Lex.manta, 2, LyokoOrder.persecuteLW, Lex.skid);
								});
							}

							break;
						case "defendRatsTower":
							// The spawn points come from the additional targets of the CH05 zone
							// events, read as local positions inside a's territory.
							LyokoGuide.Create (Lex.bluegiant, VirtOrigin.SC, a.GetTerritoire().C(OnZoneEventVirtual.GetByUUID("CH05_MONSTER_RATS").additionalTarget.transform.localPosition),2);
							break;
						case "defendRatsTowerFirst":
							LyokoGuide.Create (Lex.kankrelat, VirtOrigin.SC, a.GetTerritoire().C(OnZoneEventVirtual.GetByUUID("CH05_MONSTER_RATSFIRST").additionalTarget.transform.localPosition),1);
							break;
						default:
							break;
					}
					break;
				case 6:
					switch (preciseCall)
					{
						case "firstMonsters":
							// Only the first virtualized character, checked in the order Sissi,
							// Ulrich, Yumi, gets the three hornets and the kankrelat with
							// LyokoOrder.persecuteLW. If none is virtualized, nothing spawns.
							if (VarG.sissi.IsVirt())
							{
								XanaMonsterCreator.CreateSuite(VarG.sissi.GetGuide().GetClosestTower().C(), Lex.hornet, 3,
									LyokoOrder.persecuteLW, Lex.sissi);
								XanaMonsterCreator.CreateSuite(VarG.sissi.GetGuide().GetClosestTower().C(), Lex.kankrelat, 1,
									LyokoOrder.persecuteLW, Lex.sissi);
							}
							else if (VarG.ulrich.IsVirt())
							{
								XanaMonsterCreator.CreateSuite(VarG.ulrich.GetGuide().GetClosestTower().C(), Lex.hornet, 3,
									LyokoOrder.persecuteLW, Lex.ulrich);
								XanaMonsterCreator.CreateSuite(VarG.ulrich.GetGuide().GetClosestTower().C(), Lex.kankrelat, 1,
									LyokoOrder.persecuteLW, Lex.ulrich);
							}	
							else if (VarG.yumi.IsVirt())
							{
								XanaMonsterCreator.CreateSuite(VarG.yumi.GetGuide().GetClosestTower().C(), Lex.hornet, 3,
									LyokoOrder.persecuteLW, Lex.sledge);
								XanaMonsterCreator.CreateSuite(VarG.yumi.GetGuide().GetClosestTower().C(), Lex.kankrelat, 1,
									LyokoOrder.persecuteLW, Lex.sledge);
							}
							break;
						case "removeTowers":
							// Destroys a fixed set of towers across four territories, each with
							// the argument true.
							VarG.banquise.towerList[2].Detruire(true);
							VarG.banquise.towerList[3].Detruire(true);
							VarG.banquise.towerList[9].Detruire(true);
							VarG.desert.towerList[2].Detruire(true);
							VarG.desert.towerList[4].Detruire(true);
							VarG.desert.towerList[2].Detruire(true);VarG.desert.towerList[3].Detruire(true);
							VarG.foret.towerList[7].Detruire(true);
							VarG.foret.towerList[3].Detruire(true);
							VarG.foret.towerList[8].Detruire(true);
							VarG.montagne.towerList[8].Detruire(true);
							VarG.montagne.towerList[6].Detruire(true);
							VarG.montagne.towerList[5].Detruire(true);
							VarG.montagne.towerList[4].Detruire(true);
							break;
						default:
							// Any other preciseCall, including an empty one, starts the
							// NuclearOverload attack on banquise tower 5.
							a = VarG.banquise.towerList[5];
							Camps.xana.ActiverTourFinal(a,preciseCall: TowerAttackType.NuclearOverload);
							break;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Guardian points A and B both resolve to VarG.banquise.
		/// </summary>
		public static Territoire GetGuardianTP_A () {
			return VarG.banquise;
		}

		public static Vector3 GetGuardianTPV3_A () {
			return GetGuardianTP_A().GetExtremity().transform.position;
		}
		
		public static Territoire GetGuardianTP_B () {
			return VarG.banquise;
		}

		public static Vector3 GetGuardianTPV3_B () {
			return GetGuardianTP_B().GetExtremity().transform.position;
		}

	}
}
