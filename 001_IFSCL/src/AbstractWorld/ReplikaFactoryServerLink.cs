/*
 * Unity component carrying two per-instance boolean flags, for floor plans and the production
 * line, which RAZ resets together.
 */
#pragma warning disable 1591

using System.Runtime.CompilerServices;
using UnityEngine;
namespace IFSCL.AbstractWorld
{
    public class ReplikaFactoryServerLink : MonoBehaviour
    {
        public bool hasDownloadedFloorPlans;
        public bool hasStoppedProductionLine;

        public static void RAZ_GlobalValues()
        {
        }

        /// <summary>
        /// Sets both flags back to false on this instance only.
        /// </summary>
        public void RAZ()
        {
            hasStoppedProductionLine = false;
            hasDownloadedFloorPlans = false;
        }
    }
}
