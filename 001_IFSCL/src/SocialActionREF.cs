/*
 * Holds a social action type with three integer meter values, looks one up through
 * SocialActionList, returns the value for a given meter and picks a grey or white display colour.
 */
using System;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL;

[Serializable]
public class SocialActionREF
{
    [SerializeField]
    public SocialActionType obj;

    public int inspiration;

    public int discretion;

    public int vitality;

    public void Setup(SocialActionType _obj)
    {
        obj = _obj;
    }

    public static SocialActionREF GetByEnum(SocialActionType _enum, bool canBeNull = false)
    {
        return SocialActionList.GetREF(_enum, canBeNull);
    }

    public float GetInspiration(UiMeterType uiMeterType)
    {
        // Meter types other than these three fall through to 0.
        return uiMeterType switch
        {
            UiMeterType.Inspiration => inspiration,
            UiMeterType.Discretion => discretion,
            UiMeterType.Vitality => vitality,
            _ => 0f,
        };
    }

    public Color GetGUIColor()
    {
        // The check is case-sensitive on the enum name, so only names containing lowercase "none"
        // turn grey.
        if (!obj.ToString().Contains("none"))
        {
            return Color.white;
        }
        return Color.grey;
    }
}
