/*
 * Snapshots each RealUnit in RealUnit.listeRu, in list order, into a RealUnitSubData through the
 * parameterless RealUnitData constructor. Each record stores character, world and location enums
 * as ints, along with the name override, the location buffer and whether the real guide's
 * GameObject is active.
 */
using IFSCL.RealWorld;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Save
{
    [System.Serializable]
    public class RealUnitData
    {
        public List<RealUnitSubData> liste = new List<RealUnitSubData>();

        public RealUnitData(RealUnit data){}

        public RealUnitData()
        {
            foreach (RealUnit r in RealUnit.listeRu)
            {
                liste.Add(new RealUnitSubData(r));
            }
        }
    }

    [System.Serializable]
    public class RealUnitSubData
    {
        public int charID;
        public bool isPlayer;
        public bool locPhone;
        public int wt;
        public int lc;
        public int lcbuffer;
        public bool guideActive;
        public string nomOverride = "";

        public RealUnitSubData(RealUnit data)
        {
            charID = (int)data.character;
            isPlayer = data.isPlayer;

            wt = (int)data.GetWorld(false);

            // The player's location is read uncached from RealPlayerParametersV2.instance, while
            // other units use their own GetLocation(true).
            if (isPlayer)
            {
                lc = (int)RealPlayerParametersV2.instance.GetLocationNotCached();
            }
            else
            {
                lc = (int)data.GetLocation(true);
            }

            lcbuffer = (int)data.locWaitLoader_BUFFER;

            nomOverride = data.nomOverride;

            // If there is no real guide, guideActive keeps its default of false.
            if (data.GetRealGuide() != null)
            {
                guideActive = data.GetRealGuide().gameObject.activeSelf;
            }
        }

    }
}
