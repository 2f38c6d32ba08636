/*
 * Discretion value stamped with a fictional date. Each constructed instance adds itself to a
 * static history list, which AttributeMeterAt.RazALL_FromRestart clears.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.UI
{
    public class DiscretionAt : AttributeMeterAt
    {
        public static List<AttributeMeterAt> statusAtList = new List<AttributeMeterAt>();

        public DiscretionAt(DateTime _fictionalDateTime, int _value)
        {
            this.dateTime = _fictionalDateTime;
            this.currentValue = _value;
            statusAtList.Add(this);
        }
    }
}
