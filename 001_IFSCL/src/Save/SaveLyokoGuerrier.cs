/*
 * Snapshots each entry of LyokoGuerrier.listeLG into serializable records: the parameterless
 * LyokoGuerrierData constructor walks that static list in order and builds one
 * LyokoGuerrierSubData per entry. Each record stores enums as ints and copies availability,
 * control, costumes, story locks and the revirt countdown. Tower, sector position, territory,
 * local position and pending-order details come from the virtual guide and are filled only while
 * IsVirt() is true.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Save
{
    [System.Serializable]
    public class LyokoGuerrierData
    {
        public List<LyokoGuerrierSubData> liste = new List<LyokoGuerrierSubData>();

        /// <summary>
        /// Records follow listeLG order, so an empty listeLG gives an empty liste.
        /// </summary>
        public LyokoGuerrierData()
        {
            foreach (LyokoGuerrier g in LyokoGuerrier.listeLG)
            {
                liste.Add(new LyokoGuerrierSubData(g));
            }
        }

        public LyokoGuerrierData(LyokoGuerrier data)
        {

        }
    }

    [System.Serializable]
    public class LyokoGuerrierSubData
    {
        public int charID;
        public bool ga;
        public bool isKSC;
        public int controle;
        public float libProgress;

        public int cPos = 0;
        public bool teIsReplika = false;
        public bool destabH;
        public int lyokoCostume;

        public int realCostume = 2;

        public bool isV;
        public bool inTour;

        public bool lckVirt;
        public bool lckScan;
        public bool lckHScan;

        public bool isLost;
        public bool inSkid;

        public Vector3 posXYZ_local;

        public int tIDuniv = -1;
        public string teNom = "";


        public TimeUnitDateSubSaveData time_tillRevirt;
        public int revirtStatus = -1;

        public int savedOrder = 0;
        public int savedOrderInt = -1;
        public string savedOrderString = "";

        public LyokoGuerrierSubData(LyokoGuerrier data)
        {
            charID = (int)data.character;
            ga = data.IsGameAvailable();
            isKSC = data.isKnownFromSC;
            controle = (int)data.controle;
            libProgress = data.blockingProfile.liberationProgress;
            destabH = data.dnaProtocols.destabilizedHealth;
            realCostume = (int)data.realGuide.GetCurrentCostume();
            lyokoCostume = (int)data.GetLyokoCostumeType();
            isV = data.IsVirt();

            lckVirt = data.storyLock_virt;
            lckScan = data.storyLock_scan;
            lckHScan = data.storyLock_hscan;

            isLost = data.IsPerdu();
            revirtStatus = (int)data.revirtStatus;
            time_tillRevirt = data.time_tillRevirt.GenerateSave();

            inSkid = data.IsInSkidbladnirOrNavskid(false);


            // GetGuide(true) is called only when IsVirt() is true. Otherwise tIDuniv goes to -1,
            // cPos to 0, teNom to empty and teIsReplika to false, while posXYZ_local, inTour and
            // the three order fields keep their field defaults (zero vector, false, 0, -1, empty).
            if (isV)
            {
                LyokoGuide guide = data.GetGuide(true);

                tIDuniv = guide.univID_accessibleTower;
                cPos = (int)guide.carthageProfile.cPos;
                teNom = guide.GetTerritoire().nom;
                teIsReplika = guide.GetSuperc().IsReplika();
                inTour = guide.inTour;

                // This is the local position, relative to the guide's parent transform rather than
                // world space.
                posXYZ_local = guide.transform.localPosition;

                //store order
                savedOrder = (int)guide.orderProfile.savedOrder;
                savedOrderInt = guide.orderProfile.savedOrderIntValue;
                savedOrderString = guide.orderProfile.savedOrderStringValue;
            }
            else
            {
                tIDuniv = -1;

                cPos = 0;
                teNom = "";
                teIsReplika = false;
            }
        }
    }
}
