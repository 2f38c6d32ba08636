/*
 * Decides whether a virtual build may be created now. It checks which build this protocol belongs
 * to, then looks at which other builds are already created or queued together in
 * VirtualBuild.buildsCalled. The first rule that fails returns its message, and an empty string
 * means the build passes.
 */
using System;
using System.Diagnostics;
using IFSCL.Skid;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace IFSCL.VirtualWorld
{
	[Serializable]
	public class BuildProtocols
	{
		/// <summary>
		/// Returns the empty string when building is allowed, otherwise the reason prefixed with
		/// twoPointsIndispo.
		/// </summary>
		public string DoesPass()   //Protocols for secteur_carthage, carthage, tower, garage skid, skidbladnir
		{
			// Skidbladnir has three rules: Carthage must have virt codes, the garage must already
			// be created, and nothing else may be queued with it.
			if(VarG.skidbladnir.buildProtocols == this )
			{
				if (!VarG.carthage.HasVirtCodes())
				{
					return (VarG.twoPointsIndispo + MSG.GetSentence("virtCodesRequired"));
				}
				if(VarG.garageSkid.GetStatus() != VirtualBuildStatus.created)
				{
					// If the garage is queued in the same call but not yet created, the
					// separate-creation message is returned instead of the required-build message.
					if(VirtualBuild.buildsCalled.Contains(VarG.garageSkid))
					{
						return (VarG.twoPointsIndispo + MSG.GetSentence("mustBeCreatedSeparately"));                        
					}
					return (VarG.twoPointsIndispo + MSG.GetAnomaly(AnomalyString.xRequired).Replace("[X]",VarG.garageSkid.GetTranslatedName()));
				}

				if (VirtualBuild.buildsCalled.Count > 0)
				{
					return (VarG.twoPointsIndispo + MSG.GetSentence("mustBeCreatedSeparately"));
				}
			}
			else if (vbLink.GetType() == typeof(Navskid))
			{
				// A Navskid needs Skidbladnir queued alongside it while Skidbladnir is not
				// materialised, or docked in the garage once it is.
				if (!VarG.skidbladnir.IsMater())
				{
					if(!VirtualBuild.buildsCalled.Contains(VarG.skidbladnir))
					    return (VarG.twoPointsIndispo + MSG.GetSentence("skidbladnirNeedsToBeCreatedInSameTime"));
				}
				else
				{
					if (VarG.skidbladnir.dockedType != SeaVehicleDockType.garageSkid)
					{
						return (VarG.twoPointsIndispo + MSG.GetAnomaly(AnomalyString.skidNotDockedInGarage));
					}
				}
			}
			else if (vbLink == (VirtualBuild)VarG.scLyoko.mazeManager && !VirtualBuild.buildsCalled.Contains(VarG.carthage))
			{
				return ( VarG.twoPointsIndispo + MSG.GetSentence("carthageNeedsToBeCreatedInSameTime"));
			}
			else if(vbLink == VarG.garageSkid || (vbLink.GetComponent<Territoire>() != null && vbLink != VarG.carthage))  //GARAGESKID / TOWERS
			{
				// Towers and the garage pass when Carthage is either queued in the same call or
				// already created.
				if (!VirtualBuild.buildsCalled.Contains(VarG.carthage) && VarG.carthage.GetStatus() != VirtualBuildStatus.created)
					return (VarG.twoPointsIndispo + MSG.GetSentence("carthageNeedsToBeCreatedBefore"));
			}
			return ("");
		}
    }
}
