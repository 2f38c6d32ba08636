// The game's EmployeeAccessRights values, as the code names them.
namespace IFSCL
{
    public enum EmployeeAccessRights
    {
        level2,
        level0,
        level3,
        level1,
        level4,
    }
}
