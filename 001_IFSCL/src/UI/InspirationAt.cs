/*
 * Inspiration value stamped with a fictional date. Constructing one appends it to this class's
 * static history list, which AttributeMeterAt.RazALL_FromRestart empties.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.UI
{
    public class InspirationAt : AttributeMeterAt
    {
        public static List<AttributeMeterAt> statusAtList = new List<AttributeMeterAt>();

        public InspirationAt(DateTime _fictionalDateTime, int _value)
        {
            this.dateTime = _fictionalDateTime;
            this.currentValue = _value;
            statusAtList.Add(this);
        }
    }
}
