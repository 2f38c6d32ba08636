/*
 * Holds the six integer feed values a costume is built from, read and written by feed type, with 0
 * meaning unset. SetFeed stores one value. When the object is linked to one of three characters,
 * SetFeed also writes the five health values (not the web info type) into StringValue, so those
 * stored entries follow every change. Clear goes through SetFeed, so it writes zeros there as
 * well. The body growth value is kept as an int and converted to and from BodyCurveNames by two
 * static helpers.
 */
using IFSCL;
using IFSCL.Programs;
using IFSCL.VirtualWorld;

public class CostumeFeedValues
{
    public int bmiValue;
    public int rhrValue;
    public int bmdValue;
    public int whrValue;
    public int bgpValueAsInt;
    public int webInfoTypeAsInt;

    /// <summary>
    /// Stays at its default until LinkCharacter is called. SetFeed mirrors values only for the
    /// three characters listed in its switch.
    /// </summary>
    public CharacterBase optionalCharacterLink;

    public int GetByFeedType(CostumeFeedInfo feedInfoType)
    {
        switch (feedInfoType)
        {
            case CostumeFeedInfo.BodyMassIndex:
                return bmiValue;
            case CostumeFeedInfo.RestingHeartRate:
                return rhrValue;
            case CostumeFeedInfo.BoneMineralDensity:
                return bmdValue;
            case CostumeFeedInfo.WaistToHipRatio:
                return whrValue;
            case CostumeFeedInfo.BodyGrowthCurve:
                return bgpValueAsInt;
            case CostumeFeedInfo.WebInfoType:
                return webInfoTypeAsInt;
            // Unknown feed types read as 0, which IsValueEmpty then treats as empty.
            default:
                return 0;
        }
    }
    public void LinkCharacter(CharacterBase _chara)
    {
        optionalCharacterLink = _chara;
    }
    public void SetFeed(CostumeFeedInfo feedInfoType, int _newValue)
    {
        switch (feedInfoType)
        {
            case CostumeFeedInfo.BodyMassIndex:
                bmiValue = _newValue;
                break;
            case CostumeFeedInfo.RestingHeartRate:
                rhrValue = _newValue;
                break;
            case CostumeFeedInfo.BoneMineralDensity:
                bmdValue = _newValue;
                break;
            case CostumeFeedInfo.WaistToHipRatio:
                whrValue = _newValue;
                break;
            case CostumeFeedInfo.BodyGrowthCurve:
                bgpValueAsInt = _newValue;
                break;
            case CostumeFeedInfo.WebInfoType:
                webInfoTypeAsInt = _newValue;
                break;
            default: break;
        }
        // All five values are written on every call, not only the one just set.
        switch (optionalCharacterLink)
        {
            case CharacterBase.sissi:
            case CharacterBase.odd:
            case CharacterBase.yumi:
                // Each key joins the carnetSante prefix, the character name passed through
                // UppercaseFirst, and a per-value suffix such as _bmi.
                StringValue.GetAndSet("carnetSante" + optionalCharacterLink.ToString().UppercaseFirst() + "_bmi", bmiValue);
                StringValue.GetAndSet("carnetSante" + optionalCharacterLink.ToString().UppercaseFirst() + "_rhr", rhrValue);
                StringValue.GetAndSet("carnetSante" + optionalCharacterLink.ToString().UppercaseFirst() + "_bmd", bmdValue);
                StringValue.GetAndSet("carnetSante" + optionalCharacterLink.ToString().UppercaseFirst() + "_whr", whrValue);
                // The curve is stored as its BodyCurveNames member, not as its number.
                StringValue.GetAndSet("carnetSante" + optionalCharacterLink.ToString().UppercaseFirst() + "_bgp", GetBodyCurveName_FromID(bgpValueAsInt));
                break;
            default: break;
        }
    }
    public void Clear()
    {
        SetFeed(CostumeFeedInfo.BodyMassIndex, 0);
        SetFeed(CostumeFeedInfo.RestingHeartRate, 0);
        SetFeed(CostumeFeedInfo.BoneMineralDensity, 0);
        SetFeed(CostumeFeedInfo.WaistToHipRatio, 0);
        SetFeed(CostumeFeedInfo.BodyGrowthCurve, 0);
        SetFeed(CostumeFeedInfo.WebInfoType, 0);
    }

    public bool IsValueEmpty(CostumeFeedInfo costumeFeedInfoID)
    {
        return GetByFeedType(costumeFeedInfoID) == 0;
    }

    public static BodyCurveNames GetBodyCurveName_FromID(int cutValeur1)
    {
        // A plain cast with no range check, so an int with no named member gives an unnamed enum
        // value.
        return (BodyCurveNames)cutValeur1;
    }
    public static int GetBodyCurveID_FromName(string cutValeur1)
    {
        try
        {
            // Enum.Parse accepts member names and numeric strings. A null or unknown name throws,
            // and the catch turns that into 0, the same as an empty value.
            return (int)System.Enum.Parse(typeof(BodyCurveNames), cutValeur1);
        }
        catch
        {
            return 0;
        }
    }
}
