/*
 * Manages a locker made of columns whose sub-lockers are shuffled. Start shuffles every column
 * once. It then hands itself to each override whose refUUID equals this UUID, and such an override
 * may shuffle again. Columns report any opened sub-locker here, and the event results of matching
 * overrides with a non-empty list are then called.
 */
using UnityEngine;
using System.Linq;

namespace IFSCL.RealWorld
{
    public class PhysicalLocker : Overridable
    {
        public PhysicalLockerColumn[] columns;
        public bool randomized;

        public void OnAnySubLockerOpened()
        {
            Debug.Log("OnAnySubLockerOpened");
            // Overrides are matched through the static registry by refUUID, so several overrides
            // can target one locker and all of them fire.
            foreach (var ov in PhysicalLocker_Override.listeOv.Where(ov => ov.refUUID == UUID)
                         .Where(ov => ov.eventResults != null && ov.eventResults.Length > 0))
            {
                Debug.Log("Call EVs");
                foreach (var eventResult in ov.eventResults)
                {
                    eventResult.Call(name, false);
                }
            }
        }

        public override string GetPrefix()
        {
            return "PhysicalLocker";
        }

        public void Start()
        {
            // The shuffle always happens once here; overrides with randomizeOpeningOnStartup
            // trigger a second shuffle in OnStart.
            RandomizeContent();

            foreach (var ov in PhysicalLocker_Override.listeOv.Where(ov => ov.refUUID == UUID))
            {
                ov.OnStart(this);
            }
        }

        public void RandomizeContent()
        {
            randomized = true;
            foreach (PhysicalLockerColumn column in columns)
            {
                column.Randomize();
            }
        }
    }
}
