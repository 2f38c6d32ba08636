/*
 * Sets up chapter-specific monster spawns and attack scenarios, choosing the branch by the current
 * chapter's id. CallMonsters places monsters relative to aelita's guide for chapters 1 and 2. Call
 * builds the larger scenario for chapters 2 to 4, which can include activating XANA towers,
 * placing monsters at towers, opening scanner 1's scanographe and moving aelita. Chapters without
 * a case do nothing in either method.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
    public static class ChAttacks
	{
		public static void CallMonsters()
		{
			switch (ChapterManager.currentChapter.id)
			{
			case 1:
				// Reparenting the marker's target onto aelita's territory first means its
				// localPosition on the next line is read relative to that territory.
				OnZoneEventVirtual.GetByUUID("CH01_MONSTER_DOT").additionalTarget.transform.SetParent(VarG.aelita.GetGuide(true).GetTerritoire().transform);
				LyokoGuide.Create("kankrelat", CRDManager.C(VarG.aelita.GetGuide(true).GetTerritoire(), OnZoneEventVirtual.GetByUUID("CH01_MONSTER_DOT").additionalTarget.transform.localPosition, false), 2, false, false, false, null, null);
				return;
			case 2:
				LyokoGuide.Create("frolion", CRDManager.C(VarG.aelita, false), 1, false, false, false, null, null);
				LyokoGuide.Create("kankrelat", CRDManager.C(VarG.aelita, false), 0, false, false, false, null, null);
				return;
			default:
				return;
			}
		}

        public static void Call()
		{
			switch (ChapterManager.currentChapter.id)
			{
			case 2:
				// Chapter 2 only spawns a frolion at forest tower index 2 and then exits the
				// switch.
				LyokoGuide.Create("frolion", CRDManager.C(VarG.foret.towerList[2], false), 0, false, true, false, null, null);
				break;
			case 3:
				// This is set before ActiverTourFinal is called with the DestabilizeHealth attack
				// type.
				TowerAttack.nextHealthDestabilize = "odd";
				Camps.xana.EnableXana();
				Camps.xana.ActiverTourFinal(VarG.montagne.towerList[1], false, TowerAttackType.DestabilizeHealth,null);
				LyokoGuide.Create("kankrelat", CRDManager.C(Ch03_Steps.towerN.GetTerritoire().towerList[0], false), 1, false, true, false, null, null);
				LyokoGuide.Create("frolion", CRDManager.C(Ch03_Steps.towerN.GetTerritoire().towerList[9], false), 0, false, true, false, null, null);
				ProgramsF.GetA_SC<PrgMonoscan>().DisplayTower(VarG.montagne.towerList[1],false, global::Camp.XANA);
				// A failure to reach scanner 1's scanographe is caught and shown as a critical
				// message, and the setup already done above stays in place.
				try
				{
					Scanner.GetScanner(1).scanographe.Open(true, false, ScannerEnergyAction.none);
					return;
				}
				catch
				{
					MSG.AffCriticalInfo("couldn't find scanographe 1");
					return;
				}
			case 4:
				Tour tour = VarG.desert.towerList[9];
				// A guide is created for aelita at desert tower 9 when she is not virtualized.
				// Otherwise her existing guide is teleported there.
				if (!VarG.aelita.IsVirt())
				{
					LyokoGuide.Create("aelita", CRDManager.C(tour, false), 0, false, true, false, null, null);
				}
				else
				{
					VarG.aelita.GetGuide(true).DirectTeleport(tour.GetTerritoire(), tour, default(Vector3), true);
				}
				LyokoGuide.Create("kankrelat", CRDManager.C(tour.GetTerritoire().towerList[1], false), 1, false, true, false, null, null);
				LyokoGuide.Create("frolion", CRDManager.C(tour.GetTerritoire().towerList[6], false), 1, false, true, false, null, null);
				// Only when XANA has no activated tower in scLyoko does this branch run. It moves
				// aelita, adds a frolion, activates desert tower 2 with SuicideAutobus and links
				// odd and ulrich to attackTarget.
				if (!Camps.xana.HasActivatedTower_In(VarG.scLyoko))
				{
					VarG.aelita.GetGuide(true).DirectTeleport(VarG.desert, VarG.desert.towerList[9], default(Vector3), true);
					LyokoGuide.Create("frolion", CRDManager.C(VarG.desert.towerList[9], false), 1, false, true, false, null, null);
					Camps.xana.ActiverTourFinal(VarG.desert.towerList[2], false, TowerAttackType.SuicideAutobus, null);
					VarG.odd.LinkToRealMapItem(RealMapItem.attackTarget);
					VarG.ulrich.LinkToRealMapItem(RealMapItem.attackTarget);
					return;
				}
				break;
			default:
				return;
			}
		}
    }
}
