// The game's EmployeeStatus values, as the code names them.
namespace IFSCL
{
    public enum EmployeeStatus
    {
        employed,
        retired,
        evicted,
    }
}
