/*
 * Records one program's per-save state, made up of its ProgramConfigName and whether it is
 * installed. Setup assigns the name; the helpers turn it into a localized word through MSG and a
 * GUI colour.
 */
using System;
using UnityEngine;

namespace IFSCL
{
    [Serializable]
    public class ProgramConfigObject
    {
        [SerializeField] public BoolConfig installed = BoolConfig.True; //All the installed program
        public ProgramConfigName nom;

        public void Setup(ProgramConfigName _nom)
        {
            nom = _nom;
        }

        public string GetCurrentValueName()
        {
            return MSG.GetWord(nom.ToString());
        }

        public Color GetGUIColor()
        {
            // Only an explicit False gives white; every other BoolConfig value, including the
            // default True, falls to cyan.
            if(installed== BoolConfig.False)
            {
                return Color.white;
            }
            else
            {
                return Color.cyan;
            }
        }
    }
}
