/*
 * Keeps a static registry of data interfaces, each holding an ID, a territory type, a passage
 * flag, a callback reporting devirtualization codes and a Transform used for placement. Setup
 * fills an instance and registers it, GetByID looks it up, and RAZ_FromRestart empties the
 * registry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IFSCL.VirtualWorld
{
    public class DataInterface
    {
        /// <summary>
        /// Shared by all instances; because GetByID returns the first match, a later interface
        /// registered with an already used ID is never returned.
        /// </summary>
        public static List<DataInterface> dataInterfaces = new List<DataInterface>();

        //Data
        public int inUniverseID;
        public bool passage = false;
        public TerritoireType tType;
        public Func<bool> hasDevirtCodes;
        //Appear
        public UnityEngine.Transform interfacePos;

        public void Setup(int ID, bool _passage, TerritoireType _tt, Func<bool> _hasDevirtCodes, UnityEngine.Transform _interfacePos)
        {
            inUniverseID = ID;
            passage = _passage;
            tType = _tt;
            hasDevirtCodes = _hasDevirtCodes;
            interfacePos = _interfacePos;

            // The Contains check keeps repeated Setup calls on the same instance from adding
            // duplicates; the FindAll then rebuilds the list without null entries.
            if (!dataInterfaces.Contains(this))
            {
                dataInterfaces.Add(this);
            }
            dataInterfaces = dataInterfaces.FindAll(x => x != null);
        }


        public static void RAZ_FromRestart()
        {
            dataInterfaces.Clear();
        }


        #region Methods
        public static DataInterface GetByID(int _inUniverseID)
        {
            // -1 acts as the "no interface" value and returns null without searching.
            if (_inUniverseID == -1)
            {
                return null;
            }
            return dataInterfaces.FirstOrDefault(d => d != null && d.inUniverseID == _inUniverseID);
        }
        

        public bool IsBridgeInterface()
        {
            return inUniverseID == 99;
        }
        #endregion
    }
}
