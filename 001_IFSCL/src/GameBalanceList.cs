/*
 * A ScriptableObject asset holds the game balance entries, and static lookups read them through
 * one shared loaded instance. Each accessor calls PRE_LOAD first when that instance is null, so
 * callers need no setup step. GetREF scans the loaded content for an entry type, and GetRandom
 * picks any entry. GetGapRequest and GetInspirationChange map a destination purpose to a balance
 * type and read its current value through GameBalanceREF.GetByEnum.
 */
using IFSCL.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace IFSCL
{
#nullable enable
#region DBS
/// <summary>
/// Data base for Game Balance Informations
/// </summary>
[CreateAssetMenu(fileName = "GameBalanceList", menuName = "Evdevo/GameBalanceList_DB")]
[Serializable, ExecuteInEditMode]
public class GameBalanceList : ScriptableObject
{
    /// <summary>
    /// Shared instance used by every static accessor; it stays null until PRE_LOAD assigns it, and
    /// the as cast gives null if the loaded object is not a GameBalanceList.
    /// </summary>
    public static GameBalanceList? listeLoaded;
    [SerializeField] public List<GameBalanceREF> content = new List<GameBalanceREF>();    

    #region REF
    static public GameBalanceREF? GetREF(GameBalanceType _obj, bool canBeNull = false)
    {
        if (listeLoaded == null)
        {
            PRE_LOAD();
        }
        // Returns the first entry whose type matches, so any later entry with the same type is
        // never reached.
        foreach (var item in listeLoaded!.content.Where(_gb => _gb.obj == _obj))
        {
            return item;
        }

        // canBeNull only silences the error log; null is returned in both cases.
        if (!canBeNull)
            UnityEngine.Debug.LogError("cannot find REF " + _obj.ToString());

        return null;
    }
    #endregion

    #region REF
    static public int GetGapRequest(DestinationPurpose _obj, bool canBeNull = false)
    {
        if (listeLoaded == null)
        {
            PRE_LOAD();
        }

        // Only three purposes have a balance type, and any other purpose yields 0.
        switch (_obj)
        {
            case DestinationPurpose.planStudySession:
                return (int)GameBalanceREF.GetByEnum(GameBalanceType.studySessionUnitGapRequest, false).GetCurrentValue();
            case DestinationPurpose.planCodeSession:
                return (int)GameBalanceREF.GetByEnum(GameBalanceType.codeSessionUnitGapRequest, false).GetCurrentValue();
            case DestinationPurpose.watchingMatch:
                return (int)GameBalanceREF.GetByEnum(GameBalanceType.watchingMatchGapRequest, false).GetCurrentValue();
            default:
                if (!canBeNull)
                    UnityEngine.Debug.LogError("cannot find REF " + _obj.ToString());
                return 0;
        }
    }
    #endregion

    #region REF
    static public int GetInspirationChange(DestinationPurpose _obj, bool canBeNull = false)
    {
        if (listeLoaded == null)
        {
            PRE_LOAD();
        }
        switch (_obj)
        {
            case DestinationPurpose.planStudySession:
                return (int)GameBalanceREF.GetByEnum(GameBalanceType.studySessionInspirationCost, false).GetCurrentValue();

            case DestinationPurpose.planCodeSession:
                return (int)GameBalanceREF.GetByEnum(GameBalanceType.codeSessionInspirationCost, false).GetCurrentValue();

            // Unlike the two session cases, which read cost entries, watching a match reads a gain
            // entry.
            case DestinationPurpose.watchingMatch:
                return (int)GameBalanceREF.GetByEnum(GameBalanceType.watchingMatchInspirationGain, false).GetCurrentValue();

            default:
                if (!canBeNull)
                    UnityEngine.Debug.LogError("cannot find REF " + _obj.ToString());
                return 0;
        }
    }
    #endregion

    public static void PRE_LOAD()
    {
        // The log line is written only when running in the editor.
        if (UnityEngine.Application.isEditor)
            DirectEditorLoading.Log("PRE_LOAD - List GameBalanceList");
        listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("GameBalanceList_DB") as GameBalanceList;
    }


    #region ListeCurrentGame
    [SerializeField]
    public static List<GameBalanceType> currentGameListe = new List<GameBalanceType>();
    #endregion

    #region REF
    static public GameBalanceREF GetRandom()
    {
        if (listeLoaded == null)
        {
            PRE_LOAD();
        }
        // The int overload of Random.Range excludes its upper bound, so with 5 entries the index
        // falls between 0 and 4.
        return listeLoaded!.content[UnityEngine.Random.Range(0, listeLoaded!.content.Count)];
    }
    #endregion
}
#endregion
#nullable restore
}
