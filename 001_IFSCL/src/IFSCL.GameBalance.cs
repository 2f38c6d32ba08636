using System;
using System.Linq;
using UnityEngine;

namespace IFSCL {
    [System.Serializable]
    public class GameBalanceREF {
        [SerializeField]public GameBalanceType obj;
        public float easy;
        public float normal;
        public float hard;

        /// <summary>
        /// Delegates to GameBalanceList.GetREF, passing canBeNull through unchanged.
        /// </summary>
        public static GameBalanceREF GetByEnum(GameBalanceType _enum, bool canBeNull = false)
        {
            return GameBalanceList.GetREF(_enum, canBeNull);
        }
        
        public void Setup(GameBalanceType _obj)
        {
            obj = _obj;
        }
        
        public Color GetGUIColor()
        {
            // The check matches the enum's name text case-sensitively, so any member whose name
            // contains "none" is shown grey.
            if (obj.ToString().Contains("none"))
                return Color.grey;
            
            
            return Color.white;
        }
        
        /// <summary>
        /// Picks the field for the current difficulty level: 0 gives easy, 1 normal, 2 hard. Any
        /// other level, for example 3 or -1, falls back to easy.
        /// </summary>
        public float GetCurrentValue()
        {
            switch (DifficultyManager.GetLevel())
            {
                case 0:
                    return easy;
                case 1:
                    return normal;
                case 2:
                    return hard;
                default:
                    return easy;
            }
        }
    }
}
