/*
 * Holds one TV presenter's sprites as a Unity asset and keeps a static registry of all loaded
 * presenters. Initialiser must run before Get, which returns the first registry entry whose type
 * matches.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IFSCL.RealWorld;

namespace IFSCL
{
    public class PresentateurTV : ScriptableObject
    {
        public PresentateurTvType presentateurType;
        public Sprite eyesClosed, eyesOpenedUp, eyesOpenedDown, mouthClosed, mouthOpenedA, mouthOpenedB, costumeA, costumeB, head;

        public static List<PresentateurTV> refListe = new List<PresentateurTV>();

        public static void Initialiser()
        {
            // Replaces the list outright, so a second call drops earlier entries instead of
            // appending to them.
            refListe = Resources.LoadAll<PresentateurTV>("DatabaseTV").ToList();
        }

        public static PresentateurTV Get(PresentateurTvType _type)
        {
            foreach (PresentateurTV b in refListe)
            {
                if (b.presentateurType == _type)
                {
                    return b;
                }
            }

            // Reached when nothing matches, including before Initialiser has filled the list;
            // callers then get null.
            MSG.AffCriticalInfo("TV presentator " + _type.ToString() + " couldn't be found");

            return null;
        }
        
        public Sprite GetHead()
        {
            return head;
        }
        
        public Sprite GetMouthClosed()
        {
            return mouthClosed;
        }
        
        public Sprite GetMouthOpenedA()
        {
            return mouthOpenedA;
        }
        
        public Sprite GetMouthOpenedB()
        {
            return mouthOpenedB;
        }

        public Sprite GetMouthRandom()
        {
            // Integer Range excludes 3, so 0, 1 and 2 are equally likely, and case 0 falls through
            // to the closed mouth.
            switch (Random.Range(0, 3))
            {
                case 0:
                    break;
                case 1:
                    return GetMouthOpenedA();
                case 2:
                    return GetMouthOpenedB();
            }
            return GetMouthClosed();
        }
        
        public Sprite GetEyesClosedSprite()
        {
            return eyesClosed;
        }
        
        public Sprite GetEyesOpenedUpSprite()
        {
            return eyesOpenedUp;
        }

        public Sprite GetEyesOpenedDownSprite()
        {
            return eyesOpenedDown;
        }
        
        public Sprite GetCostume(int id)
        {
            // Only 0 gives costume A; any other id, negatives included, gives costume B.
            return id == 0 ? costumeA : costumeB;
        }
    } 
//Fin Presentator
}
