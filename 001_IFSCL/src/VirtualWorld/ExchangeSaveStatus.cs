/*
 * Holds a saved exchange: two characters, a DNA mode, a quantity and a tower ID.
 */
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class ExchangeSaveStatus
    {
        public CharacterBase character, characterB;
        public DnaModes exchangeSavedType;

        public float exchangeQuantity;

        public int towerID;
    }

}
