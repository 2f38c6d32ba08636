/*
 * Defines a sismicCenter map item. Its constructor and the save loader both add the item to this
 * class's own static liste, and each item can produce a random four-digit identifier.
 */
using UnityEngine;

namespace IFSCL
{
    public class RealSismicCenter : RealMapItem
    {
        public override RealMapItemType GetItemType()
        {
            return RealMapItemType.sismicCenter;
        }

        /// <summary>
        /// The new modifier hides the inherited liste, so sismic centers get a separate collection.
        /// </summary>
        public static new System.Collections.Generic.List<RealMapItem> liste = new System.Collections.Generic.List<RealMapItem>();

        public override string GetRandomIdentifier()
        {
            // The upper bound is exclusive, giving values 1111 through 9998.
            return Random.Range(1111, 9999).ToString();
        }

        public RealSismicCenter(IFSCL.Save.RealMapItemData _data = null)
        {
            if (!liste.Contains(this))
            {
                liste.Add(this);
            }
            BasicLoad(_data);
        }

        public override void Raz()
        {
            if (attackTarget == this)
            {
                attackTarget = null;
            }
        }

        public static void LoadFromGameSave(IFSCL.Save.RealMapItemData _data)
        {
            // The object is not returned; the constructor has already added it to liste, where it
            // stays reachable.
            new RealSismicCenter(_data);
        }
    }
}
