/*
 * Jeremie is the Camps subclass built for a given camp, and its ActiverTourFinal checks a tower
 * before sending it energy. A tower that is KO or not created gets the unavailable-tower message.
 * A non-surface tower needs its GetSuperc() shell connected, and a Replika tower also needs the
 * Skidbladnir docked at it. ShowIssue sends a refusal to the calling program when there is one.
 */
using System;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL
{
	public class Jeremie : Camps
	{
		public Jeremie(Camp _camp) {
			camp = _camp;
		}

		public override void ActiverTourFinal(IFSCL.VirtualWorld.Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.IsKo())
			{
				ShowIndispoTower();
				return;
			}
			if (_t.status != VirtualBuildStatus.created)
			{
				ShowIndispoTower();
				return;
			}
			if (_t.GetTerritoire().tType != TerritoireType.surface)
			{
				if (_t.GetSuperc().IsShellConnected())
				{
					if (_t.GetSuperc().IsReplika() && (!VarG.skidbladnir.IsDockedToTower() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssue(programOrigin, "query_ReplikaTower_Dock");
						return;
					}
				}
				else
				{
					if (_t.GetTerritoire().tType == TerritoireType.carthage)
					{
						ShowIssue(programOrigin, "query_FifthSector_Co");
						return;
					}
					if (_t.GetSuperc().IsReplika())
					{
						ShowIssue(programOrigin, "query_ReplikaTower_Dock");
					}
					// Without a shell connection the method always returns here. Only carthage
					// territories and Replika towers get a message.
					return;
				}
			}
			// A tower activated by XANA or HOPPER gets maintenance energy only while
			// VarG.aelita.IsVirt() holds and her guide is inTour at this tower's inUniverseID. Any
			// other tower gets the energy at once.
			if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.HOPPER))
			{
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(true).inTour && VarG.aelita.GetGuide(true).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.SendTo(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
					}
					else
					{
						MSG.Aff("tour_control_SansAelita", OSTarget.SC, MSGcolor.grey);
					}
				}
				else
				{
					MSG.Aff("tour_control_SansAelita", OSTarget.SC, MSGcolor.grey);
				}
			}
			else
			{
				energyProvider.SendTo(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
			}
		}

		private void ShowIndispoTower()
		{
			MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("tourIndispo"), OSTarget.SC, MSGcolor.grey);
		}

		private void ShowIssue(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.GetAnomaly(query), programOrigin, true, default(TimeSpan));
			} else {
				ShowIndispoTower();
			}
		}
	}
}
