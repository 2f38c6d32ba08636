/*
 * UI tile for a program. SetTile writes the name when a text component is assigned and stores the
 * id in either case.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace IFSCL.UI
{
    public class ClockWaitProgram : MonoBehaviour
    {
        int idProgram = -1;
        //----------------------------

        public Text nameTXT;
        public Text timeTXT;
        public Image bg;
        TimeSpan timeValue = new TimeSpan(0, 0, 0);

        public MonoBehaviour horlogeLink;
        //----------------------------

        public void SetTile(string _nom, int _id)
        {
            // Unity's null check lets the tile work without a name text.
            if (nameTXT)
            {
                nameTXT.text = _nom;
            }
            idProgram = _id;
        }
    }
}
