/*
 * Records suspicion values with fictional timestamps; each new instance adds itself to one shared
 * static list, which Raz_FromRestart empties.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
using TMPro;
using Object = UnityEngine.Object;

namespace IFSCL.UI
{
    public class DiscretionStatusAt
    {
        public static List<DiscretionStatusAt> statusAtList = new List<DiscretionStatusAt>();
        public static void Raz_FromRestart() => statusAtList.Clear();
        
        public DateTime dateTime;
        public int currentValue;

        public DiscretionStatusAt(DateTime _fictionalDateTime, int _suspicionValue)
        {
            dateTime = _fictionalDateTime;
            currentValue = _suspicionValue;
            // Instances stay listed until Raz_FromRestart clears the list, so creation order is
            // kept.
            statusAtList.Add(this);
        }
    }
}
