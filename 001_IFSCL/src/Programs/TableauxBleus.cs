/*
 * Sets every Unity UI image in tableauxB to sp_tableauOff and tableauBig to sp_tableauBigOff
 * whenever raz is called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class TableauxBleus : MonoBehaviour
    {

        public List<Image> tableauxB = new List<Image>();

        public Image tableauBig;

        public Sprite sp_tableauOff;
        public Sprite sp_tableauBigOff;

        public void raz()
        {
            foreach (Image b in tableauxB)
            {
                b.sprite = sp_tableauOff;
            }
            // This runs even when tableauxB is empty, so tableauBig must be assigned.
            tableauBig.sprite = sp_tableauBigOff;
        }
    }
}
