/*
 * Holds the sprite set for one TV presenter: eye, mouth, costume and head sprites. A static lookup
 * list is filled from the "DatabaseTV" Resources folder by Initialiser, and Get searches it by
 * PresentateurTvType. Initialiser must run before Get, or Get finds nothing. The remaining methods
 * return individual sprites, a blink step, a random mouth pose or a costume, so callers can
 * animate the presenter frame by frame.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static UnityEngine.EventSystems.EventTrigger;

namespace IFSCL.RealWorld
{
    public class PresentateurTV : ScriptableObject
    {
        /// <summary>
        /// Shared by every caller. Initialiser replaces the whole list, so it is empty until
        /// Initialiser has run.
        /// </summary>
        public static List<PresentateurTV> refListe = new List<PresentateurTV>();
        public PresentateurTvType presentateurType;
        public Sprite eyesClosed, eyesOpenedUp, eyesOpenedDown, mouthClosed, mouthOpenedA, mouthOpenedB, costumeA, costumeB, head;

        public static void Initialiser()
        {
            refListe = Resources.LoadAll<PresentateurTV>("DatabaseTV").ToList();
        }


        /// <summary>
        /// Linear search that returns the first asset whose presentateurType matches. When several
        /// assets share a type, the one loaded first wins. When none matches, it reports a critical
        /// message and returns null, so callers must handle null.
        /// </summary>
        public static PresentateurTV Get(PresentateurTvType _type)
        {
            foreach (PresentateurTV p in refListe)
            {
                if (p.presentateurType == _type) return p;
            }
            MSG.AffCriticalInfo("TV presentator " + _type.ToString() + " couldn't be found");
            return null;
        }

        public Sprite GetEyesClosedSprite()
        {
            return eyesClosed;
        }

        public Sprite GetEyesOpenedDownSprite()
        {
            return eyesOpenedDown;
        }

        public Sprite GetEyesOpenedUpSprite()
        {
            return eyesOpenedUp;
        }

        /// <summary>
        /// One step of a blink, 0 (eyes open) to 5 (eyes shut): open up, then open down, then
        /// closed from step 3.
        /// </summary>
        public Sprite GetEyesAsset(int step)
        {
            // Negative steps are treated like step 0, and any step above 5 stays closed.
            if (step <= 0) return eyesOpenedUp;
            if (step < 3) return eyesOpenedDown;
            return eyesClosed;
        }

        public Sprite GetMouthRandom()
        {
            // Random.Range with int arguments excludes the upper bound, so this picks 0, 1 or 2
            // with equal chance. The default branch and the final return fall back to the closed
            // mouth.
            switch (Random.Range(0, 3))
            {
                case 0:
                    return GetMouthClosed();
                case 1:
                    return GetMouthOpenedA();
                case 2:
                    return GetMouthOpenedB();
                default:
                    break;
            }
            return GetMouthClosed();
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


        public Sprite GetHead()
        {
            return head;
        }
        public Sprite GetCostume(int id)
        {
            // Only id 0 gives costumeA. Every other value, including negative ids, gives costumeB.
            if (id == 0) return costumeA;
            else return costumeB;
        }
    }
}
