/*
 * Sends one character on a walk when the scene starts. It teleports the character's unit to
 * origin, sets destinationObjective as its objective, attaches cEX and switches its guide to walk
 * mode. If either location is unknown yet, it waits on LocManager.onNewLocAdded and acts once both
 * exist.
 */
using IFSCL.Cutscenes;
using IFSCL.Database;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.RealWorld
{
    public class HappeningAutoAction : MonoBehaviour
    {
        public CharacterBase cb;
        public string origin = "";
        public string destinationObjective = "";
        public CineExchange cEX;

        void Start()
        {
            // Nothing happens when no character or no destination is set.
            if (cb != CharacterBase.none)
            {
                if (destinationObjective != "")
                {
                    if (RealObjectif.GetByName(origin, true) == null || RealObjectif.GetByName(destinationObjective, true) == null)
                    {
                        LocManager.onNewLocAdded += CheckCall;
                    }
                    else
                    {
                        Call();
                    }
                }
            }

        }

        public void CheckCall()
        {
            if (RealObjectif.GetByName(origin, true) != null && RealObjectif.GetByName(destinationObjective, true) != null)
            {
                // Unsubscribing before Call makes it fire only once; OnDestroy also removes the
                // handler if it never fired.
                LocManager.onNewLocAdded -= CheckCall;
                Call();
            }
        }

        public void OnDestroy()
        {
            LocManager.onNewLocAdded -= CheckCall;
        }
        
        public void OnValidate()
        {
            name = $"AA_{cb.ToString()}";
        }

        void Call()
        {
            RealUnit.GetByCharacter(cb).RealTeleport(origin);

            // A missing destination is only logged. The objective is still set, using a lookup
            // whose second argument is false.
            if (RealObjectif.GetByName(destinationObjective, true) == null)
            {
                Debug.LogError($"real objective {destinationObjective} couldn't be found for  {cb}");
            }
            
            RealUnit.GetByCharacter(cb).SetObjectif(RealObjectif.GetByName(destinationObjective, false), false);
            RealUnit.GetByCharacter(cb).linkedCEX = cEX;

            RealUnit.GetByCharacter(cb).GetRealGuide().SetWalkMode();
        }
    }
}
