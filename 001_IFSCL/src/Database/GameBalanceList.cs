/*
 * Difficulty-scaled balance values. The list asset is loaded lazily from resources on first use.
 * Each GameBalanceREF holds easy, normal and hard values, and reads a custom value from a
 * LevelableOption. GetCurrentValue chooses among them by GameBalanceManager's level. GetGapRequest
 * and GetInspirationChange map a destination purpose to a balance type and floor the current value
 * to an int.
 */
using Beebyte.Obfuscator;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.Database
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "GameBalanceList", menuName = "Evdevo/GameBalanceList_DB")]
    [ExecuteInEditMode]
    public class GameBalanceList : ScriptableObject
    {
        [SerializeField]public List<GameBalanceREF> content = new List<GameBalanceREF>();

        /// <summary>
        /// Filled lazily by PRE_LOAD on the first lookup.
        /// </summary>
        public static GameBalanceList listeLoaded;
        public static void PRE_LOAD()
        {
            if (Application.isEditor) { DirectEditorLoading.Log("PRE_LOAD - List GameBalanceList"); }
            listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("GameBalanceList_DB") as GameBalanceList;
        }

        public static GameBalanceREF GetREF(GameBalanceType _obj, bool canBeNull = false)
        {
            if (listeLoaded == null) { PRE_LOAD(); }
            // The first entry with the requested type wins.
            foreach (GameBalanceREF i in listeLoaded.content.Where(_gb => _gb.obj == _obj))
            {
                return i;
            }
            if (!canBeNull) { Debug.LogError("cannot find REF " + _obj.ToString()); }
            return null;
        }

        /// <summary>
        /// Mathf.FloorToInt rounds down, so 2.9 gives 2 and -1.5 gives -2. A purpose outside the
        /// three cases returns 0, with an error unless canBeNull is set.
        /// </summary>
        public static int GetGapRequest(IFSCL.UI.DestinationPurpose _obj, bool canBeNull = false)
        {
            if (listeLoaded == null) { PRE_LOAD(); }
            switch (_obj)
            {
                case IFSCL.UI.DestinationPurpose.planStudySession:
                    return Mathf.FloorToInt(GameBalanceREF.GetByEnum(GameBalanceType.studySessionUnitGapRequest).GetCurrentValue());
                case IFSCL.UI.DestinationPurpose.planCodeSession:
                    return Mathf.FloorToInt(GameBalanceREF.GetByEnum(GameBalanceType.codeSessionUnitGapRequest).GetCurrentValue());
                case IFSCL.UI.DestinationPurpose.watchingMatch:
                    return Mathf.FloorToInt(GameBalanceREF.GetByEnum(GameBalanceType.watchingMatchGapRequest).GetCurrentValue());
            }
            if (!canBeNull) { Debug.LogError("cannot find REF " + _obj.ToString()); }
            return 0;
        }

        /// <summary>
        /// Same mapping as GetGapRequest. The watchingMatch entry is a gain, while the two session
        /// entries are costs.
        /// </summary>
        public static int GetInspirationChange(IFSCL.UI.DestinationPurpose _obj, bool canBeNull = false)
        {
            if (listeLoaded == null) { PRE_LOAD(); }
            switch (_obj)
            {
                case IFSCL.UI.DestinationPurpose.planStudySession:
                    return Mathf.FloorToInt(GameBalanceREF.GetByEnum(GameBalanceType.studySessionInspirationCost).GetCurrentValue());
                case IFSCL.UI.DestinationPurpose.planCodeSession:
                    return Mathf.FloorToInt(GameBalanceREF.GetByEnum(GameBalanceType.codeSessionInspirationCost).GetCurrentValue());
                case IFSCL.UI.DestinationPurpose.watchingMatch:
                    return Mathf.FloorToInt(GameBalanceREF.GetByEnum(GameBalanceType.watchingMatchInspirationGain).GetCurrentValue());
            }
            if (!canBeNull) { Debug.LogError("cannot find REF " + _obj.ToString()); }
            return 0;
        }

        /// <summary>
        /// Every entry of content is equally likely.
        /// </summary>
        public static GameBalanceREF GetRandom()
        {
            if (listeLoaded == null) { PRE_LOAD(); }
            
            return listeLoaded.content[UnityEngine.Random.Range(0, listeLoaded.content.Count)];
        }
    }

    [System.Serializable]
    public class GameBalanceREF
    {
        [SerializeField]public GameBalanceType obj;
        /// <summary>
        /// Values for levels 1 to 3. Level 4 reads GetCustomValue instead.
        /// </summary>
        [Skip]public float easy;
        [Skip]public float normal;
        [Skip] public float hard;

        public void Setup(GameBalanceType _obj)
        {
            obj = _obj;
        }

        public static GameBalanceREF GetByEnum(GameBalanceType _enum, bool canBeNull = false)
        {
            return GameBalanceList.GetREF(_enum, canBeNull);
        }

        public float GetCustomValue()
        {
            // The cast applies before the division, so it is float division: an option value of
            // 150 gives 1.5.
            return (float)LevelableOption.GetOp("CustomGB_" + obj.ToString()).currentValue/100;
        }

        public float GetCurrentValue()
        {
            // Levels 1 to 4 map to easy, normal, hard and custom. Any other level falls back to
            // easy.
            switch (GameBalanceManager.GetLevel())
            {
                case 1: return easy;
                case 2: return normal;
                case 3: return hard;
                case 4: return GetCustomValue();
            }
            return easy;
        }

        public Color GetGUIColor()
        {
            // Types whose name contains "none" are shown in grey.
            if(obj.ToString().Contains("none")) { return Color.grey; }
            return Color.white;
        }
    }

}
