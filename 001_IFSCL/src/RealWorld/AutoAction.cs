/*
 * Runs once when the scene starts and hides its own mesh, so it works as an invisible placement
 * marker. If a character and a destination objective name are both set, it teleports that
 * character's real unit to the origin, gives it the named objective, links the CineExchange to it
 * and switches its guide to walk mode.
 */
using UnityEngine;
using IFSCL.RealWorld.Inventory;

namespace IFSCL.RealWorld
{
    public class AutoAction : MonoBehaviour
    {
        public CharacterBase cb;
        public CineExchange cEX;
        public string origin = "";
        public string destinationObjective = "";

        void Awake()
        {
            GetComponent<MeshRenderer>().enabled = false;
        }

        void Start()
        {
            Call();
        }

        private void Update()
        {
        }

        private void Call()
        {
            // Skipped entirely when the character is none or the objective name is empty; an empty
            // origin is still passed to the teleport.
            if (cb != CharacterBase.none && destinationObjective != "")
            {
                RealUnit.GetByCharacter(cb).RealTeleport(origin);
                // This only logs; the objective assignment below still runs with whatever the
                // lookup returns.
                if(RealObjectif.GetByName(destinationObjective) == null)
                {
                    Debug.LogError("real objective " + destinationObjective + " couldn't be found for  " + cb.ToString());
                }
                RealUnit.GetByCharacter(cb).SetObjectif(RealObjectif.GetByName(destinationObjective));
                RealUnit.GetByCharacter(cb).linkedCEX = cEX;
                RealUnit.GetByCharacter(cb).GetRealGuide().SetWalkMode();
            }
        }
    }
}
