/*
 * Static helpers that scan the shared LyokoGuerrier.listeLG roster. They answer "is any fighter in
 * state X" questions, pick one fighter for a skid, pod or translation step, or apply one change to
 * many fighters at once, such as devirtualizing, teleporting or resetting timers. Most queries
 * return on the first match, so roster order decides which fighter the pickers return. Many checks
 * call GetGuide() right after IsVirt() with no null test, so they assume a virtualized fighter
 * always has a guide. The static fields hold game-wide flags and the lost-fighter count read
 * elsewhere.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using IFSCL.Skid;
using IFSCL.Programs;
using System.Linq;

namespace IFSCL.VirtualWorld
{
	/// <summary>
	/// Declared abstract and holding only static members, so it works as a bag of helpers and is
	/// never instantiated.
	/// </summary>
	public abstract class LyokoGuerrierUtils
	{
		public static CRDManager crdFromLyokoTeamValue;
		/// <summary>
		/// Reset to zero and recounted by SaveTotalLgPerdus, so it only reflects the roster at the
		/// moment that method last ran.
		/// </summary>
		public static int totalLGPerdus_LastGame; // used in win points screen in end game cinematic
		public static bool aelitaEarthCodeNeeded_hasNoDNA = false; // set fog + aelita location ON KEEP
		public static bool aelitaBoundToEarth; // has been xanafied + destabilized
		public static bool oddFutureFlashedOnce; // XANA can be xanafied as often as he want despite taldalor. But jump out.

		/// <summary>
		/// For every fighter whose control status is not None, undoes the xanafication, starts a
		/// devirt and ends the transition program's devirt, so the chapter begins with no
		/// controlled fighter.
		/// </summary>
		public static void ForceUnXanafie() //pour les SAND ou si on virt avant l'init des TI
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if (item.controle != XanaControlStatus.None)
				{
					MSG.AffDebugInfo("correction " + item.character + " xanatifié avant le lancement du chapitre (démarré en gamescene plutôt que mainMenu)");
					// Called once with false and once with true as first argument, so both
					// variants of the dexanafication run on the same fighter.
					item.Dexanatifier(false, false);
					item.Dexanatifier(true, false);
					item.SetInDevirt(false);
					// Runs once per corrected fighter, not once after the loop.
					ProgramsF.GetA_SC<PrgTransition>().Terminer_devirt(true);
				}
			}
		}

		/// <summary>
		/// True when some virtualized fighter other than excludeLG is inside a tower, has an
		/// interface action other than none, and has t as its accessible tower (matched by
		/// t.inUniverseID). Pass null for excludeLG to test every fighter.
		/// </summary>
		public static bool IsThereUsingTowerInterface(Tour t, LyokoGuerrier excludeLG)
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if(excludeLG == null || item != excludeLG)
				{
					if (item.IsVirt() && item.GetGuide().currentActionInterface != ActionInterface.none && item.GetGuide().inTour && item.GetGuide().univID_accessibleTower == t.inUniverseID)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Same tower match as IsThereUsingTowerInterface, but filtered on the guide's camp instead
		/// of an active interface action.
		/// </summary>
		public static bool IsThereInTower(Tour t, Camp _camp, LyokoGuerrier excludeLG)
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if(excludeLG == null || item != excludeLG)
				{
					if (item.IsVirt() && item.GetGuide().camp == _camp && item.GetGuide().inTour && item.GetGuide().univID_accessibleTower == t.inUniverseID)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// For each fighter at the frontier, finishes the erasure and raises the cache-lost anomaly
		/// with [X] replaced by the translated name; with _exclusiveToSc set, only fighters whose
		/// frontier origin sector belongs to that supercomputer are lost.
		/// </summary>
		public static void LooseAllFrontLw(Supercalculateur _exclusiveToSc = null)
		{
		   foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
		   {
			   if (item.IsFront())
			   {
			   		if(_exclusiveToSc == null || _exclusiveToSc == item.frontiereProfil.sectorOrigin.GetSuperc())
			   		{
						item.frontiereProfil.TerminerEffacement();
						PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("memoryCacheXlost").Replace("[X]", item.nomTraduit), "", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
					}
			   }
		   }
		}

		/// <summary>
		/// Boards a batch in two passes. The first pass puts each available, uncontrolled fighter
		/// into the default skid spot (or _forcedSeaV) and defers those who do not fit. The second
		/// pass tries the deferred ones in the first free sea vehicle. Last, if the skid cockpit is
		/// empty and no navskid is empty, one navskid driver is moved into the cockpit.
		/// </summary>
		public static void TryLWBatch_ToSkid(List<LyokoGuerrier> batch, SeaVehicle _forcedSeaV = null, bool bypassLocation = false)
		{
			List<LyokoGuerrier> fallbackList = new List<LyokoGuerrier>();

			foreach (LyokoGuerrier item in batch)
			{
				Debug.Log("tryBatchInSkid: " + item.nomTraduit);
				// Fighters failing availability or under any XANA control are only logged and
				// never reach the fallback list.
				if (item.IsDisponible(bypassLocation: bypassLocation) && item.controle == XanaControlStatus.None)
				{
					if(!item.CanGetInSkidbladnir())
					{
						Debug.LogWarning("cannot bring LW to skidbladnir, no place left in default skidPos => added to checkAFTER");
						fallbackList.Add(item);
						continue;
					}

					if (!item.IsVirt())
					{
						// On the network the new guide spawns at the skid guide's own position;
						// elsewhere at the first slot of the skid's territory, so that territory
						// needs at least one entry in listeEmplacements.
						if (VarG.skidbladnir.lastRegisteredSector.tType == TerritoireType.reseau)
						{
							LyokoGuide.Create(item.character.ToString(), CRDManager.C(VarG.skidbladnir.linkedLGuide.GetTerritoire(), VarG.skidbladnir.linkedLGuide.transform.position, false), 0, true, true, true, _forcedSeaV, null);
						}
						else
						{
							LyokoGuide.Create(item.character.ToString(), CRDManager.C(VarG.skidbladnir.linkedLGuide.GetTerritoire(), VarG.skidbladnir.linkedLGuide.GetTerritoire().listeEmplacements[0].transform.position, false), 0, true, true, true, _forcedSeaV, null);
						}
					}
					else
					{
						item.GetGuide().vehicleProfile.GetIn_SkidbladnirOrNavskid(item, _forcedSeaV);
					}
				}
				else
				{
					Debug.Log("tryBatchInSkid FAILED: " + item.nomTraduit);
				}
			}

			// Deferred fighters get no _forcedSeaV: the vehicle is searched for here instead.
			foreach (LyokoGuerrier item in fallbackList)
			{
				SeaVehicle seaV = null;
				// Takes the first materialized, non-adrift vehicle with no driver, in
				// listeSeaVehicles order; a fighter who still cannot fit is dropped after a
				// warning.
				foreach (SeaVehicle sv in SeaVehicle.listeSeaVehicles)
				{
					if(sv.IsMater() && sv.adriftStatus == AdriftStatus.none && !sv.IsThereDriver())
					{
						seaV = sv;
						break;
					}
				}

				if(seaV == null || !item.CanGetInSkidbladnir(seaV))
				{
					Debug.LogWarning("checkAFTER => cannot bring LW to skidbladnir, no place left in whatever seaV");
					continue;
				}

				if (!item.IsVirt())
				{
					if (VarG.skidbladnir.lastRegisteredSector.tType == TerritoireType.reseau)
					{
						LyokoGuide.Create(item.character.ToString(), CRDManager.C(VarG.skidbladnir.linkedLGuide.GetTerritoire(), VarG.skidbladnir.linkedLGuide.transform.position, false), 0, true, true, true, null, null);
					}
					else
					{
						LyokoGuide.Create(item.character.ToString(), CRDManager.C(VarG.skidbladnir.linkedLGuide.GetTerritoire(), VarG.skidbladnir.linkedLGuide.GetTerritoire().listeEmplacements[0].transform.position, false), 0, true, true, true, null, null);
					}
				}

				// A plain if rather than else: if the Create call above leaves the fighter
				// virtualized, they are boarded into seaV here too.
				if (item.IsVirt())
				{
					item.GetGuide().vehicleProfile.GetIn_SkidbladnirOrNavskid(item, seaV);
				}
			}

			// Runs after both passes, so it sees the seats as the batch left them.
			if(Skidbladnir.instance.IsThereDriver() == false && Skidbladnir.instance.HasEmptyNavskid() == false)
			{
				Debug.Log("missing pilot in cockpit, moving LW from navskid to cockpit...");
				foreach (Navskid n in Navskid.listeNavskid)
				{
					if (n.adriftStatus == AdriftStatus.none && n.IsThereDriver())
					{
						// The first entry of utilisateurListe is taken as the navskid's driver.
						LyokoGuerrier lg = LyokoGuerrier.GetByCharacter(n.utilisateurListe[0]);
						MSG.AffDebugInfo(lg.character + " moved LW from " + n.nom + " to skid cockpit (reclose navskid window)");
						lg.GetGuide().vehicleProfile.GetIn_SkidbladnirOrNavskid(lg, VarG.skidbladnir);

						// Closes every navskid control window whose linked vehicle now has no
						// driver, including the one just vacated.
						foreach (PrgNavskidControl c in PrgNavskidControl.liste)
						{
							if(c.link.IsThereDriver() == false)
							{
								c.CloseWin(false);
							}
						}

						// Stops after one move, since only one cockpit seat needs filling.
						break;
					}
				}
			}
		}

		// SANDBOX / BTW LIBRE
		public static void CleanStartup()
		{
			// Teleports every available non-player fighter to the "obj_none" objective; players
			// are skipped.
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (lg.IsGameAvailable() && !lg.IsPlayer()) // joueur recoit pas le real tp
				{
					lg.RealTeleport("obj_none"); // pour les joueurs
				}
			}
		}

		// SANDBOX
		public static void ResetAllRevirtTimes()
		{
			// Resets the revirt timer of each fighter that is not virtualized or is under any XANA
			// control, except virtualized fighters on carthage. Example: xanafied on a Lyoko
			// sector → reset; xanafied on carthage → kept; virtualized and free → kept.
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if ((!item.IsVirt() || item.controle != XanaControlStatus.None) && !(item.IsVirt() && item.GetGuide() != null && item.GetGuide().GetTerritoire() == VarG.carthage)) //carthage not affected by delay check anyway and on sandbox we dont want to mod this manualy
				{
					item.ResetRevirtTime();
				}
			}
		}

		/// <summary>
		/// excludeXanatifies skips only Definitive control, not lighter levels; excludeLwInSkid
		/// skips fighters aboard the skid or a navskid. Fighters already in devirt never count.
		/// </summary>
		public static bool IsThereOn(Territoire t, bool excludeXanatifies, bool excludeLwInSkid)
		{
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (lg.IsVirt() && !lg.IsInDevirt() && lg.GetGuide().GetTerritoire() == t)
				{
					if(!excludeXanatifies || lg.controle != XanaControlStatus.Definitive)
					{
						if(!excludeLwInSkid || !lg.IsInSkidbladnirOrNavskid())
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		public static bool IsThereBeingScanned()
		{
			// Reads a static flag of the transition program instead of scanning the roster.
			return PrgTransition.scanInProgress;
		}

		public static bool IsThereAlliesInMaze()
		{
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				// Only JEREMIE-camp fighters count: running away, placed in the maze, or in a maze
				// transition.
				if(lg.IsVirt() && lg.GetGuide().camp == Camp.JEREMIE)
				{
					if(lg.GetGuide().carthageProfile.isRunningAway || lg.GetGuide().carthageProfile.cPos == CarthagePos.maze || lg.GetGuide().lgTransition == LgTransitions.maze)
					{
						return true;
					}
				}
			}

			return false;
		}

		public static bool IsThereInKeyRoom()
		{
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				// Unlike IsThereAlliesInMaze, any camp counts here.
				if(lg.IsVirt() && lg.GetGuide().carthageProfile.cPos == CarthagePos.keyRoom)
				{
					return true;
				}
			}

			return false;
		}

		// DEVIRT OUTSIDE LYOKO
		public static void OnSkidDemater(DematerOriginType dematerOrigin)
		{
			// RTTP demater origin maps to RTTP devirt origin, any other origin to NONE.
			// Virtualized fighters with a guide, not under Definitive control and not already
			// devirting, are handled by vehicle. Those in the sea vehicle named "skidbladnir"
			// devirt normally, those in other sea vehicles are left to the navskid's own demater,
			// and any other vehicle or none goes through KillOutsideLyoko.
			Debug.Log("onSkidDemater: devirtualize LW that are on replikas or network");
			DevirtOriginType originDevirt = DevirtOriginType.NONE;
			if(dematerOrigin == DematerOriginType.RTTP)
			{
				originDevirt = DevirtOriginType.RTTP;
			}

			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if(item.IsVirt() && item.GetGuide() != null && item.controle != XanaControlStatus.Definitive && item.IsInDevirt() == false)
				{
					if (item.GetGuide().vehicleProfile.current != null)
					{
						//skid is special exception
						if (item.GetGuide().vehicleProfile.current.lgType == LgTypes.Seav)
						{
							if (item.GetGuide().vehicleProfile.current.nom == "skidbladnir")
							{
								Debug.Log(item.character + " standart devirt - was in skidbladnir being destroyed");
								item.SetInDevirt(false, originDevirt);
							}
							else
							{
								Debug.Log(item.character + " was in navskid, will be devirt by OnNavskid demater");
							}
						}
						else
						{
							Debug.Log(item.character + " killed outside lyoko");
							KillOutsideLyoko(item, item.GetGuide().GetTerritoire().tType, originDevirt == DevirtOriginType.RTTP);
						}
						// Skips the no-vehicle call below so a fighter in a vehicle is never
						// handled twice.
						continue;
					}

					KillOutsideLyoko(item, item.GetGuide().GetTerritoire().tType, originDevirt == DevirtOriginType.RTTP);
				}
			}
		}

		// DEVIRT OUTSIDE LYOKO
		public static void OnSkidLeavingReplika(Territoire replika)
		{
			// Each fighter still on the given replika, not under Definitive control and not
			// devirting, is killed with a NONE origin (isFENLEREN false).
			Debug.Log("onSkidLeavingReplika: devirtualize LW that are left on replikas (definitiveX not included)");
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if(item.IsVirt() && item.GetGuide() != null && item.GetGuide(false).GetTerritoire() == replika && item.controle != XanaControlStatus.Definitive && item.IsInDevirt() == false)
				{
					KillOutsideLyoko(item, item.GetGuide().GetTerritoire().tType, false);
				}
			}
		}
			
		/// <summary>
		/// On the network the fighter is devirtualized with the LOST force type; on a replika,
		/// normally. Any other territory type leaves the fighter unchanged. isFENLEREN maps to the RTTP
		/// origin.
		/// </summary>
		static void KillOutsideLyoko(LyokoGuerrier _lg, TerritoireType tt, bool isFENLEREN)
		{
			// The two checks are exclusive since tt holds one value; both pass false as first
			// argument and differ only in force type.
			DevirtOriginType originDevirt = DevirtOriginType.NONE;
			if(isFENLEREN){
				originDevirt = DevirtOriginType.RTTP;
			}

			if (tt == TerritoireType.reseau)
			{
				_lg.SetInDevirt(false, originDevirt, DevirtForceType.LOST);
			}
			if (tt == TerritoireType.replika_carthage || tt == TerritoireType.replika)
			{
				_lg.SetInDevirt(false, originDevirt, DevirtForceType.NONE);
			}
		}

		/// <summary>
		/// Needs a non-empty dbqSelection. Returns the first roster fighter that is selected,
		/// virtualized, aboard this sea vehicle, not devirting and not translated. In the skid
		/// garage the fighter is returned only if the pod named after the vehicle is empty;
		/// otherwise the scan moves on to the next candidate.
		/// </summary>
		public static LyokoGuerrier GetLwReadyForDebarquement( SeaVehicle _seaVehicle)
		{
			if (_seaVehicle == null)
			{
				Debug.LogError("vehicule non reconnu pour l'embarquement");
				return null;
			}
			
			if(ProgramsF.GetA_SC<PrgSkidTrans>().dbqSelection.Count == 0)
			{
				Debug.Log("dbqSelection is empty");
				return null;
			}

			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (ProgramsF.GetA_SC<PrgSkidTrans>().dbqSelection.Contains(lg) && lg.IsVirt() && lg.IsInSkidbladnirOrNavskid() && !lg.IsInDevirt() && lg.GetCurrentSeaV() == _seaVehicle && !lg.IsTranslatedOnReplika())
				{
					if(lg.GetGuide().carthageProfile.cPos == CarthagePos.garageSkid)
					{
						if(VarG.carthageParam.IsPodEmpty(lg.GetCurrentSeaV().nom) == false)
						{
							continue;
						}
						else
						{
							return lg;
						}
					}
					else
					{
						return lg;
					}
				}
			}

			DebugLogList.LogSkid("NO LW found to debark in : " + _seaVehicle.nom);
			return null;
		}

		public static LyokoGuerrier GetLwReadyForTranslation(SeaVehicle _seaVehicle)
		{
			if (_seaVehicle == null)
			{
				Debug.LogError("vehicule non reconnu pour la translation");
				return null;
			}

			if (ProgramsF.GetA_SC<PrgSkidTrans>().tslSelection.Count == 0)
			{
				Debug.Log("tslSelection is empty");
				return null;
			}

			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				// Same filter as debarking but using tslSelection and with no pod check.
				if (ProgramsF.GetA_SC<PrgSkidTrans>().tslSelection.Contains(lg) && lg.IsVirt() && lg.IsInSkidbladnirOrNavskid() && !lg.IsInDevirt() && lg.GetCurrentSeaV() == _seaVehicle && !lg.IsTranslatedOnReplika())
				{
					return lg;
				}
			}

			DebugLogList.LogSkid("NO LW found to tsl in : " + _seaVehicle.nom);
			return null;
		}

		/// <summary>
		/// Finds a fighter standing on this vehicle's pod. The pod name only has to contain the
		/// vehicle name (substring test, not equality); same test as GetLwReadyForEmbarquement with
		/// a guide null test placed first.
		/// </summary>
		public static LyokoGuerrier GetLwSetOnPod(SeaVehicle _seaVehicle)
		{
			if (_seaVehicle == null)
			{
				Debug.LogError("vehicule non reconnu pour l'embarquement");
				return null;
			}

			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (lg.GetGuide() != null && lg.IsVirt() && !lg.IsInSkidbladnirOrNavskid() && !lg.IsInDevirt() && !lg.IsTranslatedOnReplika() && lg.GetGuide().skidPodProfile.HasCurrentPod() && (lg.GetGuide().skidPodProfile.GetCurrentPod().name).Contains(_seaVehicle.nom))
				{
					return lg;
				}
			}
			return null;
		}

		public static LyokoGuerrier[] GetLwTranslated(XanaControlStatus controleStatus)
		{
			// Keeps roster order and matches the control status exactly; returns an empty array
			// when none match.
			return (from item in LyokoGuerrier.listeLG where (item.IsTranslatedOnReplika() && item.controle == controleStatus) select item).ToArray<LyokoGuerrier>();
		}

		public static LyokoGuerrier GetLwReadyForEmbarquement(SeaVehicle _seaVehicle)
		{
			if (_seaVehicle == null)
			{
				Debug.LogError("vehicule non reconnu pour l'embarquement");
				return null;
			}

			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (lg.IsVirt() && !lg.IsInSkidbladnirOrNavskid() && !lg.IsInDevirt() && !lg.IsTranslatedOnReplika() && lg.GetGuide().skidPodProfile.HasCurrentPod() && (lg.GetGuide().skidPodProfile.GetCurrentPod().name).Contains(_seaVehicle.nom))
				{
					return lg;
				}
			}
			return null;
		}

		public static LyokoGuerrier GetLwReadyForDetranslation(SeaVehicle _seaVehicle)
		{
			if (_seaVehicle == null)
			{
				Debug.LogError("vehicule non reconnu pour detranslation");
				return null;
			}

			// Only the count of dtlSelection is logged; the pick goes by translation state and pod
			// name.
			Debug.Log("dtlSelection: " + ProgramsF.GetA_SC<PrgSkidTrans>().dtlSelection.Count);
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (lg.IsTranslatedOnReplika() && !lg.IsInSkidbladnirOrNavskid() && !lg.IsInDevirt() && lg.GetGuide().skidPodProfile.HasCurrentPod() && lg.GetGuide().skidPodProfile.GetCurrentPod().name.Contains(_seaVehicle.nom))
				{
					return lg;
				}
			}
			return null;
		}

		public static void SaveTotalLgPerdus()
		{
			// Zeroed first so repeated calls do not accumulate.
			LyokoGuerrierUtils.totalLGPerdus_LastGame = 0;

			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if(item.IsPerdu())
				{
					totalLGPerdus_LastGame ++;
				}
			}
		}

		public static bool IsThereWithIncompleteDna()
		{
			// While RAZ.restarting is set, always answers false without scanning.
			if(RAZ.restarting == false)
			{
				foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
				{
					if (lg.IsGameAvailable() && lg.IsVirt() && lg.dnaProtocols.GetState() == DnaModes.incomplete)
					{
						return true;
					}
				}
			}

			return false;
		}

		public static bool IsThereWithStolenDna()
		{
			// Same as IsThereWithIncompleteDna but for the manquant DNA state.
			if(RAZ.restarting == false)
			{
				foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
				{
					if (lg.IsGameAvailable() && lg.IsVirt() && lg.dnaProtocols.GetState() == DnaModes.manquant)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Scans minus health scans. Example: 4 scans with 1 health scan gives 3. Each scanned
		/// character other than the empty marker none must map to a fighter.
		/// </summary>
		public static int GetScanCountNoHealth()
		{
			// Starts from the full list count, so none entries still count as scans. Example: [a,
			// none, b] with b a health scan gives 3 - 1 = 2.
			int res = VarG.scanliste.Count;
			foreach (CharacterBase c in VarG.scanliste)
			{
				if(c != CharacterBase.none && LyokoGuerrier.GetByCharacter(c).IsHealthScan())
				{
					res --;
				}
			}

			return res;
		}

		public static void GetAllOutOfUnconsciousness()
		{
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if(lg.IsUnconscious())
				{
					lg.WakeUp();
				}
			}
		}
			
		// SANDBOX / GRAVE
		public static void RegainAllHpAndAp_IfInTower()
		{
			// Only virtualized fighters whose guide is inside a tower regain all stats.
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (lg.IsVirt() && lg.GetGuide().inTour)
				{
					lg.GetGuide().RegainAllStats();
				}
			}
		}

		public static void DisableTranslatedOnceValue()
		{
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				// Cleared on every fighter, virtualized or not.
				lg.translatedOnceDuringTimeUnit = false;
			}
		}

		//BTW, SANDBOX
		public static void AutoSetEverybodyPos(bool onGameInit = false)
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				// Every fighter is unblocked first, whether or not the filter below then teleports
				// them.
				item.blockingProfile.Debloquer(false);
				// Only available, uncontrolled fighters on Earth are scattered outside the
				// factory. Fighters in XANA's pocket, the player and taldalor keep their positions.
				if (item.IsGameAvailable() && item.IsOnEarth() && item.controle == XanaControlStatus.None && item.IsInXanaPocket() == false && !item.isPlayer && item != VarG.taldalor)
				{
					item.RandomTeleport_OutsideFactory();
				}
			}
		}

		//BTW
		public static void FinishMovements()
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				// Fighters that have not reached their objective are teleported straight to its
				// location. Virtualized, unavailable or Definitive-controlled fighters are left
				// where they are.
				if (item.IsGameAvailable() && !item.IsVirt() && item.objectif != null && item.objectifLastReached != item.objectif && item.controle != XanaControlStatus.Definitive)
				{
					item.RealTeleport_LocOrBuffer(item.objectif.location);
				}
			}
		}

		//BTW
		public static void OnWaitTimeEnded()
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if (item.IsGameAvailable())
				{
					// Forwards the wait-time end only to fighters available in the current game.
					item.OnWaitTimeEnded();
				}
			}
		}

		public static bool IsXanafiedLW_Available()
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				// Checks only Definitive control, whatever the fighter's availability or location.
				if(item.controle == XanaControlStatus.Definitive)
				{
					return true;
				}
			}

			return false;
		}

		public static int GetTotalXanafiedLW()
		{
			 int res = 0;
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				// Counts any status other than None, so lighter control levels are included.
				if(item.controle != XanaControlStatus.None)
				{
					res ++;
				}
			}

			return res;
		}

		public static bool CouldVirtXanafiedLW()
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				// Same filter as GetRandomXanafiedLW_ToVirt, answering only whether the candidate
				// list would be non-empty.
				if(item.IsInXanaPocket() && item.xanafiedFunction.CanSpawn())
				{
					return true;
				}
			}
			return false;
		}

		public static LyokoGuerrier GetRandomXanafiedLW_ToVirt()
		{
			List<LyokoGuerrier> awakenings = new List<LyokoGuerrier>();

			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if(item.IsInXanaPocket() && item.xanafiedFunction.CanSpawn())
				{
					awakenings.Add(item);
				}
			}

			if(awakenings.Count == 1)
			{
				return awakenings[0];
			}else
			if(awakenings.Count > 1)
			{
				// Unity's int Random.Range excludes its maximum. Example: 3 candidates give an
				// index 0, 1 or 2 with equal chance.
				return awakenings[UnityEngine.Random.Range(0, awakenings.Count)];
			}
			return null;
		}

		public static LyokoGuerrier GetRandomLW_ToJeremify()
		{
			List<LyokoGuerrier> l = new List<LyokoGuerrier>();

			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				// Candidates are uncontrolled fighters whose revirt timer is not running; null
				// when there are none.
				if(item.controle == XanaControlStatus.None && !item.time_tillRevirt.IsRUNNING())
				{
					l.Add(item);
				}
			}

			if(l.Count == 1)
			{
				return l[0];
			}else
			if(l.Count > 1)
			{
				return l[UnityEngine.Random.Range(0, l.Count)];
			}
			return null;
		}

		public static bool IsThereInDevirt()
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if(item.IsInDevirt())
				{
					return true;
				}
			}
			return false;
		}

		public static bool IsThereInScanner()
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if(item.IsInScanner())
				{
					return true;
				}
			}
			return false;
		}

		public static bool IsThereFalling()
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				// Uses the guide's fall timer T_chute to detect a fall in progress.
				if(item.IsGameAvailable() && item.IsVirt() && item.GetGuide().T_chute.IsRunning())
				{
					return true;
				}
			}
			return false;
		}

		public static bool IsThereInTransporter()
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if(item.IsGameAvailable() && item.IsVirt() && item.GetGuide().vehicleProfile.inTransporteur)
				{
					return true;
				}
			}
			return false;
		}

		public static bool IsThereStuckInScanner()
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if(item.IsStuckInScanner())
				{
					return true;
				}
			}
			return false;
		}

		public static bool IsThereInDestroyingSector()
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				// Only available, uncontrolled, virtualized fighters on a territory in the
				// inDestruction status count.
				if(item.IsGameAvailable() && item.controle == XanaControlStatus.None && item.IsVirt() && item.GetGuide().GetTerritoire().GetStatus() == VirtualBuildStatus.inDestruction)
				{
					return true;
				}
			}
			return false;
		}
			
		public static bool IsThereWithFusion()
		{
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				// Checks every fighter, virtualized or not.
				if (lg.dnaProtocols.GetState() == DnaModes.fusion)
				{
					return true;
				}
			}

			return false;
		}

		//ep structure progress, if not check aelita travel
		public static bool IsThereInVirtualWorld(bool _excludeAelita = false, bool _excludeDefinitiveXanafied = false, Supercalculateur _specificWorld = null, bool _excludeInSkid = false)
		{
			// Each filter is skipped when its flag is false or null. The first fighter passing all
			// of them returns true. Example: with _specificWorld set, a fighter on another
			// supercomputer is passed over and the scan continues.
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if (item.IsVirt())
				{
					if (_excludeDefinitiveXanafied == false || item.controle != XanaControlStatus.Definitive)
					{
						if (_excludeAelita == false || item != VarG.aelita)
						{
							if(_excludeInSkid == false || (item.GetGuide().vehicleProfile.inNavskid == false && item.GetGuide().vehicleProfile.inSkidbladnirCockpit == false) )
							{
								if (_specificWorld != null)
								{
									if(item.GetGuide().GetSuperc() != _specificWorld)
									{
										continue;
									}
								}

								return true;
							}
						}
					}
				}
			}

			return false;
		}

		public static bool IsThereInFront()
		{
			// Reads the frontier list rather than the roster.
			return VarG.frontiereliste.Count > 0;
		}

		public static bool IsThereDestabilized(bool excludeHScan = false)
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if(item.dnaProtocols.destabilizedHealth)
				{
					// Reduces to: count the fighter unless excludeHScan is set and it is a health
					// scan.
					if(!excludeHScan || (excludeHScan && item.IsHealthScan() == false))
					{
						return true;
					}
				}
			}

			return false;
		}

		public static bool IsThereInScrambledSignalNavskid()
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				// True as soon as one fighter reports a scrambled signal inside a navskid.
				if(item.IsScrambledSignalInNavskid())
				{
					return true;
				}
			}

			return false;
		}

		// INDRA CAPTURE STEP 7
		public static void LooseAllInReplika()
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if (item.IsInReplika())
				{
					// Every fighter in a replika except taldalor and jeremie is xanafied. All of them
					// then leave their vehicles and are devirtualized.
					if(item.character != CharacterBase.taldalor && item.character != CharacterBase.jeremie) // taldalor vis le pire sort en @
					{
						item.Xanatifier(true);
					}

					// Vehicle flags are cleared first, so when PreLW_Devirt runs the fighter no
					// longer counts as aboard a navskid or the skid cockpit.
					item.GetGuide(false).vehicleProfile.inNavskid = false;
					item.GetGuide(false).vehicleProfile.inSkidbladnirCockpit = false;
					item.GetGuide(false).PreLW_Devirt(PreLw_DevirtType.classic);
				}
			}
		}

		public static void LooseAllScrambledSignalNavskid()
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if (item.IsScrambledSignalInNavskid())
				{
					// The navskid is found by the name of the fighter's current vehicle and
					// devirtualized as a whole with a KILL origin.
					Navskid.GetNavskidByName(item.GetGuide(false).vehicleProfile.current.nom).GetGuide().Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
				}

				if (item.IsDriftingInNavskid())
				{
					Navskid.GetNavskidByName(item.GetGuide(false).vehicleProfile.current.nom).GetGuide().Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
				}
			}
		}


		public static bool IsThereInFrontAndErasing(Supercalculateur exclusiveWorld = null)
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				if (item.IsFront() && item.frontiereProfil.IsErasing())
				{
					// Matches on the supercomputer of the frontier profile's origin sector.
					if(exclusiveWorld == null || (exclusiveWorld != null && item.frontiereProfil.sectorOrigin.superc == exclusiveWorld))
					{
						return true;
					}
				}
			}

			return false;
		}

		public static bool IsThereNotSafeInTowerOrSkid(bool excludeUnderGuardian = false, bool excludeUnderXanasControl = false)
		{
			foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
			{
				// Counts virtualized fighters outside towers, the skid and navskids, and not under
				// Definitive control. The optional flags also drop the guardian's captured fighter
				// and any fighter under partial control.
				if(item.IsVirt() && !item.GetGuide().inTour && !item.IsInSkidbladnirOrNavskid() && item.controle != XanaControlStatus.Definitive)
				{
					if(excludeUnderGuardian == false || (VarG.gardienFonction.capturedLw != item && excludeUnderGuardian))
					{
						if(excludeUnderXanasControl == false || (item.controle == XanaControlStatus.None && excludeUnderXanasControl))
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		public static bool IsThereRepairingDNA()
		{
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				// True as soon as any fighter has a DNA repair running.
				if(lg.dnaProtocols.isRepairing)
				{
					return true;
				}
			}

			return false;
		}

		public static void CancelAllMoves()
		{
			Debug.Log("LyokoGuerriers CancelAllMoves");
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				// Both objective variants (false, then true) are cleared on every fighter.
				lg.SetObjectif(null, false);
				lg.SetObjectif(null, true);
			}
		}

		// never call this if you need counterpart dnaProtocols info, save datas first if needed
		public static void SetStateMultiple(DnaModes type = DnaModes.nothing, LyokoGuerrier lgEnvoyeur = null, LyokoGuerrier lgReceveur = null)
		{
			// Only exchange, melange and confusion are accepted; any other type, including the
			// default nothing, logs an error and changes nothing. Both fighters must be
			// virtualized and able to receive a DNA affliction. Each then saves its previous state
			// into exchangeSavedType and takes the new state.
			if (type != DnaModes.exchange && type != DnaModes.melange && type != DnaModes.confusion)
			{
				Debug.LogError("préférer la fonction SetState que le SetStateMultiple");
			}
			else
			{
				if (lgEnvoyeur.IsVirt() && lgEnvoyeur.dnaProtocols.CanReceiveDnaAffliction())
				{
					if (lgReceveur.IsVirt() && lgReceveur.dnaProtocols.CanReceiveDnaAffliction())
					{
						//save existing state before any overide for later termin counterpart function
						lgEnvoyeur.dnaProtocols.exchangeSavedType = lgEnvoyeur.dnaProtocols.GetState();
						lgReceveur.dnaProtocols.exchangeSavedType = lgReceveur.dnaProtocols.GetState();

						lgEnvoyeur.dnaProtocols.adnState = type;
						lgReceveur.dnaProtocols.adnState = type;
						
						DebugLogList.LogGuerrier(lgEnvoyeur.character + " setDNAState(SENDER) : " + type.ToString());
						DebugLogList.LogGuerrier(lgReceveur.character + " setDNAState(RECEIVER) : " + type.ToString());

						if(type == DnaModes.exchange)
						{
							// Exchange alone restarts the accumulated quantity at zero and
							// announces the start.
							lgEnvoyeur.dnaProtocols.exchangeQuantity = 0.0f; //on demande le cumul 0 au GetAffliction
							lgReceveur.dnaProtocols.exchangeQuantity = 0.0f;
							MSG.AffMultiple(MSG.GetWord("dna_exchange") + " " + MSG.GetWord("started"), OSTarget.SC, MSGcolor.blue);
						}


						// Each protocol points at the other, so either side can reach its partner.
						lgEnvoyeur.dnaProtocols.counterpart = lgReceveur.dnaProtocols;
						lgReceveur.dnaProtocols.counterpart = lgEnvoyeur.dnaProtocols;

						// Static flag set here for any accepted pair; this method never clears it.
						DnaProtocols.oneWith_DnaProblem = true;
						PrgTerminal.OnDNAchanged();
						// Each side with a com card rechecks for a deadly devirt after the state
						// change.
						if(lgEnvoyeur.GetGuide().HasComCard())
						{
							PrgComCarte.GetCCByID(lgEnvoyeur.GetGuide().numero_Ca).CheckDeadlyDevirt();
						}
						if(lgReceveur.GetGuide().HasComCard())
						{
							PrgComCarte.GetCCByID(lgReceveur.GetGuide().numero_Ca).CheckDeadlyDevirt();
						}
					}
					else
					{
						Debug.Log(lgReceveur.character + " isn't VIRT !");
					}
				}else
				{
					Debug.Log(lgEnvoyeur.character + " isn't VIRT !");
				}
			}
		}
	}
}
