/*
 * Stores one game option as a name plus a chosen IntConfig value that Unity serializes. Each
 * Choose_ method, bound through Unity, writes one fixed value into val. GetGUIColor compares a
 * candidate value with val, so the selected choice shows in cyan and the others in grey. The
 * option's display name is translated from nom through MSG.
 */
using System;
using UnityEngine;

namespace IFSCL
{
    [Serializable]
    public class GameOptionConfigObject
    {
        public GameOptionName nom;

        /// <summary>
        /// The field is kept serialized but hidden from the inspector; in this class it is set only
        /// by the Choose_ methods.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        public IntConfig val;

        // methods

        public string GetCurrentValueName()
        {
            return MSG.GetWord(nom.ToString());
        }

        public void Setup(GameOptionName _nom)
        {
            nom = _nom;
        }

        #region colors

        public Color GetGUIColor(IntConfig _it)
        {
            // Only the candidate that matches the stored value is highlighted.
            if (val == _it)
            {
                return Color.cyan;
            }

            return Color.grey;
        }

        #endregion colors

        #region Unity binds

        /// <summary>
        /// used by Unity
        /// </summary>
        [SerializeField]
        public void Choose_0()
        {
            val = IntConfig._0;
        }
        /// <summary>
        /// used by Unity
        /// </summary>
        [SerializeField]
        public void Choose_1()
        {
            val = IntConfig._1;
        }
        /// <summary>
        /// used by Unity
        /// </summary>
        [SerializeField]
        public void Choose_2()
        {
            val = IntConfig._2;
        }
        /// <summary>
        /// used by Unity
        /// </summary>
        [SerializeField]
        public void Choose_3()
        {
            val = IntConfig._3;
        }
        /// <summary>
        /// used by Unity
        /// </summary>
        [SerializeField]
        public void Choose_4()
        {
            val = IntConfig._4;
        }

        #endregion Unity binds
    }
}
