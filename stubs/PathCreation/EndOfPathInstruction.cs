// Stand-in for the PathCreation package's PathCreation.EndOfPathInstruction: what a distance past the path's end means.
namespace PathCreation
{
    public enum EndOfPathInstruction
    {
        Loop,
        Reverse,
        Stop
    }
}
