// The game's RvAnim values, as the code names them.
namespace IFSCL
{
    public enum RvAnim
    {
        defa,
        enha,
        neura,
    }
}
