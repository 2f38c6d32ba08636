// The game's WebPageType values, as the code names them.
namespace IFSCL.Programs.Web
{
    /// <summary>
    /// None and NONE equal none (0), and C# numbers each member without an initializer as the
    /// previous one plus one. Counting therefore restarts after each alias: DB and denfert are both
    /// 1 like home, and aiGov is 2 like ConfigBrutTrashed and disconnecting, so == treats those
    /// names as the same value.
    /// </summary>
    public enum WebPageType
    {
        none,
        home,
        disconnecting,
        None = none,
        DB,
        ConfigBrutTrashed,
        Archive,
        ConfigRS,
        NetworkFossile,
        Meteo,
        Images,
        ConfigBrut,
        SurfaceProbe,
        Parameters,
        Email,
        EmailPuShit,
        loading,
        trainSelection,
        pylonSelection,
        NONE = none,
        denfert,
        aiGov,
        timePrison,
        eviGov,
        rapl,
        autobusSelection,
        fighterAircraftSelection,
        militarySatSelection,
        meteorSelection,
        newsArchivesOrg,
        fansite,
    }
}
