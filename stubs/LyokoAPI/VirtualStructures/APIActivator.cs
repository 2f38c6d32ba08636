// Stand-in for the plug-in API's LyokoAPI.VirtualStructures.APIActivator: who activated a tower.
namespace LyokoAPI.VirtualStructures
{
    public enum APIActivator
    {
        World,
        Xana,
        Hopper,
        Foudre
    }
}
