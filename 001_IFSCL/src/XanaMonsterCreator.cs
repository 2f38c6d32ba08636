/*
 * Spawns XANA monsters in a Lyoko territory. CreateStartum picks a spawn location, a monster type
 * and a copy count from the order, the special order and how many of each type are already on the
 * sector. It then hands off to CreateSuite. CreateSuite may move the spawn point for Carthage
 * orders and trims the copies to fit a sector power budget. It can also cancel the spawn, and
 * otherwise creates the LyokoGuide and gives it its order. RandomMonster makes every random type
 * pick; DebugXana forwards log lines to Xana.
 */
using System.Collections.Generic;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL;

public class XanaMonsterCreator
{
	/// <summary>
	/// When specialCarthageElement is given, the spawn is placed at that element in Carthage and
	/// the tour argument is only used for the territory otherwise. With no special element, `tour`
	/// must be non-null, since both its territory and its coordinates are read.
	/// </summary>
	public static void CreateStartum(Tour tour, LyokoOrder ordre = LyokoOrder.nothing, SpecialOrder ordreSpecial = SpecialOrder.NONE, string LGharcelement = "", LyokoElement specialCarthageElement = null)
	{
		Territoire territoire = ((specialCarthageElement != null) ? VarG.carthage : tour.GetTerritoire());
		CRDManager crd = ((specialCarthageElement != null) ? CRDManager.C(territoire, specialCarthageElement.transform.localPosition, false) : CRDManager.C(tour, false));
		// Tower attacks retarget the spawn away from `tour`. Outside Carthage and its replika, the
		// spawn moves to a random tower that XANA or the neutral camp has activated. If no such
		// tower exists, the error is logged and crd keeps its earlier value.
		if (ordre == LyokoOrder.attackTower)
		{
			List<Tour> availableTowers = new List<Tour>();
			if (territoire != VarG.carthage && territoire != VarG.replika_carthage)
			{
				for (int i = 0; i < territoire.towerList.Count; i++)
				{
					if (territoire.towerList[i].IsActivatedBy(Camp.XANA) || territoire.towerList[i].IsActivatedBy(Camp.NEUTRE))
					{
						availableTowers.Add(territoire.towerList[i]);
					}
				}
				if (availableTowers.Count <= 0)
				{
					Debug.LogError("Aucune tour disponible dans le territoire - erreur!");
				}
				else
				{
					// Unity's integer Random.Range excludes the maximum, so with 3 candidate
					// towers the index is 0, 1 or 2.
					int index = UnityEngine.Random.Range(0, availableTowers.Count);
					crd = CRDManager.C(availableTowers[index], false);
					DebugXana("tour random définie pour la virtualisation du monstre : " + availableTowers[index].inUniverseID);
				}
			}
			else
			{
				crd = CRDManager.C(territoire, 1, false);
			}
		}
		int nbCopies = 0;
		string nomMonstre = "kankrelat";
		List<string> listeMonstres = new List<string>();
		// Special orders without a case here create nothing and return at once.
		switch (ordreSpecial)
		{
		default:
			return;
		case SpecialOrder.NONE:
		case SpecialOrder.SOUTIEN_BOSS:
			if (ordre == LyokoOrder.attackTower)
			{
				// Attacking a tower caps each type per sector. In Carthage, rampants spawn only
				// while fewer than 3 are present, and the first one brings 2 copies. Elsewhere,
				// megatanks spawn only while fewer than 2 are present, and the first brings 1
				// copy. Once the cap is reached, nothing is created.
				if (crd.GetTerritoire().IsCarthageOrReplikaCarthage())
				{
					if (LyokoGuideUtilities.GetTotalMonsterType_OnSector(crd.GetTerritoire(), "rampant") < 3)
					{
						nomMonstre = "rampant";
						if (LyokoGuideUtilities.GetTotalMonsterType_OnSector(crd.GetTerritoire(), "rampant") == 0)
						{
							nbCopies = 2;
						}
					}
					else
					{
						return;
					}
				}
				else if (LyokoGuideUtilities.GetTotalMonsterType_OnSector(crd.GetTerritoire(), "megatank") < 2)
				{
					nomMonstre = "megatank";
					if (LyokoGuideUtilities.GetTotalMonsterType_OnSector(crd.GetTerritoire(), "megatank") == 0)
					{
						nbCopies = 1;
					}
				}
				else
				{
					return;
				}
			}
			else
			{
				// The two territory checks are independent. A territory type that matches neither
				// keeps the default "kankrelat". On surface or replika, optional types join the
				// pool only under their XANA flag and per-sector cap. Megatanks are also left out
				// for boss-support orders.
				TerritoireType tType = territoire.tType;
				if (tType == TerritoireType.surface || tType == TerritoireType.replika)
				{
					listeMonstres.AddMany("kankrelat", "block", "krabe", "frolion");
					if (LyokoGuideUtilities.GetTotalMonsterType_OnSector(crd.GetTerritoire(), "megatank") < 2 && ordreSpecial != SpecialOrder.SOUTIEN_BOSS)
					{
						listeMonstres.AddMany("megatank");
					}
					if (Camps.xana.utils.canSpawnMantasOnSurface && LyokoGuideUtilities.GetTotalMonsterType_OnSector(crd.GetTerritoire(), "manta") < 3)
					{
						listeMonstres.AddMany("manta");
					}
					if (Camps.xana.utils.canSpawnTarentulas && LyokoGuideUtilities.GetTotalMonsterType_OnSector(crd.GetTerritoire(), "tarentule") < 3)
					{
						listeMonstres.AddMany("tarentule");
					}
					nomMonstre = RandomMonster(listeMonstres);
				}
				tType = territoire.tType;
				if (tType == TerritoireType.carthage || tType == TerritoireType.replika_carthage)
				{
					listeMonstres.AddMany("rampant", "manta");
					// A dome-void attack always sends a manta rather than a random pick.
					if (ordre == LyokoOrder.attackDomeVoid)
					{
						nomMonstre = "manta";
					}
					else
					{
						nomMonstre = RandomMonster(listeMonstres);
					}
				}
				// Copy counts use the exclusive upper bound, so Range(0, 2) gives 0 or 1 and
				// Range(1, 3) gives 1 or 2. For example, a defended tower with a rolled krabe
				// count of 1 ends with 2 copies. These are requests only, because CreateSuite may
				// lower them.
				switch (nomMonstre)
				{
				case "megatank":
				case "tarentule":
					nbCopies = 0;
					break;
				case "krabe":
				case "block":
				case "manta":
					nbCopies = UnityEngine.Random.Range(0, 2);
					break;
				case "kankrelat":
				case "frolion":
				case "rampant":
					nbCopies = UnityEngine.Random.Range(1, 3);
					break;
				}
				if (ordre == LyokoOrder.defendTower)
				{
					nbCopies++;
				}
			}
			DebugXana("createMonsters " + nomMonstre + " at " + territoire.GetTranslatedName() + ", copies number " + nbCopies);
			// With a special Carthage element, no tower is passed on, so CreateSuite gets no
			// attack or defend target.
			if (specialCarthageElement != null)
			{
				CreateSuite(crd, nomMonstre, nbCopies, ordre, LGharcelement);
			}
			else
			{
				CreateSuite(crd, nomMonstre, nbCopies, ordre, LGharcelement, tour);
			}
			break;
		case SpecialOrder.POLYMORPH_DEFEND_TOWER:
			if (ordre != LyokoOrder.defendTower)
			{
				Debug.LogWarning("erreur : envoyer des monstres pour attaquer la tour, et qui ne corresponde pas à des megatanks de toute façon...");
			}
			// The polymorph clone is used at most once while used_clonePoly_ParDecryptage stays
			// false, and only when the xanaPolymorphUse option is above 0. The flag is set only if
			// creation succeeded. Difficulty levels 0, 1 and 2 each choose a form, and other
			// levels leave the clone unchanged. The method returns either way, so no fallback
			// monster follows.
			if (!Camps.xana.utils.used_clonePoly_ParDecryptage && LevelableOption.GetOp(GameOptionName.xanaPolymorphUse).currentValue > 0)
			{
				LyokoGuide lyokoGuide = CreateSuite(crd, "clone_polymorphe", 0, ordre, LGharcelement, tour);
				if (lyokoGuide != null)
				{
					Camps.xana.utils.used_clonePoly_ParDecryptage = true;
					switch (DifficultyManager.GetLevel())
					{
					case 0:
						lyokoGuide.DoPolymorph("yumi");
						break;
					case 1:
						lyokoGuide.DoPolymorph("odd");
						break;
					case 2:
						lyokoGuide.DoPolymorph("ulrich");
						break;
					}
				}
				return;
			}
			// Only plain Carthage uses this pool; replika Carthage falls through to the
			// kankrelat/block pool below.
			if (territoire.tType == TerritoireType.carthage)
			{
				listeMonstres.AddMany("rampant", "manta");
				nomMonstre = RandomMonster(listeMonstres);
				if (nomMonstre == "rampant")
				{
					CreateSuite(crd, nomMonstre, 2, ordre, LGharcelement, tour);
				}
				else
				{
					CreateSuite(crd, nomMonstre, 1, ordre, LGharcelement, tour);
				}
				return;
			}
			listeMonstres.AddMany("kankrelat", "block");
			if (Camps.xana.utils.canSpawnTarentulas)
			{
				listeMonstres.AddMany("tarentule");
			}
			nomMonstre = RandomMonster(listeMonstres);
			if (nomMonstre == "kankrelat")
			{
				CreateSuite(crd, nomMonstre, 2, ordre, LGharcelement, tour);
			}
			else
			{
				CreateSuite(crd, nomMonstre, 1, ordre, LGharcelement, tour);
			}
			break;
		case SpecialOrder.SCYPHOZOA_ON_SKID_IN_GARAGE:
			CreateSuite(crd, "meduse", 0, ordre, LGharcelement, tour);
			break;
		}
	}

