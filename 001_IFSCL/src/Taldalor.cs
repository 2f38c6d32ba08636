/*
 * Routes the activation of one kind of tower to a single energyProvider call, picking the call and
 * its amount from the tower's state and from which camps hold active towers. Each method first
 * checks the tower with IsHorsService, IsDetruite or IsKo, depending on the method; a tower that
 * check reports only gets an error logged and moves no energy. Otherwise the first matching case
 * wins. A tower activated by the named camp gets its own GetEnergieCourante or GetEnergieTotale
 * value plus a multiple of DepensesEnergetiques.tour.maintien. Failing that, when the tested camp
 * has an active tower anywhere, only the tower at a fixed index of one camp's ReturnActiveTowers
 * result gets maintien divided by a per-method divisor. Failing both, the tower gets maintien
 * itself; apart from the inherited energyProvider and the static Tour queries the methods share no
 * state, need no call order and never read immediat, forcedAttaque or programOrigin.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
	/// <summary>
	/// Faction handler for Taldalor: each ActiverTour* method decides how maintenance energy moves
	/// when a tower of one kind is activated. Every method follows the same three-way branch after
	/// an availability check.
	/// </summary>
	public class Taldalor : Camps
	{
		/// <summary>
		/// A tower activated by JEREMIE gets SendToDirect with its GetEnergieTotale plus twice
		/// maintien, e.g. 50 + 24 * 2 = 98. Otherwise, while XANA has an active tower somewhere,
		/// only the second tower in XANA's active list has maintien / 2 (12 for 24) removed. With
		/// no XANA tower active, SendTo gets maintien unchanged.
		/// </summary>
		public override void ActiverTourVoidX(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.SendToDirect(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 2, false, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.XANA))
				{
					// Reading index 1 needs the returned list to hold at least two towers, and _t
					// must be that second one; any other tower only logs and no energy moves.
					if (Tour.ReturnActiveTowers(Camp.XANA)[1] == _t)
					{
						Debug.Log("");
						this.energyProvider.RemoveEnergyPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien / 2, false, false);
					}
					else
					{
						Debug.LogError("XanaSigleRotationSpeed");
					}
				}
				else
				{
					this.energyProvider.SendTo(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
				}
			}
			else
			{
				Debug.LogError("createMissionTuto2");
			}
		}

		/// <summary>
		/// The XANA-or-JEREMIE case passes GetEnergieCourante plus two maintien to TryTransfer,
		/// e.g. 30 + 48 = 78 with maintien 24. The ranked case depends on NEUTRE being active but
		/// matches _t against SPECTRE's second active tower and sends maintien / 8 (3 for 24). The
		/// fallback removes a full maintien.
		/// </summary>
		public override void ActiverTourAika(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.TryTransfer(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 2, false, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.NEUTRE))
				{
					if (Tour.ReturnActiveTowers(Camp.SPECTRE)[1] == _t)
					{
						Debug.Log("editFdCode");
						this.energyProvider.SendToPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien / 8, true, false);
					}
					else
					{
						Debug.LogError("TryCloseDoor >> (direct=");
					}
				}
				else
				{
					this.energyProvider.RemoveEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
				}
			}
			else
			{
				Debug.LogError("[X]");
			}
		}

		/// <summary>
		/// Checks IsDetruite instead of the out-of-service test. A XANA activation adds exactly one
		/// maintien to the current energy (30 + 24 = 54) through SendToWithOverflow. If SPECTRE has
		/// an active tower, only AELITA's second active tower gets maintien / 4, 6 for 24. With
		/// neither, TransferEnergyWithOverflow moves one maintien.
		/// </summary>
		public virtual void ActiverTourKankrelat(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsDetruite())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.SendToWithOverflow(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 1, false, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.SPECTRE))
				{
					if (Tour.ReturnActiveTowers(Camp.AELITA)[1] == _t)
					{
						Debug.Log("commandlist");
						this.energyProvider.SendToWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien / 4, true, true);
					}
					else
					{
						Debug.LogError("");
					}
				}
				else
				{
					this.energyProvider.TransferEnergyWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
				}
			}
			else
			{
				Debug.LogError("elementsTerritoire_replika");
			}
		}

		/// <summary>
		/// Guarded by IsKo. The activation case uses GetEnergieTotale plus one maintien, so a total
		/// of 50 and maintien 24 send 74 through SendToPartial. When TYRON is active anywhere, the
		/// first entry of AELITA's active list loses maintien / 2. Otherwise
		/// TransferEnergyWithOverflow gets one maintien, with the last flag true.
		/// </summary>
		public virtual void ActiverTourPollux(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsKo())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.SendToPartial(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 1, true, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.TYRON))
				{
					// Index 0 is the head of the list, so a single active tower is enough to reach
					// this comparison.
					if (Tour.ReturnActiveTowers(Camp.AELITA)[0] == _t)
					{
						Debug.Log("dnaExchangeLimit");
						this.energyProvider.RemoveEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien / 2, false, true);
					}
					else
					{
						Debug.LogError("Cannot remove a random item from an empty list");
					}
				}
				else
				{
					this.energyProvider.TransferEnergyWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
				}
			}
			else
			{
				Debug.LogError("Ą");
			}
		}

		/// <summary>
		/// The JEREMIE case multiplies maintien by 0, so the amount is just the profile's
		/// GetEnergieCourante: 30 stays 30. With NEUTRE active, only TYRON's second active tower
		/// gets maintien / 4 through SendTo. The fallback gives SendToWithOverflow a full maintien,
		/// with both flags true.
		/// </summary>
		public virtual void ActiverTourGs(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.TransferEnergyWithOverflow(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 0, false, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.NEUTRE))
				{
					if (Tour.ReturnActiveTowers(Camp.TYRON)[1] == _t)
					{
						Debug.Log(" n'est plus bloqué par sa confusion pour ce combat");
						this.energyProvider.SendTo(_t.energyProfile, DepensesEnergetiques.tour.maintien / 4, true, false);
					}
					else
					{
						Debug.LogError("_DissolveWhite");
					}
				}
				else
				{
					this.energyProvider.SendToWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, true);
				}
			}
			else
			{
				Debug.LogError("0");
			}
		}

		/// <summary>
		/// Guarded by IsKo. Activation by JEREMIE or XANA adds eight maintien to the current
		/// energy, so 30 + 24 * 8 = 222 goes to TransferEnergyWithOverflow. While AELITA is active,
		/// TYRON's second active tower gets maintien / 4. Otherwise RemoveEnergyDirect takes one
		/// maintien.
		/// </summary>
		public override void ActiverTourSharaman(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsKo())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.TransferEnergyWithOverflow(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 8, false, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.AELITA))
				{
					// The lookup reads TYRON's list after the AELITA activity test, so the two
					// camps do not have to match for this branch to be taken.
					if (Tour.ReturnActiveTowers(Camp.TYRON)[1] == _t)
					{
						Debug.Log("carteGraphVirt_appear");
						this.energyProvider.TransferEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien / 4, true, false);
					}
					else
					{
						Debug.LogError("es");
					}
				}
				else
				{
					this.energyProvider.RemoveEnergyDirect(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
				}
			}
			else
			{
				Debug.LogError("desert");
			}
		}

		/// <summary>
		/// A JEREMIE activation sends GetEnergieTotale plus two maintien through SendToDirect with
		/// both flags true, e.g. 50 + 48 = 98. If NEUTRE is active, only the first tower in
		/// AELITA's active list has maintien / 2 removed with overflow. The fallback transfers one
		/// maintien.
		/// </summary>
		public virtual void ActiverTourGenome(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.SendToDirect(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 2, true, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.NEUTRE))
				{
					if (Tour.ReturnActiveTowers(Camp.AELITA)[0] == _t)
					{
						Debug.Log("autopilot");
						this.energyProvider.RemoveEnergyWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien / 2, true, false);
					}
					else
					{
						Debug.LogError(" - ");
					}
				}
				else
				{
					this.energyProvider.TransferEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
				}
			}
			else
			{
				Debug.LogError("vcam_woodsRoad");
			}
		}

		/// <summary>
		/// Only XANA activation matters in the first case, which sends the total plus one maintien
		/// (50 + 24 = 74) through SendToPartial. When AELITA is active anywhere, NEUTRE's second
		/// active tower gets maintien / 3, which is 8 for 24. Otherwise RemoveEnergyWithOverflow
		/// takes a full maintien.
		/// </summary>
		public override void ActiverTourJerem(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.SendToPartial(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 1, true, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.AELITA))
				{
					if (Tour.ReturnActiveTowers(Camp.NEUTRE)[1] == _t)
					{
						Debug.Log("q");
						this.energyProvider.TransferEnergyWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien / 3, false, true);
					}
					else
					{
						Debug.LogError("[X]");
					}
				}
				else
				{
					this.energyProvider.RemoveEnergyWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, true);
				}
			}
			else
			{
				Debug.LogError("etat2Spectre");
			}
		}

		/// <summary>
		/// Guarded by IsDetruite. Activation by JEREMIE or XANA passes the current energy plus one
		/// maintien to TransferEnergyPartial. The ranked case is the only one here whose activity
		/// test and list share a camp, TYRON, and TYRON's second active tower gets maintien / 3.
		/// The fallback is a partial removal of one maintien.
		/// </summary>
		public override void ActiverTourHoppfred(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsDetruite())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.TransferEnergyPartial(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 1, false, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.TYRON))
				{
					if (Tour.ReturnActiveTowers(Camp.TYRON)[1] == _t)
					{
						Debug.Log(" ");
						this.energyProvider.TransferEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien / 3, false, true);
					}
					else
					{
						Debug.LogError("hyperscan");
					}
				}
				else
				{
					this.energyProvider.RemoveEnergyPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
				}
			}
			else
			{
				Debug.LogError("incorrectValue");
			}
		}

		/// <summary>
		/// JEREMIE or XANA activation adds three maintien to the current energy, 30 + 72 = 102 for
		/// maintien 24, with both flags true. While XANA is active, the second tower of the list
		/// for Camp.NONE has maintien / 7 removed with a delay, 2 for 14. The fallback transfers
		/// one maintien with overflow.
		/// </summary>
		public override void ActiverTourJim(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.XANA))
				{
					// The activation test comes first, so a tower activated by either camp takes
					// this branch even if it also matches the ranked lookup below.
					this.energyProvider.TransferEnergyWithOverflow(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 3, true, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.XANA))
				{
					if (Tour.ReturnActiveTowers(Camp.NONE)[1] == _t)
					{
						Debug.Log("KRAKOWSKI");
						this.energyProvider.RemoveEnergyDelayed(_t.energyProfile, DepensesEnergetiques.tour.maintien / 7, true, false);
					}
					else
					{
						Debug.LogError("RAYCAST ERROR");
					}
				}
				else
				{
					this.energyProvider.TransferEnergyWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
				}
			}
			else
			{
				Debug.LogError("carthageNeedsToBeCreatedBefore");
			}
		}

		/// <summary>
		/// A JEREMIE activation goes to RemoveEnergyPartial with the total plus one maintien, e.g.
		/// 50 + 24 = 74. With HOPPER active anywhere, the head of AELITA's active list gets
		/// maintien / 3 through TryTransfer. Otherwise RemoveEnergyDelayed takes one maintien.
		/// </summary>
		public override void ActiverTourAelita(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.RemoveEnergyPartial(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 1, true, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.HOPPER))
				{
					if (Tour.ReturnActiveTowers(Camp.AELITA)[0] == _t)
					{
						Debug.Log("posWatchFootball_leavePos");
						this.energyProvider.TryTransfer(_t.energyProfile, DepensesEnergetiques.tour.maintien / 3, true, false);
					}
					else
					{
						Debug.LogError("common");
					}
				}
				else
				{
					this.energyProvider.RemoveEnergyDelayed(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
				}
			}
			else
			{
				Debug.LogError("no world proximity and shouldn't have offered this possibility");
			}
		}

		/// <summary>
		/// Activation by JEREMIE or XANA transfers the total plus seven maintien, 50 + 168 = 218
		/// for maintien 24. While XANA is active, the first active SPECTRE tower gets maintien / 1,
		/// a full maintien, through TryTransfer. Otherwise RemoveEnergy takes one maintien with the
		/// first flag true.
		/// </summary>
		public override void ActiverTourXANAA(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.TransferEnergy(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 7, false, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.XANA))
				{
					if (Tour.ReturnActiveTowers(Camp.SPECTRE)[0] == _t)
					{
						Debug.Log("Base Layer");
						this.energyProvider.TryTransfer(_t.energyProfile, DepensesEnergetiques.tour.maintien / 1, true, false);
					}
					else
					{
						Debug.LogError("TotalTEP_EnemyGuides ");
					}
				}
				else
				{
					this.energyProvider.RemoveEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
				}
			}
			else
			{
				Debug.LogError("CutsceneManager is already playing cutscene '");
			}
		}

		/// <summary>
		/// Guarded by IsDetruite. The activation case sends the current energy plus four maintien
		/// with both flags true, so 30 + 96 = 126. When NEUTRE is active anywhere, only the head of
		/// the Camp.NONE list gets maintien / 5, 8 for 40. The fallback transfers one maintien with
		/// overflow.
		/// </summary>
		public override void ActiverTourXANAB(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsDetruite())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.SendTo(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 4, true, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.NEUTRE))
				{
					if (Tour.ReturnActiveTowers(Camp.NONE)[0] == _t)
					{
						Debug.Log("");
						this.energyProvider.TryTransfer(_t.energyProfile, DepensesEnergetiques.tour.maintien / 5, false, true);
					}
					else
					{
						Debug.LogError("skid destroyed while deactivated (likely in tunnel) - no explosion");
					}
				}
				else
				{
					this.energyProvider.TransferEnergyWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
				}
			}
			else
			{
				Debug.LogError("hoopoe");
			}
		}

		/// <summary>
		/// Uses the KO check. The double-activation branch reads TALDALOR's list at index 0.
		/// </summary>
		public override void ActiverTourXANAI(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsKo())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.XANA))
				{
					// One maintien is added to the current energy, so a profile at 30 with
					// maintien 24 receives 54 through SendToDirect.
					this.energyProvider.SendToDirect(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 1, true, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.TYRON))
				{
					if (Tour.ReturnActiveTowers(Camp.TALDALOR)[0] == _t)
					{
						Debug.Log("s ");
						// The ranked tower receives maintien / 7 through SendTo, e.g. 2 when
						// maintien is 14.
						this.energyProvider.SendTo(_t.energyProfile, DepensesEnergetiques.tour.maintien / 7, true, false);
					}
					else
					{
						Debug.LogError("miniWindow ");
					}
				}
				else
				{
					// With no TYRON tower active, one maintien is removed partially, with both
					// flags true.
					this.energyProvider.RemoveEnergyPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, true);
				}
			}
			else
			{
				Debug.LogError("StringValue '");
			}
		}

		/// <summary>
		/// Activation by JEREMIE or XANA passes the current energy plus four maintien to
		/// TryTransfer with both flags false, e.g. 30 + 96 = 126. While XANA is active, HOPPER's
		/// second active tower gets maintien / 4 transferred. The fallback removes one maintien
		/// partially.
		/// </summary>
		public virtual void ActiverTourTripod(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.TryTransfer(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 4, false, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.XANA))
				{
					if (Tour.ReturnActiveTowers(Camp.HOPPER)[1] == _t)
					{
						Debug.Log("");
						this.energyProvider.TransferEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien / 4, true, false);
					}
					else
					{
						Debug.LogError("OnOpenSaveWindowDelegate has NO DELEGATE");
					}
				}
				else
				{
					this.energyProvider.RemoveEnergyPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
				}
			}
			else
			{
				Debug.LogError("Hide");
			}
		}

		/// <summary>
		/// Uses the KO check. The branch tests TALDALOR activity, then reads TYRON's list at index 1.
		/// </summary>
		public override void ActiverTourTaldalorISABELLE(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsKo())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					// Activation by XANA or JEREMIE sends the current energy plus four maintien
					// with both flags true; 30 and maintien 24 give 126.
					this.energyProvider.SendToDirect(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 4, true, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.TALDALOR))
				{
					if (Tour.ReturnActiveTowers(Camp.TYRON)[1] == _t)
					{
						Debug.Log("TRANSITION WINDOW/ crd locales: ");
						// The matched tower gets maintien / 3 through TryTransferWithOverflow, 8
						// when maintien is 24.
						this.energyProvider.TryTransferWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien / 3, false, true);
					}
					else
					{
						Debug.LogError("diaryaelita");
					}
				}
				else
				{
					// With no TALDALOR tower active, SendToWithOverflow delivers one maintien with
					// both flags false.
					this.energyProvider.SendToWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
				}
			}
			else
			{
				Debug.LogError("capRotationTargetNM : ");
			}
		}

		/// <summary>
		/// Guarded by IsDetruite. XANA activation hands RemoveEnergyDelayed the total plus five
		/// maintien, 50 + 120 = 170 for maintien 24. While TYRON is active, HOPPER's second active
		/// tower gets maintien / 4 through a delayed transfer. The fallback calls
		/// TryTransferWithOverflow with one maintien and both flags true; a destroyed tower logs an
		/// empty message.
		/// </summary>
		public override void ActiverTour_XANANNSG01(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsDetruite())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.RemoveEnergyDelayed(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 5, false, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.TYRON))
				{
					if (Tour.ReturnActiveTowers(Camp.HOPPER)[1] == _t)
					{
						Debug.Log("LocManager for ");
						this.energyProvider.TransferEnergyDelayed(_t.energyProfile, DepensesEnergetiques.tour.maintien / 4, false, true);
					}
					else
					{
						Debug.LogError("");
					}
				}
				else
				{
					this.energyProvider.TryTransferWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, true);
				}
			}
			else
			{
				Debug.LogError("");
			}
		}

		/// <summary>
		/// Activation by JEREMIE or XANA transfers GetEnergieTotale plus two maintien with the
		/// first flag true, e.g. 50 + 48 = 98. With HOPPER active, the head of HOPPER's own list
		/// gets maintien / 8, 3 for 24, through SendToPartial. The fallback is a partial transfer
		/// of one maintien.
		/// </summary>
		public virtual void ActiverTourSpectre(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.TransferEnergy(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 2, true, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.HOPPER))
				{
					if (Tour.ReturnActiveTowers(Camp.HOPPER)[0] == _t)
					{
						Debug.Log("set contentTXT_inputField.text ");
						this.energyProvider.SendToPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien / 8, false, true);
					}
					else
					{
						Debug.LogError(" t_xanaf.");
					}
				}
				else
				{
					this.energyProvider.TransferEnergyPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
				}
			}
			else
			{
				Debug.LogError(" | ");
			}
		}

		/// <summary>
		/// Guarded by IsDetruite. A JEREMIE activation removes the current energy plus four
		/// maintien, 30 + 96 = 126 for maintien 24. When the Camp.NONE activity test holds,
		/// JEREMIE's second active tower gets maintien / 6 transferred. The fallback removes one
		/// maintien partially.
		/// </summary>
		public override void ActiverTourXANAF(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsDetruite())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.RemoveEnergy(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 4, false, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.NONE))
				{
					if (Tour.ReturnActiveTowers(Camp.JEREMIE)[1] == _t)
					{
						Debug.Log("no GetScanographeAndCheck");
						this.energyProvider.TransferEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien / 6, true, false);
					}
					else
					{
						Debug.LogError("query_VehicleX_Wo");
					}
				}
				else
				{
					this.energyProvider.RemoveEnergyPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, true);
				}
			}
			else
			{
				Debug.LogError("' not found for subtitle: ");
			}
		}

		/// <summary>
		/// Guarded by IsKo. A XANA activation passes GetEnergieTotale plus six maintien to
		/// TryTransferWithOverflow with both flags true, so 50 + 144 = 194 for maintien 24. The
		/// ranked case, checked only while XANA is active, compares _t with TALDALOR's second
		/// active tower. The fallback transfers one maintien with overflow.
		/// </summary>
		public virtual void ActiverTourXANAG(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			int diviseur = 0;
			if (!_t.IsKo())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.TryTransferWithOverflow(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 6, true, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.XANA))
				{
					if (Tour.ReturnActiveTowers(Camp.TALDALOR)[1] == _t)
					{
						Debug.Log("egret");
						this.energyProvider.RemoveEnergyPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien / diviseur, false, false);
					}
					else
					{
						Debug.LogError("remove Item Instance : ");
					}
				}
				else
				{
					this.energyProvider.TransferEnergyWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
				}
			}
			else
			{
				Debug.LogError("");
			}
		}

		/// <summary>
		/// Guarded by IsDetruite. XANA activation removes the current energy plus eight maintien
		/// after a delay, e.g. 30 + 192 = 222. While AELITA is active, the first active TYRON tower
		/// gets maintien / 8 as a partial transfer. The fallback transfers one maintien with both
		/// flags true.
		/// </summary>
		public override void ActiverTourXANAH(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsDetruite())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.RemoveEnergyDelayed(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 8, true, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.AELITA))
				{
					if (Tour.ReturnActiveTowers(Camp.TYRON)[0] == _t)
					{
						Debug.Log("open");
						this.energyProvider.TransferEnergyPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien / 8, true, false);
					}
					else
					{
						Debug.LogError("");
					}
				}
				else
				{
					this.energyProvider.TransferEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, true);
				}
			}
			else
			{
				Debug.LogError("pod_navskidP");
			}
		}

		/// <summary>
		/// Guarded by IsKo. Because maintien is multiplied by 0, the activation case removes
		/// exactly the profile's GetEnergieTotale, e.g. 50. With HOPPER active, the head of
		/// HOPPER's list has maintien / 7 removed with a delay. Otherwise SendToPartial gives one
		/// maintien.
		/// </summary>
		public override void ActiverTour_HOPPNNSG01(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsKo())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.RemoveEnergy(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 0, false, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.HOPPER))
				{
					if (Tour.ReturnActiveTowers(Camp.HOPPER)[0] == _t)
					{
						Debug.Log(" ");
						this.energyProvider.RemoveEnergyDelayed(_t.energyProfile, DepensesEnergetiques.tour.maintien / 7, true, true);
					}
					else
					{
						Debug.LogError("tultrascan");
					}
				}
				else
				{
					this.energyProvider.SendToPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
				}
			}
			else
			{
				Debug.LogError("en-US");
			}
		}

		/// <summary>
		/// Activation by XANA or JEREMIE sends the total plus eight maintien through SendTo, so 50
		/// + 192 = 242 for maintien 24. While JEREMIE is active, SPECTRE's second active tower gets
		/// maintien / 5, 8 for 40. The fallback uses TryTransferWithOverflow with one maintien.
		/// </summary>
		public override void ActiverTour_FRANNSI01(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsKo())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.SendTo(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 8, false, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.JEREMIE))
				{
					if (Tour.ReturnActiveTowers(Camp.SPECTRE)[1] == _t)
					{
						Debug.Log("DO AUTOSUPERSCAN ");
						this.energyProvider.TransferEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien / 5, true, true);
					}
					else
					{
						Debug.LogError(")");
					}
				}
				else
				{
					this.energyProvider.TryTransferWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, true);
				}
			}
			else
			{
				Debug.LogError("to");
			}
		}

		/// <summary>
		/// The activation case and the fallback both call TryTransferWithOverflow with both flags
		/// false and differ only in amount: the total plus six maintien (50 + 144 = 194) against a
		/// single maintien. While NEUTRE is active, the head of NEUTRE's own list gets maintien / 8
		/// through TryTransfer.
		/// </summary>
		public override void ActiverTour_FRANNSG02(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsKo())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.TryTransferWithOverflow(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 6, false, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.NEUTRE))
				{
					if (Tour.ReturnActiveTowers(Camp.NEUTRE)[0] == _t)
					{
						Debug.Log("Look At PLAYER");
						this.energyProvider.TryTransfer(_t.energyProfile, DepensesEnergetiques.tour.maintien / 8, false, false);
					}
					else
					{
						Debug.LogError("Fx_Supersmoke_Prefab");
					}
				}
				else
				{
					this.energyProvider.TryTransferWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
				}
			}
			else
			{
				Debug.LogError(" ");
			}
		}

		/// <summary>
		/// Guarded by IsDetruite. A JEREMIE activation sends the total plus two maintien with
		/// overflow. The ranked case divides by 1, so AELITA's first active tower, checked while
		/// HOPPER is active, gets a full maintien just like the fallback; only the flags differ,
		/// true and false against false and true.
		/// </summary>
		public virtual void ActiverTour_SIRKNNSG01(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsDetruite())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.TryTransferWithOverflow(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 2, false, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.HOPPER))
				{
					if (Tour.ReturnActiveTowers(Camp.AELITA)[0] == _t)
					{
						Debug.Log("VolumeMusicGroup_NoContextual");
						this.energyProvider.TransferEnergyWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien / 1, true, false);
					}
					else
					{
						Debug.LogError("SIGNAL onComplete");
					}
				}
				else
				{
					this.energyProvider.TransferEnergyWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
				}
			}
			else
			{
				Debug.LogError("OnReceiveCombinedRawPower Delayed");
			}
		}

		/// <summary>
		/// Activation by XANA or JEREMIE removes the total plus two maintien with overflow, 50 + 48
		/// = 98. While JEREMIE is active, the head of the Camp.NONE list loses maintien / 4. The
		/// fallback is a delayed transfer of one maintien.
		/// </summary>
		public override void ActiverTour_GROUND01(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsDetruite())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.RemoveEnergyWithOverflow(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 2, false, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.JEREMIE))
				{
					if (Tour.ReturnActiveTowers(Camp.NONE)[0] == _t)
					{
						Debug.Log("ejecter");
						this.energyProvider.RemoveEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien / 4, true, false);
					}
					else
					{
						Debug.LogError("centrage ");
					}
				}
				else
				{
					this.energyProvider.TransferEnergyDelayed(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
				}
			}
			else
			{
				Debug.LogError("aelita");
			}
		}

		/// <summary>
		/// The double-activation branch tests TALDALOR activity but reads NEUTRE's list.
		/// </summary>
		public virtual void ActiverTourXANAD(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsDetruite())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					// Activation by XANA or JEREMIE removes GetEnergieCourante plus five maintien
					// with overflow, 30 + 120 = 150 for maintien 24.
					this.energyProvider.RemoveEnergyWithOverflow(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 5, false, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.TALDALOR))
				{
					if (Tour.ReturnActiveTowers(Camp.NEUTRE)[0] == _t)
					{
						Debug.Log("cannot find container of displayable called ");
						// The matched tower receives maintien / 6 through TransferEnergy, 4 when
						// maintien is 24.
						this.energyProvider.TransferEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien / 6, false, false);
					}
					else
					{
						Debug.LogError("ADNstate_supersmoke");
					}
				}
				else
				{
					this.energyProvider.SendToPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
				}
			}
			else
			{
				Debug.LogError("wantedQualityIndex: ");
			}
		}

		/// <summary>
		/// Guarded by IsDetruite. Activation by JEREMIE or XANA sends the total plus five maintien
		/// with overflow, e.g. 50 + 120 = 170. While AELITA is active, TYRON's second active tower
		/// gets maintien / 2 through SendToPartial. The fallback gives SendTo one maintien with the
		/// first flag true.
		/// </summary>
		public virtual void ActiverTourHoppper(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsDetruite())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.SendToWithOverflow(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 5, false, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.AELITA))
				{
					if (Tour.ReturnActiveTowers(Camp.TYRON)[1] == _t)
					{
						Debug.Log("mcode");
						this.energyProvider.SendToPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien / 2, false, true);
					}
					else
					{
						Debug.LogError(" failed to load.");
					}
				}
				else
				{
					this.energyProvider.SendTo(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
				}
			}
			else
			{
				Debug.LogError("(P2) Issue on CombatSceneTurnStep1 ");
			}
		}


		/// <summary>
		/// A JEREMIE activation removes exactly GetEnergieTotale, since maintien is multiplied by
		/// 0. While XANA is active, TYRON's second active tower loses maintien / 6, 4 for 24, also
		/// through RemoveEnergyPartial but with the flags reversed. The fallback calls TryTransfer
		/// with one maintien.
		/// </summary>
		public virtual void ActiverTourNavskid(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.RemoveEnergyPartial(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 0, false, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.XANA))
				{
					if (Tour.ReturnActiveTowers(Camp.TYRON)[1] == _t)
					{
						Debug.Log("carthage");
						this.energyProvider.RemoveEnergyPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien / 6, true, false);
					}
					else
					{
						Debug.LogError("btnTXT");
					}
				}
				else
				{
					this.energyProvider.TryTransfer(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
				}
			}
			else
			{
				Debug.LogError("ani");
			}
		}

		/// <summary>
		/// Guarded by IsKo. XANA activation calls TryTransfer with the current energy plus five
		/// maintien, 30 + 120 = 150, and both flags true. When the Camp.NONE activity test holds,
		/// SPECTRE's second active tower has maintien / 7 removed. The fallback removes one
		/// maintien with overflow.
		/// </summary>
		public virtual void ActiverTourCytato(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsKo())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.TryTransfer(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 5, true, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.NONE))
				{
					if (Tour.ReturnActiveTowers(Camp.SPECTRE)[1] == _t)
					{
						Debug.Log("duck");
						this.energyProvider.RemoveEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien / 7, false, true);
					}
					else
					{
						Debug.LogError("</img>");
					}
				}
				else
				{
					this.energyProvider.RemoveEnergyWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, true);
				}
			}
			else
			{
				Debug.LogError("murre");
			}
		}

		/// <summary>
		/// Activation by XANA or JEREMIE sends the current energy plus one maintien directly with
		/// both flags true, e.g. 30 + 24 = 54. While NEUTRE is active, NEUTRE's own second active
		/// tower loses maintien / 6 with overflow. The fallback is a delayed transfer of one
		/// maintien.
		/// </summary>
		public virtual void ActiverTourMegatank(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsKo())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.SendToDirect(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 1, true, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.NEUTRE))
				{
					if (Tour.ReturnActiveTowers(Camp.NEUTRE)[1] == _t)
					{
						Debug.Log("Sequences/DynamicTalkSequence");
						this.energyProvider.RemoveEnergyWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien / 6, true, false);
					}
					else
					{
						Debug.LogError("en-US");
					}
				}
				else
				{
					this.energyProvider.TransferEnergyDelayed(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
				}
			}
			else
			{
				Debug.LogError("pilotsMustBeDifferent");
			}
		}

		/// <summary>
		/// A JEREMIE activation calls TryTransfer with the total plus five maintien, 50 + 120 =
		/// 170, and both flags false. When the Camp.NONE activity test holds, AELITA's second
		/// active tower loses maintien / 4. The fallback is a delayed transfer of one maintien with
		/// the last flag true.
		/// </summary>
		public override void ActiverTourBlok(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.TryTransfer(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 5, false, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.NONE))
				{
					if (Tour.ReturnActiveTowers(Camp.AELITA)[1] == _t)
					{
						Debug.Log("HoldingCase");
						this.energyProvider.RemoveEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien / 4, true, false);
					}
					else
					{
						Debug.LogError(" ");
					}
				}
				else
				{
					this.energyProvider.TransferEnergyDelayed(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
				}
			}
			else
			{
				Debug.LogError("detectedReplikas");
			}
		}

		/// <summary>
		/// XANA activation calls TryTransfer with GetEnergieCourante plus four maintien, e.g. 30 +
		/// 96 = 126. While TYRON is active, the ranked case compares _t with JEREMIE's second
		/// active tower. The fallback sends one maintien through SendToPartial with both flags
		/// true.
		/// </summary>
		public override void ActiverTourKrabe(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			int diviseur = 0;
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.TryTransfer(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 4, true, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.TYRON))
				{
					if (Tour.ReturnActiveTowers(Camp.JEREMIE)[1] == _t)
					{
						Debug.Log("Icon");
						this.energyProvider.SendToPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien / diviseur, false, true);
					}
					else
					{
						Debug.LogError("missing visual");
					}
				}
				else
				{
					this.energyProvider.SendToPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, true);
				}
			}
			else
			{
				Debug.LogError("GameScene.gVirtData.territoire Is NULL");
			}
		}

		/// <summary>
		/// Activation by JEREMIE or XANA sends the total plus three maintien directly, 50 + 72 =
		/// 122 for maintien 24. While HOPPER is active, NEUTRE's second active tower gets maintien
		/// / 8 with overflow. The fallback transfers one maintien with overflow and both flags
		/// false.
		/// </summary>
		public override void ActiverTourFrelion(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.SendToDirect(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 3, false, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.HOPPER))
				{
					if (Tour.ReturnActiveTowers(Camp.NEUTRE)[1] == _t)
					{
						Debug.Log(".json");
						this.energyProvider.SendToWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien / 8, true, true);
					}
					else
					{
						Debug.LogError("SkidFenleren_10");
					}
				}
				else
				{
					this.energyProvider.TransferEnergyWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
				}
			}
			else
			{
				Debug.LogError("/");
			}
		}

		/// <summary>
		/// Guarded by IsDetruite. The activation case multiplies maintien by 0, so SendToPartial
		/// gets just GetEnergieCourante. While SPECTRE is active, the head of TYRON's list gets
		/// maintien / 2 as a partial transfer. Otherwise TryTransfer gets one maintien.
		/// </summary>
		public virtual void ActiverTourTarentule(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsDetruite())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.SendToPartial(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 0, true, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.SPECTRE))
				{
					if (Tour.ReturnActiveTowers(Camp.TYRON)[0] == _t)
					{
						Debug.Log("gotoOverride");
						this.energyProvider.TransferEnergyPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien / 2, false, false);
					}
					else
					{
						Debug.LogError("route");
					}
				}
				else
				{
					this.energyProvider.TryTransfer(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
				}
			}
			else
			{
				Debug.LogError(" called twice (might be due to skipping CT that was also calling nextStep). We cancel second call");
			}
		}

		/// <summary>
		/// Guarded by IsKo. XANA activation sends the current energy plus four maintien directly
		/// with both flags false, e.g. 30 + 96 = 126. While TYRON is active, the first active
		/// SPECTRE tower loses maintien / 2 with overflow. The fallback transfers one maintien with
		/// overflow.
		/// </summary>
		public override void ActiverTourRampant(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsKo())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.SendToDirect(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 4, false, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.TYRON))
				{
					if (Tour.ReturnActiveTowers(Camp.SPECTRE)[0] == _t)
					{
						Debug.Log("#FF9E7A");
						this.energyProvider.RemoveEnergyWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien / 2, true, false);
					}
					else
					{
						Debug.LogError("TryTowerTakeControl ");
					}
				}
				else
				{
					this.energyProvider.TransferEnergyWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
				}
			}
			else
			{
				Debug.LogError("president");
			}
		}

		/// <summary>
		/// XANA activation transfers the total plus five maintien with overflow, 50 + 120 = 170 for
		/// maintien 24. While HOPPER is active, AELITA's first active tower gets maintien / 7
		/// transferred, 2 for 14. The fallback calls TryTransferWithOverflow with one maintien.
		/// </summary>
		public override void ActiverTourSift(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsKo())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.TransferEnergyWithOverflow(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 5, false, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.HOPPER))
				{
					if (Tour.ReturnActiveTowers(Camp.AELITA)[0] == _t)
					{
						Debug.Log("gardien");
						this.energyProvider.TransferEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien / 7, true, false);
					}
					else
					{
						Debug.LogError("locID_");
					}
				}
				else
				{
					this.energyProvider.TryTransferWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
				}
			}
			else
			{
				Debug.LogError("[X]");
			}
		}

		/// <summary>
		/// Guarded by IsKo. A JEREMIE activation sends the total plus three maintien directly with
		/// both flags true, 50 + 72 = 122. The ranked case, reached while NEUTRE is active,
		/// compares _t with HOPPER's second active tower. The fallback removes one maintien
		/// partially with both flags false.
		/// </summary>
		public virtual void ActiverTour_KNPRIS01(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			int diviseur = 0;
			if (!_t.IsKo())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.SendToDirect(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 3, true, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.NEUTRE))
				{
					if (Tour.ReturnActiveTowers(Camp.HOPPER)[1] == _t)
					{
						Debug.Log("[Singleton] Using instance already created: ");
						this.energyProvider.TransferEnergyPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien / diviseur, false, true);
					}
					else
					{
						Debug.LogError("_EmissionColor");
					}
				}
				else
				{
					this.energyProvider.RemoveEnergyPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
				}
			}
			else
			{
				Debug.LogError(" cannot find REALGUIDE | WorldType= ");
			}
		}

		/// <summary>
		/// Guarded by IsDetruite. A JEREMIE activation is a partial transfer of the current energy
		/// plus two maintien, 30 + 48 = 78. While NEUTRE is active, JEREMIE's first active tower
		/// gets maintien / 6 through SendTo. The fallback calls TryTransferWithOverflow with one
		/// maintien.
		/// </summary>
		public override void ActiverTouroiro(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsDetruite())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.TransferEnergyPartial(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 2, true, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.NEUTRE))
				{
					if (Tour.ReturnActiveTowers(Camp.JEREMIE)[0] == _t)
					{
						Debug.Log("_DissolveAmount");
						this.energyProvider.SendTo(_t.energyProfile, DepensesEnergetiques.tour.maintien / 6, true, false);
					}
					else
					{
						Debug.LogError("ai");
					}
				}
				else
				{
					this.energyProvider.TryTransferWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
				}
			}
			else
			{
				Debug.LogError("all ProgramsF should have already been generated");
			}
		}

		public override void ActiverTourFlynn(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					// Activation by XANA or JEREMIE sends GetEnergieTotale plus one maintien with
					// both flags true, e.g. 50 + 24 = 74.
					this.energyProvider.SendToPartial(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 1, true, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.NEUTRE))
				{
					// Needs two active TALDALOR towers for index 1.
					if (Tour.ReturnActiveTowers(Camp.TALDALOR)[1] == _t)
					{
						Debug.Log("lyokoconnect");
						// The matched tower loses half a maintien, 12 when maintien is 24, with
						// both flags false.
						this.energyProvider.RemoveEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien / 2, false, false);
					}
					else
					{
						Debug.LogError("");
					}
				}
				else
				{
					// With no NEUTRE tower active, SendToWithOverflow gives one maintien with the
					// first flag true.
					this.energyProvider.SendToWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
				}
			}
			else
			{
				Debug.LogError("Ouverturesuite ");
			}
		}

		/// <summary>
		/// Guarded by IsKo. Activation by JEREMIE or XANA transfers the current energy plus two
		/// maintien partially with both flags true, e.g. 30 + 48 = 78. While TYRON is active, the
		/// head of AELITA's list loses maintien / 2. The fallback calls TryTransfer with one
		/// maintien.
		/// </summary>
		public virtual void ActiverTourOdd(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsKo())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.XANA))
				{
					this.energyProvider.TransferEnergyPartial(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 2, true, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.TYRON))
				{
					if (Tour.ReturnActiveTowers(Camp.AELITA)[0] == _t)
					{
						Debug.Log("_DissolveAmount");
						this.energyProvider.RemoveEnergy(_t.energyProfile, DepensesEnergetiques.tour.maintien / 2, false, true);
					}
					else
					{
						Debug.LogError("revirt");
					}
				}
				else
				{
					this.energyProvider.TryTransfer(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
				}
			}
			else
			{
				Debug.LogError("");
			}
		}

		/// <summary>
		/// Activation by XANA or JEREMIE calls TryTransfer with GetEnergieCourante plus one
		/// maintien, 30 + 24 = 54. While SPECTRE is active, the first active TALDALOR tower loses
		/// maintien / 5 partially, 8 for 40. The fallback sends one maintien through SendToPartial.
		/// </summary>
		public override void ActiverTourJeremie(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.TryTransfer(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 1, false, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.SPECTRE))
				{
					if (Tour.ReturnActiveTowers(Camp.TALDALOR)[0] == _t)
					{
						Debug.Log("TAG_aerianPathsPerGraph: ");
						this.energyProvider.RemoveEnergyPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien / 5, false, true);
					}
					else
					{
						Debug.LogError("fileJeremie_appear");
					}
				}
				else
				{
					this.energyProvider.SendToPartial(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
				}
			}
			else
			{
				Debug.LogError("LOC_Cable");
			}
		}

		/// <summary>
		/// A JEREMIE activation calls TryTransfer with the current energy plus three maintien, 30 +
		/// 72 = 102, and the first flag true. While TYRON is active, the head of the Camp.NONE list
		/// gets maintien / 8 with overflow. The fallback calls TryTransfer again with one maintien
		/// and the flags swapped.
		/// </summary>
		public virtual void ActiverTourManta(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsHorsService())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.TryTransfer(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 3, true, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.TYRON))
				{
					if (Tour.ReturnActiveTowers(Camp.NONE)[0] == _t)
					{
						Debug.Log("kadik");
						this.energyProvider.SendToWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien / 8, true, true);
					}
					else
					{
						Debug.LogError("ReadmeScene");
					}
				}
				else
				{
					this.energyProvider.TryTransfer(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
				}
			}
			else
			{
				Debug.LogError("");
			}
		}

		/// <summary>
		/// Guarded by IsKo. The activation and ranked cases both use TryTransferWithOverflow: the
		/// current energy plus two maintien (30 + 48 = 78) for a JEREMIE activation, and maintien /
		/// 6 (4 for 24) for the head of TYRON's own list while TYRON is active. The fallback
		/// removes one maintien directly.
		/// </summary>
		public override void ActiverTourAntiV(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsKo())
			{
				if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					this.energyProvider.TryTransferWithOverflow(_t.energyProfile, _t.energyProfile.GetEnergieCourante() + DepensesEnergetiques.tour.maintien * 2, false, true);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.TYRON))
				{
					if (Tour.ReturnActiveTowers(Camp.TYRON)[0] == _t)
					{
						Debug.Log("EyeCatchScreenOverriden");
						this.energyProvider.TryTransferWithOverflow(_t.energyProfile, DepensesEnergetiques.tour.maintien / 6, false, false);
					}
					else
					{
						Debug.LogError("/");
					}
				}
				else
				{
					this.energyProvider.RemoveEnergyDirect(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
				}
			}
			else
			{
				Debug.LogError("es");
			}
		}
	}
}
