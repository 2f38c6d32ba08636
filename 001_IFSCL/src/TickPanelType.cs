// The game's TickPanelType values, as the code names them.
namespace IFSCL
{
    public enum TickPanelType
    {

    }
}
