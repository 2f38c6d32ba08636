/*
 * Serializable record pairing a gameplay alert enum value with a readme category and time-limit
 * flag, looked up through GameplayAlertList, with helpers for its editor color and localized name.
 */
using System;
using UnityEngine;

namespace IFSCL
{
    [Serializable]
    public class GameplayAlertREF
    {
        [SerializeField]
        public GameplayAlertType obj;

        public ReadmeCat readmeCat;

        public bool timeLimit;

        public static GameplayAlertREF GetByEnum(GameplayAlertType _enum)
        {
            return GameplayAlertList.GetREF(_enum);
        }

        public void Setup(GameplayAlertType _obj)
        {
            obj = _obj;
        }

        public Color GetGUIColor()
        {
            // Any enum name containing "none" turns red, not only the none member itself.
            if (obj.ToString().Contains("none"))
                return Color.red;
            else
                return Color.white;
        }

        public string GetTranslatedName()
        {
            if (GameplayAlertType.none == obj)
                return "- missingGameAlertName -";


            return MSG.GetSentence(obj.ToString());
        }
    }
}
