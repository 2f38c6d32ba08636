/*
 * Starts the approach to a data interface. On an over-vehicle, the driver's guide gets out and its
 * own profile continues the approach. Otherwise this guide gets out and continues the approach
 * itself.
 */
using System;
using System.Linq;

using JetBrains.Annotations;
using UnityEngine;

using DG.Tweening;

using IFSCL.Programs.VPack;

namespace IFSCL.VirtualWorld
{
    public class DataInterfaceProfile : MonoBehaviour
    {
        /// <summary> Point d'entrée, dépendant de l'état av de la data </summary>
        public void ApproachInterface()
        {
            if (_lyokoGuide.vehicleProfile.IsOverV())
            {
                LyokoGuide g = LyokoGuerrier.GetByCharacter(_lyokoGuide.vehicleProfile.build.GetConducteur()).GetGuide(true);
                // If the driver has no guide, nothing is done.
                if (g != null)
                {
                    g.vehicleProfile.GetOut_OverVehicle(true);
                    g.dataInterfaceProfile.ApproachInterfaceSuite();
                }
            }
            else
            {
                _lyokoGuide.vehicleProfile.GetOut_OverVehicle(true);
                ApproachInterfaceSuite();
            }
        }
    }
}
