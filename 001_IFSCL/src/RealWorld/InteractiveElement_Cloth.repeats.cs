/*
 * A cloth element whose source location is worked out from its position the first time it is asked
 * for.
 */
using System.Threading.Tasks;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld.Inventory;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class InteractiveElement_Cloth : InteractiveGeneric
    {
        /// <summary>
        /// fromLoc works as a cache: once a surrounding bounding box is found, it is returned
        /// directly. When none is found, the error is reported and the next call searches again.
        /// </summary>
        public override LocationProperty GetDynamicFromLoc()
        {
            if (fromLoc == LocationProperty.none)
            {
                fromLoc = LocationBoundingBox.GetInsidePos(transform.position);
                if (fromLoc == LocationProperty.none)
                {
                    MSG.AffCriticalInfo("couldn't find bounding box surrounding "+transform.name,gameObject);
                }
            }
                
            return fromLoc;
        }
    }
}
