/*
 * Base record of an attribute value at a point in fictional time; RazALL_FromRestart empties the
 * static history lists of the three subclasses.
 */
using System;
using UnityEngine;

namespace IFSCL.UI
{
    public abstract class AttributeMeterAt
    {
        // Gère le suivi des attributes At
        public DateTime dateTime;
        public int currentValue;

        public static void RazALL_FromRestart()
        {
            InspirationAt.statusAtList.Clear();
            DiscretionAt.statusAtList.Clear();
            VitalityAt.statusAtList.Clear();
        }
    }
}
