// The game's EmployeeOnSite values, as the code names them.
namespace IFSCL
{
    public enum EmployeeOnSite
    {
        yes,
        no,
    }
}
