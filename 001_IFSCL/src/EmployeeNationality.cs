// The game's EmployeeNationality values, as the code names them.
namespace IFSCL
{
    public enum EmployeeNationality
    {
        ch,
        fr,
        us,
        uk,
        es,
        pl,
        mx,
        ru,
        de,
        it,
        tr,
    }
}
