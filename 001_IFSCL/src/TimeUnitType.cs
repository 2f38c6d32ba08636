// The game's TimeUnitType values, as the code names them: the day's twelve two-hour units first,
// valued 0 to 11 in the day's order (their agenda slots), then the others.
namespace IFSCL
{
    public enum TimeUnitType
    {
        evening,
        lateEvening,
        dawn,
        earlyMorning,
        morning,
        lateMorning,
        midday,
        earlyAfternoon,
        afternoon,
        lateAfternoon,
        dusk,
        earlyEvening,
        none,
        night,
        earlyNight,
        midnight,
        firstYear,
        chapterB_pastF_first,
        chapitreC_first,
        midi,
        aftermidi,
        Hour1 = evening,
    }
}
