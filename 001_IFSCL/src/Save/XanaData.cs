using IFSCL.RealWorld;
using System;
using System.Resources;
using UnityEngine;
using Random = UnityEngine.Random;

namespace IFSCL.Save
{
    /// <summary>
    /// Contains XANA format and data of copied XANA Data classes (archive, latest realtime config, ...)
    /// 
    /// No method except constructors there
    /// </summary>
    [Serializable]
    public class XanaData
    {
        public TimeUnitDateSubSaveData time_tillAttack;
        public XanaUtilsData utils;

        public int lastRandomTaken;

        /// <summary>
        /// Reads the live Xana camp; utils is held as a reference rather than copied.
        /// </summary>
        public XanaData()
        {
            time_tillAttack = new TimeUnitDateSubSaveData(Camps.xana.time_tillAttack.timeUnitDate);
            utils = Camps.xana.utils;
            lastRandomTaken = Camps.xana.lastRandomTaken;
        }
    }
}
