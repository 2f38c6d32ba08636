/*
 * Defines a gravityCenter map item. Each instance joins this class's own static liste before
 * BasicLoad reads the optional save data, so LoadFromGameSave can discard the constructed object.
 */
using UnityEngine;

namespace IFSCL
{
    public class RealGravityCenter : RealMapItem
    {
        public static new System.Collections.Generic.List<RealMapItem> liste = new System.Collections.Generic.List<RealMapItem>();

        public override RealMapItemType GetItemType()
        {
            return RealMapItemType.gravityCenter;
        }

        public static void LoadFromGameSave(IFSCL.Save.RealMapItemData _data)
        {
            new RealGravityCenter(_data);
        }

        public override string GetRandomIdentifier()
        {
            return Random.Range(1111, 9999).ToString();
        }

        /// <summary>
        /// Clears attackTarget only when it refers to this instance; a target set to any other item
        /// stays unchanged.
        /// </summary>
        public override void Raz()
        {
            if (attackTarget == this)
            {
                attackTarget = null;
            }
        }

        public RealGravityCenter(IFSCL.Save.RealMapItemData _data = null)
        {
            // Registration happens before BasicLoad, so the item is already listed while its data
            // loads.
            if (!liste.Contains(this))
            {
                liste.Add(this);
            }
            BasicLoad(_data);
        }
    }
}
