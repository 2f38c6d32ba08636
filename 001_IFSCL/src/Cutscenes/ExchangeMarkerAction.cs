// The action that an exchange marker of a cutscene asks for; no action is named by the code yet.
namespace IFSCL.Cutscenes
{
    public enum ExchangeMarkerAction
    {
        none,
    }
}
