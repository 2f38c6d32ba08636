// The game's VirtualBuildWindow values, as the code names them.
namespace IFSCL
{
    public enum VirtualBuildWindow
    {
        structureAssembler,
        lyokoAssembler,
        skidAssembler,
        navskidAssembler,
        overvehicleAssembler,
    }
}
