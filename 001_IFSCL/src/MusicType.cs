// The game's MusicType values, as the code names them.
namespace IFSCL
{
    /// <summary>
    /// Members take implicit values counting up from zero in declaration order: safe is 0, crisis
    /// is 1 and motor is 22. Inserting or reordering a member therefore shifts the number of every
    /// member after it.
    /// </summary>
    public enum MusicType
    {
        safe,
        crisis,
        contextual,
        madlevelcity,
        ambiance,
        estrangement,
        tension,
        midTension,
        danger,
        redWorldTension,
        crisisLoop,
        epic,
        action,
        factoryInt,
        factoryExt,
        falseAlarmClosing,
        falseAlarmOpening,
        diabloFiles,
        suspense,
        urbanTechAlarm,
        aelita,
        THE_report,
        motor,
    }
}
