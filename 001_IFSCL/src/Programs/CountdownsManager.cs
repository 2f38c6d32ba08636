/*
 * Holds a shared static list of countdown units, ticks each non-null one on a fast update and
 * prunes null entries afterwards; a restart stops every unit and empties the list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.Programs
{
    public  class CountdownsManager 
    {
        public static List<CountdownUnit> countdownUnits = new List<CountdownUnit>();

              public static void AddCountdownUnit(CountdownUnit _c) {
            Debug.Log($"AddCountdownUnit");
            countdownUnits.Add(_c);
        }

        public static void Raz_FromRestart() {
            foreach (var obj in countdownUnits)
            {
                // Null entries are skipped, so they don't stop the loop.
                obj?.Stop();
            }

            countdownUnits.Clear();
        }

        public static void UpdateTimersFast() {
            bool a = false;
            foreach (var obj in countdownUnits)
            {
                if(obj != null)
                {
                    obj.OnFastUpdate();
                }
                else
                {
                    a = true;
                }
            }

            if(a)
            {
                // The list is rebuilt after the loop because removing entries during foreach would
                // throw.
                countdownUnits = countdownUnits.Where(x => x != null).ToList();
            }
        }

        public static void OnApplicationQuitting() {
        }
    }
}
