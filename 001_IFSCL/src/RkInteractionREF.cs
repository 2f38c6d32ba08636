/*
 * Holds the settings for one RkInteractionType value: its required points, duration and restricted
 * characters. It also decides how that interaction's button is labelled and coloured, and
 * GetByEnum fetches the stored entry through RkInteractionList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
    [Serializable]
    public class RkInteractionREF
    {
        [SerializeField]
        public RkInteractionType obj;
        public int requiredTP;
        public float duration = 10;
        public List<CharacterBase> restrictedCharas = new List<CharacterBase>();

        public void Setup (RkInteractionType _obj)
        {
            this.obj = _obj;
        }


        public int GetRequiredTEP ()
        {
            return requiredTP;
        }

        public Color GetGUIColor ()
        {
            // Any enum name containing "none" is flagged red, not only the none value itself.
            if (obj.ToString().Contains("none"))
            {

                return Color.red;
            }
            else
            {
                return Color.white;
            }
        }

        public string GetTextForButton()
        {
            // The none value gets a fixed placeholder instead of a word lookup.
            if (obj == RkInteractionType.none)
                return "- missingName -";

            // The label is looked up by the enum's name.
            return MSG.GetWord(obj.ToString());
        }
        public static RkInteractionREF GetByEnum(RkInteractionType _enum)
        {
            return RkInteractionList.GetREF(_enum);
        }
    }
}
