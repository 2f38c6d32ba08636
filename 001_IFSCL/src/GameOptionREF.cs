/*
 * Describes one custom-game option as serialized data: its name, its allowed range and default as
 * IntConfig values, up to five preview texts, display flags, a dependency and a group. The static
 * lookups scan GameOptionList's loaded content, calling its PRE_LOAD first when nothing is loaded
 * yet, and return the first entry whose name matches. Instance helpers turn the stored data into
 * UI colors, a clamped default and a preview text, and IntConfigTools converts an IntConfig into a
 * plain integer.
 */
using System;
using UnityEngine;
using IFSCL;

namespace IFSCL
{
    [Serializable]
    public class GameOptionREF
    {
        // contenu de chaque element
        [SerializeField] public GameOptionName nom;

        [SerializeField] public IntConfig min;
        /// <summary>
        /// New entries start with a maximum of _1, so ResetDef pulls any higher default down to _1
        /// until the maximum is raised.
        /// </summary>
        [SerializeField] public IntConfig max = IntConfig._1;
        [SerializeField] public IntConfig def;

        public string previewText_0 = "";

        public string previewText_1 = "";


        public string previewText_2 = "";


        public string previewText_3 = "";


        public string previewText_4 = "";

        [SerializeField] public bool grad = true;
        [SerializeField] public bool femFR;
        [SerializeField] public bool future;
        [SerializeField] public bool picVar;
        [SerializeField] public GameOptionName dependency;

        [SerializeField] public GameOptionGroup group;

        /// <summary>
        /// Cyan marks the value equal to the stored default, and every other value is drawn white.
        /// </summary>
        public Color GetGUIColor(IntConfig _it)
        {
            return this.def != _it ? Color.white : Color.cyan;
        }

        public bool GetNone() => min == IntConfig._0;

        public void Setup(GameOptionName _nom)
        {
            this.nom = _nom;
        }

        /// <summary>
        /// Compares the enums' underlying int values. The max check runs first, so when min is
        /// above max the default ends up at min.
        /// </summary>
        public void ResetDef()
        {
            if ((int) def > (int) max) def = max;
            if ((int) def < (int) min) def = min;
        }

        /// <summary>
        /// Matching ignores case on the enum member's name. With canBeNull set, a miss still
        /// returns null but logs no error.
        /// </summary>
        public static GameOptionREF GetOptionRef(string _refName, bool canBeNull = false)
        {
            if (GameOptionList.listeLoaded == null)
            {
                GameOptionList.PRE_LOAD();
            }

            foreach (GameOptionREF i in GameOptionList.listeLoaded.content)
            {
                if (i.nom.ToString().ToLower() == _refName.ToLower())
                {
                    return (i);
                }
            }

            if (!canBeNull) Debug.LogError("cannot find REF " + _refName);

            return (null);
        }

        public bool GetGroupIconEnabling() => group != GameOptionGroup.none;

        public static bool previewTextDisplayed = true;


        /// <summary>
        /// Runs the same scan as GetOptionRef but compares enum values directly, and always logs an
        /// error on a miss before returning null.
        /// </summary>
        public static GameOptionREF GetByEnum(GameOptionName _refName)
        {
            if (GameOptionList.listeLoaded == null)
            {
                GameOptionList.PRE_LOAD();
            }

            foreach (GameOptionREF i in GameOptionList.listeLoaded.content)
            {
                if (i.nom == _refName)
                {
                    return (i);
                }
            }

            Debug.LogError("cannot find REF " + _refName);

            return (null);
        }

        /// <summary>
        /// Only 1 to 4 select their own text. Any other id, including negatives, 0 and values above
        /// 4, falls to the default branch and returns previewText_0.
        /// </summary>
        public string GetPrevTextByID(int a)
        {
            switch (a)
            {
                default:
                {
                    return (this.previewText_0);
                }
                case (1):
                {
                    return (this.previewText_1);
                }
                case (2):
                {
                    return (this.previewText_2);
                }
                case (3):
                {
                    return (this.previewText_3);
                }
                case (4):
                {
                    return (this.previewText_4);
                }
            }
        }

        /// <summary>
        /// The three listed groups read their colors from the shared ColorParameterList instance.
        /// Any other group, including none, gets white.
        /// </summary>
        public Color GetGroupIconColor()
        {
            switch (group)
            {
                case (GameOptionGroup.gmapAtk):
                {
                    return ((Color) ColorParameterList.instance.customGameOptionGroupIcon_orange);
                }
                case (GameOptionGroup.labAtk):
                {
                    return ((Color) ColorParameterList.instance.customGameOptionGroupIcon_turquoise);
                }
                case (GameOptionGroup.limitAccess):
                {
                    return ((Color) ColorParameterList.instance.customGameOptionGroupIcon_purple);
                }
            }

            return (Color.white);
        }
    }

    /// <summary>
    /// GetVal maps _1 to _4 onto 1 to 4 through explicit cases, independent of the enum's
    /// underlying values. _0 and any other member give 0.
    /// </summary>
    public abstract class IntConfigTools
    {
        /// <summary>
        /// Get the static const value for the given config..
        /// </summary>
        public static int GetVal(IntConfig _cf)
        {
            switch (_cf)
            {
                case (IntConfig._1):
                {
                    return (1);
                }
                case (IntConfig._2):
                {
                    return (2);
                }
                case (IntConfig._3):
                {
                    return (3);
                }
                case (IntConfig._4):
                {
                    return (4);
                }
                default:
                {
                    return (0);
                }
            }
        }
    }
}
