/*
 * Records a vitality value at a fictional date and time, and each new instance adds itself to a
 * static list shared across the game.
 */
using System;
using System.Collections.Generic;

namespace IFSCL.UI
{
    public class VitalityAt : AttributeMeterAt
    {
        public static List<AttributeMeterAt> statusAtList = new List<AttributeMeterAt>();
        public VitalityAt(DateTime _fictionalDateTime, int _value)
        {
            this.dateTime = _fictionalDateTime;
            this.currentValue = _value;
            statusAtList.Add(this);
        }
    }
}
