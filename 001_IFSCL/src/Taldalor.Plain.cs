/*
 * Sends a tower energy as this camp activates it; ActiverTourFinal picks the amount by who holds
 * the tower, and a KO tower gets nothing.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
	public class Taldalor : Camps
	{
		public Taldalor(Camp _camp)
		{
			this.camp = _camp;
		}

		public override void ActiverTourFinal(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (!_t.IsKo())
			{
				if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.JEREMIE))
				{
					// A tower held by XANA or JEREMIE gets its full current energy again plus
					// three times the maintien cost.
					this.energyProvider.SendTo(_t.energyProfile, _t.energyProfile.GetEnergieTotale() + DepensesEnergetiques.tour.maintien * 3, false, false);
				}
				else if (Tour.IsThereActiveAnywhere(Camp.HOPPER))
				{
					// Only the first active HOPPER tower gets half the maintien cost; any other
					// just logs an error.
					if (Tour.ReturnActiveTowers(Camp.HOPPER)[0] == _t)
					{
						Debug.Log("HOPPER MAINTIEN");
						this.energyProvider.SendTo(_t.energyProfile, DepensesEnergetiques.tour.maintien / 2, false, false);
					}
					else
					{
						Debug.LogError("doubleActivation Hopper Impossible");
					}
				}
				else
				{
					this.energyProvider.SendTo(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
				}
			}
			else
			{
				Debug.LogError("Hopper ne doit pas activer une tour KO");
			}
		}
	}
}
