// The game's ProjectType values, as the code names them.
namespace IFSCL
{
    public enum ProjectType
    {
        transports,
        communication,
        infrastructure,
        education,
        health,
        aerospatial,
        energy,
        aeronautical,
    }
}
