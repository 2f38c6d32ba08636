// Marks the programs that carry out a research (superscan, hyperscan, supersonar, costume extrapolator).
namespace IFSCL.Programs
{
    public interface IProgramResearch
    {
    }
}
