/*
 * Places one character into the virtual world: at a surface tower, at the Carthage arena, or at
 * the Skidbladnir. The tower of the most recent tower placement is kept in `vdap_tour`.
 * `RandomDirectVirtRemembered` can later send the character back there.
 * `LyokoGuerrierUtils.crdFromLyokoTeamValue` is static. It is shared with the startup and
 * team-value paths, so characters placed through them after it is set arrive at the same tower.
 * `Raz_FromRestart` clears the per-instance memory.
 */
using System;
using System.Linq;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
	public partial class VirtualProtocols
	{
		/// <summary>
		/// The character is looked up by instance or by its `ToString()` name, and that name also
		/// names any created guide.
		/// </summary>
		public CharacterBase character;

		/// <summary>
		/// Holds the tower from the last surface placement. It is reused only while its status is
		/// still `created`.
		/// </summary>
		private Tour vdap_tour;

		/// <summary>
		/// `RandomDirectVirt` clears this flag. `RandomDirectVirtRemembered` reapplies the
		/// `bugEarthCode` solo state to aelita while it is true.
		/// </summary>
		public bool vdap_hadEarthCodeError;

		public VirtualProtocols(CharacterBase _chara)
		{
			character = _chara;
		}

		/// <summary>
		/// With both values cleared, the next `RandomDirectVirtRemembered` falls back to a random
		/// placement.
		/// </summary>
		public void Raz_FromRestart()
		{
			vdap_tour = null;
			vdap_hadEarthCodeError = false;
		}

		/// <summary>
		/// A surface sector takes priority over a created Carthage. This path always creates a new
		/// guide and never moves an existing one.
		/// </summary>
		public void DirectVirtAelita_OnStartup()
		{
			if (!VarG.scLyoko.GetExistingSurfaceSector(false).Any() && VarG.carthage.GetStatus() != VirtualBuildStatus.created)
			{
				Debug.LogError("no lyoko to virt aelita directly over it (lyokoOnStartup notEnabled?)");
				return;
			}
			if (VarG.scLyoko.GetExistingSurfaceSector(false).Any())
			{
				Tour tour = null;
				if (LyokoGuerrierUtils.crdFromLyokoTeamValue == null)
				{
					tour = Territoire.GetRandomTerritoire(true, TerritoireType.surface).GetRandomTower();
					LyokoGuerrierUtils.crdFromLyokoTeamValue = CRDManager.C(tour, false);
				}
				else
				{
					tour = LyokoGuerrierUtils.crdFromLyokoTeamValue.GetTour();
				}
				// A missing tower is reported, then a new shared coordinate is picked so the
				// character is still placed.
				if (tour == null)
				{
					MSG.AffCriticalInfo("tower couldn't be found on direct virt fromLyokoTeam value");
					tour = Territoire.GetRandomTerritoire(true, TerritoireType.surface).GetRandomTower();
					LyokoGuerrierUtils.crdFromLyokoTeamValue = CRDManager.C(tour, false);
				}
				LyokoGuide currentGuide = LyokoGuide.Create(character.ToString(), CRDManager.C(LyokoGuerrierUtils.crdFromLyokoTeamValue.GetTour(), false), 0, true, false, false);
				currentGuide.CancelChute();
				currentGuide.towerProfile.SetUnivID(tour.inUniverseID);
				currentGuide.towerProfile.GetIn_Tower(true, false, false);
				this.vdap_tour = tour;
			}
			else
			{
				LyokoGuide.Create(character.ToString(), CRDManager.C("carthage", "arena", false), 0, true, false, false);
			}
		}

		/// <summary>
		/// If no surface sector exists and `_excludeCarthage` is true, only an error is logged and
		/// nothing is placed. The Carthage path leaves `vdap_tour` at its previous value.
		/// </summary>
		public void RandomDirectVirt(bool _excludeCarthage = false, bool autoLocate = true)
		{
			if (VarG.scLyoko.GetExistingSurfaceSector(false).Count == 0 && VarG.carthage.GetStatus() != VirtualBuildStatus.created)
			{
				global::DebugLogList.LogLyokoGuides(character.ToString(), "cannot randomVirt : no lyoko found");
				return;
			}
			if (VarG.scLyoko.GetExistingSurfaceSector(false).Count > 0)
			{
				Territoire randomTerritoire = Territoire.GetRandomTerritoire(true, TerritoireType.surface);
				Tour randomTower = randomTerritoire.GetRandomTower();
				global::DebugLogList.LogLyokoGuides(character.ToString(), "RandomDirectVirt" + randomTerritoire.GetNom() + "_" + randomTower.inUniverseID);
				TpVirtToTower(randomTerritoire, randomTower, autoLocate);
				this.vdap_tour = randomTower;
			}
			else if (_excludeCarthage)
			{
				Debug.LogError("no sector found for randomDirectVirt of " + character.ToString());
			}
			else
			{
				global::DebugLogList.LogLyokoGuides(character.ToString(), "to arena");
				if (LyokoGuerrier.GetByName(character.ToString()).IsVirt())
				{
					LyokoGuerrier.GetByName(character.ToString()).GetGuide(true).DirectTeleportCarthageArena();
				}
				else
				{
					LyokoGuide.Create(character.ToString(), CRDManager.C("carthage", "arena", false), 0, true, false, false);
				}
			}
			// Runs on every path past the first return, including the excluded-Carthage path.
			vdap_hadEarthCodeError = false;
		}

		/// <summary>
		/// An already-virtualized guide leaves any vehicle and teleports. Otherwise a guide is
		/// created from the territory name and the tower's per-sector ID, and `autoLocate` applies
		/// only then. Both paths then cancel the fall and enter the tower.
		/// </summary>
		private void TpVirtToTower(Territoire _territoire, Tour _towerTarget, bool autoLocate = true)
		{
			LyokoGuide guide;
			if (LyokoGuerrier.GetByName(character.ToString()).IsVirt())
			{
				guide = LyokoGuerrier.GetByName(character.ToString()).GetGuide(true);
				if (guide.vehicleProfile.current != null)
				{
					guide.vehicleProfile.GetOut_OverVehicle(true);
				}
				guide.DirectTeleport(_territoire, _towerTarget, Vector3.zero, true);
			}
			else
			{
				guide = LyokoGuide.Create(character.ToString(), CRDManager.C(_territoire.GetNom(), _towerTarget.GetDisplayableID_perSector(), false), 0, autoLocate, false, false);
			}
			guide.CancelChute();
			guide.towerProfile.SetUnivID(_towerTarget.inUniverseID);
			guide.towerProfile.GetIn_Tower(true, false, true);
		}

		/// <summary>
		/// When `closestTowerFromSkid` is true, nothing happens unless the Skidbladnir is
		/// materialized, its guide is in `_t`, and a closest tower exists. There is no random
		/// fallback in that case.
		/// </summary>
		public void RandomDirectVirtReplika(Territoire _t, bool closestTowerFromSkid)
		{
			if (closestTowerFromSkid)
			{
				if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.GetGuide().GetTerritoire() == _t && VarG.skidbladnir.GetGuide().GetClosestTower(false) != null)
				{
					TpVirtToTower(_t, VarG.skidbladnir.GetGuide().GetClosestTower(false), true);
				}
			}
			else
			{
				TpVirtToTower(_t, _t.GetRandomTower(), true);
			}
		}

		/// <summary>
		/// Only the values 2, 3 and 4 act; any other value does nothing. An exception is caught and
		/// reported with the character's name, and steps already taken stay in effect.
		/// </summary>
		public void DirectVirt_FromTeamPositionValue(int _val, SeaVehicle _forcedSV = null)
		{
			try
			{
				switch (_val)
				{
				case 2:
					if (VarG.scLyoko.GetExistingSurfaceSector(false).Count == 0 && !VarG.carthage.IsCreated())
					{
						Debug.Log("no lyoko, no lw");
						return;
					}
					if (VarG.scLyoko.GetExistingSurfaceSector(false).Count > 0)
					{
						Tour tour = null;
						// The shared coordinate is reused only while its territory is still
						// created. Otherwise a fresh random tower replaces it.
						if (LyokoGuerrierUtils.crdFromLyokoTeamValue == null || !LyokoGuerrierUtils.crdFromLyokoTeamValue.GetTerritoire().IsCreated())
						{
							Territoire randomTerritoire = Territoire.GetRandomTerritoire(true, TerritoireType.surface);
							// `Random.Range(int, int)` excludes the upper bound: with 4 towers the
							// index is 0 to 3. With no towers it returns 0 and the indexing
							// throws, which the catch below reports.
							tour = randomTerritoire.towerList[UnityEngine.Random.Range(0, randomTerritoire.towerList.Count)];
							LyokoGuerrierUtils.crdFromLyokoTeamValue = CRDManager.C(tour, false);
						}
						else
						{
							tour = LyokoGuerrierUtils.crdFromLyokoTeamValue.GetTour();
						}
						if (tour == null)
						{
							MSG.AffCriticalInfo("tower couldn't be found on direct virt fromLyokoTeam value");
							tour = Territoire.GetRandomTerritoire(true, TerritoireType.surface).GetRandomTower();
							LyokoGuerrierUtils.crdFromLyokoTeamValue = CRDManager.C(tour, false);
						}
						LyokoGuide lyokoGuide;
						if (LyokoGuerrier.GetByCharacter(character).IsVirt())
						{
							lyokoGuide = LyokoGuerrier.GetByCharacter(character).GetGuide(true);
							// The character leaves any transporter for the target territory and
							// then its vehicle, so it teleports on foot.
							lyokoGuide.vehicleProfile.GetOut_Transporteur(LyokoGuerrierUtils.crdFromLyokoTeamValue.GetTour().territoire);
							lyokoGuide.vehicleProfile.GetOut_Vehicle(true, false, false);
							lyokoGuide.DirectTeleport(LyokoGuerrierUtils.crdFromLyokoTeamValue.GetTour().territoire, LyokoGuerrierUtils.crdFromLyokoTeamValue.GetTour(), Vector3.zero, true);
						}
						else
						{
							lyokoGuide = LyokoGuide.Create(character.ToString(), CRDManager.C(LyokoGuerrierUtils.crdFromLyokoTeamValue.GetTour(), false), 0, true, false, false);
						}
						lyokoGuide.CancelChute();
						lyokoGuide.towerProfile.SetUnivID(tour.inUniverseID);
						lyokoGuide.towerProfile.GetIn_Tower(true, false, true);
						this.vdap_tour = tour;
						break;
					}
					// Reached only when there is no surface sector but Carthage is created.
					ToCarthage();
					break;
				case 3:
					// Without mater codes, the character goes to the Skidbladnir without a forced
					// vehicle.
					if (VarG.carthage.HasMaterCodes())
					{
						ToCarthage();
					}
					else
					{
						ToSkid();
					}
					break;
				case 4:
					// A missing vehicle is reported, and the character is placed as for value 2.
					if (_forcedSV == null)
					{
						MSG.AffCriticalInfo("should be able to call spawn without seaVehicle assigned manually");
						DirectVirt_FromTeamPositionValue(2);
						return;
					}
					// When the Skidbladnir was last registered in `VarG.reseau` and the given
					// vehicle is not materialized, the character goes to a surface tower instead.
					if (VarG.skidbladnir.lastRegisteredSector == VarG.reseau && !_forcedSV.IsMater())
					{
						DirectVirt_FromTeamPositionValue(2);
					}
					else
					{
						ToSkid(_forcedSV);
					}
					break;
				}
			}
			catch (Exception ex)
			{
				MSG.AffCriticalInfo("DirectVirt_FromTeamPositionValue for " + character.ToString() + " " + ex);
			}
		}

		/// <summary>
		/// This method only moves an existing guide. It returns silently when neither a surface
		/// sector nor a created Carthage exists.
		/// </summary>
		public void RandomDirectVirtRemembered()
		{
			if (!LyokoGuerrier.GetByName(character.ToString()).IsVirt())
			{
				Debug.LogError("cannot randomDirectRememberVirt if " + character.ToString() + " isn't already virt");
				return;
			}
			if (VarG.scLyoko.GetExistingSurfaceSector(false).Count == 0 && VarG.carthage.GetStatus() != VirtualBuildStatus.created)
			{
				return;
			}
			LyokoGuide guide = LyokoGuerrier.GetByName(character.ToString()).GetGuide(true);
			if (vdap_tour != null && vdap_tour.status == VirtualBuildStatus.created)
			{
				Debug.Log("RandomDirectVirtRemembered at tower" + vdap_tour.GetDisplayableID_perSector() + " | " + vdap_tour.GetTerritoire().nom);
				guide.DirectTeleport(vdap_tour.territoire, vdap_tour, Vector3.zero, true);
				guide.CancelChute();
				guide.towerProfile.SetUnivID(vdap_tour.inUniverseID);
				guide.towerProfile.GetIn_Tower(true, false, true);
				// The earth-code state is restored only for the character whose `ToString()` is
				// "aelita".
				if (character.ToString() == "aelita" && vdap_hadEarthCodeError)
				{
					VarG.aelita.dnaProtocols.SetSoloState(DnaModes.bugEarthCode, false, false);
				}
			}
			else
			{
				Debug.Log("Première tour utilisée lors de la première virt direct au pif non retrouvée (carthage ou détruite)");
				// `RandomDirectVirt` clears `vdap_hadEarthCodeError`, so on this path the
				// earth-code state is not reapplied.
				RandomDirectVirt(false, true);
			}
		}
	}
}
