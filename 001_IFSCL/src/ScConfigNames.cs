// The game's ScConfigNames values, as the code names them.
namespace IFSCL
{
    public enum ScConfigNames
    {
        None,
        Alpha,
    }
}
