/*
 * Holds a saved repair: two characters, an amount and a tower ID.
 */
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class RepairSaveStatus
    {
        public CharacterBase character, characterB;

        public float repairQuantity;

        public int towerID;
    }

}
