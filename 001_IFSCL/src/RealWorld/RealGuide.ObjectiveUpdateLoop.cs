/*
 * Steers a unit in the real world toward its objective. If the unit is outside its objective's
 * location, it is redirected to the elevator objective of its current location. If it is at
 * location 0 or the Mont des Alouettes arrival, it is placed in Fontainebleau. The scanograph-end
 * handler forwards to GetIn_scanographeEnd.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;
using DG.Tweening;

using Random = UnityEngine.Random;

using Pathfinding;



namespace IFSCL.RealWorld
{
	public partial class RealGuide : MonoBehaviour
	{
		void UpdateLoop_Objective_Part1( )
        {
			if (realUnit.objectifAlternatif == null)
			{
				if (realUnit.objectif != null)
				{
					if (realUnit.GetWorld() == WorldType.real)
                    {
						if (realUnit.GetLocation() != LocationProperty.SCANOGRAPH)
						{
							if (realUnit.objectif.worldType == WorldType.real)
							{
								if (realUnit.realGuide.isInsideElevator == false)
								{
									// Location 0 and the sector arrival are skipped here; they
									// fall through to the Fontainebleau placement below.
									if (realUnit.GetLocation() != realUnit.objectif.location && realUnit.GetLocation() != 0 && realUnit.GetLocation() != LocationProperty.SECTOR_MONT_DES_ALOUETTES_ARRIVE)
									{
										DebugLogList.LogRealGuides(nom + " - currentLoc = " + realUnit.GetLocation() + " | objectif.location " + realUnit.objectif.location + " look for ascenceur");
										// The name comes from the current location, lowercased and
										// prefixed with "obj_".
										RealObjectif realObjectif = RealObjectif.GetByName("obj_" + realUnit.GetLocation().ToString().ToLower(), false);
										realUnit.SetObjectif(realObjectif.GetAscenseurRO(), true);		   							
									}
								}

								// Returns while the unit is in the elevator or at any named
								// location, including the objective's own, so only location 0 and
								// the arrival continue.
								if (realUnit.realGuide.isInsideElevator == true || (realUnit.GetLocation() != 0 && realUnit.GetLocation() != LocationProperty.SECTOR_MONT_DES_ALOUETTES_ARRIVE))
								{
									return;
								}

								SetLocationProperty(LocationProperty.FONTAINEBLEAU, WorldType.real);
								realUnit.SetObjectif(RealObjectif.GetByName("obj_cathedral_from_bridgeFactory", false), true);
							}
							else
							{
								// For an objective outside the real world, only the location is
								// set; the objective stays unchanged.
								if (realUnit.GetLocation() == 0 || realUnit.GetLocation() == LocationProperty.SECTOR_MONT_DES_ALOUETTES_ARRIVE)
								{
									SetLocationProperty(LocationProperty.FONTAINEBLEAU, WorldType.real);
								}
							}
						}
					}
				}
			}
        }

		public void OnScanographeEnd()
		{
			GetIn_scanographeEnd();
		}
    }
}
