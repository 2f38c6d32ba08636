// The game's ReadmeCallOrigin values, as the code names them.
namespace IFSCL
{
    public enum ReadmeCallOrigin
    {
        objectiveBar_toHelp,
        objectiveBar_toCMD,
        radialMenu_toHelp,
        sideNotif_toCMD,
        radialMenu_toCMD,
        sideNotif_toHelp,
        sideNotification,
    }
}
