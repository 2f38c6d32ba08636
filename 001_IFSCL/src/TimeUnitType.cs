// The game's TimeUnitType values, as the code names them.
namespace IFSCL
{
    public enum TimeUnitType
    {
        none,
        earlyEvening,
        evening,
        morning,
        afternoon,
        earlyAfternoon,
        lateEvening,
        dawn,
        earlyMorning,
        midday,
        dusk,
        lateMorning,
        lateAfternoon,
        night,
        earlyNight,
        midnight,
        firstYear,
        chapterB_pastF_first,
        chapitreC_first,
        midi,
        aftermidi,
        Hour1,
    }
}
