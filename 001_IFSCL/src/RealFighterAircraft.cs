/*
 * Defines a fighterAircraft map item that adds itself to its own class's static list on creation
 * and then hands optional save data to BasicLoad.
 */
using UnityEngine;

namespace IFSCL
{
    public class RealFighterAircraft : RealMapItem
    {
        public RealFighterAircraft(IFSCL.Save.RealMapItemData _data = null)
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

        public override RealMapItemType GetItemType()
        {
            return RealMapItemType.fighterAircraft;
        }

        public static void LoadFromGameSave(IFSCL.Save.RealMapItemData _data)
        {
            new RealFighterAircraft(_data);
        }

        /// <summary>
        /// Hides the base liste, so fighter aircraft are tracked apart from other kinds of items.
        /// </summary>
        public static new System.Collections.Generic.List<RealMapItem> liste = new System.Collections.Generic.List<RealMapItem>();
        public override string GetRandomIdentifier()
        {
            // Unity's integer Random.Range excludes its upper bound, so this yields four-digit
            // strings from 1111 to 9998.
            return Random.Range(1111, 9999).ToString();
        }
    }
}