	/// <summary>
	/// Later placement rules override earlier ones, so a drain order wins over the tower, garage or
	/// manta placements above it. The returned guide is null whenever creation is refused or
	/// cancelled.
	/// </summary>
	public static LyokoGuide CreateSuite(CRDManager crd = null, string nomMonstre = "", int nbCopies = 0, LyokoOrder ordre = LyokoOrder.nothing, string LGharcelement = "", Tour tourAttackDefendTarget = null)
	{
		bool fitsLimit = false;
		bool inCoreRoom = false;
		// The first Carthage tower spawns at that tower's own virtualisation point and, further
		// down, also switches the guide to flying mode.
		if (tourAttackDefendTarget == VarG.carthage.towerList[0])
		{
			DebugXana("CreateMonsters_TYPE0");
			crd = CRDManager.C(VarG.carthage, VarG.carthageParam.towerCarthage.GetCrdToVirt(), false);
		}
		if (ordre == LyokoOrder.attackSkidInGarage)
		{
			DebugXana("CreateMonsters_GARAGE");
			crd = CRDManager.C(VarG.carthage, CarthageAppearPointElement.Get_MonsterGarageAppearPoint().transform.localPosition, false);
		}
		if ((ordre == LyokoOrder.attackDomeBridge || ordre == LyokoOrder.attackDomeVoid) && nomMonstre == "manta")
		{
			DebugXana("CreateMonsters_TYPE1");
			crd = CRDManager.C(VarG.carthage, CarthageAppearPointElement.Get_MonsterAppearPoint(onSouthPole: false).transform.localPosition, false);
		}
		// Mantas sent at the core appear in the core room only when enemies are already in the
		// dome void. Otherwise they appear at the south-pole point and are later placed in the
		// dome void with the birth effect.
		if (ordre == LyokoOrder.attackCore && nomMonstre == "manta")
		{
			DebugXana("CreateMonsters_TYPE2");
			if (LyokoGuideUtilities.IsThereEnemies_InCarthagePos(CarthagePos.domeVoid))
			{
				crd = CRDManager.C(VarG.carthage, CarthageAppearPointElement.Get_MonsterCoreAppearPoint().transform.localPosition, false);
				inCoreRoom = true;
			}
			else
			{
				crd = CRDManager.C(VarG.carthage, CarthageAppearPointElement.Get_MonsterAppearPoint(onSouthPole: true).transform.localPosition, false);
			}
			if (nomMonstre == "rampant")
			{
				DebugXana("CreateMonsters_TYPE3");
				crd = CRDManager.C(VarG.carthage, CarthageAppearPointElement.Get_MonsterCoreAppearPoint().transform.localPosition, false);
				inCoreRoom = true;
			}
			if (LyokoGuerrier.IsLyokoGuerrier(nomMonstre))
			{
				DebugXana("CreateMonsters_TYPE3");
				crd = CRDManager.C(VarG.carthage, CarthageAppearPointElement.Get_MonsterCoreAppearPoint().transform.localPosition, false);
				inCoreRoom = true;
			}
		}
		if (ordre == LyokoOrder.drainSkidInGarage)
		{
			DebugXana("CreateMeduseDrainSkid");
			crd = CRDManager.C(VarG.carthage, VarG.carthageParam.skidbladnirAnchor.transform.localPosition + Vector3.up * 10f, false);
		}
		if (ordre == LyokoOrder.drainCore)
		{
			DebugXana("CreateMeduseDrainCore");
			crd = CRDManager.C(VarG.carthage, VarG.carthageParam.corePlane.transform.localPosition + Vector3.up * 10f, false);
		}
		if (crd == null)
		{
			MSG.AffCriticalInfo("NULL CRD on creating monsters");
		}
		// An unknown monster name aborts before any power-level math, because its power level
		// comes from its RefLyokoLife entry.
		if (RefLyokoLife.Get(nomMonstre) == null)
		{
			MSG.AffCriticalInfo("Can't find RefLyokoLife of " + nomMonstre);
			return null;
		}
		float powerLevel = RefLyokoLife.Get(nomMonstre).GetPowerLevel();
		// The sector may hold a total power level of 6, or 7 for these attack orders. The offer is
		// the monster plus its copies, each at the same power level.
		float limit = 6f;
		if (ordre == LyokoOrder.attackSkidInGarage || ordre == LyokoOrder.attackCore || ordre == LyokoOrder.attackTower || ordre == LyokoOrder.attackSkidOnReplika)
		{
			limit = 7f;
		}
		if (nbCopies == 0)
		{
			if (PowerLevelCalculator.Get(LyokoGuideUtilities.GetAllXanaUnits_OnSector(crd.GetTerritoire())) + powerLevel + powerLevel * nbCopies <= limit)
			{
				fitsLimit = true;
			}
		}
		else
		{
			// Copies are dropped one at a time until the offer fits. For example, with sector
			// power 4, monster power 1, 2 requested copies and limit 6: 2 copies give 4+1+2=7,
			// which is too high; 1 copy gives 6, which fits, so nbCopies becomes 1. If even 0
			// copies fail, fitsLimit stays false.
			for (int copies = nbCopies; copies >= 0; copies--)
			{
				float sectorPowerLevel = PowerLevelCalculator.Get(LyokoGuideUtilities.GetAllXanaUnits_OnSector(crd.GetTerritoire()));
				float offerPowerLevel = powerLevel + powerLevel * copies;
				if (sectorPowerLevel + powerLevel + powerLevel * copies <= limit)
				{
					fitsLimit = true;
					nbCopies = copies;
					DebugXana("Offer adds " + offerPowerLevel + " of power level, (calculated from " + nomMonstre + " + " + nbCopies + "copies)");
					break;
				}
				DebugXana("current PowerLevel is " + sectorPowerLevel + "/" + limit + " while offer adds " + offerPowerLevel + ", (calculated from " + nomMonstre + " + " + nbCopies + " copies) it's too high so we'll bring less monsters copies");
			}
		}
		// Core, key and maze attacks spawn even when over the limit, keeping the last value
		// nbCopies held.
		if (ordre != LyokoOrder.attackCore && ordre != LyokoOrder.attackKey && ordre != LyokoOrder.attackMaze && !fitsLimit)
		{
			DebugXana("Augmentation de Power Level additionel proposée par Xana trop importante >> annulation de la création du/des monstre, déjà " + (LyokoGuideUtilities.GetTotalLGtype_OnSector(crd.GetTerritoire(), LgTypes.Monstre) + 1) + " présents");
			return null;
		}
		if (crd.GetTerritoire().GetStatus() == VirtualBuildStatus.inDestruction)
		{
			DebugXana("creation de monstres par Xana annulée: territoire en destruction");
			return null;
		}
		// On a replika, the spawn is cancelled when the Skidbladnir is materialised in another
		// supercomputer.
		if (crd.GetSuperc().IsReplika() && VarG.skidbladnir.IsMater() && VarG.skidbladnir.GetGuide().GetSuperc() != crd.GetSuperc())
		{
			DebugXana("creation de monstres par Xana annulée: replika n'ayant potentiellement plus de recast car le skid n'y est plus");
			return null;
		}
		LyokoGuide lyokoGuide = LyokoGuide.Create(nomMonstre, crd, nbCopies, true);
		DebugXana("initMonstre" + lyokoGuide.nom + " " + ordre + " " + crd);
		DebugXana("ordre de " + lyokoGuide.nom + " envoyé : " + ordre);
		// Tower orders read tourAttackDefendTarget.inUniverseID, so attackTower and defendTower
		// need a non-null target tower.
		if (ordre == LyokoOrder.attackTower)
		{
			lyokoGuide.orderProfile.GiveTowerAttackOrder(lyokoGuide, tourAttackDefendTarget.inUniverseID);
		}
		if (ordre == LyokoOrder.defendTower)
		{
			lyokoGuide.orderProfile.GiveTowerDefenseOrder(lyokoGuide, tourAttackDefendTarget.inUniverseID);
		}
		if (ordre == LyokoOrder.attackSkidOnReplika)
		{
			lyokoGuide.orderProfile.GiveClassicOrder(lyokoGuide, LyokoOrder.attackSkidOnReplika);
		}
		if (ordre == LyokoOrder.harass)
		{
			lyokoGuide.GiveHarassOrder(LGharcelement);
		}
		if (ordre == LyokoOrder.attackMaze)
		{
			lyokoGuide.orderProfile.GiveClassicOrder(lyokoGuide, LyokoOrder.attackMaze);
			lyokoGuide.carthageProfile.SetPos(CarthagePos.maze);
			lyokoGuide.SetFlyingMode(onOff: false);
		}
		if (tourAttackDefendTarget == VarG.carthage.towerList[0])
		{
			lyokoGuide.SetFlyingMode(onOff: true);
		}
		// A draining jellyfish is pinned in the garage: movement and AI are turned off and its
		// fall is cancelled. Flying mode is chosen automatically after its position is set.
		if (ordre == LyokoOrder.drainSkidInGarage)
		{
			lyokoGuide.AI.AllowsMoving(onOff: false);
			lyokoGuide.DisableAI();
			lyokoGuide.CancelChute();
			lyokoGuide.orderProfile.GiveClassicOrder(lyokoGuide, LyokoOrder.drainSkidInGarage);
			lyokoGuide.carthageProfile.SetPos(CarthagePos.garageSkid);
			lyokoGuide.AutoSetFlyingMode();
		}
		if (ordre == LyokoOrder.attackKey)
		{
			lyokoGuide.orderProfile.GiveClassicOrder(lyokoGuide, LyokoOrder.attackKey);
			lyokoGuide.SetFlyingMode(onOff: false);
		}
		// For both dome orders, mantas are placed in the dome void with a birth effect and other
		// monsters on the bridge. A non-empty harass target replaces the classic order. For
		// dome-void attacks, only mantas get the dome void as their Carthage objective.
		if (ordre == LyokoOrder.attackDomeBridge)
		{
			if (lyokoGuide.nom == "manta")
			{
				Fx_Vmap.Create(FxType.mantaBirth, lyokoGuide.transform.position, VarG.carthage, lyokoGuide.gameObject.layer);
				lyokoGuide.carthageProfile.SetPos(CarthagePos.domeVoid);
			}
			else
			{
				lyokoGuide.carthageProfile.SetPos(CarthagePos.domeBridge);
			}
			if (LGharcelement != "")
			{
				lyokoGuide.GiveHarassOrder(LGharcelement);
			}
			else
			{
				lyokoGuide.carthageProfile.UpdateCarthageObjective(VarG.carthageParam.domeBridge);
				lyokoGuide.orderProfile.GiveClassicOrder(lyokoGuide, LyokoOrder.attackDomeBridge);
			}
		}
		if (ordre == LyokoOrder.attackDomeVoid)
		{
			if (lyokoGuide.nom == "manta")
			{
				Fx_Vmap.Create(FxType.mantaBirth, lyokoGuide.transform.position, VarG.carthage, lyokoGuide.gameObject.layer);
				lyokoGuide.carthageProfile.SetPos(CarthagePos.domeVoid);
			}
			else
			{
				lyokoGuide.carthageProfile.SetPos(CarthagePos.domeBridge);
			}
			if (LGharcelement != "")
			{
				lyokoGuide.GiveHarassOrder(LGharcelement);
			}
			else
			{
				if (lyokoGuide.nom == "manta")
				{
					lyokoGuide.carthageProfile.UpdateCarthageObjective(VarG.carthageParam.domeVoid);
				}
				lyokoGuide.orderProfile.GiveClassicOrder(lyokoGuide, LyokoOrder.attackDomeVoid);
			}
		}
		if (ordre == LyokoOrder.attackSkidInGarage)
		{
			lyokoGuide.carthageProfile.SetPos(CarthagePos.garageSkid);
			lyokoGuide.orderProfile.GiveClassicOrder(lyokoGuide, LyokoOrder.attackSkidInGarage);
		}
		// inCoreRoom was set only during placement for core-attacking mantas, so every other
		// monster on a core attack takes the dome-void branch with the birth effect.
		if (ordre == LyokoOrder.attackCore)
		{
			if (inCoreRoom)
			{
				lyokoGuide.carthageProfile.SetPos(CarthagePos.coreRoom);
				lyokoGuide.orderProfile.GiveClassicOrder(lyokoGuide, LyokoOrder.attackCore);
			}
			else
			{
				Fx_Vmap.Create(FxType.mantaBirth, lyokoGuide.transform.position, VarG.carthage, lyokoGuide.gameObject.layer);
				lyokoGuide.carthageProfile.SetPos(CarthagePos.domeVoid);
				lyokoGuide.orderProfile.GiveClassicOrder(lyokoGuide, LyokoOrder.attackCore);
			}
		}
		return lyokoGuide;
	}

	/// <summary>
	/// Wraps Xana's debug logging so spawn messages go through the same channel.
	/// </summary>
	public static void DebugXana(params string[] rest)
	{
		Xana.DebugXana(rest);
	}

	public static string RandomMonster(List<string> listeMonstres)
	{
		// An empty pool is logged as an error before indexing.
		if (listeMonstres.Count == 0)
		{
			Debug.LogError("noMonsterAvailableInRandomization!");
		}
		// Each entry is equally likely; duplicates in the list would raise a name's chance
		// accordingly.
		int index = UnityEngine.Random.Range(0, listeMonstres.Count);
		return listeMonstres[index];
	}
}
