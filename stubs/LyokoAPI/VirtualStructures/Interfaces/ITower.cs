// Stand-in for the plug-in API's LyokoAPI.VirtualStructures.Interfaces.ITower: a tower as the plug-ins see it.
namespace LyokoAPI.VirtualStructures.Interfaces
{
    public interface ITower
    {
        string Sector { get; }
        string Territory { get; }
        int Number { get; }
    }
}
